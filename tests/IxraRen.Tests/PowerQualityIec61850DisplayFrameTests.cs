/*
 * Tests the display, IEC 61850, IEEE 519 and power quality event pages of a meter added through
 * IxraRenFolder.AddMeter under product code 12. Each test adds the meter first, then assigns the
 * section it needs on the controller singleton's configuration data, and only then builds the
 * page, so the page reads that section when it loads. Show puts the page on a form and pumps
 * messages so its load work runs. Get and Call then reach the page's private controls and methods
 * by reflection. Assertions read both the controls and the singleton's data through Data. The IEC
 * 61850 tests write SampleCid, or edited copies of it, into the collection's temporary folder and
 * load it through the page's own validation method.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using CyvoVex;
using IxraRen.Forms.IEC61850;
using IxraRen.Frames;
using IxraRen.Frames.Config;
using JalnoDor;
using VelriNex;
using VelriNex.ConfigurationData;
using Xunit;

namespace IxraRen.Tests
{
    /// <summary>
    /// The display, IEC 61850, IEEE 519 and power quality event pages of a meter added as PanelMeterFrameTests adds
    /// it (the PROMETER 100 of 043's database, under the configuration viewer's product code 12). The database holds
    /// the display section only; the other sections are given the values the option providers would load. Each page
    /// is shown on a form, so that it loads as it does in the host.
    /// </summary>
    [Collection("IxraRen controller")]
    public class PowerQualityIec61850DisplayFrameTests
    {
        /// <summary>
        /// The collection's temporary working folder, where the CID files are written and saved.
        /// </summary>
        private readonly string Folder;

        /// <summary>
        /// A small SCL document with one IED and one logical device LD0. LD0 holds LLN0, with
        /// dataset DS1 of MMXU1.TotW.mag and a name plate whose configRev is R1, and MMXU1.
        /// MMXU_Type declares Hz as well as TotW, so Hz can be picked in the dataset editor.
        /// Iec61850ValuesAfterAnUnknownInstanceAreRead edits this text by string replacement, so
        /// the substrings "&lt;LN0 " and the NamPlt DOI opening tag must stay as they are.
        /// </summary>
        private const string SampleCid = @"<?xml version=""1.0"" encoding=""utf-8""?>
<SCL xmlns=""http://www.iec.ch/61850/2003/SCL"" version=""2007"" revision=""B"">
  <IED name=""Meter1"">
    <AccessPoint name=""P1""><Server><LDevice inst=""LD0"">
      <LN0 lnClass=""LLN0"" inst="""" lnType=""LLN0_Type"">
        <DataSet name=""DS1""><FCDA ldInst=""LD0"" prefix="""" lnClass=""MMXU"" lnInst=""1"" doName=""TotW"" daName=""mag"" fc=""MX"" /></DataSet>
        <DOI name=""NamPlt""><DAI name=""configRev""><Val>R1</Val></DAI></DOI>
      </LN0>
      <LN lnClass=""MMXU"" inst=""1"" lnType=""MMXU_Type"" />
    </LDevice></Server></AccessPoint>
  </IED>
  <DataTypeTemplates>
    <LNodeType id=""LLN0_Type"" lnClass=""LLN0""><DO name=""NamPlt"" type=""LPL_Type"" /></LNodeType>
    <LNodeType id=""MMXU_Type"" lnClass=""MMXU""><DO name=""TotW"" type=""MV_Type"" /><DO name=""Hz"" type=""MV_Type"" /></LNodeType>
    <DOType id=""LPL_Type"" cdc=""LPL""><DA name=""configRev"" bType=""VisString255"" fc=""DC"" /></DOType>
    <DOType id=""MV_Type"" cdc=""MV""><DA name=""mag"" bType=""Struct"" type=""AV_Type"" fc=""MX"" /><DA name=""q"" bType=""Quality"" fc=""MX"" /></DOType>
    <DAType id=""AV_Type""><BDA name=""f"" bType=""FLOAT32"" /></DAType>
  </DataTypeTemplates>
</SCL>";

        /// <summary>
        /// xUnit passes the collection's shared fixture here; only its folder is kept.
        /// </summary>
        public PowerQualityIec61850DisplayFrameTests(IxraRenFolder aFolder)
        {
            Folder = aFolder.Folder;
        }

        /// <summary>
        /// Read again on each access, so it gives the configuration data the controller holds now,
        /// including a section a test assigned after AddMeter.
        /// </summary>
        private static Cfg_ConfigurationData Data
        {
            get { return VelriNex.GenricClass.Singleton<ConfigurationController>.Instance.FObjConfigurationData; }
        }

        /// <summary>
        /// The setup callback runs before MainFrame and the panel are made, so the address is
        /// already in the communication settings when the pages read them.
        /// </summary>
        private static PanelMeterFrame AddMeter()
        {
            // The meter's own address, where the IEC 61850 page sends its files.
            return IxraRenFolder.AddMeter(12, "PROMETER 100", controller => controller.FObjConfigurationData.FObjComSettings.FIPAddress = "127.0.0.1");
        }

        /// <summary>Hosts the page on a form, wired to the host's events, and lets it load.</summary>
        private static Form Show(CeweMCPlugIn aFrame)
        {
            // Empty handlers take the place of the host's, so the events a page raises while it
            // loads and validates have subscribers.
            aFrame.UpdateProgressStatus += code => { };
            aFrame.UpdateMeterStatusDetail += detail => { };
            aFrame.ShowHelpUsingContextID += () => { };
            // A fixed size gives the docked page a realistic area to lay out in.
            Form host = new Form();
            host.Size = new System.Drawing.Size(1000, 800);
            aFrame.Dock = DockStyle.Fill;
            host.Controls.Add(aFrame);
            // Showing the form creates the handles and starts the page's load; DoEvents runs the
            // queued messages so that work is done before the caller reads controls. The caller's
            // using disposes the form, and with it the page as a child control.
            host.Show();
            Application.DoEvents();
            return host;
        }

        /// <summary>
        /// Reads a private instance field of the object's runtime type, such as a designer control
        /// by its field name; private fields declared on base classes are not found this way.
        /// </summary>
        private static T Get<T>(object aOwner, string aField)
        {
            return (T)aOwner.GetType().GetField(aField, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(aOwner);
        }

        /// <summary>
        /// Invokes a private instance method by name with the given arguments; any exception it
        /// throws comes back wrapped in a TargetInvocationException.
        /// </summary>
        private static object Call(object aOwner, string aMethod, params object[] aArgs)
        {
            return aOwner.GetType().GetMethod(aMethod, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(aOwner, aArgs);
        }

        /// <summary>
        /// Adds one display to list 0 through the Add button and removes it with Delete. After each
        /// click the test checks both the display data and the selected-list tree.
        /// </summary>
        [Fact]
        public void DisplayAddedToTheAutoScrollListAndDeletedAgain()
        {
            DisplayFrame frame = new DisplayFrame(AddMeter());
            using (Form host = Show(frame))
            {
                // The lists are on the second tab; DoEvents lets the tab change be handled before
                // the trees are read.
                Get<TabControl>(frame, "tbCtrlDisplay").SelectedIndex = 1;
                Application.DoEvents();
                TreeView master = Get<TreeView>(frame, "tvMstDispList");
                TreeView selected = Get<TreeView>(frame, "tvSelDispList");
                // The first group that has any displays, and its first display, so the test does
                // not depend on display names.
                TreeNode display = master.Nodes.Cast<TreeNode>().First(group => group.Nodes.Count > 0).Nodes[0];
                master.SelectedNode = display;
                // The first root of the selected tree is the target list; the assertions match it
                // to key 0 of FDicOfDisplayList.
                selected.SelectedNode = selected.Nodes[0];

                Get<Button>(frame, "btnAdd").PerformClick();

                // The display must appear both in the data for list 0 and as a child of the tree's
                // first root.
                Assert.Contains(Data.FObjDisplayData.FDicOfDisplayList[0], row => row.FDisplayName == display.Text);
                Assert.Contains(selected.Nodes[0].Nodes.Cast<TreeNode>(), node => node.Text == display.Text);

                // << Delete takes it out of the list again, on screen as in the data.
                selected.SelectedNode = selected.Nodes[0].Nodes.Cast<TreeNode>().Single(node => node.Text == display.Text);
                // Delete acts on the node selected just above, which Single fails to find if Add
                // put the display in twice.
                Get<Button>(frame, "btnDelete").PerformClick();

                Assert.DoesNotContain(Data.FObjDisplayData.FDicOfDisplayList[0], row => row.FDisplayName == display.Text);
                Assert.DoesNotContain(selected.Nodes[0].Nodes.Cast<TreeNode>(), node => node.Text == display.Text);
            }
        }

        [Fact]
        public void EnergyGroupListsItsDisplays()
        {
            DisplayFrame frame = new DisplayFrame(AddMeter());
            using (Form host = Show(frame))
            {
                // Single fails if no group, or more than one group, is named Energy.
                TreeNode energy = Get<TreeView>(frame, "tvMstDispList").Nodes.Cast<TreeNode>().Single(group => group.Text == "Energy");

                // Assert.Equal compares the sequences in order, so the two energy displays must be
                // listed import first.
                Assert.Equal(new[] { "Active energy import", "Active energy export" }, energy.Nodes.Cast<TreeNode>().Select(node => node.Text));
            }
        }

        [Fact]
        public void Iec61850DataSetAddedAndSavedToTheCidFile()
        {
            PanelMeterFrame panelMeterFrame = AddMeter();
            // A full IEC 61850 section with CID updating enabled, assigned after AddMeter and
            // before the page is built so that the page loads it.
            Data.FObjIEC61850Data = new Cfg_IEC61850Data
            {
                FObjSectionInfo = new StructSectionMaster { FStructSectionNumber = 42 },
                FObjOptions = new IEC61850Options { FIsUpdateCIDFileSupported = true },
                FObjUTCTimeZoneList = PririNo.ConfigurationUtility.PrepareUTCTimeZoneList(-720, 840),
                FTimeSynLimit = new LimitRecord { FMin = 1, FMax = 24 },
                FSyncInterval = 0,
                FUTCTimeOffset = 0,
            };
            string cidFile = Path.Combine(Folder, "sample.cid");
            string savedFile = Path.Combine(Folder, "saved.cid");
            // The page reads the file from disk, so the sample is written into the collection's
            // folder first.
            File.WriteAllText(cidFile, SampleCid);
            IEC61850ConfigurationFrame frame = new IEC61850ConfigurationFrame(panelMeterFrame);
            using (Form host = Show(frame))
            {
                // A return of 0 means the file passed validation and its tree was loaded.
                Assert.Equal(0, Call(frame, "ValidateandLoadCIDFileData", cidFile));
                TreeView tree = Get<TreeView>(frame, "tvIEDView");
                // Two levels down from the first root of the IED tree sit the logical nodes; the
                // node shown as MMXU1 is selected for the new dataset.
                tree.SelectedNode = tree.Nodes[0].Nodes[0].Nodes.Cast<TreeNode>().Single(node => node.Text == "MMXU1");

                // The editor opens modally from the tree's menu; it is filled in once it shows.
                Timer fill = new Timer { Interval = 50 };
                // OnAddDataSet shows the editor modally and does not return until it closes; the
                // timer ticks on the message loop that the modal dialog runs, so it can fill the
                // editor in. Ticks before the editor is visible do nothing. The timer is stopped
                // before the clicks so that no later tick runs while they are handled.
                fill.Tick += (sender, e) =>
                {
                    IEC61850DataSetEditior editor = Application.OpenForms.OfType<IEC61850DataSetEditior>().FirstOrDefault();
                    if (editor == null || !editor.Visible)
                    {
                        return;
                    }
                    fill.Stop();
                    Get<TextBox>(editor, "txtBxDataSetName").Text = "DSHz";
                    TreeView attributes = Get<TreeView>(editor, "tvDataAttributes");
                    // Hz sits under the first child of the MMXU1 node in the editor's attribute
                    // tree; it is there because MMXU_Type declares it.
                    attributes.SelectedNode = attributes.Nodes.Cast<TreeNode>().Single(node => node.Text == "MMXU1").Nodes[0].Nodes.Cast<TreeNode>().Single(node => node.Text == "Hz");
                    Get<Button>(editor, "btnAddMember").PerformClick();
                    // OK closes the editor and lets OnAddDataSet return; the save that follows
                    // then includes the new dataset.
                    Get<Button>(editor, "btnOK").PerformClick();
                };
                fill.Start();
                // The handler is called directly with a null sender and empty arguments, as a menu
                // click would pass them.
                Call(frame, "OnAddDataSet", null, EventArgs.Empty);
                Call(frame, "SaveCIDFile", Data, savedFile);
            }

            // The SCL elements are in the document's default namespace, so they must be named with
            // it or Descendants finds nothing.
            XNamespace ns = "http://www.iec.ch/61850/2003/SCL";
            XElement dataSet = XDocument.Load(savedFile).Descendants(ns + "DataSet").Single(element => (string)element.Attribute("name") == "DSHz");
            XElement member = dataSet.Elements(ns + "FCDA").Single();
            // The new dataset must be written under the MMXU node with instance 1: its lnClass
            // "MMXU" joined to its inst "1" gives "MMXU1". DS1 in the sample sits under LLN0
            // instead.
            Assert.Equal("MMXU1", dataSet.Parent.Attribute("lnClass").Value + dataSet.Parent.Attribute("inst").Value);
            // The single FCDA member must point at LD0, MMXU 1, Hz with functional constraint MX,
            // compared attribute by attribute in this order.
            Assert.Equal(new[] { "LD0", "MMXU", "1", "Hz", "MX" },
                new[] { "ldInst", "lnClass", "lnInst", "doName", "fc" }.Select(name => (string)member.Attribute(name)));
        }

        /// <summary>
        /// Loads a CID file that has a GGIO node of a type the templates do not declare, placed
        /// before LLN0, and a Beh DOI that LLN0_Type does not declare, placed before the name
        /// plate. The configuration revision must still be read from NamPlt.
        /// </summary>
        [Fact]
        public void Iec61850ValuesAfterAnUnknownInstanceAreRead()
        {
            PanelMeterFrame panelMeterFrame = AddMeter();
            // Only the section number and default options are needed to load a file.
            Data.FObjIEC61850Data = new Cfg_IEC61850Data { FObjSectionInfo = new StructSectionMaster { FStructSectionNumber = 42 }, FObjOptions = new IEC61850Options() };
            string cidFile = Path.Combine(Folder, "unknown.cid");
            // A logical node of an unknown type comes first, and a DOI the node type does not declare comes before the name plate.
            File.WriteAllText(cidFile, SampleCid.Replace(@"<LN0 ", @"<LN lnClass=""GGIO"" inst=""1"" lnType=""GGIO_Type"" /><LN0 ").Replace(@"<DOI name=""NamPlt"">", @"<DOI name=""Beh"" /><DOI name=""NamPlt"">"));
            IEC61850ConfigurationFrame frame = new IEC61850ConfigurationFrame(panelMeterFrame);
            using (Form host = Show(frame))
            {
                // Loading must succeed in spite of the unknown node and the undeclared DOI.
                Assert.Equal(0, Call(frame, "ValidateandLoadCIDFileData", cidFile));
            }

            // R1 is the configRev value in the sample's name plate, so reading continued past both
            // unknown entries.
            Assert.Equal("R1", Data.FObjIEC61850Data.FobjIEDDetails.ConfigRevision);
        }

        /// <summary>
        /// The file's extension is upper case and upload validation must still accept it.
        /// </summary>
        [Fact]
        public void Iec61850UploadValidatesACidFileWithAnUpperCaseExtension()
        {
            PanelMeterFrame panelMeterFrame = AddMeter();
            Data.FObjIEC61850Data = new Cfg_IEC61850Data { FObjSectionInfo = new StructSectionMaster { FStructSectionNumber = 42 }, FObjOptions = new IEC61850Options() };
            string cidFile = Path.Combine(Folder, "upper.CID");
            File.WriteAllText(cidFile, SampleCid);
            IEC61850ConfigurationFrame frame = new IEC61850ConfigurationFrame(panelMeterFrame);
            using (Form host = Show(frame))
            {
                // The path field is set directly, with no file dialog shown, together with the IED
                // address the upload is validated against.
                Get<TextBox>(frame, "txtBxIEDIPAddress").Text = "127.0.0.1";
                frame.GetType().GetField("strBrowseFilePath", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(frame, cidFile);

                // A return of 0 means the upload checks passed.
                Assert.Equal(0, Call(frame, "ValidateBeforeUploadingFile"));
            }
        }

        /// <summary>
        /// FIsc starts at 100 with limits from 1 to 1000. Typing 5000 leaves FIsc at 0 rather than
        /// at 100 and shows the range message in the status label; 500.25, inside the limits, is
        /// stored as it was typed.
        /// </summary>
        [Fact]
        public void Ieee519CurrentsOutsideTheirLimitsAreRefused()
        {
            PanelMeterFrame panelMeterFrame = AddMeter();
            // One week day, Monday, is given and marked selected.
            List<PQWeekDay> days = new List<PQWeekDay> { new PQWeekDay { sDayName = "Monday", WeekDayCode = 1, IsSelected = 1 } };
            Data.FObjIEEE519Data = new Cfg_IEEE519Data
            {
                FObjSectionInfo = new StructSectionMaster { FStructSectionNumber = 46 },
                FIsIEEE519_Enable = true,
                FObjPQWeekDay = days,
                FIsc = 100,
                FIL = 10,
                FIscLimit = new LimitRecord { FMin = 1, FMax = 1000 },
                FILLimit = new LimitRecord { FMin = 1, FMax = 100 },
            };
            IEEE519ConfigFrame frame = new IEEE519ConfigFrame(panelMeterFrame);
            using (Form host = Show(frame))
            {
                TextBox isc = Get<TextBox>(frame, "txtIsc");
                isc.Text = "5000";
                // The refused entry clears the stored value to 0; it does not keep the earlier
                // 100.
                Assert.Equal(0f, Data.FObjIEEE519Data.FIsc);
                Assert.Equal(ZalviLin.ResultCodeDesc.GetResultCodeMessage(ZalviLin.ValidationErrMsg.IEEE519_ISC_LIMIT_RANGE), Get<Control>(frame, "FdgLblStatus").Text);

                isc.Text = "500.25";
                Assert.Equal(500.25f, Data.FObjIEEE519Data.FIsc);
            }
        }

        /// <summary>The IEEE 519 page as Ieee519CurrentsOutsideTheirLimitsAreRefused shows it.</summary>
        private static IEEE519ConfigFrame Ieee519Frame()
        {
            // The same section as in Ieee519CurrentsOutsideTheirLimitsAreRefused; the caller shows
            // the page, so the page loads only after this data is in place.
            PanelMeterFrame panelMeterFrame = AddMeter();
            Data.FObjIEEE519Data = new Cfg_IEEE519Data
            {
                FObjSectionInfo = new StructSectionMaster { FStructSectionNumber = 46 },
                FIsIEEE519_Enable = true,
                FObjPQWeekDay = new List<PQWeekDay> { new PQWeekDay { sDayName = "Monday", WeekDayCode = 1, IsSelected = 1 } },
                FIsc = 100,
                FIL = 10,
                FIscLimit = new LimitRecord { FMin = 1, FMax = 1000 },
                FILLimit = new LimitRecord { FMin = 1, FMax = 100 },
            };
            return new IEEE519ConfigFrame(panelMeterFrame);
        }

        /// <summary>"5." typed and the 5 deleted again: the lone point is no value, as an empty box.</summary>
        [Fact]
        public void Ieee519IscOfALonePointIsNoValue()
        {
            IEEE519ConfigFrame frame = Ieee519Frame();
            using (Form host = Show(frame))
            {
                // A lone point must be stored as 0, the same as an empty box.
                Get<TextBox>(frame, "txtIsc").Text = ".";
                Assert.Equal(0f, Data.FObjIEEE519Data.FIsc);
            }
        }

        /// <summary>The current typed with a point where the culture writes a decimal comma.</summary>
        [Fact]
        public void Ieee519IscWithAPointIsTakenUnderACommaCulture()
        {
            IEEE519ConfigFrame frame = Ieee519Frame();
            // The thread's culture is saved so the finally block can put it back; otherwise later
            // code on this thread would parse and format under German rules.
            System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            using (Form host = Show(frame))
            {
                try
                {
                    // The culture is changed after Show, so the page loads under the original
                    // culture and only the typed text is read under German rules, where the comma
                    // is the decimal separator.
                    System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
                    Get<TextBox>(frame, "txtIsc").Text = "500.25";
                    // The point must still be taken as the decimal separator, giving 500.25.
                    Assert.Equal(500.25f, Data.FObjIEEE519Data.FIsc);
                }
                finally
                {
                    System.Threading.Thread.CurrentThread.CurrentCulture = culture;
                }
            }
        }

        /// <summary>
        /// A single Voltage sag event whose occurrence limit runs from 1 to 90 with a default of
        /// 10. The page must apply the default when it loads. Unticking the only event must show
        /// the no-event message. Editing the limit cell to 95 is refused and leaves 10; editing it
        /// to 20 is accepted.
        /// </summary>
        [Fact]
        public void PowerQualityEventsNeedOneEventAndLimitsInRange()
        {
            PanelMeterFrame panelMeterFrame = AddMeter();
            Cfg_PowerQualityEventAlarms_Parameters sag = new Cfg_PowerQualityEventAlarms_Parameters
            {
                EventName = "Voltage sag",
                FPowerQualityEventAlarmLimitDetails = new List<PowerQualityEventAlarmLimitDetail>
                {
                    new PowerQualityEventAlarmLimitDetail { FLimitType = "OCCURRENCE", FMinValue = 1, FMaxValue = 90, FDefaultValue = 10, FUnitValue = "%" }
                }
            };
            Data.FObjPowerQualityEvent = new Cfg_PowerQualityEvent
            {
                FObjSectionInfo = new StructSectionMaster { FStructSectionNumber = 43 },
                ObjListPowerQualityEvent = new List<Cfg_PowerQualityEventAlarms_Parameters> { sag },
            };
            PQEventFrame frame = new PQEventFrame(panelMeterFrame);
            using (Form host = Show(frame))
            {
                DataGridView grid = Get<DataGridView>(frame, "dgvPQEvents");
                Control status = Get<Control>(frame, "FdgLblErrorMsg");
                // The limit's default value is applied to the event when the page loads.
                Assert.Equal(10d, sag.FOccurrenceLimit);

                // Ticking column 0 of the event's row must mark the event selected in the data.
                grid.Rows[0].Cells[0].Value = true;
                Assert.True(sag.FIsSelected);
                grid.Rows[0].Cells[0].Value = false;
                // With the only event unticked no event is selected, and the error label must show
                // the no-event result message.
                Assert.Equal(ZalviLin.ResultCodeDesc.GetResultCodeMessage((int)ZalviLin.ConstantDeclaration.ResultCodes.RC_PQEVENT_NOEVENT), status.Text);

                // Column 2 holds the occurrence limit; BeginEdit opens its editing control with
                // the text selected.
                grid.CurrentCell = grid.Rows[0].Cells[2];
                grid.BeginEdit(true);
                grid.EditingControl.Text = "95";
                // 95 is above the maximum of 90, so EndEdit returns false, the value stays 10 and
                // the editing control stays open for the next entry.
                Assert.False(grid.EndEdit());
                Assert.Equal(10d, sag.FOccurrenceLimit);
                grid.EditingControl.Text = "20";
                // 20 is within 1 to 90, so the edit ends and the value is stored.
                Assert.True(grid.EndEdit());
                Assert.Equal(20d, sag.FOccurrenceLimit);
            }
        }
    }
}
