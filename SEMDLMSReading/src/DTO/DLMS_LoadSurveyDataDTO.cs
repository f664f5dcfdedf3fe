using System;
using System.Collections.Generic;

namespace SEMDLMSReading.DTO
{
    /// <summary>
    /// Load survey days, oldest first. sipInterval (minutes) and loggerName are set by the
    /// reading screen for the report.
    /// </summary>
    public class DLMS_LoadSurveyDataDTO
    {
        public List<DLMS_LoadSurveyDay> listLoadSurveyDay { get; set; }
        public int sipInterval { get; set; }
        public string loggerName { get; set; }

        public DLMS_LoadSurveyDataDTO()
        {
            listLoadSurveyDay = new List<DLMS_LoadSurveyDay>();
            loggerName = string.Empty;
        }

        public void Clear()
        {
            listLoadSurveyDay.Clear();
            sipInterval = 0;
            loggerName = string.Empty;
        }
    }

    /// <summary>
    /// The intervals of one day. An interval belongs to the day it starts in, so the one ending
    /// at midnight closes the day before.
    /// </summary>
    public class DLMS_LoadSurveyDay
    {
        public DateTime FDate { get; set; }
        public DLMS_LoadSurveySIPValues FSIPValues { get; set; }

        public DLMS_LoadSurveyDay()
        {
            FSIPValues = new DLMS_LoadSurveySIPValues();
        }
    }

    /// <summary>
    /// The intervals of a day keyed by their end time, in the order read.
    /// </summary>
    public class DLMS_LoadSurveySIPValues
    {
        public Dictionary<DateTime, DLMS_LoadSurveySIPData> dicSIPValues { get; set; }

        public DLMS_LoadSurveySIPValues()
        {
            dicSIPValues = new Dictionary<DateTime, DLMS_LoadSurveySIPData>();
        }
    }

    /// <summary>
    /// One interval: its logged registers and, when the profile has a status column, one flag per
    /// status flag of the master data.
    /// </summary>
    public class DLMS_LoadSurveySIPData
    {
        public DLMS_RegisterCollection listParameterRegister { get; set; }
        public List<DLMS_LoadSurveyStatusFlag> listLoadSurveyFlag { get; set; }

        public DLMS_LoadSurveySIPData()
        {
            listParameterRegister = new DLMS_RegisterCollection();
            listLoadSurveyFlag = new List<DLMS_LoadSurveyStatusFlag>();
        }
    }

    public class DLMS_LoadSurveyStatusFlag
    {
        public int FlagCode { get; set; }
        public bool isValid { get; set; }
    }
}
