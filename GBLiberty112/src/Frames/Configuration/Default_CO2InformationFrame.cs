/*
 * Shows the default CO2 import value and unit as a read-only page and writes a fixed CO2 default
 * when the configuration is saved. The constructor and LoadConfig both run PopulateControls, which
 * binds the supported-unit list and, for product types 1 and 2, turns the stored CO2Value into the
 * decimal kept in co2value. The Load handler then copies that decimal and the stored unit into the
 * controls. SaveConfig ignores the on-screen number and writes the same fixed value into both the
 * passed configuration and the global DefCO2Config.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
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
    public partial class Default_CO2InformationFrame : BaseConfigFrame, IGbsmMeterConfigFrame
    {
        #region DataMember
        private DataFilter ObjDataFilter;
        private List<CO2Unit> co2unitlist;
        /// <summary>
        /// Decimal set by PopulateControls and shown by the Load handler; it stays 0 unless the
        /// product type is 1 or 2.
        /// </summary>
        decimal co2value;
        #endregion

        #region Constructor
        public Default_CO2InformationFrame()
        {
            InitializeComponent();            
            PopulateControls();
        }
        #endregion

        #region Methods


		/// <summary>
		/// Common method to populate the control with default value, this should be called at load time or even
		/// after reset operation
		/// </summary>
        private void PopulateControls()
        {
            // Create the filter object
            ObjDataFilter = new DataFilter();
            // Copies the supported units into a new list that the combo box binds to.
            co2unitlist = new List<CO2Unit>(ObjDataFilter.GetGBSMCO2UnitSupported());
            // DisplayMember and ValueMember are set before DataSource, so the binding shows
            // descriptions and SelectedValue matches on UnitId.
            cmbxCO2Unitimp.DisplayMember = "UnitDescription";
            cmbxCO2Unitimp.ValueMember = "UnitId";
            cmbxCO2Unitimp.DataSource = co2unitlist;
            cmbxCO2Unitimp.SelectedValue = 1;
            GlobalData _gd = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            pnlCO2ImpInfo.Visible=true;
            // Only product type 2 enables the unit combo, but the Load handler disables the whole
            // group box, which also blocks its child controls.
            if (_gd.selectedproducttype == 2)
            {
                cmbxCO2Unitimp.Enabled = true;
            }
            if (_gd.selectedproducttype == 1)
            {
                // Writes TrailingDigit 4 back onto the shared default configuration before it is
                // used as the divisor.
                SetDefaultConfigurationValues.MtrConfig.CO2Section.ImportCO2Info.TrailingDigit = 4;
                // A stored CO2Value of 5246 divided by 10^4 gives 0.5246.
                co2value = (decimal)(SetDefaultConfigurationValues.MtrConfig.CO2Section.ImportCO2Info.CO2Value / Math.Pow(10, SetDefaultConfigurationValues.MtrConfig.CO2Section.ImportCO2Info.TrailingDigit));
            }
            if (_gd.selectedproducttype == 2)
            {
                SetDefaultConfigurationValues.MtrConfig.CO2Section.ImportCO2Info.TrailingDigit = 4;
                co2value = (decimal)(SetDefaultConfigurationValues.MtrConfig.CO2Section.ImportCO2Info.CO2Value / Math.Pow(10, SetDefaultConfigurationValues.MtrConfig.CO2Section.ImportCO2Info.TrailingDigit));
            }
        }

        public void Clear()
        {
            ZbTariffType type = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey].DefaultMeterConfig.TariffSection.TariffInfo.TariffType;
            // Only credit single-register and postpay tariffs reset the fields; ZbTariffType has
            // neither (Import, Export, ImportExport, None), so every tariff type keeps what is shown.
        }

		/// <summary>        
		/// IGbsmMeterConfigFrame members
		/// </summary>
		/// <param name="config"></param>
        public void LoadConfig(MeterConfiguration config)
        {
            // Ignores config and rebuilds the controls from the shared defaults, so the unit
            // selection goes back to UnitId 1.
            PopulateControls();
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
            // Rebinds the combo first, so the unit read below is the one PopulateControls just
            // selected.
            LoadConfig(SetDefaultConfigurationValues.MtrConfig);
            // config and its CO2Section must be non-null because this line and the assignment
            // below dereference them.
            CO2Information _CO2Information = config.CO2Section.ImportCO2Info;
            GlobalData _gd = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];             
            _CO2Information = new CO2Information ();
            _CO2Information.TrailingDigit = 4; 
            // 0.5246 times 10^4 comes to about 5246; the uint cast drops any fraction left by the
            // double multiplication.
            _CO2Information.CO2Value = (uint)(double.Parse("0.5246", CultureInfo.InvariantCulture) * Math.Pow(10, _CO2Information.TrailingDigit));
            _CO2Information.Unit = (ZbCO2Unit)Convert.ToByte(Convert.ToInt32(cmbxCO2Unitimp.SelectedValue));
            config.CO2Section.ImportCO2Info = _CO2Information;
            // A separate CO2Section stamped with the global activation time and issuer id is built
            // for the global default, and its unit is fixed to KGperkWh.
            CO2Section _CO2Section = new CO2Section(_gd.ActivationTime,_gd.IssuerId);
            _CO2Section.ImportCO2Info = new CO2Information();
            _CO2Section.ImportCO2Info.TrailingDigit = 4; 
            _CO2Section.ImportCO2Info.CO2Value = (uint)(double.Parse("0.5246", CultureInfo.InvariantCulture) * Math.Pow(10, _CO2Section.ImportCO2Info.TrailingDigit));
            _CO2Section.ImportCO2Info.Unit = ZbCO2Unit.KGperkWh;
            _gd.DefCO2Config = _CO2Section;
            return true;
        }
        #endregion

        #region Events
        private void CO2ImportInformationFrame_Load(object sender, EventArgs e)
        {
                grpbxCO2ImpInfo.Enabled=false;
                // NumericUpDown throws if co2value is outside the designer range of 0 to 9.9999.
                txtCO2Valueimp.Value = co2value;
                cmbxCO2Unitimp.SelectedValue = (int)SetDefaultConfigurationValues.MtrConfig.CO2Section.ImportCO2Info.Unit;
        }

        private void previousBtn_Click(object sender, EventArgs e)
        {
            // Navigation is handed to the shared helper along with this frame's tree node.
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
