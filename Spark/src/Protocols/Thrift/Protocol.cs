/*
 * Declares the contract for one Thrift wire encoding: paired write and read methods for primitive
 * values and for message, field and container headers. All of them work on a caller-supplied byte
 * array and a position passed by reference, so a sequence of calls fills or consumes the buffer in
 * order. A reader consumes the bytes by making the read calls in the same order the writer made
 * the write calls. Container begin methods handle only the header, and the elements follow as
 * separate value calls.
 */
namespace Spark.Protocols.Thrift
{
    /// <summary>
    /// One Thrift wire encoding with its protocol id and version. Every method reads or writes at
    /// buffer[index] and moves index past the bytes it used.
    /// </summary>
    internal abstract class Protocol
    {
        public abstract byte GetProtocolId();
        public abstract byte GetVersionNo();

        public abstract void WriteByte(byte data, byte[] buffer, ref int index);
        public abstract void WriteBinary(byte[] data, byte[] buffer, ref int index);
        public abstract void WriteSByte(sbyte data, byte[] buffer, ref int index);
        public abstract void WriteInt16(short data, byte[] buffer, ref int index);
        public abstract void WriteInt32(int data, byte[] buffer, ref int index);
        public abstract void WriteInt64(long data, byte[] buffer, ref int index);
        public abstract void WriteDouble(double data, byte[] buffer, ref int index);
        /// <summary>
        /// In the compact encoding a boolean field's value can travel in the field's type nibble,
        /// as the BooleanTrue and BooleanFalse values of CompactDataType show.
        /// </summary>
        public abstract void WriteBool(bool data, byte[] buffer, ref int index);
        public abstract void WriteString(string data, byte[] buffer, ref int index);
        public abstract void WriteStop(byte[] buffer, ref int index);
        public abstract void WriteVoid(byte[] buffer, ref int index);

        /// <summary>
        /// The header carries the message type, name and sequence id, which ReadMessageBegin hands
        /// back as its out values.
        /// </summary>
        public abstract void WriteMessageBegin(byte[] buffer, ref int index, ThriftMessageType messageType, string messageName, int seqId);
        /// <summary>
        /// Writes a field header: the field type and id; ctr is the id of the previous field.
        /// </summary>
        public abstract void WriteStructStart(byte[] buffer, ref int index, ThriftType ttype, short fieldId, short ctr);
        /// <summary>
        /// Only the element type and count are written here; the caller then writes that many
        /// elements with the value methods.
        /// </summary>
        public abstract void WriteListBegin(byte[] buffer, ref int index, ThriftType elementType, int count);
        public abstract void WriteSetBegin(byte[] buffer, ref int index, ThriftType elementType, int count);
        public abstract void WriteMapBegin(byte[] buffer, ref int index, ThriftType keyType, ThriftType valueType, int count);

        public abstract bool ReadBool(byte[] buffer, ref int index);
        public abstract byte ReadByte(byte[] buffer, ref int index);
        public abstract double ReadDouble(byte[] buffer, ref int index);
        public abstract sbyte ReadSByte(byte[] buffer, ref int index);
        public abstract short ReadInt16(byte[] buffer, ref int index);
        public abstract int ReadInt32(byte[] buffer, ref int index);
        public abstract long ReadInt64(byte[] buffer, ref int index);
        public abstract string ReadString(byte[] buffer, ref int index);
        public abstract byte[] ReadBinary(byte[] buffer, ref int index);

        public abstract void ReadMessageBegin(byte[] buffer, ref int index, out ThriftMessageType messageType, out string messageName, out int seqId);
        /// <summary>
        /// Reads a field header; the id is 0 when the type is Stop.
        /// </summary>
        public abstract void ReadStructStart(byte[] buffer, ref int index, short ctr, out ThriftType ttype, out short FieldId);
        /// <summary>
        /// Each read-begin mirrors its write-begin and returns the type and count that the caller
        /// loops over to read the elements.
        /// </summary>
        public abstract void ReadListBegin(byte[] buffer, ref int index, out ThriftType elementType, out int count);
        public abstract void ReadSetBegin(byte[] buffer, ref int index, out ThriftType elementType, out int count);
        public abstract void ReadMapBegin(byte[] buffer, ref int index, out ThriftType keyType, out ThriftType valueType, out int count);
    }
}
