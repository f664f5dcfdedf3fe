namespace ValneVik.Frames
{
    partial class TransducerInformationFrame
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TransducerInformationFrame));
            this.generalGpb = new System.Windows.Forms.GroupBox();
            this.transducerInfoLvw = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.noConnectionPnl.SuspendLayout();
            this.generalGpb.SuspendLayout();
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
            // generalGpb
            // 
            this.generalGpb.Controls.Add(this.transducerInfoLvw);
            resources.ApplyResources(this.generalGpb, "generalGpb");
            this.generalGpb.Name = "generalGpb";
            this.generalGpb.TabStop = false;
            // 
            // transducerInfoLvw
            // 
            this.transducerInfoLvw.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            resources.ApplyResources(this.transducerInfoLvw, "transducerInfoLvw");
            this.transducerInfoLvw.GridLines = true;
            this.transducerInfoLvw.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("transducerInfoLvw.Items"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("transducerInfoLvw.Items1"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("transducerInfoLvw.Items2"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("transducerInfoLvw.Items3"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("transducerInfoLvw.Items4"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("transducerInfoLvw.Items5"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("transducerInfoLvw.Items6"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("transducerInfoLvw.Items7"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("transducerInfoLvw.Items8"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("transducerInfoLvw.Items9"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("transducerInfoLvw.Items10"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("transducerInfoLvw.Items11"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("transducerInfoLvw.Items12"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("transducerInfoLvw.Items13"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("transducerInfoLvw.Items14"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("transducerInfoLvw.Items15"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("transducerInfoLvw.Items16"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("transducerInfoLvw.Items17"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("transducerInfoLvw.Items18"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("transducerInfoLvw.Items19")))});
            this.transducerInfoLvw.Name = "transducerInfoLvw";
            this.transducerInfoLvw.TabStop = false;
            this.transducerInfoLvw.UseCompatibleStateImageBehavior = false;
            this.transducerInfoLvw.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // TransducerInformationFrame
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.generalGpb);
            this.MinimumSize = new System.Drawing.Size(576, 349);
            this.Name = "TransducerInformationFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInType = JalnoDor.CewePlugInType.MENUSTRIP_PLUGIN;
            this.Load += new System.EventHandler(this.TransducerInformationFrame_Load);
            this.VisibleChanged += new System.EventHandler(this.TransducerInformationFrame_VisibleChanged);
            this.Controls.SetChildIndex(this.noConnectionPnl, 0);
            this.Controls.SetChildIndex(this.generalGpb, 0);
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.generalGpb.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox generalGpb;
        private System.Windows.Forms.ListView transducerInfoLvw;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
    }
}
