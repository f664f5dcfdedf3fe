/*
 * Models the energy section of a configuration as settable data. Cfg_EnergyData gathers limit
 * records, several quadrant parameter lists, the selected option name for each energy kind, a list
 * of EnergyRecord rows, an EnergyLimitsRecord list and the MDC channel index and limit.
 * EnergyOptions holds the support and selection flags for the same section. No setter validates
 * its value, and a list assigned here is the same object the caller keeps. Reference-typed
 * properties stay null until they are assigned.
 */
using System.Collections.Generic;

namespace VelriNex
{
    namespace ConfigurationData
    {
        // For Energy Config Data
        public class Cfg_EnergyData
        {
            #region Properties

            /// <summary>
            /// Both limit records are null on a new object, so callers must assign FSelEnergyLimits
            /// and FSelEnergyBillingLimits before reading their members.
            /// </summary>
            private LimitRecord SelEnergyLimits;
            public LimitRecord FSelEnergyLimits
            {
                get { return SelEnergyLimits; }
                set { SelEnergyLimits = value; }
            }

            private LimitRecord SelEnergyBillingLimits;
            public LimitRecord FSelEnergyBillingLimits
            {
                get { return SelEnergyBillingLimits; }
                set { SelEnergyBillingLimits = value; }
            }

            /// <summary>
            /// Each quadrant list is a separate List&lt;Cfg_Parameters&gt; reference that is null
            /// until assigned; if one list instance were assigned to two properties, a change made
            /// through one would show through the other.
            /// </summary>
            private List<Cfg_Parameters> ObjListActQuadrant;
            public List<Cfg_Parameters> FObjListActQuadrant
            {
                get { return ObjListActQuadrant; }
                set { ObjListActQuadrant = value; }
            }

            private List<Cfg_Parameters> ObjListNetActQuadrant;
            public List<Cfg_Parameters> FObjListNetActQuadrant
            {
                get { return ObjListNetActQuadrant; }
                set { ObjListNetActQuadrant = value; }
            }

            /// <summary>
            /// An auto-property with its own hidden storage, separate from
            /// FObjListNetReactiveQuadrant below; assigning one leaves the other unchanged, so
            /// callers must write and read through the same property.
            /// </summary>
            public List<Cfg_Parameters> FObjListNetReactQuadrant { get; set; }
            

            private List<Cfg_Parameters> ObjListNetReactiveQuadrant;
            public List<Cfg_Parameters> FObjListNetReactiveQuadrant
            {
                get { return ObjListNetReactiveQuadrant; }
                set { ObjListNetReactiveQuadrant = value; }
            }
            public List<Cfg_Parameters> FObjListNetReactiveLowQuadrant { get; set; }

            /// <summary>
            /// Billing and instantaneous energy parameters live in two separate lists,
            /// FObjListEnergyParamforBilling and FObjListEnergyParamforInstantaneous; a parameter
            /// placed in one does not appear in the other.
            /// </summary>
            private List<Cfg_Parameters> ObjListEnergyParamforBilling;
            public List<Cfg_Parameters> FObjListEnergyParamforBilling
            {
                get { return ObjListEnergyParamforBilling; }
                set { ObjListEnergyParamforBilling = value; }
            }

            private List<Cfg_Parameters> ObjListAppQuadrant;
            public List<Cfg_Parameters> FObjListAppQuadrant
            {
                get { return ObjListAppQuadrant; }
                set { ObjListAppQuadrant = value; }
            }

            private List<EnergyRecord> ObjListEnergyRecord;
            public List<EnergyRecord> FObjListEnergyRecord
            {
                get { return ObjListEnergyRecord; }
                set { ObjListEnergyRecord = value; }
            }

            private StructSectionMaster ObjSectionInfo;
            public StructSectionMaster FObjSectionInfo
            {
                get { return ObjSectionInfo; }
                set { ObjSectionInfo = value; }
            }

            /// <summary>
            /// The selected-option names are plain strings with no initial value, so each is null
            /// until assigned, unlike EnergyRecord.FEnergyName, which starts as an empty string.
            /// </summary>
            private string ApparentSelOptName;
            public string FApparentSelOptName
            {
                get { return ApparentSelOptName; }
                set { ApparentSelOptName = value; }
            }

            private string ActiveSelOptName;
            public string FActiveSelOptName
            {
                get { return ActiveSelOptName; }
                set { ActiveSelOptName = value; }
            }

            private string NetActiveSelOptName;
            public string FNetActiveSelOptName
            {
                get { return NetActiveSelOptName; }
                set { NetActiveSelOptName = value; }
            }

            /// <summary>
            /// An auto-property separate from FNetReactiveHighSelOptName and
            /// FNetReactiveLowSelOptName; the three hold independent values.
            /// </summary>
            public string FNetReactiveSelOptName { get; set; }
            

