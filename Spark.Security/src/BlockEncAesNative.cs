/*
 * Exposes a native AES engine, reached through Win32Native, behind IBlockEncAlgorithm. Init lazily
 * acquires one context for encryption (m_worker) and a separate one for decryption (m_workerInv),
 * then loads the key into the chosen one. The block, ECB and CBC methods pin the caller's managed
 * arrays, pass pointers at the given offsets to the matching native call, and unpin in finally.
 * Encrypt methods use only m_worker and decrypt methods only m_workerInv, so Init must run with
 * the matching CryptoMode before each direction is used. Dispose or the finalizer closes whichever
 * contexts exist, once.
 */
using System.Runtime.CompilerServices;
using System;
using System.Runtime.InteropServices;

namespace Spark.Security
{
    public class BlockEncAesNative
        : IBlockEncAlgorithm
    {
        /// <summary>
        /// Both handles start at zero, meaning no native context has been acquired yet; Init
        /// creates them on first use.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public BlockEncAesNative()
        {
            m_worker = IntPtr.Zero;
            m_workerInv = IntPtr.Zero;
        }

        /// <summary>
        /// Fixed at 16 bytes, the AES block size, independent of key length.
        /// </summary>
        public int BlockLength
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return 16; }
        }

        /// <summary>
        /// Holds kc from the most recent successful Init, whichever direction it was; stays 0 until
        /// Init completes.
        /// </summary>
        int m_keyLen = 0;
        public int KeyLength
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return m_keyLen; }
        }

        /// <summary>
        /// The key array is pinned only for the duration of the native calls and freed in finally
        /// even if AcquireContext or SetWorkMode throws. The key length kc is mapped to a work mode
        /// by ToWorkMode, so it selects the AES variant. A repeat Init for the same direction
        /// reuses the existing context and only reloads the key. A mode other than Encrypt or
        /// Decrypt touches no context but still updates m_keyLen.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public void Init(CryptoMode cryptoMode, byte[] k, int ko, int kc)
        {
            GCHandle keyH = GCHandle.Alloc(k, GCHandleType.Pinned);
            try
            {
                if (cryptoMode == CryptoMode.Encrypt)
                {
                    if (m_worker == IntPtr.Zero)
                    {
                        m_worker = Win32Native.AcquireContext(ContextType.CtxAes);
                    }
                    // The key pointer is the pinned array's base address advanced by ko, so the
                    // key is taken starting at k[ko].
                    Win32Native.SetWorkMode(kc.ToWorkMode(), CryptoMode.Encrypt, keyH.AddrOfPinnedObject().Offset(ko), m_worker);
                }
                else if (cryptoMode == CryptoMode.Decrypt)
                {
                    if (m_workerInv == IntPtr.Zero)
                    {
                        m_workerInv = Win32Native.AcquireContext(ContextType.CtxAes);
                    }
                    Win32Native.SetWorkMode(kc.ToWorkMode(), CryptoMode.Decrypt, keyH.AddrOfPinnedObject().Offset(ko), m_workerInv);
                }
            }
            finally
            {
                keyH.Free();
            }
            // Set only after the finally block, so an exception during Init leaves the previous
            // length in place.
            m_keyLen = kc;
        }

        /// <summary>
        /// Transforms one block from ib[ibo] into ob[obo] with the encryption context and always
        /// reports 16, whatever the native call returns.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public int EncryptBlock(byte[] ib, int ibo, byte[] ob, int obo)
        {
            GCHandle iB = GCHandle.Alloc(ib, GCHandleType.Pinned);
            GCHandle oB = GCHandle.Alloc(ob, GCHandleType.Pinned);
            try
            {
                Win32Native.EncryptBlock(m_worker,
                                            iB.AddrOfPinnedObject().Offset(ibo),
                                            oB.AddrOfPinnedObject().Offset(obo));
                return 16;
            }
            finally
            {
                iB.Free();
                oB.Free();
            }
        }

        /// <summary>
        /// Input length is passed as unsigned and the native return value is cast back to int as
        /// the number of bytes written; the padding mode goes through unchanged.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public int EncryptEcb(PaddingMode paddingMode, byte[] ib, int ibo, int ibc, byte[]  ob, int obo)
        {
            GCHandle iB = GCHandle.Alloc(ib, GCHandleType.Pinned);
            GCHandle oB = GCHandle.Alloc(ob, GCHandleType.Pinned);
            try
            {
                return (int)Win32Native.EncryptEcb(m_worker, paddingMode,
                                         iB.AddrOfPinnedObject().Offset(ibo), (uint)ibc,
                                         oB.AddrOfPinnedObject().Offset(obo));
            }
            finally
            {
                iB.Free();
                oB.Free();
            }
        }

        /// <summary>
        /// The IV array is pinned as well, so three handles are held and all three are released in
        /// finally.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public int EncryptCbc(PaddingMode paddingMode, byte[] iv, int ivo, byte[] ib, int ibo, int ibc, byte[] ob, int obo)
        {
            GCHandle iV = GCHandle.Alloc(iv, GCHandleType.Pinned);
            GCHandle iB = GCHandle.Alloc(ib, GCHandleType.Pinned);
            GCHandle oB = GCHandle.Alloc(ob, GCHandleType.Pinned);
            try
            {
                return (int)Win32Native.EncryptCbc(m_worker, iV.AddrOfPinnedObject().Offset(ivo), paddingMode,
                                         iB.AddrOfPinnedObject().Offset(ibo), (uint)ibc,
                                         oB.AddrOfPinnedObject().Offset(obo));
            }
            finally
            {
                iV.Free();
                iB.Free();
                oB.Free();
            }
        }

        static byte[] zero16 = new byte[16];

        /// <summary>
        /// Uses m_workerInv, so it depends on an earlier Init with CryptoMode.Decrypt rather than
        /// Encrypt.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public int DecryptBlock(byte[] ib, int ibo, byte[] ob, int obo)
        {
            GCHandle iB = GCHandle.Alloc(ib, GCHandleType.Pinned);
            GCHandle oB = GCHandle.Alloc(ob, GCHandleType.Pinned);
            try
            {
                Win32Native.DecryptBlock(m_workerInv,
                                      iB.AddrOfPinnedObject().Offset(ibo),
                                      oB.AddrOfPinnedObject().Offset(obo));
                return 16;
            }
            finally
            {
                iB.Free();
                oB.Free();
            }
        }

        /// <summary>
        /// Mirrors EncryptEcb but on the decryption context; the returned count comes from the
        /// native side.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public int DecryptEcb(PaddingMode paddingMode, byte[] ib, int ibo, int ibc, byte[] ob, int obo)
        {
            GCHandle iB = GCHandle.Alloc(ib, GCHandleType.Pinned);
            GCHandle oB = GCHandle.Alloc(ob, GCHandleType.Pinned);
            try
            {
                return (int)Win32Native.DecryptEcb(m_workerInv, paddingMode,
                                           iB.AddrOfPinnedObject().Offset(ibo), (uint)ibc,
                                           oB.AddrOfPinnedObject().Offset(obo));
            }
            finally
            {
                iB.Free();
                oB.Free();
            }
        }

        /// <summary>
        /// Same pinning pattern as EncryptCbc, with the IV passed to the decryption context.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public int DecryptCbc(PaddingMode paddingMode, byte[] iv, int ivo, byte[] ib, int ibo, int ibc, byte[] ob, int obo)
        {
            GCHandle iV = GCHandle.Alloc(iv, GCHandleType.Pinned);
            GCHandle iB = GCHandle.Alloc(ib, GCHandleType.Pinned);
            GCHandle oB = GCHandle.Alloc(ob, GCHandleType.Pinned);
            try
            {
                return (int)Win32Native.DecryptCbc(m_workerInv, iV.AddrOfPinnedObject().Offset(ivo), paddingMode,
                                           iB.AddrOfPinnedObject().Offset(ibo), (uint)ibc,
                                           oB.AddrOfPinnedObject().Offset(obo));
            }
            finally
            {
                iV.Free();
                iB.Free();
                oB.Free();
            }
        }

        /// <summary>
        /// The finalizer is suppressed because the native contexts have just been released.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Each handle is closed on its own; exceptions from CloseContext are swallowed so the
        /// second handle is still closed and m_disposed is still set. The inner finally zeroes the
        /// field, so a handle is never closed twice. The disposing flag is not consulted, so the
        /// finalizer path does the same work.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected virtual void Dispose(bool disposing)
        {
            if (!m_disposed)
            {
                if (m_worker != IntPtr.Zero)
                {
                    try
                    {
                        try
                        {
                            Win32Native.CloseContext(m_worker);
                        }
                        catch
                        {
                        }
                    }
                    finally
                    {
                        m_worker = IntPtr.Zero;
                    }
                }
                if (m_workerInv != IntPtr.Zero)
                {
                    try
                    {
                        try
                        {
                            Win32Native.CloseContext(m_workerInv);
                        }
                        catch
                        {
                        }
                    }
                    finally
                    {
                        m_workerInv = IntPtr.Zero;
                    }
                }
                m_disposed = true;
            }
        }

        /// <summary>
        /// Releases the native contexts when Dispose was never called.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        ~BlockEncAesNative()
        {
            Dispose(false);
        }

        /// <summary>
        /// Zero means no context has been acquired or it has already been closed; Init and Dispose
        /// both test for this.
        /// </summary>
        IntPtr m_worker = IntPtr.Zero;
        IntPtr m_workerInv = IntPtr.Zero;
        bool m_disposed = false;
    }
}
