/*
 * Holds a pair of integers, FAC and DI, as a value type.
 */
namespace Secure.Commissioning.Model
{
    public struct FacDI
    {
        public int FAC;
        public int DI;

    }
}
