/*
 * Listens on a local port and, for each accepted client, builds an FSDConnection to the configured
 * remote host and hands it to the owning manager. Two small subclasses of the stream base define
 * the two relay directions by choosing which TcpClient is read and which is written. Accepting is
 * asynchronous: the constructor starts the listener and one accept, and the static callback
 * completes it. After a successful hand-off the callback does not start another accept. Only a
 * failed connection to the remote host re-arms the accept here.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace DaltaNex
{
    class FSDProxyDownstream : FSDProxyStreamBase
    {
        public FSDProxyDownstream
            (FSDConnection fsd,
             int iId,
             TcpClient localClient,
             TcpClient remoteClient,
             string strRemoteEncoding
            ) : base(fsd, iId, strRemoteEncoding)
        {
            // Reads what the server sends and writes it to the local client.
            rxStream = remoteClient.GetStream();
            txStream = localClient.GetStream();
            rxClient = remoteClient;
            txClient = localClient;
        }
    }

    class FSDProxyUpstream : FSDProxyStreamBase
    {
        public FSDProxyUpstream
            (FSDConnection fsd,
             int iId,
             TcpClient localClient,
             TcpClient remoteClient,
             string strRemoteEncoding
            ) : base(fsd, iId, strRemoteEncoding)
        {
            // Reads what the local client sends and writes it to the server.
            rxStream = localClient.GetStream();
            txStream = remoteClient.GetStream();
            rxClient = localClient;
            txClient = remoteClient;
        }
    }

    class FSDConnectionFactory
    {
        private DaltaNex parent;
        private TcpListener listener;
        private TcpListener Listener { get { return listener; } }
        private string remoteUrl = "";
        private int localPort;
        private int remotePort;
        private string remoteEncoding = "";
        /// <summary>
        /// A single delegate is reused for every accept, and the factory itself travels as the
        /// async state.
        /// </summary>
        private AsyncCallback asyncCallback = new AsyncCallback(acceptTcpClientCallback);

        public FSDConnectionFactory(DaltaNex parent, string strRemoteUrl,
                                    int iLocalPort, int iRemotePort, string strRemoteEncoding)
        {
            this.parent = parent;
            remoteUrl = strRemoteUrl;
            localPort = iLocalPort;
            remotePort = iRemotePort;
            remoteEncoding = strRemoteEncoding;

            // IPAddress.Any binds every local interface. If the port is taken, Start throws
            // SocketException, which leaves this constructor.
            listener = new TcpListener(IPAddress.Any, localPort);
            startListening();
        }

        public static void acceptTcpClientCallback(IAsyncResult ar)
        {
            FSDConnectionFactory factory = (FSDConnectionFactory)ar.AsyncState;
            TcpListener listener = factory.Listener;

            Thread.Sleep(100); // hack to allow disposal of listener to be properly handled before ending connection

            // When the listener socket is no longer bound, as after stopListening, the pending
            // accept is left without EndAcceptTcpClient.
            if ((listener != null) && (listener.Server.IsBound))
            {
                TcpClient client = listener.EndAcceptTcpClient(ar);

                try
                {
                    // notifyConnect is called only when the remote side was reached. A
                    // SocketException closes the local client and waits for the next one.
                    factory.parent.notifyConnect
                        (new FSDConnection(factory.parent, client, factory.remoteUrl, factory.remotePort, factory.remoteEncoding));
                }
                catch (SocketException)
                {
                    client.Close();
                    factory.beginAsyncAccept();
                }
            }
        }

        public void beginAsyncAccept()
        {
            listener.BeginAcceptTcpClient(asyncCallback, this);
        }

        public void startListening()
        {
            listener.Start();

            try
            {
                beginAsyncAccept();
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
            }
        }

        public void stopListening()
        {
            listener.Stop();
        }
    }
}
