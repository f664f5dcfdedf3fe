/*
 * Provides AES single-block, ECB and CBC operations over 16-byte blocks through BaseFastTable,
 * which keeps separate forward and inverse key schedules. Init builds only the schedule for the
 * requested mode, so an instance is set up for one direction: encryption methods read _ee and
 * decryption methods read _de. Shared BlockEncAes helpers add padding before encryption and strip
 * it after decryption, and each method returns the byte count produced.
 */
using System;
using System.Runtime.CompilerServices;
using Spark.Extensions;

namespace Spark.Security
{
	public class BlockEncAesFastTable : IBlockEncAlgorithm, IDisposable
	{
		public int BlockLength { [MethodImpl(MethodImplOptions.NoInlining)] get { return 16; } }
		public int KeyLength { [MethodImpl(MethodImplOptions.NoInlining)] get { return _k; } }

		int _k;
		BaseFastTable.EncConfig _ee;
		BaseFastTable.EncConfig _de;
		static byte[] _x = new byte[16];

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Init(CryptoMode cryptoMode, byte[] k, int ko, int kc)
        {
			_k = kc;
			// Any other mode leaves both schedules unset and records only the key length.
			if (cryptoMode == CryptoMode.Encrypt)
				_ee = BaseFastTable.nimpl_init(k, ko, kc);
			else if (cryptoMode == CryptoMode.Decrypt)
				_de = BaseFastTable.nimpl_inv_init(k, ko, kc);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int EncryptBlock(byte[] ib, int ibo, byte[] ob, int obo)
		{
			// _ee is set only when Init ran with CryptoMode.Encrypt.
			BaseFastTable.nimpl_enc(_ee, ib, ibo, ob, obo);
			return 16;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int EncryptEcb(PaddingMode paddingMode, byte[] ib, int ibo, int ibc, byte[] ob, int obo)
		{
			int z = ibc;
			// With padding on, the loop reads z bytes from ib, so ib must have room past ibc for
			// the padded tail.
			if (paddingMode != PaddingMode.None)
				z = BlockEncAes.AddPadding(16, paddingMode, ib, ibo, ibc);
			for (int o = 0; o < z; o += 16)
				BaseFastTable.nimpl_enc(_ee, ib, ibo + o, ob, obo + o);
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
				// x starts as the IV and then holds each ciphertext block, which is XORed into the
				// next plaintext block before that block is encrypted in place and copied out.
				BufferUtils.XorBlock128(x, 0, ib, ibo + o);
				BaseFastTable.nimpl_enc(_ee, x, 0, x, 0);
				Buffer.BlockCopy(x, 0, ob, obo + o, 16);
			}
			return z;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int DecryptBlock(byte[] ib, int ibo, byte[] ob, int obo)
		{
			// _de is set only when Init ran with CryptoMode.Decrypt.
			BaseFastTable.nimpl_dec(_de, ib, ibo, ob, obo);
			return 16;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int DecryptEcb(PaddingMode paddingMode, byte[] ib, int ibo, int ibc, byte[] ob, int obo)
		{
			for (int o = 0; o < ibc; o += 16)
				BaseFastTable.nimpl_dec(_de, ib, ibo + o, ob, obo + o);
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
				// The ciphertext is copied to w first because ob may overlap ib, and the block
				// becomes the next chaining value after this block's output is XORed with the
				// previous one.
				Buffer.BlockCopy(ib, ibo + o, w, 0, 16);
				BaseFastTable.nimpl_dec(_de, ib, ibo + o, ob, obo + o);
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
