namespace GBHUBDevices.Frames
{
    partial class OptParamConfigFrame
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.previousBtn = new System.Windows.Forms.Button();
            this.nextBtn = new System.Windows.Forms.Button();
            this.grpbxHan = new System.Windows.Forms.GroupBox();
            this.lblHanChannels = new System.Windows.Forms.Label();
            this.txtHanChannels = new System.Windows.Forms.TextBox();
            this.lblHanTxPower = new System.Windows.Forms.Label();
            this.cmbxHanTxPower = new System.Windows.Forms.ComboBox();
            this.lblHanNwKeyPeriod = new System.Windows.Forms.Label();
            this.txtHanNwKeyPeriod = new System.Windows.Forms.TextBox();
            this.lblHanDevKeyPeriod = new System.Windows.Forms.Label();
            this.txtHanDevKeyPeriod = new System.Windows.Forms.TextBox();
            this.lblRfMode = new System.Windows.Forms.Label();
            this.cmbxRfMode = new System.Windows.Forms.ComboBox();
            this.grpbxHeartBeat = new System.Windows.Forms.GroupBox();
            this.chkHeartBeat = new System.Windows.Forms.CheckBox();
            this.lblRecurType = new System.Windows.Forms.Label();
            this.cmbxRecurType = new System.Windows.Forms.ComboBox();
            this.lblHeartBeatInterval = new System.Windows.Forms.Label();
            this.txtHeartBeatInterval = new System.Windows.Forms.TextBox();
            this.lblHeartBeatStart = new System.Windows.Forms.Label();
            this.txtHeartBeatStart = new System.Windows.Forms.TextBox();
            this.grpbxLed = new System.Windows.Forms.GroupBox();
            this.chkLedConfig = new System.Windows.Forms.CheckBox();
            this.chkPowerLed = new System.Windows.Forms.CheckBox();
            this.chkWanLed = new System.Windows.Forms.CheckBox();
            this.chkHanLed = new System.Windows.Forms.CheckBox();
            this.grpbxLastGasp = new System.Windows.Forms.GroupBox();
            this.chkLastGasp = new System.Windows.Forms.CheckBox();
            this.lblLastGaspPersistence = new System.Windows.Forms.Label();
            this.txtLastGaspPersistence = new System.Windows.Forms.TextBox();
            this.bottomPanel.SuspendLayout();
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.grpbxHan.SuspendLayout();
            this.grpbxHeartBeat.SuspendLayout();
            this.grpbxLed.SuspendLayout();
            this.grpbxLastGasp.SuspendLayout();
            this.SuspendLayout();
            // 
            // applyBtn
            // 
            this.applyBtn.Visible = false;
            // 
            // readBtn
            // 
            this.readBtn.Visible = false;
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.previousBtn);
            this.bottomPanel.Controls.Add(this.nextBtn);
            this.bottomPanel.Controls.SetChildIndex(this.applyBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.readBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.nextBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.previousBtn, 0);
            // 
            // contentPanel
            // 
            this.contentPanel.AutoScroll = true;
            this.contentPanel.Controls.Add(this.grpbxLastGasp);
            this.contentPanel.Controls.Add(this.grpbxLed);
            this.contentPanel.Controls.Add(this.grpbxHeartBeat);
            this.contentPanel.Controls.Add(this.grpbxHan);
            // 
            // previousBtn
            // 
            this.previousBtn.Location = new System.Drawing.Point(15, 6);
            this.previousBtn.Name = "previousBtn";
            this.previousBtn.Size = new System.Drawing.Size(75, 23);
            this.previousBtn.TabIndex = 14;
            this.previousBtn.Text = "&Previous";
            this.previousBtn.UseVisualStyleBackColor = true;
            this.previousBtn.Click += new System.EventHandler(this.previousBtn_Click);
            // 
            // nextBtn
            // 
            this.nextBtn.Location = new System.Drawing.Point(96, 6);
            this.nextBtn.Name = "nextBtn";
            this.nextBtn.Size = new System.Drawing.Size(75, 23);
            this.nextBtn.TabIndex = 15;
            this.nextBtn.Text = "&Save";
            this.nextBtn.UseVisualStyleBackColor = true;
            this.nextBtn.Click += new System.EventHandler(this.nextBtn_Click);
            // 
            // grpbxHan
            // 
            this.grpbxHan.Controls.Add(this.lblHanChannels);
            this.grpbxHan.Controls.Add(this.txtHanChannels);
            this.grpbxHan.Controls.Add(this.lblHanTxPower);
            this.grpbxHan.Controls.Add(this.cmbxHanTxPower);
            this.grpbxHan.Controls.Add(this.lblHanNwKeyPeriod);
            this.grpbxHan.Controls.Add(this.txtHanNwKeyPeriod);
            this.grpbxHan.Controls.Add(this.lblHanDevKeyPeriod);
            this.grpbxHan.Controls.Add(this.txtHanDevKeyPeriod);
            this.grpbxHan.Controls.Add(this.lblRfMode);
            this.grpbxHan.Controls.Add(this.cmbxRfMode);
            this.grpbxHan.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpbxHan.Location = new System.Drawing.Point(0, 0);
            this.grpbxHan.Name = "grpbxHan";
            this.grpbxHan.Size = new System.Drawing.Size(576, 180);
            this.grpbxHan.TabIndex = 0;
            this.grpbxHan.TabStop = false;
            this.grpbxHan.Text = "HAN";
            // 
            // lblHanChannels
            // 
            this.lblHanChannels.AutoSize = true;
            this.lblHanChannels.Location = new System.Drawing.Point(24, 28);
            this.lblHanChannels.Name = "lblHanChannels";
            this.lblHanChannels.Text = "HAN Channels (comma separated)";
            // 
            // txtHanChannels
            // 
            this.txtHanChannels.Location = new System.Drawing.Point(230, 25);
            this.txtHanChannels.Name = "txtHanChannels";
            this.txtHanChannels.Size = new System.Drawing.Size(234, 20);
            this.txtHanChannels.TabIndex = 0;
            // 
            // lblHanTxPower
            // 
            this.lblHanTxPower.AutoSize = true;
            this.lblHanTxPower.Location = new System.Drawing.Point(24, 58);
            this.lblHanTxPower.Name = "lblHanTxPower";
            this.lblHanTxPower.Text = "HAN Tx Power Level";
            // 
            // cmbxHanTxPower
            // 
            this.cmbxHanTxPower.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxHanTxPower.FormattingEnabled = true;
            this.cmbxHanTxPower.Location = new System.Drawing.Point(230, 55);
            this.cmbxHanTxPower.Name = "cmbxHanTxPower";
            this.cmbxHanTxPower.Size = new System.Drawing.Size(234, 21);
            this.cmbxHanTxPower.TabIndex = 1;
            // 
            // lblHanNwKeyPeriod
            // 
            this.lblHanNwKeyPeriod.AutoSize = true;
            this.lblHanNwKeyPeriod.Location = new System.Drawing.Point(24, 88);
            this.lblHanNwKeyPeriod.Name = "lblHanNwKeyPeriod";
            this.lblHanNwKeyPeriod.Text = "Network Key Change Period";
            // 
            // txtHanNwKeyPeriod
            // 
            this.txtHanNwKeyPeriod.Location = new System.Drawing.Point(230, 85);
            this.txtHanNwKeyPeriod.MaxLength = 10;
            this.txtHanNwKeyPeriod.Name = "txtHanNwKeyPeriod";
            this.txtHanNwKeyPeriod.Size = new System.Drawing.Size(100, 20);
            this.txtHanNwKeyPeriod.TabIndex = 2;
            this.txtHanNwKeyPeriod.KeyPress += new System.Windows.Forms.KeyPressEventHandler(GBHUBDevices.Common.CommonFunctions.TextBox_Integer_KeyPress);
            // 
            // lblHanDevKeyPeriod
            // 
            this.lblHanDevKeyPeriod.AutoSize = true;
            this.lblHanDevKeyPeriod.Location = new System.Drawing.Point(24, 118);
            this.lblHanDevKeyPeriod.Name = "lblHanDevKeyPeriod";
            this.lblHanDevKeyPeriod.Text = "Device Key Change Period";
            // 
            // txtHanDevKeyPeriod
            // 
            this.txtHanDevKeyPeriod.Location = new System.Drawing.Point(230, 115);
            this.txtHanDevKeyPeriod.MaxLength = 10;
            this.txtHanDevKeyPeriod.Name = "txtHanDevKeyPeriod";
            this.txtHanDevKeyPeriod.Size = new System.Drawing.Size(100, 20);
            this.txtHanDevKeyPeriod.TabIndex = 3;
            this.txtHanDevKeyPeriod.KeyPress += new System.Windows.Forms.KeyPressEventHandler(GBHUBDevices.Common.CommonFunctions.TextBox_Integer_KeyPress);
            // 
            // lblRfMode
            // 
            this.lblRfMode.AutoSize = true;
            this.lblRfMode.Location = new System.Drawing.Point(24, 148);
            this.lblRfMode.Name = "lblRfMode";
            this.lblRfMode.Text = "RF Mode";
            // 
            // cmbxRfMode
            // 
            this.cmbxRfMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxRfMode.FormattingEnabled = true;
            this.cmbxRfMode.Items.AddRange(new object[] { "", "Normal", "Boost", "Alternate", "Boost and Alternate" });
            this.cmbxRfMode.Location = new System.Drawing.Point(230, 145);
            this.cmbxRfMode.Name = "cmbxRfMode";
            this.cmbxRfMode.Size = new System.Drawing.Size(234, 21);
            this.cmbxRfMode.TabIndex = 4;
            // 
            // grpbxHeartBeat
            // 
            this.grpbxHeartBeat.Controls.Add(this.chkHeartBeat);
            this.grpbxHeartBeat.Controls.Add(this.lblRecurType);
            this.grpbxHeartBeat.Controls.Add(this.cmbxRecurType);
            this.grpbxHeartBeat.Controls.Add(this.lblHeartBeatInterval);
            this.grpbxHeartBeat.Controls.Add(this.txtHeartBeatInterval);
            this.grpbxHeartBeat.Controls.Add(this.lblHeartBeatStart);
            this.grpbxHeartBeat.Controls.Add(this.txtHeartBeatStart);
            this.grpbxHeartBeat.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpbxHeartBeat.Location = new System.Drawing.Point(0, 180);
            this.grpbxHeartBeat.Name = "grpbxHeartBeat";
            this.grpbxHeartBeat.Size = new System.Drawing.Size(576, 150);
            this.grpbxHeartBeat.TabIndex = 1;
            this.grpbxHeartBeat.TabStop = false;
            this.grpbxHeartBeat.Text = "Heartbeat";
            // 
            // chkHeartBeat
            // 
            this.chkHeartBeat.AutoSize = true;
            this.chkHeartBeat.Location = new System.Drawing.Point(24, 25);
            this.chkHeartBeat.Name = "chkHeartBeat";
            this.chkHeartBeat.TabIndex = 0;
            this.chkHeartBeat.Text = "Heartbeat Enabled";
            this.chkHeartBeat.ThreeState = true;
            this.chkHeartBeat.UseVisualStyleBackColor = true;
            // 
            // lblRecurType
            // 
            this.lblRecurType.AutoSize = true;
            this.lblRecurType.Location = new System.Drawing.Point(24, 58);
            this.lblRecurType.Name = "lblRecurType";
            this.lblRecurType.Text = "Recurrence";
            // 
            // cmbxRecurType
            // 
            this.cmbxRecurType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxRecurType.FormattingEnabled = true;
            this.cmbxRecurType.Items.AddRange(new object[] { "", "Periodic", "Weekly", "Monthly" });
            this.cmbxRecurType.Location = new System.Drawing.Point(230, 55);
            this.cmbxRecurType.Name = "cmbxRecurType";
            this.cmbxRecurType.Size = new System.Drawing.Size(234, 21);
            this.cmbxRecurType.TabIndex = 1;
            // 
            // lblHeartBeatInterval
            // 
            this.lblHeartBeatInterval.AutoSize = true;
            this.lblHeartBeatInterval.Location = new System.Drawing.Point(24, 88);
            this.lblHeartBeatInterval.Name = "lblHeartBeatInterval";
            this.lblHeartBeatInterval.Text = "Interval";
            // 
            // txtHeartBeatInterval
            // 
            this.txtHeartBeatInterval.Location = new System.Drawing.Point(230, 85);
            this.txtHeartBeatInterval.MaxLength = 5;
            this.txtHeartBeatInterval.Name = "txtHeartBeatInterval";
            this.txtHeartBeatInterval.Size = new System.Drawing.Size(100, 20);
            this.txtHeartBeatInterval.TabIndex = 2;
            this.txtHeartBeatInterval.KeyPress += new System.Windows.Forms.KeyPressEventHandler(GBHUBDevices.Common.CommonFunctions.TextBox_Integer_KeyPress);
            // 
            // lblHeartBeatStart
            // 
            this.lblHeartBeatStart.AutoSize = true;
            this.lblHeartBeatStart.Location = new System.Drawing.Point(24, 118);
            this.lblHeartBeatStart.Name = "lblHeartBeatStart";
            this.lblHeartBeatStart.Text = "Start Time";
            // 
            // txtHeartBeatStart
            // 
            this.txtHeartBeatStart.Location = new System.Drawing.Point(230, 115);
            this.txtHeartBeatStart.MaxLength = 10;
            this.txtHeartBeatStart.Name = "txtHeartBeatStart";
            this.txtHeartBeatStart.Size = new System.Drawing.Size(100, 20);
            this.txtHeartBeatStart.TabIndex = 3;
            this.txtHeartBeatStart.KeyPress += new System.Windows.Forms.KeyPressEventHandler(GBHUBDevices.Common.CommonFunctions.TextBox_Integer_KeyPress);
            // 
            // grpbxLed
            // 
            this.grpbxLed.Controls.Add(this.chkLedConfig);
            this.grpbxLed.Controls.Add(this.chkPowerLed);
            this.grpbxLed.Controls.Add(this.chkWanLed);
            this.grpbxLed.Controls.Add(this.chkHanLed);
            this.grpbxLed.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpbxLed.Location = new System.Drawing.Point(0, 330);
            this.grpbxLed.Name = "grpbxLed";
            this.grpbxLed.Size = new System.Drawing.Size(576, 90);
            this.grpbxLed.TabIndex = 2;
            this.grpbxLed.TabStop = false;
            this.grpbxLed.Text = "LEDs";
            // 
            // chkLedConfig
            // 
            this.chkLedConfig.AutoSize = true;
            this.chkLedConfig.Location = new System.Drawing.Point(24, 25);
            this.chkLedConfig.Name = "chkLedConfig";
            this.chkLedConfig.TabIndex = 0;
            this.chkLedConfig.Text = "Set LED States";
            this.chkLedConfig.UseVisualStyleBackColor = true;
            this.chkLedConfig.CheckedChanged += new System.EventHandler(this.chkLedConfig_CheckedChanged);
            // 
            // chkPowerLed
            // 
            this.chkPowerLed.AutoSize = true;
            this.chkPowerLed.Enabled = false;
            this.chkPowerLed.Location = new System.Drawing.Point(48, 55);
            this.chkPowerLed.Name = "chkPowerLed";
            this.chkPowerLed.TabIndex = 1;
            this.chkPowerLed.Text = "Power LED";
            this.chkPowerLed.UseVisualStyleBackColor = true;
            // 
            // chkWanLed
            // 
            this.chkWanLed.AutoSize = true;
            this.chkWanLed.Enabled = false;
            this.chkWanLed.Location = new System.Drawing.Point(178, 55);
            this.chkWanLed.Name = "chkWanLed";
            this.chkWanLed.TabIndex = 2;
            this.chkWanLed.Text = "WAN LED";
            this.chkWanLed.UseVisualStyleBackColor = true;
            // 
            // chkHanLed
            // 
            this.chkHanLed.AutoSize = true;
            this.chkHanLed.Enabled = false;
            this.chkHanLed.Location = new System.Drawing.Point(308, 55);
            this.chkHanLed.Name = "chkHanLed";
            this.chkHanLed.TabIndex = 3;
            this.chkHanLed.Text = "HAN LED";
            this.chkHanLed.UseVisualStyleBackColor = true;
            // 
            // grpbxLastGasp
            // 
            this.grpbxLastGasp.Controls.Add(this.chkLastGasp);
            this.grpbxLastGasp.Controls.Add(this.lblLastGaspPersistence);
            this.grpbxLastGasp.Controls.Add(this.txtLastGaspPersistence);
            this.grpbxLastGasp.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpbxLastGasp.Location = new System.Drawing.Point(0, 420);
            this.grpbxLastGasp.Name = "grpbxLastGasp";
            this.grpbxLastGasp.Size = new System.Drawing.Size(576, 90);
            this.grpbxLastGasp.TabIndex = 3;
            this.grpbxLastGasp.TabStop = false;
            this.grpbxLastGasp.Text = "Last Gasp";
            // 
            // chkLastGasp
            // 
            this.chkLastGasp.AutoSize = true;
            this.chkLastGasp.Location = new System.Drawing.Point(24, 25);
            this.chkLastGasp.Name = "chkLastGasp";
            this.chkLastGasp.TabIndex = 0;
            this.chkLastGasp.Text = "Last Gasp Enabled";
            this.chkLastGasp.ThreeState = true;
            this.chkLastGasp.UseVisualStyleBackColor = true;
            // 
            // lblLastGaspPersistence
            // 
            this.lblLastGaspPersistence.AutoSize = true;
            this.lblLastGaspPersistence.Location = new System.Drawing.Point(24, 58);
            this.lblLastGaspPersistence.Name = "lblLastGaspPersistence";
            this.lblLastGaspPersistence.Text = "Persistence Time";
            // 
            // txtLastGaspPersistence
            // 
            this.txtLastGaspPersistence.Location = new System.Drawing.Point(230, 55);
            this.txtLastGaspPersistence.MaxLength = 5;
            this.txtLastGaspPersistence.Name = "txtLastGaspPersistence";
            this.txtLastGaspPersistence.Size = new System.Drawing.Size(100, 20);
            this.txtLastGaspPersistence.TabIndex = 1;
            this.txtLastGaspPersistence.KeyPress += new System.Windows.Forms.KeyPressEventHandler(GBHUBDevices.Common.CommonFunctions.TextBox_Integer_KeyPress);
            // 
            // OptParamConfigFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Optional Parameters";
            this.Name = "OptParamConfigFrame";
            this.NoConnectionPanelVisible = false;
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.grpbxHan.ResumeLayout(false);
            this.grpbxHan.PerformLayout();
            this.grpbxHeartBeat.ResumeLayout(false);
            this.grpbxHeartBeat.PerformLayout();
            this.grpbxLed.ResumeLayout(false);
            this.grpbxLed.PerformLayout();
            this.grpbxLastGasp.ResumeLayout(false);
            this.grpbxLastGasp.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button previousBtn;
        private System.Windows.Forms.Button nextBtn;
        private System.Windows.Forms.GroupBox grpbxHan;
        private System.Windows.Forms.Label lblHanChannels;
        private System.Windows.Forms.TextBox txtHanChannels;
        private System.Windows.Forms.Label lblHanTxPower;
        private System.Windows.Forms.ComboBox cmbxHanTxPower;
        private System.Windows.Forms.Label lblHanNwKeyPeriod;
        private System.Windows.Forms.TextBox txtHanNwKeyPeriod;
        private System.Windows.Forms.Label lblHanDevKeyPeriod;
        private System.Windows.Forms.TextBox txtHanDevKeyPeriod;
        private System.Windows.Forms.Label lblRfMode;
        private System.Windows.Forms.ComboBox cmbxRfMode;
        private System.Windows.Forms.GroupBox grpbxHeartBeat;
        private System.Windows.Forms.CheckBox chkHeartBeat;
        private System.Windows.Forms.Label lblRecurType;
        private System.Windows.Forms.ComboBox cmbxRecurType;
        private System.Windows.Forms.Label lblHeartBeatInterval;
        private System.Windows.Forms.TextBox txtHeartBeatInterval;
        private System.Windows.Forms.Label lblHeartBeatStart;
        private System.Windows.Forms.TextBox txtHeartBeatStart;
        private System.Windows.Forms.GroupBox grpbxLed;
        private System.Windows.Forms.CheckBox chkLedConfig;
        private System.Windows.Forms.CheckBox chkPowerLed;
        private System.Windows.Forms.CheckBox chkWanLed;
        private System.Windows.Forms.CheckBox chkHanLed;
        private System.Windows.Forms.GroupBox grpbxLastGasp;
        private System.Windows.Forms.CheckBox chkLastGasp;
        private System.Windows.Forms.Label lblLastGaspPersistence;
        private System.Windows.Forms.TextBox txtLastGaspPersistence;
    }
}
