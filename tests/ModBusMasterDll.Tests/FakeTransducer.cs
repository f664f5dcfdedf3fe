/*
 * Listens on a loopback TCP port chosen by the system and serves a single client on a background
 * thread. It reads Modbus RTU frames, sized by their function code, and answers from two
 * 65536-register arrays. Requests are logged before any answer, and ExceptionCode, CorruptCrc and
 * Silent are read per request, so a test may change them between calls. Disposing resets the
 * connection, which ends Serve through its catch.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace ModBusMasterDll.Tests
{
    /// <summary>
    /// A Modbus RTU slave on 127.0.0.1 for the tests: holding and input registers, function codes
    /// 03, 04, 16 and 23; it can answer with an exception, a broken CRC or not at all.
    /// </summary>
    internal sealed class FakeTransducer : IDisposable
    {
        /// <summary>
        /// Indexed by register address, so any 16-bit start address is in range.
        /// </summary>
        public readonly ushort[] Holding = new ushort[0x10000];
        public readonly ushort[] Input = new ushort[0x10000];
        /// <summary>
        /// Filled by the server thread; lock it when reading from a test.
        /// </summary>
        public readonly List<byte[]> Requests = new List<byte[]>();
        /// <summary>
        /// Nonzero makes every request get an exception reply with this code.
        /// </summary>
        public byte ExceptionCode;
        public bool CorruptCrc;
        /// <summary>
        /// Requests are still logged but never answered.
        /// </summary>
        public bool Silent;

        /// <summary>
        /// Port 0 lets the system pick a free port, exposed through Port.
        /// </summary>
        private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);
        private TcpClient _client;

        public FakeTransducer()
        {
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public string Port
        {
            get { return "127.0.0.1:" + ((IPEndPoint)_listener.LocalEndpoint).Port; }
        }

        public void Dispose()
        {
            _listener.Stop();
            if (_client != null)
            {
                // reset, not closed in order: the master's socket then fails inside the framework
                _client.LingerState = new LingerOption(true, 0);
                _client.Close();
            }
        }

        private void Serve()
        {
            try
            {
                // Only the first connection is accepted; a second client is never served.
                _client = _listener.AcceptTcpClient();
                Stream stream = _client.GetStream();
                while (true)
                {
                    byte[] request = ReadRequest(stream);
                    lock (Requests)
                    {
                        Requests.Add(request);
                    }
                    if (Silent)
                    {
                        continue;
                    }
                    byte[] reply = Answer(request);
                    ushort crc = Crc16(reply, reply.Length - 2);
                    // Only the low CRC byte is inverted; the high byte stays correct.
                    reply[reply.Length - 2] = (byte)(CorruptCrc ? ~crc : crc);
                    reply[reply.Length - 1] = (byte)(crc >> 8);
                    stream.Write(reply, 0, reply.Length);
                }
            }
            catch (Exception)
            {
                // the test closed the connection
            }
        }

        private byte[] Answer(byte[] request)
        {
            byte function = request[1];
            if (ExceptionCode != 0)
            {
                // Serve fills the last two bytes with the CRC, as it does for every reply.
                return new byte[] { request[0], (byte)(function | 0x80), ExceptionCode, 0, 0 };
            }
            int start = Word(request, 2), count = Word(request, 4);
            if (function == 0x10)
            {
                // Write-multiple data starts at offset 7, after address, function, start, count
                // and byte count; the reply echoes start and count.
                Store(request, start, count, 7);
                return new byte[] { request[0], function, request[2], request[3], request[4], request[5], 0, 0 };
            }
            // Only function 04 reads input registers; 03 and 17 read holding registers.
            ushort[] map = function == 0x04 ? Input : Holding;
            if (function == 0x17)
            {
                // Function 17's write is done first, from offset 11, so the registers read back
                // already show the written values.
                Store(request, Word(request, 6), Word(request, 8), 11);
            }
            // Address, function, byte count, two bytes per register high byte first, then two CRC
            // bytes; reading 3 registers gives 11 bytes.
            byte[] reply = new byte[5 + 2 * count];
            reply[0] = request[0];
            reply[1] = function;
            reply[2] = (byte)(2 * count);
            for (int i = 0; i < count; i++)
            {
                reply[3 + 2 * i] = (byte)(map[start + i] >> 8);
                reply[4 + 2 * i] = (byte)map[start + i];
            }
            return reply;
        }

        private void Store(byte[] request, int start, int count, int offset)
        {
            for (int i = 0; i < count; i++)
            {
                Holding[start + i] = (ushort)Word(request, offset + 2 * i);
            }
        }

        private static byte[] ReadRequest(Stream stream)
        {
            byte[] head = ReadExactly(stream, 2);
            // Fixed fields after address and function: start and count for reads, plus a byte
            // count for 16, and read start, read count, write start, write count and byte count
            // for 17.
            int rest = head[1] == 0x10 ? 5 : head[1] == 0x17 ? 9 : 4;
            byte[] fields = ReadExactly(stream, rest);
            int data = head[1] == 0x10 || head[1] == 0x17 ? fields[rest - 1] : 0;
            // The data named by the byte count, then two CRC bytes that are kept but not checked;
            // a function 03 request is 2 + 4 + 0 + 2 = 8 bytes.
            byte[] tail = ReadExactly(stream, data + 2);
            byte[] request = new byte[2 + rest + data + 2];
            head.CopyTo(request, 0);
            fields.CopyTo(request, 2);
            tail.CopyTo(request, 2 + rest);
            return request;
        }

        private static byte[] ReadExactly(Stream stream, int count)
        {
            byte[] buffer = new byte[count];
            for (int read = 0; read < count;)
            {
                int n = stream.Read(buffer, read, count - read);
                if (n == 0)
                {
                    // The peer closed the connection; Serve's catch ends its loop.
                    throw new EndOfStreamException();
                }
                read += n;
            }
            return buffer;
        }

        private static int Word(byte[] buffer, int offset)
        {
            return (buffer[offset] << 8) | buffer[offset + 1];
        }

        internal static ushort Crc16(byte[] data, int count)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < count; i++)
            {
                crc ^= data[i];
                for (int bit = 0; bit < 8; bit++)
                {
                    // Modbus CRC-16: start 0xFFFF, reflected polynomial 0xA001, low byte sent
                    // first.
                    crc = (ushort)((crc & 1) != 0 ? (crc >> 1) ^ 0xA001 : crc >> 1);
                }
            }
            return crc;
        }
    }
}
