namespace ValneVik.Frames.Config
{
    partial class DigitalOutputConfigFrame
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DigitalOutputConfigFrame));
            this.outputsPnl = new System.Windows.Forms.Panel();
            this.digitalOutputConfigControl2 = new ValneVik.Frames.Config.DigitalOutputConfigControl();
            this.digitalOutputConfigControl1 = new ValneVik.Frames.Config.DigitalOutputConfigControl();
            this.bottomPanel.SuspendLayout();
            this.noConnectionPnl.SuspendLayout();
            this.outputsPnl.SuspendLayout();
            this.SuspendLayout();
            // 
            // applyBtn
            // 
            resources.ApplyResources(this.applyBtn, "applyBtn");
            // 
            // bottomPanel
            // 
            resources.ApplyResources(this.bottomPanel, "bottomPanel");
            // 
            // readBtn
            // 
            resources.ApplyResources(this.readBtn, "readBtn");
            // 
            // noConnectionPnl
            // 
            resources.ApplyResources(this.noConnectionPnl, "noConnectionPnl");
            // 
            // outputsPnl
            // 
            resources.ApplyResources(this.outputsPnl, "outputsPnl");
            this.outputsPnl.Controls.Add(this.digitalOutputConfigControl2);
            this.outputsPnl.Controls.Add(this.digitalOutputConfigControl1);
            this.outputsPnl.Name = "outputsPnl";
            // 
            // digitalOutputConfigControl2
            // 
            resources.ApplyResources(this.digitalOutputConfigControl2, "digitalOutputConfigControl2");
            this.digitalOutputConfigControl2.MinimumSize = new System.Drawing.Size(550, 106);
            this.digitalOutputConfigControl2.Name = "digitalOutputConfigControl2";
            this.digitalOutputConfigControl2.ChangeControlEvent += new ValneVik.Frames.Config.DigitalOutputConfigControl.ChangeControlEventHandler(this.CheckChanged);
            // 
            // digitalOutputConfigControl1
            // 
            resources.ApplyResources(this.digitalOutputConfigControl1, "digitalOutputConfigControl1");
            this.digitalOutputConfigControl1.MinimumSize = new System.Drawing.Size(550, 106);
            this.digitalOutputConfigControl1.Name = "digitalOutputConfigControl1";
            this.digitalOutputConfigControl1.ChangeControlEvent += new ValneVik.Frames.Config.DigitalOutputConfigControl.ChangeControlEventHandler(this.CheckChanged);
            // 
            // DigitalOutputConfigFrame
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.outputsPnl);
            this.Name = "DigitalOutputConfigFrame";
            this.NoConnectionPanelVisible = false;
            this.VisibleChanged += new System.EventHandler(this.DigitalOutputConfigFrame_VisibleChanged);
            this.Controls.SetChildIndex(this.noConnectionPnl, 0);
            this.Controls.SetChildIndex(this.bottomPanel, 0);
            this.Controls.SetChildIndex(this.outputsPnl, 0);
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.outputsPnl.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel outputsPnl;
        private ValneVik.Frames.Config.DigitalOutputConfigControl digitalOutputConfigControl2;
        private ValneVik.Frames.Config.DigitalOutputConfigControl digitalOutputConfigControl1;
    }
}
