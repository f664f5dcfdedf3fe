using System;

namespace Evnevio.Manufacturing
{
    /// <summary>
    /// What a load point calibrates: which quantities (amplitude or phase of voltage or current,
    /// frequency) on which lines. A point usually combines several flags.
    /// </summary>
    [Flags]
    public enum CalibrationFlag
    {
        VoltageAmplitude = 0x01,
        CurrentAmplitude = 0x02,
        VoltagePhase = 0x04,
        CurrentPhase = 0x08,
        L1 = 0x10,
        L2 = 0x20,
        L3 = 0x40,
        Frequency = 0x80
    }
}
