/*
 * Wraps a service point number carried as one ZsepUtils short string, with Pack and Unpack as
 * mirrors. Each returns how many bytes the string took, and callers use that count to advance
 * their own offset, because offset is passed by value.
 */
namespace NorriLia.Interpretation.ZSep
{
    using System;
    using Spark;

    using Spark.Extensions;

    /// <summary>
    // @Response :Service point number configuration  
    /// </summary>
    public class UpdateServicePointNoConfiguration
    {
        public string ServicePointNo { get; set; }
        /// <summary>
        /// Packs the Configuration. 
        /// </summary>
        /// <param name="buffer">The output buffer.</param>
        /// <param name="offset">The offset to start packing at.</param>
        /// <param name="UpdateServicePointNoConfig">The data to pack.</param>
        /// <returns></returns>
        public static int Pack(byte[] buffer, int offset, UpdateServicePointNoConfiguration UpdateServicePointNoConfig)
        {
            if (ZsepUtils.IsValidArray(buffer, offset) == false)
            {
                throw new ArgumentException(string.Format("Null or Invalid input Argument : {0}", "buffer"));
            }

            int startOffset = offset;

            // Validation runs buffer, then object, then string, so the first check that fails
            // decides which exception the caller sees.
            if (UpdateServicePointNoConfig == null)
            {
                throw new ArgumentNullException("aConfiguration");
            }
            // An empty ServicePointNo passes; only a null one is refused.
            if (UpdateServicePointNoConfig.ServicePointNo == null)
            {
                throw new ArgumentException(string.Format("Invalid input Argument : {0}", "aConfiguration"));
            }

            ZsepUtils.WriteShortString(buffer, ref offset, UpdateServicePointNoConfig.ServicePointNo);

            return offset - startOffset;
        }
        public static int Unpack(byte[] buffer, int offset, out UpdateServicePointNoConfiguration UpdateServicePointNoConfig)
        {
            if (ZsepUtils.IsValidArray(buffer, offset, buffer.Length) == false)
            {
                throw new ArgumentException(string.Format("Null or Invalid input Argument : {0}", "buffer"));
            }

            int startOffset = offset;

            // The out object is created before reading, and ServicePointNo is the only field set
            // from the buffer.
            UpdateServicePointNoConfig = new UpdateServicePointNoConfiguration();
            UpdateServicePointNoConfig.ServicePointNo = ZsepUtils.ReadShortString(buffer, ref offset);

            return offset - startOffset;
        }
    }
}
