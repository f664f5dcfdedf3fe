/*
 * Converts eleven 16-bit persistence values to and from a fixed 22-byte block through
 * Spark.Extensions' WriteUInt16 and ReadUInt16. The wire order differs from the property order:
 * EarthLoad, CTReversal, PowerFail, Magnet, HV, then LV, each with Occ before Res, and PowerFail
 * with only Occ. Pack returns the bytes written and Unpack the bytes read, so both return 22.
 */
using Spark.Extensions;

namespace LibertyMeters.ConfigurationData
{
    public class PersistenceTime
    {

        public ushort HVOcc { get; set; }
        public ushort HVRes { get; set; }
        public ushort LVOcc { get; set; }
        public ushort LVRes { get; set; }
        public ushort CTReversalOcc { get; set; }
        public ushort CTReversalRes { get; set; }
        public ushort EarthLoadOcc { get; set; }
        public ushort EarthLoadRes { get; set; }
        public ushort PowerFailOcc { get; set; }
        public ushort MagnetOcc { get; set; }
        public ushort MagnetRes { get; set; }
        /// <summary>
        /// Pack and Unpack must keep the same eleven-step order; moving one line shifts every later
        /// value by 2 bytes. buff needs 22 bytes from startindex.
        /// </summary>
        public static int Pack(byte[] buff,int startindex,PersistenceTime config)
        {
            int offset = startindex;

            buff.WriteUInt16(ref offset, config.EarthLoadOcc);
            buff.WriteUInt16(ref offset, config.EarthLoadRes);
            buff.WriteUInt16(ref offset, config.CTReversalOcc);
            buff.WriteUInt16(ref offset, config.CTReversalRes);
            buff.WriteUInt16(ref offset, config.PowerFailOcc);
            buff.WriteUInt16(ref offset, config.MagnetOcc);
            buff.WriteUInt16(ref offset, config.MagnetRes);
            buff.WriteUInt16(ref offset, config.HVOcc);
            buff.WriteUInt16(ref offset, config.HVRes);
            buff.WriteUInt16(ref offset, config.LVOcc);
            buff.WriteUInt16(ref offset, config.LVRes);


            return offset - startindex;

        }
        /// <summary>
        /// Reads forward from startindex; with startindex 10, the values occupy bytes 10 to 31 and
        /// 22 is returned.
        /// </summary>
        public static int Unpack(byte[] buff, int startindex, out PersistenceTime config)
        {
            int offset = startindex;

            config = new PersistenceTime();

            config.EarthLoadOcc = buff.ReadUInt16(ref startindex);
            config.EarthLoadRes = buff.ReadUInt16(ref startindex);
            config.CTReversalOcc = buff.ReadUInt16(ref startindex);
            config.CTReversalRes = buff.ReadUInt16(ref startindex);
            config.PowerFailOcc = buff.ReadUInt16(ref startindex);
            config.MagnetOcc = buff.ReadUInt16(ref startindex);
            config.MagnetRes = buff.ReadUInt16(ref startindex);
            config.HVOcc = buff.ReadUInt16(ref startindex);
            config.HVRes = buff.ReadUInt16(ref startindex);
            config.LVOcc = buff.ReadUInt16(ref startindex);
            config.LVRes = buff.ReadUInt16(ref startindex);

            return startindex - offset;

        }
    }
}
