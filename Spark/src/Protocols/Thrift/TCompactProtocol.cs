/*
 * Encodes and decodes Thrift's compact wire format directly into caller-supplied byte arrays,
 * moving a ref offset past each value written or read. Integers are zigzag-mapped and then written
 * as 7-bit varints. Field headers pack an id delta and a type code into one byte, and list and set
 * headers pack a small count with the element type. Boolean fields carry their value in the
 * header's type nibble, so the instance keeps state between calls: WriteFieldBegin for a bool
 * defers the header to the next WriteBoolean, and ReadFieldBegin for a bool stores the value for
 * the next ReadBoolean.
 */
using Spark.Extensions;
using System;
using System.Collections.Generic;
using System.Text;

namespace Spark.Protocols.Thrift
{
	internal class TCompactProtocol : IThriftProtocol
	{
		const byte PROTOCOL_ID = 0x82;
		const byte MAX_VERSION_NO = 0x01;
		/// <summary>
		/// The low five bits of the second message byte hold the version, and the top three hold
		/// the message type.
		/// </summary>
		const byte VersionMask = 0x1f; // 0001 1111

        /// <summary>
        /// Only the write path uses this field: it holds the lastFieldId passed with a bool field
        /// until WriteBoolean writes that field's header.
        /// </summary>
        private short _lastReadFieldId;
		/// <summary>
		/// Id of a bool field whose header is still pending; zero means nothing is pending, so
		/// WriteBoolean writes a bare type byte.
		/// </summary>
		private short _lastWriteFieldId;

		/// <summary>
		/// Value decoded from a bool field header by ReadFieldBegin; ReadBoolean returns and clears
		/// it instead of reading a byte.
		/// </summary>
		private bool? _lastBoolValue;

		public byte ProtocolId
		{
			get { return PROTOCOL_ID; }
		}

		public byte Version
		{
			get { return MAX_VERSION_NO; }
		}

		#region Common Functions
		/// <summary>
		/// Bool maps to the true code, which only serves as the element type in collection headers,
		/// because bool field headers are written by WriteBoolean with the actual value. String and
		/// Binary share one wire code. Any other type throws InternalError.
		/// </summary>
		private static CompactDataType ToCompactDataType(ThriftType type)
		{
			switch (type)
			{
				case ThriftType.Bool:
					return CompactDataType.BooleanTrue;
				case ThriftType.Byte:
					return CompactDataType.Byte;
				case ThriftType.I16:
					return CompactDataType.I16;
				case ThriftType.I32:
					return CompactDataType.I32;
				case ThriftType.I64:
					return CompactDataType.I64;
				case ThriftType.Double:
					return CompactDataType.Double;
				case ThriftType.Binary:
				case ThriftType.String:
					return CompactDataType.Binary;
				case ThriftType.Map:
					return CompactDataType.Map;
				case ThriftType.List:
					return CompactDataType.List;
				case ThriftType.Set:
					return CompactDataType.Set;
				case ThriftType.Struct:
					return CompactDataType.Struct;
				case ThriftType.Stop:
					return CompactDataType.Stop;
			}

			throw new ThriftException(ThriftError.InternalError, string.Format("Thrift Data Type {0} not supported in compact protocol.", type.ToString()));
		}
		
		/// <summary>
		/// Both boolean codes map to Bool, and the shared binary code always comes back as Binary,
		/// never String. A value that matches no case, such as an unknown nibble, throws
		/// InternalError.
		/// </summary>
		private static ThriftType ToThriftDataType(CompactDataType type)
		{
			switch(type)
			{
				case CompactDataType.BooleanTrue:
				case CompactDataType.BooleanFalse:
					return ThriftType.Bool;
				case CompactDataType.Byte:
					return ThriftType.Byte;
				case CompactDataType.I16:
					return ThriftType.I16;
				case CompactDataType.I32:
					return ThriftType.I32;
				case CompactDataType.I64:
					return ThriftType.I64;
				case CompactDataType.Double:
					return ThriftType.Double;
				case CompactDataType.Binary:
					return ThriftType.Binary;
				case CompactDataType.Map:
					return ThriftType.Map;
				case CompactDataType.List:
					return ThriftType.List;
				case CompactDataType.Set:
					return ThriftType.Set;
				case CompactDataType.Struct:
					return ThriftType.Struct;
				case CompactDataType.Stop:
					return ThriftType.Stop;
			}

			throw new ThriftException(ThriftError.InternalError, string.Format("Thrift Compact Type {0} not supported in compact protocol.", type.ToString()));
		}

