/*
 * Builds the power-quality section of tariff bytes from a configuration.
 * ConvertConfigurationToTariff writes the section number, then for each sub-section either calls
 * its save method or writes a single 0 byte, and finally adds the size. Sub-section 2 is a
 * fixed-size buffer filled at the offsets carried by each event alarm record. Its limit values are
 * scaled into meter steps by ReturnByteValueForLimits, which picks its divisor from the parameter
 * code and the meter type. Exceptions are logged rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VelriNex;
using EvmeTia;
using EvmeTia.Interface;
using PririNo;
using Spark.Extensions;

namespace EvmeTia.StructureToTar
{
    class PowerQualityStructToTar : IConfigurationToTar
    {
        #region Members

        /// <summary>
        /// Created once per instance; each conversion call appends to it and returns this same
        /// list.
        /// </summary>
        private List<byte> SecTariff = new List<byte>();

        /// <summary>
        /// A limit or time equal to this passes through to the meter unscaled, as 0 does.
        /// </summary>
        private const int INVALID_VALUE = 255;
        /// <summary>
        /// Step sizes: each divides a utility-side value into a count of meter steps.
        /// </summary>
        private const double POINT_7_LEVELS = 0.2;
        private const double LEVELS = 0.5;
        private const double HUNDRED = 100;
        private const double PLUS_MINUS_POINT_4_LEVELS = 0.4;
        private const double CURRENT_LEVELS = 1;
        private const double PERCENT_5_LEVELS = 0.1;
        private const double CURRENT_8_LEVELS = 0.004;
        private const double CURRENT_5_LEVELS = 0.005;
        /// <summary>
        /// Divisor for alarm occurrence times in sub-section 2.
        /// </summary>
        private const int OCC_REST_LEVELS = 5;

        #endregion

        #region Public Functions

        List<byte> IConfigurationToTar.ConvertConfigurationToTariff(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                
                ObteVan.LibraryListOperations.AddOneByteData(SecTariff, (byte)AObjCfgData.FObjPowerQuality.FObjSectionInfo.FStructSectionNumber); // Adding the section number
                
                // A sub-section is written only when its number is in the supported list.
                // Otherwise one 0 byte keeps the sub-section order intact for the next one.
                if(AObjCfgData.FObjPowerQuality.FObjOptions.FlistSubSecSupp.IndexOf(1) >= 0)
                {
                    SavePowerQualityInfoSS1(AObjCfgData);
                }
                else
                {
                    ObteVan.LibraryListOperations.AddOneByteData(SecTariff, (byte)0);
                }
                
                
                if (AObjCfgData.FObjPowerQuality.FObjOptions.FlistSubSecSupp.IndexOf(2) >= 0)
                {
                    SavePowerQualityInfoSS2(AObjCfgData);
                }
                else
                {
                    ObteVan.LibraryListOperations.AddOneByteData(SecTariff, (byte)0);
                }                

                //To add section size
                ObteVan.LibraryListOperations.AddSectionSize(SecTariff, (ushort)SecTariff.Count);

            }
            catch (Exception ex)
            {
                
            Logger.Log("PowerQualityStructToTar", "ConvertConfigurationToTariff :" + ex.Message);
            }
            return SecTariff;
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// To save first sub-section
        /// </summary>
        void SavePowerQualityInfoSS1(Cfg_ConfigurationData AObjCfgData)
        {
        }

        /// <summary>
        /// Function returns the limits values for normal and Point 7 meters
        /// </summary>
        byte ReturnByteValueForLimits(int CaseID, double value, Cfg_ConfigurationData AObjCfgData)
        {
            //All the satement takes value given in utility and convert it into according to the tables in the meter.
            if (value == 0 || value == INVALID_VALUE)
            {
                // 0 and 255 are returned as they are, before any case can shift or scale them; for
                // example, a case-2 value of 0 would otherwise become (0 - 100) / step.
                return (byte)value;
            }
            // The case picks both the formula (value, value - 100, 100 - value or 50 - value) and
            // the step. Several cases also switch the step on whether the master config marks a
            // Point7 meter.
            switch (CaseID)
            {
                case 1:
                case 4:
                case 23:
                case 24:
                case 25:
                    if (AObjCfgData.FObjMasterConfig.DLMSMeterType == (int)MeterType.Point7)
                    {
                       // Rounding to one decimal before the byte cast keeps a quotient lying just
                       // under a whole number from truncating one step low, so 2.4 / 0.2 gives 12.
                       // A fractional result is still truncated: 2.4 / 0.5 = 4.8 gives 4.
                       return (byte)Math.Round(value / POINT_7_LEVELS, 1);
                    }
                    else
                    {
                       return (byte)Math.Round(value / LEVELS, 1);           
                    }
                case 2:
                case 22:
                    if (AObjCfgData.FObjMasterConfig.DLMSMeterType == (int)MeterType.Point7)
                    {
                        // Offset from 100: for example, 101 gives (101 - 100) / 0.2 = 5 on Point7
                        // and 2 otherwise.
                        return (byte)Math.Round((value - HUNDRED) / POINT_7_LEVELS, 1);
                    }
                    else
                    {
                        return (byte)Math.Round((value - HUNDRED) / LEVELS, 1);                 
                    }
                case 17:
                case 18:
                case 29:
                    return (byte)Math.Round(value / POINT_7_LEVELS, 1);
                case 27:
                    return (byte)Math.Round((value - HUNDRED) / POINT_7_LEVELS, 1);
                case 26:
                    // Measured below 100: a value of 99 gives (100 - 99) / 0.2 = 5.
                    return (byte)Math.Round((HUNDRED - value) / POINT_7_LEVELS, 1);

                case 3:
                case 21:
                    if (AObjCfgData.FObjMasterConfig.DLMSMeterType == (int)MeterType.Point7)
                    {
                        return (byte)Math.Round((HUNDRED - value) / POINT_7_LEVELS, 1);
                    }
                    else
                    {
                        return (byte)Math.Round((HUNDRED - value) / LEVELS, 1);        
                    }

                case 5:
                    if (AObjCfgData.FObjMasterConfig.DLMSMeterType == (int)MeterType.Point7)
                    {
                        return (byte)Math.Round(value / PLUS_MINUS_POINT_4_LEVELS, 1);
                    }
                    else
                    {
                        return (byte)Math.Round(value / LEVELS, 1);
                    }
                case 7:
                    return (byte)Math.Round(value / CURRENT_LEVELS, 1);
                case 10:
                    return (byte)Math.Round(value / PERCENT_5_LEVELS, 1);
                case 14:
                    if (AObjCfgData.FObjMasterConfig.DLMSMeterType == (int)MeterType.Point7)
                    {
                        // Finer steps, rounded to three decimals: 0.1 gives 25 on Point7 (step
                        // 0.004) and 20 otherwise (step 0.005).
                        return (byte)Math.Round(value / CURRENT_8_LEVELS, 3);
                    }
                    else
                    {
                        return (byte)Math.Round(value / CURRENT_5_LEVELS, 3);
                    }
                case 28:
                    // Measured below 50: 49 gives (50 - 49) / 0.2 = 5.
                    return (byte)Math.Round(((double)50 - value) / POINT_7_LEVELS, 1);
                default:
                    // Codes not listed above send the value truncated to a byte, unscaled.
                    return (byte)value;
            }

        }
        /// <summary>
        /// To save second sub-section
        /// </summary>
        void SavePowerQualityInfoSS2(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                // The buffer size comes from the event-enable configuration, not from the records,
                // so every record offset must lie below it.
                int lIntPQSectionSize = Convert.ToInt32(AObjCfgData.FObjEventEnable.FPowerQualitySectionSize.FCurrentValue);
                List<byte> llistByte = new List<byte>();
                // Zero-filled so that offsets no record writes to stay 0. A record that shares an
                // offset with an earlier one overwrites it.
                llistByte.AddRange(Enumerable.Repeat((byte)0, lIntPQSectionSize));

                foreach (var item in AObjCfgData.FObjEventEnable.FObjListEventAlarmRecord)
                {
                    if (item.FOccurrenceOffset != null && item.FOccurrenceLimit != null)
                    {
                        // An offset outside the configured size throws. The catch below then logs
                        // it, and a single 0 byte takes the sub-section's place.
                        llistByte[item.FOccurrenceOffset.Value] = ReturnByteValueForLimits(item.FMainParameterCode, item.FOccurrenceLimit.Value, AObjCfgData);
                    }
                    if (item.FRestorationOffset != null && item.FRestorationLimit != null)
                    {
                        llistByte[item.FRestorationOffset.Value] = ReturnByteValueForLimits(item.FMainParameterCode, item.FRestorationLimit.Value, AObjCfgData);
                    }
                    // Only alarm-category records carry an occurrence time. The first test ignores
                    // case, and a null category throws and is caught below.
                    if (item.FCategory.ToUpper().Trim() == "ALARMS" || item.FCategory.Trim() == "larm" || item.FCategory.Trim() == "Alarms")
                    {

                        if (item.FOccTimeValue != null && item.FAlarmOffset != null)
                        {
                            // 0 and 255 are stored unscaled; other times are divided by 5, so 30
                            // becomes 6.
                            if (item.FOccTimeValue.Value == 0)
                            {
                                llistByte[item.FAlarmOffset.Value] = (byte)item.FOccTimeValue.Value;
                            }
                            else if (item.FOccTimeValue.Value == INVALID_VALUE)
                            {
                                llistByte[item.FAlarmOffset.Value] = (byte)item.FOccTimeValue.Value;
                            }
                            else
                            {
                                llistByte[item.FAlarmOffset.Value] = (byte)(item.FOccTimeValue.Value / OCC_REST_LEVELS);
                            }
                        }                        
                    }

                }
                // The size byte counts the whole configured buffer, including untouched zero
                // bytes.
                ObteVan.LibraryListOperations.AddSubSectionSize(llistByte, (byte)llistByte.Count);
                //Added the code for the Second SS
                SecTariff.AddRange(llistByte);
            }
            catch (Exception ex)
            {
                Logger.Log("PowerQualityStructToTar", "SavePowerQualityInfoSS2 :" + ex.Message);
                // The partly filled local buffer is dropped, and one 0 byte keeps the
                // sub-section's slot so the section size still follows.
                ObteVan.LibraryListOperations.AddOneByteData(SecTariff, (byte)0);
            }
        }

        #endregion
    }
}
