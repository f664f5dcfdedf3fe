using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using GBHeatMeters.Classes;
using GBHeatMeters.Forms;
using GBHeatMeters.Frames;
using NorriLiaMeters.Common.DataOperation;

namespace GBHeatMeters.Tests
{
    /// <summary>
    /// A Heat Meter 100 (CLEM version 1) with a time-of-use import tariff, added as "Add meter..." does: its CLEM
    /// variable file holds every variable the shipped master data (GBSM.sql) lists for the version. Its event masks
    /// support logging of events 0 to 2 (event 0 enabled) and no other option.
    /// </summary>
    static class Meter
    {
        public const string Product = "Heat Meter 100";
        public static readonly string Dir = Path.Combine(Path.GetTempPath(), "GBHeatMeters.Tests");
        public static readonly string VarFile = Path.Combine(Dir, "H100.VH00");

        static readonly Dictionary<string, uint> Values = new Dictionary<string, uint>
        {
            ["CnVCLEMVer"] = 1, ["CnVTarType"] = 0x01, ["CnVMtrMode"] = 0x01, ["CnVChgType"] = 0x0202,
            ["CnVCfgTierInTou"] = 8, ["CnVBlkInTier"] = 4, ["CnVTierInHyb"] = 4,
            ["CnVTOUSeason"] = 4, ["CnVTOUDayTyp"] = 4, ["CnVTOUWeek"] = 4, ["CnVTOUSwtch"] = 8, ["CnVTOUSpclDat"] = 8,
            ["CnvIntPerPrf1"] = 0xFF, ["CnVCfgLogMask0"] = 0x07, ["CnVEnbLogMask0"] = 0x01,
            ["CLEM0Lo"] = 0x30303148, ["CLEM0Hi"] = 0,
        };

        static void WriteVarFile()
        {
            Directory.CreateDirectory(Dir);
            var names = new DataFilter().GetSuppVarFileParameters(8, "Version 1").Select(p => p.ParameterName).Concat(new[] { "CnVCLEMVer" });
            var text = new StringBuilder("%CLEMTYPE: DEFAULT\r\n");
            uint address = 0x00100000;
            foreach (string name in names)
            {
                uint value;
                if (!Values.TryGetValue(name, out value) && !name.Contains("Mask"))
                {
                    // Section addresses: a distinct address-like value each.
                    value = address += 0x100;
                }
                text.AppendFormat("{0:X8} {1} = {0:X}\r\n", value, name);
            }
            File.WriteAllText(VarFile, text.ToString());
        }

        /// <summary>The add-meter dialog: the variable file chosen, then OK.</summary>
        static void Dialog(GlobalData globalData)
        {
            GlobalDataInfo.gGlobalData = globalData;
            var form = new AddMeterForm(Product);
            form.Show();
            Assert(form.FillVarFileGlobalData(VarFile));
            Find<Button>(form, "btnOk").PerformClick();
            Assert(form.DialogResult == DialogResult.OK);
        }

        static void Assert(bool condition)
        {
            if (!condition)
            {
                throw new InvalidOperationException("The add-meter dialog refused the meter.");
            }
        }

        /// <summary>"Add meter...": the meter's pages are built.</summary>
        public static PanelMeterFrame Add(MainFrame main)
        {
            WriteVarFile();
            GlobalDataInfo.GlobalDataDic.Clear();
            Dialog(new GlobalData { IsOperationTypeAdd = true });
            return new PanelMeterFrame(main);
        }

        /// <summary>"Load configuration..." of a saved file's XML copy into a new meter's pages.</summary>
        public static PanelMeterFrame Load(MainFrame main, string xmlFile)
        {
            GlobalDataInfo.GlobalDataDic.Clear();
            Dialog(new GlobalData { IsOperationTypeLoad = true, LoadTariffFileName = xmlFile });
            var panel = new PanelMeterFrame(main);
            main.LoadConfigurationData(panel);
            return panel;
        }

        /// <summary>Adds the meter and types a tariff into its pages: supplier, tariff information, a tier with a day of the calendar.</summary>
        public static PanelMeterFrame WithTariff(MainFrame main)
        {
            var panel = Add(main);
            var tariff = panel._MeterTariffConfigFrame;
            Find<TextBox>(tariff._SupplierInformationFrame, "txtSupplierName").Text = "HEAT SUPPLIER";
            Find<TextBox>(tariff._TariffInformationFrame, "txtbxTariffDescription").Text = "HEAT PLAN";
            Find<TextBox>(tariff._TariffInformationFrame, "txtbxTariffLabel").Text = "HEAT1";
            var scheme = Shown(tariff._TariffBlockHybidTiersFrame);
            var tiers = Find<Control>(scheme, "tariffschemeImport");
            Find<TextBox>(tiers, "txtbxTierLabel").Text = "PEAK";
            Find<NumericUpDown>(tiers, "txtbxPriceTier").Value = 7.5m;
            Click(tiers, "btnAddTier");
            Find<TabControl>(scheme, "TabConImpExp").SelectedTab = (TabPage)Find<Control>(scheme, "tpCalDefinitions");
            Find<TextBox>(scheme, "txtbxCalName").Text = "HEAT CAL";
            Click(scheme, "btnAddNewDay");
            Click(scheme, "btnAddDD");
            Click(scheme, "btnSaveDay");
            return panel;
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