		/// <summary>
		/// Emits seven bits per byte, lowest group first, and sets the high bit on every byte
		/// except the last. Example: 300 (0x12C) becomes 0xAC then 0x02.
		/// </summary>
		private void WriteVarUInt32(uint value, byte[] buffer, ref int offset)
		{
			while (true)
			{
				if ((value & ~(uint)0x7f) == 0)
				{
					buffer[offset++] = (byte)value;
					break;
				}

				buffer[offset++] = (byte)((value & 0x7f) | 0x80);
				value >>= 7;
			}
		}

		private void WriteVarUInt64(ulong value, byte[] buffer, ref int offset)
		{
			while (true)
			{
				if ((value & ~(ulong)0x7f) == 0)
				{
					buffer[offset++] = (byte)value;
					break;
				}

				buffer[offset++] = (byte)((value & 0x7f) | 0x80);
				value >>= 7;
			}
		}

		/// <summary>
		/// Zigzag maps signed values to unsigned ones so that small magnitudes stay short: 0→0,
		/// -1→1, 1→2, -2→3. The arithmetic right shift gives all ones for negatives, which flips
		/// the doubled value.
		/// </summary>
		private ulong ZigZagConvert(long value)
		{
			return (ulong)((value << 1) ^ (value >> 63));
		}

		/// <summary>
		/// Same mapping for 32-bit values. Short field ids and 16-bit values reach it by implicit
		/// widening.
		/// </summary>
		private uint ZigZagConvert(int value)
		{
			return (uint)((value << 1) ^ (value >> 31));
		}

		/// <summary>
		/// Reverses WriteVarUInt32 by ORing each 7-bit group in at the next shift until a byte
		/// without the high bit ends the value. Reading past the end of the array throws
		/// IndexOutOfRangeException from the indexer.
		/// </summary>
		private uint ReadVarUInt32(byte[] buffer, ref int offset)
		{
			uint value = 0;
			int shift = 0;
			while (true)
			{
				byte data = buffer[offset++];
				value |= ((uint)(data & 0x7f)) << shift;
				if ((data & 0x80) != 0x80)
				{
					break;
				}

				shift += 7;
			}

			return value;
		}

		private ulong ReadVarUInt64(byte[] buffer, ref int offset)
		{
			int shift = 0;
			ulong value = 0;
			while (true)
			{
				byte data = buffer[offset++];
				value |= ((ulong)(data & 0x7f)) << shift;
				if ((data & 0x80) != 0x80)
				{
					break;
				}

				shift += 7;
			}

			return value;
		}

		/// <summary>
		/// Throws ProtocolError for a negative length or for one larger than the bytes left after
		/// offset. For collections, the element count is compared with the remaining bytes.
		/// </summary>
		private static void CheckLength(long length, byte[] buffer, int offset)
		{
			if (length < 0 || length > buffer.Length - offset)
			{
				throw new ThriftException(ThriftError.ProtocolError, string.Format("Invalid Length. Received : {0}, Available : {1}", length, buffer.Length - offset));
			}
		}

		/// <summary>
		/// Undoes zigzag by shifting out the low bit and then XORing with all ones when that bit
		/// was set. Example: 3 → 1 ^ -1 = -2.
		/// </summary>
		private int ZigZagInverseConvert(uint value)
		{
			return (int)((value >> 1) ^ -((int)value & 1));
		}

