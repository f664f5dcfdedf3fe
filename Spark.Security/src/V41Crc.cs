using System.Runtime.CompilerServices;

namespace Spark.Security
{
    /// <summary>
    /// The CRC-16 of ITU-T V.41 (polynomial 0x1021, initial value 0), as Crc16Ccitt.V41.
    /// </summary>
    public static class V41Crc
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ushort Calculate(byte[] buffer, int offset, int count)
        {
            return Crc16Ccitt.V41.Calculate(buffer, offset, count);
        }

        /// <summary>
        /// Over the bytes from offset to the end of the buffer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ushort Calculate(byte[] buffer, int offset)
        {
            return Calculate(buffer, offset, buffer.Length - offset);
        }
    }
}
