/*
 * Result of an event log request: success, unknown log type or access denied.
 */
namespace NorriLia.Interpretation.ZSep
{
    /* Clause D.3.2.2.8.9 Table 347 415 */
    public enum ZbEventLogStatus : byte
    {
        Success = 0x00,
        UnknownEventLogType = 0x01,
        AccessDenied = 0x02
    }
}
