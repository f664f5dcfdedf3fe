/*
 * Encrypts and decrypts AES in single-block, ECB and CBC form over 16-byte blocks, using one key
 * schedule that Init builds and every later call reuses. Init must run first, because each block
 * operation passes the stored schedule to the CompactAes routines, which serve both directions.
 * Shared BlockEncAes helpers add padding before encryption and remove it after decryption, and
 * each method returns the count of bytes produced.
 */
using System;
using System.Runtime.CompilerServices;
using Spark.Extensions;

namespace Spark.Security
{
	public class BlockEncAesCompact : IBlockEncAlgorithm, IDisposable
	{
		public int BlockLength { [MethodImpl(MethodImplOptions.NoInlining)] get { return 16; } }
		public int KeyLength { [MethodImpl(MethodImplOptions.NoInlining)] get { return _k; } }

		int _k;
		CompactAes.EncConfig _e;
		static byte[] _x = new byte[16];

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Init(CryptoMode cryptoMode, byte[] k, int ko, int kc)
        {
			_k = kc;
			_e = CompactAes.nimpl_init(k, ko, kc);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int EncryptBlock(byte[] ib, int ibo, byte[] ob, int obo)
		{
			CompactAes.nimpl_enc(_e, ib, ibo, ob, obo);
			return 16;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int EncryptEcb(PaddingMode paddingMode, byte[] ib, int ibo, int ibc, byte[] ob, int obo)
		{
			// z starts as the input length, and with padding on the loop reads z bytes from ib, so
			// ib needs room past ibc for the padded tail.
			int z = ibc;
			if (paddingMode != PaddingMode.None)
				z = BlockEncAes.AddPadding(16, paddingMode, ib, ibo, ibc);
			for (int o = 0; o < z; o += 16)
				CompactAes.nimpl_enc(_e, ib, ibo + o, ob, obo + o);
			return z;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int EncryptCbc(PaddingMode paddingMode, byte[] iv, int ivo, byte[] ib, int ibo, int ibc, byte[] ob, int obo)
		{
			int z = ibc;
			if (paddingMode != PaddingMode.None)
				z = BlockEncAes.AddPadding(16, paddingMode, ib, ibo, ibc);
			byte[] x = new byte[16];
			Buffer.BlockCopy(iv, ivo, x, 0, x.Length);
			for (int o = 0; o < z; o += 16) {
				// x carries the chaining value, first the IV and then each ciphertext block, so
				// each input block is XORed with the previous output and encrypted in place; for z
				// = 32, blocks go to offsets 0 and 16.
				BufferUtils.XorBlock128(x, 0, ib, ibo + o);
				CompactAes.nimpl_enc(_e, x, 0, x, 0);
				Buffer.BlockCopy(x, 0, ob, obo + o, 16);
			}
			return z;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int DecryptBlock(byte[] ib, int ibo, byte[] ob, int obo)
		{
			CompactAes.nimpl_dec(_e, ib, ibo, ob, obo);
			return 16;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int DecryptEcb(PaddingMode paddingMode, byte[] ib, int ibo, int ibc, byte[] ob, int obo)
		{
			// ibc should be a whole number of 16-byte blocks, and padding is stripped only after
			// every block is decrypted, so the returned length excludes it.
			for (int o = 0; o < ibc; o += 16)
				CompactAes.nimpl_dec(_e, ib, ibo + o, ob, obo + o);
			if (paddingMode != PaddingMode.None)
				return BlockEncAes.StripPadding(16, paddingMode, ob, obo, ibc);
			return ibc;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int DecryptCbc(PaddingMode paddingMode, byte[] iv, int ivo, byte[] ib, int ibo, int ibc, byte[] ob, int obo)
		{
			byte[] w = new byte[16];
			byte[] x = new byte[16];
			Buffer.BlockCopy(iv, ivo, x, 0, x.Length);
			for (int o = 0; o < ibc; o += 16) {
				// The ciphertext block is saved in w before decrypting because ob may be the same
				// buffer as ib, and that block is still needed as the next chaining value.
				Buffer.BlockCopy(ib, ibo + o, w, 0, 16);
				CompactAes.nimpl_dec(_e, ib, ibo + o, ob, obo + o);
				BufferUtils.XorBlock128(ob, obo + o, x, 0);
				Buffer.BlockCopy(w, 0, x, 0, 16);
			}
			if (paddingMode != PaddingMode.None)
				return BlockEncAes.StripPadding(16, paddingMode, ob, obo, ibc);
			return ibc;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Dispose() { }
	}
}
