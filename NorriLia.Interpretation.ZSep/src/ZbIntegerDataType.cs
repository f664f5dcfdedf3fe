/*
 * Zigbee type codes for data, bitmap, unsigned and signed integer values. Each family of eight
 * starts at 0x08, 0x18, 0x20 or 0x28, and the low three bits give the size, so the width in bytes
 * is (code & 0x07) + 1. For example, 0x2B is signed 32-bit: (0x2B & 7) + 1 = 4 bytes.
 */
namespace NorriLia.Interpretation.ZSep
{
    public enum ZbIntegerDataType : byte
    {
        Data8Bit = 0x08,
        Data16Bit = 0x09,
        Data24Bit = 0x0a,
        Data32Bit = 0x0b,
        Data40Bit = 0x0c,
        Data48Bit = 0x0d,
        Data56Bit = 0x0e,
        Data64Bit = 0x0f,
        bitmap8bit = 0x18,
        bitmap16bit = 0x19,
        bitmap24bit = 0x1a,
        bitmap32bit = 0x1b,
        bitmap40bit = 0x1c,
        bitmap48bit = 0x1d,
        bitmap56bit = 0x1e,
        bitmap64bit = 0x1f,
        Unsigned8bitinteger = 0x20,
        Unsigned16bitinteger = 0x21,
        Unsigned24bitinteger = 0x22,
        Unsigned32bitinteger = 0x23,
        Unsigned40bitinteger = 0x24,
        Unsigned48bitinteger = 0x25,
        Unsigned56bitinteger = 0x26,
        Unsigned64bitinteger = 0x27,
        Signed8bitinteger = 0x28,
        Signed16bitinteger = 0x29,
        Signed24bitinteger = 0x2a,
        Signed32bitinteger = 0x2b,
        Signed40bitinteger = 0x2c,
        Signed48bitinteger = 0x2d,
        Signed56bitinteger = 0x2e,
        Signed64bitinteger = 0x2f
    }
}
