namespace IxraRen.Frames.Action
{
    partial class MeterUnlockFrame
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MeterUnlockFrame));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlMessage = new System.Windows.Forms.Panel();
            this.btnHelp = new System.Windows.Forms.Button();
            this.FdgLblErrorMsg = new Evnevio.Components.Common.FadingLabel(this.components);
            this.pnlMain = new System.Windows.Forms.Panel();
            this.txtMeterSrNo = new System.Windows.Forms.TextBox();
            this.lblMeterSrNo = new System.Windows.Forms.Label();
            this.txtLineNo = new System.Windows.Forms.TextBox();
            this.lblLineItem = new System.Windows.Forms.Label();
            this.txtSONo = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtIPAddress = new System.Windows.Forms.TextBox();
            this.lblIPAddress = new System.Windows.Forms.Label();
            this.btnUnlock = new System.Windows.Forms.Button();
            this.toolTipFMeterUnlock = new System.Windows.Forms.ToolTip(this.components);
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.pnlMessage.SuspendLayout();
            this.pnlMain.SuspendLayout();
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
            this.tableLayoutPanel1.Controls.Add(this.pnlMessage, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.pnlMain, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // pnlMessage
            // 
            this.pnlMessage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlMessage.Controls.Add(this.btnHelp);
            this.pnlMessage.Controls.Add(this.FdgLblErrorMsg);
            resources.ApplyResources(this.pnlMessage, "pnlMessage");
            this.pnlMessage.Name = "pnlMessage";
            // 
            // btnHelp
            // 
            this.btnHelp.BackColor = System.Drawing.Color.Transparent;
            this.btnHelp.CausesValidation = false;
            this.btnHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.FlatAppearance.BorderSize = 0;
            this.btnHelp.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
            this.btnHelp.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.btnHelp.Image = global::IxraRen.Properties.Resources.Apps_help_icon;
            this.btnHelp.Name = "btnHelp";
            this.toolTipFMeterUnlock.SetToolTip(this.btnHelp, resources.GetString("btnHelp.ToolTip"));
            this.btnHelp.UseVisualStyleBackColor = false;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // FdgLblErrorMsg
            // 
            resources.ApplyResources(this.FdgLblErrorMsg, "FdgLblErrorMsg");
            this.FdgLblErrorMsg.BackColor = System.Drawing.SystemColors.Control;
            this.FdgLblErrorMsg.ChangeRate = 2;
            this.FdgLblErrorMsg.FadingEnabled = false;
            this.FdgLblErrorMsg.ForeColor = System.Drawing.Color.FromArgb(255, 0, 0);
            this.FdgLblErrorMsg.HeightAutoResize = true;
            this.FdgLblErrorMsg.Interval = 16;
            this.FdgLblErrorMsg.Name = "FdgLblErrorMsg";
            // 
            // pnlMain
            // 
            this.pnlMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlMain.Controls.Add(this.txtMeterSrNo);
            this.pnlMain.Controls.Add(this.lblMeterSrNo);
            this.pnlMain.Controls.Add(this.txtLineNo);
            this.pnlMain.Controls.Add(this.lblLineItem);
            this.pnlMain.Controls.Add(this.txtSONo);
            this.pnlMain.Controls.Add(this.label1);
            this.pnlMain.Controls.Add(this.txtIPAddress);
            this.pnlMain.Controls.Add(this.lblIPAddress);
            this.pnlMain.Controls.Add(this.btnUnlock);
            resources.ApplyResources(this.pnlMain, "pnlMain");
            this.pnlMain.Name = "pnlMain";
            // 
            // txtMeterSrNo
            // 
            resources.ApplyResources(this.txtMeterSrNo, "txtMeterSrNo");
            this.txtMeterSrNo.Name = "txtMeterSrNo";
            // 
            // lblMeterSrNo
            // 
            resources.ApplyResources(this.lblMeterSrNo, "lblMeterSrNo");
            this.lblMeterSrNo.Name = "lblMeterSrNo";
            // 
            // txtLineNo
            // 
            resources.ApplyResources(this.txtLineNo, "txtLineNo");
            this.txtLineNo.Name = "txtLineNo";
            // 
            // lblLineItem
            // 
            resources.ApplyResources(this.lblLineItem, "lblLineItem");
            this.lblLineItem.Name = "lblLineItem";
            // 
            // txtSONo
            // 
            resources.ApplyResources(this.txtSONo, "txtSONo");
            this.txtSONo.Name = "txtSONo";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtIPAddress
            // 
            resources.ApplyResources(this.txtIPAddress, "txtIPAddress");
            this.txtIPAddress.Name = "txtIPAddress";
            // 
            // lblIPAddress
            // 
            resources.ApplyResources(this.lblIPAddress, "lblIPAddress");
            this.lblIPAddress.Name = "lblIPAddress";
            // 
            // btnUnlock
            // 
            resources.ApplyResources(this.btnUnlock, "btnUnlock");
            this.btnUnlock.Name = "btnUnlock";
            this.btnUnlock.UseVisualStyleBackColor = true;
            this.btnUnlock.Click += new System.EventHandler(this.btnUnlock_Click);
            // 
            // toolTipFMeterUnlock
            // 
            this.toolTipFMeterUnlock.IsBalloon = true;
            // 
            // MeterUnlockFrame
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "MeterUnlockFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = global::IxraRen.Properties.Resources.Actions_Child;
            this.VisibleChanged += new System.EventHandler(this.MeterUnlockFrame_VisibleChanged);
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.pnlMessage.ResumeLayout(false);
            this.pnlMessage.PerformLayout();
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel pnlMessage;
        private System.Windows.Forms.Button btnHelp;
        private Evnevio.Components.Common.FadingLabel FdgLblErrorMsg;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.TextBox txtIPAddress;
        private System.Windows.Forms.Label lblIPAddress;
        private System.Windows.Forms.Button btnUnlock;
        private System.Windows.Forms.TextBox txtLineNo;
        private System.Windows.Forms.Label lblLineItem;
        private System.Windows.Forms.TextBox txtSONo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtMeterSrNo;
        private System.Windows.Forms.Label lblMeterSrNo;
        private System.Windows.Forms.ToolTip toolTipFMeterUnlock;
    }
}
