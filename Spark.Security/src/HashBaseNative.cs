/*
 * Wraps a native hashing context whose handle this object owns. The constructor obtains the
 * handle, Begin, Update and End run a message through it, and CloneContext copies it for a derived
 * Clone. Dispose or the finalizer releases it exactly once. Each managed array handed to native
 * code is pinned with a GCHandle only for that call, and the handle is freed in a finally block.
 * Derived classes choose only the digest size and the HashType passed on Begin and Hash.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Spark.Security
{
    /// <summary>
    /// Hashing on a native SHA context: Begin starts a message, Update adds to it, End writes the
    /// digest; Hash does all three without the context.
    /// </summary>
    public abstract class HashBaseNative : IHashAlgorithm, IDisposable
    {
        public abstract int HashSize { get; }

        public abstract HashType HashType { get; }

        /// <summary>
        /// The hash type reaches the context only through Begin, so a new object needs Begin before
        /// Update or End.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected HashBaseNative()
            : this(CtxBaseDelegates.CtxCreateL.Invoke(ContextType.CtxSha))
        {
        }

        /// <summary>
        /// Takes over a context the caller made (a clone).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected HashBaseNative(IntPtr ctx)
        {
            // This object now owns ctx and destroys it on Dispose, so the caller must not free it.
            this.m_ctx = ctx;
        }

        /// <summary>
        /// A copy of the running context, for use by the derived class's Clone.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected IntPtr CloneContext()
        {
            // The copy is a separate native context, released by whichever object wraps it,
            // independently of this one.
            return Internal.Native.CloneContextFunc.Invoke(ContextType.CtxSha, this.m_ctx);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Begin()
        {
            // Reads HashType on every call, so the type chosen by the derived class applies to
            // each new message.
            Internal.Native.ShaInitFunc.Invoke(this.HashType, this.m_ctx);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Update(byte[] ib, int ibo, int ibc)
        {
            GCHandle gch_ib = GCHandle.Alloc(ib, GCHandleType.Pinned);
            try
            {
                // The pinned address is offset by ibo, so native code reads ibc bytes starting at
                // ib[ibo] while the pin keeps that address fixed.
                Internal.Native.ShaUpdateFunc.Invoke(this.m_ctx, gch_ib.AddrOfPinnedObject().Add(ibo), (uint)ibc);
            }
            finally
            {
                gch_ib.Free();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void End(byte[] ob, int obo)
        {
            GCHandle gch_ob = GCHandle.Alloc(ob, GCHandleType.Pinned);
            try
            {
                // ob needs room for HashSize bytes from obo, where the digest is written.
                Internal.Native.ShaEndFunc.Invoke(this.m_ctx, gch_ob.AddrOfPinnedObject().Add(obo));
            }
            finally
            {
                gch_ob.Free();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Hash(byte[] ib, int ibo, int ibc, byte[] ob, int obo)
        {
            GCHandle gch_ib = GCHandle.Alloc(ib, GCHandleType.Pinned);
            GCHandle gch_ob = GCHandle.Alloc(ob, GCHandleType.Pinned);
            try
            {
                // Uses no context, so it never disturbs a message being built with Begin, Update
                // and End.
                Internal.Native.ShaHashFunc.Invoke(this.HashType, gch_ib.AddrOfPinnedObject().Add(ibo), (uint)ibc, gch_ob.AddrOfPinnedObject().Add(obo));
            }
            finally
            {
                gch_ib.Free();
                gch_ob.Free();
            }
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
            // The flag turns repeated Dispose calls into no-ops.
            if (this.m_disposed == false)
            {
                if (this.m_ctx != IntPtr.Zero)
                {
                    // The context is unmanaged, so it is released on both paths, disposing or
                    // finalizing. A failure while destroying it is swallowed so neither path
                    // throws from here, and the handle is cleared either way.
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
        ~HashBaseNative()
        {
            this.Dispose(false);
        }

        private IntPtr m_ctx;

        private bool m_disposed;
    }

    public class HashSha1Native : HashBaseNative
    {
        public override int HashSize { [MethodImpl(MethodImplOptions.NoInlining)] get { return Constants.SHA1_DIGEST_SIZE; } }
        public override HashType HashType { [MethodImpl(MethodImplOptions.NoInlining)] get { return HashType.Sha1; } }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public HashSha1Native()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private HashSha1Native(IntPtr ctx)
            : base(ctx)
        {
        }

        /// <summary>
        /// An independent copy holding the message hashed so far.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HashSha1Native Clone()
        {
            // The new object owns the cloned context, so disposing one does not affect the other.
            return new HashSha1Native(CloneContext());
        }
    }

    public class HashSha256Native : HashBaseNative
    {
        public override int HashSize { [MethodImpl(MethodImplOptions.NoInlining)] get { return Constants.SHA256_DIGEST_SIZE; } }
        public override HashType HashType { [MethodImpl(MethodImplOptions.NoInlining)] get { return HashType.Sha256; } }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public HashSha256Native()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private HashSha256Native(IntPtr ctx)
            : base(ctx)
        {
        }

        /// <summary>
        /// An independent copy holding the message hashed so far.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HashSha256Native Clone()
        {
            return new HashSha256Native(CloneContext());
        }
    }
}
