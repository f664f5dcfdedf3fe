namespace IxraRen.Enumerations
{
    /// <summary>
    /// Sub-section numbers of the energy section (FlistSubSecSupp): 1 channels, 2 quadrants, 4 billing, 5 limits
    /// and 7 MDC as BriviNex.OptionProvider reads them, 6 instantaneous values as JalteMex.Converter reads them.
    /// </summary>
    public enum EnergySubSections
    {
        EnergyChannelConfig = 1,
        QuadrantSelection = 2,
        SelectedRegisterForBilling = 4,
        EnableLimits = 5,
        InstantaneousValuesSelection = 6,
        MDCConfig = 7
    }
}
