/*
 * Byte ids 0x00 to 0x0A for the eleven meter event logs, hardware first and security last.
 * ZbActionFlag's clear codes follow the same order at each log id plus 0x0A and have no code for
 * the security log.
 */
namespace NorriLia.Interpretation.ZSep
{
    /* Clause DD.3.2.2.6.3 Table 316 398 */
    public enum ZbEventLogId : byte
    {
        //Zigbee indentifier information 
        HardwareLog = 0x00,
        SupplyQualityLog = 0x01,
        OperatingConditionLog = 0x02,
        ConfigurationLog = 0x03,
        TamperLog = 0x04,
        SupplyLog = 0x05,
        UtrnLog = 0x06,
        PrepaymentLog = 0x07,
        AccountLog = 0x08,
        CommunicationLog = 0x09,
        SecurityLog = 0x0A
    }
}
