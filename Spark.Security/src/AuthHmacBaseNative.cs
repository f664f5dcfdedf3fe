using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Spark.Security
{
    /// <summary>
    /// Provides functionality for computing hash-based message authentication codes (HMACs) - Base implementation.
    /// </summary>
    public abstract class AuthHmacBaseNative : IAuthAlgorithm, IDisposable
    {
        /// <summary>
        /// Gets the authentication size in bytes.
        /// </summary>
        public abstract int AuthSize { get; }

        /// <summary>
        /// Gets the auth type.
        /// </summary>
        public abstract AuthType AuthType { get; }

        /// <summary>
        /// Gets the hash type.
        /// </summary>
        public abstract HashType HashType { get; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected AuthHmacBaseNative()
        {
            // One HMAC context is created per instance; the concrete hash is chosen later in Init
            // through the virtual HashType.
            this.m_ctx = CtxBaseDelegates.CtxCreateL.Invoke(ContextType.CtxHmac);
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
                // HashType is a virtual call, so the derived class decides which hash the key is
                // bound to; Init must precede Begin.
                CtxBaseDelegates.HmacInit.Invoke(this.HashType, gch_k.AddrOfPinnedObject().Add(ko), (uint)kc, this.m_ctx);
            }
            finally
            {
                gch_k.Free();
            }
        }

        /// <summary>
        /// Begins authenticated message digest computation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Begin()
        {
            // Begin restarts the computation with the key from Init, so several messages can be
            // authenticated after a single Init.
            CtxBaseDelegates.HmacBegin.Invoke(this.m_ctx);
        }

        /// <summary>
        /// Begins authenticated message digest computation; the initialization vector is ignored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Begin(byte[] iv, int ivo, int ivc)
        {
            // HMAC has no IV, so the IV arguments are accepted only to satisfy the interface and
            // are never read.
            CtxBaseDelegates.HmacBegin.Invoke(this.m_ctx);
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
                CtxBaseDelegates.HmacUpdate.Invoke(this.m_ctx, gch_ib.AddrOfPinnedObject().Add(ibo), (uint)ibc);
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
                // The destination must have AuthSize bytes free from obo.
                CtxBaseDelegates.HmacEnd.Invoke(this.m_ctx, gch_ob.AddrOfPinnedObject().Add(obo));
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
            GCHandle gch_k = GCHandle.Alloc(k, GCHandleType.Pinned);
            GCHandle gch_ib = GCHandle.Alloc(ib, GCHandleType.Pinned);
            GCHandle gch_ob = GCHandle.Alloc(ob, GCHandleType.Pinned);

            try
            {
                // The one-shot path hashes directly with the key and does not use m_ctx.
                CtxBaseDelegates.Hmac.Invoke(
                    this.HashType,
                    gch_k.AddrOfPinnedObject().Add(ko), (uint)kc,
                    gch_ib.AddrOfPinnedObject().Add(ibo), (uint)ibc,
                    gch_ob.AddrOfPinnedObject().Add(obo));
            }
            finally
            {
                gch_k.Free();
                gch_ib.Free();
                gch_ob.Free();
            }
        }

        /// <summary>
        /// Computes authenticated message digest in one call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Auth(byte[] k, int ko, int kc, byte[] iv, int ivo, int ivc, byte[] ib, int ibo, int ibc, byte[] ob, int obo)
        {
            // The IV is dropped, as with Begin, because HMAC has none.
            this.Auth(k, ko, kc, ib, ibo, ibc, ob, obo);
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
            if (this.m_disposed == false)
            {
                if (this.m_ctx != IntPtr.Zero)
                {
                    try
                    {
                        // Native destroy errors are swallowed and the handle is cleared so that
                        // neither Dispose nor the finalizer throws.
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
        ~AuthHmacBaseNative()
        {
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
