/*
 * Ok is 0; ExtendedFramesNotSupported through EncryptionNotSupported are 1 to 8, and Unknown is 9.
 */
namespace Spark.Protocols.Esp
{
    public enum EspStatus
    {
        Ok = 0,
        ExtendedFramesNotSupported,
        MultipleParametersNotSupported,
        SystemBusy,
        SharedResourceBusy,
        InsufficientResources,
        ProtocolViolation,
        FrameClassNotSupported,
        EncryptionNotSupported,
        Unknown
    }
}
