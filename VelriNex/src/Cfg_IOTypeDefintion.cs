/*
 * Models the IO configuration section. Cfg_IOTypeDefintion holds the pin maxima, the selected
 * variant code, the IO master list with its sub-functions and one list of IOConfigurationRecord
 * per pin kind. It also holds lookup lists of variants, pin types, multipliers, pulse lengths and
 * pulse divisors, while IOTypeOptions carries support flags. Each Cfg_IOMaster row holds a list of
 * Cfg_IOSubFunction entries. The constructor of Cfg_IOTypeDefintion is the only code that sets
 * values, and every list stays null until assigned.
 */
using System;
using System.Collections.Generic;

namespace VelriNex
{
    namespace ConfigurationData
    {
        // Main configuration for IO Definition
        public class Cfg_IOTypeDefintion
        {
            #region Properties

            /// <summary>
            /// Within these classes, the Cfg_IOSubFunction entries are reached only through each
            /// Cfg_IOMaster's FListIOSubFunction in this list.
            /// </summary>
            public List<Cfg_IOMaster> FListIOMaster { get; set; }
            public List<string> FConfigPinType { get; set; }
            public int FMaxMDRegister { get; set; }
            public int FMaxRateRegister { get; set; }
            public List<Cfg_Parameters> FObjListEnergyPulseParam { get; set; }
            public List<IOMultiplierMaster> FObjListMultiplier { get; set; }
            /// <summary>
            /// The pin maxima are plain ints with no link to the FIOVariantType entries; they stay
            /// 0 until set.
            /// </summary>
            public int FMaxIOOutputPin { get; set; }
            public int FMaxIOInputPin { get; set; }
            public int FMaxIOConfigurablePin { get; set; }
            
            // The selected variant 
            public int FSelectedIOVariantCode { get; set; }

            public bool FIsApplyOnline { get; set; }
            public bool FDisableIOConfiguration { get; set; }

            public StructSectionMaster FObjSectionInfo { get; set; }
            public IOTypeOptions FObjOptions { get; set; }

            /// <summary>
            /// There is one list per pin kind (output, input, configurable and alarm LED), and
            /// nothing checks a record's FPinType string against the list that holds it.
            /// </summary>
            public List<IOConfigurationRecord> FObjListIOOutputCfgRecord { get; set; }
            public List<IOConfigurationRecord> FObjListIOInputCfgRecord { get; set; }
            public List<IOConfigurationRecord> FObjListIOConfigurableCfgRecord { get; set; }
            public List<IOConfigurationRecord> FObjListIOAlarmLEDCfgRecord { get; set; }

            public int FMaxIOAlarmLEDPin { get; set; }

            public List<IOPinTypeOptions> FIOPinType { get; set; }
            public List<Cfg_Parameters> FObjListUnit { get; set; }

            public LimitRecord FIOPulseWeightLimit { get; set; }
            public LimitRecord FIOPulseOffsetLimit { get; set; }
            public List<IOVariantType> FIOVariantType { get; set; }
            public List<IOPulseLengthMaster> FObjListPulseLength { get; set; }
            public bool FCallSetUpValuesAfterReadConfiguration { get; set; }
            public List<IOPulseDivisorMaster> FObjListPulseDivisor { get; set; }
            public int FPulseLengthProQ { get; set; }
            public float FPulseConstantProQ { get; set; }
            public float FPulseConstantCurrentValueProQ { get; set; }
            public int FPulseUnit { get; set; }
            /// <summary>
            /// Stored apart from FPulseConstantProQ and FPulseConstantCurrentValueProQ; the three
            /// floats are independent.
            /// </summary>
            public float FCommonPulseConstantProQ { get; set; }      // IO pulse constant common for all IO pins
            
            /// <summary>
            /// Sets three defaults only; the other ints and floats stay 0, the flags false, and
            /// every list and record null.
            /// </summary>
            public Cfg_IOTypeDefintion()
            {
                // Nothing checks that 3 matches an FIOVariantCode in FIOVariantType, which is
                // still null after construction.
                FSelectedIOVariantCode = 3;   //  Default IO variant
                FMaxIOAlarmLEDPin = 0;      //initially alarm led not exists in any io variant hence set to 0
                FIsApplyOnline = false;
            }
            #endregion
        }
        /// <summary>
        /// A variant entry with a name, a code and four pin maxima; all numbers default to 0 and
        /// the name to null.
        /// </summary>
        public class IOVariantType
        {
            public string FIOVariantName { get; set; }
            public int FMaxOutputPin { get; set; }
            public int FMaxInputPin { get; set; }
            public int FMaxConfigurablePin { get; set; }
            public int FIOVariantCode { get; set; }
            public int FMaxAlramLEDPin { get; set; }
        }

