namespace ConfigViewSPM.Frames.Reading
{
    partial class InstantValuesReadingFrame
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InstantValuesReadingFrame));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.InstantaneousValueslvwNF = new Evnevio.Components.Common.ListViewNF();
            this.columnHeader16 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader17 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader18 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader19 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader20 = new System.Windows.Forms.ColumnHeader();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.lblErrorMessage = new System.Windows.Forms.Label();
            this.signalsVdm = new Evnevio.Components.Graphic.VectorDiagram();
            this.vectorDiagramLvw = new Evnevio.Components.Common.ListViewNF();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.upDatetimer = new System.Windows.Forms.Timer(this.components);
            this.instantValuesTtp = new System.Windows.Forms.ToolTip(this.components);
            this.saveSnapshotBtn = new System.Windows.Forms.Button();
            this.saveContinuouslyCbx = new System.Windows.Forms.CheckBox();
            this.btnReadParameters = new System.Windows.Forms.Button();
            this.btnStopReading = new System.Windows.Forms.Button();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.topGbx = new System.Windows.Forms.GroupBox();
            this.saveSnapshotFLl = new Evnevio.Components.Common.FadingLabel(this.components);
            this.readingErrorFLl = new Evnevio.Components.Common.FadingLabel(this.components);
            this.saveSnapshotLabelTmr = new System.Windows.Forms.Timer(this.components);
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.topGbx.SuspendLayout();
            this.SuspendLayout();
            // 
            // blackInfoLbl
            // 
            resources.ApplyResources(this.blackInfoLbl, "blackInfoLbl");
            // 
            // noConnectionPnl
            // 
            resources.ApplyResources(this.noConnectionPnl, "noConnectionPnl");
            // 
            // redInfoLbl
            // 
            resources.ApplyResources(this.redInfoLbl, "redInfoLbl");
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.splitContainer1);
            this.contentPanel.Controls.Add(this.topGbx);
            resources.ApplyResources(this.contentPanel, "contentPanel");
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.InstantaneousValueslvwNF);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            // 
            // InstantaneousValueslvwNF
            // 
            this.InstantaneousValueslvwNF.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader16,
            this.columnHeader17,
            this.columnHeader18,
            this.columnHeader19,
            this.columnHeader20});
            resources.ApplyResources(this.InstantaneousValueslvwNF, "InstantaneousValueslvwNF");
            this.InstantaneousValueslvwNF.GridLines = true;
            this.InstantaneousValueslvwNF.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.InstantaneousValueslvwNF.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("InstantaneousValueslvwNF.Items"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("InstantaneousValueslvwNF.Items1"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("InstantaneousValueslvwNF.Items2"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("InstantaneousValueslvwNF.Items3"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("InstantaneousValueslvwNF.Items4"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("InstantaneousValueslvwNF.Items5"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("InstantaneousValueslvwNF.Items6"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("InstantaneousValueslvwNF.Items7"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("InstantaneousValueslvwNF.Items8"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("InstantaneousValueslvwNF.Items9"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("InstantaneousValueslvwNF.Items10"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("InstantaneousValueslvwNF.Items11"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("InstantaneousValueslvwNF.Items12"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("InstantaneousValueslvwNF.Items13"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("InstantaneousValueslvwNF.Items14"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("InstantaneousValueslvwNF.Items15"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("InstantaneousValueslvwNF.Items16"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("InstantaneousValueslvwNF.Items17"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("InstantaneousValueslvwNF.Items18"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("InstantaneousValueslvwNF.Items19"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("InstantaneousValueslvwNF.Items20"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("InstantaneousValueslvwNF.Items21"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("InstantaneousValueslvwNF.Items22")))});
            this.InstantaneousValueslvwNF.Name = "InstantaneousValueslvwNF";
            this.InstantaneousValueslvwNF.UseCompatibleStateImageBehavior = false;
            this.InstantaneousValueslvwNF.View = System.Windows.Forms.View.Details;
            this.InstantaneousValueslvwNF.Resize += new System.EventHandler(this.InstantaneousValueslvwNF_Invalidate);
            this.InstantaneousValueslvwNF.VisibleChanged += new System.EventHandler(this.InstantaneousValueslvwNF_Invalidate);
            // 
            // columnHeader16
            // 
            this.columnHeader16.Text = global::ConfigViewSPM.Properties.Resources.InvalidLicense;
            resources.ApplyResources(this.columnHeader16, "columnHeader16");
            // 
            // columnHeader17
            // 
            this.columnHeader17.Text = global::ConfigViewSPM.Properties.Resources.InvalidLicense;
            resources.ApplyResources(this.columnHeader17, "columnHeader17");
            // 
            // columnHeader18
            // 
            this.columnHeader18.Text = global::ConfigViewSPM.Properties.Resources.InvalidLicense;
            resources.ApplyResources(this.columnHeader18, "columnHeader18");
            // 
            // columnHeader19
            // 
            this.columnHeader19.Text = global::ConfigViewSPM.Properties.Resources.InvalidLicense;
            resources.ApplyResources(this.columnHeader19, "columnHeader19");
            // 
            // columnHeader20
            // 
            this.columnHeader20.Text = global::ConfigViewSPM.Properties.Resources.InvalidLicense;
            resources.ApplyResources(this.columnHeader20, "columnHeader20");
            // 
            // splitContainer2
            // 
            resources.ApplyResources(this.splitContainer2, "splitContainer2");
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.lblErrorMessage);
            this.splitContainer2.Panel1.Controls.Add(this.signalsVdm);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.vectorDiagramLvw);
            // 
            // lblErrorMessage
            // 
            resources.ApplyResources(this.lblErrorMessage, "lblErrorMessage");
            this.lblErrorMessage.BackColor = System.Drawing.Color.White;
            this.lblErrorMessage.ForeColor = System.Drawing.Color.Red;
            this.lblErrorMessage.Name = "lblErrorMessage";
            // 
            // signalsVdm
            // 
            this.signalsVdm.BackColor = System.Drawing.Color.White;
            this.signalsVdm.CurrentFilter = 0D;
            resources.ApplyResources(this.signalsVdm, "signalsVdm");
            this.signalsVdm.ErrorMessage = global::ConfigViewSPM.Properties.Resources.InvalidLicense;
            this.signalsVdm.MeasuringMode = Evnevio.Components.Graphic.MeasuringMode.evnevioAC_Elite165;
            this.signalsVdm.Name = "VectorDiagram";
            this.signalsVdm.Quadrant = default(Evnevio.Components.Graphic.Quadrant);
            this.signalsVdm.QuadrantColor = System.Drawing.Color.Gainsboro;
            this.signalsVdm.ShowQuadrantMarking = false;
            this.signalsVdm.VoltageFilter = 0D;
            // 
            // vectorDiagramLvw
            // 
            this.vectorDiagramLvw.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader6,
            this.columnHeader7,
            this.columnHeader8});
            resources.ApplyResources(this.vectorDiagramLvw, "vectorDiagramLvw");
            this.vectorDiagramLvw.GridLines = true;
            this.vectorDiagramLvw.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.vectorDiagramLvw.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("vectorDiagramLvw.Items"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("vectorDiagramLvw.Items1"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("vectorDiagramLvw.Items2"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("vectorDiagramLvw.Items3"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("vectorDiagramLvw.Items4"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("vectorDiagramLvw.Items5"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("vectorDiagramLvw.Items6"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("vectorDiagramLvw.Items7"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("vectorDiagramLvw.Items8"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("vectorDiagramLvw.Items9"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("vectorDiagramLvw.Items10"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("vectorDiagramLvw.Items11"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("vectorDiagramLvw.Items12")))});
            this.vectorDiagramLvw.Name = "vectorDiagramLvw";
            this.vectorDiagramLvw.UseCompatibleStateImageBehavior = false;
            this.vectorDiagramLvw.View = System.Windows.Forms.View.Details;
            this.vectorDiagramLvw.Resize += new System.EventHandler(this.vectorDiagramLvw_Invalidate);
            this.vectorDiagramLvw.VisibleChanged += new System.EventHandler(this.vectorDiagramLvw_Invalidate);
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = global::ConfigViewSPM.Properties.Resources.InvalidLicense;
            resources.ApplyResources(this.columnHeader6, "columnHeader6");
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = global::ConfigViewSPM.Properties.Resources.InvalidLicense;
            resources.ApplyResources(this.columnHeader7, "columnHeader7");
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = global::ConfigViewSPM.Properties.Resources.InvalidLicense;
            resources.ApplyResources(this.columnHeader8, "columnHeader8");
            // 
            // upDatetimer
            // 
            this.upDatetimer.Interval = 1000;
            this.upDatetimer.Tick += new System.EventHandler(this.upDatetimer_Tick);
            // 
            // saveSnapshotBtn
            // 
            resources.ApplyResources(this.saveSnapshotBtn, "saveSnapshotBtn");
            this.saveSnapshotBtn.Name = "saveSnapshotBtn";
            this.instantValuesTtp.SetToolTip(this.saveSnapshotBtn, resources.GetString("saveSnapshotBtn.ToolTip"));
            this.saveSnapshotBtn.UseVisualStyleBackColor = true;
            this.saveSnapshotBtn.Click += new System.EventHandler(this.saveSnapshotBtn_Click);
            // 
            // saveContinuouslyCbx
            // 
            resources.ApplyResources(this.saveContinuouslyCbx, "saveContinuouslyCbx");
            this.saveContinuouslyCbx.Name = "saveContinuouslyCbx";
            this.instantValuesTtp.SetToolTip(this.saveContinuouslyCbx, resources.GetString("saveContinuouslyCbx.ToolTip"));
            this.saveContinuouslyCbx.UseVisualStyleBackColor = true;
            this.saveContinuouslyCbx.CheckedChanged += new System.EventHandler(this.saveContinuouslyCbx_CheckedChanged);
            // 
            // btnReadParameters
            // 
            resources.ApplyResources(this.btnReadParameters, "btnReadParameters");
            this.btnReadParameters.Name = "btnReadParameters";
            this.instantValuesTtp.SetToolTip(this.btnReadParameters, resources.GetString("btnReadParameters.ToolTip"));
            this.btnReadParameters.UseVisualStyleBackColor = true;
            this.btnReadParameters.Click += new System.EventHandler(this.btnReadParameters_Click);
            // 
            // btnStopReading
            // 
            resources.ApplyResources(this.btnStopReading, "btnStopReading");
            this.btnStopReading.Name = "btnStopReading";
            this.instantValuesTtp.SetToolTip(this.btnStopReading, resources.GetString("btnStopReading.ToolTip"));
            this.btnStopReading.UseVisualStyleBackColor = true;
            this.btnStopReading.Click += new System.EventHandler(this.btnStopReading_Click);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // topGbx
            // 
            this.topGbx.Controls.Add(this.btnStopReading);
            this.topGbx.Controls.Add(this.btnReadParameters);
            this.topGbx.Controls.Add(this.saveSnapshotFLl);
            this.topGbx.Controls.Add(this.readingErrorFLl);
            this.topGbx.Controls.Add(this.saveSnapshotBtn);
            this.topGbx.Controls.Add(this.saveContinuouslyCbx);
            resources.ApplyResources(this.topGbx, "topGbx");
            this.topGbx.Name = "topGbx";
            this.topGbx.TabStop = false;
            // 
            // saveSnapshotFLl
            // 
            resources.ApplyResources(this.saveSnapshotFLl, "saveSnapshotFLl");
            this.saveSnapshotFLl.BackColor = System.Drawing.Color.Transparent;
            this.saveSnapshotFLl.ChangeRate = -2;
            this.saveSnapshotFLl.FadingEnabled = true;
            this.saveSnapshotFLl.HeightAutoResize = false;
            this.saveSnapshotFLl.Interval = 16;
            this.saveSnapshotFLl.MinimumSize = new System.Drawing.Size(204, 13);
            this.saveSnapshotFLl.Name = "saveSnapshotFLl";
            // 
            // readingErrorFLl
            // 
            this.readingErrorFLl.BackColor = System.Drawing.SystemColors.Control;
            this.readingErrorFLl.ChangeRate = 2;
            this.readingErrorFLl.FadingEnabled = false;
            resources.ApplyResources(this.readingErrorFLl, "readingErrorFLl");
            this.readingErrorFLl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.readingErrorFLl.HeightAutoResize = true;
            this.readingErrorFLl.Interval = 16;
            this.readingErrorFLl.MinimumSize = new System.Drawing.Size(274, 16);
            this.readingErrorFLl.Name = "readingErrorFLl";
            // 
            // saveSnapshotLabelTmr
            // 
            this.saveSnapshotLabelTmr.Interval = 10000;
            this.saveSnapshotLabelTmr.Tick += new System.EventHandler(this.saveSnapshotLabelTmr_Tick);
            // 
            // InstantValuesReadingFrame
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "InstantValuesReadingFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = global::ConfigViewSPM.Properties.Resources.Reading_Child;
            this.Load += new System.EventHandler(this.InstantValuesReadingFrame_Load);
            this.VisibleChanged += new System.EventHandler(this.InstantValuesReadingFrame_VisibleChanged);
            this.noConnectionPnl.ResumeLayout(false);
            this.contentPanel.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.topGbx.ResumeLayout(false);
            this.topGbx.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Timer upDatetimer;
        private System.Windows.Forms.ToolTip instantValuesTtp;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.GroupBox topGbx;
        private Evnevio.Components.Common.FadingLabel readingErrorFLl;
        private System.Windows.Forms.Button saveSnapshotBtn;
        private System.Windows.Forms.CheckBox saveContinuouslyCbx;
        private Evnevio.Components.Common.FadingLabel saveSnapshotFLl;
        private System.Windows.Forms.Timer saveSnapshotLabelTmr;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private Evnevio.Components.Common.ListViewNF vectorDiagramLvw;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        private Evnevio.Components.Graphic.VectorDiagram signalsVdm;
        private Evnevio.Components.Common.ListViewNF InstantaneousValueslvwNF;
        private System.Windows.Forms.ColumnHeader columnHeader16;
        private System.Windows.Forms.ColumnHeader columnHeader17;
        private System.Windows.Forms.ColumnHeader columnHeader18;
        private System.Windows.Forms.ColumnHeader columnHeader19;
        private System.Windows.Forms.ColumnHeader columnHeader20;
        private System.Windows.Forms.Button btnStopReading;
        private System.Windows.Forms.Button btnReadParameters;
        private System.Windows.Forms.Label lblErrorMessage;
    }
}
