/*
 * Key slots 0 to 2 for data, config and firmware; Unknown is int.MaxValue.
 */
namespace Spark.Protocols.Esp.Parameters
{
    public enum KeyIndex
    {
        DataAuth = 0x00,
        ConfigAuth = 0x01,
        FirmwareAuth = 0x02,
        Unknown = int.MaxValue
    }
}
