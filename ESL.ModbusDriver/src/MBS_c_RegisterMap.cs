using System;
using System.Collections;
using System.Collections.Generic;
using ESL.ModbusDriver.DO;

namespace ESL.ModbusDriver
{
    /// <summary>
    /// The panel meter's Modbus register map and the conversion of each block to its data object
    /// and back.
    /// GUESS: the meter's real register map is not in the repository. This one is chosen to fit how
    /// ConfigViewSPM uses the data objects; the panel meter stand-in of the tests answers the same
    /// map. Readings are input registers (function 04), settings are holding registers (functions
    /// 03 and 16), both numbered from 0. Encodings: see MBS_c_Registers.
    /// </summary>
    public static class MBS_c_RegisterMap
    {
        #region Input registers (readings)

        /// <summary>Serial number (8), product code (8), Modbus id, version, revision, software name (8), module 1 and 2 firmware (8 each), external module (16), LED pulse rate (float).</summary>
        public const ushort GeneralInformation = 0x0000;
        public const ushort GeneralInformationLength = 61;

        /// <summary>Floats in the order of the Voltage, Current, PhaseAngle, PowerFactor and THD enums, then frequency, temperature and the meter's clock.</summary>
        public const ushort InstantVoltage = 0x0100;
        public const ushort InstantCurrent = 0x0110;
        public const ushort InstantPhaseAngle = 0x0130;
        public const ushort InstantPowerFactor = 0x0140;
        public const ushort InstantTHD = 0x0160;
        public const ushort InstantFrequency = 0x0180;
        public const ushort InstantTemperature = 0x0182;
        public const ushort MeterClock = 0x0184;
        public const ushort InstantLength = MeterClock + MBS_c_Registers.DateTimeLength - InstantVoltage;

        /// <summary>Max/min entries of six registers each (float value, date and time), in enum order.</summary>
        public const ushort MaxMinVoltage = 0x0200;
        public const ushort MaxMinCurrent = 0x0224;
        public const ushort MaxMinPower = 0x0248;
        public const ushort MaxMinPowerFactor = 0x02B4;
        public const ushort MaxMinFrequency = 0x02D8;
        public const ushort MaxMinEntryLength = 6;
        public const ushort MaxMinLength = MaxMinFrequency + 2 * MaxMinEntryLength - MaxMinVoltage;

        /// <summary>
        /// Energy blocks: count of registers (at most EnergyBlockEntries), the record's date and
        /// time, then entries of energy code (ELT_CFG_o_GlobalDef.Energy), value (double) and time of
        /// the value (demand). Recent blocks at EnergyRecent + EnergyBlockStride * n (n: recent
        /// energy, universal demand, cumulative demand); histories and snapshots at their base +
        /// EnergyBlockStride * history number.
        /// </summary>
        public const ushort EnergyRecent = 0x0300;
        public const ushort EnergyMonthlyHistory = 0x0400;
        public const ushort UniversalDemandHistory = 0x0800;
        public const ushort CumulativeDemandHistory = 0x0C00;
        public const ushort EnergySnapshots = 0x1000;
        public const ushort EnergyBlockStride = 0x80;
        public const ushort EnergyBlockEntries = 8;
        public const ushort EnergyEntryLength = 9;
        public const ushort EnergyBlockLength = 5 + EnergyBlockEntries * EnergyEntryLength;

        /// <summary>On/off hours: recent at OnOffRecent (hours as 32 bits and minutes, per OnOffParams); histories at OnOffHistory + 0x10 * n with their date and time first.</summary>
        public const ushort OnOffRecent = 0x0500;
        public const ushort OnOffHistory = 0x0510;
        public const ushort OnOffEntryLength = 3;

        /// <summary>Current and last occurred event bits (one bit per Events value, 32 bits each), time of the last ones.</summary>
        public const ushort SystemConditions = 0x0600;
        public const ushort NextBillDate = 0x0608;
        /// <summary>Number of energy histories, then number of daily snapshots stored.</summary>
        public const ushort EnergyRegisterConfig = 0x060C;
        /// <summary>Load survey parameter bitmask (32 bits), survey integration period (minutes), days stored.</summary>
        public const ushort DataLoggingConfig = 0x0610;
        /// <summary>MAC address (3), serial number (8), firmware version (4), protocol version, revision, product mode.</summary>
        public const ushort EthernetCardInformation = 0x0640;
        /// <summary>Rising demand, predicted demand, instantaneous load, suggested load (floats), time left (minutes), spare capacity (float), relay and alarm state bits, set-bit result.</summary>
        public const ushort MDCParameters = 0x0680;
        public const ushort MDCParametersLength = 15;
        /// <summary>Number of MDC events, then the events: relay number, on (1)/off, present load (float), date and time.</summary>
        public const ushort MDCEventCount = 0x0700;
        public const ushort MDCEvents = 0x0702;
        public const ushort MDCEventLength = 8;

