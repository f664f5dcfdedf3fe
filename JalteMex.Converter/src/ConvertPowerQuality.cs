/*
 * Turns a power-quality tariff section into event and alarm limit records on the shared
 * configuration object. ConvertTariff marks the section visited, splits the bytes into numbered
 * subsections and passes each one to ExtractSubSectionData. Only subsection 2 is decoded: its hex
 * strings become 64-bit values, and LoadCMValues matches each value's position against the offsets
 * of every event-enable parameter. A match creates or updates one record per parameter code in the
 * shared record list, with limits scaled by ReturnValueForLimits. Exceptions are logged and
 * swallowed, so records added before a failure stay in place.
 */
using VelriNex;
using VelriNex.ConfigurationData;
using ObteVan;
using Spark.Extensions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace JalteMex.Converter
{
	public class ConvertPowerQuality : IConvertTariff
	{
		void IConvertTariff.ConvertTariff(byte[] temp, Cfg_ConfigurationData AObjCfgData)
		{
			try
			{
				AObjCfgData.FObjPowerQuality.FObjSectionInfo.FIsVisited = true;

				// The dictionary key is the subsection number passed on as Akey, and the value is
				// that subsection's string data.
				Dictionary<int, Collection<string>> arrValue = LibraryTariff.ExtractSubSectionsIDWithData(temp,
					0, AObjCfgData.FDicSecNodicSSNoSize, -1);

				foreach (var item in arrValue)
				{
					ExtractSubSectionData(item.Key, item.Value, AObjCfgData);
				}
			}
			catch(Exception exe)
			{
				// The exception is logged and not rethrown, so the caller cannot tell a failed
				// conversion from a successful one.
				Logger.Log("ConvertPowerQuality", "ConvertTariff" + exe.Message);
			}
		}

		private void ExtractSubSectionData(Int32 Akey, Collection<string> ValueDataArray, Cfg_ConfigurationData ACfgObjData)
		{
			try
			{
				switch (Akey)
				{
					// Subsection 1 is recognised but nothing is read from it, whether it is empty
					// or not.
					case 1:
						if (ValueDataArray.Count == 0)
							return;
						break;
					case 2:
						if (ValueDataArray.Count == 0)
							return;

						// Each string becomes one UInt64, and its index in this collection is the
						// offset that LoadCMValues compares against parameter offsets.
						Collection<UInt64> cmValues = LibraryStringManipulation.HexStringFormatToArray(ValueDataArray);
						LoadCMValues(cmValues, ACfgObjData);
						break;

					default:
						break;
				}
			}
			catch (Exception exe)
			{
				Logger.Log("ConvertPowerQuality", "ExtractSubSectionData" + exe.Message);
			}
		}

		/// <summary>
		/// Converts a raw byte-sized limit into engineering units, choosing the scale from the
		/// parameter code and sometimes the meter type. For example, case 2 with raw 40 gives
		/// 40*0.2+100 = 108.0 when DLMSMeterType is 4, and 40*0.5+100 = 120.0 otherwise. Unknown
		/// codes return the raw value.
		/// </summary>
		private double ReturnValueForLimits(int CaseID, double value, Cfg_ConfigurationData AObjCfgData)
		{
			double AActualValue;

			// Raw 0 and 255 are returned unscaled for every code, so they never pass through the
			// offset formulas.
			if (value != 0 && value != 255)
			{
				switch (CaseID)
				{
					case 1:
					case 4:
					case 23:
					case 24:
					case 25:
						// Meter type 4 uses a step of 0.2 and every other type uses 0.5, so raw 30
						// gives 6.0 or 15.0.
						if (AObjCfgData.FObjMasterConfig.DLMSMeterType == 4)
							AActualValue = Math.Round(value * .2, 1);
						else
							AActualValue = Math.Round(value * .5, 1);
						break;
					case 2:
					case 22:
						if (AObjCfgData.FObjMasterConfig.DLMSMeterType == 4)
							AActualValue = Math.Round((value * .2 + 100), 1);
						else
							AActualValue = Math.Round((value * .5 + 100), 1);
						break;
					// Values here count down from 100: raw 40 gives 92.0 on meter type 4 and 80.0
					// otherwise.
					case 3:
					case 21:
						if (AObjCfgData.FObjMasterConfig.DLMSMeterType == 4)
							AActualValue = Math.Round(100 - (value * .2), 1);
						else
							AActualValue = Math.Round(100 - (value * .5), 1);
						break;
					case 5:
						if (AObjCfgData.FObjMasterConfig.DLMSMeterType == 4)
							AActualValue = Math.Round(value * .4, 1);
						else
							AActualValue = Math.Round(value * .5, 1);
						break;
					case 7:
						AActualValue = Math.Round(value * 1.0, 1);
						break;
					case 10:
						AActualValue = Math.Round(value * .1, 1);
						break;
					// Rounded to three decimals: raw 250 gives 1.0 on meter type 4 and 1.25
					// otherwise.
					case 14:
						if (AObjCfgData.FObjMasterConfig.DLMSMeterType == 4)
							AActualValue = Math.Round(value * .004, 3);
						else
							AActualValue = Math.Round(value * .005, 3);
						break;
					// These codes use a fixed step of 0.2 whatever the meter type.
					case 17:
					case 18:
					case 29:
						AActualValue = Math.Round(value * .2, 1);
						break;
					// Counts down from 50: raw 10 gives 48.0.
					case 28:
						AActualValue = Math.Round(50 - (value * .2), 1);
						break;
					case 26:
						AActualValue = Math.Round(100 - (value * .2), 1);
						break;
					case 27:
						AActualValue = Math.Round((value * .2 + 100), 1);
						break;
					default:
						AActualValue = value;
						break;
				}
			}
			else
			{
				AActualValue = value;
			}
			return AActualValue;

		}

		/// <summary>
		/// A value's index i is its section offset. Zero values are skipped, so they never create
		/// or change a record. Records are looked up by FParameterCode with SingleOrDefault, which
		/// throws if two records share a code. The catch in ExtractSubSectionData would then log
		/// the error and drop all later values.
		/// </summary>
		private void LoadCMValues(Collection<UInt64> temp, Cfg_ConfigurationData AObjCfgData)
		{
			for (int i = 0; i < temp.Count; i++)
			{
				if (temp[i] != 0)
				{
					foreach (Cfg_EventAlarms_Parameters item in AObjCfgData.FObjEventEnable.FObjListEventEnb)
					{
						Int32 IsEventLoggingApplicable = item.FIsEventLoggingApplicable;
						// Only the first limit detail whose offset equals i is used, and its limit
						// type decides whether this value fills the occurrence or the restoration
						// limit.
						EventAlarmLimitDetail limitOccType = item.FEventAlarmLimitDetails.Where(row => (int?)row.FOffsetSection != null && row.FOffsetSection == i).FirstOrDefault();
						if (limitOccType != null)
						{
							// Reusing an existing record lets an occurrence value and a
							// restoration value at different offsets end up on one record for the
							// parameter.
							var record = AObjCfgData.FObjEventEnable.FObjListEventAlarmRecord.Where(row => row.FParameterCode == item.FParameterCode).SingleOrDefault();
							if (record == null)
							{
								// A new record copies the offsets and units for both limit types
								// from the parameter's details, but only the matched limit gets a
								// value below.
								EventAlarmRecord objRecord = new EventAlarmRecord()
								{
									FMainParameterCode = item.FMainParameterCode,

									FParameterCode = item.FParameterCode,
									FAlarmCodeBit = item.FAlarmCodeBit,
									FEventAlarmName = item.FParameterName,
									FCategory = item.FCategory,
									FOccurrenceOffset = item.FEventAlarmLimitDetails.Where(e => e.FLimitType.ToUpper().Trim() == "OCCURRENCE").Select(e => e.FOffsetSection).FirstOrDefault(),
									FRestorationOffset = item.FEventAlarmLimitDetails.Where(e => e.FLimitType.ToUpper().Trim() == "RESTORATION").Select(e => e.FOffsetSection).FirstOrDefault(),
									FEventCodeBit = item.FEventCodeBit,
									FAlarmOffset = item.FAlarmOffset,
									FIsBISEvent = item.FIsBISEvent,
									FUnitOcc = item.FEventAlarmLimitDetails.Where(e => e.FLimitType.ToUpper().Trim() == "OCCURRENCE").Select(e => e.FUnitValue).FirstOrDefault(),
									FUnitRest = item.FEventAlarmLimitDetails.Where(e => e.FLimitType.ToUpper().Trim() == "RESTORATION").Select(e => e.FUnitValue).FirstOrDefault(),
								};
								if (limitOccType.FLimitType.ToUpper().Trim() == "OCCURRENCE")
								{
									// The main parameter code, not FParameterCode, selects the
									// scaling case.
									objRecord.FOccurrenceLimit = ReturnValueForLimits(item.FMainParameterCode, temp[i], AObjCfgData);
								}
								else if (limitOccType.FLimitType.ToUpper().Trim() == "RESTORATION")
								{
									objRecord.FRestorationLimit = ReturnValueForLimits(item.FMainParameterCode, temp[i], AObjCfgData);
								}
								// On this path the logging flag is only ever set to true and never
								// cleared.
								if (IsEventLoggingApplicable == 1)
								{
									objRecord.FIsEventLogging = true;
								}
								AObjCfgData.FObjEventEnable.FObjListEventAlarmRecord.Add(objRecord);
							}
							else
							{
								if (limitOccType.FLimitType.ToUpper().Trim() == "OCCURRENCE")
								{
									record.FOccurrenceLimit = ReturnValueForLimits(item.FMainParameterCode, temp[i], AObjCfgData);
								}
								else if (limitOccType.FLimitType.ToUpper().Trim() == "RESTORATION")
								{
									record.FRestorationLimit = ReturnValueForLimits(item.FMainParameterCode, temp[i], AObjCfgData);
								}
								if (IsEventLoggingApplicable == 1)
								{
									record.FIsEventLogging = true;
								}
							}
						}
						// The alarm check runs whether or not a limit matched above, so one value
						// can set both a limit and an occurrence time when the offsets coincide.
						if (item.FCategory.ToUpper().Trim() == "ALARMS" || item.FCategory.Trim() == "larm" || item.FCategory.Trim() == "Alarms")
						{
							if (item.FAlarmOffset != null && item.FAlarmOffset == i)
							{
								var record = AObjCfgData.FObjEventEnable.FObjListEventAlarmRecord.Where(row => row.FParameterCode == item.FParameterCode).SingleOrDefault();
								if (record == null)
								{
									EventAlarmRecord objRecord = new EventAlarmRecord()
									{
										FMainParameterCode = item.FMainParameterCode,

										FParameterCode = item.FParameterCode,
										FAlarmCodeBit = item.FAlarmCodeBit,
										FEventAlarmName = item.FParameterName,
										FCategory = item.FCategory,
										FOccurrenceOffset = item.FEventAlarmLimitDetails.Where(e => e.FLimitType.ToUpper().Trim() == "OCCURRENCE").Select(e => e.FOffsetSection).FirstOrDefault(),
										FRestorationOffset = item.FEventAlarmLimitDetails.Where(e => e.FLimitType.ToUpper().Trim() == "RESTORATION").Select(e => e.FOffsetSection).FirstOrDefault(),
										FEventCodeBit = item.FEventCodeBit,
										FAlarmOffset = item.FAlarmOffset,
										FIsEventLogging = false,
										FIsBISEvent = item.FIsBISEvent,
										FUnitOcc = item.FEventAlarmLimitDetails.Where(e => e.FLimitType.ToUpper().Trim() == "OCCURRENCE").Select(e => e.FUnitValue).FirstOrDefault(),
										FUnitRest = item.FEventAlarmLimitDetails.Where(e => e.FLimitType.ToUpper().Trim() == "RESTORATION").Select(e => e.FUnitValue).FirstOrDefault(),
									};
									// limitOccType can be null here because reaching the alarm
									// path needs only an alarm-offset match.
									if (limitOccType != null && limitOccType.FLimitType.ToUpper().Trim() == "OCCURRENCE")
									{
										objRecord.FOccurrenceLimit = ReturnValueForLimits(item.FMainParameterCode, temp[i], AObjCfgData);
									}
									else if (limitOccType != null && limitOccType.FLimitType.ToUpper().Trim() == "RESTORATION")
									{
										objRecord.FRestorationLimit = ReturnValueForLimits(item.FMainParameterCode, temp[i], AObjCfgData);
									}
									if (IsEventLoggingApplicable == 1)
									{
										objRecord.FIsEventLogging = true;
									}
									// The occurrence time is the raw value times 5 (raw 12 gives
									// 60). Raw 255 is kept as it is, and the result is capped at
									// FLimRecOccurrenceTime.FMax.
									objRecord.FOccTimeValue = (temp[i] != 255 && temp[i] != 0) ? (int)(temp[i] * 5) : (int)(temp[i]);
									if (objRecord.FOccTimeValue > AObjCfgData.FObjEventEnable.FLimRecOccurrenceTime.FMax)
									{
										objRecord.FOccTimeValue = (int)(AObjCfgData.FObjEventEnable.FLimRecOccurrenceTime.FMax);
									}
									AObjCfgData.FObjEventEnable.FObjListEventAlarmRecord.Add(objRecord);
								}
								else
								{
									// For an existing record the logging flag is reset and then
									// taken from the parameter, so a zero flag clears it here,
									// unlike on the limit path.
									record.FIsEventLogging = false;
									if (IsEventLoggingApplicable == 1)
									{
										record.FIsEventLogging = true;
									}
									if (temp[i] != 255 && temp[i] != 0)
									{
										record.FOccTimeValue = (int)(temp[i] * 5);
									}
									else
									{
										record.FOccTimeValue = (int)(temp[i]);
									}

									if (record.FOccTimeValue > AObjCfgData.FObjEventEnable.FLimRecOccurrenceTime.FMax)
									{
										record.FOccTimeValue = (int)(AObjCfgData.FObjEventEnable.FLimRecOccurrenceTime.FMax);
									}

								}
							}
						}
					}
				}
			}
		}
	}
}
