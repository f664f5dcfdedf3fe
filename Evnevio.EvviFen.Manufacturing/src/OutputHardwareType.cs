/*
 * Lists output hardware kinds as current or voltage; Undefined is zero.
 */
namespace Evnevio.EvviFen.Manufacturing
{
    public enum OutputHardwareType : int
    {
        Undefined,
        Current,
        Voltage
    }
}
