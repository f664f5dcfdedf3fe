/*
 * TLS record content types 0x14 to 0x17, that is 20 through 23.
 */
namespace Spark.Protocols.Tls
{
    public enum ContentType
    {
        ChangeCipherSpec = 0x14,
        Alert = 0x15,
        Handshake = 0x16,
        ApplicationData = 0x17
    }
}
