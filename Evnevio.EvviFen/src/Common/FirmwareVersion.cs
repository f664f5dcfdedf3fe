using System;
using System.Text.RegularExpressions;
using System.Text;

namespace Evnevio.EvviFen.Common
{
    /// <summary>
    /// Three-part firmware version packed into 16 bits: 4 bits major, 4 bits minor and 8 bits
    /// micro.
    /// </summary>
    public class FirmwareVersion
    {
        #region Properties
        private Byte _major;
        private Byte _minor;
        private Byte _micro;
        public Byte Major
        {
            get
            {
                return _major;
            }
            set
            {
                _major = value;
            }
        }
        public Byte Minor
        {
            get
            {
                return _minor;
            }
            set
            {
                _minor = value;
            }
        }
        public Byte Micro
        {
            get
            {
                return _micro;
            }
            set
            {
                _micro = value;
            }
        }
        #endregion
        #region Constructors
        public FirmwareVersion()
        {
        }
        public FirmwareVersion(Byte major, Byte minor, Byte micro)
        {
            _major = major;
            _minor = minor;
            _micro = micro;
        }
        public FirmwareVersion(UInt16 data)
        {
            DecodeData(data);
        }
        #endregion
    
        /// <summary>
        /// Uses BitConverter byte order, so byte 1 is the high byte only on little-endian machines;
        /// for example 0x2305 gives 2.3.5.
        /// </summary>
        public void DecodeData(UInt16 data)
        {
            Byte[] dataBA = BitConverter.GetBytes(data);
            _major = (Byte)((dataBA[1] & 0xF0) >> 4);
            _minor = (Byte)(dataBA[1] & 0x0F);
            _micro = dataBA[0];

        }
        /// <summary>
        /// Encodes the object into a 16-bit unsigned integer data
        /// </summary>
        /// <returns>The 16-bit encoded data</returns>
        public UInt16 EncodeData()
        {
            // Major and minor above 15 overflow their 4-bit field and bleed into the neighbouring
            // bits, so the encoding only round-trips for values 0 to 15.
            return (UInt16)((_major << 12) | (_minor << 8) | (_micro));
        }
        //operators overloads
        #region implicit operator
        public static implicit operator UInt16(FirmwareVersion fv)
        {
            return (UInt16) ((fv.Major << 12) | (fv.Minor << 8) | fv.Micro);
        }
        #endregion
        #region Comparison operators overloads
        /// <summary>
        /// The operators compare fields directly and will throw on a null operand; == with two
        /// nulls throws as well.
        /// </summary>
        public static bool operator <(FirmwareVersion fv1, FirmwareVersion fv2)
        {
            return Comparison(fv1, fv2) < 0;
        }
        public static bool operator >(FirmwareVersion fv1, FirmwareVersion fv2)
        {
            return Comparison(fv1, fv2) > 0;
        }
        public static bool operator ==(FirmwareVersion fv1, FirmwareVersion fv2)
        {
            return Comparison(fv1, fv2) == 0;
        }
        public static bool operator !=(FirmwareVersion fv1, FirmwareVersion fv2)
        {
            return Comparison(fv1, fv2) != 0;
        }
        public static bool operator <=(FirmwareVersion fv1, FirmwareVersion fv2)
        {
            return Comparison(fv1, fv2) <= 0;
        }
        public static bool operator >=(FirmwareVersion fv1, FirmwareVersion fv2)
        {
            return Comparison(fv1, fv2) >= 0;
        }
        #endregion
        /// <summary>
        /// GetHashCode is not overridden, so equal versions are not guaranteed to hash equally.
        /// </summary>
        public override bool Equals(object obj)
        {
            if(!(obj is FirmwareVersion))
            {
                return false;
            }
            return this == (FirmwareVersion)obj;
        }
        /// <summary>
        /// Compares two firmware versions
        /// </summary>
        /// <param name="fv1">The old firmware version</param>
        /// <param name="fv2">The new firmware version</param>
        /// <returns>1 if fv2 is older than fv1, -1 if fv2 is newer than fv1, 0 if equal</returns>
        public static int Comparison(FirmwareVersion fv1, FirmwareVersion fv2)
        {
            int returnVal;
            returnVal = MajorComparison(fv1,fv2);
            if (returnVal != 0)
            {
                return returnVal;
            }
            returnVal = MinorComparison(fv1, fv2);
            if (returnVal != 0)
            {
                return returnVal;
            }
            returnVal = MicroComparison(fv1, fv2);
            return returnVal;
        }
        /// <summary>
        /// Compares two firmware versions, only the major numbers as relevant
        /// </summary>
        /// <param name="fv1">The old firmware version</param>
        /// <param name="fv2">The new firmware version</param>
        /// <returns>1 if fv2 is older than fv1, -1 if fv2 is newer than fv1, 0 if equal</returns>
        public static int MajorComparison(FirmwareVersion fv1, FirmwareVersion fv2)
        {
            return Compare(fv1._major,fv2._major); 
        }
        /// <summary>
        /// Compares two firmware versions, only the minor numbers as relevant
        /// </summary>
        /// <param name="fv1">The old firmware version</param>
        /// <param name="fv2">The new firmware version</param>
        /// <returns>1 if fv2 is older than fv1, -1 if fv2 is newer than fv1, 0 if equal</returns>
        public static int MinorComparison(FirmwareVersion fv1, FirmwareVersion fv2)
        {
            return Compare(fv1._minor, fv2._minor);
        }
        /// <summary>
        /// Compares two firmware versions, only the micro numbers as relevant
        /// </summary>
        /// <param name="fv1">The old firmware version</param>
        /// <param name="fv2">The new firmware version</param>
        /// <returns> 1 if fv2 is older than fv1, -1 if fv2 is newer than fv1, 0 if equal</returns>
        public static int MicroComparison(FirmwareVersion fv1, FirmwareVersion fv2)
        {
            return Compare(fv1._micro, fv2._micro);
        }
        /// <summary>
        /// Compares two bytes
        /// </summary>
        /// <param name="b1">The first byte</param>
        /// <param name="b2">The second byte</param>
        /// <returns>1 if b2 is older than b1, -1 if b2 is newer than b1, 0 if equal</returns>
        private static int Compare(Byte b1, Byte b2)
        {
            if (b1 < b2)
            {
                return -1;
            }
            if (b1 > b2)
            {
                return 1;
            }
            return 0;
        }
        /// <summary>
        /// Returns a String-representation of the object
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            StringBuilder sbResult = new StringBuilder();
            sbResult.Append(_major);
            sbResult.Append(".");
            sbResult.Append(_minor);
            sbResult.Append(".");
            sbResult.Append(_micro);
            return sbResult.ToString();
        }
        /// <summary>
        /// Parses a firmware version string according to the default format (M.m.p)
        /// </summary>
        /// <param name="str">A firmware version string</param>
        /// <returns>A FirmwareVersion object</returns>
        public static FirmwareVersion Parse(string str)
        {
            // Needs exactly three dot-separated parts, each in 0 to 255; otherwise it throws
            // ArgumentException, FormatException or OverflowException.
            string[] strArray = Regex.Split(str, @"[.]");
            if (strArray.Length != 3)
            {
                throw new ArgumentException();
            }
            return new FirmwareVersion(Byte.Parse(strArray[0]), Byte.Parse(strArray[1]), Byte.Parse(strArray[2]));
        }

        public Version GetVersion(int positions)
        {
            switch (positions)
            {
                // System.Version needs at least two parts, so the minor part is given as 0.
                case 1:
                    return new Version(_major, 0);
                case 2:
                    return new Version(_major, _minor);
                //the 0 case shouldn't happen, but just in case let 3 be the default
                default:
                    return new Version(_major, _minor, _micro);
            }
        }
    }
}