            private string NetReactiveHighSelOptName;
            public string FNetReactiveHighSelOptName
            {
                get { return NetReactiveHighSelOptName; }
                set { NetReactiveHighSelOptName = value; }
            }

            public string FNetReactiveLowSelOptName { get; set; }

            private string ApparentExportSelOptName;
            public string FApparentExportSelOptName
            {
                get { return ApparentExportSelOptName; }
                set { ApparentExportSelOptName = value; }
            }

            /// <summary>
            /// FObjOptions is null on a new object, so flags such as FIsMDCSupported can be read
            /// only after an EnergyOptions instance has been assigned here.
            /// </summary>
            private EnergyOptions ObjOptions;
            public EnergyOptions FObjOptions
            {
                get { return ObjOptions; }
                set { ObjOptions = value; }
            }

            private List<Cfg_Parameters> ObjListEnergyParamforInstantaneous;
            public List<Cfg_Parameters> FObjListEnergyParamforInstantaneous
            {
                get { return ObjListEnergyParamforInstantaneous; }
                set { ObjListEnergyParamforInstantaneous = value; }
            }

            private List<EnergyLimitsRecord> ObjListEnergyLimitsDef;
            public List<EnergyLimitsRecord> FObjListEnergyLimitsDef
            {
                get { return ObjListEnergyLimitsDef; }
                set { ObjListEnergyLimitsDef = value; }
            }

            /// <summary>
            /// Accepts any int with no range check; its default of 0 cannot be told apart from an
            /// index of 0 that was chosen on purpose.
            /// </summary>
            private int MDCEnergyChannelIndex;
            public int FMDCEnergyChannelIndex
            {
                get { return MDCEnergyChannelIndex; }
                set { MDCEnergyChannelIndex = value; }
            }

            /// <summary>
            /// Nothing here relates FMDCLimitValue to FMDCLimitRange; any check of one against the
            /// other is made outside this class.
            /// </summary>
            private int MDCLimitValue;
            public int FMDCLimitValue
            {
                get { return MDCLimitValue; }
                set { MDCLimitValue = value; }
            }

            private LimitRecord MDCLimitRange;
            public LimitRecord FMDCLimitRange
            {
                get { return MDCLimitRange; }
                set { MDCLimitRange = value; }
            }

            /// <summary>
            /// Sub section numbers of the energy section: 1 limits, 4 channel billing, 7 maximum
            /// demand limit value.
            /// </summary>
            public enum SubSection
            {
                /// <summary>
                /// The members have explicit, non-consecutive values, so 2, 3, 5 and 6 have no
                /// name; casting such an int to SubSection still succeeds and gives an unnamed
                /// value, for which Enum.IsDefined returns false.
                /// </summary>
                LIMITS = 1,
                BILLING = 4,
                MDC_LIMIT_VALUE = 7
            }
            #endregion
        }

        /// <summary>
        /// One energy row. Every int field starts at 0, every flag at false and FEnergyName as an
        /// empty string, so a newly built record reads as unselected, disabled and unnamed rather
        /// than holding nulls.
        /// </summary>
        public class EnergyRecord
        {
            #region Properties

            private int EnergyCode = 0;
            public int FEnergyCode
            {
                get { return EnergyCode; }
                set { EnergyCode = value; }
            }

            private int Annunciator = 0;
            public int FAnnunciator
            {
                get { return Annunciator; }
                set { Annunciator = value; }
            }

            private int EnergyClass = 0;
            public int FEnergyClass
            {
                get { return EnergyClass; }
                set { EnergyClass = value; }
            }

            private int EnergyIndex = 0;
            public int FEnergyIndex
            {
                get { return EnergyIndex; }
                set { EnergyIndex = value; }
            }

            private int DefaultBehaviour = 0;
            public int FDefaultBehaviour
            {
                get { return DefaultBehaviour; }
                set { DefaultBehaviour = value; }
            }

            /// <summary>
            /// FIsHighLighted, FIsSelected and FIsEnabled are independent; nothing here stops a
            /// record from being selected while disabled, so callers must enforce any such rule.
            /// </summary>
            private bool IsHighLighted = false;
            public bool FIsHighLighted
            {
                get { return IsHighLighted; }
                set { IsHighLighted = value; }
            }

            private bool IsSelected = false;
            public bool FIsSelected
            {
                get { return IsSelected; }
                set { IsSelected = value; }
            }

            private bool IsEnabled = false;
            public bool FIsEnabled
            {
                get { return IsEnabled; }
                set { IsEnabled = value; }
            }

            private string EnergyName = "";
            public string FEnergyName
            {
                get { return EnergyName; }
                set { EnergyName = value; }
            }

            #endregion
        }

        /// <summary>
        /// Every backing field is set to false and the auto-properties also default to false, so a
        /// new EnergyOptions reports no feature as supported or selected until callers set flags;
        /// FlistSubSecSupp is the exception and starts null.
        /// </summary>
        public class EnergyOptions
        {
            #region Properties

