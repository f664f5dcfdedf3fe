/*
 * Lists circuit board kinds as int values, with Undefined as zero.
 */
namespace Evnevio.EvviFen.Manufacturing
{
    public enum CircuitBoardType : int
    {
        Undefined,
        PowerSupply,
        Input,
        OutPut
    }
}
