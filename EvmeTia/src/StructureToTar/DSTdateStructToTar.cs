using System;
using System.Collections.Generic;
using Spark.Extensions;
using ObteVan;

using VelriNex;
using VelriNex.ConfigurationData;
using EvmeTia.Interface;
using PririNo;

namespace EvmeTia.StructureToTar
{
    /// <summary>
    /// Encodes the DST section (6): the section number byte, the DST dates, the DST for logger
    /// event byte where supported, and the section size. The layout is the reverse of 049's
    /// ConvertDSTData.
    /// </summary>
    public class DSTdateStructToTar : IConfigurationToTar
    {
        List<byte> SecTariff = new List<byte>();
        private const int SS1 = 1;
        private const int SS2 = 2;

        /// <summary>
        /// Each record gives two 4-byte entries, start then end: the day count since 1988 in bits
        /// 0-15, the offset code in bits 20-23 and the base time code in bits 24-31. The end is
        /// written without its offset, which the reader adds back.
        /// </summary>
        private void SaveDSTDates(Cfg_ConfigurationData AObjCfgData)
        {
            List<byte> LtrTemp = new List<byte>();
            try
            {
                foreach (DSTDateRecord LObjRecord in AObjCfgData.FObjDSTDates.FObjListDSTDateRecord)
                {
                    LibraryListOperations.AddFourByteData(LtrTemp, GetDSTEntry(AObjCfgData, LObjRecord.FDSTStartDate, LObjRecord.FStartOffset));
                    DateTime LdtEnd = LObjRecord.FDSTEndDate.AddMinutes(-GetOffsetMinutes(LObjRecord.FEndOffset));
                    LibraryListOperations.AddFourByteData(LtrTemp, GetDSTEntry(AObjCfgData, LdtEnd, LObjRecord.FEndOffset));
                }
                int LitemSize = AObjCfgData.FDicSecNodicSSNoSize[AObjCfgData.FObjDSTDates.FObjSectionInfo.FStructSectionNumber][SS1];
                LibraryListOperations.AddSubSectionSize(LtrTemp, (byte)(LtrTemp.Count / LitemSize));
                SecTariff.AddRange(LtrTemp);
            }
            catch (Exception ex)
            {
                Logger.Log("DSTdateStructToTar", "SaveDSTDates - On Exe: " + ex.Message);
            }
        }

        /// <summary>
        /// One byte, 1 when DST applies to the logger events (a guess: 049 reads nothing from this
        /// sub-section).
        /// </summary>
        private void SaveDSTForLoggerEvent(Cfg_ConfigurationData AObjCfgData)
        {
            List<byte> LtrTemp = new List<byte>();
            try
            {
                LibraryListOperations.AddOneByteData(LtrTemp, (byte)(AObjCfgData.FObjDSTDates.FIsSelDSTLoggerEvnt ? 1 : 0));
                int LitemSize = AObjCfgData.FDicSecNodicSSNoSize[AObjCfgData.FObjDSTDates.FObjSectionInfo.FStructSectionNumber][SS2];
                LibraryListOperations.AddSubSectionSize(LtrTemp, (byte)(LtrTemp.Count / LitemSize));
                SecTariff.AddRange(LtrTemp);
            }
            catch (Exception ex)
            {
                Logger.Log("DSTdateStructToTar", "SaveDSTForLoggerEvent - On Exe: " + ex.Message);
            }
        }

        private uint GetDSTEntry(Cfg_ConfigurationData AObjCfgData, DateTime ADate, string AOffset)
        {
            uint LuiDays = CommonLibrary.GetNoOfDaysInPactFormat(ADate) & 0xFFFF;
            uint LuiOffset = (uint)ConfigurationUtility.GetParameterCodeByDescription(AObjCfgData.FObjDSTDates.FObjListOffSetTime, AOffset) & 0x0F;
            uint LuiBaseTime = (uint)GetBaseTimeCode(AObjCfgData, ADate) & 0xFF;
            return (LuiBaseTime << 24) | (LuiOffset << 20) | LuiDays;
        }

        /// <summary>
        /// The base time list holds "H:M" texts; the code of the one equal to the time of day is
        /// written, 0 when none is.
        /// </summary>
        private int GetBaseTimeCode(Cfg_ConfigurationData AObjCfgData, DateTime ADate)
        {
            foreach (Cfg_Parameters LObjParam in AObjCfgData.FObjDSTDates.FObjListBaseTime)
            {
                String[] time = LObjParam.FParameterName.Split(':');
                if (Convert.ToDouble(time[0]) == ADate.Hour && Convert.ToDouble(time[1]) == ADate.Minute)
                {
                    return LObjParam.FParameterCode;
                }
            }
            return 0;
        }

        /// <summary>
        /// The offset text "H:M" in minutes, negative when the hour part has a minus sign.
        /// </summary>
        private int GetOffsetMinutes(string AOffset)
        {
            String[] Aoffset = AOffset.Split(':');
            int offset = (Math.Abs(Convert.ToInt32(Aoffset[0])) * 60) + Convert.ToInt32(Aoffset[1]);
            return Aoffset[0].Contains("-") ? -offset : offset;
        }

        List<byte> IConfigurationToTar.ConvertConfigurationToTariff(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                SecTariff = new List<byte>();
                LibraryListOperations.AddOneByteData(SecTariff, (byte)AObjCfgData.FObjDSTDates.FObjSectionInfo.FStructSectionNumber);

                this.SaveDSTDates(AObjCfgData);

                if (AObjCfgData.FObjDSTDates.FObjOptions.FIsDSTForLoggerEventSupported)
                {
                    this.SaveDSTForLoggerEvent(AObjCfgData);
                }

                LibraryListOperations.AddSectionSize(SecTariff, (ushort)SecTariff.Count);
            }
            catch (Exception ex)
            {
                Logger.Log("DSTdateStructToTar", "ConvertConfigurationToTariff - On Exe: " + ex.Message);
            }
            return SecTariff;
        }
    }
}
