/*
 * Round-trips tokens through the Lib150 generator and decoder. A request becomes raw blocks, the
 * blocks are encrypted into digits and decrypted back, and the decoder turns them into a request
 * whose fields must match the original. Smaller tests pin the Verhoeff check digit and the AES-FFX
 * block and tail widths that the digit form depends on. The decoder's input is built by hand as a
 * class code, a byte count and the hex bit stream.
 */
using System.Linq;
using RalleRex.Common.UTRN;
using RalleRex.Common.UTRN.Security;
using Spark.Extensions;
using Xunit;

namespace RalleRex.Common.UTRN.Tests
{
    public class Lib150TokenTests
    {
        /// <summary>
        /// A fixed, non-zero 16-byte key of 7, 14, ..., 112, used for both authentication and
        /// encryption so that every run gives the same token.
        /// </summary>
        private static readonly byte[] Key = Enumerable.Range(1, 16).Select(i => (byte)(i * 7)).ToArray();

        [Fact]
        public void GeneratedTariffTokenDecodesBackToTheRequest()
        {
            var request = new Lib150TariffD1CodeRequest
            {
                Lib150TokenRequestType = Lib150TokenRequestType.TariffD1,
                TxnType = (byte)Lib150TokenRequestType.TariffD1,
                MeterNo = "1234", TxnNo = 7, GroupNo = 5, Lib150AuthKey = Key, Lib150EncKey = Key,
                HasVend = 1, VendTypeV = VendTypeForVend.Add, Amount = 1234, Resolution = Lib150AmountResolution.LC100, ActivationMonth = 300,
                HasSlab = 1,
                mSlabs = new Slabs { SlabCount = (D1SlabCount)3, SlabBitSize = BitSize.Bit6, BitSizeText = 6, SlabValues = new[] { 50, 100, 200 },
                                     SlabTypeInToken = SlabTypeInToken.TelMaskBits_Present_In_Token, TelescopicorNot = new ushort[] { 1, 0, 1 } },
                HasRatePrice = 1,
                mRatePrice = new RatePrice { PriceCount = 3, PriceResolution = D1AmountResolution.LCP01, PriceBitSize = d1BitSize.Bit12, PriceBitText = 12,
                                             Prices = new double[] { 100, 200, 300, 4000 } },
            };

            // raw receives the unencrypted blocks as hex; tokenBytes receives the bit stream the
            // decoder reads.
            string raw;
            byte[] tokenBytes;
            TokenResponse response = new Lib150TokenGenerationController().GenerateLib150VendCode(request, out raw, out tokenBytes);

            Assert.Equal(ResultCode.Success, response.Result);
            // The token is one or more 20-digit groups, one per encrypted block, optionally
            // followed by a 10-digit tail. Decrypting it back needs only the encryption key, which
            // is why a bare Lib150TokenRequest carries just that.
            Assert.Matches("^([0-9]{20})+([0-9]{10})?$", response.Token);
            // The digits decrypt back to the raw blocks.
            Assert.Equal(raw, Lib150TokenGenerationController.PerformDecryption(new Lib150TokenRequest { Lib150EncKey = Key }, response.Token).ToHex());

            // As 027 stores a set entry: class code, byte count, bit stream.
            var decoded = (Lib150TariffD1CodeRequest)new Lib150TokenDecodeController().Decoder(
                "03" + ((byte)tokenBytes.Length).ToString("X2") + tokenBytes.ToHex());
            // Each value is boxed with its exact type (7u, (byte)3, (ushort)300), because object
            // equality fails between, for example, a boxed int 7 and a boxed uint 7.
            Assert.Equal(new object[] { 7u, (byte)3, VendTypeForVend.Add, 1234u, Lib150AmountResolution.LC100, (ushort)300 },
                         new object[] { decoded.TxnNo, decoded.TxnType, decoded.VendTypeV, decoded.Amount, decoded.Resolution, decoded.ActivationMonth });
            // The slab values and telescopic flags must come back in the same order as in the
            // request.
            Assert.Equal(new[] { 50, 100, 200 }, decoded.mSlabs.SlabValues);
            Assert.Equal(new ushort[] { 1, 0, 1 }, decoded.mSlabs.TelescopicorNot);
            Assert.Equal(D1AmountResolution.LCP01, decoded.mRatePrice.PriceResolution);
            Assert.Equal(new double[] { 100, 200, 300, 4000 }, decoded.mRatePrice.Prices);
        }

