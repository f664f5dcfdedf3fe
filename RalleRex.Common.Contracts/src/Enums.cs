/*
 * Enumerations shared as contract values across the program. Several members carry a Description
 * attribute from System.ComponentModel, which holds display text that code can read by reflection
 * apart from the member name. Where numbers are written out, they fix the integer each member
 * stands for. Where they are not, members count up from zero in declared order.
 */
using System.ComponentModel;
namespace RalleRex.Common.Contracts
{
    public enum TransactionDataSource
    {
        [Description("Data from latest history")]
        TS_FROM_LATEST_HISTORY = 0,
        [Description("Data from older history")]
        TS_FROM_OLDER_HISTORY = 1
    }
    /// <summary>
    /// The Description texts only label each operation. The two mark-cancel members differ by
    /// whether refreshed vend data is also requested, per their descriptions.
    /// </summary>
    public enum TransactionHistoryOpType
    {
        [Description("New Vend Only")]
        TR_GET_NEW_VENDS = 0,
        [Description("Free Vends Only")]
        TR_GET_FREE_VENDS = 1,
        [Description("Debt Vends Only")]
        TR_GET_DEBT_VENDS = 2,
        [Description("Both")]
        TR_GET_ALL_VENDS = 3,
        [Description("Mark Cancel Transaction")]
        TR_MARK_CANCEL = 4,
        [Description("Mark Cancel Transaction and get refreshed data")]
        TR_MARK_CANCEL_AND_GET_ALL_VENDS = 5
    }

    /// <summary>
    /// InvalidMarkedAndAccepted and InvalidMarkedAndRejected take 2 and 3 implicitly, following
    /// InvalidMarked = 1.
    /// </summary>
    public enum TransactionStatus
    {
        Normal = 0,
        InvalidMarked = 1,
        InvalidMarkedAndAccepted,
        InvalidMarkedAndRejected
    }

    /// <summary>
    /// No numbers are given, so TC_UNKNOWN is 0 and is also the value of an unset field of this
    /// type.
    /// </summary>
    public enum TransferCharges
    {
        TC_UNKNOWN,
        TC_YES,
        TC_NO
    }

    public enum TokenTransferMode
    {
        ttmRemoteVending = 0, //Vending Station
        ttmSMS = 1, //SMS
        ttmPushMessage = 2
    }

    public enum TransferMode
    {
        TM_GLOBALFREEVEND,
        TM_REFUNDTRANS
    }

    /// <summary>
    /// ShortTerm is 0 and so is the default. The same holds for SetDays in TempConnectionDayMode
    /// below.
    /// </summary>
    public enum TempConnectionType
    {
        ShortTerm,
        LongTerm
    }

    public enum TempConnectionDayMode
    {
        SetDays,
        AddDays
    }

    public enum StandingChargeMode
    {
        [Description("Per Day")]
        STD_PER_DAY = 0,
        [Description("Per Month")]
        STD_PER_MONTH = 1,
        [Description("Per Quarter")]
        STD_PER_QUARTER = 2
    }

    public enum SlabType
    {
        Flat = 0,
        Consumption = 1,
        Demand = 2,
        Percent = 3
    }

    public enum SlabValueType
    {
        HigherCurrency,
        LowerCurrency,
        LeastCurrency
    }

    public enum TariffType
    {
        [Description("Slab Table")]
        SLAB = 0,
        [Description("Tod Table")]
        TOU = 1
    }

    public enum StandingChargeType
    {
        None,
        FixedCharge,
        DemandCharge
    }

    public enum TariffDefinitionStatus
    {
        NoDefinition,
        Draft,
        Submitted,
        Published
    }

    public enum TariffParameterType
    {
        RatePrice,
        FixedAndDemandCharge,
        GovtSubsidy
    }

    public enum SubsityPartType
    {
        FixedPerMonth,
        PerUnitPerMonth
    }

    /// <summary>
    /// The numbering differs from TransType. FreeVend is 1 here but TT_FREEVEND is 2, and
    /// PaymentAgainstDebt is 2 here but TT_DEBT is 1, so casting between the two enums by integer
    /// does not keep the meaning.
    /// </summary>
    public enum TransactionType
    {
        NewVend = 0,
        FreeVend = 1,
        PaymentAgainstDebt = 2
    }

