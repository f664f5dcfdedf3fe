/*
 * Tests for ObteVan's static CommonLibrary and LibraryListOperations helpers. They cover reading
 * hex values from a CLEM variable file, writing tariff bytes as eight-byte blocks and reading them
 * back, and appending and checking a CRC line. They also verify, load and tamper with a signed XML
 * tariff, and encode or decode two-byte values and subsection data. Each file test writes its
 * input under a fresh temp name and deletes it in a finally block, so tests share no files.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using ObteVan;
using Xunit;

namespace ObteVan.Tests
{
    public class CommonLibraryTests
    {
        private static string TempFile(string extension)
        {
            // The "N" format gives 32 hex digits without dashes, so each call yields a distinct
            // name and parallel tests never collide.
            return Path.Combine(Path.GetTempPath(), "obtevan-" + Guid.NewGuid().ToString("N") + extension);
        }

        [Fact]
        public void ClemVariableIsReadAsHexFromItsLine()
        {
            string clemFile = TempFile(".vde");
            File.WriteAllLines(clemFile, new[]
            {
                "; CLEM variable file",
                "0000A0F2 fcaVariantInfo",
                "00001234 CnVEvtReso",
                "00000001 CnVEndean"
            });
            try
            {
                Assert.Equal(0x1234UL, CommonLibrary.ExtractVarValueFromClemFile("CnVEvtReso", clemFile));
                Assert.Equal(0xA0F2UL, CommonLibrary.ExtractVarValueFromClemFile("fcaVariantInfo", clemFile));
                // A name with no line in the file yields 0 instead of throwing.
                Assert.Equal(0UL, CommonLibrary.ExtractVarValueFromClemFile("CnVMissing", clemFile));
            }
            finally
            {
                File.Delete(clemFile);
            }
        }

        [Fact]
        public void TariffFileWrittenInEightByteLinesLoadsBackTheSameBytes()
        {
            string tariffFile = TempFile(".tar");
            var tariff = new List<byte>();
            // Twenty bytes of i * 13; the largest, 19 * 13 = 247, still fits in a byte.
            for (int i = 0; i < 20; i++)
                tariff.Add((byte)(i * 13));
            // Pads the 20 bytes in place up to 24, the next multiple of eight.
            CommonLibrary.PadBytesToMakeEightBytePacket(tariff);
            Collection<List<byte>> blocks = null;
            // The null collection is passed by ref and comes back filled, here with three blocks
            // of eight bytes.
            CommonLibrary.ConvertListToEightByteBlocks(tariff, ref blocks);
            try
            {
                CommonLibrary.WriteTariffToFile(tariffFile, blocks);

                // The expected size is the 24 padded bytes plus two bytes for each of the three
                // blocks.
                Assert.Equal(24 + 3 * 2, new FileInfo(tariffFile).Length);
                // The loaded bytes match the padded list, so padding survives the round trip.
                Assert.Equal(tariff, CommonLibrary.LoadTariffFromFile(tariffFile));
                Assert.True(CommonLibrary.CompareTariffFiles(tariffFile, tariffFile));
            }
            finally
            {
                File.Delete(tariffFile);
            }
        }

        [Fact]
        public void CrcAppendedToATextFileChecksAndFailsOnceTheTextChanges()
        {
            string textFile = TempFile(".txt");
            File.WriteAllLines(textFile, new[] { "[SectionConfigured]", "Miscellaneous=True" });
            try
            {
                CommonLibrary.AppendCRCToFile(textFile);
                // The CRC is written as a ";CRC=" line in the file itself.
                Assert.Contains(";CRC=", File.ReadAllText(textFile));
                Assert.True(CommonLibrary.CheckCRC(textFile));

                // Appended again (the file saved anew), the old CRC line gives way to the same one.
                string text = File.ReadAllText(textFile);
                CommonLibrary.AppendCRCToFile(textFile);
                Assert.Equal(text, File.ReadAllText(textFile));
                Assert.True(CommonLibrary.CheckCRC(textFile));

                // Any change to the text after the CRC line was written must make the check fail.
                File.WriteAllText(textFile, File.ReadAllText(textFile).Replace("True", "False"));
                Assert.False(CommonLibrary.CheckCRC(textFile));
            }
            finally
            {
                File.Delete(textFile);
            }
        }

        [Fact]
        public void SignedXmlTariffVerifiesLoadsAndIsRefusedOnceTampered()
        {
            string xmlFile = TempFile(".xml");
            // 27 header bytes, then the A-XDR length 0x81 0x08 and eight tariff bytes. WriteTariffToXMLFile
            // needs the host's entry assembly for its version, so the test writes the same script itself
            // and signs it as that method does.
            string fullTariff = new string('0', 54) + "8108" + "0102030405060708";
            // One Set-Request-Normal on class 9, attribute 2, whose raw Value carries the whole
            // hex string; this is the part LoadTariffFromXMLFile reads.
            File.WriteAllText(xmlFile,
                "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n" +
                "<DeviceScript xmlns=\"urn:com:ssn:pc:program:schema:v2.0:SSN_COSEM_Program.xsd\" ScriptFormat=\"SSNCosemProgramScript\">\n" +
                "  <ProgramScript><DLMSCOSEM><DlmsDeviceOperations Length=\"4\"><COSEMPDU>\n" +
                "    <Set-Request-Normal ClassId=\"9\" LogicalName=\"0.0.10.1.132.255\" Attribute=\"2\"><Value format=\"raw\">" + fullTariff + "</Value></Set-Request-Normal>\n" +
                "  </COSEMPDU></DlmsDeviceOperations></DLMSCOSEM></ProgramScript>\n" +
                "</DeviceScript>\n");
            try
            {
                // Signs the file in place, adding the signature that ValidateConfigurationFile
                // checks.
                XMLDSIGNLibrary.XMLDSIGN.WriteDigitalSignature(xmlFile);

                Assert.True(CommonLibrary.ValidateConfigurationFile(xmlFile));
                // Only the eight bytes after the 0x81 0x08 length come back; the 27 header bytes
                // and the length itself are skipped.
                Assert.Equal(new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 }, CommonLibrary.LoadTariffFromXMLFile(xmlFile));

                // Changing the last tariff byte from 08 to 09 must break the signature.
                File.WriteAllText(xmlFile, File.ReadAllText(xmlFile).Replace("0102030405060708", "0102030405060709"));
                Assert.False(CommonLibrary.ValidateConfigurationFile(xmlFile));
            }
            finally
            {
                File.Delete(xmlFile);
            }
        }

        [Fact]
        public void UnsignedXmlTariffIsRefused()
        {
            string xmlFile = TempFile(".xml");
            File.WriteAllText(xmlFile, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<DeviceScript />\n");
            try
            {
                // A file with no signature is rejected with false rather than an exception.
                Assert.False(CommonLibrary.ValidateConfigurationFile(xmlFile));
            }
            finally
            {
                File.Delete(xmlFile);
            }
        }

        [Fact]
        public void TariffFileDoesNotCompareEqualToAMissingFile()
        {
            string tariffFile = TempFile(".tar");
            File.WriteAllText(tariffFile, "01020304\r\n");
            try
            {
                // The second path is never created, so comparing against it gives false instead of
                // throwing.
                Assert.False(CommonLibrary.CompareTariffFiles(tariffFile, TempFile(".tar")));
            }
            finally
            {
                File.Delete(tariffFile);
            }
        }

        [Fact]
        public void NegativeValueIsWrittenAsItsTwoByteTwosComplement()
        {
            var bytes = new List<byte>();
            // -2.7 becomes 0xFF 0xFE, which is -2 as a big-endian 16-bit two's complement value:
            // the fraction is dropped toward zero, since rounding would give -3, or 0xFFFD.
            LibraryListOperations.AddTwoByteData(bytes, -2.7);
            Assert.Equal(new byte[] { 0xFF, 0xFE }, bytes);
        }

        [Fact]
        public void SubsectionDataIsDecodedWithItsLastSubsection()
        {
            // Size 12 (not counting its own two bytes), section 6: two 4-byte entries, then one 1-byte entry.
            byte[] section = { 0, 12, 6, 2, 0x02, 0x30, 0, 2, 1, 0x20, 0, 9, 1, 1 };
            // For section 6, maps each subsection id to its entry size: subsection 1 has 4-byte
            // entries and subsection 2 has 1-byte entries.
            var sizes = new Dictionary<int, Dictionary<int, int>> { { 6, new Dictionary<int, int> { { 1, 4 }, { 2, 1 } } } };

            Dictionary<int, Collection<string>> decoded = CommonLibrary.GetSubsectionDataWithSize(section, 0, sizes);

            // Each entry comes back as the hex of its bytes, so 0x02, 0x30, 0x00, 0x02 reads as
            // "02300002".
            Assert.Equal(new[] { "02300002", "01200009" }, decoded[1]);
            // The last subsection is decoded too, here into one 1-byte entry.
            Assert.Equal(new[] { "01" }, decoded[2]);
        }
    }
}
