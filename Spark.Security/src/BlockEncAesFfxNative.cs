/*
 * Wraps a native AES-FFX context that encrypts and decrypts 8-byte blocks, either singly or in CBC
 * form, with the chaining done inside native code. The constructor creates the context and Init
 * loads a key into it. Each operation pins the managed buffers and passes their raw addresses plus
 * offsets along with the context handle. ECB is refused with an exception, and the context is
 * released once, by Dispose or else by the finalizer.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Spark.Extensions;

namespace Spark.Security
{
	public class BlockEncAesFfxNative : IBlockEncAlgorithm, IDisposable
	{
		public int BlockLength { [MethodImpl(MethodImplOptions.NoInlining)] get { return 8; } }
		public int KeyLength { [MethodImpl(MethodImplOptions.NoInlining)] get { return 16; } }

		IntPtr _c;
		bool _disposed;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public BlockEncAesFfxNative()
        {
			// The native context exists from construction, before any key is loaded, and lives
			// until Dispose or finalization.
			_c = NativeMethods.FfxInitFunc.Invoke(ContextType.CtxAes);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Init(CryptoMode cryptoMode, byte[] k, int ko, int kc)
		{
			// Only the key's start address is passed, and kc and cryptoMode go unused, so how many
			// key bytes are read is decided by the native function.
			GCHandle kh = GCHandle.Alloc(k, GCHandleType.Pinned);
			try {
				NativeMethods.FfxInitKeyProc.Invoke(kh.AddrOfPinnedObject() + ko, _c);
			} finally {
				kh.Free();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int EncryptBlock(byte[] ib, int ibo, byte[] ob, int obo)
		{
			GCHandle ibh = GCHandle.Alloc(ib, GCHandleType.Pinned);
			GCHandle obh = GCHandle.Alloc(ob, GCHandleType.Pinned);
			try {
				NativeMethods.FfxEncBlockFunc.Invoke(_c, ibh.AddrOfPinnedObject() + ibo, obh.AddrOfPinnedObject() + obo);
				// The finally still unpins both buffers after the return value of 8 is set.
				return 8;
			} finally {
				ibh.Free();
				obh.Free();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int EncryptBlock28(byte[] ib, int ibo, byte[] ob, int obo)
		{
			GCHandle ibh = GCHandle.Alloc(ib, GCHandleType.Pinned);
			GCHandle obh = GCHandle.Alloc(ob, GCHandleType.Pinned);
			try {
				// Same shape as EncryptBlock, but through a separate native entry point, and it
				// also reports 8 bytes.
				NativeMethods.FfxEncBlock28Func.Invoke(_c, ibh.AddrOfPinnedObject() + ibo, obh.AddrOfPinnedObject() + obo);
				return 8;
			} finally {
				ibh.Free();
				obh.Free();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int EncryptEcb(PaddingMode paddingMode, byte[] ib, int ibo, int ibc, byte[] ob, int obo)
		{
			throw new InvalidOperationException("ECB cipher mode is not defined for AES-FFX.");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int EncryptCbc(PaddingMode paddingMode, byte[] iv, int ivo, byte[] ib, int ibo, int ibc, byte[] ob, int obo)
		{
			GCHandle ibh = GCHandle.Alloc(ib, GCHandleType.Pinned);
			GCHandle obh = GCHandle.Alloc(ob, GCHandleType.Pinned);
			try {
				// The whole length goes to native code as an unsigned count, iv and paddingMode
				// are not passed, and ibc is returned unchanged because no padding is added.
				NativeMethods.FfxEncCbcFunc.Invoke(_c, ibh.AddrOfPinnedObject() + ibo, (uint)ibc, obh.AddrOfPinnedObject() + obo);
				return ibc;
			} finally {
				ibh.Free();
				obh.Free();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int DecryptBlock(byte[] ib, int ibo, byte[] ob, int obo)
		{
			GCHandle ibh = GCHandle.Alloc(ib, GCHandleType.Pinned);
			GCHandle obh = GCHandle.Alloc(ob, GCHandleType.Pinned);
			try {
				NativeMethods.FfxDecBlockFunc.Invoke(_c, ibh.AddrOfPinnedObject() + ibo, obh.AddrOfPinnedObject() + obo);
				return 8;
			} finally {
				ibh.Free();
				obh.Free();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int DecryptBlock28(byte[] ib, int ibo, byte[] ob, int obo)
		{
			GCHandle ibh = GCHandle.Alloc(ib, GCHandleType.Pinned);
			GCHandle obh = GCHandle.Alloc(ob, GCHandleType.Pinned);
			try {
				NativeMethods.FfxDecBlock28Func.Invoke(_c, ibh.AddrOfPinnedObject() + ibo, obh.AddrOfPinnedObject() + obo);
				return 8;
			} finally {
				ibh.Free();
				obh.Free();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int DecryptEcb(PaddingMode paddingMode, byte[] ib, int ibo, int ibc, byte[] ob, int obo)
		{
			throw new InvalidOperationException("ECB cipher mode is not defined for AES-FFX.");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int DecryptCbc(PaddingMode paddingMode, byte[] iv, int ivo, byte[] ib, int ibo, int ibc, byte[] ob, int obo)
		{
			GCHandle ibh = GCHandle.Alloc(ib, GCHandleType.Pinned);
			GCHandle obh = GCHandle.Alloc(ob, GCHandleType.Pinned);
			try {
				// As in EncryptCbc, the IV and padding arguments are ignored and the input length
				// is returned as the output length.
				NativeMethods.FfxDecCbcFunc.Invoke(_c, ibh.AddrOfPinnedObject() + ibo, (uint)ibc, obh.AddrOfPinnedObject() + obo);
				return ibc;
			} finally {
				ibh.Free();
				obh.Free();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Dispose()
		{
			Dispose(true);
			// The context is already released at this point, so finalization is skipped.
			GC.SuppressFinalize(this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void Dispose(bool disposing)
		{
			// _disposed makes repeated calls do nothing. Exceptions from closing are swallowed and
			// _c is zeroed in finally, so the handle is never closed twice even if closing fails.
			if (!_disposed) {
				if (_c != IntPtr.Zero) {
					try {
						try {
							NativeMethods.FfxCloseProc.Invoke(_c);
						} catch { }
					} finally {
						_c = IntPtr.Zero;
					}
				}
				_disposed = true;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		~BlockEncAesFfxNative()
		{
			// Runs only when Dispose was never called; disposing is false here, but Dispose(bool)
			// treats both values the same way.
			Dispose(false);
		}
	}
}
