/*
 * Defines the shared enumerations for the contracts. They cover meter and customer states with
 * matching search, report and criteria enums, tariff charge, subsidy and rebate kinds, export and
 * report formats, operation codes, and device and firmware kinds. A member without an explicit
 * number takes the previous member's value plus one, and the first member takes 0. Inserting or
 * reordering such members therefore renumbers every later member. Some members carry a
 * System.ComponentModel Description attribute, which attaches display text as metadata and leaves
 * the member's numeric value unchanged.
 */
using System.ComponentModel;
using RalleRex.Common.Contracts.Utility;

namespace RalleRex.Common.Contracts
{
    public enum ActivationType
    {
        /// <summary>
        /// The Description text is metadata only; ACT_IMMEDIATE still converts to 0 and ACT_DELAYED
        /// to 1.
        /// </summary>
        [Description("Activate Immediate")]
        ACT_IMMEDIATE = 0,

        [Description("Delayed Tariff")]
        ACT_DELAYED = 1
    }

    /// <summary>
    /// CL_NOT_SUPPORTED is 0, so a field of this type left at its default value reads as not
    /// supported.
    /// </summary>
    public enum ChangeLimitType
    {
        [Description("not supported")]
        CL_NOT_SUPPORTED = 0,

        [Description("Standard Editor without FC Time")]
        CL_STANDARD = 1,

        [Description("INDICA Editor with FC Time")]
        CL_INDICA = 2,

        [Description("INDICA V3 Editor with SwitichingMode")]
        CL_INDICA_V3 = 3
    }
    /// <summary>
    /// There are no explicit numbers, so METER_ACTIVE_AND_FREE is 0, METER_ACTIVE_AND_LINKED is 1
    /// and METER_DEACTIVE is 2.
    /// </summary>
    public enum MeterStatus
    {
        [Description("Active and not linked to any Customer ")]
        METER_ACTIVE_AND_FREE,

        [Description("Active and linked to Customer ")]
        METER_ACTIVE_AND_LINKED,

        [Description("Inactive")]
        METER_DEACTIVE
    }

    public enum InvalidMeterStatus
    {
        /// <summary>
        /// meter no is invalid
        /// </summary>
        MS_INVALID_NO = 0,

        /// <summary>
        /// meter not found in db
        /// </summary>
        MS_NOT_FOUND_IN_DB = 1,
    };

    /// <summary>
    /// MT_FREE, MT_LINKED and MT_INACTIVE take the numbers 0, 1 and 2, matching the MeterStatus
    /// members in the same order, and MT_ALL adds 3.
    /// </summary>
    public enum MeterReportType
    {
        MT_FREE = 0,

        MT_LINKED = 1,

        MT_INACTIVE = 2,

        MT_ALL = 3
    }

    /// <summary>
    /// Only the first member is numbered; the rest count on from it, so CS_POSTCODE_HOUSENO is 4,
    /// CS_ADVANCED is 5, CS_SMARTSEARCH1 is 6 and CS_SMARTSEARCH2 is 7.
    /// </summary>
    public enum CustomerSearchType
    {
        /// <summary>
        /// connection no
        /// </summary>
        CS_CONNECTIONNO = 0,

        /// <summary>
        /// Meter No
        /// </summary>
        CS_METERNO,

        /// <summary>
        /// MPAN
        /// </summary>
        CS_MPAN,

        /// <summary>
        /// Customer name
        /// </summary>
        CS_CUSTOMER_NAME,

        /// <summary>
        /// Postcode and house no
        /// </summary>
        CS_POSTCODE_HOUSENO,

        CS_ADVANCED,

        CS_SMARTSEARCH1,

        CS_SMARTSEARCH2
    };

    /// <summary>
    /// Implicit numbering gives RT_INVALID 0, RT_REJECTED 1 and RT_CONFIRMED 2.
    /// </summary>
    public enum InvalidRequestType
    {
        RT_INVALID = 0,

        RT_REJECTED,

        RT_CONFIRMED
    }

    public enum CustomerStatus : int
    {
        Deactive = 0,
        Active = 1
    }

