/*
 * Shows and edits a gas meter's calorific value, its unit and its conversion factor within a
 * configuration sequence. LoadConfig turns stored scaled integers back into decimals by dividing
 * by 10 to the power of each TrailingDigit, and SaveConfig does the reverse with fixed trailing
 * digits of 1 and 6. Clear rebuilds the unit list from a DataFilter and selects unit id 1; it runs
 * at construction and whenever stored values are not loaded. Previous and Next hand navigation to
 * NavigationOfFrames with this frame's tree node.
 */
using JalnoDor;
using NorriLiaMeters.Common;
using NorriLia.Interpretation.ZSep;
using System;
using System.Windows.Forms;
using NorriLiaMeters.Common.DataOperation;
using NorriLiaMeters.Common.SharedFunctions;
using System.Collections.Generic;
using iCredit450.Classes;
using CalorificValueUnit = NorriLiaMeters.Common.DataOperation.GBSMMasterData.CalorificValueUnit;

namespace iCredit450.Frames.Configuration
{
    public partial class GasMeterCVCFInformationFrame : BaseConfigFrame, IGbsmMeterConfigFrame
    {
        #region Constructor

        PanelMeter _panelMeter;
        Config_MeterTariffFrame _metertariffframe;
        MainFrame _mainFrame;
        DataFilter ObjDataFilter;
        /// <summary>
        /// Bound to cmbxCalorificUnit as its DataSource and replaced by each call to Clear.
        /// </summary>
        List<CalorificValueUnit> cvunitlist;       

        public GasMeterCVCFInformationFrame(Config_MeterTariffFrame MeterTariffframe, MainFrame mainFrame)
        {
            _mainFrame = mainFrame;
            _panelMeter = MeterTariffframe.PanelMeter;
            _metertariffframe = MeterTariffframe;
            // InitializeComponent must run before Clear, because Clear binds cmbxCalorificUnit,
            // which the designer code creates.
            InitializeComponent();
            Clear();
        }

        #endregion

        #region Methods

        public void Clear()
        {
            ObjDataFilter = new DataFilter();
            cvunitlist = new List<CalorificValueUnit>(ObjDataFilter.GetGBSMCVUnitSupported());
            cmbxCalorificUnit.DisplayMember = "CVUnitDescription";
            cmbxCalorificUnit.ValueMember = "CVUnitId";
            cmbxCalorificUnit.DataSource = cvunitlist;
            // Selects the entry whose CVUnitId is 1, so a fresh frame shows that unit by default.
            cmbxCalorificUnit.SelectedValue = 1;
        }

        #endregion
        #region IGbsmMeterConfigFrame Members