        /// <summary>
        /// Load survey of the day chosen in LoadSurveySelect: date, number of records, record
        /// times (minutes since midnight), then per channel (bit of the parameter bitmask) its
        /// values as floats at LoadSurveyValues + LoadSurveyChannelStride * channel.
        /// </summary>
        public const ushort LoadSurveyDay = 0x2000;
        public const ushort LoadSurveyTimes = 0x2008;
        public const ushort LoadSurveyValues = 0x2100;
        public const ushort LoadSurveyChannelStride = 0x100;
        public const int LoadSurveyMaximumRecords = 96;

        #endregion

        #region Holding registers (settings and commands)

        /// <summary>Meter type, then primary/secondary voltage, primary/secondary current, basic and maximum current as 32-bit numbers.</summary>
        public const ushort Commissioning = 0x1000;
        public const ushort CommissioningLength = 13;
        /// <summary>Display energy unit, display power unit.</summary>
        public const ushort DisplayUnits = 0x1010;
        /// <summary>Reading energy unit, reading power unit (a meter without them answers illegal address).</summary>
        public const ushort ReadingUnits = 0x1012;
        public const ushort ModbusId = 0x1020;
        public const ushort ModbusBaudRate = 0x1021;
        /// <summary>Date and time to set, then 1 to force it past the meter's time-change limits.</summary>
        public const ushort SetTime = 0x1030;
        /// <summary>Write 1 to reset maximum demand.</summary>
        public const ushort MDReset = 0x1038;
        /// <summary>IP address, subnet mask, default gateway of the Ethernet card (two registers each).</summary>
        public const ushort EthernetSettings = 0x1040;
        /// <summary>Energy bitmask (32), MD: DIP, DSP, bitmask, apply bitmask, reset; snapshot: bitmask, apply bitmask, time; load survey: parameter bitmask (32), SIP, SSP.</summary>
        public const ushort EnergyDependentConfig = 0x1100;
        public const ushort EnergyDependentConfigLength = 15;
        /// <summary>Metrological LED code, mask code and id, four registers of text each.</summary>
        public const ushort MetroLED = 0x1120;
        /// <summary>Favourite display bitmask, 96 bits, bit 0 the low bit of the first register.</summary>
        public const ushort FavouriteDisplays = 0x1130;
        public const int FavouriteDisplayBits = 96;
        /// <summary>Number of DST changes, then per change: year, month * 256 + day, base time (half hours), offset (signed minutes).</summary>
        public const ushort DSTChanges = 0x1140;
        public const int DSTMaximumChanges = 10;
        /// <summary>Energy type index, MDC mode, trip counts of the maximum demand controller card.</summary>
        public const ushort MDCConfig = 0x1200;
        /// <summary>Day to read (0 today), SIP selection; written before the load survey is read.</summary>
        public const ushort LoadSurveySelect = 0x1210;
        /// <summary>
        /// Configuration download: key (32 bits), length in bytes (32 bits), then 1 at
        /// ConfigurationCommit once every byte is in place from ConfigurationData on (two bytes a
        /// register, high byte first).
        /// </summary>
        public const ushort ConfigurationHeader = 0x1800;
        public const ushort ConfigurationCommit = 0x1804;
        public const ushort ConfigurationData = 0x1810;

        #endregion

        #region General information

        public static MBS_o_MeterGeneralInformation ToGeneralInformation(ushort[] r)
        {
            MBS_o_MeterGeneralInformation info = new MBS_o_MeterGeneralInformation();
            info.SerialNumber = MBS_c_Registers.GetString(r, 0, 8);
            info.ProductCode = MBS_c_Registers.GetString(r, 8, 8);
            info.ModbusID = r[16];
            info.ModbusVersion = r[17];
            info.ModbusRevision = r[18];
            info.MeterSoftwareName = MBS_c_Registers.GetString(r, 19, 8);
            info.FirmwareNameModule1 = MBS_c_Registers.GetString(r, 27, 8);
            info.FirmwareNameModule2 = MBS_c_Registers.GetString(r, 35, 8);
            info.ExternalModule = MBS_c_Registers.GetString(r, 43, 16);
            info.LedPulseRate = MBS_c_Registers.GetFloat(r, 59);
            return info;
        }

