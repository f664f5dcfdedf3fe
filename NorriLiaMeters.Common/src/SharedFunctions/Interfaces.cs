/*
 * Declares contracts for configuration frames. Each frame pairs Clear with LoadConfig, which takes
 * one or more configuration objects, and SaveConfig, which takes the same objects plus an
 * activation time and an issuer id and returns a bool. The time frames take the sync, zone and
 * log-threshold configurations together, matching the separate pack and unpack classes for each.
 * IPrintConfiguration is the only interface without that shape; it takes a MigraDoc Section for
 * PDF output.
 */
using NorriLia.Interpretation.ZSep;
using NorriLiaMeters.Common.ConfigurationData;
using MigraDocCore.DocumentObjectModel;
using System;

namespace NorriLiaMeters.Common.SharedFunctions
{
    public interface IGbsmEventsConfigFrame
    {
        void Clear();
        void LoadConfig(EventConfiguration eventsconfig);
        /// <summary>
        /// Every SaveConfig in this file takes activationTime and issuerId after its configuration
        /// objects, so whichever frame is saving needs both values.
        /// </summary>
        bool SaveConfig(EventConfiguration eventsconfig, DateTime activationTime, uint issuerId);
    }

    public interface IGbsmSetPasswordFrame
    {

        void Clear();
        void LoadConfig(SetPasswordConfiguration passwordConfig);
        bool SaveConfig(SetPasswordConfiguration passwordConfig, DateTime activationTime, uint issuerId);       
        /// <summary>
        /// These overloads also accept DisplayResolutionConfiguration, so an implementer of this
        /// frame must handle both the password and the display-resolution type. The compiler picks
        /// the overload by argument type.
        /// </summary>
        void LoadConfig(DisplayResolutionConfiguration passwordConfig);
        bool SaveConfig(DisplayResolutionConfiguration passwordConfig, DateTime activationTime, uint issuerId);

    }


    public interface IGbsmMPANandMPRNConfigFrame
    {
        void Clear();
        void LoadConfig(MpanAndMpranConfiguration mpanmprncconfig);
        bool SaveConfig(MpanAndMpranConfiguration mpanmprncconfig, DateTime activationTime, uint issuerId);
    }

    public interface IGbsmTimeSyncConfigFrame
    {
        void Clear();
        /// <summary>
        /// The three time configurations are passed together, so a caller needs all three objects
        /// before loading, for example by running each class's Unpack.
        /// </summary>
        void LoadConfig(TimeSyncConfiguration timesyncconfig, TimeZoneConfiguration timezonecongig, TimeSyncLogThresholdConfiguration timesynclogthconfig);
        bool SaveConfig(TimeSyncConfiguration timesyncconfig, TimeZoneConfiguration timezonecongig, TimeSyncLogThresholdConfiguration timesynclogthconfig, DateTime activationTime, uint issuerId);
    }

    public interface IGbsmTimeConfigFrame
    {
        void Clear();
        void LoadConfig(TimeSyncConfiguration timesyncconfig, TimeZoneConfiguration timezonecongig, TimeSyncLogThresholdConfiguration timesynclogthconfig, TimeControlParamConfiguration TimeControlParamConfig);
        /// <summary>
        /// TimeControlParamConfiguration comes last, after activationTime and issuerId, not beside
        /// the other configurations. Positional calls must follow that order.
        /// </summary>
        bool SaveConfig(TimeSyncConfiguration timesyncconfig, TimeZoneConfiguration timezonecongig, TimeSyncLogThresholdConfiguration timesynclogthconfig, DateTime activationTime, uint issuerId, TimeControlParamConfiguration TimeControlParamConfig);
    }

    //Heat interface
    public interface IGbsmHeatParamConfigFrame
    {
        void Clear();
        void LoadConfig(HeatParameterConfiguration heatParamConfig);
        bool SaveConfig(HeatParameterConfiguration heatParamConfig, DateTime activationTime, uint issuerId);
    }

    public interface IGbsmCurrencyConfigFrame
    {
        void Clear();
        /// <summary>
        /// The currency frame also needs the meter configuration, the same type that
        /// IGbsmMeterConfigFrame takes on its own.
        /// </summary>
        void LoadConfig(MeterConfiguration config, CurrencyConfiguration currconfig);
        bool SaveConfig(MeterConfiguration config, CurrencyConfiguration currconfig, DateTime activationTime, uint issuerId);
    }

