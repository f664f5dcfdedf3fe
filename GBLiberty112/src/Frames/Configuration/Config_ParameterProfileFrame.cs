/*
 * Lets the user choose an interval period and tick profile parameters for a single standard
 * profile type, and moves those choices between the grid and a PProfileConfiguration. The
 * constructor fills the interval list from the product's global data and builds one grid row per
 * supported parameter with default ticks. LoadConfig then overwrites the ticks and interval from a
 * stored configuration, and SaveConfig rebuilds the configuration's profile type array from the
 * ticked rows. LoadConfig and SaveConfig address the grid by column position, so the designer
 * column order (description, enable, code) must be kept.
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

namespace GBLiberty112.Frames.Configuration
{
    public partial class Config_ParameterProfileFrame : BaseConfigFrame, IGbsmParameterConfigFrame
    {
        DataFilter ObjDataFilter;
        private GlobalData mGlobalData = null;
        List<ProfileParameterMst> proparalist;
        List<ProfileTypeIntervalPeriod> ptintperiodlist;
         

        public Config_ParameterProfileFrame()
        {
            InitializeComponent();
            PopulalteControls(); 
         }



        private void PopulalteControls()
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

          // The CnvIntPerPrf0 entry must exist and hold a hex byte string; for example, "1F"
          // parses to 31. That byte decides which interval periods are offered.
          byte ParameterProfileIntervalSupported = Byte.Parse(mGlobalData.mVarFileParametersdic["CnvIntPerPrf0"], System.Globalization.NumberStyles.HexNumber);
          ptintperiodlist = new List<ProfileTypeIntervalPeriod>(ObjDataFilter.GetGBSMPPintervalPeriodSupported(ParameterProfileIntervalSupported)); 
          cmbxIntervalPeriod.DisplayMember = "IntervalPeriodDesc";
          cmbxIntervalPeriod.ValueMember = "IntervalPeriodId";
          cmbxIntervalPeriod.DataSource = ptintperiodlist; 
          cmbxIntervalPeriod.SelectedValue = 2;
          
          //Profile Paramaters
          List<ProfileParameterMst> list = new System.Collections.Generic.List<ProfileParameterMst>(ObjDataFilter.GetGBSMProfileParametersMultiElementSupported());
          GlobalData data = mGlobalData;
          // Product type 1 keeps every supported parameter, while product type 2 keeps only ids 0
          // and 16.
          if (data.selectedproducttype == 1)
          {
              proparalist = list.ToList();
          }
          if (data.selectedproducttype == 2)
          {
              proparalist = list.Where(x => x.ProfileParameterId == 0 || x.ProfileParameterId == 16 )
              .ToList();
          }
          // Each row holds the description, the id as an int in the hidden code column, and the
          // tick state as the string "1" or "0", matching the check column's TrueValue and
          // FalseValue. Ids 0 and 1 start ticked.
          grdProfileParameters.Rows.Clear();
          foreach (ProfileParameterMst lDT in proparalist)
          {

              int rowIndex = grdProfileParameters.Rows.Add();
              grdProfileParameters[ColProfileParameters.Index, rowIndex].Value = lDT.ProfileParameterDesc.ToString();
              grdProfileParameters[ColParameterCode.Index, rowIndex].Value = lDT.ProfileParameterId;
              if (lDT.ProfileParameterId == 0 || lDT.ProfileParameterId == 1)
              {
                  grdProfileParameters[ColEnable.Index, rowIndex].Value = "1";
              }
              else
              {
                  grdProfileParameters[ColEnable.Index, rowIndex].Value = "0";
              }
          }
      }
       
        private void Config_ParameterProfileFrame_Load(object sender, EventArgs e)
        {
             
        }
         #region IGbsmConfigurationFrame Members

        public void Clear()
        {
            // Picks the second interval entry by position, so the list needs at least two items.
            cmbxIntervalPeriod.SelectedIndex = 1;
        }

        public void LoadConfig(PProfileConfiguration ppconfig)
        {
            // Any exception raised while loading is shown in a message box instead of being
            // thrown.
            try
            {
                if (ppconfig == null)    
                {
                    Clear();
                    return;
                }
                // All ticks are cleared first so that only the parameters listed in the stored
                // configuration end up selected.
                for (int lDT = 0; lDT < grdProfileParameters.Rows.Count; lDT++)
                {
                    grdProfileParameters[1, lDT].Value = "0";
                }
                // Only the first profile type of the configuration is read.
                cmbxIntervalPeriod.SelectedValue = (int)ppconfig.ProfileTypes[0].IntervalPeriod;
                
                // Each of the first ParameterCount codes ticks the first row with the same id;
                // codes with no matching row are skipped.
                for (int i1 = 0; i1 < ppconfig.ProfileTypes[0].ParameterCount; i1++)
                {
                    for (int j1 = 0; j1 < grdProfileParameters.Rows.Count; j1++)
                    {
                        if ((int)grdProfileParameters[2, j1].Value == (ushort)ppconfig.ProfileTypes[0].ParameterCodes[i1])
                        {
                            grdProfileParameters[1, j1].Value = "1";
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("PARAMETER PROFILE : " + ex.Message.ToString());
            }
        }

        public bool SaveConfig(PProfileConfiguration ppconfig ,System.DateTime activationTime, uint issuerId)
        {
            if (ppconfig == null)
            {
                throw new ArgumentNullException("ppconfig");
            }

            bool profileSelected = false;

            // The save is refused unless at least one row's enable cell holds "1".
            for (int i1 = 0; i1 < grdProfileParameters.Rows.Count; i1++)
            {
                if (grdProfileParameters[1, i1].Value.ToString() == "1")
                {
                    profileSelected = true;
                }
            }

            if (!profileSelected)
            {
                MessageBox.Show("At least one 'Profile Parameter' must be selected.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            //Initialize the ppconfig
            ppconfig.ProfileTypes = new ProfileTypeDefinition[1];
            // Any existing profile types are replaced by one standard definition. The interval id
            // is unboxed as an int and narrowed to a byte before becoming the enum.
            ppconfig.ProfileTypes[0] = new ProfileTypeDefinition();

            ppconfig.ProfileTypes[0].ProfileType = ZbProfileType.Standard;
            ppconfig.ProfileTypes[0].IntervalPeriod = (ZbProfileIntervalPeriod)(byte)(int)cmbxIntervalPeriod.SelectedValue;
            
            //Profile Parameters          
            int j1 = 0;
            List<ZbParameterCode> ParameterCodeslist = new List<ZbParameterCode>();
            // Ticked rows are collected in grid order, so rows with ids 0, 1 and 16 ticked as 1,
            // 0, 1 give codes [0, 16] and a count of 2. j1 always equals the list length.
            for (int i1 = 0; i1 < grdProfileParameters.Rows.Count; i1++)
            {
                ZbParameterCode zbpm = 0;
                if (grdProfileParameters[1, i1].Value.ToString() == "1")
                {
                    zbpm = (ZbParameterCode)(UInt16)(int)grdProfileParameters[2, i1].Value;
                    ParameterCodeslist.Add(zbpm);
                    j1++;
                }

            }
            ppconfig.ProfileTypes[0].ParameterCodes = ParameterCodeslist.ToArray();
            ppconfig.ProfileTypes[0].ParameterCount = (byte)j1;
        
            return true;
        }

        #endregion

        

        private void nextBtn_Click(System.Object sender, System.EventArgs e)
        {
            // Only navigation happens here; unlike the service point frame, this button does not
            // trigger a save.
            NavigationOfFrames.NextBtn_Click(sender, e, this.treeNode, this);
        }

        private void previousBtn_Click(System.Object sender, System.EventArgs e)
        {
            NavigationOfFrames.PreviousBtn_Click(sender, e, this.treeNode);
        }
    }
}
