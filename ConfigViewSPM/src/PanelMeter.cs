/*
 * Gives the rest of the application a single gateway to one panel meter, built around one
 * ELT_Cfg_c_ApplicationController instance that does the actual Modbus exchanges. Read methods
 * take _lockingObject, call a Get method on the controller, and store the result in a cached
 * field. The small getter methods and the Save methods then work only on that cached snapshot, so
 * each read must run before its getters or saves; otherwise they see the freshly constructed
 * default objects. Write operations check that the controller has a connection and turn its bool
 * result into a resource string. The configuration region builds default configuration structures
 * on first use for the configuration editor.
 */
using ConfigViewSPM.Common;
using ConfigViewSPM.Properties;
using ESL.EliteConfigLibrary;
using ESL.ModbusDriver;
using ESL.ModbusDriver.DO;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Net;

namespace ConfigViewSPM
{
    /// <summary>
    /// Holds the connection settings, the cached meter readings and the editable configuration for
    /// one meter; one instance is meant to stand for one connected device.
    /// </summary>
    public class PanelMeter
    {
        #region Private Variables

        /// <summary>
        /// Stays null until ProductId is assigned; the ProductId getter replaces null with "000" on
        /// first read and keeps it.
        /// </summary>
        private string _productID;
        /// <summary>
        /// Monitor taken by every method below that calls the controller, and by most
        /// connection-setting setters, so that two threads using this instance never run controller
        /// calls at the same time.
        /// </summary>
        private object _lockingObject = new object();

        /// <summary>
        /// Every member below reads this field directly, so a controller assigned through
        /// ApplicationController is used by the very next call.
        /// </summary>
        private ELT_Cfg_c_ApplicationController _ELT_Cfg_c_ApplicationController
                     = new ELT_Cfg_c_ApplicationController();

        /// <summary>
        /// The setter swaps the controller without taking _lockingObject, so it should not run
        /// while another thread is inside a locked read or write.
        /// </summary>
        internal ELT_Cfg_c_ApplicationController ApplicationController
        {
            get { return _ELT_Cfg_c_ApplicationController; }
            set { _ELT_Cfg_c_ApplicationController = value; }
        }
        /// <summary>
        /// Backing value for StopLSReading; its setter copies each new value into the controller so
        /// both always agree.
        /// </summary>
        private bool stopLSReading;

        #region General Information
        /// <summary>
        /// Replaced as a whole by ReadGeneralInformation; the general-information getters read
        /// whatever snapshot it holds. ReadGeneralInformation, GetSerialNumber and
        /// SaveMetrInfoValues also use it as a lock object.
        /// </summary>
        private MBS_o_MeterGeneralInformation _generalInformation = new MBS_o_MeterGeneralInformation();
        #endregion

        #region Max Min parameters
        /// <summary>
        /// Replaced by ReadMaxMinParameters; the Get...MMParam lookups search its lists.
        /// </summary>
        private MBS_o_MaxMinInstanceParam _maxMinValues = new MBS_o_MaxMinInstanceParam();
        #endregion

        #region Energy values
        /// <summary>
        /// Set by GetEnergyValues together with the two fields after it, so SaveEnergyValues can
        /// write the values along with the mode and history number they were read with.
        /// </summary>
        private List<MBS_o_EnergyType> _energyValues = new List<MBS_o_EnergyType>();
        /// <summary>
        /// Holds the enum default until the first successful GetEnergyValues call.
        /// </summary>
        private MBS_o_GlobalDeclaration.EnergyMode _readEnergyMode = default(MBS_o_GlobalDeclaration.EnergyMode);
        /// <summary>
        /// History number passed to the last successful GetEnergyValues call; 0 until then.
        /// </summary>
        private int _historicalRegisterNumber = 0;
        #endregion

        #region Data Logging values
        /// <summary>
        /// Replaced by ReadDataLoggingConfigParams and exposed read-only through
        /// DataLoggingConfigParam.
        /// </summary>
        private MBS_o_DataLoggingConfigParam _dataLoggingConfigParam = new MBS_o_DataLoggingConfigParam();
        /// <summary>
        /// Result of the last GetDataLoggings call; SaveDataLoggReadingValues writes this list.
        /// </summary>
        private List<MBS_o_DataLoggingCompleteInfo> _dataLoggings = new List<MBS_o_DataLoggingCompleteInfo>();
        #endregion

        #region Instantaneous parameters
        /// <summary>
        /// Instantaneous snapshot replaced by ReadInstantaneousParameters. Several Save methods
        /// also lock on it, even when they save other fields.
        /// </summary>
        private MBS_o_InstantaneousParam _values = new MBS_o_InstantaneousParam();
        #endregion

        #region On Off Hour
        /// <summary>
        /// Result of the last GetOnOffHourValues call, saved with the mode and history number in
        /// the next two fields.
        /// </summary>
        private MBS_o_OnOffInfo _onOffInfo = new MBS_o_OnOffInfo();
        private MBS_o_GlobalDeclaration.OnOffMode _readOnOffMode = default(MBS_o_GlobalDeclaration.OnOffMode);
        private int _onOffHourHistoricalRegisterNumber = 0;
        #endregion

        #region Commissioning Values
        /// <summary>
        /// Last commissioning values returned by GetCommissioning.
        /// </summary>
        private MBS_o_CommissioningInfo _commissioningInfo = new MBS_o_CommissioningInfo();
        /// <summary>
        /// Only stored and exposed through CommissioningHasChanged; nothing in this class reads or
        /// sets it.
        /// </summary>
        private bool _CommissioningHasChanged;
        #endregion

        #region Communication, Energy and Power Unit Values
        /// <summary>
        /// Shared by GetCommEnergyPowerUnitInfo and GetReadingEnergyPowerUnitInfo, so it holds the
        /// result of whichever of the two ran last.
        /// </summary>
        private MBS_o_CommEnergyPowerUnitInfo _commEnergyPowerUnitInfo = new MBS_o_CommEnergyPowerUnitInfo();
        #endregion

        #region Modbus Communication
        /// <summary>
        /// Last result of GetModbusCommunicationInfo.
        /// </summary>
        private MBS_o_ModbusCommunication _communicationInfo = new MBS_o_ModbusCommunication();
        #endregion

        #region System Conditions
        /// <summary>
        /// Last result of GetSystemConditions; SaveSystemConditionValues writes this snapshot.
        /// </summary>
        private MBS_o_SystemConditions _systemConditions = new MBS_o_SystemConditions();
        #endregion

        #region MDC Events
        /// <summary>
        /// Event list from the last GetMDCEvents call, written by SaveMDCEventsValues.
        /// </summary>
        private List<MBS_o_MDCEvents> _MDCEvents = new List<MBS_o_MDCEvents>();

        #endregion

        #region MDC Parameters
        /// <summary>
        /// Filled by GetMDCParamterInfo, which also locks on it; SaveMDCParameterInfo writes
        /// whatever it holds.
        /// </summary>
        private MBS_o_MDCParameter objMDCParameter = new MBS_o_MDCParameter();

        #endregion

