// Stand-in for the vendor native library Spark.x86.dll/Spark.x64.dll (Windows-only, cannot load here).
// Its entry points as managed static methods on the native ABI's plain types; the work is handed on to
// BouncyCastle.Cryptography and the framework. ECC and the certificate check are in SparkNative.Ecc.cs,
// AES-FFX in SparkNative.Ffx.cs. The Murmur3 entry points have no caller and are left out.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Digests;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Macs;
using Org.BouncyCastle.Crypto.Modes;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Utilities;

namespace Spark.NativeCrypto
{
    public static partial class SparkNative
    {
        private static readonly RandomNumberGenerator random = RandomNumberGenerator.Create();

        public static int Ping(int p0)
        {
            return p0;
        }

        #region Contexts

        public static IntPtr CreateContext(int ctxType)
        {
            switch (ctxType)
            {
                case Abi.CtxAes: return Mem.NewHandle(new AesContext());
                case Abi.CtxSha: return Mem.NewHandle(new ShaContext());
                case Abi.CtxAesGcm: return Mem.NewHandle(new GcmContext());
                case Abi.CtxAesGmac: return Mem.NewHandle(new GmacContext());
                case Abi.CtxAesCmac: return Mem.NewHandle(new CmacContext());
                case Abi.CtxHmac: return Mem.NewHandle(new HmacContext());
                default: throw new NotSupportedException(string.Format("Context type {0} is not supported.", ctxType));
            }
        }

        /// <summary>
        /// Only hash contexts are cloned (a running handshake hash is finished on a copy).
        /// </summary>
        public static IntPtr CloneContext(int ctxType, IntPtr ctx)
        {
            var sha = Mem.Target<object>(ctx) as ShaContext;
            if (ctxType != Abi.CtxSha || sha == null)
                throw new NotSupportedException(string.Format("Context type {0} cannot be cloned.", ctxType));
            return Mem.NewHandle(new ShaContext { Digest = (IDigest)((IMemoable)sha.Digest).Copy() });
        }

        public static void FreeContext(IntPtr ctx)
        {
            Mem.FreeHandle(ctx);
        }

        #endregion

        #region AES block, ECB and CBC

        public static void AesSetKey(int aesType, int cryptoMode, IntPtr key, IntPtr ctx)
        {
            var c = Mem.Target<AesContext>(ctx);
            c.Engine = new AesEngine();
            c.Engine.Init(cryptoMode == Abi.Encrypt, new KeyParameter(Mem.Read(key, Abi.AesKeyBytes(aesType))));
        }

        public static void AesEncrypt(IntPtr ctx, IntPtr inBuffer, IntPtr outBuffer)
        {
            AesBlock(ctx, inBuffer, outBuffer);
        }

        public static void AesDecrypt(IntPtr ctx, IntPtr inBuffer, IntPtr outBuffer)
        {
            AesBlock(ctx, inBuffer, outBuffer);
        }

        private static void AesBlock(IntPtr ctx, IntPtr inBuffer, IntPtr outBuffer)
        {
            var b = Mem.Read(inBuffer, 16);
            Mem.Target<AesContext>(ctx).Engine.ProcessBlock(b, 0, b, 0);
            Mem.Write(outBuffer, b);
        }

        /// <summary>
        /// Returns the bytes written: the padded length.
        /// </summary>
        public static uint AesEcbEncrypt(IntPtr ctx, int paddingMode, IntPtr inBuffer, uint inSize, IntPtr outBuffer)
        {
            return AesCbcEncrypt(ctx, IntPtr.Zero, paddingMode, inBuffer, inSize, outBuffer);
        }

        /// <summary>
        /// Writes every decrypted block and returns the length without the padding, 0 when the
        /// padding is invalid.
        /// </summary>
        public static uint AesEcbDecrypt(IntPtr ctx, int paddingMode, IntPtr inBuffer, uint inSize, IntPtr outBuffer)
        {
            return AesCbcDecrypt(ctx, IntPtr.Zero, paddingMode, inBuffer, inSize, outBuffer);
        }