    /// <summary>
    /// Values run without gaps from 0 to 13, so a new member would naturally take 14.
    /// </summary>
    public enum TransType
    {
       TT_NEWVEND = 0,
       TT_DEBT = 1,
       TT_FREEVEND = 2,
       TT_FREEBATCHVEND = 3,
       TT_FREECREDITAC = 4,
       TT_REISSUE = 5,
       TT_ABC = 6,
       TT_RETAINED = 7,
       TT_REFUND = 8,
       TT_NEWCUSTOMER = 9,
       TT_REPORTS = 10,
       TT_INVALIDTRANS = 11,
       TT_ALL_SUMMARY = 12,
       TT_ALL_DETAILS = 13
    }

    /// <summary>
    /// Vend and Tariff are implicitly 0 and 1, while Engineering and NoToken jump to 98 and 99. The
    /// default of this type is therefore Vend.
    /// </summary>
    public enum TokenType
    {
        Vend,
        Tariff,
        Engineering = 98,
        NoToken = 99
    }

    public enum SupplyControlMode
    {
        Disconnect = 0,
        Connect = 1
    }

    public enum SupplyControlOperationType
    {
        ConnectDisconnect = 0,
        ForceConnect = 1
    }

    public enum SupplySource
    {
        [Description("Pulse Input")]
        PULSE_INPUT = 0,
        [Description("Bulbul")]
        BULBUL = 1
    }

    /// <summary>
    /// Members are listed out of numeric order. NewVend and FreeVend are 0 and 1, the same numbers
    /// as in TransactionType, while the other members occupy 100 to 106. The default is NewVend,
    /// not SupplyControl.
    /// </summary>
    public enum TokenTransactionType
    {
        SupplyControl = 100,
        EventReset = 101,
        MeterReadingCode = 102,
        RetainCredit = 103,
        RefundMoney = 104,
        Decomissioning = 105,
        Settlement = 106,
        NewVend = 0,
        FreeVend = 1,
    }
    /// <summary>
    /// Numbers run without gaps from 0 to 24. The trailing comma is legal C#.
    /// </summary>
    public enum WSEServices
    {
        GetSiteInfo = 0,
        GetPaymentCardInfo = 1,
        GetServiceStatus = 2,
        RegisterServicePoint = 3,
        RegisterPaymentCard = 4,
        DeregisterPaymentCard = 5,
        DeregisterServicePoint = 6,
        SetCustomerDebt = 7,
        AddTariff = 8,
        ChangeTariffByVendCode = 9,
        GetVendCodeByPaymentCard = 10,
        GetRnspAlarm = 11,
        GetPaymentCardAlarm = 12,
        SetSupplierParameter = 13,
        GetMeterTxnAuth = 14,
        CheckBillingCode = 15,
        GetSettlementCode = 16,
        GetEngineeringControlCode = 17,
        CheckRefundCode = 18,
        GetRetainCreditCode = 19,
        CheckSettlementCode = 20,
        GetSupplyControlCode = 21,
        GetSupplyControlForceConnectCode = 22,
        GetLocalConfigurationToken = 23,
        GetMeterFirmwareUpdateAuth = 24,
    }

    /// <summary>
    /// HalfHour is 0 and is the default.
    /// </summary>
    public enum TimeZoneResolution
    {
        HalfHour,
        Hour
    }

    public enum SettlementReasonCode
    {
        ConnectionModeChange,
        DefectiveMeter,
        ConnectionClose,
        DefectiveMeterWithoutCode,
        Others,
        ConsumerCategoryChange
    }

    public enum SuspenseAccountType
    {
        AT_PROCESSED,
        AT_UNPROCESSED
    }

    /// <summary>
    /// The trailing comma after OP_APPLY is permitted and adds no member.
    /// </summary>
    public enum SuspenseOpType
    {
        OP_GET_CUST = 0,
        OP_GET_SUSPENSE = 1,
        OP_APPLY = 2,
    }
}
