namespace P2PSmartMetersMultiElement.Classes
{
    /// <summary>
    /// CLEM variable names of the standard meter tariff configuration. Only the names are used
    /// (through ToString, as keys of the CLEM variable file's parameters).
    /// </summary>
    public enum StandardMeterTariffCOnfigVariableNames
    {
        CnVBufAddr,
        CnVCcyChar,
        CnVCcyExp,
        CnVDSTBuf,
        CnVDSTDates,
        CnVDfltCfgBuf,
        CnVDfltCo2,
        CnVFCSpclDtSec,
        CnVLogMask,
        CnVPayGSec,
        CnVSoCfgBits,
        CnVTimSynArr,
        CnVTimeZone,
        CnVaDmLmtCfg,
        CnVaMetroLEDCfg,
        CnVaPassWd,
        CnVaSftyLmtATm,
        CnVaSftyLmtPTm1,
        CnVaSftyLmtThd1,
        CnVaTmSyncEvtThd,
        CnVadsDispRes,
        CnVlsBuf
    }

    /// <summary>
    /// CLEM variable names of the meter tariff configuration (names only, used through ToString).
    /// </summary>
    public enum MeterTariffCOnfigVariableNames
    {
        CnVCcyExp,
        CnVSwMisc,
        CnVaDmLmtCfg,
        CnVaMeterTime,
        CnVaMetroLEDCfg,
        CnVaSftyLmtATm,
        CnVaSftyLmtPTm1,
        CnVaSftyLmtThd1,
        CnVaTmSyncEvtThd
    }

    /// <summary>
    /// CLEM variable names of the product diagnostics configuration (names only, used through
    /// ToString).
    /// </summary>
    public enum ProductDiagnosticsMeterTariffCOnfigVariableNames
    {
        CnVBufState,
        CnVCLEMName,
        CnVDispList,
        CnVInitAddr,
        CnVLimits,
        CnVPTime,
        CnVaMeterTime,
        CnVqpBuf
    }

    /// <summary>
    /// Currency region compared with the configured ZbCurrencyCode number: for NONEURO no DST
    /// dates are written to the tariff file.
    /// </summary>
    public enum CurrencyRegion
    {
        // Guess: the value is not in the repository. 512 is the Omani rial (ZbCurrencyCode.OMR),
        // a currency of a region without European DST dates; PanelMeterFrame likewise leaves the
        // DST page out for currency code 512.
        NONEURO = 512
    }

    /// <summary>
    /// Result codes of saving a configuration file: 0 is success, which the save menu checks.
    /// </summary>
    public enum ErrorConstants
    {
        CONFIGRATION_SUCCESS = 0,
        UNEXPECTED_ERROR_OCCURED = 1
    }
}
