namespace ValneVik.Frames.Config
{
    partial class GeneralConfigFrame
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GeneralConfigFrame));
            this.generalFrameTtp = new System.Windows.Forms.ToolTip(this.components);
            this.serialNumberEdt = new System.Windows.Forms.TextBox();
            this.descriptionEdt = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.serialNumberGB = new System.Windows.Forms.GroupBox();
            this.serialNumberLbl = new System.Windows.Forms.Label();
            this.descriptionGB = new System.Windows.Forms.GroupBox();
            this.descriptionLbl = new System.Windows.Forms.Label();
            this.bottomPanel.SuspendLayout();
            this.noConnectionPnl.SuspendLayout();
            this.panel1.SuspendLayout();
            this.serialNumberGB.SuspendLayout();
            this.descriptionGB.SuspendLayout();
            this.SuspendLayout();
            // 
            // applyBtn
            // 
            this.applyBtn.AccessibleDescription = null;
            this.applyBtn.AccessibleName = null;
            resources.ApplyResources(this.applyBtn, "applyBtn");
            this.applyBtn.BackgroundImage = null;
            this.applyBtn.Font = null;
            this.generalFrameTtp.SetToolTip(this.applyBtn, resources.GetString("applyBtn.ToolTip"));
            // 
            // bottomPanel
            // 
            this.bottomPanel.AccessibleDescription = null;
            this.bottomPanel.AccessibleName = null;
            resources.ApplyResources(this.bottomPanel, "bottomPanel");
            this.bottomPanel.BackgroundImage = null;
            this.bottomPanel.Font = null;
            this.generalFrameTtp.SetToolTip(this.bottomPanel, resources.GetString("bottomPanel.ToolTip"));
            // 
            // readBtn
            // 
            this.readBtn.AccessibleDescription = null;
            this.readBtn.AccessibleName = null;
            resources.ApplyResources(this.readBtn, "readBtn");
            this.readBtn.BackgroundImage = null;
            this.readBtn.Font = null;
            this.generalFrameTtp.SetToolTip(this.readBtn, resources.GetString("readBtn.ToolTip"));
            // 
            // blackInfoLbl
            // 
            this.blackInfoLbl.AccessibleDescription = null;
            this.blackInfoLbl.AccessibleName = null;
            resources.ApplyResources(this.blackInfoLbl, "blackInfoLbl");
            this.blackInfoLbl.Font = null;
            this.generalFrameTtp.SetToolTip(this.blackInfoLbl, resources.GetString("blackInfoLbl.ToolTip"));
            // 
            // noConnectionPnl
            // 
            this.noConnectionPnl.AccessibleDescription = null;
            this.noConnectionPnl.AccessibleName = null;
            resources.ApplyResources(this.noConnectionPnl, "noConnectionPnl");
            this.noConnectionPnl.BackgroundImage = null;
            this.noConnectionPnl.Font = null;
            this.generalFrameTtp.SetToolTip(this.noConnectionPnl, resources.GetString("noConnectionPnl.ToolTip"));
            // 
            // redInfoLbl
            // 
            this.redInfoLbl.AccessibleDescription = null;
            this.redInfoLbl.AccessibleName = null;
            resources.ApplyResources(this.redInfoLbl, "redInfoLbl");
            this.generalFrameTtp.SetToolTip(this.redInfoLbl, resources.GetString("redInfoLbl.ToolTip"));
            // 
            // contentPanel
            // 
            this.contentPanel.AccessibleDescription = null;
            this.contentPanel.AccessibleName = null;
            resources.ApplyResources(this.contentPanel, "contentPanel");
            this.contentPanel.BackgroundImage = null;
            this.contentPanel.Font = null;
            this.generalFrameTtp.SetToolTip(this.contentPanel, resources.GetString("contentPanel.ToolTip"));
            // 
            // serialNumberEdt
            // 
            this.serialNumberEdt.AccessibleDescription = null;
            this.serialNumberEdt.AccessibleName = null;
            resources.ApplyResources(this.serialNumberEdt, "serialNumberEdt");
            this.serialNumberEdt.BackgroundImage = null;
            this.serialNumberEdt.Font = null;
            this.serialNumberEdt.Name = "serialNumberEdt";
            this.generalFrameTtp.SetToolTip(this.serialNumberEdt, resources.GetString("serialNumberEdt.ToolTip"));
            this.serialNumberEdt.TextChanged += new System.EventHandler(this.CheckChanged);
            // 
            // descriptionEdt
            // 
            this.descriptionEdt.AccessibleDescription = null;
            this.descriptionEdt.AccessibleName = null;
            resources.ApplyResources(this.descriptionEdt, "descriptionEdt");
            this.descriptionEdt.BackgroundImage = null;
            this.descriptionEdt.Font = null;
            this.descriptionEdt.Name = "descriptionEdt";
            this.generalFrameTtp.SetToolTip(this.descriptionEdt, resources.GetString("descriptionEdt.ToolTip"));
            this.descriptionEdt.TextChanged += new System.EventHandler(this.CheckChanged);
            // 
            // panel1
            // 
            this.panel1.AccessibleDescription = null;
            this.panel1.AccessibleName = null;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackgroundImage = null;
            this.panel1.Controls.Add(this.serialNumberGB);
            this.panel1.Controls.Add(this.descriptionGB);
            this.panel1.Font = null;
            this.panel1.Name = "panel1";
            this.generalFrameTtp.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip"));
            // 
            // serialNumberGB
            // 
            this.serialNumberGB.AccessibleDescription = null;
            this.serialNumberGB.AccessibleName = null;
            resources.ApplyResources(this.serialNumberGB, "serialNumberGB");
            this.serialNumberGB.BackgroundImage = null;
            this.serialNumberGB.Controls.Add(this.serialNumberEdt);
            this.serialNumberGB.Controls.Add(this.serialNumberLbl);
            this.serialNumberGB.Font = null;
            this.serialNumberGB.Name = "serialNumberGB";
            this.serialNumberGB.TabStop = false;
            this.generalFrameTtp.SetToolTip(this.serialNumberGB, resources.GetString("serialNumberGB.ToolTip"));
            // 
            // serialNumberLbl
            // 
            this.serialNumberLbl.AccessibleDescription = null;
            this.serialNumberLbl.AccessibleName = null;
            resources.ApplyResources(this.serialNumberLbl, "serialNumberLbl");
            this.serialNumberLbl.Font = null;
            this.serialNumberLbl.Name = "serialNumberLbl";
            this.generalFrameTtp.SetToolTip(this.serialNumberLbl, resources.GetString("serialNumberLbl.ToolTip"));
            // 
            // descriptionGB
            // 
            this.descriptionGB.AccessibleDescription = null;
            this.descriptionGB.AccessibleName = null;
            resources.ApplyResources(this.descriptionGB, "descriptionGB");
            this.descriptionGB.BackgroundImage = null;
            this.descriptionGB.Controls.Add(this.descriptionEdt);
            this.descriptionGB.Controls.Add(this.descriptionLbl);
            this.descriptionGB.Font = null;
            this.descriptionGB.Name = "descriptionGB";
            this.descriptionGB.TabStop = false;
            this.generalFrameTtp.SetToolTip(this.descriptionGB, resources.GetString("descriptionGB.ToolTip"));
            // 
            // descriptionLbl
            // 
            this.descriptionLbl.AccessibleDescription = null;
            this.descriptionLbl.AccessibleName = null;
            resources.ApplyResources(this.descriptionLbl, "descriptionLbl");
            this.descriptionLbl.Font = null;
            this.descriptionLbl.Name = "descriptionLbl";
            this.generalFrameTtp.SetToolTip(this.descriptionLbl, resources.GetString("descriptionLbl.ToolTip"));
            // 
            // GeneralConfigFrame
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Controls.Add(this.panel1);
            this.Font = null;
            this.Name = "GeneralConfigFrame";
            this.NoConnectionPanelVisible = false;
            this.generalFrameTtp.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.VisibleChanged += new System.EventHandler(this.GeneralConfigFrame_VisibleChanged);
            this.Controls.SetChildIndex(this.contentPanel, 0);
            this.Controls.SetChildIndex(this.noConnectionPnl, 0);
            this.Controls.SetChildIndex(this.bottomPanel, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.serialNumberGB.ResumeLayout(false);
            this.serialNumberGB.PerformLayout();
            this.descriptionGB.ResumeLayout(false);
            this.descriptionGB.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolTip generalFrameTtp;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox serialNumberGB;
        private System.Windows.Forms.TextBox serialNumberEdt;
        private System.Windows.Forms.Label serialNumberLbl;
        private System.Windows.Forms.GroupBox descriptionGB;
        private System.Windows.Forms.TextBox descriptionEdt;
        private System.Windows.Forms.Label descriptionLbl;
    }
}
