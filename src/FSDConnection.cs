/*
 * Pairs one accepted local client socket with a new socket to the remote server, and relays text
 * between them through two stream objects, one for each direction. The constructor connects to the
 * remote host and builds both directions over the same two TcpClients. It may send a challenge
 * line to the client, then releases both directions and starts a 250 ms check timer. Each
 * direction hands the lines it receives to sendBack, which writes them out through the other
 * direction. When either side is gone, the timer calls shutdown, which stops the timer, closes
 * both directions, tells the manager and disposes everything. The getters expose ids, byte counts
 * and the per-connection log.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;


namespace DaltaNex
{
    public sealed class FSDConnection : IDisposable
    {
        /// <summary>
        /// Shared by all connections. Each connection that reaches the remote host gives both its
        /// directions the current value, then increments it.
        /// </summary>
        private static int iProxyId;
        ProxyLog log = new ProxyLog();
        private DaltaNex proxyManager;
        private string url = "";
        private string name = "";
        private System.Random random = new Random();
        internal Dictionary<string, string> stateInformation = new Dictionary<string, string>();

        private FSDProxyDownstream downstreamProxy;
        private FSDProxyUpstream upstreamProxy;
        private Timer checkTimer;
        
        // Public getters for debugging
        public string Name { get { return name; } }
        public string URL { get { return url; } }
        public ProxyLog Log { get { return log; } }
        public string DownstreamClient
        {
            get { return downstreamProxy.RemoteClient; }
        }
        public string UpstreamClient
        {
            get { return upstreamProxy.RemoteClient; }
        }
        /// <summary>
        /// Both Connected getters return false once Dispose has set the proxy to null, so
        /// connectionCheck treats a disposed connection as disconnected.
        /// </summary>
        public bool UpstreamConnected
        {
            get { return (upstreamProxy != null && upstreamProxy.Connected); }
        }
        public bool DownstreamConnected
        {
            get { return (downstreamProxy != null && downstreamProxy.Connected); }
        }
        public string UpstreamId
        {
            get { return (upstreamProxy != null ? upstreamProxy.Id : ""); }
        }
        public string DownstreamId
        {
            get { return (downstreamProxy != null ? downstreamProxy.Id : ""); }
        }

        /// <summary>
        /// Each byte counter reads 0 when its direction does not exist, for example after Dispose.
        /// </summary>
        public long UpstreamRxBytes
        {
            get { return (upstreamProxy != null ? upstreamProxy.RxBytes : 0); }
        }

        public long UpstreamTxBytes
        {
            get { return (upstreamProxy != null ? upstreamProxy.TxBytes : 0); }
        }

        public long DownstreamRxBytes
        {
            get { return (downstreamProxy != null ? downstreamProxy.RxBytes : 0); }
        }

        public long DownstreamTxBytes
        {
            get { return (downstreamProxy != null ? downstreamProxy.TxBytes : 0); }
        }

        /// <summary>
        /// Throws SocketException if the remote host cannot be reached. In that case shutdown runs
        /// before the exception is rethrown, and the caller still has to close localTcpClient.
        /// </summary>
        public FSDConnection(DaltaNex proxyManager, TcpClient localTcpClient, string strRemoteUrl, int iRemotePort, string strRemoteEncoding)
        {
            this.proxyManager = proxyManager;

            // This stops the issue where a [RST, ACK] packet is sent
            // when the connection is closed (see http://support.microsoft.com/kb/314368)
            // and means that the TCP channel closes cleanly
            localTcpClient.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, false);

            // Kept as host:port, so host "h" and port 6809 give "h:6809".
            url = strRemoteUrl + ":" + iRemotePort;

            try
            {
                TcpClient remoteTcpClient = new TcpClient(strRemoteUrl, iRemotePort);
                remoteTcpClient.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, false);
                // Upstream reads the local client and writes to the remote one; downstream does
                // the reverse. Both share the two TcpClient objects and the same id.
                upstreamProxy = new FSDProxyUpstream(this, iProxyId, localTcpClient, remoteTcpClient, strRemoteEncoding);
                downstreamProxy = new FSDProxyDownstream(this, iProxyId, localTcpClient, remoteTcpClient, strRemoteEncoding);

                // The post-increment names this connection with the counter's value before the
                // increment, so the first connection is "0".
                name = iProxyId++.ToString();

                if (Properties.Settings.Default.DIChallenge)
                {
                    // Next returns a non-negative int written in lowercase hex: 255 gives a line
                    // ending ":ff" followed by CR LF.
                    int iChallenge = random.Next();
                    string strDI = "$DISERVER:CLIENT:" + Properties.Settings.Default.DIChallengeText + ":" + string.Format("{0:x}", iChallenge) + "\r\n";
                    downstreamProxy.Write(ProxyLog.Source.TO_CLIENT, strDI);
                }

                // Each thread may hand a line to the other direction through sendBack, so neither
                // starts until both exist, and none is forwarded before the challenge.
                upstreamProxy.setupComplete.Set();
                downstreamProxy.setupComplete.Set();

                // Create a timer that checks the upstream & downstream connections (every 250ms)
                checkTimer = new Timer(connectionCheck, this, 250, 250);
            }
            catch (SocketException)
            {
                // This runs before the constructor returns, so the manager is told of a disconnect
                // for an object the caller never receives. Afterwards the exception still
                // propagates.
                this.shutdown();
                throw;
            }
        }

        /// <summary>
        /// Timer callback, run on a thread-pool thread with this connection as its state. It shuts
        /// the connection down as soon as either direction is missing or not connected. A state
        /// that is null or not an FSDConnection does nothing.
        /// </summary>
        public void connectionCheck(object o)
        {
            FSDConnection fc = o as FSDConnection;
            bool disconnected = fc != null && (!fc.UpstreamConnected || !fc.DownstreamConnected);
            if (disconnected)
            {
                fc.shutdown();
            }
        }
        
        /// <summary>
        /// A direction calls this with a line it received. The line is written through the opposite
        /// direction and logged under the place it is going to. If the caller is neither subclass,
        /// fsddest stays null and Write throws NullReferenceException.
        /// </summary>
        internal void sendBack(FSDProxyStreamBase fsdp, string str)
        {
            FSDProxyStreamBase fsddest = null;
            ProxyLog.Source eSource = ProxyLog.Source.GLOBAL;
            if (fsdp is FSDProxyDownstream)
            {
                // downstream > upstream
                fsddest = upstreamProxy;
                eSource = ProxyLog.Source.TO_SERVER;
            }
            else if (fsdp is FSDProxyUpstream)
            {
                // upstream > downstream
                fsddest = downstreamProxy;
                eSource = ProxyLog.Source.TO_CLIENT;
            }

            fsddest.Write(eSource, str);
        }

        /// <summary>
        /// The timer is stopped first so connectionCheck cannot begin another shutdown. Both
        /// directions are told of the close before either is closed. The finally block always
        /// notifies the manager and disposes, even when closing throws, and that exception still
        /// propagates.
        /// </summary>
        public void shutdown()
        {
            try
            {
                if (checkTimer != null)
                    checkTimer.Change(Timeout.Infinite, Timeout.Infinite);

                if (upstreamProxy != null) upstreamProxy.notifyClose();
                if (downstreamProxy != null) downstreamProxy.notifyClose();

                try
                {
                    if (upstreamProxy != null) upstreamProxy.close();
                    if (downstreamProxy != null) downstreamProxy.close();
                }
                catch (Exception)
                {

                    throw;
                }
            }
            finally
            {
                proxyManager.notifyDisconnect(this);
                this.Dispose();
            }
        }

        /// <summary>
        /// Adds an entry only while connection logging is switched on. TrimEnd with an empty array
        /// trims trailing white space, so a line's CR LF is dropped.
        /// </summary>
        public void logData(ProxyLog.Source src, string id, string str)
        {
            if (GlobalVars.connectionLoggingEnabled)
            {
                string strTrimmed = str.TrimEnd(new char[] { });

                log.Add(new LogItem(DateTime.Now, id, src, strTrimmed));
            }
        }

        public void clearLog()
        {
            log.Clear();
        }



        ~FSDConnection()
        {
        }

        /// <summary>
        /// Each member is disposed and set to null, so a second call does nothing. This does not
        /// notify the manager; shutdown does that.
        /// </summary>
        public void Dispose()
        {
            if (checkTimer != null)
            {
                checkTimer.Dispose();
                checkTimer = null;
            }

            if (upstreamProxy != null)
            {
                upstreamProxy.Dispose();
                upstreamProxy = null;
            }

            if (downstreamProxy != null)
            {
                downstreamProxy.Dispose();
                downstreamProxy = null;
            }
        }
    }
}
