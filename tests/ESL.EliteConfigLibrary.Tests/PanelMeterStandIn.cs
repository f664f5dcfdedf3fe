// Stand-in for the panel meter (a device): a
// Modbus RTU slave over TCP on 127.0.0.1 that answers functions 03, 04 and 16 from its own input
// and holding registers, in the register map ESL.ModbusDriver.MBS_c_RegisterMap chooses (a guess:
// the meter's real map is not in the repository). Writes to holding registers are kept.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace ESL.EliteConfigLibrary.Tests
{
    /// <summary>
    /// Serves one connection at a time on a background thread. The test thread fills InputRegisters
    /// and HoldingRegisters before calling the controller, and the serving thread reads and writes
    /// those same arrays while answering.
    /// </summary>
    internal sealed class PanelMeterStandIn : IDisposable
    {
        private const byte IllegalFunction = 1;
        private const byte IllegalDataAddress = 2;

        /// <summary>
        /// 0x10000 entries give one slot for each 16-bit register address.
        /// </summary>
        internal readonly ushort[] InputRegisters = new ushort[0x10000];
        internal readonly ushort[] HoldingRegisters = new ushort[0x10000];
        /// <summary>Holding registers the meter does not have: a request touching one gets exception 02.</summary>
        internal readonly HashSet<int> MissingRegisters = new HashSet<int>();
        /// <summary>
        /// Frames carrying any other address get no reply.
        /// </summary>
        internal byte SlaveAddress = 1;

        private readonly TcpListener _listener;

        internal PanelMeterStandIn()
        {
            // Port 0 lets the system pick a free port, which EndPoint then reports.
            _listener = new TcpListener(IPAddress.Loopback, 0);
            _listener.Start();
            Thread thread = new Thread(Serve);
            // Background, so a thread blocked in AcceptTcpClient does not keep the test process
            // alive.
            thread.IsBackground = true;
            thread.Start();
        }

        internal IPEndPoint EndPoint
        {
            get { return (IPEndPoint)_listener.LocalEndpoint; }
        }

        private void Serve()
        {
            try
            {
                while (true)
                {
                    // A second connection waits until the first one is closed.
                    using (TcpClient client = _listener.AcceptTcpClient())
                    {
                        Answer(client.GetStream());
                    }
                }
            }
            catch (Exception)
            {
                // The listener was stopped.
            }
        }

        /// <summary>Answers the frames of one connection until the master closes it.</summary>
        private void Answer(NetworkStream stream)
        {
            try
            {
                while (true)
                {
                    // The first seven bytes are address, function, register address, count and one
                    // more byte. For function 16 that byte is the data byte count: writing 2
                    // registers gives 4, so 4 data and 2 CRC bytes follow, 13 in all. For 03 and
                    // 04 it is the first CRC byte, and one more byte completes the 8-byte frame.
                    byte[] head = ReadBytes(stream, 7);
                    byte function = head[1];
                    byte[] frame = head;
                    if (function == 0x10)
                    {
                        frame = Concat(head, ReadBytes(stream, head[6] + 2));
                    }
                    else
                    {
                        frame = Concat(head, ReadBytes(stream, 1));
                    }
                    // The CRC covers everything except its own two bytes, which are stored low
                    // byte first.
                    ushort crc = Crc16(frame, frame.Length - 2);
                    if (frame[frame.Length - 2] != (byte)crc || frame[frame.Length - 1] != (byte)(crc >> 8) || frame[0] != SlaveAddress)
                    {
                        // On a bad CRC or a foreign slave address the master gets nothing back and
                        // must time out.
                        continue;
                    }
                    byte[] reply = Reply(frame);
                    stream.Write(reply, 0, reply.Length);
                }
            }
            catch (IOException)
            {
                // The master closed the connection.
            }
        }

        private byte[] Reply(byte[] frame)
        {
            byte function = frame[1];
            // Register address and count are big-endian.
            int address = (frame[2] << 8) | frame[3];
            int count = (frame[4] << 8) | frame[5];
            List<byte> reply = new List<byte> { SlaveAddress, function };
            if (function == 0x03 || function == 0x04)
            {
                ushort[] table = function == 0x04 ? InputRegisters : HoldingRegisters;
                // Only holding-register reads and writes check MissingRegisters, so input-register
                // reads (04) are never refused.
                if (function == 0x03 && Touches(address, count))
                {
                    return Exception(function, IllegalDataAddress);
                }
                // A byte count, then each register high byte first.
                reply.Add((byte)(2 * count));
                for (int i = 0; i < count; i++)
                {
                    reply.Add((byte)(table[address + i] >> 8));
                    reply.Add((byte)table[address + i]);
                }
            }
            else if (function == 0x10)
            {
                if (Touches(address, count))
                {
                    return Exception(function, IllegalDataAddress);
                }
                for (int i = 0; i < count; i++)
                {
                    // Data starts at byte 7, after the byte count, with two bytes per register,
                    // high byte first.
                    HoldingRegisters[address + i] = (ushort)((frame[7 + 2 * i] << 8) | frame[8 + 2 * i]);
                }
                // The reply echoes the register address and count from the request.
                for (int i = 2; i < 6; i++)
                {
                    reply.Add(frame[i]);
                }
            }
            else
            {
                // Any other function gets exception 01.
                return Exception(function, IllegalFunction);
            }
            return WithCrc(reply);
        }

        private bool Touches(int address, int count)
        {
            // Checks every address from address to address + count − 1; one missing register
            // refuses the whole request.
            for (int i = address; i < address + count; i++)
            {
                if (MissingRegisters.Contains(i))
                {
                    return true;
                }
            }
            return false;
        }

        private byte[] Exception(byte function, byte code)
        {
            // An exception reply is the function with its top bit set, then the code.
            return WithCrc(new List<byte> { SlaveAddress, (byte)(function | 0x80), code });
        }

        private static byte[] WithCrc(List<byte> reply)
        {
            ushort crc = Crc16(reply.ToArray(), reply.Count);
            // Appended low byte first, the same order Answer checks on requests.
            reply.Add((byte)crc);
            reply.Add((byte)(crc >> 8));
            return reply.ToArray();
        }

        private static ushort Crc16(byte[] data, int count)
        {
            // Modbus CRC-16: start at 0xFFFF, shift right once per bit, and xor with 0xA001
            // whenever the bit shifted out was 1.
            ushort crc = 0xFFFF;
            for (int i = 0; i < count; i++)
            {
                crc ^= data[i];
                for (int bit = 0; bit < 8; bit++)
                {
                    crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
                }
            }
            return crc;
        }

        private static byte[] ReadBytes(Stream stream, int count)
        {
            byte[] buffer = new byte[count];
            int done = 0;
            while (done < count)
            {
                // Read can return fewer bytes than asked, so the loop runs until count bytes are
                // in.
                int read = stream.Read(buffer, done, count - done);
                if (read == 0)
                {
                    // Zero bytes means the peer closed, and this IOException ends the loop in
                    // Answer.
                    throw new IOException("Closed.");
                }
                done += read;
            }
            return buffer;
        }

        private static byte[] Concat(byte[] first, byte[] second)
        {
            byte[] all = new byte[first.Length + second.Length];
            first.CopyTo(all, 0);
            second.CopyTo(all, first.Length);
            return all;
        }

        public void Dispose()
        {
            // Stopping the listener makes AcceptTcpClient throw, which ends Serve.
            _listener.Stop();
        }
    }
}
