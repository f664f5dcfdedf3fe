/*
 * Declares plain data holders for load survey options and for master lookup data.
 * LoadSurveyOptions is a set of capability flags plus a sub-section list and an exclusion string,
 * which start false, empty or null. Cfg_MasterData gathers lookup dictionaries and lists whose
 * element types are the small classes further down. Its constructor allocates most of them and
 * Clear empties most of them, so callers cannot assume every collection exists or gets reset.
 * Cfg_CommonInfo carries two enum values that start at invalid members.
 */
using System;
using System.Collections.Generic;

namespace VelriNex.ConfigurationData
{
    /// <summary>
    /// Every flag starts false: most through an explicit initializer, the two header parameter-days
    /// flags through the bool default. The sub-section list starts null, so anyone reading
    /// FlistSubSecSupp must handle null until a list is assigned.
    /// </summary>
    public class LoadSurveyOptions
    {
        //Structure defining Load survey options
        bool IsHeaderSIPSupported = false;
        bool IsInstParamSupported = false, IsSurveyChannelSupported = false, IsNEparamSupported = false, IsSSPparamSupported = false;
        bool IsEnergyBitMaskInHeaderSupported = false;
        bool IsShowMaxLSDaysSupported = false;
        bool IsInstParamSupportedLogger1 = false;
        bool IsInstParamSupportedLogger2 = false;
        bool IsNEparamSupportedLogger2 = false;
        bool IsIndvlHarmonicsSupportedLogger1 = false;
        bool IsIndvlHarmonicsSupportedLogger2 = false;
        bool IsSIPBelow5MinSupported = false;

        List<int> listSubSecSupp = null;
        bool IsHeaderParameterDaysSupportedLogger1, IsHeaderParameterDaysSupportedLogger2;
        bool IsCumulativeEnergySupportedLogger2 = false;
        /// <summary>
        /// Starts as string.Empty rather than null, so string operations on
        /// FExcludeEnergyforCumulativeLogger work before it is set. The setter still accepts null.
        /// </summary>
        string ExcludeEnergyforCumulativeLogger = string.Empty;
        bool IsCumulativeEnergySupportedLogger1 = false;
        bool IsAllParametersForCumulativeLogger2 = false;
        bool IsExtendedEnergyBitMaskSupported = false;
        bool IsHighResolutionSupported = false;
        bool IsDataCompressionSupported = false;
        bool IsDataCompressionAtBackendOnly = false;

        public List<int> FlistSubSecSupp { get { return listSubSecSupp; } set { listSubSecSupp = value; } }
        public bool FIsSSPparamSupported { get { return IsSSPparamSupported; } set { IsSSPparamSupported = value; } }
        public bool FIsEnergyBitMaskInHeaderSupported { get { return IsEnergyBitMaskInHeaderSupported; } set { IsEnergyBitMaskInHeaderSupported = value; } }
        public bool FIsNEparamSupported { get { return IsNEparamSupported; } set { IsNEparamSupported = value; } }
        public bool FIsHeaderSIPSupported { get { return IsHeaderSIPSupported; } set { IsHeaderSIPSupported = value; } }
        
        public bool FIsHeaderParameterDaysSupportedLogger1 { get { return IsHeaderParameterDaysSupportedLogger1; }
            set { IsHeaderParameterDaysSupportedLogger1 = value; }
        }
        public bool FIsHeaderParameterDaysSupportedLogger2 { get { return IsHeaderParameterDaysSupportedLogger2; } set { IsHeaderParameterDaysSupportedLogger2 = value; } }
        
        public bool FIsSurveyChannelSupported { get { return IsSurveyChannelSupported; } set { IsSurveyChannelSupported = value; } }

        public bool FIsInstParamSupported { get { return IsInstParamSupported; } set { IsInstParamSupported = value; } }

        public bool FIsShowMaxLSDaysSupported { get { return IsShowMaxLSDaysSupported; } set { IsShowMaxLSDaysSupported = value; } }

        public bool FIsInstParamSupportedLogger1 { get { return IsInstParamSupportedLogger1; } set { IsInstParamSupportedLogger1 = value; } }

        public bool FIsNEparamSupportedLogger2 { get { return IsNEparamSupportedLogger2; } set { IsNEparamSupportedLogger2 = value; } }
        public bool FIsInstParamSupportedLogger2 { get { return IsInstParamSupportedLogger2; } set { IsInstParamSupportedLogger2 = value; } }
        public bool FIsIndvlHarmonicsSupportedLogger1 { get { return IsIndvlHarmonicsSupportedLogger1; } set { IsIndvlHarmonicsSupportedLogger1 = value; } }
        public bool FIsIndvlHarmonicsSupportedLogger2 { get { return IsIndvlHarmonicsSupportedLogger2; } set { IsIndvlHarmonicsSupportedLogger2 = value; } }
        
