/*
 * Builds a configuration through the general settings dialog, edits its data, saves it to a file
 * in the shared test folder, then opens the dialog again in load mode on that file and checks the
 * edited values come back. Dialog and Saved are shared with the scaling page tests, which build
 * their ProQ 100 controller the same way. The controller is a process-wide singleton, so Dispose
 * clears it after each test. Tests in one xUnit collection never run in parallel, so classes in
 * this collection don't race on that singleton or on the static product code.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CyvoVex;
using IxraRen.Forms;
using JalnoDor;
using Xunit;

namespace IxraRen.Tests
{
    /// <summary>
    /// A configuration saved and loaded back as the plug-in does it: the general settings dialog adds the meter offline
    /// and sets up the controller, the controller saves the edited configuration, and the dialog, opened to load that file
    /// (as Load Configuration opens it), gives the controller it loads into. The host's product code (2); the licence
    /// client is the refusing stand-in.
    /// </summary>
    [Collection("IxraRen controller")]
    public class SaveAndLoadConfigurationTests : IDisposable
    {
        /// <summary>
        /// Folder that receives every saved file; xUnit passes it in through the constructor and
        /// shares it across the collection.
        /// </summary>
        private readonly IxraRenFolder _folder;

        public SaveAndLoadConfigurationTests(IxraRenFolder aFolder)
        {
            _folder = aFolder;
        }

        /// <summary>The next test's meter starts with a new controller, as the next dialog starts one.</summary>
        public void Dispose()
        {
            // Reading ClearInstance is what clears the singleton; the assignment exists only
            // because a bare property read is not a statement.
            ConfigurationController cleared = VelriNex.GenricClass.Singleton<ConfigurationController>.ClearInstance;
        }

        /// <summary>The controller of the general settings dialog of the product, closed with OK.</summary>
        internal static ConfigurationController Dialog(string aProduct, string aLoadFile)
        {
            // The product code is static, so this value stays for every later test until another
            // one sets it, as the scaling tests do with 12.
            BaseListboxFrame.BaseProductCode = 2;
            using (GeneralSettingForm form = new GeneralSettingForm(new List<string> { aProduct }))
            {
                // A null file means a new offline meter; a path puts the dialog in load mode, so
                // it loads that file into the controller it returns.
                form.IsOperationTypeLoad = aLoadFile != null;
                form.LoadTariffFileName = aLoadFile;
                // Showing the form and pumping messages lets its load handlers run before the
                // controls are found and clicked.
                form.Show();
                Application.DoEvents();
                ((CheckBox)form.Controls.Find("chkBxNo", true)[0]).Checked = true;
                ((Button)form.Controls.Find("BtnOK", true)[0]).PerformClick();
                // The controller is only taken once the dialog reports status 0 after OK.
                Assert.Equal(0, form.FStatusCode);
                // The controller is read before the using block disposes the form.
                return form.ObjController;
            }
        }

        /// <summary>Adds the meter offline, names its configuration and sets its time adjustment limit, and saves it.</summary>
        private string Save(string aProduct, string aFile)
        {
            ConfigurationController controller = Dialog(aProduct, null);
            controller.FObjConfigurationData.FObjConfigurationName.FConfigName = "EDITED01";
            // Every test here sets FIsVisited on each section it edits before saving.
            controller.FObjConfigurationData.FObjConfigurationName.FObjSectionInfo.FIsVisited = true;
            controller.FObjConfigurationData.FObjTimeAdjustment.FTimeAdjustmentValue = 30;
            controller.FObjConfigurationData.FObjTimeAdjustment.FObjSectionInfo.FIsVisited = true;
            return Saved(controller, Path.Combine(_folder.Folder, aFile));
        }

        /// <summary>The controller's configuration validated and saved as aPath, as Save Configuration does it.</summary>
        internal static string Saved(ConfigurationController aController, string aPath)
        {
            // The validation code is computed before saving, as Save Configuration does; its
            // return value is not checked.
            aController.GetValidationCode();
            // SaveConfigurationFile must return 0 for the save to count as done.
            Assert.Equal(0, aController.SaveConfigurationFile(aPath));
            return aPath;
        }

        private static void AssertEditsLoaded(ConfigurationController aController)
        {
            Assert.Equal("EDITED01", aController.FObjConfigurationData.FObjConfigurationName.FConfigName);
            Assert.Equal(30, aController.FObjConfigurationData.FObjTimeAdjustment.FTimeAdjustmentValue);
        }

        [Fact]
        public void TarFileLoadsBackWithTheEdits()
        {
            // The inner Save runs first and returns the path, so the second Dialog call opens the
            // dialog in load mode on that file.
            AssertEditsLoaded(Dialog("ProQ 100", Save("ProQ 100", "ProQ100.TAR")));
        }

        [Fact]
        public void ProQLoadSurveyKeepsItsSecondLogger()
        {
            ConfigurationController controller = Dialog("ProQ 100", null);
            // Only logger key 2 is changed, so a value of 5 after loading shows that logger was
            // written and read back.
            controller.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[2].FSIPSelValue = 5;
            controller.FObjConfigurationData.FObjLoadSurveyData.FObjSectionInfo.FIsVisited = true;
            string file = Saved(controller, Path.Combine(_folder.Folder, "ProQ100Loggers.TAR"));

            Assert.Equal(5, Dialog("ProQ 100", file).FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[2].FSIPSelValue);
        }

        /// <summary>
        /// Each case pairs a product with a file extension, so both the TAR and the XML format are
        /// covered.
        /// </summary>
        [Theory]
        [InlineData("Prometer 100", "Prometer100Display.TAR")]
        [InlineData("ProQ 100", "ProQ100Display.XML")]
        public void DisplayListLoadsBack(string aProduct, string aFile)
        {
            ConfigurationController controller = Dialog(aProduct, null);
            VelriNex.ConfigurationData.Cfg_DisplayData display = controller.FObjConfigurationData.FObjDisplayData;
            // The offline check wants the first two pages filled.
            for (int page = 0; page < 2; page++)
            {
                // Each page is emptied first, so after loading it holds exactly these two entries
                // in this order.
                display.FDicOfDisplayList[page].Clear();
                foreach (string name in new[] { "Current L1", "Voltage L1" })
                    display.FDicOfDisplayList[page].Add(display.FListGroupMaster.SelectMany(g => g.FListDisplay).First(d => d.FDisplayName == name));
            }
            display.FObjSectionInfo.FIsVisited = true;
            string file = Saved(controller, Path.Combine(_folder.Folder, aFile));

            // Page 1 is read back to show that the second page survived, not only the first.
            List<VelriNex.ConfigurationData.Display> loaded = Dialog(aProduct, file).FObjConfigurationData.FObjDisplayData.FDicOfDisplayList[1];
            Assert.Equal(new[] { "Current L1", "Voltage L1" }, loaded.ConvertAll(d => d.FDisplayName));
        }

        [Fact]
        public void DstEndOffTheHourLoadsBack()
        {
            ConfigurationController controller = Dialog("Prometer 100", null);
            // The end time is 30 minutes past the hour, so a format that keeps only whole hours
            // would lose it.
            DateTime end = new DateTime(2030, 10, 20, 0, 30, 0);
            controller.FObjConfigurationData.FObjDSTDates.FObjListDSTDateRecord.Add(new VelriNex.ConfigurationData.DSTDateRecord
                { FDSTStartDate = new DateTime(2030, 3, 10, 1, 0, 0), FDSTEndDate = end, FStartOffset = "00:00", FEndOffset = "01:00" });
            controller.FObjConfigurationData.FObjDSTDates.FObjSectionInfo.FIsVisited = true;
            string file = Saved(controller, Path.Combine(_folder.Folder, "Prometer100Dst.TAR"));

            // Single also checks that exactly one DST record comes back.
            Assert.Equal(end, Dialog("Prometer 100", file).FObjConfigurationData.FObjDSTDates.FObjListDSTDateRecord.Single().FDSTEndDate);
        }

        [Theory]
        [InlineData("ProQ100Tcp.TAR")]
        [InlineData("ProQ100Tcp.XML")]
        public void ProQTcpChannelLoadsBack(string aFile)
        {
            ConfigurationController controller = Dialog("ProQ 100", null);
            // No value is edited here; the section is only marked visited, and the default TCP
            // channel protocol must still be "DLMS" after the save and load.
            controller.FObjConfigurationData.FObjGCommsData.FObjSectionInfo.FIsVisited = true;
            string file = Saved(controller, Path.Combine(_folder.Folder, aFile));

            Assert.Equal("DLMS", Dialog("ProQ 100", file).FObjConfigurationData.FObjGCommsData.FProtocolChnTCP);
        }

        [Fact]
        public void LoadConfigurationIsOnTheContextMenu()
        {
            // Product code 12 is set before MainFrame is built.
            BaseListboxFrame.BaseProductCode = 12;
            Assert.Contains(new MainFrame().ContextMenuStripItem.Items.Cast<ToolStripItem>(), i => i.Text == "Load Configuration...");
        }

        [Fact]
        public void OnlineLoadKeepsAPowerFactorAlarmWithNoRestorationLimit()
        {
            // The configuration has one power factor alarm with occurrence limit 0.8 and no
            // restoration limit set.
            VelriNex.Cfg_ConfigurationData data = new VelriNex.Cfg_ConfigurationData();
            data.FObjEventEnable = new VelriNex.ConfigurationData.Cfg_EventEnable();
            data.FObjEventEnable.FObjListEventAlarmRecord = new List<VelriNex.ConfigurationData.EventAlarmRecord> {
                new VelriNex.ConfigurationData.EventAlarmRecord { FMainParameterCode = (int)Enumerations.EParameterCode.POWERFACTOR, FOccurrenceLimit = 0.8, FDigitalOutput = "1" } };
            BaseListboxFrame.BaseProductCode = 12;
            // The private cleaning method is called by name through reflection; if it is renamed,
            // GetMethod returns null and the call throws.
            typeof(MainFrame).GetMethod("ValidateAndCleanEventMergedList", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(new MainFrame(), new object[] { data });

            // The record must still be there after cleaning.
            Assert.Single(data.FObjEventEnable.FObjListEventAlarmRecord);
        }

        [Fact]
        public void XmlFileLoadsBackWithTheEdits()
        {
            // The same round trip as the TAR test, with a different product and the XML format.
            AssertEditsLoaded(Dialog("Prometer 100", Save("Prometer 100", "Prometer100.XML")));
        }
    }
}
