using System;
using ValneVik.Components;
using Evnevio.Components.Common;

namespace ValneVik.Frames.Reading
{
	partial class OutputValuesReadingFrame
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private ListViewNF digitalOutputLvw;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.Timer upDatetimer;
		private ListViewNF analogueOutputLvw;
		private System.Windows.Forms.ColumnHeader columnHeader6;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ColumnHeader columnHeader7;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Button saveSnapshotBtn;
		private System.Windows.Forms.CheckBox saveContinuouslyCbx;
		private System.Windows.Forms.ToolTip outputValuesTtp;
        private stringList measurandLabelSL;
        private stringList digitalFunctionLabelSL;

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OutputValuesReadingFrame));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.analogueOutputLvw = new Evnevio.Components.Common.ListViewNF();
            this.columnHeader6 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader3 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader4 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader7 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.panel2 = new System.Windows.Forms.Panel();
            this.saveSnapshotBtn = new System.Windows.Forms.Button();
            this.saveContinuouslyCbx = new System.Windows.Forms.CheckBox();
            this.digitalOutputLvw = new Evnevio.Components.Common.ListViewNF();
            this.columnHeader1 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader2 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.panel1 = new System.Windows.Forms.Panel();
            this.upDatetimer = new System.Windows.Forms.Timer(this.components);
            this.outputValuesTtp = new System.Windows.Forms.ToolTip(this.components);
            this.measurandLabelSL = new ValneVik.Components.stringList(this.components);
            this.digitalFunctionLabelSL = new ValneVik.Components.stringList(this.components);
            this.noConnectionPnl.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // noConnectionPnl
            // 
            resources.ApplyResources(this.noConnectionPnl, "noConnectionPnl");
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.analogueOutputLvw);
            this.splitContainer1.Panel1.Controls.Add(this.panel2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.digitalOutputLvw);
            // 
            // analogueOutputLvw
            // 
            this.analogueOutputLvw.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader6,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader7});
            resources.ApplyResources(this.analogueOutputLvw, "analogueOutputLvw");
            this.analogueOutputLvw.GridLines = true;
            this.analogueOutputLvw.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("analogueOutputLvw.Items"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("analogueOutputLvw.Items1"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("analogueOutputLvw.Items2"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("analogueOutputLvw.Items3")))});
            this.analogueOutputLvw.Name = "analogueOutputLvw";
            this.analogueOutputLvw.TabStop = false;
            this.analogueOutputLvw.UseCompatibleStateImageBehavior = false;
            this.analogueOutputLvw.View = System.Windows.Forms.View.Details;
            this.analogueOutputLvw.Resize += new System.EventHandler(this.analogueOutputLvw_Invalidate);
            this.analogueOutputLvw.VisibleChanged += new System.EventHandler(this.analogueOutputLvw_Invalidate);
            // 
            // columnHeader6
            // 
            resources.ApplyResources(this.columnHeader6, "columnHeader6");
            // 
            // columnHeader3
            // 
            resources.ApplyResources(this.columnHeader3, "columnHeader3");
            // 
            // columnHeader4
            // 
            resources.ApplyResources(this.columnHeader4, "columnHeader4");
            // 
            // columnHeader7
            // 
            resources.ApplyResources(this.columnHeader7, "columnHeader7");
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.saveSnapshotBtn);
            this.panel2.Controls.Add(this.saveContinuouslyCbx);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // saveSnapshotBtn
            // 
            resources.ApplyResources(this.saveSnapshotBtn, "saveSnapshotBtn");
            this.saveSnapshotBtn.Name = "saveSnapshotBtn";
            this.outputValuesTtp.SetToolTip(this.saveSnapshotBtn, resources.GetString("saveSnapshotBtn.ToolTip"));
            this.saveSnapshotBtn.UseVisualStyleBackColor = true;
            this.saveSnapshotBtn.Click += new System.EventHandler(this.saveSnapshotBtn_Click);
            // 
            // saveContinuouslyCbx
            // 
            resources.ApplyResources(this.saveContinuouslyCbx, "saveContinuouslyCbx");
            this.saveContinuouslyCbx.Name = "saveContinuouslyCbx";
            this.outputValuesTtp.SetToolTip(this.saveContinuouslyCbx, resources.GetString("saveContinuouslyCbx.ToolTip"));
            this.saveContinuouslyCbx.UseVisualStyleBackColor = true;
            this.saveContinuouslyCbx.CheckedChanged += new System.EventHandler(this.saveContinuouslyCbx_CheckedChanged);
            // 
            // digitalOutputLvw
            // 
            this.digitalOutputLvw.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            resources.ApplyResources(this.digitalOutputLvw, "digitalOutputLvw");
            this.digitalOutputLvw.GridLines = true;
            this.digitalOutputLvw.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("digitalOutputLvw.Items"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("digitalOutputLvw.Items1")))});
            this.digitalOutputLvw.Name = "digitalOutputLvw";
            this.digitalOutputLvw.TabStop = false;
            this.digitalOutputLvw.UseCompatibleStateImageBehavior = false;
            this.digitalOutputLvw.View = System.Windows.Forms.View.Details;
            this.digitalOutputLvw.Resize += new System.EventHandler(this.digitalOutputLvw_Invalidate);
            this.digitalOutputLvw.VisibleChanged += new System.EventHandler(this.digitalOutputLvw_Invalidate);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.splitContainer1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // upDatetimer
            // 
            this.upDatetimer.Interval = 1000;
            this.upDatetimer.Tick += new System.EventHandler(this.upDatetimer_Tick);
            // 
            // measurandLabelSL
            // 
            resources.ApplyResources(this.measurandLabelSL, "measurandLabelSL");
            // 
            // digitalFunctionLabelSL
            // 
            resources.ApplyResources(this.digitalFunctionLabelSL, "digitalFunctionLabelSL");
            // 
            // OutputValuesReadingFrame
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "OutputValuesReadingFrame";
            this.NoConnectionPanelVisible = false;
            this.VisibleChanged += new System.EventHandler(this.OutputValuesReadingFrame_VisibleChanged);
            this.Controls.SetChildIndex(this.noConnectionPnl, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
	}
}
