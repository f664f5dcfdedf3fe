using System;
using System.Runtime.CompilerServices;

namespace Spark.Security
{
    /// <summary>
    /// Turns the caller's buffer positions and key lengths into native arguments.
    /// </summary>
    internal static class UserDataPointer
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IntPtr FromArray(IntPtr pinnedArray, int offset)
        {
            return IntPtr.Add(pinnedArray, offset);
        }

        /// <summary>
        /// The AES variant for a key of this many bytes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AesType ToSize(int keyLength)
        {
            return KeyHelper.GetAesType(keyLength);
        }
    }
}
