/*
 * Converts the metrological LED settings to and from three 16-bit words, big-endian when
 * IsLittleEndean is 0 and little-endian otherwise. The first word is PrimaryLEDEngyIndex and the
 * second the SecondaryLEDConfig type. The third depends on that type: SecondaryLEDEngyIndex when
 * the type is 0, ResetMethod for any other value. Both methods return the byte count, which is
 * always 6.
 */
using Spark.Extensions;
using LibertyMeters.ConfigurationData;

namespace LibertyMeters.ConfigurationData

{
    public class MetrologicalLED
    {
        public ushort PrimaryLEDEngyIndex { get; set; }
        public SecondaryLEDConfig secLEDconfig { get; set; }

        /// <summary>
        /// config.secLEDconfig must be set. Only the field chosen by the type is written, so the
        /// other one is not carried in the block.
        /// </summary>
        public static int Pack(byte[] buff,int startindex,MetrologicalLED config,int IsLittleEndean)
        {
            int offset = startindex;
				
            if(IsLittleEndean == 0)
				{
					buff.WriteUInt16_BE(ref offset, config.PrimaryLEDEngyIndex);
					buff.WriteUInt16_BE(ref offset, config.secLEDconfig.SecondaryLEDConfigtype);
					if (config.secLEDconfig.SecondaryLEDConfigtype == 0)
					{
						buff.WriteUInt16_BE(ref offset, config.secLEDconfig.SecondaryLEDEngyIndex);
					}
					else
					{
						buff.WriteUInt16_BE(ref offset, config.secLEDconfig.ResetMethod);
					}
				}
           	else
				{
					buff.WriteUInt16_LE(ref offset, config.PrimaryLEDEngyIndex);
					buff.WriteUInt16_LE(ref offset, config.secLEDconfig.SecondaryLEDConfigtype);
					if (config.secLEDconfig.SecondaryLEDConfigtype == 0)
					{
						buff.WriteUInt16_LE(ref offset, config.secLEDconfig.SecondaryLEDEngyIndex);
					}
					else
					{
						buff.WriteUInt16_LE(ref offset, config.secLEDconfig.ResetMethod);
					}
				}
            return offset - startindex;

        }
        /// <summary>
        /// Creates secLEDconfig itself, so the result never has a null secondary config; the field
        /// the type does not choose stays 0.
        /// </summary>
        public static int Unpack(byte[] buff, int startindex,int IsLittleEndean, out MetrologicalLED config)
        {
            int offset = startindex;

            config = new MetrologicalLED();
            config.secLEDconfig = new SecondaryLEDConfig();
				// Reads three 16-bit words; the third one depends on the configuration type.
				if(IsLittleEndean == 0)
				{
					config.PrimaryLEDEngyIndex = (byte)buff.ReadUInt16_BE(ref startindex);
					config.secLEDconfig.SecondaryLEDConfigtype = (byte)buff.ReadUInt16_BE(ref startindex);
					if (config.secLEDconfig.SecondaryLEDConfigtype == 0)
					{
						config.secLEDconfig.SecondaryLEDEngyIndex = (byte)buff.ReadUInt16_BE(ref startindex);
					}
					else
					{
						config.secLEDconfig.ResetMethod = (byte)buff.ReadUInt16_BE(ref startindex);
					}
				}
				else
				{
					config.PrimaryLEDEngyIndex = (byte)buff.ReadUInt16_LE(ref startindex);
					config.secLEDconfig.SecondaryLEDConfigtype = (byte)buff.ReadUInt16_LE(ref startindex);
					if (config.secLEDconfig.SecondaryLEDConfigtype == 0)
					{
						config.secLEDconfig.SecondaryLEDEngyIndex = (byte)buff.ReadUInt16_LE(ref startindex);
					}
					else
					{
						config.secLEDconfig.ResetMethod = (byte)buff.ReadUInt16_LE(ref startindex);
					}
				}

            return startindex - offset;

        }
    }
}