    /// <summary>
    /// Each Criteria enum repeats its status enum's values and adds All = 2. Casting
    /// CustomerStatusCriteria.Active to CustomerStatus gives Active (1), but casting All gives 2,
    /// which names no CustomerStatus member.
    /// </summary>
    public enum CustomerStatusCriteria : int
    {
        Deactive = 0,
        Active = 1,
        All = 2
    }

    public enum ConnectionMode : int
    {
        Permanent = 0,
        Temporary = 1
    }

    public enum ConnectionModeCriteria : int
    {
        Permanent = 0,
        Temporary = 1,
        All = 2
    }

    public enum CustomerTariffStatus : int
    {
        Sync = 0,
        DeSync = 1
    }

    public enum CustomerTariffStatusCriteria : int
    {
        Sync = 0,
        DeSync = 1,
        All = 2
    }

    /// <summary>
    /// Unknown is 0 and is the default value; Android is 1, IOS is 2 and Windows is 3.
    /// </summary>
    public enum DeviceType
    {
        Unknown = 0,
        Android,
        IOS,
        Windows,
    }


    /// <summary>
    /// Implicit numbering runs from Daily at 0 to Quarterly at 4.
    /// </summary>
    public enum BillingPeriod
    {
        Daily = 0,
        Weekly,
        Monthly,
        BiMonthly,
        Quarterly,
    }

    public enum HandlingMethodType
    {
        None = 0,
        Rounding = 1,
        Truncation = 2
    }

    /// <summary>
    /// There are no explicit numbers, so OP_GET is 0 and OP_UNPUBLISH is 9; an unset field of this
    /// type therefore reads as OP_GET.
    /// </summary>
    public enum OperationType
    {
        OP_GET,
        OP_NEW,
        OP_EDIT,
        OP_DEL,
        OP_LOST,
        OP_EDIT_LOST,
        OP_NEW_AT_EXIST,
        OP_EXPORT,
        OP_PUBLISH,
        OP_UNPUBLISH
    }

    public enum CessType
    {
        LowerCurrencyPerConsumption = 0,
        Percentage = 1,
    }

    public enum FixedChargeSlabType : int
    {
        Flat = 0,
        Consumption = 1,
        Demand = 2,
        ByPowerSlabs = 3
    }

    public enum FixedChargeUnit : int
    {
        HigherCurrencyPerMonth = 0,
        HigherCurrencyPerDemandPerMonth = 1,
        HigherCurrencyPerSlabResetPeriod = 2,
        HigherCurrencyPerDemandPerSlabResetPeriod = 3,
        Energy = 4,
        Power = 5,
        Time = 6,
        Duration = 7
    }

    public enum FCOrDCGovtSubsidyType
    {
        HighCurrencyPerMonth = 0,
        HighCurrencyPerDemandPerMonth = 1,
        HighCurrencyPerSlabResetPeriod = 2,
        HighCurrencyPerDemandPerSlabResetPeriod = 3
    }

    public enum ECGovtSubsidyType
    {
        LowCurrencyPerConsumption = 0
    }
    
    public enum FCRebateType
    {
        HighCurrencyPerMonth = 0,
        HighCurrencyPerDemandPerMonth = 1,
        PercentageOfDemandCharge = 2
    }
    
    public enum ECRebateType
    {
        LowCurrencyPerConsumption = 0,
        PercentageOnEnergyCharge = 1,
        HighCurrencyPerMonth = 2
    }

    public enum ED_GD_ChargeType
    {
        Flat = 0,
        Consumption = 1
    }

    /// <summary>
    /// Its only member is 1, so default(BasicChargeType), which is 0, names no member.
    /// </summary>
    public enum BasicChargeType
    {
        Consumption = 1
    }

    public enum OnlineTransactionType : int
    {
        NewOrder = 0,
        OrderComplete = 1,
        Notify = 2,
        Enquiry = 3,
        Token = 4,
        Refund = 5
    }

    public enum ChangeMeterStatusType
    {
        InActive = 0,
        Active = 1,
    }

    public enum DebtReportType
    {
        RT_DEBT_STATEMENT_REPORT = 0,

        RT_DEBT_CHANGES_REPORT,

        RT_DEBT_RECOVERY_REPORT
    }

