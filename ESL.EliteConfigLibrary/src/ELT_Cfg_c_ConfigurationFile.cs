/*
 * Converts an ELT_Cfg_o_MainConfigData to the TAR byte layout and back, and extracts the TAR from
 * a password-protected configuration zip. Load runs ReadTar and then FromTar. ReadTar unzips to a
 * temporary folder and checks the CRC. FromTar removes the line ends, parses the header and the
 * section records, and rebuilds each section by reflection. ToTar runs the same path in reverse.
 * Write and Read are a matched recursive pair over property types, and Fields gives both the same
 * property order, so any change to one must be made in the other as well.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace ESL.EliteConfigLibrary
{
    /// <summary>
    /// The configuration file: a zip, encrypted with ZipPassword, holding the tariff file (TAR) and
    /// Data.txt with the TAR's CRC V.41 in decimal.
    /// GUESS (the meter's tariff format is not in the repository): the TAR is an 8-byte header
    /// ("ELT", the 3-character product id, format version 1, the invoke-tariff option) followed by
    /// records of a 2-byte section number, a 1-byte length and at most 255 bytes of data (a longer
    /// section goes on in further records of the same number), ended by FFFF and padded with FF to
    /// whole lines; it is written as lines of 8 bytes each followed by CR LF. A section's data are
    /// its properties in declaration order, big-endian: int 4 bytes, long 8, bool 1, float 4,
    /// string and byte[] a 2-byte length (FFFF for null) and the bytes, a date 7 bytes (year 2,
    /// month, day, hour, minute, second), a list a 2-byte count and its items, a nested object a
    /// presence byte and its properties. A section that is not set is left out.
    /// </summary>
    internal static class ELT_Cfg_c_ConfigurationFile
    {
        /// <summary>
        /// Name of the zip entry whose text ReadTar compares with the TAR's CRC; if the entry is
        /// absent, the check is skipped.
        /// </summary>
        internal const string CrcFileName = "Data.txt";

        /// <summary>Placeholder key, the one ConfigViewSPM's SaveConfigurationFrame zips with.</summary>
        private const string ZipPassword = "ZIP_HASHING_KEY_PLACEHOLDER";

        /// <summary>
        /// Data bytes per TAR line; each line takes LineLength + 2 bytes in the file because of the
        /// CR LF after it.
        /// </summary>
        private const int LineLength = 8;
        /// <summary>
        /// Header layout: "ELT" (3 bytes), product id (3), FormatVersion (1), InvokeTariff (1);
        /// section records start at this offset.
        /// </summary>
        private const int HeaderLength = 8;
        private const byte FormatVersion = 1;
        /// <summary>
        /// Section number that ends the record list; FromTar stops here and never reads the FF
        /// padding that follows.
        /// </summary>
        private const ushort EndOfSections = 0xFFFF;
        /// <summary>
        /// Length or count written for a null string, byte array or list; Read turns it back into
        /// null.
        /// </summary>
        private const ushort NullLength = 0xFFFF;

        /// <summary>Section numbers of the TAR, in file order.</summary>
        private static readonly string[] Sections =
        {
            null, "ConfigName", "EnergyDef", "MaxDemand", "EgySnapshots", "LoadSurvey", "MetroLED",
            "BillingDates", "DSTDefinitions", "DisplayConfigs", "ModuleConfig", "ModbusSettings"
        };

        #region Configuration zip

        /// <summary>
        /// Throws InvalidDataException from either step; sections missing from the TAR stay null on
        /// the result.
        /// </summary>
        internal static ELT_Cfg_o_MainConfigData Load(string fileName)
        {
            return FromTar(ReadTar(fileName));
        }

        /// <summary>The TAR of a configuration zip (its CRC checked), or the bytes of a TAR file itself.</summary>
        internal static byte[] ReadTar(string fileName)
        {
            // A file that does not start with the zip signature "PK" is treated as a bare TAR and
            // returned without any CRC check.
            byte[] bytes = File.ReadAllBytes(fileName);
            if (bytes.Length < 2 || bytes[0] != 'P' || bytes[1] != 'K')
            {
                return bytes;
            }
            // A new GUID-named folder per call stops concurrent loads from sharing extracted
            // files; the finally block deletes it even when unzipping, the lookup or the CRC check
            // throws.
            string directory = Path.Combine(Path.GetTempPath(), "ELT_Cfg_" + Guid.NewGuid().ToString("N"));
            try
            {
                ELT_Cfg_e_Utility.UnZipFile(fileName, directory, ZipPassword);
                // Only top-level files are searched, with the extension matched
                // case-insensitively; if there are several .tar files, the first one GetFiles
                // returns is used.
                string tarFile = Directory.GetFiles(directory).FirstOrDefault(f => string.Equals(Path.GetExtension(f), ".tar", StringComparison.OrdinalIgnoreCase));
                if (tarFile == null)
                {
                    throw new InvalidDataException("Not a valid file to load");
                }
                byte[] tar = File.ReadAllBytes(tarFile);
                string crcFile = Path.Combine(directory, CrcFileName);
                // The CRC is compared as text: the entry's content against the decimal string of
                // the value computed over the extracted TAR bytes.
                if (File.Exists(crcFile) && ELT_Cfg_e_Utility.ReadFileText(crcFile) != ELT_Cfg_e_Utility.GetCRCV41(tar).ToString())
                {
                    throw new InvalidDataException("Cannot load file: its CRC does not match.");
                }
                return tar;
            }
            finally
            {
                if (Directory.Exists(directory))
                {
                    Directory.Delete(directory, true);
                }
            }
        }

        /// <summary>
        /// Takes header bytes 3 to 5 after the line ends are removed and trims the space padding
        /// that ToTar adds; the TAR needs at least 6 data bytes.
        /// </summary>
        internal static string ProductOf(byte[] tar)
        {
            return Encoding.ASCII.GetString(FromLines(tar), 3, 3).Trim();
        }

        #endregion

        #region TAR

        internal static byte[] ToTar(ELT_Cfg_o_MainConfigData config)
        {
            List<byte> data = new List<byte>();
            // Product_ID is padded or cut to exactly 3 characters: "AB" becomes "AB " and "ABCD"
            // becomes "ABC". FromTar trims the result, so "AB" comes back unchanged while "ABCD"
            // comes back as "ABC".
            data.AddRange(Encoding.ASCII.GetBytes("ELT"));
            data.AddRange(Encoding.ASCII.GetBytes((config.Product_ID ?? string.Empty).PadRight(3).Substring(0, 3)));
            data.Add(FormatVersion);
            // Only the low byte of InvokeTariff is stored, so it reads back in the range 0–255.
            data.Add((byte)config.InvokeTariff);
            // Section numbers are indexes into Sections, starting at 1 because index 0 is null.
            // Each name must match a property of ELT_Cfg_o_MainConfigData. Inserting a name in the
            // middle renumbers every section after it.
            for (ushort section = 1; section < Sections.Length; section++)
            {
                object value = typeof(ELT_Cfg_o_MainConfigData).GetProperty(Sections[section]).GetValue(config, null);
                // An unset section writes no record, so FromTar leaves it null.
                if (value == null)
                {
                    continue;
                }
                List<byte> payload = new List<byte>();
                // Serialised by runtime type; the payload of a class-typed section begins with its
                // presence byte 1.
                Write(payload, value.GetType(), value);
                int offset = 0;
                // A record holds at most 255 bytes because its length is one byte. A 600-byte
                // payload goes out as records of 255, 255 and 90 under the same section number,
                // and FromTar joins them again in order.
                do
                {
                    int length = Math.Min(255, payload.Count - offset);
                    data.Add((byte)(section >> 8));
                    data.Add((byte)section);
                    data.Add((byte)length);
                    data.AddRange(payload.GetRange(offset, length));
                    offset += length;
                }
                while (offset < payload.Count);
            }
            data.Add(EndOfSections >> 8);
            data.Add(EndOfSections & 0xFF);
            // Pads with FF to a whole line: 8 header bytes + one 12-byte record + 2 end bytes =
            // 22, padded to 24.
            while (data.Count % LineLength != 0)
            {
                data.Add(0xFF);
            }
            List<byte> lines = new List<byte>();
            // Every 8 data bytes become one line followed by CR LF, so 24 data bytes give 30 file
            // bytes.
            for (int i = 0; i < data.Count; i += LineLength)
            {
                lines.AddRange(data.GetRange(i, LineLength));
                lines.Add((byte)'\r');
                lines.Add((byte)'\n');
            }
            return lines.ToArray();
        }

        internal static ELT_Cfg_o_MainConfigData FromTar(byte[] tar)
        {
            byte[] data = FromLines(tar);
            // Only the "ELT" magic and the format version are checked; any product id is accepted.
            if (data.Length < HeaderLength || Encoding.ASCII.GetString(data, 0, 3) != "ELT" || data[6] != FormatVersion)
            {
                throw new InvalidDataException("Not a valid configuration file.");
            }
            ELT_Cfg_o_MainConfigData config = new ELT_Cfg_o_MainConfigData();
            config.Product_ID = Encoding.ASCII.GetString(data, 3, 3).Trim();
            config.InvokeTariff = data[7];
            // Payloads are collected first so that a section split over several records is
            // rejoined before it is deserialised.
            Dictionary<int, List<byte>> payloads = new Dictionary<int, List<byte>>();
            int index = HeaderLength;
            while (true)
            {
                // The section number is 2 bytes, big-endian; each record is 3 header bytes plus
                // its length.
                int section = (data[index] << 8) | data[index + 1];
                if (section == EndOfSections)
                {
                    break;
                }
                // Section 0 and numbers past the end of Sections are rejected; FFFF was already
                // handled above.
                if (section <= 0 || section >= Sections.Length)
                {
                    throw new InvalidDataException("Unknown section " + section + " in the configuration file.");
                }
                int length = data[index + 2];
                // A repeated section number appends to the bytes already collected, in file order.
                if (!payloads.ContainsKey(section))
                {
                    payloads[section] = new List<byte>();
                }
                payloads[section].AddRange(data.Skip(index + 3).Take(length));
                index += 3 + length;
            }
            foreach (KeyValuePair<int, List<byte>> payload in payloads)
            {
                // Deserialised by the property's declared type, starting at the beginning of the
                // joined payload; any bytes left after Read returns are ignored.
                PropertyInfo property = typeof(ELT_Cfg_o_MainConfigData).GetProperty(Sections[payload.Key]);
                int position = 0;
                property.SetValue(config, Read(payload.Value.ToArray(), ref position, property.PropertyType), null);
            }
            return config;
        }

        /// <summary>The TAR's bytes without the CR LF that ends each line.</summary>
        private static byte[] FromLines(byte[] tar)
        {
            List<byte> data = new List<byte>();
            for (int i = 0; i < tar.Length; i++)
            {
                if (i % (LineLength + 2) < LineLength)
                {
                    data.Add(tar[i]);
                }
            }
            return data.ToArray();
        }

        private static IEnumerable<PropertyInfo> Fields(Type type)
        {
            // Public instance properties with a setter, in metadata-token order; read-only
            // properties are skipped. Write and Read both call this, so they use the same order
            // for the same compiled type.
            return type.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.CanWrite).OrderBy(p => p.MetadataToken);
        }

        private static void Write(List<byte> output, Type type, object value)
        {
            if (type == typeof(int))
            {
                // An int keeps its two's-complement bits: -1 is written as FF FF FF FF, and Read
                // casts back through uint to get -1.
                WriteNumber(output, (uint)(int)value, 4);
            }
            else if (type == typeof(long))
            {
                WriteNumber(output, (ulong)(long)value, 8);
            }
            else if (type == typeof(bool))
            {
                output.Add((byte)((bool)value ? 1 : 0));
            }
            else if (type == typeof(float))
            {
                // A float is stored as its IEEE bit pattern, big-endian, so 1.0f becomes 3F 80 00
                // 00. GetBytes and ToUInt32 use the same byte order, so the pattern is unchanged.
                WriteNumber(output, BitConverter.ToUInt32(BitConverter.GetBytes((float)value), 0), 4);
            }
            else if (type == typeof(DateTime))
            {
                DateTime date = (DateTime)value;
                WriteNumber(output, (ulong)date.Year, 2);
                // Seven bytes: the year big-endian in 2, then month, day, hour, minute and second.
                // Milliseconds and Kind are not written, so Read returns a whole-second value.
                output.AddRange(new byte[] { (byte)date.Month, (byte)date.Day, (byte)date.Hour, (byte)date.Minute, (byte)date.Second });
            }
            else if (type == typeof(string) || type == typeof(byte[]))
            {
                // Strings are UTF-8, so the length counts bytes, not characters: "é" is written as
                // 00 02 C3 A9.
                byte[] bytes = value == null ? null : type == typeof(string) ? Encoding.UTF8.GetBytes((string)value) : (byte[])value;
                WriteNumber(output, bytes == null ? NullLength : (ulong)bytes.Length, 2);
                if (bytes != null)
                {
                    output.AddRange(bytes);
                }
            }
            else if (typeof(IList).IsAssignableFrom(type))
            {
                IList list = (IList)value;
                WriteNumber(output, list == null ? NullLength : (ulong)list.Count, 2);
                if (list != null)
                {
                    // The item type is the first generic argument, so the list must be generic.
                    // Each item is written by that declared type, not by its runtime type.
                    Type itemType = type.GetGenericArguments()[0];
                    foreach (object item in list)
                    {
                        Write(output, itemType, item);
                    }
                }
            }
            else
            {
                // Any other type is treated as a class: a presence byte (0 for null, with nothing
                // after it), then its properties in Fields order.
                output.Add((byte)(value == null ? 0 : 1));
                if (value != null)
                {
                    foreach (PropertyInfo field in Fields(type))
                    {
                        Write(output, field.PropertyType, field.GetValue(value, null));
                    }
                }
            }
        }

        private static object Read(byte[] input, ref int position, Type type)
        {
            if (type == typeof(int))
            {
                return (int)(uint)ReadNumber(input, ref position, 4);
            }
            if (type == typeof(long))
            {
                return (long)ReadNumber(input, ref position, 8);
            }
            if (type == typeof(bool))
            {
                // Any non-zero byte reads as true.
                return input[position++] != 0;
            }
            if (type == typeof(float))
            {
                return BitConverter.ToSingle(BitConverter.GetBytes((uint)ReadNumber(input, ref position, 4)), 0);
            }
            if (type == typeof(DateTime))
            {
                int year = (int)ReadNumber(input, ref position, 2);
                DateTime date = new DateTime(year, input[position], input[position + 1], input[position + 2], input[position + 3], input[position + 4]);
                // The position moves past the five single bytes only after the constructor has
                // read them; the constructor throws if they do not form a valid date and time.
                position += 5;
                return date;
            }
            if (type == typeof(string) || type == typeof(byte[]))
            {
                int length = (int)ReadNumber(input, ref position, 2);
                // FFFF means null, while a length of 0 gives an empty string or an empty array.
                if (length == NullLength)
                {
                    return null;
                }
                byte[] bytes = new byte[length];
                Array.Copy(input, position, bytes, 0, length);
                position += length;
                return type == typeof(string) ? Encoding.UTF8.GetString(bytes) : bytes;
            }
            if (typeof(IList).IsAssignableFrom(type))
            {
                int count = (int)ReadNumber(input, ref position, 2);
                if (count == NullLength)
                {
                    return null;
                }
                // The list type needs a parameterless constructor. The new list replaces whatever
                // list the property held, including the one created by its initializer.
                IList list = (IList)Activator.CreateInstance(type);
                Type itemType = type.GetGenericArguments()[0];
                for (int i = 0; i < count; i++)
                {
                    list.Add(Read(input, ref position, itemType));
                }
                return list;
            }
            // Presence byte 0 means null with no further bytes. Otherwise a new instance is
            // created with its parameterless constructor, and each property is read in Fields
            // order.
            if (input[position++] == 0)
            {
                return null;
            }
            object value = Activator.CreateInstance(type);
            foreach (PropertyInfo field in Fields(type))
            {
                field.SetValue(value, Read(input, ref position, field.PropertyType), null);
            }
            return value;
        }

        private static void WriteNumber(List<byte> output, ulong value, int length)
        {
            // Big-endian, most significant byte first, keeping only the lowest length bytes:
            // 0x1234 with length 2 gives 12 34.
            for (int i = length - 1; i >= 0; i--)
            {
                output.Add((byte)(value >> (8 * i)));
            }
        }

        private static ulong ReadNumber(byte[] input, ref int position, int length)
        {
            ulong value = 0;
            for (int i = 0; i < length; i++)
            {
                // Reverses WriteNumber: 12 34 gives 0x1234, and position advances by length.
                value = (value << 8) | input[position++];
            }
            return value;
        }

        #endregion
    }
}
