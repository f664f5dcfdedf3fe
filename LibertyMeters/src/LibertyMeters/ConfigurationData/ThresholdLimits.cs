/*
 * Serialises eight UInt16 threshold values in one fixed order, 16 bytes in all. Unlike the other
 * config classes here, it takes no order flag and always uses BufferUtils.WriteUInt16 and
 * ReadUInt16. Pack and Unpack must keep the same field order, so a change to one needs the same
 * change in the other.
 */
using System;
using Spark.Extensions;
namespace LibertyMeters.ConfigurationData
{
    public class ThresholdLimits
    {
        public UInt16 HVOcc { get; set; }
        public UInt16 HVRes { get; set; }
        public UInt16 LVOcc { get; set; }
        public UInt16 LVRes { get; set; }
        public UInt16 CTReversal { get; set; }
        public UInt16 EarthLoad { get; set; }
        public UInt16 HCWarning { get; set; }
        public UInt16 HLWarning { get; set; }

        /// <summary>
        /// Writes HVOcc, HVRes, LVOcc, LVRes, CTReversal and EarthLoad, then HLWarning before
        /// HCWarning, which is not the order the properties are declared in. The return value is
        /// how far the writes advanced startindex1.
        /// </summary>
        public static int Pack(byte[] buff, int startindex, ThresholdLimits config)
        {
            int startindex1 = startindex;
            BufferUtils.WriteUInt16(buff, ref startindex1, config.HVOcc);
            BufferUtils.WriteUInt16(buff, ref startindex1, config.HVRes);
            BufferUtils.WriteUInt16(buff, ref startindex1, config.LVOcc);
            BufferUtils.WriteUInt16(buff, ref startindex1, config.LVRes);
            BufferUtils.WriteUInt16(buff, ref startindex1, config.CTReversal);
            BufferUtils.WriteUInt16(buff, ref startindex1, config.EarthLoad);
            BufferUtils.WriteUInt16(buff, ref startindex1, config.HLWarning);
            BufferUtils.WriteUInt16(buff, ref startindex1, config.HCWarning);
            return startindex1 - startindex;
        }

        /// <summary>
        /// Reads the 16-byte layout Pack writes. The reads advance the startindex parameter rather
        /// than startindex1, so the returned startindex - startindex1 is the bytes consumed, 16 for a full
        /// read.
        /// </summary>
        public static int Unpack(byte[] buff, int startindex, out ThresholdLimits config)
        {
            int startindex1 = startindex;
            config = new ThresholdLimits();
            config.HVOcc = BufferUtils.ReadUInt16(buff, ref startindex);
            config.HVRes = BufferUtils.ReadUInt16(buff, ref startindex);
            config.LVOcc = BufferUtils.ReadUInt16(buff, ref startindex);
            config.LVRes = BufferUtils.ReadUInt16(buff, ref startindex);
            config.CTReversal = BufferUtils.ReadUInt16(buff, ref startindex);
            config.EarthLoad = BufferUtils.ReadUInt16(buff, ref startindex);
            config.HLWarning = BufferUtils.ReadUInt16(buff, ref startindex);
            config.HCWarning = BufferUtils.ReadUInt16(buff, ref startindex);
            return startindex - startindex1;
        }
    }
}
