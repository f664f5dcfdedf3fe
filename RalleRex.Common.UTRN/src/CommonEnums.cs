/*
 * Declares the enums the UTRN library shares: result codes, fuel type, product type, logging level
 * and connection type.
 */
namespace RalleRex.Common.UTRN
{
    // The same enums as 021's GBHUBDevices.Common (same members and values). 029 cannot reference
    // 021, a Windows Forms plug-in, so this library declares its own.

    public enum ResultCode
    {
        /// <summary>
        /// Success is 0 and each following member takes the next number, so inserting or reordering
        /// a member shifts every later code.
        /// </summary>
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

        /// <summary>
        /// Starts a separate range at 1000, so ProtocolError is 1001 and stays apart from the
        /// sequential codes above.
        /// </summary>
        UnhandledException = 1000,
        ProtocolError
    }

    public enum FuelType
    {
        Electricity,
        Gas
    }

    public enum ProductType
    {
        /// <summary>
        /// These values are explicit, not positions, so adding members does not change them.
        /// </summary>
        Liberty100 = 282,
        LibertyEG4v10 = 287
    }

    public enum LoggingLevel
    {
        None,
        Error,
        Important,
        All
    }

    public enum ConnectionType
    {
        Serial,
        Tcp,
    }
}