        // For IO Master Record
        public class Cfg_IOMaster
        {
            #region Properties
            //IO ID i.e FACID  Suppose 150 for IO_42_PULSE_RATE_O1
            public int FIOID { get; set; }

            //IO Master Code means whether the IO Config is KORE or V4    
            public int FIOPulseMstCode { get; set; }

            //IO Pin Type i.e O,I,C
            public int FIOPinType { get; set; }

            // IO Function Name 
            public string FIOFunctionName { get; set; }

            // IO Function Code
            public int FIOFunctionCode { get; set; }

            // IO SubFunction Code
            public int FIOSubFunctionCode { get; set; }

            public int FIOSubSectionID { get; set; }

            // IO SubFunction Details
            public List<Cfg_IOSubFunction> FListIOSubFunction { get; set; }
            #endregion
        }

        // To set sufunction properties 
        public class Cfg_IOSubFunction
        {
            #region Properties
            // IO SUB MST Code comes from IO_Pulse_SubMst
            public int FIOSubMSTCode { get; set; }

            // SubFunction Display string
            public string FSubFunctionName { get; set; }
            // i.e pulse KR , pulse rate Code
            public int FSubFunctionCode { get; set; }


            // To store Option code
            public int FSubOptionCode { get; set; }
            #endregion
        }
        /// <summary>
        /// Flags start false and FlistSubSecSupp starts null, so calling Contains on it in a fresh
        /// instance throws NullReferenceException.
        /// </summary>
        public class IOTypeOptions
        {
            #region Properties

            private bool IsHighResolutionSupported;
            public bool FIsHighResolutionSupported
            {
                get { return IsHighResolutionSupported; }
                set { IsHighResolutionSupported = value; }
            }

            private bool IsReadWithMeasuringSection;
            public bool FIsReadWithMeasuringSection
            {
                get { return IsReadWithMeasuringSection; }
                set { IsReadWithMeasuringSection = value; }
            }

            private bool IsNOIOWithDisabledOption;
            public bool FIsNOIOWithDisabledOption
            {
                get { return IsNOIOWithDisabledOption; }
                set { IsNOIOWithDisabledOption = value; }
            }
            public bool FIsMultipleAlarmMultipleOutputMetrixSupported { get; set; }
            public bool FIsMultipleAlarmOutputSupported { get; set; }

            public List<int> FlistSubSecSupp { get; set; }
            #endregion
        }

        /// <summary>
        /// Every field except FPinNo and FIsConfigurable is a string, FIsInverted and FPulseLength
        /// included, so callers parse or compare text rather than numbers or flags.
        /// </summary>
        public class IOConfigurationRecord
        {
            #region Properties
            public int FPinNo { get; set; }
            public string FPinType { get; set; }
            public string FFunctionName { get; set; }
            public string FSubFunctionName { get; set; }
            public string FSubOptionName { get; set; }
            public bool FIsConfigurable { get; set; }
            public string FPulseLength { get; set; }
            public string FIsInverted { get; set; }
            #endregion

        }
        public class IOPinTypeOptions
        {
            public int FIOVariantCode { get; set; }
            public int FIOPinTypeRefNo { get; set; }
            public string FIOPinTypeName { get; set; }
        }

        /// <summary>
        /// Uses public fields instead of properties, so code that enumerates properties by
        /// reflection, such as property-based data binding, does not see FParameterName,
        /// FDefaultParameterName or FParameterCode.
        /// </summary>
        public class IOMultiplierMaster
        {
            public string FParameterName;
            public string FDefaultParameterName;
            public int FParameterCode;
        }


        /// <summary>
        /// Each entry ties a hertz value and a pulse length value to a code; nothing here keeps the
        /// codes unique within FObjListPulseLength.
        /// </summary>
        public class IOPulseLengthMaster
        {
            #region Properties
            public int FIOHzValue { get; set; }
            public int FIOPulseLengthValue { get; set; }
            public int FIOPulseLengthCode { get; set; }

            #endregion
        }

        /// <summary>
        /// FPulseUnit is a string here but an int in Cfg_IOTypeDefintion, so one cannot be assigned
        /// to the other without conversion.
        /// </summary>
        public class IOPulseDivisorMaster
        {
            #region Properties
            public int FFACID { get; set; }
            public int FPulseDivisor { get; set; }
            public string FPulseUnit { get; set; }

            #endregion
        }
    }
}
