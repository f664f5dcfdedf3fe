using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace Evnevio.SRecordLibrary
{
    /// <summary>
    /// A Motorola S-record file (firmware image) read into its records.
    /// </summary>
    public class SRecordFile
    {
        private readonly List<SRecord> _records = new List<SRecord>();

        /// <summary>
        /// Reads and parses the file; empty lines are skipped.
        /// </summary>
        /// <exception cref="System.FormatException">A line is no valid S-record.</exception>
        public SRecordFile(string fileName)
        {
            foreach (string line in File.ReadAllLines(fileName))
            {
                if (line.Trim().Length > 0)
                {
                    _records.Add(new SRecord(line));
                }
            }
        }

        /// <summary>
        /// The records in file order.
        /// </summary>
        public List<SRecord> Records
        {
            get { return _records; }
        }

        /// <summary>
        /// The data bytes from an address on, as two hex digits each. Stops at the first address
        /// no data record holds, so the text is shorter when the file lacks some of the bytes.
        /// </summary>
        /// <param name="address">The address as hex digits without prefix, e.g. "3F7F69".</param>
        /// <param name="length">The number of bytes.</param>
        public string GetDataAtAddress(string address, int length)
        {
            uint start = uint.Parse(address, NumberStyles.HexNumber);
            StringBuilder text = new StringBuilder();
            for (uint at = start; at < start + length; at++)
            {
                SRecord holder = _records.Find(record => record.HoldsData && at >= record.Address && at - record.Address < record.Data.Length);
                if (holder == null)
                {
                    break;
                }
                text.Append(holder.Data[at - holder.Address].ToString("X2"));
            }
            return text.ToString();
        }
    }
}
