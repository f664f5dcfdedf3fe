/*
 * Carries Modbus frames over a local serial port and meets the transport contract that the other
 * transport also meets. The constructor maps the wrapper's enums to System.IO.Ports values and
 * opens the port at once, with no handshaking. Callers clear stale input, Send a frame, then call
 * Read until the reply is complete, treating a 0 return as a timeout. Close releases the port.
 */
using System;
using System.IO.Ports;
using System.Threading;

namespace ModBusMasterDll
{
    /// <summary>
    /// RTU frames over a serial port, eight data bits. On RS485 hardware RTS is raised while a
    /// frame is sent and dropped rtsOffDelay milliseconds after it, so the transducer can answer.
    /// </summary>
    internal class SerialTransport : IModbusTransport
    {
        private readonly SerialPort _port;
        private readonly bool _rs485;
        private readonly int _rtsOffDelay;

        internal SerialTransport(string portName, BaudRateT baudRate, StopBitsT stopBits, ParityT parity, bool rs485, uint rtsOffDelay)
        {
            _rs485 = rs485;
            _rtsOffDelay = (int)rtsOffDelay;
            // SerialPort.Open errors, such as a missing or busy port, propagate out of the
            // constructor, so no transport object is created.
            _port = new SerialPort(portName, ToBaudRate(baudRate), ToParity(parity), 8, ToStopBits(stopBits));
            _port.Handshake = Handshake.None;
            _port.Open();
            if (_rs485)
            {
                // RTS starts low, so the bus is released until the first Send.
                _port.RtsEnable = false;
            }
        }

        public void DiscardInput()
        {
            _port.DiscardInBuffer();
        }

        public void Send(byte[] frame)
        {
            if (_rs485)
            {
                _port.RtsEnable = true;
            }
            // Write can return before the last byte has left the port. On RS485 the sleep after it
            // is what keeps RTS up, so rtsOffDelay must cover the frame's time on the wire. For
            // example, 8 bytes at 9600 baud with 10 bits per character take about 8.3 ms.
            _port.Write(frame, 0, frame.Length);
            if (_rs485)
            {
                Thread.Sleep(_rtsOffDelay);
                _port.RtsEnable = false;
            }
        }

        public int Read(byte[] buffer, int offset, int count, int timeout)
        {
            // The timeout is in milliseconds. SerialPort.Read blocks until at least one byte
            // arrives and may return fewer than count, so a 0 return can only mean the wait timed
            // out.
            _port.ReadTimeout = timeout;
            try
            {
                return _port.Read(buffer, offset, count);
            }
            catch (TimeoutException)
            {
                return 0;
            }
        }

        public void Close()
        {
            _port.Close();
        }

        /// <summary>
        /// Any BaudRateT value without a case falls to 9600.
        /// </summary>
        private static int ToBaudRate(BaudRateT baudRate)
        {
            switch (baudRate)
            {
                case BaudRateT.E300:
                    return 300;
                case BaudRateT.E600:
                    return 600;
                case BaudRateT.E1200:
                    return 1200;
                case BaudRateT.E2400:
                    return 2400;
                case BaudRateT.E4800:
                    return 4800;
                case BaudRateT.E19200:
                    return 19200;
                case BaudRateT.E38400:
                    return 38400;
                default:
                    return 9600;
            }
        }

        /// <summary>
        /// Members not listed map to Even parity.
        /// </summary>
        private static Parity ToParity(ParityT parity)
        {
            switch (parity)
            {
                case ParityT.None:
                    return Parity.None;
                case ParityT.Odd:
                    return Parity.Odd;
                case ParityT.Mark:
                    return Parity.Mark;
                default:
                    return Parity.Even;
            }
        }

        /// <summary>
        /// Bit2 and BitMax both give two stop bits; anything else gives one.
        /// </summary>
        private static StopBits ToStopBits(StopBitsT stopBits)
        {
            switch (stopBits)
            {
                case StopBitsT.Bit1And1Half:
                    return StopBits.OnePointFive;
                case StopBitsT.Bit2:
                case StopBitsT.BitMax:
                    return StopBits.Two;
                default:
                    return StopBits.One;
            }
        }
    }
}
