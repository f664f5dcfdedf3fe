/*
 * Converts a set of DstDefinition entries to and from a byte buffer. The layout is one count byte,
 * then for each entry its start time, a signed 16-bit shift and its end time, in that order. Pack
 * and Unpack both return the number of bytes they moved past the given offset. A caller such as
 * PerformTask or GetMeterInformation adds that result to its own offset to reach the next field.
 */
using System;
using Spark.Extensions;

namespace NorriLia.Interpretation.ZSep
{
	/// <summary>
	/// Dst configuration.
	/// </summary>
	public class DstConfiguration
	{		
		/// <summary>
		/// Gets or sets the dst sets.
		/// </summary>
		public DstDefinition[] DstSets { get; set; }
		
		/// <summary>
		/// Packs the specified buffer.
		/// </summary>
		/// <param name='buffer'>
		/// Buffer.
		/// </param>
		/// <param name='offset'>
		/// Offset.
		/// </param>
		/// <param name='config'>
		/// Config.
		/// </param>	
        public static int Pack(byte[] buffer, int offset, DstConfiguration config)
		{
		    if(ZsepUtils.IsValidArray(buffer, offset) == false)
		    {
		        throw new ArgumentException(String.Format("Null or Invalid input Argument : {0}", "buffer"));
		    }
		          
		    if(config == null)
		    {
		         throw new ArgumentNullException("aInformation");
		    }
		          
		    // Every entry is checked before anything is written, so a null entry throws with the
		    // buffer untouched.
		    for(int i = 0; i < config.DstSets.Length; i++)
		    {
		        if(config.DstSets[i] == null)
		        {
		            throw new ArgumentException(String.Format("Invalid input Argument : {0}", "aConfig"));
		        }
		    }
		          
		    var length = offset;
		    // The count byte goes first because Unpack sizes its array from this single byte
		    // before reading any entry.
		    buffer[offset++] = (byte)config.DstSets.Length; 
		          
		    for(int i = 0; i < config.DstSets.Length;i++)
		    {
		        ZsepUtils.WriteUtcTime(buffer, ref offset, config.DstSets[i].DstStartTime);
		        BufferUtils.WriteInt16(buffer, ref offset, config.DstSets[i].DstShift);
		        ZsepUtils.WriteUtcTime(buffer, ref offset, config.DstSets[i].DstEndTime);
		    }
		          
		    return offset - length;
		}
		
		/// <summary>
		/// Unpacks the specified buffer.
		/// </summary>
		/// <param name='buffer'>
		/// Buffer.
		/// </param>
		/// <param name='offset'>
		/// Offset.
		/// </param>
		/// <param name='dstConfiguration'>
		/// Config.
		/// </param>
		public static int Unpack (byte[] buffer, int offset, out DstConfiguration dstConfiguration)
		{   
			if (ZsepUtils.IsValidArray (buffer,offset,buffer.Length) == false) 
			{
				throw new ArgumentException (String.Format ("Null or Invalid input Argument : {0}", "buffer"));
			}
			
			var length = offset;
			
			dstConfiguration = new DstConfiguration ();
			// A count of 0 yields an empty array, and the method returns 1, having consumed only
			// the count byte.
			dstConfiguration.DstSets = new DstDefinition[((byte)buffer[offset++])];
			
 			for (int i = 0; i < dstConfiguration.DstSets.Length; i++) 
			{
                DstDefinition info = new DstDefinition();
                info.DstStartTime = ZsepUtils.ReadUtcTime(buffer, ref offset);
                info.DstShift = BufferUtils.ReadInt16(buffer, ref offset);
                info.DstEndTime = ZsepUtils.ReadUtcTime(buffer, ref offset);
                dstConfiguration.DstSets[i] = info;
			}
			
			return offset - length;
		}
	}
}
