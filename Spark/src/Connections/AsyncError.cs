/*
 * Result codes for asynchronous connection and protocol operations, numbered without gaps from
 * None (0, no error) to SerializationError (0x1F); each other value names one kind of failure.
 */
namespace Spark.Connections
{
    public enum AsyncError
    {
        None = 0x0,
        Unknown = 0x1,
        ConnectionError = 0x2,
        ConnectionClosed = 0x3,
        TimeOut = 0x4,
        UnexpectedResponse = 0x5,
        ConnectionBusy = 0x6,
        CrcMismatch = 0x7,
        /// <summary>
        /// ExtendedFramesNotSupported through EncryptionNotSupported (0x8 to 0xf) follow
        /// EspStatus's order offset by 7, e.g. SystemBusy is 3 in EspStatus and 0xa here.
        /// </summary>
        ExtendedFramesNotSupported = 0x8,
        MultipleParametersNotSupported = 0x9,
        SystemBusy = 0xa,
        SharedResourceBusy = 0xb,
        InsufficientResources = 0xc,
        ProtocolViolation = 0xd,
        FrameClassNotSupported = 0xe,
        EncryptionNotSupported = 0xf,
        InsufficientBufferLength = 0x10,
        CompressionNotSupported = 0x11,
        InvalidResponse = 0x12,
        CertificateBad = 0x13,
        CertificateExpired = 0x14,
        CertificateRevoked = 0x15,
        CertificateFailedUnknownCA = 0x16,
        CertificateFailedUnsupported = 0x17,
        CertificateFailedUnknown = 0x18,
        NotSupported = 0x19,
        AuthFailed = 0x1A,
        InvalidRequest = 0x1B,
        AppError = 0x1C,
        InvalidArguments = 0x1D,
        InternalError = 0x1E,
        SerializationError = 0x1F
    }
}
