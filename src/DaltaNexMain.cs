/*
 * Runs one proxy host for the life of the window: it starts on Load, stops on FormClosing, and the
 * Start/Stop button switches it between those states. A timer and most button handlers call
 * refreshWindow, which copies the proxy's status, counts and endpoints into labels. In the
 * connection-browsing and advanced modes it also shows the selected connection and, in advanced
 * mode only, the logs. The mode is fixed in the constructor, which hides the unused group boxes
 * and shrinks the client area to the ones left. The logging check boxes write straight to
 * GlobalVars flags.
 */
using System;
using System.Windows.Forms;

namespace DaltaNex
{
    /// <summary>
    /// The program's window: runs one proxy host and shows its state, refreshed by a timer since
    /// the proxy's threads change it. GUI_INTER adds connection browsing, GUI_ADVANCED the logs.
    /// </summary>
    public partial class DaltaNexMain : Form
    {
        public enum DaltaNexGui { GUI_NORMAL, GUI_ADVANCED, GUI_INTER }

        private DaltaNex proxyHost = new DaltaNex();
        /// <summary>
        /// Fixed at construction and read on every refresh, so group boxes that are hidden are
        /// never refreshed.
        /// </summary>
        private DaltaNexGui selection;

        public DaltaNexMain(DaltaNexGui selection)
        {
            InitializeComponent();

            this.selection = selection;
            groupBoxConnection.Visible = (selection != DaltaNexGui.GUI_NORMAL);
            groupBoxLogs.Visible = (selection == DaltaNexGui.GUI_ADVANCED);
            if (selection == DaltaNexGui.GUI_NORMAL)
            {
                // The width is the proxy box's right edge plus its left offset, so the right
                // margin equals the left one; with Left 12 and Right 300 the width is 312.
                ClientSize = new System.Drawing.Size(groupBoxProxy.Right + groupBoxProxy.Left, groupBoxProxy.Bottom + groupBoxProxy.Top);
            }
            else if (selection == DaltaNexGui.GUI_INTER)
            {
                // Sized to reach the connection box and keep the proxy box's margin; GUI_ADVANCED
                // keeps the designer's full size.
                ClientSize = new System.Drawing.Size(groupBoxConnection.Right + groupBoxProxy.Left, groupBoxConnection.Bottom + groupBoxProxy.Top);
            }

            // The check boxes start from the current GlobalVars flags, so their handlers write
            // back the same values.
            checkBoxGlobalLogging.Checked = GlobalVars.globalLoggingEnabled;
            checkBoxConnectionLogging.Checked = GlobalVars.connectionLoggingEnabled;
        }

        private void DaltaNexMain_Load(object sender, EventArgs e)
        {
            startProxy();
            // The timer starts only after the first start attempt, and startProxy has already
            // refreshed once.
            timerRefresh.Start();
        }

        private void DaltaNexMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The timer stops first so that no tick reads the proxy while it is being stopped.
            timerRefresh.Stop();
            proxyHost.stopProxy();
        }

        /// <summary>
        /// Starts as OnStart does; each start rereads the settings.
        /// </summary>
        private void startProxy()
        {
            try
            {
                // The limit is read from settings on every start, so a value changed in the
                // settings dialog applies from the next start.
                proxyHost.startProxy(Properties.Settings.Default.MaximumConnections);
                labelMessage.Text = "";
            }
            catch (Exception)
            {
                // Any exception from the start is reported as a port failure, naming LocalPort
                // from settings; the window stays open, so the user can change settings and press
                // Start again.
                labelMessage.Text = "Unable to attach to port " + Properties.Settings.Default.LocalPort + " for listening.";
            }
            refreshWindow();
        }

        private void buttonStartStop_Click(object sender, EventArgs e)
        {
            // Only IDLE leads to a start; every other status is treated as running and leads to a
            // stop.
            if (proxyHost.Status == DaltaNex.ProxyStatus.IDLE)
            {
                startProxy();
            }
            else
            {
                proxyHost.stopProxy();
                refreshWindow();
            }
        }

        private void buttonSettings_Click(object sender, EventArgs e)
        {
            using (DaltaNexSettings settings = new DaltaNexSettings())
            {
                // The dialog's result is not used, and nothing is applied to a proxy that is
                // already running.
                settings.ShowDialog(this);
            }
        }

        private void buttonPrevious_Click(object sender, EventArgs e)
        {
            // The proxy keeps the current connection index; refreshing at once shows the move
            // without waiting for a tick.
            proxyHost.previousConnection();
            refreshWindow();
        }

        private void buttonNext_Click(object sender, EventArgs e)
        {
            proxyHost.nextConnection();
            refreshWindow();
        }

        private void buttonClearGlobalLog_Click(object sender, EventArgs e)
        {
            proxyHost.clearGlobalLog();
            refreshWindow();
        }

        private void buttonClearConnectionLog_Click(object sender, EventArgs e)
        {
            proxyHost.clearLog();
            refreshWindow();
        }