        #endregion

        #region Instantaneous and max/min values

        /// <summary>r holds the block from InstantVoltage, InstantLength registers.</summary>
        public static MBS_o_InstantaneousParam ToInstantaneousParam(ushort[] r)
        {
            MBS_o_InstantaneousParam values = new MBS_o_InstantaneousParam();
            foreach (MBS_o_GlobalDeclaration.Voltage type in Enum.GetValues(typeof(MBS_o_GlobalDeclaration.Voltage)))
            {
                MBS_o_VoltageInstParam item = new MBS_o_VoltageInstParam();
                item.VoltageType = type;
                item.ParamDescription = type.ToString();
                item.VoltageUnit = "V";
                item.VoltageValue = MBS_c_Registers.GetFloat(r, 2 * (int)type);
                values.VoltageList.Add(item);
            }
            foreach (MBS_o_GlobalDeclaration.Current type in Enum.GetValues(typeof(MBS_o_GlobalDeclaration.Current)))
            {
                MBS_o_CurrentInstParam item = new MBS_o_CurrentInstParam();
                item.CurrentType = type;
                item.ParamDescription = type.ToString();
                item.CurrentUnit = type <= MBS_o_GlobalDeclaration.Current.A3 || type == MBS_o_GlobalDeclaration.Current.IAn ? "A" : "°";
                item.CurrentValue = MBS_c_Registers.GetFloat(r, InstantCurrent - InstantVoltage + 2 * (int)type);
                values.CurrentList.Add(item);
            }
            foreach (MBS_o_GlobalDeclaration.PhaseAngle type in Enum.GetValues(typeof(MBS_o_GlobalDeclaration.PhaseAngle)))
            {
                MBS_o_PhaseAngleInstParam item = new MBS_o_PhaseAngleInstParam();
                item.PhaseAngleType = type;
                item.ParamDescription = type.ToString();
                item.PhaseAngleUnit = "°";
                item.PhaseAngleValue = MBS_c_Registers.GetFloat(r, InstantPhaseAngle - InstantVoltage + 2 * (int)type);
                values.PhaseAngleList.Add(item);
            }
            foreach (MBS_o_GlobalDeclaration.PowerFactor type in Enum.GetValues(typeof(MBS_o_GlobalDeclaration.PowerFactor)))
            {
                MBS_o_PowerFacterInstParam item = new MBS_o_PowerFacterInstParam();
                item.PowerFactorType = type;
                item.ParamDescription = type.ToString();
                item.PowerFactorUnit = PowerUnit(type);
                item.PowerFactorValue = MBS_c_Registers.GetFloat(r, InstantPowerFactor - InstantVoltage + 2 * (int)type);
                values.PowerFacterList.Add(item);
            }
            foreach (MBS_o_GlobalDeclaration.THD type in Enum.GetValues(typeof(MBS_o_GlobalDeclaration.THD)))
            {
                MBS_o_THDInstParam item = new MBS_o_THDInstParam();
                item.THDType = type;
                item.ParamDescription = type.ToString();
                item.THDUnit = "%";
                item.THDValue = MBS_c_Registers.GetFloat(r, InstantTHD - InstantVoltage + 2 * (int)type);
                values.THDList.Add(item);
            }
            values.Frequency = new MBS_o_FrequencyParam();
            values.Frequency.FrequencyName = "Frequency";
            values.Frequency.FrequencyUnit = "Hz";
            values.Frequency.FrequencyValue = MBS_c_Registers.GetFloat(r, InstantFrequency - InstantVoltage);
            values.MeterTemperature = new MBS_o_MeterTemperature();
            values.MeterTemperature.ParamDescription = "Meter Temperature";
            values.MeterTemperature.TempUnit = "°C";
            values.MeterTemperature.TempValue = MBS_c_Registers.GetFloat(r, InstantTemperature - InstantVoltage);
            values.MeterRealTime = ToMeterRealTime(r, MeterClock - InstantVoltage);
            return values;
        }

        public static MBS_o_MeterRealTimeInst ToMeterRealTime(ushort[] r, int index)
        {
            MBS_o_MeterRealTimeInst time = new MBS_o_MeterRealTimeInst();
            time.MeterTimeValue = MBS_c_Registers.GetDateTime(r, index);
            return time;
        }

