namespace ConfigViewSPM.Frames.Actions
{
    partial class ActionsFrame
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ActionsFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Actions";
            this.Name = "ActionsFrame";
            this.PlugInImage = global::ConfigViewSPM.Properties.Resources.Actions;
            this.ResumeLayout(false);
        }

        #endregion
    }
}