		private long ZigZagInverseConvert(ulong value)
		{
			return (long)(value >> 1) ^ -((long)value & 1);
		}

		/// <summary>
		/// A forward delta of 1 to 15 from lastFieldId goes in the high nibble beside the type; for
		/// example, last 3 and id 5 give (2 &lt;&lt; 4) | type. Otherwise, including a backward
		/// jump or a gap over 15, the type byte is written alone and the full id follows as a
		/// zigzag varint. ReadFieldBegin treats a zero high nibble as meaning the full id follows.
		/// </summary>
		private void WriteFieldBegin(byte[] buffer, ref int offset, CompactDataType type, short fieldId, short lastFieldId)
		{
			if (fieldId > lastFieldId && fieldId - lastFieldId <= 15)
			{
				byte firstByte = (byte)((byte)(fieldId - lastFieldId) << 4 | (byte)type);
				this.WriteByte(firstByte, buffer, ref offset);
			}
			else
			{
				this.WriteByte((byte)type, buffer, ref offset);
				WriteIntegralCompact(fieldId, buffer, ref offset);
			}
		}
		#endregion

		#region Write Functions
		public void WriteByte(byte value, byte[] buffer, ref int offset)
		{
			buffer[offset++] = value;
		}

		public void WriteSByte(sbyte value, byte[] buffer, ref int offset)
		{
			buffer[offset++] = (byte)value;
		}

		/// <summary>
		/// The short widens to int, so it uses the 32-bit zigzag and varint path.
		/// </summary>
		public void WriteIntegralCompact(short value, byte[] buffer, ref int offset)
		{
			WriteVarUInt32(ZigZagConvert(value), buffer, ref offset);
		}

		public void WriteIntegralCompact(int value, byte[] buffer, ref int offset)
		{
			WriteVarUInt32(ZigZagConvert(value), buffer, ref offset);
		}

		public void WriteIntegralCompact(long value, byte[] buffer, ref int offset)
		{
			WriteVarUInt64(ZigZagConvert(value), buffer, ref offset);
		}

		/// <summary>
		/// Stores the IEEE 754 bit pattern as eight little-endian bytes; ReadDouble reverses this.
		/// </summary>
		public void WriteDouble(double value, byte[] buffer, ref int offset)
		{
			BufferUtils.WriteUInt64_LE(buffer, ref offset, (ulong)BitConverter.DoubleToInt64Bits(value));
		}

		/// <summary>
		/// If WriteFieldBegin left a bool field pending, the value becomes the type nibble of that
		/// deferred header, and both pending ids reset to zero. If nothing is pending, as for list
		/// or set elements, a single byte with the boolean code is written.
		/// </summary>
		public void WriteBoolean(bool value, byte[] buffer, ref int offset)
		{
			var type = value ? CompactDataType.BooleanTrue : CompactDataType.BooleanFalse;
			if (_lastWriteFieldId > 0)
			{
                this.WriteFieldBegin(buffer, ref offset, type, _lastWriteFieldId, _lastReadFieldId);
				
				_lastWriteFieldId = _lastReadFieldId = 0;
			}
			else
			{
				this.WriteByte((byte)type, buffer, ref offset);
			}
		}

		/// <summary>
		/// The length prefix is an unsigned varint without zigzag, followed by the raw bytes.
		/// </summary>
		public void WriteBinary(byte[] value, byte[] buffer, ref int offset)
		{
			WriteVarUInt32((uint)value.Length, buffer, ref offset);
			BufferUtils.WriteArray(buffer, ref offset, value);
		}

		/// <summary>
		/// The prefix counts UTF-8 bytes, not characters.
		/// </summary>
		public void WriteString(string value, byte[] buffer, ref int offset)
		{
			WriteBinary(Encoding.UTF8.GetBytes(value), buffer, ref offset);
		}

