/*
 * Byte codes 0x00 to 0x05 for the firmware image meant: the operating system, the application, or
 * the application or stack of a Zigbee or DLC module.
 */
using System;

namespace NorriLia.Interpretation.ZSep
{
    public enum ZbFirmwareImageType : byte
    {
        OperatingSystem = 0x00,
        ApplicationFirmware = 0x01,
        ZigbeeModuleApplicationFirmware = 0x02,
        ZigbeeStackFirmware = 0x03,
        DLCModuleApplicationFirmware = 0x04,
        DLCStackFirmware   = 0x05
    }
}
