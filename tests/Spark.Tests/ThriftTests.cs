/*
 * Round-trips a ThriftContract type through the Thrift serializer in the binary and compact
 * encodings, first in a byte buffer and then through ThriftClient and ThriftServer over a Loopback
 * connection. Echo is registered once for the service name, and the receiving side must resolve
 * that same ThriftMethod instance. Sample builds a two-level Reading, and AssertSample checks
 * every member, including the ones left unset. A declared exception travels as a response and is
 * rethrown by DeserializeResponse.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Spark.Protocols.Thrift;
using Xunit;

namespace Spark.Tests
{
    public enum MeterUnit { Wh = 1, VArh = 5 }

    [ThriftContract]
    public class Reading
    {
        [ThriftMember(1)] public string Serial { get; set; }
        [ThriftMember(2)] public bool Active { get; set; }
        /// <summary>
        /// Members given false may stay null. Sample leaves Unit and Phase null in Next and Raw
        /// null at the top, and all come back null, while RequiredMemberMustBeSet shows a required
        /// member left null failing.
        /// </summary>
        [ThriftMember(3, false)] public MeterUnit? Unit { get; set; }
        [ThriftMember(4)] public List<short> Values { get; set; }
        [ThriftMember(5, false)] public byte[] Raw { get; set; }
        [ThriftMember(6)] public DateTime Time { get; set; }
        [ThriftMember(7, false)] public sbyte? Phase { get; set; }
        /// <summary>
        /// Field ids need not be contiguous, and Next nests a whole second Reading that must
        /// round-trip with its own values.
        /// </summary>
        [ThriftMember(30, false)] public Reading Next { get; set; }
    }

    [ThriftContract]
    public class MeterFault : Exception
    {
        [ThriftMember(1)] public int Code { get; set; }
    }

    [ThriftContract]
    public class Relays
    {
        [ThriftMember(1)] public List<bool> Closed { get; set; }
    }

    public class ThriftTests
    {
        private const string Service = "MeterSvc";
        /// <summary>
        /// Ties the name Echo to the service, the Reading type and the declared MeterFault, and the
        /// deserializer must hand back this very instance, as Assert.Same checks.
        /// </summary>
        private static readonly ThriftMethod Echo = Thrift.Register(Service, typeof(Reading), "Echo", typeof(Reading), typeof(MeterFault));

        private static Reading Sample()
        {
            return new Reading
            {
                Serial = "SN-42",
                Active = true,
                Unit = MeterUnit.VArh,
                Values = new List<short> { -1, 300, short.MaxValue },
                Time = new DateTime(2024, 1, 2, 3, 4, 5, DateTimeKind.Utc),
                Phase = -3,
                Next = new Reading { Serial = "SN-43", Active = false, Values = new List<short>(), Raw = new byte[] { 0xAB }, Time = new DateTime(1970, 1, 1, 0, 0, 1, DateTimeKind.Utc) }
            };
        }

        private static void AssertSample(object payload)
        {
            var reading = Assert.IsType<Reading>(payload);
            Assert.Equal("SN-42", reading.Serial);
            Assert.True(reading.Active);
            Assert.Equal(MeterUnit.VArh, reading.Unit);
            // -1 and short.MaxValue test the sign and the top of the 16-bit range; the compact
            // encoding writes such integers as zigzag varints.
            Assert.Equal(new short[] { -1, 300, short.MaxValue }, reading.Values);
            Assert.Null(reading.Raw);
            Assert.Equal(new DateTime(2024, 1, 2, 3, 4, 5, DateTimeKind.Utc), reading.Time);
            Assert.Equal((sbyte)-3, reading.Phase);
            Assert.Equal("SN-43", reading.Next.Serial);
            Assert.False(reading.Next.Active);
            Assert.Null(reading.Next.Unit);
            Assert.Empty(reading.Next.Values);
            Assert.Equal(new byte[] { 0xAB }, reading.Next.Raw);
            // Next.Time is one second after 1970-01-01 UTC, so the span is 1000 milliseconds.
            Assert.Equal(1000, (reading.Next.Time - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds);
        }

        [Theory]
        [InlineData(EncodingProtocol.Binary)]
        [InlineData(EncodingProtocol.Compact)]
        public void CommandReplyAndDeclaredExceptionRoundTrip(EncodingProtocol encoding)
        {
            var client = new Thrift(encoding);
            var server = new Thrift(encoding);
            var buffer = new byte[4096];

            var call = new ThriftMessage();
            call.Make(Echo, 7, Sample());
            // Writing at offset 4 leaves the first four bytes untouched; DeserializeCommand must
            // start at the same offset and report the same length.
            int length = client.SerializeCommand(Service, call, buffer, 4);
            var received = new ThriftMessage();
            Assert.Equal(length, server.DeserializeCommand(Service, received, buffer, 4));
            Assert.Equal(ThriftMessageType.Call, received.Type);
            Assert.Equal(7, received.SeqNo);
            Assert.Same(Echo, received.Method);
            AssertSample(received.Payload);

            var reply = new ThriftMessage();
            reply.Make(Echo, 7, received.Payload);
            server.SerializeResponse(Service, reply, buffer, 0);
            var answer = new ThriftMessage();
            client.DeserializeResponse(Service, answer, buffer, 0);
            Assert.Equal(ThriftMessageType.Reply, answer.Type);
            AssertSample(answer.Payload);

            // Making a response with a MeterFault payload sends it as the declared exception, and
            // the client rethrows it as MeterFault with Code 12 intact.
            reply.Make(Echo, 8, new MeterFault { Code = 12 });
            server.SerializeResponse(Service, reply, buffer, 0);
            var fault = Assert.Throws<MeterFault>(() => client.DeserializeResponse(Service, new ThriftMessage(), buffer, 0));
            Assert.Equal(12, fault.Code);
        }

        [Fact]
        public void RequiredMemberMustBeSet()
        {
            var call = new ThriftMessage();
            call.Make(Echo, 1, new Reading { Values = new List<short>() });
            // Serial is required and left null, so serialization throws ThriftException with
            // ProtocolError.
            var e = Assert.Throws<ThriftException>(() => new Thrift(EncodingProtocol.Binary).SerializeCommand(Service, call, new byte[256], 0));
            Assert.Equal(ThriftError.ProtocolError, e.Error);
        }

        [Fact]
        public void ClientExecutesCommandOnServerOverTcp()
        {
            using (var loop = new Loopback())
            {
                var thriftServer = new ThriftServer(Service, loop.Peer, EncodingProtocol.Compact, 4096);
                var thriftClient = new ThriftClient(Service, loop.Client, EncodingProtocol.Compact, 4096);
                // The server side runs on a pool thread because ExecuteCommand returns only with
                // the response filled in, and the server echoes payload and SeqNo back under the
                // resolved method.
                var serverSide = Task.Run(() =>
                {
                    var command = new ThriftMessage();
                    thriftServer.ReadCommand(command);
                    var response = new ThriftMessage();
                    response.Make(command.Method, command.SeqNo, command.Payload);
                    thriftServer.SendResponse(response);
                });

                var send = new ThriftMessage();
                send.Make(Echo, 42, Sample());
                var read = new ThriftMessage();
                thriftClient.ExecuteCommand(send, read);

                // Bounds the test at five seconds; an exception thrown inside the task surfaces
                // here wrapped in AggregateException.
                Assert.True(serverSide.Wait(5000));
                Assert.Equal(42, read.SeqNo);
                AssertSample(read.Payload);
            }
        }

        [Fact]
        public void CompactListOfBooleansRoundTrips()
        {
            var thrift = new Thrift(EncodingProtocol.Compact);
            var buffer = new byte[64];
            // In the compact encoding, a boolean field's value rides in its field header, while
            // booleans inside a list are written as elements, so this checks the list path.
            int length = thrift.Serialize(new Relays { Closed = new List<bool> { true, false, true } }, buffer, 0);
            int index = 0;
            Assert.Equal(new[] { true, false, true }, thrift.Deserialize<Relays>(buffer, ref index).Closed);
            // Deserialize advances index past what it consumed, so it must stop exactly where
            // Serialize said the data ended.
            Assert.Equal(length, index);
        }
    }
}