        /// <summary>
        /// A zero IV pointer means ECB (no chaining).
        /// </summary>
        public static uint AesCbcEncrypt(IntPtr ctx, IntPtr iv, int paddingMode, IntPtr inBuffer, uint inSize, IntPtr outBuffer)
        {
            var engine = Mem.Target<AesContext>(ctx).Engine;
            var data = Pad(Mem.Read(inBuffer, inSize), paddingMode);
            var chain = iv == IntPtr.Zero ? null : Mem.Read(iv, 16);
            int n = data.Length / 16 * 16;
            for (int o = 0; o < n; o += 16)
            {
                if (chain != null)
                    for (int i = 0; i < 16; i++)
                        data[o + i] ^= chain[i];
                engine.ProcessBlock(data, o, data, o);
                if (chain != null)
                    Buffer.BlockCopy(data, o, chain, 0, 16);
            }
            Mem.Write(outBuffer, data, 0, n);
            return (uint)n;
        }

        public static uint AesCbcDecrypt(IntPtr ctx, IntPtr iv, int paddingMode, IntPtr inBuffer, uint inSize, IntPtr outBuffer)
        {
            var engine = Mem.Target<AesContext>(ctx).Engine;
            var data = Mem.Read(inBuffer, inSize);
            var chain = iv == IntPtr.Zero ? null : Mem.Read(iv, 16);
            var next = new byte[16];
            int n = data.Length / 16 * 16;
            for (int o = 0; o < n; o += 16)
            {
                Buffer.BlockCopy(data, o, next, 0, 16);
                engine.ProcessBlock(data, o, data, o);
                if (chain != null)
                {
                    for (int i = 0; i < 16; i++)
                        data[o + i] ^= chain[i];
                    Buffer.BlockCopy(next, 0, chain, 0, 16);
                }
            }
            Mem.Write(outBuffer, data, 0, n);
            return (uint)Math.Max(0, Unpadded(data, n, paddingMode));
        }

        /// <summary>
        /// PKCS7 pads with n bytes of value n; TLS 1.2 pads with n bytes of value n - 1 (the last
        /// one being the padding length). No padding leaves the data as it is.
        /// </summary>
        private static byte[] Pad(byte[] data, int paddingMode)
        {
            if (paddingMode == Abi.PaddingNone)
                return data;
            int n = 16 - data.Length % 16;
            var r = new byte[data.Length + n];
            Buffer.BlockCopy(data, 0, r, 0, data.Length);
            for (int i = data.Length; i < r.Length; i++)
                r[i] = (byte)(paddingMode == Abi.PaddingTls12 ? n - 1 : n);
            return r;
        }

        private static int Unpadded(byte[] data, int length, int paddingMode)
        {
            if (paddingMode == Abi.PaddingNone)
                return length;
            if (length == 0)
                return -1;
            int p = data[length - 1];
            int n = paddingMode == Abi.PaddingTls12 ? p + 1 : p;
            if (n < 1 || n > length || (paddingMode == Abi.PaddingPkcs7 && n > 16))
                return -1;
            for (int i = length - n; i < length; i++)
                if (data[i] != p)
                    return -1;
            return length - n;
        }

        #endregion

        #region GCM and GMAC

        public static void GcmInit(int aesType, IntPtr key, IntPtr ctx)
        {
            Mem.Target<GcmContext>(ctx).Key = Mem.Read(key, Abi.AesKeyBytes(aesType));
        }

        public static void GcmBegin(IntPtr ctx, int cryptoMode, IntPtr aad, uint aadLength, IntPtr iv, uint ivLength)
        {
            var c = Mem.Target<GcmContext>(ctx);
            c.Encrypt = cryptoMode == Abi.Encrypt;
            c.Begin(Mem.Read(iv, ivLength), Mem.Read(aad, aadLength));
        }

        public static int GcmUpdate(IntPtr ctx, IntPtr inBuffer, uint inSize, IntPtr outBuffer)
        {
            return Mem.Target<GcmContext>(ctx).Update(inBuffer, (int)inSize);
        }

        public static int GcmEnd(IntPtr ctx, IntPtr outBuffer, IntPtr gmac, uint gmacLength)
        {
            return Mem.Target<GcmContext>(ctx).End(outBuffer, gmac, (int)gmacLength);
        }

        public static void GcmEncrypt(int aesType, IntPtr key, IntPtr a, uint aLength, IntPtr iv, uint ivLength,
            IntPtr inBuffer, uint inSize, IntPtr outBuffer, IntPtr gmac, uint gmacLength)
        {
            byte[] tag;
            var output = Gcm.Encrypt(Mem.Read(key, Abi.AesKeyBytes(aesType)), Mem.Read(iv, ivLength), Mem.Read(a, aLength),
                Mem.Read(inBuffer, inSize), out tag);
            Mem.Write(outBuffer, output);
            Mem.Write(gmac, tag, 0, (int)Math.Min(gmacLength, (uint)tag.Length));
        }

