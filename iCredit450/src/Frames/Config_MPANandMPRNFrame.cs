/*
 * Shows and edits one setting for the current product: the service point validity check. Clear
 * fills the drop-down from two service-point groups chosen by the CnVSiteIDType parameter.
 * LoadConfig selects the stored value, and SaveConfig writes the chosen SPID back into the
 * configuration as a byte. The Save button first moves on through the frame tree and then has the
 * main frame run SaveAllConfig.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using JalnoDor;
using NorriLiaMeters.Common.SharedFunctions;
using NorriLiaMeters.Common.ConfigurationData;
using NorriLiaMeters.Common.DataOperation;
using iCredit450.Classes;

namespace iCredit450.Frames
{
    public partial class Config_MPANandMPRNFrame : BaseConfigFrame, IGbsmMPANandMPRNConfigFrame
    {
        private MainFrame _mainFrame;
        private DataFilter ObjDataFilter;
        GlobalData mGlobalData;
        /// <summary>
        /// Backing list bound to the drop-down, built in Clear: register-id entries come first,
        /// then customer-validation entries.
        /// </summary>
        List<NorriLiaMeters.Common.DataOperation.GBSMMasterData.ServicePointValidity> spValidityList;
        private PanelMeter panelMeter = new PanelMeter();

        public Config_MPANandMPRNFrame(PanelMeterFrame panelMeterFrame, MainFrame mainFrame)
        {
            _mainFrame = mainFrame;
            panelMeter = panelMeterFrame.PanelMeter;
            // InitializeComponent has to run before Clear, because Clear binds cmbxValidityChk,
            // which only exists after it.
            InitializeComponent();
            Clear();
        }

        /// <summary>
        /// Rebuilds the drop-down for the current product. It falls back to an empty GlobalData
        /// when no product key is set or the key is not in GlobalDataDic.
        /// </summary>
        public void Clear()
        {
            if (GlobalDataInfo.ProductInfoKey != null && GlobalDataInfo.GlobalDataDic.ContainsKey(
                GlobalDataInfo.ProductInfoKey))
            {
                mGlobalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            }
            else
            {
                mGlobalData = new GlobalData();
            }

            ObjDataFilter = new DataFilter();
            // Group codes used when the product has no CnVSiteIDType parameter.
            byte customervalidation = 0x80;
            byte regsiterorid = 0x01;

            if (mGlobalData.mVarFileParametersdic.ContainsKey("CnVSiteIDType"))
            {
                // Only the third and fourth bytes of the decoded hex value are read, so it must
                // hold at least four bytes. For example, bytes 00 00 80 01 give the same two
                // groups as the defaults.
                byte[] sitetype =
                           Spark.Extensions.BufferUtils.HexToByteArray(mGlobalData.mVarFileParametersdic["CnVSiteIDType"]);
                customervalidation = sitetype[2];
                regsiterorid = sitetype[3];
            }

            List<NorriLiaMeters.Common.DataOperation.GBSMMasterData.ServicePointValidity> regsiterId =
            new List<NorriLiaMeters.Common.DataOperation.GBSMMasterData.ServicePointValidity>(ObjDataFilter.
            GetGBSMServicePoint(regsiterorid));

            List<NorriLiaMeters.Common.DataOperation.GBSMMasterData.ServicePointValidity> customerId =
            new List<NorriLiaMeters.Common.DataOperation.GBSMMasterData.ServicePointValidity>(ObjDataFilter.
            GetGBSMServicePoint(customervalidation));
            // Concat keeps every entry, so an entry returned for both groups appears twice in the
            // list.
            spValidityList = regsiterId.Concat(customerId).ToList();

            // Display and value members are set before DataSource so the binding uses them at
            // once. Setting SelectedValue to 0 then picks the entry whose SPID is 0.
            cmbxValidityChk.DisplayMember = "SPDescription";
            cmbxValidityChk.ValueMember = "SPID";
            cmbxValidityChk.DataSource = spValidityList;
            cmbxValidityChk.SelectedValue = 0;

        }
        public void LoadConfig(MpanAndMpranConfiguration mpanmprncconfig)
        {
            try
            {
                // A null configuration leaves the current selection as it is.
                if (mpanmprncconfig == null) return;
                // The stored byte is widened to int so it matches the int SPID values in the bound
                // list.
                cmbxValidityChk.SelectedValue = (int)mpanmprncconfig.MPANandMPRNvaliditycheck;
             
            }
            catch (Exception ex)
            {
                // Failures are shown to the user and not rethrown, so the caller carries on.
                MessageBox.Show("MPAN-MPRN : " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Returns false and leaves the configuration untouched when nothing is selected.
        /// </summary>
        public bool SaveConfig(MpanAndMpranConfiguration mpanmprncconfig, DateTime activationTime, uint issuerId)
        {
            if (mpanmprncconfig == null) throw new ArgumentNullException("mpanmprncconfig");
            // The boxed value must be unboxed as int before narrowing to byte; a direct byte cast
            // throws. With no selection, SelectedValue is null and the save is refused. Values
            // above 255 are truncated.
            if (cmbxValidityChk.SelectedValue == null)
            {
                MessageBox.Show("Please select Service Point Validity Check.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            mpanmprncconfig.MPANandMPRNvaliditycheck = (byte)(int)cmbxValidityChk.SelectedValue;
            return true;
        }

        # region Button Navigation Events

        private void previousBtn_Click(object sender, EventArgs e)
        {
            NavigationOfFrames.PreviousBtn_Click(sender, e, treeNode);
        }

        private void nextBtn_Click(object sender, EventArgs e)
        {
            // Navigation runs first; only then does the main frame's SaveAllConfig run.
            NavigationOfFrames.NextBtn_Click(sender, e, treeNode, this);
            _mainFrame.SaveAllConfig(sender, e);
        }
        # endregion
    }
}
