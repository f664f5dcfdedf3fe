/*
 * Builds the time-adjustment tariff section: a section-number byte, one subsection written by
 * SaveFirstSubSection into the shared SecTariff list, and then a section size covering every byte
 * collected.
 */
using VelriNex;
using EvmeTia.Interface;
using ObteVan;
using System;
using System.Collections.Generic;
using System.Linq;
using Spark.Extensions;


namespace EvmeTia.StructureToTar
{
    /// <summary>
    /// Time Adjustment
    /// Sub Section -- 
    ///          0. Time Adjustment Value, Time Set At Level 1, Time Set at Level 1 Value
    /// </summary>
    public class TimeAdjustmentStructToTar : IConfigurationToTar
    {
        /// <summary>
        /// Rebuilt on each conversion; SaveFirstSubSection appends to it, so the two calls must run
        /// in that order.
        /// </summary>
        List<byte> SecTariff = null;

        /// <summary>
        /// Time Adjustment Value
        /// Time Set At Level 1
        /// Time Set at Level 1 Value
        /// </summary>
        /// <param name="AObjCfgData"></param>
        private void SaveFirstSubSection(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                List<byte> AListSubSectionOpt = new List<byte>();
                // When subsection 1 is listed, writes the adjustment value as two bytes. If the
                // level-1 option is supported, it also writes three zero bytes plus a flag byte.
                // Otherwise a single 0x00 byte stands for the subsection and no count is added.
                if (AObjCfgData.FObjTimeAdjustment.FObjOptions.FlistSubSecSupp.IndexOf(1) >= 0)
                {
                     LibraryListOperations.AddTwoByteData(AListSubSectionOpt,
                                                                (ushort)AObjCfgData.FObjTimeAdjustment.FTimeAdjustmentValue);

                     if (AObjCfgData.FObjTimeAdjustment.FObjOptions.FIsTimeSetAtLevel1OptionSupported)
                     {
                         LibraryListOperations.AddThreeByteData(AListSubSectionOpt, 0);
                         // Any non-zero level-1 value becomes 0xFF; zero stays 0.
                         LibraryListOperations.AddOneByteData(AListSubSectionOpt, (byte)((AObjCfgData.FObjTimeAdjustment.FTimeSetAtLevel1Value != 0) ? 0xFF : 0));
                     }

                     // The count is the byte total divided by the entry size at index 1; for
                     // example, 6 bytes with a size of 6 give 1. A size of 0 or a missing key
                     // throws, and after logging nothing at all is appended for the subsection.
                     int AIntSubSectionSize = AObjCfgData.FDicSecNodicSSNoSize[AObjCfgData.FObjTimeAdjustment.FObjSectionInfo.FStructSectionNumber][1];

                     LibraryListOperations.AddSubSectionSize(AListSubSectionOpt, (byte)(AListSubSectionOpt.Count / AIntSubSectionSize));
                }
                else
                {
                     LibraryListOperations.AddOneByteData(AListSubSectionOpt, (byte)0x00);
                }

                SecTariff.AddRange(AListSubSectionOpt);

            }
            catch (Exception ex)
            {
                Logger.Log("TimeAdjustmentStructToTar", "SaveFirstSubSection - On Exe: " + ex.Message);
            }
        }

        /// <summary>
        /// Resets SecTariff so each call returns a fresh list. After a logged exception, the
        /// partial list is returned without its size.
        /// </summary>
        List<byte> IConfigurationToTar.ConvertConfigurationToTariff(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                SecTariff = new List<byte>();
                List<byte> ALstSubSections = new List<byte>();
                //section no
                LibraryListOperations.AddOneByteData(SecTariff, (byte)AObjCfgData.FObjTimeAdjustment.FObjSectionInfo.FStructSectionNumber);

                SaveFirstSubSection(AObjCfgData);
                                
                //add section size to the tariff
                LibraryListOperations.AddSectionSize(SecTariff, (ushort)SecTariff.Count);

            }
            catch (Exception ex)
            {
                Logger.Log("TimeAdjustmentStructToTar", "ConvertConfigurationToTariff - On Exe: " + ex.Message);
            }

            return SecTariff;
        }
    }

}
