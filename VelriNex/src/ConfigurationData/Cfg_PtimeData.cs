/*
 * Holds the data for a P-time/R-time section as settable properties: limit records for the two
 * times, a list of PtimeRecord entries, persistent and restoration timestamps, and four
 * Cfg_Parameters lists for events, types and P- and R-time occurrences. It also carries section
 * info and a PtimeOptions flag set. PtimeRecord keeps one entry's selection, its two name strings
 * and integer P and R values. PtimeOptions keeps support flags and the supported sub-section
 * numbers. Nothing here computes or validates anything; each property stores whatever a caller
 * assigns.
 */
using System;
using System.Collections.Generic;

namespace VelriNex.ConfigurationData
{
    /// <summary>
    /// There is no constructor, so every list and the options object start null, and both DateTime
    /// properties start at DateTime.MinValue. Callers must assign them before reading through them.
    /// </summary>
    public class Cfg_PtimeData
    {
        //structure defining detail of limits in P and R time (Time leakage based model section)
        public LimitRecord FLimRecPTime { get; set; }
        public LimitRecord FLimRecRTime { get; set; }

        //structure defining module specific options availble
        public PtimeOptions FObjOptions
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

        //structure defining generic section information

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

        //structure defining a particular Ptime record
        public List<PtimeRecord> FObjPtimeRecord
        {
            get
            {
                return ObjListPtimeRecord;
            }

            set
            {
                ObjListPtimeRecord = value;
            }
        }

        public System.DateTime FPersistentTime { get; set; }
        public System.DateTime FRestorationTime { get; set; }

        /// <summary>
        /// A third LimitRecord alongside FLimRecPTime and FLimRecRTime. The class derives none of
        /// the three from another.
        /// </summary>
        public LimitRecord ObjPTimeEventLimits { get; set; }

        //lisitng various structures as per packet defition
        List<Cfg_Parameters> ObjListPtimeEvts;
        public List<Cfg_Parameters> FObjListPtimeEvts
        {
            get
            {
                return ObjListPtimeEvts;
            }

            set
            {
                ObjListPtimeEvts = value;
            }
        }

        //structure defining Ptime types in the packet


        List<Cfg_Parameters> ObjListPtimeType;
        public List<Cfg_Parameters> FObjListPtimeType
        {
            get
            {
                return ObjListPtimeType;
            }

            set
            {
                ObjListPtimeType = value;
            }
        }

        //structure defining ptime occurence validation

        List<Cfg_Parameters> ObjListPtimeOcc;
        public List<Cfg_Parameters> FObjListPtimeOcc
        {
            get
            {
                return ObjListPtimeOcc;
            }

            set
            {
                ObjListPtimeOcc = value;
            }
        }

        //structure defining rtime occurence validation
        List<Cfg_Parameters> ObjListRTimeOcc;
        public List<Cfg_Parameters> FObjListRTimeOcc
        {
            get
            {
                return ObjListRTimeOcc;
            }

            set
            {
                ObjListRTimeOcc = value;
            }
        }
        /// <summary>
        /// The backing fields sit at the end of the class. FObjPtimeRecord reads and writes
        /// ObjListPtimeRecord, so the property name and field name differ.
        /// </summary>
        List<PtimeRecord> ObjListPtimeRecord;
        StructSectionMaster ObjSectionInfo;
        bool SectionConfigured;
        PtimeOptions ObjOptions;
    }

    //class defining ptime records
    public class PtimeRecord
    {
        /// <summary>
        /// One selectable P-time entry. There is no constructor, so both name strings start null
        /// and PTimeValue and RTimeValue start at 0.
        /// </summary>
        private bool IsSelected;
        private String PtimeEvtName;
        private String Ptimetypeinfo;
        public bool FIsSelected { get { return IsSelected; } set { IsSelected = value; } }
        
        public String FPtimeEvtName { get { return PtimeEvtName; } set { PtimeEvtName = value; } }
        
        public String FPtimetypeinfo { get { return Ptimetypeinfo; } set { Ptimetypeinfo = value; } }

        public int PTimeValue { get; set; }

        public int RTimeValue { get; set; }
    }

    //Options class defining supported options
    public class PtimeOptions
    {
        //supported Event options
        private bool SS1EventMaskSup;
        private bool SS1PtimeTypeSup;
        private bool SS1PtimeAlarmSup;

        //supported sub sections
        private bool SS2PtimeOcc;
        private bool SS2RtimeOcc;

        /// <summary>
        /// Starts null, just as every flag starts false, so a default PtimeOptions marks no event
        /// option or sub-section as supported.
        /// </summary>
        List<int> listSubSecSupp = null;

        public bool FSS2PtimeOcc { get { return SS2PtimeOcc; } set { SS2PtimeOcc = value; } }

        public bool FSS2RtimeOcc { get { return SS2RtimeOcc; } set { SS2RtimeOcc = value; } }

        public bool FSS1EventMaskSup { get { return SS1EventMaskSup; } set { SS1EventMaskSup = value; } }

        public bool FSS1PtimeTypeSup { get { return SS1PtimeTypeSup; } set { SS1PtimeTypeSup = value; } }

        public bool FSS1PtimeAlarmSup { get { return SS1PtimeAlarmSup; } set { SS1PtimeAlarmSup = value; } }

        public List<int> FlistSubSecSupp { get { return listSubSecSupp; } set { listSubSecSupp = value; } }
    }

}
