/*
 * Checks the software crypto classes against fixed expectations. The two AES block classes are run
 * on published test vectors and through a padded CBC round trip. CMS and Sde envelopes are packed
 * under a pre-shared key and opened again. A password is hidden and recovered through
 * Cipher.ProcessPassword. Each test builds its own inputs and shares no state with the others.
 */
using System;
using System.Linq;
using System.Text;
using Spark.Extensions;
using Xunit;

namespace Spark.Security.Tests
{
    public class SoftwareAndEnvelopeTests
    {
        /// <summary>
        /// The FIPS-197 example vectors for 128, 192 and 256-bit keys through both software AES
        /// classes, and a padded CBC round trip.
        /// </summary>
        [Fact]
        public void SoftwareAesMatchesFips197()
        {
            // The same plaintext block is used for all three key sizes, so only the key and the
            // expected ciphertext differ per vector.
            var plain = "00112233445566778899AABBCCDDEEFF".HexToByteArray();
            foreach (var vector in new[] {
                new[] { "000102030405060708090A0B0C0D0E0F", "69C4E0D86A7B0430D8CDB78070B4C55A" },
                new[] { "000102030405060708090A0B0C0D0E0F1011121314151617", "DDA97CA4864CDFE06EAF70A0EC0D7191" },
                new[] { "000102030405060708090A0B0C0D0E0F101112131415161718191A1B1C1D1E1F", "8EA2B7CA516745BFEAFC49904B496089" } })
            {
                var key = vector[0].HexToByteArray();
                // Both implementations must give identical results for every vector, so any
                // divergence between them shows up as a failed equality here.
                foreach (IBlockEncAlgorithm aes in new IBlockEncAlgorithm[] { new BlockEncAesCompact(), new BlockEncAesFastTable() })
                {
                    // The test calls Init in both modes on the same instance before using it for
                    // EncryptBlock and DecryptBlock, so the instance is expected to serve both
                    // directions afterwards.
                    aes.Init(CryptoMode.Encrypt, key, 0, key.Length);
                    aes.Init(CryptoMode.Decrypt, key, 0, key.Length);
                    var block = new byte[16];
                    aes.EncryptBlock(plain, 0, block, 0);
                    Assert.Equal(vector[1], block.ToHex());
                    // Decrypts in place, with the same array as source and target, so the instance
                    // must cope with overlapping input and output.
                    aes.DecryptBlock(block, 0, block, 0);
                    Assert.Equal(plain, block);

                    var iv = new byte[16];
                    var buffer = new byte[48];
                    plain.CopyTo(buffer, 0);
                    // With PKCS7, 21 bytes round up to the next multiple of 16, which is 32, with
                    // 11 bytes of padding. The 48-byte buffer leaves room for this in-place
                    // output.
                    Assert.Equal(32, aes.EncryptCbc(PaddingMode.PKCS7, iv, 0, buffer, 0, 21, buffer, 0));
                    // Bytes 16 to 20 of the plaintext are the zeros the fresh buffer held, so only
                    // the first 16 bytes are compared afterwards.
                    Assert.Equal(21, aes.DecryptCbc(PaddingMode.PKCS7, iv, 0, buffer, 0, 32, buffer, 0));
                    Assert.Equal(plain, buffer.Take(16).ToArray());
                }
            }
        }

        /// <summary>
        /// A CMS and an Sde envelope packed under a pre-shared key open with that key, and the
        /// CMS one does not open with another.
        /// </summary>
        [Fact]
        public void EnvelopesOpenWithTheirKey()
        {
            // The same 16-byte pre-shared key packs and opens both envelope kinds.
            var psk = "000102030405060708090A0B0C0D0E0F".HexToByteArray();
            var data = Encoding.ASCII.GetBytes("meter configuration");

            byte[] packed;
            using (var cms = new Cms())
            {
                cms.KeyId = new ArraySegment<byte>(new byte[] { 1, 2, 3 });
                // A copy is handed over so that data stays the expected value even if Encrypt
                // rewrites the segment's bytes.
                cms.Contents = new ArraySegment<byte>((byte[])data.Clone());
                cms.Encrypt(psk, 0, psk.Length);
                packed = cms.Pack();
            }
            using (var cms = new Cms())
            {
                cms.Unpack(packed, 0, packed.Length);
                Assert.Equal(new byte[] { 1, 2, 3 }, cms.KeyId.ToArray());
                // Decrypt reports success as true rather than throwing, so the key check happens
                // here.
                Assert.True(cms.Decrypt(psk, 0, psk.Length));
                Assert.Equal(data, cms.Contents.ToArray());
                // The test expects a second Decrypt with a different key to throw, not return
                // false.
                Assert.Throws<InvalidOperationException>(() => cms.Decrypt(new byte[16], 0, 16));
            }

            // Sde packs into a caller buffer and returns the byte count, unlike Cms.Pack, which
            // returns a new array. 100 bytes is taken as enough for this short content.
            var sdePacked = new byte[100];
            int length;
            using (var sde = new Sde())
            {
                sde.KeyId = new ArraySegment<byte>(new byte[] { 9 });
                sde.Contents = new ArraySegment<byte>((byte[])data.Clone());
                sde.Encrypt(psk, 0, psk.Length);
                length = sde.Pack(sdePacked, 0);
            }
            using (var sde = new Sde())
            {
                sde.Unpack(sdePacked, 0, length);
                Assert.True(sde.Decrypt(psk, 0, psk.Length));
                Assert.Equal(data, sde.Contents.ToArray());
            }
        }

        [Fact]
        public void PasswordObfuscationRoundTrips()
        {
            var salt = new byte[64];
            // A fixed seed keeps the salt the same on every run, so a failure can be reproduced.
            new Random(5).NextBytes(salt);
            var hidden = Cipher.ProcessPassword(salt, "admin", "secret", 0);
            // Mode 0 hides the password and mode 1 recovers it. The test expects the hidden form
            // to be 16 characters for this input.
            Assert.Equal(16, hidden.Length);
            Assert.Equal("secret", Cipher.ProcessPassword(salt, "admin", hidden, 1));
        }
    }
}