    /// <summary>
    /// None is 0 and the rest count up from it: BasicTariff is 1, FAC is 5, ChangeLimit is 10 and
    /// ConfigurationGroup is 14.
    /// </summary>
    public enum FeatureCode
    {
        None = 0,

        BasicTariff,

        MinimumCharge,

        FixedDemandCharge,

        ElectricityDuty,

        FAC,

        Rebate,

        CessTypeOne,

        CessTypeTwo,

        GovtSubsidy,

        ChangeLimit,

        FriendlyCreditDays,

        PublishTariff,

        RetrospectiveDebtRecovery,

        ConfigurationGroup
    }

    public enum MinimumConsumptionGuaranteeValueType
    {
        ConsumptionUnitPerMonth = 0,
        ConsumptionUnitPerDemandUnitPerMonth = 1
    }

    public enum MonthlyCustomerChargeValueType
    {
        HighCurrencyPerMonth = 0
    }

    public enum MinimumChargeValueType
    {
        HighCurrencyPerSlabResetPeriod = 0,
        HighCurrencyPerDemandUnitPerSlabResetPeriod = 1
    }

    public enum MinimumChargeMode
    {
        MinimumCharge = 0,
        MinimumConsumptionGuarantee = 1,
        MonthlyCustomerCharge = 2
    }

    public enum MinChargeRule
    {
        CompareEC = 0,
        CompareECAndFC = 1
    }

    public enum FACFrequency
    {
        Monthly = 0,
        BiMonthly = 1,
        Quarterly = 2,
        SixMonthly = 3
    }
    
    public enum EDType
    {
        LowerCurrencyPerUnit = 0,
        Percentage = 1
    }
    
    public enum FACType
    {
        LowerCurrencyPerUnit = 0
    }

    public enum GroupByFilter
    {
        GR_CUSTOMER = 0,
        GR_AREA = 1,
        GR_TARIFFCODE = 2,
        GR_OPERATOR = 3,
        GR_CALLCENTRE = 4,
        GR_RSP = 5,
        GR_AGENTID = 6,
        GR_SYSTEM = 7
    }

    /// <summary>
    /// Numbering starts at 1, so the default value 0 names no filter.
    /// </summary>
    public enum ExportFilters
    {
        Filter_FromDate = 1,
        Filter_ToDate = 2,
        Filter_Status = 3
    }
    
    public enum ExpStatusType
    {
        ST_COMPLETED = 0,
        ST_PENDING = 1,
        ST_NO_EXPORT_DATA = 2,
        ST_FILE_ERROR = 3,
        ST_TS_ERROR = 4,
        ST_DATA_ERROR = 5,
        ST_NO_TARIFFGROUP_DATA = 6,
        ST_NO_AUX_TARIFF_DATA = 7,
        ST_NO_FC_DAYS_DATA = 8
    }

    /// <summary>
    /// Implicit numbering runs from TT_CASH at 0 to TT_SETTLEMENT at 4.
    /// </summary>
    public enum MeterTransType
    {
        TT_CASH = 0,
        TT_RETAINED,
        TT_REFUND,
        TT_DECOMMISSIONING,
        TT_SETTLEMENT
    }

    public enum DurationType
    {
        DT_DAILY = 0,
        DT_MONTHLY = 1
    
    }

    /// <summary>
    /// DT_NUMBER is 0, DT_STRING is 1 and DT_DATE_TIME is 2.
    /// </summary>
    public enum DataType
    {
        DT_NUMBER = 0,
        DT_STRING,
        DT_DATE_TIME, 
    }

    /// <summary>
    /// Numbering runs from CC_GET at 0 through CC_MARK_AND_ACCEPT 1 and CC_ACCEPT 2 to CC_REJECT 3.
    /// </summary>
    public enum FinalizeCancellationOpType
    {
        [Description("Get marked data")]
        CC_GET = 0,

        [Description("Mark and Accept in single shot")]
        CC_MARK_AND_ACCEPT,

        [Description("Accept the already marked transaction")]
        CC_ACCEPT,

        [Description("Reject the already marked transaction")]
        CC_REJECT
    }

    public enum FreeVendType
    {
        [Description("Normal Free Vend")]
        NORMAL_FREE_VEND = 0,
        [Description("Free Vend From Credit account")]
        FREE_VEND_FROM_CREDIT = 1
    }

