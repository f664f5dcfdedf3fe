/*
 * Builds the prepayment configuration page. The constructor takes its meter from the given panel
 * meter frame, runs the designer setup, then creates and registers two child frames, passing each
 * this page and the main frame. The Next and Previous buttons pass their click, along with the
 * base class tree node, to a shared navigation helper.
 */
using JalnoDor;
using NorriLiaMeters.Common;
using System;
using System.Windows.Forms;

namespace P2PSmartMetersMultiElement.Frames.Configuration
{
    public partial class Config_PrepaymentFrame : BaseConfigFrame
    {

        #region Fields

        private PanelMeter panelMeter = new PanelMeter();
        private MainFrame _mainFrame = null;
        public PrepaymentInformationFrame _PrepaymentInformationFrame;
        public FCCalenderDefinitionsFrame _FCCalenderDefinitionsFrame;
        #endregion Fields

        #region Properties
        internal PanelMeter PanelMeter
        {
            get { return panelMeter; }
            private set { panelMeter = value; }
        }
        #endregion Properties

        public Config_PrepaymentFrame(PanelMeterFrame panelMeterFrame, MainFrame mainFrame)
        {
            _mainFrame = mainFrame;
            // The meter is set before the child frames are built, so a child that reads PanelMeter
            // from this page during construction gets the panel meter frame's meter, not the
            // field's initial one.
            this.panelMeter = panelMeterFrame.PanelMeter;
            InitializeComponent();
            var productinfo = Classes.GlobalDataInfo.GlobalDataDic[Classes.GlobalDataInfo.ProductInfoKey];
            // Add the prepayment configuration child frames.
            _PrepaymentInformationFrame = new PrepaymentInformationFrame(this, _mainFrame);
            // The child frames are registered in this order: information first, then calendar
            // definitions.
            AddChildPlugIn(_PrepaymentInformationFrame);
            _FCCalenderDefinitionsFrame = new FCCalenderDefinitionsFrame(this, _mainFrame);
            AddChildPlugIn(_FCCalenderDefinitionsFrame);
        }

        private void nextBtn_Click(object sender, EventArgs e)
        {
            // Both buttons hand off to the same helper class, so this page keeps no navigation
            // state of its own.
            Classes.NavigationOfFrames.NextBtn_Click(sender, e, base.treeNode);
        }

        private void previousBtn_Click(object sender, EventArgs e)
        {
            Classes.NavigationOfFrames.PreviousBtn_Click(sender, e, base.treeNode);
        }
    }
}
