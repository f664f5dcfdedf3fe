using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using NorriLia.Interpretation.ZSep;
using NorriLiaMeters.Common.DataOperation;
using P2PSmartMetersMultiElement.Classes;
using P2PSmartMetersMultiElement.Forms;
using P2PSmartMetersMultiElement.Frames;

namespace P2PSmartMetersMultiElement.Tests
{
    /// <summary>
    /// A two-element Liberty 115 with a time-of-use import tariff, added as the plug-in's "Add meter..." does: its
    /// CLEM variable file holds every variable the shipped master data (GBSM.sql) lists for Version 1, and OK on the
    /// add-meter dialog builds the configuration and the meter's pages.
    /// </summary>
    static class Meter
    {
        public const string Product = "Liberty 115";
        public static readonly string Dir = Path.Combine(Path.GetTempPath(), "P2PSmartMetersMultiElement.Tests");
        public static readonly string VarFile = Path.Combine(Dir, "L115.V3B");

        /// <summary>Values other than the default: counts, option masks, the meter type (2: two elements).</summary>
        static readonly Dictionary<string, uint> Values = new Dictionary<string, uint>
        {
            ["CnVCLEMVer"] = 1, ["CnVMtrTyp"] = 2, ["CnVTarType"] = 0x01, ["CnVTarTypeE2"] = 0x01, ["CnVTarTypeE3"] = 0x01,
            ["CnVMtrMode"] = 0x03, ["CnVChgType"] = 0x0202, ["CnVChgTypeE2"] = 0x0202, ["CnVChgTypeE3"] = 0x0202,
            ["CnVCfgTierInTou"] = 8, ["CnVBlkInTier"] = 4, ["CnVTierInHyb"] = 4, ["CnVMxThr"] = 4, ["CnVTotPrc"] = 16,
            ["CnVTOUSeason"] = 4, ["CnVTOUDayTyp"] = 4, ["CnVTOUWeek"] = 4, ["CnVTOUSwtch"] = 8, ["CnVMaxSwtchs"] = 0, ["CnVTOUSpclDat"] = 8,
            ["CnVFCSeason"] = 4, ["CnVFCDayTyp"] = 4, ["CnVFCWeek"] = 4, ["CnVFCSwtch"] = 8, ["CnVFCSpclDat"] = 8,
            ["CnVDSTEntry"] = 10, ["CnVlsParams"] = 8, ["CnVqpParams"] = 8, ["CnVzPassWd"] = 0x20,
            ["CnvIntPerPrf0"] = 0xFF, ["CnvIntPerPrf1"] = 0xFFFF, ["CnVOptionSup"] = 0xFFFFFFFF, ["CnVSiteIDType"] = 0x0101,
            ["CLEM0Lo"] = 0x3531314C, ["CLEM0Hi"] = 0,
        };

        static void WriteVarFile()
        {
            Directory.CreateDirectory(Dir);
            var names = new DataFilter().GetSuppVarFileParameters(5, "Version 1").Select(p => p.ParameterName).Concat(new[] { "CnVCLEMVer" });
            var text = new StringBuilder("%CLEMTYPE: DEFAULT\r\n");
            uint address = 0x00100000;
            foreach (string name in names)
            {
                uint value;
                if (!Values.TryGetValue(name, out value))
                {
                    // Buffers, masks and limits: a distinct address-like value each.
                    value = address += 0x100;
                }
                text.AppendFormat("{0:X16} {1} = {0:X}\r\n", (ulong)value, name);
            }
            File.WriteAllText(VarFile, text.ToString());
        }

        /// <summary>"Add meter...": OK on the dialog for the variable file; the meter's pages are built under it.</summary>
        public static PanelMeterFrame Add(MainFrame main)
        {
            WriteVarFile();
            var globalData = new GlobalData();
            globalData.IsOperationTypeAdd = true;
            GlobalDataInfo.gGlobalData = globalData;
            GlobalDataInfo.UpdatedOnLoad = false;
            new AddMeterForm(Product).LoadGlobalData(VarFile, Product);
            return new PanelMeterFrame(main);
        }

        public static GlobalData Data => GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];