        /// <summary>
        /// Both struct markers are single fixed bytes: 1 here and 0 in WriteStructEnd.
        /// </summary>
        public void WriteStructBegin(byte[] buffer, ref int offset)
		{
			this.WriteByte(1, buffer, ref offset);
		}

		public void WriteStructEnd(byte[] buffer, ref int offset)
		{
			this.WriteByte(0, buffer, ref offset);
		}

		// Message Begin
		public void WriteMessageBegin(byte[] buffer, ref int offset, ThriftMessageType messageType, string methodName, int msgTransId)
		{
			/*
			 Protocol ID  
			 Version (Message Type)
			 Sequence Id  
			 Method Name length  
			 Method Name 
			*/
			// Protocol Id
			buffer[offset++] = PROTOCOL_ID;
			// Version No
			byte b = (byte)((byte)((short)messageType << 5) | MAX_VERSION_NO);
			// The message type shifts into the top three bits and the version fills the low five,
			// matching the masks ReadMessageBegin applies.
			buffer[offset++] = b;
			// The sequence id is a plain varint without zigzag, so a negative id is cast to uint
			// and takes five bytes.
			WriteVarUInt32((uint)msgTransId, buffer, ref offset);

			this.WriteString(methodName, buffer, ref offset);
		}

		/// <summary>
		/// Bool headers are not written here. Their ids are held until WriteBoolean so the value
		/// can go in the type nibble, which means a Bool field begin must be followed by
		/// WriteBoolean on the same instance. For other types, the header is written now and any
		/// pending bool is cleared.
		/// </summary>
		public void WriteFieldBegin(byte[] buffer, ref int offset, ThriftType fieldType, short fieldId, short lastFieldId)
		{
			if (fieldType == ThriftType.Bool)
			{
				_lastWriteFieldId = fieldId;
                _lastReadFieldId = lastFieldId;
			}
			else
			{
                WriteFieldBegin(buffer, ref offset, ToCompactDataType(fieldType), fieldId, lastFieldId);

				_lastWriteFieldId = _lastReadFieldId = 0;
			}
		}

        /// <summary>
        /// Counts up to 14 share the byte with the element type. Larger counts set the nibble to
        /// 0xF and append a varint count; for example, 20 elements give 0xF0 | type, then 0x14.
        /// </summary>
        private void WriteCollectionHeader(byte[] buffer, ref int offset, CompactDataType type, int size)
		{
			if (size <= 14)
			{
				WriteByte((byte)(size << 4 | (byte)type), buffer, ref offset);
			}
			else
			{
				WriteByte((byte)(0xf0 | (byte)type), buffer, ref offset);
                WriteVarUInt32((uint)size, buffer, ref offset);
			}
		}

        /// <summary>
        /// Lists and sets share the same header layout.
        /// </summary>
        public void WriteListBegin(byte[] buffer, ref int offset, ThriftType elementType, int size)
		{
			CompactDataType type = ToCompactDataType(elementType);
			WriteCollectionHeader(buffer, ref offset, type, size);
		}

        public void WriteSetBegin(byte[] buffer, ref int offset, ThriftType elementType, int size)
		{
			CompactDataType type = ToCompactDataType(elementType);
			WriteCollectionHeader(buffer, ref offset, type, size);
		}

        /// <summary>
        /// An empty map is a single zero byte with no type information. Otherwise the varint count
        /// comes first, followed by one byte with the key type code in the high nibble and the
        /// value type code in the low nibble.
        /// </summary>
        public void WriteMapBegin(byte[] buffer, ref int offset, ThriftType keyType, ThriftType valueType, int size)
		{
			if (size == 0)
			{
				this.WriteByte(0, buffer, ref offset);
			}
			else
			{
				// Size
                WriteVarUInt32((uint)size, buffer, ref offset);

				// Key-Value Type
				byte dataType = (byte)((byte)((byte)ToCompactDataType(keyType) << 4) |
					(byte)ToCompactDataType(valueType));
				WriteByte(dataType, buffer, ref offset);
			}
		}
		#endregion

