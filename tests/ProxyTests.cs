/*
 * Exercises the proxy inside the test process. A Harness starts it with a maximum client count,
 * and a Link pairs a dialed client with the accepted upstream socket, so lines written on one end
 * are read on the other. Settings are written into Properties.Settings.Default before
 * harness.Start, because the proxy picks them up when it starts. Status, connection counts, the
 * current index and the logs are read from harness.Proxy. Their changes land asynchronously, so
 * they are awaited with Harness.Until instead of being asserted at once.
 */
using System.Linq;
using System.Net.Sockets;
using Xunit;

namespace DaltaNex.Tests
{
    /// <summary>The proxy host started as OnStart starts it, between a TcpClient and a TcpListener.</summary>
    public class ProxyTests
    {
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void IdIsForwardedUnlessIgnoredAndGreetingComesBack(bool idIgnore)
        {
            using (Harness harness = new Harness())
            {
                // This is set before Start. When true, the identity line is kept from the server,
                // but its last field still becomes UpstreamID.
                Properties.Settings.Default.IDIgnore = idIgnore;
                harness.Start(5);
                using (Link link = harness.Connect(firstLine: "$IDN123:SERVER:ab:X"))
                {
                    link.ClientSends("PING");

                    // The greeting repeats the callsign N123 from the identity line and ends with
                    // the program version, which is not checked.
                    Assert.StartsWith("#TMserver:N123:Successfully connected to FSD server at 127.0.0.1:" + harness.ServerPort +
                                      " through DaltaNex v", link.ClientReads());
                    // The identity line arrives at the server ahead of PING, so the two reads must
                    // come in this order.
                    if (!idIgnore) Assert.Equal("$IDN123:SERVER:ab:X", link.ServerReads());
                    Assert.Equal("PING", link.ServerReads());
                    // UpstreamID comes from the field after the last colon, "X" here.
                    Assert.True(Harness.Until(() => harness.Proxy.UpstreamID == "X"));
                }
            }
        }

        [Fact]
        public void DIChallengeIsSentFirst()
        {
            using (Harness harness = new Harness())
            {
                // With the challenge on, the proxy writes a $DI line to the client before it
                // relays anything from the server.
                Properties.Settings.Default.DIChallenge = true;
                Properties.Settings.Default.DIChallengeText = "text";
                harness.Start(5);
                using (Link link = harness.Connect())
                {
                    link.ServerSends("HELLO");
                    // The last field varies, so only its form, lowercase hex, is checked.
                    Assert.Matches("^\\$DISERVER:CLIENT:text:[0-9a-f]+$", link.ClientReads());
                    Assert.Equal("HELLO", link.ClientReads());
                }
            }
        }

        /// <summary>
        /// Each row gives, for one syntax, what the server and the client must see after the same
        /// three lines. Under the first syntax the AA field e becomes 9, the AP field d becomes 9,
        /// and the AP line sent to the client gains an empty field and "Missing!". Under FSD all
        /// three pass through unchanged.
        /// </summary>
        [Theory]
        [InlineData(DaltaNexSettings.FSDClientAAAPSyntax.VATSIM_TO_FSD, "#AAN1:SERVER:a:b:c:d:9:f", "#APN1:SERVER:a:b:c:9", "#APN1:SRV:a:b:c:d::Missing!")]
        [InlineData(DaltaNexSettings.FSDClientAAAPSyntax.FSD, "#AAN1:SERVER:a:b:c:d:e:f", "#APN1:SERVER:a:b:c:d", "#APN1:SRV:a:b:c:d")]
        public void AAAndAPLinesFollowTheSyntax(DaltaNexSettings.FSDClientAAAPSyntax syntax, string aaToServer, string apToServer, string apToClient)
        {
            using (Harness harness = new Harness())
            {
                // The setting is stored as the enum's integer value.
                Properties.Settings.Default.AAAPSyntax = (int)syntax;
                harness.Start(5);
                using (Link link = harness.Connect())
                {
                    link.ClientSends("#AAN1:SERVER:a:b:c:d:e:f");
                    link.ClientSends("#APN1:SERVER:a:b:c:d");
                    link.ServerSends("#APN1:SRV:a:b:c:d");

                    Assert.Equal(aaToServer, link.ServerReads());
                    Assert.Equal(apToServer, link.ServerReads());
                    Assert.Equal(apToClient, link.ClientReads());
                }
            }
        }

