/*
 * Holds the holiday section of a configuration: a list of holiday records, each with a date, day
 * type, FDOW text, apply-year text and a flag, plus the option lists and limits those records are
 * chosen within. HolidayOptions carries the flags for which record fields are supported. There is
 * no logic and no constructor, so every list, limit and options reference starts null and must be
 * assigned before it is read. No record is checked against the limits here.
 */
using System;
using System.Collections.Generic;
using ZalviLin;

namespace VelriNex.ConfigurationData
{
    public class Cfg_HolidayDates
    {
        #region "Variables" 
        private HolidayOptions ObjOptions;
        private StructSectionMaster ObjSectionInfo;
        private bool SectionConfigured;

        /// <summary>
        /// The records list is handed out by reference, so callers add and remove holidays by
        /// changing the returned list directly.
        /// </summary>
        private List<HolidayRecord> ObjListHolidayRecord;
        private List<Cfg_Parameters> ObjListApplyType;
        private List<Cfg_Parameters> ObjListDOWType;
        #endregion

        #region "Configured data"

        /// <summary>
        /// Each of the three limits is null until assigned, and none of them is applied to
        /// FObjListHolidayRecord by this class.
        /// </summary>
        public LimitRecord ObjHolidayDatesDayTypeLimit {get;set;}

        public LimitRecord ObjHolidayDatesNoofDatesLimit { get; set; }

        public LimitRecord ObjHolidayMaxDayType { get; set; }

        public List<Cfg_Parameters> FObjListApplyType
        {
            get { return ObjListApplyType; }
            set
            {
                ObjListApplyType = value;
            }
        }
        public List<Cfg_Parameters> FObjListDOWType
        {
            get { return ObjListDOWType; }
            set
            {
                ObjListDOWType = value;
            }
        }
        public List<HolidayRecord> FObjListHolidayRecord
        {
            get { return ObjListHolidayRecord; }
            set
            {
                ObjListHolidayRecord = value;
            }
        }
        #endregion
        public bool FSectionConfigured
        {
            get { return SectionConfigured; }
            set
            { SectionConfigured = value; }
        }
        public StructSectionMaster FObjSectionInfo
        {
            get { return ObjSectionInfo; }
            set { ObjSectionInfo = value; }
        }
        public HolidayOptions FObjOptions
        {
            get { return ObjOptions; }
            set { ObjOptions = value; }
        }
    }
    public class HolidayRecord
    {
        #region "Variables"

        /// <summary>
        /// A record left unset holds DateTime.MinValue in Fdtholiday, 0 in FDayType, false in FFlag
        /// and null in FDOW, FApplyYr and FValidationType.
        /// </summary>
        private DateTime dtholiday;
        private bool flag;
        private int DayType;
        /// <summary>
        /// FDOW and FApplyYr are kept as strings, so their format is whatever the filling code
        /// writes.
        /// </summary>
        private string DOW;
        private string ApplyYr;

        #endregion

        public bool FFlag
        {
            get { return flag; }
            set { flag = value; }
        }

        public string FValidationType { get; set; }

        public DateTime Fdtholiday
        {
            get { return dtholiday; }
            set { dtholiday = value; }
        }
        public int FDayType
        {
            get { return DayType; }
            set {  DayType = value; }
        }
        public string FDOW
        {
            get { return DOW; }
            set { DOW = value; }
        }
        public string FApplyYr
        {
            get { return ApplyYr; }
            set
            { ApplyYr = value; }
        }
    }

    #region "Options"
    /// <summary>
    /// Every flag starts false and the list starts null, so an options object that was never filled
    /// reports no field as supported.
    /// </summary>
    public class HolidayOptions
    {
        #region "Variables"
        private bool DOWOptionsSup;
        private bool ApplyOption;
        private bool DayTypeOption;
        private List<int> listSubSecSupp;
        #endregion

        #region "Properties"
        public bool FDOWOptionsSup
        {
            get
            {
                return DOWOptionsSup;
            }
            set
            {
                DOWOptionsSup = value;
            }
        }
        public bool FApplyOption
        {
            get
            {
                return ApplyOption;
            }
            set
            {
                ApplyOption = value;
            }
        }
        public bool FDayTypeOption
        {
            get
            {
                return DayTypeOption;
            }
            set
            {
                DayTypeOption = value;
            }
        }

        public List<int> FlistSubSecSupp
        {
            get
            {
                return listSubSecSupp;
            }
            set
            {
                listSubSecSupp = value;
            }
        }
        #endregion
    }
    #endregion
}
