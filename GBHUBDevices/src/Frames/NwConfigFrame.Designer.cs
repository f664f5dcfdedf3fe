namespace GBHUBDevices.Frames
{
    partial class NwConfigFrame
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
            this.grpbxNetwork = new System.Windows.Forms.GroupBox();
            this.lblApn = new System.Windows.Forms.Label();
            this.txtApn = new System.Windows.Forms.TextBox();
            this.lblUserName = new System.Windows.Forms.Label();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.lblRegMode = new System.Windows.Forms.Label();
            this.cmbxRegMode = new System.Windows.Forms.ComboBox();
            this.lblMinRssi = new System.Windows.Forms.Label();
            this.txtMinRssi = new System.Windows.Forms.TextBox();
            this.lblBlackOutMask = new System.Windows.Forms.Label();
            this.txtBlackOutMask = new System.Windows.Forms.TextBox();
            this.lblOperatorList = new System.Windows.Forms.Label();
            this.txtOperatorList = new System.Windows.Forms.TextBox();
            this.grpbxLock = new System.Windows.Forms.GroupBox();
            this.chkLockConfig = new System.Windows.Forms.CheckBox();
            this.bottomPanel.SuspendLayout();
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.grpbxNetwork.SuspendLayout();
            this.grpbxLock.SuspendLayout();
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
            this.contentPanel.Controls.Add(this.grpbxLock);
            this.contentPanel.Controls.Add(this.grpbxNetwork);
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
            // grpbxNetwork
            // 
            this.grpbxNetwork.Controls.Add(this.lblApn);
            this.grpbxNetwork.Controls.Add(this.txtApn);
            this.grpbxNetwork.Controls.Add(this.lblUserName);
            this.grpbxNetwork.Controls.Add(this.txtUserName);
            this.grpbxNetwork.Controls.Add(this.lblPassword);
            this.grpbxNetwork.Controls.Add(this.txtPassword);
            this.grpbxNetwork.Controls.Add(this.lblRegMode);
            this.grpbxNetwork.Controls.Add(this.cmbxRegMode);
            this.grpbxNetwork.Controls.Add(this.lblMinRssi);
            this.grpbxNetwork.Controls.Add(this.txtMinRssi);
            this.grpbxNetwork.Controls.Add(this.lblBlackOutMask);
            this.grpbxNetwork.Controls.Add(this.txtBlackOutMask);
            this.grpbxNetwork.Controls.Add(this.lblOperatorList);
            this.grpbxNetwork.Controls.Add(this.txtOperatorList);
            this.grpbxNetwork.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpbxNetwork.Location = new System.Drawing.Point(0, 0);
            this.grpbxNetwork.Name = "grpbxNetwork";
            this.grpbxNetwork.Size = new System.Drawing.Size(576, 285);
            this.grpbxNetwork.TabIndex = 0;
            this.grpbxNetwork.TabStop = false;
            this.grpbxNetwork.Text = "Network";
            // 
            // lblApn
            // 
            this.lblApn.AutoSize = true;
            this.lblApn.Location = new System.Drawing.Point(24, 28);
            this.lblApn.Name = "lblApn";
            this.lblApn.Text = "APN";
            // 
            // txtApn
            // 
            this.txtApn.Location = new System.Drawing.Point(230, 25);
            this.txtApn.MaxLength = 64;
            this.txtApn.Name = "txtApn";
            this.txtApn.Size = new System.Drawing.Size(234, 20);
            this.txtApn.TabIndex = 0;
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.Location = new System.Drawing.Point(24, 58);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Text = "User Name";
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(230, 55);
            this.txtUserName.MaxLength = 64;
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(234, 20);
            this.txtUserName.TabIndex = 1;
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(24, 88);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Text = "Password";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(230, 85);
            this.txtPassword.MaxLength = 64;
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(234, 20);
            this.txtPassword.TabIndex = 2;
            // 
            // lblRegMode
            // 
            this.lblRegMode.AutoSize = true;
            this.lblRegMode.Location = new System.Drawing.Point(24, 118);
            this.lblRegMode.Name = "lblRegMode";
            this.lblRegMode.Text = "Registration Mode";
            // 
            // cmbxRegMode
            // 
            this.cmbxRegMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxRegMode.FormattingEnabled = true;
            this.cmbxRegMode.Items.AddRange(new object[] { "", "Auto", "Manual" });
            this.cmbxRegMode.Location = new System.Drawing.Point(230, 115);
            this.cmbxRegMode.Name = "cmbxRegMode";
            this.cmbxRegMode.Size = new System.Drawing.Size(234, 21);
            this.cmbxRegMode.TabIndex = 3;
            // 
            // lblMinRssi
            // 
            this.lblMinRssi.AutoSize = true;
            this.lblMinRssi.Location = new System.Drawing.Point(24, 148);
            this.lblMinRssi.Name = "lblMinRssi";
            this.lblMinRssi.Text = "Minimum RSSI (dBm)";
            // 
            // txtMinRssi
            // 
            this.txtMinRssi.Location = new System.Drawing.Point(230, 145);
            this.txtMinRssi.MaxLength = 4;
            this.txtMinRssi.Name = "txtMinRssi";
            this.txtMinRssi.Size = new System.Drawing.Size(80, 20);
            this.txtMinRssi.TabIndex = 4;
            // 
            // lblBlackOutMask
            // 
            this.lblBlackOutMask.AutoSize = true;
            this.lblBlackOutMask.Location = new System.Drawing.Point(24, 178);
            this.lblBlackOutMask.Name = "lblBlackOutMask";
            this.lblBlackOutMask.Text = "Blackout Period Bit Mask (hex)";
            // 
            // txtBlackOutMask
            // 
            this.txtBlackOutMask.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtBlackOutMask.Location = new System.Drawing.Point(230, 175);
            this.txtBlackOutMask.Name = "txtBlackOutMask";
            this.txtBlackOutMask.Size = new System.Drawing.Size(234, 20);
            this.txtBlackOutMask.TabIndex = 5;
            // 
            // lblOperatorList
            // 
            this.lblOperatorList.AutoSize = true;
            this.lblOperatorList.Location = new System.Drawing.Point(24, 208);
            this.lblOperatorList.Name = "lblOperatorList";
            this.lblOperatorList.Text = "Operators (one per line)";
            // 
            // txtOperatorList
            // 
            this.txtOperatorList.Location = new System.Drawing.Point(230, 205);
            this.txtOperatorList.Multiline = true;
            this.txtOperatorList.Name = "txtOperatorList";
            this.txtOperatorList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtOperatorList.Size = new System.Drawing.Size(234, 66);
            this.txtOperatorList.TabIndex = 6;
            // 
            // grpbxLock
            // 
            this.grpbxLock.Controls.Add(this.chkLockConfig);
            this.grpbxLock.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpbxLock.Location = new System.Drawing.Point(0, 285);
            this.grpbxLock.Name = "grpbxLock";
            this.grpbxLock.Size = new System.Drawing.Size(576, 60);
            this.grpbxLock.TabIndex = 1;
            this.grpbxLock.TabStop = false;
            this.grpbxLock.Text = "Configuration Lock";
            // 
            // chkLockConfig
            // 
            this.chkLockConfig.AutoSize = true;
            this.chkLockConfig.Location = new System.Drawing.Point(24, 25);
            this.chkLockConfig.Name = "chkLockConfig";
            this.chkLockConfig.TabIndex = 0;
            this.chkLockConfig.Text = "Lock the gateway configuration";
            this.chkLockConfig.UseVisualStyleBackColor = true;
            // 
            // NwConfigFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Network";
            this.Name = "NwConfigFrame";
            this.NoConnectionPanelVisible = false;
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.grpbxNetwork.ResumeLayout(false);
            this.grpbxNetwork.PerformLayout();
            this.grpbxLock.ResumeLayout(false);
            this.grpbxLock.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button previousBtn;
        private System.Windows.Forms.Button nextBtn;
        private System.Windows.Forms.GroupBox grpbxNetwork;
        private System.Windows.Forms.Label lblApn;
        private System.Windows.Forms.TextBox txtApn;
        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Label lblRegMode;
        private System.Windows.Forms.ComboBox cmbxRegMode;
        private System.Windows.Forms.Label lblMinRssi;
        private System.Windows.Forms.TextBox txtMinRssi;
        private System.Windows.Forms.Label lblBlackOutMask;
        private System.Windows.Forms.TextBox txtBlackOutMask;
        private System.Windows.Forms.Label lblOperatorList;
        private System.Windows.Forms.TextBox txtOperatorList;
        private System.Windows.Forms.GroupBox grpbxLock;
        private System.Windows.Forms.CheckBox chkLockConfig;
    }
}