        #region Ethernet Card Information
        /// <summary>
        /// Last Ethernet card data read from the meter; kept apart from _ethernetCardInfo, which
        /// backs the editable EthernetCardInfo property.
        /// </summary>
        private MBS_o_EthernetCardInfo objEthernetCardInfo = new MBS_o_EthernetCardInfo();
        #endregion




        #endregion

        #region Constructors

        /// <summary>
        /// Builds the default configuration structure at construction. Any exception from that is
        /// discarded so construction itself does not fail.
        /// </summary>
        public PanelMeter()
        {
            try
            {
                NewConfiguration();
            }
            catch
            {
            }
        }

        #endregion

        #region Required Methods

        /// <summary>
        /// Used as the product identifier when the caller has not assigned one; reading it while
        /// unset gives "000".
        /// </summary>
        internal string ProductId
        {
            get
            {
                if (_productID == null)
                {
                    // The assignment expression stores "000" in the field and returns it, so later
                    // reads take the else branch.
                    return _productID = "000";
                }
                else
                {
                    return _productID;
                }
            }
            set
            {
                _productID = value;
            }
        }

        /// <summary>
        /// Passes straight through to the controller without taking _lockingObject.
        /// </summary>
        internal string CommunicationMode
        {
            get
            {
                return _ELT_Cfg_c_ApplicationController.CommunicationMode;
            }
            set
            {
                _ELT_Cfg_c_ApplicationController.CommunicationMode = value;
            }
        }

        /// <summary>
        /// Passes through to the controller; the setter takes _lockingObject so the address does
        /// not change during a locked exchange.
        /// </summary>
        internal int ModbusID
        {
            get
            {
                return _ELT_Cfg_c_ApplicationController.ModbusID;
            }
            set
            {
                // Holding the same lock as the read and write methods means an in-progress request
                // finishes with the old address before the new one is applied.
                lock (_lockingObject)
                {
                    _ELT_Cfg_c_ApplicationController.ModbusID = value;
                }
            }
        }

        /// <summary>
        /// Requires the controller's comm to be a Spark SerialConnection: the as cast yields null
        /// for any other type or for a null comm, and the member access then throws
        /// NullReferenceException.
        /// </summary>
        internal string PortName
        {
            get
            {
                return (_ELT_Cfg_c_ApplicationController.comm as Spark.Connections.SerialConnection).PortName;
            }
            set
            {
                lock (_lockingObject)
                {
                    (_ELT_Cfg_c_ApplicationController.comm as Spark.Connections.SerialConnection).PortName = value;
                }
            }
        }

        /// <summary>
        /// Same serial-connection requirement as PortName; the setter locks so the rate is not
        /// changed in the middle of an exchange.
        /// </summary>
        internal int BaudRate
        {
            get
            {
                return (_ELT_Cfg_c_ApplicationController.comm as Spark.Connections.SerialConnection).Baudrate;
            }
            set
            {
                lock (_lockingObject)
                {
                    (_ELT_Cfg_c_ApplicationController.comm as Spark.Connections.SerialConnection).Baudrate = value;
                }
            }
        }

        /// <summary>
        /// Maps to the serial connection's ReadTimeout; it has the same cast requirement as
        /// PortName.
        /// </summary>
        internal int TimeOut
        {
            get
            {
                return (_ELT_Cfg_c_ApplicationController.comm as Spark.Connections.SerialConnection).ReadTimeout;
            }
            set
            {
                lock (_lockingObject)
                {
                    (_ELT_Cfg_c_ApplicationController.comm as Spark.Connections.SerialConnection).ReadTimeout = value;
                }
            }
        }

        /// <summary>
        /// Network endpoint kept by the controller; the setter takes the shared lock like the other
        /// connection settings.
        /// </summary>
        internal IPEndPoint iPEnd
        {
            get
            {
                return _ELT_Cfg_c_ApplicationController.iPEnd;
            }
            set
            {
                lock (_lockingObject)
                {
                    _ELT_Cfg_c_ApplicationController.iPEnd = value;
                }
            }
        }

        /// <summary>
        /// Setting this stores the value here and forwards it to the controller, without taking
        /// _lockingObject.
        /// </summary>
        public bool StopLSReading
        {
            get { return stopLSReading; }
            set
            {
                stopLSReading = value;
                ApplicationController.StopLSReading = value;
            }
        }
        #endregion

        #region General Information

