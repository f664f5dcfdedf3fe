/*
 * EC point formats: Uncompressed 0, then the two ANSI X9.62 compressed forms.
 */
namespace Spark.Protocols.Tls
{
    public enum EcPointFormat
    {
        Uncompressed = 0,
        AnsiX962CompressedPrime,
        AnsiX962CompressedChar2
    }
}
