/*
 * Ids for the three module event logs: hardware, communication and OTA.
 */
namespace NorriLia.Interpretation.ZSep
{
    /* Clause DD.3.2.2.6.3 Table 316 398 */
    public enum ZbModuleEventLogId : byte
    {
        HardwareLog = 0x00,
        CommunicationLog = 0x01,
        OTALog = 0x02
    }
}
