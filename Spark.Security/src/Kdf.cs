/*
 * Derives key material from a key, an ASCII label and an optional context through native
 * HMAC-SHA-256 or AES-CMAC key derivation routines. Each algorithm has array-returning overloads
 * that allocate the output and forward to offset-based overloads. The offset-based overloads pin
 * every buffer, pass raw addresses plus offsets to the native call, and release the pins
 * afterwards. The plain forms request the whole output, while the forms taking totalCount and
 * startIndex pass both values through unchanged.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;

namespace Spark.Security
{
    public static class Kdf
    {
        #region HMAC-SHA-256

        /// <summary>
        /// Allocates exactly kmc bytes and fills all of them. A null ctx is sent as a zero-length
        /// context.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] HmacSha256(byte[] k, string label, byte[] ctx, int kmc)
        {
            var kmb = new byte[kmc];
            // Passing kmc as the total count with start 0 makes this the special case of the
            // windowed overload. For example, kmc = 32 sends totalCount 32 and startIndex 0.
            HmacSha256(k, 0, k.Length, label, ctx, 0, ctx == null ? 0 : ctx.Length, kmb, 0, kmc);
            return kmb;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void HmacSha256(byte[] k, int ko, int kc, string label, byte[] ctx, int ctxo, int ctxc, byte[] km, int kmo, int kmc)
        {
            // Encoding.ASCII replaces non-ASCII characters with '?', so labels differing only in
            // such characters derive the same bytes.
            var dat = Encoding.ASCII.GetBytes(label);

            // Pinning keeps the garbage collector from moving these arrays while native code reads
            // from or writes to their addresses. No bounds are checked, so ko+kc, ctxo+ctxc and
            // kmo+kmc must each stay within their array.
            var ph = GCHandle.Alloc(k, GCHandleType.Pinned);
            var pd = GCHandle.Alloc(dat, GCHandleType.Pinned);
            var px = GCHandle.Alloc(ctx, GCHandleType.Pinned);
            var pm = GCHandle.Alloc(km, GCHandleType.Pinned);

            try
            {
                // Key, label and context lengths are narrowed to 16 bits, so each must stay below
                // 65536.
                NativeMethods.HmacSha256Kdf(
                    ph.AddrOfPinnedObject() + ko, (ushort)kc,
                    pd.AddrOfPinnedObject(), (ushort)dat.Length,
                    px.AddrOfPinnedObject() + ctxo, (ushort)ctxc,
                    (uint)kmc, 0,
                    pm.AddrOfPinnedObject() + kmo, (uint)kmc);
            }
            finally
            {
                // Freeing in finally releases every pin even when the native call throws.
                ph.Free();
                pd.Free();
                px.Free();
                pm.Free();
            }
        }

        /// <summary>
        /// Unlike the plain overload, this dereferences ctx.Length, so a null ctx throws here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] HmacSha256(byte[] k, string label, byte[] ctx, int totalCount, int startIndex, int kmc)
        {
            var kmb = new byte[kmc];
            HmacSha256(k, 0, k.Length, label, ctx, 0, ctx.Length, totalCount, startIndex, kmb, 0, kmc);
            return kmb;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void HmacSha256(byte[] k, int ko, int kc, string label, byte[] ctx, int ctxo, int ctxc, int totalCount, int startIndex, byte[] km, int kmo, int kmc)
        {
            var dat = Encoding.ASCII.GetBytes(label);

            var ph = GCHandle.Alloc(k, GCHandleType.Pinned);
            var pd = GCHandle.Alloc(dat, GCHandleType.Pinned);
            var px = GCHandle.Alloc(ctx, GCHandleType.Pinned);
            var pm = GCHandle.Alloc(km, GCHandleType.Pinned);

            try
            {
                // totalCount and startIndex are cast to uint, so negative values become large
                // unsigned numbers rather than being rejected.
                NativeMethods.HmacSha256Kdf(
                    ph.AddrOfPinnedObject() + ko, (ushort)kc,
                    pd.AddrOfPinnedObject(), (ushort)dat.Length,
                    px.AddrOfPinnedObject() + ctxo, (ushort)ctxc,
                    (uint)totalCount, (uint)startIndex,
                    pm.AddrOfPinnedObject() + kmo, (uint)kmc);
            }
            finally
            {
                ph.Free();
                pd.Free();
                px.Free();
                pm.Free();
            }
        }

        #endregion

        #region AES-CMAC

        /// <summary>
        /// Same null-context handling as the HMAC form: a null ctx becomes a zero-length context.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] CmacAes(byte[] k, string label, byte[] ctx, int kmc)
        {
            var kmb = new byte[kmc];
            CmacAes(k, 0, k.Length, label, ctx, 0, ctx == null ? 0 : ctx.Length, kmb, 0, kmc);
            return kmb;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CmacAes(byte[] k, int ko, int kc, string label, byte[] ctx, int ctxo, int ctxc, byte[] km, int kmo, int kmc)
        {
            // The native CMAC call receives no key length, only this AES key type and a pointer.
            // kc therefore decides how many key bytes are read.
            var kt = KeyHelper.GetAesType(kc);
            var dat = Encoding.ASCII.GetBytes(label);

            var ph = GCHandle.Alloc(k, GCHandleType.Pinned);
            var pd = GCHandle.Alloc(dat, GCHandleType.Pinned);
            var px = GCHandle.Alloc(ctx, GCHandleType.Pinned);
            var pm = GCHandle.Alloc(km, GCHandleType.Pinned);

            try
            {
                NativeMethods.CmacAesKdf(
                    kt, ph.AddrOfPinnedObject() + ko,
                    pd.AddrOfPinnedObject(), (ushort)dat.Length,
                    px.AddrOfPinnedObject() + ctxo, (ushort)ctxc,
                    (uint)kmc, 0,
                    pm.AddrOfPinnedObject() + kmo, (uint)kmc);
            }
            finally
            {
                ph.Free();
                pd.Free();
                px.Free();
                pm.Free();
            }
        }

        /// <summary>
        /// ctx must be non-null here because its length is read without a check.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] CmacAes(byte[] k, string label, byte[] ctx, int totalCount, int startIndex, int kmc)
        {
            var kmb = new byte[kmc];
            CmacAes(k, 0, k.Length, label, ctx, 0, ctx.Length, totalCount, startIndex, kmb, 0, kmc);
            return kmb;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CmacAes(byte[] k, int ko, int kc, string label, byte[] ctx, int ctxo, int ctxc, int totalCount, int startIndex, byte[] km, int kmo, int kmc)
        {
            var kt = KeyHelper.GetAesType(kc);
            var dat = Encoding.ASCII.GetBytes(label);

            var ph = GCHandle.Alloc(k, GCHandleType.Pinned);
            var pd = GCHandle.Alloc(dat, GCHandleType.Pinned);
            var px = GCHandle.Alloc(ctx, GCHandleType.Pinned);
            var pm = GCHandle.Alloc(km, GCHandleType.Pinned);

            try
            {
                // Identical to the plain CMAC call except that the caller's totalCount and
                // startIndex replace kmc and 0.
                NativeMethods.CmacAesKdf(
                    kt, ph.AddrOfPinnedObject() + ko,
                    pd.AddrOfPinnedObject(), (ushort)dat.Length,
                    px.AddrOfPinnedObject() + ctxo, (ushort)ctxc,
                    (uint)totalCount, (uint)startIndex,
                    pm.AddrOfPinnedObject() + kmo, (uint)kmc);
            }
            finally
            {
                ph.Free();
                pd.Free();
                px.Free();
                pm.Free();
            }
        }

        #endregion
    }
}
