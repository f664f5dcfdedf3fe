/*
 * Checks the security primitives against standard test vectors or against each other. This covers
 * the self check, V41 CRC, NplMaa, CMAC, AES-GCM, AES-CBC with TLS 1.2 padding, HMAC-SHA256,
 * SHA-256 cloning, P-256 ECDH with the KDF, ECDSA and framework AES. The streaming objects are
 * driven in the Init, Begin, Update, End order their callers use, and outputs are compared as
 * uppercase hex.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using Spark.Extensions;
using Xunit;

namespace Spark.Security.Tests
{
    public class CryptoTests
    {
        [Fact]
        public void SelfCheckGetsItsPingEchoed()
        {
            // Passes as long as Run returns without throwing.
            SelfCheck.Run();
        }

        [Fact]
        public void V41CrcOfTheCheckString()
        {
            // Starting at 1 skips the x. The two-argument call gives the same value, so it runs
            // from the offset to the end.
            var data = Encoding.ASCII.GetBytes("x123456789");
            Assert.Equal(0x31C3, V41Crc.Calculate(data, 1, 9));
            Assert.Equal(0x31C3, V41Crc.Calculate(data, 1));
        }

        /// <summary>
        /// The authenticator of ISO 8731-2's test message (20 zero blocks) under the key
        /// (J, K) = (80018001, 80018000), with the bytes and MaaKey as 048 and 036 pass them.
        /// </summary>
        [Fact]
        public void MaaAuthenticatesAsTheStandardSays()
        {
            // unchecked is needed because both values exceed int.MaxValue, so their top bit
            // becomes the sign bit.
            var key = new MaaKey { KeyHigh = unchecked((int)0x80018001), KeyLow = unchecked((int)0x80018000) };
            Assert.Equal(0xDB79FBDCL, NplMaa.GetAuthenticator(key, new byte[80]));
        }

        [Fact]
        public void CmacOfRfc4493Vectors()
        {
            var key = "2B7E151628AED2A6ABF7158809CF4F3C".HexToByteArray();
            // An empty message and one full block exercise CMAC's padded and unpadded last-block
            // paths.
            Assert.Equal("BB1D6929E95937287FA37D129B756746", AuthCmacNative.Auth(key, new byte[0]).ToHex());
            Assert.Equal("070A16B46B4D4144F79BDD9DD04A287C", AuthCmacNative.Auth(key, "6BC1BEE22E409F96E93D7E117393172A".HexToByteArray()).ToHex());
        }

        /// <summary>
        /// GCM test case 4 (McGrew and Viega), streamed as the TLS record layer does it, then
        /// decrypted in place; a changed tag fails.
        /// </summary>
        [Fact]
        public void GcmStreamsTheStandardVectorAndChecksTheTag()
        {
            var key = "FEFFE9928665731C6D6A8F9467308308".HexToByteArray();
            var iv = "CAFEBABEFACEDBADDECAF888".HexToByteArray();
            var aad = "FEEDFACEDEADBEEFFEEDFACEDEADBEEFABADDAD2".HexToByteArray();
            var plain = "D9313225F88406E5A55909C5AFF5269A86A7A9531534F7DA2E4C303D8A318A721C3C0C95956809532FCF0E2449A6B525B16AEDF5AA0DE657BA637B39".HexToByteArray();
            var buffer = (byte[])plain.Clone();
            var tag = new byte[16];

            using (var gcm = new AuthEncAesGcmOpenssl())
            {
                gcm.Init(CryptoMode.Encrypt, key, 0, 16);
                gcm.Begin(aad, 0, aad.Length, iv, 0, iv.Length);
                // Encryption runs in place. Update's count is passed to End as its output offset,
                // and End writes the 16-byte tag.
                int n = gcm.Update(buffer, 0, buffer.Length, buffer, 0);
                gcm.End(buffer, n, tag, 0, 16);
            }
            Assert.Equal("42831EC2217774244B7221B784D0D49CE3AA212F2C02A4E035C17E2329ACA12E21D514B25466931C7D8F6A5AAC84AA051BA30B396A0AAC973D58E091", buffer.ToHex());
            Assert.Equal("5BC94FBC3221A5DB94FAE95AE7121A47", tag.ToHex());

            using (var gcm = new AuthEncAesGcmOpenssl())
            {
                Assert.True(gcm.Decrypt(key, 0, 16, aad, 0, aad.Length, iv, 0, iv.Length, buffer, 0, buffer.Length, buffer, 0, tag, 0, 16));
                Assert.Equal(plain, buffer);
                // With one tag bit flipped, the streamed End must return a negative value.
                tag[0] ^= 1;
                gcm.Init(CryptoMode.Decrypt, key, 0, 16);
                gcm.Begin(aad, 0, aad.Length, iv, 0, iv.Length);
                int n = gcm.Update(buffer, 0, buffer.Length, buffer, 0);
                Assert.True(gcm.End(buffer, n, tag, 0, 16) < 0);
            }
        }

        /// <summary>
        /// AES-128-CBC of SP 800-38A F.2.1, then a TLS 1.2 padded record round trip as the TLS
        /// CBC suites use it.
        /// </summary>
        [Fact]
        public void AesCbcOfTheStandardVectorAndTlsPadding()
        {
            var key = "2B7E151628AED2A6ABF7158809CF4F3C".HexToByteArray();
            var iv = "000102030405060708090A0B0C0D0E0F".HexToByteArray();
            var plain = "6BC1BEE22E409F96E93D7E117393172A".HexToByteArray();
            var buffer = new byte[48];
            plain.CopyTo(buffer, 0);
            using (var enc = new BlockEncAesNative())
            using (var dec = new BlockEncAesNative())
            {
                enc.Init(CryptoMode.Encrypt, key, 0, 16);
                dec.Init(CryptoMode.Decrypt, key, 0, 16);
                Assert.Equal(16, enc.EncryptCbc(PaddingMode.None, iv, 0, buffer, 0, 16, buffer, 0));
                Assert.Equal("7649ABAC8119B246CEE98E9B12E9197D", buffer.ToHex(0, 16));

                plain.CopyTo(buffer, 0);
                // TLS 1.2 padding adds a length byte plus that many bytes: 21 + 11 = 32, the next
                // multiple of 16.
                Assert.Equal(32, enc.EncryptCbc(PaddingMode.Tls12, iv, 0, buffer, 0, 21, buffer, 0));
                // Decryption strips the padding and returns the original 21.
                Assert.Equal(21, dec.DecryptCbc(PaddingMode.Tls12, iv, 0, buffer, 0, 32, buffer, 0));
                Assert.Equal("6BC1BEE22E409F96E93D7E117393172A", buffer.ToHex(0, 16));
            }
        }

        /// <summary>
        /// RFC 4231 test case 2, as the TLS CBC suites MAC a record (Init once, then Begin,
        /// Update, End).
        /// </summary>
        [Fact]
        public void HmacSha256OfRfc4231()
        {
            var key = Encoding.ASCII.GetBytes("Jefe");
            var data = Encoding.ASCII.GetBytes("what do ya want for nothing?");
            var mac = new byte[32];
            using (var hmac = new AuthHmacSha256Native())
            {
                hmac.Init(key, 0, key.Length);
                hmac.Begin();
                // Splitting the data 10 + 18 must give the same MAC as one update.
                hmac.Update(data, 0, 10);
                hmac.Update(data, 10, data.Length - 10);
                hmac.End(mac, 0);
            }
            Assert.Equal("5BDCC146BF60754E6A042426089575C75A003F089D2739839DEC58B964EC3843", mac.ToHex());
        }

        /// <summary>
        /// The TLS handshake hash is finished on a clone while the original keeps going.
        /// </summary>
        [Fact]
        public void Sha256CloneFinishesWhileTheOriginalGoesOn()
        {
            var abc = Encoding.ASCII.GetBytes("abc");
            var hash = new byte[32];
            using (var sha = new HashSha256Native())
            {
                sha.Begin();
                sha.Update(abc, 0, 3);
                // The clone is taken after abc and finished on its own, while sha keeps its state.
                // After a second abc the original holds the hash of abcabc.
                using (var copy = sha.Clone())
                    copy.End(hash, 0);
                Assert.Equal("BA7816BF8F01CFEA414140DE5DAE2223B00361A396177A9CB410FF61F20015AD", hash.ToHex());
                sha.Update(abc, 0, 3);
                sha.End(hash, 0);
            }
            using (var framework = SHA256.Create())
                Assert.Equal(framework.ComputeHash(Encoding.ASCII.GetBytes("abcabc")), hash);
        }

        /// <summary>
        /// 029's key derivation: ECDH between two generated P-256 key pairs (one of them stored
        /// and read back as 029 stores it) gives one shared X, and the HMAC-SHA256 KDF slice is
        /// SP 800-108 in counter mode.
        /// </summary>
        [Fact]
        public void EcdhAgreesAndTheKdfDerivesFromTheSharedX()
        {
            var curve = Ecc.CurveP256;
            var meter = curve.GenerateKeyPair();
            var hes = curve.GenerateKeyPair();

            // 0x60 bytes: the 64-byte public point at 0 and the 32-byte private scalar at 0x40.
            var stored = new byte[0x60];
            hes.PublicKey.Export(curve, PointFormat.Uncompressed).CopyTo(stored, 0);
            hes.PrivateKey.Export(curve).CopyTo(stored, 0x40);
            var hesRead = new EccKeyPair(new EccPrivateKey(stored, 0x40, 0x20), new EccPublicKey(curve, PointFormat.Uncompressed, stored, 0x00));

            EccPoint s1, s2;
            Assert.True(curve.Ecdh(new EccPublicKey(curve, PointFormat.Uncompressed, meter.PublicKey.Export(curve, PointFormat.Uncompressed)), hesRead.PrivateKey, out s1));
            Assert.True(curve.Ecdh(hes.PublicKey, meter.PrivateKey, out s2));
            var x = s1.ExportX(curve);
            Assert.Equal(x, s2.ExportX(curve));
            Assert.Equal(s1.ExportY(curve), s2.ExportY(curve));

            var context = "0102030405060708".HexToByteArray();
            // 1024 is the total length in bytes, written in bits into the fixed input. This call
            // returns the 768-byte slice from byte 0.
            var km = Kdf.HmacSha256(x, "meter keys", context, 1024, 0, 768);

            // Label, one zero separator byte, the 8-byte context, then L as a 32-bit big-endian
            // bit count.
            var fixedInput = new byte[10 + 1 + 8 + 4];
            Encoding.ASCII.GetBytes("meter keys").CopyTo(fixedInput, 0);
            context.CopyTo(fixedInput, 11);
            BufferUtils.WriteUInt32_BE(fixedInput, fixedInput.Length - 4, 1024 * 8);
            using (var hmac = new HMACSHA256(x))
            {
                for (uint i = 1; i <= 768 / 32; i++)
                {
                    // Each block is HMAC over a big-endian counter from 1 followed by the fixed
                    // input, giving 32 bytes per counter value.
                    var block = new byte[4 + fixedInput.Length];
                    BufferUtils.WriteUInt32_BE(block, 0, i);
                    fixedInput.CopyTo(block, 4);
                    Assert.Equal(hmac.ComputeHash(block).ToHex(), km.ToHex((int)(i - 1) * 32, 32));
                }
            }
        }

        [Fact]
        public void EcdsaSignatureVerifiesOnlyForItsHash()
        {
            var curve = Ecc.CurveP256;
            var kp = curve.GenerateKeyPair();
            var hash = new byte[32];
            hash[0] = 1;
            EccSignature signature;
            Assert.True(curve.Sign(kp.PrivateKey, hash, out signature));
            // The signature is exported and reread as DER, so the encoding round trip is covered
            // too.
            var der = signature.Export(curve, PointFormat.Der);
            var read = new EccSignature(curve, PointFormat.Der, der);
            Assert.True(curve.VerfiySignature(kp.PublicKey, hash, read));
            hash[0] = 2;
            Assert.False(curve.VerfiySignature(kp.PublicKey, hash, read));
        }

        /// <summary>
        /// FIPS-197 C.1 through the framework's AES, with the key lying inside a larger array.
        /// </summary>
        [Fact]
        public void FrameworkAesEncryptsOneBlockWithAKeyAtAnOffset()
        {
            var key = "FFFFFFFF000102030405060708090A0B0C0D0E0F".HexToByteArray();
            var block = "00112233445566778899AABBCCDDEEFF".HexToByteArray();
            using (var aes = new BlockEncAesNetManaged())
            {
                // The four leading FF bytes are skipped, and the 16 bytes from offset 4 form the
                // key.
                aes.Init(CryptoMode.Encrypt, key, 4, 16);
                Assert.Equal(16, aes.EncryptBlock(block, 0, block, 0));
                Assert.Equal("69C4E0D86A7B0430D8CDB78070B4C55A", block.ToHex(0, 16));
            }
        }
    }
}
