namespace JalteMex.Converter
{
    // Sub-section ids, bit positions and meter type ids the converters decode by. Sub-section ids
    // are the 1-based keys ObteVan.LibraryTariff.ExtractSubSectionsIDWithData gives, in the order
    // the converters read them; values marked "guess" have nothing in the repository to fix them.

    /// <summary>
    /// Display sub-sections of meter types 1 to 3: GetPosOfSubSection4 walks 1 to 9, and the page
    /// separator names follow as the tenth and last.
    /// </summary>
    public enum EnumDisplaySS
    {
        TimeOut = 1,
        DisplayListParameters = 2,
        scrollListParameters = 3,
        PowerOffScrollListParameters = 4,
        MonitoringBlocks = 5,
        Auxilary = 6,
        ContactorRelayCntrlSec = 7,
        EmergencyCreditHandlingSec = 8,
        AuxilaryCondition = 9,
        PageSerperatorNames = 10,
        // Guesses: after the names, which are the last sub-section the position walk knows.
        StatusList = 11,
        PushButton = 12,
        BillingDispData = 13
    }

    /// <summary>
    /// Display sub-sections of the compact layout (meter type 4 and others): the names follow the
    /// three lists.
    /// </summary>
    public enum EnumDisplaySS4
    {
        TimeOut = 1,
        DisplayListParameters = 2,
        scrollListParameters = 3,
        PageSerperatorNames = 4
    }

    public static class ApplicationConstants
    {
        /// <summary>
        /// Bit positions in the load survey's logger settings byte (a guess: the order of 040's
        /// LoggerControl flags, logger 1, logger 2, cumulative energy of logger 2, then of logger 1).
        /// </summary>
        public enum EloggerSetting
        {
            DisableLogger1Recording = 0,
            DisableLogger2Recording = 1,
            CumulativeEnergyLogger2 = 2,
            CumulativeEnergyLogger1 = 3
        }

        /// <summary>
        /// DLMS meter types with per-logger instantaneous lists: the types 040 writes the logger 2
        /// sub-sections for (042's meter type ids; which name is which is a guess).
        /// </summary>
        public enum EmeterType
        {
            Pentad = ZalviLin.MeterTypes.L1000,
            Xcubecs2 = ZalviLin.MeterTypes.I210PLUSC,
            Xcubelv = ZalviLin.MeterTypes.L1000E,
            Xcubemv = ZalviLin.MeterTypes.NX
        }

        /// <summary>
        /// DLMS meter types: ProQ is type 4, the one the converters read in their compact ProQ
        /// layouts.
        /// </summary>
        public enum Series
        {
            ProQ = 4,
            Xcubecs2 = EmeterType.Xcubecs2,
            Xcubelv = EmeterType.Xcubelv
        }
    }

    /// <summary>
    /// IO definition sub-sections 1 to 13, as the converter's comments number them.
    /// </summary>
    public enum SubSections
    {
        IOTypeDefinition_SS1_Header = 1,
        IOTypeDefinition_SS2_EnergypulseDefinition = 2,
        IOTypeDefinition_SS3_MD_MaskRegister = 3,
        IOTypeDefination_SS4_Rate_MaskRegister = 4,
        IOTypeDefination_SS5_AlarmO_P_SetFrozen = 5,
        IOTypeDefinition_SS6_AlarmO_P_ = 6,
        IOTypeDefinition_SS7_AlarmO_P_ResetFrozen = 7,
        IOTypeDefinition_SS8_HealthyStatus = 8,
        IOTypeDefinition_SS9_PulseLengthForEachPulseOutputChannel = 9,
        IOTypeDefinition_SS10_PulseInput = 10,
        IOTypeDefinition_SS11_AlarmObjToOutput = 11,
        IOTypeDefinition_SS12_AlarmO_P_FromEventAlarmMatric = 12,
        IOTypeDefinition_SS13_EnergyPulseForProQ = 13
    }

    public static class TarConstants
    {
        /// <summary>
        /// Sub-sections of the load survey (1 to 9) and of the metrological LED (1).
        /// </summary>
        public enum ESubSection
        {
            ESS01_Energy_Parameter = 1,
            ESS02_Instantaneous_Parameter = 2,
            ESS03_Non_Electrical_Type_Parameter_Logger1 = 3,
            ESS04_Instantaneous_Value_Logger2 = 4,
            ESS05_Non_Electrical_Type_Parameter_Logger2 = 5,
            ESS06_Individual_Harmonics_type_Parameter_Logger1 = 6,
            ESS07_Individual_Harmonics_type_Parameter_Logger2 = 7,
            ESS08_InterHarmonicsType_InstntParameter_Logger1 = 8,
            ESS09_InterHarmonicsType_InstntParameter_Logger2 = 9,
            ESS01_Metrological_LED_Settings = 1
        }
    }

    public static class MasterConfiguration
    {
        /// <summary>
        /// DLMS meter types whose IO variant defaults to 6 (guesses; 4 is ProQ).
        /// </summary>
        public enum DLMSMeterType
        {
            DLMS = 1,
            NIS = 2,
            ENIS = 3,
            IEC61850 = 6
        }
    }

    public static class ConvertSection
    {
        /// <summary>
        /// Scaling information sub-sections.
        /// </summary>
        public enum ESubSectionId
        {
            SubSectionId1 = 1,
            SubSectionId2 = 2,
            SubSectionId3 = 3,
            SubSectionId4 = 4,
            SubSectionId5 = 5
        }
    }

    /// <summary>
    /// Mains frequencies in Hz, shown as "50 Hz"/"60 Hz".
    /// </summary>
    public enum BasicFrequencyValues
    {
        Fifty = 50,
        Sixty = 60
    }

    /// <summary>
    /// ProQ pulse constant unit code: 0 scales by 1000, 1 by 10^6, 2 by 10^9 (041's
    /// ConstSEM.PulseConstantUnit reads the same codes).
    /// </summary>
    public enum PulseValueUnit
    {
        kilo = 0,
        mega = 1,
        giga = 2
    }

    /// <summary>
    /// Event enable sub-sections: the size, then the event logging mask.
    /// </summary>
    public enum TariffSubHeaderTypes
    {
        SectionSize = 1,
        EventDLMask = 2
    }

    public static class SEMMasterTariff
    {
        /// <summary>
        /// Midnight snapshot sub-sections: the parameter mask, then the snapshot time (040 writes
        /// them in this order).
        /// </summary>
        public enum SnapShotSubSection
        {
            Parameter = 1,
            SnapTime = 2
        }
    }

    /// <summary>
    /// DST sub-sections: the dates, then the data after them.
    /// </summary>
    public enum EnumDST
    {
        DSTDates = 1,
        Section2AfterDates = 2
    }
}
