/*
 * Credential versions numbered 0 (Se10), 1 (Se11) and 2 (Se20).
 */
namespace Spark.Firmware
{
    public enum SecurityCredentialVersion
    {
        Se10 = 0x0,
        Se11,
        Se20
    }
}
