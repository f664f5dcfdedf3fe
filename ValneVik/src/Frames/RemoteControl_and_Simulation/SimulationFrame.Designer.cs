namespace ValneVik.Frames.RemoteControl_and_Simulation
{
    using System.Windows.Forms;

    public class SimulationFrame : JalnoDor.CeweMCPlugIn
    {
#region Fields

        private System.ComponentModel.IContainer components;
#endregion

#region Constructors and Destructors

        public SimulationFrame()
        {
            this.InitializeComponent();
        }
#endregion

#region Methods

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"> true if managed resources should be disposed; otherwise, false. </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(SimulationFrame));
            this.SuspendLayout();
            // 
            // SimulationFrame
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.BorderStyle = BorderStyle.FixedSingle;
            this.Font = null;
            this.Name = "SimulationFrame";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
