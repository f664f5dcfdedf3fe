/*
 * Models the event enable section. Cfg_EventEnable holds the selectable event parameters as
 * Cfg_EventAlarms_Parameters and the configured entries as EventAlarmRecord. It also holds limit
 * records for occurrence time, restoration time and power quality size, an EventEnableOptions
 * object, and several flags together with an IO variant code. Each Cfg_EventAlarms_Parameters can
 * carry a list of EventAlarmLimitDetail ranges. The classes hold data only, and all lists and
 * limit records are null until a caller assigns them.
 */
using System.Collections.Generic;

namespace VelriNex
{
    namespace ConfigurationData
    {
        //  For event enable
        public class Cfg_EventEnable
        {
            #region Properties

            private List<Cfg_EventAlarms_Parameters> ObjListEventEnb;
            public List<Cfg_EventAlarms_Parameters> FObjListEventEnb
            {
                get { return ObjListEventEnb; }
                set { ObjListEventEnb = value; }
            }

            /// <summary>
            /// Unlike its neighbours, this property has no F prefix and no explicit backing field;
            /// like the other limit records, it is null until assigned.
            /// </summary>
            public LimitRecord ObjEventEnableEventNameLimit { get; set; }

            private EventEnableOptions ObjOptions;
            public EventEnableOptions FObjOptions
            {
                get { return ObjOptions; }
                set { ObjOptions = value; }
            }

            private StructSectionMaster ObjSectionInfo;
            public StructSectionMaster FObjSectionInfo
            {
                get { return ObjSectionInfo; }
                set { ObjSectionInfo = value; }
            }

            private bool SectionConfigured;
            public bool FSectionConfigured
            {
                get { return SectionConfigured; }
                set { SectionConfigured = value; }
            }

            /// <summary>
            /// Kept apart from FObjListEventEnb; the two lists are not linked, so adding a record
            /// here does not mark any parameter in FObjListEventEnb as selected.
            /// </summary>
            private List<EventAlarmRecord> ObjListEventAlarmRecord;
            public List<EventAlarmRecord> FObjListEventAlarmRecord
            {
                get { return ObjListEventAlarmRecord; }
                set { ObjListEventAlarmRecord = value; }
            }

            public LimitRecord FLimRecOccurrenceTime { get; set; }

            public LimitRecord FLimRecRestorationTime { get; set; }

            public LimitRecord FPowerQualitySectionSize { get; set; }

            public bool FCallSetUpValuesAfterReadConfiguration { get; set; }

            /// <summary>
            /// Defaults to 0 and has no tie to Cfg_IOTypeDefintion.FSelectedIOVariantCode, which
            /// starts at 3; nothing here copies one value into the other.
            /// </summary>
            public int FLastSelectedIOVariantCode { get; set; }

            public bool FPreviouslyIODisabled { get; set; }

            public bool IsEventAndIOInitiallyRelated { get; set; }  
                       

            #endregion
        }

        /// <summary>
        /// Most fields are nullable, so an unset value stays null rather than becoming 0 or false;
        /// for example, FOccTimeValue == null means no time was stored, while 0 is a stored zero.
        /// </summary>
        public class EventAlarmRecord
        {
            #region properties

            /// <summary>
            /// Shares FMainParameterCode, FParameterCode, the two code bits, FAlarmOffset and
            /// FCategory with Cfg_EventAlarms_Parameters, using the same nullable types for the
            /// bits and the offset.
            /// </summary>
            public int FMainParameterCode { get; set; }
            public int FParameterCode { get; set; }
            public int? FAlarmCodeBit { get; set; }
            public int? FEventCodeBit { get; set; }
            public int? FAlarmOffset { get; set; }
            public int? FOccTimeValue { get; set; }
            public int? FRestTimeValue { get; set; }
            public string FEventAlarmName { get; set; }
            public string FDigitalOPKey { get; set; }
            public string FCategory { get; set; }
            public double? FOccurrenceLimit { get; set; }
            public double? FRestorationLimit { get; set; }
            public string FDigitalOutput { get; set; }
            /// <summary>
            /// The LED and logging flags are bool? here but int in Cfg_EventAlarms_Parameters
            /// (FIsLED1Applicable and the others), so values moved between the two classes need an
            /// explicit conversion.
            /// </summary>
            public bool? FLED1 { get; set; }
            public bool? FLED2 { get; set; }
            public bool? FIsEventLogging { get; set; }
            public int? FOccurrenceOffset { get; set; }
            public int? FRestorationOffset { get; set; }
            public string FUnitOcc { get; set; }
            public string FUnitRest { get; set; }

