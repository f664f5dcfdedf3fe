using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.IO;
using System.Windows.Forms;
using JalnoDor;
using LibertyMeters.Frames;
using LibertyMeters.Forms;
using RalleRex.Common.UTRN;
using Xunit;
using PrepaymentInfo = LibertyMeters.ConfigurationData.PrepaymentInfo;

namespace LibertyMeters.Tests
{
    /// <summary>
    /// The plug-in as the host runs it: a tree holding the plug-in's node (text = the Config.xml product group), the
    /// host adding the child plug-ins a plug-in announces, and the modal dialogs answered while they are open.
    /// The menu's add, load, save and print are taken here as those handlers' own steps.
    /// </summary>
    public class LibertyMetersTests
    {
        const string Product = "Liberty 150";
        static readonly string Dir = Path.GetDirectoryName(typeof(LibertyMetersTests).Assembly.Location);
        static readonly string Clem = Path.Combine(Dir, "LIB150V1.V2D");
        static readonly string Tariff = Path.Combine(Dir, "LIB150Tariff.xml");
        static readonly Assembly Plugin = typeof(MainFrame).Assembly;

        static string TempFolder(string name)
        {
            string folder = Path.Combine(Path.GetTempPath(), "LibertyMeters.Tests", name);
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
            Directory.CreateDirectory(folder);
            return folder;
        }

        static T Find<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true)[0];

