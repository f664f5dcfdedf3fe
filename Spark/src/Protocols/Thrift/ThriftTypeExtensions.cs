namespace Spark.Protocols.Thrift
{
    using System;
    using System.Collections;

    /// <summary>
    /// Maps a CLR type to the Thrift type it travels as, and to its type group.
    /// </summary>
    internal static class ThriftTypeExtensions
    {
        /// <summary>
        /// A nullable type travels as its underlying type; null (no type) is Void. sbyte is the
        /// Thrift byte, enums travel as I32 and DateTime as I64 milliseconds. A class marked
        /// ThriftContract is a struct, byte[] is Binary, other arrays and generic lists are lists,
        /// generic dictionaries are maps.
        /// </summary>
        public static ThriftType GetThriftType(Type type)
        {
            if (type == null)
                return ThriftType.Void;

            type = Nullable.GetUnderlyingType(type) ?? type;

            if (type == typeof(bool))
                return ThriftType.Bool;
            if (type == typeof(sbyte))
                return ThriftType.Byte;
            if (type == typeof(short))
                return ThriftType.I16;
            if (type == typeof(int) || type.IsEnum)
                return ThriftType.I32;
            if (type == typeof(long) || type == typeof(DateTime))
                return ThriftType.I64;
            if (type == typeof(double))
                return ThriftType.Double;
            if (type == typeof(string))
                return ThriftType.String;
            if (type == typeof(byte[]))
                return ThriftType.Binary;
            if (type.GetCustomAttributes(typeof(ThriftContractAttribute), false).Length > 0)
                return ThriftType.Struct;
            if (type.IsArray || (type.IsGenericType && typeof(IList).IsAssignableFrom(type)))
                return ThriftType.List;
            if (type.IsGenericType && typeof(IDictionary).IsAssignableFrom(type))
                return ThriftType.Map;

            throw new ThriftException(ThriftError.InternalError, string.Format("Type '{0}' is not supported by thrift.", type));
        }

        public static TypeGroup GetTypeGroup(Type type)
        {
            if (type.IsArray)
                return TypeGroup.ArrayType;
            if (type.IsGenericType && Nullable.GetUnderlyingType(type) == null)
                return TypeGroup.GenericType;
            if (type.IsValueType)
                return TypeGroup.ValueType;
            return TypeGroup.ClassType;
        }
    }
}
