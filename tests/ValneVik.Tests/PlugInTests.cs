/*
 * Drives the ValneVik transducer plug-in the way its host does, without the host. AddPlugIn builds
 * the tree of plug-in nodes and answers AddRemovePlugin; the tests then fill pages and call their
 * private handlers through Invoke and Field. Dialogs that the handlers open are closed by a timer
 * in CloseDialogs, which ticks only while some message loop is running. Temporary files are
 * gathered in files and removed in Dispose, which also resets the shared command-line settings
 * that the save test changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using Evnevio.EvviFen.Communication;
using Evnevio.EvviFen.Configuration;
using Evnevio.EvviFen.Tests;
using JalnoDor;
using ObteVan;
using ValneVik.Forms;
using ValneVik.Frames;
using ValneVik.Frames.Config;
using VelriNex.GenricClass;
using Xunit;

// The plug-in keeps its licence state and logger in static fields, and the transducer library
// writes one shared settings object.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ValneVik.Tests
{
    public class PlugInTests : IDisposable
    {
        /// <summary>
        /// Every temporary file a test creates. Dispose deletes these files and their valnevik-
        /// folders after each test.
        /// </summary>
        private readonly List<string> files = new List<string>();

        public void Dispose()
        {
            LibraryCommandLineArguments arguments = Singleton<LibraryCommandLineArguments>.Instance;
            // The singleton outlives the test instance, so its save-on-launch flag and file name
            // are cleared here for the next test.
            arguments.FISPATLaunchCorrectly = false;
            arguments.FPATSaveTariffFileName = null;
            // Files go first, because Directory.Delete without recursion removes only an empty
            // folder.
            files.Where(File.Exists).ToList().ForEach(File.Delete);
            // Only folders whose name starts with valnevik- are removed. A file written straight
            // into the temp folder has the temp folder as its parent, and that folder is kept.
            files.Select(Path.GetDirectoryName).Where(folder => Path.GetFileName(folder).StartsWith("valnevik-") && Directory.Exists(folder)).ToList().ForEach(folder => Directory.Delete(folder));
        }

        [Fact]
        public void TransducerOfTheHostsConfigurationIsRestoredAndWrittenBack()
        {
            // The ConfiguredPlugIn node the plug-in's installer puts into the host's Config.xml.
            XmlDocument config = new XmlDocument();
            // The Port element's attributes are what the loop at the end expects back from
            // WritePersistData.
            config.LoadXml("<Plug-In><ConfiguredPlugIn Caption=\"Transducer\"><Port PortType=\"USB\" Port=\"COM1\" ModBusAddress=\"1\" " +
                "BaudRate=\"38400\" Parity=\"Even\" StopBits=\"1\" RTSOffDelay=\"20\" ExtraTimeout=\"20\" Trace=\"false\" Tracefile=\"\" />" +
                "</ConfiguredPlugIn></Plug-In>");
            MainFrame mainFrame = AddPlugIn(new TreeView());

            // The restored transducer shows its caption and port in its node text, as the next
            // assertions check.
            mainFrame.AddChilds(config.SelectNodes("/Plug-In/ConfiguredPlugIn"));

            TreeNode transducerNode = Assert.Single(mainFrame.treeNode.Nodes.Cast<TreeNode>());
            Assert.Equal("Transducer [COM1]", transducerNode.Text);
            // Its three children are the Configuration, Readings and Remote control pages listed
            // in PlugInShowsAnAddedTransducerWithItsFrames.
            Assert.Equal(3, transducerNode.Nodes.Count);
            StringWriter text = new StringWriter();
            using (XmlWriter writer = XmlWriter.Create(text, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                // WritePersistData writes inside an element the caller has opened, so the test
                // opens and closes ConfiguredPlugIn around it.
                writer.WriteStartElement("ConfiguredPlugIn");
                ((TransducerFrame)transducerNode.Tag).WritePersistData(writer);
                writer.WriteEndElement();
            }
            XmlElement port = (XmlElement)config.SelectSingleNode("//Port");
            XmlDocument written = new XmlDocument();
            written.LoadXml(text.ToString());
            // Only the original's attributes are compared, so extra attributes are allowed. A
            // missing attribute comes back from GetAttribute as an empty string and fails the
            // comparison.
            foreach (XmlAttribute attribute in port.Attributes)
            {
                Assert.Equal(attribute.Value, ((XmlElement)written.SelectSingleNode("//Port")).GetAttribute(attribute.Name));
            }
        }

        [Fact]
        public void SavedConfigurationOpensBackWithItsValuesAndItsPdf()
        {
            MainFrame mainFrame = AddPlugIn(new TreeView());
            TransducerFrame saved = new TransducerFrame(1, mainFrame);
            saved.Transducer.GeneralConfig.Description = "Feeder 7";
            saved.Transducer.InputConfig.MeasuringMethod = MeasuringMethod.TwoElementAsymetricalD;
            saved.Transducer.InputConfig.CurrentPrimary = new float[] { 400, 400, 400 };
            // Active power with a breakpoint at each end, entered on the output's page.
            AnalogueOutputConfigFrame page = ((AnalogueOutputsConfigFrame)saved.GetChildPlugIns()[0].GetChildPlugIns()[1]).AnalogueFrame1;
            // Configuration is child 0 of the transducer and Analogue outputs is child 1 of it.
            // UpdateParameters fills the page's controls from the transducer, so the combo box
            // holds its quantities before one is picked.
            Invoke(page, "UpdateParameters");
            ComboBox quantityCbo = Field<ComboBox>(page, "quantityCbo");
            // The entry is found by its English text, which relies on the en-GB language that
            // AddPlugIn sets.
            quantityCbo.SelectedIndex = quantityCbo.Items.Cast<object>().ToList().FindIndex(item => item.ToString() == "Active power");
            Field<DataGridView>(page, "breakPointsDgv").Rows.Add("-1000", "-20");
            Field<DataGridView>(page, "breakPointsDgv").Rows.Add("1000", "20");
            // Apply copies the page into the transducer, so the values are there when it is saved.
            Invoke(page, "applyBtn_Click", null, EventArgs.Empty);

            string file = Path.Combine(Path.GetTempPath(), "valnevik-" + Guid.NewGuid().ToString("N") + ".xml");
            files.Add(file);
            // The report is written next to the XML file with the same name, so both paths are
            // listed for Dispose.
            files.Add(Path.ChangeExtension(file, ".pdf"));
            LibraryCommandLineArguments arguments = Singleton<LibraryCommandLineArguments>.Instance;
            arguments.FISPATLaunchCorrectly = true;
            // With the launch flag on, the save goes to FPATSaveTariffFileName and the PDF is
            // written beside it.
            arguments.FPATSaveTariffFileName = file;
            // The save ends the program with Application.Exit; the host window stays open.
            FormClosingEventHandler stayOpen = (sender, e) => e.Cancel = e.CloseReason == CloseReason.ApplicationExitCall;
            using (Form host = new Form())
            {
                // stayOpen cancels only a close caused by Application.Exit; any other close goes
                // ahead.
                host.FormClosing += stayOpen;
                host.Show();
                // The menu item passed as sender carries the frame to save in its Tag.
                CloseDialogs(() => Invoke(mainFrame, "saveTransducerConfig_Click", new ToolStripMenuItem { Name = "Context", Tag = saved }, EventArgs.Empty));
                host.FormClosing -= stayOpen;
            }
            // The flag is reset before the open below. Dispose resets it again if an assertion
            // fails earlier.
            arguments.FISPATLaunchCorrectly = false;
            // The output's hardware drives a current, so the report prints Out in mA.
            string pdf = PdfText(Path.ChangeExtension(file, ".pdf"));
            // PdfText drops spaces, so the expected strings have none.
            Assert.Contains("BreakPoint1(In:Out)In:-1000,Out:-20000", pdf);
            Assert.Contains("BreakPoint2(In:Out)In:1000,Out:20000", pdf);

            TransducerFrame opened = new TransducerFrame(1, mainFrame);
            // The worker's argument is a list holding the file, the frame to fill, and the current
            // culture and UI culture.
            List<object> work = new List<object> { file, opened, CultureInfo.CurrentCulture, CultureInfo.CurrentUICulture };
            // DoWork is called directly on this thread, so the frame is already filled when the
            // call returns.
            CloseDialogs(() => Invoke(mainFrame, "openConfigurationBgw_DoWork", null, new DoWorkEventArgs(work)));

            Assert.Equal("Feeder 7", opened.Transducer.GeneralConfig.Description);
            Assert.Equal(MeasuringMethod.TwoElementAsymetricalD, opened.Transducer.InputConfig.MeasuringMethod);
            Assert.Equal(400, opened.Transducer.InputConfig.CurrentPrimary[0]);
            AnalogueOutputControlConfig openedOutput = opened.Transducer.AnalogueOutputConfig.AnalogueOutput[0];
            Assert.Equal(AnalogueOutputQuantity.ActivePower, openedOutput.Quantity);
            // Only the X values are compared here; the outputs were checked in the PDF.
            Assert.Equal(new[] { -1000f, 1000f }, openedOutput.BreakPointList.Select(breakPoint => breakPoint.X).ToArray());
        }

        [Fact]
        public void AnalogueOutputPageWritesItsQuantityAndBreakPoints()
        {
            // RegisterResponder answers Modbus requests from its Holding registers on its own
            // Port, so whatever Apply sends can be read back.
            using (RegisterResponder device = new RegisterResponder())
            {
                MainFrame mainFrame = AddPlugIn(new TreeView());
                TransducerFrame transducerFrame = new TransducerFrame(1, mainFrame);
                transducerFrame.Transducer.Port = device.Port;
                Assert.True(transducerFrame.Transducer.Connect(false, true));
                AnalogueOutputsConfigFrame outputs = (AnalogueOutputsConfigFrame)transducerFrame.GetChildPlugIns()[0].GetChildPlugIns()[1];
                AnalogueOutputConfigFrame page = outputs.AnalogueFrame1;
                Invoke(page, "UpdateParameters");

                // Active power (system) with a breakpoint at each end of its range.
                ComboBox quantityCbo = Field<ComboBox>(page, "quantityCbo");
                quantityCbo.SelectedIndex = quantityCbo.Items.Cast<object>().ToList().FindIndex(item => item.ToString() == "Active power");
                DataGridView breakPoints = Field<DataGridView>(page, "breakPointsDgv");
                breakPoints.Rows.Add("-1000", "-20");
                breakPoints.Rows.Add("1000", "20");
                // Picking a quantity and adding rows marks the page dirty, and Apply must clear
                // that after writing.
                Assert.True(page.IsDirty);
                Invoke(page, "applyBtn_Click", null, EventArgs.Empty);

                Assert.False(page.IsDirty);
                // The quantity register holds the enum's numeric value.
                Assert.Equal((ushort)AnalogueOutputQuantity.ActivePower, device.Holding[(int)ModBusHoldingRegister.OutputQuantity1]);
                AnalogueOutputControlConfig output = transducerFrame.Transducer.AnalogueOutputConfig.AnalogueOutput[0];
                Assert.Equal(new[] { -1000f, 1000f }, output.BreakPointList.Select(breakPoint => breakPoint.X).ToArray());
                // The unused breakpoint slots are sent empty.
                Assert.Equal(0x8000, device.Holding[(int)ModBusHoldingRegister.BreakPoint3XOutput1]);
                // The transducer disconnects inside the using block, while the responder still
                // exists.
                transducerFrame.Transducer.DisConnect();
            }
        }

        [Fact]
        public void AnalogueOutputPageGivesTheLinePairPhaseAnglesTheirOwnQuantities()
        {
            MainFrame mainFrame = AddPlugIn(new TreeView());
            TransducerFrame transducerFrame = new TransducerFrame(1, mainFrame);
            // The measuring method is set before UpdateParameters so the phase list is built for a
            // three-wire system.
            transducerFrame.Transducer.InputConfig.MeasuringMethod = MeasuringMethod.TwoElementAsymetricalD;
            AnalogueOutputConfigFrame page = ((AnalogueOutputsConfigFrame)transducerFrame.GetChildPlugIns()[0].GetChildPlugIns()[1]).AnalogueFrame1;
            Invoke(page, "UpdateParameters");

            // Phase angle voltage offers L1-L2, L2-L3 and L3-L1 on a three-wire system.
            ComboBox quantityCbo = Field<ComboBox>(page, "quantityCbo");
            quantityCbo.SelectedIndex = quantityCbo.Items.Cast<object>().ToList().FindIndex(item => item.ToString() == "Phase angle voltage");
            ComboBox phaseCbo = Field<ComboBox>(page, "phaseCbo");
            // SelectedQuantity is private. It is read after each phase index has been selected.
            PropertyInfo selected = page.GetType().GetProperty("SelectedQuantity", BindingFlags.Instance | BindingFlags.NonPublic);
            // Inside Select, each selection comes before its read, and ToArray runs the reads in
            // index order.
            AnalogueOutputQuantity[] quantities = Enumerable.Range(0, phaseCbo.Items.Count)
                .Select(i => { phaseCbo.SelectedIndex = i; return (AnalogueOutputQuantity)selected.GetValue(page); }).ToArray();

            Assert.Equal(new[] { AnalogueOutputQuantity.PhaseAngleVoltageL1L2, AnalogueOutputQuantity.PhaseAngleVoltageL2L3,
                AnalogueOutputQuantity.PhaseAngleVoltageL3L1 }, quantities);
        }

        [Fact]
        public void InputPageTellsOfRescaledOutputsOnlyForASystemChange()
        {
            MainFrame mainFrame = AddPlugIn(new TreeView());
            // The context menu's first item adds a transducer, which becomes
            // mainFrame.treeNode.Nodes[0].
            mainFrame.ContextMenuStripItem.Items[0].PerformClick();
            ((TransducerFrame)mainFrame.treeNode.Nodes[0].Tag).Transducer.DigitalOutputConfig.DigitalOutput[0].Function = DigitalOutputType.EnergyPulse;
            // Nodes[0] is the transducer, its Nodes[0] is Configuration, and Configuration's
            // Nodes[0] is the Input page.
            InputConfigFrame page = (InputConfigFrame)mainFrame.treeNode.Nodes[0].Nodes[0].Nodes[0].Tag;
            Invoke(page, "UpdateParameters");
            // CloseDialogs adds each modal dialog an Apply opens to this list before closing it.
            List<Form> shown = new List<Form>();

            // The integration time alone leaves the pulse output as it is.
            Field<TextBox>(page, "integrationTimeUtb").Text = "30";
            CloseDialogs(() => Invoke(page, "applyBtn_Click", null, EventArgs.Empty), shown.Add);
            Assert.Empty(shown);

            // A new measuring method, then a new current transformer, rescale it, and each tells so.
            Field<ComboBox>(page, "systemConfigurationCbo").SelectedIndex = 1;
            // Each Apply below carries a separate change, so each may show one notice.
            CloseDialogs(() => Invoke(page, "applyBtn_Click", null, EventArgs.Empty), shown.Add);
            Field<TextBox>(page, "currentPriEdt").Text = "100";
            CloseDialogs(() => Invoke(page, "applyBtn_Click", null, EventArgs.Empty), shown.Add);
            // One notice for each of the two changes.
            Assert.Equal(2, shown.Count);

            // After those, the integration time alone again tells nothing.
            Field<TextBox>(page, "integrationTimeUtb").Text = "20";
            CloseDialogs(() => Invoke(page, "applyBtn_Click", null, EventArgs.Empty), shown.Add);
            Assert.Equal(2, shown.Count);
        }

        [Fact]
        public void InputPageRescalesPulseOutputsByTheFirstTransformerWhenAChannelsOwnChanges()
        {
            MainFrame mainFrame = AddPlugIn(new TreeView());
            mainFrame.ContextMenuStripItem.Items[0].PerformClick();
            var transducer = ((TransducerFrame)mainFrame.treeNode.Nodes[0].Tag).Transducer;
            // With independent channels, each current transformer has its own edit box;
            // currentPriEdt2 is L2's.
            transducer.InputConfig.MeasuringMethod = MeasuringMethod.Independent;
            // A current output on L2, ahead of a pulse output.
            AnalogueOutputControlConfig output = transducer.AnalogueOutputConfig.AnalogueOutput[0];
            output.Quantity = AnalogueOutputQuantity.CurrentL2;
            // BreakPoint(x, y) maps 0 to 5 A in to 0 to 0.02 out. The virtual minimum and maximum
            // match the two ends.
            output.BreakPointList = new List<BreakPoint> { new BreakPoint(0, 0), new BreakPoint(5, 0.02f) };
            output.VirtualBreakpointMin = new BreakPoint(0, 0);
            output.VirtualBreakpointMax = new BreakPoint(5, 0.02f);
            transducer.DigitalOutputConfig.DigitalOutput[0].Function = DigitalOutputType.EnergyPulse;
            transducer.DigitalOutputConfig.DigitalOutput[0].PulseConstant = 10;
            InputConfigFrame page = (InputConfigFrame)mainFrame.treeNode.Nodes[0].Nodes[0].Nodes[0].Tag;
            Invoke(page, "UpdateParameters");

            // Only L2's current transformer changes, from 5/5 to 10/5.
            Field<TextBox>(page, "currentPriEdt2").Text = "10";
            CloseDialogs(() => Invoke(page, "applyBtn_Click", null, EventArgs.Empty));

            // L2's ratio doubles, so the top breakpoint moves from 5 to 5 × 10/5 = 10; the
            // comparison uses three decimals.
            Assert.Equal(10, output.BreakPointList.Max(breakPoint => breakPoint.X), 3);
            // The pulse constant follows the first transformer, which is unchanged, so it stays at
            // 10.
            Assert.Equal(10, transducer.DigitalOutputConfig.DigitalOutput[0].PulseConstant);
        }

        [Fact]
        public void InputPageLeavesAFrequencyOutputsRangeWhenTheCurrentTransformerChanges()
        {
            MainFrame mainFrame = AddPlugIn(new TreeView());
            mainFrame.ContextMenuStripItem.Items[0].PerformClick();
            AnalogueOutputControlConfig output = ((TransducerFrame)mainFrame.treeNode.Nodes[0].Tag).Transducer.AnalogueOutputConfig.AnalogueOutput[0];
            output.Quantity = AnalogueOutputQuantity.Frequency;
            // A frequency range does not depend on current, so 48 to 52 must survive the change.
            output.BreakPointList = new List<BreakPoint> { new BreakPoint(48, 0), new BreakPoint(52, 0.02f) };
            output.VirtualBreakpointMin = new BreakPoint(48, 0);
            output.VirtualBreakpointMax = new BreakPoint(52, 0.02f);
            InputConfigFrame page = (InputConfigFrame)mainFrame.treeNode.Nodes[0].Nodes[0].Nodes[0].Tag;
            Invoke(page, "UpdateParameters");

            Field<TextBox>(page, "currentPriEdt").Text = "10";
            CloseDialogs(() => Invoke(page, "applyBtn_Click", null, EventArgs.Empty));

            // Rounded to three decimals because the values pass through float arithmetic.
            Assert.Equal(new[] { 48f, 52f }, output.BreakPointList.Select(breakPoint => (float)Math.Round(breakPoint.X, 3)).ToArray());
        }

        [Fact]
        public void FirmwareUploadPageClearsWhenHiddenAfterAnUpload()
        {
            TreeView treeView = new TreeView();
            MainFrame mainFrame = AddPlugIn(treeView);
            mainFrame.ContextMenuStripItem.Items[0].PerformClick();
            // The transducer node is selected, and the page's private _proTransducer is pointed at
            // the same transducer.
            treeView.SelectedNode = mainFrame.treeNode.Nodes[0];
            FirmwareUploadFrame page = Field<FirmwareUploadFrame>(mainFrame, "_firmwareUploadFrame");
            typeof(FirmwareUploadFrame).GetField("_proTransducer", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(page, ((TransducerFrame)treeView.SelectedNode.Tag).Transducer);
            // Any name other than the placeholder "..." works, so the reset below can be seen.
            Field<TextBox>(page, "filenameEdt").Text = "firmware.s19";

            // The status dialog is closed once the upload has ended (its Close button is enabled then).
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                // Status forms still running stay open; only those that reached Finished or Failed
                // are closed.
                timer.Tick += (sender, e) => Application.OpenForms.OfType<UploadStatusForm>()
                    .Where(form => form.Status == UpLoadStatus.Finished || form.Status == UpLoadStatus.Failed).ToList().ForEach(form => form.Close());
                timer.Start();
                // Closing happens while this call runs, so the status dialog's message loop is
                // what drives the timer.
                Invoke(page, "uploadFirmwareBtn_Click", null, EventArgs.Empty);
            }
            // VisibleChanged is raised by hand, as if the page had been hidden.
            Invoke(page, "FirmwareUploadFrame_VisibleChanged", null, EventArgs.Empty);

            Assert.Equal("...", Field<TextBox>(page, "filenameEdt").Text);
        }

        [Fact]
        public void FirmwareUploadReportsAFailureWhenTheUnitIsNotReadyForTheLoader()
        {
            TreeView treeView = new TreeView();
            MainFrame mainFrame = AddPlugIn(treeView);
            mainFrame.ContextMenuStripItem.Items[0].PerformClick();
            FirmwareUploadFrame page = Field<FirmwareUploadFrame>(mainFrame, "_firmwareUploadFrame");
            // A transducer that is not connected is in neither the application nor the boot loader mode.
            typeof(FirmwareUploadFrame).GetField("_proTransducer", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(page, ((TransducerFrame)mainFrame.treeNode.Nodes[0].Tag).Transducer);

            List<UpLoadStatus> ended = new List<UpLoadStatus>();
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                // Each ended form's status is recorded just before it is closed.
                timer.Tick += (sender, e) => Application.OpenForms.OfType<UploadStatusForm>()
                    .Where(form => form.Status == UpLoadStatus.Finished || form.Status == UpLoadStatus.Failed).ToList()
                    .ForEach(form => { ended.Add(form.Status); form.Close(); });
                timer.Start();
                Invoke(page, "uploadFirmwareBtn_Click", null, EventArgs.Empty);
            }

            // Exactly one status dialog must end, and it must end as Failed.
            Assert.Equal(UpLoadStatus.Failed, Assert.Single(ended));
        }

        [Fact]
        public void InputPageKeepsApplyOffWhileAnIndependentChannelsSecondaryCurrentIsZero()
        {
            MainFrame mainFrame = AddPlugIn(new TreeView());
            mainFrame.ContextMenuStripItem.Items[0].PerformClick();
            ((TransducerFrame)mainFrame.treeNode.Nodes[0].Tag).Transducer.InputConfig.MeasuringMethod = MeasuringMethod.Independent;
            InputConfigFrame page = (InputConfigFrame)mainFrame.treeNode.Nodes[0].Nodes[0].Nodes[0].Tag;
            Invoke(page, "UpdateParameters");

            // A zero secondary current does not count as an edit, so the page stays clean and
            // Apply stays off.
            Field<TextBox>(page, "currentSecEdt2").Text = "0";

            Assert.False(page.IsDirty);
        }

        [Fact]
        public void FirmwareUploadPageKeepsItsButtonsOffWhileAFileLoads()
        {
            FirmwareUploadFrame page = FirmwareUploadPage();
            // These lines form a file the page loads; the enabled Upload button shows that it was
            // accepted.
            ChooseFirmwareFile(page, "S00700007465737438", "S20A3F7F66AABBCC0003009D", "S2073F7F6C120000BC", "S8043F0000BC");
            AwaitFirmwareFile(page);
            Assert.True(Field<Button>(page, "uploadFirmwareBtn").Enabled);

            ChooseFirmwareFile(page, "S00700007465737438", "S20A3F7F66AABBCC0003009D", "S2073F7F6C120000BC", "S8043F0000BC");
            // The buttons are read straight after choosing, while the loader worker still runs.
            bool[] enabled = { Field<Button>(page, "chooseFirmwareFileBtn").Enabled, Field<Button>(page, "uploadFirmwareBtn").Enabled };
            AwaitFirmwareFile(page);

            // Both buttons stay off until the load has finished.
            Assert.Equal(new[] { false, false }, enabled);
        }

        [Fact]
        public void FirmwareUploadPageKeepsUploadOffWhenTheChosenFileIsNoFirmware()
        {
            FirmwareUploadFrame page = FirmwareUploadPage();
            // A good file is loaded first so that Upload is on; the check at the end then shows
            // the bad file turning it off.
            ChooseFirmwareFile(page, "S00700007465737438", "S20A3F7F66AABBCC0003009D", "S2073F7F6C120000BC", "S8043F0000BC");
            AwaitFirmwareFile(page);

            // The second record's checksum is wrong.
            ChooseFirmwareFile(page, "S00700007465737438", "S287A359B88888AD5B");
            AwaitFirmwareFile(page);

            Assert.False(Field<Button>(page, "uploadFirmwareBtn").Enabled);
        }

        /// <summary>
        /// Adds a transducer and points the upload page's private _proTransducer at it.
        /// </summary>
        private FirmwareUploadFrame FirmwareUploadPage()
        {
            MainFrame mainFrame = AddPlugIn(new TreeView());
            mainFrame.ContextMenuStripItem.Items[0].PerformClick();
            FirmwareUploadFrame page = Field<FirmwareUploadFrame>(mainFrame, "_firmwareUploadFrame");
            typeof(FirmwareUploadFrame).GetField("_proTransducer", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(page, ((TransducerFrame)mainFrame.treeNode.Nodes[0].Tag).Transducer);
            return page;
        }

        /// <summary>Writes the lines as an S-record file and chooses it in the page's open dialog.</summary>
        private void ChooseFirmwareFile(FirmwareUploadFrame page, params string[] lines)
        {
            // A folder of its own: Mono's dialog deadlocks when closed while it draws the thumbnails of a folder's pictures.
            string file = Path.Combine(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "valnevik-" + Guid.NewGuid().ToString("N"))).FullName, "firmware.s19");
            // Dispose deletes the file, and then its valnevik- folder once that is empty.
            files.Add(file);
            File.WriteAllLines(file, lines);
            // The dialog opens on the last chosen file.
            ((System.Configuration.ApplicationSettingsBase)typeof(MainFrame).Assembly.GetType("ValneVik.Properties.Settings")
                .GetProperty("Default").GetValue(null))["LastUploadedFirmware"] = file;
            // The dialog's Open button is kept in FileDialog's private openSaveButton field;
            // clicking it accepts the preselected file.
            Button open = (Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.Instance | BindingFlags.NonPublic)
                .GetValue(Field<OpenFileDialog>(page, "openFileDialog"));
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    // Ticks that come before the dialog is visible do nothing.
                    if (open.Visible)
                    {
                        open.PerformClick();
                    }
                };
                timer.Start();
                // The dialog runs inside this call, and the timer's ticks click Open from its
                // message loop.
                Invoke(page, "chooseFirmwareFileBtn_Click", null, EventArgs.Empty);
            }
        }

        /// <summary>Waits till the page has loaded the chosen file, closing the messages it shows.</summary>
        private static void AwaitFirmwareFile(FirmwareUploadFrame page)
        {
            // The page loads the chosen file on this worker.
            BackgroundWorker loader = Field<BackgroundWorker>(page, "applicationLoaderWorker");
            CloseDialogs(() =>
            {
                while (loader.IsBusy)
                {
                    // Pumps messages so that the worker's completed event and any message box it
                    // opens are handled on this thread.
                    Application.DoEvents();
                }
            });
        }

        /// <summary>The text a PDF shows, without spaces: its strings of glyph numbers read through the fonts' ToUnicode maps.</summary>
        private static string PdfText(string file)
        {
            // Every object with a stream is read, content streams and ToUnicode maps alike, and
            // decoded as ASCII.
            List<string> streams = PdfSharpCore.Pdf.IO.PdfReader.Open(file, PdfSharpCore.Pdf.IO.PdfDocumentOpenMode.ReadOnly).Internals.GetAllObjects()
                .OfType<PdfSharpCore.Pdf.PdfDictionary>().Where(d => d.Stream != null).Select(d => Encoding.ASCII.GetString(d.Stream.UnfilteredValue)).ToList();
            // Matches map entries whose first and last glyph are the same, written as
            // <glyph><glyph><unicode>, so each maps one glyph to one character. For a repeated
            // glyph, the first entry wins.
            Dictionary<string, char> glyphs = streams.SelectMany(s => Regex.Matches(s, @"<(\w{4})><\1><(\w{4})>").Cast<Match>())
                .GroupBy(m => m.Groups[1].Value).ToDictionary(g => g.Key, g => (char)Convert.ToInt32(g.First().Groups[2].Value, 16));
            // Each hex string shown with Tj is cut into four-digit glyph numbers and looked up. A
            // glyph missing from the maps throws KeyNotFoundException.
            return string.Concat(streams.SelectMany(s => Regex.Matches(s, @"<((?:\w{4})+)> Tj").Cast<Match>())
                .Select(m => string.Concat(Enumerable.Range(0, m.Groups[1].Length / 4).Select(i => glyphs[m.Groups[1].Value.Substring(i * 4, 4)]))));
        }

        private static void Invoke(object target, string method, params object[] arguments)
        {
            // Only private instance methods declared on the target's runtime type are found. An
            // inherited private method gives null and then a NullReferenceException, and an
            // overloaded name throws AmbiguousMatchException.
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, arguments);
        }

        private static T Field<T>(object target, string name)
        {
            // Fields follow the same rule: private, instance and declared on the runtime type, or
            // the lookup gives null.
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }

        [Fact]
        public void ConnectDialogOpensWithTheListedPortsWhenTheTransducersPortIsNotListed()
        {
            TreeView treeView = new TreeView();
            MainFrame mainFrame = AddPlugIn(treeView);
            mainFrame.ContextMenuStripItem.Items[0].PerformClick();
            TreeNode transducerNode = mainFrame.treeNode.Nodes[0];
            // Mono lists serial ports by their device names (/dev/ttyS0, ...), never as COM1.
            ((TransducerFrame)transducerNode.Tag).Transducer.Port = "COM1";
            treeView.SelectedNode = transducerNode;

            string[] listed = null;
            object selected = null;
            // The seen callback records the connect dialog's port list and selection before
            // CloseDialogs closes it.
            CloseDialogs(() => Invoke(mainFrame, "connectTransducer_Click", null, EventArgs.Empty), dialog =>
            {
                if (dialog is ConnectForm)
                {
                    listed = Field<ComboBox>(dialog, "portCbo").Items.Cast<string>().ToArray();
                    selected = Field<ComboBox>(dialog, "portCbo").SelectedItem;
                }
            });

            Assert.NotNull(listed);
            // The selection falls back to the first listed port; with no ports listed, both sides
            // are null.
            Assert.Equal(listed.FirstOrDefault(), selected);
        }

        /// <summary>
        /// Runs the action and closes every dialog it opens, each after showing it to seen.
        /// </summary>
        private static void CloseDialogs(Action action, Action<Form> seen = null)
        {
            // A WinForms timer ticks on this thread, so it fires only while a modal loop or
            // DoEvents pumps messages.
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    // Only modal forms are closed, so the tests' own windows stay. The list is
                    // copied first because closing changes Application.OpenForms.
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        seen?.Invoke(form);
                        form.Close();
                    }
                };
                timer.Start();
                // The timer is disposed when the action returns, so it cannot close dialogs opened
                // by later code.
                action();
            }
        }

        [Fact]
        public void PlugInShowsAnAddedTransducerWithItsFrames()
        {
            TreeView treeView = new TreeView();
            MainFrame mainFrame = AddPlugIn(treeView);

            // The host adds a transducer through the plug-in's context menu.
            mainFrame.ContextMenuStripItem.Items[0].PerformClick();

            TreeNode transducerNode = Assert.Single(mainFrame.treeNode.Nodes.Cast<TreeNode>());
            // These names depend on the en-GB language that AddPlugIn sets.
            Assert.Equal(new[] { "Configuration", "Readings", "Remote control and simulation" },
                transducerNode.Nodes.Cast<TreeNode>().Select(node => node.Text).ToArray());
            TreeNode configurationNode = transducerNode.Nodes[0];
            Assert.Equal(new[] { "Input", "Analogue outputs", "Digital outputs", "Communication", "General" },
                configurationNode.Nodes.Cast<TreeNode>().Select(node => node.Text).ToArray());
            // Analogue outputs has four children, one page per output.
            Assert.Equal(new[] { "Output A1", "Output A2", "Output A3", "Output A4" },
                configurationNode.Nodes[1].Nodes.Cast<TreeNode>().Select(node => node.Text).ToArray());
        }

        [Fact]
        public void CommunicationPageCountsAUsbChangeAndKeepsItWhenAReadThrows()
        {
            MainFrame mainFrame = AddPlugIn(new TreeView());
            mainFrame.ContextMenuStripItem.Items[0].PerformClick();
            // Nodes[3] under Configuration is Communication, fourth in the order asserted in
            // PlugInShowsAnAddedTransducerWithItsFrames.
            CommunicationConfigFrame page = (CommunicationConfigFrame)mainFrame.treeNode.Nodes[0].Nodes[0].Nodes[3].Tag;
            Invoke(page, "UpdateParameters");
            Assert.False(page.IsDirty);

            // Port 2's slave id is raised by one from whatever UpdateParameters loaded.
            Field<NumericUpDown>(page, "modbusSlaveIdPort2Num").Value += 1;
            Assert.True(page.IsDirty);

            // A read whose worker threw leaves the page as it was.
            Invoke(page, "backgroundWorker_RunWorkerCompleted", null, new RunWorkerCompletedEventArgs(null, new TimeoutException(), false));
            // A completed event whose Error is set, here a TimeoutException, must not reload the
            // page over the change.
            Assert.True(page.IsDirty);
        }

        /// <summary>
        /// Loads the plug-in as the host does for a start without arguments (licence from
        /// App.config): a tree node for it and one for each tree-view child, and the host's answer
        /// to the plug-in adding or removing a child.
        /// </summary>
        private MainFrame AddPlugIn(TreeView treeView)
        {
            // The product code is static and shared, so it is set on every call before the frame
            // is built.
            CeweMCPlugIn.BaseProductCode = 12;
            // The frame is created by its full type name from the plug-in's own assembly.
            MainFrame mainFrame = (MainFrame)typeof(MainFrame).Assembly.CreateInstance("ValneVik.MainFrame");
            mainFrame.Caption = "Transducer";
            mainFrame.treeNode = treeView.Nodes.Add(mainFrame.ToString());
            // Tag points back to the plug-in, and the tests cast node Tags back to their frames.
            mainFrame.treeNode.Tag = mainFrame;
            SetUp(mainFrame);
            foreach (CeweMCPlugIn child in mainFrame.GetChildPlugIns())
            {
                SetUp(child);
                // Only tree-view children get nodes here; the other children are only set up.
                if (child.PlugInType == CewePlugInType.TREEVIEW_PLUGIN)
                {
                    AddNode(child, mainFrame.treeNode.Nodes);
                }
            }
            treeView.SelectedNode = mainFrame.treeNode;
            // Switches the texts to English, since tests find combo entries and nodes by their
            // English names.
            mainFrame.SetLanguage(new CultureInfo("en-GB"));
            return mainFrame;
        }

        private void SetUp(CeweMCPlugIn plugIn)
        {
            plugIn.Visible = false;
            // Answers AddRemovePlugin as the host does: an added child gets a node under
            // parentNode, and a removed child's node is taken out.
            plugIn.AddRemovePlugin += (add, child, parentNode) =>
            {
                if (add)
                {
                    AddNode(child, parentNode.Nodes);
                }
                else
                {
                    parentNode.Nodes.Remove(child.treeNode);
                }
            };
        }

        private void AddNode(CeweMCPlugIn plugIn, TreeNodeCollection nodes)
        {
            // The plug-in is set up before it gets a node. Then all of its children are walked,
            // whatever their plug-in type.
            SetUp(plugIn);
            // The node text is the plug-in's ToString, such as "Transducer [COM1]" for a restored
            // transducer.
            plugIn.treeNode = nodes.Add(plugIn.ToString());
            plugIn.treeNode.Tag = plugIn;
            foreach (CeweMCPlugIn child in plugIn.GetChildPlugIns())
            {
                AddNode(child, plugIn.treeNode.Nodes);
            }
        }
    }
}