        /// <summary>
        /// Refreshes _generalInformation from the meter. When comm is null the previous snapshot
        /// stays as it is and no error is raised; controller exceptions reach the caller.
        /// </summary>
        internal void ReadGeneralInformation()
        {
            try
            {
                lock (_generalInformation)
                {
                    lock (_lockingObject)
                    {
                        // The null check skips the request when no connection object exists, so
                        // callers cannot tell a skipped read from a successful one.
                        if (_ELT_Cfg_c_ApplicationController.comm != null)
                        {
                            _generalInformation =
                                           _ELT_Cfg_c_ApplicationController.GetMeterGeneralInformation();
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The only general-information getter that locks before reading the snapshot.
        /// </summary>
        internal string GetSerialNumber()
        {
            lock (_generalInformation)
            {
                return _generalInformation.SerialNumber;
            }
        }

        /// <summary>
        /// Returns a value from the last general-information snapshot without contacting the meter.
        /// </summary>
        internal string GetMeterSoftwareName()
        {
            return _generalInformation.MeterSoftwareName;
        }

        /// <summary>
        /// Reads only the meter's real-time parameter into a local variable, so the cached
        /// instantaneous snapshot in _values is not changed.
        /// </summary>
        internal DateTime GetMeterTime()
        {
            MBS_o_InstantaneousParam readingValues = null;
            try
            {
                lock (_values)
                {
                    lock (_lockingObject)
                    {
                        // If comm is null, readingValues stays null and the return statement below
                        // throws NullReferenceException, so callers need a live connection first.
                        if (_ELT_Cfg_c_ApplicationController.comm != null)
                        {
                            readingValues =
                                 _ELT_Cfg_c_ApplicationController.GetInstantaneousParameterInfo(
                                                 MBS_o_GlobalDeclaration.InstParamType.MeterRealTime);
                        }
                    }
                }

                // Takes just the timestamp out of the real-time parameter object that was
                // returned.
                return readingValues.MeterRealTime.MeterTimeValue;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// These getters read the cached snapshot only; call ReadGeneralInformation first or they
        /// return the fields of a freshly constructed object.
        /// </summary>
        internal int GetModbusVersion()
        {
            return _generalInformation.ModbusVersion;
        }

        internal int GetModbusRevision()
        {
            return _generalInformation.ModbusRevision;
        }

        internal int GetModbusID()
        {
            return _generalInformation.ModbusID;
        }
        internal string GetExternalModule()
        {
            return _generalInformation.ExternalModule;
        }
        internal string GetFirmwareNameModule1()
        {
            return _generalInformation.FirmwareNameModule1;
        }
        internal string GetFirmwareNameModule2()
        {
            return _generalInformation.FirmwareNameModule2;
        }
        internal string GetProductCode()
        {
            return _generalInformation.ProductCode;
        }
        internal float GetLedPulseRate()
        {
            return _generalInformation.LedPulseRate;
        }

        /// <summary>
        /// Writes the cached general-information snapshot through XmlFileHelper using the mode and
        /// file name given; it does not read the meter.
        /// </summary>
        internal void SaveMetrInfoValues(XmlFileHelper.SaveMode saveMode, string fileName)
        {
            lock (_generalInformation)
            {
                XmlFileHelper.SaveMetrInfoValues(saveMode, _generalInformation, fileName);
            }
        }

        #endregion

        #region Max Min Measurements

        #region Predicates
        /// <summary>
        /// Each By... factory returns a closure that captures the requested enum value for
        /// List.Find. Find returns the first matching entry, or the element type's default when
        /// none matches. These names are overloaded again in the instantaneous region, and the enum
        /// argument type picks the overload.
        /// </summary>
        private static Predicate<MBS_o_MaxMinVoltParam> ByVoltageType(MBS_o_GlobalDeclaration.MaxMinVolt voltageType)
        {
            return delegate(MBS_o_MaxMinVoltParam voltageParam)
            {
                // Compared with ==, so if a list holds two entries of the same type the first one
                // wins.
                return voltageParam.VoltageType == voltageType;
            };
        }

        /// <summary>
        /// Matches max/min current entries on their CurrentType.
        /// </summary>
        private static Predicate<MBS_o_MaxMinCurrentParam> ByCurrentType(MBS_o_GlobalDeclaration.MaxMinCur currentType)
        {
            return delegate(MBS_o_MaxMinCurrentParam currentParam)
            {
                return currentParam.CurrentType == currentType;
            };
        }

        /// <summary>
        /// Matches max/min power entries on their PowerType.
        /// </summary>
        private static Predicate<MBS_o_MaxMinPowerParam> ByPowerType(MBS_o_GlobalDeclaration.MaxMinPowerParameters powerType)
        {
            return delegate(MBS_o_MaxMinPowerParam powerParam)
            {
                return powerParam.PowerType == powerType;
            };
        }

        /// <summary>
        /// Matches on the PowerFacterType member as the data class spells it.
        /// </summary>
        private static Predicate<MBS_o_MaxMinPowerFacterParam> ByPowerFactorType(MBS_o_GlobalDeclaration.MaxMinPowFactor powerFactorType)
        {
            return delegate(MBS_o_MaxMinPowerFacterParam powerFactorParam)
            {
                return powerFactorParam.PowerFacterType == powerFactorType;
            };
        }

        /// <summary>
        /// Matches max/min frequency entries on their FrequencyType.
        /// </summary>
        private static Predicate<MBS_o_MaxMinFrequencyParam> ByFrequencyType(MBS_o_GlobalDeclaration.MaxMinFrequency frequencyType)
        {
            return delegate(MBS_o_MaxMinFrequencyParam frequencyParam)
            {
                return frequencyParam.FrequencyType == frequencyType;
            };
        }
        #endregion

        /// <summary>
        /// Replaces _maxMinValues with a fresh read. This method calls the controller without
        /// checking comm first, so a missing connection shows up as whatever the controller throws.
        /// </summary>
        internal void ReadMaxMinParameters()
        {
            try
            {
                lock (_maxMinValues)
                {
                    lock (_lockingObject)
                    {
                        _maxMinValues =
                               _ELT_Cfg_c_ApplicationController.GetMaximaMinimaParameterInfo(
                                              MBS_o_GlobalDeclaration.InstParamType.InstParams);
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        internal MBS_o_MaxMinVoltParam GetVoltageMMParam(MBS_o_GlobalDeclaration.MaxMinVolt voltageType)
        {
            // Searches the cached list only; gives the element default when no entry has the
            // requested voltage type.
            return _maxMinValues.VoltageList.Find(ByVoltageType(voltageType));
        }

        /// <summary>
        /// Same lookup pattern as GetVoltageMMParam, on the current list.
        /// </summary>
        internal MBS_o_MaxMinCurrentParam GetCurrentMMParam(MBS_o_GlobalDeclaration.MaxMinCur currentType)
        {
            return _maxMinValues.CurrentList.Find(ByCurrentType(currentType));
        }

        /// <summary>
        /// Same lookup pattern, on the power list.
        /// </summary>
        internal MBS_o_MaxMinPowerParam GetPowerMMParam(MBS_o_GlobalDeclaration.MaxMinPowerParameters powerType)
        {
            return _maxMinValues.PowerList.Find(ByPowerType(powerType));
        }

        /// <summary>
        /// Same lookup pattern, on the power factor list.
        /// </summary>
        internal MBS_o_MaxMinPowerFacterParam GetPowerFactorMMParam(MBS_o_GlobalDeclaration.MaxMinPowFactor powerFactorType)
        {
            return _maxMinValues.PowerFactorList.Find(ByPowerFactorType(powerFactorType));
        }

        /// <summary>
        /// Same lookup pattern, on the frequency list.
        /// </summary>
        internal MBS_o_MaxMinFrequencyParam GetFrequencyMMParam(MBS_o_GlobalDeclaration.MaxMinFrequency frequencyType)
        {
            return _maxMinValues.FrequencyList.Find(ByFrequencyType(frequencyType));
        }

        /// <summary>
        /// Saves the cached max/min snapshot; the lock here is taken on _values, not _maxMinValues.
        /// </summary>
        internal void SaveMaxMinValues(XmlFileHelper.SaveMode saveMode, string fileName)
        {
            lock (_values)
            {
                XmlFileHelper.SaveMaxMinValues(saveMode, _maxMinValues, fileName);
            }
        }

        #endregion

        #region Energy Values

        /// <summary>
        /// Reads the energy register configuration on each call (nothing is cached) and returns its
        /// EnergyRegisterType member as an int.
        /// </summary>
        internal int GetNumberOfEnergyHistories()
        {
            try
            {
                lock (_lockingObject)
                {
                    MBS_o_EnergyConfigRegisters energyConfigRegisters =
                                 _ELT_Cfg_c_ApplicationController.GetEnergyRegConfigInfo();

                    return energyConfigRegisters.EnergyRegisterType;
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Reads the daily-energy availability configuration on each call and returns its
        /// AvailableSnaps count.
        /// </summary>
        internal int GetNumberOfSnapshots()
        {
            try
            {
                lock (_lockingObject)
                {
                    MBS_o_DailyEnergyAvailableConfig snapshotRegisters =
                                _ELT_Cfg_c_ApplicationController.GetDailyEnergyAvailableConfig();
                    return snapshotRegisters.AvailableSnaps;
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The three arguments go unchanged to the controller. The mode and history number are
        /// stored only after GetEnergyInfo returns, so a failed read leaves values, mode and number
        /// all from the previous successful call.
        /// </summary>
        internal List<MBS_o_EnergyType> GetEnergyValues(
             MBS_o_GlobalDeclaration.EnergyMode energyMode,
             MBS_o_GlobalDeclaration.EnergyType energyType,
             int historyNum)
        {
            try
            {
                lock (_lockingObject)
                {
                    _energyValues =
                        _ELT_Cfg_c_ApplicationController.GetEnergyInfo(
                                                    energyMode, energyType, historyNum);
                    _readEnergyMode = energyMode;
                    _historicalRegisterNumber = historyNum;
                }
            }
            catch
            {
                throw;
            }

            // Returns the cached list reference itself, so a caller that changes the list also
            // changes what SaveEnergyValues later writes.
            return _energyValues;
        }

        /// <summary>
        /// Writes the cached energy values together with the mode and history number recorded by
        /// the last GetEnergyValues call.
        /// </summary>
        internal void SaveEnergyValues(XmlFileHelper.SaveMode saveMode, string fileName)
        {
            lock (_values)
            {
                XmlFileHelper.SaveEnergyValues(saveMode, _energyValues,
                                              _readEnergyMode, _historicalRegisterNumber, fileName);
            }
        }
        #endregion

        #region Data Logging

        /// <summary>
        /// Exposes the cached configuration object; it is meaningful only after
        /// ReadDataLoggingConfigParams has run.
        /// </summary>
        internal MBS_o_DataLoggingConfigParam DataLoggingConfigParam
        {
            get
            {
                return _dataLoggingConfigParam;
            }
        }

        /// <summary>
        /// Replaces the cached data-logging configuration under the shared lock; errors propagate.
        /// </summary>
        internal void ReadDataLoggingConfigParams()
        {
            try
            {
                lock (_lockingObject)
                {
                    _dataLoggingConfigParam =
                        _ELT_Cfg_c_ApplicationController.GetDataLoggingConfigInfo();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Forwards the parameter list, day number and sipSwitch to the controller unchanged and
        /// caches the result for SaveDataLoggReadingValues.
        /// </summary>
        internal List<MBS_o_DataLoggingCompleteInfo> GetDataLoggings(
                                                      List<MBS_o_GlobalDeclaration.DataLoggingParams> dataLoggingParams,
                                                      int dayNumber, int sipSwitch)
        {

            try
            {
                lock (_lockingObject)
                {
                    _dataLoggings =
                        _ELT_Cfg_c_ApplicationController.GetDataLoggingInfo(
                                                                dataLoggingParams, dayNumber, sipSwitch);
                }
            }
            catch
            {
                throw;
            }

            // Returns the cached list reference, not a copy.
            return _dataLoggings;
        }

        /// <summary>
        /// Saves the rows from the most recent GetDataLoggings call.
        /// </summary>
        internal void SaveDataLoggReadingValues(XmlFileHelper.SaveMode saveMode, string fileName)
        {
            lock (_values)
            {
                XmlFileHelper.SaveDataLoggReadingValues(saveMode, _dataLoggings, fileName);
            }
        }

        #endregion

        #region Instantaneous parameters

        #region Predicates
        /// <summary>
        /// Instantaneous-parameter overload; the Voltage enum type picks it over the max/min
        /// version.
        /// </summary>
        private static Predicate<MBS_o_VoltageInstParam> ByVoltageType(MBS_o_GlobalDeclaration.Voltage voltageType)
        {
            return delegate(MBS_o_VoltageInstParam voltageParam)
            {
                return voltageParam.VoltageType == voltageType;
            };
        }

        /// <summary>
        /// Instantaneous current overload, picked by the Current enum type.
        /// </summary>
        private static Predicate<MBS_o_CurrentInstParam> ByCurrentType(MBS_o_GlobalDeclaration.Current currentType)
        {
            return delegate(MBS_o_CurrentInstParam currentParam)
            {
                return currentParam.CurrentType == currentType;
            };
        }

        /// <summary>
        /// Matches phase angle entries on PhaseAngleType.
        /// </summary>
        private static Predicate<MBS_o_PhaseAngleInstParam> ByPhaseAngleType(MBS_o_GlobalDeclaration.PhaseAngle phaseAngleType)
        {
            return delegate(MBS_o_PhaseAngleInstParam phaseAngleParam)
            {
                return phaseAngleParam.PhaseAngleType == phaseAngleType;
            };
        }

        /// <summary>
        /// Matches on PowerFactorType of the instantaneous power factor entries.
        /// </summary>
        private static Predicate<MBS_o_PowerFacterInstParam> ByPowerFactorType(MBS_o_GlobalDeclaration.PowerFactor powerFactorType)
        {
            return delegate(MBS_o_PowerFacterInstParam powerFactorParam)
            {
                return powerFactorParam.PowerFactorType == powerFactorType;
            };
        }

        /// <summary>
        /// Matches THD entries on THDType.
        /// </summary>
        private static Predicate<MBS_o_THDInstParam> ByTHDType(MBS_o_GlobalDeclaration.THD tHDType)
        {
            return delegate(MBS_o_THDInstParam tHDParam)
            {
                return tHDParam.THDType == tHDType;
            };
        }
        #endregion

        /// <summary>
        /// Locks on the old _values object and on _lockingObject, then replaces _values. When comm
        /// is null the previous snapshot stays and no error is raised.
        /// </summary>
        internal void ReadInstantaneousParameters()
        {
            try
            {
                lock (_values)
                {
                    lock (_lockingObject)
                    {
                        if (_ELT_Cfg_c_ApplicationController.comm != null)
                        {
                            _values =
                              _ELT_Cfg_c_ApplicationController.GetInstantaneousParameterInfo(
                                            MBS_o_GlobalDeclaration.InstParamType.InstParams);
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Wraps the found entry in a new InstantaneousParam; when no entry matches, the wrapper is
        /// built from the element type's default.
        /// </summary>
        internal InstantaneousParam GetVoltageInstParam(MBS_o_GlobalDeclaration.Voltage voltageType)
        {
            return new InstantaneousParam(_values.VoltageList.Find(ByVoltageType(voltageType)));
        }

        /// <summary>
        /// Same find-and-wrap pattern on the cached current list.
        /// </summary>
        internal InstantaneousParam GetCurrentInstParam(MBS_o_GlobalDeclaration.Current currentType)
        {
            return new InstantaneousParam(_values.CurrentList.Find(ByCurrentType(currentType)));
        }

        /// <summary>
        /// Same find-and-wrap pattern on the phase angle list.
        /// </summary>
        internal InstantaneousParam GetPhaseAngleInstParam(MBS_o_GlobalDeclaration.PhaseAngle phaseAngleType)
        {
            return new InstantaneousParam(
                          _values.PhaseAngleList.Find(ByPhaseAngleType(phaseAngleType)));
        }

        /// <summary>
        /// Reads the PowerFacterList member as the data class spells it.
        /// </summary>
        internal InstantaneousParam GetPowerFactorInstParam(MBS_o_GlobalDeclaration.PowerFactor powerFactorType)
        {
            return new InstantaneousParam(
                           _values.PowerFacterList.Find(ByPowerFactorType(powerFactorType)));
        }

        /// <summary>
        /// Same find-and-wrap pattern on the THD list.
        /// </summary>
        internal InstantaneousParam GetTHDInstParam(MBS_o_GlobalDeclaration.THD tHDType)
        {
            return new InstantaneousParam(_values.THDList.Find(ByTHDType(tHDType)));
        }

        /// <summary>
        /// Frequency is a single value in the snapshot, so no lookup is needed before wrapping it.
        /// </summary>
        internal InstantaneousParam GetFrequencyParam()
        {
            return new InstantaneousParam(_values.Frequency);
        }

        /// <summary>
        /// Returns the raw real-time object from the last full instantaneous read, unlike
        /// GetMeterTime, which asks the meter again.
        /// </summary>
        internal MBS_o_MeterRealTimeInst GetMeterTimeParam()
        {
            return _values.MeterRealTime;
        }

        /// <summary>
        /// Wraps the cached temperature value; it does not contact the meter.
        /// </summary>
        internal InstantaneousParam GetMeterTemperature()
        {
            return new InstantaneousParam(_values.MeterTemperature);
        }

        /// <summary>
        /// Saves the instantaneous snapshot while holding its lock, so a concurrent
        /// ReadInstantaneousParameters on the same object waits for the save to finish.
        /// </summary>
        internal void SaveInstantValues(XmlFileHelper.SaveMode saveMode, string fileName)
        {
            lock (_values)
            {
                XmlFileHelper.SaveInstantValues(saveMode, _values, fileName);
            }
        }

        #endregion

        #region On Off Hour
        /// <summary>
        /// productID is passed through to the controller. The mode and history number are stored
        /// only after a successful read, so SaveOnOffInfoValues always writes them together with
        /// matching data.
        /// </summary>
        internal MBS_o_OnOffInfo GetOnOffHourValues(MBS_o_GlobalDeclaration.OnOffMode onOffMode, int historyNum, string productID)
        {
            try
            {
                lock (_lockingObject)
                {
                    _onOffInfo = _ELT_Cfg_c_ApplicationController.GetOnOffInfo(onOffMode, historyNum, productID);
                    _readOnOffMode = onOffMode;
                    _onOffHourHistoricalRegisterNumber = historyNum;
                }
            }
            catch
            {
                throw;
            }

            return _onOffInfo;
        }

        /// <summary>
        /// Writes the last on/off hour data with the mode and history number it was read with.
        /// </summary>
        internal void SaveOnOffInfoValues(XmlFileHelper.SaveMode saveMode, string fileName)
        {
            lock (_values)
            {
                XmlFileHelper.SaveOnOffInfoValues(saveMode, _onOffInfo,
                          _readOnOffMode, _onOffHourHistoricalRegisterNumber, fileName);
            }
        }

        #endregion

        #region Commissioning

        /// <summary>
        /// Plain flag that other code sets and reads; nothing in this class changes it.
        /// </summary>
        internal bool CommissioningHasChanged
        {
            get { return _CommissioningHasChanged; }
            set { _CommissioningHasChanged = value; }
        }
        /// <summary>
        /// Reads the commissioning values on every call, caches them and returns the cached
        /// reference.
        /// </summary>
        internal MBS_o_CommissioningInfo GetCommissioning()
        {
            try
            {
                lock (_lockingObject)
                {
                    _commissioningInfo = _ELT_Cfg_c_ApplicationController.GetCommissioningValues();
                }
            }
            catch
            {
                throw;
            }

            return _commissioningInfo;
        }

        #endregion

        #region Communication, Energy and Power Unit
        /// <summary>
        /// Refreshes the shared unit-info field from the controller's commissioning values.
        /// </summary>
        internal MBS_o_CommEnergyPowerUnitInfo GetCommEnergyPowerUnitInfo()
        {
            try
            {
                lock (_lockingObject)
                {
                    _commEnergyPowerUnitInfo = _ELT_Cfg_c_ApplicationController.GetCommEnergyPowerUnitValues();
                }
            }
            catch
            {
                throw;
            }

            return _commEnergyPowerUnitInfo;
        }
        /// <summary>
        /// Uses the same field as GetCommEnergyPowerUnitInfo, so calling one replaces the result of
        /// the other.
        /// </summary>
        internal MBS_o_CommEnergyPowerUnitInfo GetReadingEnergyPowerUnitInfo()
        {
            try
            {
                lock (_lockingObject)
                {
                    _commEnergyPowerUnitInfo = _ELT_Cfg_c_ApplicationController.GetReadingEnergyPowerUnitValues();
                }
            }
            catch
            {
                throw;
            }

            return _commEnergyPowerUnitInfo;
        }
        #endregion

        #region Modbus Communication
        /// <summary>
        /// Reads the meter's Modbus communication settings and caches them.
        /// </summary>
        internal MBS_o_ModbusCommunication GetModbusCommunicationInfo()
        {
            try
            {
                lock (_lockingObject)
                {
                    _communicationInfo = _ELT_Cfg_c_ApplicationController.GetModbusCommunicationInfo();
                }
            }
            catch (Exception)
            {
                throw;
            }

            return _communicationInfo;
        }
        #endregion

        #region System Conditions
        /// <summary>
        /// Reads and caches the system conditions so SaveSystemConditionValues can write them
        /// later.
        /// </summary>
        internal MBS_o_SystemConditions GetSystemConditions()
        {
            try
            {
                lock (_lockingObject)
                {
                    _systemConditions = _ELT_Cfg_c_ApplicationController.GetSystemConditions();
                }
            }
            catch
            {
                throw;
            }

            return _systemConditions;
        }

        /// <summary>
        /// Saves the cached system conditions, not a fresh read.
        /// </summary>
        internal void SaveSystemConditionValues(XmlFileHelper.SaveMode saveMode, string fileName)
        {
            lock (_values)
            {
                XmlFileHelper.SaveSystemConditionValues(saveMode, _systemConditions, fileName);
            }
        }
        #endregion

        #region MDC Events

        /// <summary>
        /// Asks the controller for the event count on each call and returns EventCount converted to
        /// int; the events themselves are not stored.
        /// </summary>
        internal int GetNumberOfMDCEvents()
        {
            try
            {
                lock (_lockingObject)
                {
                    MBS_o_MDCEvents NumberOfEvents =
                                 _ELT_Cfg_c_ApplicationController.GetNumberOfMDCEvents();

                    return (int)NumberOfEvents.EventCount;
                }

            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the controller result directly; nothing is cached, so no Save method can write
        /// this data.
        /// </summary>
        internal MBS_o_Config_MDC_AlarmAndControlOutput GetMDCEnergyTypeInfo()
        {
            MBS_o_Config_MDC_AlarmAndControlOutput MDCData;

            try
            {
                lock (_lockingObject)
                {
                    MDCData = _ELT_Cfg_c_ApplicationController.GetMDCEnergyTypeInfo();
                }
            }
            catch
            {
                throw;
            }

            return MDCData;
        }

        /// <summary>
        /// numOfEvents is passed to the controller, for example a value obtained from
        /// GetNumberOfMDCEvents; the result is cached for SaveMDCEventsValues.
        /// </summary>
        internal List<MBS_o_MDCEvents> GetMDCEvents(int numOfEvents)
        {
            try
            {
                lock (_lockingObject)
                {
                    _MDCEvents = _ELT_Cfg_c_ApplicationController.GetMDCEvents(numOfEvents);
                }
            }
            catch
            {
                throw;
            }

            return _MDCEvents;
        }

        /// <summary>
        /// Saves the event list from the last GetMDCEvents call.
        /// </summary>
        internal void SaveMDCEventsValues(XmlFileHelper.SaveMode saveMode, string fileName)
        {
            lock (_values)
            {
                XmlFileHelper.SaveMDCEventsValues(saveMode, _MDCEvents, fileName);
            }
        }
        #endregion

        #region MDC Parameters
        /// <summary>
        /// Reads the parameters of the MDC
        /// </summary>
        /// <returns> MBS_o_MDCParameter object</returns>
        internal MBS_o_MDCParameter GetMDCParamterInfo()
        {
            try
            {
                // Locks on the current parameter object, then replaces it; when comm is null the
                // previous value is returned unchanged.
                lock (objMDCParameter)
                {
                    lock (_lockingObject)
                    {
                        if (_ELT_Cfg_c_ApplicationController.comm != null)
                        {
                            objMDCParameter = _ELT_Cfg_c_ApplicationController.GetMDCParameterInfo();
                        }
                    }
                }
            }
            catch
            {
                throw;
            }

            return objMDCParameter;
        }

        /// <summary>
        /// Method to save the MDC parameters info
        /// </summary>
        internal void SaveMDCParameterInfo(XmlFileHelper.SaveMode saveMode, string fileName, string[] relayState)
        {
            // relayState is handed to XmlFileHelper together with the cached MDC parameters.
            lock (_values)
            {
                XmlFileHelper.SaveMDCParameterInfo(saveMode, objMDCParameter, fileName, relayState);
            }
        }
        #endregion

        #region Ethernet Card Information

        /// <summary>
        /// Method to Read The Ethernet Card Informations from The Meter
        /// </summary>
        internal MBS_o_EthernetCardInfo GetEthernetCardInfo()
        {
            try
            {
                // Same pattern as GetMDCParamterInfo: when comm is null the method skips the read
                // and returns the previous card data.
                lock (objEthernetCardInfo)
                {
                    lock (_lockingObject)
                    {
                        if (_ELT_Cfg_c_ApplicationController.comm != null)
                        {
                            objEthernetCardInfo = _ELT_Cfg_c_ApplicationController.GetEthernetCardInfo();
                        }
                    }
                }
            }
            catch
            {
                throw;
            }

            return objEthernetCardInfo;
        }

        /// <summary>
        /// Method to save Ethernet Settings from the meter
        /// </summary>
        /// <param name="saveMode"> Save Mode</param>
        /// <param name="fileName">file Name</param>
        internal void SaveEthernetCardInfo(XmlFileHelper.SaveMode saveMode, string fileName)
        {
            // Saves objEthernetCardInfo, the last data read from the meter, not the editable
            // EthernetCardInfo property.
            lock (_values)
            {
                XmlFileHelper.SaveEthernetCardInfo(saveMode, objEthernetCardInfo, fileName);
            }
        }
        #endregion

        #region To Write Configuration
        /// <summary>
        /// String-keyed change flags, only stored and exposed; this class never reads or writes
        /// entries itself.
        /// </summary>
        private Dictionary<String, bool> _configurationHasChanged = new Dictionary<string, bool>();

        internal Dictionary<String, bool> ConfigurationHasChanged
        {
            get { return _configurationHasChanged; }
            set { _configurationHasChanged = value; }
        }

        /// <summary>
        /// Null until first needed; the PanelMeterConfiguration getter builds defaults when it
        /// finds null.
        /// </summary>
        private ELT_Cfg_o_MainConfigData _panelMeterConfiguration = null;

        /// <summary>
        /// Assigning null makes the next read rebuild a fresh default structure.
        /// </summary>
        internal ELT_Cfg_o_MainConfigData PanelMeterConfiguration
        {
            get
            {
                if (_panelMeterConfiguration == null)
                {
                    CreatePanelMeterConfigurationStructure();
                }
                return _panelMeterConfiguration;
            }
            set
            {
                _panelMeterConfiguration = value;
            }
        }

        /// <summary>
        /// Replaces the whole main configuration with a new structure holding literal default
        /// values. The constructor, NewConfiguration and the lazy getter call it, so any edits on
        /// the old structure are lost.
        /// </summary>
        private void CreatePanelMeterConfigurationStructure()
        {
            _panelMeterConfiguration = new ELT_Cfg_o_MainConfigData();
            _panelMeterConfiguration.EnergyDef = new ELT_Cfg_o_EnergyDefinitions();

            _panelMeterConfiguration.MaxDemand = new ELT_Cfg_o_MaxDemand();
            // Maximum demand defaults: Dip 15, fixed type on, sliding type off with a sliding
            // period of 0.
            _panelMeterConfiguration.MaxDemand.Dip = 15;
            _panelMeterConfiguration.MaxDemand.FixedType = true;
            _panelMeterConfiguration.MaxDemand.SlidingType = false;
            _panelMeterConfiguration.MaxDemand.SlidingPeriod = 0;

            _panelMeterConfiguration.EgySnapshots = new ELT_Cfg_o_EnergySnapshots();
            _panelMeterConfiguration.EgySnapshots.MinutesSinceMidnight = 0;

            _panelMeterConfiguration.LoadSurvey = new ELT_Cfg_o_LoadSurvey();
            _panelMeterConfiguration.LoadSurvey.EnergyCount = 0;
            // Load survey defaults mirror the maximum demand ones: Sip 15, fixed on, sliding off,
            // Ssp 0.
            _panelMeterConfiguration.LoadSurvey.Sip = 15;
            _panelMeterConfiguration.LoadSurvey.FixedType = true;
            _panelMeterConfiguration.LoadSurvey.SlidingType = false;
            _panelMeterConfiguration.LoadSurvey.Ssp = 0;
            // Four-byte mask that starts all zero, matching an EnergyCount of 0.
            _panelMeterConfiguration.LoadSurvey.LSEnergyBitMask = new byte[4];

            _panelMeterConfiguration.BillingDates = new ELT_Cfg_o_BillingDates();
            _panelMeterConfiguration.BillingDates.NoOfBillDates = 0;

            // The supported-count field is set to int.MinValue rather than left at 0.
            _panelMeterConfiguration.BillingDates.MaximumBillDatesSupported = int.MinValue;
            _panelMeterConfiguration.DSTDefinitions = new ELT_Cfg_o_DSTDefinition();
            _panelMeterConfiguration.DSTDefinitions.DefinitionNumber = 0;

            _panelMeterConfiguration.MetroLED = new ELT_Cfg_o_MetrologicalLED();
            // Same "FF" code and empty mask that LedModbusConfiguration uses for its own defaults.
            _panelMeterConfiguration.MetroLED.Code = "FF";
            _panelMeterConfiguration.MetroLED.LEDMaskCode = string.Empty;

            _panelMeterConfiguration.DisplayConfigs = new ELT_Cfg_o_DisplayConfigs();
            _panelMeterConfiguration.DisplayConfigs.DispOffTimeOut = 5;
            _panelMeterConfiguration.DisplayConfigs.DispOnAutoTimeOut = 5;
            _panelMeterConfiguration.DisplayConfigs.DispOnTimeOut = 5;

            // Modbus settings default to ModbusID 1 and the stored baud-rate value 20, whatever
            // that code maps to in the library.
            _panelMeterConfiguration.ModbusSettings = new ELT_Cfg_o_ModbusSettings();
            _panelMeterConfiguration.ModbusSettings.ModbusBaudRate = 20;
            _panelMeterConfiguration.ModbusSettings.ModbusID = 1;
            _panelMeterConfiguration.InvokeTariff = 5;
            _panelMeterConfiguration.ModuleConfig = new ELT_Cfg_o_ModuleConfiguration();
        }

        /// <summary>
        /// Uses the field directly, not the lazy property, so the structure must already exist.
        /// Each index list is copied element by element into a new list only when the number of
        /// selected energies is at least the list's count. Example: 3 selected energies and
        /// IndexValue [0, 2] gives a new list [0, 2]; 1 selected energy and two indices leaves the
        /// list unchanged.
        /// </summary>
        internal void UpdateSelectedEnergyLists()
        {
            List<int> tempInt = new List<int>();
            if (_panelMeterConfiguration.EnergyDef.SelectedEnergies.Count >= _panelMeterConfiguration.MaxDemand.IndexValue.Count)
            {
                for (int maxdemandIndx = 0; maxdemandIndx < _panelMeterConfiguration.MaxDemand.IndexValue.Count;
                                                                                          maxdemandIndx++)
                {
                    tempInt.Add(_panelMeterConfiguration.MaxDemand.IndexValue[maxdemandIndx]);
                }

                _panelMeterConfiguration.MaxDemand.IndexValue = tempInt;
            }


            // Same copy-and-replace step for the snapshot index list, with the same count
            // condition.
            List<int> tempIntSnap = new List<int>();
            if (_panelMeterConfiguration.EnergyDef.SelectedEnergies.Count >= _panelMeterConfiguration.EgySnapshots.IndexValue.Count)
            {
                for (int snapIndx = 0; snapIndx < _panelMeterConfiguration.EgySnapshots.IndexValue.Count;
                                                                                           snapIndx++)
                {
                    tempIntSnap.Add(_panelMeterConfiguration.EgySnapshots.IndexValue[snapIndx]);
                }

                _panelMeterConfiguration.EgySnapshots.IndexValue = tempIntSnap;
            }
        }
        #region New Configuration
        /// <summary>
        /// Public entry point that resets the editable configuration to defaults; the other lazily
        /// built configuration objects are not reset.
        /// </summary>
        public void NewConfiguration()
        {
            CreatePanelMeterConfigurationStructure();
        }
        #endregion

        private MBS_o_ConfigMetroLED _ledModbusConfiguration = null;

        /// <summary>
        /// Built on first read with code "FF" and empty mask and ID strings; assigning null makes
        /// the next read rebuild these defaults.
        /// </summary>
        internal MBS_o_ConfigMetroLED LedModbusConfiguration
        {
            get
            {
                if (_ledModbusConfiguration == null)
                {
                    _ledModbusConfiguration = new MBS_o_ConfigMetroLED();
                    _ledModbusConfiguration.MetroLEDCode = "FF";
                    _ledModbusConfiguration.MetroLedMaskCode = string.Empty;
                    _ledModbusConfiguration.MetroLedID = string.Empty;
                }
                return _ledModbusConfiguration;
            }
            set
            {
                _ledModbusConfiguration = value;
            }
        }

        private MBS_o_Config_Modules _moduleConfgiData = null;

        /// <summary>
        /// Lazily built empty module configuration; assigning null brings back a fresh one on the
        /// next read.
        /// </summary>
        internal MBS_o_Config_Modules ModuleConfgiData
        {
            get
            {
                if (_moduleConfgiData == null)
                {
                    _moduleConfgiData = new MBS_o_Config_Modules();
                }
                return _moduleConfgiData;
            }
            set
            {
                _moduleConfgiData = value;
            }
        }

        private MBS_o_EthernetCardInfo _ethernetCardInfo = null;

        /// <summary>
        /// Editable Ethernet settings, separate from the card data read by GetEthernetCardInfo;
        /// changing one does not change the other.
        /// </summary>
        internal MBS_o_EthernetCardInfo EthernetCardInfo
        {
            get
            {
                if (_ethernetCardInfo == null)
                {
                    _ethernetCardInfo = new MBS_o_EthernetCardInfo();
                }
                return _ethernetCardInfo;
            }
            set
            {
                _ethernetCardInfo = value;
            }
        }


        private MBS_o_EnergyDependentConfigData _energyDefModbusConfiguration = null;

        /// <summary>
        /// Built on first read by CreateEnergyDefModbusConfiguration; assigning null brings the
        /// defaults back.
        /// </summary>
        internal MBS_o_EnergyDependentConfigData EnergyDefModbusConfiguration
        {
            get
            {
                if (_energyDefModbusConfiguration == null)
                {
                    CreateEnergyDefModbusConfiguration();
                }

                return _energyDefModbusConfiguration;
            }
            set
            {
                _energyDefModbusConfiguration = value;
            }
        }
        /// <summary>
        /// Sets all bitmasks, the MD reset, Dsp, SSP and snapshot time to 0, and Dip and SIP to 15,
        /// the same Dip and Sip defaults as the main configuration structure.
        /// </summary>
        private void CreateEnergyDefModbusConfiguration()
        {
            _energyDefModbusConfiguration = new MBS_o_EnergyDependentConfigData();

            _energyDefModbusConfiguration.MbsEDConfig = new MBS_o_ConfigEnergyDefinition();
            _energyDefModbusConfiguration.MbsEDConfig.EnergyBitMask = 0;

            _energyDefModbusConfiguration.MbsMDConfig = new MBS_o_ConfigMDInfo();
            _energyDefModbusConfiguration.MbsMDConfig.Dip = 15;
            _energyDefModbusConfiguration.MbsMDConfig.Dsp = 0;
            _energyDefModbusConfiguration.MbsMDConfig.MDBitMask = 0;
            _energyDefModbusConfiguration.MbsMDConfig.MDReset = 0;

            _energyDefModbusConfiguration.MbsSnapshotConfig = new MBS_o_ConfigSnapshots();
            _energyDefModbusConfiguration.MbsSnapshotConfig.SnapshotBitmask = 0;
            _energyDefModbusConfiguration.MbsSnapshotConfig.SnapshotTime = 0;

            _energyDefModbusConfiguration.MbsLoadSurveyConfig = new MBS_o_ConfigLoadSurvey();
            _energyDefModbusConfiguration.MbsLoadSurveyConfig.ParameterBitmask = 0;
            _energyDefModbusConfiguration.MbsLoadSurveyConfig.SIP = 15;
            _energyDefModbusConfiguration.MbsLoadSurveyConfig.SSP = 0;
        }
        #endregion

        #region Reset MD Values Inside Panel Meter
        /// <summary>
        /// Reset The MD Values Inside Panel Meter
        /// </summary>
        internal String ResetMDValues()
        {
            // The lock covers the connection check and the reset request, so no other controller
            // call can run between them.
            lock (_lockingObject)
            {
                if (_ELT_Cfg_c_ApplicationController.comm != null)
                {
                    try
                    {
                        // A false result becomes the failure string, while exceptions go to the
                        // caller unchanged, unlike SetTime, which turns them into text.
                        if (_ELT_Cfg_c_ApplicationController.PerformMDReset())
                        {
                            return Resources.OperationSuccess;
                        }
                        return Resources.OperationFailure;
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                }
                return Resources.ConnectionNotInitialized;
            }
        }
        #endregion

        #region Set Time
        /// <summary>
        /// Set Time
        /// </summary>
        internal String SetTime(DateTime dateTime, bool ForcedTime)
        {
            // ForcedTime is passed through to the controller's SetTime without interpretation
            // here.
            lock (_lockingObject)
            {
                if (_ELT_Cfg_c_ApplicationController.comm != null)
                {
                    try
                    {
                        if (_ELT_Cfg_c_ApplicationController.SetTime(dateTime, ForcedTime))
                        {
                            return Resources.OperationSuccess;
                        }
                        return Resources.OperationFailure;
                    }
                    catch (Exception ex)
                    {
                        // The exception message is returned in place of a status string, so
                        // callers compare against the resource strings to tell success from error
                        // text.
                        return ex.Message;
                    }
                }
                return Resources.ConnectionNotInitialized;
            }
        }
        #endregion

        #region Set Modbus Baud rate
        /// <summary>
        /// Set Modbus Baud rate
        /// </summary>
        internal String SetModbusBaudrate(int baudRate)
        {
            // Sends only the baud-rate value to the meter; the local serial connection's Baudrate
            // property is not changed here.
            lock (_lockingObject)
            {
                if (_ELT_Cfg_c_ApplicationController.comm != null)
                {
                    try
                    {
                        if (_ELT_Cfg_c_ApplicationController.SetModbusBaudRate(baudRate))
                        {
                            return Resources.OperationSuccess;
                        }
                        return Resources.OperationFailure;
                    }
                    catch (Exception ex)
                    {
                        // Errors come back as message text, just as in SetTime.
                        return ex.Message;
                    }
                }
                return Resources.ConnectionNotInitialized;
            }
        }
        #endregion

        #region Send Configuration
        /// <summary>
        /// Send Configuration
        /// </summary>
        internal String SendConfiguration(String product_Id, string configurationFile, uint aHiKeyValue)
        {
            // Reads the meter's general information before sending, so the meter variant can be
            // checked against product_Id; the whole sequence runs under the shared lock.
            lock (_lockingObject)
            {
                if (_ELT_Cfg_c_ApplicationController.comm != null)
                {
                    MBS_o_MeterGeneralInformation metergeneralInformation = null;
                    try
                    {
                        metergeneralInformation = null;
                        metergeneralInformation = ApplicationController.GetMeterGeneralInformation();
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }

                    if (metergeneralInformation != null)
                    {
                        // Compares the three characters after the first '-' in ProductCode with
                        // product_Id. Example: "AB-123X" gives IndexOf 2, start 3, text "123".
                        // With no '-', IndexOf is -1, so the first three characters are compared.
                        // Fewer than three characters after that start make Substring throw
                        // ArgumentOutOfRangeException.
                        if (metergeneralInformation.ProductCode.Substring(metergeneralInformation.ProductCode.IndexOf('-') + 1, 3) == product_Id)
                        {
                            try
                            {
                                // Send errors come back as message text, but a variant mismatch is
                                // thrown as an exception carrying the VariantMismatch resource
                                // text.
                                _ELT_Cfg_c_ApplicationController.SendConfiguration(product_Id, configurationFile, aHiKeyValue);
                                return Resources.OperationSuccess;
                            }
                            catch (Exception ex)
                            {
                                return ex.Message;
                            }
                        }
                        else
                        {
                            throw new Exception(Resources.VariantMismatch);
                        }
                    }
                }
                else
                {
                    return Resources.ConnectionNotInitialized;
                }
                // Reached only when general information came back null; the caller then gets an
                // empty string rather than a status text.
                return string.Empty;
            }
        }
        #endregion

        #region Perform Commissioning
        /// <summary>
        /// Performs Commissiong
        /// </summary>
        internal String PerformCommissiong(MBS_o_CommissioningInfo commissioningInfo)
        {
            // A false result from the controller becomes the failure string; exceptions go to the
            // caller.
            lock (_lockingObject)
            {
                if (_ELT_Cfg_c_ApplicationController.comm != null)
                {
                    try
                    {
                        if (_ELT_Cfg_c_ApplicationController.PerformCommissiong(commissioningInfo))
                        {
                            return Resources.OperationSuccess;
                        }
                        return Resources.OperationFailure;
                    }
                    catch (Exception)
                    {
                        throw;
                    }

                }
                return Resources.ConnectionNotInitialized;
            }
        }
        #endregion

        #region Perform Commission For Energy Power Unit
        /// <summary>
        /// Performs Commissiong for Energy, Power Unit, Power Factor Config and Ctd And Ptd
        /// </summary>
        internal String PerformCommForEnergyPowerUnit(MBS_o_CommEnergyPowerUnitInfo commEnergyPowerUnitValues)
        {
            // Writes the supplied unit values through the controller and maps its bool result to
            // the resource strings; exceptions reach the caller.
            lock (_lockingObject)
            {
                if (_ELT_Cfg_c_ApplicationController.comm != null)
                {
                    try
                    {
                        if (_ELT_Cfg_c_ApplicationController.PerformCommForEnergyPowerUnit(commEnergyPowerUnitValues))
                        {
                            return Resources.OperationSuccess;
                        }
                        return Resources.OperationFailure;
                    }
                    catch (Exception)
                    {
                        throw;
                    }

                }
                return Resources.ConnectionNotInitialized;
            }
        }

        /// <summary>
        /// Read Energy,Power Factor Config and Power Unit values
        /// </summary>
        internal String PerformReadingEnergyPowerUnit(MBS_o_CommEnergyPowerUnitInfo commEnergyPowerUnitValues)
        {
            // Passes the caller's object to the controller's read operation and reports only
            // success or failure as text; exceptions reach the caller.
            lock (_lockingObject)
            {
                if (_ELT_Cfg_c_ApplicationController.comm != null)
                {
                    try
                    {
                        if (_ELT_Cfg_c_ApplicationController.PerformReadingEnergyPowerUnit(commEnergyPowerUnitValues))
                        {
                            return Resources.OperationSuccess;
                        }
                        return Resources.OperationFailure;
                    }
                    catch (Exception)
                    {
                        throw;
                    }

                }
                return Resources.ConnectionNotInitialized;
            }
        }
        #endregion

        #region Perform Modbus Communication Setting
        /// <summary>
        /// Performs Modbus Communication Setting
        /// </summary>
        internal String PerformModbusCommunicationSetting(MBS_o_ModbusCommunication communicationInfo)
        {
            // Follows the same pattern as the other Perform methods: connection check under the
            // lock, bool result mapped to resource text, and exceptions rethrown.
            lock (_lockingObject)
            {
                if (_ELT_Cfg_c_ApplicationController.comm != null)
                {
                    try
                    {
                        if (_ELT_Cfg_c_ApplicationController.PerformModbusCommunicationSetting(communicationInfo))
                        {
                            return Resources.OperationSuccess;
                        }
                        return Resources.OperationFailure;
                    }
                    catch (Exception)
                    {
                        throw;
                    }

                }
                return Resources.ConnectionNotInitialized;
            }
        }
        #endregion
    }
}
