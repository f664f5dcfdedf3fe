/*
 * Edits the calorific value, its unit and the conversion factor for one gas tariff page, chosen by
 * the index passed to the constructor. Clear rebuilds the unit combo from DataFilter's supported
 * units and resets the defaults 39.3 and 1.02264. LoadConfig falls back to Clear when data is
 * missing or when GlobalDataInfo.UpdatedOnLoad is set for this index. Otherwise it scales the
 * stored integers down by their trailing digits. SaveConfig replaces both sub-configurations with
 * new ones holding the fixed trailing digits 1 and 6.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using JalnoDor;
using NorriLia.Interpretation.ZSep;
using NorriLiaMeters.Common.DataOperation;
using NorriLiaMeters.Common.SharedFunctions;
using GBLiberty112.Classes;
using static NorriLiaMeters.Common.DataOperation.GBSMMasterData;

namespace GBLiberty112.Frames.Configuration
{
    /// <summary>
    /// Calorific value and conversion factor of one stored gas tariff, chosen by the zero-based
    /// index given to the constructor.
    /// </summary>
    public class GasMeterCVCFInformationFrame : BaseConfigFrame, IGbsmMeterConfigFrame
    {
        private DataFilter ObjDataFilter;
        /// <summary>
        /// Data source of the unit combo, replaced by each Clear.
        /// </summary>
        private List<CalorificValueUnit> cvunitlist;
        /// <summary>
        /// Zero-based; it indexes GlobalDataInfo.UpdatedOnLoad, goes to NextBtn_Click and appears
        /// as index + 1 in error messages.
        /// </summary>
        private int _mTariffIndex = 0;

        public GasMeterCVCFInformationFrame(int TariffIndex)
        {
            _mTariffIndex = TariffIndex;
            InitializeComponent();
            // Binds the unit list, which the combo needs before LoadConfig selects a unit.
            Clear();
        }

        public void Clear()
        {
            ObjDataFilter = new DataFilter();
            cvunitlist = new List<CalorificValueUnit>(ObjDataFilter.GetGBSMCVUnitSupported());
            cmbxCalorificUnit.DisplayMember = "CVUnitDescription";
            cmbxCalorificUnit.ValueMember = "CVUnitId";
            cmbxCalorificUnit.DataSource = cvunitlist;
            // Selects the unit whose CVUnitId is 1, if the list holds one.
            cmbxCalorificUnit.SelectedValue = 1;
            txtbxCalorificValue.Value = 39.3m;
            // Both defaults lie inside the box ranges, 20 to 80 and 0.5 to 1.5.
            txtbxConversionFactor.Value = 1.02264m;
        }

        public void LoadConfig(MeterConfiguration config)
        {
            try
            {
                if (config == null || config.GasMeterSection == null || config.GasMeterSection.CalorificValueConfig == null)
                {
                    Clear();
                    return;
                }
                // When this tariff's flag is set, the stored values are ignored and the defaults
                // are shown.
                if (GlobalDataInfo.UpdatedOnLoad[_mTariffIndex])
                {
                    Clear();
                    return;
                }
                GasMeterSection gasConfig = config.GasMeterSection;
                // Stored values are integers scaled by 10^TrailingDigit, so 393 with 1 digit shows
                // as 39.3.
                txtbxCalorificValue.Value = (decimal)(gasConfig.CalorificValueConfig.CalorificValue / Math.Pow(10, gasConfig.CalorificValueConfig.TrailingDigit));
                // Same scaling as above: 1022640 with 6 digits shows as 1.02264. A result outside
                // 0.5 to 1.5, or outside 20 to 80 for the calorific value, makes the box throw,
                // and the catch reports it.
                txtbxConversionFactor.Value = (decimal)(gasConfig.ConversionFactorConfig.ConversionFactor / Math.Pow(10, gasConfig.ConversionFactorConfig.TrailingDigit));
                // The enum is cast to int so it compares with the integer CVUnitId values bound as
                // ValueMember.
                cmbxCalorificUnit.SelectedValue = (int)gasConfig.CalorificValueConfig.CalorificValueUnit;
            }
            catch (Exception ex)
            {
                MessageBox.Show("GAS METER CV/CF CONFIG : " + ex.Message.ToString());
            }
        }

        public bool SaveConfig(MeterConfiguration config, DateTime activationTime, uint issuerId)
        {
            if (String.IsNullOrEmpty(txtbxCalorificValue.Text))
            {
                // An empty box stops the save with false before config changes; index 0 is
                // reported as Configuration 1.
                MessageBox.Show("Please enter Calorific Value in Configuration " + (_mTariffIndex + 1).ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (String.IsNullOrEmpty(txtbxConversionFactor.Text))
            {
                MessageBox.Show("Please enter Conversion Factor in Configuration " + (_mTariffIndex + 1).ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // New objects replace both sub-configurations, so any member not set below keeps the
            // new object's default.
            GasMeterSection gasMeterSectionObj = config.GasMeterSection;
            gasMeterSectionObj.CalorificValueConfig = new CvConfiguration();
            gasMeterSectionObj.ConversionFactorConfig = new CfConfiguration();
            // The trailing digits match the boxes' decimal places, so 39.3 is stored as 393 and
            // 1.022640 as 1022640.
            gasMeterSectionObj.CalorificValueConfig.TrailingDigit = 1;
            gasMeterSectionObj.ConversionFactorConfig.TrailingDigit = 6;
            gasMeterSectionObj.CalorificValueConfig.CalorificValue = (uint)(txtbxCalorificValue.Value * 10);
            // SelectedValue holds the chosen item's CVUnitId, which is narrowed to byte before the
            // enum cast.
            gasMeterSectionObj.CalorificValueConfig.CalorificValueUnit = (ZbCalorificValueUnit)(byte)Convert.ToInt32(cmbxCalorificUnit.SelectedValue);
            gasMeterSectionObj.ConversionFactorConfig.ConversionFactor = (uint)(txtbxConversionFactor.Value * 1000000);
            return true;
        }

        private void previousBtn_Click(object sender, EventArgs e)
        {
            NavigationOfFrames.PreviousBtn_Click(sender, e, this.treeNode);
        }

        private void nextBtn_Click(object sender, EventArgs e)
        {
            // Passes this page's tariff index along with the frame.
            NavigationOfFrames.NextBtn_Click(sender, e, this.treeNode, this, _mTariffIndex);
        }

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

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(GasMeterCVCFInformationFrame));
            this.nextBtn = new Button();
            this.previousBtn = new Button();
            this.bottomPanel.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            FrameLayout.AddNavigationButtons(this.applyBtn, this.readBtn, this.bottomPanel, this.previousBtn, this.nextBtn, this.previousBtn_Click, this.nextBtn_Click);
            // 
            // grpbxCalorificValueInfo
            // 
            this.grpbxCalorificValueInfo = FrameLayout.AddGroup(this.contentPanel, "grpbxCalorificValueInfo", "Calorific Value", 0, 100);
            FrameLayout.AddLabel(this.grpbxCalorificValueInfo, "Calorific Value", 6, 30);
            this.txtbxCalorificValue = FrameLayout.AddNumeric(this.grpbxCalorificValueInfo, "txtbxCalorificValue", 190, 30, 1, 20, 80, this.NumericUpDownValue_ValueChanged);
            FrameLayout.AddTip(this.grpbxCalorificValueInfo, "( Min : 20.0 , Max : 80.0 )", 346, 30);
            FrameLayout.AddLabel(this.grpbxCalorificValueInfo, "Calorific Unit", 6, 64);
            this.cmbxCalorificUnit = FrameLayout.AddCombo(this.grpbxCalorificValueInfo, "cmbxCalorificUnit", 190, 64, 150);
            // 
            // grpbxConversionFactorInfo
            // 
            this.grpbxConversionFactorInfo = FrameLayout.AddGroup(this.contentPanel, "grpbxConversionFactorInfo", "Conversion Factor", 106, 66);
            FrameLayout.AddLabel(this.grpbxConversionFactorInfo, "Conversion Factor", 6, 30);
            this.txtbxConversionFactor = FrameLayout.AddNumeric(this.grpbxConversionFactorInfo, "txtbxConversionFactor", 190, 30, 6, 0.5m, 1.5m, this.NumericUpDownValue_ValueChanged);
            FrameLayout.AddTip(this.grpbxConversionFactorInfo, "( Min : 0.5 , Max : 1.5 )", 346, 30);
            // 
            // GasMeterCVCFInformationFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Caption = "Gas Meter CV/CF Information";
            this.Name = "GasMeterCVCFInformationFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = ((System.Drawing.Image)(resources.GetObject("$this.PlugInImage")));
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private IContainer components = null;
        private GroupBox grpbxCalorificValueInfo;
        private GroupBox grpbxConversionFactorInfo;
        private NumericUpDown txtbxCalorificValue;
        private NumericUpDown txtbxConversionFactor;
        private ComboBox cmbxCalorificUnit;
        private Button nextBtn;
        private Button previousBtn;
    }
}
