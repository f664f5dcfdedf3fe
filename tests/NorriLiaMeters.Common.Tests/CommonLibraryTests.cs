/*
 * Checks that AppendCRCToFile writes a ";CRC=" value computed over the file's lines joined with
 * CRLF, that appending again leaves the file unchanged, and that CheckCRC rejects the file once
 * its text changes.
 */
using System.IO;
using NorriLiaMeters.Common.SharedFunctions;
using Xunit;

namespace NorriLiaMeters.Common.Tests
{
    public class CommonLibraryTests
    {
        [Fact]
        public void TariffFileCrcCoversCrLfJoinedLinesAndCatchesAChange()
        {
            string file = Path.Combine(Path.GetTempPath(), "NorriLiaMeters.Common.Tests.crc.txt");
            File.WriteAllText(file, "<Tariff>\n<Item/>\n");

            CommonLibrary.AppendCRCToFile(file);

            // The expected CRC is chained from 0 through GetByteCrc: the first line, then each
            // later line prefixed with CRLF, then one trailing CR. The file itself uses LF only.
            ushort expected = 0;
            CommonLibrary.GetByteCrc("<Tariff>", ref expected);
            CommonLibrary.GetByteCrc("\r\n<Item/>", ref expected);
            CommonLibrary.GetByteCrc("\r", ref expected);
            // The CRC is written in decimal after ";CRC=" at the very end of the file.
            Assert.EndsWith(";CRC=" + expected, File.ReadAllText(file));
            Assert.True(CommonLibrary.CheckCRC(file));

            // Appended again (the file saved anew), the old CRC line gives way to the same one.
            string text = File.ReadAllText(file);
            CommonLibrary.AppendCRCToFile(file);
            Assert.Equal(text, File.ReadAllText(file));
            Assert.True(CommonLibrary.CheckCRC(file));

            // A one-letter edit keeps the old CRC line, so the check must now fail.
            File.WriteAllText(file, File.ReadAllText(file).Replace("Item", "Itam"));
            Assert.False(CommonLibrary.CheckCRC(file));
            File.Delete(file);
        }
    }
}
