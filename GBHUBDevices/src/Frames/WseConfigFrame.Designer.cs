namespace GBHUBDevices.Frames
{
    partial class WseConfigFrame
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
            this.grpbxPrimaryTcp = new System.Windows.Forms.GroupBox();
            this.lblPrimaryTcpDomain = new System.Windows.Forms.Label();
            this.txtPrimaryTcpDomain = new System.Windows.Forms.TextBox();
            this.lblPrimaryTcpIp = new System.Windows.Forms.Label();
            this.txtPrimaryTcpIp = new System.Windows.Forms.TextBox();
            this.lblPrimaryTcpPort = new System.Windows.Forms.Label();
            this.txtPrimaryTcpPort = new System.Windows.Forms.TextBox();
            this.grpbxPrimaryUdp = new System.Windows.Forms.GroupBox();
            this.lblPrimaryUdpDomain = new System.Windows.Forms.Label();
            this.txtPrimaryUdpDomain = new System.Windows.Forms.TextBox();
            this.lblPrimaryUdpIp = new System.Windows.Forms.Label();
            this.txtPrimaryUdpIp = new System.Windows.Forms.TextBox();
            this.lblPrimaryUdpPort = new System.Windows.Forms.Label();
            this.txtPrimaryUdpPort = new System.Windows.Forms.TextBox();
            this.grpbxSecondaryTcp = new System.Windows.Forms.GroupBox();
            this.lblSecondaryTcpDomain = new System.Windows.Forms.Label();
            this.txtSecondaryTcpDomain = new System.Windows.Forms.TextBox();
            this.lblSecondaryTcpIp = new System.Windows.Forms.Label();
            this.txtSecondaryTcpIp = new System.Windows.Forms.TextBox();
            this.lblSecondaryTcpPort = new System.Windows.Forms.Label();
            this.txtSecondaryTcpPort = new System.Windows.Forms.TextBox();
            this.grpbxSecondaryUdp = new System.Windows.Forms.GroupBox();
            this.lblSecondaryUdpDomain = new System.Windows.Forms.Label();
            this.txtSecondaryUdpDomain = new System.Windows.Forms.TextBox();
            this.lblSecondaryUdpIp = new System.Windows.Forms.Label();
            this.txtSecondaryUdpIp = new System.Windows.Forms.TextBox();
            this.lblSecondaryUdpPort = new System.Windows.Forms.Label();
            this.txtSecondaryUdpPort = new System.Windows.Forms.TextBox();
            this.grpbxEvents = new System.Windows.Forms.GroupBox();
            this.lblEventNotifyNo = new System.Windows.Forms.Label();
            this.txtEventNotifyNo = new System.Windows.Forms.TextBox();
            this.lblMaxUdpPacketSize = new System.Windows.Forms.Label();
            this.txtMaxUdpPacketSize = new System.Windows.Forms.TextBox();
            this.lblTimeZoneOffset = new System.Windows.Forms.Label();
            this.txtTimeZoneOffset = new System.Windows.Forms.TextBox();
            this.grpbxDst = new System.Windows.Forms.GroupBox();
            this.dgvDst = new System.Windows.Forms.DataGridView();
            this.colDstStartTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDstEndTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDstOffset = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bottomPanel.SuspendLayout();
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.grpbxPrimaryTcp.SuspendLayout();
            this.grpbxPrimaryUdp.SuspendLayout();
            this.grpbxSecondaryTcp.SuspendLayout();
            this.grpbxSecondaryUdp.SuspendLayout();
            this.grpbxEvents.SuspendLayout();
            this.grpbxDst.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDst)).BeginInit();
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
            this.contentPanel.Controls.Add(this.grpbxPrimaryTcp);
            this.contentPanel.Controls.Add(this.grpbxPrimaryUdp);
            this.contentPanel.Controls.Add(this.grpbxSecondaryTcp);
            this.contentPanel.Controls.Add(this.grpbxSecondaryUdp);
            this.contentPanel.Controls.Add(this.grpbxEvents);
            this.contentPanel.Controls.Add(this.grpbxDst);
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
            this.nextBtn.Text = "&Next";
            this.nextBtn.UseVisualStyleBackColor = true;
            this.nextBtn.Click += new System.EventHandler(this.nextBtn_Click);
            // 
            // grpbxPrimaryTcp
            // 
            this.grpbxPrimaryTcp.Controls.Add(this.lblPrimaryTcpDomain);
            this.grpbxPrimaryTcp.Controls.Add(this.txtPrimaryTcpDomain);
            this.grpbxPrimaryTcp.Controls.Add(this.lblPrimaryTcpIp);
            this.grpbxPrimaryTcp.Controls.Add(this.txtPrimaryTcpIp);
            this.grpbxPrimaryTcp.Controls.Add(this.lblPrimaryTcpPort);
            this.grpbxPrimaryTcp.Controls.Add(this.txtPrimaryTcpPort);
            this.grpbxPrimaryTcp.Location = new System.Drawing.Point(8, 8);
            this.grpbxPrimaryTcp.Name = "grpbxPrimaryTcp";
            this.grpbxPrimaryTcp.Size = new System.Drawing.Size(360, 115);
            this.grpbxPrimaryTcp.TabIndex = 0;
            this.grpbxPrimaryTcp.TabStop = false;
            this.grpbxPrimaryTcp.Text = "Primary TCP Server";
            // 
            // lblPrimaryTcpDomain
            // 
            this.lblPrimaryTcpDomain.AutoSize = true;
            this.lblPrimaryTcpDomain.Location = new System.Drawing.Point(16, 25);
            this.lblPrimaryTcpDomain.Name = "lblPrimaryTcpDomain";
            this.lblPrimaryTcpDomain.Text = "Domain Name";
            // 
            // txtPrimaryTcpDomain
            // 
            this.txtPrimaryTcpDomain.Location = new System.Drawing.Point(120, 22);
            this.txtPrimaryTcpDomain.Name = "txtPrimaryTcpDomain";
            this.txtPrimaryTcpDomain.Size = new System.Drawing.Size(220, 20);
            this.txtPrimaryTcpDomain.TabIndex = 0;
            // 
            // lblPrimaryTcpIp
            // 
            this.lblPrimaryTcpIp.AutoSize = true;
            this.lblPrimaryTcpIp.Location = new System.Drawing.Point(16, 55);
            this.lblPrimaryTcpIp.Name = "lblPrimaryTcpIp";
            this.lblPrimaryTcpIp.Text = "IP Address";
            // 
            // txtPrimaryTcpIp
            // 
            this.txtPrimaryTcpIp.Location = new System.Drawing.Point(120, 52);
            this.txtPrimaryTcpIp.MaxLength = 15;
            this.txtPrimaryTcpIp.Name = "txtPrimaryTcpIp";
            this.txtPrimaryTcpIp.Size = new System.Drawing.Size(220, 20);
            this.txtPrimaryTcpIp.TabIndex = 1;
            this.txtPrimaryTcpIp.KeyPress += new System.Windows.Forms.KeyPressEventHandler(GBHUBDevices.Common.CommonFunctions.TextBox_IPAddress_KeyPress);
            // 
            // lblPrimaryTcpPort
            // 
            this.lblPrimaryTcpPort.AutoSize = true;
            this.lblPrimaryTcpPort.Location = new System.Drawing.Point(16, 85);
            this.lblPrimaryTcpPort.Name = "lblPrimaryTcpPort";
            this.lblPrimaryTcpPort.Text = "Port No";
            // 
            // txtPrimaryTcpPort
            // 
            this.txtPrimaryTcpPort.Location = new System.Drawing.Point(120, 82);
            this.txtPrimaryTcpPort.MaxLength = 5;
            this.txtPrimaryTcpPort.Name = "txtPrimaryTcpPort";
            this.txtPrimaryTcpPort.Size = new System.Drawing.Size(80, 20);
            this.txtPrimaryTcpPort.TabIndex = 2;
            this.txtPrimaryTcpPort.KeyPress += new System.Windows.Forms.KeyPressEventHandler(GBHUBDevices.Common.CommonFunctions.TextBox_Integer_KeyPress);
            // 
            // grpbxPrimaryUdp
            // 
            this.grpbxPrimaryUdp.Controls.Add(this.lblPrimaryUdpDomain);
            this.grpbxPrimaryUdp.Controls.Add(this.txtPrimaryUdpDomain);
            this.grpbxPrimaryUdp.Controls.Add(this.lblPrimaryUdpIp);
            this.grpbxPrimaryUdp.Controls.Add(this.txtPrimaryUdpIp);
            this.grpbxPrimaryUdp.Controls.Add(this.lblPrimaryUdpPort);
            this.grpbxPrimaryUdp.Controls.Add(this.txtPrimaryUdpPort);
            this.grpbxPrimaryUdp.Location = new System.Drawing.Point(376, 8);
            this.grpbxPrimaryUdp.Name = "grpbxPrimaryUdp";
            this.grpbxPrimaryUdp.Size = new System.Drawing.Size(360, 115);
            this.grpbxPrimaryUdp.TabIndex = 1;
            this.grpbxPrimaryUdp.TabStop = false;
            this.grpbxPrimaryUdp.Text = "Primary UDP Server";
            // 
            // lblPrimaryUdpDomain
            // 
            this.lblPrimaryUdpDomain.AutoSize = true;
            this.lblPrimaryUdpDomain.Location = new System.Drawing.Point(16, 25);
            this.lblPrimaryUdpDomain.Name = "lblPrimaryUdpDomain";
            this.lblPrimaryUdpDomain.Text = "Domain Name";
            // 
            // txtPrimaryUdpDomain
            // 
            this.txtPrimaryUdpDomain.Location = new System.Drawing.Point(120, 22);
            this.txtPrimaryUdpDomain.Name = "txtPrimaryUdpDomain";
            this.txtPrimaryUdpDomain.Size = new System.Drawing.Size(220, 20);
            this.txtPrimaryUdpDomain.TabIndex = 0;
            // 
            // lblPrimaryUdpIp
            // 
            this.lblPrimaryUdpIp.AutoSize = true;
            this.lblPrimaryUdpIp.Location = new System.Drawing.Point(16, 55);
            this.lblPrimaryUdpIp.Name = "lblPrimaryUdpIp";
            this.lblPrimaryUdpIp.Text = "IP Address";
            // 
            // txtPrimaryUdpIp
            // 
            this.txtPrimaryUdpIp.Location = new System.Drawing.Point(120, 52);
            this.txtPrimaryUdpIp.MaxLength = 15;
            this.txtPrimaryUdpIp.Name = "txtPrimaryUdpIp";
            this.txtPrimaryUdpIp.Size = new System.Drawing.Size(220, 20);
            this.txtPrimaryUdpIp.TabIndex = 1;
            this.txtPrimaryUdpIp.KeyPress += new System.Windows.Forms.KeyPressEventHandler(GBHUBDevices.Common.CommonFunctions.TextBox_IPAddress_KeyPress);
            // 
            // lblPrimaryUdpPort
            // 
            this.lblPrimaryUdpPort.AutoSize = true;
            this.lblPrimaryUdpPort.Location = new System.Drawing.Point(16, 85);
            this.lblPrimaryUdpPort.Name = "lblPrimaryUdpPort";
            this.lblPrimaryUdpPort.Text = "Port No";
            // 
            // txtPrimaryUdpPort
            // 
            this.txtPrimaryUdpPort.Location = new System.Drawing.Point(120, 82);
            this.txtPrimaryUdpPort.MaxLength = 5;
            this.txtPrimaryUdpPort.Name = "txtPrimaryUdpPort";
            this.txtPrimaryUdpPort.Size = new System.Drawing.Size(80, 20);
            this.txtPrimaryUdpPort.TabIndex = 2;
            this.txtPrimaryUdpPort.KeyPress += new System.Windows.Forms.KeyPressEventHandler(GBHUBDevices.Common.CommonFunctions.TextBox_Integer_KeyPress);
            // 
            // grpbxSecondaryTcp
            // 
            this.grpbxSecondaryTcp.Controls.Add(this.lblSecondaryTcpDomain);
            this.grpbxSecondaryTcp.Controls.Add(this.txtSecondaryTcpDomain);
            this.grpbxSecondaryTcp.Controls.Add(this.lblSecondaryTcpIp);
            this.grpbxSecondaryTcp.Controls.Add(this.txtSecondaryTcpIp);
            this.grpbxSecondaryTcp.Controls.Add(this.lblSecondaryTcpPort);
            this.grpbxSecondaryTcp.Controls.Add(this.txtSecondaryTcpPort);
            this.grpbxSecondaryTcp.Location = new System.Drawing.Point(8, 131);
            this.grpbxSecondaryTcp.Name = "grpbxSecondaryTcp";
            this.grpbxSecondaryTcp.Size = new System.Drawing.Size(360, 115);
            this.grpbxSecondaryTcp.TabIndex = 2;
            this.grpbxSecondaryTcp.TabStop = false;
            this.grpbxSecondaryTcp.Text = "Secondary TCP Server";
            // 
            // lblSecondaryTcpDomain
            // 
            this.lblSecondaryTcpDomain.AutoSize = true;
            this.lblSecondaryTcpDomain.Location = new System.Drawing.Point(16, 25);
            this.lblSecondaryTcpDomain.Name = "lblSecondaryTcpDomain";
            this.lblSecondaryTcpDomain.Text = "Domain Name";
            // 
            // txtSecondaryTcpDomain
            // 
            this.txtSecondaryTcpDomain.Location = new System.Drawing.Point(120, 22);
            this.txtSecondaryTcpDomain.Name = "txtSecondaryTcpDomain";
            this.txtSecondaryTcpDomain.Size = new System.Drawing.Size(220, 20);
            this.txtSecondaryTcpDomain.TabIndex = 0;
            // 
            // lblSecondaryTcpIp
            // 
            this.lblSecondaryTcpIp.AutoSize = true;
            this.lblSecondaryTcpIp.Location = new System.Drawing.Point(16, 55);
            this.lblSecondaryTcpIp.Name = "lblSecondaryTcpIp";
            this.lblSecondaryTcpIp.Text = "IP Address";
            // 
            // txtSecondaryTcpIp
            // 
            this.txtSecondaryTcpIp.Location = new System.Drawing.Point(120, 52);
            this.txtSecondaryTcpIp.MaxLength = 15;
            this.txtSecondaryTcpIp.Name = "txtSecondaryTcpIp";
            this.txtSecondaryTcpIp.Size = new System.Drawing.Size(220, 20);
            this.txtSecondaryTcpIp.TabIndex = 1;
            this.txtSecondaryTcpIp.KeyPress += new System.Windows.Forms.KeyPressEventHandler(GBHUBDevices.Common.CommonFunctions.TextBox_IPAddress_KeyPress);
            // 
            // lblSecondaryTcpPort
            // 
            this.lblSecondaryTcpPort.AutoSize = true;
            this.lblSecondaryTcpPort.Location = new System.Drawing.Point(16, 85);
            this.lblSecondaryTcpPort.Name = "lblSecondaryTcpPort";
            this.lblSecondaryTcpPort.Text = "Port No";
            // 
            // txtSecondaryTcpPort
            // 
            this.txtSecondaryTcpPort.Location = new System.Drawing.Point(120, 82);
            this.txtSecondaryTcpPort.MaxLength = 5;
            this.txtSecondaryTcpPort.Name = "txtSecondaryTcpPort";
            this.txtSecondaryTcpPort.Size = new System.Drawing.Size(80, 20);
            this.txtSecondaryTcpPort.TabIndex = 2;
            this.txtSecondaryTcpPort.KeyPress += new System.Windows.Forms.KeyPressEventHandler(GBHUBDevices.Common.CommonFunctions.TextBox_Integer_KeyPress);
            // 
            // grpbxSecondaryUdp
            // 
            this.grpbxSecondaryUdp.Controls.Add(this.lblSecondaryUdpDomain);
            this.grpbxSecondaryUdp.Controls.Add(this.txtSecondaryUdpDomain);
            this.grpbxSecondaryUdp.Controls.Add(this.lblSecondaryUdpIp);
            this.grpbxSecondaryUdp.Controls.Add(this.txtSecondaryUdpIp);
            this.grpbxSecondaryUdp.Controls.Add(this.lblSecondaryUdpPort);
            this.grpbxSecondaryUdp.Controls.Add(this.txtSecondaryUdpPort);
            this.grpbxSecondaryUdp.Location = new System.Drawing.Point(376, 131);
            this.grpbxSecondaryUdp.Name = "grpbxSecondaryUdp";
            this.grpbxSecondaryUdp.Size = new System.Drawing.Size(360, 115);
            this.grpbxSecondaryUdp.TabIndex = 3;
            this.grpbxSecondaryUdp.TabStop = false;
            this.grpbxSecondaryUdp.Text = "Secondary UDP Server";
            // 
            // lblSecondaryUdpDomain
            // 
            this.lblSecondaryUdpDomain.AutoSize = true;
            this.lblSecondaryUdpDomain.Location = new System.Drawing.Point(16, 25);
            this.lblSecondaryUdpDomain.Name = "lblSecondaryUdpDomain";
            this.lblSecondaryUdpDomain.Text = "Domain Name";
            // 
            // txtSecondaryUdpDomain
            // 
            this.txtSecondaryUdpDomain.Location = new System.Drawing.Point(120, 22);
            this.txtSecondaryUdpDomain.Name = "txtSecondaryUdpDomain";
            this.txtSecondaryUdpDomain.Size = new System.Drawing.Size(220, 20);
            this.txtSecondaryUdpDomain.TabIndex = 0;
            // 
            // lblSecondaryUdpIp
            // 
            this.lblSecondaryUdpIp.AutoSize = true;
            this.lblSecondaryUdpIp.Location = new System.Drawing.Point(16, 55);
            this.lblSecondaryUdpIp.Name = "lblSecondaryUdpIp";
            this.lblSecondaryUdpIp.Text = "IP Address";
            // 
            // txtSecondaryUdpIp
            // 
            this.txtSecondaryUdpIp.Location = new System.Drawing.Point(120, 52);
            this.txtSecondaryUdpIp.MaxLength = 15;
            this.txtSecondaryUdpIp.Name = "txtSecondaryUdpIp";
            this.txtSecondaryUdpIp.Size = new System.Drawing.Size(220, 20);
            this.txtSecondaryUdpIp.TabIndex = 1;
            this.txtSecondaryUdpIp.KeyPress += new System.Windows.Forms.KeyPressEventHandler(GBHUBDevices.Common.CommonFunctions.TextBox_IPAddress_KeyPress);
            // 
            // lblSecondaryUdpPort
            // 
            this.lblSecondaryUdpPort.AutoSize = true;
            this.lblSecondaryUdpPort.Location = new System.Drawing.Point(16, 85);
            this.lblSecondaryUdpPort.Name = "lblSecondaryUdpPort";
            this.lblSecondaryUdpPort.Text = "Port No";
            // 
            // txtSecondaryUdpPort
            // 
            this.txtSecondaryUdpPort.Location = new System.Drawing.Point(120, 82);
            this.txtSecondaryUdpPort.MaxLength = 5;
            this.txtSecondaryUdpPort.Name = "txtSecondaryUdpPort";
            this.txtSecondaryUdpPort.Size = new System.Drawing.Size(80, 20);
            this.txtSecondaryUdpPort.TabIndex = 2;
            this.txtSecondaryUdpPort.KeyPress += new System.Windows.Forms.KeyPressEventHandler(GBHUBDevices.Common.CommonFunctions.TextBox_Integer_KeyPress);
            // 
            // grpbxEvents
            // 
            this.grpbxEvents.Controls.Add(this.lblEventNotifyNo);
            this.grpbxEvents.Controls.Add(this.txtEventNotifyNo);
            this.grpbxEvents.Controls.Add(this.lblMaxUdpPacketSize);
            this.grpbxEvents.Controls.Add(this.txtMaxUdpPacketSize);
            this.grpbxEvents.Controls.Add(this.lblTimeZoneOffset);
            this.grpbxEvents.Controls.Add(this.txtTimeZoneOffset);
            this.grpbxEvents.Location = new System.Drawing.Point(8, 254);
            this.grpbxEvents.Name = "grpbxEvents";
            this.grpbxEvents.Size = new System.Drawing.Size(360, 115);
            this.grpbxEvents.TabIndex = 4;
            this.grpbxEvents.TabStop = false;
            this.grpbxEvents.Text = "Events and Time";
            // 
            // lblEventNotifyNo
            // 
            this.lblEventNotifyNo.AutoSize = true;
            this.lblEventNotifyNo.Location = new System.Drawing.Point(16, 25);
            this.lblEventNotifyNo.Name = "lblEventNotifyNo";
            this.lblEventNotifyNo.Text = "Event Notify Phone Number";
            // 
            // txtEventNotifyNo
            // 
            this.txtEventNotifyNo.Location = new System.Drawing.Point(180, 22);
            this.txtEventNotifyNo.MaxLength = 20;
            this.txtEventNotifyNo.Name = "txtEventNotifyNo";
            this.txtEventNotifyNo.Size = new System.Drawing.Size(160, 20);
            this.txtEventNotifyNo.TabIndex = 0;
            this.txtEventNotifyNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(GBHUBDevices.Common.CommonFunctions.TextBox_Phoneno_KeyPress);
            // 
            // lblMaxUdpPacketSize
            // 
            this.lblMaxUdpPacketSize.AutoSize = true;
            this.lblMaxUdpPacketSize.Location = new System.Drawing.Point(16, 55);
            this.lblMaxUdpPacketSize.Name = "lblMaxUdpPacketSize";
            this.lblMaxUdpPacketSize.Text = "Max UDP Packet Size (bytes)";
            // 
            // txtMaxUdpPacketSize
            // 
            this.txtMaxUdpPacketSize.Location = new System.Drawing.Point(180, 52);
            this.txtMaxUdpPacketSize.MaxLength = 6;
            this.txtMaxUdpPacketSize.Name = "txtMaxUdpPacketSize";
            this.txtMaxUdpPacketSize.Size = new System.Drawing.Size(80, 20);
            this.txtMaxUdpPacketSize.TabIndex = 1;
            this.txtMaxUdpPacketSize.KeyPress += new System.Windows.Forms.KeyPressEventHandler(GBHUBDevices.Common.CommonFunctions.TextBox_Integer_KeyPress);
            // 
            // lblTimeZoneOffset
            // 
            this.lblTimeZoneOffset.AutoSize = true;
            this.lblTimeZoneOffset.Location = new System.Drawing.Point(16, 85);
            this.lblTimeZoneOffset.Name = "lblTimeZoneOffset";
            this.lblTimeZoneOffset.Text = "Time Zone Offset";
            // 
            // txtTimeZoneOffset
            // 
            this.txtTimeZoneOffset.Location = new System.Drawing.Point(180, 82);
            this.txtTimeZoneOffset.MaxLength = 11;
            this.txtTimeZoneOffset.Name = "txtTimeZoneOffset";
            this.txtTimeZoneOffset.Size = new System.Drawing.Size(80, 20);
            this.txtTimeZoneOffset.TabIndex = 2;
            // 
            // grpbxDst
            // 
            this.grpbxDst.Controls.Add(this.dgvDst);
            this.grpbxDst.Location = new System.Drawing.Point(376, 254);
            this.grpbxDst.Name = "grpbxDst";
            this.grpbxDst.Size = new System.Drawing.Size(360, 180);
            this.grpbxDst.TabIndex = 5;
            this.grpbxDst.TabStop = false;
            this.grpbxDst.Text = "Daylight Saving Periods";
            // 
            // dgvDst
            // 
            this.dgvDst.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDst.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.colDstStartTime, this.colDstEndTime, this.colDstOffset });
            this.dgvDst.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvDst.Location = new System.Drawing.Point(3, 16);
            this.dgvDst.Name = "dgvDst";
            this.dgvDst.RowHeadersWidth = 24;
            this.dgvDst.Size = new System.Drawing.Size(354, 161);
            this.dgvDst.TabIndex = 0;
            // 
            // colDstStartTime
            // 
            this.colDstStartTime.HeaderText = "Start Time";
            this.colDstStartTime.Name = "colDstStartTime";
            this.colDstStartTime.Width = 100;
            // 
            // colDstEndTime
            // 
            this.colDstEndTime.HeaderText = "End Time";
            this.colDstEndTime.Name = "colDstEndTime";
            this.colDstEndTime.Width = 100;
            // 
            // colDstOffset
            // 
            this.colDstOffset.HeaderText = "Offset";
            this.colDstOffset.Name = "colDstOffset";
            this.colDstOffset.Width = 100;
            // 
            // WseConfigFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "WSE Servers";
            this.Name = "WseConfigFrame";
            this.NoConnectionPanelVisible = false;
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDst)).EndInit();
            this.grpbxPrimaryTcp.ResumeLayout(false);
            this.grpbxPrimaryTcp.PerformLayout();
            this.grpbxPrimaryUdp.ResumeLayout(false);
            this.grpbxPrimaryUdp.PerformLayout();
            this.grpbxSecondaryTcp.ResumeLayout(false);
            this.grpbxSecondaryTcp.PerformLayout();
            this.grpbxSecondaryUdp.ResumeLayout(false);
            this.grpbxSecondaryUdp.PerformLayout();
            this.grpbxEvents.ResumeLayout(false);
            this.grpbxEvents.PerformLayout();
            this.grpbxDst.ResumeLayout(false);
            this.grpbxDst.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button previousBtn;
        private System.Windows.Forms.Button nextBtn;
        private System.Windows.Forms.GroupBox grpbxPrimaryTcp;
        private System.Windows.Forms.Label lblPrimaryTcpDomain;
        private System.Windows.Forms.TextBox txtPrimaryTcpDomain;
        private System.Windows.Forms.Label lblPrimaryTcpIp;
        private System.Windows.Forms.TextBox txtPrimaryTcpIp;
        private System.Windows.Forms.Label lblPrimaryTcpPort;
        private System.Windows.Forms.TextBox txtPrimaryTcpPort;
        private System.Windows.Forms.GroupBox grpbxPrimaryUdp;
        private System.Windows.Forms.Label lblPrimaryUdpDomain;
        private System.Windows.Forms.TextBox txtPrimaryUdpDomain;
        private System.Windows.Forms.Label lblPrimaryUdpIp;
        private System.Windows.Forms.TextBox txtPrimaryUdpIp;
        private System.Windows.Forms.Label lblPrimaryUdpPort;
        private System.Windows.Forms.TextBox txtPrimaryUdpPort;
        private System.Windows.Forms.GroupBox grpbxSecondaryTcp;
        private System.Windows.Forms.Label lblSecondaryTcpDomain;
        private System.Windows.Forms.TextBox txtSecondaryTcpDomain;
        private System.Windows.Forms.Label lblSecondaryTcpIp;
        private System.Windows.Forms.TextBox txtSecondaryTcpIp;
        private System.Windows.Forms.Label lblSecondaryTcpPort;
        private System.Windows.Forms.TextBox txtSecondaryTcpPort;
        private System.Windows.Forms.GroupBox grpbxSecondaryUdp;
        private System.Windows.Forms.Label lblSecondaryUdpDomain;
        private System.Windows.Forms.TextBox txtSecondaryUdpDomain;
        private System.Windows.Forms.Label lblSecondaryUdpIp;
        private System.Windows.Forms.TextBox txtSecondaryUdpIp;
        private System.Windows.Forms.Label lblSecondaryUdpPort;
        private System.Windows.Forms.TextBox txtSecondaryUdpPort;
        private System.Windows.Forms.GroupBox grpbxEvents;
        private System.Windows.Forms.Label lblEventNotifyNo;
        private System.Windows.Forms.TextBox txtEventNotifyNo;
        private System.Windows.Forms.Label lblMaxUdpPacketSize;
        private System.Windows.Forms.TextBox txtMaxUdpPacketSize;
        private System.Windows.Forms.Label lblTimeZoneOffset;
        private System.Windows.Forms.TextBox txtTimeZoneOffset;
        private System.Windows.Forms.GroupBox grpbxDst;
        private System.Windows.Forms.DataGridView dgvDst;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDstStartTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDstEndTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDstOffset;
    }
}
