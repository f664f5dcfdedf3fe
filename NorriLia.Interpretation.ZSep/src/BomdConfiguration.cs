using System;
using Spark.Extensions;

namespace NorriLia.Interpretation.ZSep
{
	/// <summary>
	/// BOMD Configuration.
	/// </summary>
	public class BomdConfiguration
	{	
			/// <summary>
			/// Gets or sets the volume scaling factor.
			/// </summary>
			public sbyte VolumeScalingFactor { get; set; }
			/// <summary>
			/// Gets or sets the volume per report.
			/// </summary>
			public ushort VolumePerReport { get; set; }
			/// <summary>
			/// Gets or sets the interval read reporting period.
			/// </summary>
			public ushort IntervalReadReportingPeriod { get; set; }
			/// <summary>
			/// Gets or sets the preset reading time.
			/// </summary>
			public ushort PresetReadingTime { get; set; }
		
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
			public static int Pack(byte[] buffer, int offset, BomdConfiguration config)
			{
				// The written layout is one signed byte followed by three 16-bit values, so a
				// successful call returns 7.
				if (ZsepUtils.IsValidArray(buffer, offset) == false)
				{
					throw new ArgumentException(String.Format("Null or Invalid input Argument : {0}", "buffer"));
				}
				
				if (config == null)
				{
					throw new ArgumentNullException("aConfig");
				}
				
				var length = offset;
				// The signed scaling factor is stored as its raw byte, so -2 goes out as 0xFE and
				// Unpack casts it back to -2.
				buffer [offset++] = (byte)config.VolumeScalingFactor;
				BufferUtils.WriteUInt16(buffer, ref offset,config.VolumePerReport);
				BufferUtils.WriteUInt16(buffer, ref offset,config.IntervalReadReportingPeriod);
				BufferUtils.WriteUInt16(buffer, ref offset,config.PresetReadingTime);
				
				// The result is the number of bytes written, not the new offset, which is why
				// callers add it to their own offset.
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
			/// <param name='bomdConfiguration'>
			/// A bomd configuration.
			/// </param>
			public static int Unpack (byte[] buffer, int offset, out BomdConfiguration bomdConfiguration)
			{
				// Field order must stay the same as in Pack, because neither side writes any tags
				// or lengths.
				if (ZsepUtils.IsValidArray(buffer, offset) == false)
				{
					throw new ArgumentException(String.Format("Null or Invalid input Argument : {0}", "buffer"));
				}
				
				var length = offset;
				
				bomdConfiguration = new BomdConfiguration();
				// Casting the byte back to sbyte restores negative factors, so 0xFE is read as -2.
				bomdConfiguration.VolumeScalingFactor =  (sbyte)buffer[offset++];
				bomdConfiguration.VolumePerReport = BufferUtils.ReadUInt16(buffer, ref offset);
				bomdConfiguration.IntervalReadReportingPeriod = BufferUtils.ReadUInt16(buffer, ref offset);
				bomdConfiguration.PresetReadingTime = BufferUtils.ReadUInt16(buffer, ref offset);
				
				return offset - length;
			}
	}
}
