/*
 * Implements IBlockEncAlgorithm on top of System.Security.Cryptography.Aes, with the provider
 * chosen by the name given to the constructor. Init only copies the key; every encrypt or decrypt
 * call creates a fresh Aes object with the requested mode and padding, builds a transform from the
 * stored key and m_iv, runs it and disposes it. The public block, ECB and CBC methods all funnel
 * into TransformBlock or ReverseTransformBlock, differing only in cipher mode, padding and which
 * IV is copied into m_iv. m_iv is overwritten on each call and shared by both directions.
 */
using System.Runtime.CompilerServices;
using System;
using SSC = System.Security.Cryptography;

namespace Spark.Security
{
    public abstract class BlockEncAesNetBase
        : IBlockEncAlgorithm
    {
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected BlockEncAesNetBase(string aesImpName)
        {
            // Sized from BlockLength, so it is 16 bytes and replaces the array from the field
            // initializer.
            m_iv = new byte[BlockLength];
            m_aesImpName = aesImpName;
        }

        public int BlockLength
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return 16; }
        }

        /// <summary>
        /// Reads the copied key, so before Init m_key is null and this getter throws.
        /// </summary>
        public int KeyLength
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return m_key.Length; }
        }
        
        /// <summary>
        /// cryptoMode is ignored: the same copied key serves both encryption and decryption.
        /// Copying means later changes to k do not affect this instance.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public void Init(CryptoMode cryptoMode, byte[] k, int ko, int kc)
        {
            m_key = new byte[kc];
            System.Buffer.BlockCopy(k, ko, m_key, 0, kc);
            m_keyofs = ko;
            m_keylen = kc;
        }

        /// <summary>
        /// Whole blocks go through TransformBlock and the remainder through TransformFinalBlock,
        /// which applies padding. With PKCS7, 37 input bytes give fullBlockSize 32, the last 5
        /// bytes pad out to 16, and 48 is returned; 32 input bytes still produce a final padding
        /// block, giving 48.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        int TransformBlock(SSC.CipherMode cipherMode,
                           SSC.PaddingMode paddingMode,
                           byte[] vector, int voffset,
                           byte[] inBuffer, int ibuffofs, int ibuffcnt,
                           byte[] outBuffer, int obuffofs)
        {
            using (SSC.Aes aes = SSC.Aes.Create(m_aesImpName))
            {
                aes.Mode = cipherMode;
                aes.Padding = paddingMode;
                if (vector != null)
                {
                    // When vector is null, m_iv keeps whatever the previous call left in it.
                    System.Buffer.BlockCopy(vector, voffset, m_iv, 0, BlockLength);
                }
                using (SSC.ICryptoTransform transform = aes.CreateEncryptor(m_key, m_iv))
                {
                    int fullBlockSize = BlockLength * (ibuffcnt / BlockLength);
                    if (fullBlockSize > 0)
                        transform.TransformBlock(inBuffer, ibuffofs,
                                                 fullBlockSize, outBuffer, obuffofs);
                    byte[] lb = transform.TransformFinalBlock(inBuffer, ibuffofs + fullBlockSize,
                                                                   ibuffcnt - fullBlockSize);
                    // The final bytes are written directly after the whole-block output, so ob
                    // must have room for the padded length.
                    lb.CopyTo(outBuffer, obuffofs + fullBlockSize);
                    return fullBlockSize + lb.Length;   // Always return at least as big buffer space as being processed
                }
            }
        }

        /// <summary>
        /// Exactly BlockLength bytes with no padding, so the result is always 16.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public int EncryptBlock(byte[] ib, int ibo, byte[] ob, int obo)
        {
            return TransformBlock(SSC.CipherMode.ECB, SSC.PaddingMode.None,
                                  zero16, 0,
                                  ib, ibo, BlockLength, ob, obo);
        }

        /// <summary>
        /// The library's PaddingMode is cast straight to SSC.PaddingMode, so the numeric values of
        /// the two enums must correspond.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public int EncryptEcb(PaddingMode paddingMode, byte[] ib, int ibo, int ibc, byte[] ob, int obo)
        {
            return TransformBlock(SSC.CipherMode.ECB, (SSC.PaddingMode)paddingMode,
                                  zero16, 0,
                                  ib, ibo, ibc, ob, obo);
        }

        /// <summary>
        /// The caller's IV at ivo is copied into m_iv before the transform is built.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public int EncryptCbc(PaddingMode paddingMode, byte[] iv, int ivo, byte[] ib, int ibo, int ibc, byte[] ob, int obo)
        {
            return TransformBlock(SSC.CipherMode.CBC, (SSC.PaddingMode)paddingMode,
                                  iv, ivo,
                                  ib, ibo, ibc, ob, obo);
        }

        /// <summary>
        /// The whole input is decrypted in one TransformFinalBlock call, so padding is stripped and
        /// the count can be shorter than ibuffcnt: 48 ciphertext bytes ending in 11 PKCS7 padding
        /// bytes return 37.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        int ReverseTransformBlock(SSC.CipherMode cipherMode,
                                  SSC.PaddingMode paddingMode,
                                  byte[] vector, int voffset,
                                  byte[] inBuffer, int ibuffofs, int ibuffcnt,
                                  byte[] outBuffer, int obuffofs)
        {
            using (SSC.Aes aes = SSC.Aes.Create(m_aesImpName))
            {
                aes.Mode = cipherMode;
                aes.Padding = paddingMode;
                if (vector != null)
                {
                    System.Buffer.BlockCopy(vector, voffset, m_iv, 0, BlockLength);
                }
                using (SSC.ICryptoTransform transform = aes.CreateDecryptor(m_key, m_iv))
                {
                    byte[] pt = transform.TransformFinalBlock(inBuffer, ibuffofs, ibuffcnt);
                    pt.CopyTo(outBuffer, obuffofs);
                    return pt.Length;
                }
            }
        }

        /// <summary>
        /// Decrypts exactly one 16-byte block with no padding removed.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public int DecryptBlock(byte[] ib, int ibo, byte[] ob, int obo)
        {
            return ReverseTransformBlock(SSC.CipherMode.ECB, SSC.PaddingMode.None,
                                         zero16, 0,
                                         ib, ibo, BlockLength, ob, obo);
        }

        /// <summary>
        /// With padding enabled, the return value is the plaintext length after padding is removed.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public int DecryptEcb(PaddingMode paddingMode, byte[] ib, int ibo, int ibc, byte[] ob, int obo)
        {
            return ReverseTransformBlock(SSC.CipherMode.ECB, (SSC.PaddingMode)paddingMode,
                                         zero16, 0,
                                         ib, ibo, ibc, ob, obo);
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public int DecryptCbc(PaddingMode paddingMode, byte[] iv, int ivo, byte[] ib, int ibo, int ibc, byte[] ob, int obo)
        {
            return ReverseTransformBlock(SSC.CipherMode.CBC, (SSC.PaddingMode)paddingMode,
                                         iv, ivo,
                                         ib, ibo, ibc, ob, obo);
        }

        /// <summary>
        /// Private copy made in Init; every transform is built from it.
        /// </summary>
        byte[] m_key;
        int m_keyofs;
        int m_keylen;

        byte[] m_iv = new byte[16];

        string m_aesImpName;

        /// <summary>
        /// All-zero IV passed by the ECB calls, which do not use an IV but still copy it into m_iv.
        /// </summary>
        static byte[] zero16 = new byte[16];

        /// <summary>
        /// Nothing to release, since each Aes and transform is disposed inside its own using block.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
        }
    }
}
