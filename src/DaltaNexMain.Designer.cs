namespace DaltaNex
{
    partial class DaltaNexMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBoxProxy = new System.Windows.Forms.GroupBox();
            this.labelStatus = new System.Windows.Forms.Label();
            this.labelStatusValue = new System.Windows.Forms.Label();
            this.labelConnections = new System.Windows.Forms.Label();
            this.labelConnectionsValue = new System.Windows.Forms.Label();
            this.labelUpstream = new System.Windows.Forms.Label();
            this.labelUpstreamValue = new System.Windows.Forms.Label();
            this.labelEncoding = new System.Windows.Forms.Label();
            this.labelEncodingValue = new System.Windows.Forms.Label();
            this.labelLocalPort = new System.Windows.Forms.Label();
            this.labelLocalPortValue = new System.Windows.Forms.Label();
            this.labelMessage = new System.Windows.Forms.Label();
            this.buttonStartStop = new System.Windows.Forms.Button();
            this.buttonSettings = new System.Windows.Forms.Button();
            this.groupBoxConnection = new System.Windows.Forms.GroupBox();
            this.labelConnection = new System.Windows.Forms.Label();
            this.labelConnectionValue = new System.Windows.Forms.Label();
            this.buttonPrevious = new System.Windows.Forms.Button();
            this.buttonNext = new System.Windows.Forms.Button();
            this.labelName = new System.Windows.Forms.Label();
            this.labelNameValue = new System.Windows.Forms.Label();
            this.labelURL = new System.Windows.Forms.Label();
            this.labelURLValue = new System.Windows.Forms.Label();
            this.labelClient = new System.Windows.Forms.Label();
            this.labelClientValue = new System.Windows.Forms.Label();
            this.labelUpstream2 = new System.Windows.Forms.Label();
            this.labelDownstream2 = new System.Windows.Forms.Label();
            this.labelConnectionStatus = new System.Windows.Forms.Label();
            this.labelUpstreamStatusValue = new System.Windows.Forms.Label();
            this.labelDownstreamStatusValue = new System.Windows.Forms.Label();
            this.labelConnectionID = new System.Windows.Forms.Label();
            this.labelUpstreamIDValue = new System.Windows.Forms.Label();
            this.labelDownstreamIDValue = new System.Windows.Forms.Label();
            this.labelConnectionRx = new System.Windows.Forms.Label();
            this.labelUpstreamRxValue = new System.Windows.Forms.Label();
            this.labelDownstreamRxValue = new System.Windows.Forms.Label();
            this.labelConnectionTx = new System.Windows.Forms.Label();
            this.labelUpstreamTxValue = new System.Windows.Forms.Label();
            this.labelDownstreamTxValue = new System.Windows.Forms.Label();
            this.groupBoxLogs = new System.Windows.Forms.GroupBox();
            this.labelGlobalLog = new System.Windows.Forms.Label();
            this.listBoxGlobalLog = new System.Windows.Forms.ListBox();
            this.buttonClearGlobalLog = new System.Windows.Forms.Button();
            this.checkBoxGlobalLogging = new System.Windows.Forms.CheckBox();
            this.labelConnectionLog = new System.Windows.Forms.Label();
            this.listBoxConnectionLog = new System.Windows.Forms.ListBox();
            this.buttonClearConnectionLog = new System.Windows.Forms.Button();
            this.checkBoxConnectionLogging = new System.Windows.Forms.CheckBox();
            this.checkBoxFromClient = new System.Windows.Forms.CheckBox();
            this.checkBoxToClient = new System.Windows.Forms.CheckBox();
            this.checkBoxFromServer = new System.Windows.Forms.CheckBox();
            this.checkBoxToServer = new System.Windows.Forms.CheckBox();
            this.timerRefresh = new System.Windows.Forms.Timer(this.components);
            this.groupBoxProxy.SuspendLayout();
            this.groupBoxConnection.SuspendLayout();
            this.groupBoxLogs.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxProxy
            // 
            this.groupBoxProxy.Controls.Add(this.labelStatus);
            this.groupBoxProxy.Controls.Add(this.labelStatusValue);
            this.groupBoxProxy.Controls.Add(this.labelConnections);
            this.groupBoxProxy.Controls.Add(this.labelConnectionsValue);
            this.groupBoxProxy.Controls.Add(this.labelUpstream);
            this.groupBoxProxy.Controls.Add(this.labelUpstreamValue);
            this.groupBoxProxy.Controls.Add(this.labelEncoding);
            this.groupBoxProxy.Controls.Add(this.labelEncodingValue);
            this.groupBoxProxy.Controls.Add(this.labelLocalPort);
            this.groupBoxProxy.Controls.Add(this.labelLocalPortValue);
            this.groupBoxProxy.Controls.Add(this.labelMessage);
            this.groupBoxProxy.Controls.Add(this.buttonStartStop);
            this.groupBoxProxy.Controls.Add(this.buttonSettings);
            this.groupBoxProxy.Location = new System.Drawing.Point(12, 12);
            this.groupBoxProxy.Name = "groupBoxProxy";
            this.groupBoxProxy.Size = new System.Drawing.Size(300, 215);
            this.groupBoxProxy.TabIndex = 0;
            this.groupBoxProxy.TabStop = false;
            this.groupBoxProxy.Text = "Proxy";
            // 
            // labelStatus
            // 
            this.labelStatus.AutoSize = true;
            this.labelStatus.Location = new System.Drawing.Point(10, 22);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.TabIndex = 0;
            this.labelStatus.Text = "Status:";
            // 
            // labelStatusValue
            // 
            this.labelStatusValue.AutoSize = true;
            this.labelStatusValue.Location = new System.Drawing.Point(100, 22);
            this.labelStatusValue.Name = "labelStatusValue";
            this.labelStatusValue.TabIndex = 1;
            this.labelStatusValue.Text = "";
            // 
            // labelConnections
            // 
            this.labelConnections.AutoSize = true;
            this.labelConnections.Location = new System.Drawing.Point(10, 44);
            this.labelConnections.Name = "labelConnections";
            this.labelConnections.TabIndex = 2;
            this.labelConnections.Text = "Connections:";
            // 
            // labelConnectionsValue
            // 
            this.labelConnectionsValue.AutoSize = true;
            this.labelConnectionsValue.Location = new System.Drawing.Point(100, 44);
            this.labelConnectionsValue.Name = "labelConnectionsValue";
            this.labelConnectionsValue.TabIndex = 3;
            this.labelConnectionsValue.Text = "";
            // 
            // labelUpstream
            // 
            this.labelUpstream.AutoSize = true;
            this.labelUpstream.Location = new System.Drawing.Point(10, 66);
            this.labelUpstream.Name = "labelUpstream";
            this.labelUpstream.TabIndex = 4;
            this.labelUpstream.Text = "Upstream:";
            // 
            // labelUpstreamValue
            // 
            this.labelUpstreamValue.AutoSize = true;
            this.labelUpstreamValue.Location = new System.Drawing.Point(100, 66);
            this.labelUpstreamValue.Name = "labelUpstreamValue";
            this.labelUpstreamValue.TabIndex = 5;
            this.labelUpstreamValue.Text = "";
            // 
            // labelEncoding
            // 
            this.labelEncoding.AutoSize = true;
            this.labelEncoding.Location = new System.Drawing.Point(10, 88);
            this.labelEncoding.Name = "labelEncoding";
            this.labelEncoding.TabIndex = 6;
            this.labelEncoding.Text = "Encoding:";
            // 
            // labelEncodingValue
            // 
            this.labelEncodingValue.AutoSize = true;
            this.labelEncodingValue.Location = new System.Drawing.Point(100, 88);
            this.labelEncodingValue.Name = "labelEncodingValue";
            this.labelEncodingValue.TabIndex = 7;
            this.labelEncodingValue.Text = "";
            // 
            // labelLocalPort
            // 
            this.labelLocalPort.AutoSize = true;
            this.labelLocalPort.Location = new System.Drawing.Point(10, 110);
            this.labelLocalPort.Name = "labelLocalPort";
            this.labelLocalPort.TabIndex = 8;
            this.labelLocalPort.Text = "Local port:";
            // 
            // labelLocalPortValue
            // 
            this.labelLocalPortValue.AutoSize = true;
            this.labelLocalPortValue.Location = new System.Drawing.Point(100, 110);
            this.labelLocalPortValue.Name = "labelLocalPortValue";
            this.labelLocalPortValue.TabIndex = 9;
            this.labelLocalPortValue.Text = "";
            // 
            // labelMessage
            // 
            this.labelMessage.AutoSize = true;
            this.labelMessage.ForeColor = System.Drawing.Color.Red;
            this.labelMessage.Location = new System.Drawing.Point(10, 140);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.TabIndex = 10;
            this.labelMessage.Text = "";
            // 
            // buttonStartStop
            // 
            this.buttonStartStop.Location = new System.Drawing.Point(10, 180);
            this.buttonStartStop.Name = "buttonStartStop";
            this.buttonStartStop.Size = new System.Drawing.Size(80, 23);
            this.buttonStartStop.TabIndex = 11;
            this.buttonStartStop.Text = "Stop";
            this.buttonStartStop.UseVisualStyleBackColor = true;
            this.buttonStartStop.Click += new System.EventHandler(this.buttonStartStop_Click);
            // 
            // buttonSettings
            // 
            this.buttonSettings.Location = new System.Drawing.Point(96, 180);
            this.buttonSettings.Name = "buttonSettings";
            this.buttonSettings.Size = new System.Drawing.Size(80, 23);
            this.buttonSettings.TabIndex = 12;
            this.buttonSettings.Text = "Settings...";
            this.buttonSettings.UseVisualStyleBackColor = true;
            this.buttonSettings.Click += new System.EventHandler(this.buttonSettings_Click);
            // 
            // groupBoxConnection
            // 
            this.groupBoxConnection.Controls.Add(this.labelConnection);
            this.groupBoxConnection.Controls.Add(this.labelConnectionValue);
            this.groupBoxConnection.Controls.Add(this.buttonPrevious);
            this.groupBoxConnection.Controls.Add(this.buttonNext);
            this.groupBoxConnection.Controls.Add(this.labelName);
            this.groupBoxConnection.Controls.Add(this.labelNameValue);
            this.groupBoxConnection.Controls.Add(this.labelURL);
            this.groupBoxConnection.Controls.Add(this.labelURLValue);
            this.groupBoxConnection.Controls.Add(this.labelClient);
            this.groupBoxConnection.Controls.Add(this.labelClientValue);
            this.groupBoxConnection.Controls.Add(this.labelUpstream2);
            this.groupBoxConnection.Controls.Add(this.labelDownstream2);
            this.groupBoxConnection.Controls.Add(this.labelConnectionStatus);
            this.groupBoxConnection.Controls.Add(this.labelUpstreamStatusValue);
            this.groupBoxConnection.Controls.Add(this.labelDownstreamStatusValue);
            this.groupBoxConnection.Controls.Add(this.labelConnectionID);
            this.groupBoxConnection.Controls.Add(this.labelUpstreamIDValue);
            this.groupBoxConnection.Controls.Add(this.labelDownstreamIDValue);
            this.groupBoxConnection.Controls.Add(this.labelConnectionRx);
            this.groupBoxConnection.Controls.Add(this.labelUpstreamRxValue);
            this.groupBoxConnection.Controls.Add(this.labelDownstreamRxValue);
            this.groupBoxConnection.Controls.Add(this.labelConnectionTx);
            this.groupBoxConnection.Controls.Add(this.labelUpstreamTxValue);
            this.groupBoxConnection.Controls.Add(this.labelDownstreamTxValue);
            this.groupBoxConnection.Location = new System.Drawing.Point(318, 12);
            this.groupBoxConnection.Name = "groupBoxConnection";
            this.groupBoxConnection.Size = new System.Drawing.Size(320, 215);
            this.groupBoxConnection.TabIndex = 1;
            this.groupBoxConnection.TabStop = false;
            this.groupBoxConnection.Text = "Current connection";
            // 
            // labelConnection
            // 
            this.labelConnection.AutoSize = true;
            this.labelConnection.Location = new System.Drawing.Point(10, 22);
            this.labelConnection.Name = "labelConnection";
            this.labelConnection.TabIndex = 0;
            this.labelConnection.Text = "Connection:";
            // 
            // labelConnectionValue
            // 
            this.labelConnectionValue.AutoSize = true;
            this.labelConnectionValue.Location = new System.Drawing.Point(90, 22);
            this.labelConnectionValue.Name = "labelConnectionValue";
            this.labelConnectionValue.TabIndex = 1;
            this.labelConnectionValue.Text = "";
            // 
            // buttonPrevious
            // 
            this.buttonPrevious.Location = new System.Drawing.Point(180, 17);
            this.buttonPrevious.Name = "buttonPrevious";
            this.buttonPrevious.Size = new System.Drawing.Size(60, 23);
            this.buttonPrevious.TabIndex = 2;
            this.buttonPrevious.Text = "Previous";
            this.buttonPrevious.UseVisualStyleBackColor = true;
            this.buttonPrevious.Click += new System.EventHandler(this.buttonPrevious_Click);
            // 
            // buttonNext
            // 
            this.buttonNext.Location = new System.Drawing.Point(246, 17);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new System.Drawing.Size(60, 23);
            this.buttonNext.TabIndex = 3;
            this.buttonNext.Text = "Next";
            this.buttonNext.UseVisualStyleBackColor = true;
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(10, 48);
            this.labelName.Name = "labelName";
            this.labelName.TabIndex = 4;
            this.labelName.Text = "Name:";
            // 
            // labelNameValue
            // 
            this.labelNameValue.AutoSize = true;
            this.labelNameValue.Location = new System.Drawing.Point(90, 48);
            this.labelNameValue.Name = "labelNameValue";
            this.labelNameValue.TabIndex = 5;
            this.labelNameValue.Text = "";
            // 
            // labelURL
            // 
            this.labelURL.AutoSize = true;
            this.labelURL.Location = new System.Drawing.Point(10, 68);
            this.labelURL.Name = "labelURL";
            this.labelURL.TabIndex = 6;
            this.labelURL.Text = "Server:";
            // 
            // labelURLValue
            // 
            this.labelURLValue.AutoSize = true;
            this.labelURLValue.Location = new System.Drawing.Point(90, 68);
            this.labelURLValue.Name = "labelURLValue";
            this.labelURLValue.TabIndex = 7;
            this.labelURLValue.Text = "";
            // 
            // labelClient
            // 
            this.labelClient.AutoSize = true;
            this.labelClient.Location = new System.Drawing.Point(10, 88);
            this.labelClient.Name = "labelClient";
            this.labelClient.TabIndex = 8;
            this.labelClient.Text = "Client:";
            // 
            // labelClientValue
            // 
            this.labelClientValue.AutoSize = true;
            this.labelClientValue.Location = new System.Drawing.Point(90, 88);
            this.labelClientValue.Name = "labelClientValue";
            this.labelClientValue.TabIndex = 9;
            this.labelClientValue.Text = "";
            // 
            // labelUpstream2
            // 
            this.labelUpstream2.AutoSize = true;
            this.labelUpstream2.Location = new System.Drawing.Point(90, 112);
            this.labelUpstream2.Name = "labelUpstream2";
            this.labelUpstream2.TabIndex = 10;
            this.labelUpstream2.Text = "Client to server";
            // 
            // labelDownstream2
            // 
            this.labelDownstream2.AutoSize = true;
            this.labelDownstream2.Location = new System.Drawing.Point(200, 112);
            this.labelDownstream2.Name = "labelDownstream2";
            this.labelDownstream2.TabIndex = 11;
            this.labelDownstream2.Text = "Server to client";
            // 
            // labelConnectionStatus
            // 
            this.labelConnectionStatus.AutoSize = true;
            this.labelConnectionStatus.Location = new System.Drawing.Point(10, 132);
            this.labelConnectionStatus.Name = "labelConnectionStatus";
            this.labelConnectionStatus.TabIndex = 12;
            this.labelConnectionStatus.Text = "Status:";
            // 
            // labelUpstreamStatusValue
            // 
            this.labelUpstreamStatusValue.AutoSize = true;
            this.labelUpstreamStatusValue.Location = new System.Drawing.Point(90, 132);
            this.labelUpstreamStatusValue.Name = "labelUpstreamStatusValue";
            this.labelUpstreamStatusValue.TabIndex = 13;
            this.labelUpstreamStatusValue.Text = "";
            // 
            // labelDownstreamStatusValue
            // 
            this.labelDownstreamStatusValue.AutoSize = true;
            this.labelDownstreamStatusValue.Location = new System.Drawing.Point(200, 132);
            this.labelDownstreamStatusValue.Name = "labelDownstreamStatusValue";
            this.labelDownstreamStatusValue.TabIndex = 14;
            this.labelDownstreamStatusValue.Text = "";
            // 
            // labelConnectionID
            // 
            this.labelConnectionID.AutoSize = true;
            this.labelConnectionID.Location = new System.Drawing.Point(10, 152);
            this.labelConnectionID.Name = "labelConnectionID";
            this.labelConnectionID.TabIndex = 15;
            this.labelConnectionID.Text = "ID:";
            // 
            // labelUpstreamIDValue
            // 
            this.labelUpstreamIDValue.AutoSize = true;
            this.labelUpstreamIDValue.Location = new System.Drawing.Point(90, 152);
            this.labelUpstreamIDValue.Name = "labelUpstreamIDValue";
            this.labelUpstreamIDValue.TabIndex = 16;
            this.labelUpstreamIDValue.Text = "";
            // 
            // labelDownstreamIDValue
            // 
            this.labelDownstreamIDValue.AutoSize = true;
            this.labelDownstreamIDValue.Location = new System.Drawing.Point(200, 152);
            this.labelDownstreamIDValue.Name = "labelDownstreamIDValue";
            this.labelDownstreamIDValue.TabIndex = 17;
            this.labelDownstreamIDValue.Text = "";
            // 
            // labelConnectionRx
            // 
            this.labelConnectionRx.AutoSize = true;
            this.labelConnectionRx.Location = new System.Drawing.Point(10, 172);
            this.labelConnectionRx.Name = "labelConnectionRx";
            this.labelConnectionRx.TabIndex = 18;
            this.labelConnectionRx.Text = "Received:";
            // 
            // labelUpstreamRxValue
            // 
            this.labelUpstreamRxValue.AutoSize = true;
            this.labelUpstreamRxValue.Location = new System.Drawing.Point(90, 172);
            this.labelUpstreamRxValue.Name = "labelUpstreamRxValue";
            this.labelUpstreamRxValue.TabIndex = 19;
            this.labelUpstreamRxValue.Text = "";
            // 
            // labelDownstreamRxValue
            // 
            this.labelDownstreamRxValue.AutoSize = true;
            this.labelDownstreamRxValue.Location = new System.Drawing.Point(200, 172);
            this.labelDownstreamRxValue.Name = "labelDownstreamRxValue";
            this.labelDownstreamRxValue.TabIndex = 20;
            this.labelDownstreamRxValue.Text = "";
            // 
            // labelConnectionTx
            // 
            this.labelConnectionTx.AutoSize = true;
            this.labelConnectionTx.Location = new System.Drawing.Point(10, 192);
            this.labelConnectionTx.Name = "labelConnectionTx";
            this.labelConnectionTx.TabIndex = 21;
            this.labelConnectionTx.Text = "Sent:";
            // 
            // labelUpstreamTxValue
            // 
            this.labelUpstreamTxValue.AutoSize = true;
            this.labelUpstreamTxValue.Location = new System.Drawing.Point(90, 192);
            this.labelUpstreamTxValue.Name = "labelUpstreamTxValue";
            this.labelUpstreamTxValue.TabIndex = 22;
            this.labelUpstreamTxValue.Text = "";
            // 
            // labelDownstreamTxValue
            // 
            this.labelDownstreamTxValue.AutoSize = true;
            this.labelDownstreamTxValue.Location = new System.Drawing.Point(200, 192);
            this.labelDownstreamTxValue.Name = "labelDownstreamTxValue";
            this.labelDownstreamTxValue.TabIndex = 23;
            this.labelDownstreamTxValue.Text = "";
            // 
            // groupBoxLogs
            // 
            this.groupBoxLogs.Controls.Add(this.labelGlobalLog);
            this.groupBoxLogs.Controls.Add(this.listBoxGlobalLog);
            this.groupBoxLogs.Controls.Add(this.buttonClearGlobalLog);
            this.groupBoxLogs.Controls.Add(this.checkBoxGlobalLogging);
            this.groupBoxLogs.Controls.Add(this.labelConnectionLog);
            this.groupBoxLogs.Controls.Add(this.listBoxConnectionLog);
            this.groupBoxLogs.Controls.Add(this.buttonClearConnectionLog);
            this.groupBoxLogs.Controls.Add(this.checkBoxConnectionLogging);
            this.groupBoxLogs.Controls.Add(this.checkBoxFromClient);
            this.groupBoxLogs.Controls.Add(this.checkBoxToClient);
            this.groupBoxLogs.Controls.Add(this.checkBoxFromServer);
            this.groupBoxLogs.Controls.Add(this.checkBoxToServer);
            this.groupBoxLogs.Location = new System.Drawing.Point(12, 233);
            this.groupBoxLogs.Name = "groupBoxLogs";
            this.groupBoxLogs.Size = new System.Drawing.Size(626, 345);
            this.groupBoxLogs.TabIndex = 2;
            this.groupBoxLogs.TabStop = false;
            this.groupBoxLogs.Text = "Logs";
            // 
            // labelGlobalLog
            // 
            this.labelGlobalLog.AutoSize = true;
            this.labelGlobalLog.Location = new System.Drawing.Point(10, 20);
            this.labelGlobalLog.Name = "labelGlobalLog";
            this.labelGlobalLog.TabIndex = 0;
            this.labelGlobalLog.Text = "Global log";
            // 
            // listBoxGlobalLog
            // 
            this.listBoxGlobalLog.DisplayMember = "Data";
            this.listBoxGlobalLog.HorizontalScrollbar = true;
            this.listBoxGlobalLog.FormattingEnabled = true;
            this.listBoxGlobalLog.Location = new System.Drawing.Point(10, 38);
            this.listBoxGlobalLog.Name = "listBoxGlobalLog";
            this.listBoxGlobalLog.Size = new System.Drawing.Size(300, 225);
            this.listBoxGlobalLog.TabIndex = 1;
            // 
            // buttonClearGlobalLog
            // 
            this.buttonClearGlobalLog.Location = new System.Drawing.Point(10, 270);
            this.buttonClearGlobalLog.Name = "buttonClearGlobalLog";
            this.buttonClearGlobalLog.Size = new System.Drawing.Size(75, 23);
            this.buttonClearGlobalLog.TabIndex = 2;
            this.buttonClearGlobalLog.Text = "Clear";
            this.buttonClearGlobalLog.UseVisualStyleBackColor = true;
            this.buttonClearGlobalLog.Click += new System.EventHandler(this.buttonClearGlobalLog_Click);
            // 
            // checkBoxGlobalLogging
            // 
            this.checkBoxGlobalLogging.AutoSize = true;
            this.checkBoxGlobalLogging.Location = new System.Drawing.Point(95, 274);
            this.checkBoxGlobalLogging.Name = "checkBoxGlobalLogging";
            this.checkBoxGlobalLogging.TabIndex = 3;
            this.checkBoxGlobalLogging.Text = "Logging on";
            this.checkBoxGlobalLogging.UseVisualStyleBackColor = true;
            this.checkBoxGlobalLogging.CheckedChanged += new System.EventHandler(this.checkBoxGlobalLogging_CheckedChanged);
            // 
            // labelConnectionLog
            // 
            this.labelConnectionLog.AutoSize = true;
            this.labelConnectionLog.Location = new System.Drawing.Point(316, 20);
            this.labelConnectionLog.Name = "labelConnectionLog";
            this.labelConnectionLog.TabIndex = 4;
            this.labelConnectionLog.Text = "Connection log";
            // 
            // listBoxConnectionLog
            // 
            this.listBoxConnectionLog.DisplayMember = "Data";
            this.listBoxConnectionLog.HorizontalScrollbar = true;
            this.listBoxConnectionLog.FormattingEnabled = true;
            this.listBoxConnectionLog.Location = new System.Drawing.Point(316, 38);
            this.listBoxConnectionLog.Name = "listBoxConnectionLog";
            this.listBoxConnectionLog.Size = new System.Drawing.Size(300, 225);
            this.listBoxConnectionLog.TabIndex = 5;
            // 
            // buttonClearConnectionLog
            // 
            this.buttonClearConnectionLog.Location = new System.Drawing.Point(316, 270);
            this.buttonClearConnectionLog.Name = "buttonClearConnectionLog";
            this.buttonClearConnectionLog.Size = new System.Drawing.Size(75, 23);
            this.buttonClearConnectionLog.TabIndex = 6;
            this.buttonClearConnectionLog.Text = "Clear";
            this.buttonClearConnectionLog.UseVisualStyleBackColor = true;
            this.buttonClearConnectionLog.Click += new System.EventHandler(this.buttonClearConnectionLog_Click);
            // 
            // checkBoxConnectionLogging
            // 
            this.checkBoxConnectionLogging.AutoSize = true;
            this.checkBoxConnectionLogging.Location = new System.Drawing.Point(401, 274);
            this.checkBoxConnectionLogging.Name = "checkBoxConnectionLogging";
            this.checkBoxConnectionLogging.TabIndex = 7;
            this.checkBoxConnectionLogging.Text = "Logging on";
            this.checkBoxConnectionLogging.UseVisualStyleBackColor = true;
            this.checkBoxConnectionLogging.CheckedChanged += new System.EventHandler(this.checkBoxConnectionLogging_CheckedChanged);
            // 
            // checkBoxFromClient
            // 
            this.checkBoxFromClient.AutoSize = true;
            this.checkBoxFromClient.Checked = true;
            this.checkBoxFromClient.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxFromClient.Location = new System.Drawing.Point(316, 298);
            this.checkBoxFromClient.Name = "checkBoxFromClient";
            this.checkBoxFromClient.TabIndex = 8;
            this.checkBoxFromClient.Text = "From client";
            this.checkBoxFromClient.UseVisualStyleBackColor = true;
            this.checkBoxFromClient.CheckedChanged += new System.EventHandler(this.checkBoxFilter_CheckedChanged);
            // 
            // checkBoxToClient
            // 
            this.checkBoxToClient.AutoSize = true;
            this.checkBoxToClient.Checked = true;
            this.checkBoxToClient.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxToClient.Location = new System.Drawing.Point(420, 298);
            this.checkBoxToClient.Name = "checkBoxToClient";
            this.checkBoxToClient.TabIndex = 9;
            this.checkBoxToClient.Text = "To client";
            this.checkBoxToClient.UseVisualStyleBackColor = true;
            this.checkBoxToClient.CheckedChanged += new System.EventHandler(this.checkBoxFilter_CheckedChanged);
            // 
            // checkBoxFromServer
            // 
            this.checkBoxFromServer.AutoSize = true;
            this.checkBoxFromServer.Checked = true;
            this.checkBoxFromServer.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxFromServer.Location = new System.Drawing.Point(316, 318);
            this.checkBoxFromServer.Name = "checkBoxFromServer";
            this.checkBoxFromServer.TabIndex = 10;
            this.checkBoxFromServer.Text = "From server";
            this.checkBoxFromServer.UseVisualStyleBackColor = true;
            this.checkBoxFromServer.CheckedChanged += new System.EventHandler(this.checkBoxFilter_CheckedChanged);
            // 
            // checkBoxToServer
            // 
            this.checkBoxToServer.AutoSize = true;
            this.checkBoxToServer.Checked = true;
            this.checkBoxToServer.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxToServer.Location = new System.Drawing.Point(420, 318);
            this.checkBoxToServer.Name = "checkBoxToServer";
            this.checkBoxToServer.TabIndex = 11;
            this.checkBoxToServer.Text = "To server";
            this.checkBoxToServer.UseVisualStyleBackColor = true;
            this.checkBoxToServer.CheckedChanged += new System.EventHandler(this.checkBoxFilter_CheckedChanged);
            // 
            // timerRefresh
            // 
            this.timerRefresh.Interval = 250;
            this.timerRefresh.Tick += new System.EventHandler(this.timerRefresh_Tick);
            // 
            // DaltaNexMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(650, 590);
            this.Controls.Add(this.groupBoxProxy);
            this.Controls.Add(this.groupBoxConnection);
            this.Controls.Add(this.groupBoxLogs);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "DaltaNexMain";
            this.Text = "DaltaNex FSD Proxy";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DaltaNexMain_FormClosing);
            this.Load += new System.EventHandler(this.DaltaNexMain_Load);
            this.groupBoxLogs.ResumeLayout(false);
            this.groupBoxLogs.PerformLayout();
            this.groupBoxConnection.ResumeLayout(false);
            this.groupBoxConnection.PerformLayout();
            this.groupBoxProxy.ResumeLayout(false);
            this.groupBoxProxy.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxProxy;
        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.Label labelStatusValue;
        private System.Windows.Forms.Label labelConnections;
        private System.Windows.Forms.Label labelConnectionsValue;
        private System.Windows.Forms.Label labelUpstream;
        private System.Windows.Forms.Label labelUpstreamValue;
        private System.Windows.Forms.Label labelEncoding;
        private System.Windows.Forms.Label labelEncodingValue;
        private System.Windows.Forms.Label labelLocalPort;
        private System.Windows.Forms.Label labelLocalPortValue;
        private System.Windows.Forms.Label labelMessage;
        private System.Windows.Forms.Button buttonStartStop;
        private System.Windows.Forms.Button buttonSettings;
        private System.Windows.Forms.GroupBox groupBoxConnection;
        private System.Windows.Forms.Label labelConnection;
        private System.Windows.Forms.Label labelConnectionValue;
        private System.Windows.Forms.Button buttonPrevious;
        private System.Windows.Forms.Button buttonNext;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.Label labelNameValue;
        private System.Windows.Forms.Label labelURL;
        private System.Windows.Forms.Label labelURLValue;
        private System.Windows.Forms.Label labelClient;
        private System.Windows.Forms.Label labelClientValue;
        private System.Windows.Forms.Label labelUpstream2;
        private System.Windows.Forms.Label labelDownstream2;
        private System.Windows.Forms.Label labelConnectionStatus;
        private System.Windows.Forms.Label labelUpstreamStatusValue;
        private System.Windows.Forms.Label labelDownstreamStatusValue;
        private System.Windows.Forms.Label labelConnectionID;
        private System.Windows.Forms.Label labelUpstreamIDValue;
        private System.Windows.Forms.Label labelDownstreamIDValue;
        private System.Windows.Forms.Label labelConnectionRx;
        private System.Windows.Forms.Label labelUpstreamRxValue;
        private System.Windows.Forms.Label labelDownstreamRxValue;
        private System.Windows.Forms.Label labelConnectionTx;
        private System.Windows.Forms.Label labelUpstreamTxValue;
        private System.Windows.Forms.Label labelDownstreamTxValue;
        private System.Windows.Forms.GroupBox groupBoxLogs;
        private System.Windows.Forms.Label labelGlobalLog;
        private System.Windows.Forms.ListBox listBoxGlobalLog;
        private System.Windows.Forms.Button buttonClearGlobalLog;
        private System.Windows.Forms.CheckBox checkBoxGlobalLogging;
        private System.Windows.Forms.Label labelConnectionLog;
        private System.Windows.Forms.ListBox listBoxConnectionLog;
        private System.Windows.Forms.Button buttonClearConnectionLog;
        private System.Windows.Forms.CheckBox checkBoxConnectionLogging;
        private System.Windows.Forms.CheckBox checkBoxFromClient;
        private System.Windows.Forms.CheckBox checkBoxToClient;
        private System.Windows.Forms.CheckBox checkBoxFromServer;
        private System.Windows.Forms.CheckBox checkBoxToServer;
        private System.Windows.Forms.Timer timerRefresh;
    }
}
