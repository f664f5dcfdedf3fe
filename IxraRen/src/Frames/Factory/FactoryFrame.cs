using JalnoDor;

namespace IxraRen.Frames.Factory
{
    /// <summary>
    /// The factory node of a meter, added when the licence grants the factory feature. No factory page of this
    /// plug-in is known, so it lists none.
    /// </summary>
    public class FactoryFrame : BaseListboxFrame
    {
        private System.ComponentModel.IContainer components = null;
        private PanelMeterFrame _panelMeterFrame;
        private MainFrame _mainFrame;

        public FactoryFrame(PanelMeterFrame panelMeterFrame, MainFrame mainFrame)
        {
            _panelMeterFrame = panelMeterFrame;
            _mainFrame = mainFrame;
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FactoryFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Factory";
            this.Name = "FactoryFrame";
            this.ResumeLayout(false);
        }
    }
}
