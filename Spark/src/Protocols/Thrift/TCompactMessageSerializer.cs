/*
 * Adapts the TMessageSerializer operations to the compact encoding through an IThriftProtocol held
 * in a field, forwarding the buffer and ref index unchanged. Most calls map one to one, but the
 * encoding has no separate stop or void writers. WriteStop therefore uses WriteStructEnd,
 * WriteVoid uses WriteStructBegin, and ReadVoid consumes its byte with ReadByte. All three integer
 * writers go to WriteIntegralCompact, whose overload is chosen by each override's parameter type,
 * while the readers keep separate ReadInt16, ReadInt32 and ReadInt64.
 */
namespace Spark.Protocols.Thrift
{
    /// <summary>
    /// Writes and reads with the compact encoding (TCompactProtocol). The protocol keeps the
    /// pending boolean field between calls, so one instance serves one message at a time.
    /// </summary>
    internal class TCompactMessageSerializer : TMessageSerializer
    {
        /// <summary>
        /// Created once with the serializer; every write and read made through this serializer
        /// shares this one instance and its state.
        /// </summary>
        private readonly IThriftProtocol protocol = new TCompactProtocol();

        public override void WriteMessageBegin(byte[] buffer, ref int index, ThriftMessageType messageType, string name, int seqNo) { protocol.WriteMessageBegin(buffer, ref index, messageType, name, seqNo); }
        /// <summary>
        /// fieldId and lastFieldId are passed on together; the caller supplies the id of the field
        /// written before this one in the same struct.
        /// </summary>
        public override void WriteFieldBegin(byte[] buffer, ref int index, ThriftType fieldType, short fieldId, short lastFieldId) { protocol.WriteFieldBegin(buffer, ref index, fieldType, fieldId, lastFieldId); }
        /// <summary>
        /// The stop marker is the single 0 byte that ends a struct.
        /// </summary>
        public override void WriteStop(byte[] buffer, ref int index) { protocol.WriteStructEnd(buffer, ref index); }
        /// <summary>
        /// Void is a single 1 byte, as in the binary encoding.
        /// </summary>
        public override void WriteVoid(byte[] buffer, ref int index) { protocol.WriteStructBegin(buffer, ref index); }
        /// <summary>
        /// Goes through the protocol that keeps the pending boolean field between calls, so it
        /// belongs directly after the field header it completes.
        /// </summary>
        public override void WriteBool(bool value, byte[] buffer, ref int index) { protocol.WriteBoolean(value, buffer, ref index); }
        public override void WriteByte(sbyte value, byte[] buffer, ref int index) { protocol.WriteSByte(value, buffer, ref index); }
        /// <summary>
        /// Each of the three forwards to the WriteIntegralCompact overload of its own width. The
        /// value is never widened here, because its static type picks the overload.
        /// </summary>
        public override void WriteI16(short value, byte[] buffer, ref int index) { protocol.WriteIntegralCompact(value, buffer, ref index); }
        public override void WriteI32(int value, byte[] buffer, ref int index) { protocol.WriteIntegralCompact(value, buffer, ref index); }
        public override void WriteI64(long value, byte[] buffer, ref int index) { protocol.WriteIntegralCompact(value, buffer, ref index); }
        public override void WriteDouble(double value, byte[] buffer, ref int index) { protocol.WriteDouble(value, buffer, ref index); }
        public override void WriteString(string value, byte[] buffer, ref int index) { protocol.WriteString(value, buffer, ref index); }
        public override void WriteBinary(byte[] value, byte[] buffer, ref int index) { protocol.WriteBinary(value, buffer, ref index); }
        public override void WriteListBegin(byte[] buffer, ref int index, ThriftType elementType, int count) { protocol.WriteListBegin(buffer, ref index, elementType, count); }
        public override void WriteMapBegin(byte[] buffer, ref int index, ThriftType keyType, ThriftType valueType, int count) { protocol.WriteMapBegin(buffer, ref index, keyType, valueType, count); }

        public override void ReadMessageBegin(byte[] buffer, ref int index, out ThriftMessageType messageType, out string name, out int seqNo) { protocol.ReadMessageBegin(buffer, ref index, out messageType, out name, out seqNo); }
        public override void ReadFieldBegin(byte[] buffer, ref int index, short lastFieldId, out ThriftType fieldType, out short fieldId) { protocol.ReadFieldBegin(buffer, ref index, lastFieldId, out fieldType, out fieldId); }
        /// <summary>
        /// The void marker was written as one byte by WriteStructBegin; reading it back only moves
        /// index past that byte and drops the value.
        /// </summary>
        public override void ReadVoid(byte[] buffer, ref int index) { protocol.ReadByte(buffer, ref index); }
        public override bool ReadBool(byte[] buffer, ref int index) { return protocol.ReadBoolean(buffer, ref index); }
        public override sbyte ReadByte(byte[] buffer, ref int index) { return protocol.ReadSByte(buffer, ref index); }
        /// <summary>
        /// Writing shares one method name for every width, but reading does not. The reader used
        /// must match the width of the WriteI16, WriteI32 or WriteI64 call that wrote the value.
        /// </summary>
        public override short ReadI16(byte[] buffer, ref int index) { return protocol.ReadInt16(buffer, ref index); }
        public override int ReadI32(byte[] buffer, ref int index) { return protocol.ReadInt32(buffer, ref index); }
        public override long ReadI64(byte[] buffer, ref int index) { return protocol.ReadInt64(buffer, ref index); }
        public override double ReadDouble(byte[] buffer, ref int index) { return protocol.ReadDouble(buffer, ref index); }
        public override string ReadString(byte[] buffer, ref int index) { return protocol.ReadString(buffer, ref index); }
        public override byte[] ReadBinary(byte[] buffer, ref int index) { return protocol.ReadBinary(buffer, ref index); }
        /// <summary>
        /// The caller then reads count elements, or count key and value pairs for a map, with the
        /// readers for the types returned.
        /// </summary>
        public override void ReadListBegin(byte[] buffer, ref int index, out ThriftType elementType, out int count) { protocol.ReadListBegin(buffer, ref index, out elementType, out count); }
        public override void ReadMapBegin(byte[] buffer, ref int index, out ThriftType keyType, out ThriftType valueType, out int count) { protocol.ReadMapBegin(buffer, ref index, out keyType, out valueType, out count); }
    }
}
