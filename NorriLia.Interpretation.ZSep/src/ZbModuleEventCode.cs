/*
 * Byte event codes for module events, separate from ZbEventCode: hardware at 0x00 and 0x01,
 * communication with the meter, gateway and HAN at 0x02 to 0x0B, and OTA image events at 0x0C to
 * 0x11. The three groups match the logs in ZbModuleEventLogId.
 */
namespace NorriLia.Interpretation.ZSep
{
    /// <summary>
    /// Doc: standard energy profile smart.pdf - Page 355
    /// </summary>
    public enum ZbModuleEventCode : byte
    {

        /** Hardware */

        DeviceMemoryError = 0x00,
        ProgramFault = 0x01,

        /** Communication */

        MeterCommunicationFailed = 0x02,
        MeterCommunicationResumed = 0x03,
        MeterChange = 0x04,
        CommunicationWithGatewayFailed = 0x05,
        CommunicationWithGatewayResumed = 0x06,
        HanJoiningDisabled = 0x07,
        HanJoiningEnabled = 0x08,
        JoinedHan = 0x09,
        LeftHan = 0x0A,
        UnusualHanTraffic = 0x0B,

        /** OTA */

        ImageReceived = 0x0C,
        InvalidImage = 0x0D,
        ImageUpgradeSuccess = 0x0E,
        ImageUpgradeFailed = 0x0F,
        ImageTransferSuccess = 0x10,
        ImageTransferFailed = 0x11
    }
}
