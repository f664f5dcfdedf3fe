/*
 * Edits the tax rates and the daily standing charge held in a configuration's PriceSection. The
 * constructor caches the product GlobalData entry, then Clear may lock the standing charge box and
 * PopulateControls sets its unit label from the currency. LoadConfig divides the stored integers
 * down for display. SaveConfig rejects empty boxes, scales the values back up, writes the standing
 * charge into PriceInformation and swaps in a fresh TaxInformation. Tax values use a power-of-ten
 * trailing digit, which is fixed at 2 on save, while the standing charge always uses thousandths.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using JalnoDor;
using NorriLiaMeters.Common.SharedFunctions;
using NorriLia.Interpretation.ZSep;
using P2PSmartMetersMultiElement.Classes;

namespace P2PSmartMetersMultiElement.Frames.Configuration
{
    /// <summary>
    /// Wizard page that edits the tax rates and daily standing charge of a MeterConfiguration.
    /// LoadConfig fills the controls from a configuration and SaveConfig writes them back.
    /// </summary>
    public class PriceTaxInformationFrame : BaseConfigFrame, IGbsmMeterConfigFrame
    {
        private PanelMeter _panelMeter;
        private Config_MeterTariffFrame _metertariffframe;
        private MainFrame _mainFrame;
        /// <summary>
        /// This is the product entry cached by the constructor. Clear reads selectedproductname
        /// from it, so Clear must not run before the constructor assigns this field.
        /// </summary>
        private GlobalData mGlobalData;

        #region Constructor
        #region Public Constructors
        /*! \brief methode manages Frame creation
         * 
         */
        public PriceTaxInformationFrame(Config_MeterTariffFrame MeterTariffframe, MainFrame mainFrame)
        {
            _mainFrame = mainFrame;
            _panelMeter = MeterTariffframe.PanelMeter;
            _metertariffframe = MeterTariffframe;
            InitializeComponent();
            // The lookup throws if ProductInfoKey is absent. Every later use of mGlobalData relies
            // on it being present.
            mGlobalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];

            // This runs after InitializeComponent because both calls touch controls created there.
            Clear();
            PopulateControls();
        }
        #endregion
        #endregion

        private void PopulateControls()
        {
            if (GlobalDataInfo.GlobalDataDic.ContainsKey(GlobalDataInfo.ProductInfoKey))
            {
                GlobalData mGData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];

                // Only the unit text changes by country. The stored scale of the standing charge
                // is the same for every country.
                if (mGData.CurrConfig.CCode == ZbCurrencyCode.Pound)
                {
                    lblstandingcharge.Text = "Standing Charge (pence/day)";
                }
                else if (mGData.CurrConfig.CCode == ZbCurrencyCode.OMR)
                {
                    lblstandingcharge.Text = "Standing Charge (Baisa/day)";
                }
                else
                {
                    // Every currency other than Pound and OMR falls through to the cent/day label.
                    lblstandingcharge.Text = "Standing Charge (cent/day)";
                }
            }
        }

        /// <summary>
        /// The designer subscribes this empty handler to Load. Deleting it also requires removing
        /// that subscription in InitializeComponent.
        /// </summary>
        private void PriceTaxInformationFrame_Load(object sender, EventArgs e)
        {

        }

        #region Public methods
        public void Clear()
        {
            // This only locks the standing charge input for this product. It does not reset any
            // control values.
            if (mGlobalData.selectedproductname == "Liberty 115")
            {
                // Nothing in this class sets Enabled back to true or hides the warning again, so
                // once locked the box stays locked for the life of the frame.
                ntxtbxstandingcharge.Enabled = false;
                lblStandingChargeWarning.Visible = true;
            }
        }

        public void LoadConfig(MeterConfiguration config)
        {
            try
            {
                // The null-guarded expression lets the test below check all three levels without
                // dereferencing a null section.
                TaxInformation taxInformation = (config != null && config.PriceSection != null) ? config.PriceSection.TaxInformation : null;

                if (config == null || config.PriceSection == null || taxInformation == null)
                {
                    Clear();
                    return;
                }
                // When UpdatedOnLoad is set, the configuration's values are ignored and the
                // controls keep their current contents.
                if (GlobalDataInfo.UpdatedOnLoad)
                {
                    Clear();
                    return;
                }

                // Stored values are scaled integers, divided by 10^FuelTaxRateTrailingDigit for
                // display. For example, 1250 with trailing digit 2 shows as 12.50. The domestic
                // percentage uses the same trailing digit as the fuel tax rates.
                txtbxDomesticPercentage.Value = (decimal)(taxInformation.DomesticPercentage / Math.Pow(10, taxInformation.FuelTaxRateTrailingDigit));
                // The division runs in double before the decimal cast. The tax boxes keep the
                // NumericUpDown default Maximum of 100, so a stored 10050 with trailing digit 2 is
                // 100.50 and throws into the catch.
                txtbxDomesticFuelTaxRate.Value = (decimal)(taxInformation.DomesticFuelTaxRate / Math.Pow(10, taxInformation.FuelTaxRateTrailingDigit));
                txtbxCommercialFuelTaxRate.Value = (decimal)(taxInformation.CommercialFuelTaxRate / Math.Pow(10, taxInformation.FuelTaxRateTrailingDigit));
                // The standing charge is stored in thousandths of the currency unit, so 12345
                // shows as 12.345. A value above the control Maximum of 999.000 throws, and that
                // exception is reported by the catch below.
                ntxtbxstandingcharge.Value = (decimal)(config.PriceSection.PriceInformation.StandingCharge / Math.Pow(10, 3));
            }
            catch (Exception e)
            {
                // Errors are shown to the user, not rethrown. Controls set before the failing line
                // keep their new values.
                MessageBox.Show("TAX INFO : " + e.Message.ToString());
            }
        }

        public bool SaveConfig(MeterConfiguration config, DateTime activationTime, uint issuerId)
        {
            // Nothing is written to config until every check has passed, so a false return leaves
            // the configuration unchanged.
            TaxInformation taxInformation = new TaxInformation();

            // This checks the displayed text of each input, so a cleared box is caught here before
            // conversion.
            if (String.IsNullOrEmpty(txtbxDomesticPercentage.Text))
            {
                // Each failed check shows its own message, moves focus to the empty box and
                // reports the failed save to the caller.
                MessageBox.Show("Please enter Domestic Percentage.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtbxDomesticPercentage.Focus();
                return false;
            }

            if (String.IsNullOrEmpty(txtbxDomesticFuelTaxRate.Text))
            {
                MessageBox.Show("Please enter Domestic Fuel Tax Rate.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtbxDomesticFuelTaxRate.Focus();
                return false;
            }

            if (String.IsNullOrEmpty(txtbxCommercialFuelTaxRate.Text))
            {
                MessageBox.Show("Please enter Commercial Fuel Tax Rate.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtbxCommercialFuelTaxRate.Focus();
                return false;
            }
            if (String.IsNullOrEmpty(ntxtbxstandingcharge.Text))
            {
                MessageBox.Show("Please enter Standing Charge.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ntxtbxstandingcharge.Focus();
                return false;
            }

            // This must be set before the three conversions below, because they scale by it. Save
            // always uses 2, whatever trailing digit was loaded.
            taxInformation.FuelTaxRateTrailingDigit = 2;

            // Entered values are scaled by 100 and cast, and the cast drops any fraction. For
            // example, 12.5 becomes 1250, and the maximum of 100.00 becomes 10000, which fits a
            // ushort.
            taxInformation.DomesticPercentage = (ushort)Convert.ToDecimal(Convert.ToDouble(txtbxDomesticPercentage.Text) * (Math.Pow(10, taxInformation.FuelTaxRateTrailingDigit)));
            taxInformation.DomesticFuelTaxRate = (uint)Convert.ToDecimal(Convert.ToDouble(txtbxDomesticFuelTaxRate.Text) * (Math.Pow(10, taxInformation.FuelTaxRateTrailingDigit)));
            taxInformation.CommercialFuelTaxRate = (uint)Convert.ToDecimal(Convert.ToDouble(txtbxCommercialFuelTaxRate.Text) * (Math.Pow(10, taxInformation.FuelTaxRateTrailingDigit)));

            // This reads Value rather than Text and scales by 1000, so 999.000 becomes 999000. It
            // requires that config.PriceSection and its PriceInformation are non-null.
            config.PriceSection.PriceInformation.StandingCharge = (uint)(ntxtbxstandingcharge.Value * 1000m);

            // The whole TaxInformation object is replaced, so any fields not set above take their
            // default values.
            config.PriceSection.TaxInformation = taxInformation;
            // Success is reported only after both the standing charge and the new TaxInformation
            // are stored.
            return true;
        }

        private void nextBtn_Click(object sender, EventArgs e)
        {
            NavigationOfFrames.NextBtn_Click(sender, e, treeNode, this);
        }
        private void previousBtn_Click(object sender, EventArgs e)
        {
            NavigationOfFrames.PreviousBtn_Click(sender, e, treeNode);
        }
        /// <summary>
        /// All four numeric boxes are wired to this handler in InitializeComponent, and it receives
        /// the changed box as sender.
        /// </summary>
        private void NumericUpDownValue_ValueChanged(object sender, EventArgs e)
        {
            NavigationOfFrames.NumericUpDownValueChangeHandler((NumericUpDown)sender);
        }
        #endregion
        /// <summary>
        /// The null check lets disposal pass when no component container was created. base.Dispose
        /// runs in every case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PriceTaxInformationFrame));
            this.grpbxTaxInformation = new System.Windows.Forms.GroupBox();
            this.lblStandingChargeWarning = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.ntxtbxstandingcharge = new System.Windows.Forms.NumericUpDown();
            this.lblstandingcharge = new System.Windows.Forms.Label();
            this.txtbxCommercialFuelTaxRate = new System.Windows.Forms.NumericUpDown();
            this.txtbxDomesticFuelTaxRate = new System.Windows.Forms.NumericUpDown();
            this.txtbxDomesticPercentage = new System.Windows.Forms.NumericUpDown();
            this.lblCommercialFuelTaxRate = new System.Windows.Forms.Label();
            this.lblDomesticFuelTaxRate = new System.Windows.Forms.Label();
            this.lblDomesticPercentage = new System.Windows.Forms.Label();
            this.nextBtn = new System.Windows.Forms.Button();
            this.previousBtn = new System.Windows.Forms.Button();
            bottomPanel.SuspendLayout();
            noConnectionPnl.SuspendLayout();
            contentPanel.SuspendLayout();
            this.grpbxTaxInformation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtbxstandingcharge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtbxCommercialFuelTaxRate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtbxDomesticFuelTaxRate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtbxDomesticPercentage)).BeginInit();
            this.SuspendLayout();
            // 
            // applyBtn
            // 
            this.applyBtn.Enabled = true;
            this.applyBtn.Visible = false;
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.previousBtn);
            this.bottomPanel.Controls.Add(this.nextBtn);
            this.bottomPanel.TabIndex = 1;
            this.bottomPanel.Controls.SetChildIndex(this.nextBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.previousBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.applyBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.readBtn, 0);
            // 
            // readBtn
            // 
            this.readBtn.Visible = false;
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.grpbxTaxInformation);
            this.contentPanel.TabIndex = 0;
            // 
            // grpbxTaxInformation
            // 
            this.grpbxTaxInformation.Controls.Add(this.lblStandingChargeWarning);
            this.grpbxTaxInformation.Controls.Add(this.label3);
            this.grpbxTaxInformation.Controls.Add(this.label2);
            this.grpbxTaxInformation.Controls.Add(this.label1);
            this.grpbxTaxInformation.Controls.Add(this.label4);
            this.grpbxTaxInformation.Controls.Add(this.ntxtbxstandingcharge);
            this.grpbxTaxInformation.Controls.Add(this.lblstandingcharge);
            this.grpbxTaxInformation.Controls.Add(this.txtbxCommercialFuelTaxRate);
            this.grpbxTaxInformation.Controls.Add(this.txtbxDomesticFuelTaxRate);
            this.grpbxTaxInformation.Controls.Add(this.txtbxDomesticPercentage);
            this.grpbxTaxInformation.Controls.Add(this.lblCommercialFuelTaxRate);
            this.grpbxTaxInformation.Controls.Add(this.lblDomesticFuelTaxRate);
            this.grpbxTaxInformation.Controls.Add(this.lblDomesticPercentage);
            this.grpbxTaxInformation.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpbxTaxInformation.Location = new System.Drawing.Point(0, 0);
            this.grpbxTaxInformation.Name = "grpbxTaxInformation";
            this.grpbxTaxInformation.Size = new System.Drawing.Size(576, 189);
            this.grpbxTaxInformation.TabIndex = 0;
            this.grpbxTaxInformation.TabStop = false;
            this.grpbxTaxInformation.Text = "Tax Information";
            // 
            // lblStandingChargeWarning
            // 
            this.lblStandingChargeWarning.AutoSize = true;
            this.lblStandingChargeWarning.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.lblStandingChargeWarning.ForeColor = System.Drawing.Color.Blue;
            this.lblStandingChargeWarning.Location = new System.Drawing.Point(6, 169);
            this.lblStandingChargeWarning.Name = "lblStandingChargeWarning";
            this.lblStandingChargeWarning.Size = new System.Drawing.Size(256, 13);
            this.lblStandingChargeWarning.TabIndex = 12;
            this.lblStandingChargeWarning.Text = "* Standing Charge can be configured via tariff in field.";
            this.lblStandingChargeWarning.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.label3.ForeColor = System.Drawing.Color.Blue;
            this.label3.Location = new System.Drawing.Point(342, 150);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(128, 13);
            this.label3.TabIndex = 11;
            this.label3.Text = "( Min : 0 , Max : 999.000 )";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.label2.ForeColor = System.Drawing.Color.Blue;
            this.label2.Location = new System.Drawing.Point(342, 112);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(122, 13);
            this.label2.TabIndex = 10;
            this.label2.Text = "( Min : 0 , Max : 100.00 )";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.label1.ForeColor = System.Drawing.Color.Blue;
            this.label1.Location = new System.Drawing.Point(342, 75);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(122, 13);
            this.label1.TabIndex = 9;
            this.label1.Text = "( Min : 0 , Max : 100.00 )";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.label4.ForeColor = System.Drawing.Color.Blue;
            this.label4.Location = new System.Drawing.Point(342, 38);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(122, 13);
            this.label4.TabIndex = 8;
            this.label4.Text = "( Min : 0 , Max : 100.00 )";
            // 
            // ntxtbxstandingcharge
            // 
            this.ntxtbxstandingcharge.DecimalPlaces = 3;
            this.ntxtbxstandingcharge.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.ntxtbxstandingcharge.Location = new System.Drawing.Point(174, 146);
            this.ntxtbxstandingcharge.Maximum = new decimal(new int[] {
            999000,
            0,
            0,
            196608});
            this.ntxtbxstandingcharge.Name = "ntxtbxstandingcharge";
            this.ntxtbxstandingcharge.Size = new System.Drawing.Size(165, 20);
            this.ntxtbxstandingcharge.TabIndex = 7;
            this.ntxtbxstandingcharge.ValueChanged += new System.EventHandler(this.NumericUpDownValue_ValueChanged);
            // 
            // lblstandingcharge
            // 
            this.lblstandingcharge.AutoSize = true;
            this.lblstandingcharge.Location = new System.Drawing.Point(6, 148);
            this.lblstandingcharge.Name = "lblstandingcharge";
            this.lblstandingcharge.Size = new System.Drawing.Size(147, 13);
            this.lblstandingcharge.TabIndex = 6;
            this.lblstandingcharge.Text = "Standing Charge (pence/day)";
            // 
            // txtbxCommercialFuelTaxRate
            // 
            this.txtbxCommercialFuelTaxRate.DecimalPlaces = 2;
            this.txtbxCommercialFuelTaxRate.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.txtbxCommercialFuelTaxRate.Location = new System.Drawing.Point(174, 109);
            this.txtbxCommercialFuelTaxRate.Name = "txtbxCommercialFuelTaxRate";
            this.txtbxCommercialFuelTaxRate.Size = new System.Drawing.Size(165, 20);
            this.txtbxCommercialFuelTaxRate.TabIndex = 5;
            this.txtbxCommercialFuelTaxRate.ValueChanged += new System.EventHandler(this.NumericUpDownValue_ValueChanged);
            // 
            // txtbxDomesticFuelTaxRate
            // 
            this.txtbxDomesticFuelTaxRate.DecimalPlaces = 2;
            this.txtbxDomesticFuelTaxRate.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.txtbxDomesticFuelTaxRate.Location = new System.Drawing.Point(174, 72);
            this.txtbxDomesticFuelTaxRate.Name = "txtbxDomesticFuelTaxRate";
            this.txtbxDomesticFuelTaxRate.Size = new System.Drawing.Size(165, 20);
            this.txtbxDomesticFuelTaxRate.TabIndex = 3;
            this.txtbxDomesticFuelTaxRate.Value = new decimal(new int[] {
            500,
            0,
            0,
            131072});
            this.txtbxDomesticFuelTaxRate.ValueChanged += new System.EventHandler(this.NumericUpDownValue_ValueChanged);
            // 
            // txtbxDomesticPercentage
            // 
            this.txtbxDomesticPercentage.DecimalPlaces = 2;
            this.txtbxDomesticPercentage.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.txtbxDomesticPercentage.Location = new System.Drawing.Point(174, 34);
            this.txtbxDomesticPercentage.Name = "txtbxDomesticPercentage";
            this.txtbxDomesticPercentage.Size = new System.Drawing.Size(165, 20);
            this.txtbxDomesticPercentage.TabIndex = 1;
            this.txtbxDomesticPercentage.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.txtbxDomesticPercentage.ValueChanged += new System.EventHandler(this.NumericUpDownValue_ValueChanged);
            // 
            // lblCommercialFuelTaxRate
            // 
            this.lblCommercialFuelTaxRate.AutoSize = true;
            this.lblCommercialFuelTaxRate.Location = new System.Drawing.Point(6, 110);
            this.lblCommercialFuelTaxRate.Name = "lblCommercialFuelTaxRate";
            this.lblCommercialFuelTaxRate.Size = new System.Drawing.Size(148, 13);
            this.lblCommercialFuelTaxRate.TabIndex = 4;
            this.lblCommercialFuelTaxRate.Text = "Commercial Fuel Tax Rate (%)";
            // 
            // lblDomesticFuelTaxRate
            // 
            this.lblDomesticFuelTaxRate.AutoSize = true;
            this.lblDomesticFuelTaxRate.Location = new System.Drawing.Point(6, 74);
            this.lblDomesticFuelTaxRate.Name = "lblDomesticFuelTaxRate";
            this.lblDomesticFuelTaxRate.Size = new System.Drawing.Size(138, 13);
            this.lblDomesticFuelTaxRate.TabIndex = 2;
            this.lblDomesticFuelTaxRate.Text = "Domestic Fuel Tax Rate (%)";
            // 
            // lblDomesticPercentage
            // 
            this.lblDomesticPercentage.AutoSize = true;
            this.lblDomesticPercentage.Location = new System.Drawing.Point(6, 37);
            this.lblDomesticPercentage.Name = "lblDomesticPercentage";
            this.lblDomesticPercentage.Size = new System.Drawing.Size(126, 13);
            this.lblDomesticPercentage.TabIndex = 0;
            this.lblDomesticPercentage.Text = "Domestic Percentage (%)";
            // 
            // nextBtn
            // 
            this.nextBtn.Location = new System.Drawing.Point(96, 6);
            this.nextBtn.Name = "nextBtn";
            this.nextBtn.Size = new System.Drawing.Size(75, 23);
            this.nextBtn.TabIndex = 11;
            this.nextBtn.Text = "&Next";
            this.nextBtn.UseVisualStyleBackColor = true;
            this.nextBtn.Click += new System.EventHandler(this.nextBtn_Click);
            // 
            // previousBtn
            // 
            this.previousBtn.Location = new System.Drawing.Point(15, 6);
            this.previousBtn.Name = "previousBtn";
            this.previousBtn.Size = new System.Drawing.Size(75, 23);
            this.previousBtn.TabIndex = 10;
            this.previousBtn.Text = "&Previous";
            this.previousBtn.UseVisualStyleBackColor = true;
            this.previousBtn.Click += new System.EventHandler(this.previousBtn_Click);
            // 
            // PriceTaxInformationFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Tax Information";
            this.Name = "PriceTaxInformationFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = ((System.Drawing.Image)(resources.GetObject("$this.PlugInImage")));
            this.Load += new System.EventHandler(this.PriceTaxInformationFrame_Load);
            bottomPanel.ResumeLayout(false);
            bottomPanel.PerformLayout();
            noConnectionPnl.ResumeLayout(false);
            noConnectionPnl.PerformLayout();
            contentPanel.ResumeLayout(false);
            this.grpbxTaxInformation.ResumeLayout(false);
            this.grpbxTaxInformation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtbxstandingcharge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtbxCommercialFuelTaxRate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtbxDomesticFuelTaxRate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtbxDomesticPercentage)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox grpbxTaxInformation;
        private System.Windows.Forms.Label lblCommercialFuelTaxRate;
        private System.Windows.Forms.Label lblDomesticFuelTaxRate;
        private System.Windows.Forms.Label lblDomesticPercentage;
        private System.Windows.Forms.NumericUpDown txtbxCommercialFuelTaxRate;
        private System.Windows.Forms.NumericUpDown txtbxDomesticFuelTaxRate;
        /// <summary>
        /// The designer starts this box at 100 and the domestic fuel tax rate box at 5.00. These
        /// values stay on screen when LoadConfig returns early.
        /// </summary>
        private System.Windows.Forms.NumericUpDown txtbxDomesticPercentage;
        private System.Windows.Forms.Button previousBtn;
        private System.Windows.Forms.Button nextBtn;
        /// <summary>
        /// The designer gives this box three decimal places, an increment of 0.001 and a Maximum of
        /// 999.000. LoadConfig and SaveConfig scale its value by 1000.
        /// </summary>
        private System.Windows.Forms.NumericUpDown ntxtbxstandingcharge;
        private System.Windows.Forms.Label lblstandingcharge;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// The four range labels only display the allowed limits. The limits actually enforced come
        /// from each box's Minimum and Maximum.
        /// </summary>
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// The designer hides this warning, and only Clear shows it, for the locked product.
        /// </summary>
        private System.Windows.Forms.Label lblStandingChargeWarning;
    }
}
