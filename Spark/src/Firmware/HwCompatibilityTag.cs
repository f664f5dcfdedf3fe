using System.Collections.Generic;

namespace Spark.Firmware
{
    /// <summary>
    /// Code representation of a Hardware Compatibility OTA Image Tag
    /// </summary>
    public class HwCompatibilityTag
    {
        /// <summary>
        /// Gets/sets list of supported hardware types.
        /// </summary>
        public List<ushort> HwTypeList { get; private set; }

        /// <summary>
        /// Constructs a new hardware compatibility tag.
        /// </summary>
        public HwCompatibilityTag()
        {
            HwTypeList = new List<ushort>();
        }

        internal int GetTotalLength()
        {
            // Tag header (6) + count (2) + 2 bytes per hardware type. For example, 3 types give 14
            // bytes.
            return 6 + 2 + 2 * HwTypeList.Count;
        }

        internal void SerializeTo(byte[] output, ref int offset)
        {
            Extensions.BufferUtils.WriteUInt16_LE(output, ref offset, 0xF000);    // hardware compatibility tag id
            // The length covers only the count and the type list, not the 6-byte tag header.
            Extensions.BufferUtils.WriteUInt32_LE(output, ref offset, (uint)(2 + 2 * HwTypeList.Count));
            // The count is written as 16 bits, so a list longer than 65535 would wrap.
            Extensions.BufferUtils.WriteUInt16_LE(output, ref offset, (ushort)HwTypeList.Count);
            foreach (ushort type in HwTypeList)
            {
                Extensions.BufferUtils.WriteUInt16_LE(output, ref offset, type);
            }
        }
    }
}
