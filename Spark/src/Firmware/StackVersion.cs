/*
 * Zigbee stack versions numbered 0 to 3, Zigbee2006 through ZigbeeIp.
 */
namespace Spark.Firmware
{
    public enum StackVersion
    {
        Zigbee2006 = 0x0,
        Zigbee2007,
        ZigbeePro,
        ZigbeeIp
    }
}
