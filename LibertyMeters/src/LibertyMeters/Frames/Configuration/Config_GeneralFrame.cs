/*
 * A list-box container frame that hosts a single child, the prepayment frame, and supplies its own
 * previous and next buttons. The constructor stores the main frame and panel meter, builds the
 * controls, then creates and adds Config_PrepayFrame.
 */
using JalnoDor;
using LibertyMeters.Common;
using System;
using System.Windows.Forms;
using System.Drawing.Imaging;
using LibertyMeters.ConfigurationData;
using VelriNex;
using ObteVan; 

namespace LibertyMeters.Frames.Configuration
{
    public partial class Config_GeneralFrame : BaseListboxFrame
    {

        private PanelMeter _panelMeter;
        private MainFrame _mainFrame;
        internal PanelMeter PanelMeter
        {
            get { return _panelMeter; }
            private set { _panelMeter = value; }
        }

        public Config_PrepayFrame _PrepayFrame;

        public Config_GeneralFrame(PanelMeterFrame panelMeterFrame, MainFrame mainFrame)
        {
            this._mainFrame = mainFrame;
            this._panelMeter = panelMeterFrame.PanelMeter;
            InitializeComponent();
            LibraryCommandLineArguments commandLineSetup = LibraryCommandLineArguments.Instance;

            

            this._PrepayFrame = new Config_PrepayFrame(this, this._mainFrame);
            this.AddChildPlugIn(_PrepayFrame);

           
        }

        /// <summary>
        /// button1 carries the Next label, so its click goes to the shared next-step helper with
        /// this frame's treeNode.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            CommonFunctions.NextBtn_Click(sender, e, treeNode);
          
        }

        /// <summary>
        /// button2 carries the Previous label and goes to the shared previous-step helper.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            CommonFunctions.PreviousBtn_Click(sender, e, treeNode);

        }


    }
}
