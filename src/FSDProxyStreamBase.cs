/*
 * Relays text lines from one TCP connection to another on its own thread. Received bytes are
 * decoded with a chosen encoding and split on line feeds. Each line is forwarded, rewritten,
 * suppressed or answered. The constructor picks the encoding and starts the thread, which waits on
 * setupComplete until the owner assigns the clients and streams. Each line is logged through
 * FSDConnection, inspected by its first three characters, and then written with Write or answered
 * through fsd.sendBack. The loop ends when closing is set, the receive socket reports closed, or
 * the thread is aborted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net.Sockets;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using System.Threading;

namespace DaltaNex
{
    internal class FSDProxyStreamBase : IDisposable
    {
        Thread thread;
        Encoding enc;
        Decoder decoder;
        /// <summary>
        /// Volatile so the relay thread sees a flag set by notifyClose from another thread; it is
        /// checked once per loop pass, so stopping can lag by the 10 ms sleep plus any line
        /// processing.
        /// </summary>
        protected volatile bool closing = false;

        protected TcpClient rxClient;
        protected TcpClient txClient;
        protected NetworkStream rxStream;
        protected NetworkStream txStream;
        /// <summary>
        /// The thread is started in this constructor before rxClient and the streams are assigned
        /// here, so it blocks on this event until FSDConnection sets it.
        /// </summary>
        protected internal ManualResetEventSlim setupComplete;

        protected string clientId = "";
        protected string callsign = "";
        protected string name = "";

        /// <summary>
        /// rxBytes counts raw bytes read before decoding; txBytes counts encoded bytes actually
        /// written, so neither is a character count.
        /// </summary>
        protected long rxBytes = 0;
        protected long txBytes = 0;

        protected FSDConnection fsd;
        /// <summary>
        /// Guards close() so its abort and socket closes run once, even when both close() and
        /// Dispose() are called.
        /// </summary>
        protected bool closed;

        public string RemoteClient
        {
            // Gives the address of the remote end of the receiving socket.
            get { return ((IPEndPoint)rxClient.Client.RemoteEndPoint).Address.ToString(); }
        }

        public string Id
        {
            get { return clientId; }
        }

        public long RxBytes
        {
            get { return rxBytes; }
        }

        public long TxBytes
        {
            get { return txBytes; }
        }

        public bool Connected
        {
            // Reports whether the relay thread is still running, not the socket state; it turns
            // false once the loop exits for any reason.
            get { return thread.IsAlive; }
        }

        private enum txrx { Rx, Tx };

        public FSDProxyStreamBase(FSDConnection fsd, int iId, string strRemoteEncoding)
        {
            this.fsd = fsd;

            // Any unlisted name, including null, falls to ASCII, which decodes bytes above 127 as
            // '?'.
            switch (strRemoteEncoding)
            {
                case "UTF7":
                    enc = new UTF7Encoding();
                    break;
                case "UTF8":
                    enc = new UTF8Encoding();
                    break;
                case "GB18030":
                    enc = Encoding.GetEncoding("GB18030");
                    break;
                case "Unicode":
                    enc = new UnicodeEncoding();
                    break;
                case "UTF32":
                    enc = new UTF32Encoding();
                    break;
                default:
                    enc = new ASCIIEncoding();
                    break;
            }

            // One decoder for the whole stream keeps a character whose bytes span two reads.
            decoder = enc.GetDecoder();
            setupComplete = new ManualResetEventSlim(false);

            // The numeric id becomes the thread name, and that name labels every logData entry for
            // this stream.
            name = iId.ToString();
            thread = new Thread(ThreadStartHandler);
            thread.Name = name;
            thread.Start();
        }

        public void Write(ProxyLog.Source source, string str)
        {
            // Poll waits 1 µs. If the socket does not report writable, the line is silently
            // dropped and not logged or counted. Both threads of a connection write here (the
            // other one through sendBack), so one line is written at a time.
            lock (txStream)
            {
                if (isConnected(thread.Name, txrx.Tx, txClient))
                {
                    byte[] bytesToWrite = enc.GetBytes(str);
                    txStream.Write(bytesToWrite, 0, bytesToWrite.Length);

                    fsd.logData(source, thread.Name, str);

                    // Counts encoded length, so with UTF32 a three-character line such as "AB\n"
                    // adds 12.
                    txBytes += bytesToWrite.Length;
                }
            }
        }

        public void notifyClose()
        {
            // Only raises the flag; the loop exit then closes rxClient in its finally block, while
            // txClient stays open until close().
            closing = true;
        }

        ~FSDProxyStreamBase()
        {

        }

        public void close()
        {
            if (!closed)
            {
                // Abort raises ThreadAbortException in the relay thread, which the handler
                // swallows so its finally block still runs.
                if (thread != null)
                    thread.Abort();

                if (rxClient != null)
                    rxClient.Close();
                if (txClient != null)
                    txClient.Close();

                closed = true;
            }
        }

        public void Dispose()
        {
            // Releases the setup event first, then aborts the thread and closes both clients
            // through close().
            setupComplete.Dispose();
            close();
        }

        private static bool isConnected(string strName, txrx dir, TcpClient tc)
        {
            Socket tcpClient = tc.Client;

            try
            {
                if (dir == txrx.Rx)
                {
                    // Readable with nothing available means the peer closed the connection, so
                    // only that combination counts as disconnected; readable with data, or not yet
                    // readable, counts as connected.
                    return !(tcpClient.Poll(1, SelectMode.SelectRead) && (tcpClient.Available == 0));
                }
                else
                    return tcpClient.Poll(1, SelectMode.SelectWrite);
            }
            catch (SocketException)
            {
                // A failing or already closed socket is reported as disconnected instead of
                // letting the exception reach the caller.
                return false;
            }
            catch (ObjectDisposedException)
            {
                return false;
            }
        }

        public void ThreadStartHandler()
        {
            string strName = thread.Name;

            // Data buffer for incoming data.
            byte[] bytes = new byte[99999];
            // Holds decoded text carried across reads; a partial line without a line feed waits
            // here for the next read.
            StringBuilder strBuilder = new StringBuilder(2048);

            //Wait for setup to complete before starting
            setupComplete.Wait();

            try
            {
                while (!closing)
                {
                    if (!isConnected(strName, txrx.Rx, rxClient))
                        break;

                    if (rxClient.Available > 0)
                    {
                        // Reading at most the available count, capped at the buffer size, keeps
                        // Read from blocking while the loop could be checking closing.
                        int rxCount = rxStream.Read(bytes, 0, Math.Min(rxClient.Available, bytes.Length));
                        // GetCharCount leaves the decoder state alone, and GetChars then consumes
                        // the bytes, keeping any trailing incomplete character for the next read.
                        char[] chars = new char[decoder.GetCharCount(bytes, 0, rxCount)];
                        string rxstring = new string(chars, 0, decoder.GetChars(bytes, 0, rxCount, chars, 0));

                        strBuilder.Append(rxstring);
                        
                        rxBytes += rxCount;

                        string strFullStream = strBuilder.ToString();
                        int linefeed;

                        // A single read may deliver multiple PDUs for processing.  Split them up using the LF line terminator and process
                        // one at a time.
                        while ((linefeed = strFullStream.IndexOf("\n")) >= 0)
                        {
                            string strTx = null;
                            string strReply = null;

                            // The slice keeps its "\n" and the same length is removed from the
                            // builder: with "AB\r\nCD" buffered, linefeed is 3, str is "AB\r\n"
                            // and "CD" stays.
                            string str = strFullStream.Substring(0, linefeed + 1);
                            strBuilder.Remove(0, linefeed + 1);

                            fsd.logData((this is FSDProxyDownstream) ? ProxyLog.Source.FROM_SERVER : ProxyLog.Source.FROM_CLIENT, thread.Name, str);

                            string strTrimmed = str.TrimEnd(new char[] { '\r', '\n' });
                            // The original ending is kept so rewritten lines and replies end the
                            // same way; for "AB\r\n" the trimmed text is "AB" and the terminator
                            // is "\r\n".
                            string strTerminator = str.Substring(strTrimmed.Length, str.Length - strTrimmed.Length);

                            string[] ariString = strTrimmed.Split(new char[] { ':' });

                            // Lines under three characters, such as a bare "\r\n", are logged but
                            // leave strTx null and so are not forwarded.
                            if (str.Length >= 3)
                            {
                                try
                                {
                                    switch (str.Substring(0, 3))
                                    {
                                        // For "$IDX:Y:Z:W\r\n" the callsign becomes "X" and
                                        // clientId becomes "W"; with fewer than four fields the
                                        // fallback id is used.
                                        case ("$ID"):
                                            if (ariString.Length >= 4)
                                                clientId = ariString[3];
                                            else
                                                clientId = "Anonymous client";

                                            callsign = ariString[0].Substring(3);

                                            // With IDIgnore set the line is not forwarded, but the
                                            // reply below is still built and sent back.
                                            if (Properties.Settings.Default.IDIgnore)
                                                strTx = null;
                                            else
                                                strTx = str;

                                            // The reply goes back to the sending side through
                                            // fsd.sendBack and reuses the received line's
                                            // terminator.
                                            strReply = "#TMserver:" + callsign + ":Successfully connected to FSD server at " + fsd.URL + " through " + Program.AssemblyName() + " v" + Assembly.GetExecutingAssembly().GetName().Version.ToString() + strTerminator;
                                            break;
                                        case ("#AA"):
                                            // Only the upstream side with the VATSIM_TO_FSD
                                            // setting stores the seventh field as the protocol and
                                            // replaces it with "9"; a line with fewer fields
                                            // throws here before strTx is set.
                                            if ((Properties.Settings.Default.AAAPSyntax == Convert.ToInt32(DaltaNexSettings.FSDClientAAAPSyntax.VATSIM_TO_FSD)) && (this is FSDProxyUpstream))
                                            {
                                                fsd.stateInformation["protocol"] = ariString[6];
                                                ariString[6] = "9";
                                            }

                                            strTx = String.Join(":", ariString) + strTerminator;
                                            break;
                                        case ("#AP"):
                                            if (Properties.Settings.Default.AAAPSyntax == Convert.ToInt32(DaltaNexSettings.FSDClientAAAPSyntax.VATSIM_TO_FSD))
                                            {
                                                if (this is FSDProxyUpstream)
                                                {
                                                    // Upstream stores and replaces the sixth field;
                                                    // downstream pads short lines to eight fields, and
                                                    // String.Join writes the new null slots as empty, so
                                                    // six fields gain an empty seventh and "Missing!" as
                                                    // the eighth.
                                                    fsd.stateInformation["protocol"] = ariString[5];
                                                    ariString[5] = "9";
                                                }
                                                else if (ariString.Length < 8)
                                                {
                                                    Array.Resize(ref ariString, 8);
                                                    ariString[7] = "Missing!";
                                                }
                                            }

                                            strTx = String.Join(":", ariString) + strTerminator;
                                            break;
                                        default:
                                            strTx = str;
                                            break;
                                    }
                                } // try
                                catch (Exception e)
                                {
                                    // An index error in the #AA or #AP rewrite happens before
                                    // strTx is assigned, so the line is logged as an error and
                                    // dropped.
                                    fsd.logData((this is FSDProxyDownstream) ? ProxyLog.Source.TO_CLIENT : ProxyLog.Source.TO_SERVER,
                                        thread.Name, "Error: '" + str + "' : " + e.Message);
                                }
                            } // if (str.Length >= 3)

                            // Forwarding goes out on this stream's own transmit socket; the log
                            // direction depends on whether this object is the downstream side.
                            if (strTx != null)
                                Write((this is FSDProxyDownstream) ? ProxyLog.Source.TO_CLIENT : ProxyLog.Source.TO_SERVER, strTx);
                            if (strReply != null)
                                fsd.sendBack(this, strReply);

                            // Rebuilt from the builder because the handled line was just removed;
                            // the loop ends when no line feed remains.
                            strFullStream = strBuilder.ToString();
                        } // while ((linefeed = strFullStream.IndexOf("\n")) >= 0)
                    } // if (rxClient.Available > 0)

                    // Sleep a little so the proxy doesn't slurp up 100% CPU
                    Thread.Sleep(10);
                }
            }
            catch (ThreadAbortException)
            {
            }
            finally
            {
                // closing down
                rxClient.Close();
            }
        }
    }
}
