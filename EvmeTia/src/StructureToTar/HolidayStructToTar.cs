/*
 * Converts the holiday records of a configuration into a tariff byte section.
 * ConvertConfigurationToTariff resets the shared SecTariff list and writes the section number
 * byte. SaveHolidayDates then appends the packed holiday subsection to that list. The section size
 * is added last. Exceptions are logged, and whatever bytes were built by then are returned.
 */
#region NameSpaces
using System;
using System.Collections.Generic;
using System.Linq;

using ObteVan;
using Spark.Extensions;
using VelriNex;
using PririNo;
using EvmeTia.Interface;

#endregion
namespace EvmeTia.StructureToTar
{
    /// <summary>
    /// Converting Holiday structure to Curresponding tariff set
    /// </summary>
    public class HolidayStructToTar : IConfigurationToTar
    {
        List<byte> SecTariff = new List<byte>();
        /// <summary>
        /// Convert given class into tarifs
        /// </summary>
        /// <param name="AObjCfgData"></param>
        /// <returns></returns>
        List<byte> IConfigurationToTar.ConvertConfigurationToTariff(Cfg_ConfigurationData AObjCfgData)
        {
            // The list is reset on each call so bytes from an earlier conversion do not carry
            // over, because SaveHolidayDates appends into this field.
            SecTariff = new List<byte>();
            try
            {
                int SectionNumber = AObjCfgData.FObjHolidayDates.FObjSectionInfo.FStructSectionNumber;//Section Number always fixed so any number from List may assinged
                LibraryListOperations.AddOneByteData(SecTariff, (byte)SectionNumber);

                #region Read Holiday dates


                SaveHolidayDates(AObjCfgData);

                #endregion

                // The size is taken after the holiday bytes are appended, so it counts the section
                // number byte plus the subsection bytes.
                LibraryListOperations.AddSectionSize(SecTariff, (ushort)SecTariff.Count);
            }
            catch (Exception Ex)
            {
                Logger.Log("HolidayStructToTar", "ConvertConfigurationToTariff - On Exe: " + Ex.Message);
            }
            return SecTariff;
        }
        /// <summary>
        /// Save Holiday date details
        /// </summary>
        /// <param name="AObjCfgData"></param>
        void SaveHolidayDates(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                // Entries are built in a separate list so that an exception part-way through
                // leaves SecTariff without partial holiday data.
                List<byte> TmpSec = new List<byte>();
                ushort Date = 0;
                byte Dow = 0, DayTye = 0;
                long SubScriptionData = 0;
                for (int indx = 0; indx < AObjCfgData.FObjHolidayDates.FObjListHolidayRecord.Count; indx++)
                {
                    byte ApplyType = (byte)ConfigurationUtility.GetParameterCodeByDescription(AObjCfgData.FObjHolidayDates.FObjListApplyType, AObjCfgData.FObjHolidayDates.FObjListHolidayRecord[indx].FApplyYr);
                    Date = CommonLibrary.GetPactDateFormat(AObjCfgData.FObjHolidayDates.FObjListHolidayRecord[indx].Fdtholiday);
                    if (ApplyType == 1)
                    {
                        // Keeps only the low 9 bits of the packed date, for example 0x1A45 becomes
                        // 0x045.
                        Date &= 511;
                    }
                    Dow = (byte)ConfigurationUtility.GetParameterCodeByDescription(AObjCfgData.FObjHolidayDates.FObjListDOWType, AObjCfgData.FObjHolidayDates.FObjListHolidayRecord[indx].FDOW);
                    // Stored zero-based: day type 2 is written as 1.
                    DayTye = (byte)(AObjCfgData.FObjHolidayDates.FObjListHolidayRecord[indx].FDayType - 1);//Day type decreamented because DLMS validation done

                    // Packs each entry into 24 bits, for example Date 0x045, Dow 3 and DayTye 1
                    // give 0x130045.
                    SubScriptionData = Date | (Dow << 16) | (DayTye << 20);
                    LibraryListOperations.AddThreeByteData(TmpSec, (uint)SubScriptionData);
                   
                }
                // This trailing entry is written even when there are no holiday records.
                LibraryListOperations.AddThreeByteData(TmpSec, 511);//Apply Recurring centuries

                int FixedSubSectionSize = AObjCfgData.FDicSecNodicSSNoSize[AObjCfgData.FObjHolidayDates.FObjSectionInfo.FStructSectionNumber][1];
                // For example, two records plus the trailer make 9 bytes, and with a fixed size of
                // 3 this gives a count of 3.
                LibraryListOperations.AddSubSectionSize(TmpSec, (byte)(TmpSec.Count / FixedSubSectionSize));//Sub Section size
                SecTariff.AddRange(TmpSec);
            }
            catch (Exception Ex)
            {
                Logger.Log(" HolidayStructToTar", "SaveHolidayDates - On Exe: " + Ex.Message);
            }
        }
    }
}
