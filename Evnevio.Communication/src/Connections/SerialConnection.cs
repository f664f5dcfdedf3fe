/*
 * Adapts a System.IO.Ports.SerialPort to BaseConnection's open, close, read and write operations,
 * and uses the port name as the connection name. The parameterless constructor sets default line
 * settings on a closed port. The other constructor applies its five arguments over those defaults
 * and opens the port at once, so a later Open does nothing until Close is called.
 */
using System;
using System.Xml.Serialization;
using Evnevio.Communication.Properties;
using System.IO.Ports;

namespace Evnevio.Communication.Connections
{
    public class SerialConnection : BaseConnection
    {

        #region · Instance members ·

        public SerialPort Port { get; internal set; }
        #endregion

        public SerialConnection() : base(ConnectionType.SERIAL) 
        {
            Port = new SerialPort();

            Port.PortName = "COM1";
            Port.BaudRate = 9600;
            Port.Parity = System.IO.Ports.Parity.None;
            Port.StopBits = System.IO.Ports.StopBits.One;
            Port.DataBits = 8;
            Port.DtrEnable = true;
            Port.Handshake = Handshake.RequestToSend;
            // With a zero read timeout, ReadByte times out when no byte is waiting, and ReadByte
            // below turns that into -1; writes wait without limit.
            Port.ReadTimeout = 0;
            Port.WriteTimeout = -1;

        }

        /// <summary>
        /// Chaining to this() keeps the DTR, handshake and timeout defaults, which these arguments
        /// do not cover.
        /// </summary>
        public SerialConnection(string portName, int baudRate, System.IO.Ports.Parity parity, int dataBits, System.IO.Ports.StopBits stopBits) : this() 
        {
            Port.PortName = portName;
            Port.BaudRate = baudRate;
            Port.Parity = parity;
            Port.DataBits = dataBits;
            Port.StopBits = stopBits;
            Port.Open();
        }

        #region · Instance methods ·

        protected override string GetConnectionName()
        {
            return Port.PortName;
        }

        /// <summary>
        /// Wait until asyncResult method completes.
        /// </summary>
        /// <param name="asyncResult">Async call to wait for.</param>
        private void WaitEndOperation(IAsyncResult asyncResult)
        {            
            while (!Port.IsOpen)
                throw new InvalidOperationException(Resources.StreamIsClosed);

            while (!asyncResult.IsCompleted)
                asyncResult.AsyncWaitHandle.WaitOne();
        }


        public override void Open()
        {
            // SerialPort.Open throws on a port that is already open, so this check makes repeated
            // calls harmless.
            if (!Port.IsOpen)
                Port.Open();
        }

        public override void Close()
        {
            if (Port.IsOpen)
                Port.Close();
        }

        public override int Read(byte[] buffer)
        {
            // BeginRead is ended straight away, so the call blocks until the read completes and
            // returns the count of bytes placed in buffer, at most buffer.Length.
            return Port
                .BaseStream
                .EndRead(Port.BaseStream.BeginRead(buffer, 0, buffer.Length, null, null));
        }

        public override int ReadByte()
        {
            try
            {
                return Port.ReadByte();
            }
            catch (TimeoutException)
            {
                return -1;
            }
        }

        public override void Write(byte[] buffer)
        {
            Port.Write(buffer, 0, buffer.Length);
        }

        #endregion
    
    }
}
