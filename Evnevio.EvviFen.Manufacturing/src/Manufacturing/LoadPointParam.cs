namespace Evnevio.Manufacturing
{
    /// <summary>
    /// Index into LoadPoint.Parameter. The amplitudes come first in signal order (U1 to U3, I1 to
    /// I3) and the phases six places after them, so a signal index indexes both; callers walk
    /// U1Amp up to I3Phase with ++.
    /// </summary>
    public enum LoadPointParam
    {
        U1Amp = 0,
        U2Amp,
        U3Amp,
        I1Amp,
        I2Amp,
        I3Amp,
        U1Phase,
        U2Phase,
        U3Phase,
        I1Phase,
        I2Phase,
        I3Phase,
        Frequency,
        Aux
    }
}