        static object Get(object target, string name)
        {
            Type type = target as Type ?? target.GetType();
            object instance = target is Type ? null : target;
            const BindingFlags all = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
            for (; type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, all);
                if (field != null) return field.GetValue(instance);
                PropertyInfo property = type.GetProperty(name, all);
                if (property != null) return property.GetValue(instance);
            }
            throw new MissingMemberException(name);
        }

        static void Set(object target, string name, object value)
        {
            Type type = target as Type ?? target.GetType();
            object instance = target is Type ? null : target;
            const BindingFlags all = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
            FieldInfo field = type.GetField(name, all);
            if (field != null) field.SetValue(instance, value);
            else type.GetProperty(name, all).SetValue(instance, value);
        }

        static object Call(object target, string name, params object[] args) =>
            target.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, args.Select(a => a.GetType()).ToArray(), null).Invoke(target, args);

        static readonly Type GlobalDataInfo = Plugin.GetType("LibertyMeters.Common.GlobalDataInfo");
        static object Data(string key) => ((IDictionary)Get(GlobalDataInfo, "GlobalDataDic"))[key];

        static string Text(string resource) => (string)Get(Plugin.GetType("LibertyMeters.Properties.Resources"), resource);

        static void WaitFor(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(20);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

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

            public IEnumerable<string> Menu => Main.ContextMenuStripItem.Items.Cast<ToolStripItem>().Select(i => i.Text);

            public void Click(string menuText) =>
                Main.ContextMenuStripItem.Items.Cast<ToolStripItem>().Single(i => i.Text == menuText).PerformClick();

            /// <summary>The meter the add and load handlers hang under the plug-in once their dialog says OK.</summary>
            public PanelMeterFrame AddMeter()
            {
                var meter = new PanelMeterFrame(Main);
                typeof(CeweMCPlugIn).GetMethod("AddDynamicChildPlugIn", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Main, new object[] { meter, Main.treeNode });
                Tree.SelectedNode = meter.treeNode;
                return meter;
            }
        }

        /// <summary>
        /// Answers the modal windows of a step: each answer in turn to the next window that opens (run from the
        /// window's message loop, so an answer may open further windows), and any message box (kept).
        /// </summary>
        sealed class Dialogs : IDisposable
        {
            readonly Timer timer = new Timer { Interval = 50 };
            readonly Queue<Action<Form>> answers;
            readonly HashSet<Form> answered = new HashSet<Form>();
            public readonly List<string> Messages = new List<string>();

            public Dialogs(params Action<Form>[] answers)
            {
                this.answers = new Queue<Action<Form>>(answers);
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (form.GetType().Name == "MessageBoxForm")
                        {
                            Messages.Add(form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(form) as string ?? form.Text);
                            form.Close();
                        }
                        else if (form.Modal && form.Visible && !answered.Contains(form) && this.answers.Count > 0)
                        {
                            answered.Add(form);
                            Action<Form> answer = this.answers.Dequeue();
                            form.BeginInvoke((Action)(() => answer(form)));
                        }
                    }
                };
                timer.Start();
            }

            public void Dispose() => timer.Dispose();
        }

        /// <summary>A file dialog's answer: the file typed into its name box and Open/Save pressed.</summary>
        static Action<Form> Pick(string file) => form =>
        {
            object dialog = Get(form, "owner");
            ((ComboBox)Get(dialog, "fileNameComboBox")).Text = file;
            ((Button)Get(dialog, "openSaveButton")).PerformClick();
        };

        /// <summary>A left click in the middle of a grid cell, as the grid takes it from the window system.</summary>
        static void Click(DataGridView grid, int column, int row)
        {
            System.Drawing.Rectangle cell = grid.GetCellDisplayRectangle(column, row, false);
            var click = new MouseEventArgs(MouseButtons.Left, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0);
            foreach (string step in new[] { "OnMouseDown", "OnMouseUp", "OnMouseClick" })
                typeof(DataGridView).GetMethod(step, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { click });
        }

        /// <summary>
        /// What the parameter file's "..." does once the file is chosen: the folder kept, the file read, OK offered.
        /// </summary>
        static void ChooseParameterFile(AddMeterForm add)
        {
            object data = Get(add, "mGlobalData");
            Set(data, "selectedHWtype", "2D");
            Set(add, "VarFolder", Clem);
            Assert.True(add.FillVarFileGlobalData(Clem, 1));
            add.FillVarFileGuiData(Path.GetFileName(Clem));
            Find<Button>(add, "btnSelectPrepayFile").Enabled = true;
            Find<Button>(add, "btnOk").Enabled = true;
        }

        /// <summary>The configuration data the add and load handlers start the dialog with.</summary>
        static object NewData(string operation)
        {
            object data = Activator.CreateInstance(Plugin.GetType("LibertyMeters.Common.GlobalData"));
            Set(data, operation, true);
            Set(GlobalDataInfo, "gGlobalData", data);
            return data;
        }

        /// <summary>
        /// "New Configuration - Factory Mode": the parameter file and the prepayment tariff file chosen, the meter and
        /// its pages built, the name typed in.
        /// </summary>
        static PanelMeterFrame NewConfiguration(Host host, string name, string tariff = null)
        {
            NewData("IsOperationTypeAdd");
            using (var add = new AddMeterForm(host.Main.treeNode))
            using (var dialogs = new Dialogs(form =>
                {
                    ChooseParameterFile(add);
                    Find<Button>(add, "btnSelectPrepayFile").PerformClick();
                    Find<Button>(add, "btnOk").PerformClick();
                }, Pick(tariff ?? Tariff)))
            {
                Assert.Equal(DialogResult.OK, add.ShowDialog());
                Assert.Empty(dialogs.Messages);
            }
            PanelMeterFrame meter = host.AddMeter();
            Find<TextBox>(meter._CreditFrame._ConfigurationNameFrame, "txtConfigName").Text = name;
            return meter;
        }

        static string Key => Product + "_LIB150V1";

        /// <summary>What save and print do first: every page checked into the configuration.</summary>
        static void Validate(Host host, PanelMeterFrame meter)
        {
            using (var dialogs = new Dialogs())
            {
                Assert.True((bool)typeof(MainFrame).GetMethod("ValidateConfiguredData", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(host.Main, new object[] { meter, Key }));
                Assert.Empty(dialogs.Messages);
            }
        }

        /// <summary>"Save configuration": the pages checked, the address/data file written with its XML, then its CRC.</summary>
        static void Save(Host host, PanelMeterFrame meter, string file)
        {
            Validate(host, meter);
            Assert.Equal(0, host.Main.SaveConfigurationFile(file, Key));
            Plugin.GetType("LibertyMeters.Common.CommonLibrary").GetMethod("AppendCRCToFile").Invoke(null, new object[] { file });
        }

        /// <summary>
        /// "Load Configuration - Factory Mode" on a fresh plug-in: the saved XML chosen, then the parameter file, the
        /// meter built and its pages filled.
        /// </summary>
        static PanelMeterFrame Load(Host host, string file)
        {
            object data = NewData("IsOperationTypeLoad");
            Set(data, "LoadTariffFileName", Path.ChangeExtension(file, ".xml"));
            using (var load = new AddMeterForm(host.Main.treeNode))
            using (var dialogs = new Dialogs(form =>
                {
                    ChooseParameterFile(load);
                    Find<Button>(load, "btnOk").PerformClick();
                }))
            {
                Assert.Equal(DialogResult.OK, load.ShowDialog());
                Assert.Empty(dialogs.Messages);
            }
            PanelMeterFrame meter = host.AddMeter();
            typeof(MainFrame).GetMethod("LoadConfigurationData", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(host.Main, new object[] { meter });
            return meter;
        }

        [Fact]
        public void NewConfigurationBuildsThePagesFromTheParameterFileAndSaves()
        {
            var host = new Host();
            PanelMeterFrame meter = NewConfiguration(host, "CFG15001");
            TreeNode meterNode = host.Main.treeNode.Nodes.Cast<TreeNode>().Single();
            Assert.Equal("LIB150V1", meterNode.Text);
            Assert.Equal(new[] { "Configuration Name", "Energy Definition", "Metrology LED", "Load Survey", "Events", "Persistence Time and Limits", "Display",
                "Switch Operation", "Token Entry", "ABC Code Generation", "Alarms", "Default Tariff Index", "Test Mode Validity" }, meterNode.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));

            string file = Path.Combine(TempFolder("New"), "CFG15001.J2D");
            Save(host, meter, file);
            // The name goes to the meter at acfCfgName (0x001D00 in the parameter file) as ASCII.
            Assert.Contains("001D00 " + BitConverter.ToString(System.Text.Encoding.ASCII.GetBytes("CFG15001")).Replace("-", ""), File.ReadAllLines(file));
            var xml = System.Xml.Linq.XDocument.Load(Path.ChangeExtension(file, ".xml"));
            Assert.Equal("LIB150V1.V2D", xml.Root.Element("Productinformation").Attribute("cleminfo").Value);
            Assert.True(File.Exists(Path.Combine(Path.GetDirectoryName(file), "Prepayment_CFG15001.xml")));
        }

        [Fact]
        public void SavedConfigurationLoadsBackTheSame()
        {
            var host = new Host();
            PanelMeterFrame meter = NewConfiguration(host, "CFG15002");
            // The Events page's Snapshots boxes (logs 1, 4 and 7) saved on, off, on: log 4's box clicked last, on the
            // page shown (as the host shows the selected node's page), and the save taken at once from the menu.
            host.Window.Controls.Add(meter._CreditFrame._EventsFrame);
            int ss = ((DataGridViewColumn)Get(meter._CreditFrame._EventsFrame, "colSS")).Index;
            Click(Find<DataGridView>(meter._CreditFrame._EventsFrame, "dgvCompartment"), ss, 3);
            string folder = TempFolder("Load");
            string first = Path.Combine(folder, "CFG15002.J2D");
            Save(host, meter, first);

            host = new Host();
            meter = Load(host, first);
            Assert.Equal("CFG15002", Find<TextBox>(meter._CreditFrame._ConfigurationNameFrame, "txtConfigName").Text);
            // Drawn back on, off, on.
            var snapshots = Find<DataGridView>(meter._CreditFrame._EventsFrame, "dgvCompartment");
            Assert.Equal(new object[] { true, false, true }, new[] { 0, 3, 6 }.Select(row => snapshots[ss, row].FormattedValue));

            string second = Path.Combine(folder, "Again.J2D");
            Save(host, meter, second);
            Assert.Equal(File.ReadAllLines(first).Where(l => !l.StartsWith(";CRC=")), File.ReadAllLines(second).Where(l => !l.StartsWith(";CRC=")));
        }

        [Fact]
        public void WrongTokenCountInALoadedFileLeavesTheSwitchCount()
        {
            var host = new Host();
            PanelMeterFrame meter = NewConfiguration(host, "CFG15014");
            string file = Path.Combine(TempFolder("WrongToken"), "CFG15014.J2D");
            Save(host, meter, file);
            // The saved file given a wrong-token count of 5 after its switch count (3, the parameter file's default),
            // and its CRC taken again over the text without the CRC line, as the save takes it.
            string xml = Path.ChangeExtension(file, ".xml");
            string text = File.ReadAllText(xml);
            Match crc = Regex.Match(text, "  <CRC>\\d+</CRC>" + Environment.NewLine);
            text = Regex.Replace(text.Remove(crc.Index, crc.Length), "(<Config TagName=\"aciSwtchState\".*)", "$1" + Environment.NewLine + "  <Config TagName=\"aciWrngTknCnt\" Address=\"001312\" Data=\"0005\" />");
            object sum = Plugin.GetType("LibertyMeters.Common.CommonLibrary").GetMethod("GetByteCrc").Invoke(null, new object[] { text, (ushort)0 });
            File.WriteAllText(xml, text.Insert(text.LastIndexOf("</Configuration>"), "  <CRC>" + sum + "</CRC>" + Environment.NewLine), System.Text.Encoding.Unicode);

            meter = Load(new Host(), file);
            Assert.Equal(3, Find<NumericUpDown>(meter._CreditFrame._SwitchOperationFrame, "numUpDnCount").Value);
        }

        [Fact]
        public void AbcParameterWithOnlyRemainingDebtKeepsTheAlwaysIncludedReadings()
        {
            var host = new Host();
            PanelMeterFrame meter = NewConfiguration(host, "CFG15014");
            // Only Remaining Debt ticked beside the two readings always included: bits 1, 2 and 8.
            Find<CheckBox>(meter._CreditFrame._ABCCodeFrame, "chkbxCMC").Checked = false;
            string file = Path.Combine(TempFolder("Abc"), "CFG15014.J2D");
            Save(host, meter, file);
            // The parameter goes to the meter at aciABCPara's place, aacConfig (0x001300 in the parameter file).
            Assert.Contains("001300 000B", File.ReadAllLines(file));
        }

        [Fact]
        public void AutoDisplayIndexGoesToTheSameAddressInTheTextAndTheXml()
        {
            var host = new Host();
            PanelMeterFrame meter = NewConfiguration(host, "CFG15016");
            Validate(host, meter);
            // A parameter file whose auto display index line is the table's line 10 (key 9's on line 0).
            var parameters = (Dictionary<string, string>)Get(Data(Key), "mVarFileParametersdic");
            parameters["dsiCfgAutoTbl"] = "0000000A";
            parameters["dsiCfgKey9Tbl"] = "00000000";
            string file = Path.Combine(TempFolder("AutoIndex"), "CFG15016.J2D");
            Assert.Equal(0, host.Main.SaveConfigurationFile(file, Key));
            // Line 10 of the table at adsCfgCycles (0x001500), two bytes a line.
            string[] lines = File.ReadAllLines(file);
            Assert.Equal("001514 000B", lines[Array.IndexOf(lines, ";(Auto Display Index)") + 1]);
            var xml = System.Xml.Linq.XDocument.Load(Path.ChangeExtension(file, ".xml"));
            Assert.Equal("001514", xml.Root.Elements("Config").Single(e => (string)e.Attribute("TagName") == "AutoDisplayIndexValue").Attribute("Address").Value);
        }

        [Fact]
        public void KeyListAfterAnEmptyKeyGoesToTheLineItsIndexNames()
        {
            var host = new Host();
            PanelMeterFrame meter = NewConfiguration(host, "CFG15017");
            Validate(host, meter);
            // Key 0's list emptied; key 1 keeps its default display.
            Set(Get(Get(Data(Key), "DisplayConfig"), "displayOneachKey"), "K0DispCount", (ushort)0);
            string file = Path.Combine(TempFolder("EmptyKey"), "CFG15017.J2D");
            Assert.Equal(0, host.Main.SaveConfigurationFile(file, Key));
            // Key 1's count goes to the line its index value names, in the table at adsCfgCycles (0x001500), two bytes a line.
            string[] lines = File.ReadAllLines(file);
            int line = Convert.ToInt32(lines[Array.IndexOf(lines, ";(Key 1 Display Index)") + 1].Split(' ')[1], 16);
            Assert.Equal((0x1500 + 2 * line).ToString("X6"), lines[Array.IndexOf(lines, ";(KEY 1 display)") + 1].Split(' ')[0]);
        }

        [Fact]
        public void EnergyDefinitionListsEveryTariffSetsEnergyAfterALoad()
        {
            // The tariff export with a second set: the first set's tariff under another code, on the second active energy.
            string folder = TempFolder("TwoSets");
            string tariff = Path.Combine(folder, "LIB150Tariff.xml");
            var export = System.Xml.Linq.XDocument.Load(Tariff);
            export.Root.Element("ConfigurationGroupInfo").Element("TariffCodes").Add(new System.Xml.Linq.XElement("string", "DOM2"));
            var second = new System.Xml.Linq.XElement(export.Root.Element("TariffDataSet").Element("SubmitTariffInfo"));
            foreach (var code in second.Descendants("TariffCode"))
                code.Value = "DOM2";
            second.Descendants("EnergyType").Single().Value = "Active2";
            export.Root.Element("TariffDataSet").Add(second);
            export.Root.Element("CRC").Remove();
            export.Save(tariff);
            // Its CRC as the tariff file's Browse checks it: over the document as XmlDocument reads it back.
            var doc = new System.Xml.XmlDocument();
            doc.Load(tariff);
            export.Root.Add(new System.Xml.Linq.XElement("CRC", Plugin.GetType("LibertyMeters.Common.CommonLibrary").GetMethod("GetByteCrc").Invoke(null, new object[] { doc.InnerXml, (ushort)0 })));
            export.Save(tariff);

            var host = new Host();
            string saved = Path.Combine(folder, "CFG15006.J2D");
            Save(host, NewConfiguration(host, "CFG15006", tariff), saved);

            host = new Host();
            var energies = Load(host, saved)._CreditFrame._EnergyDefintionFrame;
            // The page shown, as the host shows the selected node's page.
            host.Window.Controls.Add(energies);
            Assert.True(Find<GroupBox>(energies, "groupBox1").Visible);
            Assert.Equal(new[] { "Tariff Set 1 : Active Energy 1", "Tariff Set 2 : Active Energy 2", "" }, new[] { 1, 2, 3 }.Select(n => Find<Label>(energies, "lblEngy" + n).Text));
        }

        [Fact]
        public void TariffSetTokensDecodeBackToTheTariff()
        {
            var host = new Host();
            PanelMeterFrame meter = NewConfiguration(host, "CFG15003");
            // The Tariff Sets page makes the set's tokens (029) from the requests the tariff file gave.
            Validate(host, meter);
            object data = Data(Key);
            var requests = (Dictionary<string, object>)Get(data, "mPrepayXmlValues");
            var sentC = (Lib150TariffCCodeRequest)requests["SET1_TariffC"];
            var sentD1 = (Lib150TariffD1CodeRequest)requests["SET1_TariffD1"];

            // Set 1 packed as the save writes it, unpacked as the load reads it back: each token decoded (029).
            byte[] packed = new byte[4096];
            PrepaymentInfo.Pack(packed, 0, (PrepaymentInfo)Get(data, "PrepayConfig"));
            PrepaymentInfo.UnpackSet1(packed.Take(2 + (packed[0] << 8 | packed[1])).ToArray(), 2, out PrepaymentInfo unpacked);
            var decoded = (Dictionary<string, object>)Get(data, "DecodedTokenValues");
            var c = (Lib150TariffCCodeRequest)decoded["SET1_TariffC"];
            Assert.Equal(5, c.mElectricalLimits.SanctionedLoad);
            Assert.Equal(sentC.mElectricalLimits.MaxCurrentLimit, c.mElectricalLimits.MaxCurrentLimit);
            Assert.Equal(5000, c.mMonetoryLimits.MaxCurrentLimitValue);
            var d1 = (Lib150TariffD1CodeRequest)decoded["SET1_TariffD1"];
            Assert.Equal(new[] { 100, 200 }, d1.mSlabs.SlabValues);
            Assert.Equal(sentD1.mRatePrice.Prices, d1.mRatePrice.Prices);
            Assert.Equal(50, d1.mMinimumCharge.MinimumChargeValue);
        }

        [Fact]
        public void TimeZoneTariffWithoutRatePricesShowsItsTimeZones()
        {
            // The tariff export's set as a time-of-day tariff: three zones, no rate register prices.
            string tariff = Path.Combine(TempFolder("TouNoPrices"), "LIB150Tariff.xml");
            var export = System.Xml.Linq.XDocument.Load(Tariff);
            var basic = export.Root.Element("TariffDataSet").Element("SubmitTariffInfo").Element("BasicTariffInfo");
            basic.Element("TariffType").Value = "TOU";
            basic.Add(new System.Xml.Linq.XElement("TODDefinition",
                new System.Xml.Linq.XElement("TimeZones", new[] { 0, 360, 1080 }.Select(m => new System.Xml.Linq.XElement("int", m))),
                new System.Xml.Linq.XElement("DaysDefinitions", new System.Xml.Linq.XElement("DaysDefinition",
                    new System.Xml.Linq.XElement("TimeZoneRateIndex", new[] { 0, 1, 0 }.Select(r => new System.Xml.Linq.XElement("int", r)))))));
            export.Root.Element("CRC").Remove();
            export.Save(tariff);
            var doc = new System.Xml.XmlDocument();
            doc.Load(tariff);
            export.Root.Add(new System.Xml.Linq.XElement("CRC", Plugin.GetType("LibertyMeters.Common.CommonLibrary").GetMethod("GetByteCrc").Invoke(null, new object[] { doc.InnerXml, (ushort)0 })));
            export.Save(tariff);

            var host = new Host();
            PanelMeterFrame meter = NewConfiguration(host, "CFG15019", tariff);
            var touPage = (TabPage)Get(meter._GeneralFrame._PrepayFrame, "tpcTimeZone");
            // The TOU page gets its panel, with the zone table (00:00-06:00, 06:00-18:00, 18:00-00:00) in it.
            DataGridView zones = touPage.Controls.OfType<Panel>().Single().Controls.OfType<GroupBox>()
                .SelectMany(g => g.Controls.OfType<DataGridView>()).Single(g => g.Columns.Contains("colfrom"));
            Assert.Equal(new[] { "00:00", "06:00", "18:00" }, zones.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[1].Value));
        }

        [Fact]
        public void PrintWritesTheReportOfTheConfiguration()
        {
            var host = new Host();
            PanelMeterFrame meter = NewConfiguration(host, "CFG15004");
            // "Print configuration": the pages checked, the report written (into the user's Documents\ConfigViewPDF;
            // here a temporary folder, under a name of its own). The handler then opens it in the PDF viewer, which this
            // machine lacks, and writes the display-images report, whose images folder sits beside the program.
            Set(host.Main, "PrintOperation", true);
            Validate(host, meter);
            string report = Path.Combine(TempFolder("Print"), "Report.PDF");
            Assert.Equal(0, new LibertyMeters.PrintConfiguration.PrintWrapper().SavePDFReportFile(report, false));
            string text = PdfText(report);
            Assert.Contains("CFG15004", text);
            // The load survey's instantaneous parameter (Voltage, locked on) named under its heading (words run together).
            Assert.Contains("LoadSurveyLoggingInstantaneousParameterPhaseVoltageLoadSurveyLoggingEnergyParameter", text);
        }

        [Fact]
        public void DisplaysReportThatCannotBeWrittenShowsThePdfError()
        {
            var host = new Host();
            PanelMeterFrame meter = NewConfiguration(host, "CFG15018");
            Validate(host, meter);
            // The display images are looked for beside the program's folder; beside the test host there are none.
            string images = Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(Application.ExecutablePath)), "LibertyMeters", "Images", "DisplayImages");
            Assert.False(Directory.Exists(images));
            string report = Path.Combine(TempFolder("Displays"), "CFG15018");
            using (var dialogs = new Dialogs())
            {
                host.Main.DisplayImagesInPDF(report);
                Assert.Equal(new[] { Text("PDFerror") }, dialogs.Messages);
            }
            Assert.False(File.Exists(report + "_Displays.PDF"));
        }

        /// <summary>The text a PDF shows: its strings of glyph numbers (&lt;0026...&gt; Tj) read through the fonts' ToUnicode maps.</summary>
        static string PdfText(string file)
        {
            List<string> streams = PdfSharpCore.Pdf.IO.PdfReader.Open(file, PdfSharpCore.Pdf.IO.PdfDocumentOpenMode.ReadOnly).Internals.GetAllObjects()
                .OfType<PdfSharpCore.Pdf.PdfDictionary>().Where(d => d.Stream != null).Select(d => System.Text.Encoding.ASCII.GetString(d.Stream.UnfilteredValue)).ToList();
            Dictionary<string, char> glyphs = streams.SelectMany(s => Regex.Matches(s, @"<(\w{4})><\1><(\w{4})>").Cast<Match>())
                .GroupBy(m => m.Groups[1].Value).ToDictionary(g => g.Key, g => (char)Convert.ToInt32(g.First().Groups[2].Value, 16));
            return string.Concat(streams.SelectMany(s => Regex.Matches(s, @"<((?:\w{4})+)> Tj").Cast<Match>())
                .Select(m => string.Concat(Enumerable.Range(0, m.Groups[1].Length / 4).Select(i => glyphs[m.Groups[1].Value.Substring(i * 4, 4)]))));
        }

        [Fact]
        public void PrepaymentFileWithAWrongCrcIsRefused()
        {
            string tariff = Path.Combine(TempFolder("Crc"), "LIB150Tariff.xml");
            var xml = System.Xml.Linq.XDocument.Load(Path.Combine(Dir, "LIB150Tariff.xml"));
            xml.Root.Element("CRC").Value = (int.Parse(xml.Root.Element("CRC").Value) + 1).ToString();
            xml.Save(tariff);

            var host = new Host();
            NewData("IsOperationTypeAdd");
            bool okOffered = true;
            using (var add = new AddMeterForm(host.Main.treeNode))
            using (var dialogs = new Dialogs(form =>
                {
                    ChooseParameterFile(add);
                    Find<Button>(add, "btnSelectPrepayFile").PerformClick();
                    okOffered = Find<Button>(add, "btnOk").Enabled;
                    add.Close();
                }, Pick(tariff)))
            {
                add.ShowDialog();
                Assert.Equal(new[] { Text("CRCError") }, dialogs.Messages);
            }
            Assert.False(okOffered);
        }

        [Fact]
        public void PlugInOffersItsJobsAndFieldModeShowsItsPages()
        {
            var host = new Host();
            Assert.Equal(new[] { "New Configuration - Factory Mode", "Load Configuration - Factory Mode", "Field Mode Configuration" }, host.Menu);
            Assert.Empty(host.Main.treeNode.Nodes);

            // "Field Mode Configuration", answered with a new field configuration: one meter node with its two pages.
            using (var dialogs = new Dialogs(form => Find<Button>((FrmFieldMode)form, "btnOk").PerformClick()))
            {
                host.Click("Field Mode Configuration");
                Assert.Empty(dialogs.Messages);
            }
            TreeNode meter = host.Main.treeNode.Nodes.Cast<TreeNode>().Single();
            Assert.Equal("Field Mode", meter.Text);
            TreeNode general = meter.Nodes.Cast<TreeNode>().Single();
            Assert.Equal(new[] { "Billing Dates", "SIP and DIP Configuration" }, general.Nodes.Cast<TreeNode>().Select(n => n.Text));
            // One configuration at a time: the three entries stay off until it is removed.
            Assert.All(host.Main.ContextMenuStripItem.Items.Cast<ToolStripItem>(), item => Assert.False(item.Enabled));
        }

        [Fact]
        public void BatchOverASetFolderSavesItsConfigurationAgainAndWritesTheStatus()
        {
            // "CeweMC.exe x PAT "LIBERTY 150" Auto <set>" works in CommonApplicationData\Config Master\Temp\Set <set> (Mono:
            // /usr/share): Input holds saved configurations beside their Prepayment_ files, Clem the parameter file and its
            // hash file. The folders this test makes there are removed again.
            string configMaster = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Config Master");
            string temp = Path.Combine(configMaster, "Temp");
            string ours = Directory.Exists(configMaster) ? Directory.Exists(temp) ? null : temp : configMaster;
            const int set = 9027;
            string folder = Path.Combine(temp, "Set " + set);
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
            try
            {
                foreach (string file in new[] { "LIB150V1.V2D", "LIB150V1.J2D" })
                    File.Copy(Path.Combine(Dir, file), Path.Combine(Directory.CreateDirectory(Path.Combine(folder, "Clem")).FullName, file));
                var host = new Host();
                Save(host, NewConfiguration(host, "CFG15005"), Path.Combine(Directory.CreateDirectory(Path.Combine(folder, "Input")).FullName, "CFG15005.j2D"));

                using (var dialogs = new Dialogs())
                {
                    new MainFrame().PerformBatchSOAutomation(set);
                    Assert.Empty(dialogs.Messages);
                }
                string output = Path.Combine(folder, "Output");
                Assert.Equal("Success&" + Path.Combine(output, "CFG15005.j2d"), File.ReadAllText(Path.Combine(output, "Status.txt")).Trim());
                Assert.True(File.Exists(Path.Combine(output, "Prepayment_CFG15005.xml")));
            }
            finally
            {
                Directory.Delete(ours ?? folder, true);
            }
        }

        [Fact]
        public void EventEnableClickLocksOrUnlocksTheEventsRowAtOnce()
        {
            var host = new Host();
            PanelMeterFrame meter = NewConfiguration(host, "CFG15007");
            // The Events page shown, as the host shows the selected node's page.
            var events = meter._CreditFrame._EventsFrame;
            host.Window.Controls.Add(events);
            var grid = Find<DataGridView>(events, "grdvwEventsConfiguration");
            int enable = ((DataGridViewColumn)Get(events, "colEnDisEvent")).Index;
            DataGridViewCell display = grid[((DataGridViewColumn)Get(events, "colDisplay")).Index, 0];
            // Each click also runs the page's other checks, whose messages are answered.
            using (new Dialogs())
            {
                // EARTH LOAD (enabled) clicked off: its meter display box is unticked, locked and grey.
                Click(grid, enable, 0);
                Assert.False((bool)grid[enable, 0].FormattedValue);
                Assert.True(display.ReadOnly);
                Assert.Equal(System.Drawing.Color.LightGray, display.Style.BackColor);
                // Clicked on again: unlocked and white.
                Click(grid, enable, 0);
                Assert.False(display.ReadOnly);
                Assert.Equal(System.Drawing.Color.White, display.Style.BackColor);
            }
        }

        [Fact]
        public void LoadSurveyDaysFollowEachClickedParameter()
        {
            var host = new Host();
            PanelMeterFrame meter = NewConfiguration(host, "CFG15008");
            var survey = meter._CreditFrame._LoadSurveyFrame;
            host.Window.Controls.Add(survey);
            DataGridView instantaneous = Find<DataGridView>(survey, "dgInstantaneousPmt"), energies = Find<DataGridView>(survey, "dgSurveyChannels");
            var days = Find<NumericUpDown>(survey, "NUpDLoadSurveyDays");
            Func<int> ticked = () => new[] { instantaneous, energies }.Sum(grid => grid.Rows.Cast<DataGridViewRow>().Count(row => Convert.ToBoolean(row.Cells[0].Value)));
            using (var dialogs = new Dialogs())
            {
                // At the 30 min SIP the days are 360 parameter-days shared among the ticked parameters: Voltage (locked
                // on) and the two default energies, then Current, then Reactive Import Energy clicked. Each click comes
                // as a user's does, the focus entering the grid first (its Enter handler runs).
                Assert.Equal(3, ticked());
                Assert.True(instantaneous.Focus());
                Click(instantaneous, 0, 1);
                Assert.Equal(90, days.Value);
                Assert.True(energies.Focus());
                Click(energies, 0, 2);
                Assert.Equal(72, days.Value);
                Assert.Empty(dialogs.Messages);
            }
            // The locked row 0 of each grid (Voltage, Total Forwarded Active Energy) stays ticked.
            Assert.True(Convert.ToBoolean(instantaneous[0, 0].Value));
            Assert.True(Convert.ToBoolean(energies[0, 0].Value));
        }

        [Fact]
        public void LoadSurveyUnpacksWhatPackWrote()
        {
            var survey = new LibertyMeters.ConfigurationData.LoadSurvey
            {
                ConfiguredIPCode = new byte[] { 1, 2 }, ConfiguredEngiesCode = new byte[] { 5, 6, 7 },
                IPcount = 2, LScount = 3, SIP = 30, NoOfDaysIndex = 40,
            };
            // Packed as the save packs it: into its scratch buffer, the bytes written then copied out.
            byte[] scratch = new byte[5120];
            byte[] packed = scratch.Take(LibertyMeters.ConfigurationData.LoadSurvey.Pack(scratch, 0, survey, 0)).ToArray();
            Assert.Equal(packed.Length, LibertyMeters.ConfigurationData.LoadSurvey.Unpack(packed, 0, 0, out var unpacked));
            Assert.Equal(new byte[] { 1, 2 }, unpacked.ConfiguredIPCode);
            Assert.Equal(new byte[] { 5, 6, 7 }, unpacked.ConfiguredEngiesCode);
            Assert.Equal(new uint[] { 2, 3, 30, 40 }, new[] { unpacked.IPcount, unpacked.LScount, unpacked.SIP, unpacked.NoOfDaysIndex });
        }

        [Fact]
        public void DisplayUnpacksWhatPackWrote()
        {
            var keys = new LibertyMeters.ConfigurationData.DisplayOnEachKey
            {
                AutokeyDispCount = 2, AutoKeyDisplays = new[] { "0001", "003C" }, K3DispCount = 1, K3Displays = new[] { "0A00" },
            };
            var display = new LibertyMeters.ConfigurationData.Display
            {
                displaytimeouts = new LibertyMeters.ConfigurationData.DisplayTimeOuts { AutoTimeOut = 10 }, TamperSticky = 1, displayOneachKey = keys,
            };
            // Packed as the save packs it: into its scratch buffer, the bytes written then copied out.
            byte[] scratch = new byte[5120];
            byte[] packed = scratch.Take(LibertyMeters.ConfigurationData.Display.Pack(scratch, 0, display, 0)).ToArray();
            Assert.Equal(packed.Length, LibertyMeters.ConfigurationData.Display.Unpack(packed, 0, out var unpacked, 0));
            Assert.Equal(new ushort[] { 10, 1 }, new[] { unpacked.displaytimeouts.AutoTimeOut, unpacked.TamperSticky });
            Assert.Equal(new[] { "0001", "003C" }, unpacked.displayOneachKey.AutoKeyDisplays);
            Assert.Equal(new[] { "0A00" }, unpacked.displayOneachKey.K3Displays);
        }

        [Fact]
        public void EnergyChannelOverTheMaximumIsRefusedAtItsClick()
        {
            var host = new Host();
            PanelMeterFrame meter = NewConfiguration(host, "CFG15009");
            var energies = meter._CreditFrame._EnergyDefintionFrame;
            host.Window.Controls.Add(energies);
            var grid = Find<DataGridView>(energies, "dgEnergyChannels");
            // Five channels ticked by default; the parameter file allows seven (CnVMxChDef). The third tick is refused.
            int[] unticked = Enumerable.Range(0, grid.RowCount).Where(row => !Convert.ToBoolean(grid[0, row].Value)).ToArray();
            Assert.Equal(grid.RowCount - 5, unticked.Length);
            using (var dialogs = new Dialogs())
            {
                foreach (int row in unticked.Take(3))
                    Click(grid, 0, row);
                Assert.Equal(new[] { string.Format(Text("MaxEngyAllowd"), 7) }, dialogs.Messages);
            }
            Assert.Equal(new[] { true, true, false }, unticked.Take(3).Select(row => Convert.ToBoolean(grid[0, row].Value)));
        }

        [Fact]
        public void SaveSkipsTheDisplayAndLoadSurveyTagsTheParameterFileLacks()
        {
            var host = new Host();
            PanelMeterFrame meter = NewConfiguration(host, "CFG15010");
            Validate(host, meter);
            // The tamper message tag and the load survey address tag left out of the parameter table.
            var parameters = (Dictionary<string, string>)Get(Data(Key), "mVarFileParametersdic");
            parameters.Remove("gliTmpMsgOnDisp");
            parameters.Remove("alsParamTyp");
            string file = Path.Combine(TempFolder("Missing"), "CFG15010.J2D");
            Assert.Equal(0, host.Main.SaveConfigurationFile(file, Key));
            string[] lines = File.ReadAllLines(file);
            Assert.Contains(";(Display Energy Format)", lines);
            Assert.DoesNotContain(";(Instantaneous Parameter Codes)", lines);
        }

        [Fact]
        public void EventsClickShowsNoMagnetErrorForTheUntouchedMagnetRow()
        {
            var host = new Host();
            PanelMeterFrame meter = NewConfiguration(host, "CFG15011");
            var events = meter._CreditFrame._EventsFrame;
            host.Window.Controls.Add(events);
            var grid = Find<DataGridView>(events, "grdvwEventsConfiguration");
            using (var dialogs = new Dialogs())
            {
                // EARTH LOAD's enable box clicked off and on again; the magnetic influence row is not touched.
                Click(grid, ((DataGridViewColumn)Get(events, "colEnDisEvent")).Index, 0);
                Click(grid, ((DataGridViewColumn)Get(events, "colEnDisEvent")).Index, 0);
                Assert.DoesNotContain(Text("MagnetError"), dialogs.Messages);
            }
        }

        [Fact]
        public void PersistenceTimeAboveTheMaximumIsLoweredToItOnLoad()
        {
            var host = new Host();
            PanelMeterFrame meter = NewConfiguration(host, "CFG15012");
            var frame = meter._CreditFrame._PTimeFrame;
            var config = new LibertyMeters.ConfigurationData.PersistenceTime { EarthLoadOcc = 60000, PowerFailOcc = 60000 };
            using (var dialogs = new Dialogs())
            {
                frame.LoadConfig(config, new LibertyMeters.ConfigurationData.ThresholdLimits());
                Assert.Empty(dialogs.Messages);
            }
            foreach (string name in new[] { "cmbxEarthLoadOcc", "cmbxPowerFailOcc" })
                Assert.Equal(Find<NumericUpDown>(frame, name).Maximum, Find<NumericUpDown>(frame, name).Value);
        }

        [Fact]
        public void ClearedCustomerRecordKeepsNoSearchKey()
        {
            // 028's customer record, which the plug-in's library references, cleared for reuse.
            var customer = new RalleRex.Common.Contracts.Customers.CustomerInfo { SearchKey = "smith", LastName = "Smith" };
            customer.Clear();
            Assert.Null(customer.LastName);
            Assert.Null(customer.SearchKey);
        }

        [Fact]
        public void CrcAppendedAgainReplacesTheOldCrcLine()
        {
            string file = Path.Combine(TempFolder("Crc2"), "A.J2D");
            File.WriteAllLines(file, new[] { ";(Config Name)", "001D00 43464731" });
            Type library = Plugin.GetType("LibertyMeters.Common.CommonLibrary");
            library.GetMethod("AppendCRCToFile").Invoke(null, new object[] { file });
            library.GetMethod("AppendCRCToFile").Invoke(null, new object[] { file });
            Assert.True((bool)library.GetMethod("CheckCRC").Invoke(null, new object[] { file }));
            Assert.Equal(new[] { ";(Config Name)", "001D00 43464731" }, File.ReadAllLines(file).Where(l => !l.StartsWith(";CRC=")));
        }

        [Fact]
        public void LoadSurveyDefaultDaysFitWhenTheMandatoryEnergiesAreNotTheDefaults()
        {
            var host = new Host();
            PanelMeterFrame meter = NewConfiguration(host, "CFG15013");
            // A BIS parameter file whose mandatory load survey energies are not its defaults, with 90 default days.
            object data = Data(Key);
            Set(data, "ManditLSEngy1", 1);
            Set(data, "ManditLSEngy2", 2);
            Set(data, "DfLSDayCount", 90);
            var survey = new LibertyMeters.Frames.Configuration.Config_LoadSurveyFrame(meter._CreditFrame, host.Main);
            // The default days fit the cap (360 parameter-days at the 30 min SIP over the ticked parameters).
            Assert.Equal(90, Find<NumericUpDown>(survey, "NUpDLoadSurveyDays").Value);
        }
    }
}
