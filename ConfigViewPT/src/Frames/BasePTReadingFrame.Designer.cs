namespace ConfigViewPT.Frames
{
    partial class BasePTReadingFrame
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            this.noConnectionPnl.SuspendLayout();
            this.SuspendLayout();
            // 
            // noConnectionPnl
            // 
            this.noConnectionPnl.Size = new System.Drawing.Size(942, 86);
            // 
            // contentPanel
            // 
            this.contentPanel.Size = new System.Drawing.Size(942, 762);
            // 
            // BasePTReadingFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "BasePTReadingFrame";
            this.Size = new System.Drawing.Size(942, 786);
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