        [Fact]
        public void ClientsBeyondTheMaximumWaitUntilOneLeaves()
        {
            // A maximum of two lets two links reach FULL.
            using (Harness harness = new Harness().Start(2))
            {
                // A started proxy with no clients reports LISTENING; one client makes it ACTIVE,
                // and losing that client returns it to LISTENING.
                Assert.Equal(DaltaNex.ProxyStatus.LISTENING, harness.Proxy.Status);
                Link leaving = harness.Connect();
                Assert.True(Harness.Until(() => harness.Proxy.Status == DaltaNex.ProxyStatus.ACTIVE));
                leaving.Dispose();
                Assert.True(Harness.Until(() => harness.Proxy.Status == DaltaNex.ProxyStatus.LISTENING));

                Link first = harness.Connect();
                Link second = harness.Connect();
                Assert.True(Harness.Until(() => harness.Proxy.Status == DaltaNex.ProxyStatus.FULL));

                // The third client can still dial, but while the proxy is full no upstream
                // connection may appear for it; a second with nothing pending shows it is being
                // held.
                TcpClient waiting = harness.Dial();
                Assert.False(Harness.Until(() => harness.Server.Pending(), 1000), "a client beyond the maximum was served");
                // Freeing one slot lets the waiting client through without dialing again.
                first.Dispose();
                Assert.True(Harness.Until(() => harness.Server.Pending()), "the waiting client was not served");
                using (Link third = new Link(waiting, harness.Server.AcceptTcpClient()))
                {
                    third.ClientSends("PING");
                    Assert.Equal("PING", third.ServerReads());
                }
                second.Dispose();

                // Stopping resets the status to IDLE and Connections to null rather than zero.
                harness.Proxy.stopProxy();
                Assert.Equal(DaltaNex.ProxyStatus.IDLE, harness.Proxy.Status);
                Assert.Null(harness.Proxy.Connections);
            }
        }

        [Fact]
        public void ARejectedConnectionNeverBecomesCurrent()
        {
            using (Harness harness = new Harness().Start(1))
            using (Link link = harness.Connect())
            {
                // Connection indexes count from 1.
                Assert.True(Harness.Until(() => harness.Proxy.CurrentConnectionIndex == 1));
                // Handed over as the accept callback hands one over, while the proxy is full.
                harness.Proxy.notifyConnect(new FSDConnection(harness.Proxy, harness.Dial(), "127.0.0.1", harness.ServerPort, "ASCII"));

                // The upstream status still belongs to the first connection, and
                // previousConnection stays on index 1, so the browsing list holds only that
                // connection.
                Assert.Equal(DaltaNex.ConnectionStatus.CONNECTED, harness.Proxy.UpstreamConnectionStatus);
                harness.Proxy.previousConnection();
                Assert.Equal(1, harness.Proxy.CurrentConnectionIndex);
            }
        }

        [Fact]
        public void UnreachableServerDropsOnlyThatClient()
        {
            // With serverUp false the upstream listener is not started, so the proxy's dial to it
            // fails.
            using (Harness harness = new Harness(serverUp: false).Start(5))
            {
                using (TcpClient dropped = harness.Dial())
                {
                    // A read of 0 bytes means the proxy closed this client's socket; the
                    // five-second timeout turns a hang into an exception instead.
                    dropped.ReceiveTimeout = 5000;
                    Assert.Equal(0, dropped.GetStream().Read(new byte[1], 0, 1));
                }

                // Starting the server afterwards shows that the failure affected only that client,
                // since the proxy still serves new ones.
                harness.Server.Start();
                using (Link link = harness.Connect())
                {
                    link.ClientSends("PING");
                    Assert.Equal("PING", link.ServerReads());
                }
            }
        }

