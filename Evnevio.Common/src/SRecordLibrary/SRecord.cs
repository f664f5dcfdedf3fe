using System;
using System.Globalization;
using System.Text;

namespace Evnevio.SRecordLibrary
{
    /// <summary>
    /// One line of a Motorola S-record file: "S", the type digit, the byte count, the address,
    /// the data and the checksum, all bytes as two hex digits. The count covers address, data and
    /// checksum; the checksum is the ones' complement of the low byte of the sum of count,
    /// address and data bytes.
    /// </summary>
    public class SRecord
    {
        private readonly char _type;
        private readonly uint _address;
        protected readonly byte[] _data;

        /// <summary>
        /// Parses one line of an S-record file.
        /// </summary>
        /// <exception cref="FormatException">The line is no valid S-record.</exception>
        public SRecord(string line)
        {
            line = line.Trim();
            if (line.Length < 4 || line.Length % 2 != 0 || line[0] != 'S')
            {
                throw new FormatException("Not an S-record: " + line);
            }

            _type = line[1];
            int addressLength = AddressLength(_type);
            byte[] bytes = new byte[(line.Length - 2) / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = Byte.Parse(line.Substring(2 + 2 * i, 2), NumberStyles.HexNumber);
            }

            if (bytes[0] != bytes.Length - 1 || bytes[0] < addressLength + 1)
            {
                throw new FormatException("Wrong byte count in S-record: " + line);
            }
            if (Checksum(bytes, bytes.Length - 1) != bytes[bytes.Length - 1])
            {
                throw new FormatException("Wrong checksum in S-record: " + line);
            }

            for (int i = 1; i <= addressLength; i++)
            {
                _address = (_address << 8) | bytes[i];
            }
            _data = new byte[bytes.Length - addressLength - 2];
            Array.Copy(bytes, addressLength + 1, _data, 0, _data.Length);
        }

        /// <summary>
        /// A record of the given type built in code.
        /// </summary>
        protected SRecord(char type, uint address, byte[] data)
        {
            _type = type;
            _address = address;
            _data = data;
        }

        /// <summary>
        /// True for the records that carry memory contents (S1, S2, S3).
        /// </summary>
        internal bool HoldsData
        {
            get { return _type == '1' || _type == '2' || _type == '3'; }
        }

        internal uint Address
        {
            get { return _address; }
        }

        internal byte[] Data
        {
            get { return _data; }
        }

        /// <summary>
        /// The record as one line of an S-record file, without line end.
        /// </summary>
        public override string ToString()
        {
            int addressLength = AddressLength(_type);
            byte[] bytes = new byte[addressLength + _data.Length + 2];
            bytes[0] = (byte)(bytes.Length - 1);
            for (int i = 1; i <= addressLength; i++)
            {
                bytes[i] = (byte)(_address >> (8 * (addressLength - i)));
            }
            _data.CopyTo(bytes, addressLength + 1);
            bytes[bytes.Length - 1] = Checksum(bytes, bytes.Length - 1);

            StringBuilder line = new StringBuilder("S").Append(_type);
            foreach (byte b in bytes)
            {
                line.Append(b.ToString("X2"));
            }
            return line.ToString();
        }

        /// <summary>
        /// The number of address bytes of a record type.
        /// </summary>
        protected virtual int AddressLength(char type)
        {
            switch (type)
            {
                case '0':
                case '1':
                case '5':
                case '9':
                    return 2;
                case '2':
                case '6':
                case '8':
                    return 3;
                case '3':
                case '7':
                    return 4;
                default:
                    throw new FormatException("Unknown S-record type S" + type);
            }
        }

        private static byte Checksum(byte[] bytes, int count)
        {
            int sum = 0;
            for (int i = 0; i < count; i++)
            {
                sum += bytes[i];
            }
            return (byte)~sum;
        }
    }
}
