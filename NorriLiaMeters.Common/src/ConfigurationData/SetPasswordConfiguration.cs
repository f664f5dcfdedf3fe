/*
 * Writes a meter password as a one-byte length prefix followed by its UTF-8 bytes, and reads it
 * back the same way. Pack and Unpack each return the number of bytes they cover, so callers can
 * move through a shared buffer.
 */
using System.Text;
using Spark.Extensions;

namespace NorriLiaMeters.Common.ConfigurationData
{
    public class SetPasswordConfiguration
    {
        public string meterPassword { get; set; }


        public static int Pack(byte[] buff, int startindex, SetPasswordConfiguration config)
        {
            int index = startindex;
            // The prefix is the UTF-8 byte count, not the character count: "é" counts as 2.
            buff[index++] = (byte)System.Text.Encoding.UTF8.GetByteCount(config.meterPassword);
            BufferUtils.WriteArray(buff, ref index, System.Text.Encoding.UTF8.GetBytes(config.meterPassword));
            return index - startindex;
        }

        public static int Unpack(byte[] buff, int startindex, out SetPasswordConfiguration passwordConfiguration)
        {
            int offset = startindex;
            passwordConfiguration = new SetPasswordConfiguration();
            int passwordLength = buff[offset++];
            passwordConfiguration.meterPassword = System.Text.Encoding.UTF8.GetString(BufferUtils.ReadArray(buff, ref offset, passwordLength));
            return offset - startindex;

        }

    }
}