        /// <summary>r holds the block from MaxMinVoltage, MaxMinLength registers.</summary>
        public static MBS_o_MaxMinInstanceParam ToMaxMinParam(ushort[] r)
        {
            MBS_o_MaxMinInstanceParam values = new MBS_o_MaxMinInstanceParam();
            foreach (MBS_o_GlobalDeclaration.MaxMinVolt type in Enum.GetValues(typeof(MBS_o_GlobalDeclaration.MaxMinVolt)))
            {
                int i = MaxMinEntryLength * (int)type;
                MBS_o_MaxMinVoltParam item = new MBS_o_MaxMinVoltParam();
                item.VoltageType = type;
                item.ParamDescription = type.ToString();
                item.VoltageUnit = "V";
                item.VoltageValue = MBS_c_Registers.GetFloat(r, i);
                item.VoltDateTime = MBS_c_Registers.GetDateTime(r, i + 2);
                values.VoltageList.Add(item);
            }
            foreach (MBS_o_GlobalDeclaration.MaxMinCur type in Enum.GetValues(typeof(MBS_o_GlobalDeclaration.MaxMinCur)))
            {
                int i = MaxMinCurrent - MaxMinVoltage + MaxMinEntryLength * (int)type;
                MBS_o_MaxMinCurrentParam item = new MBS_o_MaxMinCurrentParam();
                item.CurrentType = type;
                item.ParamDescription = type.ToString();
                item.CurrentUnit = "A";
                item.CurrentValue = MBS_c_Registers.GetFloat(r, i);
                item.CurrentDateTime = MBS_c_Registers.GetDateTime(r, i + 2);
                values.CurrentList.Add(item);
            }
            foreach (MBS_o_GlobalDeclaration.MaxMinPowerParameters type in Enum.GetValues(typeof(MBS_o_GlobalDeclaration.MaxMinPowerParameters)))
            {
                int i = MaxMinPower - MaxMinVoltage + MaxMinEntryLength * (int)type;
                string name = type.ToString();
                MBS_o_MaxMinPowerParam item = new MBS_o_MaxMinPowerParam();
                item.PowerType = type;
                item.ParamDescription = name;
                item.PowerUnit = name.Contains("Reactive") ? "kvar" : name.Contains("Apparent") ? "kVA" : "kW";
                item.PowerValue = MBS_c_Registers.GetFloat(r, i);
                item.PowerDateTime = MBS_c_Registers.GetDateTime(r, i + 2);
                values.PowerList.Add(item);
            }
            foreach (MBS_o_GlobalDeclaration.MaxMinPowFactor type in Enum.GetValues(typeof(MBS_o_GlobalDeclaration.MaxMinPowFactor)))
            {
                int i = MaxMinPowerFactor - MaxMinVoltage + MaxMinEntryLength * (int)type;
                MBS_o_MaxMinPowerFacterParam item = new MBS_o_MaxMinPowerFacterParam();
                item.PowerFacterType = type;
                item.ParamDescription = type.ToString();
                item.PowerFacterUnit = string.Empty;
                item.PowerFacterValue = MBS_c_Registers.GetFloat(r, i);
                item.PowerDateTime = MBS_c_Registers.GetDateTime(r, i + 2);
                values.PowerFactorList.Add(item);
            }
            foreach (MBS_o_GlobalDeclaration.MaxMinFrequency type in Enum.GetValues(typeof(MBS_o_GlobalDeclaration.MaxMinFrequency)))
            {
                int i = MaxMinFrequency - MaxMinVoltage + MaxMinEntryLength * (int)type;
                MBS_o_MaxMinFrequencyParam item = new MBS_o_MaxMinFrequencyParam();
                item.FrequencyType = type;
                item.ParamDescription = type.ToString();
                item.FrequencyUnit = "Hz";
                item.FrequencyValue = MBS_c_Registers.GetFloat(r, i);
                item.FrequencyDateTime = MBS_c_Registers.GetDateTime(r, i + 2);
                values.FrequencyList.Add(item);
            }
            return values;
        }

        private static string PowerUnit(MBS_o_GlobalDeclaration.PowerFactor type)
        {
            if (type >= MBS_o_GlobalDeclaration.PowerFactor.AP_0)
            {
                return "kVA";
            }
            if (type >= MBS_o_GlobalDeclaration.PowerFactor.Q_0)
            {
                return "kvar";
            }
            if (type >= MBS_o_GlobalDeclaration.PowerFactor.P_0)
            {
                return "kW";
            }
            return string.Empty;
        }

        #endregion

        #region Energy

