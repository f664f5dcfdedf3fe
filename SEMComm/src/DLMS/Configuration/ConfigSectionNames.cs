/*
 * Gives each DLMS configuration section used by SEMComm a named int constant. Every value comes
 * only from ConstantDeclaration.SectionNames, so no number is written out here and the two lists
 * cannot drift apart in source.
 */
using ZalviLin;

namespace SEMComm.DLMS.Configuration
{
    /// <summary>
    /// Structure section numbers of the DLMS configuration, as the meter's section list holds them
    /// (ConfigurationUtility.IsSectionSupported). One source of numbers: each is the section of
    /// ZalviLin's ConstantDeclaration.SectionNames with the same meaning.
    /// </summary>
    public static class ConfigSectionNames
    {
        /// <summary>
        /// Each value is a const, so C# copies the number into every assembly that reads it at
        /// build time. If SectionNames is renumbered in ZalviLin, callers in other assemblies keep
        /// the old number until they are rebuilt.
        /// </summary>
        public const int ConfigurationName = (int)ConstantDeclaration.SectionNames.CONFIGURATIONNAME;
        /// <summary>
        /// EnergyDefinition takes ENERGYCHANNEL; where a name here differs from its SectionNames
        /// member, the member alone decides the number.
        /// </summary>
        public const int EnergyDefinition = (int)ConstantDeclaration.SectionNames.ENERGYCHANNEL;
        public const int StodData = (int)ConstantDeclaration.SectionNames.STOD;
        /// <summary>
        /// HolidayDataSortedByMonth is simply the HOLIDAYDATES number; the constant carries no
        /// ordering of the dates.
        /// </summary>
        public const int HolidayDataSortedByMonth = (int)ConstantDeclaration.SectionNames.HOLIDAYDATES;
        public const int BillingDates = (int)ConstantDeclaration.SectionNames.BILLDATES;
        public const int DSTDates = (int)ConstantDeclaration.SectionNames.DSTDATES;
        public const int IOTypeDefinition = (int)ConstantDeclaration.SectionNames.IODEFINITION;
        public const int Button = (int)ConstantDeclaration.SectionNames.BUTTON;
        public const int DisplayInformation = (int)ConstantDeclaration.SectionNames.DISPLAY;
        public const int LoadSurveyData = (int)ConstantDeclaration.SectionNames.LOADSURVEY;
        public const int ScalingInfo = (int)ConstantDeclaration.SectionNames.SCALINGINFO;
        public const int PowerQuality = (int)ConstantDeclaration.SectionNames.PowerQuality;
        public const int DataCommunication = (int)ConstantDeclaration.SectionNames.DATACOMMUNICATION;
        public const int GeneralComms = (int)ConstantDeclaration.SectionNames.GCOMMS;
        public const int MetrologicalLED = (int)ConstantDeclaration.SectionNames.METROLOGICALLED;
        public const int TimeCorrectionParams = (int)ConstantDeclaration.SectionNames.TIMEADJUSTMENT;
        public const int PTimeData = (int)ConstantDeclaration.SectionNames.PERSISTENTTIME;
        /// <summary>
        /// EnergySnap is the MIDNIGHTSNAP section, so a lookup by this constant and one by
        /// SectionNames.MIDNIGHTSNAP match the same section number.
        /// </summary>
        public const int EnergySnap = (int)ConstantDeclaration.SectionNames.MIDNIGHTSNAP;
        public const int EventEnableDisable = (int)ConstantDeclaration.SectionNames.EVENTENABLE;
        /// <summary>The display scroll settings: a guess, the 4-byte display section.</summary>
        public const int DisplayScroll = (int)ConstantDeclaration.SectionNames.DISPLAY4Byte;
        public const int IEC61850Data = (int)ConstantDeclaration.SectionNames.IEC61850;
        public const int PowerQualityEvents = (int)ConstantDeclaration.SectionNames.PowerQualityEvent;
        public const int EN50160Report = (int)ConstantDeclaration.SectionNames.PowerQualityEN50160;
        public const int IEEE519 = (int)ConstantDeclaration.SectionNames.IEEE519;
        public const int Summator = (int)ConstantDeclaration.SectionNames.SUMMATOR;
        /// <summary>The ProQ factory data: a guess, the factory configuration section.</summary>
        public const int FactoryDataProQ = (int)ConstantDeclaration.SectionNames.FactoryConfiguration;
    }
}
