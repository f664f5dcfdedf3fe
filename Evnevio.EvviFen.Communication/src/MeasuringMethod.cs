namespace Evnevio.EvviFen.Communication
{
    /// <summary>
    /// Measuring method codes start at 0x01, so 0 is not a valid method. The default value of the
    /// enum matches no member.
    /// </summary>
    public enum MeasuringMethod
    {
        SinglePhase = 0x01,
        TwoElementAsymetricalD = 0x02,
        TwoElementBalanced = 0x03,
        ThreeElementAsymetricalY = 0x04,
        ThreeElementBalanced = 0x05,
        TwoElementBalancedSystemLoadU12 = 0x06,
        TwoElementBalancedSystemLoadU23 = 0x07,
        TwoElementBalancedSystemLoadU31 = 0x08,
        Independent = 0x09,
        /// <summary>
        /// Two phases and neutral (010's calibration load points). guess: no device to check.
        /// </summary>
        M2P3W = 0x0A,
    }
}