        [Fact]
        public void VendTokenDecodesBackWithItsWholeTransactionNumber()
        {
            // Authentication and encryption are both off, so raw already holds the bit stream the
            // decoder reads.
            var request = new Lib150VendCodeRequest
            {
                Lib150TokenRequestType = Lib150TokenRequestType.Vend, MeterNo = "1234", TxnNo = 300,
                VendTypeV = VendTypeForVend.Add, Amount = 250, Resolution = Lib150AmountResolution.LC100,
                PerformLib150Authentication = false, PerformEncryption = false,
            };
            string raw;
            byte[] tokenBytes;
            Assert.Equal(ResultCode.Success, new Lib150TokenGenerationController().GenerateLib150VendCode(request, out raw, out tokenBytes).Result);

            // Class code 00 and byte count 08 go in front of raw, in the same layout as the
            // set-entry string in the previous test.
            var decoded = (Lib150VendCodeRequest)new Lib150TokenDecodeController().Decoder("0008" + raw);
            // 300 needs nine bits, so a decode that kept only the low byte of the transaction
            // number would give 44.
            Assert.Equal(new object[] { 300u, VendTypeForVend.Add, 250u, Lib150AmountResolution.LC100 },
                         new object[] { decoded.TxnNo, decoded.VendTypeV, decoded.Amount, decoded.Resolution });
        }

        [Fact]
        public void TestModeTokenDecodesBackToTheRequest()
        {
            var request = new Lib150TariffE4CodeRequest
            {
                Lib150TokenRequestType = Lib150TokenRequestType.TariffE4, TxnType = (byte)Lib150TokenRequestType.TariffE4,
                MeterNo = "1234", TxnNo = 7, ExpiryTime = 300, ValidityInMin = 30, TestModeState = 1, Previleges = 1,
                PerformLib150Authentication = false, PerformEncryption = false,
            };
            string raw;
            byte[] tokenBytes;
            Assert.Equal(ResultCode.Success, new Lib150TokenGenerationController().GenerateLib150VendCode(request, out raw, out tokenBytes).Result);

            // Its class code is its request type's number, 17, written as the decoder's other two-digit codes are.
            var decoded = (Lib150TariffE4CodeRequest)new Lib150TokenDecodeController().Decoder("1708" + raw);
            // ExpiryTime 300 also needs more than one byte, so it checks the same width as the
            // transaction number.
            Assert.Equal(new object[] { 7u, 300u, 30u, (byte)1, (byte)1 },
                         new object[] { decoded.TxnNo, decoded.ExpiryTime, decoded.ValidityInMin, decoded.TestModeState, decoded.Previleges });
        }

        [Fact]
        public void TokenWithAFourByteTailDecryptsBackToTheRawBlocks()
        {
            // 80 bits: one 62-bit block and an 18-bit tail, sent as 20 + 10 digits.
            var request = new Lib150TariffABCCodeRequest
            {
                Lib150TokenRequestType = Lib150TokenRequestType.TariffABC, TxnType = (byte)Lib150TokenRequestType.TariffABC,
                MeterNo = "1234", Lib150AuthKey = Key, Lib150EncKey = Key,
                TokenGenerationMonth = 300, CumulativeEnergy = 12345, IsCumulativeMoneyConsumed = 1, CumulativeMoneyConsumed = 6789,
            };
            string raw;
            byte[] tokenBytes;
            TokenResponse response = new Lib150TokenGenerationController().GenerateLib150VendCode(request, out raw, out tokenBytes);

            Assert.Equal(ResultCode.Success, response.Result);
            // Twenty digits for the 62-bit block plus ten for the 18-bit tail make 30.
            Assert.Equal(30, response.Token.Length);
            Assert.Equal(raw, Lib150TokenGenerationController.PerformDecryption(new Lib150TokenRequest { Lib150EncKey = Key }, response.Token).ToHex());
        }

        [Theory]
        [InlineData("236", 3u)]
        [InlineData("12345", 1u)]
        [InlineData("142857", 0u)]
        public void VerhoeffGivesTheKnownCheckDigit(string digits, uint check)
        {
            // "236" with check digit 3 is the usual worked example of the Verhoeff scheme. The
            // other two rows cover the check digits 1 and 0.
            Assert.Equal(check, Verhoeff.GenerateVerhoeff(digits));
        }

        [Fact]
        public void AesFfxRoundTripKeepsTheBlockWidths()
        {
            // The top byte 0x2A leaves bits 63 and 62 clear, so the value lies below 2^62.
            ulong block = 0x2ABCDEF012345678UL;
            ulong encrypted = AesFfx.Encrypt(block, Key);
            Assert.NotEqual(block, encrypted);
            // The cipher preserves the format: the result stays inside the same 62-bit domain and
            // still fits the token's block.
            Assert.True(encrypted < (1UL << 62));
            Assert.Equal(block, AesFfx.Decrypt(encrypted, Key));

            // 0x0ABCDEF has seven hex digits, so it lies below 2^28, the domain Encrypt4Bytes
            // keeps.
            uint tail = 0x0ABCDEF;
            uint encryptedTail = AesFfx.Encrypt4Bytes(tail, Key);
            Assert.NotEqual(tail, encryptedTail);
            Assert.True(encryptedTail < (1u << 28));
            Assert.Equal(tail, AesFfx.Decrypt4Bytes(encryptedTail, Key));
        }
    }
}
