namespace IxraRen.Frames.Config
{
    partial class DataCommunicationFrame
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataCommunicationFrame));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlDataComm = new System.Windows.Forms.Panel();
            this.grpBxFlags = new System.Windows.Forms.GroupBox();
            this.lvFlags = new System.Windows.Forms.ListView();
            this.colFlag = new System.Windows.Forms.ColumnHeader();
            this.colFlagName = new System.Windows.Forms.ColumnHeader();
            this.grpBxLockout = new System.Windows.Forms.GroupBox();
            this.lblLockoutTime = new System.Windows.Forms.Label();
            this.cmbxLockoutTime = new System.Windows.Forms.ComboBox();
            this.lblNote = new System.Windows.Forms.Label();
            this.pnlStatusMsg = new System.Windows.Forms.Panel();
            this.FdgLblErrorMsg = new Evnevio.Components.Common.FadingLabel(this.components);
            this.btnHelp = new System.Windows.Forms.Button();
            this.toolTipDataComm = new System.Windows.Forms.ToolTip(this.components);
            this.bottomPanel.SuspendLayout();
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.pnlDataComm.SuspendLayout();
            this.grpBxFlags.SuspendLayout();
            this.grpBxLockout.SuspendLayout();
            this.pnlStatusMsg.SuspendLayout();
            this.SuspendLayout();
            // 
            // applyBtn
            // 
            this.applyBtn.Click += new System.EventHandler(this.applyBtn_Click_1);
            // 
            // readBtn
            // 
            this.readBtn.Click += new System.EventHandler(this.readBtn_Click_1);
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.tableLayoutPanel1);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.pnlDataComm, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // pnlDataComm
            // 
            this.pnlDataComm.Controls.Add(this.pnlStatusMsg);
            this.pnlDataComm.Controls.Add(this.lblNote);
            this.pnlDataComm.Controls.Add(this.grpBxLockout);
            this.pnlDataComm.Controls.Add(this.grpBxFlags);
            resources.ApplyResources(this.pnlDataComm, "pnlDataComm");
            this.pnlDataComm.Name = "pnlDataComm";
            // 
            // grpBxFlags
            // 
            this.grpBxFlags.Controls.Add(this.lvFlags);
            resources.ApplyResources(this.grpBxFlags, "grpBxFlags");
            this.grpBxFlags.Name = "grpBxFlags";
            this.grpBxFlags.TabStop = false;
            // 
            // lvFlags
            // 
            this.lvFlags.CheckBoxes = true;
            this.lvFlags.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colFlag,
            this.colFlagName});
            resources.ApplyResources(this.lvFlags, "lvFlags");
            this.lvFlags.FullRowSelect = true;
            this.lvFlags.GridLines = true;
            this.lvFlags.Name = "lvFlags";
            this.lvFlags.UseCompatibleStateImageBehavior = false;
            this.lvFlags.View = System.Windows.Forms.View.Details;
            this.lvFlags.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lvFlags_ItemCheck);
            // 
            // colFlag
            // 
            resources.ApplyResources(this.colFlag, "colFlag");
            // 
            // colFlagName
            // 
            resources.ApplyResources(this.colFlagName, "colFlagName");
            // 
            // grpBxLockout
            // 
            this.grpBxLockout.Controls.Add(this.cmbxLockoutTime);
            this.grpBxLockout.Controls.Add(this.lblLockoutTime);
            resources.ApplyResources(this.grpBxLockout, "grpBxLockout");
            this.grpBxLockout.Name = "grpBxLockout";
            this.grpBxLockout.TabStop = false;
            // 
            // lblLockoutTime
            // 
            resources.ApplyResources(this.lblLockoutTime, "lblLockoutTime");
            this.lblLockoutTime.Name = "lblLockoutTime";
            // 
            // cmbxLockoutTime
            // 
            this.cmbxLockoutTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbxLockoutTime, "cmbxLockoutTime");
            this.cmbxLockoutTime.FormattingEnabled = true;
            this.cmbxLockoutTime.Name = "cmbxLockoutTime";
            this.cmbxLockoutTime.SelectionChangeCommitted += new System.EventHandler(this.cmbxLockoutTime_SelectionChangeCommitted);
            // 
            // lblNote
            // 
            resources.ApplyResources(this.lblNote, "lblNote");
            this.lblNote.Name = "lblNote";
            // 
            // pnlStatusMsg
            // 
            this.pnlStatusMsg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlStatusMsg.Controls.Add(this.btnHelp);
            this.pnlStatusMsg.Controls.Add(this.FdgLblErrorMsg);
            resources.ApplyResources(this.pnlStatusMsg, "pnlStatusMsg");
            this.pnlStatusMsg.Name = "pnlStatusMsg";
            // 
            // FdgLblErrorMsg
            // 
            resources.ApplyResources(this.FdgLblErrorMsg, "FdgLblErrorMsg");
            this.FdgLblErrorMsg.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.FdgLblErrorMsg.ChangeRate = 5;
            this.FdgLblErrorMsg.FadingEnabled = false;
            this.FdgLblErrorMsg.HeightAutoResize = false;
            this.FdgLblErrorMsg.Interval = 16;
            this.FdgLblErrorMsg.Name = "FdgLblErrorMsg";
            // 
            // btnHelp
            // 
            this.btnHelp.BackColor = System.Drawing.Color.Transparent;
            this.btnHelp.CausesValidation = false;
            this.btnHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.FlatAppearance.BorderSize = 0;
            this.btnHelp.Image = global::IxraRen.Properties.Resources.Apps_help_icon;
            this.btnHelp.Name = "btnHelp";
            this.toolTipDataComm.SetToolTip(this.btnHelp, resources.GetString("btnHelp.ToolTip"));
            this.btnHelp.UseVisualStyleBackColor = false;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // toolTipDataComm
            // 
            this.toolTipDataComm.IsBalloon = true;
            // 
            // DataCommunicationFrame
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            resources.ApplyResources(this, "$this");
            this.Name = "DataCommunicationFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = ((System.Drawing.Image)(resources.GetObject("$this.PlugInImage")));
            this.Load += new System.EventHandler(this.DataCommunicationFrame_Load);
            this.VisibleChanged += new System.EventHandler(this.DataCommunicationFrame_VisibleChanged);
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.pnlDataComm.ResumeLayout(false);
            this.pnlDataComm.PerformLayout();
            this.grpBxFlags.ResumeLayout(false);
            this.grpBxLockout.ResumeLayout(false);
            this.grpBxLockout.PerformLayout();
            this.pnlStatusMsg.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel pnlDataComm;
        private System.Windows.Forms.GroupBox grpBxFlags;
        private System.Windows.Forms.ListView lvFlags;
        private System.Windows.Forms.ColumnHeader colFlag;
        private System.Windows.Forms.ColumnHeader colFlagName;
        private System.Windows.Forms.GroupBox grpBxLockout;
        private System.Windows.Forms.Label lblLockoutTime;
        private System.Windows.Forms.ComboBox cmbxLockoutTime;
        private System.Windows.Forms.Label lblNote;
        private System.Windows.Forms.Panel pnlStatusMsg;
        private Evnevio.Components.Common.FadingLabel FdgLblErrorMsg;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.ToolTip toolTipDataComm;
    }
}
