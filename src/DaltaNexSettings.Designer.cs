namespace DaltaNex
{
    partial class DaltaNexSettings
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
            this.labelUpstreamURL = new System.Windows.Forms.Label();
            this.textBoxUpstreamURL = new System.Windows.Forms.TextBox();
            this.labelUpstreamPort = new System.Windows.Forms.Label();
            this.numericUpDownUpstreamPort = new System.Windows.Forms.NumericUpDown();
            this.labelLocalPort = new System.Windows.Forms.Label();
            this.numericUpDownLocalPort = new System.Windows.Forms.NumericUpDown();
            this.labelEncoding = new System.Windows.Forms.Label();
            this.comboBoxEncoding = new System.Windows.Forms.ComboBox();
            this.labelMaximumConnections = new System.Windows.Forms.Label();
            this.numericUpDownMaximumConnections = new System.Windows.Forms.NumericUpDown();
            this.checkBoxDIChallenge = new System.Windows.Forms.CheckBox();
            this.textBoxDIChallengeText = new System.Windows.Forms.TextBox();
            this.checkBoxIDIgnore = new System.Windows.Forms.CheckBox();
            this.labelAAAPSyntax = new System.Windows.Forms.Label();
            this.comboBoxAAAPSyntax = new System.Windows.Forms.ComboBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownUpstreamPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLocalPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaximumConnections)).BeginInit();
            this.SuspendLayout();
            // 
            // labelUpstreamURL
            // 
            this.labelUpstreamURL.AutoSize = true;
            this.labelUpstreamURL.Location = new System.Drawing.Point(12, 15);
            this.labelUpstreamURL.Name = "labelUpstreamURL";
            this.labelUpstreamURL.TabIndex = 0;
            this.labelUpstreamURL.Text = "Upstream host:";
            // 
            // textBoxUpstreamURL
            // 
            this.textBoxUpstreamURL.Location = new System.Drawing.Point(150, 12);
            this.textBoxUpstreamURL.Name = "textBoxUpstreamURL";
            this.textBoxUpstreamURL.Size = new System.Drawing.Size(180, 20);
            this.textBoxUpstreamURL.TabIndex = 1;
            // 
            // labelUpstreamPort
            // 
            this.labelUpstreamPort.AutoSize = true;
            this.labelUpstreamPort.Location = new System.Drawing.Point(12, 43);
            this.labelUpstreamPort.Name = "labelUpstreamPort";
            this.labelUpstreamPort.TabIndex = 2;
            this.labelUpstreamPort.Text = "Upstream port:";
            // 
            // numericUpDownUpstreamPort
            // 
            this.numericUpDownUpstreamPort.Location = new System.Drawing.Point(150, 40);
            this.numericUpDownUpstreamPort.Name = "numericUpDownUpstreamPort";
            this.numericUpDownUpstreamPort.Size = new System.Drawing.Size(180, 20);
            this.numericUpDownUpstreamPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownUpstreamPort.TabIndex = 3;
            // 
            // labelLocalPort
            // 
            this.labelLocalPort.AutoSize = true;
            this.labelLocalPort.Location = new System.Drawing.Point(12, 71);
            this.labelLocalPort.Name = "labelLocalPort";
            this.labelLocalPort.TabIndex = 4;
            this.labelLocalPort.Text = "Local port:";
            // 
            // numericUpDownLocalPort
            // 
            this.numericUpDownLocalPort.Location = new System.Drawing.Point(150, 68);
            this.numericUpDownLocalPort.Name = "numericUpDownLocalPort";
            this.numericUpDownLocalPort.Size = new System.Drawing.Size(180, 20);
            this.numericUpDownLocalPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownLocalPort.TabIndex = 5;
            // 
            // labelEncoding
            // 
            this.labelEncoding.AutoSize = true;
            this.labelEncoding.Location = new System.Drawing.Point(12, 99);
            this.labelEncoding.Name = "labelEncoding";
            this.labelEncoding.TabIndex = 6;
            this.labelEncoding.Text = "Encoding:";
            // 
            // comboBoxEncoding
            // 
            this.comboBoxEncoding.Location = new System.Drawing.Point(150, 96);
            this.comboBoxEncoding.Name = "comboBoxEncoding";
            this.comboBoxEncoding.Size = new System.Drawing.Size(180, 20);
            this.comboBoxEncoding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEncoding.Items.AddRange(new object[] {
            "ASCII",
            "UTF7",
            "UTF8",
            "GB18030",
            "Unicode",
            "UTF32"});
            this.comboBoxEncoding.TabIndex = 7;
            // 
            // labelMaximumConnections
            // 
            this.labelMaximumConnections.AutoSize = true;
            this.labelMaximumConnections.Location = new System.Drawing.Point(12, 127);
            this.labelMaximumConnections.Name = "labelMaximumConnections";
            this.labelMaximumConnections.TabIndex = 8;
            this.labelMaximumConnections.Text = "Maximum connections:";
            // 
            // numericUpDownMaximumConnections
            // 
            this.numericUpDownMaximumConnections.Location = new System.Drawing.Point(150, 124);
            this.numericUpDownMaximumConnections.Name = "numericUpDownMaximumConnections";
            this.numericUpDownMaximumConnections.Size = new System.Drawing.Size(180, 20);
            this.numericUpDownMaximumConnections.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownMaximumConnections.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownMaximumConnections.TabIndex = 9;
            // 
            // checkBoxDIChallenge
            // 
            this.checkBoxDIChallenge.AutoSize = true;
            this.checkBoxDIChallenge.Location = new System.Drawing.Point(12, 152);
            this.checkBoxDIChallenge.Name = "checkBoxDIChallenge";
            this.checkBoxDIChallenge.TabIndex = 10;
            this.checkBoxDIChallenge.Text = "DI challenge";
            this.checkBoxDIChallenge.UseVisualStyleBackColor = true;
            // 
            // textBoxDIChallengeText
            // 
            this.textBoxDIChallengeText.Location = new System.Drawing.Point(150, 152);
            this.textBoxDIChallengeText.Name = "textBoxDIChallengeText";
            this.textBoxDIChallengeText.Size = new System.Drawing.Size(180, 20);
            this.textBoxDIChallengeText.TabIndex = 11;
            // 
            // checkBoxIDIgnore
            // 
            this.checkBoxIDIgnore.AutoSize = true;
            this.checkBoxIDIgnore.Location = new System.Drawing.Point(12, 180);
            this.checkBoxIDIgnore.Name = "checkBoxIDIgnore";
            this.checkBoxIDIgnore.TabIndex = 12;
            this.checkBoxIDIgnore.Text = "Ignore ID";
            this.checkBoxIDIgnore.UseVisualStyleBackColor = true;
            // 
            // labelAAAPSyntax
            // 
            this.labelAAAPSyntax.AutoSize = true;
            this.labelAAAPSyntax.Location = new System.Drawing.Point(12, 211);
            this.labelAAAPSyntax.Name = "labelAAAPSyntax";
            this.labelAAAPSyntax.TabIndex = 13;
            this.labelAAAPSyntax.Text = "AA/AP syntax:";
            // 
            // comboBoxAAAPSyntax
            // 
            this.comboBoxAAAPSyntax.Location = new System.Drawing.Point(150, 208);
            this.comboBoxAAAPSyntax.Name = "comboBoxAAAPSyntax";
            this.comboBoxAAAPSyntax.Size = new System.Drawing.Size(180, 20);
            this.comboBoxAAAPSyntax.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAAAPSyntax.TabIndex = 14;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(174, 244);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 15;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(255, 244);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 16;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // DaltaNexSettings
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(342, 279);
            this.Controls.Add(this.labelUpstreamURL);
            this.Controls.Add(this.textBoxUpstreamURL);
            this.Controls.Add(this.labelUpstreamPort);
            this.Controls.Add(this.numericUpDownUpstreamPort);
            this.Controls.Add(this.labelLocalPort);
            this.Controls.Add(this.numericUpDownLocalPort);
            this.Controls.Add(this.labelEncoding);
            this.Controls.Add(this.comboBoxEncoding);
            this.Controls.Add(this.labelMaximumConnections);
            this.Controls.Add(this.numericUpDownMaximumConnections);
            this.Controls.Add(this.checkBoxDIChallenge);
            this.Controls.Add(this.textBoxDIChallengeText);
            this.Controls.Add(this.checkBoxIDIgnore);
            this.Controls.Add(this.labelAAAPSyntax);
            this.Controls.Add(this.comboBoxAAAPSyntax);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DaltaNexSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Settings";
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownUpstreamPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLocalPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaximumConnections)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelUpstreamURL;
        private System.Windows.Forms.TextBox textBoxUpstreamURL;
        private System.Windows.Forms.Label labelUpstreamPort;
        private System.Windows.Forms.NumericUpDown numericUpDownUpstreamPort;
        private System.Windows.Forms.Label labelLocalPort;
        private System.Windows.Forms.NumericUpDown numericUpDownLocalPort;
        private System.Windows.Forms.Label labelEncoding;
        private System.Windows.Forms.ComboBox comboBoxEncoding;
        private System.Windows.Forms.Label labelMaximumConnections;
        private System.Windows.Forms.NumericUpDown numericUpDownMaximumConnections;
        private System.Windows.Forms.CheckBox checkBoxDIChallenge;
        private System.Windows.Forms.TextBox textBoxDIChallengeText;
        private System.Windows.Forms.CheckBox checkBoxIDIgnore;
        private System.Windows.Forms.Label labelAAAPSyntax;
        private System.Windows.Forms.ComboBox comboBoxAAAPSyntax;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
