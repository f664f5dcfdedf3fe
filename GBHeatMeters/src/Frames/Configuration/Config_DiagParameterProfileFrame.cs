/*
 * Shows and edits the single diagnostic profile type of a PProfileConfiguration, using a grid of
 * parameters and a list of interval periods. The constructor fills the period list from the
 * product's global data and adds one unticked grid row for each parameter with id 17, 18 or 19.
 * LoadConfig ticks the rows whose codes appear in the first profile type. SaveConfig replaces
 * ProfileTypes with one Diagnostic entry built from the ticked rows. Next and Previous hand
 * control to NavigationOfFrames, and Next also passes this frame as its config interface.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NorriLia.Interpretation.ZSep;
using NorriLiaMeters.Common.ConfigurationData;
using NorriLiaMeters.Common.DataOperation;
using static NorriLiaMeters.Common.DataOperation.GBSMMasterData;
using GBHeatMeters.Classes;
using JalnoDor;
using NorriLiaMeters.Common.SharedFunctions;

namespace GBHeatMeters.Frames.Configuration
{
    /// <summary>
    /// Configuration Frame For Parameter Profile
    /// </summary>
    public partial class Config_DiagParameterProfileFrame : BaseConfigFrame, IGbsmParameterConfigFrame
    {
        private MainFrame _mainFrame;
        DataFilter ObjDataFilter = null;
        PanelMeter panelMeter = new PanelMeter();
        GlobalData mGlobalData;
        /// <summary>
        /// Holds the filtered parameters, and the grid rows are added in this list's order.
        /// </summary>
        List<ProfileParameterMst> proparalist;
        List<ProfileTypeIntervalPeriod> ptintperiodlist;

        #region "Constructor"
        public Config_DiagParameterProfileFrame(PanelMeterFrame panelMeterFrame, MainFrame mainFrame)
        {
            _mainFrame = mainFrame;
            this.panelMeter = panelMeterFrame.PanelMeter;

            // PopulalteControls fills controls that InitializeComponent creates, so it must run
            // second.
            InitializeComponent();
            PopulalteControls();
        }            

        #endregion

        #region "Populate control from master data unit and channel  based first level"

        /// <summary>
        /// Populate the value from master data to controls
        /// </summary>
        private void PopulalteControls()
        {
            if (GlobalDataInfo.ProductInfoKey != null && GlobalDataInfo.GlobalDataDic.ContainsKey(GlobalDataInfo.ProductInfoKey))
            {
                this.mGlobalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            }
            else
            {
                this.mGlobalData = new GlobalData();
            }
            this.ObjDataFilter = new DataFilter();
            // The stored value is parsed as hexadecimal, so "0A" gives 10, and that byte decides
            // which interval periods the list offers.
            byte incprofile = byte.Parse(this.mGlobalData.mVarFileParametersdic["CnvIntPerPrf1"], System.Globalization.NumberStyles.HexNumber);
            ptintperiodlist = new List<ProfileTypeIntervalPeriod>(ObjDataFilter.GetGBSMPPintervalPeriodSupported(incprofile));
            cmbxIntervalPeriod.DisplayMember = "IntervalPeriodDesc";
            cmbxIntervalPeriod.ValueMember = "IntervalPeriodId";
            cmbxIntervalPeriod.DataSource = ptintperiodlist;
            cmbxIntervalPeriod.SelectedValue = 1;

            var list = new List<ProfileParameterMst>(ObjDataFilter.GetGBSMProfileParametersSupported(""));

            // This uses the global data chosen above, including its fallback when
            // ProductInfoKey is null or absent.
            var defmst = this.mGlobalData;
            proparalist = list.Where(p => p.ProfileParameterId == 17
                || p.ProfileParameterId == 18 || p.ProfileParameterId == 19).ToList();

            grdProfileParameters.Rows.Clear();
            foreach (ProfileParameterMst ppm in proparalist)
            {
                int rowIndex = grdProfileParameters.Rows.Add();
                grdProfileParameters[ColProfileParameters.Index, rowIndex].Value = ppm.ProfileParameterDesc.ToString();
                grdProfileParameters[ColParameterCode.Index, rowIndex].Value = ppm.ProfileParameterId;
                // "0" is the column's FalseValue, so each row starts unticked. SaveConfig treats
                // only "1", the TrueValue, as ticked.
                grdProfileParameters[ColEnable.Index, rowIndex].Value = "0";
            }
        } 
        #endregion

        private void Config_ParameterProfileFrame_Load(object sender, EventArgs e)
        {
        }


        public void Clear()
        {
            // Selects by position, which is the second entry in the list, and not by
            // IntervalPeriodId 1 as the constructor does.
            cmbxIntervalPeriod.SelectedIndex = 1;
        }

        public void LoadConfig(PProfileConfiguration ppconfig)
        {
            try
            {
                if (ppconfig == null)
                {
                    this.Clear();
                }
                else
                {
                  // Column 1 is ColEnable, because of the order passed to AddRange. Resetting
                  // every row first stops ticks from an earlier load from staying on.
                  for (int rowCnt = 0; rowCnt < grdProfileParameters.Rows.Count; rowCnt++)
                  {
                      grdProfileParameters[1, rowCnt].Value = "0";
                  }
                  // Only the first profile type is read. Its period is cast to int so it can match
                  // the IntervalPeriodId values bound as ValueMember.
                  cmbxIntervalPeriod.SelectedValue =(int) ppconfig.ProfileTypes[0].IntervalPeriod;


                  // For each saved code, the loop finds the row whose hidden code is equal and
                  // ticks it. A code with no matching row is skipped, so codes [18, 40] tick only
                  // the row for 18.
                  for (int proCnt = 0; proCnt < ppconfig.ProfileTypes[0].ParameterCount; proCnt++)
                  {
                      for (int rowCnt = 0; rowCnt < grdProfileParameters.Rows.Count; rowCnt++)
                      {
                          if ((int)grdProfileParameters[ColParameterCode.Index, rowCnt].Value == (UInt16)ppconfig.ProfileTypes[0].ParameterCodes[proCnt])
                          {
                              grdProfileParameters[ColEnable.Index, rowCnt].Value = "1";
                              break;
                          }
                      }
                  }
                }
            }
            catch (Exception exception)
            {
                // Any failure, such as an empty ProfileTypes array, is shown in a message box and
                // not thrown. Rows already reset stay unticked.
                MessageBox.Show("DIAGNOSTIC PARAMETER PROFILE : " + exception.Message.ToString());
            }
        }

        public bool SaveConfig(PProfileConfiguration ppconfig, DateTime activationTime, uint issuerId)
        {
            if (ppconfig == null)
            {
                throw new ArgumentNullException("dpconfig");
            }
            // Whatever ProfileTypes held before is replaced, so the result always has exactly one
            // entry.
            ppconfig.ProfileTypes = new ProfileTypeDefinition[1];
            ppconfig.ProfileTypes[0] = new ProfileTypeDefinition();
            ppconfig.ProfileTypes[0].ProfileType = ZbProfileType.Diagnostic;
            // SelectedValue holds a boxed int IntervalPeriodId. It must be unboxed as int before
            // it is narrowed to byte for the enum.
            ppconfig.ProfileTypes[0].IntervalPeriod = (ZbProfileIntervalPeriod)((byte)(int)cmbxIntervalPeriod.SelectedValue);
            int parameterCount = 0;
            List<ZbParameterCode> parameterCodeList = new List<ZbParameterCode>();
            for (int rowCnt = 0; rowCnt < grdProfileParameters.Rows.Count; rowCnt++)
            {
                ZbParameterCode parameterCode = 0;
                // Rows are read in grid order. If the rows for 17 and 19 are ticked, the result is
                // ParameterCodes [17, 19] with ParameterCount 2.
                if (grdProfileParameters[ColEnable.Index, rowCnt].Value.ToString() == "1")
                {
                    parameterCode = (ZbParameterCode)((UInt16)(int)grdProfileParameters[ColParameterCode.Index, rowCnt].Value);
                    parameterCodeList.Add(parameterCode);
                    parameterCount = parameterCount + 1;
                }
            }
            ppconfig.ProfileTypes[0].ParameterCodes = parameterCodeList.ToArray();
            // The count always equals the list length and is stored as a byte.
            ppconfig.ProfileTypes[0].ParameterCount = (byte)parameterCount;
            return true;
        }

        private void nextBtn_Click(object sender, EventArgs e)
        {
            // The frame is passed as IGbsmParameterConfigFrame, while Previous passes only the
            // tree node.
            NavigationOfFrames.NextBtn_Click(sender, e, this.treeNode, (IGbsmParameterConfigFrame)this);
        }

        private void previousBtn_Click(object sender, EventArgs e)
        {
            NavigationOfFrames.PreviousBtn_Click(sender, e, this.treeNode);
        }

    }
}