        public static bool GcmDecrypt(int aesType, IntPtr key, IntPtr a, uint aLength, IntPtr iv, uint ivLength,
            IntPtr inBuffer, uint inSize, IntPtr outBuffer, IntPtr gmac, uint gmacLength)
        {
            var output = Gcm.Decrypt(Mem.Read(key, Abi.AesKeyBytes(aesType)), Mem.Read(iv, ivLength), Mem.Read(a, aLength),
                Mem.Read(inBuffer, inSize), Mem.Read(gmac, gmacLength));
            if (output == null)
                return false;
            Mem.Write(outBuffer, output);
            return true;
        }

        public static void GmacInit(int aesType, IntPtr key, IntPtr ctx)
        {
            Mem.Target<GmacContext>(ctx).Key = Mem.Read(key, Abi.AesKeyBytes(aesType));
        }

        public static void GmacBegin(IntPtr ctx, IntPtr iv, uint ivLength)
        {
            var c = Mem.Target<GmacContext>(ctx);
            c.Mac = new GMac(new GcmBlockCipher(new AesEngine()));
            c.Mac.Init(new ParametersWithIV(new KeyParameter(c.Key), Mem.Read(iv, ivLength)));
        }

        public static void GmacUpdate(IntPtr ctx, IntPtr inBuffer, uint inSize)
        {
            var b = Mem.Read(inBuffer, inSize);
            Mem.Target<GmacContext>(ctx).Mac.BlockUpdate(b, 0, b.Length);
        }

        public static void GmacEnd(IntPtr ctx, IntPtr gmac)
        {
            MacEnd(Mem.Target<GmacContext>(ctx).Mac, gmac);
        }

        public static void Gmac(int aesType, IntPtr key, IntPtr iv, uint ivLength, IntPtr buffer, uint size, IntPtr mac)
        {
            var c = new GmacContext { Key = Mem.Read(key, Abi.AesKeyBytes(aesType)) };
            var h = Mem.NewHandle(c);
            try
            {
                GmacBegin(h, iv, ivLength);
                GmacUpdate(h, buffer, size);
                GmacEnd(h, mac);
            }
            finally
            {
                Mem.FreeHandle(h);
            }
        }

        #endregion

        #region Key wrap (RFC 3394)

        public static void WrapKey(int aesType, IntPtr aesKek, IntPtr plainKey, uint plainKeySize, IntPtr wrappedKey)
        {
            var engine = new AesWrapEngine();
            engine.Init(true, new KeyParameter(Mem.Read(aesKek, Abi.AesKeyBytes(aesType))));
            Mem.Write(wrappedKey, engine.Wrap(Mem.Read(plainKey, plainKeySize), 0, (int)plainKeySize));
        }

        public static bool UnwrapKey(int aesType, IntPtr aesKek, IntPtr wrappedKey, uint wrappedKeySize, IntPtr plainKey)
        {
            var engine = new AesWrapEngine();
            engine.Init(false, new KeyParameter(Mem.Read(aesKek, Abi.AesKeyBytes(aesType))));
            try
            {
                Mem.Write(plainKey, engine.Unwrap(Mem.Read(wrappedKey, wrappedKeySize), 0, (int)wrappedKeySize));
                return true;
            }
            catch (InvalidCipherTextException)
            {
                return false;
            }
        }

        #endregion

        #region SHA, HMAC, CMAC

        public static void ShaInit(int hashType, IntPtr ctx)
        {
            Mem.Target<ShaContext>(ctx).Digest = NewDigest(hashType);
        }

        public static void ShaUpdate(IntPtr ctx, IntPtr buffer, uint size)
        {
            var b = Mem.Read(buffer, size);
            Mem.Target<ShaContext>(ctx).Digest.BlockUpdate(b, 0, b.Length);
        }

        public static void ShaEnd(IntPtr ctx, IntPtr hash)
        {
            var d = Mem.Target<ShaContext>(ctx).Digest;
            var r = new byte[d.GetDigestSize()];
            d.DoFinal(r, 0);
            Mem.Write(hash, r);
        }

        public static void ShaHash(int hashType, IntPtr buffer, uint size, IntPtr hash)
        {
            var d = NewDigest(hashType);
            var b = Mem.Read(buffer, size);
            var r = new byte[d.GetDigestSize()];
            d.BlockUpdate(b, 0, b.Length);
            d.DoFinal(r, 0);
            Mem.Write(hash, r);
        }

