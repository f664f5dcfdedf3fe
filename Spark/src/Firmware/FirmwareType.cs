/*
 * Firmware component kinds numbered 0 (OperatingSystem) through 5 (DlcStackFirmware).
 */
namespace Spark.Firmware
{
    public enum FirmwareType
    {
        OperatingSystem = 0,
        ApplicationFirmware,
        ZigbeeModuleFirmware,
        ZigbeeStackFirmware,
        DlcModuleFirmware,
        DlcStackFirmware
    }
}
