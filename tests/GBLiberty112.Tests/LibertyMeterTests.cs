using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Linq;
using GBLiberty112.Forms;
using GBLiberty112.Frames;
using GBLiberty112.Frames.Configuration;
using GBLiberty112.PrintConfiguration;
using JalnoDor;
using NorriLia.Interpretation.ZSep;
using NorriLiaMeters.Common.ConfigurationData;
using NorriLiaMeters.Common.SharedFunctions;
using Xunit;
using BoostConfig = NorriLiaMeters.Common.ConfigurationData.BoostnDiversityConfiguration;

namespace GBLiberty112.Tests
{
    /// <summary>
    /// The plug-in as the host runs it: a tree holding the plug-in's node (text = the Config.xml product group), the
    /// host adding the child plug-ins a plug-in announces, and the modal dialogs answered while they are open.
    /// </summary>
    public class LibertyMeterTests
    {
        const string Product = "Liberty 112";
        const string Key = "Liberty 112_Version 1";
        static readonly string Dir = Path.GetDirectoryName(typeof(LibertyMeterTests).Assembly.Location);
        static readonly string Clem = Path.Combine(Dir, "LIBERTY112.VL12");

        static T Find<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true)[0];

        /// <summary>The host's part: the tree, the plug-in node, and the nodes of plug-ins added at run time.</summary>
        sealed class Host
        {
            public readonly Form Window = new Form();
            public readonly TreeView Tree = new TreeView { Dock = DockStyle.Fill };
            public readonly MainFrame Main = new MainFrame();

            public Host()
            {
                Main.Caption = Product;
                Main.AddRemovePlugin += (add, plugIn, parent) =>
                {
                    if (add) parent.Nodes.Add(Node(plugIn));
                    else parent.Nodes.Remove(plugIn.treeNode);
                };
                Window.Controls.Add(Tree);
                Tree.Nodes.Add(Node(Main));
                Window.Show();
                Tree.SelectedNode = Main.treeNode;
            }

            static TreeNode Node(CeweMCPlugIn plugIn)
            {
                var node = new TreeNode(plugIn.ToString()) { Tag = plugIn };
                plugIn.treeNode = node;
                foreach (CeweMCPlugIn child in plugIn.GetChildPlugIns())
                    node.Nodes.Add(Node(child));
                return node;
            }

            public void Click(string menuText) =>
                Main.ContextMenuStripItem.Items.Cast<ToolStripItem>().Single(i => i.Text == menuText).PerformClick();

            public PanelMeterFrame Meter => (PanelMeterFrame)Main.treeNode.Nodes[0].Tag;
        }

        /// <summary>
        /// Answers the modal windows of a step: fills the Add Meter dialog, closes any message box and keeps its text.
        /// </summary>
        sealed class Dialogs : IDisposable
        {
            readonly Timer timer = new Timer { Interval = 50 };
            public readonly List<string> Messages = new List<string>();

