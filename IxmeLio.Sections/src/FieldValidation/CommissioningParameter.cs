namespace IxmeLio.Sections.FieldValidation
{
    /// <summary>
    /// Option ids of the scaling screen's commissioning fields (ValidateScalingParameter.FOptionId): the ids 034's
    /// scaling frame writes (1 primary voltage, 2 primary current, 3 secondary current, 4 maximum current); the
    /// secondary voltage id is a guess, switched on beside ZalviLin.ScallingParameter.CompensationFactor (5).
    /// </summary>
    public enum CommissioningParameter
    {
        PrimaryVoltage = 1,
        PrimaryCurrent = 2,
        CurrentBasic = 3,
        CurrentMax = 4,
        SecondaryVoltage = 6
    }
}
