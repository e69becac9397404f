/*
 * Drives the real forms: controls are found by name, window messages are pumped while conditions
 * are polled, and results are read from label texts, the log list and the saved settings. The main
 * window shows a proxy listening toward the Harness server, with its status, its connection counts
 * and the log of the browsed connection. The settings dialog saves values that a later
 * harness.Start has to pick up. The dialog test resets the settings at its end so that later tests
 * start from defaults.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DaltaNex.Tests
{
    /// <summary>The window and the settings dialog, shown on the display that .ci/run starts (Xvfb).</summary>
    public class WindowTests
    {
        private static T Find<T>(Form form, string name) where T : Control
        {
            // Controls.Find with true searches nested controls too; Single throws unless exactly
            // one control has the name.
            return (T)form.Controls.Find(name, true).Single();
        }

        private static bool Pump(Func<bool> condition)
        {
            // DoEvents processes pending window messages on each poll, so label and list updates
            // become visible before the condition is checked.
            return Harness.Until(() => { Application.DoEvents(); return condition(); });
        }

        [Fact]
        public void MainWindowShowsTheProxyItsConnectionsAndLogs()
        {
            using (Harness harness = new Harness())
            using (DaltaNexMain window = new DaltaNexMain(DaltaNexMain.DaltaNexGui.GUI_ADVANCED))
            {
                Func<string, string> text = name => Find<Control>(window, name).Text;
                window.Show();
                // Connection logging is turned on before any client connects, so the connection
                // log list fills.
                Find<CheckBox>(window, "checkBoxConnectionLogging").Checked = true;
                Assert.True(Pump(() => text("labelStatusValue") == "LISTENING"));
                // "0 of 5" is the number of connections against the maximum.
                Assert.Equal("0 of 5", text("labelConnectionsValue"));
                Assert.Equal("127.0.0.1:" + harness.ServerPort, text("labelUpstreamValue"));

                using (Link first = harness.Connect())
                using (Link second = harness.Connect())
                {
                    first.ClientSends("HELLO");
                    Assert.Equal("HELLO", first.ServerReads());
                    ListBox log = Find<ListBox>(window, "listBoxConnectionLog");
                    // "1 of 2" is the browsed connection against the current connection count,
                    // unlike the "of 5" count above.
                    Assert.True(Pump(() => text("labelStatusValue") == "ACTIVE" && text("labelConnectionValue") == "1 of 2" &&
                                           log.Items.Cast<LogItem>().Any(item => item.Data.EndsWith(" | HELLO"))));

                    // Moving to the second connection shows its log, which is empty because only
                    // the first client sent a line.
                    Find<Button>(window, "buttonNext").PerformClick();
                    Assert.Equal("2 of 2", text("labelConnectionValue"));
                    Assert.Empty(log.Items);

                    // PerformClick raises Click synchronously, so the status already reads IDLE.
                    Find<Button>(window, "buttonStartStop").PerformClick();
                    Assert.Equal("IDLE", text("labelStatusValue"));
                }
                window.Close();
            }
        }

        [Fact]
        public void SettingsDialogSavesWhatTheNextStartUses()
        {
            using (Harness harness = new Harness())
            using (DaltaNexSettings dialog = new DaltaNexSettings())
            {
                // A freshly chosen free port lets the later start show that it listens where the
                // dialog put it.
                int newPort = Harness.FreePorts(1)[0];
                dialog.Show();
                Find<NumericUpDown>(dialog, "numericUpDownLocalPort").Value = newPort;
                Find<ComboBox>(dialog, "comboBoxEncoding").SelectedItem = "UTF8";
                Find<CheckBox>(dialog, "checkBoxIDIgnore").Checked = true;
                Find<ComboBox>(dialog, "comboBoxAAAPSyntax").SelectedItem = DaltaNexSettings.FSDClientAAAPSyntax.FSD;

                // Where the section is found, Mono, which has no DPAPI provider, says so in a message
                // box: this closes it.
                using (Timer closer = new Timer { Interval = 200 })
                {
                    closer.Tick += (sender, e) =>
                    {
                        // On every tick, each open form other than the dialog is closed; ToArray
                        // copies the list first because closing a form changes OpenForms.
                        foreach (Form box in Application.OpenForms.Cast<Form>().Where(form => form != dialog).ToArray())
                        {
                            box.Close();
                        }
                    };
                    closer.Start();
                    Find<Button>(dialog, "buttonOK").PerformClick();
                }

                // Reload reads the stored settings back, so the asserts check what OK saved and
                // not only the values in memory.
                Properties.Settings.Default.Reload();
                Assert.Equal(newPort, Properties.Settings.Default.LocalPort);
                Assert.Equal("UTF8", Properties.Settings.Default.UpstreamEncoding);
                Assert.True(Properties.Settings.Default.IDIgnore);
                // FSD is stored as 0.
                Assert.Equal(0, Properties.Settings.Default.AAAPSyntax);

                harness.Start(5);
                // Start takes LocalPort from the settings, so the proxy listens on the port the
                // dialog saved.
                Assert.Equal(newPort, harness.Proxy.DownstreamPort);
                System.Net.Sockets.TcpClient client = new System.Net.Sockets.TcpClient("127.0.0.1", newPort);
                Assert.True(Harness.Until(() => harness.Server.Pending()));
                using (Link link = new Link(client, harness.Server.AcceptTcpClient()))
                {
                    link.ClientSends("PING");
                    Assert.Equal("PING", link.ServerReads());
                }
            }
            // Reset restores the defaults; it runs only when every assertion above passed.
            Properties.Settings.Default.Reset();
        }
    }
}
