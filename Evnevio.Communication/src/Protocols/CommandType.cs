/*
 * Command codes whose names IEC1107Protocol.Execute writes after SOH in each frame.
 */
namespace Evnevio.Communication.Protocols
{
    public enum CommandType
    {
        P1, P2, W1, W2, W3, W4, R1, R2, R3, R4, E2, B0
    }
}
