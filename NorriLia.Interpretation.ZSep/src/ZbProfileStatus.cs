/*
 * Result codes for a profile data request: success (0x00), or why it failed, such as a bad channel
 * or end time, too many periods, or denied access.
 */
namespace NorriLia.Interpretation.ZSep
{
    public enum ZbProfileStatus : byte
    {
        Success = 0x00,
        UndefinedIntervalChannelRequested = 0x01,
        IntervalChannelNotSupported = 0x02,
        InvalidEndTime = 0x03,
        MorePeriodsRequestedThanCanBeReturned = 0x04,
        NoIntervalsAvailableForTheRequestedTime = 0x05,
        AccessDenied = 0x06
    }
}