		#region Read Functions
		/// <summary>
		/// Inside a bool field, returns the value stored by ReadFieldBegin without consuming any
		/// bytes. Otherwise, as for collection elements, it reads one byte: 0x02 reads as false and
		/// any other byte as true.
		/// </summary>
		public bool ReadBoolean(byte[] buffer, ref int offset)
		{
			if (this._lastBoolValue.HasValue)
			{
				var value = this._lastBoolValue.Value;
				this._lastBoolValue = null;

				return value;
			}

			var firstByte = ReadByte(buffer, ref offset);
			return (firstByte == 0x02) ? false : true;
		}

		public byte ReadByte(byte[] buffer, ref int offset)
		{
			return buffer[offset++];
		}

		public sbyte ReadSByte(byte[] buffer, ref int offset)
		{
			return (sbyte)buffer[offset++];
		}

		public short ReadInt16(byte[] buffer, ref int offset)
		{
			var value = ReadVarUInt32(buffer, ref offset);
			return (short)ZigZagInverseConvert(value);
		}

		public int ReadInt32(byte[] buffer, ref int offset)
		{
			var value = ReadVarUInt32(buffer, ref offset);
			return ZigZagInverseConvert(value);
		}

		public long ReadInt64(byte[] buffer, ref int offset)
		{
			var value = ReadVarUInt64(buffer, ref offset);
			return ZigZagInverseConvert(value);
		}

		public double ReadDouble(byte[] buffer, ref int offset)
		{
			// Reads eight little-endian bytes and reinterprets them as an IEEE 754 double.
			return BitConverter.Int64BitsToDouble((long)BufferUtils.ReadUInt64_LE(buffer, ref offset));
		}

        public byte[] ReadBinary(byte[] buffer, ref int offset)
		{
			uint numBytes = ReadVarUInt32(buffer, ref offset);
			// The check runs on the unsigned length before the cast to int, so a length above
			// int.MaxValue is rejected instead of wrapping to a negative value.
			CheckLength(numBytes, buffer, offset);
			return BufferUtils.ReadArray(buffer, ref offset, (int)numBytes);
		}

        public string ReadString(byte[] buffer, ref int offset)
		{
			var value = ReadBinary(buffer, ref offset);
			return Encoding.UTF8.GetString(value);
		}

		public void ReadMessageBegin(byte[] buffer, ref int offset, out ThriftMessageType msgMode, out string methodName, out int msgTransId)
		{
			const byte TYPE_MASK = 0xE0; // 1110 0000

			// Protocol ID
			var protocolId = ReadByte(buffer, ref offset);
			// The first byte must be the compact protocol id.
			if (PROTOCOL_ID != protocolId)
			{
				throw new ThriftException(ThriftError.ProtocolError, string.Format("Invalid ProtocolId. Expected : {0}, Received : {1}", PROTOCOL_ID, protocolId));
			}

			// Version & Message Type
            byte versionByte = ReadByte(buffer, ref offset);
			// Only the low five bits are compared, but the error reports the full byte.
			byte version = (byte)(versionByte & VersionMask);
			if (MAX_VERSION_NO != version)
			{
				throw new ThriftException(ThriftError.ProtocolError, string.Format("Invalid VerionNo. Expected : {0}, Received : {1}", MAX_VERSION_NO, versionByte));
			}

			// The top three bits carry the message type written by WriteMessageBegin.
			short modeCode = (short)((versionByte & TYPE_MASK) >> 5);
			if (Enum.IsDefined(typeof(ThriftMessageType), modeCode))
			{
				msgMode = (ThriftMessageType)modeCode;
			}
			else
			{
				throw new ThriftException(ThriftError.InvalidMessageType, string.Format("Invalid Message Mode. Received : {0}", modeCode));
			}

			// Sequence Id
			msgTransId = (int)ReadVarUInt32(buffer, ref offset);

			// Method Name
			methodName = this.ReadString(buffer, ref offset);
		}

