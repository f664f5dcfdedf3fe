/*
 * Device kinds spaced by 0x10, EMeter 0x00 through Hub 0x50; Unknown is int.MaxValue.
 */
namespace Spark.Protocols.Esp.Parameters
{
    public enum DeviceType
    {
        EMeter = 0x00,
        GMeter = 0x10,
        IHD = 0x20,
        TempSensor = 0x30,
        RelayBox = 0x40,
        Hub = 0x50,
        Unknown = int.MaxValue
    }
}
