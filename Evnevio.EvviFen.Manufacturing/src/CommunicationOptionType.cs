/*
 * Lists communication options; Undefined is zero, while None is three.
 */
namespace Evnevio.EvviFen.Manufacturing
{
    public enum CommunicationOptionType : int
    {
        Undefined,
        RS485,
        USB,
        None
    }
}
