/*
 * Carries a configuration blob as raw bytes. Unpack reads a 16-bit length prefix and copies that
 * many bytes into a new array. Pack copies the array's bytes to the buffer without writing any
 * prefix, so its return value is the payload length alone.
 */
namespace NorriLia.Interpretation.ZSep
{
    using System;
    using Spark;
    
    using Spark.Extensions;

    /// <summary>
    // @Response :Ripple configuration response  
    /// </summary>
    public class Rippleconfiguration
    {
        public byte[] ConfigurationData { get; set; } 
        /// <summary>
       /// Packs the Response. 
       /// </summary>
       /// <param name="buffer">The output buffer.</param>
       /// <param name="offset">The offset to start packing at.</param>
      /// <param name="RippleConfig">The data to pack.The requested attributes' information</param>
       /// <returns></returns>
        public static int Pack(byte[] buffer, int offset, Rippleconfiguration RippleConfig)
        {
            if (ZsepUtils.IsValidArray(buffer, offset) == false)
            {
                throw new ArgumentException(string.Format("Null or Invalid input Argument : {0}", "buffer"));
            }

            if (RippleConfig == null)
            {
                throw new ArgumentNullException("aInformation");
            }
	 
            // An empty payload is refused as well as a null one, so a Pack that returns has
            // written at least one byte.
            if (RippleConfig == null || RippleConfig.ConfigurationData == null || RippleConfig.ConfigurationData.Length == 0)
            {
                throw new ArgumentException(string.Format("Invalid input Argument : {0}", "RippleConfig"));
            }

            // Buffer.BlockCopy throws if the buffer has fewer bytes left from offset than the
            // payload holds.
            Buffer.BlockCopy(RippleConfig.ConfigurationData, 0, buffer, offset, RippleConfig.ConfigurationData.Length);

            offset += RippleConfig.ConfigurationData.Length;

            return RippleConfig.ConfigurationData.Length;
        }

        public static int Unpack(byte[] buffer, int offset, out Rippleconfiguration RippleConfig)
        {
            if (ZsepUtils.IsValidArray(buffer, offset, buffer.Length) == false)
            {
                throw new ArgumentException(string.Format("Null or Invalid input Argument : {0}", "buffer"));
            }

            // Example: a prefix of 10 copies the next 10 bytes and returns 12, while a prefix of 0
            // yields an empty array and returns 2.
            ushort lenghtOfRipple = BufferUtils.ReadUInt16(buffer, ref offset);                                                                
            
            RippleConfig = new Rippleconfiguration();
            RippleConfig.ConfigurationData=new byte[lenghtOfRipple];
            Buffer.BlockCopy(buffer, offset, RippleConfig.ConfigurationData, 0, lenghtOfRipple);        
                        
            // The returned count covers the 2 byte length prefix and the payload bytes.
            return lenghtOfRipple + sizeof(ushort);
        }
    }
}
