namespace IxraRen.Frames.Action
{
    partial class FTPDiagnosticsLogFrame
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FTPDiagnosticsLogFrame));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.btnHelp = new System.Windows.Forms.Button();
            this.FdgLblStatus = new Evnevio.Components.Common.FadingLabel(this.components);
            this.pnlMain = new System.Windows.Forms.Panel();
            this.grpFTPInfo = new System.Windows.Forms.GroupBox();
            this.lblIPAddress = new System.Windows.Forms.Label();
            this.txtIPAddress = new System.Windows.Forms.TextBox();
            this.btnDownloadLogs = new System.Windows.Forms.Button();
            this.pnlSSH = new System.Windows.Forms.Panel();
            this.gpSSH = new System.Windows.Forms.GroupBox();
            this.txtSSHTimeout = new System.Windows.Forms.TextBox();
            this.lblSSHTimout = new System.Windows.Forms.Label();
            this.txtSSHPassword = new System.Windows.Forms.TextBox();
            this.btnGetSSH = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.grpFTPInfo.SuspendLayout();
            this.pnlSSH.SuspendLayout();
            this.gpSSH.SuspendLayout();
            this.SuspendLayout();
            // 
            // noConnectionPnl
            // 
            resources.ApplyResources(this.noConnectionPnl, "noConnectionPnl");
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.contentPanel, "contentPanel");
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.pnlTop, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.pnlMain, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.pnlSSH, 0, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.btnHelp);
            this.pnlTop.Controls.Add(this.FdgLblStatus);
            resources.ApplyResources(this.pnlTop, "pnlTop");
            this.pnlTop.Name = "pnlTop";
            // 
            // btnHelp
            // 
            this.btnHelp.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.CausesValidation = false;
            this.btnHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnHelp.FlatAppearance.BorderSize = 0;
            this.btnHelp.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
            this.btnHelp.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.btnHelp.Image = global::IxraRen.Properties.Resources.Apps_help_icon;
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = false;
            // 
            // FdgLblStatus
            // 
            resources.ApplyResources(this.FdgLblStatus, "FdgLblStatus");
            this.FdgLblStatus.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.FdgLblStatus.ChangeRate = -5;
            this.FdgLblStatus.FadingEnabled = false;
            this.FdgLblStatus.HeightAutoResize = false;
            this.FdgLblStatus.Interval = 16;
            this.FdgLblStatus.Name = "FdgLblStatus";
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.grpFTPInfo);
            resources.ApplyResources(this.pnlMain, "pnlMain");
            this.pnlMain.Name = "pnlMain";
            // 
            // grpFTPInfo
            // 
            this.grpFTPInfo.Controls.Add(this.lblIPAddress);
            this.grpFTPInfo.Controls.Add(this.txtIPAddress);
            this.grpFTPInfo.Controls.Add(this.btnDownloadLogs);
            resources.ApplyResources(this.grpFTPInfo, "grpFTPInfo");
            this.grpFTPInfo.Name = "grpFTPInfo";
            this.grpFTPInfo.TabStop = false;
            // 
            // lblIPAddress
            // 
            resources.ApplyResources(this.lblIPAddress, "lblIPAddress");
            this.lblIPAddress.Name = "lblIPAddress";
            // 
            // txtIPAddress
            // 
            resources.ApplyResources(this.txtIPAddress, "txtIPAddress");
            this.txtIPAddress.Name = "txtIPAddress";
            this.txtIPAddress.TextChanged += new System.EventHandler(this.txtIPAddress_TextChanged);
            this.txtIPAddress.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtIPAddress_KeyPress);
            this.txtIPAddress.Validating += new System.ComponentModel.CancelEventHandler(this.txtIPAddress_Validating);
            // 
            // btnDownloadLogs
            // 
            resources.ApplyResources(this.btnDownloadLogs, "btnDownloadLogs");
            this.btnDownloadLogs.Name = "btnDownloadLogs";
            this.btnDownloadLogs.UseVisualStyleBackColor = true;
            this.btnDownloadLogs.Click += new System.EventHandler(this.button1_Click);
            // 
            // pnlSSH
            // 
            this.pnlSSH.Controls.Add(this.gpSSH);
            resources.ApplyResources(this.pnlSSH, "pnlSSH");
            this.pnlSSH.Name = "pnlSSH";
            // 
            // gpSSH
            // 
            this.gpSSH.Controls.Add(this.label1);
            this.gpSSH.Controls.Add(this.txtSSHTimeout);
            this.gpSSH.Controls.Add(this.lblSSHTimout);
            this.gpSSH.Controls.Add(this.txtSSHPassword);
            this.gpSSH.Controls.Add(this.btnGetSSH);
            resources.ApplyResources(this.gpSSH, "gpSSH");
            this.gpSSH.Name = "gpSSH";
            this.gpSSH.TabStop = false;
            // 
            // txtSSHTimeout
            // 
            resources.ApplyResources(this.txtSSHTimeout, "txtSSHTimeout");
            this.txtSSHTimeout.Name = "txtSSHTimeout";
            // 
            // lblSSHTimout
            // 
            resources.ApplyResources(this.lblSSHTimout, "lblSSHTimout");
            this.lblSSHTimout.Name = "lblSSHTimout";
            // 
            // txtSSHPassword
            // 
            resources.ApplyResources(this.txtSSHPassword, "txtSSHPassword");
            this.txtSSHPassword.Name = "txtSSHPassword";
            // 
            // btnGetSSH
            // 
            resources.ApplyResources(this.btnGetSSH, "btnGetSSH");
            this.btnGetSSH.Name = "btnGetSSH";
            this.btnGetSSH.UseVisualStyleBackColor = true;
            this.btnGetSSH.Click += new System.EventHandler(this.btnSSH_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // FTPDiagnosticsLogFrame
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "FTPDiagnosticsLogFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = global::IxraRen.Properties.Resources.Actions_Child;
            this.Load += new System.EventHandler(this.FTPDiagnosticsLogFrame_Load);
            this.VisibleChanged += new System.EventHandler(this.FTPDiagnosticsLogFrame_VisibleChanged_1);
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.pnlMain.ResumeLayout(false);
            this.grpFTPInfo.ResumeLayout(false);
            this.grpFTPInfo.PerformLayout();
            this.pnlSSH.ResumeLayout(false);
            this.gpSSH.ResumeLayout(false);
            this.gpSSH.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Button btnHelp;
        private Evnevio.Components.Common.FadingLabel FdgLblStatus;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Button btnDownloadLogs;
        private System.Windows.Forms.TextBox txtIPAddress;
        private System.Windows.Forms.GroupBox grpFTPInfo;
        private System.Windows.Forms.Label lblIPAddress;
        private System.Windows.Forms.Panel pnlSSH;
        private System.Windows.Forms.GroupBox gpSSH;
        private System.Windows.Forms.Button btnGetSSH;
        private System.Windows.Forms.TextBox txtSSHPassword;
        private System.Windows.Forms.TextBox txtSSHTimeout;
        private System.Windows.Forms.Label lblSSHTimout;
        private System.Windows.Forms.Label label1;
    }
}
