using System;
using System.IO.Ports;

namespace Evnevio.Communication
{
    /// <summary>
    /// Serial port seen as a byte stream, as IEC1107 and SerialStreamConnection use it: an unsigned
    /// baud rate, byte data bits, DTR and RTS lines, and reads that give -1 (ReadByte) or 0 (Read)
    /// when nothing arrives within ReadTimeout. Built on System.IO.Ports.SerialPort.
    /// </summary>
    public class SerialStream
    {
        #region · Instance members ·

        private readonly SerialPort _port = new SerialPort();

        #endregion

        #region · Properties ·

        public string PortName
        {
            get { return _port.PortName; }
            set { _port.PortName = value; }
        }

        /// <summary>
        /// Can be changed while the port is open; IEC1107 switches rate after the sign-on.
        /// </summary>
        public uint BaudRate
        {
            get { return (uint)_port.BaudRate; }
            set { _port.BaudRate = (int)value; }
        }

        public Parity Parity
        {
            get { return _port.Parity; }
            set { _port.Parity = value; }
        }

        public byte DataBits
        {
            get { return (byte)_port.DataBits; }
            set { _port.DataBits = value; }
        }

        public StopBits StopBits
        {
            get
            {
                switch (_port.StopBits)
                {
                    case System.IO.Ports.StopBits.Two:
                        return StopBits.Two;
                    case System.IO.Ports.StopBits.OnePointFive:
                        return StopBits.OnePointFive;
                    default:
                        return StopBits.One;
                }
            }
            set
            {
                switch (value)
                {
                    case StopBits.Two:
                        _port.StopBits = System.IO.Ports.StopBits.Two;
                        break;
                    case StopBits.OnePointFive:
                        _port.StopBits = System.IO.Ports.StopBits.OnePointFive;
                        break;
                    default:
                        _port.StopBits = System.IO.Ports.StopBits.One;
                        break;
                }
            }
        }

        /// <summary>
        /// Milliseconds a read waits for a byte.
        /// </summary>
        public int ReadTimeout
        {
            get { return _port.ReadTimeout; }
            set { _port.ReadTimeout = value; }
        }

        public int WriteTimeout
        {
            get { return _port.WriteTimeout; }
            set { _port.WriteTimeout = value; }
        }

        public bool IsOpen
        {
            get { return _port.IsOpen; }
        }

        public bool DTR
        {
            get { return _port.DtrEnable; }
            set { _port.DtrEnable = value; }
        }

        public bool RTS
        {
            get { return _port.RtsEnable; }
            set { _port.RtsEnable = value; }
        }

        #endregion

        #region · Instance methods ·

        public void Open()
        {
            _port.Open();
        }

        public void Close()
        {
            _port.Close();
        }

        /// <summary>
        /// Waits up to ReadTimeout for the first byte, then returns what has arrived (0 on timeout).
        /// </summary>
        public int Read(byte[] buffer)
        {
            try
            {
                return _port.Read(buffer, 0, buffer.Length);
            }
            catch (TimeoutException)
            {
                return 0;
            }
        }

        /// <summary>
        /// Returns -1 when no byte arrives within ReadTimeout; the protocols treat that as no answer.
        /// </summary>
        public int ReadByte()
        {
            try
            {
                return _port.ReadByte();
            }
            catch (TimeoutException)
            {
                return -1;
            }
        }

        public void Write(byte[] buffer)
        {
            _port.Write(buffer, 0, buffer.Length);
        }

        #endregion
    }
}
