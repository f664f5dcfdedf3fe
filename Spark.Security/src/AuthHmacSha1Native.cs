using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Spark.Security
{
    /// <summary>
    /// Provides functionality for computing hash-based message authentication codes (HMACs).
    /// </summary>
    public class AuthHmacSha1Native : AuthHmacBaseNative
    {
        /// <summary>
        /// Gets the authentication size in bytes.
        /// </summary>
        public override int AuthSize
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // An HMAC-SHA1 tag is 20 bytes, the SHA-1 digest length; End and Auth write that
                // many bytes.
                return 20;
            }
        }

        /// <summary>
        /// Gets the auth type.
        /// </summary>
        public override AuthType AuthType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return AuthType.HmacSha1;
            }
        }

        /// <summary>
        /// Gets the hash type.
        /// </summary>
        public override HashType HashType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return HashType.Sha1;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AuthHmacSha1Native()
            : base()
        {
        }

        /// <summary>
        /// Computes authenticated message digest in one call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] Auth(byte[] k, byte[] ib)
        {
            // A null key is treated as length 0, but ib must be non-null because its Length is
            // read.
            return Auth(k, 0, k == null ? 0 : k.Length, ib, 0, ib.Length);
        }

        /// <summary>
        /// Computes authenticated message digest in one call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] Auth(byte[] k, int ko, int kc, byte[] ib, int ibo, int ibc)
        {
            // The 20-byte result matches AuthSize; the hash is fixed to SHA-1 here rather than
            // taken from the virtual property, because this method is static.
            byte[] ob = new byte[20];
            GCHandle gch_k = GCHandle.Alloc(k, GCHandleType.Pinned);
            GCHandle gch_ib = GCHandle.Alloc(ib, GCHandleType.Pinned);
            GCHandle gch_ob = GCHandle.Alloc(ob, GCHandleType.Pinned);

            try
            {
                CtxBaseDelegates.Hmac.Invoke(
                    HashType.Sha1,
                    gch_k.AddrOfPinnedObject().Add(ko), (uint)kc,
                    gch_ib.AddrOfPinnedObject().Add(ibo), (uint)ibc,
                    gch_ob.AddrOfPinnedObject());
            }
            finally
            {
                gch_k.Free();
                gch_ib.Free();
                gch_ob.Free();
            }

            return ob;
        }
    }
}
