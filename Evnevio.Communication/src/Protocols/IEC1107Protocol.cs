using System;
using System.Text;
using Evnevio.Communication.Connections;
using Evnevio.Communication.Properties;
using System.Text.RegularExpressions;
using System.IO;
using Evnevio.Communication.Common;

namespace Evnevio.Communication.Protocols
{
    /// <summary>
    /// Drives a meter through IEC 1107 over a BaseConnection: Open signs on and sends the password,
    /// Execute frames one command and reads its reply, Close sends B0.
    /// </summary>
    public class IEC1107Protocol : Protocol
    {
        #region Atributos

        private BaseConnection _connection;
        protected DateTime _lastAccess;

        //tiempo maximo de espera por una respuesta
        //el mismo se utiliza tanto para la escritura como para la lectura
        protected uint _timeOut = 45000;

        protected uint _initialBaudRate = 300;

        #endregion
        #region Constructores

        /// <summary>
        /// Private so every public constructor goes through it and the base always gets
        /// ProtocolType.IEC1107.
        /// </summary>
        IEC1107Protocol()
            : base(Evnevio.Communication.Protocols.ProtocolType.IEC1107)
        {
        }

        public IEC1107Protocol(BaseConnection connection)
            : this()
        {
            _connection = connection;
        }

        public IEC1107Protocol(BaseConnection connection, string deviceId, string password)
            : this(connection)
        {
            this._deviceId = deviceId;
            this._password = password;
            // This constructor opens the link at once, so it can throw IOException when the meter
            // does not answer.
            Open(this._deviceId, this._password);
        }

        #endregion
        #region Metodos Internos
        
        public override void Open(string deviceId, string password)
        {
            this._deviceId = deviceId;
            this._password = password;
            // The sign-on always starts at the fixed initial rate; the meter proposes a faster one
            // in its identification line.
            this._connection.SetParameter("BaudRate", _initialBaudRate.ToString());

            // Primer request
            byte[] buffer = System.Text.Encoding.ASCII.GetBytes(String.Format("/?{0}!\r\n", this._deviceId));
            this._connection.Write(buffer);

            //se espera la respuesta del medidor
            //aca por ahi hay un timeout global para que el medidor se comunique
            StringBuilder sb = new StringBuilder();
            int rc;
            do
            {
                // A -1 from ReadByte means the link gave no byte, which is treated as no answer
                // instead of looping forever.
                rc = this._connection.ReadByte();
                if (rc == -1)
                {
                    throw new IOException(Resources.NoAnswer);
                }
                sb.Append((char)rc);
            } while (rc != '\n');//Hasta que no llegue el caracter de fin de linea

            // Segundo request
            if (sb.Length < 5)
            {
                throw new IOException(Resources.NoAnswer);
            }

            // Group 1 is the single baud digit 0..6 and group 2 is the identification after it,
            // e.g. "/ABC5XYZ\r\n" gives "5" and "XYZ".
            Match m = Regex.Match(sb.ToString(), @"/[A-Z]{3}([0-6]{1})([^\r\n]*)", RegexOptions.Compiled);

            if (m.Groups.Count < 3)
            {
                throw new IOException(Resources.NoAnswer);
            }

            // An empty deviceId accepts whatever meter answers; otherwise the reply must match
            // exactly or the sign-on fails.
            if ((this._deviceId != "") && (this._deviceId != m.Groups[2].Value))
            {
                throw new IOException(Resources.GetString("IllegalDeviceID", new object[] { m.Groups[2].Value }));
            }

            this._deviceId = m.Groups[2].Value;

            sb = new StringBuilder();
            // The acknowledge carries back the same baud digit, so the meter and this side switch
            // to the same rate.
            sb.Append((char)ByteAbbr.ACK);
            sb.Append('0');
            sb.Append(m.Groups[1].Value);
            sb.Append('1');
            sb.Append((char)ByteAbbr.CR);
            sb.Append((char)ByteAbbr.LF);

            buffer = System.Text.Encoding.ASCII.GetBytes(sb.ToString());
            this._connection.Write(buffer);
            // Gives the meter time to take the acknowledge before the local rate changes; changing
            // it earlier would garble the last bytes.
            System.Threading.Thread.Sleep(250);//Esperamos 250 ms

            uint[] baudios = new uint[] { 300, 600, 1200, 2400, 4800, 9600, 19200 };
            // Digit 5 selects 9600 here; the regex keeps the digit within 0..6, so the index stays
            // inside the seven rates.
            this._connection.SetParameter("BaudRate", baudios[short.Parse(m.Groups[1].Value)].ToString());
            try
            {
                // IsOpen is set before the password exchange because Execute runs under it, and is
                // cleared again if any step throws.
                this.IsOpen = true;
                // The first reply after the rate change is the seed handed to EncryptPassword
                // before P2 is sent.
                IEC1107Command p2Command = new IEC1107Command(Evnevio.Communication.Protocols.CommandType.P2, "(" + this.EncryptPassword(this.ReadResponce(), this._password) + ")");
                Execute(Serialize(p2Command));
            }
            catch (Exception)
            {
                this.IsOpen = false;
                throw;
            }

        }

