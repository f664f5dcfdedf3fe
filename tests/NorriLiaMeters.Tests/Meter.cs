using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using NorriLia.Interpretation.ZSep;
using NorriLiaMeters.Classes;
using NorriLiaMeters.Common.DataOperation;
using NorriLiaMeters.Forms;
using NorriLiaMeters.Frames;

namespace NorriLiaMeters.Tests
{
    /// <summary>
    /// A Liberty 100 (CLEM version 3) with a time-of-use import tariff, added as "Add meter..." does: its CLEM
    /// variable file holds every variable the shipped master data (GBSM.sql) lists for the version.
    /// </summary>
    static class Meter
    {
        public const string Product = "Liberty 100";
        public static readonly string Dir = Path.Combine(Path.GetTempPath(), "NorriLiaMeters.Tests");
        public static readonly string VarFile = Path.Combine(Dir, "L100.V0B");

        static readonly Dictionary<string, uint> Values = new Dictionary<string, uint>
        {
            ["CnVCLEMVer"] = 3, ["CnVTarType"] = 0x01, ["CnVMtrMode"] = 0x03, ["CnVChgType"] = 0x0202,
            ["CnVCfgTierInTou"] = 8, ["CnVBlkInTier"] = 4, ["CnVTierInHyb"] = 4, ["CnVMxThr"] = 4, ["CnVTotPrc"] = 16,
            ["CnVTOUSeason"] = 4, ["CnVTOUDayTyp"] = 4, ["CnVTOUWeek"] = 4, ["CnVTOUSwtch"] = 8, ["CnVMaxSwtchs"] = 32, ["CnVTOUSpclDat"] = 8,
            ["CnVFCSeason"] = 4, ["CnVFCDayTyp"] = 4, ["CnVFCWeek"] = 4, ["CnVFCSwtch"] = 8, ["CnVFCSpclDat"] = 8,
            ["CnVDSTEntry"] = 10, ["CnVlsParams"] = 8, ["CLEM0Lo"] = 0x3030314C, ["CLEM0Hi"] = 0,
        };

        static void WriteVarFile()
        {
            Directory.CreateDirectory(Dir);
            var names = new DataFilter().GetSuppVarFileParameters(1, "Version 3").Select(p => p.ParameterName).Concat(new[] { "CnVCLEMVer" });
            var text = new StringBuilder("%CLEMTYPE: DEFAULT\r\n");
            uint address = 0x00100000;
            foreach (string name in names)
            {
                uint value;
                if (!Values.TryGetValue(name, out value))
                {
                    // Section addresses and event masks: a distinct address-like value each.
                    value = address += 0x100;
                }
                text.AppendFormat("{0:X8} {1} = {0:X}\r\n", (ulong)value, name);
            }
            File.WriteAllText(VarFile, text.ToString());
        }

        /// <summary>"Add meter...": OK on the dialog for the variable file; the meter's pages are built.</summary>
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

        /// <summary>"Load configuration..." of a saved file's XML copy into a new meter's pages.</summary>
        public static PanelMeterFrame Load(MainFrame main, string xmlFile)
        {
            var globalData = new GlobalData();
            globalData.IsOperationTypeLoad = true;
            globalData.LoadTariffFileName = xmlFile;
            GlobalDataInfo.gGlobalData = globalData;
            GlobalDataInfo.UpdatedOnLoad = false;
            GlobalDataInfo.GlobalDataDic.Clear();
            new AddMeterForm(Product).LoadGlobalData(VarFile, Product);
            var panel = new PanelMeterFrame(main);
            main.LoadConfigurationData(panel);
            return panel;
        }

        /// <summary>
        /// What a user enters on the pages: the tariff's description, label and prepayment mode, a PEAK tier at
        /// 20.5, a TOU calendar and a friendly-credit calendar.
        /// </summary>
        public static void EnterPages(PanelMeterFrame panel)
        {
            var tariff = panel._MeterTariffConfigFrame;
            Find<TextBox>(tariff._TariffInformationFrame, "txtbxTariffDescription").Text = "TEST PLAN";
            Find<TextBox>(tariff._TariffInformationFrame, "txtbxTariffLabel").Text = "TEST1";
            Find<ComboBox>(tariff._TariffInformationFrame, "cmbxMeterMode").SelectedValue = (int)ZbMeterMode.Prepayment;
            var scheme = Shown(tariff._TariffBlockHybidTiersFrame);
            var tiers = Find<Control>(scheme, "tariffschemeImport");
            Find<TextBox>(tiers, "txtbxTierLabel").Text = "PEAK";
            Find<NumericUpDown>(tiers, "txtbxPriceTier").Value = 20.5m;
            Click(tiers, "btnAddTier");
            Find<TabControl>(scheme, "TabConImpExp").SelectedTab = (TabPage)Find<Control>(scheme, "tpCalDefinitions");
            Find<TextBox>(scheme, "txtbxCalName").Text = "TOU CAL";
            Click(scheme, "btnAddNewDay");
            Click(scheme, "btnAddDD");
            Click(scheme, "btnSaveDay");
            var friendlyCredit = Shown(panel._PrepaymentFrame._FCCalenderDefinitionsFrame);
            Find<TextBox>(friendlyCredit, "txtbxCalName").Text = "FC CAL";
            Click(friendlyCredit, "btnAddNewDay");
            Click(friendlyCredit, "btnAddDD");
            Click(friendlyCredit, "btnSaveDay");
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
