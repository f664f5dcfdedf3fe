/*
 * Shows one drop-down of service point validity options and moves the chosen option's id between
 * it and an MpanAndMpranConfiguration. Clear fills the list from the product's global data when
 * the frame is built. LoadConfig selects the stored value, and SaveConfig writes the selection
 * back as a byte. The Save button first hands control to frame navigation and then asks the main
 * frame to save every configuration.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows.Forms;

using NorriLia.Interpretation.ZSep;
using NorriLia.Interpretation;
using NorriLiaMeters.Common;
using JalnoDor;
using GBLiberty112.Classes;
using NorriLiaMeters.Common.DataOperation;
using static NorriLiaMeters.Common.DataOperation.GBSMMasterData;
using NorriLiaMeters.Common.ConfigurationData;
using NorriLiaMeters.Common.SharedFunctions;
using Spark.Extensions;

namespace GBLiberty112.Frames.Configuration
{
    public partial class Config_MPANandMPRNFrame : BaseConfigFrame, IGbsmMPANandMPRNConfigFrame
    {
        private MainFrame _mainFrame;
        DataFilter ObjDataFilter;
        private GlobalData mGlobalData = null;
        List<ServicePointValidity> spValidityList;

        public Config_MPANandMPRNFrame(MainFrame mainFrame)
        {
            _mainFrame = mainFrame;
            InitializeComponent();
            Clear();
        }

        #region IGbsmConfigurationFrame Members

        public void Clear()
        {
            if (GlobalDataInfo.ProductInfoKey != null && GlobalDataInfo.GlobalDataDic.ContainsKey(GlobalDataInfo.ProductInfoKey))
            {
                mGlobalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            }
            else
            {
                mGlobalData = new GlobalData();
            }
            ObjDataFilter = new DataFilter();

            // These fallback ids apply when the product's parameter dictionary has no
            // CnVSiteIDType entry. Otherwise the third and fourth bytes of that hex string replace
            // them, so the string must decode to at least four bytes.
            byte validShortIDs = 0x80;
            byte validLongIDs = 0x01;

            if (mGlobalData.mVarFileParametersdic.ContainsKey("CnVSiteIDType"))
            {
                byte[] siteIdByte = mGlobalData.mVarFileParametersdic["CnVSiteIDType"].HexToByteArray();
                validShortIDs = siteIdByte[2];
                validLongIDs = siteIdByte[3];
            }
            
            // In the combined list, the entries for the long ids come before those for the short
            // ids. The combo box shows SPDescription and returns SPID as its value.
            List<ServicePointValidity> sp_validity1 = new List<ServicePointValidity>(ObjDataFilter.GetGBSMServicePoint(validLongIDs));
            List<ServicePointValidity> sp_validity2 = new List<ServicePointValidity>(ObjDataFilter.GetGBSMServicePoint(validShortIDs));
            
            spValidityList = sp_validity1.Concat(sp_validity2).ToList();
            cmbxValidityChk.DisplayMember = "SPDescription";
            cmbxValidityChk.ValueMember = "SPID";
            cmbxValidityChk.DataSource = spValidityList;
            cmbxValidityChk.SelectedValue = 0;
          
        }

         public void LoadConfig(MpanAndMpranConfiguration mpanmprncconfig)
        { 
       
            try
            {
                if (mpanmprncconfig == null)
                {
                    return;
                }
                // The stored byte is widened to int so it can match the SPID values bound as
                // ValueMember.
                cmbxValidityChk.SelectedValue = (int)(mpanmprncconfig.MPANandMPRNvaliditycheck);
               }
            catch (Exception ex)
            {
                MessageBox.Show("MPAN-MPRN : " + ex.Message.ToString());
            }
            
        }
         public bool SaveConfig(MpanAndMpranConfiguration mpanmprncconfig, System.DateTime activationTime, uint issuerId)
         {
             if (mpanmprncconfig == null)
             {
                 throw new ArgumentNullException("mpanmprncconfig");
             }
             
            
            // With no selection, SelectedValue is null and the save is refused.
            if (cmbxValidityChk.SelectedValue == null)
            {
                MessageBox.Show("Please select Service Point Validity Check.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // The unboxing cast only works if SPID is an int. The value is then narrowed to a
            // byte, so only its low eight bits are kept; for example, 300 would be stored as 44.
            mpanmprncconfig.MPANandMPRNvaliditycheck = (byte)(int)cmbxValidityChk.SelectedValue;

            return true;
        }

        #endregion

        private void previousBtn_Click(System.Object sender, System.EventArgs e)
        {
            NavigationOfFrames.PreviousBtn_Click(sender, e, this.treeNode);
        }
        private void nextBtn_Click(System.Object sender, System.EventArgs e)
        {
            // Navigation runs before the main frame's SaveAllConfig, so all configurations are
            // saved after moving on from this frame.
            NavigationOfFrames.NextBtn_Click(sender, e, this.treeNode, this);
            _mainFrame.SaveAllConfig(sender, e);
        }
    }
}
