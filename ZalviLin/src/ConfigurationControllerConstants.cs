namespace ZalviLin
{
    /// <summary>
    /// Result codes of the DLMS configuration controller's meter operations. The screens show a
    /// returned code through StatusMessageDescription.GetStatusMessages, so each code takes the
    /// number of the matching StatusMessages text; NONE is 0, the connection controller's success.
    /// INCORRECT_PARAMETER has no text there and a number of its own.
    /// </summary>
    public enum MeterErrors
    {
        NONE = (int)ConstantDeclaration.StatusMessages.SUCCESS,
        SETINITIALISATION_FAILED = (int)ConstantDeclaration.StatusMessages.FAIL_SETCONFIGURATION_CMD,
        UNABLE_TO_CONNECT = (int)ConstantDeclaration.StatusMessages.FAIL_CONNECTION_TO_METER,
        IO_MISMATCH = (int)ConstantDeclaration.StatusMessages.FAIL_IOVARIANTMISMATCH,
        FW_SW_MISMATCH = (int)ConstantDeclaration.StatusMessages.FAIL_VERSIONMISMATCH,
        NO_MEASURING_SECTION = (int)ConstantDeclaration.StatusMessages.FAIL_IOSECNOTSUPPORTED,
        METER_NOT_SUPPORTED_FOR_LICENSE = (int)ConstantDeclaration.StatusMessages.FAIL_FREE_LICENSE_NOT_SUPPORTED,
        VARIANT_MISMATCH = (int)ConstantDeclaration.StatusMessages.FAIL_VERSIONMISMATCH_WHILE_RECONNECTING,
        CLASSTYPE_MISMATCH = (int)ConstantDeclaration.StatusMessages.FAIL_DIFFERENT_CLASS_WHILE_RECONNECTING,
        FAMILY_MISMATCH = (int)ConstantDeclaration.StatusMessages.FAIL_DIFFERENT_FAMILY_WHILE_RECONNECTING,
        SUMMATION_MISMATCH = (int)ConstantDeclaration.StatusMessages.FAIL_DIFFERENT_SUMMATIONTYPE_WHILE_RECONNECTING,
        PROFILE_UNAVAILABLE = (int)ConstantDeclaration.StatusMessages.FAIL_PROFILE_READING,
        MeterModelMisMatch = (int)ConstantDeclaration.StatusMessages.FAIL_IOMETERVARIANTMISMATCH,
        INCORRECT_PARAMETER = 1001
    }

    /// <summary>
    /// Licence types a meter reports (its free licence object, read as a number). No data gives
    /// them: Nil is 0, the others are distinct; the controller's -1 and -99 (nothing read) match none.
    /// </summary>
    public enum FactoryLicenses
    {
        Nil = 0,
        P1 = 1,
        All = 2
    }

    /// <summary>
    /// Sections the controller's callers pass: logical section order ids (LogicalSectionOrder), the
    /// number the screens pass and GetLogicalSectionNo looks up. The header is section 34, which the
    /// connection screen reads first. INST_LOADPROFILE_1_CB has no logical section of its own in
    /// LogicalSectionOrder and takes a number of its own.
    /// </summary>
    public enum SectionNumber
    {
        HEADER_CD = (int)ConstantDeclaration.SectionNames.VARSECTION,
        LOAD_SURVEY_SETUP_CB = (int)ConstantDeclaration.LogicalSectionOrder.LOADSURVEY,
        LOGGERS_CB = (int)ConstantDeclaration.LogicalSectionOrder.GCOMMS,
        DIGITAL_IO_CB = (int)ConstantDeclaration.LogicalSectionOrder.IODEFINITION,
        SCALER_SETUP_CB = (int)ConstantDeclaration.LogicalSectionOrder.SCALINGINFO,
        ENERGY_SETUP_CB = (int)ConstantDeclaration.LogicalSectionOrder.ENERGYCHANNEL,
        INST_LOADPROFILE_1_CB = 201
    }

    /// <summary>
    /// Struct section numbers (SectionNames) of the sections the controller treats apart.
    /// INST_PROFILE_1_CD has no struct section in SectionNames and takes a number of its own.
    /// </summary>
    public enum InstaneousLoadSetupSectionNumber
    {
        INST_LOAD_SETUP_CD = (int)ConstantDeclaration.SectionNames.LOADSURVEY
    }

    public enum ScalingSetupSectionNumber
    {
        SCALING_SETUP_CD = (int)ConstantDeclaration.SectionNames.SCALINGINFO
    }

    public enum EnergySetupSectionNumber
    {
        ENERGY_SETUP_CD = (int)ConstantDeclaration.SectionNames.ENERGYCHANNEL
    }

    public enum InstLoadProfile1SectionNumber
    {
        INST_PROFILE_1_CD = 202
    }

    /// <summary>
    /// Struct sections whose write needs a higher access level: 11 the scaling (CT/PT) section,
    /// 14 the general comms section.
    /// </summary>
    public enum DLMSSectionNumber
    {
        SECTION_11 = (int)ConstantDeclaration.SectionNames.SCALINGINFO,
        SECTION_14 = (int)ConstantDeclaration.SectionNames.GCOMMS
    }

    /// <summary>
    /// Wiring codes of the meter type the meter reports, as the reading printout decodes them:
    /// 0 three-phase three-wire, 1 to 4 three-phase four-wire (2 HT, 3 LT, 4 whole current), 5 and
    /// 10 single-phase two-wire.
    /// </summary>
    public enum Meter
    {
        ThreePhaseThreeWire = 0,
        ThreePhaseFourWire = 1,
        ThreePhaseFourWirePowerQuality = 2,
        ThreePhaseFourWireLT = 3,
        ThreePhaseFourWirePowerQualityWC = 4,
        SinglePhaseTwoWire = 5,
        SinglePhaseTwoWirePowerQuality = 10
    }

    /// <summary>
    /// Family identifiers (header byte 2) accepted from any family. No data gives them; distinct
    /// from the family ids of DeviceFamilyType and of the configuration database.
    /// </summary>
    public enum ProductFamilyCode
    {
        PACK1 = 11,
        PACK3 = 13
    }

    /// <summary>
    /// IO variant codes of the meter (section 34 byte 6). Without that byte the tariff converter
    /// gives 6 to the DLMS meter types and 3 to the others; NIL, no IO, is 0.
    /// </summary>
    public enum MeterIOVariantCode
    {
        NIL = 0,
        DigitalAnalog = 3,
        DigITAL_SMARTMII = 6
    }

    /// <summary>
    /// Class type of a summation meter: the converter and the connection screen give class 1.
    /// </summary>
    public enum MeterPhaseType
    {
        PolyPhase = 1
    }
}