        /// <summary>Address of the energy block the mode names, or -1 for a mode the meter has no block for.</summary>
        public static int EnergyBlockAddress(MBS_o_GlobalDeclaration.EnergyMode energyMode, int historyNum)
        {
            switch (energyMode)
            {
                case MBS_o_GlobalDeclaration.EnergyMode.InstantaneousEnergy:
                case MBS_o_GlobalDeclaration.EnergyMode.Main:
                    return EnergyRecent;
                case MBS_o_GlobalDeclaration.EnergyMode.InstantaneousUniversalDemand:
                case MBS_o_GlobalDeclaration.EnergyMode.MaximumDemand:
                    return EnergyRecent + EnergyBlockStride;
                case MBS_o_GlobalDeclaration.EnergyMode.InstantaneousCumulativeDemand:
                case MBS_o_GlobalDeclaration.EnergyMode.CMD:
                    return EnergyRecent + 2 * EnergyBlockStride;
                case MBS_o_GlobalDeclaration.EnergyMode.HistoryMonthly:
                case MBS_o_GlobalDeclaration.EnergyMode.EnergyHistories:
                    return EnergyMonthlyHistory + EnergyBlockStride * historyNum;
                case MBS_o_GlobalDeclaration.EnergyMode.HistoryUniversalDemand:
                case MBS_o_GlobalDeclaration.EnergyMode.MDHistories:
                    return UniversalDemandHistory + EnergyBlockStride * historyNum;
                case MBS_o_GlobalDeclaration.EnergyMode.HistoryCumulativeDemand:
                case MBS_o_GlobalDeclaration.EnergyMode.CMDHistories:
                    return CumulativeDemandHistory + EnergyBlockStride * historyNum;
                case MBS_o_GlobalDeclaration.EnergyMode.SnapShot_Multiple:
                case MBS_o_GlobalDeclaration.EnergyMode.MidNightSnapshot:
                    return EnergySnapshots + EnergyBlockStride * historyNum;
                default:
                    return -1;
            }
        }

        /// <summary>
        /// The records of an energy block. History and snapshot blocks first give a record that
        /// carries only the block's date and time (as the reading frame expects); describe turns
        /// an energy code into its name and unit.
        /// </summary>
        public static List<MBS_o_EnergyType> ToEnergyTypes(ushort[] r, bool withTimeRecord, Func<int, string[]> describe)
        {
            List<MBS_o_EnergyType> energies = new List<MBS_o_EnergyType>();
            DateTime blockTime = MBS_c_Registers.GetDateTime(r, 1);
            if (withTimeRecord)
            {
                MBS_o_EnergyType timeRecord = new MBS_o_EnergyType();
                timeRecord.EnergyDateTime = blockTime;
                timeRecord.HistoryDateTime = blockTime;
                timeRecord.EnergyParameterType = string.Empty;
                timeRecord.EnergyUnit = string.Empty;
                energies.Add(timeRecord);
            }
            int count = Math.Min((int)r[0], EnergyBlockEntries);
            for (int n = 0; n < count; n++)
            {
                int i = 5 + n * EnergyEntryLength;
                string[] nameAndUnit = describe((short)r[i]);
                MBS_o_EnergyType energy = new MBS_o_EnergyType();
                energy.EnergyParameterType = nameAndUnit[0];
                energy.EnergyUnit = nameAndUnit[1];
                energy.EnergyValue = MBS_c_Registers.GetDouble(r, i + 1);
                energy.EnergyDateTime = MBS_c_Registers.GetDateTime(r, i + 5);
                energy.HistoryDateTime = blockTime;
                energies.Add(energy);
            }
            return energies;
        }

        #endregion

        #region On/off hours, conditions, billing, MDC

        /// <summary>r holds the four OnOffParams entries, after the date and time of a history.</summary>
        public static MBS_o_OnOffInfo ToOnOffInfo(ushort[] r, bool history)
        {
            MBS_o_OnOffInfo info = new MBS_o_OnOffInfo();
            int start = 0;
            if (history)
            {
                info.HistoryDateTime = MBS_c_Registers.GetDateTime(r, 0);
                start = MBS_c_Registers.DateTimeLength;
            }
            foreach (MBS_o_GlobalDeclaration.OnOffParams type in Enum.GetValues(typeof(MBS_o_GlobalDeclaration.OnOffParams)))
            {
                int i = start + OnOffEntryLength * (int)type;
                int hours = (int)MBS_c_Registers.GetUInt32(r, i);
                int minutes = r[i + 2];
                if (history)
                {
                    MBS_o_OnOffHistoryParams item = new MBS_o_OnOffHistoryParams();
                    item.OnoffType = type;
                    item.Hours = hours;
                    item.Minutes = minutes;
                    info.OnOffHistoryParamList.Add(item);
                }
                else
                {
                    MBS_o_OnOffRecentParams item = new MBS_o_OnOffRecentParams();
                    item.OnoffType = type;
                    item.Hours = hours;
                    item.Minutes = minutes;
                    info.OnOffRecentParamList.Add(item);
                }
            }
            return info;
        }

