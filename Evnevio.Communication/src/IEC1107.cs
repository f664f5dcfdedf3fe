using System;
using System.IO.Ports;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;
using Evnevio.Communication.Properties;

namespace Evnevio.Communication
{
    public enum BaudRate
    {
        BaudRate300 = 300,
        BaudRate600 = 600,
        BaudRate1200 = 1200,
        BaudRate2400 = 2400,
        BaudRate4800 = 4800,
        BaudRate9600 = 9600,
        BaudRate14400 = 14400,
        BaudRate19200 = 19200
    }

    public enum StopBits
    {
        One,
        Two,
        OnePointFive
    }

    //Byte de control Ascii utilizado por el protocolo IEC1107
    public enum ByteAbbr
    {
        NUL = 0,
        SOH = 1,
        STX = 2,
        ETX = 3,
        EOT = 4,
        ENQ = 5,
        ACK = 6,
        BEL = 7,
        BS = 8,
        HT = 9,
        LF = 10,
        VT = 11,
        FF = 12,
        CR = 13,
        SO = 14,
        SI = 15,
        SLE = 16,
        CS1 = 17,
        DC2 = 18,
        DC3 = 19,
        DC4 = 20,
        NAK = 21,
        SYN = 22,
        ETB = 23,
        CAN = 24,
        EM = 25,
        SIB = 26,
        ESC = 27,
        FS = 28,
        GS = 29,
        RS = 30,
        US = 31
    }

    /// <summary>
    /// Older serial-stream version of the IEC 1107 sign-on, command and reply handling, closed on
    /// Dispose or finalization.
    /// </summary>
    public class IEC1107 : MarshalByRefObject, IDisposable
    {
        public enum CommandType
        {
            P1, P2, W1, W2, W3, W4, R1, R2, R3, R4, E2, B0
        }

        protected DateTime _lastAccess;
        protected SerialStream _stream = null;
        protected bool _isOpen = false;
        protected uint _timeOut = 45000;//tiempo maximo de espera por una respuesta, el mismo se utiliza tanto para la escritura como para la lectura
        protected string _deviceId = "";
        protected string _password = "";
        protected uint _initialBaudRate = (uint)BaudRate.BaudRate300;

        #region Inicializacion de la Clase

        public IEC1107()
        {
        }

        public IEC1107(SerialStream stream)
        {
            this._stream = stream;
        }

        /// <summary>
        /// Opens at once, so construction fails with IOException when the meter does not answer.
        /// </summary>
        public IEC1107(SerialStream stream, string deviceId, string password)
        {
            Open(stream, deviceId, password);
        }

        ~IEC1107()
        {
            _Dispose(false);
        }
        public virtual void Open(SerialStream stream, string deviceId, string password)
        {
            this.SerialStream = stream;
            this._deviceId = deviceId;
            this._password = password;

            // Unlike IEC1107Protocol, the sign-on starts at whatever rate the stream already has.
            this._initialBaudRate = stream.BaudRate;

            //Primer request
            byte[] buffer = System.Text.Encoding.ASCII.GetBytes(String.Format("/?{0}!\r\n", this._deviceId));
            this._stream.Write(buffer);

            //se espera la respuesta del medidor                     
            //aca por ahi hay un timeout global para que el medidor se comunique
            StringBuilder _response = new StringBuilder();
            int rc;
            do
            {
                rc = this._stream.ReadByte();
                if (rc == -1)
                {
                    throw new IOException(Evnevio.Communication.Properties.Resources.NoAnswer);
                }
                _response.Append((char)rc);
            }
            while (rc != '\n');//Hasta que no llegue el caracter de fin de linea

            //segundo request
            if (_response.Length < 5)
            {
                throw new IOException(Evnevio.Communication.Properties.Resources.NoAnswer);
            }

            // Group 1 is the baud digit 0..6 and group 2 the identification, which then replaces
            // the stored device id.
            Match m = Regex.Match(_response.ToString(), @"/[A-Z]{3}([0-6]{1})(.*)", RegexOptions.Compiled);

            if (m.Groups.Count < 3)
            {
                throw new IOException(Evnevio.Communication.Properties.Resources.NoAnswer);
            }


            if ((this._deviceId != "") && (this._deviceId != m.Groups[2].Value.Trim()))
            {
                throw new IOException(Evnevio.Communication.Properties.Resources.GetString("IllegalDeviceID", new object[] { m.Groups[2].Value }));
            }
            this._deviceId = m.Groups[2].Value;

            _response = new StringBuilder();
            _response.Append((char)ByteAbbr.ACK);
            _response.Append('0');
            _response.Append(m.Groups[1].Value);
            _response.Append('1');
            _response.Append((char)ByteAbbr.CR);
            _response.Append((char)ByteAbbr.LF);

            buffer = System.Text.Encoding.ASCII.GetBytes(_response.ToString());
            this._stream.Write(buffer);
            // Lets the acknowledge leave the port before the stream rate is changed below.
            System.Threading.Thread.Sleep(250);

            uint[] baudios = new uint[] { 300, 600, 1200, 2400, 4800, 9600, 19200 };
            // The digit indexes seven rates, so 14400 from the BaudRate enum is never chosen here.
            this._stream.BaudRate = baudios[Int16.Parse(m.Groups[1].Value)];

            try
            {
                // Set first because Execute sends P2 under an open state; reset if anything
                // throws.
                this._isOpen = true;
                Execute(CommandType.P2, "(" + this._EncryptPassword(this._ReadResponce(), this._password) + ")");
            }
            catch (Exception)
            {
                this._isOpen = false;
                throw;
            }

        }

