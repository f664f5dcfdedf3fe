/*
 * Drives the gateway plug-in through its own forms and static state. It covers adding a gateway
 * from the product list, saving the configuration pages to a file with a CRC and loading it back,
 * and checking the CRC. It also packs a configuration as a Thrift SetCfg call and prints a PDF
 * report. GlobalData and CommonLibrary are reached by reflection. GateWayConfig is one static
 * configuration that AddGateway resets and that pages, files and report all read, so most tests
 * call AddGateway first. xUnit runs the tests of one class one after another, so two tests never
 * touch that shared state at once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using GBHUBDevices.Common;
using GBHUBDevices.ConfigurationData;
using GBHUBDevices.Forms;
using GBHUBDevices.Frames;
using GBHUBDevices.GatewayContracts;
using GBHUBDevices.PrintConfiguration;
using Spark.Extensions;
using Spark.Protocols.Thrift;
using Xunit;

namespace GBHUBDevices.Tests
{
    public class GatewayTests
    {
        /// <summary>
        /// GetType returns null for a missing name, after which every helper below fails with a
        /// NullReferenceException.
        /// </summary>
        static readonly Type GlobalData = typeof(MainFrame).Assembly.GetType("GBHUBDevices.Common.GlobalData");
        static readonly Type CommonLibrary = typeof(MainFrame).Assembly.GetType("GBHUBDevices.Common.CommonLibrary");

        /// <summary>The configuration the gateway's pages, files and report share (internal GlobalData.GateWayConfig).</summary>
        static ConfigurationParams GateWayConfig => (ConfigurationParams)GlobalData.GetProperty("GateWayConfig").GetValue(null);

        /// <summary>
        /// A static field, so GetValue takes null as its target; the value comes back boxed.
        /// </summary>
        static object Global(string field) => GlobalData.GetField(field).GetValue(null);

        static bool CheckCRC(string file) => (bool)CommonLibrary.GetMethod("CheckCRC").Invoke(null, new object[] { file });

        /// <summary>
        /// Searches all descendants and takes the first match; no match throws
        /// IndexOutOfRangeException, and a wrong type throws InvalidCastException.
        /// </summary>
        static T Find<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true)[0];

        /// <summary>"Add gateway...": OK on the dialog takes the product from GBSM.mdb and starts a blank configuration.</summary>
        static AddGatewayForm AddGateway()
        {
            var add = new AddGatewayForm(new TreeNode("SKYLINE 53X/03X"));
            // Shown first because PerformClick raises Click only on a button that can be selected,
            // which needs a visible form.
            add.Show();
            Find<Button>(add, "btnOk").PerformClick();
            return add;
        }

        /// <summary>
        /// Sets values in every section, with a secondary TCP server but no secondary UDP one, so
        /// the file round trip and the printed report both carry non-default data.
        /// </summary>
        static GatewayConfiguration Sample() => new GatewayConfiguration
        {
            NetworkApn = "apn.example",
            NetworkUserName = "hubuser",
            NetworkPassword = "hubpass",
            NetworkRegMode = RegistrationMode.Manual,
            NetworkOperatorList = new List<string> { "23410", "23415" },
            NetworkMinRssi = -95,
            BlackOutPeriodBitMask = new byte[] { 0x00, 0xFF, 0x0F },
            PrimaryTcpServer = new ServerInfo { IpLinkType = IpLinkType.TcpIpv4, DomainName = "hub.example", PortNo = 5025 },
            PrimaryUdpServer = new ServerInfo { IpLinkType = IpLinkType.UdpIpv4, IpAddress = new byte[] { 127, 0, 0, 1 }, PortNo = 5026 },
            SecondaryTcpServer = new ServerInfo { IpLinkType = IpLinkType.TcpIpv4, DomainName = "backup.example", IpAddress = new byte[] { 127, 0, 0, 2 }, PortNo = 6025 },
            EventNotifyDataNo = "+447700900123",
            MaxUdpPacketSize = 1200,
            TimeZoneOffset = -60,
            DstConfiguration = new List<DstInfo> { new DstInfo { StartTime = 1711846800, EndTime = 1729990800, Offset = 60 } },
            HanChannels = new List<sbyte> { 11, 25 },
            HanTxPowerLevel = -17,
            HanNetworkKeyChangePeriod = 30,
            HanDeviceKeyChangePeriod = 7,
            IsHeartBeatEnabled = true,
            HeartBeatRecurrence = new ScheduleRecurrence { RecurType = ScheduleRecurType.Weekly, Interval = 2, StartTime = 3600 },
            LedConfig = new LedConfig { PowerLed = true, WanLed = false, HanLed = true },
            IsLastGaspEnabled = false,
            LastGaspPersistenceTime = 15,
            RfMode = RfMode.Boost
        };

        [Fact]
        public void AddGatewayTakesProductTypeAndVersionFromGbsm()
        {
            using (var add = AddGateway())
            {
                Assert.Equal("Gateway (HUB)", Find<ComboBox>(add, "CmbxMeterTypeList").Text);
                Assert.Equal("Version 1", Find<ComboBox>(add, "CmbxVersionInfo").Text);
            }
            // Boxed comparison: the field must hold the int 3, not another integer type.
            Assert.Equal(3, Global("selectedproducttype"));
            Assert.Equal("SKYLINE 53X/03X", Global("selectedproductname"));
            Assert.Equal("Version 1", Global("selectedproductversion"));
            Assert.NotNull(GateWayConfig.aGatewayConfiguration);
        }

        [Fact]
        public void ConfigurationOnTheGatewayPagesIsSavedAndLoadedBack()
        {
            var main = new MainFrame();
            // The blank configuration this leaves in GateWayConfig is the one the pages save into;
            // sample only feeds the pages.
            AddGateway().Dispose();
            var sample = new ConfigurationParams { aGatewayConfiguration = Sample(), LockConfig = true };
            var pages = new PanelMeterFrame(main)._GatewayFrame;
            var sections = new IGbsmGatewayConfigFrame[] { pages._NwConfigFrame, pages._WseConfigFrame, pages._OptParamConfigFrame };
            foreach (var section in sections)
            {
                section.LoadConfig(sample);
            }
            string file = Path.Combine(Path.GetTempPath(), "GBHUBDevices.Tests.K53");

            // "Save configuration..": the pages are saved into the configuration, the file written, the CRC appended.
            foreach (var section in sections)
            {
                // The file receives what the pages hold, so a field a page fails to load or save
                // breaks the final comparison.
                Assert.True(section.SaveConfig(GateWayConfig));
            }
            // 0 means the file was written.
            Assert.Equal(0, main.SaveConfigurationFile(file));
            CommonLibrary.GetMethod("AppendCRCToFile").Invoke(null, new object[] { file });

            // "Load configuration...": the CRC is checked and the file read into a fresh configuration.
            Assert.True(CheckCRC(file));
            var load = new AddGatewayForm();
            // Replaces GateWayConfig with what the file holds.
            load.LoadConfigurationFile(file);
            Assert.True(load.blnIsCorrectFileLoaded);

            Assert.True(GateWayConfig.LockConfig);
            Assert.Equal("apn.example", GateWayConfig.aGatewayConfiguration.NetworkApn);
            // Compared through their packed bytes, so every field PackGatewayConfig writes must
            // survive the pages, the file and the load.
            Assert.Equal(sample.PackGatewayConfig(sample.aGatewayConfiguration), sample.PackGatewayConfig(GateWayConfig.aGatewayConfiguration));
        }

        [Fact]
        public void CrcCheckAcceptsAHandMadeFileAndRejectsAnAlteredOne()
        {
            // The CRC worked out apart from the code (poly 0x810, xor 0x444B per byte), lines joined by "\n" as here.
            string file = Path.Combine(Path.GetTempPath(), "GBHUBDevices.Tests.crc.K53");
            File.WriteAllText(file, "Count=1\nLockConfiguration=0000001A80010001000000084C6F636B436F6E660000000000\n;CRC=3885");
            Assert.True(CheckCRC(file));

            // Appended again (the file saved anew), the old CRC line gives way to the same one.
            string text = File.ReadAllText(file);
            // A second append must replace the existing CRC line rather than add another; the
            // unchanged text shows this and that the hand-made CRC matches.
            CommonLibrary.GetMethod("AppendCRCToFile").Invoke(null, new object[] { file });
            Assert.Equal(text, File.ReadAllText(file));
            Assert.True(CheckCRC(file));

            // Changing one character of the content must make the stored CRC no longer match.
            File.WriteAllText(file, File.ReadAllText(file).Replace("Count=1", "Count=2"));
            Assert.False(CheckCRC(file));
        }

        [Fact]
        public void SetCfgRequestForTheHubCarriesTheConfigurationAfterItsLength()
        {
            byte[] request = new ConfigurationParams().PackGatewayConfig(new GatewayConfiguration { NetworkApn = "apn.example", HanChannels = new List<sbyte> { 11, 25 } });

            // The first four bytes are the big-endian length of what follows.
            Assert.Equal(request.Length - 4, request.ReadInt32_BE(0));
            // Read as the hub reads a call to its GatewaySvc.
            var received = new ThriftMessage();
            // Returns the number of bytes consumed from offset 4; equality shows the call fills
            // the rest of the buffer exactly.
            Assert.Equal(request.Length - 4, new Thrift(EncodingProtocol.Binary).DeserializeCommand(GatewayClientSvc.ServiceName, received, request, 4));
            Assert.Equal(ThriftMessageType.Call, received.Type);
            Assert.Equal("SetCfg", received.Method.Name);
            var configuration = ((Args<GatewayConfiguration>)received.Payload).Arg;
            Assert.Equal("apn.example", configuration.NetworkApn);
            Assert.Equal(new sbyte[] { 11, 25 }, configuration.HanChannels);
            // A struct field never set comes back null.
            Assert.Null(configuration.PrimaryTcpServer);
        }

        [Fact]
        public void PrintedConfigurationHoldsTheProductAndTheGatewaySettings()
        {
            // Sets the product name and type the report prints.
            AddGateway().Dispose();
            GateWayConfig.aGatewayConfiguration = Sample();
            string pdf = Path.Combine(Path.GetTempPath(), "GBHUBDevices.Tests.PDF");

            Assert.Equal(0, new PrintWrapper().SavePDFReportFile(pdf, false));

            string text = PdfText(pdf);
            // Product name and type come from AddGateway; the rest come from Sample's APN, primary
            // TCP domain, secondary TCP address and port, and notify number.
            foreach (string value in new[] { "SKYLINE 53X/03X", "Gateway (HUB)", "apn.example", "hub.example", "127.0.0.2", "6025", "+447700900123", "UK" })
            {
                Assert.Contains(value, text);
            }
            // Sample sets no secondary UDP server, so the report must leave that part out.
            Assert.DoesNotContain("Secondary UDP", text);
        }

        /// <summary>
        /// The words of a PDF written by PdfSharpCore: each is a string of glyph ids, mapped back to text through the
        /// font's ToUnicode ranges.
        /// </summary>
        static string PdfText(string path)
        {
            // Code page 28591 is ISO-8859-1, which maps each byte to the char of the same value,
            // so binary stream bodies survive the trip through a string and back.
            var latin1 = Encoding.GetEncoding(28591);
            var streams = new StringBuilder();
            // Non-greedy and Singleline, so each match is one stream body spanning line breaks.
            foreach (Match m in Regex.Matches(latin1.GetString(File.ReadAllBytes(path)), @"stream\r?\n(.*?)endstream", RegexOptions.Singleline))
            {
                // Skips the two-byte zlib header, since DeflateStream reads raw deflate data;
                // bytes after the final deflate block are ignored.
                var deflated = new MemoryStream(latin1.GetBytes(m.Groups[1].Value), 2, m.Groups[1].Value.Length - 2);
                // Streams that are not deflate data raise InvalidDataException and add nothing.
                try { streams.Append(new StreamReader(new DeflateStream(deflated, CompressionMode.Decompress), latin1).ReadToEnd()); }
                catch (InvalidDataException) { }
            }
            var glyphs = new Dictionary<int, char>();
            // ToUnicode bfrange entries are <first><last><unicode>: glyph ids first to last map to
            // consecutive chars, so <0003><0005><0041> maps 3, 4 and 5 to 0x41, 0x42 and 0x43.
            foreach (Match m in Regex.Matches(streams.ToString(), "<([0-9A-F]{4})><([0-9A-F]{4})><([0-9A-F]{4})>"))
                for (int g = Convert.ToInt32(m.Groups[1].Value, 16), u = Convert.ToInt32(m.Groups[3].Value, 16); g <= Convert.ToInt32(m.Groups[2].Value, 16); g++, u++)
                    glyphs[g] = (char)u;
            var text = new StringBuilder();
            // Each show-text operator holds four hex digits per glyph id, and a space follows each
            // operator, so text from separate operators never runs together.
            foreach (Match m in Regex.Matches(streams.ToString(), "<([0-9A-F]+)> Tj"))
            {
                // A glyph id with no ToUnicode entry throws KeyNotFoundException.
                for (int i = 0; i < m.Groups[1].Value.Length; i += 4)
                    text.Append(glyphs[Convert.ToInt32(m.Groups[1].Value.Substring(i, 4), 16)]);
                text.Append(' ');
            }
            return text.ToString();
        }
    }
}
