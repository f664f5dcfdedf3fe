/*
 * Enumerates the physical device kinds a connection can go through.
 */
namespace Evnevio.Communication
{
    public enum ConnectionDeviceType
    {
        DEVICE_NOT_DEFINED = 0x0000,
        DEVICE_OPTICAL = 0x0001,
        DEVICE_SERIAL = 0x0002,
        DEVICE_MODEM = 0x0003
    }
}
