/*
 * Holds the power quality section of a configuration: event alarm settings with their limits,
 * waveform and RMS logger settings, channel lists and pre and post counts. Cfg_PowerQualityEvent
 * is the section container. Cfg_PowerQualityEventAlarms_Parameters describes one alarm with
 * optional thresholds and digital output and LED choices. PowerQualityLoggers,
 * PowerQualityChannels and PowerQualityEvents describe logger, channel and event entries. Several
 * values are reachable both as public fields and as properties over those same fields, so writing
 * either one changes what the other returns.
 */
using System;
using System.Collections.Generic;
using ZalviLin;

namespace VelriNex.ConfigurationData
{
    public class Cfg_PowerQualityEvent
    {

        #region "Variables"
        StructSectionMaster ObjSectionInfo;
        bool SectionConfigured;
        #endregion

        #region "Configured Data"

        public List<Cfg_PowerQualityEventAlarms_Parameters> ObjListPowerQualityEvent { get; set; }
        public List<PowerQualityLoggers> FPowerQualityLoggers { get; set; }
        public List<PowerQualityChannels> FWaveformPowerQualityChannels { get; set; }
        public List<PowerQualityChannels> FRMSPowerQualityChannels { get; set; }
        public List<PowerQualityEvents> FPowerQualityEvent { get; set; }   
        
        /// <summary>
        /// These public fields are the storage behind FChannelAvailableWF and FChannelAvailableRMS,
        /// so a write through either the field or the property is seen through both.
        /// </summary>
        public bool ChannelAvailableWF = false;
        public bool ChannelAvailableRMS = false;

        /// <summary>
        /// This float field and the auto-property MainSignlVoltagechnl1 differ only in letter case
        /// and hold two separate values; setting one leaves the other unchanged.
        /// </summary>
        public float MainSignlVoltageChnl1 = 0;
        /// <summary>
        /// Storage behind FDisablePQSection.
        /// </summary>
        public bool DisablePQSection = false;

        /// <summary>
        /// Plain public fields with no property over them; both start false.
        /// </summary>
        public bool Waveformlogger = false;
        public bool RMSlogger = false;

        public StructSectionMaster FObjSectionInfo
        {
            get
            {
                return ObjSectionInfo;
            }
            set
            {
                ObjSectionInfo = value;
            }
        }

        public bool FDisablePQSection
        {
            get
            {
                return DisablePQSection;
            }
            set
            {
                DisablePQSection = value;
            }

        }

        public bool FSectionConfigured
        {
            get
            {
                return SectionConfigured;
            }
            set
            {
                SectionConfigured = value;
            }
        }

        public bool FChannelAvailableWF
        {
            get
            { return ChannelAvailableWF; }
            set
            {
                ChannelAvailableWF = value;
            }
        }

        public bool FChannelAvailableRMS
        {
            get
            { return ChannelAvailableRMS; }
            set
            {
                ChannelAvailableRMS = value;
            }
        }

        /// <summary>
        /// Starts at 0; nothing here ties it to the channel lists.
        /// </summary>
        public int ChanelSelectedvalue { get; set; }

        /// <summary>
        /// The three limits are null until assigned.
        /// </summary>
        public LimitRecord FRMSLimit { get; set; }

        public LimitRecord FWaveformLimit { get; set; }
        public LimitRecord FMainSignalVoltageChannelsLimit { get; set; }

        public float MainSignlVoltagechnl1 { get; set; }

        /// <summary>
        /// The pre and post counts start at 0; nothing here copies them from or to a
        /// PowerQualityLoggers entry.
        /// </summary>
        public int PreRMS { get; set; }
        public int PostRMS { get; set; }
        public int PreWave { get; set; }
        public int PostWave { get; set; }
        public string FMeterType { get; set; }

        #endregion
    }

    /// <summary>
    /// Describes one alarm. IsSelected and IsEnabled are public fields that FIsSelected and
    /// FIsEnabled also read and write.
    /// </summary>
    public class Cfg_PowerQualityEventAlarms_Parameters
    {
        public bool IsSelected = false;
        public bool IsEnabled = false;
        public string EventName  {get;set;}
        
        /// <summary>
        /// Nullable thresholds, so null marks a limit that was not given. Callers must check
        /// HasValue before reading Value.
        /// </summary>
        public double? FOccurrenceLimit{get;set;}
        public double? FLowerOccurrenceLimit{get;set;}
        public double? FRestorationLimit{get;set;}
        
        public bool FIsDigitalOutput{get;set;}
        public string FDigitalOPKey{get;set;}
        public string FDigitalOutputPinNo{get;set;}
        
        public bool FLED1{get;set;}
        public bool FLED2{get;set;}

        public int ParameterCode { get; set; }

        public int AlarmCodeDigitalIO { get; set; }

        public bool IsSlidingRefConfigured { get; set; }

        /// <summary>
        /// Null until assigned; the constructor does not create it.
        /// </summary>
        public List<PowerQualityEventAlarmLimitDetail> FPowerQualityEventAlarmLimitDetails { get; set; }

        /// <summary>
        /// Sets both flags to false again, which their field initializers have already done.
        /// </summary>
        public Cfg_PowerQualityEventAlarms_Parameters()
        {
            IsSelected = false;
            IsEnabled = false;
        }
        public bool FIsSelected
        {
            get
            {
                return IsSelected;
            }
            set
            {
                IsSelected = value;
            }
        }
        public bool FIsEnabled
        {
            get
            {
                return IsEnabled;
            }
            set
            {
                IsEnabled = value;
            }
        }
    }

    public class PowerQualityLoggers
    {
        /// <summary>
        /// Nullable, so it has three states: true, false, and null when never set.
        /// </summary>
        public Nullable<bool> IsEventLoggerSuppported { get; set; }

        public int PreValueRMS { get; set; }
        public int PostValueRMS { get; set; }
        public int PreValueWave { get; set; }
        public int PostValueWave { get; set; }

        public int ChannelCount { get; set; }

        /// <summary>
        /// The cycle bounds and default start at 0. Nothing here keeps SelectedCycleValue between
        /// MinCycleValue and MaxCycleValue.
        /// </summary>
        public int MinCycleValue { get; set; }
        public int MaxCycleValue { get; set; }
        public int CycleDefaultValue { get; set; }
        public int SelectedCycleValue { get; set; }

       
    }

    public class PowerQualityEventAlarmLimitDetail
    {
        public float FIncrementAllowed { get; set; }

        public string FUnitValue { get; set; }

        public string FLimitType { get; set; }

        /// <summary>
        /// The default and both bounds are nullable, so null means that value is absent.
        /// FIncrementAllowed is a plain float and starts at 0.
        /// </summary>
        public Nullable<float> FDefaultValue { get; set; }

        public Nullable<float> FMaxValue { get; set; }

        public Nullable<float> FMinValue { get; set; }
    }

    public class PowerQualityChannels
    {
        public int FChannelMstRefNo { get; set; }

        public int ParameterCode { get; set; }

        public string FChannelName { get; set; }

        public string FMeterWireType { get; set; }

        /// <summary>
        /// Selection flag for the channel, false until set.
        /// </summary>
        public bool FIsChanelSelected { get; set; }
     

    }

    public class PowerQualityEvents
    {
        public string FEventName { get; set; }

        public int ParameterCode { get; set; }

        public int AlarmCodeDigitalIO { get; set; } 
    }
}
