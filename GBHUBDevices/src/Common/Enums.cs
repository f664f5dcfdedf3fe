/*
 * Shared enumerations for link state, gateway requests and statuses, vending and UTRN options,
 * ZigBee cluster ids and gateway settings. Most members are numbered by position from 0, so
 * inserting or reordering members changes their numeric values. Explicit values mark the places
 * where numbering starts elsewhere or jumps. RegistrationMode and RfMode are the types of
 * GatewayConfiguration contract fields.
 */
using System;

using GBHUBDevices.GatewayContracts;

namespace GBHUBDevices.Common
{
    /// <summary>
    /// None is 0, the default for an unset field of this type.
    /// </summary>
    public enum CommComponentState
    {
        None,
        ConnectionIdle,
        SendReady,
        SendStarted,
        SendCompleted,
        ReceiveReady,
        ReceiveStarted,
        ReceiveCompleted,
        ConnectionError,
        ConnectionClosed
    }

    public enum ConnectionType
    {
        Serial,
        Tcp,
    };

    public enum CommunicationMedia
    {
        Wired,
        Zigbee,
        DlcPlc
    }

    public enum CommsMode
    {
        Local = 0,
        Remote
    }

    /// <summary>
    /// Stored as a byte, 0 to 20 in declaration order. The four gateway requests here are 15 to 18,
    /// while the same names in GatewayReqType are 0 to 3, so values cannot be cast between the two
    /// enums.
    /// </summary>
    public enum DataCommandType : byte
    {
        ParameterProfileData,
        SnapshotData,
        EventLogData,
        EventLogByCounter,
        CurrentMeterConfiguration,
        DelayedMeterConfiguration,
        ParameterProfileConfiguration,
        DSTConfiguration,
        EventConfiguration,
        MeterDiagnosticData,
        HubConfigurationData,
        RegisterReadData,
        BOMDConfigurationData,
        SystemParameterSetting,
        ChangePassword,
        GetGatewayInfo,
        GetGayewayDiagInfo,
        GetProductInfo,
        GetGatewayConfig,
        SystemCounter,
        SystemEvents,
    }
    public enum DataAuthStatus : byte
    {
        Success,
        InvalidMacCalculated,
        MACNotReturnedFromMeter
    }

    public enum UtrnType : byte
    {
        VendTopUp,
        Debt,
        SupplyConnectDisconnect,
        /// <summary>
        /// The first three members are 0 to 2; numbering then jumps to 24, so RetainCredit is 25
        /// and VendWithTariffSupport is 26.
        /// </summary>
        EngineeringService = 24,
        RetainCredit,
        VendWithTariffSupport
    }

    public enum CommunicationMode
    {
        Tcp,
        Sms,
        Udp,
        SmapSerial,
        Serial
    }

    public enum IpLinkType
    {
        TcpIpv4,
        UdpIpv4
    }

    /// <summary>
    /// Enum type for vending mode
    /// </summary>
    public enum VendMode : byte
    {
        IncreaseCredit,
        DecreaseCredit,
        SetCredit,
        SetCreditWithTransactionNumberLowerLimit
    }

    /// <summary>
    /// Enum type for debt mode
    /// </summary>
    public enum DebtMode : byte
    {
        IncreaseDebt,
        DecreaseDebt,
        SetDebt
    }

    /// <summary>
    /// Enum type for debt operations
    /// </summary>
    public enum DailyDebtOperations : byte
    {
        LeaveAmount,
        ApplyAmount
    }

    /// <summary>
    /// Enum Tpe for Amount Resultion value
    /// </summary>
    public enum AmountResolution : byte
    {
        Penny,
        TensPenny,
        Pound,
        TensPound
    }

    /// <summary>
    /// Enum Tpe for UTRN Tariff Amount Resultion value
    /// </summary>
    public enum UtrnTariffAmountResolution : byte
    {
        MilliPenns,
        TensMilliPenns
    }

    /// <summary>
    /// Enum for Supply State
    /// </summary>
    public enum SupplyState : byte
    {
        Off,
        On
    }

    /// <summary>
    /// Enum Tpe for block reset period value
    /// </summary>
    public enum BlockResetPeriod : byte
    {
        Monthly,
        BiMonthly,
        Quaterly,
        HalfYearly,
        Yearly
    }

    /// <summary>
    /// Enum Type for Block start day type
    /// </summary>
    public enum BlockStartDay : byte
    {
        CalendarMonth,
        DateOfTariffActivation
    }

    /// <summary>
    /// Enum Type for External antenna mode
    /// </summary>
    public enum AntennaType
    {
        Internal,
        External
    }

    /// <summary>
    /// Enum Type for Supported Fuel Type
    /// </summary>
    public enum FuelType
    {
        Electricity,
        Gas
    }

    public enum WseStatus
    {
        Success,
        UnknownError,
        ArgumentsOutOfRange,
        GatewayNotFound,
        DeviceNotFound,
        RegistrationDenied,
        DeviceNotSupported,
        ResourceNotFound,
        InvalidRequest,
        InsufficientResources
    }

    public enum EncodingType : byte
    {
        Zigbee = 0
    }

    /// <summary>
    /// 16-bit identifiers with explicit values, so member order does not matter here.
    /// </summary>
    public enum ClusterId : ushort
    {
        Price = 0x0700,
        TOUCalendar = 0xFC02,
        Metering = 0x0702,
        Prepayment = 0x0705,
        DeviceManagement = 0xFC03,
        Messaging = 0x0703,
        Alarm = 0x0001,
        Tunneling = 0x0704,
        OTAUpgrade = 0x0019,
        Utrn = 0xFC00,
        DiagnosticCluster = 0xFC01,
        SML = 0x8000
    }

