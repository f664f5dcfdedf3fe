using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using DLMSAPI.Tests;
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
        private static readonly string Folder = Path.Combine(Path.GetTempPath(), "cyvovex-" + Guid.NewGuid().ToString("N"));

        static ConfigurationControllerTests()
        {
            Directory.CreateDirectory(Folder);
            Environment.CurrentDirectory = Folder;
        }

        /// <summary>The shipped meter (PROMETER 100: family 1, class 2, meter type 1, version 1, clem 1) with its sections.</summary>
        private static ConfigurationController ShippedMeter()
        {
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-GB");
            ConfigurationController controller = new ConfigurationController();
            controller.Standalone(false);
            controller.InitializeOptionsSupported();
            Cfg_HeaderData header = controller.FObjConfigurationData.FObjHeaderData;
            header.FFamilyTypeID = 1;
            header.FFamilyTypeIdentifier = 1;
            header.FClassTypeID = 2;
            header.FMeterTypeID = 1;
            header.FVersionTypeID = 1;
            header.FClemTypeID = 1;
            header.FCLEMVariantNo = 1;
            controller.SetMeterInformation();
            controller.GetSupportedSectionDetails();
            return controller;
        }

        /// <summary>A tariff file of the shipped meter, its default values in the sections visited, saved by the controller.</summary>
        private static string MakeTariffFile(string aFolder, string aName, bool aWithLoadSurvey)
        {
            ConfigurationController controller = ShippedMeter();
            Cfg_ConfigurationData cfg = controller.FObjConfigurationData;
            cfg.FObjMetrologicalLED.FObjSectionInfo.FIsVisited = true;
            cfg.FObjTimeAdjustment.FObjSectionInfo.FIsVisited = true;
            cfg.FObjDSTDates.FObjSectionInfo.FIsVisited = true;
            cfg.FObjLoadSurveyData.FObjSectionInfo.FIsVisited = aWithLoadSurvey;
            cfg.FObjEventEnable.FObjSectionInfo.FIsVisited = aWithLoadSurvey;
            controller.GetValidationCode();

            Directory.CreateDirectory(aFolder);
            string file = Path.Combine(aFolder, aName);
            Assert.Equal(0, controller.SaveConfigurationFile(file));
            return file;
        }

        [Fact]
        public void LoadedConfigurationFileIsSavedBackUnchanged()
        {
            string input = MakeTariffFile(Path.Combine(Folder, "RoundTrip"), "Input.TAR", true);
            string output = Path.Combine(Folder, "RoundTrip", "Output.TAR");

            ConfigurationController controller = ShippedMeter();
            byte[] header = controller.LoadConfigurationFile(input);
            controller.LoadSectionData();
            controller.GetValidationCode();
            Assert.Equal(0, controller.SaveConfigurationFile(output));

            Assert.Equal(File.ReadAllBytes(input).Take(8), header);
            Assert.Equal(File.ReadAllBytes(input), File.ReadAllBytes(output));
        }

        [Fact]
        public void BatchModeSavesEveryInputFileToOutputAndWritesTheStatus()
        {
            string set = Path.Combine(Folder, "ConfigMaster", "Set 1");
            string[] inputs = { MakeTariffFile(Path.Combine(set, "Input"), "First.Tar", true), MakeTariffFile(Path.Combine(set, "Input"), "Second.Tar", false) };
            Directory.CreateDirectory(Path.Combine(set, "Clem"));
            File.WriteAllLines(Path.Combine(set, "Clem", "CLEM1.V01"), new[] { "00000001 cfHdrVer" });
            LibraryRegistery.LocalConfigMasterPath = Path.Combine(Folder, "ConfigMaster");

            // As the host starts it for "PAT PROMETER 100 Auto 1".
            ConfigurationController cleared = VelriNex.GenricClass.Singleton<ConfigurationController>.ClearInstance;
            VelriNex.GenricClass.Singleton<ConfigurationController>.Instance.PerformBatchSOAutomation(1, "PROMETER 100");

            foreach (string input in inputs)
                Assert.Equal(File.ReadAllBytes(input), File.ReadAllBytes(Path.Combine(set, "Output", Path.GetFileName(input))));
            string status = File.ReadAllLines(Path.Combine(set, "Output", "Status.txt")).Single();
            Assert.StartsWith("Success&", status);
            Assert.Contains(Path.GetFileName(status.Replace('\\', '/')), inputs.Select(Path.GetFileName));
        }

        /// <summary>A meter on 127.0.0.1 that reports the given licence type and logical device name.</summary>
        private static int ReadHeaderWithFreeLicence(MeterResponder aMeter, byte aLicenceType, string aLogicalDeviceName)
        {
            aMeter.Objects["1/0.128.96.4.0.255/2"] = new byte[] { 0x11, aLicenceType };
            aMeter.Objects["1/0.0.42.0.0.255/2"] = new byte[] { 0x09, (byte)aLogicalDeviceName.Length }.Concat(Encoding.ASCII.GetBytes(aLogicalDeviceName)).ToArray();
            ConfigurationController controller = ShippedMeter();
            controller.FIsFreeLicense = true;
            controller.FObjConfigurationData.FObjComSettings = new Cfg_ComSettings { FConnectionType = eConnectionType.TCPIP, FIPAddress = "127.0.0.1", FPort = (ushort)aMeter.Port };
            return controller.GetConfigurationData((int)SectionNumber.HEADER_CD);
        }

        [Fact]
        public void FreeLicenceRefusesAMeterWhoseLicenceTypeIsNotLicensed()
        {
            using (MeterResponder meter = new MeterResponder(false, new byte[0], new byte[0]))
                Assert.Equal((int)MeterErrors.METER_NOT_SUPPORTED_FOR_LICENSE, ReadHeaderWithFreeLicence(meter, (byte)FactoryLicenses.Nil, "EVNEVIO-M1"));
            // P1 is licensed for the maker's own meters only.
            using (MeterResponder meter = new MeterResponder(false, new byte[0], new byte[0]))
                Assert.Equal((int)MeterErrors.METER_NOT_SUPPORTED_FOR_LICENSE, ReadHeaderWithFreeLicence(meter, (byte)FactoryLicenses.P1, "OTHER-M1"));
        }
    }
}