        public static void HMacInit(int hashType, IntPtr key, uint keySize, IntPtr ctx)
        {
            var mac = new HMac(NewDigest(hashType));
            mac.Init(new KeyParameter(Mem.Read(key, keySize)));
            Mem.Target<HmacContext>(ctx).Mac = mac;
        }

        public static void HMacBegin(IntPtr ctx)
        {
            Mem.Target<HmacContext>(ctx).Mac.Reset();
        }

        public static void HMacUpdate(IntPtr ctx, IntPtr buffer, uint size)
        {
            var b = Mem.Read(buffer, size);
            Mem.Target<HmacContext>(ctx).Mac.BlockUpdate(b, 0, b.Length);
        }

        public static void HMacEnd(IntPtr ctx, IntPtr mac)
        {
            MacEnd(Mem.Target<HmacContext>(ctx).Mac, mac);
        }

        public static void HMac(int hashType, IntPtr key, uint keySize, IntPtr buffer, uint size, IntPtr mac)
        {
            var m = new HMac(NewDigest(hashType));
            m.Init(new KeyParameter(Mem.Read(key, keySize)));
            var b = Mem.Read(buffer, size);
            m.BlockUpdate(b, 0, b.Length);
            MacEnd(m, mac);
        }

        public static void CMacInit(int aesType, IntPtr key, IntPtr ctx)
        {
            var mac = new CMac(new AesEngine());
            mac.Init(new KeyParameter(Mem.Read(key, Abi.AesKeyBytes(aesType))));
            Mem.Target<CmacContext>(ctx).Mac = mac;
        }

        public static void CMacBegin(IntPtr ctx)
        {
            Mem.Target<CmacContext>(ctx).Mac.Reset();
        }

        public static void CMacUpdate(IntPtr ctx, IntPtr buffer, uint size)
        {
            var b = Mem.Read(buffer, size);
            Mem.Target<CmacContext>(ctx).Mac.BlockUpdate(b, 0, b.Length);
        }

        public static void CMacEnd(IntPtr ctx, IntPtr mac)
        {
            MacEnd(Mem.Target<CmacContext>(ctx).Mac, mac);
        }

        public static void CMac(int aesType, IntPtr key, IntPtr buffer, uint size, IntPtr mac)
        {
            var m = new CMac(new AesEngine());
            m.Init(new KeyParameter(Mem.Read(key, Abi.AesKeyBytes(aesType))));
            var b = Mem.Read(buffer, size);
            m.BlockUpdate(b, 0, b.Length);
            MacEnd(m, mac);
        }

        private static IDigest NewDigest(int hashType)
        {
            switch (hashType)
            {
                case Abi.Sha1: return new Sha1Digest();
                case Abi.Sha256: return new Sha256Digest();
                default: throw new NotSupportedException(string.Format("Hash type {0} is not supported.", hashType));
            }
        }

        private static void MacEnd(IMac m, IntPtr mac)
        {
            var r = new byte[m.GetMacSize()];
            m.DoFinal(r, 0);
            Mem.Write(mac, r);
        }

        #endregion

        #region Random, KDF

        public static bool GetRandomBytes(IntPtr buffer, uint bufferSize)
        {
            var b = new byte[bufferSize];
            random.GetBytes(b);
            Mem.Write(buffer, b);
            return true;
        }

        /// <summary>
        /// NIST SP 800-108 KDF in counter mode: K(i) = PRF(secret, [i]_32 || Label || 0x00 ||
        /// Context || [L]_32), L the total key material in bits; the caller gets the slice from
        /// the offset.
        /// </summary>
        public static void KdfHmac(IntPtr secret, ushort secretSize, IntPtr label, ushort labelSize, IntPtr context, ushort contextSize,
            uint totalKeyMaterialSize, uint keyMaterialOffset, IntPtr keyMaterial, uint keyMaterialSize)
        {
            Kdf(new HMac(new Sha256Digest()), Mem.Read(secret, secretSize), Mem.Read(label, labelSize), Mem.Read(context, contextSize),
                totalKeyMaterialSize, keyMaterialOffset, keyMaterial, keyMaterialSize);
        }

        public static void KdfCmacAes(int aesType, IntPtr key, IntPtr label, ushort labelSize, IntPtr context, ushort contextSize,
            uint totalKeyMaterialSize, uint keyMaterialOffset, IntPtr keyMaterial, uint keyMaterialSize)
        {
            Kdf(new CMac(new AesEngine()), Mem.Read(key, Abi.AesKeyBytes(aesType)), Mem.Read(label, labelSize), Mem.Read(context, contextSize),
                totalKeyMaterialSize, keyMaterialOffset, keyMaterial, keyMaterialSize);
        }

