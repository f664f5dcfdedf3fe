/*
 * Turns each public call into Modbus register reads or writes on the meter and decodes the replies
 * with MBS_c_RegisterMap and MBS_c_Registers. Every request goes through Open, which builds a
 * fresh master from CommunicationMode, comm or iPEnd, and ModbusID, then wraps it in a Session.
 * The Session splits long blocks into several requests, turns error results into IOExceptions and
 * closes the port when disposed. The load survey and the configuration download keep one Session
 * open for all their requests, so these follow one another on the same connection. The
 * configuration-file methods work on local files through ELT_Cfg_c_ConfigurationFile and
 * ELT_Cfg_e_Utility.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using ESL.ModbusDriver;
using ESL.ModbusDriver.DO;
using ModBusMasterDll;
using Spark.Connections;

namespace ESL.EliteConfigLibrary
{
    /// <summary>
    /// One panel meter: its connection settings, the reads and writes of its Modbus registers
    /// (MBS_c_RegisterMap) and its configuration files. Each call opens the Modbus RTU master of
    /// ModBusMasterDll, does its requests and closes it again: on the serial port that comm names
    /// (with comm's baud rate, parity, stop bits and read timeout) in "Serial" mode, or on RTU
    /// frames over TCP to iPEnd in "TCP/IP" mode (a guess: the Ethernet card's framing is not in
    /// the repository). A request the meter does not answer properly throws an IOException.
    /// </summary>
    public class ELT_Cfg_c_ApplicationController
    {
        /// <summary>
        /// Passed to every request of a Session. It is used in TCP/IP mode, and in serial mode when
        /// the connection's ReadTimeout is not positive.
        /// </summary>
        private const int DefaultTimeout = 1000;
        /// <summary>
        /// Largest number of registers a Session reads in one request. Longer reads are split: 300
        /// registers go as 125, 125 and 50.
        /// </summary>
        private const int MaximumReadCount = 125;
        /// <summary>
        /// Largest number of registers a Session writes in one request. A 250-register write goes
        /// as 120, 120 and 10.
        /// </summary>
        private const int MaximumWriteCount = 120;
        /// <summary>
        /// Modbus exception code 2, "illegal data address". TryRead treats it as "not supported"
        /// instead of an error.
        /// </summary>
        private const byte IllegalDataAddress = 2;

        /// <summary>The serial settings of the meter; only read, the Modbus master opens the port itself.</summary>
        public IConnection comm { get; set; } = new SerialConnection();

        /// <summary>
        /// Must be set before any call in TCP/IP mode, or Open throws InvalidOperationException.
        /// </summary>
        public IPEndPoint iPEnd { get; set; }

        /// <summary>"Serial" or "TCP/IP".</summary>
        public string CommunicationMode { get; set; } = "Serial";

        /// <summary>
        /// Slave address of every request, cast to a byte in Open. After
        /// PerformModbusCommunicationSetting succeeds, this must be set to the new id before the
        /// next call.
        /// </summary>
        public int ModbusID { get; set; } = 1;

        /// <summary>Set to stop a load survey read between two channels.</summary>
        public bool StopLSReading { get; set; }

        #region Readings

        public MBS_o_MeterGeneralInformation GetMeterGeneralInformation()
        {
            // One read of the whole general-information block over input registers; the map
            // decodes it.
            return MBS_c_RegisterMap.ToGeneralInformation(ReadInput(MBS_c_RegisterMap.GeneralInformation, MBS_c_RegisterMap.GeneralInformationLength));
        }

        /// <summary>MeterRealTime reads only the meter's clock; any other type reads every instantaneous value.</summary>
        public MBS_o_InstantaneousParam GetInstantaneousParameterInfo(MBS_o_GlobalDeclaration.InstParamType instParamType)
        {
            if (instParamType == MBS_o_GlobalDeclaration.InstParamType.MeterRealTime)
            {
                MBS_o_InstantaneousParam values = new MBS_o_InstantaneousParam();
                // Only the clock registers are read. Every other field of the result keeps its
                // default.
                values.MeterRealTime = MBS_c_RegisterMap.ToMeterRealTime(ReadInput(MBS_c_RegisterMap.MeterClock, MBS_c_Registers.DateTimeLength), 0);
                return values;
            }
            return MBS_c_RegisterMap.ToInstantaneousParam(ReadInput(MBS_c_RegisterMap.InstantVoltage, MBS_c_RegisterMap.InstantLength));
        }

        public MBS_o_MaxMinInstanceParam GetMaximaMinimaParameterInfo(MBS_o_GlobalDeclaration.InstParamType instParamType)
        {
            return MBS_c_RegisterMap.ToMaxMinParam(ReadInput(MBS_c_RegisterMap.MaxMinVoltage, MBS_c_RegisterMap.MaxMinLength));
        }

        /// <summary>
        /// The registers of one energy block: recent values, or history / snapshot historyNum (0 the
        /// last). energyType RecordingPeriod (the only one the meter keeps blocks for) gives every
        /// register of the block.
        /// </summary>
        public List<MBS_o_EnergyType> GetEnergyInfo(MBS_o_GlobalDeclaration.EnergyMode energyMode, MBS_o_GlobalDeclaration.EnergyType energyType, int historyNum)
        {
            int address = MBS_c_RegisterMap.EnergyBlockAddress(energyMode, historyNum);
            // A negative address from the map means no block exists for this mode and history. The
            // method throws before any request is sent.
            if (address < 0)
            {
                throw new ArgumentException("The meter keeps no energy registers for " + energyMode + ".", "energyMode");
            }
            // Demand modes take power units without the "h". Those are modes whose name contains
            // "Demand", plus CMD, CMDHistories and MDHistories.
            bool demand = energyMode.ToString().Contains("Demand") || energyMode == MBS_o_GlobalDeclaration.EnergyMode.CMD
                || energyMode == MBS_o_GlobalDeclaration.EnergyMode.CMDHistories || energyMode == MBS_o_GlobalDeclaration.EnergyMode.MDHistories;
            // Blocks at or above the monthly history address are decoded with their time record.
            // Recent blocks lie below that address.
            bool withTimeRecord = address >= MBS_c_RegisterMap.EnergyMonthlyHistory;
            ushort[] block = ReadInput((ushort)address, MBS_c_RegisterMap.EnergyBlockLength);
            // The map calls the lambda with each register's code to get its name and unit.
            return MBS_c_RegisterMap.ToEnergyTypes(block, withTimeRecord, code => DescribeEnergy(code, demand));
        }

        /// <summary>Name and unit of an energy register: "kWh", "kvarh", "kVAh", or the power units for demand. The readings
        /// scale the unit by its one-character prefix (k by default).</summary>
        private static string[] DescribeEnergy(int code, bool demand)
        {
            // A code outside the enumeration keeps its number as its name. 42 gives the text "42"
            // and, by the checks below, the unit "kW" or "kWh".
            ELT_CFG_o_GlobalDef.Energy energy = (ELT_CFG_o_GlobalDef.Energy)code;
            string name = energy.ToString();
            // "Reactive" is checked before "Apparent", and anything else is active. For example
            // "ReactiveTotalImport" gives "kvar", then "kvarh" when not demand.
            string unit = name.Contains("Reactive") ? "kvar" : name.Contains("Apparent") ? "kVA" : "kW";
            if (!demand)
            {
                unit += "h";
            }
            return new string[] { ELT_Cfg_EliteResourceUtility.GetElementString(energy), unit };
        }

        public MBS_o_EnergyConfigRegisters GetEnergyRegConfigInfo()
        {
            MBS_o_EnergyConfigRegisters config = new MBS_o_EnergyConfigRegisters();
            config.EnergyRegisterType = ReadInput(MBS_c_RegisterMap.EnergyRegisterConfig, 1)[0];
            return config;
        }

        public MBS_o_DailyEnergyAvailableConfig GetDailyEnergyAvailableConfig()
        {
            MBS_o_DailyEnergyAvailableConfig config = new MBS_o_DailyEnergyAvailableConfig();
            // The available-snapshot count is the register right after the energy register type.
            config.AvailableSnaps = ReadInput(MBS_c_RegisterMap.EnergyRegisterConfig + 1, 1)[0];
            return config;
        }

        public MBS_o_DataLoggingConfigParam GetDataLoggingConfigInfo()
        {
            ushort[] r = ReadInput(MBS_c_RegisterMap.DataLoggingConfig, 4);
            MBS_o_DataLoggingConfigParam config = new MBS_o_DataLoggingConfigParam();
            // Registers 0 and 1 form the 32-bit parameter bitmask. Registers 2 and 3 are SIP and
            // the days available.
            config.ParameterBitmask = (int)MBS_c_Registers.GetUInt32(r, 0);
            config.SIP = r[2];
            config.DaysAvailable = r[3];
            return config;
        }

        /// <summary>
        /// The load survey of one day (dayNumber 0 is today) for the given channels: one complete
        /// info with one entry per channel, each holding the value of every survey period.
        /// StopLSReading ends the read after the channel being read.
        /// </summary>
        public List<MBS_o_DataLoggingCompleteInfo> GetDataLoggingInfo(List<MBS_o_GlobalDeclaration.DataLoggingParams> dataLoggingParams, int dayNumber, int sipSwitch)
        {
            List<MBS_o_DataLoggingCompleteInfo> result = new List<MBS_o_DataLoggingCompleteInfo>();
            StopLSReading = false;
            // One session for the whole survey, so the selection write and all following reads use
            // the same connection.
            using (Session session = Open())
            {
                // The day and sipSwitch are written before any survey register is read.
                session.Write(MBS_c_RegisterMap.LoadSurveySelect, new ushort[] { (ushort)dayNumber, (ushort)sipSwitch });
                // Reads the day's date, followed by one more register holding its record count.
                ushort[] day = session.Read(true, MBS_c_RegisterMap.LoadSurveyDay, MBS_c_Registers.DateTimeLength + 1);
                // The record count is capped at LoadSurveyMaximumRecords, so a larger count from
                // the meter cannot enlarge the following reads.
                int count = Math.Min((int)day[MBS_c_Registers.DateTimeLength], MBS_c_RegisterMap.LoadSurveyMaximumRecords);
                MBS_o_DataLoggingCompleteInfo info = new MBS_o_DataLoggingCompleteInfo();
                info.Date = MBS_c_Registers.GetDateTime(day, 0);
                result.Add(info);
                // With no records the result still holds one info carrying the date, with no
                // channel entries.
                if (count == 0)
                {
                    return result;
                }
                // One register per record with its time. It is shared by all channels.
                ushort[] times = session.Read(true, MBS_c_RegisterMap.LoadSurveyTimes, count);
                foreach (MBS_o_GlobalDeclaration.DataLoggingParams param in dataLoggingParams)
                {
                    // Checked before each channel. Channels already read stay in the result.
                    if (StopLSReading)
                    {
                        break;
                    }
                    // Each channel starts LoadSurveyChannelStride registers after the previous
                    // one, by its enumeration value, and holds two registers (one float) per
                    // record.
                    ushort[] values = session.Read(true, (ushort)(MBS_c_RegisterMap.LoadSurveyValues + MBS_c_RegisterMap.LoadSurveyChannelStride * (int)param), 2 * count);
                    MBS_o_DataLoggingParamInfo paramInfo = new MBS_o_DataLoggingParamInfo();
                    paramInfo.ParamType = param;
                    paramInfo.Unit = LoggingUnit(param);
                    for (int i = 0; i < count; i++)
                    {
                        MBS_o_DataLoggingSIPValues value = new MBS_o_DataLoggingSIPValues();
                        // The time register is taken as minutes of the day: 75 gives "01:15".
                        value.SipTime = string.Format("{0:D2}:{1:D2}", times[i] / 60, times[i] % 60);
                        value.ParamValue = MBS_c_Registers.GetFloat(values, 2 * i);
                        paramInfo.SipValues.Add(value);
                    }
                    info.ParamValues.Add(paramInfo);
                }
            }
            return result;
        }

        private static string LoggingUnit(MBS_o_GlobalDeclaration.DataLoggingParams param)
        {
            string name = param.ToString();
            // Checked in order, and the first match decides. Voltage names give V, current names
            // give A, Frequency gives Hz, and power factor or "Couter" names give no unit.
            if (name.StartsWith("Voltage") || name == "AverageVoltage")
            {
                return "V";
            }
            if (name.StartsWith("Current") || name == "AverageCurrent")
            {
                return "A";
            }
            if (name == "Frequency")
            {
                return "Hz";
            }
            if (name.StartsWith("PowerFactor") || name.StartsWith("Couter"))
            {
                return string.Empty;
            }
            // Every other name is taken as an energy channel: kvarh for Reactive, kVAh for
            // Apparent, otherwise kWh.
            return name.Contains("Reactive") ? "kvarh" : name.Contains("Apparent") ? "kVAh" : "kWh";
        }

        /// <summary>Recent on/off hours, or those of history historyNum (0 the last). productID is not needed by the map.</summary>
        public MBS_o_OnOffInfo GetOnOffInfo(MBS_o_GlobalDeclaration.OnOffMode onOffMode, int historyNum, string productID)
        {
            // Four on/off entries, each OnOffEntryLength registers long.
            int entries = 4 * MBS_c_RegisterMap.OnOffEntryLength;
            if (onOffMode == MBS_o_GlobalDeclaration.OnOffMode.Recent)
            {
                return MBS_c_RegisterMap.ToOnOffInfo(ReadInput(MBS_c_RegisterMap.OnOffRecent, entries), false);
            }
            // Histories lie 0x10 registers apart: history 2 starts at OnOffHistory + 0x20. Each
            // history starts with a date before its entries, so the read is DateTimeLength
            // registers longer and is decoded with that date.
            ushort address = (ushort)(MBS_c_RegisterMap.OnOffHistory + 0x10 * historyNum);
            return MBS_c_RegisterMap.ToOnOffInfo(ReadInput(address, MBS_c_Registers.DateTimeLength + entries), true);
        }

        public MBS_o_SystemConditions GetSystemConditions()
        {
            // Four condition registers followed by a date.
            return MBS_c_RegisterMap.ToSystemConditions(ReadInput(MBS_c_RegisterMap.SystemConditions, 4 + MBS_c_Registers.DateTimeLength));
        }

        public MBS_o_BillingDate GetBillDateInfo()
        {
            MBS_o_BillingDate billingDate = new MBS_o_BillingDate();
            billingDate.NextBillDate = MBS_c_Registers.GetDateTime(ReadInput(MBS_c_RegisterMap.NextBillDate, MBS_c_Registers.DateTimeLength), 0);
            return billingDate;
        }

        public MBS_o_MDCEvents GetNumberOfMDCEvents()
        {
            MBS_o_MDCEvents count = new MBS_o_MDCEvents();
            count.EventCount = ReadInput(MBS_c_RegisterMap.MDCEventCount, 1)[0];
            return count;
        }

        /// <summary>The first numOfEvents MDC events, newest first.</summary>
        public List<MBS_o_MDCEvents> GetMDCEvents(int numOfEvents)
        {
            List<MBS_o_MDCEvents> events = new List<MBS_o_MDCEvents>();
            // A count of zero or less returns an empty list without contacting the meter.
            if (numOfEvents <= 0)
            {
                return events;
            }
            // All events in one read, which the session splits when longer than 125 registers.
            // Event i starts at i * MDCEventLength.
            ushort[] r = ReadInput(MBS_c_RegisterMap.MDCEvents, numOfEvents * MBS_c_RegisterMap.MDCEventLength);
            for (int i = 0; i < numOfEvents; i++)
            {
                events.Add(MBS_c_RegisterMap.ToMDCEvent(r, i * MBS_c_RegisterMap.MDCEventLength));
            }
            return events;
        }

        public MBS_o_MDCParameter GetMDCParameterInfo()
        {
            return MBS_c_RegisterMap.ToMDCParameter(ReadInput(MBS_c_RegisterMap.MDCParameters, MBS_c_RegisterMap.MDCParametersLength));
        }

        public MBS_o_Config_MDC_AlarmAndControlOutput GetMDCEnergyTypeInfo()
        {
            // Unlike the readings above, this reads holding registers: three MDC configuration
            // registers.
            return MBS_c_RegisterMap.ToMDCConfig(ReadHolding(MBS_c_RegisterMap.MDCConfig, 3));
        }

        /// <summary>The settings of the external module card; a meter without a card has none.</summary>
        public MBS_o_Config_Modules GetModuleConfigs(string externalModule)
        {
            MBS_o_Config_Modules modules = new MBS_o_Config_Modules();
            // A null or empty module name, or "No Card", leaves MDC_Configs unset and sends no
            // request.
            if (!string.IsNullOrEmpty(externalModule) && externalModule != "No Card")
            {
                modules.MDC_Configs = GetMDCEnergyTypeInfo();
            }
            return modules;
        }

        public MBS_o_EthernetCardInfo GetEthernetCardInfo()
        {
            // The card's information is 18 input registers. Its settings below are 6 holding
            // registers.
            return MBS_c_RegisterMap.ToEthernetCardInfo(ReadInput(MBS_c_RegisterMap.EthernetCardInformation, 18));
        }

        public MBS_o_EthernetCardInfo GetEthernetCardSetting()
        {
            return MBS_c_RegisterMap.ToEthernetCardSetting(ReadHolding(MBS_c_RegisterMap.EthernetSettings, 6));
        }

        #endregion

        #region Settings

        public MBS_o_CommissioningInfo GetCommissioningValues()
        {
            // The commissioning block is read from holding registers and written back by
            // PerformCommissiong to the same address.
            return MBS_c_RegisterMap.ToCommissioningInfo(ReadHolding(MBS_c_RegisterMap.Commissioning, MBS_c_RegisterMap.CommissioningLength));
        }

        public bool PerformCommissiong(MBS_o_CommissioningInfo commissioningInfo)
        {
            return Write(MBS_c_RegisterMap.Commissioning, MBS_c_RegisterMap.ToRegisters(commissioningInfo));
        }

        public MBS_o_CommEnergyPowerUnitInfo GetCommEnergyPowerUnitValues()
        {
            ushort[] r = ReadHolding(MBS_c_RegisterMap.DisplayUnits, 2);
            MBS_o_CommEnergyPowerUnitInfo info = new MBS_o_CommEnergyPowerUnitInfo();
            // Each unit is the low byte of its register.
            info.DisplayEnergyUnit = (byte)r[0];
            info.DisplayPowerUnit = (byte)r[1];
            return info;
        }

        /// <summary>A meter that answers "illegal data address" for the reading units does not support them.</summary>
        public MBS_o_CommEnergyPowerUnitInfo GetReadingEnergyPowerUnitValues()
        {
            MBS_o_CommEnergyPowerUnitInfo info = new MBS_o_CommEnergyPowerUnitInfo();
            using (Session session = Open())
            {
                // TryRead gives null instead of throwing when the meter answers "illegal data
                // address". Any other failure still throws.
                ushort[] r = session.TryRead(false, MBS_c_RegisterMap.ReadingUnits, 2);
                info.IsReadingUnitSupported = r != null;
                if (r != null)
                {
                    info.ReadingEnergyUnit = (byte)r[0];
                    info.ReadingPowerUnit = (byte)r[1];
                }
            }
            return info;
        }

        public bool PerformCommForEnergyPowerUnit(MBS_o_CommEnergyPowerUnitInfo commEnergyPowerUnitValues)
        {
            return Write(MBS_c_RegisterMap.DisplayUnits, new ushort[] { commEnergyPowerUnitValues.DisplayEnergyUnit, commEnergyPowerUnitValues.DisplayPowerUnit });
        }

        public bool PerformReadingEnergyPowerUnit(MBS_o_CommEnergyPowerUnitInfo commEnergyPowerUnitValues)
        {
            return Write(MBS_c_RegisterMap.ReadingUnits, new ushort[] { commEnergyPowerUnitValues.ReadingEnergyUnit, commEnergyPowerUnitValues.ReadingPowerUnit });
        }

        public MBS_o_ModbusCommunication GetModbusCommunicationInfo()
        {
            MBS_o_ModbusCommunication info = new MBS_o_ModbusCommunication();
            info.ModbusID = ReadHolding(MBS_c_RegisterMap.ModbusId, 1)[0];
            return info;
        }

        /// <summary>The meter answers this request under its old id, then takes the new one.</summary>
        public bool PerformModbusCommunicationSetting(MBS_o_ModbusCommunication communicationInfo)
        {
            // Only the low 16 bits of the new id are sent.
            return Write(MBS_c_RegisterMap.ModbusId, new ushort[] { (ushort)communicationInfo.ModbusID });
        }

        public bool SetModbusBaudRate(int baudRate)
        {
            // The rate is written as a raw register value. comm keeps its old rate, so it must be
            // changed for later calls.
            return Write(MBS_c_RegisterMap.ModbusBaudRate, new ushort[] { (ushort)baudRate });
        }

        public bool SetTime(DateTime dateTime, bool forced)
        {
            // The date registers are followed by one flag register: 1 when forced, 0 otherwise.
            ushort[] r = new ushort[MBS_c_Registers.DateTimeLength + 1];
            MBS_c_Registers.PutDateTime(r, 0, dateTime);
            r[MBS_c_Registers.DateTimeLength] = (ushort)(forced ? 1 : 0);
            return Write(MBS_c_RegisterMap.SetTime, r);
        }

        public bool PerformMDReset()
        {
            // Writing 1 to this register asks for the maximum demand reset.
            return Write(MBS_c_RegisterMap.MDReset, new ushort[] { 1 });
        }

        public MBS_o_EnergyDependentConfigData GetEnergyDependentConfigInfo()
        {
            return MBS_c_RegisterMap.ToEnergyDependentConfig(ReadHolding(MBS_c_RegisterMap.EnergyDependentConfig, MBS_c_RegisterMap.EnergyDependentConfigLength));
        }

        public bool PerformEnergyConfig(MBS_o_EnergyDependentConfigData energyConfig)
        {
            return Write(MBS_c_RegisterMap.EnergyDependentConfig, MBS_c_RegisterMap.ToRegisters(energyConfig));
        }

        public MBS_o_ConfigMetroLED GetLedConfigInfo()
        {
            return MBS_c_RegisterMap.ToMetroLED(ReadHolding(MBS_c_RegisterMap.MetroLED, 12));
        }

        public bool PerformLEDConfig(MBS_o_ConfigMetroLED ledConfig)
        {
            return Write(MBS_c_RegisterMap.MetroLED, MBS_c_RegisterMap.ToRegisters(ledConfig));
        }

        public MBS_o_DisplayConfiguration GetDisplayConfigInfo()
        {
            // One register per 16 bits of the favourite-display bitmap.
            return MBS_c_RegisterMap.ToDisplayConfiguration(ReadHolding(MBS_c_RegisterMap.FavouriteDisplays, MBS_c_RegisterMap.FavouriteDisplayBits / 16));
        }

        public bool PerformDisplayConfig(MBS_o_DisplayConfiguration displayConfig)
        {
            return Write(MBS_c_RegisterMap.FavouriteDisplays, MBS_c_RegisterMap.ToRegisters(displayConfig));
        }

        public MBS_o_DSTConfiguration GetDstConfigInfo()
        {
            // One count register followed by four registers for each possible DST change.
            return MBS_c_RegisterMap.ToDSTConfiguration(ReadHolding(MBS_c_RegisterMap.DSTChanges, 1 + 4 * MBS_c_RegisterMap.DSTMaximumChanges));
        }

        public bool PerformDSTConfig(MBS_o_DSTConfiguration dstConfig)
        {
            return Write(MBS_c_RegisterMap.DSTChanges, MBS_c_RegisterMap.ToRegisters(dstConfig));
        }

        public bool PerformEthernetConfigSetting(MBS_o_EthernetCardInfo ethernetCardInfo)
        {
            return Write(MBS_c_RegisterMap.EthernetSettings, MBS_c_RegisterMap.ToRegisters(ethernetCardInfo));
        }

        #endregion

        #region Configuration files

        /// <summary>Reads a configuration file (the password zip that SaveConfiguration writes) back into its sections.</summary>
        public ELT_Cfg_o_MainConfigData LoadConfiguration(string fileName)
        {
            return ELT_Cfg_c_ConfigurationFile.Load(fileName);
        }

        /// <summary>Writes the configuration's tariff file (TAR) and, beside it, Data.txt with the TAR's CRC.</summary>
        public void GenerateConfiguration(ELT_Cfg_o_MainConfigData config, string tarPathName)
        {
            // The TAR is built in memory first, so the CRC below is taken over exactly the bytes
            // written.
            byte[] tar = ELT_Cfg_c_ConfigurationFile.ToTar(config);
            File.WriteAllBytes(tarPathName, tar);
            // Data.txt is written into the TAR's directory and overwrites any earlier one there.
            File.WriteAllText(Path.Combine(Path.GetDirectoryName(tarPathName), ELT_Cfg_c_ConfigurationFile.CrcFileName),
                              ELT_Cfg_e_Utility.GetCRCV41(tar).ToString());
        }

        /// <summary>
        /// Downloads a configuration file into the meter: the key and the TAR's length, the TAR two
        /// bytes a register, then the commit. The meter checks the key and the product.
        /// </summary>
        public void SendConfiguration(string productId, string configurationFile, uint key)
        {
            // The product check runs before the meter is contacted. A mismatch throws
            // InvalidDataException and nothing is sent.
            byte[] tar = ELT_Cfg_c_ConfigurationFile.ReadTar(configurationFile);
            if (ELT_Cfg_c_ConfigurationFile.ProductOf(tar) != productId)
            {
                throw new InvalidDataException("The configuration file is not for product " + productId + ".");
            }
            // Bytes are packed two to a register, high byte first. Bytes 12h 34h 56h give 1234h
            // and 5600h, so an odd length leaves the last low byte zero.
            ushort[] data = new ushort[(tar.Length + 1) / 2];
            for (int i = 0; i < tar.Length; i++)
            {
                data[i / 2] |= (ushort)(i % 2 == 0 ? tar[i] << 8 : tar[i]);
            }
            // Two 32-bit values of two registers each: the key at 0 and the TAR's byte length at
            // 2.
            ushort[] header = new ushort[4];
            MBS_c_Registers.PutUInt32(header, 0, key);
            MBS_c_Registers.PutUInt32(header, 2, (uint)tar.Length);
            // The three writes go in order on one connection. A failed write throws, so the commit
            // is only sent after header and data were accepted.
            using (Session session = Open())
            {
                session.Write(MBS_c_RegisterMap.ConfigurationHeader, header);
                session.Write(MBS_c_RegisterMap.ConfigurationData, data);
                session.Write(MBS_c_RegisterMap.ConfigurationCommit, new ushort[] { 1 });
            }
        }

        /// <summary>
        /// Appends the commissioning parameters to the object file through the commissioning
        /// library (Secure.Commissioning), with the values its CommissioningParameter holds.
        /// </summary>
        public bool GenerateCommissioningFile(string objectFilePath)
        {
            // The constructor does the whole work. The result only tells whether the object file
            // exists afterwards.
            new Secure.Commissioning.CommissioningManagerController(objectFilePath);
            return File.Exists(objectFilePath);
        }

        /// <summary>
        /// Writes the factory object file: the "#" header lines of the Clem hash file, then
        /// "address data" lines (address eight hex digits) of the product's supported features, the
        /// display scan list and the configuration's tariff bytes, each at the address the Clem
        /// variable file gives its name (see ELT_Cfg_e_Utility.GetFileVariable).
        /// </summary>
        public bool GenerateObjFile(string productId, string clemVariableFile, string hashFile, string tariffFile, string objectFile,
                                    string mainEnergySuppBitMask, string suppFeaturesBitMask, string suppConfigBitMask,
                                    string suppMinMaxReadingParam, string suppInstReadingParam, string suppOnOffParam,
                                    string mdResetCount, string exportImportType, List<string> scanNumbers)
        {
            List<string> lines = new List<string>();
            // Only the "#" lines of the hash file are kept, ahead of the data lines.
            foreach (string line in File.ReadAllLines(hashFile))
            {
                if (line.StartsWith("#"))
                {
                    lines.Add(line);
                }
            }
            // Each pair is a variable name to look up and the text to write. The scan numbers are
            // joined with no separator. The tariff bytes become upper-case hex with the dashes
            // removed: 0Ah FFh give "0AFF".
            string[,] values =
            {
                { "ProductId", productId },
                { "MainEnergySuppBitMask", mainEnergySuppBitMask },
                { "SuppFeaturesBitMask", suppFeaturesBitMask },
                { "SuppConfigBitMask", suppConfigBitMask },
                { "SuppMinMaxReadingParam", suppMinMaxReadingParam },
                { "SuppInstReadingParam", suppInstReadingParam },
                { "SuppOnOffParam", suppOnOffParam },
                { "MDResetCount", mdResetCount },
                { "ImportExportType", exportImportType },
                { "ScanList", string.Join(string.Empty, scanNumbers.ToArray()) },
                { "TariffData", BitConverter.ToString(ELT_Cfg_c_ConfigurationFile.ReadTar(tariffFile)).Replace("-", string.Empty) }
            };
            for (int i = 0; i < values.GetLength(0); i++)
            {
                // The address is looked up by name in the Clem variable file and written as eight
                // hex digits: 1F00h gives "00001F00".
                long address = ELT_Cfg_e_Utility.GetFileVariable(clemVariableFile, values[i, 0]);
                lines.Add(string.Format("{0:X8} {1}", address, values[i, 1]));
            }
            // Lines are appended, so whatever the object file already holds comes first.
            File.AppendAllLines(objectFile, lines);
            return true;
        }

        #endregion

        #region Modbus requests

        /// <summary>
        /// Readings use input registers; one session per call.
        /// </summary>
        private ushort[] ReadInput(ushort address, int count)
        {
            using (Session session = Open())
            {
                return session.Read(true, address, count);
            }
        }

        /// <summary>
        /// Settings are read from holding registers.
        /// </summary>
        private ushort[] ReadHolding(ushort address, int count)
        {
            using (Session session = Open())
            {
                return session.Read(false, address, count);
            }
        }

        /// <summary>True once the meter has confirmed the write; an exception reply gives false.</summary>
        private bool Write(ushort address, ushort[] values)
        {
            using (Session session = Open())
            {
                // TryWrite returns false on a Modbus exception reply. Blocks already written
                // before that reply stay written.
                return session.TryWrite(address, values);
            }
        }

        private Session Open()
        {
            // A new master on every call. Only its Session's disposal closes it.
            TransducerMasterWrapper master = new TransducerMasterWrapper();
            string port;
            BaudRateT baudRate = BaudRateT.E9600;
            StopBitsT stopBits = StopBitsT.Bit1;
            ParityT parity = ParityT.None;
            int timeout = DefaultTimeout;
            if (string.Equals(CommunicationMode, "TCP/IP"))
            {
                if (iPEnd == null)
                {
                    throw new InvalidOperationException("No IP address is set for the meter.");
                }
                // The port name is the address, a colon and the port number.
                port = iPEnd.Address + ":" + iPEnd.Port;
            }
            else
            {
                SerialConnection serial = (SerialConnection)comm;
                port = serial.PortName;
                baudRate = ToBaudRate(serial.Baudrate);
                // Two and OnePointFive map to their own settings. Every other stop-bit value is
                // sent as one stop bit.
                stopBits = serial.StopBits == System.IO.Ports.StopBits.Two ? StopBitsT.Bit2 : serial.StopBits == System.IO.Ports.StopBits.OnePointFive ? StopBitsT.Bit1And1Half : StopBitsT.Bit1;
                // Even, Odd and Mark map to their own settings. Every other parity value is sent
                // as none.
                parity = serial.Parity == System.IO.Ports.Parity.Even ? ParityT.Even : serial.Parity == System.IO.Ports.Parity.Odd ? ParityT.Odd : serial.Parity == System.IO.Ports.Parity.Mark ? ParityT.Mark : ParityT.None;
                if (serial.ReadTimeout > 0)
                {
                    timeout = serial.ReadTimeout;
                }
            }
            // On failure the master is released here, since no Session will own it.
            if (!master.Open(port, baudRate, stopBits, parity, false, 0, 0))
            {
                master.Dispose();
                throw new IOException("The meter's port " + port + " cannot be opened.");
            }
            // The returned Session owns the master, so callers must dispose it, as each caller
            // does with using.
            return new Session(master, (byte)ModbusID, (uint)timeout);
        }

        private static BaudRateT ToBaudRate(int baudRate)
        {
            // Only these eight rates are accepted. Any other rate throws before a port is opened.
            switch (baudRate)
            {
                case 300: return BaudRateT.E300;
                case 600: return BaudRateT.E600;
                case 1200: return BaudRateT.E1200;
                case 2400: return BaudRateT.E2400;
                case 4800: return BaudRateT.E4800;
                case 9600: return BaudRateT.E9600;
                case 19200: return BaudRateT.E19200;
                case 38400: return BaudRateT.E38400;
                default: throw new ArgumentException("Baud rate " + baudRate + " is not supported.");
            }
        }

        /// <summary>An open Modbus master and the meter's address; long blocks go in several requests.</summary>
        private sealed unsafe class Session : IDisposable
        {
            private readonly TransducerMasterWrapper _master;
            private readonly byte _slave;
            private readonly uint _timeout;

            internal Session(TransducerMasterWrapper master, byte slave, uint timeout)
            {
                _master = master;
                _slave = slave;
                _timeout = timeout;
            }

            internal ushort[] Read(bool inputRegisters, ushort address, int count)
            {
                ushort[] values;
                ModbusErrT result = Read(inputRegisters, address, count, out values);
                Check(result, address);
                return values;
            }

            /// <summary>Null where the meter answers "illegal data address".</summary>
            internal ushort[] TryRead(bool inputRegisters, ushort address, int count)
            {
                ushort[] values;
                ModbusErrT result = Read(inputRegisters, address, count, out values);
                // Only an exception reply with code 2 counts as unsupported. Other exception codes
                // and transport errors go on to Check and throw.
                if (result == ModbusErrT.MBE_EXCEPTION_RESPONCE && _master._exception_code() == IllegalDataAddress)
                {
                    return null;
                }
                Check(result, address);
                return values;
            }

            internal void Write(ushort address, ushort[] values)
            {
                Check(WriteBlocks(address, values), address);
            }

            internal bool TryWrite(ushort address, ushort[] values)
            {
                ModbusErrT result = WriteBlocks(address, values);
                // Any exception reply counts as refused. Transport errors still throw through
                // Check.
                if (result == ModbusErrT.MBE_EXCEPTION_RESPONCE)
                {
                    return false;
                }
                Check(result, address);
                return true;
            }

            private ModbusErrT Read(bool inputRegisters, ushort address, int count, out ushort[] values)
            {
                // The whole array is allocated first. A failing request returns at once, leaving
                // the later registers zero, but callers then throw or return null.
                values = new ushort[count];
                for (int done = 0; done < count; done += MaximumReadCount)
                {
                    int part = Math.Min(MaximumReadCount, count - done);
                    // Pins the array so the master can write straight into values from index done
                    // onward. Each request's address advances by the same done.
                    fixed (ushort* buffer = &values[done])
                    {
                        ModbusErrT result = _master.ReadRegisters(_slave, inputRegisters, (ushort)(address + done), (ushort)part, buffer, _timeout);
                        if (result != ModbusErrT.MBE_NOERROR)
                        {
                            return result;
                        }
                    }
                }
                return ModbusErrT.MBE_NOERROR;
            }

            private ModbusErrT WriteBlocks(ushort address, ushort[] values)
            {
                // An empty array sends no request and counts as success.
                for (int done = 0; done < values.Length; done += MaximumWriteCount)
                {
                    int part = Math.Min(MaximumWriteCount, values.Length - done);
                    fixed (ushort* buffer = &values[done])
                    {
                        // Each part writes registers done to done + part - 1 at address + done.
                        // The first failing part stops the write.
                        ModbusErrT result = _master.WriteRegisters(_slave, (ushort)(address + done), (ushort)part, buffer, _timeout);
                        if (result != ModbusErrT.MBE_NOERROR)
                        {
                            return result;
                        }
                    }
                }
                return ModbusErrT.MBE_NOERROR;
            }

            private void Check(ModbusErrT result, ushort address)
            {
                // An exception reply reports the meter's exception code. Any other non-success
                // result reports the error value itself.
                if (result == ModbusErrT.MBE_EXCEPTION_RESPONCE)
                {
                    throw new IOException(string.Format("The meter refused register {0:X4}h (exception {1}).", address, _master._exception_code()));
                }
                if (result != ModbusErrT.MBE_NOERROR)
                {
                    throw new IOException(string.Format("No valid answer from the meter for register {0:X4}h ({1}).", address, result));
                }
            }

            public void Dispose()
            {
                // Closes the port before releasing the master.
                _master.Close();
                _master.Dispose();
            }
        }

        #endregion
    }
}
