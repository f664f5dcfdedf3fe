/*
 * Edits a single setting, the service point validity check, through a drop-down list. Clear, which
 * the constructor calls, finds the active product's global data, reads a bitmask and an identifier
 * from it, fetches the service points for each and binds the combined list to the combo box.
 * LoadConfig and SaveConfig then move the selected SPID between the combo box and an
 * MpanAndMpranConfiguration object.
 */
using JalnoDor;
using NorriLiaMeters.Common.DataOperation;
using NorriLiaMeters.Common.SharedFunctions;
using P2PSmartMetersMultiElement.Classes;
using Spark.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using static NorriLiaMeters.Common.DataOperation.GBSMMasterData;

namespace P2PSmartMetersMultiElement.Frames.Configuration
{
    public partial class Config_MPANandMPRNFrame : BaseConfigFrame, IGbsmMPANandMPRNConfigFrame
    {
        private MainFrame _mainFrame;
        /*Config Value Settings*/
        private PanelMeter panelMeter = new PanelMeter();
        private DataFilter ObjDataFilter;
        private Classes.GlobalData mGlobalData;

        List<ServicePointValidity> spValidityList;
        public Config_MPANandMPRNFrame(PanelMeterFrame panelMeterFrame, MainFrame mainFrame)
        {
            _mainFrame = mainFrame;
            this.panelMeter = panelMeterFrame.PanelMeter;
            InitializeComponent();
            // Clear must follow InitializeComponent because it binds cmbxValidityChk, which the
            // designer code creates.
            Clear();
        }
        public void Clear()
        {
            if (GlobalDataInfo.ProductInfoKey != null && GlobalDataInfo.GlobalDataDic.ContainsKey(GlobalDataInfo.ProductInfoKey))
            {
                mGlobalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            }
            else
            {
                mGlobalData = new Classes.GlobalData();
            }
            ObjDataFilter = new DataFilter();
            // These fallback values are used when the product's variable file parameters have no
            // CnVSiteIDType entry.
            byte paramBitMask = 0x80;
            byte paramId = 0x01;
            if (mGlobalData.mVarFileParametersdic.ContainsKey("CnVSiteIDType"))
            {
                // The hex text must decode to at least four bytes: byte 2 becomes the bitmask and
                // byte 3 the identifier, and bytes 0 and 1 are not read.
                byte[] bitMaskAndId = Spark.Extensions.BufferUtils.HexToByteArray(mGlobalData.mVarFileParametersdic["CnVSiteIDType"]);
                paramBitMask = bitMaskAndId[2];
                paramId = bitMaskAndId[3];
            }

            List<ServicePointValidity> itemListSMET = new List<ServicePointValidity>(ObjDataFilter.GetGBSMServicePoint(paramId));
            List<ServicePointValidity> itemListGBSMOnly = new List<ServicePointValidity>(ObjDataFilter.GetGBSMServicePoint(paramBitMask));
            // Entries fetched for the identifier come first in the list, followed by those fetched
            // for the bitmask.
            spValidityList = itemListSMET.Concat(itemListGBSMOnly).ToList<ServicePointValidity>();

            cmbxValidityChk.DisplayMember = "SPDescription";
            cmbxValidityChk.ValueMember = "SPID";
            cmbxValidityChk.DataSource = spValidityList;

            // Selects the entry whose SPID is 2 as the default before any stored configuration is
            // loaded.
            cmbxValidityChk.SelectedValue = 2;
        }

        public void LoadConfig(NorriLiaMeters.Common.ConfigurationData.MpanAndMpranConfiguration mpanmprncconfig)
        {
            try
            {
                if (mpanmprncconfig == null)
                {
                    return;
                }
                cmbxValidityChk.SelectedValue = (int)mpanmprncconfig.MPANandMPRNvaliditycheck;
            }
            catch (Exception ex)
            {
                MessageBox.Show("MPAN-MPRN : " + ex.Message.ToString());
            }
        }

        public bool SaveConfig(NorriLiaMeters.Common.ConfigurationData.MpanAndMpranConfiguration mpanmprncconfig, DateTime activationTime, UInt32 issuerId)
        {
            if (mpanmprncconfig == null)
            {
                throw new System.ArgumentNullException("mpanmprncconfig");
            }

            // SelectedValue is an object, so it is first unboxed as int and then narrowed to byte,
            // because casting a boxed int straight to byte would throw.
            mpanmprncconfig.MPANandMPRNvaliditycheck = (byte)(int)cmbxValidityChk.SelectedValue;
            return true;
        }

        private void previousBtn_Click(object sender, EventArgs e)
        {
            P2PSmartMetersMultiElement.Classes.NavigationOfFrames.PreviousBtn_Click(sender, e, treeNode);
        }

        private void nextBtn_Click(object sender, EventArgs e)
        {
            P2PSmartMetersMultiElement.Classes.NavigationOfFrames.NextBtn_Click(sender, e, treeNode, this);
            // Navigation runs first, and then the main frame's SaveAllConfig is called, which
            // matches this button's Save caption.
            _mainFrame.SaveAllConfig(sender, e);
        }
    }
}