        private static void Kdf(IMac prf, byte[] secret, byte[] label, byte[] context, uint total, uint offset, IntPtr keyMaterial, uint size)
        {
            var fixedInput = new byte[label.Length + 1 + context.Length + 4];
            Buffer.BlockCopy(label, 0, fixedInput, 0, label.Length);
            Buffer.BlockCopy(context, 0, fixedInput, label.Length + 1, context.Length);
            uint bits = total * 8;
            for (int i = 0; i < 4; i++)
                fixedInput[fixedInput.Length - 1 - i] = (byte)(bits >> (8 * i));

            var generator = new KdfCounterBytesGenerator(prf);
            generator.Init(new KdfCounterParameters(secret, new byte[0], fixedInput, 32));
            var all = new byte[total];
            generator.GenerateBytes(all, 0, all.Length);
            Mem.Write(keyMaterial, all, (int)offset, (int)size);
        }

        #endregion

        #region Context kinds

        private sealed class AesContext
        {
            public IBlockCipher Engine;
            public Ffx Ffx;
        }

        private sealed class ShaContext
        {
            public IDigest Digest;
        }

        private sealed class HmacContext
        {
            public IMac Mac;
        }

        private sealed class CmacContext
        {
            public IMac Mac;
        }

        private sealed class GmacContext
        {
            public byte[] Key;
            public IMac Mac;
        }

        #endregion
    }

    /// <summary>
    /// One GCM message at a time: Begin takes IV and AAD, Update collects the input (it writes
    /// nothing and returns 0), End processes it all, writes the output and the tag (or checks it),
    /// and returns the bytes written, -1 when the tag does not verify.
    /// </summary>
    internal sealed class GcmContext
    {
        public byte[] Key;
        public bool Encrypt;
        private byte[] iv;
        private byte[] aad;
        private readonly MemoryStream data = new MemoryStream();

        public void Begin(byte[] iv, byte[] aad)
        {
            this.iv = iv;
            this.aad = aad;
            data.SetLength(0);
        }

        public int Update(IntPtr inBuffer, int inSize)
        {
            var b = Mem.Read(inBuffer, inSize);
            data.Write(b, 0, b.Length);
            return 0;
        }

        public int End(IntPtr outBuffer, IntPtr tag, int tagLength)
        {
            var input = data.ToArray();
            data.SetLength(0);
            if (Encrypt)
            {
                byte[] t;
                var output = Gcm.Encrypt(Key, iv, aad, input, out t);
                Mem.Write(outBuffer, output);
                Mem.Write(tag, t, 0, Math.Min(tagLength, t.Length));
                return output.Length;
            }
            var plain = Gcm.Decrypt(Key, iv, aad, input, Mem.Read(tag, tagLength));
            if (plain == null)
                return -1;
            Mem.Write(outBuffer, plain);
            return plain.Length;
        }
    }

    internal static class Gcm
    {
        public static byte[] Encrypt(byte[] key, byte[] iv, byte[] aad, byte[] input, out byte[] tag)
        {
            var cipher = new GcmBlockCipher(new AesEngine());
            cipher.Init(true, new AeadParameters(new KeyParameter(key), 128, iv, aad));
            var output = new byte[cipher.GetOutputSize(input.Length)];
            int n = cipher.ProcessBytes(input, 0, input.Length, output, 0);
            cipher.DoFinal(output, n);
            tag = cipher.GetMac();
            return Arrays.CopyOfRange(output, 0, input.Length);
        }

        /// <summary>
        /// Returns null when the tag (of any length from 4 to 16 bytes) does not verify.
        /// </summary>
        public static byte[] Decrypt(byte[] key, byte[] iv, byte[] aad, byte[] input, byte[] tag)
        {
            var cipher = new GcmBlockCipher(new AesEngine());
            cipher.Init(false, new AeadParameters(new KeyParameter(key), tag.Length * 8, iv, aad));
            var all = Arrays.Concatenate(input, tag);
            var output = new byte[cipher.GetOutputSize(all.Length)];
            try
            {
                int n = cipher.ProcessBytes(all, 0, all.Length, output, 0);
                cipher.DoFinal(output, n);
            }
            catch (InvalidCipherTextException)
            {
                return null;
            }
            return output;
        }
    }
}
