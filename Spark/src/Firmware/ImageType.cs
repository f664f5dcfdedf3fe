/*
 * Image type codes: 0xFF00 for Null and 0xFF01 for SecurityCredential.
 */
namespace Spark.Firmware
{
    public enum ImageType
    {
        Null = 0xff00,
        SecurityCredential = 0xff01
    }
}