            /// <summary>
            /// Starts false and, as a plain bool, can never be null, unlike the nullable flags
            /// above.
            /// </summary>
            private bool IsBISEvent=false;
            public bool FIsBISEvent
            {
                get { return IsBISEvent; }
                set { IsBISEvent = value; }
            }
            #endregion
        }

        public class Cfg_EventAlarms_Parameters
        {
            #region Properties

            private string ParameterName;

            private int ChannelTypeCode;
            public int FChannelTypeCode
            {
                get { return ChannelTypeCode; }
                set { ChannelTypeCode = value; }
            }

            /// <summary>
            /// Gives FParameterName an empty string and sets both selection flags to false; the int
            /// codes default to 0 and FEventAlarmLimitDetails stays null.
            /// </summary>
            public Cfg_EventAlarms_Parameters()
            {
                ParameterName = "";
                IsSelected = false;
                IsEnabled = false;
            }

            // display string  
            public string FParameterName
            {
                get { return ParameterName; }
                set { ParameterName = value; }
            }

            // Condition for selection  
            private bool IsSelected;
            public bool FIsSelected
            {
                get { return IsSelected; }
                set { IsSelected = value; }
            }

            // Condition for editable selection  
            private bool IsEnabled;
            public bool FIsEnabled
            {
                get { return IsEnabled; }
                set { IsEnabled = value; }
            }

            // Parameter code for configuration creation  
            private int ParameterCode;
            public int FParameterCode
            {
                get { return ParameterCode; }
                set { ParameterCode = value; }
            }

            private int DetailCode;
            public int FDetailCode
            {
                get { return DetailCode; }
                set { DetailCode = value; }
            }

            public string FGroupDescription { get; set; }
            public int? FEventCodeBit { get; set; }
            public int? FAlarmCodeBit { get; set; }
            public int? FAlarmOffset { get; set; }
            public string FCategory { get; set; }         
            public bool FIsLimitApplicable { get; set; }
            /// <summary>
            /// FIsDelayApplicable and the LED and logging applicability properties are ints, while
            /// FIsLimitApplicable and FIsDigitalOPApplicable are bools, so callers test the ints by
            /// value rather than as true or false.
            /// </summary>
            public int FIsDelayApplicable { get; set; }
            public bool FIsDigitalOPApplicable { get; set; }
            public int FIsLED1Applicable { get; set; }
            public int FIsLED2Applicable { get; set; }
            public int FIsEventLoggingApplicable { get; set; }
            //  For storage of limit details
            public List<EventAlarmLimitDetail> FEventAlarmLimitDetails { get; set; }
            // For the parent parameter
            public int FMainParameterCode { get; set; }
            private bool IsBISEvent;
            public bool FIsBISEvent                   //  If BIS Excluded Event, kept visible only on meter
            {
                get { return IsBISEvent; }
                set { IsBISEvent = value; }
            }
            #endregion
        }

        // For selection and saving of the limit detail common to all limit details
        public class EventAlarmLimitDetail
        {
            /// <summary>
            /// All values are floats, and nothing checks that FDefaultValue lies between FMinValue
            /// and FMaxValue or that FResolutionAllowed is positive.
            /// </summary>
            public float FResolutionAllowed { get; set; }
            public string FUnitValue { get; set; }
            public string FLimitType { get; set; }
            public float FDefaultValue { get; set; }
            public float FMaxValue { get; set; }
            public float FMinValue { get; set; }
            /// <summary>
            /// Nullable, so an entry without an offset section holds null rather than 0.
            /// </summary>
            public int? FOffsetSection { get; set; }
        }

        /// <summary>
        /// Holds two header-support flags, which start false, and a supported sub-section list,
        /// which starts null.
        /// </summary>
        public class EventEnableOptions
        {
            #region Properties

            private bool SubSection1HeaderSup;
            public bool FSubSection1HeaderSup
            {
                get { return SubSection1HeaderSup; }
                set { SubSection1HeaderSup = value; }
            }

            private bool SubSection2HeaderSup;
            public bool FSubSection2HeaderSup
            {
                get { return SubSection2HeaderSup; }
                set { SubSection2HeaderSup = value; }
            }

            private List<int> listSubSecSupp;
            public List<int> FlistSubSecSupp
            {
                get { return this.listSubSecSupp; }
                set { this.listSubSecSupp = value; }
            }
            #endregion
        }
    }
}
