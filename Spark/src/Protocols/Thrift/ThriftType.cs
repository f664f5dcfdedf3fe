/*
 * Internal Thrift value kinds numbered 0 to 13; unlike Thrift's wire type ids, where Stop is 0,
 * Stop here is 12.
 */
namespace Spark.Protocols.Thrift
{
    internal enum ThriftType : int
    {
        Bool = 0,
        Byte = 1,
        I16 = 2,
        I32 = 3,
        I64 = 4,
        Double = 5,
        String = 6,
        Binary = 7,
        Map = 8,
        List = 9,
        Set = 10,
        Struct = 11,
        Stop = 12,
        Void = 13
    }
}