        /// <summary>
        /// Reuses the stream set before; with none set, Open fails on the null stream.
        /// </summary>
        public virtual void Open(string deviceId, string password)
        {
            Open(this._stream, deviceId, password);
        }

        public virtual void Close()
        {
            if (!this.IsOpen)
                return;

            try
            {
                // Failures while sending B0 are ignored so the object still ends closed.
                Execute(CommandType.B0, "");
            }
            catch (Exception)
            {
            }
            this._isOpen = false;
        }

        public virtual string Execute(IEC1107.CommandType commandType, string dataSet)
        {

            this._ConditionalReopen();
            StringBuilder sb = new StringBuilder();

            sb.Append((char)ByteAbbr.SOH);//Encabezado del mensaje
            sb.Append(commandType);//Comando
            if (dataSet.Length > 0)
            {
                sb.Append((char)ByteAbbr.STX);//Analogo de Punto y Coma
                sb.Append(dataSet);//Datos del comando
            }
            sb.Append((char)ByteAbbr.ETX);//Fin del Mensaje            
            // Checksum of all chars after SOH through ETX, matching what _ReadResponce checks on
            // the way in.
            sb.Append(this._CalcBCC(sb.ToString().Substring(1, sb.Length - 1).ToCharArray()));//chequeo BCC

            byte[] buffer = System.Text.Encoding.ASCII.GetBytes(sb.ToString());
            this._stream.Write(buffer);
            this._lastAccess = DateTime.Now;
            //Si no es uno de los comandos que no requiere examinar la respuesta se examina, en caso contrario no
            if ((commandType != IEC1107.CommandType.B0))
                return _ReadResponce().ToString();
            else
                return "";
        }

        #endregion

        #region Propiedades

        public bool IsOpen
        {
            get { return this._isOpen; }
        }

        public string DeviceId
        {
            // Trimmed because the stored id comes from the identification line and can hold
            // trailing CR LF.
            get { return this._deviceId.Trim(); }
        }

        public SerialStream SerialStream
        {
            get { return this._stream; }
            set { this._stream = value; }
        }
        #endregion

        #region Metodos Publicos
        public void Dispose()
        {
            this._Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        #region Metodos Protegidos
        /// <summary>
        /// Sends B0 only while open, so disposing twice or after Close does nothing on the link.
        /// </summary>
        protected virtual void _Dispose(bool disposing)
        {
            if (this.IsOpen)
                this.Close();
        }

        protected virtual string _ReadResponce()
        {
            StringBuilder sb = new StringBuilder();
            int rc;
            while (true)
            {
                rc = this._stream.ReadByte();
                
                if (rc == -1)
                    throw new IOException(Evnevio.Communication.Properties.Resources.NoAnswer);

                sb.Append((char)rc);
                if (rc == (int)ByteAbbr.ACK)//Si es ACK se recibio un comando de respuesta
                    break;
                if (rc == (int)ByteAbbr.ETX) //Si es ETX se recibio la trama completa
                    break;
                if (rc == (int)ByteAbbr.NAK) //Se recibio un NACK
                    throw new IOException(Evnevio.Communication.Properties.Resources.ReceivedNAK);
            }
            this._lastAccess = DateTime.Now;//Guardamos la hora en que ocurrio el ultimo acceso

            if (rc == (int)ByteAbbr.ETX) //Si se recibio un ETX es porque hay que validar el BCC
            {
                rc = this._stream.ReadByte();
                if (rc == -1)
                    throw new IOException(Evnevio.Communication.Properties.Resources.NoAnswer);
                sb.Append((char)rc);

                //Si el valor recibido no es el mismo que el calculado es porque falta
                //no se recibio la cantidad de ser
                if (this._CalcBCC(sb.ToString().Substring(1, sb.Length - 2).ToCharArray()) != rc)
                    throw new IOException(Evnevio.Communication.Properties.Resources.IllegalChecksum);
            }
            //Se elimina toda la basura que envia el Medidor pero no afecta el contenido de los datos.
            Match m = Regex.Match(sb.ToString(), @"[\x02]([^\x03]*)", RegexOptions.Compiled);
            if (m.Groups.Count >= 2)
                return m.Groups[1].Value;
            else
                return sb.ToString();//Se devuelve el string completo tal solo cuando no se encuentra el STX

        }

        protected virtual char _CalcBCC(char[] data)
        {
            char bcc = '\x0';
            for (int i = 0; i < data.Length; i++)
            {
                bcc ^= data[i];//utilizamos el operador or-exclusive para calcular el BCC
            }
            return bcc;
        }

        //Este metodo se llama dentro del Execute, antes de realizar un nuevo comando y sirve para
        //abrir nuevemente la conexion en protocolos que lo requieran como el caso de protocolo IEC1107.
        protected virtual void _ConditionalReopen()
        {
        }

        /// <summary>
        /// The seed is ignored here; subclasses can derive the password from it.
        /// </summary>
        protected virtual string _EncryptPassword(string seed, string password)
        {
            return this._password;
        }
        #endregion
    }
}
