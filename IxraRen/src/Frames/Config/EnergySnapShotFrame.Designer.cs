namespace IxraRen.Frames.Config
{
    partial class EnergySnapShotFrame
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EnergySnapShotFrame));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlMidnightsnap = new System.Windows.Forms.Panel();
            this.lblInfo = new System.Windows.Forms.Label();
            this.GrpBxSnapTime = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblSnapTime = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.CmbxSnapShotTime = new System.Windows.Forms.ComboBox();
            this.GrpBxMdNgtSnp = new System.Windows.Forms.GroupBox();
            this.lvEnergySnap = new System.Windows.Forms.ListView();
            this.colSnapSelect = new System.Windows.Forms.ColumnHeader();
            this.colSnapEname = new System.Windows.Forms.ColumnHeader();
            this.pnlStatusMsg = new System.Windows.Forms.Panel();
            this.btnHelp = new System.Windows.Forms.Button();
            this.FdglblErrorMsg = new Evnevio.Components.Common.FadingLabel(this.components);
            this.toolTipEnergySnapshot = new System.Windows.Forms.ToolTip(this.components);
            this.imgList = new System.Windows.Forms.ImageList(this.components);
            this.bottomPanel.SuspendLayout();
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.pnlMidnightsnap.SuspendLayout();
            this.GrpBxSnapTime.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.GrpBxMdNgtSnp.SuspendLayout();
            this.pnlStatusMsg.SuspendLayout();
            this.SuspendLayout();
            // 
            // applyBtn
            // 
            resources.ApplyResources(this.applyBtn, "applyBtn");
            this.applyBtn.Click += new System.EventHandler(this.applyBtn_Click_1);
            // 
            // bottomPanel
            // 
            resources.ApplyResources(this.bottomPanel, "bottomPanel");
            // 
            // readBtn
            // 
            resources.ApplyResources(this.readBtn, "readBtn");
            this.readBtn.Click += new System.EventHandler(this.readBtn_Click_1);
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.contentPanel, "contentPanel");
            this.contentPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.contentPanel_Paint);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.pnlMidnightsnap, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // pnlMidnightsnap
            // 
            this.pnlMidnightsnap.Controls.Add(this.lblInfo);
            this.pnlMidnightsnap.Controls.Add(this.GrpBxSnapTime);
            this.pnlMidnightsnap.Controls.Add(this.GrpBxMdNgtSnp);
            this.pnlMidnightsnap.Controls.Add(this.pnlStatusMsg);
            resources.ApplyResources(this.pnlMidnightsnap, "pnlMidnightsnap");
            this.pnlMidnightsnap.ForeColor = System.Drawing.Color.Black;
            this.pnlMidnightsnap.Name = "pnlMidnightsnap";
            // 
            // lblInfo
            // 
            resources.ApplyResources(this.lblInfo, "lblInfo");
            this.lblInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblInfo.ForeColor = System.Drawing.Color.Black;
            this.lblInfo.Name = "lblInfo";
            // 
            // GrpBxSnapTime
            // 
            this.GrpBxSnapTime.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.GrpBxSnapTime, "GrpBxSnapTime");
            this.GrpBxSnapTime.Name = "GrpBxSnapTime";
            this.GrpBxSnapTime.TabStop = false;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.panel2, 1, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblSnapTime);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // lblSnapTime
            // 
            resources.ApplyResources(this.lblSnapTime, "lblSnapTime");
            this.lblSnapTime.Name = "lblSnapTime";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.CmbxSnapShotTime);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // CmbxSnapShotTime
            // 
            this.CmbxSnapShotTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbxSnapShotTime.FormattingEnabled = true;
            resources.ApplyResources(this.CmbxSnapShotTime, "CmbxSnapShotTime");
            this.CmbxSnapShotTime.Name = "CmbxSnapShotTime";
            this.CmbxSnapShotTime.SelectionChangeCommitted += new System.EventHandler(this.CmbxSnapShotTime_SelectionChangeCommitted);
            // 
            // GrpBxMdNgtSnp
            // 
            this.GrpBxMdNgtSnp.Controls.Add(this.lvEnergySnap);
            resources.ApplyResources(this.GrpBxMdNgtSnp, "GrpBxMdNgtSnp");
            this.GrpBxMdNgtSnp.Name = "GrpBxMdNgtSnp";
            this.GrpBxMdNgtSnp.TabStop = false;
            // 
            // lvEnergySnap
            // 
            this.lvEnergySnap.CheckBoxes = true;
            this.lvEnergySnap.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colSnapSelect,
            this.colSnapEname});
            resources.ApplyResources(this.lvEnergySnap, "lvEnergySnap");
            this.lvEnergySnap.FullRowSelect = true;
            this.lvEnergySnap.GridLines = true;
            this.lvEnergySnap.Name = "lvEnergySnap";
            this.lvEnergySnap.UseCompatibleStateImageBehavior = false;
            this.lvEnergySnap.View = System.Windows.Forms.View.Details;
            this.lvEnergySnap.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvEnergySnap_ColumnClick);
            this.lvEnergySnap.ColumnWidthChanging += new System.Windows.Forms.ColumnWidthChangingEventHandler(this.lvEnergySnap_ColumnWidthChanging);
            this.lvEnergySnap.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lvEnergySnap_ItemCheck);
            this.lvEnergySnap.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lvEnergySnap_ItemChecked);
            // 
            // colSnapSelect
            // 
            resources.ApplyResources(this.colSnapSelect, "colSnapSelect");
            // 
            // colSnapEname
            // 
            resources.ApplyResources(this.colSnapEname, "colSnapEname");
            // 
            // pnlStatusMsg
            // 
            this.pnlStatusMsg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlStatusMsg.Controls.Add(this.btnHelp);
            this.pnlStatusMsg.Controls.Add(this.FdglblErrorMsg);
            resources.ApplyResources(this.pnlStatusMsg, "pnlStatusMsg");
            this.pnlStatusMsg.Name = "pnlStatusMsg";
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
            this.toolTipEnergySnapshot.SetToolTip(this.btnHelp, resources.GetString("btnHelp.ToolTip"));
            this.btnHelp.UseVisualStyleBackColor = false;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // FdglblErrorMsg
            // 
            resources.ApplyResources(this.FdglblErrorMsg, "FdglblErrorMsg");
            this.FdglblErrorMsg.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.FdglblErrorMsg.ChangeRate = 5;
            this.FdglblErrorMsg.FadingEnabled = false;
            this.FdglblErrorMsg.ForeColor = System.Drawing.Color.Green;
            this.FdglblErrorMsg.HeightAutoResize = false;
            this.FdglblErrorMsg.Interval = 16;
            this.FdglblErrorMsg.Name = "FdglblErrorMsg";
            // 
            // toolTipEnergySnapshot
            // 
            this.toolTipEnergySnapshot.IsBalloon = true;
            // 
            // imgList
            // 
            this.imgList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgList.ImageStream")));
            this.imgList.TransparentColor = System.Drawing.Color.Transparent;
            this.imgList.Images.SetKeyName(0, "checkedNot.png");
            this.imgList.Images.SetKeyName(1, "checked.png");
            // 
            // EnergySnapShotFrame
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "EnergySnapShotFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = ((System.Drawing.Image)(resources.GetObject("$this.PlugInImage")));
            this.Load += new System.EventHandler(this.EnergySnapShotFrame_Load);
            this.VisibleChanged += new System.EventHandler(this.EnergySnapShotFrame_VisibleChanged);
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.pnlMidnightsnap.ResumeLayout(false);
            this.pnlMidnightsnap.PerformLayout();
            this.GrpBxSnapTime.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.GrpBxMdNgtSnp.ResumeLayout(false);
            this.pnlStatusMsg.ResumeLayout(false);
            this.pnlStatusMsg.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel pnlMidnightsnap;
        private System.Windows.Forms.Panel pnlStatusMsg;
        private Evnevio.Components.Common.FadingLabel FdglblErrorMsg;
        private System.Windows.Forms.GroupBox GrpBxSnapTime;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblSnapTime;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ComboBox CmbxSnapShotTime;
        private System.Windows.Forms.GroupBox GrpBxMdNgtSnp;
        private System.Windows.Forms.ListView lvEnergySnap;
        private System.Windows.Forms.ColumnHeader colSnapSelect;
        private System.Windows.Forms.ColumnHeader colSnapEname;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.ToolTip toolTipEnergySnapshot;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.ImageList imgList;
    }
}