        public static T Find<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true)[0];

        public static void Click(Control parent, string name) => Find<Button>(parent, name).PerformClick();

        /// <summary>A page as the host shows it, in its window.</summary>
        public static T Shown<T>(T page) where T : Control
        {
            var window = new Form();
            window.Controls.Add(page);
            window.Show();
            return page;
        }

        /// <summary>
        /// Adds the meter and types its configuration into the pages: supplier and tariff in prepayment mode, a tier of each element with
        /// a day of the TOU calendar, a friendly-credit day, and values on the prepayment, CO2, demand limit,
        /// persistence time and limits, boost and display pages.
        /// </summary>
        public static PanelMeterFrame Configured(MainFrame main)
        {
            var panel = Add(main);
            var tariff = panel._MeterTariffConfigFrame;
            Find<TextBox>(tariff._SupplierInformationFrame, "txtSupplierName").Text = "TEST SUPPLIER";
            Find<TextBox>(tariff._TariffInformationFrame, "txtbxTariffDescription").Text = "TEST PLAN";
            Find<TextBox>(tariff._TariffInformationFrame, "txtbxTariffLabel").Text = "TEST1";
            Find<ComboBox>(tariff._TariffInformationFrame, "cmbxMeterMode").SelectedValue = (int)ZbMeterMode.Prepayment;

            var scheme = Shown(tariff._TariffBlockHybidTiersFrame);
            var tabs = Find<TabControl>(scheme, "TabConImpExp");
            foreach (var (name, label, price) in new[] { ("tariffschemeImport", "PEAK", 20.5m), ("tariffschemeImportE2", "E2PEAK", 15.25m) })
            {
                var tiers = Find<Control>(scheme, name);
                tabs.SelectedTab = (TabPage)tiers.Parent;
                Find<TextBox>(tiers, "txtbxTierLabel").Text = label;
                Find<NumericUpDown>(tiers, "txtbxPriceTier").Value = price;
                Click(tiers, "btnAddTier");
            }
            tabs.SelectedTab = (TabPage)Find<Control>(scheme, "tpCalDefinitions");
            Find<TextBox>(scheme, "txtbxCalName").Text = "TOU CAL";
            Click(scheme, "btnAddNewDay");
            Click(scheme, "btnAddDD");
            Click(scheme, "btnSaveDay");

            var friendlyCredit = Shown(panel._PrepaymentFrame._FCCalenderDefinitionsFrame);
            Find<TextBox>(friendlyCredit, "txtbxCalName").Text = "FC CAL";
            Click(friendlyCredit, "btnAddNewDay");
            Click(friendlyCredit, "btnAddDD");
            Click(friendlyCredit, "btnSaveDay");

            Find<NumericUpDown>(panel._PrepaymentFrame._PrepaymentInformationFrame, "txtMaxCreditLimit").Value = 250.75m;
            Find<CheckBox>(panel._PrepaymentFrame._PrepaymentInformationFrame, "chkHaltSCInEC").Checked = true;
            Find<NumericUpDown>(tariff._CO2InformationFrame, "txtCO2Valueimp").Value = 0.233m;
            Find<NumericUpDown>(panel._DemandLimitFrame, "txtDemandLimit").Value = 12.5m;
            Find<NumericUpDown>(panel._PesistanceTimeandLimitsFrame, "ntxtPTActiveTime").Value = 30;
            Find<NumericUpDown>(panel._PesistanceTimeandLimitsFrame, "ntxtLimReconnectLim").Value = 5000;
            Find<NumericUpDown>(panel._BoostnDiversityFrame, "ntxtbxBoostCount").Value = 3;
            var display = Shown(panel._SetDisplayConfigFrame);
            Find<ListBox>(display, "lstbxAvailable").SelectedIndex = 1;
            Click(display, "btnAddDisplay");
            return panel;
        }

        /// <summary>What Save and Print do first: every page's values into the meter's configuration.</summary>
        public static bool Validate(MainFrame main, PanelMeterFrame panel) =>
            (bool)typeof(MainFrame).GetMethod("ValidateConfiguredData", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(main, new object[] { panel, GlobalDataInfo.ProductInfoKey });
    }

    /// <summary>
    /// Closes every message box a job opens and keeps its text, so a test fails on it instead of waiting for a click.
    /// </summary>
    sealed class MessageBoxes : IDisposable
    {
        readonly Timer timer = new Timer { Interval = 100 };
        public readonly List<string> Texts = new List<string>();

        public MessageBoxes()
        {
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    var text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    Texts.Add(form.Text + ": " + text?.GetValue(form));
                    form.Close();
                }
            };
            timer.Start();
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
