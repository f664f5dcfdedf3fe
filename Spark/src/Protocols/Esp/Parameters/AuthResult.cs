/*
 * Result codes 0 to 2, with Unknown pinned at int.MaxValue.
 */
namespace Spark.Protocols.Esp.Parameters
{
    public enum AuthResult
    {
        OK = 0,
        NotOK,
        HubNotFound,
        Unknown = int.MaxValue
    }
}
