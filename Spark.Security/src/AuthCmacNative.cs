/*
 * Computes 16-byte AES-CMAC tags through native calls, either step by step on a native context
 * held by the instance or in a single call. The step-by-step path needs Init with the key, then
 * Begin, any number of Update calls, then End, all acting on the shared context handle. The
 * one-shot Auth overloads do not use that context. Each method pins the managed arrays only while
 * its native call runs, and Dispose or the finalizer deletes the context once.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Spark.Security
{
    public class AuthCmacNative : IAuthAlgorithm, IDisposable
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AuthCmacNative()
        {
            // The context is created once here and reused by every Init, Begin, Update and End
            // cycle until disposal.
            ctx = NativeMethods.SecNewContext(ContextType.CtxAesCmac);
        }

        public int AuthSize
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 16; }
        }

        public AuthType AuthType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return AuthType.Cmac; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Init(byte[] k, int ko, int kc)
        {
            // Pinning keeps the GC from moving k while native code reads through the raw pointer;
            // FromArray offsets that pointer by ko and ToSize(kc) passes the key length.
            GCHandle hKey = GCHandle.Alloc(k, GCHandleType.Pinned);
            try
            {
                NativeMethods.SecInitializeAuth(
                    UserDataPointer.ToSize(kc), UserDataPointer.FromArray(hKey.AddrOfPinnedObject(), ko), ctx);
            }
            finally
            {
                hKey.Free();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Begin()
        {
            NativeMethods.SecBeginAuth(ctx);
        }

        /// <summary>
        /// The IV arguments are ignored, so this behaves exactly like Begin().
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Begin(byte[] iv, int ivo, int ivc)
        {
            Begin();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Update(byte[] ib, int ibo, int ibc)
        {
            GCHandle hIb = GCHandle.Alloc(ib, GCHandleType.Pinned);
            try
            {
                NativeMethods.SecUpdateAuthenticate(
                    ctx, UserDataPointer.FromArray(hIb.AddrOfPinnedObject(), ibo), (uint)ibc);
            }
            finally
            {
                hIb.Free();
            }
        }

        /// <summary>
        /// The tag is written starting at ob[obo]; no length is passed to native code, so the
        /// caller must leave AuthSize (16) bytes free there.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void End(byte[] ob, int obo)
        {
            GCHandle hOb = GCHandle.Alloc(ob, GCHandleType.Pinned);
            try
            {
                NativeMethods.SecCloseAuth(
                    ctx, UserDataPointer.FromArray(hOb.AddrOfPinnedObject(), obo));
            }
            finally
            {
                hOb.Free();
            }
        }

        /// <summary>
        /// One-shot variant that takes its own key and does not use ctx.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Auth(byte[] k, int ko, int kc,
            byte[] ib, int ibo, int ibc,
            byte[] ob, int obo)
        {
            GCHandle hKey = GCHandle.Alloc(k, GCHandleType.Pinned);
            GCHandle hIb = GCHandle.Alloc(ib, GCHandleType.Pinned);
            GCHandle hOb = GCHandle.Alloc(ob, GCHandleType.Pinned);
            try
            {
                NativeMethods.Authenticate(
                    UserDataPointer.ToSize(kc), UserDataPointer.FromArray(hKey.AddrOfPinnedObject(), ko),
                    UserDataPointer.FromArray(hIb.AddrOfPinnedObject(), ibo), (uint)ibc,
                    UserDataPointer.FromArray(hOb.AddrOfPinnedObject(), obo));
            }
            finally
            {
                hKey.Free();
                hIb.Free();
                hOb.Free();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Auth(byte[] k, int ko, int kc,
            byte[] iv, int ivo, int ivc,
            byte[] ib, int ibo, int ibc,
            byte[] ob, int obo)
        {
            // The IV is dropped and the call forwards to the overload without one.
            Auth(k, ko, kc, ib, ibo, ibc, ob, obo);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] Auth(byte[] k, byte[] ib)
        {
            // A null key is passed on with length 0 rather than failing here, while a null ib
            // throws NullReferenceException on ib.Length.
            return Auth(k, 0, k == null ? 0 : k.Length, ib, 0, ib.Length);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] Auth(byte[] k, int ko, int kc,
            byte[] ib, int ibo, int ibc)
        {
            // A fresh buffer the size of AuthSize; its address goes to native code without an
            // offset because the tag fills it from index 0.
            byte[] ob = new byte[16];
            GCHandle hKey = GCHandle.Alloc(k, GCHandleType.Pinned);
            GCHandle hIb = GCHandle.Alloc(ib, GCHandleType.Pinned);
            GCHandle hOb = GCHandle.Alloc(ob, GCHandleType.Pinned);
            try
            {
                NativeMethods.Authenticate(
                    UserDataPointer.ToSize(kc), UserDataPointer.FromArray(hKey.AddrOfPinnedObject(), ko),
                    UserDataPointer.FromArray(hIb.AddrOfPinnedObject(), ibo), (uint)ibc,
                    hOb.AddrOfPinnedObject());
            }
            finally
            {
                hKey.Free();
                hIb.Free();
                hOb.Free();
            }
            return ob;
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
            // The disposed flag turns later Dispose calls into no-ops.
            if (!disposed)
            {
                if (ctx != IntPtr.Zero)
                {
                    try
                    {
                        // Errors from the native delete are swallowed so disposal, including from
                        // the finalizer, does not throw, and the finally still clears ctx.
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
        ~AuthCmacNative()
        {
            // Finalizer path for instances never disposed; disposing is false, but the native
            // context is released the same way.
            Dispose(false);
        }

        IntPtr ctx;
        bool disposed;
    }
}
