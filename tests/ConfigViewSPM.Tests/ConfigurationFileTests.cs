/*
 * Tests a panel-meter configuration plug-in through a PlugInHost that gets one meter at
 * construction. A configured meter is saved to a zip archive, reloaded and saved again, and the
 * TAR inside each archive is compared byte for byte. A batch run over a folder of archives, PDF
 * report generation and the colouring of tariff bytes by class are checked as well. Each instance
 * owns a fresh temporary folder and host, both removed in Dispose; the batch test also fills the
 * shared App_o_UnitTesting singleton.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml;
using ConfigAutoUnitTest.AppWorker;
using ConfigAutoUnitTest.AppDataObject;
using ConfigViewSPM.ConfigOptionProvider;
using ConfigViewSPM.Frames;
using ESL.EliteConfigLibrary;
using ESL.ModbusDriver.DO;
using Xunit;

namespace ConfigViewSPM.Tests
{
    public class ConfigurationFileTests : IDisposable
    {
        /// <summary>
        /// A GUID in the folder name keeps every test instance in its own directory.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "ConfigViewSPM_Tests_" + Guid.NewGuid().ToString("N"));
        private readonly PlugInHost _host = new PlugInHost(EliteProductCode.Factory);
        private readonly PanelMeterFrame _meterFrame;

        public ConfigurationFileTests()
        {
            Directory.CreateDirectory(_folder);
            // The meter has product "441" on the loopback address at port 502, the usual Modbus
            // TCP port, with 1 as the last argument.
            _meterFrame = _host.AddMeter("441", new IPEndPoint(IPAddress.Loopback, 502), 1);
        }

        /// <summary>Configures the meter and saves its configuration file as the batch execution does.</summary>
        internal static void SaveConfiguration(PlugInHost host, PanelMeter meter, string zipFile)
        {
            // Internal and static so other tests can configure and save a meter the same way.
            // Every list gets one entry, so the round trip can show that lists survive as well as
            // scalars.
            ELT_Cfg_o_MainConfigData config = meter.PanelMeterConfiguration;
            config.ConfigName = "Substation 4";
            config.EnergyDef.SelectedEnergies.Add(new ELT_Cfg_o_EnergyRegisterChannels { Index = 2, Code = "0A", Description = "Active Import", ModbusBitMask = 3, ClassType = 1 });
            config.MaxDemand.IndexValue.Add(0);
            config.EgySnapshots.IndexValue.Add(0);
            config.LoadSurvey.LSEnergyBitMask = new byte[] { 1, 0, 0, 0 };
            config.BillingDates.DateTimeValue.Add(new DateTime(2024, 1, 31, 23, 30, 0));
            // The host shows the save frame (its items follow the configuration), then the file is saved.
            host.MainFrame.SaveConfigurationTsmi.PerformClick();
            new SaveConfigurationFrame(host.MainFrame).SaveConfigFileForUnitTest(zipFile);
        }

        [Fact]
        public void ConfigurationFileIsLoadedAndSavedAgainUnchanged()
        {
            string zipFile = Path.Combine(_folder, "Substation.zip");
            SaveConfiguration(_host, _meterFrame.PanelMeter, zipFile);
            // The meter is reset before loading, so every value asserted afterwards can only have
            // come from the file.
            _meterFrame.PanelMeter.NewConfiguration();

            new LoadConfigurationFrame(_host.MainFrame).LoadFile(null, null, zipFile);

            ELT_Cfg_o_MainConfigData loaded = _meterFrame.PanelMeter.PanelMeterConfiguration;
            Assert.Equal("Substation 4", loaded.ConfigName);
            Assert.Equal("Active Import", loaded.EnergyDef.SelectedEnergies.Single().Description);
            Assert.Equal(new List<int> { 0 }, loaded.MaxDemand.IndexValue);
            Assert.Equal(new byte[] { 1, 0, 0, 0 }, loaded.LoadSurvey.LSEnergyBitMask);
            Assert.Equal(new DateTime(2024, 1, 31, 23, 30, 0), loaded.BillingDates.DateTimeValue.Single());

            // A different folder with the same file name, so both archives are saved under the
            // same name.
            string savedAgain = Path.Combine(_folder, "Again", "Substation.zip");
            Directory.CreateDirectory(Path.GetDirectoryName(savedAgain));
            new SaveConfigurationFrame(_host.MainFrame).SaveConfigFileForUnitTest(savedAgain);
            // Equal TAR bytes show the load kept everything the save frame writes.
            Assert.Equal(Tar(zipFile), Tar(savedAgain));
        }

        private byte[] Tar(string zipFile)
        {
            // Each extraction gets its own GUID-named folder, so the two archives being compared
            // never overwrite each other.
            string directory = Path.Combine(_folder, "Unzipped" + Guid.NewGuid().ToString("N"));
            ELT_Cfg_e_Utility.UnZipFile(zipFile, directory, "ZIP_HASHING_KEY_PLACEHOLDER");
            // Single requires exactly one .TAR in the archive and throws otherwise.
            return File.ReadAllBytes(Directory.GetFiles(directory, "*.TAR").Single());
        }

        [Fact]
        public void BatchExecutionPassesAnArchiveSavedAgainUnchangedAndFailsOneThatIsNot()
        {
            string dataBank = Path.Combine(_folder, "DataBank");
            // Putting one archive in a subfolder checks that the data-bank scan also finds nested
            // archives, since two are expected below.
            Directory.CreateDirectory(Path.Combine(dataBank, "Sub"));
            SaveConfiguration(_host, _meterFrame.PanelMeter, Path.Combine(dataBank, "Same.zip"));
            // Modbus settings are loaded, but the save frame does not write them back.
            ELT_Cfg_o_MainConfigData withModbus = new ELT_Cfg_o_MainConfigData { Product_ID = "441", ConfigName = "Modbus", ModbusSettings = new ELT_Cfg_o_ModbusSettings { ModbusID = 5 } };
            string directory = Path.Combine(_folder, "Modbus");
            Directory.CreateDirectory(directory);
            // This archive is written straight from the controller rather than through the save
            // frame, so it carries Modbus settings that a load-and-save-again would drop.
            new ELT_Cfg_c_ApplicationController().GenerateConfiguration(withModbus, Path.Combine(directory, "Modbus.TAR"));
            ELT_Cfg_e_Utility.ZipFile(directory, Path.Combine(dataBank, "Sub", "Modbus.zip"), "ZIP_HASHING_KEY_PLACEHOLDER");

            // The batch reads its paths from, and writes its results to, this shared singleton;
            // FResult lines up index by index with FDataBankTariffs.
            App_o_UnitTesting run = Singleton<App_o_UnitTesting>.Instance;
            run.FTariffDataBankPath = dataBank;
            run.FAppOutPutPath = Path.Combine(_folder, "Output");
            // The dialog's worker (App_c_Data would also start its log beside the test host).
            App_w_DataObject worker = new App_w_DataObject();
            worker.GetDataBank();
            for (int i = 0; i < run.FDataBankTariffs.Length; i++)
            {
                // Each archive is executed by its index, filling the matching FResult entry.
                worker.ExecuteFileAndUpdateResult(i);
            }

            Assert.Equal(2, run.FDataBankTariffs.Length);
            // Archives are located by name ending because the order GetDataBank lists them in is
            // not asserted.
            Assert.True(run.FResult[Array.FindIndex(run.FDataBankTariffs, f => f.EndsWith("Same.zip"))]);
            Assert.False(run.FResult[Array.FindIndex(run.FDataBankTariffs, f => f.EndsWith("Modbus.zip"))]);
            // The report is written, then opened with the desktop's PDF viewer (none here: the failure is logged).
            string report = Path.Combine(_folder, "Report.pdf");
            new ConfigAutoUnitTest.AppReport.Report().PublishReport(report);
            Assert.True(new FileInfo(report).Length > 0);
        }

        [Fact]
        public void ReportOfAControllerWithTwoTripCircuitsIsWritten()
        {
            XmlDocument catalogue = new XmlDocument();
            // A minimal product catalogue for product "441", with one tariff-invoke entry and one
            // commissioning type.
            catalogue.LoadXml("<Product Id=\"441\" Description=\"Elite 441\" Identity=\"1\" ProductGroup=\"Elite\"><HeaderInformation><TariffInvoke Code=\"1\" Description=\"Tariff\" /></HeaderInformation><Commissioning><Type Code=\"1\" Description=\"HT4\" /></Commissioning></Product>");
            _host.MainFrame.ConfigurationOptions.Products.Add(new ProductOptionProvider(catalogue.DocumentElement));
            _meterFrame.PanelMeter.ModuleConfgiData = new MBS_o_Config_Modules { MDC_Configs = new MBS_o_Config_MDC_AlarmAndControlOutput() };
            ELT_Cfg_o_AlarmAndControlOutput output = new ELT_Cfg_o_AlarmAndControlOutput { Mode = "Predictive", ShiftCounts = "1", ShiftColumnCount = 5, TripCounts = "2" };
            // Two trip-circuit entries in the single shift match TripCounts "2".
            output.Shift_Info.Add(new ELT_Cfg_o_ShiftInfo { TripCircuitInfo = { new ELT_Cfg_o_TripCircuitInfo(), new ELT_Cfg_o_TripCircuitInfo() } });
            _meterFrame.PanelMeter.PanelMeterConfiguration.ModuleConfig.AlarmAndControlOutput.Add(output);

            string report = Path.Combine(_folder, "Controller.pdf");
            // The constructor writes the PDF itself; the object is not needed afterwards.
            new Report(_meterFrame, report, false, false);

            Assert.True(new FileInfo(report).Length > 0);
        }

        [Fact]
        public void TariffAnalysisReadsEachClassSizeUpToTheEndMarker()
        {
            // The header, a class of size 3 (its section number and two bytes), the end marker and padding.
            byte[] tariff = { 1, 2, 3, 4, 5, 6, 7, 8, 0x00, 0x03, 0x05, 0xAA, 0xBB, 0xFF, 0xFF, 0xFF };
            Color[] colours = new Color[tariff.Length];

            // The method fills colours in place, one colour per tariff byte.
            new App_w_ViewTariff().AnalyzeE300Tariff(tariff, colours);

            // From byte 8: the two size bytes Blue, the section number Brown, its two data bytes
            // Black, the 0xFF 0xFF end marker Violet and the padding Tomato. The eight header
            // colours are not checked.
            Assert.Equal(new[] { Color.Blue, Color.Blue, Color.Brown, Color.Black, Color.Black, Color.Violet, Color.Violet, Color.Tomato },
                colours.Skip(8));
        }

        public void Dispose()
        {
            // The host goes first, so it no longer uses the folder when the folder is deleted
            // recursively.
            _host.Dispose();
            Directory.Delete(_folder, true);
        }
    }
}
