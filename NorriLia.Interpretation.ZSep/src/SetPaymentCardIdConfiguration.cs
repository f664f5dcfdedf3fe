/*
 * Wraps a payment card id carried as one ZsepUtils short string. Pack validates the buffer, then
 * the object, then writes the string and returns the bytes written. Unpack validates the buffer,
 * reads one short string back and returns the bytes consumed, so for the same value the two counts
 * match.
 */
namespace NorriLia.Interpretation.ZSep
{
    using System;
    using Spark;
    
    using Spark.Extensions;

    /// <summary>
    // @Response :Payment card id configuration  
    /// </summary>
    public class SetPaymentCardIdConfiguration
    {
        public string PaymentCardId { get; set; } 
        /// <summary>
       /// Packs the Configuration. 
       /// </summary>
       /// <param name="buffer">The output buffer.</param>
       /// <param name="offset">The offset to start packing at.</param>
      /// <param name="SetPaymentCardIdConfig">The data to pack.</param>
       /// <returns></returns>
        public static int Pack(byte[] buffer, int offset, SetPaymentCardIdConfiguration SetPaymentCardIdConfig)
        {
            // The buffer is checked before the configuration, so when both are bad the caller sees
            // the buffer error.
            if (ZsepUtils.IsValidArray(buffer, offset) == false)
            {
                throw new ArgumentException(string.Format("Null or Invalid input Argument : {0}", "buffer"));
            }

            int startOffset = offset;

            if (SetPaymentCardIdConfig == null)
            {
                throw new ArgumentNullException("aConfiguration");
            }
	         // Only a null id is refused; an empty string is passed on to WriteShortString.
	         if (SetPaymentCardIdConfig.PaymentCardId == null)
            {
                throw new ArgumentException(string.Format("Invalid input Argument : {0}", "aConfiguration"));
            }

            ZsepUtils.WriteShortString(buffer, ref offset, SetPaymentCardIdConfig.PaymentCardId);

            return offset - startOffset;
        }
        public static int Unpack(byte[] buffer, int offset, out SetPaymentCardIdConfiguration SetPaymentCardIdConfig)
        {
            if (ZsepUtils.IsValidArray(buffer, offset, buffer.Length) == false)
            {
                throw new ArgumentException(string.Format("Null or Invalid input Argument : {0}", "buffer"));
            }

            int startOffset = offset;
    
                SetPaymentCardIdConfig = new SetPaymentCardIdConfiguration();
                SetPaymentCardIdConfig.PaymentCardId=ZsepUtils.ReadShortString(buffer,ref offset);
                
            
            return offset - startOffset;
        }
    }
}
