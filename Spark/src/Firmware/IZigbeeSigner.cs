/*
 * Signer contract exposing MAC address and certificate bytes, and signing data.
 */
namespace Spark.Firmware
{
    public interface IZigbeeSigner
    {
        byte[] MacAddress { get; }

        byte[] Cert { get; }

        byte[] Sign(byte[] ib, int ibo, int ibc);
    }
}
