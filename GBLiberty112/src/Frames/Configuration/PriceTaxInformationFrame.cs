/*
 * Edits the tax rates and the daily standing charge of one stored tariff, chosen by the
 * constructor's index. LoadConfig turns the stored scaled integers into decimals for four
 * NumericUpDown controls, and SaveConfig turns them back. Tax values are always saved with two
 * decimal places and the standing charge in thousandths. The shared global data supplies the
 * currency, which only changes the standing-charge label, and a per-tariff flag that makes
 * LoadConfig show the defaults from Clear.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using JalnoDor;
using NorriLia.Interpretation.ZSep;
using NorriLiaMeters.Common.SharedFunctions;
using GBLiberty112.Classes;

namespace GBLiberty112.Frames.Configuration
{
    /// <summary>
    /// Tax information and standing charge of one stored tariff, chosen by the zero-based index
    /// given to the constructor.
    /// </summary>
    public class PriceTaxInformationFrame : BaseConfigFrame, IGbsmMeterConfigFrame
    {
        /// <summary>
        /// Product entry of the shared global data, read once in the constructor and used for the
        /// currency.
        /// </summary>
        private GlobalData mGlobalData;
        /// <summary>
        /// Zero-based tariff index: it selects this tariff's UpdatedOnLoad flag and appears plus 1
        /// in error messages.
        /// </summary>
        private int _mTariffIndex = 0;

        public PriceTaxInformationFrame(int TariffIndex)
        {
            _mTariffIndex = TariffIndex;
            InitializeComponent();
            // Must be read before PopulateControls, which uses its currency setting.
            mGlobalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            PopulateControls();
            Clear();
        }

        private void PopulateControls()
        {
            // Only the unit text changes with the currency; the stored scale of the standing
            // charge is the same for every currency (thousandths).
            if (mGlobalData.CurrConfig != null && mGlobalData.CurrConfig.CCode == ZbCurrencyCode.Euro)
            {
                lblstandingcharge.Text = "Standing Charge (cent/day)";
            }
            else
            {
                lblstandingcharge.Text = "Standing Charge (pence/day)";
            }
        }

        public void Clear()
        {
            // Defaults: 100 % domestic, 5 % domestic fuel tax, no commercial fuel tax and no
            // standing charge.
            txtbxDomesticPercentage.Value = 100;
            txtbxDomesticFuelTaxRate.Value = 5;
            txtbxCommercialFuelTaxRate.Value = 0;
            ntxtbxstandingcharge.Value = 0;
        }

        public void LoadConfig(MeterConfiguration config)
        {
            try
            {
                // The tax block is read only when config and its price section exist, so this line
                // never reads through a missing section.
                TaxInformation taxInformation = (config != null && config.PriceSection != null) ? config.PriceSection.TaxInformation : null;

                if (config == null || config.PriceSection == null || taxInformation == null)
                {
                    Clear();
                    return;
                }
                // When this tariff's flag is set, the defaults are shown instead of the loaded
                // values.
                if (GlobalDataInfo.UpdatedOnLoad[_mTariffIndex])
                {
                    Clear();
                    return;
                }

                // Stored values are scaled integers, divided by 10^FuelTaxRateTrailingDigit for
                // display, so 1250 with trailing digit 2 shows as 12.50.
                txtbxDomesticPercentage.Value = (decimal)(taxInformation.DomesticPercentage / Math.Pow(10, taxInformation.FuelTaxRateTrailingDigit));
                txtbxDomesticFuelTaxRate.Value = (decimal)(taxInformation.DomesticFuelTaxRate / Math.Pow(10, taxInformation.FuelTaxRateTrailingDigit));
                txtbxCommercialFuelTaxRate.Value = (decimal)(taxInformation.CommercialFuelTaxRate / Math.Pow(10, taxInformation.FuelTaxRateTrailingDigit));
                // The standing charge is stored in thousandths, so 12345 shows as 12.345.
                ntxtbxstandingcharge.Value = (decimal)(config.PriceSection.PriceInformation.StandingCharge / Math.Pow(10, 3));
            }
            catch (Exception e)
            {
                MessageBox.Show("TAX INFO : " + e.Message.ToString());
            }
        }

        public bool SaveConfig(MeterConfiguration config, DateTime activationTime, uint issuerId)
        {
            TaxInformation taxInformation = new TaxInformation();

            // A box the user has emptied still holds a Value, so each check looks at Text; the
            // failing box gets focus and the message counts configurations from 1.
            if (String.IsNullOrEmpty(txtbxDomesticPercentage.Text))
            {
                MessageBox.Show("Please enter Domestic Percentage in Configuration " + (_mTariffIndex + 1).ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtbxDomesticPercentage.Focus();
                return false;
            }
            if (String.IsNullOrEmpty(txtbxDomesticFuelTaxRate.Text))
            {
                MessageBox.Show("Please enter Domestic Fuel Tax Rate in Configuration " + (_mTariffIndex + 1).ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtbxDomesticFuelTaxRate.Focus();
                return false;
            }
            if (String.IsNullOrEmpty(txtbxCommercialFuelTaxRate.Text))
            {
                MessageBox.Show("Please enter Commercial Fuel Tax Rate in Configuration " + (_mTariffIndex + 1).ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtbxCommercialFuelTaxRate.Focus();
                return false;
            }
            if (String.IsNullOrEmpty(ntxtbxstandingcharge.Text))
            {
                MessageBox.Show("Please enter Standing Charge in Configuration " + (_mTariffIndex + 1).ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ntxtbxstandingcharge.Focus();
                return false;
            }

            // Saved with two decimal places, so 12.5 % is stored as 1250.
            taxInformation.FuelTaxRateTrailingDigit = 2;
            // Decimal-to-integer casts drop any further digits. With a range of 0 to 100 and two
            // decimals, the largest stored value is 10000, which fits a ushort.
            taxInformation.DomesticPercentage = (ushort)(txtbxDomesticPercentage.Value * 100);
            taxInformation.DomesticFuelTaxRate = (uint)(txtbxDomesticFuelTaxRate.Value * 100);
            taxInformation.CommercialFuelTaxRate = (uint)(txtbxCommercialFuelTaxRate.Value * 100);

            // Example: 12.345 per day becomes 12345, and the 0 to 999.000 range gives at most
            // 999000. Only the standing charge of the existing price information is set.
            config.PriceSection.PriceInformation.StandingCharge = (uint)(ntxtbxstandingcharge.Value * 1000);
            // The tax block is replaced, not edited, and is written only after all four checks
            // pass.
            config.PriceSection.TaxInformation = taxInformation;
            return true;
        }

        private void nextBtn_Click(object sender, EventArgs e)
        {
            NavigationOfFrames.NextBtn_Click(sender, e, treeNode, this, _mTariffIndex);
        }

        private void previousBtn_Click(object sender, EventArgs e)
        {
            NavigationOfFrames.PreviousBtn_Click(sender, e, treeNode);
        }

        /// <summary>
        /// All four numeric controls share this handler, which is wired in InitializeComponent; the
        /// shared handler receives the control that changed.
        /// </summary>
        private void NumericUpDownValue_ValueChanged(object sender, EventArgs e)
        {
            NavigationOfFrames.NumericUpDownValueChangeHandler((NumericUpDown)sender);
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
        /// The tip beside each box repeats the range that its AddNumeric arguments set: 0 to 100.00
        /// with two decimals for rates, and 0 to 999.000 with three decimals for the standing
        /// charge.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PriceTaxInformationFrame));
            this.nextBtn = new Button();
            this.previousBtn = new Button();
            this.bottomPanel.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            FrameLayout.AddNavigationButtons(this.applyBtn, this.readBtn, this.bottomPanel, this.previousBtn, this.nextBtn, this.previousBtn_Click, this.nextBtn_Click);
            // 
            // grpbxTaxInformation
            // 
            this.grpbxTaxInformation = FrameLayout.AddGroup(this.contentPanel, "grpbxTaxInformation", "Tax Information", 0, 170);
            this.lblDomesticPercentage = FrameLayout.AddLabel(this.grpbxTaxInformation, "Domestic Percentage (%)", 6, 30);
            this.txtbxDomesticPercentage = FrameLayout.AddNumeric(this.grpbxTaxInformation, "txtbxDomesticPercentage", 190, 30, 2, 0, 100, this.NumericUpDownValue_ValueChanged);
            FrameLayout.AddTip(this.grpbxTaxInformation, "( Min : 0 , Max : 100.00 )", 346, 30);
            this.lblDomesticFuelTaxRate = FrameLayout.AddLabel(this.grpbxTaxInformation, "Domestic Fuel Tax Rate (%)", 6, 64);
            this.txtbxDomesticFuelTaxRate = FrameLayout.AddNumeric(this.grpbxTaxInformation, "txtbxDomesticFuelTaxRate", 190, 64, 2, 0, 100, this.NumericUpDownValue_ValueChanged);
            FrameLayout.AddTip(this.grpbxTaxInformation, "( Min : 0 , Max : 100.00 )", 346, 64);
            this.lblCommercialFuelTaxRate = FrameLayout.AddLabel(this.grpbxTaxInformation, "Commercial Fuel Tax Rate (%)", 6, 98);
            this.txtbxCommercialFuelTaxRate = FrameLayout.AddNumeric(this.grpbxTaxInformation, "txtbxCommercialFuelTaxRate", 190, 98, 2, 0, 100, this.NumericUpDownValue_ValueChanged);
            FrameLayout.AddTip(this.grpbxTaxInformation, "( Min : 0 , Max : 100.00 )", 346, 98);
            this.lblstandingcharge = FrameLayout.AddLabel(this.grpbxTaxInformation, "Standing Charge (pence/day)", 6, 132);
            this.ntxtbxstandingcharge = FrameLayout.AddNumeric(this.grpbxTaxInformation, "ntxtbxstandingcharge", 190, 132, 3, 0, 999, this.NumericUpDownValue_ValueChanged);
            FrameLayout.AddTip(this.grpbxTaxInformation, "( Min : 0 , Max : 999.000 )", 346, 132);
            // 
            // PriceTaxInformationFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Caption = "Price and Tax Information";
            this.Name = "PriceTaxInformationFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = ((System.Drawing.Image)(resources.GetObject("$this.PlugInImage")));
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private IContainer components = null;
        private GroupBox grpbxTaxInformation;
        private Label lblDomesticPercentage;
        private Label lblDomesticFuelTaxRate;
        private Label lblCommercialFuelTaxRate;
        private Label lblstandingcharge;
        private NumericUpDown txtbxDomesticPercentage;
        private NumericUpDown txtbxDomesticFuelTaxRate;
        private NumericUpDown txtbxCommercialFuelTaxRate;
        private NumericUpDown ntxtbxstandingcharge;
        private Button nextBtn;
        private Button previousBtn;
    }
}
