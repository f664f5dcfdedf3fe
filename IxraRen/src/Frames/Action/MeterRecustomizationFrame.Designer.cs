namespace IxraRen.Frames.Action
{
    partial class MeterRecustomizationFrame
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MeterRecustomizationFrame));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlMessage = new System.Windows.Forms.Panel();
            this.btnHelp = new System.Windows.Forms.Button();
            this.FdgLblErrorMsg = new Evnevio.Components.Common.FadingLabel(this.components);
            this.pnlMain = new System.Windows.Forms.Panel();
            this.txtIPAddress = new System.Windows.Forms.TextBox();
            this.lblIPAddress = new System.Windows.Forms.Label();
            this.btnRecust = new System.Windows.Forms.Button();
            this.btnBrowseTariff = new System.Windows.Forms.Button();
            this.btnBrowseFwImage = new System.Windows.Forms.Button();
            this.txtTariff = new System.Windows.Forms.TextBox();
            this.lblTariff = new System.Windows.Forms.Label();
            this.txtFwImage = new System.Windows.Forms.TextBox();
            this.lblFwImage = new System.Windows.Forms.Label();
            this.toolTipFMeterRecust = new System.Windows.Forms.ToolTip(this.components);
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
            this.toolTipFMeterRecust.SetToolTip(this.btnHelp, resources.GetString("btnHelp.ToolTip"));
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
            this.pnlMain.Controls.Add(this.txtIPAddress);
            this.pnlMain.Controls.Add(this.lblIPAddress);
            this.pnlMain.Controls.Add(this.btnRecust);
            this.pnlMain.Controls.Add(this.btnBrowseTariff);
            this.pnlMain.Controls.Add(this.btnBrowseFwImage);
            this.pnlMain.Controls.Add(this.txtTariff);
            this.pnlMain.Controls.Add(this.lblTariff);
            this.pnlMain.Controls.Add(this.txtFwImage);
            this.pnlMain.Controls.Add(this.lblFwImage);
            resources.ApplyResources(this.pnlMain, "pnlMain");
            this.pnlMain.Name = "pnlMain";
            // 
            // txtIPAddress
            // 
            resources.ApplyResources(this.txtIPAddress, "txtIPAddress");
            this.txtIPAddress.Name = "txtIPAddress";
            this.txtIPAddress.TextChanged += new System.EventHandler(this.txtIPAddress_TextChanged);
            this.txtIPAddress.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtIPAddress_KeyPress);
            this.txtIPAddress.Validating += new System.ComponentModel.CancelEventHandler(this.txtIPAddress_Validating);
            // 
            // lblIPAddress
            // 
            resources.ApplyResources(this.lblIPAddress, "lblIPAddress");
            this.lblIPAddress.Name = "lblIPAddress";
            // 
            // btnRecust
            // 
            resources.ApplyResources(this.btnRecust, "btnRecust");
            this.btnRecust.Name = "btnRecust";
            this.btnRecust.UseVisualStyleBackColor = true;
            this.btnRecust.Click += new System.EventHandler(this.btnRecust_Click);
            // 
            // btnBrowseTariff
            // 
            resources.ApplyResources(this.btnBrowseTariff, "btnBrowseTariff");
            this.btnBrowseTariff.Name = "btnBrowseTariff";
            this.btnBrowseTariff.UseVisualStyleBackColor = true;
            this.btnBrowseTariff.Click += new System.EventHandler(this.btnBrowseTariff_Click);
            // 
            // btnBrowseFwImage
            // 
            resources.ApplyResources(this.btnBrowseFwImage, "btnBrowseFwImage");
            this.btnBrowseFwImage.Name = "btnBrowseFwImage";
            this.btnBrowseFwImage.UseVisualStyleBackColor = true;
            this.btnBrowseFwImage.Click += new System.EventHandler(this.btnBrowseFwImage_Click);
            // 
            // txtTariff
            // 
            resources.ApplyResources(this.txtTariff, "txtTariff");
            this.txtTariff.Name = "txtTariff";
            // 
            // lblTariff
            // 
            resources.ApplyResources(this.lblTariff, "lblTariff");
            this.lblTariff.Name = "lblTariff";
            // 
            // txtFwImage
            // 
            resources.ApplyResources(this.txtFwImage, "txtFwImage");
            this.txtFwImage.Name = "txtFwImage";
            this.txtFwImage.TextChanged += new System.EventHandler(this.txtFwImage_TextChanged);
            // 
            // lblFwImage
            // 
            resources.ApplyResources(this.lblFwImage, "lblFwImage");
            this.lblFwImage.Name = "lblFwImage";
            this.lblFwImage.Click += new System.EventHandler(this.lblFwImage_Click);
            // 
            // toolTipFMeterRecust
            // 
            this.toolTipFMeterRecust.IsBalloon = true;
            // 
            // MeterRecustomizationFrame
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "MeterRecustomizationFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = ((System.Drawing.Image)(resources.GetObject("$this.PlugInImage")));
            this.Load += new System.EventHandler(this.FirmwareRecustomizationFrame_Load);
            this.VisibleChanged += new System.EventHandler(this.FirmwareRecustomizationFrame_VisibleChanged);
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

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel pnlMessage;
        private System.Windows.Forms.Button btnHelp;
        private Evnevio.Components.Common.FadingLabel FdgLblErrorMsg;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.TextBox txtTariff;
        private System.Windows.Forms.Label lblTariff;
        private System.Windows.Forms.TextBox txtFwImage;
        private System.Windows.Forms.Label lblFwImage;
        private System.Windows.Forms.Button btnBrowseTariff;
        private System.Windows.Forms.Button btnBrowseFwImage;
        private System.Windows.Forms.Button btnRecust;
        private System.Windows.Forms.TextBox txtIPAddress;
        private System.Windows.Forms.Label lblIPAddress;
        private System.Windows.Forms.ToolTip toolTipFMeterRecust;
    }
}
