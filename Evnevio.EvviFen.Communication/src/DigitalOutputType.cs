/*
 * Digital output modes with explicit int values 0 to 2, Inactive being 0.
 */
namespace Evnevio.EvviFen.Communication
{
    public enum DigitalOutputType : int
    {
        Inactive = 0,
        EnergyPulse = 1,
        RemoteControl = 2
    }
}
