/*
 * Runs a tariff through ProductEngine's download path (padding, info header, authenticator and
 * block framing), reads it back to the bytes sent, and checks the authenticator's byte form.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using LanmeVio;
using ObteVan;
using Spark.Security;
using Xunit;

namespace LanmeVio.Tests
{
    public class ProductEngineTests
    {
        // The download as 036's SetConfigurationData builds it: sections, end marker, padding, info
        // header count, authenticator, 8-byte blocks, then header byte and checksum on each block.
        [Fact]
        public void DownloadBlocksCarryHeaderChecksumAndAuthenticatorAndReadBackToTheSameBytes()
        {
            // 13 bytes plus the two-byte end marker make 15, padded to 16; the 8 authenticator
            // bytes bring the total to 24, hence three blocks.
            var tariff = new List<byte> { 1, 2, 3, 4, 0, 6, 7, 8, 0x00, 0x04, 0x05, 9, 9 };
            LibraryListOperations.AddTwoByteData(tariff, 65535);
            CommonLibrary.PadBytesToMakeEightBytePacket(tariff);
            ProductEngine.AssignEightByteInfoHeader(tariff);
            Assert.Equal(1, tariff[4]);

            var key = new MaaKey { KeyHigh = 0x12345678, KeyLow = 0x0ABCDEF0 };
            long auth = ProductEngine.GetBlocksAuthenticator(tariff, key);
            // The engine's authenticator must match NplMaa's over the same padded bytes.
            Assert.Equal(NplMaa.GetAuthenticator(key, tariff.ToArray()), auth);
            tariff.AddRange(ProductEngine.GetAuthenticatorByteArray(auth));
            var sent = new List<byte>(tariff);

            Collection<List<byte>> blocks = null;
            CommonLibrary.ConvertListToEightByteBlocks(tariff, ref blocks);
            // Each 8-byte block gains the header byte 154 in front and an XOR checksum of its
            // first nine bytes at the end, 10 bytes in all.
            ProductEngine.ConvertTariffToDownloadableFormat(blocks);

            Assert.Equal(3, blocks.Count);
            foreach (var block in blocks)
            {
                Assert.Equal(10, block.Count);
                Assert.Equal(154, block[0]);
                Assert.Equal(block.Take(9).Aggregate((byte)0, (x, b) => (byte)(x ^ b)), block[9]);
            }
            // Read-back strips the header and checksum and returns the bytes as sent,
            // authenticator included.
            Assert.Equal(sent, ProductEngine.ConvertReadBackDataToTariff(blocks));
        }

        [Fact]
        public void AuthenticatorFoldsToFourHexDigitsThenDelete()
        {
            byte[] bytes = ProductEngine.GetAuthenticatorByteArray(0x12345678);

            // "444C" is 0x1234 XOR 0x5678, the two halves of the input, written as ASCII hex
            // digits after three zero bytes; the trailing 127 is ASCII DEL.
            Assert.Equal(new byte[] { 0, 0, 0, (byte)'4', (byte)'4', (byte)'4', (byte)'C', 127 }, bytes);
        }
    }
}