        public static MBS_o_SystemConditions ToSystemConditions(ushort[] r)
        {
            MBS_o_SystemConditions conditions = new MBS_o_SystemConditions();
            conditions.CurrentEvents = ToEvents(MBS_c_Registers.GetUInt32(r, 0));
            conditions.LastOccurredEvents = ToEvents(MBS_c_Registers.GetUInt32(r, 2));
            conditions.LastEventsDateTime = MBS_c_Registers.GetDateTime(r, 4);
            return conditions;
        }

        private static List<MBS_o_GlobalDeclaration.Events> ToEvents(uint bits)
        {
            List<MBS_o_GlobalDeclaration.Events> events = new List<MBS_o_GlobalDeclaration.Events>();
            foreach (MBS_o_GlobalDeclaration.Events e in Enum.GetValues(typeof(MBS_o_GlobalDeclaration.Events)))
            {
                if ((bits & (1u << (int)e)) != 0)
                {
                    events.Add(e);
                }
            }
            return events;
        }

        public static MBS_o_MDCParameter ToMDCParameter(ushort[] r)
        {
            MBS_o_MDCParameter parameter = new MBS_o_MDCParameter();
            parameter.RisingDemand = MBS_c_Registers.GetFloat(r, 0);
            parameter.PredectiveDemand = MBS_c_Registers.GetFloat(r, 2);
            parameter.InstantLoad = MBS_c_Registers.GetFloat(r, 4);
            parameter.SuggestedLoad = MBS_c_Registers.GetFloat(r, 6);
            parameter.TimeLeft = r[8];
            parameter.SpareCapacity = MBS_c_Registers.GetFloat(r, 9);
            // Bit 0 is the alarm output, bits 1 to 3 the control relays.
            parameter.RelayAndAlarmState = new bool[4];
            for (int i = 0; i < parameter.RelayAndAlarmState.Length; i++)
            {
                parameter.RelayAndAlarmState[i] = (r[11] & (1 << i)) != 0;
            }
            parameter.SetBitResultForRelay = r[12] != 0;
            return parameter;
        }

        public static MBS_o_MDCEvents ToMDCEvent(ushort[] r, int index)
        {
            MBS_o_MDCEvents mdcEvent = new MBS_o_MDCEvents();
            mdcEvent.RelayNum = r[index];
            mdcEvent.RelayOnOff = r[index + 1] != 0;
            mdcEvent.PresentLoad = MBS_c_Registers.GetFloat(r, index + 2);
            mdcEvent.EventTime = MBS_c_Registers.GetDateTime(r, index + 4);
            return mdcEvent;
        }

        public static MBS_o_Config_MDC_AlarmAndControlOutput ToMDCConfig(ushort[] r)
        {
            MBS_o_Config_MDC_AlarmAndControlOutput config = new MBS_o_Config_MDC_AlarmAndControlOutput();
            config.EnergyTypeIndex = r[0];
            config.MDCMode = r[1];
            config.TripCounts = r[2];
            return config;
        }

        #endregion

        #region Settings (read and written)

        public static MBS_o_CommissioningInfo ToCommissioningInfo(ushort[] r)
        {
            MBS_o_CommissioningInfo info = new MBS_o_CommissioningInfo();
            info.MeterType = r[0];
            info.PrimaryVoltage = (int)MBS_c_Registers.GetUInt32(r, 1);
            info.SecondaryVoltage = (int)MBS_c_Registers.GetUInt32(r, 3);
            info.PrimaryCurrent = (int)MBS_c_Registers.GetUInt32(r, 5);
            info.SecondaryCurrent = (int)MBS_c_Registers.GetUInt32(r, 7);
            info.BasicCurrent = (int)MBS_c_Registers.GetUInt32(r, 9);
            info.MaximumCurrent = (int)MBS_c_Registers.GetUInt32(r, 11);
            return info;
        }

