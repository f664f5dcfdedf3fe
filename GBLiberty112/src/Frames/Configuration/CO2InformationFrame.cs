/*
 * Edits the import and export CO2 intensity of one tariff on a configuration page built in code
 * through FrameLayout. The constructor builds the controls, fills both unit lists, shows only the
 * groups the stored tariff type uses and resets the page to 0.5246 kg/kWh. LoadConfig copies a
 * stored CO2 section into the controls, dividing each value by 10 to the power of its trailing
 * digits, while SaveConfig scales the shown values back into the passed configuration and also
 * replaces the meter's default CO2 section. Previous hands the tree node to NavigationOfFrames,
 * and Next also hands it this frame and its tariff index.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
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
    /// Import and export CO2 figures of one stored tariff, chosen by the zero-based index given to
    /// the constructor. Only the directions the tariff type uses are shown and saved.
    /// </summary>
    public class CO2InformationFrame : BaseConfigFrame, IGbsmMeterConfigFrame
    {
        /// <summary>
        /// Supplies the CO2 unit lists and is created in PopulateControls.
        /// </summary>
        private DataFilter ObjDataFilter;
        /// <summary>
        /// Selects the tariff in the global meter configuration and its UpdatedOnLoad flag, and is
        /// passed on when Next is pressed.
        /// </summary>
        private int _mTariffIndex = 0;
        /// <summary>
        /// CO2 values are stored as integers scaled by 10^4, so 0.5246 kg/kWh is held as 5246.
        /// </summary>
        private const byte Co2TrailingDigit = 4;

        public CO2InformationFrame(int TariffIndex)
        {
            // The index is stored first so that PopulateControls can look up the tariff, and
            // PopulateControls runs last because it needs the combos that InitializeComponent
            // creates.
            _mTariffIndex = TariffIndex;
            InitializeComponent();
            PopulateControls();
        }

        private void PopulateControls()
        {
            ObjDataFilter = new DataFilter();
            cmbxCO2Unitimp.DisplayMember = "UnitDescription";
            cmbxCO2Unitimp.ValueMember = "UnitId";
            // Each combo gets its own list, because sharing one list would bind both to one
            // currency position and choosing an import unit would also change the export unit.
            cmbxCO2Unitimp.DataSource = new List<CO2Unit>(ObjDataFilter.GetGBSMCO2UnitSupported());
            cmbxCO2Unitexp.DisplayMember = "UnitDescription";
            cmbxCO2Unitexp.ValueMember = "UnitId";
            cmbxCO2Unitexp.DataSource = new List<CO2Unit>(ObjDataFilter.GetGBSMCO2UnitSupported());

            // Visibility follows the tariff stored in the global configuration at construction,
            // not the configuration later passed to LoadConfig.
            ZbTariffType tariffType = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey].MeterConfig[_mTariffIndex].TariffSection.TariffInfo.TariffType;
            grpbxCO2ImpInfo.Visible = tariffType == ZbTariffType.Import || tariffType == ZbTariffType.ImportExport;
            grpbxCO2ExpInfo.Visible = tariffType == ZbTariffType.Export || tariffType == ZbTariffType.ImportExport;
            // Clear runs after the data sources are set, since SelectedValue can only pick an item
            // once the list is bound.
            Clear();
        }

        public void Clear()
        {
            txtCO2Valueimp.Value = 0.5246m;
            txtCO2Valueexp.Value = 0.5246m;
            cmbxCO2Unitimp.SelectedValue = (int)ZbCO2Unit.KGperkWh;
            cmbxCO2Unitexp.SelectedValue = (int)ZbCO2Unit.KGperkWh;
        }

        private static void ShowInfo(CO2Information info, NumericUpDown value, ComboBox unit)
        {
            if (info == null)
            {
                return;
            }
            // Divides by 10 to the power of the trailing digits, so CO2Value 5246 with
            // TrailingDigit 4 shows as 0.5246; a result above 9.9999 makes the Value setter throw,
            // and LoadConfig catches that.
            value.Value = (decimal)(info.CO2Value / Math.Pow(10, info.TrailingDigit));
            unit.SelectedValue = (int)info.Unit;
        }

        private static CO2Information ReadInfo(NumericUpDown value, ComboBox unit)
        {
            CO2Information info = new CO2Information();
            info.TrailingDigit = Co2TrailingDigit;
            // The factor 10000 matches Co2TrailingDigit 4, so 0.5246 is stored as 5246; the two
            // must change together.
            info.CO2Value = (uint)(value.Value * 10000);
            // SelectedValue holds the UnitId from the bound list, which is narrowed to a byte
            // before the enum cast.
            info.Unit = (ZbCO2Unit)(byte)Convert.ToInt32(unit.SelectedValue);
            return info;
        }

        public void LoadConfig(MeterConfiguration config)
        {
            try
            {
                // A tariff flagged in UpdatedOnLoad, or a configuration without a CO2 section,
                // shows the defaults instead of stored values.
                if (config == null || config.CO2Section == null || GlobalDataInfo.UpdatedOnLoad[_mTariffIndex])
                {
                    Clear();
                    return;
                }
                ShowInfo(config.CO2Section.ImportCO2Info, txtCO2Valueimp, cmbxCO2Unitimp);
                ShowInfo(config.CO2Section.ExportCO2Info, txtCO2Valueexp, cmbxCO2Unitexp);
            }
            catch (Exception ex)
            {
                // Any exception is reported in a message box, and the controls keep whatever was
                // filled in before it.
                MessageBox.Show("CO2 INFO : " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Writes the tariff's CO2 section and, as the default CO2 page does, the meter's default
        /// CO2 configuration (0.5246 kg/kWh import) that the save writes under CnVDfltCo2.
        /// </summary>
        public bool SaveConfig(MeterConfiguration config, DateTime activationTime, uint issuerId)
        {
            GlobalData _gd = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            ZbTariffType tariffType = config.TariffSection.TariffInfo.TariffType;
            // Both directions are cleared first, so a direction the tariff type does not use is
            // saved as null rather than kept.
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

            // The default section takes its activation time and issuer from the global data, not
            // from the activationTime and issuerId parameters, and its import value is fixed
            // whatever the page shows.
            CO2Section _CO2Section = new CO2Section(_gd.ActivationTime, _gd.IssuerId);
            _CO2Section.ImportCO2Info = new CO2Information();
            _CO2Section.ImportCO2Info.TrailingDigit = Co2TrailingDigit;
            _CO2Section.ImportCO2Info.CO2Value = (uint)(double.Parse("0.5246", CultureInfo.InvariantCulture) * Math.Pow(10, _CO2Section.ImportCO2Info.TrailingDigit));
            _CO2Section.ImportCO2Info.Unit = ZbCO2Unit.KGperkWh;
            _gd.DefCO2Config = _CO2Section;
            // Always reports success; no value is checked beyond the control ranges.
            return true;
        }

        private void previousBtn_Click(object sender, EventArgs e)
        {
            NavigationOfFrames.PreviousBtn_Click(sender, e, this.treeNode);
        }

        private void nextBtn_Click(object sender, EventArgs e)
        {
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

        /// <summary>
        /// Builds the navigation buttons and both groups, each with a value, a tip and a unit
        /// control; the export group starts 106 pixels down, below the 100-pixel import group.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CO2InformationFrame));
            this.nextBtn = new Button();
            this.previousBtn = new Button();
            this.bottomPanel.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            FrameLayout.AddNavigationButtons(this.applyBtn, this.readBtn, this.bottomPanel, this.previousBtn, this.nextBtn, this.previousBtn_Click, this.nextBtn_Click);
            // 
            // grpbxCO2ImpInfo
            // 
            this.grpbxCO2ImpInfo = FrameLayout.AddGroup(this.contentPanel, "grpbxCO2ImpInfo", "CO2 Import Information", 0, 100);
            FrameLayout.AddLabel(this.grpbxCO2ImpInfo, "CO2 Value", 6, 30);
            this.txtCO2Valueimp = FrameLayout.AddNumeric(this.grpbxCO2ImpInfo, "txtCO2Valueimp", 190, 30, 4, 0, 9.9999m, this.NumericUpDownValue_ValueChanged);
            FrameLayout.AddTip(this.grpbxCO2ImpInfo, "( Min : 0 , Max : 9.9999 )", 346, 30);
            FrameLayout.AddLabel(this.grpbxCO2ImpInfo, "CO2 Unit", 6, 64);
            this.cmbxCO2Unitimp = FrameLayout.AddCombo(this.grpbxCO2ImpInfo, "cmbxCO2Unitimp", 190, 64, 150);
            // 
            // grpbxCO2ExpInfo
            // 
            this.grpbxCO2ExpInfo = FrameLayout.AddGroup(this.contentPanel, "grpbxCO2ExpInfo", "CO2 Export Information", 106, 100);
            FrameLayout.AddLabel(this.grpbxCO2ExpInfo, "CO2 Value", 6, 30);
            this.txtCO2Valueexp = FrameLayout.AddNumeric(this.grpbxCO2ExpInfo, "txtCO2Valueexp", 190, 30, 4, 0, 9.9999m, this.NumericUpDownValue_ValueChanged);
            FrameLayout.AddTip(this.grpbxCO2ExpInfo, "( Min : 0 , Max : 9.9999 )", 346, 30);
            FrameLayout.AddLabel(this.grpbxCO2ExpInfo, "CO2 Unit", 6, 64);
            this.cmbxCO2Unitexp = FrameLayout.AddCombo(this.grpbxCO2ExpInfo, "cmbxCO2Unitexp", 190, 64, 150);
            // 
            // CO2InformationFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Caption = "CO2 Information";
            this.Name = "CO2InformationFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = ((System.Drawing.Image)(resources.GetObject("$this.PlugInImage")));
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private IContainer components = null;
        private GroupBox grpbxCO2ImpInfo;
        private GroupBox grpbxCO2ExpInfo;
        private NumericUpDown txtCO2Valueimp;
        private NumericUpDown txtCO2Valueexp;
        private ComboBox cmbxCO2Unitimp;
        private ComboBox cmbxCO2Unitexp;
        private Button nextBtn;
        private Button previousBtn;
    }
}
