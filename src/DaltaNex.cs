/*
 * Keeps a bounded list of proxied FSD connections and tracks which one is current. It starts and
 * stops the listening factory and exposes status, traffic counters and logs. startProxy must run
 * first: it sizes the list and creates the factory from application settings. notifyConnect and
 * notifyDisconnect run as connections arrive and drop; they add or remove entries, keep the
 * current connection and its index in step, and resume accepting when space frees up. Property
 * getters read through the current connection and fall back to null, zero, DISCONNECTED or an
 * empty log when none is selected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Windows.Forms;

namespace DaltaNex
{
    public class DaltaNex
    {
        /// <summary>
        /// getProxyStatus derives these states from whether a factory exists and how the list count
        /// compares with maximumConnections.
        /// </summary>
        public enum ProxyStatus { IDLE, LISTENING, ACTIVE, FULL };
        public enum ConnectionStatus { DISCONNECTED, CONNECTED };
        /// <summary>
        /// Null whenever the proxy is stopped; getProxyStatus reports IDLE on that alone.
        /// </summary>
        private FSDConnectionFactory proxyFactory;

        /// <summary>
        /// Null before startProxy and after stopProxy, which is why several getters test it before
        /// use.
        /// </summary>
        private List<FSDConnection> fsdConnectionList;
        /// <summary>
        /// The current connection and its list position must change together: the FSDConnection
        /// getter reads through the index, while the other getters read this field.
        /// </summary>
        private FSDConnection fsdCurrentConnection;
        private int? fsdCurrentConnectionIndex;

        private ProxyStatus proxyStatus = ProxyStatus.IDLE;
        /// <summary>
        /// Shared by every caller of ConnectionLogData when nothing is current, so that getter
        /// never returns null.
        /// </summary>
        private static ProxyLog emptyLog = new ProxyLog();

        // User-configurable proxy properties
        private string remoteAddress;
        private string remoteEncoding;
        private int remoteTCPPort;
        private int localTCPPort;

        // Start / Stop proxy
        public void startProxy(int maxConnections)
        {
            maximumConnections = maxConnections;
            // Each start makes a fresh list; the capacity argument only preallocates, and the
            // limit itself is enforced in notifyConnect against maximumConnections.
            fsdConnectionList = new List<FSDConnection>(maxConnections);
            logData("-", "Starting proxyLog with a maximum of " + maxConnections + " connections.");
            // Settings are read and a factory created only when none exists yet.
            if (proxyFactory == null)
            {
                // Get up-to-date config values from the application settings
                remoteAddress = global::DaltaNex.Properties.Settings.Default.UpstreamURL;
                remoteTCPPort = global::DaltaNex.Properties.Settings.Default.UpstreamPort;
                remoteEncoding = global::DaltaNex.Properties.Settings.Default.UpstreamEncoding;
                localTCPPort = global::DaltaNex.Properties.Settings.Default.LocalPort;

                // The catch rethrows unchanged, so a failed construction leaves proxyFactory null
                // and the exception reaches the caller before the status refresh.
                try
                {
                    // Create connection factory that allows us to accept connections on specified port
                    proxyFactory = new FSDConnectionFactory(this, remoteAddress, localTCPPort, remoteTCPPort, remoteEncoding);
                }
                catch (Exception)
                {
                    throw;
                }
            }
            // With a new factory and an empty list this yields LISTENING.
            proxyStatus = getProxyStatus();
        }

        public void stopProxy()
        {
            // Loop for each connection, and remove it
            if (fsdConnectionList != null)
            {
                // The loop always works on index 0 and advances only when each shutdown causes
                // that entry to leave the list, as notifyDisconnect does.
                while (fsdConnectionList.Count > 0)
                {
                    fsdConnectionList[0].shutdown();
                }
                fsdConnectionList = null;
            }

            if (proxyFactory != null)
            {
                proxyFactory.stopListening();
                proxyFactory = null; 
            }

            // The factory is null here, so the status becomes IDLE.
            proxyStatus = getProxyStatus();

            logData("-", "Shutting proxyLog down.");
        }

        /// <summary>
        /// The list must be non-null whenever the factory is. Example with maximumConnections 3: no
        /// factory gives IDLE, 0 entries give LISTENING, 2 give ACTIVE, and 3 give FULL.
        /// </summary>
        private ProxyStatus getProxyStatus()
        {
            ProxyStatus proxyStatus;
            if (proxyFactory == null)
            {
                proxyStatus = ProxyStatus.IDLE;
            }
            else if (fsdConnectionList.Count == 0)
            {
                proxyStatus = ProxyStatus.LISTENING;
            }
            else if (fsdConnectionList.Count < maximumConnections)
            {
                proxyStatus = ProxyStatus.ACTIVE;
            }
            else
            {
                proxyStatus = ProxyStatus.FULL;
            }
            return proxyStatus;
        }

        public void clearLog()
        {
            if (fsdCurrentConnection != null)
            {
                fsdCurrentConnection.clearLog();
            }
        }

        /// <summary>
        /// Starts another accept only while below capacity; at capacity none is started, and
        /// accepting resumes from notifyDisconnect once a slot frees.
        /// </summary>
        private void manageProxyFactory(ProxyStatus ps)
        {
            if (fsdConnectionList.Count < maximumConnections)
            {
                // There's capacity, ensure we're accepting new connections
                proxyFactory.beginAsyncAccept();
            }
        }

        // Callbacks

        // Called when a client connects
        public void notifyConnect(FSDConnection fsdConnection)
        {
            logData(fsdConnection.Name, "Connection attempted from " + fsdConnection.UpstreamClient);
            // The check runs before the add. With a maximum of 2 and 1 entry, the newcomer makes
            // 2, and manageProxyFactory then starts no further accept.
            if (fsdConnectionList.Count < maximumConnections)
            {
                fsdConnectionList.Add(fsdConnection);
                manageProxyFactory(proxyStatus);
                logData(fsdConnection.Name, "Connection accepted from " + fsdConnection.UpstreamClient);
            }
            else
            {
                logData(fsdConnection.Name, "Connection rejected from " + fsdConnection.UpstreamClient);
                fsdConnection.shutdown();
            }
            // Runs after both branches; a rejected connection is not in the list, so only an
            // accepted one that is the only entry becomes current.
            if (fsdConnectionList.Count == 1 && fsdConnectionList[0] == fsdConnection)
            {
                // Only connection, make it the current one
                fsdCurrentConnection = fsdConnection;
                fsdCurrentConnectionIndex = 0;
            }
            // Refreshed after either branch so Status reflects the new count.
            proxyStatus = getProxyStatus();
        }

        // Connection has disconnected
        public void notifyDisconnect(FSDConnection fsdConnection)
        {
            logData(fsdConnection.Name, "Disconnected.");
            // Is this connection in our list (it should be!)
            if (fsdConnectionList.Contains(fsdConnection))
            {
                // Taken before removal because the replacement choice below depends on where the
                // lost entry sat.
                int lostConnectionIndex = fsdConnectionList.IndexOf(fsdConnection);

                // Remove connection from our connection list
                fsdConnectionList.Remove(fsdConnection);

                if (fsdConnectionList.Count == 0)
                {
                    // None left, so no index and current connection
                    fsdCurrentConnection = null;
                    fsdCurrentConnectionIndex = null;
                }
                else if (fsdCurrentConnection == fsdConnection)
                {
                    // The dead connection was the current one, so find a replacement
                    int index = Math.Min(fsdConnectionList.Count - 1, lostConnectionIndex);
                    fsdCurrentConnection = fsdConnectionList[index];
                    fsdCurrentConnectionIndex = index;
                }
                else
                {
                    // Just locate the (possibly new) index 
                    fsdCurrentConnectionIndex = fsdConnectionList.IndexOf(fsdCurrentConnection);
                }
                // An accept is still pending unless the list was full, so only then is one started.
                ProxyStatus previousStatus = proxyStatus;
                // The status from before the removal is kept so the FULL check below sees the old
                // state.
                proxyStatus = getProxyStatus();
                if (previousStatus == ProxyStatus.FULL)
                    manageProxyFactory(proxyStatus);
            }
        }

        // Switching between connections
        public void nextConnection()
        {
            if (fsdConnectionList != null && fsdCurrentConnection != null)
            {
                int index = fsdConnectionList.IndexOf(fsdCurrentConnection);
                // Wraps around: from the last entry back to 0. With a single connection, the
                // selection stays the same.
                index = (index == fsdConnectionList.Count - 1) ? 0 : index + 1;

                // Select new fsdCurrentConnection
                fsdCurrentConnection = fsdConnectionList[index];
                fsdCurrentConnectionIndex = index;
            }
        }

        public void previousConnection()
        {
            if (fsdConnectionList != null && fsdCurrentConnection != null)
            {
                int index = fsdConnectionList.IndexOf(fsdCurrentConnection);
                // Wraps the other way: from index 0 to the last entry.
                index = (index == 0) ? fsdConnectionList.Count - 1 : index - 1;

                // Select new fsdCurrentConnection
                fsdCurrentConnection = fsdConnectionList[index];
                fsdCurrentConnectionIndex = index;
            }
        }

        // Logging
        ProxyLog log = new ProxyLog();

        public void logData(string name, string str)
        {
            // Entries are added only while global logging is enabled; clearGlobalLog empties the
            // log regardless of the flag.
            if (GlobalVars.globalLoggingEnabled)
            {
                log.Add(new LogItem(System.DateTime.Now, name, ProxyLog.Source.GLOBAL, str));
            }
        }

        public void clearGlobalLog()
        {
            log.Clear();
        }

        // Property getters
        public FSDConnection FSDConnection
        {
            // Reads through the index rather than fsdCurrentConnection, relying on the two being
            // kept in step by the callbacks and the next/previous methods.
            get { return (fsdCurrentConnectionIndex != null) ? fsdConnectionList[(int)fsdCurrentConnectionIndex] : null; }
        }

        public ProxyLog GlobalLogData
        {
            get { return log; }
        }

        public ProxyLog ConnectionLogData
        {
            get { return (fsdCurrentConnection != null) ? fsdCurrentConnection.Log : emptyLog; }
        }

        public int? Connections
        {
            // Null means the proxy is not started, as distinct from 0, which means listening with
            // no connections.
            get { return (fsdConnectionList != null) ? fsdConnectionList.Count : (int?) null; }
        }

        public int? CurrentConnectionIndex
        {
            // One-based for display, so stored index 0 is reported as 1.
            get { return (fsdCurrentConnectionIndex != null) ? fsdCurrentConnectionIndex + 1 : (int?)null; }
        }

        /// <summary>
        /// Stays 1 until startProxy sets it from its argument.
        /// </summary>
        private int maximumConnections = 1;
        public int MaxConnections
        {
            get { return maximumConnections; }
        }

        public string UpstreamURL
        {
            get { return remoteAddress; }
        }

        public string UpstreamEncoding
        {
            get { return remoteEncoding; }
        }

        public int UpstreamPort
        {
            get { return remoteTCPPort; }
        }

        public int DownstreamPort
        {
            get { return localTCPPort; }
        }

        public ProxyStatus Status
        {
            get { return proxyStatus; }
        }

        public ConnectionStatus UpstreamConnectionStatus
        {
            // DISCONNECTED both when no connection is current and when the current one reports its
            // upstream side down.
            get { return (fsdCurrentConnection != null && fsdCurrentConnection.UpstreamConnected) ? ConnectionStatus.CONNECTED : ConnectionStatus.DISCONNECTED; }
        }

        public ConnectionStatus DownstreamConnectionStatus
        {
            get { return (fsdCurrentConnection != null && fsdCurrentConnection.DownstreamConnected) ? ConnectionStatus.CONNECTED : ConnectionStatus.DISCONNECTED; }
        }

        public string UpstreamID
        {
            get { return (fsdCurrentConnection != null) ? fsdCurrentConnection.UpstreamId : null; }
        }

        public string DownstreamID
        {
            get { return (fsdCurrentConnection != null) ? fsdCurrentConnection.DownstreamId : null; }
        }

        public long UpstreamRxBytes
        {
            // This and the other byte counters report 0 when no connection is current.
            get { return (fsdCurrentConnection != null) ? fsdCurrentConnection.UpstreamRxBytes : 0; }
        }

        public long DownstreamRxBytes
        {
            get { return (fsdCurrentConnection != null) ? fsdCurrentConnection.DownstreamRxBytes : 0; }
        }

        public long UpstreamTxBytes
        {
            get { return (fsdCurrentConnection != null) ? fsdCurrentConnection.UpstreamTxBytes : 0; }
        }

        public long DownstreamTxBytes
        {
            get { return (fsdCurrentConnection != null) ? fsdCurrentConnection.DownstreamTxBytes : 0; }
        }

    }
}
