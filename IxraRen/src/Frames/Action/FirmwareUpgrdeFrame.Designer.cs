namespace IxraRen.Frames.Action
{
    partial class FirmwareUpgrdeFrame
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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FirmwareUpgrdeFrame));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlMessage = new System.Windows.Forms.Panel();
            this.btnHelp = new System.Windows.Forms.Button();
            this.FdgLblErrorMsg = new Evnevio.Components.Common.FadingLabel(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.grpSelectFile = new System.Windows.Forms.GroupBox();
            this.btnUploadFirmwareFile = new System.Windows.Forms.Button();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.txtPackageName = new System.Windows.Forms.TextBox();
            this.lblFileToUpload = new System.Windows.Forms.Label();
            this.grpFTPInfo = new System.Windows.Forms.GroupBox();
            this.txtIPAddress = new System.Windows.Forms.TextBox();
            this.lblIPAddress = new System.Windows.Forms.Label();
            this.fileDialog = new System.Windows.Forms.OpenFileDialog();
            this.toolTipFirmwareAction = new System.Windows.Forms.ToolTip(this.components);
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.pnlMessage.SuspendLayout();
            this.panel1.SuspendLayout();
            this.grpSelectFile.SuspendLayout();
            this.grpFTPInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // noConnectionPnl
            // 
            resources.ApplyResources(this.noConnectionPnl, "noConnectionPnl");
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.panel1);
            this.contentPanel.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.contentPanel, "contentPanel");
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.pnlMessage, 0, 0);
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
            this.toolTipFirmwareAction.SetToolTip(this.btnHelp, resources.GetString("btnHelp.ToolTip"));
            this.btnHelp.UseVisualStyleBackColor = false;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // FdgLblErrorMsg
            // 
            resources.ApplyResources(this.FdgLblErrorMsg, "FdgLblErrorMsg");
            this.FdgLblErrorMsg.BackColor = System.Drawing.SystemColors.Control;
            this.FdgLblErrorMsg.ChangeRate = 2;
            this.FdgLblErrorMsg.FadingEnabled = false;
            this.FdgLblErrorMsg.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.FdgLblErrorMsg.HeightAutoResize = true;
            this.FdgLblErrorMsg.Interval = 16;
            this.FdgLblErrorMsg.Name = "FdgLblErrorMsg";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.grpSelectFile);
            this.panel1.Controls.Add(this.grpFTPInfo);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // grpSelectFile
            // 
            this.grpSelectFile.Controls.Add(this.btnUploadFirmwareFile);
            this.grpSelectFile.Controls.Add(this.btnBrowse);
            this.grpSelectFile.Controls.Add(this.txtPackageName);
            this.grpSelectFile.Controls.Add(this.lblFileToUpload);
            resources.ApplyResources(this.grpSelectFile, "grpSelectFile");
            this.grpSelectFile.Name = "grpSelectFile";
            this.grpSelectFile.TabStop = false;
            // 
            // btnUploadFirmwareFile
            // 
            resources.ApplyResources(this.btnUploadFirmwareFile, "btnUploadFirmwareFile");
            this.btnUploadFirmwareFile.Name = "btnUploadFirmwareFile";
            this.btnUploadFirmwareFile.UseVisualStyleBackColor = true;
            this.btnUploadFirmwareFile.Click += new System.EventHandler(this.btnUploadFirmwareFile_Click);
            // 
            // btnBrowse
            // 
            resources.ApplyResources(this.btnBrowse, "btnBrowse");
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // txtPackageName
            // 
            resources.ApplyResources(this.txtPackageName, "txtPackageName");
            this.txtPackageName.Name = "txtPackageName";
            // 
            // lblFileToUpload
            // 
            resources.ApplyResources(this.lblFileToUpload, "lblFileToUpload");
            this.lblFileToUpload.Name = "lblFileToUpload";
            // 
            // grpFTPInfo
            // 
            this.grpFTPInfo.Controls.Add(this.txtIPAddress);
            this.grpFTPInfo.Controls.Add(this.lblIPAddress);
            resources.ApplyResources(this.grpFTPInfo, "grpFTPInfo");
            this.grpFTPInfo.Name = "grpFTPInfo";
            this.grpFTPInfo.TabStop = false;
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
            // fileDialog
            // 
            this.fileDialog.FileName = "openFileDialog1";
            // 
            // toolTipFirmwareAction
            // 
            this.toolTipFirmwareAction.IsBalloon = true;
            // 
            // FirmwareUpgrdeFrame
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "FirmwareUpgrdeFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = global::IxraRen.Properties.Resources.Actions_Child;
            this.Load += new System.EventHandler(this.FirmwareUpgrdeFrame_Load);
            this.VisibleChanged += new System.EventHandler(this.FirmwareUpgrdeFrame_VisibleChanged);
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.pnlMessage.ResumeLayout(false);
            this.pnlMessage.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.grpSelectFile.ResumeLayout(false);
            this.grpSelectFile.PerformLayout();
            this.grpFTPInfo.ResumeLayout(false);
            this.grpFTPInfo.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        #region Private Members
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel pnlMessage;
        private Evnevio.Components.Common.FadingLabel FdgLblErrorMsg;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox grpFTPInfo;
        private System.Windows.Forms.Label lblIPAddress;
        private System.Windows.Forms.GroupBox grpSelectFile;
        private System.Windows.Forms.Label lblFileToUpload;
        private System.Windows.Forms.TextBox txtPackageName;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.Button btnUploadFirmwareFile;
        private System.Windows.Forms.OpenFileDialog fileDialog;
        private System.Windows.Forms.TextBox txtIPAddress;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.ToolTip toolTipFirmwareAction;
        #endregion
    }
}
