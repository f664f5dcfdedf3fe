/*
 * Fills a byte array, or one range of it, from the native random generator. The array is pinned so
 * the native call can write to its address, and a false result from the generator becomes an
 * InvalidOperationException.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Spark.Security
{
    /// <summary>
    /// Random bytes from the native library's generator.
    /// </summary>
    public static class PrngNative
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetBytes(byte[] buffer)
        {
            // Fills the whole array, so an empty array asks for zero bytes.
            GetBytes(buffer, 0, buffer.Length);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetBytes(byte[] buffer, int offset, int count)
        {
            // Pinning stops the garbage collector from moving the array while native code writes
            // through its raw address.
            GCHandle h = GCHandle.Alloc(buffer, GCHandleType.Pinned);
            try
            {
                // The pinned base address is advanced by offset, so the native side writes count
                // bytes starting at buffer[offset].
                if (!Internal.Native.GetRandomBytesFunc.Invoke(h.AddrOfPinnedObject().Add(offset), (uint)count))
                    throw new InvalidOperationException("Random bytes could not be generated.");
            }
            finally
            {
                // Runs on success and on the throw, so the pin is always released.
                h.Free();
            }
        }
    }
}
