/*
 * Implements the Thrift binary wire format over a caller-supplied byte array and a ref index,
 * which each call advances past the bytes it wrote or read. Integers, and the bit pattern of
 * doubles, are stored big-endian through BufferUtils. Strings and binaries are stored as a 4-byte
 * length followed by the bytes. Type tags are single bytes, translated between ThriftType and
 * BinaryDataType by the two mapping helpers. A message starts with the bytes 128 and 1, then the
 * message type, the name and the sequence id. Field, list, set and map headers are read back in
 * the same order they are written. Reads check the protocol id, the version, the message type and
 * declared lengths, and throw ThriftException on any mismatch.
 */
using System;
using System.Text;
using System.Runtime.CompilerServices;
using Spark.Extensions;

namespace Spark.Protocols.Thrift
{
	/// <summary>
	/// Declares no fields of its own; every method here works only on its arguments.
	/// </summary>
	internal class BinaryProtocol : Protocol
	{
        #region Protocol Specific Items

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override byte GetProtocolId()
        {
            // Written as the first byte of every message header and required by ReadMessageBegin.
            return 128;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override byte GetVersionNo()
        {
            // Written as the second byte of every message header and required by ReadMessageBegin.
            return 1;
        }

        /// <summary>
        /// String and Binary both map to the String tag, so the wire carries no distinction between
        /// them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static BinaryDataType ThriftTypeToBinaryDataType(ThriftType type)
        {
            switch(type)
            {
                case ThriftType.Bool :
                {
					return BinaryDataType.Bool;
                }
				case ThriftType.Byte :
				{
					return BinaryDataType.Byte;
				}
				case ThriftType.I16 :
				{
					return BinaryDataType.I16;
				}
				case ThriftType.I32 :
				{
					return BinaryDataType.I32;
				}
				case ThriftType.I64 :
				{
					return BinaryDataType.I64;
				}
				case ThriftType.Double :
				{
					return BinaryDataType.Double;
				}
				case ThriftType.String :
                case ThriftType.Binary :
				{
					return BinaryDataType.String;
				}
				case ThriftType.Map :
				{
					return BinaryDataType.Map;
				}
				case ThriftType.List :
				{
					return BinaryDataType.List;
				}
				case ThriftType.Set :
				{
					return BinaryDataType.Set;
				}
				case ThriftType.Struct :
				{
					return BinaryDataType.Struct;
				}
				case ThriftType.Stop :
				{
					return BinaryDataType.Stop;
				}
				case ThriftType.Void :
				{
					return BinaryDataType.Void;
				}
				default :
				{
					// Any ThriftType without a binary tag is reported as InternalError.
					throw new ThriftException(ThriftError.InternalError,
						string.Format("Thrift Data Type {0} not supported in binary protocol.", type.ToString()));
				}
			}
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static ThriftType BinaryDataTypeToThriftType(BinaryDataType type)
        {
            switch(type)
			{
				case BinaryDataType.Bool :
				{
					return ThriftType.Bool;
				}
				case BinaryDataType.Byte :
				{
					return ThriftType.Byte;
				}
				case BinaryDataType.I16 :
				{
					return ThriftType.I16;
				}
				case BinaryDataType.I32 :
				{
					return ThriftType.I32;
				}
				case BinaryDataType.I64 :
				{
					return ThriftType.I64;
				}
				case BinaryDataType.Double :
				{
					return ThriftType.Double;
				}
				case BinaryDataType.String :
				{
					// A String tag always reads back as Binary, because the wire form cannot tell
					// the two apart. Whether to decode UTF-8 is left to the caller.
					return ThriftType.Binary;
				}
				case BinaryDataType.Map :
				{
					return ThriftType.Map;
				}
				case BinaryDataType.List :
				{
					return ThriftType.List;
				}
				case BinaryDataType.Set :
				{
					return ThriftType.Set;
				}
				case BinaryDataType.Struct :
				{
					return ThriftType.Struct;
				}
				case BinaryDataType.Stop :
				{
					return ThriftType.Stop;
				}
				case BinaryDataType.Void :
				{
					return ThriftType.Void;
				}
				default :
				{
					// The readers cast a raw wire byte to BinaryDataType, so an unknown type byte
					// from the peer lands here and is reported as InternalError.
					throw new ThriftException(ThriftError.InternalError,
						string.Format("Binary Data Type {0} not supported in binary protocol.", type.ToString()));
				}
            }
		}

        #endregion

        #region Write Data Type

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void WriteByte(byte data, byte[] buffer, ref int index)
        {
			// Writes one byte at index and advances it. Direct array writes like this one throw
			// IndexOutOfRangeException if the caller's buffer is too small.
			buffer[index++] = (byte)(0xff & data);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void WriteBinary(byte[] data, byte[] buffer, ref int index)
        {
            // The length prefix comes first. A 3-byte array writes 00 00 00 03 and then its bytes,
            // 7 bytes in all, and an empty array writes only the four-byte prefix.
            WriteInt32(data.Length, buffer, ref index);
			BufferUtils.WriteArray(buffer, ref index, data);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void WriteSByte(sbyte data, byte[] buffer, ref int index)
        {
            // The cast keeps the two's-complement bits, so -1 is written as 0xFF, and ReadSByte
            // reverses the cast.
            buffer[index++] = (byte)data;
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void WriteInt16(short data, byte[] buffer, ref int index)
        {
			BufferUtils.WriteInt16_BE(buffer, ref index, data);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void WriteInt32(int data, byte[] buffer, ref int index)
        {
			BufferUtils.WriteInt32_BE(buffer, ref index, data);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void WriteInt64(long data, byte[] buffer, ref int index)
        {
			BufferUtils.WriteInt64_BE(buffer, ref index, data);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void WriteDouble(double data, byte[] buffer, ref int index)
        {
			// The double travels as its raw IEEE 754 bit pattern inside a big-endian 64-bit
			// integer, so values such as -0.0 survive the round trip through ReadDouble.
			BufferUtils.WriteInt64_BE(buffer, ref index, BitConverter.DoubleToInt64Bits(data));
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void WriteBool(bool data, byte[] buffer, ref int index)
        {
            // True is written as 1 and false as 0, while ReadBool accepts any non-zero byte as
            // true.
            if (data) { WriteByte(1, buffer, ref index); }
            else { WriteByte(0, buffer, ref index); }
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void WriteString(string data, byte[] buffer, ref int index)
        {
            // The length prefix counts UTF-8 bytes, not characters, so "é" writes length 2.
            WriteBinary(Encoding.UTF8.GetBytes(data), buffer, ref index);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void WriteStop(byte[] buffer, ref int index)
		{
            // Writes only the single byte 0, with no field id after it.
            WriteByte(0, buffer, ref index);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void WriteVoid(byte[] buffer, ref int index)
        {
            WriteByte(1, buffer, ref index);
		}

		#endregion

		#region Write Types

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void WriteMessageBegin(byte[] buffer, ref int index, ThriftMessageType messageType, string messageName, int seqId)
		{
			// The header is protocol id 128, version 1, a 16-bit message type, the length-prefixed
			// name and a 32-bit sequence id. For the name "ping" that is 2+2+4+4+4 = 16 bytes.
			buffer[index++] = 128;
			buffer[index++] = 1;

			// The message type is narrowed to short and written big-endian in two bytes.
			BufferUtils.WriteInt16_BE(buffer, ref index, (short)messageType);

			WriteString(messageName, buffer, ref index);
            WriteInt32(seqId, buffer, ref index);
		}
	
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void WriteStructStart(byte[] buffer, ref int index, ThriftType ttype, short fieldId, short ctr)
		{
			// A field header is one type byte followed by the big-endian 16-bit field id, three
			// bytes in all.
			BinaryDataType btype = ThriftTypeToBinaryDataType(ttype);

			WriteByte((byte)btype, buffer, ref index);
            BufferUtils.WriteInt16_BE(buffer, ref index, fieldId);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void WriteListBegin(byte[] buffer, ref int index, ThriftType elementType, int count)
		{
            // Lists and sets write the element count before the element type, five bytes in all,
            // and the readers expect that order.
            WriteInt32(count, buffer, ref index);
			WriteByte((byte)ThriftTypeToBinaryDataType(elementType), buffer, ref index);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void WriteSetBegin(byte[] buffer, ref int index, ThriftType elementType, int count)
		{
            WriteInt32(count, buffer, ref index);
            WriteByte((byte)ThriftTypeToBinaryDataType(elementType), buffer, ref index);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void WriteMapBegin(byte[] buffer, ref int index, ThriftType keyType, ThriftType valueType, int count)
		{
            // Maps add a second type byte: count, key type, then value type, six bytes in all.
            WriteInt32(count, buffer, ref index);
			WriteByte((byte)ThriftTypeToBinaryDataType(keyType), buffer, ref index);
			WriteByte((byte)ThriftTypeToBinaryDataType(valueType), buffer, ref index);
		}
		
		#endregion
	
		#region Read Datatype

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool ReadBool(byte[] buffer, ref int index)
        {
            byte data = ReadByte(buffer, ref index);
            // Any non-zero byte counts as true, not only the 1 that WriteBool produces.
            return data != 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override byte ReadByte(byte[] buffer, ref int index)
        {
            // Reading past the end of the array throws IndexOutOfRangeException rather than
            // ThriftException.
            return buffer[index++];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override double ReadDouble(byte[] buffer, ref int index)
        {
            // Reverses WriteDouble by reinterpreting the big-endian 64-bit value as double bits.
            return BitConverter.Int64BitsToDouble(BufferUtils.ReadInt64_BE(buffer, ref index));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override sbyte ReadSByte(byte[] buffer, ref int index)
        {
            return (sbyte)buffer[index++];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override short ReadInt16(byte[] buffer, ref int index)
        {
            return BufferUtils.ReadInt16_BE(buffer, ref index);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int ReadInt32(byte[] buffer, ref int index)
        {
            return BufferUtils.ReadInt32_BE(buffer, ref index);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override long ReadInt64(byte[] buffer, ref int index)
        {
            return BufferUtils.ReadInt64_BE(buffer, ref index);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ReadString(byte[] buffer, ref int index)
        {
            // Uses the same length-prefixed form as ReadBinary, then decodes the bytes as UTF-8.
            return Encoding.UTF8.GetString(ReadBinary(buffer, ref index));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override byte[] ReadBinary(byte[] buffer, ref int index)
        {
            // The length is checked against the bytes left after the prefix before anything is
            // copied. A negative or oversized prefix therefore fails with ProtocolError and never
            // reaches BufferUtils.ReadArray.
            int len = ReadInt32(buffer, ref index);
            CheckLength(buffer, index, len);
            return BufferUtils.ReadArray(buffer, ref index, len);
        }

        private static void CheckLength(byte[] buffer, int index, int length)
        {
            // The check subtracts from the buffer length so that index plus length cannot
            // overflow. With a 20-byte buffer and index 10, length 10 passes and 11 throws. A
            // length of zero always passes.
            if (length < 0 || length > buffer.Length - index)
            {
                throw new ThriftException(ThriftError.ProtocolError,
                    string.Format("Invalid length {0} at offset {1}.", length, index));
            }
        }

		#endregion
	
		#region Read Types
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void ReadMessageBegin(byte[] buffer, ref int index, out ThriftMessageType messageType, out string messageName, out int seqId)
		{
		    byte data = ReadByte(buffer, ref index);
			// The protocol id is checked before the next byte is read, so a wrong first byte fails
			// without consuming the version.
			if (data != 128) 
			{
                throw new ThriftException(ThriftError.ProtocolError,
                    string.Format("Invalid ProtocolId. Expected : {0}, Received : {1}", (byte)128, data));
			}

			data = ReadByte(buffer, ref index);
			// The second byte must be version 1.
			if (data != 1) 
			{
                throw new ThriftException(ThriftError.ProtocolError,
                    string.Format("Invalid VersionNo. Expected : {0}, Received : {1}", (byte)1, data));
			}
	
            short msgMode = ReadInt16(buffer, ref index);
			// The message type is accepted only if it is a defined ThriftMessageType member; any
			// other value is reported as InvalidMessageType.
			if (Enum.IsDefined(typeof(ThriftMessageType), msgMode))
			{
				messageType = (ThriftMessageType)msgMode;
			}
			else
			{
                throw new ThriftException(ThriftError.InvalidMessageType,
                    string.Format("Invalid Message Mode. Received : {0}", msgMode));
			}

            // The name and then the sequence id are read in the same order WriteMessageBegin
            // writes them.
            messageName = ReadString(buffer, ref index);
            seqId = ReadInt32(buffer, ref index);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void ReadStructStart(byte[] buffer, ref int index, short ctr, out ThriftType ttype, out short FieldId)
		{
			// FieldId must be assigned even on the Stop path, where no id bytes follow the type
			// byte.
			FieldId = 0;
			ttype = BinaryDataTypeToThriftType((BinaryDataType)ReadByte(buffer, ref index));
			// A Stop tag ends the struct after one byte, matching WriteStop, so the next field's
			// bytes are not consumed as an id.
			if (ttype == ThriftType.Stop) { return; }
            FieldId = ReadInt16(buffer, ref index);
		}
	
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void ReadListBegin(byte[] buffer, ref int index, out ThriftType elementType, out int count)
		{
			// The count is read before the type byte, matching WriteListBegin. CheckLength runs
			// after both reads, so it rejects negative counts and counts larger than the bytes
			// left after the header.
			count = ReadInt32(buffer, ref index);
            elementType = BinaryDataTypeToThriftType((BinaryDataType)ReadByte(buffer, ref index));
			CheckLength(buffer, index, count);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void ReadSetBegin(byte[] buffer, ref int index, out ThriftType elementType, out int count)
		{
			// Sets use the same count-then-type header and the same count check as lists.
			count = ReadInt32(buffer, ref index);
			elementType = BinaryDataTypeToThriftType((BinaryDataType)ReadByte(buffer, ref index));
			CheckLength(buffer, index, count);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void ReadMapBegin(byte[] buffer, ref int index, out ThriftType keyType, out ThriftType valueType, out int count)
		{
			// Map headers are count, key type and value type. The count is checked only after both
			// type bytes have been consumed.
			count = ReadInt32(buffer, ref index);
			keyType = BinaryDataTypeToThriftType((BinaryDataType)ReadByte(buffer, ref index));
			valueType = BinaryDataTypeToThriftType((BinaryDataType)ReadByte(buffer, ref index));
			CheckLength(buffer, index, count);
		}
	
		#endregion
	
	}
}
