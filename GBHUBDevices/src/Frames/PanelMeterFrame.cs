using System;
using System.Windows.Forms;
using JalnoDor;
using GBHUBDevices.Common;
using GBHUBDevices.ConfigurationData;

namespace GBHUBDevices.Frames
{
    /// <summary>
    /// The gateway added or loaded under the plug-in, shown in the tree under its product version; it holds the
    /// gateway configuration pages. Only one exists at a time.
    /// </summary>
    public class PanelMeterFrame : BaseListboxFrame
    {
        /// <summary>
        /// The gateway configuration pages (network, WSE servers, optional parameters).
        /// </summary>
        public GatewayFrame _GatewayFrame;

        /// <summary>
        /// holds information about the removeMeter context menu item
        /// </summary>
        private ToolStripMenuItem _removeMeterContextTsmi;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Meter info displayed in panel
        /// </summary>
        internal PanelMeter PanelMeter
        {
            get { return _panelMeter; }
            private set { _panelMeter = value; }
        }
        private PanelMeter _panelMeter = new PanelMeter();

        private MainFrame _mainFrame;

        public PanelMeterFrame(MainFrame mainFrame)
        {
            _mainFrame = mainFrame;

            InitializeComponent();

            // The caption is the product version chosen in the add/load dialog.
            Caption = GlobalData.selectedproductversion;

            CreateContextMenu();

            // Gateway configuration
            if (ConfigurationUtility.IsSectionSupported((int)ConstantDeclaration.SectionNames.GATEWAYCONFIG))
            {
                _GatewayFrame = new GatewayFrame(_mainFrame);
                AddChildPlugIn(_GatewayFrame);
            }
        }

        /// <summary>
        /// Initialize the context menu and add entries
        /// </summary>
        void CreateContextMenu()
        {
            if (_mainFrame != null)
            {
                _removeMeterContextTsmi = new ToolStripMenuItem("Remove gateway..", null, new EventHandler(_mainFrame.removeMeter_Click));
                // MainFrame.removeMeter_Click takes the frame from the Tag of an item named "Context".
                _removeMeterContextTsmi.Tag = this;
                _removeMeterContextTsmi.Name = "Context";
                ContextMenuStripItem.Items.Add(_removeMeterContextTsmi);
            }
        }

        // Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initialize components
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "PanelMeterFrame";
            this.PlugInImage = global::GBHUBDevices.Properties.Resources.electronic_billing_machine;
            this.ResumeLayout(false);
        }
    }
}
