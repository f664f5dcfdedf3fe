/*
 * Serializes a load survey configuration as two raw code byte arrays followed by four 32-bit
 * counts, and parses it back. Pack writes the ConfiguredIPCode bytes, then the
 * ConfiguredEngiesCode bytes, then IPcount, LScount, SIP and NoOfDaysIndex. These are big-endian
 * when IsLittleEndean is 0 and little-endian otherwise. Unpack mirrors that layout; Pack returns
 * the bytes written and Unpack the bytes read.
 */
using Spark.Extensions;

namespace LibertyMeters.ConfigurationData
{
    public class LoadSurvey
    {
        public uint SIP;
        public uint NoOfDaysIndex;	
        public uint IPcount;
        public uint LScount;

        public byte[] ConfiguredEngiesCode;
        public byte[] ConfiguredIPCode;
        /// <summary>
        /// Writes the lengths of both arrays plus 16 bytes, and buff must have that much room from
        /// startindex. For a 3-byte IP code and a 2-byte ConfiguredEngiesCode, it returns 21.
        /// </summary>
        public static int Pack(byte[] buff,int startindex,LoadSurvey config,int IsLittleEndean)
        {
            int offset = startindex;

            for (int i = 0; i < config.ConfiguredIPCode.Length; i++)
            {
                buff[offset++] = config.ConfiguredIPCode[i];
            }
            for (int i = 0; i < config.ConfiguredEngiesCode.Length; i++)
            {
                buff[offset++] = config.ConfiguredEngiesCode[i];
            }
				if(IsLittleEndean == 0)
				{
					buff.WriteUInt32_BE(ref offset, (ushort)config.IPcount);
					buff.WriteUInt32_BE(ref offset, (ushort)config.LScount);
					buff.WriteUInt32_BE(ref offset, (ushort)config.SIP);
					buff.WriteUInt32_BE(ref offset, (ushort)config.NoOfDaysIndex);
				}
				else
				{
					buff.WriteUInt32_LE(ref offset, (ushort)config.IPcount);
					buff.WriteUInt32_LE(ref offset, (ushort)config.LScount);
					buff.WriteUInt32_LE(ref offset, (ushort)config.SIP); 
					buff.WriteUInt32_LE(ref offset, (ushort)config.NoOfDaysIndex);
				}
            
            return offset - startindex;

        }
        /// <summary>
        /// Expects the packed block to end exactly at the end of buff, with IPcount and LScount
        /// equal to the two array lengths. In the 21-byte example with startindex 0, the lengths
        /// come from offsets 5 and 9, and copying starts at startindex.
        /// </summary>
        public static int Unpack(byte[] buff, int startindex, int IsLittleEndean, out LoadSurvey config)
        {
            int offset = startindex;
            config = new LoadSurvey();
            // The codes have no length prefix: the counts Pack writes after them, in the buffer's
            // last 16 bytes, give both lengths.
            int counts = buff.Length - 16;
            config.ConfiguredIPCode = new byte[IsLittleEndean == 0 ? buff.ReadUInt32_BE(counts) : buff.ReadUInt32_LE(counts)];
            config.ConfiguredEngiesCode = new byte[IsLittleEndean == 0 ? buff.ReadUInt32_BE(counts + 4) : buff.ReadUInt32_LE(counts + 4)];

            for (int i = 0; i < config.ConfiguredIPCode.Length; i++)
            {
                config.ConfiguredIPCode[i] = buff[startindex++];
            }
            for (int i = 0; i < config.ConfiguredEngiesCode.Length; i++)
            {
                config.ConfiguredEngiesCode[i] = buff[startindex++];
            }

				if(IsLittleEndean == 0)
				{
					config.IPcount = buff.ReadUInt32_BE(ref startindex);
					config.LScount = buff.ReadUInt32_BE(ref startindex);
					config.SIP = buff.ReadUInt32_BE(ref startindex);
					config.NoOfDaysIndex = buff.ReadUInt32_BE(ref startindex);
				}
				else
				{
					config.IPcount = buff.ReadUInt32_LE(ref startindex);
					config.LScount = buff.ReadUInt32_LE(ref startindex);
					config.SIP = buff.ReadUInt32_LE(ref startindex);
					config.NoOfDaysIndex = buff.ReadUInt32_LE(ref startindex);
				}


            return startindex - offset;

        }
    }
}
