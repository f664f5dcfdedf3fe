namespace IxraRen.Enumerations
{
    /// <summary>
    /// Option ids of the scaling validator (ValidateScalingParameter.FOptionId) for the secondary voltage and the
    /// maximum current.
    /// </summary>
    public enum ValidateRecordOptions
    {
        /// <summary>The maximum current, also the ProQ maximum current.</summary>
        ConfigMaxCurrent = 4,
        /// <summary>Guess: the secondary voltage option of IxmeLio.Sections' scaling validator (its CommissioningParameter.SecondaryVoltage).</summary>
        ConfigScaling = 6
    }
}
