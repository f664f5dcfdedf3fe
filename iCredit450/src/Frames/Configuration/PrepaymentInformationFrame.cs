/*
 * Moves a meter's prepayment settings between this page's numeric boxes and check boxes and the
 * PrepaymentConfiguration object. LoadConfig turns the stored integers into display values with
 * Unscale. SaveConfig turns the boxes back into integers with Scale, first creating the prepayment
 * section and configuration if they are absent. Money values are scaled by the account trailing
 * digit on load and by the global currency exponent on save, and the load limit is scaled by its
 * own demand scaling factor. Clear zeroes every control and sets the money boxes' decimal places
 * from the global exponent.
 */
using System;
using System.Windows.Forms;
using JalnoDor;
using NorriLia.Interpretation.ZSep;
using NorriLiaMeters.Common.SharedFunctions;
using iCredit450.Classes;

namespace iCredit450.Frames.Configuration
{
    /// <summary>
    /// Prepayment limits, thresholds and halts of the meter (PrepaymentConfiguration of the
    /// prepayment section). Money values are entered in the configured currency and stored scaled
    /// by the account trailing digit, the currency exponent; the load limit in the emergency
    /// credit zone is entered in kW and stored with demand scaling factor -3 (watts).
    /// </summary>
    public partial class PrepaymentInformationFrame : BaseConfigFrame, IGbsmMeterConfigFrame
    {
        private PanelMeter _panelMeter;
        private Config_PrepaymentFrame _prepaymentframe;
        private MainFrame _mainFrame;

        /// <summary>
        /// Power of ten of the stored load limit: 1.5 kW is stored as 1500.
        /// </summary>
        private const sbyte LoadLimitScalingFactor = -3;

        /// <summary>
        /// Clear runs after InitializeComponent because it writes to the controls that
        /// InitializeComponent creates.
        /// </summary>
        public PrepaymentInformationFrame(Config_PrepaymentFrame prepaymentframe, MainFrame mainFrame)
        {
            _mainFrame = mainFrame;
            _panelMeter = prepaymentframe.PanelMeter;
            _prepaymentframe = prepaymentframe;
            InitializeComponent();
            Clear();
        }

        /// <summary>
        /// Builds a fresh array of the eight money boxes on each read. Clear uses this array, but
        /// LoadConfig and SaveConfig name the same boxes one by one, so a new money box has to be
        /// added in all three places.
        /// </summary>
        private NumericUpDown[] MoneyBoxes
        {
            get
            {
                return new NumericUpDown[] { txtMaxCreditLimit, txtMaxVendLimit, txtECLimit, txtLowCreditAlarm, txtECThreshold,
                                             txtLowECAlarm, txtCutOffValue, txtCreditAmount };
            }
        }

        /// <summary>
        /// Money boxes take as many decimals as the currency exponent (2, or 3 for the rand); every
        /// value goes back to zero.
        /// </summary>
        public void Clear()
        {
            // The global exponent only sets how many decimals the boxes show. LoadConfig scales by
            // the trailing digit stored in the configuration, which may differ from it.
            byte exponent = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey].CurrencyExponent;
            foreach (NumericUpDown box in MoneyBoxes)
            {
                box.DecimalPlaces = exponent;
                box.Value = 0;
            }
            txtCutOffGrace.Value = 0;
            txtFCWarning.Value = 0;
            txtFCEndGrace.Value = 0;
            txtLoadLimit.Value = 0;
            chkHaltSCNoCredit.Checked = false;
            chkHaltSCInEC.Checked = false;
            chkHaltDebtNoCredit.Checked = false;
            chkHaltDebtInEC.Checked = false;
            chkResetDebt.Checked = false;
        }

        /// <summary>
        /// Multiplies in double and converts the result to decimal, so 1234 with power -2 gives
        /// 12.34. The conversion keeps at most 15 significant digits, which hides the tiny double
        /// error of 1234 × 0.01.
        /// </summary>
        private static decimal Unscale(long value, int power)
        {
            return (decimal)(value * Math.Pow(10, power));
        }

        /// <summary>
        /// Does the inverse of Unscale and rounds to the nearest integer, with midpoints going to
        /// even. For example, 12.34 with power -2 gives 1234, and 1.5 with power -3 gives 1500.
        /// </summary>
        private static long Scale(decimal value, int power)
        {
            return (long)Math.Round(value * (decimal)Math.Pow(10, -power));
        }