        public bool FIsSIPBelow5MinSupported { get { return IsSIPBelow5MinSupported; } set { IsSIPBelow5MinSupported = value; } }

        public bool FIsCumulativeEnergySupportedLogger2 { get { return IsCumulativeEnergySupportedLogger2; } set { IsCumulativeEnergySupportedLogger2 = value; } }

        public String FExcludeEnergyforCumulativeLogger { get { return ExcludeEnergyforCumulativeLogger; } set { ExcludeEnergyforCumulativeLogger = value; } }

        public bool FIsCumulativeEnergySupportedLogger1 { get { return IsCumulativeEnergySupportedLogger1; } set { IsCumulativeEnergySupportedLogger1 = value; } }
        public bool FIsAllParametersForCumulativeLogger2 { get { return IsAllParametersForCumulativeLogger2; } set { IsAllParametersForCumulativeLogger2 = value; } }
        public bool FIsExtendedEnergyBitMaskSupported { get { return IsExtendedEnergyBitMaskSupported; } set { IsExtendedEnergyBitMaskSupported = value; } }
        public bool FIsHighResolutionSupported { get { return IsHighResolutionSupported; } set { IsHighResolutionSupported = value; } }
        public bool FIsDataCompressionSupported { get { return IsDataCompressionSupported; } set { IsDataCompressionSupported = value; } }
        public bool FIsDataCompressionAtBackendOnly { get { return IsDataCompressionAtBackendOnly; } set { IsDataCompressionAtBackendOnly = value; } }

        /// <summary>
        /// Does nothing; all starting values come from the field initializers above.
        /// </summary>
        public LoadSurveyOptions()
        { 
        }
    }

    /// <summary>
    /// There is no constructor, so FParameterName, FPhaseType and FInstantType read null and every
    /// int reads 0 until assigned. This differs from Cfg_Parameters, which starts its strings
    /// empty.
    /// </summary>
    public class InstParamGlobalRecord
    {
        string ParameterName;
        int DefaultBehaviour;
        bool IsSelected;
        bool IsEnabled;
        int ParameterCode;
        string PhaseType;
        string InstantType;
        int InstantTypeValue;
        int InstantTypeMstRefNo;
        int PhaseTypeMstRefNo;

        int InstParamMstRefNo;
        int HarmonicNo;
        int SubsectionNo;

        public String FParameterName { get { return ParameterName; } set { ParameterName = value; } }
        public int FDefaultBehaviour { get { return DefaultBehaviour; } set { DefaultBehaviour = value; } }
        public bool FIsSelected { get { return IsSelected; } set { IsSelected = value; } }
        public bool FIsEnabled { get { return IsEnabled; } set { IsEnabled = value; } }
        public int FParameterCode { get { return ParameterCode; } set { ParameterCode = value; } }
        public String FPhaseType { get { return PhaseType; } set { PhaseType = value; } }
        public String FInstantType { get { return InstantType; } set { InstantType = value; } }
        public int FInstantTypeValue { get { return InstantTypeValue; } set { InstantTypeValue = value; } }
        public int FInstantTypeMstRefNo { get { return InstantTypeMstRefNo; } set { InstantTypeMstRefNo = value; } }
        public int FPhaseTypeMstRefNo { get { return PhaseTypeMstRefNo; } set { PhaseTypeMstRefNo = value; } }
        public int FInstParamMstRefNo { get { return InstParamMstRefNo; } set { InstParamMstRefNo = value; } }
        public int FHarmonicNo { get { return HarmonicNo; } set { HarmonicNo = value; } }
        public int FSubsectionNo { get { return SubsectionNo; } set { SubsectionNo = value; } }
    }

    /// <summary>
    /// Pairs a compression method name with an index. Without a constructor these start as null and
    /// 0.
    /// </summary>
    public class DataCompression
    {
        public string FCompressionMethod { get; set; }
        public int FCompressionIndex { get; set; }
    }

    /// <summary>
    /// A per-SIP record that holds a minimum and a maximum day count plus a parameter-days count.
    /// Compare ReadingSIPParameterDaysDetail, which keeps a single FNoOfDays instead of the two
    /// bounds.
    /// </summary>
    public class HeaderSIPParameterDaysDetail
    {
        public int FSIP { get; set; }
        public int FMinDays { get; set; }
        public int FMaxDays { get; set; }
        public int FNoOfParameterDays { get; set; }
    }

