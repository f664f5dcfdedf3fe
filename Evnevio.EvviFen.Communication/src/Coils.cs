/*
 * Lists four coil identifiers with implicit values 0 to 3, in declaration order.
 */
namespace Evnevio.EvviFen.Communication
{
    public enum Coils
    {
        DigitalOutput1,
        DigitalOutput2,
        PulseDigitalOutput1,
        PulseDigitalOutput2
    }
}
