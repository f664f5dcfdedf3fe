/*
 * Frame check results: Success is 0, the corruption and mismatch kinds are 1 to 4.
 */
namespace Spark.Protocols.Esp
{
    public enum FrameStatus
    {
        Success = 0,
        PacketCorrupt,
        ProtocolMismatch,
        CrcMismatch,
        LengthMismatch
    }
}
