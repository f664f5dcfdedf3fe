using System.Runtime.CompilerServices;
namespace Spark.Security {
	public class Crc16Ccitt {
		private readonly ushort polynomial;
		private readonly ushort initialValue;
		private readonly ushort finalXorValue;
		/// <summary>
		/// Set from refin: input bits are processed least-significant first and the table is built
		/// reflected.
		/// </summary>
		private readonly bool reverseInput;
		private readonly bool reverseOutput;
		private readonly ushort[] table;
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Crc16Ccitt(ushort poly, ushort initialValue, ushort finalXorValue = 0, bool refin = false, bool refout = false) {
			polynomial = poly;
			this.initialValue = initialValue;
			this.finalXorValue = finalXorValue;
			reverseInput = refin;
			reverseOutput = refout;
			// The table is built once per instance; the reflected and normal update loops each
			// need the matching table.
			table = BuildTable(polynomial, reverseInput);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private ushort[] BuildTable(ushort poly, bool reverse = false) {
			ushort[] temp = new ushort[256];
			// FOR EACH BYTE
			for(int i = 0; i < temp.Length; i++) {
				// RECORD BYTE (DOUBLE BYTE)
				var acc = (ulong)i;
				// CONDITIONALLY REVERSE THE BYTE
				if(reverse) {
					// Reflected table: bit-reverse the index, run the MSB-first division, then
					// reverse the 16-bit result. This matches a table generated LSB-first with the
					// reversed polynomial.
					acc = ReverseBits(acc, 8);
				}
				// SHIFT THE VALUE INTO TOP BYTE
				acc <<= 8;
				// FOR EACH BIT
				for(ushort j = 0; j < 8; j++) {
					// TEST THE HIGH BIT
					bool flag = (acc & 0x8000) > 0;
					// SHIFT THE BIT VALUE INTO CARRY
					acc <<= 1;
					// IF THE HIGH BIT WAS SET
					if(flag) {
						// ADD CRC POLY VALUE TO RESULT
						acc ^= poly;
					}
				}
				// CONDITIONALLY REVERSE THE RESULT
				temp[i] = (ushort)(reverse ? ReverseBits(acc, 16) : acc);
			}
			return temp;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private ulong ReverseBits(ulong value, int length) {
			// Holds a single moving bit, so bit j of the input lands at the mirror position; for
			// example 0x01 over 8 bits gives 0x80.
			ulong result = 1;
			ulong temp = 0;
			// PERFORM REVERSAL
			for(var j = (ulong)(1 << (length - 1)); j > 0; j >>= 1) {
				if((value & j) > 0) {
					temp |= result;
				}
				result <<= 1;
			}
			return temp;
		}
		/// <returns>crc value</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ushort Calculate(byte[] buffer, ushort? initialValue = default(ushort?)) {
			return Calculate(buffer, 0, buffer.Length, initialValue);
		}
		/// <returns>crc value</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ushort Calculate(byte[] buffer, int offset, int count, ushort? initialValue = default(ushort?)) {
			// ADDRESS THE NULL VALUE STUFF
			var crc = initialValue ?? this.initialValue;
			// IF INPUT IS TO BE REVERSED
			if(reverseInput) {
				// SET THE LOW ORDER BIT FIRST
				crc = (ushort)ReverseBits(crc, 16);
				// ITERATE THROUGH EACH BYTE
				for(var i = offset; i < offset + count; i++) {
					// SHIFT IN THE (HIGH BIT FIRST) LOW ORDER INPUT BIT THEN THE LOW ORDER BITS
					crc = (ushort)((crc >> 8) ^ table[(crc & 0xff) ^ buffer[i]]);
				}
			}
			// IF INPUT IS NOT TO BE REVERSED
			else {
				for(var i = offset; i < offset + count; i++) {
					// SHIFT IN THE HIGH BIT FIRST THEN THE REMAINING BITS
					crc = (ushort)((crc << 8) ^ table[((crc >> 8) & 0xff) ^ buffer[i]]);
				}
			}
			// IF INPUT MSB RECEIVED FIRST
			if(reverseInput ^ reverseOutput) {
				crc = (ushort)ReverseBits(crc, 16);
			}
			// XOR THE OUTPUT VALUE IS SPECIFIED
			crc ^= finalXorValue;
			return crc;
		}

		/// <summary>
		/// V.41 crc generator.
		/// </summary>
		public static readonly Crc16Ccitt V41 = new Crc16Ccitt(poly: 0x1021, initialValue: 0x0000);
		/// <summary>
		/// Zigbee install code crc generator.
		/// </summary>
		public static readonly Crc16Ccitt ZigbeeInstallCode = new Crc16Ccitt(poly: 0x1021, initialValue: 0xffff, finalXorValue: 0xffff, refin: true, refout: true);
	}
}