    /// <summary>
    /// Key direction differs between the dictionaries. The class, family, meter and sub-product
    /// type options and the three OBIS-code lookups are keyed by string. The version, CLEM,
    /// family-identifier, processor-identifier, event-log, OBIS-code-id, phase, harmonic,
    /// billing-cause and load-survey-flag lookups are keyed by int. All setters are public, so any
    /// collection can be replaced, or set to null, from outside.
    /// </summary>
    public class Cfg_MasterData
    {

        //structure defining all the configuration specific data
        #region Member Variables

        //Available Class Type supported ID
        public Dictionary<String, int> FdicClassTypeOption { get; set; }

        //Available Family Type Support ID
        public Dictionary<String, int> FdicFamilyTypeOption { get; set; }

        //Available Meter Type Support ID
        public Dictionary<String, int> FdicMeterTypeOption { get; set; }

        //Available Version type Support ID
        public Dictionary<int, String> FdicVersionTypeOption { get; set; }

        //Available Clem type support
        public Dictionary<int, String> FdicClemTypeOption { get; set; }

        //Available Family Identifier support
        public Dictionary<int, String> FdicFamilyIdentifierOption { get; set; }

        //Available Processor Identifier support
        public Dictionary<int, String> FdicProcessorIdentifierOption { get; set; }

        //List of OBIS Code Master

        public List<OBISCodeMaster> FListOBISCodeMaster { get; set; }

        //Dictionary of Event Code to event log ID
        public Dictionary<int, String> FdicEventLog { get; set; }

        //Dictionary of obis code to event log index id
        public Dictionary<String, int> FdicOBISToEventLogId { get; set; }

        //List of Meter events reading parameters
        public List<ReadingEvents> FListReadingEvent { get; set; }

        //List of ObisCode Reading
        public List<OBISCodeReading> FListObisCodeReading { get; set; }

        //List of instantaneous list reading
        public List<ReadingSessionInstantenousList> FListInstantaneousListReading { get; set; }

        //List of LoadsurveyDays
        public List<ReadingSIPParameterDaysDetail> FListLoadsurveyDaysDetails { get; set; }

        //List of all Energy Registers
        public List<ReadingSessionEnergyList> FListEnergyReading { get; set; }

        //List of CLEMDetailMaster
        public List<ClemListSupported> FListClemDetailMaster { get; set; }

        //saving dlms meter type for backward compatability for versioning
        public int DLMSMeterType { get; set; }

        //Serial Number
        public String SerialNumber { get; set; }

        //Available Sub Product Type Suport ID
        public Dictionary<String, int> FdicSubProductTypeOption { get; set; }

        //List of SummationTypemaster
        public List<SummationTypemaster> FListSummationType { get; set; }

        //Dictionary of OBIS Code to Paramater
        public Dictionary<String, string> FdicOBISToParamater { get; set; }
        
        //Dictionary of OBIS Code to OBIS Code ID
        public Dictionary<String, int> FdicOBISToOBISCodeID { get; set; }

        //List language inofrmation

        public List<LanguageInfo> FListLanguageInfo { get; set; }

        //Dictionary of ObisCodeIDToCurrentCultureParameter

        public Dictionary<int, ParameterDetail> FdicOBISCodeIDToCultureParameter { get; set; }

        //List of Variant Master
        public List<VariantListSupported> FListVariantMaster { get; set; }

        //Dictionary of Phase Type to Phase Info
        public Dictionary<int, PhaseInfo> FdicPhaseDescription { get; set; }

        //Dictionary of Harmonic Type to Harmonic order
        public Dictionary<int, HarmonicDescription> FdicHarmonicDescription { get; set; }

        //Dictionary of Billing Cause to Billing Cause Description
        public Dictionary<int, String> FdicBillingCauseToDescription { get; set; }

        //Dictionary of LSFlagCodeToInfo
        public Dictionary<int, LoadSurveyStatusFlag> FdicLSFlagCodeToInfo { get; set; }
        #endregion



