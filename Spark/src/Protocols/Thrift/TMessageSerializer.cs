namespace Spark.Protocols.Thrift
{
    /// <summary>
    /// The value and message writer Thrift uses, one subclass per EncodingProtocol. Every method
    /// reads or writes at buffer[index] and moves index past the bytes it used.
    /// </summary>
    internal abstract class TMessageSerializer
    {
        public abstract void WriteMessageBegin(byte[] buffer, ref int index, ThriftMessageType messageType, string name, int seqNo);
        /// <summary>
        /// lastFieldId is the id of the field written before in the same struct, or zero.
        /// </summary>
        public abstract void WriteFieldBegin(byte[] buffer, ref int index, ThriftType fieldType, short fieldId, short lastFieldId);
        /// <summary>
        /// Ends a struct's field list.
        /// </summary>
        public abstract void WriteStop(byte[] buffer, ref int index);
        /// <summary>
        /// Stands for a missing value, such as the arguments of a method that takes none.
        /// </summary>
        public abstract void WriteVoid(byte[] buffer, ref int index);
        public abstract void WriteBool(bool value, byte[] buffer, ref int index);
        public abstract void WriteByte(sbyte value, byte[] buffer, ref int index);
        public abstract void WriteI16(short value, byte[] buffer, ref int index);
        public abstract void WriteI32(int value, byte[] buffer, ref int index);
        public abstract void WriteI64(long value, byte[] buffer, ref int index);
        public abstract void WriteDouble(double value, byte[] buffer, ref int index);
        public abstract void WriteString(string value, byte[] buffer, ref int index);
        public abstract void WriteBinary(byte[] value, byte[] buffer, ref int index);
        public abstract void WriteListBegin(byte[] buffer, ref int index, ThriftType elementType, int count);
        public abstract void WriteMapBegin(byte[] buffer, ref int index, ThriftType keyType, ThriftType valueType, int count);

        public abstract void ReadMessageBegin(byte[] buffer, ref int index, out ThriftMessageType messageType, out string name, out int seqNo);
        /// <summary>
        /// lastFieldId must be the one used when writing; fieldId is 0 when fieldType is Stop.
        /// </summary>
        public abstract void ReadFieldBegin(byte[] buffer, ref int index, short lastFieldId, out ThriftType fieldType, out short fieldId);
        public abstract void ReadVoid(byte[] buffer, ref int index);
        public abstract bool ReadBool(byte[] buffer, ref int index);
        public abstract sbyte ReadByte(byte[] buffer, ref int index);
        public abstract short ReadI16(byte[] buffer, ref int index);
        public abstract int ReadI32(byte[] buffer, ref int index);
        public abstract long ReadI64(byte[] buffer, ref int index);
        public abstract double ReadDouble(byte[] buffer, ref int index);
        public abstract string ReadString(byte[] buffer, ref int index);
        public abstract byte[] ReadBinary(byte[] buffer, ref int index);
        public abstract void ReadListBegin(byte[] buffer, ref int index, out ThriftType elementType, out int count);
        public abstract void ReadMapBegin(byte[] buffer, ref int index, out ThriftType keyType, out ThriftType valueType, out int count);
    }
}
