using System;
using JalnoDor;
using MultiUtilityPipit.Common;

namespace MultiUtilityPipit.Frames.Configuration
{
    /// <summary>
    /// The IHD configuration page of one IHD: holds the IHD information page as its child in the
    /// tree.
    /// </summary>
    public partial class Config_IHDFrame : BaseConfigFrame
    {
        #region Fields

        private MainFrame _mainFrame = null;
        public IHDInformationFrame _IHDInformationFrame;

        #endregion Fields

        public Config_IHDFrame(PanelMeterFrame panelMeterFrame, MainFrame mainFrame)
        {
            _mainFrame = mainFrame;
            InitializeComponent();
            // Add the IHD configuration child frame.
            _IHDInformationFrame = new IHDInformationFrame(this, _mainFrame);
            AddChildPlugIn(_IHDInformationFrame);
            childFramesLB.Items.Add(_IHDInformationFrame);
        }

        private void previousBtn_Click(object sender, EventArgs e)
        {
            CommonFunctions.PreviousBtn_Click(sender, e, base.treeNode);
        }
    }
}
