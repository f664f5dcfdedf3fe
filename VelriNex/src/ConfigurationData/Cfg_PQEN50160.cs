/*
 * Holds the EN 50160 report settings. It keeps harmonic-voltage tables and supply-characteristic
 * tables for LV, MV, HV and Custom, two weekday lists, and the report types. It also keeps
 * LimitRecord bounds for frequency, supply voltage, flicker, unbalance, signalling and harmonic
 * voltage. Every list starts null because nothing creates them. The Copy helpers on
 * HarmonicVoltage and SupplyCharateristics let the Custom tables start from rows of another level
 * without sharing row objects.
 */
using System;
using System.Collections.Generic;

namespace VelriNex.ConfigurationData
{
    public class Cfg_PowerQualityEN50160
    {
        //variable defined here
        public String ReportName;
        private List<HarmonicVoltage> ObjListHarmonicRecordLV;
        private List<HarmonicVoltage> ObjListHarmonicRecordMV;
        private List<HarmonicVoltage> ObjListHarmonicRecordHV;
        private List<HarmonicVoltage> ObjListHarmonicRecordCustom;
        private List<WeekDay> ObjReportWeekDay;
        private List<WeekDay> ObjReportWeekDayReading;
        /// <summary>
        /// This field is public and is also wrapped by FObjListReportType, so both names read and
        /// write the same list.
        /// </summary>
        public List<Cfg_Parameters> ObjListReportType;
        private List<SupplyCharateristics> ObjListSupplyCharateristicsLV;
        private List<SupplyCharateristics> ObjListSupplyCharateristicsMV;
        private List<SupplyCharateristics> ObjListSupplyCharateristicsHV;
        private List<SupplyCharateristics> ObjListSupplyCharateristicsCustom;
        private StructSectionMaster ObjSectionInfo;

        public int ConfiguredweekDay = -2; //Updates configured day, default -2

        //Property defined here
        public LimitRecord FFrequencyLimit { get; set; }

        public LimitRecord FSupplyVoltageLimit { get; set; }

        public LimitRecord FFlickerLimit { get; set; }

        public LimitRecord FVoltageUnbalanceLimit { get; set; }

        public LimitRecord FMainSignalingLimit { get; set; }

        public LimitRecord FHarmonicVoltageLimit { get; set; }

        /// <summary>
        /// This is a float with no bounds attached, unlike the LimitRecord-backed limits above.
        /// </summary>
        public float FCustmAceptncHarmonicLimit { get; set; }

        /// <summary>
        /// This is a public int field, not a property, and it reads as 0 unless assigned.
        /// </summary>
        public int PQReportEnable;
	
        public StructSectionMaster FObjSectionInfo
        {
            get { return ObjSectionInfo; }
            set { ObjSectionInfo = value; }
        }

        public List<Cfg_Parameters> FObjListReportType
        {
            get { return ObjListReportType; }
            set { ObjListReportType = value; }
        }

        public List<HarmonicVoltage> FObjListHarmonicRecordLV
        {
            get { return ObjListHarmonicRecordLV; }
            set { ObjListHarmonicRecordLV = value; }
        }

        public List<HarmonicVoltage> FObjListHarmonicRecordMV
        {
            get { return ObjListHarmonicRecordMV; }
            set { ObjListHarmonicRecordMV = value; }
        }

        public List<HarmonicVoltage> FObjListHarmonicRecordHV
        {
            get { return ObjListHarmonicRecordHV; }
            set { ObjListHarmonicRecordHV = value; }
        }


        /// <summary>
        /// The Custom table is a separate reference. Filling it from another level with the Copy
        /// helpers keeps edits from reaching that level's rows.
        /// </summary>
        public List<HarmonicVoltage> FObjListHarmonicRecordCustom
        {
            get { return ObjListHarmonicRecordCustom; }
            set { ObjListHarmonicRecordCustom = value; }
        }

        /// <summary>
        /// This list and FObjReportWeekDayReading are separate fields, so changing one does not
        /// change the other.
        /// </summary>
        public List<WeekDay> FObjReportWeekDay
        {
            get { return ObjReportWeekDay; }
            set { ObjReportWeekDay = value; }
        }

        public List<WeekDay> FObjReportWeekDayReading
        {
            get { return ObjReportWeekDayReading; }
            set { ObjReportWeekDayReading = value; }
        }

        public List<SupplyCharateristics> FObjListSupplyCharateristicsLV
        {
            get { return ObjListSupplyCharateristicsLV; }
            set { ObjListSupplyCharateristicsLV = value; }
        }

        public List<SupplyCharateristics> FObjListSupplyCharateristicsMV
        {
            get { return ObjListSupplyCharateristicsMV; }
            set { ObjListSupplyCharateristicsMV = value; }
        }

        public List<SupplyCharateristics> FObjListSupplyCharateristicsHV
        {
            get { return ObjListSupplyCharateristicsHV; }
            set { ObjListSupplyCharateristicsHV = value; }
        }
        public List<SupplyCharateristics> FObjListSupplyCharateristicsCustom
        {
            get { return ObjListSupplyCharateristicsCustom; }
            set { ObjListSupplyCharateristicsCustom = value; }
        }
    }

    /// <summary>
    /// Each row pairs an int order with a float value.
    /// </summary>
    public class HarmonicVoltage
    {
        public int Harmonic_Order { get; set; }

        public float Harmonic_Value { get; set; }

        /// <summary>
        /// A new record with the same values, so a custom limit can be edited apart from the
        /// profile it was taken from.
        /// </summary>
        public static HarmonicVoltage Copy(HarmonicVoltage ASource)
        {
            // MemberwiseClone makes a shallow copy. Both properties are value types, so the copy
            // shares nothing with the source. A null ASource throws a NullReferenceException.
            return (HarmonicVoltage)ASource.MemberwiseClone();
        }
    }

    /// <summary>
    /// IsSelected is an int rather than a bool.
    /// </summary>
    public class WeekDay
    {
        public string DayofWeek { get; set; }

        public int WeekDayCode { get; set; }

        public int IsSelected { get; set; }
    }

    public class SupplyCharateristics
    {
        public string AmplitudeType { get; set; }
        public string Feature { get; set; }
        /// <summary>
        /// These are nullable so that an empty cell stays null instead of becoming 0.
        /// </summary>
        public float? LimitFirst { get; set; }
        public float? LimitSecond { get; set; }
        public int? MeasuringPeriod { get; set; }
        public float? Acceptance { get; set; }
        public string MonitoringPeriod { get; set; }

        /// <summary>
        /// A new row with the same values, so a custom limit can be edited apart from the profile
        /// it was taken from.
        /// </summary>
        public static SupplyCharateristics Copy(SupplyCharateristics ASource)
        {
            // The string members are shared with the source, but strings are immutable, and the
            // nullable numbers are copied by value. Editing the copy therefore leaves the source
            // row unchanged. A null ASource throws.
            return (SupplyCharateristics)ASource.MemberwiseClone();
        }
    }
}