    /// <summary>
    /// Each Description holds the date pattern text; the numeric value only selects which pattern.
    /// </summary>
    public enum CSVFormatDate
    {
        [Description("DD/MM/YYYY")]
        DAY_START_SHORT = 0,

        [Description("DD/MM/YYYY HH:MM:SS")]
        DAY_START_LONG = 1,

        [Description("MM/DD/YYYY")]
        MONTH_START_SHORT = 2,

        [Description("MM/DD/YYYY HH:MM:SS")]
        MONTH_START_LONG = 3
    }

    /// <summary>
    /// There are no explicit numbers, so the six members run from OperatingSystemFirmware at 0 to
    /// DlcStackFirmware at 5.
    /// </summary>
    public enum FirmwareType
    {
        OperatingSystemFirmware,
        ApplicationFirmware,
        ZigbeeModuleApplicationFirmware,
        ZigbeeStackFirmware,
        DlcModuleApplicationFirmware,
        DlcStackFirmware
    }

    /// <summary>
    /// Implicit numbering runs from HHU_RESET_EVENTS at 0 to HHU_UPDATE_FC_DAYS at 3.
    /// </summary>
    public enum HHURequestType
    {
        HHU_RESET_EVENTS,
        HHU_UPDATE_TARIFF_TABLE,
        HHU_UPDATE_AUX_TARIFF,
        HHU_UPDATE_FC_DAYS
    }

    public enum MeterState
    {
        Dormant,
        Initialized,
        Config
    }

    public enum ClientRequestType
    {
        CRT_LoginLogOut,
        CRT_Report
    }

    /// <summary>
    /// CF_UNK is 0 and is the default value; the list counts up to CF_CONN_SETTLEMENT at 15.
    /// </summary>
    public enum ExportFormatType
    {
        CF_UNK,
        CF_CURRENCY_TRANSACTION,
        CF_NEW_CUSTOMER,
        CF_DEBT_CLEARANCE,
        CF_DEBT_STATEMENT,
        CF_LOST_CARDS,
        CF_RETAINED_CREDIT,
        CF_REFUND_MONEY,
        CF_ABNORMAL_REPORT,
        CF_AUX_CONTROL,
        CF_SUSPENSE_ACCOUNT,
        CF_ED_REPORT,
        CF_THRESHOLD_ED_REPORT,
        CF_SWITCH_METER_MODE,
        CF_CONN_EXTENSION,
        CF_CONN_SETTLEMENT
    }

    /// <summary>
    /// Numbering continues from -1, so AM_PartialLoad is 0 and AM_FullLoad is 1. An unset field of
    /// this type therefore reads as AM_PartialLoad, not AM_NA.
    /// </summary>
    public enum AuxMode
    {
        AM_NA = -1,
        AM_PartialLoad,
        AM_FullLoad
    }

    public enum AbnormalPayCustType
    {
        AP_NOT_PUCHASED_ELECTRICITY = 0,
        AP_PUCHASED_ELECTRICITY_BELOW_THRESHOLD = 1
    }

    public enum AbnormalPayRegType
    {
        AP_REG_BEFORE_START_DATE = 0,
        AP_REG_BEFORE_END_DATE = 1
    }

    public enum ExLostCardFilter
    {
        LC_INCREMENTAL = 0,
        LC_SPECIFIC_DURATION = 1
    }

    public enum ExSuspenseAcFilter
    {
        SA_PROCESSED_AC = 0,
        SA_NOT_PROCESSED_AC = 1,
    }

    public enum CardNumberType
    {
        CT_SHORT = 0,
        CT_LONG = 1
    }

    public enum AccountingMode
    {
        Prepayment = 0,
        Credit = 1
    }

    public enum EnergyType
    {
        [Description("Active1")]
        Active1 = 0,

        [Description("Active2")]
        Active2 = 1,

        [Description("Apparent")]
        Apparent = 2
    }

    /// <summary>
    /// None is explicitly -1, so default(OptionType), which is 0, is GetUserInfo.
    /// </summary>
    public enum OptionType : int
    {
        None = -1,
        GetUserInfo = 0,
        GetUserInfoTrans = 1,
        GetUserPlusUtilityInfo = 2
    }
}