    public interface IGbsmBOMDConfigFrame
    {
        void Clear();
        void LoadConfig(BomdConfiguration bomdconfig);
        bool SaveConfig(BomdConfiguration bomdconfig, DateTime activationTime, uint issuerId);
    }

    public interface IGbsmBoostnDiversityConfigFrame
    {
        void Clear();
        void LoadConfig(BoostnDiversityConfiguration boostndiversityconfig);
        bool SaveConfig(BoostnDiversityConfiguration boostndiversityconfig, DateTime activationTime, uint issuerId);
    }

    public interface IGbsmDSTConfigFrame
    {
        void Clear();
        void LoadConfig(DstConfiguration dstconfig);
        bool SaveConfig(DstConfiguration dstconfig, DateTime activationTime, uint issuerId);
    }

    public interface IGbsmPTimeandLimitsConfigFrame
    {
        void Clear();
        /// <summary>
        /// Two configurations are loaded and saved together, LimitsConfiguration first and
        /// PTimeConfiguration second.
        /// </summary>
        void LoadConfig(LimitsConfiguration limittconfig, PTimeConfiguration ptimeconfig);
        bool SaveConfig(LimitsConfiguration limitconfig, PTimeConfiguration ptimeconfig, DateTime activationTime, uint issuerId);
    }

    public interface IGbsmMeterConfigFrame
    {
        void Clear();
        void LoadConfig(MeterConfiguration config);
        bool SaveConfig(MeterConfiguration config, DateTime activationTime, uint issuerId);
    }

    public interface IGbsmMultiElementEventsConfigFrame
    {
        void Clear();
        void LoadConfig(EvtConfigurationMultiElement eventsconfig);
        bool SaveConfig(EvtConfigurationMultiElement eventsconfig, DateTime activationTime, uint issuerId);
    }

    public interface IGbsmHeatEventsConfigFrame
    {
        void Clear();
        void LoadConfig(EvtConfiguration eventsconfig);
        bool SaveConfig(EvtConfiguration eventsconfig, DateTime activationTime, uint issuerId);
    }

    public interface IGbsmParameterConfigFrame
    {
        void Clear();
        void LoadConfig(PProfileConfiguration ppconfig);
        bool SaveConfig(PProfileConfiguration ppconfig, DateTime activationTime, uint issuerId);
    }

    public interface IPrintConfiguration
    {

        /// <summary>
        /// This contract has no load or save step; the implementer writes into the MigraDoc Section
        /// passed in.
        /// </summary>
        void PrintData(Section PdfSection);
    }
    public interface IGbsmBoostConfigurationnSwitchStatusAtPDD
    {
        void Clear();
        /// <summary>
        /// The parameter is named boostndiversityconfig although its type is
        /// BoostConfigurationnSwitchStatusAtPDD. Named arguments must use that name.
        /// </summary>
        void LoadConfig(BoostConfigurationnSwitchStatusAtPDD boostndiversityconfig);
        bool SaveConfig(BoostConfigurationnSwitchStatusAtPDD boostndiversityconfig, DateTime activationTime, uint issuerId);
    }
    public interface IGbsmDemandLimitConfigFrame
    {
        void Clear();
        /// <summary>
        /// Here too the parameter name bomdconfig stands for a DemandLimitConfiguration, which
        /// matters for named arguments.
        /// </summary>
        void LoadConfig(DemandLimitConfiguration bomdconfig);
        bool SaveConfig(DemandLimitConfiguration bomdconfig, DateTime activationTime, uint issuerId);
    }

    public interface IGbsmMetroLedConfigFrame
    {
        void Clear();
        void LoadConfig(MetroLedConfiguration MetroLEdconfig);
        bool SaveConfig(MetroLedConfiguration MetroLEdconfig, DateTime activationTime, uint issuerId);
    }
    public interface IGbsmSetDisplayConfigFrame
    {
        void Clear();
        void LoadConfig(ConfigDisplaySettings displayconfig);
        bool SaveConfig(ConfigDisplaySettings displayconfig, DateTime activationTime, uint issuerId);
    }

    public interface IGbsmBoostnDiversityMultiSwitchConfigFrame
    {
        void Clear();
        /// <summary>
        /// The multi-switch frame takes its own configuration type, separate from the one
        /// IGbsmBoostnDiversityConfigFrame takes.
        /// </summary>
        void LoadConfig(BoostnDiversityMultiSwitchConfig boostndiversityconfig);
        bool SaveConfig(BoostnDiversityMultiSwitchConfig boostndiversityconfig, DateTime activationTime, uint issuerId);
    }

}
