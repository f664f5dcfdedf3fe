/*
 * Builds one section's byte list in a fixed order. It writes the section number, then a
 * sub-section of four one-byte flags, then a sub-section of fifty-six four-byte limits, and last a
 * size covering everything appended. The list is an instance field that
 * ConvertConfigurationToTariff resets and both helpers append to, so they must run after the reset
 * and in this order. Each step catches and logs its own exceptions, so a failing sub-section is
 * left out and the conversion still returns what was built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Spark.Extensions;
using ObteVan;

using VelriNex;
using VelriNex.FactoryConfig;
using EvmeTia.Interface;

namespace EvmeTia.StructureToTar
{
    /// <summary>
    /// Encodes the ProQ factory section (126): the section number byte, the miscellaneous flags,
    /// the tamper and event limits, and the section size. The layout is the reverse of 049's
    /// ConvertFactoryConfiguration.
    /// </summary>
    public class FactoryConfigurationStructToTar : IConfigurationToTar
    {
        /// <summary>
        /// Replaced by a new list on every conversion, so a list already returned to a caller is
        /// not changed by the next conversion.
        /// </summary>
        List<byte> SecTariff = new List<byte>();
        /// <summary>
        /// Keys into the per-section sub-section size table: 1 for the flags, 2 for the limits.
        /// </summary>
        private const int SS1 = 1;
        private const int SS2 = 2;

        /// <summary>
        /// Limit option numbers in the order of their 4-byte values in sub-section 2.
        /// </summary>
        private static readonly int[] LimitOptionOrder =
        {
            3, 9, 10, 11, 12, 13, 14, 15, 17, 18, 25, 26, 27, 28, 29, 30, 31, 32, 33, 34, 35, 36, 37, 38,
            39, 40, 41, 42, 43, 44, 45, 46, 47, 48, 49, 50, 51, 52, 53, 54, 55, 56, 57, 58, 59, 60, 61, 62,
            63, 64, 65, 66, 67, 68, 69, 70
        };

        private void SaveMiscData(Cfg_ConfigurationData AObjCfgData)
        {
            List<byte> LtrTemp = new List<byte>();
            try
            {
                LibraryListOperations.AddOneByteData(LtrTemp, (byte)AObjCfgData.FObjFactoryDataProQ.IEC61850);
                LibraryListOperations.AddOneByteData(LtrTemp, (byte)AObjCfgData.FObjFactoryDataProQ.MarketType);
                LibraryListOperations.AddOneByteData(LtrTemp, (byte)AObjCfgData.FObjFactoryDataProQ.Freelicensing);
                LibraryListOperations.AddOneByteData(LtrTemp, (byte)AObjCfgData.FObjFactoryDataProQ.SVKlog);
                // The size byte is the byte count divided by the item size, so four flag bytes
                // with an item size of 1 give 4. A missing key or a size of 0 throws, and the
                // catch leaves this sub-section out.
                int LitemSize = AObjCfgData.FDicSecNodicSSNoSize[AObjCfgData.FObjFactoryDataProQ.FObjSectionInfo.FStructSectionNumber][SS1];
                LibraryListOperations.AddSubSectionSize(LtrTemp, (byte)(LtrTemp.Count / LitemSize));
                // Appended only after sizing succeeds, so a failure never leaves half a
                // sub-section in the output.
                SecTariff.AddRange(LtrTemp);
            }
            catch (Exception ex)
            {
                Logger.Log("FactoryConfigurationStructToTar", "SaveMiscData - On Exe: " + ex.Message);
            }
        }

        /// <summary>
        /// Each limit is a 4-byte float in the machine's byte order, as the reader takes it with
        /// BitConverter; an option the model does not hold is written as 0.
        /// </summary>
        private void SaveEventData(Cfg_ConfigurationData AObjCfgData)
        {
            List<byte> LtrTemp = new List<byte>();
            try
            {
                // Options from all limit groups are flattened into one list; with FirstOrDefault,
                // a duplicate option number takes the first one met.
                List<FactoryLimitOptions> LObjOptions = AObjCfgData.FObjFactoryDataProQ.FObjFactoryTamperMain.FObjListFactoryLimits
                    .SelectMany(l => l.FObjListFactoryLimitOptions).ToList();
                foreach (int LiOptionNo in LimitOptionOrder)
                {
                    FactoryLimitOptions LObjOption = LObjOptions.FirstOrDefault(o => o.FOptionNo == LiOptionNo);
                    LibraryListOperations.AddFourByteData(LtrTemp, LObjOption == null ? 0f : (float)LObjOption.FOptionValue);
                }
                int LitemSize = AObjCfgData.FDicSecNodicSSNoSize[AObjCfgData.FObjFactoryDataProQ.FObjSectionInfo.FStructSectionNumber][SS2];
                // 56 options at 4 bytes are 224 bytes; with an item size of 4, the size byte is
                // 56.
                LibraryListOperations.AddSubSectionSize(LtrTemp, (byte)(LtrTemp.Count / LitemSize));
                SecTariff.AddRange(LtrTemp);
            }
            catch (Exception ex)
            {
                Logger.Log("FactoryConfigurationStructToTar", "SaveEventData - On Exe: " + ex.Message);
            }
        }

        List<byte> IConfigurationToTar.ConvertConfigurationToTariff(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                SecTariff = new List<byte>();
                LibraryListOperations.AddOneByteData(SecTariff, (byte)AObjCfgData.FObjFactoryDataProQ.FObjSectionInfo.FStructSectionNumber);

                this.SaveMiscData(AObjCfgData);
                this.SaveEventData(AObjCfgData);

                // Counted after both sub-sections, so the size covers the number byte and whatever
                // sub-sections were appended.
                LibraryListOperations.AddSectionSize(SecTariff, (ushort)SecTariff.Count);
            }
            catch (Exception ex)
            {
                Logger.Log("FactoryConfigurationStructToTar", "ConvertConfigurationToTariff - On Exe: " + ex.Message);
            }
            // Returned even after an exception, so the caller can receive a partial section.
            return SecTariff;
        }
    }
}