        [Fact]
        public void LogsRecordTheClientAddressAndFilterBySource()
        {
            using (Harness harness = new Harness().Start(5))
            {
                // Both flags are turned on so that the global log and the connection log fill.
                GlobalVars.globalLoggingEnabled = GlobalVars.connectionLoggingEnabled = true;
                using (Link link = harness.Connect("127.0.0.2"))
                {
                    Assert.True(Harness.Until(() => harness.Proxy.CurrentConnectionIndex == 1));
                    ProxyLog log = harness.Proxy.ConnectionLogData;
                    // A line reaches its peer just before the proxy logs it as sent.
                    link.ClientSends("UP");
                    Assert.Equal("UP", link.ServerReads());
                    // Each relayed line is logged twice, once as received and once as sent, so one
                    // line in each direction gives 2 and then 4 entries in the ALL view.
                    Assert.True(Harness.Until(() => log[(int)ProxyLog.Source.ALL].Count == 2));
                    link.ServerSends("DOWN");
                    Assert.Equal("DOWN", link.ClientReads());
                    Assert.True(Harness.Until(() => log[(int)ProxyLog.Source.ALL].Count == 4));

                    Assert.Contains(harness.Proxy.GlobalLogData[(int)ProxyLog.Source.GLOBAL], item => item.Data.EndsWith("Connection accepted from 127.0.0.2"));
                    Assert.Equal(new[] { ProxyLog.Source.FROM_CLIENT, ProxyLog.Source.TO_SERVER, ProxyLog.Source.FROM_SERVER, ProxyLog.Source.TO_CLIENT },
                                 log[(int)ProxyLog.Source.ALL].Select(item => item.Source).ToArray());
                    // The log is indexed by a bitmask of sources: TO_SERVER ORed with FROM_SERVER
                    // selects only the server-side entries, kept in arrival order.
                    Assert.Equal(new[] { ProxyLog.Source.TO_SERVER, ProxyLog.Source.FROM_SERVER },
                                 log[(int)(ProxyLog.Source.TO_SERVER | ProxyLog.Source.FROM_SERVER)].Select(item => item.Source).ToArray());
                    // Outgoing entries carry ">>" and incoming ones "<<", ahead of the separator
                    // and the line.
                    Assert.EndsWith(">> | UP", log[(int)ProxyLog.Source.TO_SERVER].Single().Data);
                    Assert.Contains("<< | DOWN", log[(int)ProxyLog.Source.FROM_SERVER].Single().Data);

                    // clearLog empties every view, which is checked on the same log object that
                    // was read before.
                    harness.Proxy.clearLog();
                    Assert.Empty(log[(int)ProxyLog.Source.ALL]);
                    Assert.Empty(log[(int)ProxyLog.Source.TO_SERVER]);
                }
            }
        }

        [Fact]
        public void BrowsingWrapsAndFollowsDisconnects()
        {
            using (Harness harness = new Harness().Start(5))
            {
                // Three clients under a maximum of five; the first to register becomes current.
                Link[] links = { harness.Connect(), harness.Connect(), harness.Connect() };
                Assert.True(Harness.Until(() => harness.Proxy.Connections == 3));
                Assert.Equal(1, harness.Proxy.CurrentConnectionIndex);

                // From index 1, previousConnection wraps to the last index, 3, and nextConnection
                // from 3 wraps back to 1.
                harness.Proxy.previousConnection();
                Assert.Equal(3, harness.Proxy.CurrentConnectionIndex);
                FSDConnection third = harness.Proxy.FSDConnection;
                harness.Proxy.nextConnection();
                Assert.Equal(1, harness.Proxy.CurrentConnectionIndex);
                // This returns to the third connection before its client leaves.
                harness.Proxy.previousConnection();

                // Dropping the current, last connection moves the index to the new last one, 2,
                // and the current connection becomes a different object.
                links[2].Dispose();
                Assert.True(Harness.Until(() => harness.Proxy.Connections == 2 && harness.Proxy.CurrentConnectionIndex == 2));
                Assert.NotSame(third, harness.Proxy.FSDConnection);

                // Removing connection 1 shifts the remaining connection, which is current, down to
                // index 1.
                links[0].Dispose();
                Assert.True(Harness.Until(() => harness.Proxy.Connections == 1 && harness.Proxy.CurrentConnectionIndex == 1));
                links[1].Dispose();
            }
        }
    }
}
