/*
 * Wraps a native AES-GCM context so that managed byte arrays can be encrypted and authenticated by
 * native code. The constructor obtains a context handle, and the streaming members Init, Begin,
 * Update and End all pass that same handle, so their state lives on the native side rather than in
 * this class. Encrypt and Decrypt are one-shot calls that take key, AAD, IV, input, output and tag
 * together and never touch the handle. Each member pins its arrays only for one native call and
 * unpins them in finally, and Dispose or the finalizer releases the handle at most once.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Spark.Security
{
    /// <summary>
    /// Provides functionality for AES-GCM authenticated encryption and decryption.
    /// </summary>
    public class AuthEncAesGcmOpenssl : IAuthEncAlgorithm, IDisposable
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AuthEncAesGcmOpenssl()
        {
            // The handle created here is the one every streaming member passes to native code,
            // until Dispose sets it back to zero.
            this.m_ctx = CtxAesGcmOpensslDelegates.AesGcmCtxCreate.Invoke();
        }

        /// <summary>
        /// Gets the AuthEnc mode.
        /// </summary>
        public AuthEncType AuthEncMode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return AuthEncType.Gcm;
            }
        }

        /// <summary>
        /// Initializes with a byte array as a key.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Init(CryptoMode cryptoMode, byte[] k, int ko, int kc)
        {
            // Pinning stops the garbage collector from moving the key array while native code
            // reads it through a raw address; the address is combined with ko so the native side
            // sees kc key bytes starting at k[ko].
            GCHandle gch = GCHandle.Alloc(k, GCHandleType.Pinned);

            try
            {
                // Any CryptoMode other than Encrypt maps to 0, so Encrypt reaches native code as 1
                // and Decrypt as 0.
                CtxAesGcmOpensslDelegates.AesGcmInit.Invoke(
                    this.m_ctx,
                    cryptoMode == CryptoMode.Encrypt ? 1 : 0,
                    gch.AddrOfPinnedObject().Add(ko),
                    kc);
            }
            finally
            {
                // Freeing in finally unpins the key even when the native call throws.
                gch.Free();
            }
        }

        /// <summary>
        /// Adds additional authentication data, and an initialization vector.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Begin(byte[] aad, int aado, int aadc, byte[] iv, int ivo, int ivc)
        {
            GCHandle gch_aad = GCHandle.Alloc(aad, GCHandleType.Pinned);
            GCHandle gch_iv = GCHandle.Alloc(iv, GCHandleType.Pinned);

            try
            {
                // The native call takes the IV pair before the AAD pair, the reverse of this
                // method's parameter order, so the arguments are reordered here.
                CtxAesGcmOpensslDelegates.AesGcmBegin.Invoke(
                    this.m_ctx,
                    gch_iv.AddrOfPinnedObject().Add(ivo),
                    ivc,
                    gch_aad.AddrOfPinnedObject().Add(aado),
                    aadc);
            }
            finally
            {
                gch_aad.Free();
                gch_iv.Free();
            }
        }

        /// <summary>
        /// Performs authenticated encryption (ib to ob), or decryption (ob to ib).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int Update(byte[] ib, int ibo, int ibc, byte[] ob, int obo)
        {
            // The output array is passed without a length, so the caller must leave enough room
            // after obo for what native code writes.
            GCHandle gch_ib = GCHandle.Alloc(ib, GCHandleType.Pinned);
            GCHandle gch_ob = GCHandle.Alloc(ob, GCHandleType.Pinned);

            try
            {
                // The integer from the native update is returned unchanged; this class neither
                // checks nor interprets it.
                return CtxAesGcmOpensslDelegates.AesGcmUpdate.Invoke(
                    this.m_ctx,
                    gch_ib.AddrOfPinnedObject().Add(ibo),
                    ibc,
                    gch_ob.AddrOfPinnedObject().Add(obo));
            }
            finally
            {
                gch_ib.Free();
                gch_ob.Free();
            }
        }

        /// <summary>
        /// Finalizes the transformation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int End(byte[] ob, int obo, byte[] at, int ato, int atc)
        {
            GCHandle gch_ob = GCHandle.Alloc(ob, GCHandleType.Pinned);
            GCHandle gch_at = GCHandle.Alloc(at, GCHandleType.Pinned);

            try
            {
                // Only the tag carries an explicit count (atc); the output pointer at obo again
                // has no bound, and the native result is returned as-is.
                return CtxAesGcmOpensslDelegates.AesGcmEnd.Invoke(
                    this.m_ctx,
                    gch_ob.AddrOfPinnedObject().Add(obo),
                    gch_at.AddrOfPinnedObject().Add(ato),
                    atc);
            }
            finally
            {
                gch_ob.Free();
                gch_at.Free();
            }
        }

        /// <summary>
        /// Performs authenticated encryption with a byte array as a key.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Encrypt(
            byte[] k, int ko, int kc,
            byte[] aad, int aado, int aadc,
            byte[] iv, int ivo, int ivc,
            byte[] ib, int ibo, int ibc,
            byte[] ob, int obo,
            byte[] at, int ato, int atc)
        {
            GCHandle gch_k = GCHandle.Alloc(k, GCHandleType.Pinned);
            GCHandle gch_aad = GCHandle.Alloc(aad, GCHandleType.Pinned);
            GCHandle gch_iv = GCHandle.Alloc(iv, GCHandleType.Pinned);
            GCHandle gch_ib = GCHandle.Alloc(ib, GCHandleType.Pinned);
            GCHandle gch_ob = GCHandle.Alloc(ob, GCHandleType.Pinned);
            GCHandle gch_at = GCHandle.Alloc(at, GCHandleType.Pinned);

            try
            {
                // This one-shot path does not pass m_ctx, so it needs no prior Init or Begin and
                // leaves any streaming state on the handle untouched.
                CtxAesGcmOpensslDelegates.AesGcmEncrypt.Invoke(
                    gch_k.AddrOfPinnedObject().Add(ko), kc,
                    gch_aad.AddrOfPinnedObject().Add(aado), aadc,
                    gch_iv.AddrOfPinnedObject().Add(ivo), ivc,
                    gch_ib.AddrOfPinnedObject().Add(ibo), ibc,
                    gch_ob.AddrOfPinnedObject().Add(obo),
                    gch_at.AddrOfPinnedObject().Add(ato), atc);
            }
            finally
            {
                gch_k.Free();
                gch_aad.Free();
                gch_iv.Free();
                gch_ib.Free();
                gch_ob.Free();
                gch_at.Free();
            }
        }

        /// <summary>
        /// Performs authenticated decryption with a byte array as a key.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Decrypt(
            byte[] k, int ko, int kc,
            byte[] aad, int aado, int aadc,
            byte[] iv, int ivo, int ivc,
            byte[] ib, int ibo, int ibc,
            byte[] ob, int obo,
            byte[] at, int ato, int atc)
        {
            GCHandle gch_k = GCHandle.Alloc(k, GCHandleType.Pinned);
            GCHandle gch_aad = GCHandle.Alloc(aad, GCHandleType.Pinned);
            GCHandle gch_iv = GCHandle.Alloc(iv, GCHandleType.Pinned);
            GCHandle gch_ib = GCHandle.Alloc(ib, GCHandleType.Pinned);
            GCHandle gch_ob = GCHandle.Alloc(ob, GCHandleType.Pinned);
            GCHandle gch_at = GCHandle.Alloc(at, GCHandleType.Pinned);

            try
            {
                // The native result is reduced to a boolean: any positive value gives true, while
                // zero or a negative value gives false, e.g. 1 gives true, 0 and -1 give false.
                return CtxAesGcmOpensslDelegates.AesGcmDecrypt.Invoke(
                    gch_k.AddrOfPinnedObject().Add(ko), kc,
                    gch_aad.AddrOfPinnedObject().Add(aado), aadc,
                    gch_iv.AddrOfPinnedObject().Add(ivo), ivc,
                    gch_ib.AddrOfPinnedObject().Add(ibo), ibc,
                    gch_ob.AddrOfPinnedObject().Add(obo),
                    gch_at.AddrOfPinnedObject().Add(ato), atc) > 0;
            }
            finally
            {
                gch_k.Free();
                gch_aad.Free();
                gch_iv.Free();
                gch_ib.Free();
                gch_ob.Free();
                gch_at.Free();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            // Dispose(true) releases the context, and SuppressFinalize then keeps the finalizer
            // from running the same path again.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void Dispose(bool disposing)
        {
            // m_disposed makes a second Dispose a no-op; the disposing flag is never read, so the
            // finalizer path releases the native context just as explicit disposal does.
            if (this.m_disposed == false)
            {
                if (this.m_ctx != IntPtr.Zero)
                {
                    try
                    {
                        // Exceptions from the native destroy are swallowed so that disposal,
                        // including from the finalizer, does not throw.
                        CtxAesGcmOpensslDelegates.AesGcmCtxDestroy.Invoke(this.m_ctx);
                    }
                    catch
                    {
                    }
                    finally
                    {
                        // Zeroing the handle in finally means it is not handed to destroy again,
                        // even if destroy threw.
                        this.m_ctx = IntPtr.Zero;
                    }
                }

                this.m_disposed = true;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        ~AuthEncAesGcmOpenssl()
        {
            // Runs when Dispose was never called, releasing the native context during garbage
            // collection.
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
