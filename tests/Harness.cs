using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

// The tests share Properties.Settings, GlobalVars and the window system, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DaltaNex.Tests
{
    /// <summary>
    /// A TcpListener on 127.0.0.1 as the FSD server, with Properties.Settings pointed at it and
    /// at a free local port, and a proxy host that Start starts as OnStart does.
    /// </summary>
    sealed class Harness : IDisposable
    {
        public readonly TcpListener Server;
        public readonly DaltaNex Proxy = new DaltaNex();
        public readonly int LocalPort;
        public readonly int ServerPort;

        public Harness(bool serverUp = true)
        {
            int[] ports = FreePorts(2);
            LocalPort = ports[0];
            ServerPort = ports[1];
            Properties.Settings.Default.Reset();
            Server = new TcpListener(IPAddress.Loopback, ServerPort);
            if (serverUp) Server.Start();
            Properties.Settings.Default.UpstreamURL = "127.0.0.1";
            Properties.Settings.Default.UpstreamPort = ServerPort;
            Properties.Settings.Default.LocalPort = LocalPort;
        }

        public Harness Start(int maxConnections)
        {
            Proxy.startProxy(maxConnections);
            return this;
        }

        public TcpClient Dial(string fromAddress = "127.0.0.1")
        {
            TcpClient client = new TcpClient(new IPEndPoint(IPAddress.Parse(fromAddress), 0));
            client.Connect(IPAddress.Loopback, LocalPort);
            return client;
        }

        /// <summary>
        /// A pilot client through the proxy, and the server's side of its connection; a first line
        /// is sent at once, as pilot clients send their ID.
        /// </summary>
        public Link Connect(string fromAddress = "127.0.0.1", string firstLine = null)
        {
            TcpClient client = Dial(fromAddress);
            if (firstLine != null) Link.Send(client, firstLine);
            Assert.True(Until(() => Server.Pending()), "the proxy did not connect to the server");
            return new Link(client, Server.AcceptTcpClient());
        }

        public static bool Until(Func<bool> condition, int milliseconds = 5000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > milliseconds) return false;
                Thread.Sleep(20);
            }
            return true;
        }

        /// <summary>Ports that are free and differ, since all are held until each is known.</summary>
        public static int[] FreePorts(int count)
        {
            TcpListener[] listeners = new TcpListener[count];
            int[] ports = new int[count];
            for (int i = 0; i < count; i++)
            {
                listeners[i] = new TcpListener(IPAddress.Loopback, 0);
                listeners[i].Start();
                ports[i] = ((IPEndPoint)listeners[i].LocalEndpoint).Port;
            }
            foreach (TcpListener listener in listeners) listener.Stop();
            return ports;
        }

        public void Dispose()
        {
            Proxy.stopProxy();
            Server.Stop();
            GlobalVars.globalLoggingEnabled = GlobalVars.connectionLoggingEnabled = false;
        }
    }

    sealed class Link : IDisposable
    {
        public readonly TcpClient Client;
        public readonly TcpClient Server;
        private readonly StreamReader clientIn;
        private readonly StreamReader serverIn;

        public Link(TcpClient client, TcpClient server)
        {
            Client = client;
            Server = server;
            client.ReceiveTimeout = server.ReceiveTimeout = 5000;
            clientIn = new StreamReader(client.GetStream(), Encoding.ASCII);
            serverIn = new StreamReader(server.GetStream(), Encoding.ASCII);
        }

        public void ClientSends(string line) { Send(Client, line); }
        public void ServerSends(string line) { Send(Server, line); }
        public string ClientReads() { return clientIn.ReadLine(); }
        public string ServerReads() { return serverIn.ReadLine(); }

        public static void Send(TcpClient to, string line)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(line + "\r\n");
            to.GetStream().Write(bytes, 0, bytes.Length);
        }

        public void Dispose()
        {
            Client.Close();
            Server.Close();
        }
    }
}
