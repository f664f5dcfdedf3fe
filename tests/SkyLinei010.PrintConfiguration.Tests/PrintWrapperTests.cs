/*
 * Prints the gateway configuration to a PDF and checks its text. The static GlobalData gets one
 * product and a gateway with only a primary TCP server. The report is then saved to a fixed temp
 * name and its words pulled back out. PdfText undoes the compression and glyph encoding so plain
 * strings can be matched.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Text.RegularExpressions;
using GBHUBDevices.ConfigurationData;
using GBHUBDevices.GatewayContracts;
using SkyLinei010.Common;
using SkyLinei010.PrintConfiguration;
using Xunit;

namespace SkyLinei010.PrintConfiguration.Tests
{
    public class PrintWrapperTests
    {
        [Fact]
        public void PrintedGatewayConfigurationHoldsItsValuesAndSkipsAbsentServers()
        {
            GlobalData.selectedproducttype = 3;
            GlobalData.selectedproductname = "SKYLINE 53X/03X";
            GlobalData.selectedproductversion = "Version 1";
            GlobalData.GateWayConfig = new ConfigurationParams
            {
                aGatewayConfiguration = new GatewayConfiguration
                {
                    NetworkApn = "apn.example",
                    NetworkUserName = "hubuser",
                    NetworkPassword = "hubpass",
                    PrimaryTcpServer = new ServerInfo { DomainName = "hub.example", IpAddress = new byte[] { 127, 0, 0, 1 }, PortNo = 5025 },
                    EventNotifyDataNo = "07700900123"
                }
            };
            string pdf = Path.Combine(Path.GetTempPath(), "SkyLinei010.PrintConfiguration.Tests.PDF");

            Assert.Equal(0, new PrintWrapper().SavePDFReportFile(pdf, false));

            string text = PdfText(pdf);
            foreach (string value in new[] { "SKYLINE 53X/03X", "Gateway (HUB)", "apn.example", "hubuser", "hubpass", "hub.example", "127.0.0.1", "5025", "07700900123" })
            {
                Assert.Contains(value, text);
            }
            // No secondary or UDP server was configured, so those sections must be left out.
            Assert.DoesNotContain("Secondary", text);
            Assert.DoesNotContain("Primary UDP", text);
        }

        /// <summary>
        /// The words of a PDF written by PdfSharpCore: each is a string of glyph ids, mapped back to text through the
        /// font's ToUnicode ranges.
        /// </summary>
        static string PdfText(string path)
        {
            // Code page 28591 maps each byte to the char of the same value. This lets the file be
            // searched as text and the stream bodies be turned back into their exact bytes.
            var latin1 = Encoding.GetEncoding(28591);
            var streams = new StringBuilder();
            foreach (Match m in Regex.Matches(latin1.GetString(File.ReadAllBytes(path)), @"stream\r?\n(.*?)endstream", RegexOptions.Singleline))
            {
                // Two bytes are skipped because the streams are zlib-wrapped and DeflateStream
                // reads raw deflate. Streams that are not deflate data throw InvalidDataException
                // and are ignored.
                var deflated = new MemoryStream(latin1.GetBytes(m.Groups[1].Value), 2, m.Groups[1].Value.Length - 2);
                try { streams.Append(new StreamReader(new DeflateStream(deflated, CompressionMode.Decompress), latin1).ReadToEnd()); }
                catch (InvalidDataException) { }
            }
            var glyphs = new Dictionary<int, char>();
            // Each <first><last><unicode> triple maps a run of glyph ids to consecutive code
            // points. For example, <0003><0005><0041> maps 3, 4 and 5 to A, B and C.
            foreach (Match m in Regex.Matches(streams.ToString(), "<([0-9A-F]{4})><([0-9A-F]{4})><([0-9A-F]{4})>"))
                for (int g = Convert.ToInt32(m.Groups[1].Value, 16), u = Convert.ToInt32(m.Groups[3].Value, 16); g <= Convert.ToInt32(m.Groups[2].Value, 16); g++, u++)
                    glyphs[g] = (char)u;
            var text = new StringBuilder();
            // Each Tj string holds four hex digits per glyph and becomes one word followed by a
            // space. A glyph missing from the map would throw.
            foreach (Match m in Regex.Matches(streams.ToString(), "<([0-9A-F]+)> Tj"))
            {
                for (int i = 0; i < m.Groups[1].Value.Length; i += 4)
                    text.Append(glyphs[Convert.ToInt32(m.Groups[1].Value.Substring(i, 4), 16)]);
                text.Append(' ');
            }
            return text.ToString();
        }
    }
}
