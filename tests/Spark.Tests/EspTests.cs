/*
 * Tests the Esp master and slave over a real TCP connection from Loopback. The first test runs a
 * full request and response. The master sends a SetParameter meter data request, and the slave's
 * read callback unpacks it and answers with ParameterData. The master's callback then records the
 * reply and signals a wait handle, and the test thread checks the result afterwards. The second
 * test takes the master's raw bytes off the peer socket, unpacks them with Frame, and shows that
 * one flipped bit gives a CRC mismatch.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Spark.Connections;
using Spark.Protocols.Esp;
using Spark.Protocols.Esp.Parameters;
using Xunit;

namespace Spark.Tests
{
    public class EspTests
    {
        /// <summary>
        /// The master sets a meter data request on the slave over 127.0.0.1; the slave reads it and
        /// answers with the meter's data, which the master reads back.
        /// </summary>
        [Fact]
        public void MasterRequestsMeterDataAndSlaveAnswers()
        {
            using (var loop = new Loopback())
            {
                var master = new EspMaster(loop.Client, 128);
                var slave = new EspSlave(loop.Peer, 128);
                // Written by the slave callback on another thread. It is read only after done is
                // signalled, which happens after the reply the slave sends once days is set.
                ushort days = 0;
                slave.ReadCommandAsync((esp, result, frameClass, sender, parameters) =>
                {
                    DeviceType deviceType; int requestNo; RequestType requestType; RequestOption option;
                    // Any unexpected error, class, request type or unpack failure returns without
                    // replying. The master's callback then never fires, and the test fails at the
                    // WaitOne timeout instead of inside the callback.
                    if (result.Error != AsyncError.None || frameClass != FrameClass.SetParameter ||
                        !MeterDataRequest.UnpackSet(parameters[0], out deviceType, out requestNo, out requestType, out option) ||
                        requestType != RequestType.ReadMeterEvents || !MeterDataRequest.UnpackSetReadMeterEvents(parameters[0], out days))
                        return;
                    // The reply echoes the request's device type, request number, type and option,
                    // so the master can check that they survive both directions.
                    slave.SendResponseAsync(new List<byte[]> { MeterDataRequest.PackData(ParamStatus.OK, deviceType, requestNo, requestType, option,
                        CommsStatus.Success, "METER01", ProtocolType.Pact, new byte[] { 0xE1, 0xE2 }) }, FrameClass.ParameterData, SessionMode.Ack, null);
                });

                var done = new ManualResetEvent(false);
                AsyncResult masterResult = default(AsyncResult);
                // Starts at a class the slave never sends, so the ParameterData assertion proves
                // the callback actually set it.
                FrameClass replyClass = FrameClass.GetParameter;
                List<ReadParameter> reply = null;
                // The arguments are device GMeter, request number 7 and 30 days, which the asserts
                // below expect back as number and days.
                master.SendCommandAsync(new List<byte[]> { MeterDataRequest.PackSetReadMeterEvents(DeviceType.GMeter, 7, 30) },
                    FrameClass.SetParameter, SessionMode.Ack, (esp, result, frameClass, sender, parameters) =>
                    {
                        masterResult = result; replyClass = frameClass; reply = parameters; done.Set();
                    });
                // The test waits up to five seconds for the full exchange before failing.
                Assert.True(done.WaitOne(5000));

                Assert.Equal(AsyncError.None, masterResult.Error);
                Assert.Equal(30, days);
                Assert.Equal(FrameClass.ParameterData, replyClass);
                ParamStatus status; DeviceType device; int number; RequestType type; RequestOption requestOption;
                CommsStatus comms; string name; ProtocolType protocol; byte[] data;
                Assert.True(MeterDataRequest.UnpackData(reply[0], out status, out device, out number, out type, out requestOption,
                    out comms, out name, out protocol, out data));
                Assert.Equal(ParamStatus.OK, status);
                Assert.Equal(DeviceType.GMeter, device);
                Assert.Equal(7, number);
                Assert.Equal("METER01", name);
                Assert.Equal(new byte[] { 0xE1, 0xE2 }, data);
            }
        }

        /// <summary>
        /// A frame as the master puts it on the line unpacks into its fields; one changed byte fails
        /// the CRC.
        /// </summary>
        [Fact]
        public void FrameUnpacksAndCrcCatchesACorruptByte()
        {
            using (var loop = new Loopback())
            {
                var master = new EspMaster(loop.Client, 128);
                // The cast picks the overload that takes a ParamSendCallBack. No callback is
                // needed because the test reads the bytes straight off the peer socket.
                master.SendCommandAsync(new List<byte[]> { DeviceName.PackGet() }, FrameClass.GetParameter, SessionMode.Ack, (ParamSendCallBack)null);
                var header = new byte[2];
                loop.Peer.Read(header);
                // The low 14 bits of the first two bytes, as BitConverter reads them, give the
                // whole packet length including these two header bytes. The rest of the packet is
                // therefore that length minus 2.
                var packet = new byte[BitConverter.ToUInt16(header, 0) & 0x3FFF];
                header.CopyTo(packet, 0);
                loop.Peer.Read(packet, 2, packet.Length - 2);

                var frame = new Frame();
                Assert.Equal(FrameStatus.Success, frame.Unpack(packet));
                Assert.Equal(FrameType.Normal, frame.FrameType);
                Assert.Equal(FrameClass.GetParameter, frame.FrameClass);
                // The payload segment is expected to match exactly the bytes PackGet produced for
                // the request.
                Assert.Equal(DeviceName.PackGet(), new ArraySegment<byte>(frame.PayLoad.Array, frame.PayLoad.Offset, frame.PayLoad.Count));

                // Flipping a single bit inside the packet must be enough for the CRC check to
                // reject the packet.
                packet[5] ^= 0x01;
                Assert.Equal(FrameStatus.CrcMismatch, new Frame().Unpack(packet));
            }
        }
    }
}