        public static ushort[] ToRegisters(MBS_o_CommissioningInfo info)
        {
            ushort[] r = new ushort[CommissioningLength];
            r[0] = (ushort)info.MeterType;
            MBS_c_Registers.PutUInt32(r, 1, (uint)info.PrimaryVoltage);
            MBS_c_Registers.PutUInt32(r, 3, (uint)info.SecondaryVoltage);
            MBS_c_Registers.PutUInt32(r, 5, (uint)info.PrimaryCurrent);
            MBS_c_Registers.PutUInt32(r, 7, (uint)info.SecondaryCurrent);
            MBS_c_Registers.PutUInt32(r, 9, (uint)info.BasicCurrent);
            MBS_c_Registers.PutUInt32(r, 11, (uint)info.MaximumCurrent);
            return r;
        }

        public static MBS_o_EnergyDependentConfigData ToEnergyDependentConfig(ushort[] r)
        {
            MBS_o_EnergyDependentConfigData config = new MBS_o_EnergyDependentConfigData();
            config.MbsEDConfig = new MBS_o_ConfigEnergyDefinition();
            config.MbsEDConfig.EnergyBitMask = MBS_c_Registers.GetUInt32(r, 0);
            config.MbsMDConfig = new MBS_o_ConfigMDInfo();
            config.MbsMDConfig.Dip = r[2];
            config.MbsMDConfig.Dsp = r[3];
            config.MbsMDConfig.MDBitMask = r[4];
            config.MbsMDConfig.MDApplyBitMask = r[5];
            config.MbsMDConfig.MDReset = r[6];
            config.MbsSnapshotConfig = new MBS_o_ConfigSnapshots();
            config.MbsSnapshotConfig.SnapshotBitmask = r[7];
            config.MbsSnapshotConfig.SnapshotApplyBitMask = r[8];
            config.MbsSnapshotConfig.SnapshotTime = (short)r[9];
            config.MbsLoadSurveyConfig = new MBS_o_ConfigLoadSurvey();
            config.MbsLoadSurveyConfig.ParameterBitmask = (int)MBS_c_Registers.GetUInt32(r, 10);
            config.MbsLoadSurveyConfig.SIP = r[12];
            config.MbsLoadSurveyConfig.SSP = r[13];
            return config;
        }

        public static ushort[] ToRegisters(MBS_o_EnergyDependentConfigData config)
        {
            ushort[] r = new ushort[EnergyDependentConfigLength];
            MBS_c_Registers.PutUInt32(r, 0, config.MbsEDConfig.EnergyBitMask);
            r[2] = (ushort)config.MbsMDConfig.Dip;
            r[3] = (ushort)config.MbsMDConfig.Dsp;
            r[4] = config.MbsMDConfig.MDBitMask;
            r[5] = config.MbsMDConfig.MDApplyBitMask;
            r[6] = (ushort)config.MbsMDConfig.MDReset;
            r[7] = config.MbsSnapshotConfig.SnapshotBitmask;
            r[8] = config.MbsSnapshotConfig.SnapshotApplyBitMask;
            r[9] = (ushort)config.MbsSnapshotConfig.SnapshotTime;
            MBS_c_Registers.PutUInt32(r, 10, (uint)config.MbsLoadSurveyConfig.ParameterBitmask);
            r[12] = (ushort)config.MbsLoadSurveyConfig.SIP;
            r[13] = (ushort)config.MbsLoadSurveyConfig.SSP;
            return r;
        }

        public static MBS_o_ConfigMetroLED ToMetroLED(ushort[] r)
        {
            MBS_o_ConfigMetroLED led = new MBS_o_ConfigMetroLED();
            led.MetroLEDCode = MBS_c_Registers.GetString(r, 0, 4);
            led.MetroLedMaskCode = MBS_c_Registers.GetString(r, 4, 4);
            led.MetroLedID = MBS_c_Registers.GetString(r, 8, 4);
            return led;
        }

        public static ushort[] ToRegisters(MBS_o_ConfigMetroLED led)
        {
            ushort[] r = new ushort[12];
            MBS_c_Registers.PutString(r, 0, 4, led.MetroLEDCode);
            MBS_c_Registers.PutString(r, 4, 4, led.MetroLedMaskCode);
            MBS_c_Registers.PutString(r, 8, 4, led.MetroLedID);
            return r;
        }

        public static MBS_o_DisplayConfiguration ToDisplayConfiguration(ushort[] r)
        {
            MBS_o_DisplayConfiguration display = new MBS_o_DisplayConfiguration();
            display.FavDisplayBitMask = new BitArray(FavouriteDisplayBits);
            for (int i = 0; i < FavouriteDisplayBits; i++)
            {
                display.FavDisplayBitMask[i] = (r[i / 16] & (1 << (i % 16))) != 0;
            }
            return display;
        }

