/*
 * Pins the key, input and output arrays so the garbage collector cannot move them during the call.
 * It then passes the pinned addresses, advanced by keyo, inputo and outputo, to the native wrap or
 * unwrap routine, together with KeyHelper.GetAesType(keyc) and inputc as a uint.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Spark.Security
{
    /// <summary>
    /// AES key wrap (RFC 3394): the wrapped key is 8 bytes longer than the key.
    /// </summary>
    public static class AesWrapNative
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WrapKey(byte[] key, int keyo, int keyc, byte[] input, int inputo, int inputc, byte[] output, int outputo)
        {
            // The pins last for the whole native call because the routine works through raw
            // addresses, which stay valid only while the arrays cannot move.
            GCHandle hKey = GCHandle.Alloc(key, GCHandleType.Pinned);
            GCHandle hIn = GCHandle.Alloc(input, GCHandleType.Pinned);
            GCHandle hOut = GCHandle.Alloc(output, GCHandleType.Pinned);
            try
            {
                Internal.Native.WrapKeyFunc.Invoke(
                    KeyHelper.GetAesType(keyc), hKey.AddrOfPinnedObject().Add(keyo),
                    hIn.AddrOfPinnedObject().Add(inputo), (uint)inputc,
                    hOut.AddrOfPinnedObject().Add(outputo));
            }
            finally
            {
                // Freeing in finally releases every pin after the call, even when the native
                // routine throws, so the arrays become movable again.
                hKey.Free();
                hIn.Free();
                hOut.Free();
            }
        }

        /// <summary>
        /// Returns false when the wrapped key does not open under this key.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool UnwrapKey(byte[] key, int keyo, int keyc, byte[] input, int inputo, int inputc, byte[] output, int outputo)
        {
            GCHandle hKey = GCHandle.Alloc(key, GCHandleType.Pinned);
            GCHandle hIn = GCHandle.Alloc(input, GCHandleType.Pinned);
            GCHandle hOut = GCHandle.Alloc(output, GCHandleType.Pinned);
            try
            {
                return Internal.Native.UnwrapKeyFunc.Invoke(
                    KeyHelper.GetAesType(keyc), hKey.AddrOfPinnedObject().Add(keyo),
                    hIn.AddrOfPinnedObject().Add(inputo), (uint)inputc,
                    hOut.AddrOfPinnedObject().Add(outputo));
            }
            finally
            {
                hKey.Free();
                hIn.Free();
                hOut.Free();
            }
        }
    }
}
