namespace ValneVik.Frames.Config
{
    partial class DigitalOutputHardwareConfigControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DigitalOutputHardwareConfigControl));
            this.controlGB = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.outputHardwareCbo = new System.Windows.Forms.ComboBox();
            this.controlGB.SuspendLayout();
            this.SuspendLayout();
            // 
            // controlGB
            // 
            this.controlGB.Controls.Add(this.label1);
            this.controlGB.Controls.Add(this.outputHardwareCbo);
            resources.ApplyResources(this.controlGB, "controlGB");
            this.controlGB.Name = "controlGB";
            this.controlGB.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // outputHardwareCbo
            // 
            this.outputHardwareCbo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.outputHardwareCbo.FormattingEnabled = true;
            this.outputHardwareCbo.Items.AddRange(new object[] {
            resources.GetString("outputHardwareCbo.Items"),
            resources.GetString("outputHardwareCbo.Items1"),
            resources.GetString("outputHardwareCbo.Items2")});
            resources.ApplyResources(this.outputHardwareCbo, "outputHardwareCbo");
            this.outputHardwareCbo.Name = "outputHardwareCbo";
            this.outputHardwareCbo.SelectedIndexChanged += new System.EventHandler(this.ChangeNotification);
            // 
            // DigitalOutputHardwareConfigControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.controlGB);
            this.Name = "DigitalOutputHardwareConfigControl";
            this.controlGB.ResumeLayout(false);
            this.controlGB.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox controlGB;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox outputHardwareCbo;

    }
}