        /// <summary>
        /// Allocates seventeen of the twenty-seven collections. FdicSubProductTypeOption,
        /// FdicOBISToEventLogId, FdicPhaseDescription, FdicHarmonicDescription and
        /// FListLanguageInfo stay null until a caller assigns them. So do the five reading lists:
        /// events, OBIS codes, instantaneous, load-survey days and energy.
        /// </summary>
        public Cfg_MasterData()
        {
            FdicClassTypeOption = new Dictionary<string, int>();
            FdicFamilyTypeOption = new Dictionary<string, int>();
            FdicMeterTypeOption = new Dictionary<string, int>();
            FdicVersionTypeOption = new Dictionary<int, string>();
            FdicClemTypeOption = new Dictionary<int, string>();
            FdicProcessorIdentifierOption = new Dictionary<int, string>();
            FdicFamilyIdentifierOption = new Dictionary<int, string>();
            FListOBISCodeMaster = new List<OBISCodeMaster>();
            FListClemDetailMaster = new List<ClemListSupported>();
            FListVariantMaster = new List<VariantListSupported>();
            FdicOBISToParamater = new Dictionary<string, string>();
            FdicOBISToOBISCodeID = new Dictionary<string, int>();
            FdicOBISCodeIDToCultureParameter = new Dictionary<int, ParameterDetail>();
            FdicEventLog = new Dictionary<int, string>();
            FdicBillingCauseToDescription = new Dictionary<int, string>();
            FdicLSFlagCodeToInfo = new Dictionary<int, LoadSurveyStatusFlag>();
            FListSummationType = new List<SummationTypemaster>();
            // DLMSMeterType and SerialNumber are scalars that Clear does not touch, so they keep
            // whatever a caller last set.
            DLMSMeterType = 0;
            SerialNumber = "";
            // Must stay after the allocations above, because Clear calls Clear() on each
            // collection it covers and would throw on a null one.
            Clear();//clear all the structure information
        }

        //function to clear the configuration information

        public void Clear()
        {
            // Empties fifteen collections in place and keeps the same instances, so any outside
            // reference to one of them now sees it empty. FdicProcessorIdentifierOption and
            // FdicFamilyIdentifierOption are not emptied here, and neither are the collections the
            // constructor leaves null. Each collection this method touches must be non-null, since
            // a null assigned through a public setter makes it throw NullReferenceException.
            FdicClassTypeOption.Clear();
            FdicFamilyTypeOption.Clear();
            FdicMeterTypeOption.Clear();
            FdicVersionTypeOption.Clear();
            FdicClemTypeOption.Clear();
            FdicOBISToParamater.Clear();
            FListOBISCodeMaster.Clear();
            FListClemDetailMaster.Clear();
            FListVariantMaster.Clear();
            FListSummationType.Clear();
            FdicOBISToOBISCodeID.Clear();
            FdicEventLog.Clear();
            FdicBillingCauseToDescription.Clear();
            FdicOBISCodeIDToCultureParameter.Clear();
            FdicLSFlagCodeToInfo.Clear();
        }
    }

    #region Classes for Storing Data

    public class VersionMaster
    {
        public int VersionID { get; set; }

        public String VersionName { get; set; }

        public int VersionTypeID { get; set; }

        public int FamilyID { get; set; }
    }

    /// <summary>
    /// Stored as the values of Cfg_MasterData.FdicHarmonicDescription, which the constructor leaves
    /// null.
    /// </summary>
    public class HarmonicDescription
    {
        public string Type { get; set; }
        public int TypeCode { get; set; }
        public String Property { get; set; }
    }

    /// <summary>
    /// Stored as the values of Cfg_MasterData.FdicPhaseDescription, which the constructor leaves
    /// null.
    /// </summary>
    public class PhaseInfo
    {
        public string Type { get; set; }
        public int TypeCode { get; set; }
        public String Phase { get; set; }
    }

    /// <summary>
    /// Values of Cfg_MasterData.FdicOBISCodeIDToCultureParameter; each gives a name and a category
    /// for one int OBIS code id.
    /// </summary>
    public class ParameterDetail
    {
        public String Name { get; set; }

        public String Category { get; set; }
    }

    /// <summary>
    /// Element type of Cfg_MasterData.FListOBISCodeMaster. Like OBISCodeReading, it pairs an OBIS
    /// code string with a class id and an attribute id, and it adds section, operation-mode and
    /// data ids.
    /// </summary>
    public class OBISCodeMaster
    {
        public int OBISCodeID { get; set; }

        public String OBISCode { get; set; }

        public int ClassID { get; set; }

        public int AttributeID { get; set; }

        public int SectionID { get; set; }

        public int OperationMode { get; set; }

        public int DataID { get; set; }

        public String Description { get; set; }
    }


    //Class for storing OBiscode reading element

    public class OBISCodeReading
    {
        public int OBISCodeID { get; set; }

        public int ClassID { get; set; }

        public String OBISCode { get; set; }

        public String ScalarOBISCode { get; set; }

        public int AttributeID { get; set; }

        public String Description { get; set; }

        public int SessionID { get; set; }
        /// <summary>
        /// DLMS = 0 ,ABB = 1
        /// </summary>
        public int DLMSType { get; set; }
    }

