/*
 * Lets the user view and edit the billing period of a meter configuration: whether scheduled
 * billing is on, its start date, its duration unit and its duration count. The constructor fills
 * the unit list and sets defaults; LoadConfig then copies a configuration's BillingSection into
 * the controls (or resets them through Clear), and SaveConfig checks the input and writes a new
 * BillingPeriod back. Toggling the check box enables or disables the input group and writes the
 * same flag into the shared GlobalDataInfo entry under ProductInfoKey. Choosing a unit changes the
 * largest duration the numeric box accepts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using P2PSmartMetersMultiElement.Classes;
using VelriNex;
using System.Configuration;
using NorriLiaMeters.Common.DataOperation;
using static NorriLiaMeters.Common.DataOperation.GBSMMasterData;
using NorriLiaMeters.Common.SharedFunctions;
using NorriLia.Interpretation.ZSep;

namespace P2PSmartMetersMultiElement.Frames.Configuration
{
    public partial class BillingInformationFrame : JalnoDor.BaseConfigFrame
                                                        , IGbsmMeterConfigFrame
    {
        PanelMeter _panelMeter;
        Config_MeterTariffFrame _metertariffframe;
        DataFilter ObjDataFilter;
        //used to populate the Billing Duration Period Unit List
        List<PeriodDuration> bdunitlist;

        MainFrame _mainFrame;


        public BillingInformationFrame(Config_MeterTariffFrame MeterTariffframe, MainFrame mainFrame)
        {
            _mainFrame = mainFrame;
            _panelMeter =MeterTariffframe.PanelMeter;
            _metertariffframe = MeterTariffframe;
            
            // Controls must exist before PopulalteControls touches them.
            InitializeComponent();
            
            PopulalteControls();
        }

        /// <summary>
        /// DisplayMember and ValueMember are set before DataSource, so binding raises
        /// SelectedIndexChanged with readable values. Selecting id 3 then sets the duration maximum
        /// to 12. Checking the box last (it starts unchecked) fires CheckedChanged, which
        /// re-enables the group and writes isbillingEnb = true to the shared dictionary entry
        /// during construction.
        /// </summary>
        void PopulalteControls()
        {
            ObjDataFilter = new DataFilter();
            bdunitlist = new List<PeriodDuration>(ObjDataFilter.GetGBSMPeriodDurationSupported());
            cmbxBillingDurationUnit.DisplayMember = "PeriodDurDescription";
            cmbxBillingDurationUnit.ValueMember = "PeriodDurId";
            // Id 0 is left out, so the list holds only real units.
            cmbxBillingDurationUnit.DataSource = bdunitlist.Where(p => p.PeriodDurId != 0).ToList();

            //PeriodDurMonth = 3 is the default value.
            cmbxBillingDurationUnit.SelectedValue = 3;
            //no meaning in a Billing Period Duration of 0

            txtbxBillingPeriodDuration.Text = "1";

            grpbxBillingInformation.Enabled = false;
            chkbxEnableDisableBilling.Checked = true;
        }

        /// <summary>
        /// Setting Checked from true to false raises CheckedChanged, which calls Clear once more;
        /// the nested call finds the box already unchecked, so no further event fires.
        /// </summary>
        public  void Clear()
        { 
            dttmepikrBillingPeriodStartTime.Value = System.DateTime.Now;

            //PeriodDurMonth = 3 is the default value.
            cmbxBillingDurationUnit.SelectedValue = 3;

            //no meaning in a Billing Period Duration of 0
            txtbxBillingPeriodDuration.Text = "1";

            grpbxBillingInformation.Enabled = false;
            chkbxEnableDisableBilling.Checked = false;
        }

        /// <summary>
        /// Any exception while filling the controls is shown in a message box instead of
        /// propagating to the caller.
        /// </summary>
        public void LoadConfig(MeterConfiguration config)
        {
            try
            {
                BillingSection billingSection = config != null ? config.BillingSection : null;

                //config null check
                if (config == null || config.BillingSection == null)
                {
                    Clear();
                    return;
                }

                //billing null check
                if (billingSection.BillingPeriod==null && GlobalDataInfo.UpdatedOnLoad)
                {
                    Clear();
                    return;
                }

                if (billingSection.BillingPeriod.DisableBilling)
                {
                    //uncheck the Enable scheduled billing
                    Clear();
                }

                else
                {
                    chkbxEnableDisableBilling.Checked = true;

                    dttmepikrBillingPeriodStartTime.Value = billingSection.BillingPeriod.Duration.StartTime;

                    // The unit is set before the duration so that the unit handler has already set
                    // the matching maximum; for example, mode 2 caps the box at 52 before the
                    // saved count is written.
                    cmbxBillingDurationUnit.SelectedValue = (int)billingSection.BillingPeriod.Duration.Mode;

                    txtbxBillingPeriodDuration.Text
                    = billingSection.BillingPeriod.Duration.Duration.ToString();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("BILLING INFORMATION : " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Returns false, after showing an error and focusing the control, when the start time is
        /// in the future or the duration text is empty; otherwise returns true. BillingPeriod and
        /// its Duration are replaced with new objects before these checks run, so config already
        /// holds the fresh period when false is returned.
        /// </summary>
        public bool SaveConfig(MeterConfiguration config,DateTime activationTime, UInt32 issuerId)
        {
            #region read input
            
            BillingSection billingSection = config.BillingSection;
            GlobalData gld = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey]; 
            billingSection.BillingPeriod = new BillingPeriod();
            billingSection.BillingPeriod.Duration = new DurationInfo();
            int BillingPeriodstartSecond = dttmepikrBillingPeriodStartTime.Value.Second;
            // ignore selected seconds
            DateTime BillingPeriodstarttime= dttmepikrBillingPeriodStartTime.Value.AddSeconds(-BillingPeriodstartSecond);
            // The raw picker value, including its time of day, is compared with the current time.
            if (dttmepikrBillingPeriodStartTime.Value > DateTime.Now)
            {
                MessageBox.Show("Future date & time is not allowed for Billing period start time.", "Error"
                                            , MessageBoxButtons.OK, MessageBoxIcon.Error);
                dttmepikrBillingPeriodStartTime.Focus();
                return false;
            }
            if (string.IsNullOrEmpty(txtbxBillingPeriodDuration.Text) == true)
            {
                MessageBox.Show("Please enter Billing Period Duration.", "Error"
                                           , MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtbxBillingPeriodDuration.Focus();
                return false;
            }
            #endregion
            //Duration object is always populated, regardless of chkbxEnableDisableBilling status
            if (chkbxEnableDisableBilling.Checked == true)
            {

                billingSection.BillingPeriod.DisableBilling = false;

                // Only the date part is stored, so the time of day is dropped along with the
                // seconds.
                billingSection.BillingPeriod.Duration.StartTime
                       = BillingPeriodstarttime.Date;

                billingSection.BillingPeriod.Duration.Mode
                       = (ZbDurationMode)Convert.ToInt32(cmbxBillingDurationUnit.SelectedValue);

                // The box's range is 1 to 366 at most, which always fits in UInt16.
                billingSection.BillingPeriod.Duration.Duration =
                Convert.ToUInt16(txtbxBillingPeriodDuration.Value);
            }
            else //if Billing is disabled - set defaults
            {
                // When disabled, Mode and Duration keep the defaults of the new DurationInfo, and
                // the start time comes from the shared product entry.
                billingSection.BillingPeriod.DisableBilling = true;
                //below line is assumption, product docs do not specify
                billingSection.BillingPeriod.Duration.StartTime = gld.ActivationTime;
             }
             return true;
        }

        private void BillingInformationFrame_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The shared flag is written on every change, so other frames reading isbillingEnb see the
        /// current state of this box.
        /// </summary>
        private void chkbxEnableDisableBilling_CheckedChanged(object sender, EventArgs e)
        {
            grpbxBillingInformation.Enabled = chkbxEnableDisableBilling.Checked;

            if (chkbxEnableDisableBilling.Checked == false)
            {
                //uncheck the Enable scheduled billing
                Clear();
            }
            GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey].isbillingEnb
                = chkbxEnableDisableBilling.Checked ;
        }
          /// <summary>
          /// Moving between frames is handed to NavigationOfFrames together with this frame's tree
          /// node.
          /// </summary>
          private void previousBtn_Click(object sender, EventArgs e)
        {
            NavigationOfFrames.PreviousBtn_Click(sender, e, this.treeNode);
        }

        private void nextBtn_Click(object sender, EventArgs e)
        {
            NavigationOfFrames.NextBtn_Click(sender, e, this.treeNode, this);
        }
        /// <summary>
        /// Ids 1, 2 and 3 set maxima of 366, 52 and 12; any other id leaves the range and tip
        /// unchanged. Lowering Maximum below the current value makes NumericUpDown clamp the value,
        /// so switching from 30 days to months leaves 12.
        /// </summary>
        private void cmbxBillingDurationUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            //1-days, 2- weeks, 3 -month
            if ((Convert.ToInt16(cmbxBillingDurationUnit.SelectedValue) == 1))
            {
                txtbxBillingPeriodDuration.Maximum = 366;
                lbltip2.Text = "( Min : 1 , Max : 366 )";
            }

            if ((Convert.ToInt16(cmbxBillingDurationUnit.SelectedValue) == 2))
            {
                txtbxBillingPeriodDuration.Maximum = 52;
                lbltip2.Text = "( Min : 1 , Max : 52 )";
            }

            if ((Convert.ToInt16(cmbxBillingDurationUnit.SelectedValue) == 3))
            {
                txtbxBillingPeriodDuration.Maximum = 12;
                lbltip2.Text = "( Min : 1 , Max : 12 )";
            }
        }


    }
}
