/*
 * Holds the DST section of a configuration as plain settable data. Cfg_DSTDates groups the offset
 * and base-time parameter lists, a limit record, the list of DSTDateRecord entries and a
 * DSTDateOptions object, which carries support flags and a supported sub-section list. No type
 * here has logic: callers fill the properties and read them back. Every reference-typed property
 * stays null until a caller assigns it, so readers must assign it or null-check it before use.
 */
using System;
using System.Collections.Generic;

namespace VelriNex
{
    namespace ConfigurationData
    {
        //  Main configuration section for DST Dates
        public class Cfg_DSTDates
        {
            #region Properties

            /// <summary>
            /// Null until assigned, since nothing here creates the list; code that iterates
            /// FObjListOffSetTime or FObjListBaseTime on a fresh object must assign it first.
            /// </summary>
            private List<Cfg_Parameters> ObjListOffSetTime;
            public List<Cfg_Parameters> FObjListOffSetTime
            {
                get { return ObjListOffSetTime; }
                set { ObjListOffSetTime = value; }
            }

            private LimitRecord ObjDSTDatesNoodDatesLimit;
            public LimitRecord FObjDSTDatesNoodDatesLimit
            {
                get { return ObjDSTDatesNoodDatesLimit; }
                set { ObjDSTDatesNoodDatesLimit = value; }
            }

            private List<Cfg_Parameters> ObjListBaseTime;
            public List<Cfg_Parameters> FObjListBaseTime
            {
                get { return ObjListBaseTime; }
                set { ObjListBaseTime = value; }
            }

            /// <summary>
            /// Starts false, as FSelDisableDST does, until a caller sets it.
            /// </summary>
            private bool SectionConfigured;
            public bool FSectionConfigured
            {
                get { return SectionConfigured; }
                set { SectionConfigured = value; }
            }

            private List<DSTDateRecord> ObjListDSTDateRecord;
            public List<DSTDateRecord> FObjListDSTDateRecord
            {
                get { return ObjListDSTDateRecord; }
                set { ObjListDSTDateRecord = value; }
            }

            private StructSectionMaster ObjSectionInfo;
            public StructSectionMaster FObjSectionInfo
            {
                get { return ObjSectionInfo; }
                set { ObjSectionInfo = value; }
            }

            private DSTDateOptions ObjOptions;
            public DSTDateOptions FObjOptions
            {
                get { return ObjOptions; }
                set { ObjOptions = value; }
            }

            public bool FSelDisableDST { get; set; }

            /// <summary>
            /// Initialised to true, so a new Cfg_DSTDates reports the logger-event option as on
            /// unless a caller clears it; it is the only flag in the class that does not start
            /// false.
            /// </summary>
            private bool IsSelDSTLoggerEvnt = true;
            public bool FIsSelDSTLoggerEvnt
            {
                get { return IsSelDSTLoggerEvnt; }
                set { IsSelDSTLoggerEvnt = value; }
            }

            #endregion
        }

        //  For DST dates
        public class DSTDateRecord
        {
            /// <summary>
            /// Unset DateTime values hold DateTime.MinValue, so a record whose dates were never
            /// assigned can be recognised only by comparing against that value.
            /// </summary>
            public DateTime FDSTStartDate { get; set; }
            public DateTime FDSTEndDate { get; set; }
            /// <summary>
            /// Both offsets are kept as strings, so any parsing or range check of them happens in
            /// the calling code.
            /// </summary>
            public string FStartOffset { get; set; }
            public string FEndOffset { get; set; }

            // For validation
            public string FValidationType { get; set; }
        }

        //  For DST Options
        public class DSTDateOptions
        {
            #region Properties

            private bool DSTDateOption;
            public bool FDSTDateOption
            {
                get { return DSTDateOption; }
                set { DSTDateOption = value; }
            }

            private bool DSTOffsetOption;
            public bool FDSTOffsetOption
            {
                get { return DSTOffsetOption; }
                set { DSTOffsetOption = value; }
            }

            private bool DSTBaseTimeOption;
            public bool FDSTBaseTimeOption
            {
                get { return DSTBaseTimeOption; }
                set { DSTBaseTimeOption = value; }
            }

            private List<int> listSubSecSupp;
            public List<int> FlistSubSecSupp
            {
                get { return this.listSubSecSupp; }
                set { this.listSubSecSupp = value; }
            }

            public bool FIsEveryYearSupp { get; set; }
            public bool FIsDisableDSTSupp { get; set; }
            public bool FIsDSTForLoggerEventSupported { get; set; } // DST for logger event sub-section support

            #endregion
        }
    }
}
