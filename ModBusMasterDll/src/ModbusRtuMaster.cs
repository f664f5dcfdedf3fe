using System;
using System.IO;

namespace ModBusMasterDll
{
    /// <summary>
    /// The Modbus RTU master behind one TransducerMaster: it builds each request frame (slave
    /// address, function code, data, CRC-16), sends it over the open transport, reads the reply
    /// and checks its CRC, slave, function and length. Function codes 01, 03, 04, 15, 16 and 23.
    /// </summary>
    internal unsafe class ModbusRtuMaster
    {
        private const byte ReadCoilsFunction = 0x01;
        private const byte ReadHoldingRegistersFunction = 0x03;
        private const byte ReadInputRegistersFunction = 0x04;
        private const byte WriteMultipleCoilsFunction = 0x0F;
        private const byte WriteMultipleRegistersFunction = 0x10;
        private const byte ReadWriteMultipleRegistersFunction = 0x17;

        // GUESS (the transducer's wire format for passwords and transactions is not in the
        // repository): they go through the transducer's own registers, as 009's
        // ModBusHoldingRegister names them. A password is a length register followed by 10
        // registers of ASCII, two characters per register, high byte first (PasswordLength 0x0250,
        // PasswordCurrent 0x0251, PasswordLengthNew 0x025B, PasswordNew 0x025C).
        // ChangePwd writes the current and the new password in one function 16 request from
        // 0x0250. BeginTrans writes the password from 0x0250 and reads the token from
        // TransactionToken 0x0270 in one function 23 request; a wrong password gets an exception
        // reply. CommitTrans writes the token to 0x0270 with function 16; token 0 rolls back.
        private const ushort PasswordLengthRegister = 0x0250;
        private const ushort TransactionTokenRegister = 0x0270;
        private const int PasswordCharacters = 20;

        private IModbusTransport _transport;
        private uint _extraTimeout;
        private byte _exceptionCode;

        internal byte ExceptionCode
        {
            get { return _exceptionCode; }
        }

