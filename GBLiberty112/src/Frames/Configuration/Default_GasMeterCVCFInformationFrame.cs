/*
 * Shows the default gas calorific value, its unit and the conversion factor in disabled controls,
 * and converts them between scaled integers and decimals. The constructor calls Clear to bind the
 * calorific-unit list. LoadConfig falls back to Clear when there is no gas section. Otherwise it
 * divides each stored integer by 10^TrailingDigit. SaveConfig first reloads the shared defaults
 * into the controls. It then builds a new GasMeterSection from them with 3 and 6 trailing digits
 * and stores it on the global default meter configuration.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NorriLiaMeters.Common.DataOperation;
using static NorriLiaMeters.Common.DataOperation.GBSMMasterData;
using JalnoDor;
using NorriLia.Interpretation.ZSep;
using NorriLiaMeters.Common.SharedFunctions;
using GBLiberty112.Classes;
using NorriLia.Interpretation;

namespace GBLiberty112.Frames.Configuration
{
    public partial class Default_GasMeterCVCFInformationFrame : BaseConfigFrame, IGbsmMeterConfigFrame
    {
        #region DataMember
        private DataFilter ObjDataFilter;
        #endregion

        #region CVUnitId
        private List<CalorificValueUnit> cvunitlist;
        #endregion

        #region Constructor
        public Default_GasMeterCVCFInformationFrame()
        {
            InitializeComponent();
            this.Clear();
        }
        #endregion

        #region Methods

        /// <summary>
        /// Replaces the filter and the bound list on every call and selects CVUnitId 1; the numeric
        /// controls keep their current values.
        /// </summary>
        public void Clear()
        {
            // Create the filter object
            ObjDataFilter = new DataFilter();
            cvunitlist = new List<CalorificValueUnit>(ObjDataFilter.GetGBSMCVUnitSupported());

            cmbxCalorificUnit.DisplayMember = "CVUnitDescription";
            cmbxCalorificUnit.ValueMember = "CVUnitId";
            cmbxCalorificUnit.DataSource = cvunitlist;
            cmbxCalorificUnit.SelectedValue = 1;
        }

        /// <summary>        
        /// IGbsmMeterConfigFrame members
        /// </summary>
        /// <param name="config"></param>
        public void LoadConfig(MeterConfiguration config)
        {
            try
            {
                // A null config or gas section only rebinds the unit list.
                if (config == null || config.GasMeterSection == null)
                {
                    /* Clear all the fields and return */
                    this.Clear();
                    return;
                }
                GasMeterSection _gasmeterdata = config.GasMeterSection;
                // A stored 39300 with TrailingDigit 3 gives 39.3; a value outside 20.0 to 80.0
                // makes the setter throw.
                this.txtbxCalorificValue.Value = (decimal)(_gasmeterdata.CalorificValueConfig.CalorificValue / Math.Pow(10, _gasmeterdata.CalorificValueConfig.TrailingDigit));
                // If this or the line above throws, later assignments are skipped, and the
                // exception is only reported in a message box.
                this.txtbxConversionFactor.Value = (decimal)(_gasmeterdata.ConversionFactorConfig.ConversionFactor / Math.Pow(10, _gasmeterdata.ConversionFactorConfig.TrailingDigit));
                this.cmbxCalorificUnit.SelectedValue = (int)_gasmeterdata.CalorificValueConfig.CalorificValueUnit;
            }
            catch (Exception gasmetercverr)
            {
                // Errors are shown to the user rather than rethrown, so the caller cannot see that
                // loading failed.
                MessageBox.Show("DEFAULT GAS CONFIGURATION : " + gasmetercverr.Message.ToString());
            }
        }

        /// <summary>
        /// IGbsmMeterConfigFrame members
        /// </summary>
        /// <param name="config"></param>
        /// <param name="activationTime"></param>
        /// <param name="issuerId"></param>
        /// <returns></returns>
        public bool SaveConfig(MeterConfiguration config, DateTime activationTime, uint issuerId)
        {
            // Loads the shared defaults into the controls, so the values saved below come from
            // them rather than from earlier user edits.
            LoadConfig(SetDefaultConfigurationValues.MtrConfig);
            // config must be non-null because of this dereference, though the section read here is
            // replaced and config is not updated.
            GasMeterSection _gasmeterSection = config.GasMeterSection;
            GlobalData _gd = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];             
            _gasmeterSection = new GasMeterSection(_gd.ActivationTime,_gd.IssuerId);
            _gasmeterSection.CalorificValueConfig = new CvConfiguration();
            _gasmeterSection.ConversionFactorConfig = new CfConfiguration();
            _gasmeterSection.ConversionFactorConfig.TrailingDigit = 6;
            _gasmeterSection.CalorificValueConfig.TrailingDigit = 3;
            // 39.3 scales to about 39300; the product is rounded to the nearest whole number
            // before the uint cast.
            _gasmeterSection.CalorificValueConfig.CalorificValue = (uint)Math.Round((double)this.txtbxCalorificValue.Value * Math.Pow(10, _gasmeterSection.CalorificValueConfig.TrailingDigit));
            // The unboxing cast works only when the selected item's CVUnitId is a boxed int; no
            // selection gives null and throws.
            _gasmeterSection.CalorificValueConfig.CalorificValueUnit = (ZbCalorificValueUnit)Convert.ToByte((int)this.cmbxCalorificUnit.SelectedValue);
            // The factor 1.02264 times 10^6 rounds to 1022640.
            _gasmeterSection.ConversionFactorConfig.ConversionFactor = (uint)Math.Round((double)this.txtbxConversionFactor.Value * Math.Pow(10, _gasmeterSection.ConversionFactorConfig.TrailingDigit));
            // The result goes only to the global default configuration, and the method returns
            // true on every path that does not throw.
            _gd.DefaultMeterConfig.GasMeterSection = _gasmeterSection;
            return true;
        }

        #endregion

        #region Events
        private void GasMeterCVCFInformationFrame_Load(object sender, EventArgs e)
        {

            GasMeterSection gms = SetDefaultConfigurationValues.MtrConfig.GasMeterSection;
            // The chained assignment disables both group boxes, so the values are view-only.
            grpbxCalorificValueInfo.Enabled = grpbxConversionFactorInfo.Enabled = false;
        }

        private void previousBtn_Click(object sender, EventArgs e)
        {
            // Hands navigation to the shared helper along with this frame's tree node.
            NavigationOfFrames.PreviousBtn_Click(sender, e, this.treeNode);
        }

        private void nextBtn_Click(object sender, EventArgs e)
        {
            NavigationOfFrames.NextBtn_Click(sender, e, this.treeNode, this, 0);
        }

        private void NumericUpDownValue_ValueChanged(object sender, EventArgs e)
        {
            // Passes the changed control, or null if the sender is not a NumericUpDown, to the
            // shared helper.
            NavigationOfFrames.NumericUpDownValueChangeHandler(sender as NumericUpDown);
        }
        #endregion
    }
}