		/// <summary>
		/// Reads the one-byte header, whose low nibble selects Stop, bool or another type. For
		/// Stop, fieldId stays 0 and nothing more is read. For a bool field, the type nibble is the
		/// value, which is stored for ReadBoolean; any other type clears a stale stored value. A
		/// nonzero high nibble is a delta added to lastFieldId (last 3 and nibble 2 give 5), while
		/// zero means a zigzag varint id follows.
		/// </summary>
		public void ReadFieldBegin(byte[] buffer, ref int offset, short lastFieldId, out ThriftType fieldType, out short fieldId)
		{
			const byte FIELD_TYPE_MASK = 0x0F; // 0000 1111
			const byte FIELD_ID_MASK = 0xF0; //  1111 0000

			fieldId = 0;

			var namePlusType = ReadByte(buffer, ref offset);
			fieldType = ToThriftDataType((CompactDataType)(namePlusType & FIELD_TYPE_MASK));
			if (fieldType == ThriftType.Stop)
			{
				// Done Reading
				return;
			}

			if (fieldType == ThriftType.Bool)
			{
				_lastBoolValue = ((namePlusType & FIELD_TYPE_MASK) == (byte)CompactDataType.BooleanTrue) ? true : false;
			}
			else
			{
				_lastBoolValue = null;
			}

			short deltaId = (short)((namePlusType & FIELD_ID_MASK) >> 4);
			if (deltaId == 0)
			{
				// Full Field Id
				fieldId = this.ReadInt16(buffer, ref offset);
			}
			else
			{
				fieldId = (short)(lastFieldId + deltaId);
			}
		}

		public void ReadListBegin(byte[] buffer, ref int offset, out ThriftType elementType, out int size)
		{
			// The high nibble is the count and the low nibble the element type. A count nibble of
			// 15 means the real count follows as a varint.
			var sizeByte = ReadByte(buffer, ref offset);

			size = (((sizeByte & 0xf0) >> 4) & 0x0f);
			if (size == 15)
			{
                size = (int)ReadVarUInt32(buffer, ref offset);
			}
			// A varint count above int.MaxValue becomes negative after the cast and is rejected
			// here, as is any count larger than the remaining bytes.
			CheckLength(size, buffer, offset);

			var wiretype = (CompactDataType)(byte)(sizeByte & 0x0f);
			elementType = ToThriftDataType(wiretype);
		}

		public void ReadSetBegin(byte[] buffer, ref int offset, out ThriftType elementType, out int size)
		{
			var sizeByte = ReadByte(buffer, ref offset);

			// Same layout as lists; shifting the byte alone yields the high nibble.
			size = sizeByte >> 4;
			if (size == 15)
			{
                size = (int)ReadVarUInt32(buffer, ref offset);
			}
			CheckLength(size, buffer, offset);

			var wiretype = (CompactDataType)(byte)(sizeByte & 0x0f);
			elementType = ToThriftDataType(wiretype);
		}

		public void ReadMapBegin(byte[] buffer, ref int offset, out ThriftType keyType, out ThriftType valueType, out int size)
		{
			const byte THRIFT_TYPE_MASK = 0x0F; // 0000 1111

			// Peeks without advancing. A zero byte marks an empty map, which is reported with size
			// 0 and both types as Stop, and the byte is then skipped manually.
			if (buffer[offset] == 0x0)
			{
				keyType = valueType = ThriftType.Stop;
				size = 0;

				offset += 1;
			}
			else
			{
				size = (int)ReadVarUInt32(buffer, ref offset);
				CheckLength(size, buffer, offset);

				// Now two nibbles of metadata
				byte md = ReadByte(buffer, ref offset);
				// The key type comes from the high nibble and the value type from the low nibble,
				// mirroring WriteMapBegin.
				keyType = ToThriftDataType((CompactDataType)(byte)(md >> 4));
				valueType = ToThriftDataType((CompactDataType)(byte)(md & THRIFT_TYPE_MASK));
			}
		}
		#endregion
    }
}
