/*
 * Turns the IEEE 519 settings of a configuration into a tariff byte section. The conversion method
 * clears the shared SecTariff buffer and writes the section number byte. SaveFirstSubSection then
 * appends the subsection bytes to that same buffer, and the section size is added from the
 * buffer's count. Both methods log and swallow errors, so the caller gets whatever bytes were
 * written before a failure.
 */
using VelriNex;
using EvmeTia.Interface;
using ObteVan;
using Spark.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using VelriNex.ConfigurationData;

namespace EvmeTia.StructureToTar
{
    public class IEEE519StructToTar : IConfigurationToTar
    {
        /// <summary>
        /// Buffer shared by both methods and rebuilt on each conversion call, so
        /// SaveFirstSubSection must run only after it is reset.
        /// </summary>
        private List<byte> SecTariff;

        /// <summary>
        /// Covert Configuration to Tariff for IEEE 519 Functionality Section 
        /// </summary>
        /// <returns></returns>
        List<byte> IConfigurationToTar.ConvertConfigurationToTariff(Cfg_ConfigurationData AObjCfgData)
        {
            List<byte> lstTariff = new List<byte>();
            int lSectionNumber = -1;
            try
            {
                SecTariff = new List<byte>();
                lSectionNumber = AObjCfgData.FObjIEEE519Data.FObjSectionInfo.FStructSectionNumber;
                SecTariff.AddOneByteData((byte)lSectionNumber);
                SaveFirstSubSection(AObjCfgData);
                // Counted after the subsection is appended, so the size covers the section number
                // byte plus the subsection; if the subsection failed, the count passed is 1.
                SecTariff.AddSectionSize((ushort)SecTariff.Count);
            }
            catch (Exception ex)
            {
                Logger.Log("IEEE519StructToTar", "ConvertConfigurationToTariff - On Exe: " + ex.Message);
            }

            // On an exception the partly built buffer is returned as is.
            return SecTariff;
        }

        /// <summary>
        /// Save First Sub-Section IEEE 519 Functionality
        /// </summary>
        private void SaveFirstSubSection(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                // Both branches write 12 bytes: the flag, three one-byte fields and two four-byte
                // values.
                List<byte> lstTariffSubSectionData = new List<byte>();
                int lIsIEEE519Enable = AObjCfgData.FObjIEEE519Data.FIsIEEE519_Enable ? 1: 0;
                lstTariffSubSectionData.AddOneByteData((byte)lIsIEEE519Enable);
                if (AObjCfgData.FObjIEEE519Data.FIsIEEE519_Enable)
                {
                    // FirstOrDefault returns null when no weekday has IsSelected == 1; that day is
                    // then written as 0xFF, the code of the frame's "select day" entry (-1).
                    var PQWeek = AObjCfgData.FObjIEEE519Data.FObjPQWeekDay.Where(x => x.IsSelected == 1).FirstOrDefault();
                    lstTariffSubSectionData.AddOneByteData((byte)(PQWeek == null ? -1 : PQWeek.WeekDayCode));
                    lstTariffSubSectionData.AddOneByteData((byte)(int)AObjCfgData.FObjIEEE519Data.FEnergyFlow);
                    lstTariffSubSectionData.AddOneByteData((byte)(int)AObjCfgData.FObjIEEE519Data.FIL_ComputationMethod);
                    lstTariffSubSectionData.AddFourByteData(AObjCfgData.FObjIEEE519Data.FIsc);
                    lstTariffSubSectionData.AddFourByteData(AObjCfgData.FObjIEEE519Data.FIL);
                }               
                else
                {
                    // When disabled, the flag (0) is repeated in the weekday slot, and fill values
                    // follow to keep the enabled layout's length.
                    lstTariffSubSectionData.AddOneByteData((byte)lIsIEEE519Enable);
                    lstTariffSubSectionData.AddOneByteData((byte)0xFF);
                    lstTariffSubSectionData.AddOneByteData((byte)0xFF);
                    lstTariffSubSectionData.AddFourByteData((uint)0xFFFFFFFF);
                    lstTariffSubSectionData.AddFourByteData((uint)0xFFFFFFFF);
                }                
                // Entry [1] for this section number is the divisor; a missing key or a zero value
                // throws, is logged, and leaves the subsection out of SecTariff.
                int lSecSSSize = AObjCfgData.FDicSecNodicSSNoSize[AObjCfgData.FObjIEEE519Data.FObjSectionInfo.FStructSectionNumber][1];
                // With the 12 bytes above and a divisor of 12, the count byte is 1; integer
                // division drops any remainder.
                lstTariffSubSectionData.AddSubSectionSize((byte)(lstTariffSubSectionData.Count/lSecSSSize));
                SecTariff.AddRange(lstTariffSubSectionData);
            }
            catch (Exception ex)
            {
                Logger.Log("IEEE519StructToTar", "SaveFirstSubSection - On Exe: " + ex.Message);
            }
        }
    }
}
