/*
 * Edits the prepayment configuration. Money is held as whole minor units and shown as decimals.
 * LoadConfig divides each stored amount by 10^AccountTrailingDigit, and SaveConfig multiplies by
 * 10^CurrencyExponent and records that exponent, so a load followed by a save keeps the same
 * scale. Clear sets the decimal places and step of the money boxes from the product's currency, so
 * it has to run after InitializeComponent builds them. The load limit and the minute and flag
 * fields skip the currency scaling: the load limit uses the fixed scaling factor, and the rest are
 * copied as they are.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using JalnoDor;
using NorriLia.Interpretation.ZSep;
using NorriLiaMeters.Common.SharedFunctions;
using NorriLiaMeters.Common.ConfigurationData;
using GBLiberty112.Classes;

namespace GBLiberty112.Frames.Configuration
{
    /// <summary>
    /// Prepayment configuration (credit limits, emergency credit, cut-off, friendly-credit timing,
    /// halt options, initial credit and load limit) of the prepayment section. One page serves
    /// every stored tariff.
    /// </summary>
    public class PrepaymentInformationFrame : BaseConfigFrame, IGbsmMeterConfigFrame
    {
        /// <summary>
        /// The load limit is stored in watts: kW times 10^3, with scaling factor -3.
        /// </summary>
        private const sbyte LoadLimitScalingFactor = -3;

        public PrepaymentInformationFrame()
        {
            InitializeComponent();
            Clear();
        }

        /// <summary>
        /// A new array is built on each get. Only currency amounts are listed, so the three minute
        /// boxes and the load-limit box keep the decimal places that InitializeComponent gives them
        /// (0 and 3).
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
        /// Money values are held in the currency's minor unit: two decimals, three for the
        /// currencies listed in CurrencyExp3 (OMR).
        /// </summary>
        private static byte CurrencyExponent
        {
            get
            {
                // Reads the product entry of the global dictionary. A null currency configuration
                // falls back to two decimals.
                CurrencyConfiguration currency = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey].CurrConfig;
                // The currency code is cast to ushort and checked against the values defined in
                // CurrencyExp3.
                if (currency != null && Enum.IsDefined(typeof(ConstantDeclaration.CurrencyExp3), (ushort)currency.CCode))
                {
                    return (byte)ConstantDeclaration.CurrencyExponents.PRECISION_THREE;
                }
                return (byte)ConstantDeclaration.CurrencyExponents.PRECISION_TWO;
            }
        }

        public void Clear()
        {
            byte exponent = CurrencyExponent;
            foreach (NumericUpDown box in MoneyBoxes)
            {
                // Replaces the two decimal places that AddValue gave these boxes, so a three-digit
                // currency shows and steps in thousandths.
                box.DecimalPlaces = exponent;
                // For example, exponent 3 gives an increment of 0.001, and exponent 2 gives 0.01.
                box.Increment = (decimal)Math.Pow(10, -exponent);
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

        public void LoadConfig(MeterConfiguration config)
        {
            try
            {
                if (config == null || config.PrepaymentSection == null || config.PrepaymentSection.PrepaymentConfiguration == null)
                {
                    Clear();
                    return;
                }
                PrepaymentConfiguration pre = config.PrepaymentSection.PrepaymentConfiguration;
                // Uses the exponent saved with the data, not the current currency. With
                // AccountTrailingDigit 2, a stored 12345 shows as 123.45.
                double scale = Math.Pow(10, pre.AccountTrailingDigit);
                // A value outside a box's Minimum and Maximum throws ArgumentOutOfRangeException,
                // which the catch shows. Boxes set before the failing one keep their new values,
                // and later ones keep their old ones.
                txtMaxCreditLimit.Value = (decimal)(pre.MaximumCreditLimit / scale);
                txtMaxVendLimit.Value = (decimal)(pre.MaximumVendLimit / scale);
                txtECLimit.Value = (decimal)(pre.ECLimit / scale);
                txtLowCreditAlarm.Value = (decimal)(pre.LowCreditAlarmThreshold / scale);
                txtECThreshold.Value = (decimal)(pre.ECThreshold / scale);
                txtLowECAlarm.Value = (decimal)(pre.LowECAlarmThreshold / scale);
                txtCutOffValue.Value = (decimal)(pre.CutOffValue / scale);
                txtCreditAmount.Value = (decimal)(pre.CreditAmount / scale);
                txtCutOffGrace.Value = pre.CutOffGracePeriod;
                txtFCWarning.Value = pre.FriendlyCreditWarning;
                txtFCEndGrace.Value = pre.InterruptSuspendPeriod;
                // For example, 6500 with DemandScalingFactor -3 shows as 6.5 kW.
                txtLoadLimit.Value = (decimal)(pre.LoadLimitBelowCutOff * Math.Pow(10, pre.DemandScalingFactor));
                chkHaltSCNoCredit.Checked = pre.HaltStandingChargeInNoCredit;
                chkHaltSCInEC.Checked = pre.HaltStandingChargeInEC;
                chkHaltDebtNoCredit.Checked = pre.HaltDebtInNoCredit;
                chkHaltDebtInEC.Checked = pre.HaltDebtInEC;
                chkResetDebt.Checked = pre.ResetDebtAmount;
            }
            catch (Exception ex)
            {
                MessageBox.Show("PREPAYMENT INFO : " + ex.Message.ToString());
            }
        }

        public bool SaveConfig(MeterConfiguration config, DateTime activationTime, uint issuerId)
        {
            // CurrConfig is read directly at the currency-code step, so it must be set for a save;
            // only CurrencyExponent allows it to be null.
            GlobalData globalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            // The default configuration has no prepayment section of its own until this page (or
            // the friendly-credit calendar page) writes one.
            if (config.PrepaymentSection == null)
            {
                // The only place activationTime and issuerId are used, and only when the section
                // has to be created.
                config.PrepaymentSection = new PrepaymentSection(activationTime, issuerId);
            }
            if (config.PrepaymentSection.PrepaymentConfiguration == null)
            {
                config.PrepaymentSection.PrepaymentConfiguration = new PrepaymentConfiguration();
            }
            PrepaymentConfiguration pre = config.PrepaymentSection.PrepaymentConfiguration;
            byte digits = CurrencyExponent;
            // With two digits the scale is 100, so 123.45 saves as (uint)12345.
            decimal scale = (decimal)Math.Pow(10, digits);
            pre.CurrencyCode = globalData.CurrConfig.CCode;
            // Stores the exponent used here, so the next LoadConfig divides by the same power of
            // ten.
            pre.AccountTrailingDigit = digits;
            pre.MaximumCreditLimit = (uint)(txtMaxCreditLimit.Value * scale);
            pre.MaximumVendLimit = (uint)(txtMaxVendLimit.Value * scale);
            pre.ECLimit = (uint)(txtECLimit.Value * scale);
            pre.LowCreditAlarmThreshold = (uint)(txtLowCreditAlarm.Value * scale);
            // An int, because this box and the cut-off value box allow negative values down to
            // -999999.
            pre.ECThreshold = (int)(txtECThreshold.Value * scale);
            pre.LowECAlarmThreshold = (uint)(txtLowECAlarm.Value * scale);
            pre.CutOffValue = (int)(txtCutOffValue.Value * scale);
            pre.CreditAmount = (uint)(txtCreditAmount.Value * scale);
            // The byte casts fit, because these boxes are limited to 0..255.
            pre.CutOffGracePeriod = (byte)txtCutOffGrace.Value;
            pre.FriendlyCreditWarning = (byte)txtFCWarning.Value;
            pre.InterruptSuspendPeriod = (byte)txtFCEndGrace.Value;
            pre.DemandScalingFactor = LoadLimitScalingFactor;
            // The box maximum of 65.535 kW times 1000 gives 65535, the largest ushort. The 6.5 kW
            // example saves as 6500.
            pre.LoadLimitBelowCutOff = (ushort)(txtLoadLimit.Value * 1000);
            pre.HaltStandingChargeInNoCredit = chkHaltSCNoCredit.Checked;
            pre.HaltStandingChargeInEC = chkHaltSCInEC.Checked;
            pre.HaltDebtInNoCredit = chkHaltDebtNoCredit.Checked;
            pre.HaltDebtInEC = chkHaltDebtInEC.Checked;
            pre.ResetDebtAmount = chkResetDebt.Checked;
            return true;
        }

        private void previousBtn_Click(object sender, EventArgs e)
        {
            NavigationOfFrames.PreviousBtn_Click(sender, e, this.treeNode);
        }

        private void nextBtn_Click(object sender, EventArgs e)
        {
            // Passes no tariff index, because this one page serves every stored tariff.
            NavigationOfFrames.NextBtn_Click(sender, e, this.treeNode, this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Rows are spaced 27 pixels apart, starting at y 22. For example, row 11 sits at y 319,
        /// with the label at x 6 and the box at x 300.
        /// </summary>
        private NumericUpDown AddValue(string label, string name, int row, int decimalPlaces, decimal minimum, decimal maximum)
        {
            FrameLayout.AddLabel(this.grpbxPrepaymentInfo, label, 6, 22 + row * 27);
            return FrameLayout.AddNumeric(this.grpbxPrepaymentInfo, name, 300, 22 + row * 27, decimalPlaces, minimum, maximum, null);
        }

        /// <summary>
        /// Uses the same row spacing, so the check boxes continue the value grid below the last
        /// box.
        /// </summary>
        private CheckBox AddFlag(string label, string name, int row)
        {
            return FrameLayout.AddCheck(this.grpbxPrepaymentInfo, name, label, 6, 22 + row * 27);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PrepaymentInformationFrame));
            this.nextBtn = new Button();
            this.previousBtn = new Button();
            this.bottomPanel.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            FrameLayout.AddNavigationButtons(this.applyBtn, this.readBtn, this.bottomPanel, this.previousBtn, this.nextBtn, this.previousBtn_Click, this.nextBtn_Click);
            this.contentPanel.AutoScroll = true;
            // 
            // grpbxPrepaymentInfo
            // 
            this.grpbxPrepaymentInfo = FrameLayout.AddGroup(this.contentPanel, "grpbxPrepaymentInfo", "Prepayment Information", 0, 500);
            this.txtMaxCreditLimit = AddValue("Maximum Credit Limit", "txtMaxCreditLimit", 0, 2, 0, 999999);
            this.txtMaxVendLimit = AddValue("Maximum Vend Amount Limit", "txtMaxVendLimit", 1, 2, 0, 999999);
            this.txtECLimit = AddValue("EC Limit", "txtECLimit", 2, 2, 0, 999999);
            this.txtLowCreditAlarm = AddValue("Low Credit Alarm Threshold", "txtLowCreditAlarm", 3, 2, 0, 999999);
            this.txtECThreshold = AddValue("EC Threshold", "txtECThreshold", 4, 2, -999999, 999999);
            this.txtLowECAlarm = AddValue("Low EC Alarm Threshold", "txtLowECAlarm", 5, 2, 0, 999999);
            this.txtCutOffValue = AddValue("Cut Off Value", "txtCutOffValue", 6, 2, -999999, 999999);
            this.txtCutOffGrace = AddValue("Cut Off Grace Period (mins)", "txtCutOffGrace", 7, 0, 0, 255);
            this.txtFCWarning = AddValue("Friendly Credit Warning (mins)", "txtFCWarning", 8, 0, 0, 255);
            this.txtFCEndGrace = AddValue("FC End Grace Period (mins)", "txtFCEndGrace", 9, 0, 0, 255);
            this.txtCreditAmount = AddValue("Initial Credit Amount", "txtCreditAmount", 10, 2, 0, 999999);
            this.txtLoadLimit = AddValue("Load Limit in Emergency Credit Zone (kW)", "txtLoadLimit", 11, 3, 0, 65.535m);
            this.chkHaltSCNoCredit = AddFlag("Halt standing charge when supply is self disconnected", "chkHaltSCNoCredit", 12);
            this.chkHaltSCInEC = AddFlag("Halt standing charge in Emergency Credit Zone", "chkHaltSCInEC", 13);
            this.chkHaltDebtNoCredit = AddFlag("Halt debt (Time-based) when supply is self disconnected", "chkHaltDebtNoCredit", 14);
            this.chkHaltDebtInEC = AddFlag("Halt debt (Time-based) in Emergency Credit Zone", "chkHaltDebtInEC", 15);
            this.chkResetDebt = AddFlag("Reset Debt Amount", "chkResetDebt", 16);
            // 
            // PrepaymentInformationFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Caption = "Prepayment Information";
            this.Name = "PrepaymentInformationFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = ((System.Drawing.Image)(resources.GetObject("$this.PlugInImage")));
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private IContainer components = null;
        private GroupBox grpbxPrepaymentInfo;
        private NumericUpDown txtMaxCreditLimit;
        private NumericUpDown txtMaxVendLimit;
        private NumericUpDown txtECLimit;
        private NumericUpDown txtLowCreditAlarm;
        private NumericUpDown txtECThreshold;
        private NumericUpDown txtLowECAlarm;
        private NumericUpDown txtCutOffValue;
        private NumericUpDown txtCutOffGrace;
        private NumericUpDown txtFCWarning;
        private NumericUpDown txtFCEndGrace;
        private NumericUpDown txtCreditAmount;
        private NumericUpDown txtLoadLimit;
        private CheckBox chkHaltSCNoCredit;
        private CheckBox chkHaltSCInEC;
        private CheckBox chkHaltDebtNoCredit;
        private CheckBox chkHaltDebtInEC;
        private CheckBox chkResetDebt;
        private Button nextBtn;
        private Button previousBtn;
    }
}
