/*
 * Builds a factory configuration for an Apex150 I/O variant in a fresh temp folder, with one misc
 * option and one tamper limit, and saves it through FactoryWrapper. SaveFactoryConfigurationFile
 * writes factory.hex beside the given path: the variable file name and the object file's hash
 * lines first, then tariff, misc, variant and tamper lines addressed from the variable file, then
 * a CRC line. GetConfigurationData then reads the settings back from factory.txt in the same
 * folder.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using PelveLia;
using VelriNex;
using VelriNex.ConfigurationData;
using VelriNex.FactoryConfig;
using Xunit;

namespace PelveLia.Tests
{
    /// <summary>
    /// The factory-mode file written from a small CLEM object file (hash lines) and variable file (address and name per
    /// line), and the settings file beside it read back.
    /// </summary>
    public class FactoryWrapperTests
    {
        /// <summary>
        /// xUnit makes a new instance per test, so each test gets its own folder.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "pelvelia-" + Guid.NewGuid().ToString("N"));

        private Cfg_ConfigurationData Configuration()
        {
            Directory.CreateDirectory(folder);
            string objectFile = Path.Combine(folder, "CLEM1.hex");
            string variableFile = Path.Combine(folder, "CLEM1.vof");
            // The #01 line comes out unchanged and the #04 line is rewritten.
            File.WriteAllLines(objectFile, new[] { "#01 0000 1234", "#04 0031 0000", "S00600004844521B" });
            // Addresses are eight hex digits, and the output uses them for the tariff buffer, the
            // misc option, the tamper limit and the variant byte.
            File.WriteAllLines(variableFile, new[] { "00002000 cfaAbsFlexBuf1", "00003000 cfDispContrast", "00003100 cfTmpCover", "00003200 fcaVariantInfo" });

            var cfg = new Cfg_ConfigurationData();
            cfg.FObjFactoryFilePath = new Cfg_FactoryFilePath { FClemObjectFilePath = objectFile, FClemVariableFilePath = variableFile };
            cfg.FObjIOTypeDefinition = new Cfg_IOTypeDefintion { FSelectedIOVariantCode = 3 };
            cfg.FObjHeaderData.FProductCode = ProductCode.Apex150;
            cfg.FObjHeaderData.FMeterVariantCode = MeterVariantCode.IO;
            cfg.FObjHeaderData.FVersionTypeID = 1;
            cfg.FObjFactoryMiscMain = new Cfg_FactoryMiscOptions
            {
                FIsSectionConfigured = true,
                FObjListFactoryMisc = new List<Cfg_FactoryMiscellaneous>
                {
                    new Cfg_FactoryMiscellaneous { FMiscOptionID = 1, FAddressVarName = "cfDispContrast+4", FValue = 2.5, FResolution = 0.5,
                                                   FOptionsKeyValuePair = new List<KeyValuePair<string, string>>() }
                }
            };
            cfg.FObjFactoryTamperMain = new Cfg_FactoryTamperMain
            {
                FIsSectionConfigured = true,
                FObjListFactoryLimits = new List<Cfg_FactoryLimitDefinition>
                {
                    new Cfg_FactoryLimitDefinition
                    {
                        // The tamper limit is addressed from cfTmpCover, 3100, and its option
                        // index picks the word.
                        FTamperID = 1, FTamperName = "Cover open", FAddVarName = "cfTmpCover",
                        FObjListFactoryLimitOptions = new List<FactoryLimitOptions>
                        {
                            new FactoryLimitOptions { FOptionNo = 1, FOptionValue = 30, FResolutionAllowed = 1, FAddressIndex = 1 }
                        }
                    }
                }
            };
            return cfg;
        }

        [Fact]
        public void FactoryFileHoldsHashTariffMiscAndTamperLinesAndTheSettingsReadBack()
        {
            Cfg_ConfigurationData cfg = Configuration();
            var wrapper = new FactoryWrapper { FTariffCollection = new Collection<List<byte>> { new List<byte> { 1, 2, 3, 4, 5, 6, 7, 8 } } };

            // One call writes both factory.hex and factory.txt beside the given path, and both are
            // read below.
            wrapper.SaveFactoryConfigurationFile(cfg, Path.Combine(folder, "factory.cfg"));

            string[] lines = File.ReadAllLines(Path.Combine(folder, "factory.hex"));
            Assert.Equal(";CLEM1.vof", lines[0]);
            Assert.Equal("#01 0000 1234", lines[1]);
            // The #04 line keeps its address, and its value is replaced by 64 characters starting
            // with 1.
            Assert.Equal("#04 0031 1" + new string('0', 63), lines[2]);
            // The tariff block goes to cfaAbsFlexBuf1's address, 2000, written as a four-digit
            // address followed by its bytes in hex.
            Assert.Equal("2000 0102030405060708", lines[3]);
            Assert.Equal("00003004 0005", lines[4]);           // 2.5 in steps of 0.5, at the variable plus 4
            // 2 × 32 + 1 = 65, which is 0x41.
            Assert.Equal("00003200 41", lines[5]);             // variant 1 with product Apex150 (2) above the low five bits
            // 30 is 0x1E, and word index 1 sits two bytes past 3100.
            Assert.Equal("00003102 001E", lines[6]);           // option index 1 is the second word
            Assert.StartsWith(";CRC=", lines[7]);

            // Zeroing both values first shows that the ones read below come from factory.txt and
            // not from the object.
            cfg.FObjFactoryMiscMain.FObjListFactoryMisc[0].FValue = 0;
            cfg.FObjFactoryTamperMain.FObjListFactoryLimits[0].FObjListFactoryLimitOptions[0].FOptionValue = 0;
            wrapper.GetConfigurationData(cfg, Path.Combine(folder, "factory.txt"));
            Assert.Equal(2.5, cfg.FObjFactoryMiscMain.FObjListFactoryMisc[0].FValue);
            Assert.Equal(30, cfg.FObjFactoryTamperMain.FObjListFactoryLimits[0].FObjListFactoryLimitOptions[0].FOptionValue);
        }

        [Fact]
        public void ReverseRunningActiveIsWrittenAsAFullByte()
        {
            Cfg_ConfigurationData cfg = Configuration();
            Cfg_FactoryLimitDefinition limit = cfg.FObjFactoryTamperMain.FObjListFactoryLimits[0];
            limit.FTamperID = (int)Definition.EnumTamperID.ReverseRunning;
            limit.FObjListFactoryLimitOptions[0].FOptionValue = (int)Definition.EnumTamperMisc.Active;

            // An empty tariff collection is allowed.
            new FactoryWrapper { FTariffCollection = new Collection<List<byte>>() }.SaveFactoryConfigurationFile(cfg, Path.Combine(folder, "factory.cfg"));

            // The Active value is written as the single byte FF rather than as a four-digit word.
            Assert.Contains("00003102 FF", File.ReadAllLines(Path.Combine(folder, "factory.hex")));
        }
    }
}
