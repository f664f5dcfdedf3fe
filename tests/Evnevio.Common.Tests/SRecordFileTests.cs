/*
 * Writes four S-records to a temporary file, loads them through SRecordFile and checks three
 * things. Each record prints back unchanged. GetDataAtAddress joins bytes across consecutive
 * records and stops where the data ends. A record with a wrong checksum is refused.
 */
using System;
using System.IO;
using System.Linq;
using Evnevio.SRecordLibrary;
using Xunit;

namespace Evnevio.Common.Tests
{
    public class SRecordFileTests
    {
        [Fact]
        public void WrittenFileIsParsedBackWithItsDataByAddress()
        {
            string[] lines =
            {
                "S00700007465737438",
                "S20A3F7F66AABBCC0003009D",
                "S2073F7F6C120000BC",
                "S8043F0000BC"
            };
            string file = Path.Combine(Path.GetTempPath(), "evnevio-" + Guid.NewGuid().ToString("N") + ".s19");
            File.WriteAllLines(file, lines.Concat(new[] { "" }));

            var sRecordFile = new SRecordFile(file);
            File.Delete(file);

            Assert.Equal(lines, sRecordFile.Records.Select(record => record.ToString()));
            // The firmware version bytes span two records; data past the file's end is left off.
            Assert.Equal("000300120000", sRecordFile.GetDataAtAddress("3F7F69", 6));
            // Only two of the six bytes asked for exist here, because the last record holds data
            // at 3F7F6C, 3F7F6D and 3F7F6E only.
            Assert.Equal("0000", sRecordFile.GetDataAtAddress("3F7F6D", 6));
            Assert.Throws<FormatException>(() => new SRecord("S2073F7F6C120000BD"));
        }
    }
}
