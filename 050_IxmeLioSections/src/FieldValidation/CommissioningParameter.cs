namespace IxmeLio.Sections.FieldValidation
{
    /// <summary>
    /// Option ids of the scaling screen's commissioning fields (ValidateScalingParameter.FOptionId),
    /// switched on beside ZalviLin.ScallingParameter.CompensationFactor (1), so they start at 2
    /// (a guess).
    /// </summary>
    public enum CommissioningParameter
    {
        PrimaryVoltage = 2,
        PrimaryCurrent = 3,
        CurrentBasic = 4,
        CurrentMax = 5,
        SecondaryVoltage = 6
    }
}
