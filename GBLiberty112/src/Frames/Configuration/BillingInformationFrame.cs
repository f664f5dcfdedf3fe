/*
 * Edits the billing-period part of one tariff configuration. The constructor fills the
 * duration-unit list and turns scheduled billing on. LoadConfig copies a MeterConfiguration's
 * BillingSection into the controls, and SaveConfig validates the controls and writes a new
 * BillingPeriod back. The enable checkbox and the unit list have handlers that keep the controls
 * consistent. The checkbox handler also records the per-tariff billing flag in GlobalDataInfo, so
 * that dictionary needs its ProductInfoKey entry before the frame is built.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using JalnoDor;
using GBLiberty112.Classes;
using NorriLiaMeters.Common.SharedFunctions;
using NorriLiaMeters.Common.DataOperation;
using static NorriLiaMeters.Common.DataOperation.GBSMMasterData;
using NorriLia.Interpretation;
using NorriLia.Interpretation.ZSep;

namespace GBLiberty112.Frames.Configuration
{
    public partial class BillingInformationFrame : BaseConfigFrame, IGbsmMeterConfigFrame
    {
        DataFilter ObjDataFilter;
        /// <summary>
        /// Zero-based tariff index. It selects this frame's slot in the per-tariff global arrays
        /// and is shown one-based in error messages.
        /// </summary>
        private int _mTariffIndex;
        /// <summary>
        /// Holds every supported unit, including id 0; only the combo's data source leaves id 0
        /// out.
        /// </summary>
        private List<PeriodDuration> bdunitlist;            

        public BillingInformationFrame(int TariffIndex)
        {
            _mTariffIndex = TariffIndex;
            InitializeComponent();
            PopulalteControls();
        }

        #region Populating Combo Boxes

        private void PopulalteControls()
        {
            ObjDataFilter = new DataFilter();

            // Copies the supported period durations into a new list, so later filtering does not
            // touch the source sequence.
            bdunitlist = new List<PeriodDuration>(ObjDataFilter.GetGBSMPeriodDurationSupported());

            cmbxBillingDurationUnit.DisplayMember = "PeriodDurDescription";
            cmbxBillingDurationUnit.ValueMember = "PeriodDurId";
            // The data source is set after DisplayMember and ValueMember, so the bound items show
            // descriptions and SelectedValue yields PeriodDurId.
            cmbxBillingDurationUnit.DataSource = bdunitlist.Where(p => p.PeriodDurId != 0).ToList();          

            // Id 3 is the unit that caps the duration at 12 in
            // cmbxBillingDurationUnit_SelectedIndexChanged.
            cmbxBillingDurationUnit.SelectedValue = 3;
            txtbxBillingPeriodDuration.Text = "1";

            grpbxBillingInformation.Enabled = false;
            // The box starts unchecked, so this raises CheckedChanged. That handler re-enables the
            // group box and sets the tariff's isbillingEnb flag to true.
            chkbxEnableDisableBilling.Checked = true;
        }

        #endregion

        #region Clearing Controls

        public void Clear()
        {
            dttmepikrBillingPeriodStartTime.Value = DateTime.Now;
            cmbxBillingDurationUnit.SelectedValue = 3;
            txtbxBillingPeriodDuration.Text = "1";

            grpbxBillingInformation.Enabled = false;
            // If the box was checked, this raises CheckedChanged, which calls Clear again and sets
            // isbillingEnb to false. The nested call changes nothing, so it raises no further
            // event.
            chkbxEnableDisableBilling.Checked = false;
        }

        #endregion

        #region Reading of Configured Data From Meter

        public void LoadConfig(MeterConfiguration config)
        {
            try
            {
                // Any exception in this method, including a failed value assignment, is reported
                // in a message box rather than thrown to the caller.
                BillingSection objbillingsection = config.BillingSection;

                if (config == null || config.BillingSection == null)
                {
                    Clear();
                    return;
                }

                // A missing period clears the frame only when the tariff's UpdatedOnLoad flag is
                // set.
                if (objbillingsection.BillingPeriod == null && GlobalDataInfo.UpdatedOnLoad[_mTariffIndex])
                {
                    Clear();
                    return;
                }

                if (objbillingsection.BillingPeriod.DisableBilling)
                {
                    Clear();
                }

                else
                {
                    chkbxEnableDisableBilling.Checked = true;
                    dttmepikrBillingPeriodStartTime.Value = objbillingsection.BillingPeriod.Duration.StartTime;
                    // The enum value is cast to int so that it matches the PeriodDurId values
                    // bound as ValueMember.
                    cmbxBillingDurationUnit.SelectedValue = (int)objbillingsection.BillingPeriod.Duration.Mode;
                    txtbxBillingPeriodDuration.Text = objbillingsection.BillingPeriod.Duration.Duration.ToString();
                }
            }

            catch (Exception Ex)
            {
                MessageBox.Show("BILLING INFORMATION : " + Ex.Message);
            }
        }

        #endregion         

        #region Writing of Configured Data To Meter

        public bool SaveConfig(MeterConfiguration config, DateTime activationTime, uint issuerId)
        {
            BillingSection objbillingsection = config.BillingSection;

            GlobalData TariffGlobalVariables = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];

            // Each save replaces the whole BillingPeriod, so no earlier duration values are kept.
            objbillingsection.BillingPeriod = new BillingPeriod();
            objbillingsection.BillingPeriod.Duration = new DurationInfo();

            int seconds = dttmepikrBillingPeriodStartTime.Value.Second;
            // Drops the seconds, so 10:15:42 becomes 10:15:00.
            DateTime Time = dttmepikrBillingPeriodStartTime.Value.AddSeconds(-seconds);

            // Compares the picker value against the local clock, before the seconds are dropped.
            if (dttmepikrBillingPeriodStartTime.Value > DateTime.Now)
            {
                MessageBox.Show("Future date & time is not allowed for Billing period start time in Configuration " + (_mTariffIndex + 1).ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                dttmepikrBillingPeriodStartTime.Focus();
                return false;
            }

            else if ((string.IsNullOrEmpty(txtbxBillingPeriodDuration.Text)))
            {
                MessageBox.Show("Please enter Billing Period Duration in Configuration " + (_mTariffIndex + 1).ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtbxBillingPeriodDuration.Focus();
                return false;
            }

            else
            {
                if (chkbxEnableDisableBilling.Checked)
                {
                    objbillingsection.BillingPeriod.DisableBilling = false;

                    objbillingsection.BillingPeriod.Duration.StartTime = Time.ToUniversalTime();
                    // SelectedValue goes through int and byte before the enum cast. An id above
                    // 255 makes Convert.ToByte throw.
                    objbillingsection.BillingPeriod.Duration.Mode = (ZbDurationMode)Convert.ToByte(Convert.ToInt32(cmbxBillingDurationUnit.SelectedValue));                    
                    // The NumericUpDown range of 1 to 366 always fits in a ushort.
                    objbillingsection.BillingPeriod.Duration.Duration = Convert.ToUInt16(Convert.ToInt32(txtbxBillingPeriodDuration.Value));
                }

                else
                {
                    objbillingsection.BillingPeriod.DisableBilling = true;                    
                    // A disabled period still gets a start time, taken from the product's global
                    // ActivationTime.
                    objbillingsection.BillingPeriod.Duration.StartTime = TariffGlobalVariables.ActivationTime;                  
                }

                return true;
            }
        }

        #endregion        

        #region Mandadotry Functions

        private void BillingInformationFrame_Load(object sender, EventArgs e)
        {

        }

        private void chkbxEnableDisableBilling_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking disables the inputs and resets them through Clear.
            grpbxBillingInformation.Enabled = chkbxEnableDisableBilling.Checked;
            if (!chkbxEnableDisableBilling.Checked)
            {
                Clear();
            }

            GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey].isbillingEnb[_mTariffIndex] = chkbxEnableDisableBilling.Checked;
         
        }

        private void previousBtn_Click(object sender, EventArgs e)
        {
            // Navigation goes through the shared helper with the inherited treeNode.
            NavigationOfFrames.PreviousBtn_Click(sender, e, treeNode);
        }

        private void nextBtn_Click(object sender, EventArgs e)
        {
            NavigationOfFrames.NextBtn_Click(sender, e, treeNode, this, _mTariffIndex);
        }
        /// <summary>
        /// Sets the duration cap for each unit id: 1 allows 366, 2 allows 52 and 3 allows 12. Other
        /// ids keep the previous cap. Lowering Maximum clamps the current value, so 200 becomes 12
        /// when id 3 is picked.
        /// </summary>
        private void cmbxBillingDurationUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Convert.ToInt16(cmbxBillingDurationUnit.SelectedValue) == 1)
            {
                txtbxBillingPeriodDuration.Maximum = 366;
                lbltip2.Text = "( Min : 1 , Max : 366 )";
            }
            else if (Convert.ToInt16(cmbxBillingDurationUnit.SelectedValue) == 2)
            {
                txtbxBillingPeriodDuration.Maximum = 52;
                lbltip2.Text = "( Min : 1 , Max : 52 )";
            }
            else if (Convert.ToInt16(cmbxBillingDurationUnit.SelectedValue) == 3)
            {
                txtbxBillingPeriodDuration.Maximum = 12;
                lbltip2.Text = "( Min : 1 , Max : 12 )";
            }
        }
        #endregion
    }
}
