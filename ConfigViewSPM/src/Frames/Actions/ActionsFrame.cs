/*
 * Builds the Actions list frame by adding child frames, each gated on the base product code and
 * license feature flags, plus a Modbus communication frame that is always added. The constructor
 * first finds the meter's product in the configuration options to get its comma-separated
 * not-supported sections. Those sections can then leave out the MD reset frame even when licensing
 * allows it.
 */
using JalnoDor;
using ConfigViewSPM.Properties;
using System.Globalization;
using System.Windows.Forms;
using System.Linq;

namespace ConfigViewSPM.Frames.Actions
{
    public partial class ActionsFrame : BaseListboxFrame
    {
        #region 'Fields'

        private MainFrame _mainFrame = null;
        /// <summary>
        /// Comma-separated section numbers the product does not support; stays empty when no
        /// product in the configuration options matches the meter's ProductId.
        /// </summary>
        private string _NotSupportedSection = string.Empty;
        public MeterTypeAndCommissioningConfigFrame _meterTypeAndCommissioningConfigFrame = null;
        private TimeReadSetFrame _timeReadSetFrame = null;
        private MDResetFrame _mDResetFrame = null;
        private ModbusCommunicationConfigFrame _modbusCommunicationFrame = null;
        #endregion

        #region 'Constructor'

        public ActionsFrame(PanelMeterFrame panelMeterFrame, PanelMeter panelMeter, MainFrame mainFrame)
        {
            _mainFrame = mainFrame;
            InitializeComponent();
            // Holds the entries of _NotSupportedSection split on ','; an empty string gives one
            // empty entry, so no section is excluded.
            string[] supportedSectionsList;
            
            // Linear search that takes the first product whose Id equals the meter's ProductId;
            // the break means any later duplicates are ignored.
            for (int i = 0; i < panelMeterFrame.MainFrame.ConfigurationOptions.Products.Count; i++)
            {
                if (panelMeterFrame.MainFrame.ConfigurationOptions.Products[i].Id == panelMeterFrame.PanelMeter.ProductId)
                {
                    _NotSupportedSection = panelMeterFrame.MainFrame.ConfigurationOptions.Products[i].NotSupportedSection.ToString();
                    break;
                }
            }
            supportedSectionsList = _NotSupportedSection.Split(',');

            
            // Base product code 12 enables this frame with feature 4, feature 0 or an attached
            // debugger; code 2 enables it with feature 60 or 65; any other code never adds it.
            if ((BaseProductCode == 12 && (_mainFrame.LicenseInfo.Features[4] ||
                         _mainFrame.LicenseInfo.Features[0] || System.Diagnostics.Debugger.IsAttached)) 
                || (BaseProductCode == 2 && (_mainFrame.LicenseInfo.Features[60] || _mainFrame.LicenseInfo.Features[65])))  
            {
                _meterTypeAndCommissioningConfigFrame = new MeterTypeAndCommissioningConfigFrame(panelMeterFrame);
                this.AddChildPlugIn(_meterTypeAndCommissioningConfigFrame);
            }

            // Same gating pattern as above, with feature 5 for code 12 and feature 19 for code 2.
            if ((BaseProductCode == 12 && (_mainFrame.LicenseInfo.Features[5] ||
                         _mainFrame.LicenseInfo.Features[0] || System.Diagnostics.Debugger.IsAttached)) 
                || (BaseProductCode == 2 && (_mainFrame.LicenseInfo.Features[60] || _mainFrame.LicenseInfo.Features[19])))  
            {
                _timeReadSetFrame = new TimeReadSetFrame(panelMeter);
                this.AddChildPlugIn(_timeReadSetFrame);
            }

            // Feature 60 alone is enough for code 2 in all three gated frames.
            if ((BaseProductCode == 12 && (_mainFrame.LicenseInfo.Features[6] ||
                         _mainFrame.LicenseInfo.Features[0] || System.Diagnostics.Debugger.IsAttached))
                || (BaseProductCode == 2 && (_mainFrame.LicenseInfo.Features[60] || _mainFrame.LicenseInfo.Features[42])))
            {
                // Section "3" in the not-supported list leaves out the MD reset frame even when
                // licensed; entries are compared exactly, so " 3" would not match.
                if (!supportedSectionsList.Contains("3"))
                {
                    _mDResetFrame = new MDResetFrame(panelMeter);
                    this.AddChildPlugIn(_mDResetFrame);
                }
            }

            // Added regardless of product code or license, and always as the last child.
            _modbusCommunicationFrame = new ModbusCommunicationConfigFrame(panelMeterFrame);
            this.AddChildPlugIn(_modbusCommunicationFrame);
        }

        #endregion

        #region 'Methods'

        public override void SetLanguage(CultureInfo cultureInfo)
        {
            // The base class applies the culture first; this override only adds the layout suspend
            // and resume and the wait cursor.
            base.SetLanguage(cultureInfo);

            this.SuspendLayout();
            Cursor.Current = Cursors.WaitCursor;

            this.ResumeLayout();
        }

        #endregion
    }
}
