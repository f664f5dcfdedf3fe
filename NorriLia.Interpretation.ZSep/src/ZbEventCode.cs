/*
 * Gives each meter event a ushort code, numbered without gaps from 0x00 to 0xA8 and grouped by
 * log: hardware, supply quality, operating condition, tamper, supply status, prepayment,
 * communication, security, informative, load limit, and change of tenancy or supplier. Later
 * additions cover auxiliary supply, measurement units, per-phase voltage and current, and generic
 * configuration events. Casting any other ushort to this enum gives an unnamed value.
 */
using System.Linq;

namespace NorriLia.Interpretation.ZSep
{
    /* Clause D.3.2.2.6.9 Table 322  401 */
    /// <summary>
    /// Event code for each log, any event code not listed in this table shall be treated as Reserved
    /// refer clause D.3.2.2.6 from ZigBee spec
    /// </summary>
    public enum ZbEventCode : ushort
    {
        /** Hardware */ 

        ClockInvalid = 0x00,
        LowBattery = 0x01,
        BatteryFailure = 0x02,
        DeviceMemoryError = 0x03,
        ProgramFault = 0x04,
        AmbientTemperatureExceeded = 0x05,

        /** Supply Quality */ 

        SwitchWeldOccurrence           = 0x06,
        SwitchWeldRestoration          = 0x07,
        OverVoltagePhase_1         = 0x08,
        NormalVoltagePhase_1            = 0x09,
        UnderVoltagePhase_1        = 0x0A,
        NoVoltagePhase_1                 = 0x0B,
        OverVoltagePhase_2         = 0x0C,
        Normal_Voltage_Phase_2          = 0x0D,
        UnderVoltagePhase_2        = 0x0E,
        NoVoltagePhase_2                 = 0x0F,
        OverVoltagePhase_3         = 0x10,
        NormalVoltagePhase_3            = 0x11,
        UnderVoltagePhase_3        = 0x12,
        NoVoltagePhase_3                 = 0x13,
        PowerLoss                      = 0x14,
        PowerON                        = 0x15,
        VoltageImbalanceOccurrence     = 0x16,
        VoltageImbalanceRestoration    = 0x17,
        IncorrectVoltagePolarity       = 0x18,
        GasMeterFastRepotingStarted    = 0x19,
        GasMeterFastRepotingStopped    = 0x1A,
        MaximumDemandExceeded          = 0x1B,
        /** Operating Condition */ 
        MeterConfigurationReceived      = 0X1C,
        MeterConfigurationSectionActivated = 0X1D,
        SwitchedToPrepaymentMode        = 0X1E,
        SwitchedToCreditMode            = 0X1F,
        DemandLimitConfiguration        = 0x20,
        ProfileConfiguration            = 0x21,
        DstConfiguration                = 0x22,
        EventConfiguration              = 0x23,
        Timeset                         = 0x24,
        DelayedMeterConfigurationCancelled = 0x25,
        PaymentCardIdUpdate             = 0x26,
        SiteIdUpdate                    = 0x27,
        BomdReportConfigurationChanged  = 0x28,
        OnDemandBilling                 = 0x29,
        DstEnabled                      = 0x2A,
        DstDisabled                     = 0x2B,
        FirmwareReceived                = 0x2C,
        FirmwareActivated               = 0x2D,
        SecurityClearanceGranted        = 0x2E,
        SecurityClearanceReleased       = 0x2F,
        /** Tamper Detect */ 

        MagneticFieldOccurrence        = 0x30,
        MagneticFieldRestoration       = 0x31,
        TerminalCoverRemoved           = 0x32,
        TerminalCoverClosed            = 0x33,
        MeterBatteryCoverRemoved       = 0x34,
        MeterBatteryCoverClosed        = 0x35,
        CommunicationModuleRemoval     = 0x36,
        CommunicationModuleConnected   = 0x37,
        ReverseRunOccurrenceReverseFlow  = 0x38,
        ReverseRunRestorationReverseFlow = 0x39,

        /** Supply Status */ 

        SwitchWeldOccurrenceAuxiliarySwitch1 = 0x3A,
        SwitchWeldRestorationAuxiliarySwitch1 = 0x3B,
        SwitchWeldOccurrenceAuxiliarySwitch2 = 0x3C,
        SwitchWeldRestorationAuxiliarySwitch2 = 0x3D,
        NoVoltageWithCurrentOccurrencePhase1Element1 = 0x3E,
        NoVoltageWithCurrentRestorationPhase1Element1 = 0x3F,
        NoVoltageWithCurrentOccurrencePhase2Element2 = 0x40,
        NoVoltageWithCurrentRestorationPhase2Element2 = 0x41,
        NoVoltageWithCurrentOccurrencePhase3Element3 = 0x42,
        NoVoltageWithCurrentRestorationPhase3Element3 = 0x43,
        TiltTamperOccurrence       = 0x44,
        TiltTamperRestoration      = 0x45,
        ExcessiveGasFlowOccurrence = 0x46,
        ExcessiveGasFlowRestoration = 0x47,
        UtrnAttack                 = 0x48,
        BatteryRemoval             = 0x49,
        InvalidFirmwareUpgradeRequest = 0x4A,
        /// <summary>
        /// The three main supply states follow in order: restored on at 0x4B, off-armed at 0x4C and
        /// off at 0x4D.
        /// </summary>
        SupplyONRestorationOfSupply = 0x4b,
        SupplyOFFArmed              = 0x4c,
        SupplyOFF                   = 0x4d,

        /** Prepayment */ 

