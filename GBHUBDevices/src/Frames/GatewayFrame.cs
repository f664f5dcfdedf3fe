using JalnoDor;

namespace GBHUBDevices.Frames
{
    /// <summary>
    /// The gateway configuration node of a gateway: its pages are listed here and shown below it in the tree, in
    /// the order Next walks them (network, WSE servers, optional parameters).
    /// </summary>
    public class GatewayFrame : BaseListboxFrame
    {
        public NwConfigFrame _NwConfigFrame;
        public WseConfigFrame _WseConfigFrame;
        public OptParamConfigFrame _OptParamConfigFrame;

        private System.ComponentModel.IContainer components;

        public GatewayFrame(MainFrame mainFrame)
        {
            InitializeComponent();

            _NwConfigFrame = new NwConfigFrame();
            AddChildPlugIn(_NwConfigFrame);

            _WseConfigFrame = new WseConfigFrame();
            AddChildPlugIn(_WseConfigFrame);

            _OptParamConfigFrame = new OptParamConfigFrame(mainFrame);
            AddChildPlugIn(_OptParamConfigFrame);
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
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Gateway Configuration";
            this.ImageIndex = (int)ImageIndexes.ImageIndexConfigFrame;
            this.Name = "GatewayFrame";
            this.ResumeLayout(false);
        }
    }
}
