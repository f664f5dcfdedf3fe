using System;
using System.Xml.Serialization;
using Evnevio.Communication.Properties;
using System.IO.Ports;

namespace Evnevio.Communication.Connections
{
    public class SerialStreamConnection : BaseConnection
    {
        #region · Instance members ·

        /// <summary>
        /// comportamento do socket que é instanciado na conexão.
        /// </summary>
        public SerialStream Port { get; internal set; }
        #endregion

        /// <summary>
        /// Defaults only name, speed and timeouts; the port stays closed until Open.
        /// </summary>
        public SerialStreamConnection() : base(ConnectionType.SERIALSTREAM)
        {
            // instancia o componente serial
            Port = new SerialStream();

            Port.PortName = "COM1";
            Port.BaudRate = 9600;
            Port.ReadTimeout = 3000;
            Port.WriteTimeout = 3000;
        }

        /// <summary>
        /// Unlike SerialConnection this takes an unsigned baud rate and byte data bits, and opens
        /// through Open so DTR and RTS are raised first.
        /// </summary>
        public SerialStreamConnection(string portName, uint baudRate, System.IO.Ports.Parity parity, byte dataBits, StopBits stopBits)
            : this()
        {
            Port.PortName = portName;
            Port.BaudRate = baudRate;
            Port.Parity = parity;
            Port.DataBits = dataBits;
            Port.StopBits = stopBits;
            Open();
        }

        #region · Instance methods ·

        protected override string GetConnectionName()
        {
            return Port.PortName;
        }

        /// <summary>
        /// Altera os parâmetros da conexão de acordo com a chave passada.
        /// A porta é fechada para realizar a atualização e reaberta em seguida.
        /// Parâmetros ReadTimeout e WriteTimeout atualizam os tempos de
        /// leitura e gravação respectivamente.
        /// </summary>
        /// <param name="parameterName">Chave do parâmetro a ser atualizado.</param>
        /// <param name="parameterValue">Valor a ser atribuído ao parâmetro.</param>
        internal override void SetParameter(string parameterName, string parameterValue)
        {
            //
            // Fecha a porta para setar parâmetros.
            //
            Close();

            // Parse failures throw after the port has been closed and before it is reopened, so
            // the connection is left closed; an unknown name is ignored but still closes and
            // reopens the port.
            switch (parameterName)
            {
                case "PortName":
                    Port.PortName = parameterValue;
                    break;
                case "BaudRate":
                    Port.BaudRate = uint.Parse(parameterValue);
                    break;
                case "Parity":
                    // Enum names match case-insensitively, so "none" and "None" both parse.
                    Port.Parity = (System.IO.Ports.Parity)System.Enum.Parse(typeof(System.IO.Ports.Parity), parameterValue, true);
                    break;
                case "DataBits":
                    Port.DataBits = byte.Parse(parameterValue);
                    break;
                case "StopBits":
                    Port.StopBits = (StopBits)System.Enum.Parse(typeof(StopBits), parameterValue, true);
                    break;
                case "ReadTimeout":
                    Port.ReadTimeout = int.Parse(parameterValue);
                    break;
                case "WriteTimeout":
                    Port.WriteTimeout = int.Parse(parameterValue);
                    break;
                default:
                    break;
            }

            Open();
        }

        public override void Open()
        {
            if (!Port.IsOpen)
            {
                // Set before every open, so DTR and RTS are always raised on a freshly opened
                // port.
                Port.DTR = true;
                Port.RTS = true;
                Port.Open();
            }
        }

        public override void Close()
        {
            if (Port.IsOpen)
                Port.Close();
        }

        public override int Read(byte[] buffer)
        {
            return Port.Read(buffer);
        }

        public override int ReadByte()
        {
            return Port.ReadByte();
        }

        public override void Write(byte[] buffer)
        {
            Port.Write(buffer);
        }
        #endregion
    }

    /// <summary>
    /// For now, this class is here just for semantics reasons.
    /// </summary>
    internal class USBConnection : SerialStreamConnection
    {

    }
}
