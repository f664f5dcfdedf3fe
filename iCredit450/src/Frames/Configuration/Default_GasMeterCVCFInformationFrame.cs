/*
 * Shows the calorific value, its unit and the conversion factor of a default gas meter
 * configuration in read-only controls, and writes them into the shared default meter config. The
 * constructor binds the unit list through Clear. LoadConfig turns the scaled integers of a
 * GasMeterSection into decimals for the spinners. SaveConfig first reloads the controls from
 * SetDefaultConfigurationValues.MtrConfig, then scales them back into a new GasMeterSection stored
 * on the product-info GlobalData entry. Previous and Next hand off to NavigationOfFrames.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using JalnoDor;
using NorriLiaMeters.Common.SharedFunctions;
using NorriLiaMeters.Common.DataOperation;
using static NorriLiaMeters.Common.DataOperation.GBSMMasterData;
using NorriLia.Interpretation.ZSep;
using ObteVan;
using iCredit450.Classes;

namespace iCredit450.Frames.Configuration
{
    public partial class Default_GasMeterCVCFInformationFrame : BaseConfigFrame, IGbsmMeterConfigFrame
    {
        private PanelMeter _panelMeter;
        Config_SetDefaultMeterTariffFrame _metertariffframe;
        private MainFrame _mainFrame;

        private DataFilter ObjDataFilter;
        List<CalorificValueUnit> cvunitlist;

        public Default_GasMeterCVCFInformationFrame(Config_SetDefaultMeterTariffFrame MeterTariffframe, MainFrame mainFrame)
        {
            _mainFrame = mainFrame;
            // MeterTariffframe must not be null, since its PanelMeter is read here.
            _panelMeter = MeterTariffframe.PanelMeter;
            _metertariffframe = MeterTariffframe;
            InitializeComponent();
            // Clear binds cmbxCalorificUnit, which exists only once InitializeComponent has run,
            // so it has to come after it.
            Clear();
        }

        #region Publicfunction

        //To Clear Form
        public void Clear()
        {
            //Bind Calorific Unit
            ObjDataFilter = new DataFilter();
             cvunitlist = new List<CalorificValueUnit>(ObjDataFilter.GetGBSMCVUnitSupported());
             cmbxCalorificUnit.DisplayMember = "CVUnitDescription";
            cmbxCalorificUnit.ValueMember = "CVUnitId";
            cmbxCalorificUnit.DataSource = cvunitlist;
            // Unit id 1 is the initial selection, matched against the CVUnitId ValueMember.
            cmbxCalorificUnit.SelectedValue = 1;
        }

        //To Load Config Data
        public void LoadConfig(MeterConfiguration config)
        {
            try
            {

                GasMeterSection gasSection = config != null ? config.GasMeterSection : null;

                // A null config or gas section only rebinds the unit list; the spinners keep
                // whatever values they already hold.
                if (config == null || config.GasMeterSection == null)
                {
                    Clear();
                    return;
                }
                // The stored integer is divided by 10^TrailingDigit, e.g. 39300 with 3 digits
                // gives 39.3. A result outside 20.0–80.0 makes NumericUpDown throw, which the
                // catch turns into a message box.
                txtbxCalorificValue.Value = (decimal)1 * (decimal)((double)(gasSection.CalorificValueConfig.CalorificValue) / Math.Pow(10, gasSection.CalorificValueConfig.TrailingDigit));
                // Same scaling: 1022640 with 6 digits gives 1.02264, and the allowed range is
                // 0.5–1.5.
                txtbxConversionFactor.Value = (decimal)1 * (decimal)((double)gasSection.ConversionFactorConfig.ConversionFactor /(double) Math.Pow(10, gasSection.ConversionFactorConfig.TrailingDigit));
                cmbxCalorificUnit.SelectedValue = (Int32)gasSection.CalorificValueConfig.CalorificValueUnit;
            }
            catch (Exception ex)
            {
                // Errors are shown and not rethrown, so callers go on with whatever the controls
                // held.
                MessageBox.Show("DEFAULT GAS CONFIGURATION : " + ex.Message.ToString());
            }
        }
        public bool SaveConfig(MeterConfiguration config, DateTime activationTime, UInt32 issuerId)
        {
            // The controls are reset from the default MtrConfig, so the values saved below are
            // that config's values and not any earlier edit on this frame.
            LoadConfig(SetDefaultConfigurationValues.MtrConfig);
            GasMeterSection gasSection = config.GasMeterSection;



            GlobalData getdefaultMeter = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            // The new section takes its activation time and issuer id from the product-info
            // GlobalData entry.
            gasSection = new GasMeterSection(getdefaultMeter.ActivationTime, getdefaultMeter.IssuerId);

            gasSection.CalorificValueConfig = new CvConfiguration();
            gasSection.ConversionFactorConfig = new CfConfiguration();

            // These are fixed scales: the conversion factor is stored in millionths and the
            // calorific value in thousandths. LoadConfig reads them back through TrailingDigit.
            gasSection.ConversionFactorConfig.TrailingDigit = (byte)6;
            gasSection.CalorificValueConfig.TrailingDigit = (byte)3;
            // 39.3 × 10^3 gives 39300, and the cast to UInt32 drops any fraction.
            gasSection.CalorificValueConfig.CalorificValue = (UInt32)((double)txtbxCalorificValue.Value * Math.Pow(10, gasSection.CalorificValueConfig.TrailingDigit));
            // SelectedValue holds the bound CVUnitId as a boxed Int32, which is unboxed and then
            // narrowed to a byte before becoming the enum.
            gasSection.CalorificValueConfig.CalorificValueUnit = (ZbCalorificValueUnit)(Byte)(Int32)cmbxCalorificUnit.SelectedValue;
            gasSection.ConversionFactorConfig.ConversionFactor = (UInt32)((double)txtbxConversionFactor.Value * Math.Pow(10, gasSection.ConversionFactorConfig.TrailingDigit));

            // Replaces the section on the shared entry's DefaultMeterConfig, and the method
            // returns true in every case.
            getdefaultMeter.DefaultMeterConfig.GasMeterSection = gasSection;

            return true;
        }

        #endregion

        private void GasMeterCVCFInformationFrame_Load(object sender, EventArgs e)
        {
            GasMeterSection gasSection = SetDefaultConfigurationValues.MtrConfig.GasMeterSection;




            // Both groups are disabled, so the values can be seen but not edited here.
            grpbxCalorificValueInfo.Enabled = grpbxConversionFactorInfo.Enabled = false;
        }

        private void previousBtn_Click(object sender, EventArgs e)
        {
            NavigationOfFrames.PreviousBtn_Click(sender, e, treeNode);
        }

        private void nextBtn_Click(object sender, EventArgs e)
        {
            NavigationOfFrames.NextBtn_Click(sender, e, treeNode, this);
        }


        private void NumericUpDownValue_ValueChanged(object sender, EventArgs e)
        {
            // Both spinners share this handler, which passes the changed control to
            // NavigationOfFrames.
            NavigationOfFrames.NumericUpDownValueChangeHandler(((NumericUpDown)sender));
        }
    }
}