        /// <summary>
        /// Shows the prepayment configuration of the given meter configuration.
        /// </summary>
        public void LoadConfig(MeterConfiguration config)
        {
            try
            {
                // A configuration with no prepayment part shows zeros rather than keeping the
                // values from the previous meter.
                if (config == null || config.PrepaymentSection == null || config.PrepaymentSection.PrepaymentConfiguration == null)
                {
                    Clear();
                    return;
                }
                // When UpdatedOnLoad is set, the fields are reset to defaults instead of showing
                // the stored values.
                if (GlobalDataInfo.UpdatedOnLoad)
                {
                    Clear();
                    return;
                }
                PrepaymentConfiguration pre = config.PrepaymentSection.PrepaymentConfiguration;
                // Amounts are read with the digit recorded in this configuration, so each one
                // shows its true value even if that digit differs from the current global
                // exponent.
                int digits = pre.AccountTrailingDigit;
                txtMaxCreditLimit.Value = Unscale(pre.MaximumCreditLimit, -digits);
                txtMaxVendLimit.Value = Unscale(pre.MaximumVendLimit, -digits);
                txtECLimit.Value = Unscale(pre.ECLimit, -digits);
                txtLowCreditAlarm.Value = Unscale(pre.LowCreditAlarmThreshold, -digits);
                txtECThreshold.Value = Unscale(pre.ECThreshold, -digits);
                txtLowECAlarm.Value = Unscale(pre.LowECAlarmThreshold, -digits);
                txtCutOffValue.Value = Unscale(pre.CutOffValue, -digits);
                txtCreditAmount.Value = Unscale(pre.CreditAmount, -digits);
                txtCutOffGrace.Value = pre.CutOffGracePeriod;
                txtFCWarning.Value = pre.FriendlyCreditWarning;
                txtFCEndGrace.Value = pre.InterruptSuspendPeriod;
                // Uses the configuration's own factor, so 1500 with factor -3 shows as 1.5.
                txtLoadLimit.Value = Unscale(pre.LoadLimitBelowCutOff, pre.DemandScalingFactor);
                chkHaltSCNoCredit.Checked = pre.HaltStandingChargeInNoCredit;
                chkHaltSCInEC.Checked = pre.HaltStandingChargeInEC;
                chkHaltDebtNoCredit.Checked = pre.HaltDebtInNoCredit;
                chkHaltDebtInEC.Checked = pre.HaltDebtInEC;
                chkResetDebt.Checked = pre.ResetDebtAmount;
            }
            catch (Exception ex)
            {
                // A value outside a box's Minimum or Maximum makes the Value setter throw. The
                // message is shown and not rethrown, and boxes set before the failing line keep
                // their new values.
                MessageBox.Show("PREPAYMENT INFO : " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Writes the screen into the prepayment configuration, creating the prepayment section
        /// when the configuration has none. A new configuration takes the configured currency.
        /// </summary>
        public bool SaveConfig(MeterConfiguration config, DateTime activationTime, uint issuerId)
        {
            // config is dereferenced without a check, and the only return is true.
            GlobalData globalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            if (config.PrepaymentSection == null)
            {
                config.PrepaymentSection = new PrepaymentSection(activationTime, issuerId);
            }
            if (config.PrepaymentSection.PrepaymentConfiguration == null)
            {
                config.PrepaymentSection.PrepaymentConfiguration = new PrepaymentConfiguration();
                // Only a newly created configuration takes the global currency code. An existing
                // configuration keeps its own code.
                config.PrepaymentSection.PrepaymentConfiguration.CurrencyCode = globalData.CurrConfig.CCode;
            }
            PrepaymentConfiguration pre = config.PrepaymentSection.PrepaymentConfiguration;
            // Every amount is rescaled to the current global exponent, and that same exponent is
            // recorded as AccountTrailingDigit so the two stay consistent. With exponent 2, 12.34
            // is written as 1234.
            int digits = globalData.CurrencyExponent;
            pre.AccountTrailingDigit = (byte)digits;
            pre.MaximumCreditLimit = (uint)Scale(txtMaxCreditLimit.Value, -digits);
            pre.MaximumVendLimit = (uint)Scale(txtMaxVendLimit.Value, -digits);
            pre.ECLimit = (uint)Scale(txtECLimit.Value, -digits);
            pre.LowCreditAlarmThreshold = (uint)Scale(txtLowCreditAlarm.Value, -digits);
            pre.ECThreshold = (int)Scale(txtECThreshold.Value, -digits);
            pre.LowECAlarmThreshold = (uint)Scale(txtLowECAlarm.Value, -digits);
            pre.CutOffValue = (int)Scale(txtCutOffValue.Value, -digits);
            pre.CreditAmount = (uint)Scale(txtCreditAmount.Value, -digits);
            pre.CutOffGracePeriod = (byte)txtCutOffGrace.Value;
            pre.FriendlyCreditWarning = (byte)txtFCWarning.Value;
            pre.InterruptSuspendPeriod = (byte)txtFCEndGrace.Value;
            // The factor is written alongside the load limit so that LoadConfig, which unscales by
            // the stored factor, reads back the same kW value.
            pre.DemandScalingFactor = LoadLimitScalingFactor;
            pre.LoadLimitBelowCutOff = (ushort)Scale(txtLoadLimit.Value, LoadLimitScalingFactor);
            pre.HaltStandingChargeInNoCredit = chkHaltSCNoCredit.Checked;
            pre.HaltStandingChargeInEC = chkHaltSCInEC.Checked;
            pre.HaltDebtInNoCredit = chkHaltDebtNoCredit.Checked;
            pre.HaltDebtInEC = chkHaltDebtInEC.Checked;
            pre.ResetDebtAmount = chkResetDebt.Checked;
            return true;
        }

        private void previousBtn_Click(object sender, EventArgs e)
        {
            NavigationOfFrames.PreviousBtn_Click(sender, e, treeNode);
        }

        /// <summary>
        /// Unlike Previous, Next also passes this frame to NavigationOfFrames.
        /// </summary>
        private void nextBtn_Click(object sender, EventArgs e)
        {
            NavigationOfFrames.NextBtn_Click(sender, e, treeNode, this);
        }
    }
}
