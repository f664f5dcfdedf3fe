/*
 * Internal contract for one Thrift wire encoding that serializes to and parses from a byte array
 * supplied by the caller. Every method takes the buffer plus a ref offset, so consecutive calls
 * share one buffer position. Scalars and strings go through the primitive methods, while messages,
 * fields and containers are framed by the Begin methods, and WriteFieldStop and WriteStructEnd
 * close a struct. The read side mirrors the write side, so data must be read back in the order it
 * was written.
 */
using System;

namespace Spark.Protocols.Thrift
{
    internal interface IThriftEncoder
    {
        /// <summary>
        /// ProtocolId and Version are the encoding's identifying bytes.
        /// </summary>
        byte ProtocolId { get; }

        byte Version { get; }

        void WriteByte(byte value, byte[] buffer, ref int offset);
        void WriteBinary(byte[] value, byte[] buffer, ref int offset);
        void WriteSByte(sbyte value, byte[] buffer, ref int offset);
        void WriteI16(short value, byte[] buffer, ref int offset);
        void WriteI32(int value, byte[] buffer, ref int offset);
        void WriteI64(long value, byte[] buffer, ref int offset);
        void WriteDouble(double value, byte[] buffer, ref int offset);
        void WriteBool(bool value, byte[] buffer, ref int offset);
        void WriteString(string value, byte[] buffer, ref int offset);
        void WriteFieldStop(byte[] buffer, ref int offset);
        void WriteStructEnd(byte[] buffer, ref int offset);
        void WriteMessageBegin(byte[] buffer, ref int offset, Spark.Protocols.Thrift.ThriftMessageType messageType, string name, int sequenceId);
        /// <summary>
        /// lastFieldId is the previous field's id in the same struct, which Thrift's compact
        /// encoding uses to write a small delta instead of the full id; writer and reader must
        /// track it the same way.
        /// </summary>
        void WriteFieldBegin(byte[] buffer, ref int offset, Spark.Protocols.Thrift.ThriftType fieldType, short fieldId, short lastFieldId);
        void WriteListBegin(byte[] buffer, ref int offset, Spark.Protocols.Thrift.ThriftType elementType, int count);
        void WriteSetBegin(byte[] buffer, ref int offset, Spark.Protocols.Thrift.ThriftType elementType, int count);
        void WriteMapBegin(byte[] buffer, ref int offset, Spark.Protocols.Thrift.ThriftType keyType, Spark.Protocols.Thrift.ThriftType valueType, int count);
        bool ReadBool(byte[] buffer, ref int offset);
        byte ReadByte(byte[] buffer, ref int offset);
        double ReadDouble(byte[] buffer, ref int offset);
        sbyte ReadSByte(byte[] buffer, ref int offset);
        short ReadI16(byte[] buffer, ref int offset);
        int ReadI32(byte[] buffer, ref int offset);
        long ReadI64(byte[] buffer, ref int offset);
        string ReadString(byte[] buffer, ref int offset);
        byte[] ReadBinary(byte[] buffer, ref int offset);
        void ReadMessageBegin(byte[] buffer, ref int offset, out Spark.Protocols.Thrift.ThriftMessageType messageType, out string name, out int sequenceId);
        /// <summary>
        /// The reader needs the same lastFieldId so that a delta-encoded id can be turned back into
        /// fieldId.
        /// </summary>
        void ReadFieldBegin(byte[] buffer, ref int offset, short lastFieldId, out Spark.Protocols.Thrift.ThriftType fieldType, out short fieldId);
        void ReadListBegin(byte[] buffer, ref int offset, out Spark.Protocols.Thrift.ThriftType elementType, out int count);
        void ReadSetBegin(byte[] buffer, ref int offset, out Spark.Protocols.Thrift.ThriftType elementType, out int count);
        void ReadMapBegin(byte[] buffer, ref int offset, out Spark.Protocols.Thrift.ThriftType keyType, out Spark.Protocols.Thrift.ThriftType valueType, out int count);
    }
}
