/*
 * Eighteen measurement-system groups, A to R, with explicit consecutive values 0x0000 to 0x0011.
 * Because the numbers are written out, each member keeps its value even if members are reordered.
 */
namespace Evnevio.EvviFen.Communication
{
    public enum MeasurementSystem
    {
        GroupA = 0x0000,
        GroupB = 0x0001,
        GroupC = 0x0002,
        GroupD = 0x0003,
        GroupE = 0x0004,
        GroupF = 0x0005,
        GroupG = 0x0006,
        GroupH = 0x0007,
        GroupI = 0x0008,
        GroupJ = 0x0009,
        GroupK = 0x000A,
        GroupL = 0x000B,
        GroupM = 0x000C,
        GroupN = 0x000D,
        GroupO = 0x000E,
        GroupP = 0x000F,
        GroupQ = 0x0010,
        GroupR = 0x0011
    }
}
