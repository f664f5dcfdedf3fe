/*
 * Internal type categories numbered 0 to 3: value, array, generic and class.
 */
namespace Spark.Protocols.Thrift
{
    internal enum TypeGroup
    {
        ValueType = 0,
        ArrayType,
        GenericType,
        ClassType
    }
}