            public Dialogs(Action<AddMeterForm> fill = null)
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (form is AddMeterForm add && add.Visible && fill != null)
                        {
                            var f = fill;
                            fill = null;
                            // Run from the message loop, not this tick, so that the timer still closes a message box it opens.
                            add.BeginInvoke(new Action(() => f(add)));
                        }
                        else if (form.GetType().Name == "MessageBoxForm")
                        {
                            Messages.Add(form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(form) as string ?? form.Text);
                            form.Close();
                        }
                    }
                };
                timer.Start();
            }

            public void Dispose() => timer.Dispose();
        }

        /// <summary>
        /// The Add Meter dialog as a user fills it: the CLEM variable file (what "..." reads), then two import tariffs,
        /// tariff 11 on a Block scheme and tariff 12 on a TOU scheme, in pounds.
        /// </summary>
        static void FillAddMeter(AddMeterForm add)
        {
            if (add.FillVarFileGlobalData(Clem, 2))
                add.FillVarFileGuiData(Path.GetFileName(Clem), 2);
            Find<ComboBox>(add, "cmbxNoOfTariff").SelectedIndex = 1;
            var grid = Find<DataGridView>(add, "dgTariff");
            grid["colTariffCode", 0].Value = "11";
            Pick(grid, "colTariffType", 0, "Import");
            Pick(grid, "colChargingSchemeImp", 0, "Block");
            grid["colTariffCode", 1].Value = "12";
            Pick(grid, "colTariffType", 1, "Import");
            Pick(grid, "colChargingSchemeImp", 1, "TOU");
            Find<Button>(add, "btnOk").PerformClick();
            if (add.DialogResult != DialogResult.OK)
                add.Close(); // a failed OK: the dialog is left as Cancel leaves it
        }

        /// <summary>A choice in a combo cell of the grid as a user makes it: the cell's list opened, an entry chosen, the cell left.</summary>
        static void Pick(DataGridView grid, string column, int row, string text)
        {
            grid.CurrentCell = grid[column, row];
            grid.BeginEdit(true);
            var combo = (ComboBox)grid.EditingControl;
            combo.SelectedIndex = combo.FindStringExact(text);
            typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(combo, new object[] { EventArgs.Empty });
            grid.EndEdit();
        }

        /// <summary>"Add meter..." on the plug-in node, answered by <see cref="FillAddMeter"/> or the given fill.</summary>
        static Host AddMeter(Action<AddMeterForm> fill = null)
        {
            var host = new Host();
            using (var dialogs = new Dialogs(fill ?? FillAddMeter))
            {
                host.Click("Add meter...");
                Assert.Empty(dialogs.Messages);
            }
            return host;
        }

        /// <summary>What a user enters on the pages before saving: supplier, tariff names, blocks, tiers and calendars.</summary>
        static void EnterSettings(PanelMeterFrame meter)
        {
            for (int i = 0; i < 2; i++)
            {
                var tariff = meter._MeterTariffConfigFrame[i];
                Find<TextBox>(tariff._SupplierInformationFrame, "txtSupplierName").Text = "Northern Energy";
                Find<TextBox>(tariff._TariffInformationFrame, "txtbxTariffDescription").Text = i == 0 ? "Block Saver" : "Day Night Plan";
                Find<TextBox>(tariff._TariffInformationFrame, "txtbxTariffLabel").Text = i == 0 ? "BLK11" : "TOU12";
            }
            var blocks = Find<DataGridView>(meter._MeterTariffConfigFrame[0]._TariffBlockHybidTiersFrame, "grdtpImportElement1");
            blocks.Rows.Add("2.5", "15.5");
            blocks.Rows.Add("", "20.25");

            var tou = meter._MeterTariffConfigFrame[1]._TariffBlockHybidTiersFrame;
            var tiers = Find<DataGridView>(tou, "grdtpImportElement1");
            tiers.Rows.Add("Peak", "30.5");
            tiers.Rows.Add("OffPeak", "12.75");
            Find<TextBox>(tou, "txtbxCalName").Text = "Weekdays";
            var days = Find<DataGridView>(tou, "grdDayDefinitionList");
            days.Rows.Add("1", "00:00", "2", "", "", false, false);
            days.Rows.Add("1", "07:00", "1", "", "", false, false);

            var fc = meter._PrepaymentFrame._FCCalenderDefinitionsFrame;
            Find<TextBox>(fc, "txtbxCalName").Text = "Friendly";
            Find<DataGridView>(fc, "grdDayDefinitionList").Rows.Add("1", "16:00", true);
            Find<NumericUpDown>(meter._PrepaymentFrame._PrepaymentInformationFrame, "txtCreditAmount").Value = 7.5m;
        }

        /// <summary>
        /// The first step of "Save configuration.." and "Print configuration..": the pages are checked into the
        /// configuration (ValidateConfiguredData).
        /// </summary>
        static void Validate(Host host)
        {
            using (var dialogs = new Dialogs())
            {
                bool valid = (bool)typeof(MainFrame).GetMethod("ValidateConfiguredData", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(host.Main, new object[] { host.Meter, Key });
                Assert.Empty(dialogs.Messages);
                Assert.True(valid);
            }
        }

        /// <summary>
        /// "Save configuration..": the pages checked in, the tariff file and its XML copy written, the CRC appended, as
        /// the menu's handler does after its file dialog.
        /// </summary>
        static void Save(Host host, string file)
        {
            Validate(host);
            Assert.Equal(0, host.Main.SaveConfigurationFile(file, Key));
            CommonLibrary.AppendCRCToFile(file);
        }

        static string Temp(string name) => Path.Combine(Path.GetTempPath(), "GBLiberty112.Tests." + name);

        /// <summary>The sections of a saved XML copy: tag name to hex data.</summary>
        static Dictionary<string, string> Configs(string xml) => XDocument.Load(xml).Descendants("Config")
            .ToDictionary(c => (string)c.Attribute("TagName"), c => (string)c.Attribute("Data"));

        /// <summary>
        /// The automation path: the saved XML copy loaded with the CLEM file, new pages filled, checked and saved again.
        /// </summary>
        static void LoadAndSaveAgain(Host host, string file, string again)
        {
            using (var dialogs = new Dialogs())
            {
                bool loaded = host.Main.PerformUnitTest(Clem, file + ".xml", again + ".xml", Product);
                Assert.Empty(dialogs.Messages);
                Assert.True(loaded);
            }
        }

        [Fact]
        public void AddMeterBuildsTheMeterFromMasterDataAndTheClemFile()
        {
            var host = AddMeter();

            // The version comes from the CLEM file's CnVCLEMVer through GBSM.mdb; one page group per stored tariff.
            var meterNode = host.Main.treeNode.Nodes.Cast<TreeNode>().Single();
            Assert.Equal("Version 1", meterNode.Text);
            var pages = meterNode.Nodes.Cast<TreeNode>().Select(n => n.Text).ToList();
            Assert.Equal(new[] { "Stored Meter Tariff Configuration 1", "Stored Meter Tariff Configuration 2" }, pages.Take(2));
            Assert.Contains("Demand Limit and Power Threshold", pages);
            Assert.Contains("Persistence Time and Limits", pages);

            // The scheme chosen per tariff shapes its pages: a TOU tariff gets a calendar, a Block tariff none.
            var blockTabs = Find<TabControl>(host.Meter._MeterTariffConfigFrame[0]._TariffBlockHybidTiersFrame, "tabCntrlScheme");
            var touTabs = Find<TabControl>(host.Meter._MeterTariffConfigFrame[1]._TariffBlockHybidTiersFrame, "tabCntrlScheme");
            Assert.Equal(new[] { "Import - Element 1 (Block)" }, blockTabs.TabPages.Cast<TabPage>().Select(t => t.Text));
            Assert.Equal(new[] { "Import - Element 1 (TOU)", "TOU Calendar" }, touTabs.TabPages.Cast<TabPage>().Select(t => t.Text));
            // Meter modes are the ones CnVMtrMode allows (credit and prepayment).
            var modes = Find<ComboBox>(host.Meter._MeterTariffConfigFrame[0]._TariffInformationFrame, "cmbxMeterMode");
            Assert.Equal(2, modes.Items.Count);
        }

        [Fact]
        public void SavedConfigurationLoadsBackAndSavesTheSame()
        {
            var host = AddMeter();
            EnterSettings(host.Meter);
            string file = Temp("saved.JL12");
            Save(host, file);

            string again = Temp("again.JL12");
            LoadAndSaveAgain(host, file, again);

            var first = Configs(file + ".xml");
            var second = Configs(again + ".xml");
            Assert.Contains("CnVStoredTar2", first.Keys);
            Assert.Equal(first, second);
            // The tariff ID and the price entered reach the file: 0x000C is tariff 12; 30.5 p is stored as 30500.
            Assert.Equal("0C00", first["CnVStoredTar2ID"]);
            Assert.Contains(BitConverter.ToString(BitConverter.GetBytes(30500u)).Replace("-", ""), first["CnVStoredTar2"]);
        }

        [Fact]
        public void LoadDialogShowsTheTariffTypesAndSchemesByName()
        {
            var host = AddMeter();
            EnterSettings(host.Meter);
            string file = Temp("names.JL12");
            Save(host, file);

            // "Load configuration..." past its file dialog (the meter it starts): the dialog reads the XML copy with the CLEM file.
            object loading = Activator.CreateInstance(typeof(MainFrame).Assembly.GetType("GBLiberty112.Classes.GlobalData"));
            loading.GetType().GetProperty("IsOperationTypeLoad").SetValue(loading, true);
            loading.GetType().GetProperty("LoadTariffFileName").SetValue(loading, file + ".xml");
            typeof(MainFrame).Assembly.GetType("GBLiberty112.Classes.GlobalDataInfo").GetField("gGlobalData").SetValue(null, loading);
            using (var dialogs = new Dialogs())
            using (var load = new AddMeterForm(host.Main.treeNode))
            {
                load.Show();
                Assert.True(load.FillVarFileGlobalData(Clem, 2));
                load.FillVarFileGuiData(Path.GetFileName(Clem), 2);
                var grid = Find<DataGridView>(load, "dgTariff");
                Assert.Equal(new object[] { "Import", "Block", "Import", "TOU" },
                             new[] { grid["colTariffType", 0], grid["colChargingSchemeImp", 0], grid["colTariffType", 1], grid["colChargingSchemeImp", 1] }.Select(c => c.FormattedValue));
                Assert.Empty(dialogs.Messages);
            }
        }

        [Fact]
        public void SavedDefaultConfigurationLoadsBackAndSavesTheSame()
        {
            var host = AddMeter(add =>
            {
                if (add.FillVarFileGlobalData(Clem, 2))
                    add.FillVarFileGuiData(Path.GetFileName(Clem), 2);
                Find<CheckBox>(add, "ckbxSetDefaultConfig").Checked = true;
                Find<Button>(add, "btnOk").PerformClick();
            });
            var fc = host.Meter._PrepaymentFrame._FCCalenderDefinitionsFrame;
            Find<TextBox>(fc, "txtbxCalName").Text = "Friendly";
            Find<DataGridView>(fc, "grdDayDefinitionList").Rows.Add("1", "16:00", true);
            Validate(host);
            string file = Temp("default.JL12");
            Assert.Equal(0, host.Main.SaveDefaultConfigurationFile(file, Key));

            // The default tariff's unset charging scheme (one zero count) reads back whole, so the sections after it do too.
            string again = Temp("default-again.JL12");
            LoadAndSaveAgain(host, file, again);
            Assert.Equal(Configs(file + ".xml"), Configs(again + ".xml"));
        }

        [Fact]
        public void BoostPageShowsTheLoadedDiversityWhenFirstOpened()
        {
            var boost = AddMeter().Meter._BoostnDiversityFrame;
            boost.LoadConfig(new BoostConfig
            {
                featurecfgbitmask = new BoostConfig.featureConfigBitmask { diversitytype = BoostConfig.DiversityType.Fixed, isDiversityonE1 = false },
            });
            // The page opened for the first time after the load (its Load event).
            using (var window = new Form())
            {
                window.Controls.Add(boost);
                window.Show();
                Assert.True(Find<RadioButton>(boost, "rdbtnFixed").Checked);
                Assert.True(Find<RadioButton>(boost, "rdbtnNo").Checked);
            }
        }

        [Fact]
        public void TheDefaultCo2IsSavedExactlyUnderACommaDecimalCulture()
        {
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                var host = AddMeter();
                EnterSettings(host.Meter);
                Validate(host);

                // The CO2 page's default, saved in the configuration file: 0.5246 in steps of 10^-4.
                object data = ((IDictionary)typeof(MainFrame).Assembly.GetType("GBLiberty112.Classes.GlobalDataInfo").GetField("GlobalDataDic").GetValue(null))[Key];
                Assert.Equal(5246u, ((CO2Section)data.GetType().GetProperty("DefCO2Config").GetValue(data)).ImportCO2Info.CO2Value);
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void ASavedServicePointCheckTheMeterDoesNotOfferIsRefusedOnSave()
        {
            var mpan = AddMeter().Meter._MPANandMPRNFrame;
            var config = new MpanAndMpranConfiguration { MPANandMPRNvaliditycheck = 2 };
            mpan.LoadConfig(config);

            using (var dialogs = new Dialogs())
            {
                Assert.False(mpan.SaveConfig(config, DateTime.Now, 0));
                Assert.Equal(new[] { "Please select Service Point Validity Check." }, dialogs.Messages);
            }
            Assert.Equal(2, config.MPANandMPRNvaliditycheck);
        }

        [Fact]
        public void SavedTariffFileCarriesACrcThatRefusesAnAlteredFile()
        {
            var host = AddMeter();
            EnterSettings(host.Meter);
            string file = Temp("crc.JL12");
            Save(host, file);

            Assert.True(CommonLibrary.CheckCRC(file));
            string[] lines = File.ReadAllLines(file);
            int data = Array.FindIndex(lines, l => l.StartsWith(";(CnVStoredTar1)")) + 1;
            lines[data] = lines[data].Substring(0, lines[data].Length - 1) + (lines[data].EndsWith("0") ? "1" : "0");
            File.WriteAllLines(file, lines);
            Assert.False(CommonLibrary.CheckCRC(file));
        }

        [Fact]
        public void PrintedConfigurationHoldsTheEnteredValues()
        {
            var host = AddMeter();
            EnterSettings(host.Meter);
            Validate(host);
            string pdf = Temp("report.PDF");

            Assert.Equal(0, new PrintWrapper().SavePDFReportFile(pdf, false));

            string text = PdfText(pdf);
            foreach (string value in new[] { "Liberty 112", "Northern Energy", "BLK11", "Day Night Plan", "Peak", "30.5", "20.25", "Weekdays", "Friendly", "7.5" })
                Assert.Contains(value, text);
        }

        /// <summary>
        /// The words of a PDF written by PdfSharpCore: each is a string of glyph ids, mapped back to text through the
        /// font's ToUnicode ranges.
        /// </summary>
        static string PdfText(string path)
        {
            var latin1 = Encoding.GetEncoding(28591);
            var streams = new StringBuilder();
            foreach (Match m in Regex.Matches(latin1.GetString(File.ReadAllBytes(path)), @"stream\r?\n(.*?)endstream", RegexOptions.Singleline))
            {
                var deflated = new MemoryStream(latin1.GetBytes(m.Groups[1].Value), 2, m.Groups[1].Value.Length - 2);
                try { streams.Append(new StreamReader(new DeflateStream(deflated, CompressionMode.Decompress), latin1).ReadToEnd()); }
                catch (InvalidDataException) { }
            }
            var glyphs = new Dictionary<int, char>();
            foreach (Match m in Regex.Matches(streams.ToString(), "<([0-9A-F]{4})><([0-9A-F]{4})><([0-9A-F]{4})>"))
                for (int g = Convert.ToInt32(m.Groups[1].Value, 16), u = Convert.ToInt32(m.Groups[3].Value, 16); g <= Convert.ToInt32(m.Groups[2].Value, 16); g++, u++)
                    glyphs[g] = (char)u;
            var text = new StringBuilder();
            foreach (Match m in Regex.Matches(streams.ToString(), "<([0-9A-F]+)> Tj"))
            {
                for (int i = 0; i < m.Groups[1].Value.Length; i += 4)
                    text.Append(glyphs[Convert.ToInt32(m.Groups[1].Value.Substring(i, 4), 16)]);
                text.Append(' ');
            }
            return text.ToString();
        }
    }
}