            private bool IsEnergyChannelSupported = false;
            public bool FIsEnergyChannelSupported
            {
                get { return IsEnergyChannelSupported; }
                set { IsEnergyChannelSupported = value; }
            }

            private bool IsApparentOptionSupported = false;
            public bool FIsApparentOptionSupported
            {
                get { return IsApparentOptionSupported; }
                set { IsApparentOptionSupported = value; }
            }

            private bool IsActiveOptionSupported = false;
            public bool FIsActiveOptionSupported
            {
                get { return IsActiveOptionSupported; }
                set { IsActiveOptionSupported = value; }
            }

            private bool IsNetActiveOptionSupported = false;
            public bool FIsNetActiveOptionSupported
            {
                get { return IsNetActiveOptionSupported; }
                set { IsNetActiveOptionSupported = value; }
            }

            public bool FIsNetReactiveOptionSupported { get; set; }

            public bool FIsNetReactiveLowOptionSupported { get; set; }

            private bool IsNetReactiveHighOptionSupported = false;
            public bool FIsNetReactiveHighOptionSupported
            {
                get { return IsNetReactiveHighOptionSupported; }
                set { IsNetReactiveHighOptionSupported = value; }
            }

            /// <summary>
            /// The field name and the public property name differ:
            /// FIsApparentEnergyBifurcateExportImportSupported reads and writes
            /// IsApparentEnergyExportSupported.
            /// </summary>
            private bool IsApparentEnergyExportSupported = false;
            public bool FIsApparentEnergyBifurcateExportImportSupported
            {
                get { return IsApparentEnergyExportSupported; }
                set { IsApparentEnergyExportSupported = value; }
            }

            /// <summary>
            /// Null until assigned, so calling Contains on it in a new EnergyOptions throws
            /// NullReferenceException.
            /// </summary>
            private List<int> listSubSecSupp;
            public List<int> FlistSubSecSupp
            {
                get { return this.listSubSecSupp; }
                set { this.listSubSecSupp = value; }
            }

            /// <summary>
            /// The selection flags FIsEnergyLimitSelected, FIsEnergyBillingChannelSelected and
            /// FIsMDCConfigured are stored apart from support flags such as FIsMDCSupported;
            /// setting one does not require or change another.
            /// </summary>
            private bool IsEnergyLimitSelected = false;
            public bool FIsEnergyLimitSelected
            {
                get { return IsEnergyLimitSelected; }
                set { IsEnergyLimitSelected = value; }
            }
            public bool FIsEnergyZeroVoltageLimitSupported { get; set; }

            private bool IsEnergyBillingChannelSelected = false;
            public bool FIsEnergyBillingChannelSelected
            {
                get { return IsEnergyBillingChannelSelected; }
                set { IsEnergyBillingChannelSelected = value; }
            }

            private bool IsEnergyBillingExtendedSupported = false;
            public bool FIsEnergyBillingExtendedSupported
            {
                get { return IsEnergyBillingExtendedSupported; }
                set { IsEnergyBillingExtendedSupported = value; }
            }

            private bool IsMDCSupported = false;
            public bool FIsMDCSupported
            {
                get { return IsMDCSupported; }
                set { IsMDCSupported = value; }
            }

            private bool IsMDCConfigured = false;
            public bool FIsMDCConfigured
            {
                get { return IsMDCConfigured; }
                set { IsMDCConfigured = value; }
            }

            #endregion
        }

        /// <summary>
        /// One energy limit definition. FEnergyLimitValue is a float while FMinValue and FMaxValue
        /// are ints, and nothing checks the value against them; for example, Min 0, Max 100 and
        /// Value 100.5 can all be stored, and a C# comparison would promote the ints to float.
        /// </summary>
        public class EnergyLimitsRecord
        {
            #region Properties

            private float EnergyLimitValue;
            public float FEnergyLimitValue
            {
                get { return EnergyLimitValue; }
                set { EnergyLimitValue = value; }
            }

            private int MaxValue;
            public int FMaxValue
            {
                get { return MaxValue; }
                set { MaxValue = value; }
            }

            private int MinValue;
            public int FMinValue
            {
                get { return MinValue; }
                set { MinValue = value; }
            }

            private string EnergyLimitName;
            public string FEnergyLimitName
            {
                get { return EnergyLimitName; }
                set { EnergyLimitName = value; }
            }

            /// <summary>
            /// Defaults to 0 like the other numeric fields, and nothing keeps it unique across the
            /// entries of FObjListEnergyLimitsDef.
            /// </summary>
            private int EnergyLimitNo;
            public int FEnergyLimitNo
            {
                get { return EnergyLimitNo; }
                set { EnergyLimitNo = value; }
            }

            #endregion
        }
    }
}
