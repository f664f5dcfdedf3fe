using System;

namespace EvmeTia.StructureToTar
{
    // Meter type ids, bit flags and sub-section numbers the encoders write by. Each value follows
    // 049's decoder of the same field (JalteMex.Converter); values marked "guess" have nothing in
    // the repository to fix them and are pinned by the round-trip tests.

    /// <summary>
    /// DLMS meter types 1 to 4 (Cfg_MasterData.DLMSMeterType), the family that
    /// SaveAllConfigurationData gives display section 40.
    /// </summary>
    public enum DLMSMeterTyeEnum
    {
        // Guess: the one id of 1 to 4 that 049 does not single out.
        PactDLMS3phaseHighAccPolyphase = 1,
        // 049's ConvertHeader reads the sub product bits of header byte 5 for type 2.
        PactDLMS1phase = 2,
        // 049's ConvertHeader reads the summation type of header byte 5 for type 3.
        PactDLMS3phase = 3,
        // 049 reads the billing date invoke header and channel C for type 4.
        PactDLMS3Element = 4
    }

    /// <summary>
    /// The same four DLMS meter types under their model names; AM200_QHP is 049's ProQ (4), which
    /// has the compact metrological LED layout. The order of the other three is a guess.
    /// </summary>
    public enum E_DLMSMeterType
    {
        AM100_P = 1,
        AM100_Q = 2,
        AM200_HP = 3,
        AM200_QHP = 4
    }

    /// <summary>
    /// The meter type whose power quality limits step by 0.2 (049's ConvertPowerQuality: type 4).
    /// </summary>
    public enum MeterType
    {
        Point7 = 4
    }

    /// <summary>
    /// Single phase sub products (FSubProductTypeID): 049's ConvertHeader gives 1 for header bit 1
    /// and 2 for header bit 3.
    /// </summary>
    public enum EnumPACTSubProductTypes
    {
        PACT1PhaseMiniMain = 1,
        PACT1PhaseMiniCouple = 2
    }

    /// <summary>
    /// Bits of the load survey header's logger control byte. 049 reads bit 0 and bit 1 as
    /// logger 1 and 2 enabled, bit 2 as cumulative energy of logger 2 and bit 3 as that of
    /// logger 1 (a guess there too, in this order).
    /// </summary>
    [Flags]
    public enum LoggerControl
    {
        Log1Enable = 0x01,
        Log2Enable = 0x02,
        IsLogCumulativeEnergy = 0x04,
        IsLogCumulativeEnergyLoggerOne = 0x08
    }

    /// <summary>
    /// Load survey sub-section numbers of the logger-wise parameter lists, the keys of their
    /// record lengths in the section size table (049's TarConstants.ESubSection 2 to 9).
    /// </summary>
    public enum LoadSurveyResetDataLength
    {
        INSTLOGGER1 = 2,
        NONELEC = 3,
        INSTLOGGER2 = 4,
        NONELECLOGGER2 = 5,
        INDVLOGGER1 = 6,
        INDVLOGGER2 = 7,
        INTERLOGGER1 = 8,
        INTERLOGGER2 = 9
    }

    /// <summary>
    /// Sub-section masks of the harmonic parameters (InstParamGlobalRecord.FSubsectionNo): 049
    /// matches individual harmonics with 192 and inter-harmonics with 960.
    /// </summary>
    public enum BillingResetDataLength
    {
        INDIVIDUALMAX = 192,
        INTERHARMONICSMAX = 960
    }

    /// <summary>
    /// Instant type byte of a ProQ non-electrical parameter. Guesses: 049 does not read this byte;
    /// maximum is 2 as in the instant type table (average 0, minimum 1, maximum 2).
    /// </summary>
    public enum InstParam
    {
        INSTANTMAX = 2,
        THDN = 3
    }
}
