using System;
using System.Runtime.CompilerServices;

namespace Spark.Security
{
    /// <summary>
    /// Pointer arithmetic for pinned buffers, and the AES variant for a key length.
    /// </summary>
    internal static class InteropExtensions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IntPtr Add(this IntPtr pointer, int offset)
        {
            return IntPtr.Add(pointer, offset);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IntPtr Offset(this IntPtr pointer, int offset)
        {
            return IntPtr.Add(pointer, offset);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IntPtr WithOffset(this IntPtr pointer, int offset)
        {
            return IntPtr.Add(pointer, offset);
        }

        /// <summary>
        /// The AES variant (the native key mode) for a key of this many bytes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AesType ToWorkMode(this int keyLength)
        {
            return KeyHelper.GetAesType(keyLength);
        }
    }
}

// SelfCheck.cs imports this namespace; the interop classes it uses are in Spark.Security (Ecc.cs,
// which does not import it, uses them too).
namespace Spark.Extensions.Interop
{
}