        public void LoadConfig(MeterConfiguration config)
        {
            try
            {
                GasMeterSection gasConfig = (config != null) ? config.GasMeterSection : null;

                if ((config == null) || (config.GasMeterSection == null))
                {                    
                    this.Clear();
                }
                else
                {
                    // When GlobalDataInfo.UpdatedOnLoad is set, the stored values are ignored and
                    // the defaults are shown, even though a gas section exists.
                    if (GlobalDataInfo.UpdatedOnLoad)
                    {
                        Clear();
                        return;
                    }

                    // Example: CalorificValue 393 with TrailingDigit 1 gives 393 / 10 = 39.3. A
                    // result outside the control's 20.0 to 80.0 range makes the Value setter
                    // throw, and the catch below reports it.
                    txtbxCalorificValue.Value = (decimal)((gasConfig.CalorificValueConfig.CalorificValue) / Math.Pow(10, gasConfig.CalorificValueConfig.TrailingDigit));
                    
                    // Example: ConversionFactor 1022640 with TrailingDigit 6 gives 1.02264, which
                    // must lie within the control's 0.5 to 1.5 range.
                    txtbxConversionFactor.Value = (decimal)((gasConfig.ConversionFactorConfig.ConversionFactor) / Math.Pow(10, gasConfig.ConversionFactorConfig.TrailingDigit));
                    
                    cmbxCalorificUnit.SelectedValue = (int)gasConfig.CalorificValueConfig.CalorificValueUnit;

                }

            }
            catch (Exception ex)
            {

                // Any failure is shown in a message box, including a null CalorificValueConfig or
                // ConversionFactorConfig. Fields set before the failing step keep their new
                // values.
                MessageBox.Show("GAS METER CV/CF CONFIG : " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// The config and its GasMeterSection must not be null, because neither is checked. The
        /// method returns false and leaves the config untouched when either text is empty. On
        /// success it replaces both sub-configurations with new objects.
        /// </summary>
        public bool SaveConfig(MeterConfiguration config,
                                     DateTime activationTime,
                                     uint issuerId)
        {
            //validate input 

            GasMeterSection gasMeterSectionObj = config.GasMeterSection;

            // An emptied up-down box is rejected here, before any number conversion runs.
            if (String.IsNullOrEmpty(txtbxCalorificValue.Text))
            {
                MessageBox.Show("Please enter Calorific Value.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                return false;
            }

            if (String.IsNullOrEmpty(txtbxConversionFactor.Text))
            {
                MessageBox.Show("Please enter Conversion Factor.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                return false;
            }           

            gasMeterSectionObj.CalorificValueConfig = new CvConfiguration();
            gasMeterSectionObj.ConversionFactorConfig = new CfConfiguration();

            // These trailing digits match the controls' DecimalPlaces (6 and 1), so the scaled
            // integers keep every digit shown.
            gasMeterSectionObj.ConversionFactorConfig.TrailingDigit = 6;
            gasMeterSectionObj.CalorificValueConfig.TrailingDigit = 1;
            //Save to config section
            gasMeterSectionObj.CalorificValueConfig.CalorificValue = (uint)Convert.ToDecimal(Convert.ToDouble(txtbxCalorificValue.Text) * Math.Pow(10, gasMeterSectionObj.CalorificValueConfig.TrailingDigit));
            // The selected CVUnitId is narrowed to a byte and cast to ZbCalorificValueUnit.
            gasMeterSectionObj.CalorificValueConfig.CalorificValueUnit = (ZbCalorificValueUnit)((byte)(int)cmbxCalorificUnit.SelectedValue);
            // Example: the text 1.022640 becomes 1022640. In the same way, the calorific text 39.3
            // above becomes 393.
            gasMeterSectionObj.ConversionFactorConfig.ConversionFactor = (uint)Convert.ToDecimal(Convert.ToDouble(txtbxConversionFactor.Text) * Math.Pow(10, gasMeterSectionObj.ConversionFactorConfig.TrailingDigit));            
            return true;
        }

        #endregion

        #region Events

        private void GasMeterCVCFInformationFrame_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Used to move to previous frame in the configuration session
        /// </summary>
        /// <param name="sender">Contains sender details</param>
        /// <param name="e">Contains event arguments</param>
        private void previousBtn_Click(object sender, EventArgs e)
        {
            NavigationOfFrames.PreviousBtn_Click(sender, e, this.treeNode);
        }

        /// <summary>
        /// Used to move to next frame in the configuration session
        /// </summary>
        /// <param name="sender">Contains sender details</param>
        /// <param name="e">Contains event arguments</param>
        private void nextBtn_Click(object sender, EventArgs e)
        {
            // Unlike Previous, Next also passes this frame to the navigation helper.
            NavigationOfFrames.NextBtn_Click(sender, e, this.treeNode, this);
        }

        private void NumericUpDownValue_ValueChanged(object sender, EventArgs e)
        {
            // Both up-down controls share this handler, so every value change goes to the common
            // NumericUpDown handling.
            NavigationOfFrames.NumericUpDownValueChangeHandler((NumericUpDown)sender);
        }

        #endregion
    }
}