        private void checkBoxGlobalLogging_CheckedChanged(object sender, EventArgs e)
        {
            GlobalVars.globalLoggingEnabled = checkBoxGlobalLogging.Checked;
        }

        private void checkBoxConnectionLogging_CheckedChanged(object sender, EventArgs e)
        {
            GlobalVars.connectionLoggingEnabled = checkBoxConnectionLogging.Checked;
        }

        private void timerRefresh_Tick(object sender, EventArgs e)
        {
            refreshWindow();
        }

        private void refreshWindow()
        {
            // Status is read once, so the label and the button text agree even if a proxy thread
            // changes it during this refresh.
            DaltaNex.ProxyStatus status = proxyHost.Status;
            labelStatusValue.Text = status.ToString();
            buttonStartStop.Text = (status == DaltaNex.ProxyStatus.IDLE) ? "Start" : "Stop";
            // A null connection count is shown as 0, as in "0 of 10".
            labelConnectionsValue.Text = (proxyHost.Connections ?? 0) + " of " + proxyHost.MaxConnections;
            labelUpstreamValue.Text = proxyHost.UpstreamURL + ":" + proxyHost.UpstreamPort;
            labelEncodingValue.Text = proxyHost.UpstreamEncoding;
            labelLocalPortValue.Text = proxyHost.DownstreamPort.ToString();

            if (selection != DaltaNexGui.GUI_NORMAL)
            {
                refreshConnection();
            }

            if (selection == DaltaNexGui.GUI_ADVANCED)
            {
                // Each checked box ORs in its Source flag, and the result indexes
                // ConnectionLogData, so each combination of flags picks its own list; with no box
                // checked the index is 0.
                int filter = (checkBoxFromClient.Checked ? (int)ProxyLog.Source.FROM_CLIENT : 0) |
                             (checkBoxToClient.Checked ? (int)ProxyLog.Source.TO_CLIENT : 0) |
                             (checkBoxFromServer.Checked ? (int)ProxyLog.Source.FROM_SERVER : 0) |
                             (checkBoxToServer.Checked ? (int)ProxyLog.Source.TO_SERVER : 0);
                // The proxy's threads add to these lists, so each is copied before it is read.
                showLog(listBoxGlobalLog, proxyHost.GlobalLogData[(int)ProxyLog.Source.GLOBAL].ToArray());
                showLog(listBoxConnectionLog, proxyHost.ConnectionLogData[filter].ToArray());
            }
        }

        private void refreshConnection()
        {
            // A null index or count shows as 0, as in "0 of 0" when there are no connections.
            labelConnectionValue.Text = (proxyHost.CurrentConnectionIndex ?? 0) + " of " + (proxyHost.Connections ?? 0);
            labelUpstreamStatusValue.Text = proxyHost.UpstreamConnectionStatus.ToString();
            labelDownstreamStatusValue.Text = proxyHost.DownstreamConnectionStatus.ToString();
            labelUpstreamIDValue.Text = proxyHost.UpstreamID;
            labelDownstreamIDValue.Text = proxyHost.DownstreamID;
            labelUpstreamRxValue.Text = proxyHost.UpstreamRxBytes.ToString();
            labelUpstreamTxValue.Text = proxyHost.UpstreamTxBytes.ToString();
            labelDownstreamRxValue.Text = proxyHost.DownstreamRxBytes.ToString();
            labelDownstreamTxValue.Text = proxyHost.DownstreamTxBytes.ToString();

            try
            {
                // Read once into a local, so all three labels come from the same connection
                // object.
                FSDConnection connection = proxyHost.FSDConnection;
                labelNameValue.Text = (connection != null) ? connection.Name : "";
                labelURLValue.Text = (connection != null) ? connection.URL : "";
                labelClientValue.Text = (connection != null) ? connection.UpstreamClient : "";
            }
            catch (Exception ex) when (ex is NullReferenceException || ex is ObjectDisposedException || ex is ArgumentOutOfRangeException)
            {
                // The connection is being shut down on another thread; the next tick shows the
                // list without it.
            }
        }

        /// <summary>
        /// Refills the list box only when the log has changed, so it does not flicker on every tick.
        /// </summary>
        private static void showLog(ListBox listBox, LogItem[] items)
        {
            // List box items are compared by reference: with 50 items on both sides but a
            // different last object, the box is refilled; with 0 on both sides nothing happens.
            if (listBox.Items.Count != items.Length ||
                (items.Length > 0 && listBox.Items[items.Length - 1] != items[items.Length - 1]))
            {
                // BeginUpdate and EndUpdate hold back redrawing while the box is cleared and
                // refilled.
                listBox.BeginUpdate();
                listBox.Items.Clear();
                listBox.Items.AddRange(items);
                // Scrolls to the last entry; Math.Max keeps the index at 0 when the log is empty.
                listBox.TopIndex = Math.Max(0, items.Length - 1);
                listBox.EndUpdate();
            }
        }

        private void checkBoxFilter_CheckedChanged(object sender, EventArgs e)
        {
            // A change to the filter refreshes the log at once instead of waiting for the timer.
            refreshWindow();
        }
    }
}
