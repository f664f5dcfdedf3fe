/*
 * Stores a single EnergyType byte as a one-byte block. Pack writes it at startindex, Unpack reads
 * it straight from the buffer, and both report a size of 1.
 */
using Spark.Extensions;

namespace NorriLiaMeters.Common.ConfigurationData
{

    public class MetroLedConfiguration
    {
        public byte EnergyType { get; set; }
        
        public static int Pack(byte[] buff, int startindex, MetroLedConfiguration config)
        {
            int lstartIndex = startindex;

            BufferUtils.WriteUInt8(buff, lstartIndex, config.EnergyType);
            lstartIndex = lstartIndex + 1;
             return (lstartIndex - startindex);
        }

        public static int Unpack(byte[] buff, int startindex, out MetroLedConfiguration MetroLedConfig)
        {
            int lstartIndex = startindex;
            MetroLedConfig = new MetroLedConfiguration();
            MetroLedConfig.EnergyType = buff[lstartIndex];

            // The index is never advanced, so 1 is added here to report the byte consumed.
            return (lstartIndex + 1 - startindex);
        }
    }
}
