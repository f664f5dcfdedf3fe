/*
 * Declares LibertyMetersMasterData, whose only member of its own is a parameterless constructor;
 * it groups nested data classes that are reached by qualified names such as
 * LibertyMetersMasterData.FamilyMaster. Every nested class holds only auto-properties with get and
 * set, with no logic or validation, so ints start at 0, bools at false and strings at null until
 * assigned. Many of them pair an integer id with a text value or description. Others pair a
 * VersionRefNo with one string, and FamilyVersion also carries VersionRefNo alongside family, clem
 * and class ids.
 */
using System;
using System.Data.OleDb;
using LibertyMeters.DataOperation;

namespace LibertyMeters.DataOperation
{
    /// <summary>
    /// Nested classes here are not inner instances, so creating a FamilyMaster or any other nested
    /// type needs no LibertyMetersMasterData object, and constructing the outer class creates no
    /// nested object.
    /// </summary>
    public class LibertyMetersMasterData
    {
        public LibertyMetersMasterData() { }

        /// <summary>
        /// FamilyVersion names the matching value FamilyID, with different casing, so a
        /// case-sensitive match on property names will not pair these two.
        /// </summary>
        public class FamilyMaster
        {
            public int ProcessorId { get; set; }
            public int FamilyId { get; set; }
            public string FamilyName { get; set; }
            public string FileType { get; set; }
        }

        /// <summary>
        /// VersionRefNo is the same property name that each details class below carries, with the
        /// same int type.
        /// </summary>
        public class FamilyVersion
        {
            public int FamilyID { get; set; }
            public int ClemId { get; set; }
            public int VersionRefNo { get; set; }
            public int ClassId { get; set; }
            public string Version { get; set; }
        }

        public class VarFileParametersNew
        {
            public int ParameterID { get; set; }
            public string ParameterName { get; set; }
            public string Description { get; set; }
        }

        public class ClassMaster
        {
            public int ClassId { get; set; }
            public string ClassDetail { get; set; }
        }


        public class ClemMaster
        {
            public int ClemId { get; set; }
            public string ClemName { get; set; }
        }

        public class MainSectionMaster
        {
            public int LogicalSectionId { get; set; }
            public string LogicalSectionName { get; set; }
            public int GroupRefId { get; set; }
        }

        /// <summary>
        /// MainSectionIdRef is a plain int; nothing here checks that it matches an existing section
        /// id.
        /// </summary>
        public class SubSectionMaster
        {
            public int SubSectionId { get; set; }
            public string SubSectionName { get; set; }
            public int MainSectionIdRef { get; set; }
        }

        /// <summary>
        /// Index and ClassCode are plain ints; this class enforces no ordering or uniqueness on
        /// Index.
        /// </summary>
        public class EnergyChannelsMaster
        {
            public int EnergyChannelId { get; set; }
            public string EnergyChannelDesc { get; set; }
            public string Annunciation { get; set; }
            public string EnergyCode { get; set; }
            public int ClassCode { get; set; }
            public int Index { get; set; }

        }

        /// <summary>
        /// SupportedEnergyChannelId is kept as a single string rather than a list, and this class
        /// does no splitting or parsing of it. The other details classes, such as DIPDetails and
        /// LoadSurveyDetails, have the same shape.
        /// </summary>
        public class EnergyChannelDetails
        {
            public int VersionRefNo { get; set; }
            public string SupportedEnergyChannelId { get; set; }
        }

        /// <summary>
        /// Holds only one string and no id, so instances cannot be told apart by key.
        /// </summary>
        public class AccountingEnergyMaster
        {
            public string SupportedEngyChannelIds { get; set; }
        }

        public class DIPMaster
        {
            public int IntervalPeriodId { get; set; }
            public string IntervalPeriodDesc { get; set; }
        }

        public class PowerFactorMaster
        {
            public int PowerFactorId { get; set; }
            public string PowerFactorValues { get; set; }
        }

        public class VoltageMaster
        {
            public int VoltageId { get; set; }
            public string VoltageValues { get; set; }
        }

        /// <summary>
        /// Ibasic and Imax are strings, so no numeric comparison or range check between them
        /// happens here.
        /// </summary>
        public class CurrentRangeMaster
        {
            public string Ibasic { get; set; }
            public string Imax { get; set; }
        }

        public class DisplayGroupMaster
        {
            public int GroupId { get; set; }
            public string GroupDesc { get; set; }
        }

        public class DIPDetails
        {
            public int VersionRefNo { get; set; }
            public string SupportedIntervalPeriodId { get; set; }
        }

        /// <summary>
        /// HasEventsConfigurable starts false, and ComaprtmentSize is an unchecked int that may be
        /// zero or negative.
        /// </summary>
        public class EventLogMaster
        {
            public int EventLogId { get; set; }
            public string EventLogDesc { get; set; }
            public int ComaprtmentSize { get; set; }
            public bool HasEventsConfigurable { get; set; }
        }