        /// <summary>
        /// Opens a serial port; a port written as host:port opens RTU frames over TCP instead (a
        /// serial device server, as the transducer stand-in offers). Returns false when the port
        /// cannot be opened. extraTimeout is added to every request's timeout.
        /// </summary>
        internal bool Open(string port, BaudRateT baudRate, StopBitsT stopBits, ParityT parity, bool rs485, uint rtsOffDelay, uint extraTimeout)
        {
            Close();
            try
            {
                int separator = port.LastIndexOf(':');
                int tcpPort;
                if (separator > 0 && int.TryParse(port.Substring(separator + 1), out tcpPort))
                {
                    _transport = new TcpTransport(port.Substring(0, separator), tcpPort);
                }
                else
                {
                    _transport = new SerialTransport(port, baudRate, stopBits, parity, rs485, rtsOffDelay);
                }
                _extraTimeout = extraTimeout;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        internal void Close()
        {
            if (_transport != null)
            {
                _transport.Close();
                _transport = null;
            }
        }

        internal ModbusErrT ReadRegisters(byte slaveAddress, bool inputRegisters, ushort startAddress, ushort count, ushort* o_values, uint timeOut)
        {
            if (count < 1 || count > 125 || o_values == null)
            {
                return ModbusErrT.MBE_INVALID_PARAMETER;
            }
            byte[] request = new byte[5];
            request[0] = inputRegisters ? ReadInputRegistersFunction : ReadHoldingRegistersFunction;
            PutWord(request, 1, startAddress);
            PutWord(request, 3, count);
            byte[] reply;
            ModbusErrT result = Transact(slaveAddress, request, true, timeOut, out reply);
            if (result == ModbusErrT.MBE_NOERROR)
            {
                result = TakeRegisters(reply, count, o_values);
            }
            return result;
        }

        internal ModbusErrT WriteRegisters(byte slaveAddress, ushort startAddress, ushort count, ushort* values, uint timeOut)
        {
            if (count < 1 || count > 123 || values == null)
            {
                return ModbusErrT.MBE_INVALID_PARAMETER;
            }
            byte[] request = new byte[6 + 2 * count];
            request[0] = WriteMultipleRegistersFunction;
            PutWord(request, 1, startAddress);
            PutWord(request, 3, count);
            request[5] = (byte)(2 * count);
            for (int i = 0; i < count; i++)
            {
                PutWord(request, 6 + 2 * i, values[i]);
            }
            return TransactWrite(slaveAddress, request, timeOut);
        }

        internal ModbusErrT ReadWriteRegisters(byte slaveAddress, ushort writeStartAddress, ushort writeCount, ushort* writeValues, ushort readStartAddress, ushort readCount, ushort* readValues, uint timeOut)
        {
            if (writeCount < 1 || writeCount > 121 || readCount < 1 || readCount > 125 || writeValues == null || readValues == null)
            {
                return ModbusErrT.MBE_INVALID_PARAMETER;
            }
            // The frame carries the read range first, then the write range and its values.
            byte[] request = new byte[10 + 2 * writeCount];
            request[0] = ReadWriteMultipleRegistersFunction;
            PutWord(request, 1, readStartAddress);
            PutWord(request, 3, readCount);
            PutWord(request, 5, writeStartAddress);
            PutWord(request, 7, writeCount);
            request[9] = (byte)(2 * writeCount);
            for (int i = 0; i < writeCount; i++)
            {
                PutWord(request, 10 + 2 * i, writeValues[i]);
            }
            byte[] reply;
            ModbusErrT result = Transact(slaveAddress, request, true, timeOut, out reply);
            if (result == ModbusErrT.MBE_NOERROR)
            {
                result = TakeRegisters(reply, readCount, readValues);
            }
            return result;
        }

        /// <summary>
        /// o_values gets one byte per coil: 1 for on, 0 for off.
        /// </summary>
        internal ModbusErrT ReadCoils(byte slaveAddress, ushort startAddress, ushort count, byte* o_values, uint timeOut)
        {
            if (count < 1 || count > 2000 || o_values == null)
            {
                return ModbusErrT.MBE_INVALID_PARAMETER;
            }
            byte[] request = new byte[5];
            request[0] = ReadCoilsFunction;
            PutWord(request, 1, startAddress);
            PutWord(request, 3, count);
            byte[] reply;
            ModbusErrT result = Transact(slaveAddress, request, true, timeOut, out reply);
            if (result == ModbusErrT.MBE_NOERROR)
            {
                if (reply[2] != (count + 7) / 8)
                {
                    return ModbusErrT.MBE_INVALID_RESPONCE;
                }
                for (int i = 0; i < count; i++)
                {
                    o_values[i] = (byte)((reply[3 + i / 8] >> (i % 8)) & 1);
                }
            }
            return result;
        }

        /// <summary>
        /// values holds one byte per coil: any value but 0 switches the coil on.
        /// </summary>
        internal ModbusErrT WriteCoils(byte slaveAddress, ushort startAddress, ushort count, byte* values, uint timeOut)
        {
            if (count < 1 || count > 1968 || values == null)
            {
                return ModbusErrT.MBE_INVALID_PARAMETER;
            }
            int byteCount = (count + 7) / 8;
            byte[] request = new byte[6 + byteCount];
            request[0] = WriteMultipleCoilsFunction;
            PutWord(request, 1, startAddress);
            PutWord(request, 3, count);
            request[5] = (byte)byteCount;
            for (int i = 0; i < count; i++)
            {
                if (values[i] != 0)
                {
                    request[6 + i / 8] |= (byte)(1 << (i % 8));
                }
            }
            return TransactWrite(slaveAddress, request, timeOut);
        }

        internal ModbusErrT ChangePwd(byte slaveAddress, sbyte* oldpwd, sbyte* newpwd, uint timeout)
        {
            if (oldpwd == null || newpwd == null)
            {
                return ModbusErrT.MBE_INVALID_PARAMETER;
            }
            ushort* registers = stackalloc ushort[2 * (1 + PasswordCharacters / 2)];
            PutPassword(oldpwd, registers);
            PutPassword(newpwd, registers + 1 + PasswordCharacters / 2);
            return WriteRegisters(slaveAddress, PasswordLengthRegister, 2 * (1 + PasswordCharacters / 2), registers, timeout);
        }

        internal ModbusErrT BeginTrans(byte slaveAddress, sbyte* pwd, ushort* o_token, uint timeout)
        {
            if (pwd == null || o_token == null)
            {
                return ModbusErrT.MBE_INVALID_PARAMETER;
            }
            ushort* registers = stackalloc ushort[1 + PasswordCharacters / 2];
            PutPassword(pwd, registers);
            return ReadWriteRegisters(slaveAddress, PasswordLengthRegister, 1 + PasswordCharacters / 2, registers, TransactionTokenRegister, 1, o_token, timeout);
        }

        internal ModbusErrT CommitTrans(byte slaveAddress, ushort token, uint timeout)
        {
            return WriteRegisters(slaveAddress, TransactionTokenRegister, 1, &token, timeout);
        }

        /// <summary>
        /// CRC-16 of Modbus RTU (polynomial 0xA001 reflected, start 0xFFFF); the frame carries it
        /// low byte first.
        /// </summary>
        internal static ushort Crc16(byte[] data, int offset, int count)
        {
            ushort crc = 0xFFFF;
            for (int i = offset; i < offset + count; i++)
            {
                crc ^= data[i];
                for (int bit = 0; bit < 8; bit++)
                {
                    crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
                }
            }
            return crc;
        }

        /// <summary>
        /// A password is its length register followed by up to 20 ASCII characters, two per
        /// register, high byte first. The text ends at a zero byte or after 20 characters.
        /// </summary>
        private static void PutPassword(sbyte* password, ushort* registers)
        {
            int length = 0;
            while (length < PasswordCharacters && password[length] != 0)
            {
                length++;
            }
            registers[0] = (ushort)length;
            for (int i = 0; i < PasswordCharacters / 2; i++)
            {
                byte high = 2 * i < length ? (byte)password[2 * i] : (byte)0;
                byte low = 2 * i + 1 < length ? (byte)password[2 * i + 1] : (byte)0;
                registers[1 + i] = (ushort)((high << 8) | low);
            }
        }

        private static ModbusErrT TakeRegisters(byte[] reply, ushort count, ushort* o_values)
        {
            if (reply[2] != 2 * count)
            {
                return ModbusErrT.MBE_INVALID_RESPONCE;
            }
            for (int i = 0; i < count; i++)
            {
                o_values[i] = (ushort)((reply[3 + 2 * i] << 8) | reply[4 + 2 * i]);
            }
            return ModbusErrT.MBE_NOERROR;
        }

        /// <summary>
        /// Functions 15 and 16 answer with the start address and count of the request.
        /// </summary>
        private ModbusErrT TransactWrite(byte slaveAddress, byte[] request, uint timeOut)
        {
            byte[] reply;
            ModbusErrT result = Transact(slaveAddress, request, false, timeOut, out reply);
            if (result == ModbusErrT.MBE_NOERROR)
            {
                for (int i = 1; i < 5; i++)
                {
                    if (reply[1 + i] != request[i])
                    {
                        return ModbusErrT.MBE_INVALID_RESPONCE;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Sends request (function code and data) to the slave and reads the reply: a byte count
        /// and that many bytes when countedReply, else four bytes; an exception reply is one byte.
        /// A port that is not open or fails raises an exception of this assembly.
        /// </summary>
        private ModbusErrT Transact(byte slaveAddress, byte[] request, bool countedReply, uint timeOut, out byte[] reply)
        {
            reply = null;
            _exceptionCode = 0;
            if (_transport == null)
            {
                throw new InvalidOperationException("The Modbus port is not open.");
            }
            byte[] frame = new byte[request.Length + 3];
            frame[0] = slaveAddress;
            Array.Copy(request, 0, frame, 1, request.Length);
            ushort crc = Crc16(frame, 0, frame.Length - 2);
            frame[frame.Length - 2] = (byte)crc;
            frame[frame.Length - 1] = (byte)(crc >> 8);

            byte[] received = new byte[260];
            try
            {
                _transport.DiscardInput();
                _transport.Send(frame);
                int deadline = Environment.TickCount + (int)Math.Min(int.MaxValue / 2, (long)timeOut + _extraTimeout);
                if (!Receive(received, 0, 3, deadline))
                {
                    return ModbusErrT.MBE_RESPONCE_TIMEOUT;
                }
                int length;
                if ((received[1] & 0x80) != 0)
                {
                    length = 5;
                }
                else if (countedReply)
                {
                    length = 5 + received[2];
                }
                else
                {
                    length = 8;
                }
                if (!Receive(received, 3, length - 3, deadline))
                {
                    return ModbusErrT.MBE_RESPONCE_TIMEOUT;
                }
                crc = Crc16(received, 0, length - 2);
                if (received[length - 2] != (byte)crc || received[length - 1] != (byte)(crc >> 8))
                {
                    return ModbusErrT.MBE_CRC_ERROR;
                }
                if (received[0] != slaveAddress || (received[1] & 0x7F) != request[0])
                {
                    return ModbusErrT.MBE_INVALID_RESPONCE;
                }
                if ((received[1] & 0x80) != 0)
                {
                    _exceptionCode = received[2];
                    return ModbusErrT.MBE_EXCEPTION_RESPONCE;
                }
                reply = new byte[length];
                Array.Copy(received, reply, length);
                return ModbusErrT.MBE_NOERROR;
            }
            catch (Exception exception)
            {
                // Thrown again from here, so its Source is this assembly and 008 reports the
                // transducer as not connected.
                throw new IOException(exception.Message, exception);
            }
        }

        private bool Receive(byte[] buffer, int offset, int count, int deadline)
        {
            while (count > 0)
            {
                int remaining = deadline - Environment.TickCount;
                int read = remaining > 0 ? _transport.Read(buffer, offset, count, remaining) : 0;
                if (read == 0)
                {
                    return false;
                }
                offset += read;
                count -= read;
            }
            return true;
        }

        private static void PutWord(byte[] buffer, int offset, ushort value)
        {
            buffer[offset] = (byte)(value >> 8);
            buffer[offset + 1] = (byte)value;
        }
    }
}
