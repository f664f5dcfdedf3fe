/*
 * Decodes a counter report: one count byte, then that many 5-byte entries, each a counter id byte
 * and a 32-bit value, kept in wire order in Counters. The result is 1 + 5 × count. For example, 3
 * counters give 16 bytes, and a count of 0 gives an empty array and 1 byte.
 */
namespace NorriLia.Interpretation.ZSep
{
    using System;
    using Spark;
    using Spark.Extensions;

    /// <summary>
    // @Response :System counter Response  
    /// </summary>
    public class SystemCounters
    {          
        public byte NoOfCounters { get; set; }      
        public CounterDefinition[] Counters { get; set; }      
        /// <summary>
        /// Unpacks the System counters Response. 
        /// </summary>
        /// <param name="buffer">The input buffer.</param>
        /// <param name="offset">The offset to start unpacking at.</param>
        /// <param name="counters">The unpacked counters.</param>
        /// <returns>bytes read</returns>
        public static int Unpack(byte[] buffer, int offset, out SystemCounters counters)
        {
            int startOffset = offset;
            try
            {
                if (ZsepUtils.IsValidArray(buffer, offset) == false)
                {
                    throw new ArgumentException(string.Format("Null or Invalid input Argument : {0}", "buffer"));
                }
             
          
            counters = new SystemCounters();
            // The count is a single byte, so at most 255 entries are read.
            counters.NoOfCounters = buffer[offset++];
            counters.Counters = new CounterDefinition[counters.NoOfCounters];
                      
            for(int   i=0;i<counters.NoOfCounters;i++)
            {
                // Object initializers run in source order, so Counter is read before Value,
                // matching the wire order of id then value.
                counters.Counters[i]=new CounterDefinition()
                                        {              
                       Counter =buffer[offset++],
                        Value = BufferUtils.ReadUInt32(buffer,ref offset)
                                        };                                         
            }
            }
            catch(Exception e)
            {
                throw e;
            }

            return offset - startOffset;
        }
    }

    /// <summary>
    /// One decoded counter entry: its id byte and its 32-bit reading.
    /// </summary>
    public class CounterDefinition
    {       
        public byte Counter { get; set; }
        public UInt32 Value { get; set; }    
    }
}
