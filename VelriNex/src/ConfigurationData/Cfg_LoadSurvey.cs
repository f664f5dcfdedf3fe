/*
 * Holds the load survey section of a configuration, organised by logger number. Cfg_LoadSurveyData
 * carries section-wide state (limits, options, compression method choices, the full list of
 * instantaneous parameters) and a dictionary from logger number to Loggerdata. Each Loggerdata
 * holds one logger's energy and instantaneous parameter lists and its SIP choices. The constructor
 * seeds the dictionary with logger 1 and empty lists, so a new object already has one usable
 * logger; further loggers have to be added under new keys by the calling code.
 * LoadSurveyDisabledEnergy pairs a SIP value with an energy code.
 */
using System.Collections.Generic;
using ZalviLin;

namespace VelriNex.ConfigurationData
{
    public class Cfg_LoadSurveyData
    {
        #region "Variables"
        /// <summary>
        /// Fields with no access modifier are private; each is exposed through an F-prefixed
        /// property below.
        /// </summary>
        StructSectionMaster ObjSectionInfo;
        bool SectionConfigured;
        int SelNoOfParameters;
        LoadSurveyOptions ObjOptions;
        /// <summary>
        /// Public field with no initializer, so it is null until assigned.
        /// </summary>
        public List<DataCompression> FListDataCompressionMethods;
        /// <summary>
        /// The initializer value 0 is overwritten by the constructor, so every new object starts
        /// with FLoggerNo 1.
        /// </summary>
        public int FLoggerNo = 0;
        public bool FIsUpdated = false;
        #endregion

        #region "Configured Data"

        /// <summary>
        /// Null until assigned; no constructor creates it.
        /// </summary>
        public List<Cfg_Parameters> ObjInitializeListInstParam {get;set;}

        /// <summary>
        /// For holding All Instantaneous Parameters(Electrical + Non Electrical)
        /// </summary>
        private List<InstParamGlobalRecord> ObjListInstParamGlobalAll;

        #region "Limits"
        /// <summary>
        /// to hold limit for the Energy Paraeters Records to be Selected in Configuration
        /// </summary>
        public LimitRecord ObjSelEnergyChanLimits { get; set; }

        /// <summary>
        /// to hold limit for the Inst Paraeters Records to be Selected in Configuration
        /// </summary>
        public LimitRecord ObjSelInstParametersLimits { get; set; }

        /// <summary>
        /// to hold Load Survey sampling period
        /// </summary>
        public LimitRecord ObjSelSurveySamplingLimit { get; set; }

        /// <summary>
        /// Null until assigned, like the three limits above.
        /// </summary>
        public LimitRecord ObjHarmonicsLimit { get; set; }

        public LimitRecord ObjInterHarmonicsLimit { get; set; }
        #endregion

        public StructSectionMaster FObjSectionInfo
        {
            get
            {
                return ObjSectionInfo;
            }
            set
            {
                ObjSectionInfo = value;
            }
        }

        public LoadSurveyOptions FObjOptions
        {
            get
            {
                return ObjOptions;
            }
            set
            {
                ObjOptions = value;
            }
        }

        public bool FSectionConfigured
        {
            get
            {
                return SectionConfigured;
            }
            set
            {
                SectionConfigured = value;
            }
        }

        public int FSelNoOfParameters
        {
            get
            {
                return SelNoOfParameters;
            }
            set
            {
                SelNoOfParameters = value;
            }
        }

        /// <summary>
        /// Null until assigned. Each entry pairs a SIP value with an energy code to disable.
        /// </summary>
        public List<LoadSurveyDisabledEnergy> FLoadSurveyDisabledEnergy { get; set; }

        public LimitRecord FObjMinLSParameter { get; set; }

        public List<InstParamGlobalRecord> FObjListInstParamGlobalAll
        {
            get { return ObjListInstParamGlobalAll; }
            set
            {
                ObjListInstParamGlobalAll = value;
            }
        }

        /// <summary>
        /// The method to write and the method read back are two separate ints, both 0 at start;
        /// nothing here keeps them equal.
        /// </summary>
        private int DataCompressionMethod;
        public int FDataCompressionMethod
        {
            get { return DataCompressionMethod; }
            set
            {
                DataCompressionMethod = value;
            }
        }
        private int ReadDataCompressionMethod;
        public int FReadDataCompressionMethod
        {
            get { return ReadDataCompressionMethod; }
            set { ReadDataCompressionMethod = value; }
        }

