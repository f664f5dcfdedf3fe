/*
 * Drives IEC1107Protocol against a scripted meter connection and checks the exact frames it
 * writes. These cover sign-on with the optional device id, the password, a register read and
 * sign-off on Close. Other cases check the IOException raised for a bad checksum, a NAK and
 * silence. Commands reach Execute as XML made by XmlSerializer. Replies come from one byte queue
 * that ReadByte drains in order, so each test lists every byte the meter sends in the order the
 * protocol consumes them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Evnevio.Communication;
using Evnevio.Communication.Connections;
using Evnevio.Communication.Protocols;
using Xunit;

namespace Evnevio.Communication.Tests
{
    public class IEC1107ProtocolTests
    {
        /// <summary>
        /// The meter side of the link: replies queued in order, frames written kept.
        /// </summary>
        private class ScriptedMeter : BaseConnection
        {
            public readonly Queue<byte> Replies = new Queue<byte>();
            public readonly List<string> Written = new List<string>();

            public ScriptedMeter(ConnectionType connectionType, params string[] replies) : base(connectionType)
            {
                // All replies go into one queue with no boundary between them, so the protocol has
                // to find where each reply ends on its own.
                foreach (string reply in replies)
                    foreach (byte b in Encoding.ASCII.GetBytes(reply))
                        Replies.Enqueue(b);
            }

            public override void Open() { }
            public override void Close() { }
            /// <summary>
            /// Read throws, so these tests pass only while the protocol reads byte by byte.
            /// </summary>
            public override int Read(byte[] buffer) { throw new NotSupportedException(); }
            /// <summary>
            /// Returning -1 on an empty queue is how a silent meter looks to the protocol.
            /// </summary>
            public override int ReadByte() { return Replies.Count > 0 ? Replies.Dequeue() : -1; }
            /// <summary>
            /// Each Write call adds one entry, so the Written lists also check that every frame
            /// goes out in a single write.
            /// </summary>
            public override void Write(byte[] buffer) { Written.Add(Encoding.ASCII.GetString(buffer)); }
        }

        private class TestDevice : Device
        {
            public TestDevice(DeviceTypeEnum deviceType) : base(deviceType) { }
            protected override void OnConnectionStatus(object sender, BaseConnection.ConnectionStatusType status) { }
        }

        /// <summary>start char, body, ETX and the XOR of body and ETX.</summary>
        private static string Frame(char start, string body)
        {
            // Starting from ETX gives the same value as XORing it in last, because the order of
            // XOR steps does not matter.
            char bcc = (char)ByteAbbr.ETX;
            foreach (char c in body)
                bcc ^= c;
            return start + body + (char)ByteAbbr.ETX + bcc;
        }

        private static string Xml(IEC1107Command command)
        {
            StringBuilder sb = new StringBuilder();
            XmlWriter xw = XmlWriter.Create(sb);
            new XmlSerializer(typeof(IEC1107Command)).Serialize(xw, command);
            // Close flushes the writer into the StringBuilder; without it the returned string
            // could be incomplete.
            xw.Close();
            return sb.ToString();
        }

        [Fact]
        public void SignsOnReadsARegisterAndSignsOff()
        {
            var meter = new ScriptedMeter(ConnectionType.SERIALSTREAM,
                "/ABC5METER1\r\n",
                Frame('\x01', "P0\x02(12345678)"),
                "\x06",
                Frame('\x02', "1.8.0(00012.345*kWh)"));
            var protocol = new IEC1107Protocol(meter, "", "secret");

            string answer = protocol.Execute(Xml(new IEC1107Command(CommandType.R1, "1.8.0()")));
            protocol.Close();

            Assert.Equal("1.8.0(00012.345*kWh)", answer);
            // The literals are split after \x06 and \x02 because a C# \x escape takes up to four
            // hex digits, so "\x06051" would swallow the following digits into one character.
            Assert.Equal(new[]
            {
                "/?!\r\n",
                "\x06" + "051\r\n",
                Frame('\x01', "P2\x02(secret)"),
                Frame('\x01', "R1\x02" + "1.8.0()"),
                Frame('\x01', "B0"),
            }, meter.Written);
            Assert.False(protocol.IsOpen);
        }

        [Fact]
        public void SignsOnWithTheDeviceIdTheMeterReportsBack()
        {
            var meter = new ScriptedMeter(ConnectionType.SERIALSTREAM, "/ABC5METER1\r\n", Frame('\x01', "P0\x02(12345678)"), "\x06");
            var protocol = new IEC1107Protocol(meter, "METER1", "secret");

            Assert.True(protocol.IsOpen);
            Assert.Equal("/?METER1!\r\n", meter.Written[0]);
        }

        [Fact]
        public void BadChecksumNakAndSilenceFail()
        {
            string r1 = Xml(new IEC1107Command(CommandType.R1, "1.8.0()"));
            string badBcc = Frame('\x02', "1.8.0(1)");
            // Flipping the lowest bit of the last character, the BCC, keeps the body intact but
            // breaks the checksum.
            badBcc = badBcc.Substring(0, badBcc.Length - 1) + (char)(badBcc[badBcc.Length - 1] ^ 1);
            // No sign-on replies are queued, so the three Execute calls meet the bad frame, then
            // the NAK, then an empty queue, in that order.
            var protocol = new IEC1107Protocol(new ScriptedMeter(ConnectionType.SERIAL, badBcc, "\x15"));

            Assert.Equal("The checksum check failed for a received message.",
                Assert.Throws<IOException>(() => protocol.Execute(r1)).Message);
            Assert.Contains("(NAK)", Assert.Throws<IOException>(() => protocol.Execute(r1)).Message);
            Assert.StartsWith("No answer", Assert.Throws<IOException>(() => protocol.Execute(r1)).Message);
        }

        [Fact]
        public void TypeRangeChecksRejectTypesOutsideTheirBounds()
        {
            new TestDevice(DeviceTypeEnum.METER);
            new TestDevice(DeviceTypeEnum.TRANSDUCER);
            Assert.Throws<ArgumentOutOfRangeException>(() => new TestDevice(DeviceTypeEnum.NOT_SPECIFIED));
            Assert.Throws<ArgumentOutOfRangeException>(() => new ScriptedMeter(ConnectionType.NOT_SPECIFIED));
            // The base constructor refuses these connection types, so the exception comes before
            // any reply is queued.
            Assert.Throws<ArgumentOutOfRangeException>(() => new ScriptedMeter(ConnectionType.RS485_SERIALSTREAM));
        }
    }
}
