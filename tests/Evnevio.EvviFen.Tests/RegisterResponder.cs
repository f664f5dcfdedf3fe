/*
 * Serves a Modbus RTU register map over a loopback TCP socket for tests. The constructor starts
 * the listener and one background thread. That thread accepts a connection, reads framed requests,
 * answers them from the Holding and Input arrays and writes each reply with its CRC. Tests seed
 * registers through the public arrays and PutFloat, read results with GetFloat, and inspect
 * Requests, which the serving thread fills under a lock. Only one connection is served at a time:
 * when the peer closes, the thread waits for the next one, and Dispose ends it by stopping the
 * listener.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Evnevio.EvviFen.Tests
{
    /// <summary>
    /// A small Modbus RTU register map on 127.0.0.1 that answers the transducer library through
    /// 019's master (port "127.0.0.1:n"): function codes 03, 04, 16 and 23. A begin-transaction
    /// request (23) hands out Token in register 0x0270, or an exception reply when RejectPassword.
    /// </summary>
    internal sealed class RegisterResponder : IDisposable
    {
        /// <summary>
        /// Answer writes Token here on every accepted 23 request, before it reads the reply
        /// registers, so a read range covering this address returns the new token.
        /// </summary>
        public const ushort TokenRegister = 0x0270;

        /// <summary>
        /// Both maps span every 16-bit address, so any register number from 0 to 0xFFFF is a direct
        /// index.
        /// </summary>
        public readonly ushort[] Holding = new ushort[0x10000];
        public readonly ushort[] Input = new ushort[0x10000];
        /// <summary>Function code and start address of every request, in order.</summary>
        public readonly List<Tuple<byte, int>> Requests = new List<Tuple<byte, int>>();
        /// <summary>
        /// Read on the serving thread at each 23 request, so a test may change it between requests.
        /// </summary>
        public ushort Token = 0x4711;
        public bool RejectPassword;

        /// <summary>
        /// Port 0 lets the system pick a free port; Port reports the one actually bound.
        /// </summary>
        private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);
        /// <summary>
        /// Shared with Dispose so that closing it ends a Read blocked on the serving thread.
        /// </summary>
        private TcpClient _client;

        public RegisterResponder()
        {
            _listener.Start();
            // A background thread still blocked in Accept never keeps the test process alive.
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public string Port
        {
            get { return "127.0.0.1:" + ((IPEndPoint)_listener.LocalEndpoint).Port; }
        }

        /// <summary>
        /// Stopping the listener first makes the next AcceptTcpClient throw, so once closing the
        /// client breaks the inner loop, the serving thread leaves through its outer catch.
        /// </summary>
        public void Dispose()
        {
            _listener.Stop();
            if (_client != null)
            {
                _client.Close();
            }
        }

        private void Serve()
        {
            try
            {
                while (true)
                {
                    _client = _listener.AcceptTcpClient();
                    try
                    {
                        Stream stream = _client.GetStream();
                        while (true)
                        {
                            // ReadRequest consumes the request's own CRC bytes, but Answer never
                            // checks them; the reply's last two bytes are left zero for the CRC
                            // filled in below.
                            byte[] reply = Answer(ReadRequest(stream));
                            ushort crc = Crc16(reply, reply.Length - 2);
                            // Modbus RTU sends the CRC low byte first.
                            reply[reply.Length - 2] = (byte)crc;
                            reply[reply.Length - 1] = (byte)(crc >> 8);
                            stream.Write(reply, 0, reply.Length);
                        }
                    }
                    catch (IOException)
                    {
                        // the transducer closed its connection: wait for the next one
                    }
                }
            }
            catch (Exception)
            {
                // the test stopped the listener
            }
        }

        private byte[] Answer(byte[] request)
        {
            // Fields are big-endian words: start at bytes 2-3 and count at 4-5. For 23 these are
            // the read start and count, with write start at 6-7, write count at 8-9, byte count at
            // 10 and data from 11.
            byte function = request[1];
            int start = Word(request, 2), count = Word(request, 4);
            lock (Requests)
            {
                // For 23 the write start is recorded, not the read start.
                Requests.Add(Tuple.Create(function, function == 0x17 ? Word(request, 6) : start));
            }
            if (function == 0x10)
            {
                // Data starts at byte 7, after the one-byte byte count at 6; the reply echoes
                // address, function, start and count, with two zero bytes for the CRC.
                Store(request, start, count, 7);
                return new byte[] { request[0], function, request[2], request[3], request[4], request[5], 0, 0 };
            }
            if (function == 0x17)
            {
                if (RejectPassword)
                {
                    // Exception reply: the function with its high bit set (0x17 becomes 0x97),
                    // code 0x01, then the two-byte CRC slot.
                    return new byte[] { request[0], (byte)(function | 0x80), 0x01, 0, 0 };
                }
                // The write is stored before the token and before the read, so a write to
                // TokenRegister is overwritten, and the reply shows written values anywhere else.
                Store(request, Word(request, 6), Word(request, 8), 11);
                Holding[TokenRegister] = Token;
            }
            // Every function other than 04 reads Holding, which is how 23 falls through to its
            // read part.
            ushort[] map = function == 0x04 ? Input : Holding;
            // Address, function, byte count, two bytes per register, then two CRC bytes; count 2
            // gives 9 bytes.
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

        /// <summary>Puts a float into two registers, high word first, as the transducer holds it.</summary>
        public static void PutFloat(ushort[] map, int address, float value)
        {
            // Example: 1.0f has bits 0x3F800000, stored as 0x3F80 then 0x0000.
            uint bits = BitConverter.ToUInt32(BitConverter.GetBytes(value), 0);
            map[address] = (ushort)(bits >> 16);
            map[address + 1] = (ushort)bits;
        }

        public static float GetFloat(ushort[] map, int address)
        {
            // GetBytes and ToSingle both use machine byte order, so the round trip with PutFloat
            // holds on either endianness.
            return BitConverter.ToSingle(BitConverter.GetBytes(((uint)map[address] << 16) | map[address + 1]), 0);
        }

        private static byte[] ReadRequest(Stream stream)
        {
            byte[] head = ReadExactly(stream, 2);
            // Bytes after address and function: 16 has start, count and byte count (5); 23 has
            // read start and count, write start and count, and byte count (9); reads have start
            // and count (4).
            int rest = head[1] == 0x10 ? 5 : head[1] == 0x17 ? 9 : 4;
            byte[] fields = ReadExactly(stream, rest);
            int data = head[1] == 0x10 || head[1] == 0x17 ? fields[rest - 1] : 0;
            // Write data plus the two CRC bytes; a 16 writing two registers reads 2 + 5 + 4 + 2 =
            // 13 bytes in all.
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
                // Read may return fewer bytes than asked, so the loop runs until the buffer is
                // full. 0 means the peer closed, reported as IOException so Serve waits for the
                // next connection.
                int n = stream.Read(buffer, read, count - read);
                if (n == 0)
                {
                    throw new IOException("closed");
                }
                read += n;
            }
            return buffer;
        }

        private static int Word(byte[] buffer, int offset)
        {
            return (buffer[offset] << 8) | buffer[offset + 1];
        }

        private static ushort Crc16(byte[] data, int count)
        {
            // Modbus CRC-16: start at 0xFFFF, shift right each bit, and xor with the reflected
            // polynomial 0xA001 whenever a 1 bit falls out.
            ushort crc = 0xFFFF;
            for (int i = 0; i < count; i++)
            {
                crc ^= data[i];
                for (int bit = 0; bit < 8; bit++)
                {
                    crc = (ushort)((crc & 1) != 0 ? (crc >> 1) ^ 0xA001 : crc >> 1);
                }
            }
            return crc;
        }
    }
}
