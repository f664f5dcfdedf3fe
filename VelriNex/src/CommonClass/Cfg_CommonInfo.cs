using System.Collections.Generic;

namespace VelriNex.CommonClass
{
    /// <summary>
    /// Used to specify the respective parameter that
    /// user intends to modify the value for
    /// </summary>
    public class ValidateSingleParameter
    {
        /// <summary>
        /// Holds the value of the Respective
        /// variable that needs to be modified to the user
        /// </summary>
        public string FParameterName { get; set; }

        /// <summary>
        /// The form from which the value has to be modified
        /// </summary>
        public string FProgrameName { get; set; }

        /// <summary>
        /// Unique ID of the respective parameter that has to
        /// be updated in the case of list box and combo box
        /// </summary>
        public int FOptionId { get; set; }

        /// <summary>
        /// The updated proposed value of the selected variable
        /// </summary>
        public string FUpdateVal { get; set; }

        /// <summary>
        /// The Dictionary / key value response will be inserted into this place
        /// </summary>
        public int FKeyValue { get; set; }
    }

    /// <summary>
    /// Used to Store the variable on the Logger Limit validation
    /// and may be extended for other validations
    /// </summary>
    public class ValidateLoggerParameter
    {
        /// <summary>
        /// These fields together pick out one logged quantity: phase type, instant type, collection
        /// number and harmonic number.
        /// </summary>
        public string FParameterName { get; set; }

        public string FPhaseType { get; set; }

        public string FInstantType { get; set; }

        public int FCollectionNo { get; set; }

        public int FHarmonicNo { get; set; }
    }

    /// <summary>
    /// Used to obtain the ID for the respective parameter
    /// that needs to be modified from the list box / combo box
    /// value is user proposed value
    /// </summary>
    public class ValidateEventAlarmParameter : ValidateSingleParameter
    {
        /// <summary>
        /// Carries the whole record being edited, beside the inherited option ID and proposed
        /// value.
        /// </summary>
        public VelriNex.ConfigurationData.EventAlarmRecord FUpdateRecord { get; set; }
    }

    /// <summary>
    /// Help in validating the respective variable along ID and other
    /// Limits
    /// </summary>
    public class ValidateScalingParameter : ValidateSingleParameter
    {
        /// <summary>
        /// These bounds come with the request itself, so validation does not have to look the
        /// limits up again.
        /// </summary>
        public double MinValue { set; get; }
        public double MaxValue { set; get; }
    }

    /// <summary>
    /// Used to obtain the information of the variable name along
    /// with its proposed value for the respective Variable name / sequence number
    /// </summary>
    public class ValidateFeederParameter : ValidateSingleParameter
    {
        /// <summary>
        /// Used to obtain the Sequence number / variable name for which
        /// the value has to be modified
        /// </summary>
        public ConfigurationData.FeederMeterDetail FUpdateRecord { get; set; }
        /// <summary>
        /// The same bound pair as in ValidateScalingParameter, declared again here because both
        /// derive straight from ValidateSingleParameter.
        /// </summary>
        public double MinValue { get; set; }
        public double MaxValue { get; set; }
    }
}
