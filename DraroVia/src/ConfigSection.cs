namespace DraroVia
{
    /// <summary>
    /// Configuration section numbers: the number AssignDataToSections is called with and hands on to
    /// ConfigOptionProvider.GetOptionsSupported (the struct section numbers, ZalviLin ConstantDeclaration.SectionNames).
    /// </summary>
    public enum ConfigSection
    {
        CS_GENCONF = 1,
        CS_ENERGY = 2,
        CS_STOD = 3,
        CS_HOLIDAY = 4,
        CS_BILLDATES = 5,
        CS_DSTDATES = 6,
        CS_IODEF = 7,
        CS_BUTTON = 8,
        CS_DISPLAY = 9,
        CS_LOADSUR = 10,
        CS_LC = 11,
        CS_PQ = 12,
        CS_DATACOMM = 13,
        CS_GCOMS = 14,
        CS_PLCONF = 17,
        CS_TIMEADJUST = 18,
        CS_PTIME = 30,
        CS_MDNSNAP = 33,
        CS_EVENTLOG = 36,
        CS_DISPLAY_4B = 40,
        CS_IEC61850 = 42,
        CS_PQEVENTLOGGER = 43,
        CS_PQEN50160 = 45,
        CS_IEEE519 = 46,
        CS_SUM = 47,
        /// <summary>
        /// The factory configuration section (042 SectionNames.FactoryConfiguration): the options
        /// AssignFactoryModeInformation loads for the ProQ (type 4) set up its factory data object.
        /// </summary>
        CS_HTI = 126
    }
}
