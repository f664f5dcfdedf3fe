/*
 * Carries the same frames over a TCP stream, keeping the serial transport's contract: a 0 return
 * from Read means a timeout. NoDelay is set so that each small frame is sent at once rather than
 * held back to join later data.
 */
using System;
using System.IO;
using System.Net.Sockets;

namespace ModBusMasterDll
{
    /// <summary>
    /// RTU frames, CRC included, over a TCP connection to a serial device server (the port is
    /// written host:port).
    /// </summary>
    internal class TcpTransport : IModbusTransport
    {
        private readonly TcpClient _client;
        private readonly NetworkStream _stream;

        internal TcpTransport(string host, int port)
        {
            _client = new TcpClient();
            _client.NoDelay = true;
            _client.Connect(host, port);
            _stream = _client.GetStream();
        }

        public void DiscardInput()
        {
            byte[] buffer = new byte[256];
            // Drains only bytes that have already arrived, in 256-byte chunks. Bytes that arrive
            // after the loop ends stay for the next Read.
            while (_client.Available > 0)
            {
                _stream.Read(buffer, 0, buffer.Length);
            }
        }

        public void Send(byte[] frame)
        {
            _stream.Write(frame, 0, frame.Length);
        }

        public int Read(byte[] buffer, int offset, int count, int timeout)
        {
            // Converts the millisecond timeout to the microseconds that Poll takes, using long
            // math, then clamps it to int.MaxValue. For example, 2000 ms becomes 2,000,000 µs.
            if (!_client.Client.Poll((int)Math.Min(int.MaxValue, 1000L * timeout), SelectMode.SelectRead))
            {
                return 0;
            }
            int read = _stream.Read(buffer, offset, count);
            // Poll also reports readable when the peer has closed, and a read of 0 then means the
            // connection ended, not a timeout.
            if (read == 0)
            {
                throw new IOException("The Modbus connection was closed.");
            }
            return read;
        }

        public void Close()
        {
            _client.Close();
        }
    }
}