    //Class for storing events reading

    public class ReadingEvents
    {
        public int EventCode { get; set; }

        public String EventDescription { get; set; }

        /// <summary>
        /// Cfg_MasterData also keeps FdicEventLog, an int-to-string map, and FdicOBISToEventLogId,
        /// a string-to-int map that starts null. These are separate from the lists of these
        /// records.
        /// </summary>
        public int EventLogID { get; set; }
    }

    //Class for storing instantenous list

    public class ReadingSessionInstantenousList
    {
        public int ID { get; set; }

        public String InstantParameterNameReading { get; set; }
    }

    //Class for storing Energy Lists

    public class ReadingSessionEnergyList
    {
        public int ID { get; set; }

        public String EnergyParameterNameReading { get; set; }
    }

    public class MeterDataParameter
    {
        public String OBISCode { get; set; }

        public String ParameterName { get; set; }
        
        public String ParameterType { get; set; }
    }

    /// <summary>
    /// Element type of Cfg_MasterData.FListClemDetailMaster. There is no constructor, so ClemName,
    /// ProductName and MeterVariantSupported read null until set.
    /// </summary>
    public class ClemListSupported
    {
        public int ClemMstRefNo { get; set; }

        public String ClemName { get; set; }

        public int VersionMstRefNo { get; set; }

        public int ClemID { get; set; }

        public String ProductName { get; set; }

        public int DLMSType { get; set; }

        public int CLEMVariantNo { get; set; }

        public int FamilyID { get; set; }

        public int VersionTypeID { get; set; }

        public int SubProductSupported { get; set; }

        public String MeterVariantSupported { get; set; }
    }

    public class ReadingEventsInstruction
    {
        public String ParameterName { get; set; }
    }

    /// <summary>
    /// Element type of Cfg_MasterData.FListLanguageInfo, which the constructor leaves null and
    /// Clear does not empty.
    /// </summary>
    public class LanguageInfo
    {
        public int LanguageID { get; set; }

        public String LanguageName { get; set; }

        public String LanguageCulture { get; set; }
    }

    /// <summary>
    /// A per-language description row with its own ID, carrying an OBIS code id and a language id
    /// as plain ints.
    /// </summary>
    public class LanguagewiseReadingParameter
    {
        public int ID { get; set; }

        public int OBISCodeID { get; set; }

        public int LanguageID { get; set; }

        public String ParameterDescription { get; set; }
    }

    //class for declaring Loadsurvey status flag information

    public class LoadSurveyStatusFlag
    {
        /// <summary>
        /// Stored as the values of Cfg_MasterData.FdicLSFlagCodeToInfo, which is keyed by int and
        /// emptied by Clear.
        /// </summary>
        public int FlagCode { get; set; }

        public String FlagDescription { get; set; }

        public String FlagAbberviation { get; set; }
    }

    /// <summary>
    /// Element type of Cfg_MasterData.FListSummationType, which Clear empties along with the other
    /// master lists.
    /// </summary>
    public class SummationTypemaster
    {
        public int SummationTypeID { get; set; }

        public String SummationTypeName { get; set; }

        public int SwitchSummationType { get; set; }

    }
    #endregion

    #region Class Declaration
    public class Cfg_CommonInfo
    {
        //class to store the common information for any meter configuration operation
        public ZalviLin.ConstantDeclaration.RelationShipStatus FRelationShipStatus { get; set; }

        //Current section on which MRI is performed

        public ZalviLin.ConstantDeclaration.CurrentSection FCurrentSection { get; set; }



        public Cfg_CommonInfo()
        {
            // Starting both properties at the invalid enum members means a fresh object holds no
            // valid relationship status or current section until a caller sets them.
            FRelationShipStatus = ZalviLin.ConstantDeclaration.RelationShipStatus.Invalid;
            FCurrentSection = ZalviLin.ConstantDeclaration.CurrentSection.CurrentSectionInvalid;
        }
    }

    /// <summary>
    /// Element type of Cfg_MasterData.FListLoadsurveyDaysDetails, which the constructor leaves
    /// null.
    /// </summary>
    public class ReadingSIPParameterDaysDetail
    {
        public int FSIP { get; set; }

        public int FNoOfParameterDays { get; set; }

        public int FNoOfDays { get; set; }
    }

    /// <summary>
    /// Element type of Cfg_MasterData.FListVariantMaster, which the constructor allocates and Clear
    /// empties.
    /// </summary>
    public class VariantListSupported
    {
        public int VariantMstRefNo { get; set; }

        public String VariantDesc { get; set; }

        public int VariantValue { get; set; }
    }
    #endregion
}
