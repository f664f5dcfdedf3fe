/*
 * Declares the compact encoding's value writers and readers, plus the begin markers for messages,
 * fields, lists and maps. TCompactMessageSerializer holds one implementation and maps each of its
 * own calls onto one of these. That mapping includes WriteStop onto WriteStructEnd and WriteVoid
 * onto WriteStructBegin. A value has to be read back with the reader that matches its writer, in
 * the order it was written.
 */
namespace Spark.Protocols.Thrift
{
    /// <summary>
    /// The compact encoding's reader and writer, as TCompactMessageSerializer drives it. Every
    /// method reads or writes at buffer[offset] and moves offset past the bytes it used.
    /// </summary>
    internal interface IThriftProtocol
    {
        void WriteSByte(sbyte value, byte[] buffer, ref int offset);
        /// <summary>
        /// Three overloads cover 16-, 32- and 64-bit values. The static type of the argument picks
        /// the overload, so a caller must pass a value already of its field's width.
        /// </summary>
        void WriteIntegralCompact(short value, byte[] buffer, ref int offset);
        void WriteIntegralCompact(int value, byte[] buffer, ref int offset);
        void WriteIntegralCompact(long value, byte[] buffer, ref int offset);
        void WriteDouble(double value, byte[] buffer, ref int offset);
        void WriteBoolean(bool value, byte[] buffer, ref int offset);
        void WriteBinary(byte[] value, byte[] buffer, ref int offset);
        void WriteString(string value, byte[] buffer, ref int offset);
        void WriteStructBegin(byte[] buffer, ref int offset);
        void WriteStructEnd(byte[] buffer, ref int offset);
        void WriteMessageBegin(byte[] buffer, ref int offset, ThriftMessageType messageType, string methodName, int msgTransId);
        /// <summary>
        /// lastFieldId is the id of the field written before this one in the same struct, so the
        /// caller has to carry it from one field header to the next.
        /// </summary>
        void WriteFieldBegin(byte[] buffer, ref int offset, ThriftType fieldType, short fieldId, short lastFieldId);
        void WriteListBegin(byte[] buffer, ref int offset, ThriftType elementType, int size);
        void WriteMapBegin(byte[] buffer, ref int offset, ThriftType keyType, ThriftType valueType, int size);

        /// <summary>
        /// There is no struct begin or end reader here; the compact serializer consumes the
        /// one-byte void marker through ReadByte.
        /// </summary>
        bool ReadBoolean(byte[] buffer, ref int offset);
        byte ReadByte(byte[] buffer, ref int offset);
        sbyte ReadSByte(byte[] buffer, ref int offset);
        short ReadInt16(byte[] buffer, ref int offset);
        int ReadInt32(byte[] buffer, ref int offset);
        long ReadInt64(byte[] buffer, ref int offset);
        double ReadDouble(byte[] buffer, ref int offset);
        byte[] ReadBinary(byte[] buffer, ref int offset);
        string ReadString(byte[] buffer, ref int offset);
        void ReadMessageBegin(byte[] buffer, ref int offset, out ThriftMessageType msgMode, out string methodName, out int msgTransId);
        /// <summary>
        /// Takes the same previous field id as WriteFieldBegin, so reads of one struct need the
        /// same running id the writes used.
        /// </summary>
        void ReadFieldBegin(byte[] buffer, ref int offset, short lastFieldId, out ThriftType fieldType, out short fieldId);
        void ReadListBegin(byte[] buffer, ref int offset, out ThriftType elementType, out int size);
        void ReadMapBegin(byte[] buffer, ref int offset, out ThriftType keyType, out ThriftType valueType, out int size);
    }
}
