/*
 * Stores the single MPANandMPRNvaliditycheck byte as a one-byte block. Pack writes it at
 * startindex and Unpack reads it back directly; both return 1 so callers can step past it.
 */
using Spark.Extensions;

namespace NorriLiaMeters.Common.ConfigurationData
{

    public class MpanAndMpranConfiguration
    {
        public byte MPANandMPRNvaliditycheck { get; set; }
        
        public static int Pack(byte[] buff, int startindex, MpanAndMpranConfiguration config)
        {
            int lstartIndex = startindex;

            BufferUtils.WriteUInt8(buff, lstartIndex, config.MPANandMPRNvaliditycheck);
            lstartIndex = lstartIndex + 1;
             return (lstartIndex - startindex);
        }

        public static int Unpack(byte[] buff, int startindex, out MpanAndMpranConfiguration mpanmprnConfiguration)
        {
            int lstartIndex = startindex;
            mpanmprnConfiguration = new MpanAndMpranConfiguration();
            // A null buffer or a startindex past its end makes this indexer throw after the out
            // value has already been assigned an empty object.
            mpanmprnConfiguration.MPANandMPRNvaliditycheck = buff[lstartIndex];

            return (lstartIndex + 1 - startindex);
        }
    }
}