        /// <summary>
        /// Every setting is an int with a default of 0; the class holds no mapping from these
        /// numbers to meanings.
        /// </summary>
        public class EventsEnabled
        {
            public int EventRefNo { get; set; }
            public int DefaultEvents { get; set; }
            public int SwitchOn { get; set; }
            public int SwitchArm { get; set; }
            public int SwitchClose { get; set; }
            public int FraudRecording { get; set; }
            public int DeficiencyRecording { get; set; }
            public int PTimeOcc { get; set; }
            public int PTimeRestoration { get; set; }
            public int LimitOcc { get; set; }
            public int LimitRestoration { get; set; }
            public int AlarmOnEvents { get; set; }
            public int AlarmAckMethod { get; set; }
            public int AlarmTuneType { get; set; }
            public int AlarmRepeatTime { get; set; }
            public int AlarmOnTime { get; set; }
            public int SecondaryLedConfig { get; set; }
            public int ABCcode { get; set; }
            public int Logging { get; set; }
        }

        /// <summary>
        /// Carries EventLogId and EventLogDesc as well as the event's own fields, repeating the
        /// pair held in EventLogMaster. The two copies can disagree if only one is updated.
        /// </summary>
        public class EventsMaster
        {
            public int EventId { get; set; }
            public string EventDesc { get; set; }
            public int EventLogId { get; set; }
            public string EventLogDesc { get; set; }
        }

        /// <summary>
        /// Combines main and sub section ids with both descriptions in one flat record instead of
        /// referring to the separate master classes.
        /// </summary>
        public class LogicalSectionMaster
        {
            public int MainSectionId { get; set; }
            public int SubsectionId { get; set; }
            public string MainSectionDesc { get; set; }
            public string SubsectionDesc { get; set; }
        }

        public class LoadSurveyLoggingPmtMaster
        {
            public int ParameterId { get; set; }
            public string ParameterName { get; set; }
        }

        public class LoadSurveyDetails
        {
            public int VersionRefNo { get; set; }
            public string SupportedRarameterId { get; set; }
        }

        public class InstParamDetails
        {
            public int VersionRefNo { get; set; }
            public string SupportedInstParamId { get; set; }

        }

        public class InstParamMaster
        {
            public int InstParamId { get; set; }
            public string InstParamValue { get; set; }
            public string InstParamCode { get; set; }
        }

        /// <summary>
        /// MeterNo is an int, so any leading zeros in a meter number are not kept.
        /// </summary>
        public class Liberty150MeterNos
        {
            public int MeterNo { get; set; }
        }

        public class PrepayDetails
        {
            public int VersionRefNo { get; set; }
            public string PrepaymentDetails { get; set; }
        }

        public class PTimeIntervalDetails
        {
            public int VersionRefNo { get; set; }
            public string SupportedPTimeIntervalId { get; set; }
        }

        /// <summary>
        /// The interval is held as text, so it is not parsed or checked as a time here.
        /// </summary>
        public class PTimeIntervalMaster
        {
            public int PTimeIntervalId { get; set; }
            public string PTimeIntervalTime { get; set; }
        }

        public class PTimeTypeMaster
        {
            public int PTimeTypeId { get; set; }
            public string PTimeTypeValue { get; set; }
        }

        public class SIPDetails
        {
            public int VersionRefNo { get; set; }
            public string SupportedIntervalPeriodId { get; set; }
        }

        public class SIPMaster
        {
            public int IntervalPeriodId { get; set; }
            public string IntervalPeriodDesc { get; set; }
        }

        public class DisplayDetails
        {
            public int VersionRefNo { get; set; }
            public string SupportedDisplayId { get; set; }
        }

        /// <summary>
        /// Keeps two hex strings, DisplayHexValue and DisplayHexValueBE. Neither is derived from
        /// the other here, so each must be assigned separately.
        /// </summary>
        public class DisplayMaster
        {
            public int DisplayId { get; set; }
            public string DisplayParameter { get; set; }
            public int GroupId { get; set; }
            public string DisplayHexValue { get; set; }
            public string DisplayHexValueBE { get; set; }
        }

        public class DisplayTimeOutMaster
        {
            public int DisplayTimeOutId { get; set; }
            public string DisplayTimeOutName { get; set; }
        }

        public class SlabResetPeriodDetails
        {
            public int VersionRefNo { get; set; }
            public string SupportedResetId { get; set; }
        }

        public class SlabResetPeriodMaster
        {
            public int ResetId { get; set; }
            public string ResetPeriod { get; set; }
        }

        public class SwitchStateMaster
        {
            public int SwitchStateId { get; set; }
            public string SwitchStateValue { get; set; }
        }
    }

}