        /// <summary>
        /// Key - Logger Number, Value - Struct of LogggerData
        /// </summary>
        public Dictionary<int, Loggerdata> dicLoggerData = new Dictionary<int, Loggerdata>();

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public Cfg_LoadSurveyData()
        {
            // FLoggerNo must be 1 before it is used as the dictionary key on the next lines.
            FLoggerNo = 1;
            FIsUpdated = false;
            // Clear runs on the dictionary the field initializer has just created, so it is
            // already empty at this point.
            dicLoggerData.Clear();
            // Add throws ArgumentException if the key already exists. That cannot happen on this
            // fresh dictionary, but it would for a second Add with the same logger number.
            dicLoggerData.Add(FLoggerNo, new Loggerdata());
            // The lines below index with the literal 1 rather than FLoggerNo. They find the entry
            // only because FLoggerNo was just set to 1; a different starting number would make
            // them throw KeyNotFoundException.
            dicLoggerData[1].FListSIPValues = new List<int>();
            dicLoggerData[1].FObjListEnergyParam = new List<Cfg_Parameters>();
            dicLoggerData[1].FObjListInstParam = new List<Cfg_Parameters>();
            dicLoggerData[1].FObjListInstParamLogger = new List<InstParamGlobalRecord>();
            // Logger 1 starts with SIP selection 15 while its SIP value list is still empty, so
            // nothing here ties 15 to an entry of that list.
            dicLoggerData[1].FSIPSelValue = 15;
            dicLoggerData[1].FIsDisableLogger = false;
            dicLoggerData[1].FIsLogCumulativeEnergy = false;
        }
    }

    /// <summary>
    /// Holds one logger's settings. For logger 1, the Cfg_LoadSurveyData constructor fills four of
    /// its lists and three scalars. That leaves FObjListNonElecParamLogger,
    /// FObjListIndvHarmonicsLogger and FObjLisParamDayDetails null, and FSurveySamplingPeriod and
    /// FLoggerParameterDay at 0.
    /// </summary>
    public class Loggerdata
    {
        #region "Variables"
        private List<Cfg_Parameters> ObjListSurveyParam;
        private List<Cfg_Parameters> ObjListInstParam;
        private List<InstParamGlobalRecord> ObjListInstParamLogger;
        private List<InstParamGlobalRecord> ObjListNonElecParamLogger;
        private List<InstParamGlobalRecord> ObjListIndvHarmonicsLogger;
        private int SIPSelValue;
        private List<int> ListSIPValues;
        private bool IsDisableLogger;
        private bool IsLogCumulativeEnergy;
        #endregion

        public int FSurveySamplingPeriod { get; set; }

        /// <summary>
        /// FObjListEnergyParam is stored in the field ObjListSurveyParam; the names differ, but it
        /// is the only property using that field.
        /// </summary>
        public List<Cfg_Parameters> FObjListEnergyParam
        {
            get { return ObjListSurveyParam; }
            set { ObjListSurveyParam = value; }
        }
        public List<Cfg_Parameters> FObjListInstParam
        {
            get { return ObjListInstParam; }
            set { ObjListInstParam = value; }
        }
        public List<InstParamGlobalRecord> FObjListInstParamLogger
        {
            get { return ObjListInstParamLogger; }
            set { ObjListInstParamLogger = value; }
        }
        public List<InstParamGlobalRecord> FObjListNonElecParamLogger
        {
            get { return ObjListNonElecParamLogger; }
            set { ObjListNonElecParamLogger = value; }
        }
        public List<InstParamGlobalRecord> FObjListIndvHarmonicsLogger
        {
            get { return ObjListIndvHarmonicsLogger; }
            set { ObjListIndvHarmonicsLogger = value; }
        }
        public int FSIPSelValue
        {
            get { return SIPSelValue; }
            set { SIPSelValue = value; }
        }
        public List<int> FListSIPValues
        {
            get { return ListSIPValues; }
            set { ListSIPValues = value; }
        }
        public bool FIsDisableLogger
        {
            get { return IsDisableLogger; }
            set { IsDisableLogger = value; }
        }
        public bool FIsLogCumulativeEnergy
        {
            get { return IsLogCumulativeEnergy; }
            set { IsLogCumulativeEnergy = value; }
        }

        public List<HeaderSIPParameterDaysDetail> FObjLisParamDayDetails { get; set; }

        public int FLoggerParameterDay { get; set; }
    }

    /// <summary>
    /// One SIP value paired with the energy code to disable for it; both start at 0.
    /// </summary>
    public class LoadSurveyDisabledEnergy
    {
        public int FSIP { get; set; }
        public int FEnergyCodeToDisable { get; set; }
    }
}