        UtrnTransaction             = 0x4E,
        LowCredit                   = 0x4F,
        EmergencyCreditOffered      = 0x50,
        EmergencyCreditInAccepted   = 0x51,
        CreditExhausted             = 0x52,
        EmergencyCreditInUse        = 0x53,
        LowEmergencyCredit          = 0x54,
        EmergencyCreditExhausted    = 0x55,
        FriendlyCreditAboutToExpire = 0x56,
        FriendlyCreditExpire        = 0x57,
        DebtSettingChange           = 0x58,
        DebtCollectionCompleted     = 0x59,
        AccountUpdate               = 0x5A,

        /** Communication */ 

        HanCommunicationFailure     = 0x5B,
        HanCommunicationOK          = 0x5C,
        UnusualHanTraffic           = 0x5D,
        HanJoined                   = 0x5E,
        HanLeft                     = 0x5F,
        InstallationOver            = 0x60,

        /** Security */ 

        SystemParameterSettingsChanged = 0X61,
        PasswordChanged                = 0x62,
        DeviceUnlocked                 = 0x63,
        DeviceLocked                   = 0x64,
        DeviceKeysChanged              = 0x65,
        HesPublicKeyChanged            = 0x66,
        ExcessCommunicationonLocalPort = 0x67,
        ExcessCommunicationofRemotePort = 0x68,
        ToomanyKeypadOperations        = 0x69,
        TooManyUnlockAttempts          = 0x6A,
        TooManyFirmwareDownloadAttempts = 0x6B,
        TooManyLockAttempts            = 0x6C,
        TooManySignatureVerification   = 0x6D,
        TooManyRequeststoChangeECDHPublicKey = 0x6E,
        TooManyRequeststoChangeDeviceKeys = 0x6F,

        /** Informative */ 

        BatteryReplaced                = 0x70,
        ResetCounters                  = 0x71,
        DataDisclosureSettingChanged   = 0x72,
        ExcessBatteryUsed              = 0x73,
        VoltageSagPhase1            = 0x74,
        VoltageSwellPhase1           = 0x75,
        ExtremeOverVoltagePhase1     = 0x76,
        ExtremeUnderVoltagePhase1    = 0x77,
        TooManySwitchOrValveOperation = 0x78,


        /** Load Limit */

        OverLoadOccurrence          = 0x79,
        OverLoadRestoration         = 0x7A,


        /** COT COS */ 

        ChangeOfTenancyRequestReceived  = 0x7B,
        ChangeOfTenancyRequestProcessed = 0x7C,
        ChangeOfSupplierRequestReceived = 0x7D,
        ChangeOfSupplierRequestProcessed= 0x7E,
        UnauthorizedAccess = 0x7F,
        UnauthorizedAccessAttack = 0x80,

        /// <summary>
        /// Codes 0x81 to 0x9B follow with no group heading: auxiliary supply control, per-element
        /// reverse run pairs at 0x84 to 0x89, measurement unit events at 0x8A to 0x8D, phase 2 and
        /// 3 voltage codes, and per-element overcurrent pairs at 0x96 to 0x9B.
        /// </summary>
        AuxiliarySupplyControlRequestReceived = 0x81,
        AuxiliarySupplyON = 0x82,
        AuxiliarySupplyOFF = 0x83,
        ReverseRunOccurrencePhase1Element1 = 0x84,
        ReverseRunRestorationPhase1Element1 = 0x85,
        ReverseRunOccurrencePhase2Element2 = 0x86,
        ReverseRunRestorationPhase2Element2 = 0x87,
        ReverseRunOccurrencePhase3Element3 = 0x88,
        ReverseRunRestorationPhase3Element3 = 0x89,
        MeasurementUnitError = 0x8A,
        MeasurementUnitChange = 0x8B,
        MeasurementUnitCommunicationFailed = 0x8C,
        MeasurementUnitCommunicationResumed = 0x8D,
        /// <summary>
        /// Phase 2 and 3 voltage codes are grouped by kind, not by phase: sags at 0x8E and 0x8F,
        /// swells at 0x90 and 0x91, extreme over at 0x92 and 0x93, and extreme under at 0x94 and
        /// 0x95.
        /// </summary>
        VoltageSagPhase2 = 0x8E,
        VoltageSagPhase3 = 0x8F,
        VoltageSwellPhase2 = 0x90,
        VoltageSwellPhase3 = 0x91,
        ExtremeOverVoltagePhase2 = 0x92,
        ExtremeOverVoltagePhase3 = 0x93,
        ExtremeUnderVoltagePhase2 = 0x94,
        ExtremeUnderVoltagePhase3 = 0x95,
        OverCurrentOccurrencePhase1Element1 = 0x96,
        OverCurrentRestorationPhase1Element1 = 0x97,
        OverCurrentOccurrencePhase2Element2 = 0x98,
        OverCurrentRestorationPhase2Element2 = 0x99,
        OverCurrentOccurrencePhase3Element3 = 0x9A,
        OverCurrentRestorationPhase3Element3 = 0x9B,
        /**Generic */
        LocalConfigurationEnabled = 0x9C,
        LocalConfigurationDisabled = 0x9D,
        RegisterReset = 0x9E,
        RippleControlReceiverConfigurationReceived = 0x9F,
        RippleControlReceiverConfigurationActivated = 0xA0,
        CalorificValueChanged = 0xA1,
        TimeSourceChanged = 0xA2,
        /// <summary>
        /// Auxiliary switch 3 reports switch failure here, whereas switches 1 and 2 report switch
        /// weld at 0x3A to 0x3D.
        /// </summary>
        SwitchFailureOccurrenceAuxiliarySwitch3 = 0xA3,
        SwitchFailureRestorationAuxiliarySwitch3 = 0xA4,
        OverrideTariffScheduleReceived = 0xA5,
        OverrideTariffScheduleCancelled = 0xA6,
        OverrideTariffScheduleActivated = 0xA7,
        OverrideTariffScheduleDeactivated = 0xA8

    }
}
