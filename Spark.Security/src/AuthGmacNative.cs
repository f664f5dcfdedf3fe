/*
 * Computes AES-GMAC authentication tags through native code, either incrementally or in a single
 * call. The constructor creates a native context of type CtxAesGmac, and Init, Begin, Update and
 * End each pass that handle, so key and running state live on the native side. The one-shot Auth
 * overloads bypass the handle: the instance versions write into a caller buffer, while the static
 * versions return a fresh 16-byte array. Arrays are pinned only for the length of each native
 * call, and Dispose or the finalizer destroys the context at most once.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Spark.Security
{
    /// <summary>
    /// Provides functionality for computing authenticated message digests (GMAC with AES).
    /// </summary>
    public class AuthGmacNative : IAuthAlgorithm, IDisposable
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AuthGmacNative()
        {
            // The context comes from a generic factory keyed by ContextType.CtxAesGmac and is
            // released later with CtxDestroyDefault.
            this.m_ctx = CtxBaseDelegates.CtxCreateL.Invoke(ContextType.CtxAesGmac);
        }

        /// <summary>
        /// Gets the digest size in bytes.
        /// </summary>
        public int AuthSize
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The tag size is fixed at 16 bytes whatever the key size, and the static Auth
                // overload allocates exactly this many bytes for its result.
                return 16;
            }
        }

        /// <summary>
        /// Gets the auth type.
        /// </summary>
        public AuthType AuthType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return AuthType.Gmac;
            }
        }

        /// <summary>
        /// Initializes with a byte array as a key, for message authentication.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Init(byte[] k, int ko, int kc)
        {
            GCHandle gch_k = GCHandle.Alloc(k, GCHandleType.Pinned);

            try
            {
                // The native call takes the count first and the context last; kc is cast to uint,
                // so a negative count such as -1 would arrive as 4294967295, and counts must
                // therefore be zero or positive.
                CtxBaseDelegates.CtxGmacInitL.Invoke((uint)kc, gch_k.AddrOfPinnedObject().Add(ko), this.m_ctx);
            }
            finally
            {
                gch_k.Free();
            }
        }

        /// <summary>
        /// Begins authenticated message digest computation with an optional initialization vector.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Begin()
        {
            // Forwards a null IV with offset and length 0, so the native Begin is still called
            // rather than skipped.
            this.Begin(null, 0, 0);
        }

        /// <summary>
        /// Begins authenticated message digest computation with an optional initialization vector.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Begin(byte[] iv, int ivo, int ivc)
        {
            GCHandle gch_iv = GCHandle.Alloc(iv, GCHandleType.Pinned);

            try
            {
                // Here the context comes first and the IV count is cast to uint like the other
                // counts.
                CtxBaseDelegates.CtxGmacBeginL.Invoke(this.m_ctx, gch_iv.AddrOfPinnedObject().Add(ivo), (uint)ivc);
            }
            finally
            {
                gch_iv.Free();
            }
        }

        /// <summary>
        /// Continues authenticated message digest computation by adding input.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Update(byte[] ib, int ibo, int ibc)
        {
            GCHandle gch_ib = GCHandle.Alloc(ib, GCHandleType.Pinned);

            try
            {
                // Adds ibc bytes starting at ib[ibo]; this can be called repeatedly between Begin
                // and End.
                CtxBaseDelegates.CtxGmacUpdateL.Invoke(this.m_ctx, gch_ib.AddrOfPinnedObject().Add(ibo), (uint)ibc);
            }
            finally
            {
                gch_ib.Free();
            }
        }

        /// <summary>
        /// Finalizes the authenticated message digest computation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void End(byte[] ob, int obo)
        {
            GCHandle gch_ob = GCHandle.Alloc(ob, GCHandleType.Pinned);

            try
            {
                // No output length is passed, so ob needs room from obo for the tag; AuthSize
                // gives 16 bytes.
                CtxBaseDelegates.CtxGmacEndL.Invoke(this.m_ctx, gch_ob.AddrOfPinnedObject().Add(obo));
            }
            finally
            {
                gch_ob.Free();
            }
        }

        /// <summary>
        /// Computes authenticated message digest in one call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Auth(byte[] k, int ko, int kc, byte[] ib, int ibo, int ibc, byte[] ob, int obo)
        {
            // Supplies a null IV of length 0, so the keyed computation runs without an IV of its
            // own.
            this.Auth(k, ko, kc, null, 0, 0, ib, ibo, ibc, ob, obo);
        }

        /// <summary>
        /// Computes authenticated message digest in one call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Auth(byte[] k, int ko, int kc, byte[] iv, int ivo, int ivc, byte[] ib, int ibo, int ibc, byte[] ob, int obo)
        {
            GCHandle gch_k = GCHandle.Alloc(k, GCHandleType.Pinned);
            GCHandle gch_iv = GCHandle.Alloc(iv, GCHandleType.Pinned);
            GCHandle gch_ib = GCHandle.Alloc(ib, GCHandleType.Pinned);
            GCHandle gch_ob = GCHandle.Alloc(ob, GCHandleType.Pinned);

            try
            {
                // Like the static overloads, this instance method calls the one-shot native
                // function without m_ctx, so it does not disturb an in-progress Begin, Update and
                // End sequence.
                CtxBaseDelegates.CtxGmacL.Invoke(
                    (uint)kc, gch_k.AddrOfPinnedObject().Add(ko),
                    gch_iv.AddrOfPinnedObject().Add(ivo), (uint)ivc,
                    gch_ib.AddrOfPinnedObject().Add(ibo), (uint)ibc,
                    gch_ob.AddrOfPinnedObject().Add(obo));
            }
            finally
            {
                gch_k.Free();
                gch_iv.Free();
                gch_ib.Free();
                gch_ob.Free();
            }
        }

        /// <summary>
        /// Computes authenticated message digest in one call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] Auth(byte[] k, byte[] iv, byte[] ib)
        {
            // Null k or iv become zero-length inputs, but ib.Length is read directly, so a null ib
            // throws NullReferenceException before any native call.
            return Auth(k, 0, k == null ? 0 : k.Length, iv, 0, iv == null ? 0 : iv.Length, ib, 0, ib.Length);
        }

        /// <summary>
        /// Computes authenticated message digest in one call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] Auth(byte[] k, int ko, int kc, byte[] iv, int ivo, int ivc, byte[] ib, int ibo, int ibc)
        {
            // The result buffer is sized to AuthSize's 16 bytes and written at offset 0, which is
            // why this overload takes no output offset.
            byte[] ob = new byte[16];
            GCHandle gch_k = GCHandle.Alloc(k, GCHandleType.Pinned);
            GCHandle gch_iv = GCHandle.Alloc(iv, GCHandleType.Pinned);
            GCHandle gch_ib = GCHandle.Alloc(ib, GCHandleType.Pinned);
            GCHandle gch_ob = GCHandle.Alloc(ob, GCHandleType.Pinned);

            try
            {
                CtxBaseDelegates.CtxGmacL.Invoke(
                    (uint)kc, gch_k.AddrOfPinnedObject().Add(ko),
                    gch_iv.AddrOfPinnedObject().Add(ivo), (uint)ivc,
                    gch_ib.AddrOfPinnedObject().Add(ibo), (uint)ibc,
                    gch_ob.AddrOfPinnedObject());
            }
            finally
            {
                gch_k.Free();
                gch_iv.Free();
                gch_ib.Free();
                gch_ob.Free();
            }

            // The array is returned only after its handle is freed, so the caller receives an
            // ordinary unpinned array.
            return ob;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void Dispose(bool disposing)
        {
            // m_disposed guards against a second release, native failures are swallowed, and the
            // handle is zeroed in finally so it is not destroyed twice.
            if (this.m_disposed == false)
            {
                if (this.m_ctx != IntPtr.Zero)
                {
                    try
                    {
                        CtxBaseDelegates.CtxDestroyDefault.Invoke(this.m_ctx);
                    }
                    catch
                    {
                    }
                    finally
                    {
                        this.m_ctx = IntPtr.Zero;
                    }
                }

                this.m_disposed = true;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        ~AuthGmacNative()
        {
            // Runs when Dispose was never called, so the native context is still released during
            // garbage collection.
            this.Dispose(false);
        }

        /// <summary>
        /// The context handle.
        /// </summary>
        private IntPtr m_ctx;

        /// <summary>
        /// Disposed indicator.
        /// </summary>
        private bool m_disposed;
    }
}
