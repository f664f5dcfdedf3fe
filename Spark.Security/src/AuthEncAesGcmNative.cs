/*
 * Performs AES-GCM authenticated encryption and decryption through native calls, either streamed
 * on a native context owned by the instance or in a single call. Streaming needs Init with the key
 * and a CryptoMode, then Begin with the AAD and IV, Update for each chunk, and End to finish with
 * the tag buffer; Begin hands native code the mode that Init stored. Encrypt and Decrypt are
 * one-shot and use neither the context nor the stored mode. Arrays are pinned only while each
 * native call runs, and Dispose or the finalizer deletes the context once.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Spark.Security
{
    public class AuthEncAesGcmNative : IAuthEncAlgorithm, IDisposable
    {
        public AuthEncType AuthEncMode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return AuthEncType.Gcm; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AuthEncAesGcmNative()
        {
            // Created once and reused for every Init-to-End cycle until disposal.
            ctx = NativeMethods.SecNewContext(ContextType.CtxAesGcm);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Init(CryptoMode cryptoMode, byte[] k, int ko, int kc)
        {
            GCHandle hKey = GCHandle.Alloc(k, GCHandleType.Pinned);
            try
            {
                NativeMethods.SecInitializeAuthEnc(
                    UserDataPointer.ToSize(kc), UserDataPointer.FromArray(hKey.AddrOfPinnedObject(), ko), ctx);
                // mode is stored only after native initialization returns, so a call that throws
                // leaves the previous mode in place.
                mode = cryptoMode;
            }
            finally
            {
                hKey.Free();
            }
        }

        /// <summary>
        /// Init must come first: ctx needs a key, and mode from Init is passed along with the AAD
        /// and IV.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Begin(byte[] aad, int aado, int aadc,
            byte[] iv, int ivo, int ivc)
        {
            GCHandle hAad = GCHandle.Alloc(aad, GCHandleType.Pinned);
            GCHandle hIv = GCHandle.Alloc(iv, GCHandleType.Pinned);
            try
            {
                // Both lengths are cast to uint, and both arrays are unpinned in the finally even
                // if the native call throws.
                NativeMethods.SecBeginAuthEnc(
                    ctx, mode, UserDataPointer.FromArray(hAad.AddrOfPinnedObject(), aado), (uint)aadc,
                    UserDataPointer.FromArray(hIv.AddrOfPinnedObject(), ivo), (uint)ivc);
            }
            finally
            {
                hAad.Free();
                hIv.Free();
            }
        }

        /// <summary>
        /// Processes one chunk into ob at obo and returns the native result unchanged; no output
        /// length is passed, so the caller must size ob for whatever native code writes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int Update(byte[] ib, int ibo, int ibc,
            byte[] ob, int obo)
        {
            GCHandle hIb = GCHandle.Alloc(ib, GCHandleType.Pinned);
            GCHandle hOb = GCHandle.Alloc(ob, GCHandleType.Pinned);
            try
            {
                return NativeMethods.SecUpdateAuthEnc(
                    ctx, UserDataPointer.FromArray(hIb.AddrOfPinnedObject(), ibo), (uint)ibc,
                    UserDataPointer.FromArray(hOb.AddrOfPinnedObject(), obo));
            }
            finally
            {
                hIb.Free();
                hOb.Free();
            }
        }

        /// <summary>
        /// Finishes the stream: output goes to ob at obo, the tag buffer at[ato] with length atc is
        /// handed to native code, and the int result is returned unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int End(byte[] ob, int obo, byte[] at, int ato, int atc)
        {
            GCHandle hOb = GCHandle.Alloc(ob, GCHandleType.Pinned);
            GCHandle hAt = GCHandle.Alloc(at, GCHandleType.Pinned);
            try
            {
                return NativeMethods.SecCloseAuthEnc(
                    ctx, UserDataPointer.FromArray(hOb.AddrOfPinnedObject(), obo),
                    UserDataPointer.FromArray(hAt.AddrOfPinnedObject(), ato), (uint)atc);
            }
            finally
            {
                hOb.Free();
                hAt.Free();
            }
        }

        /// <summary>
        /// One-shot encryption with its own key, independent of ctx and mode; the tag buffer is
        /// passed as at[ato] with length atc.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Encrypt(byte[] k, int ko, int kc,
            byte[] aad, int aado, int aadc,
            byte[] iv, int ivo, int ivc,
            byte[] ib, int ibo, int ibc,
            byte[] ob, int obo, byte[] at, int ato, int atc)
        {
            // All six handles are pinned before the try and all six are freed in the finally
            // whatever the native call does.
            GCHandle hKey = GCHandle.Alloc(k, GCHandleType.Pinned);
            GCHandle hAad = GCHandle.Alloc(aad, GCHandleType.Pinned);
            GCHandle hIv = GCHandle.Alloc(iv, GCHandleType.Pinned);
            GCHandle hIb = GCHandle.Alloc(ib, GCHandleType.Pinned);
            GCHandle hOb = GCHandle.Alloc(ob, GCHandleType.Pinned);
            GCHandle hAt = GCHandle.Alloc(at, GCHandleType.Pinned);
            try
            {
                NativeMethods.AuthEncrypt(
                    UserDataPointer.ToSize(kc), UserDataPointer.FromArray(hKey.AddrOfPinnedObject(), ko),
                    UserDataPointer.FromArray(hAad.AddrOfPinnedObject(), aado), (uint)aadc,
                    UserDataPointer.FromArray(hIv.AddrOfPinnedObject(), ivo), (uint)ivc,
                    UserDataPointer.FromArray(hIb.AddrOfPinnedObject(), ibo), (uint)ibc,
                    UserDataPointer.FromArray(hOb.AddrOfPinnedObject(), obo),
                    UserDataPointer.FromArray(hAt.AddrOfPinnedObject(), ato), (uint)atc);
            }
            finally
            {
                hKey.Free();
                hAad.Free();
                hIv.Free();
                hIb.Free();
                hOb.Free();
                hAt.Free();
            }
        }

        /// <summary>
        /// One-shot decryption with the same argument layout as Encrypt; the bool from native code
        /// is returned directly, and nothing here clears ob when it is false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Decrypt(byte[] k, int ko, int kc,
            byte[] aad, int aado, int aadc,
            byte[] iv, int ivo, int ivc,
            byte[] ib, int ibo, int ibc,
            byte[] ob, int obo, byte[] at, int ato, int atc)
        {
            GCHandle hKey = GCHandle.Alloc(k, GCHandleType.Pinned);
            GCHandle hAad = GCHandle.Alloc(aad, GCHandleType.Pinned);
            GCHandle hIv = GCHandle.Alloc(iv, GCHandleType.Pinned);
            GCHandle hIb = GCHandle.Alloc(ib, GCHandleType.Pinned);
            GCHandle hOb = GCHandle.Alloc(ob, GCHandleType.Pinned);
            GCHandle hAt = GCHandle.Alloc(at, GCHandleType.Pinned);
            try
            {
                return NativeMethods.AuthDecrypt(
                    UserDataPointer.ToSize(kc), UserDataPointer.FromArray(hKey.AddrOfPinnedObject(), ko),
                    UserDataPointer.FromArray(hAad.AddrOfPinnedObject(), aado), (uint)aadc,
                    UserDataPointer.FromArray(hIv.AddrOfPinnedObject(), ivo), (uint)ivc,
                    UserDataPointer.FromArray(hIb.AddrOfPinnedObject(), ibo), (uint)ibc,
                    UserDataPointer.FromArray(hOb.AddrOfPinnedObject(), obo),
                    UserDataPointer.FromArray(hAt.AddrOfPinnedObject(), ato), (uint)atc);
            }
            finally
            {
                hKey.Free();
                hAad.Free();
                hIv.Free();
                hIb.Free();
                hOb.Free();
                hAt.Free();
            }
        }

        /* IDisposable */

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void Dispose(bool disposing)
        {
            // The disposed flag turns repeat Dispose calls into no-ops.
            if (!disposed)
            {
                if (ctx != IntPtr.Zero)
                {
                    try
                    {
                        // Native delete failures are swallowed and ctx is zeroed regardless, so
                        // disposal does not throw and the same context is never deleted twice.
                        try
                        {
                            NativeMethods.SecDeleteContext(ctx);
                        }
                        catch
                        {
                        }
                    }
                    finally
                    {
                        ctx = IntPtr.Zero;
                    }
                }
                disposed = true;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        ~AuthEncAesGcmNative()
        {
            // Finalizer for instances never disposed; it releases the native context through the
            // same path as Dispose.
            Dispose(false);
        }

        /// <summary>
        /// Native context handle, set to zero once disposed.
        /// </summary>
        IntPtr ctx;
        CryptoMode mode;
        bool disposed;
    }
}
