/*
 * Moves a meter configuration's CO2 section to and from two value-and-unit control pairs. The
 * constructor fills both unit lists, shows or hides each group from the global tariff type, then
 * resets the controls. LoadConfig copies a stored section onto the controls through ShowInfo.
 * SaveConfig rebuilds the section from the controls through ReadInfo and also replaces the global
 * default CO2 section. Previous and Next pass navigation to NavigationOfFrames with the inherited
 * treeNode.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using JalnoDor;
using NorriLia.Interpretation.ZSep;
using NorriLiaMeters.Common.DataOperation;
using NorriLiaMeters.Common.SharedFunctions;
using GBHeatMeters.Classes;
using static NorriLiaMeters.Common.DataOperation.GBSMMasterData;

namespace GBHeatMeters.Frames.Configuration
{
    /// <summary>
    /// CO2 value and unit of the meter's import and export energy, as Default_CO2InformationFrame
    /// is for the default tariff. The import group is shown for import tariffs, the export group
    /// for export tariffs, both for import-export. Values are stored with 4 trailing digits, so
    /// 0.536 is stored as 5360.
    /// </summary>
    public partial class CO2InformationFrame : BaseConfigFrame, IGbsmMeterConfigFrame
    {
        private PanelMeter _panelMeter;
        private Config_MeterTariffFrame _metertariffframe;
        private MainFrame _mainFrame;
        private DataFilter ObjDataFilter;
        /// <summary>
        /// Scale used only when saving; loading divides by each record's own TrailingDigit, so a
        /// value stored with another scale still shows correctly.
        /// </summary>
        private const byte Co2TrailingDigit = 4;

        public CO2InformationFrame(Config_MeterTariffFrame MeterTariffframe, MainFrame mainFrame)
        {
            _mainFrame = mainFrame;
            _panelMeter = MeterTariffframe.PanelMeter;
            _metertariffframe = MeterTariffframe;
            // Must run before PopulateControls, because the combo boxes it binds are created here.
            InitializeComponent();
            PopulateControls();
        }

        private void PopulateControls()
        {
            ObjDataFilter = new DataFilter();
            cmbxCO2Unitimp.DisplayMember = "UnitDescription";
            cmbxCO2Unitimp.ValueMember = "UnitId";
            // Each box gets its own list so their selections stay independent; two boxes bound to
            // one list would share its current position.
            cmbxCO2Unitimp.DataSource = new List<CO2Unit>(ObjDataFilter.GetGBSMCO2UnitSupported());
            cmbxCO2Unitexp.DisplayMember = "UnitDescription";
            cmbxCO2Unitexp.ValueMember = "UnitId";
            cmbxCO2Unitexp.DataSource = new List<CO2Unit>(ObjDataFilter.GetGBSMCO2UnitSupported());

            // Visibility is decided once, at construction, from the global product data rather
            // than from any config passed in later.
            ZbTariffType tariffType = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey].MeterConfig.TariffSection.TariffInfo.TariffType;
            grpbxCO2ImpInfo.Visible = tariffType == ZbTariffType.Import || tariffType == ZbTariffType.ImportExport;
            grpbxCO2ExpInfo.Visible = tariffType == ZbTariffType.Export || tariffType == ZbTariffType.ImportExport;
            // Runs after binding so that setting SelectedValue can find the unit among the bound
            // items.
            Clear();
        }

        /// <summary>
        /// Unit id 1 (Kg/kWh) and a zero value on both sides.
        /// </summary>
        public void Clear()
        {
            txtCO2Valueimp.Value = 0;
            txtCO2Valueexp.Value = 0;
            cmbxCO2Unitimp.SelectedValue = (int)ZbCO2Unit.KGperkWh;
            cmbxCO2Unitexp.SelectedValue = (int)ZbCO2Unit.KGperkWh;
        }

        private static void ShowInfo(CO2Information info, NumericUpDown value, ComboBox unit)
        {
            // A missing side leaves its controls unchanged, e.g. the export pair when the stored
            // tariff is import-only.
            if (info == null)
            {
                return;
            }
            // Example: CO2Value 5360 with TrailingDigit 4 gives 5360 / 10000 = 0.536. A result
            // above the control's Maximum makes the setter throw, which LoadConfig's handler
            // catches.
            value.Value = (decimal)info.CO2Value / (decimal)Math.Pow(10, info.TrailingDigit);
            unit.SelectedValue = (int)info.Unit;
        }

        private static CO2Information ReadInfo(NumericUpDown value, ComboBox unit)
        {
            CO2Information info = new CO2Information();
            info.TrailingDigit = Co2TrailingDigit;
            // The control allows at most 4 decimals, so 0.536 becomes 5360, and the maximum 9.9999
            // becomes 99999, well within uint.
            info.CO2Value = (uint)Math.Round(value.Value * (decimal)Math.Pow(10, Co2TrailingDigit));
            // SelectedValue holds the bound UnitId, which is cast to the unit enum.
            info.Unit = (ZbCO2Unit)Convert.ToInt32(unit.SelectedValue);
            return info;
        }

        public void LoadConfig(MeterConfiguration config)
        {
            try
            {
                // When UpdatedOnLoad is set, stored values are ignored and the defaults are shown
                // instead.
                if (config == null || config.CO2Section == null || GlobalDataInfo.UpdatedOnLoad)
                {
                    Clear();
                    return;
                }
                ShowInfo(config.CO2Section.ImportCO2Info, txtCO2Valueimp, cmbxCO2Unitimp);
                ShowInfo(config.CO2Section.ExportCO2Info, txtCO2Valueexp, cmbxCO2Unitexp);
            }
            catch (Exception ex)
            {
                // Errors are only reported here; any side already shown keeps its loaded value.
                MessageBox.Show("CO2 INFO : " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Writes the shown sides into the CO2 section and, as the default page does, sets the
        /// default CO2 section the tariff file carries (0.536, unit id 1).
        /// </summary>
        public bool SaveConfig(MeterConfiguration config, DateTime activationTime, uint issuerId)
        {
            GlobalData GD = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            // The tariff type comes from the config being saved, which can differ from the one
            // used for visibility.
            ZbTariffType tariffType = config.TariffSection.TariffInfo.TariffType;
            if (config.CO2Section == null)
            {
                config.CO2Section = new CO2Section(activationTime, issuerId);
            }
            // Both sides are reset first, so a side the tariff does not use is saved as null
            // rather than keeping an earlier value.
            config.CO2Section.ImportCO2Info = null;
            config.CO2Section.ExportCO2Info = null;
            if (tariffType == ZbTariffType.Import || tariffType == ZbTariffType.ImportExport)
            {
                config.CO2Section.ImportCO2Info = ReadInfo(txtCO2Valueimp, cmbxCO2Unitimp);
            }
            if (tariffType == ZbTariffType.Export || tariffType == ZbTariffType.ImportExport)
            {
                config.CO2Section.ExportCO2Info = ReadInfo(txtCO2Valueexp, cmbxCO2Unitexp);
            }

            // Uses the global activation time and issuer, not the method's parameters.
            CO2Section defaultCO2 = new CO2Section(GD.ActivationTime, GD.IssuerId);
            defaultCO2.ImportCO2Info = new CO2Information();
            defaultCO2.ImportCO2Info.TrailingDigit = Co2TrailingDigit;
            // 0.536 × 10^4 = 5360, the same encoding ReadInfo produces.
            defaultCO2.ImportCO2Info.CO2Value = (uint)(double.Parse("0.536", CultureInfo.InvariantCulture) * Math.Pow(10, defaultCO2.ImportCO2Info.TrailingDigit));
            defaultCO2.ImportCO2Info.Unit = ZbCO2Unit.KGperkWh;
            GD.DefCO2Config = defaultCO2;
            return true;
        }

        private void previousBtn_Click(object sender, EventArgs e)
        {
            NavigationOfFrames.PreviousBtn_Click(sender, e, treeNode);
        }

        private void nextBtn_Click(object sender, EventArgs e)
        {
            NavigationOfFrames.NextBtn_Click(sender, e, treeNode, this);
        }
    }
}
