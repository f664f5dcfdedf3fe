/*
 * Message kinds stored as short, with Thrift's standard values: Call 1, Reply 2, Exception 3,
 * Oneway 4.
 */
namespace Spark.Protocols.Thrift
{
    public enum ThriftMessageType : short
    {
        Call = 1,
        Reply = 2,
        Exception = 3,
        Oneway = 4
    }
}
