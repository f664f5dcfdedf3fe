/*
 * Round-trips a main configuration through the library's file format. GenerateConfiguration writes
 * a TAR into a per-test folder, ELT_Cfg_e_Utility.ZipFile packs that folder with a key, and
 * LoadConfiguration reads the zip back. A second test spoils the Data.txt check value and expects
 * the load to be refused. A third reads hex addresses from a variable file. xUnit builds a new
 * instance for every test, so each test gets its own temporary folder, which Dispose deletes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ESL.EliteConfigLibrary;
using Xunit;

namespace ESL.EliteConfigLibrary.Tests
{
    public class ConfigurationFileTests : IDisposable
    {
        /// <summary>
        /// The same key must be given to ZipFile and UnZipFile.
        /// </summary>
        private const string ZipKey = "ZIP_HASHING_KEY_PLACEHOLDER";
        /// <summary>
        /// A fresh GUID per instance keeps repeated or parallel runs apart.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "ELT_Cfg_Tests_" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// Internal and static so MeterTrafficTests can generate and send the same configuration.
        /// </summary>
        internal static ELT_Cfg_o_MainConfigData SampleConfiguration()
        {
            ELT_Cfg_o_MainConfigData config = new ELT_Cfg_o_MainConfigData();
            // Product id 441 is also the one SendConfiguration checks against in
            // MeterTrafficTests.
            config.Product_ID = "441";
            config.ConfigName = "Substation 4";
            config.InvokeTariff = 1;
            config.EnergyDef = new ELT_Cfg_o_EnergyDefinitions();
            config.EnergyDef.SelectedEnergies.Add(new ELT_Cfg_o_EnergyRegisterChannels { Index = 2, Code = "0A", Description = "Active Import", ModbusBitMask = 3, ClassType = 1 });
            config.MaxDemand = new ELT_Cfg_o_MaxDemand { Dip = 15, FixedType = true, IndexValue = new List<int> { 0, 2 } };
            // The trailing 128 checks that a byte above 127 survives the round trip.
            config.LoadSurvey = new ELT_Cfg_o_LoadSurvey { Sip = 30, LSEnergyBitMask = new byte[] { 5, 0, 0, 128 } };
            // int.MinValue checks that an extreme value is kept rather than dropped or clamped.
            config.BillingDates = new ELT_Cfg_o_BillingDates { NoOfBillDates = 1, MaximumBillDatesSupported = int.MinValue };
            config.BillingDates.DateTimeValue.Add(new DateTime(2024, 1, 31, 23, 30, 0));
            config.DSTDefinitions = new ELT_Cfg_o_DSTDefinition();
            config.DSTDefinitions.Offset.Add("+01:00");
            config.ModuleConfig = new ELT_Cfg_o_ModuleConfiguration();
            ELT_Cfg_o_AlarmAndControlOutput output = new ELT_Cfg_o_AlarmAndControlOutput { Mode = "Predictive", TripCounts = "2" };
            output.Shift_Info.Add(new ELT_Cfg_o_ShiftInfo { TODEndTimes = 12, AllowedDemand = 250.5f });
            config.ModuleConfig.AlarmAndControlOutput.Add(output);
            return config;
        }

        /// <summary>Saves as ConfigViewSPM's SaveConfigurationFrame does: the TAR and Data.txt in a folder, zipped.</summary>
        private string Save(ELT_Cfg_o_MainConfigData config, string name)
        {
            string directory = Path.Combine(_folder, name);
            Directory.CreateDirectory(directory);
            // The TAR is named after its folder, and the load test later opens Cfg1.TAR by that
            // name.
            new ELT_Cfg_c_ApplicationController().GenerateConfiguration(config, Path.Combine(directory, name + ".TAR"));
            return directory;
        }

        [Fact]
        public void ConfigurationIsSavedAndLoadedBack()
        {
            string directory = Save(SampleConfiguration(), "Cfg1");
            string zipFile = Path.Combine(_folder, "Cfg1.zip");
            // The whole folder is zipped, so after unzipping, Cfg1.TAR and Data.txt sit at the top
            // of the target folder.
            ELT_Cfg_e_Utility.ZipFile(directory, zipFile, ZipKey);

            ELT_Cfg_o_MainConfigData loaded = new ELT_Cfg_c_ApplicationController().LoadConfiguration(zipFile);

            Assert.Equal("441", loaded.Product_ID);
            Assert.Equal("Substation 4", loaded.ConfigName);
            Assert.Equal(1, loaded.InvokeTariff);
            Assert.Equal("Active Import", loaded.EnergyDef.SelectedEnergies[0].Description);
            Assert.Equal(new List<int> { 0, 2 }, loaded.MaxDemand.IndexValue);
            Assert.Equal(new byte[] { 5, 0, 0, 128 }, loaded.LoadSurvey.LSEnergyBitMask);
            Assert.Equal(int.MinValue, loaded.BillingDates.MaximumBillDatesSupported);
            Assert.Equal(new DateTime(2024, 1, 31, 23, 30, 0), loaded.BillingDates.DateTimeValue[0]);
            Assert.Equal("+01:00", loaded.DSTDefinitions.Offset[0]);
            Assert.Equal(250.5f, loaded.ModuleConfig.AlarmAndControlOutput[0].Shift_Info[0].AllowedDemand);
            // Sections that were not saved stay unset, so the load frame does not offer them.
            Assert.Null(loaded.EgySnapshots);
            Assert.Null(loaded.DisplayConfigs);

            // The unit test tool's own check: Data.txt holds the CRC of the TAR.
            string unzipped = Path.Combine(_folder, "Unzipped");
            ELT_Cfg_e_Utility.UnZipFile(zipFile, unzipped, ZipKey);
            List<byte> tar = ELT_Cfg_e_Utility.GetListFromByteFile(Path.Combine(unzipped, "Cfg1.TAR"));
            Assert.Equal(ELT_Cfg_e_Utility.GetCRCV41(tar.ToArray()).ToString(), ELT_Cfg_e_Utility.ReadFileText(Path.Combine(unzipped, "Data.txt")));
            // The tariff viewer reads the TAR as lines of 8 bytes and CR LF.
            Assert.Equal(0, tar.Count % 10);
            // Bytes 8 and 9 are the first line's CR LF, right after its 8 data bytes.
            Assert.Equal(new byte[] { 13, 10 }, tar.GetRange(8, 2).ToArray());
        }

        [Fact]
        public void ConfigurationWithAWrongCrcIsRefused()
        {
            string directory = Save(SampleConfiguration(), "Cfg2");
            // Writing a value that is not the TAR's CRC makes LoadConfiguration throw
            // InvalidDataException.
            File.WriteAllText(Path.Combine(directory, "Data.txt"), "1");
            string zipFile = Path.Combine(_folder, "Cfg2.zip");
            ELT_Cfg_e_Utility.ZipFile(directory, zipFile, ZipKey);

            Assert.Throws<InvalidDataException>(() => new ELT_Cfg_c_ApplicationController().LoadConfiguration(zipFile));
        }

        [Fact]
        public void VariableAddressesAreReadFromTheClemVariableFile()
        {
            Directory.CreateDirectory(_folder);
            string variableFile = Path.Combine(_folder, "Clem.VDE");
            // Three line forms: a comment, a name with 0x-prefixed hex after '=', and a name with
            // bare hex after a tab. Both value forms must parse to a number.
            File.WriteAllLines(variableFile, new[] { "# Clem variables", "Address for Energy Unit=0x04F0", "Address for Power Unit\t4F1" });

            Assert.Equal(0x4F0, (int)ELT_Cfg_e_Utility.GetFileVariable(variableFile, "Address for Energy Unit"));
            Assert.Equal(0x4F1, (int)ELT_Cfg_e_Utility.GetFileVariable(variableFile, "Address for Power Unit"));
            // A name absent from the file throws rather than giving a default.
            Assert.Throws<KeyNotFoundException>(() => ELT_Cfg_e_Utility.GetFileVariable(variableFile, "Address for Time"));
        }

        public void Dispose()
        {
            // Directory.Delete throws on a missing folder, and a test can fail before it creates
            // one.
            if (Directory.Exists(_folder))
            {
                Directory.Delete(_folder, true);
            }
        }
    }
}
