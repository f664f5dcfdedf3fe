/*
 * Protocol choices Pact 0 and Paknet 1; Unknown is int.MaxValue.
 */
namespace Spark.Protocols.Esp.Parameters
{
    public enum ProtocolType
    {
        Pact = 0,
        Paknet,
        Unknown = int.MaxValue
    }
}
