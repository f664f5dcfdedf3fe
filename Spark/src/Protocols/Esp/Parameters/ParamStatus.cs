/*
 * Parameter status codes numbered without gaps from OK (0) to UnknownError (13); Unknown is
 * int.MaxValue, a separate value from UnknownError.
 */
namespace Spark.Protocols.Esp.Parameters
{
    public enum ParamStatus
    {
        OK = 0,
        IDNotSupported,
        InvalidGroup,
        SubIdNotSupported,
        InvalidLength,
        OptionNotSupported,
        MeterDataUnavailable,
        FrameClassNotSupported,
        Busy,
        SessionModeActivated,
        CrcFailure,
        ExceptionReceived,
        CommunicationFailed,
        UnknownError,
        Unknown = int.MaxValue
    }
}
