using System;
using Spark.Extensions;

namespace NorriLia.Interpretation.ZSep
{
	/// <summary>
	/// Demand limit configuration.
	/// </summary>
	public class DemandLimitConfiguration
	{	
		/// <summary>
		/// Gets or sets the scaling factor.
		/// </summary>
		public sbyte ScalingFactor {get; set;}
		
		/// <summary>
		/// Gets or sets the demand limit.
		/// </summary>
		public UInt32 DemandLimit {get; set;}
		
		/// <summary>
		/// Gets or sets the demand integration period.
		/// </summary>
		public UInt16 DemandIntegrationPeriod {get; set;}
		
		/// <summary>
		/// Gets or sets the low power threshold.
		/// </summary>
		public UInt32 LowPowerThreshold {get; set;}
		
		/// <summary>
		/// Gets or sets the medium power threshold.
		/// </summary>
		public UInt32 MediumPowerThreshold {get; set;}
		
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
		public static int Pack (byte[] buffer, int offset, DemandLimitConfiguration config)
		{
			// Layout: 1 signed byte, a 24-bit limit, a 16-bit period, then two 24-bit thresholds,
			// so 12 bytes in total.
			if(ZsepUtils.IsValidArray(buffer, offset) == false)
		    {
		        throw new ArgumentException(String.Format("Null or Invalid input Argument : {0}", "buffer"));
		    }
		          
		   	if(config == null)
		    {
		        throw new ArgumentNullException("aInformation");
		    }
		          
		      var length = offset;
		      BufferUtils.WriteInt8(buffer, ref offset, config.ScalingFactor);
		      // Only the low 24 bits are written, so a limit above 16,777,215 is truncated. The
		      // same applies to both thresholds.
		      BufferUtils.WriteUInt24(buffer, ref offset, config.DemandLimit);
		      BufferUtils.WriteUInt16(buffer, ref offset, config.DemandIntegrationPeriod);
		      BufferUtils.WriteUInt24(buffer, ref offset, config.LowPowerThreshold);
		      BufferUtils.WriteUInt24(buffer, ref offset, config.MediumPowerThreshold);
		          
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
		/// <param name='config'>
		/// Config.
		/// </param>
		public static int Unpack (byte[] buffer, int offset, out DemandLimitConfiguration config)
		{
			// Field order and widths must match Pack exactly, since the reader relies on fixed
			// positions.
			if(ZsepUtils.IsValidArray(buffer, offset, buffer.Length) == false)
		    {
		        throw new ArgumentException(String.Format("Null or Invalid input Argument : {0}", "buffer"));
		   	}
		  
		    var length = offset;
		              
		    config = new DemandLimitConfiguration();
		    config.ScalingFactor = BufferUtils.ReadInt8(buffer, ref offset);
		    config.DemandLimit = BufferUtils.ReadUInt24(buffer, ref offset);
		    config.DemandIntegrationPeriod = BufferUtils.ReadUInt16(buffer, ref offset);
		    config.LowPowerThreshold =BufferUtils.ReadUInt24(buffer, ref offset);
		    config.MediumPowerThreshold = BufferUtils.ReadUInt24(buffer, ref offset);
		              
		    return offset - length;
		}
	}
}
