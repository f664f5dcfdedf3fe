/*
 * Drives ConfigurationController through its file, batch and meter paths. ShippedMeter builds a
 * controller for the shipped meter's identity, and MakeTariffFile saves a tariff file from it with
 * chosen sections marked visited. The tests load and resave such a file, run batch mode over two
 * of them, and read from a DLMS meter responder. The static constructor runs once before any test
 * and sets process-wide state (current directory, registry location, data folder value), so every
 * test here shares one temporary folder and works in its own subfolder of it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using DLMSMeter;
using Microsoft.Win32;
using ObteVan;
using VelriNex;
using VelriNex.ConfigurationData;
using Xunit;
using ZalviLin;

namespace CyvoVex.Tests
{
    /// <summary>
    /// The controller as the plug-in and the host's batch mode use it, on the configuration database 043 ships: 044's
    /// DataFilter reads the folders of 046's settings file (Settings\CommonMCubed.ini beside the test assembly) under the
    /// working directory, a fresh temporary folder, where the OleDb stand-in builds the database from the script.
    /// </summary>
    public class ConfigurationControllerTests
    {
        /// <summary>
        /// Static, so all tests in the class share this one folder; nothing here deletes it.
        /// </summary>
        private static readonly string Folder = Path.Combine(Path.GetTempPath(), "cyvovex-" + Guid.NewGuid().ToString("N"));

        static ConfigurationControllerTests()
        {
            Directory.CreateDirectory(Folder);
            // The current directory is process-wide, so relative paths resolved later by the
            // library land in this folder.
            Environment.CurrentDirectory = Folder;
            // The tests run in the test host's own domain (xunit.runner.json), whose base folder is not this assembly's:
            // the data folder is set as the installer sets it, in the registry, here Mono's kept in the temporary folder.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Folder, "Registry"));
            // The key is created if absent and closed by the using block before any controller is
            // built.
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Entity Solutions\Common Settings"))
                key.SetValue("Data Folder", Path.GetDirectoryName(typeof(ConfigurationControllerTests).Assembly.Location));
        }

        /// <summary>The shipped meter (PROMETER 100: family 1, class 2, meter type 1, version 1, clem 1, variant 0) with its sections.</summary>
        private static ConfigurationController ShippedMeter()
        {
            // Set on the calling thread in every call rather than once in the static constructor,
            // because a test is not assured to run on the thread that ran that constructor.
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-GB");
            ConfigurationController controller = new ConfigurationController();
            // The calls follow the plug-in's order: mode, product name, supported options, then
            // the header identity fields, and only after them SetMeterInformation and
            // GetSupportedSectionDetails.
            controller.Standalone(false);
            controller.MeterProductName = "PROMETER 100";
            controller.InitializeOptionsSupported(true);
            Cfg_HeaderData header = controller.FObjConfigurationData.FObjHeaderData;
            header.FFamilyTypeID = 1;
            header.FFamilyTypeIdentifier = 1;
            header.FClassTypeID = 2;
            header.FMeterTypeID = 1;
            header.FVersionTypeID = 1;
            header.FClemTypeID = 1;
            header.FCLEMVariantNo = 0;
            controller.SetMeterInformation();
            controller.GetSupportedSectionDetails();
            return controller;
        }

        /// <summary>A tariff file of the shipped meter, its default values in the sections visited, saved by the controller.</summary>
        private static string MakeTariffFile(string aFolder, string aName, bool aWithLoadSurvey, Action<ConfigurationController> aEdit = null)
        {
            ConfigurationController controller = ShippedMeter();
            Cfg_ConfigurationData cfg = controller.FObjConfigurationData;
            // Metrological LED, time adjustment and DST are always marked visited; load survey and
            // event enable follow aWithLoadSurvey, so the two batch inputs differ in content.
            cfg.FObjMetrologicalLED.FObjSectionInfo.FIsVisited = true;
            cfg.FObjTimeAdjustment.FObjSectionInfo.FIsVisited = true;
            cfg.FObjDSTDates.FObjSectionInfo.FIsVisited = true;
            cfg.FObjLoadSurveyData.FObjSectionInfo.FIsVisited = aWithLoadSurvey;
            cfg.FObjEventEnable.FObjSectionInfo.FIsVisited = aWithLoadSurvey;
            // The edit runs after the defaults are marked and before GetValidationCode and the
            // save, the same order the round-trip test keeps before its own save.
            aEdit?.Invoke(controller);
            controller.GetValidationCode();

            Directory.CreateDirectory(aFolder);
            string file = Path.Combine(aFolder, aName);
            // SaveConfigurationFile returns 0 on success; asserting it here makes a failed save
            // fail the calling test at this point.
            Assert.Equal(0, controller.SaveConfigurationFile(file));
            return file;
        }

        /// <summary>
        /// Energy, holiday, billing, DST and data communication visited, with a holiday, a billing date and time and a
        /// DST period, as their screens enter them.
        /// </summary>
        private static void FillDatedSections(ConfigurationController aController)
        {
            Cfg_ConfigurationData cfg = aController.FObjConfigurationData;
            foreach (StructSectionMaster section in new[] { cfg.FObjEnergyData.FObjSectionInfo, cfg.FObjHolidayDates.FObjSectionInfo,
                cfg.FObjBillingDates.FObjSectionInfo, cfg.FObjDataCOmmunication.FObjSectionInfo })
                section.FIsVisited = true;
            // The apply-year and day-of-week values are the first entries of lists the controller
            // loaded, so the test uses whatever names the database holds rather than fixed text.
            aController.AddUpdateHolidayRecord(new HolidayRecord { Fdtholiday = new DateTime(2024, 12, 25), FApplyYr = cfg.FObjHolidayDates.FObjListApplyType[0].FParameterName,
                FDOW = cfg.FObjHolidayDates.FObjListDOWType[0].FParameterName, FDayType = 1, FValidationType = "Single" });
            aController.UpdateBillingRecord(new DateTime(2024, 1, 1), cfg.FObjBillingDates.FObjListBillingApply[0].FParameterName,
                cfg.FObjBillingDates.FObjListBillingStart[0].FParameterName, "Single");
            // 300 is stored as given and asserted unchanged after the reload.
            cfg.FObjBillingDates.FBillingTime = 300;
            aController.UpdateDSTdateRecord(new DSTDateRecord { FDSTStartDate = new DateTime(2024, 3, 31, 2, 0, 0), FDSTEndDate = new DateTime(2024, 10, 27, 3, 0, 0),
                FStartOffset = "01:00", FEndOffset = "01:00", FValidationType = "Single" });
        }

        [Fact]
        public void LoadedConfigurationFileIsSavedBackUnchangedWithItsReport()
        {
            string input = MakeTariffFile(Path.Combine(Folder, "RoundTrip"), "Input.TAR", true, FillDatedSections);
            string output = Path.Combine(Folder, "RoundTrip", "Output.TAR");

            ConfigurationController controller = ShippedMeter();
            // LoadConfigurationFile returns header bytes, compared below with the file's first 8
            // bytes; the section objects are filled only by LoadSectionData, so the asserts come
            // after it.
            byte[] header = controller.LoadConfigurationFile(input);
            controller.LoadSectionData();
            Cfg_ConfigurationData cfg = controller.FObjConfigurationData;
            HolidayRecord holiday = Assert.Single(cfg.FObjHolidayDates.FObjListHolidayRecord);
            Assert.Equal((new DateTime(2024, 12, 25), cfg.FObjHolidayDates.FObjListApplyType[0].FParameterName), (holiday.Fdtholiday, holiday.FApplyYr));
            BillingRecord billing = Assert.Single(cfg.FObjBillingDates.FObjListBillingrecord);
            Assert.Equal((new DateTime(2024, 1, 1), cfg.FObjBillingDates.FObjListBillingApply[0].FParameterName, 300), (billing.FBillDate, billing.FApplyType, cfg.FObjBillingDates.FBillingTime));
            Assert.Equal(new DateTime(2024, 10, 27, 3, 0, 0), Assert.Single(cfg.FObjDSTDates.FObjListDSTDateRecord).FDSTEndDate);
            Assert.NotEmpty(cfg.FObjEnergyData.FObjListEnergyRecord.Where(r => r.FIsSelected));
            // GetValidationCode runs before the save, as in MakeTariffFile.
            controller.GetValidationCode();
            Assert.Equal(0, controller.SaveConfigurationFile(output));

            Assert.Equal(File.ReadAllBytes(input).Take(8), header);
            // A byte-for-byte match shows that loading and saving changed nothing.
            Assert.Equal(File.ReadAllBytes(input), File.ReadAllBytes(output));
            // Intersect keeps the first array's order, so the result equals it only when all five
            // sections are in the output; extra sections are allowed. If 13 were missing, the
            // result would be 2, 4, 5, 6 and the assert would fail.
            Assert.Equal(new[] { 2, 4, 5, 6, 13 }, new[] { 2, 4, 5, 6, 13 }.Intersect(Sections(output)));
            // The report is written beside the saved file under the same name, here Output.PDF.
            Assert.True(new FileInfo(Path.ChangeExtension(output, "PDF")).Length > 0);
        }

        /// <summary>The section numbers of a saved tariff file, as 049 splits it.</summary>
        private static int[] Sections(string aFile)
        {
            // ExtractSectionNoAndSize fills the dictionary keyed by section number; the lists it
            // holds are not used.
            var sections = new Dictionary<int, List<int>>();
            JalteMex.TarToConfigurationConverter.ExtractSectionNoAndSize(CommonLibrary.LoadTariffFromFile(aFile).ToArray(), sections);
            return sections.Keys.ToArray();
        }

        [Fact]
        public void BatchModeSavesEveryInputFileToOutputAndWritesTheStatus()
        {
            // One set folder holds Input, Clem and Output; Output is never created by the test, so
            // batch mode must make it.
            string set = Path.Combine(Folder, "ConfigMaster", "Set 1");
            string[] inputs = { MakeTariffFile(Path.Combine(set, "Input"), "First.Tar", true), MakeTariffFile(Path.Combine(set, "Input"), "Second.Tar", false) };
            Directory.CreateDirectory(Path.Combine(set, "Clem"));
            File.WriteAllLines(Path.Combine(set, "Clem", "CLEM1.V01"), new[] { "00000001 cfHdrVer" });
            // A static setting, so every later use in the process sees this ConfigMaster root.
            LibraryRegistery.LocalConfigMasterPath = Path.Combine(Folder, "ConfigMaster");

            // As the host starts it for "PAT PROMETER 100 Auto 1".
            ConfigurationController cleared = VelriNex.GenricClass.Singleton<ConfigurationController>.ClearInstance;
            VelriNex.GenricClass.Singleton<ConfigurationController>.Instance.PerformBatchSOAutomation(1, "PROMETER 100");

            foreach (string input in inputs)
                Assert.Equal(File.ReadAllBytes(input), File.ReadAllBytes(Path.Combine(set, "Output", Path.GetFileName(input))));
            // Single requires Status.txt to hold exactly one line.
            string status = File.ReadAllLines(Path.Combine(set, "Output", "Status.txt")).Single();
            Assert.StartsWith("Success&", status);
            // The line starts "Success&" and names one of the inputs; backslashes become slashes
            // so GetFileName finds the name on platforms where '\' is not a path separator.
            Assert.Contains(Path.GetFileName(status.Replace('\\', '/')), inputs.Select(Path.GetFileName));
        }

        /// <summary>A meter on 127.0.0.1 that reports the given licence type and logical device name.</summary>
        private static int ReadHeaderWithFreeLicence(MeterResponder aMeter, byte aLicenceType, string aLogicalDeviceName)
        {
            // Returns the controller's result code for reading the header section. The name object
            // holds two prefix bytes, the second being the name's length, then its ASCII bytes, so
            // a 10-character name gives 12 bytes.
            aMeter.Objects["1/0.128.96.4.0.255/2"] = new byte[] { 0x11, aLicenceType };
            aMeter.Objects["1/0.0.42.0.0.255/2"] = new byte[] { 0x09, (byte)aLogicalDeviceName.Length }.Concat(Encoding.ASCII.GetBytes(aLogicalDeviceName)).ToArray();
            ConfigurationController controller = ShippedMeter();
            // The free-licence flag is set before the read; the tests below expect
            // METER_NOT_SUPPORTED_FOR_LICENSE for the licence types they give.
            controller.FIsFreeLicense = true;
            // The port is read from the responder after it starts and cast to the ushort the
            // settings hold.
            controller.FObjConfigurationData.FObjComSettings = new Cfg_ComSettings { FConnectionType = eConnectionType.TCPIP, FIPAddress = "127.0.0.1", FPort = (ushort)aMeter.Port };
            return controller.GetConfigurationData((int)SectionNumber.HEADER_CD);
        }

        [Fact]
        public void AddMeterReadsThePrometer100OfTheMeterStandIn()
        {
            string data = Path.Combine(Path.GetDirectoryName(typeof(ConfigurationControllerTests).Assembly.Location), "Prometer100.txt");
            using (MeterResponder meter = DLMSMeter.Program.Start(data, 0))
            {
                ConfigurationController controller = ShippedMeter();
                controller.FObjConfigurationData.FObjComSettings = new Cfg_ComSettings { FConnectionType = eConnectionType.TCPIP, FIPAddress = "127.0.0.1", FPort = (ushort)meter.Port };
                // As the add-meter dialog reads: the identity section, then every section (its ReadAllConfiguration, 0).
                Assert.Equal(0, controller.GetConfigurationData((int)SectionNumber.HEADER_CD));
                controller.IsReadAllConfiguration = true;
                Assert.Equal(0, controller.GetConfigurationData(0));

                Cfg_ConfigurationData cfg = controller.FObjConfigurationData;
                // These values come from the responder's data file beside the test assembly; 12 is
                // the number of billing records it holds.
                Assert.Equal("P100000057", cfg.FObjMasterConfig.SerialNumber);
                Assert.Equal("STANDIN1", cfg.FObjConfigurationName.FConfigName);
                Assert.Equal(12, cfg.FObjBillingDates.FObjListBillingrecord.Count);
            }
        }

        [Fact]
        public void FreeLicenceRefusesAMeterWhoseLicenceTypeIsNotLicensed()
        {
            // The responder gets empty data and answers only from the objects set in
            // ReadHeaderWithFreeLicence; a Nil licence type is refused whatever the device name.
            using (MeterResponder meter = new MeterResponder(false, new byte[0], new byte[0]))
                Assert.Equal((int)MeterErrors.METER_NOT_SUPPORTED_FOR_LICENSE, ReadHeaderWithFreeLicence(meter, (byte)FactoryLicenses.Nil, "EVNEVIO-M1"));
            // P1 is licensed for the maker's own meters only.
            using (MeterResponder meter = new MeterResponder(false, new byte[0], new byte[0]))
                Assert.Equal((int)MeterErrors.METER_NOT_SUPPORTED_FOR_LICENSE, ReadHeaderWithFreeLicence(meter, (byte)FactoryLicenses.P1, "OTHER-M1"));
        }
    }
}