    public enum HanNodeType
    {
        NetworkCoordinator,
        Router,
        EndDevice,
        SleepyEndDevice,
        MobileEndDevice
    }

    public enum DiagnosticClusterCommandId
    {
        PerformConfigurationTask,
        GetInformation,
        GetEventLog,
        GetEventCounters,
        GetEventLogbyCounter
    }

    public enum TransactionNoType
    {
        CurTransNo,
        EngTrans1No,
        EngTrans2No,
        TxnSeed,
        IssuerId,
        GroupNo
    }

    public enum GatewayStatus
    {
        Success,
        UnknownError,
        DeviceNotFound,
        ArgumentOutOfRange,
        ArgumentInvalid,
        QueueFull,
        QueueEmpty,
        ResourceBusy,
        DeviceCommsFailed,
        HanModuleNotResponding,
        OperationNotSupported,
    }

    public enum GatewayType
    {
        Skyline510Internal,
        Skyline510External
    }

    /// <summary>
    /// Explicit values; only these two numbers map to named products.
    /// </summary>
    public enum ProductType
    {
        Liberty100 = 282,
        LibertyEG4v10 = 287
    }

    public enum GatewayReqType
    {
        GetGatewayInfo,
        GetGayewayDiagInfo,
        GetProductInfo,
        GetGatewayConfig
    }

    public enum GatewayCounterType
    {
        ProcessorReset,
        GsmEngineReset,
        HanModuleReset,
        Pdd,
        SmsReceived,
        SmsRejected,
        SmsDiscarded,
        SmsSent,
        SmsSendFailedCount,
        EventCounter
    }

    public enum MeteringClusterCommandId
    {
        GetProfile,
        /// <summary>
        /// GetProfile is 0; numbering restarts at 0x80, so GetParameterProfile is 0x81 and so on up
        /// to BomdReadyNotification at 0x86.
        /// </summary>
        GetProfileInformation = 0x80,
        GetParameterProfile,
        PerformBilling,
        GetRegisterSnapshotInformation,
        GetRegisterSnapshotData,
        RegisterRead,
        BomdReadyNotification
    }

    public enum DeviceType
    {
        Gateway,
        Bridge,
        Repeater,
        IHD,
        ElectricityMeter,
        GasMeter,
        GenerationMeterPV,
        GenerationMeterWind,
        /// <summary>
        /// The named devices are 0 to 7, and 255 stands for any device not listed.
        /// </summary>
        UnknownDevice = 255
    }

    public enum DeviceHanState
    {
        AuthenticationPending,
        Authenticated,
        LeftNetwork
    }

    /// <summary>
    /// 23 members, numbered 0 (dBm_Plus8) to 22 (dBm_Minus20). The number is a position, not a dBm
    /// value. After dBm_Minus9 the steps are uneven: -10, -13, -15, -16, -18 and -19 are absent.
    /// </summary>
    public enum HanTxPowerLevel
    {
        dBm_Plus8,
        dBm_Plus7,
        dBm_Plus6,
        dBm_Plus5,
        dBm_Plus4,
        dBm_Plus3,
        dBm_Plus2,
        dBm_Plus1,
        dBm_0,
        dBm_Minus1,
        dBm_Minus2,
        dBm_Minus3,
        dBm_Minus4,
        dBm_Minus5,
        dBm_Minus6,
        dBm_Minus7,
        dBm_Minus8,
        dBm_Minus9,
        dBm_Minus11,
        dBm_Minus12,
        dBm_Minus14,
        dBm_Minus17,
        dBm_Minus20

    }

    /// <summary>
    /// Here the member's value is the dBm figure itself (-17), while dBm_Minus17 in HanTxPowerLevel
    /// is 21.
    /// </summary>
    public enum HanTxPowerLevelValues
    {
        dBm_Minus17 = -17
    }



    public enum NetworkRegMode
    {
        Automatic,
        UserDefined
    }

    /// <summary>
    /// This is the type of GatewayConfiguration.NetworkRegMode, not the NetworkRegMode enum above
    /// with the same shape.
    /// </summary>
    public enum RegistrationMode
    {
        Auto,
        Manual
    }

    public enum LoggingLevel
    {
        None,
        Error,
        Important,
        All
    }

    public enum RfMode
    {
        Normal,
        Boost,
        Alternate,
        BoostAndAlternate
    }

    /// <summary>
    /// 0 is success, input checks are 1 to 21, and UnhandledException and ProtocolError are 1000
    /// and 1001.
    /// </summary>
    public enum ResultCode
    {
        Success,
        NullRequest,
        InvalidUtrnType,
        InvalidMeterNo,
        InvalideVendMode,
        InvalidAmountResolution,
        InvalidUtrnAmt,
        InvalidDebtMode,
        InvalidDailyDebt,
        InvalidCreditOperations,
        InvalidAdditionalCreditAmt,
        InvalidSupplyState,
        InvalidDate,
        InvalidEngineeringOperation,
        InvalidUtrnBlockResetPeriod,
        InvalidUtrnBlockStartDay,
        InvalidUtrnPrices,
        InvalidUtrnStandingCharge,
        InvalidUtrnBlockThreshold,
        InvalidUtrnBlockThresholdCount,
        InvalidUtrnBlockTariffConfiguration,
        InvalidUtrnTariffAmountResolution,

        UnhandledException = 1000,
        ProtocolError
    }

    public enum ScheduleRecurType
    {
        Periodic,
        Weekly,
        Monthly
    }

    public enum ScheduleDataType
    {
        /// <summary>
        /// Numbering starts at 1, so 0 has no name. Events is set to 5, leaving 4 unnamed.
        /// </summary>
        LastMidnightSnapshot = 1,
        BillingSnapshot,
        StandardProfile,
        Events = 5
    }
}