        /// <summary>
        /// Errors from B0 are swallowed so Close always leaves IsOpen false, even when the link has
        /// already failed.
        /// </summary>
        public override void Close()
        {
            if (!this.IsOpen)
            { return; }

            try
            {
                IEC1107Command b0Command = new IEC1107Command(Evnevio.Communication.Protocols.CommandType.B0, "");
                Execute(Serialize(b0Command));

            }
            catch (Exception)
            {
            }
            this.IsOpen = false;
        }

        public override string Execute(string xmlCommandData)
        {
            IEC1107Command command = new IEC1107Command();
            Deserialize(xmlCommandData, ref command);

            //se lo reabre en caso de tener que hacerlo
            ConditionalReopen();

            StringBuilder sb = new StringBuilder();

            sb.Append((char)ByteAbbr.SOH);//Encabezado del mensaje
            sb.Append(command.Iec1107CommandType);//Comando
            if (command.Data.Length > 0)
            {
                sb.Append((char)ByteAbbr.STX);//Analogo de Punto y Coma
                sb.Append(command.Data);//Datos del comando
            }
            sb.Append((char)ByteAbbr.ETX);//Fin del Mensaje            
            // The BCC covers everything after SOH up to and including ETX; e.g. for SOH "B0" ETX
            // it is 'B' ^ '0' ^ ETX.
            sb.Append(this.CalcBCC(sb.ToString().Substring(1, sb.Length - 1).ToCharArray()));//chequeo BCC

            byte[] buffer = System.Text.Encoding.ASCII.GetBytes(sb.ToString());
            this._connection.Write(buffer);

            this._lastAccess = DateTime.Now;

            //Si no es uno de los comandos que no requiere examinar la respuesta se examina, en caso contrario no
            if ((command.Iec1107CommandType != Evnevio.Communication.Protocols.CommandType.B0))
            {
                return ReadResponce().ToString();
            }
            return "";
        }

        #endregion
        #region Metodos Protegidos
        /// <summary>
        /// Reads until ACK or ETX; ETX frames are then followed by one BCC byte that must match,
        /// and NAK raises an error.
        /// </summary>
        protected virtual string ReadResponce()
        {
            StringBuilder sb = new StringBuilder();
            int rc;
            while (true)
            {
                rc = this._connection.ReadByte();
                
                if (rc == -1)
                {
                    throw new IOException(Resources.NoAnswer);
                }
                sb.Append((char)rc);
                if (rc == (int)ByteAbbr.ACK) //Si es ACK se recibio un comando de respuesta
                {
                    break;
                }
                if (rc == (int)ByteAbbr.ETX) //Si es ETX se recibio la trama completa
                {
                    break;
                }
                if (rc == (int)ByteAbbr.NAK) //Se recibio un NACK
                {
                    throw new IOException(Resources.ReceivedNAK);
                }
            }
            this._lastAccess = DateTime.Now;//Guardamos la hora en que ocurrio el ultimo acceso

            if (rc == (int)ByteAbbr.ETX) //Si se recibio un ETX es porque hay que validar el BCC
            {
                rc = this._connection.ReadByte();
                if (rc == -1)
                {
                    throw new IOException(Resources.NoAnswer);
                }
                sb.Append((char)rc);
                //Si el valor recibido no es el mismo que el calculado es porque falta
                //no se recibio la cantidad de ser
                if (this.CalcBCC(sb.ToString().Substring(1, sb.Length - 2).ToCharArray()) != rc)
                {
                    throw new IOException(Resources.IllegalChecksum);
                }
            }
            //Se elimina toda la basura que envia el Medidor pero no afecta el contenido de los datos.
            Match m = Regex.Match(sb.ToString(), @"[\x02]([^\x03]*)", RegexOptions.Compiled);
            if (m.Groups.Count >= 2)
            {
                return m.Groups[1].Value;
            }
            return sb.ToString();//Se devuelve el string completo tal solo cuando no se encuentra el STX
        }

        /// <summary>
        /// XOR of all chars; an empty array gives '\0'.
        /// </summary>
        protected virtual char CalcBCC(char[] data)
        {
            char bcc = '\x0';
            for (int i = 0; i < data.Length; i++)
            {
                bcc ^= data[i];//utilizamos el operador or-exclusive para calcular el BCC
            }
            return bcc;
        }

        //Este metodo se llama dentro del Execute, antes de realizar un nuevo comando y sirve para
        //abrir nuevamente la conexion en protocolos que lo requieran como el caso de protocolo IEC1107.
        protected virtual void ConditionalReopen()
        {
        }

        /// <summary>
        /// Overrides can turn the seed into a derived password; here the stored password is
        /// returned as is.
        /// </summary>
        protected virtual string EncryptPassword(string seed, string password)
        {
            return this._password;
        }

        #endregion
    }
}