        public static ushort[] ToRegisters(MBS_o_DisplayConfiguration display)
        {
            ushort[] r = new ushort[FavouriteDisplayBits / 16];
            for (int i = 0; i < FavouriteDisplayBits && i < display.FavDisplayBitMask.Count; i++)
            {
                if (display.FavDisplayBitMask[i])
                {
                    r[i / 16] |= (ushort)(1 << (i % 16));
                }
            }
            return r;
        }

        public static MBS_o_DSTConfiguration ToDSTConfiguration(ushort[] r)
        {
            MBS_o_DSTConfiguration dst = new MBS_o_DSTConfiguration();
            int count = Math.Min((int)r[0], DSTMaximumChanges);
            for (int n = 0; n < count; n++)
            {
                int i = 1 + 4 * n;
                dst.DSTDate.Add(new DateTime(r[i], r[i + 1] >> 8, r[i + 1] & 0xFF));
                dst.BaseTime.Add(r[i + 2]);
                dst.Offset.Add(ToOffsetText((short)r[i + 3]));
            }
            return dst;
        }

        public static ushort[] ToRegisters(MBS_o_DSTConfiguration dst)
        {
            int count = Math.Min(dst.DSTDate.Count, DSTMaximumChanges);
            ushort[] r = new ushort[1 + 4 * count];
            r[0] = (ushort)count;
            for (int n = 0; n < count; n++)
            {
                int i = 1 + 4 * n;
                r[i] = (ushort)dst.DSTDate[n].Year;
                r[i + 1] = (ushort)((dst.DSTDate[n].Month << 8) | dst.DSTDate[n].Day);
                r[i + 2] = (ushort)dst.BaseTime[n];
                r[i + 3] = (ushort)ToOffsetMinutes(dst.Offset[n]);
            }
            return r;
        }

        /// <summary>"+01:30" is 90 minutes, "-00:30" is -30.</summary>
        private static short ToOffsetMinutes(string offset)
        {
            string text = offset.Trim();
            int sign = text.StartsWith("-") ? -1 : 1;
            TimeSpan span = TimeSpan.Parse(text.TrimStart('+', '-'));
            return (short)(sign * span.TotalMinutes);
        }

        private static string ToOffsetText(short minutes)
        {
            TimeSpan span = TimeSpan.FromMinutes(Math.Abs((int)minutes));
            return string.Format("{0}{1:D2}:{2:D2}", minutes < 0 ? "-" : "+", span.Hours, span.Minutes);
        }

        public static MBS_o_EthernetCardInfo ToEthernetCardSetting(ushort[] r)
        {
            MBS_o_EthernetCardInfo info = new MBS_o_EthernetCardInfo();
            info.IPAddress = MBS_c_Registers.GetIPAddress(r, 0);
            info.SubnetMask = MBS_c_Registers.GetIPAddress(r, 2);
            info.DefaultGateway = MBS_c_Registers.GetIPAddress(r, 4);
            return info;
        }

        public static ushort[] ToRegisters(MBS_o_EthernetCardInfo info)
        {
            ushort[] r = new ushort[6];
            MBS_c_Registers.PutIPAddress(r, 0, info.IPAddress);
            MBS_c_Registers.PutIPAddress(r, 2, info.SubnetMask);
            MBS_c_Registers.PutIPAddress(r, 4, info.DefaultGateway);
            return r;
        }

        /// <summary>r holds the block from EthernetCardInformation, 18 registers.</summary>
        public static MBS_o_EthernetCardInfo ToEthernetCardInfo(ushort[] r)
        {
            MBS_o_EthernetCardInfo info = new MBS_o_EthernetCardInfo();
            info.MacAddress = string.Format("{0:X2}-{1:X2}-{2:X2}-{3:X2}-{4:X2}-{5:X2}",
                r[0] >> 8, r[0] & 0xFF, r[1] >> 8, r[1] & 0xFF, r[2] >> 8, r[2] & 0xFF);
            info.SerialNo = MBS_c_Registers.GetString(r, 3, 8);
            info.FirmwareVersion = MBS_c_Registers.GetString(r, 11, 4);
            info.EthernetProtocolVersion = r[15].ToString();
            info.EthernetProtocolRevision = r[16].ToString();
            info.ProductMode = r[17].ToString();
            return info;
        }

        #endregion
    }
}
