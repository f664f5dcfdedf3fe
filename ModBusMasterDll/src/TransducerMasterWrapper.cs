/*
 * Wraps one natively allocated transducer master for Modbus requests. The constructor creates and
 * initialises that master, and each public method passes its pointer, along with the caller's
 * arguments and raw buffers, to the matching TransducerMasterFunctions call. Integer status codes
 * are cast to ModbusErrT. The expected order is: construct, Open, issue requests, Close, and then
 * Dispose, which destroys the native object and clears the pointer.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ConstrainedExecution;
using System.Data.SqlTypes;

namespace ModBusMasterDll
{
    public class TransducerMasterWrapper : IDisposable
    {
        #region Unmanaged Code
        /// <summary>
        /// Only this instance holds the native master. It is set once in the constructor, and
        /// DestroyMaster sets it back to null after the native object is freed.
        /// </summary>
        unsafe private TransducerMaster* m_transMaster;
        #endregion
        #region Constructor
        public unsafe TransducerMasterWrapper()
        {
            // The native master is allocated raw and then initialised in place. Every allocation
            // here must be matched by the Destruct-then-delete pair in DestroyMaster.
            this.m_transMaster = ((TransducerMaster*)(ModBusMasterDll.TransducerMasterFunctions.@new(432u)));
            ModBusMasterDll.TransducerMasterFunctions.TransducerMaster_Init(this.m_transMaster);
        }
        #endregion
        #region Destructor
        private unsafe void DestroyMaster()
        {
            // A second Dispose finds null here and returns, so the native object is never
            // destructed or deleted twice.
            if (this.m_transMaster == null)
            {
                return;
            }
            ModBusMasterDll.TransducerMasterFunctions.TransducerMaster_Destruct(this.m_transMaster);
            ModBusMasterDll.TransducerMasterFunctions.delete(this.m_transMaster);
            // Clearing the pointer makes any later DestroyMaster call take the early return above.
            this.m_transMaster = null;
        }
        #endregion

        #region Open
        /// <summary>
        /// Opens the port with eight data bits: a serial port name, or host:port for RTU frames over
        /// TCP. Returns false when the port cannot be opened. extraTimeout is added to the timeout
        /// of every request.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool Open(string port, BaudRateT baudRate, StopBitsT stopBits, ParityT parity, [MarshalAs(UnmanagedType.U1)] bool rs485, uint rtsOffDelay, uint extraTimeout)
        {
            // The native result is returned as is, with no retry or exception, so callers must
            // check the bool.
            return ModBusMasterDll.TransducerMasterFunctions.TransducerMaster_Open(this.m_transMaster, port, baudRate, stopBits, parity, rs485, rtsOffDelay, extraTimeout);
        }
        #endregion

        #region Close
        public unsafe void Close()
        {
            ModBusMasterDll.TransducerMasterFunctions.TransducerMaster_Close(this.m_transMaster);
        }
        #endregion

        #region Read Registers

        /// <summary>
        /// The wrapper does no bounds checking: the caller supplies o_values as a raw pointer and
        /// must keep that memory fixed and large enough for whatever the native call writes.
        /// </summary>
        public unsafe ModbusErrT ReadRegisters(byte slaveAddress, [MarshalAs(UnmanagedType.U1)] bool inputRegisters, ushort startAddress, ushort count, ushort* o_values, uint timeOut)
        {
            byte vInputRegisters;
            // The bool is turned into an explicit 1 or 0 byte before it crosses into native code.
            if (inputRegisters)
            {
                vInputRegisters = 1;
            }
            else
            {
                vInputRegisters = 0;
            }
            // The native integer is cast straight to ModbusErrT, so a value outside the enum's
            // named members passes through unchanged.
            return (ModbusErrT)ModBusMasterDll.TransducerMasterFunctions.TransducerMaster_ReadRegisters(this.m_transMaster, slaveAddress, vInputRegisters, startAddress, count, o_values, timeOut);
        }
        #endregion
        #region Write Registers
        public unsafe ModbusErrT WriteRegisters(byte slaveAddress, ushort startAddress, ushort count, ushort* values, uint timeOut)
        {
            return (ModbusErrT)ModBusMasterDll.TransducerMasterFunctions.TransducerMaster_WriteRegisters(this.m_transMaster, slaveAddress, startAddress, count, values, timeOut);
        }
        #endregion
        #region Read Write Registers
        /// <summary>
        /// A single native call carries both the write set (writeStartAddress, writeCount,
        /// writeValues) and the read set (readStartAddress, readCount, readValues).
        /// </summary>
        public unsafe ModbusErrT ReadWriteRegisters(byte slaveAddress, ushort writeStartAddress, ushort writeCount, ushort* writeValues, ushort readStartAddress, ushort readCount, ushort* readValues, uint timeOut)
        {
            return (ModbusErrT)ModBusMasterDll.TransducerMasterFunctions.TransducerMaster_ReadWriteRegisters(this.m_transMaster, slaveAddress, writeStartAddress, writeCount, writeValues, readStartAddress, readCount, readValues, timeOut);
        }
        #endregion
        #region Read Coils
        /// <summary>
        /// o_values is a raw byte buffer owned by the caller, and nothing here checks its size
        /// against count.
        /// </summary>
        public unsafe ModbusErrT ReadCoils(byte slaveAddress, ushort startAddress, ushort count, byte* o_values, uint timeOut)
        {
            return (ModbusErrT)ModBusMasterDll.TransducerMasterFunctions.TransducerMaster_ReadCoils(this.m_transMaster, slaveAddress, startAddress, count, o_values, timeOut);
        }
        #endregion
        #region Write Coils
        public unsafe ModbusErrT WriteCoils(byte slaveAddress, ushort startAddress, ushort count, byte* values, uint timeOut)
        {
            return (ModbusErrT)ModBusMasterDll.TransducerMasterFunctions.TransducerMaster_WriteCoils(this.m_transMaster, slaveAddress, startAddress, count, values, timeOut);
        }

        #endregion
        #region Change Password
        /// <summary>
        /// The passwords are passed as raw signed-byte pointers, with no string conversion or
        /// length check in this wrapper.
        /// </summary>
        public unsafe ModbusErrT ChangePwd(byte slaveAddress, sbyte* oldpwd, sbyte* newpwd, uint timeout)
        {
            return (ModbusErrT)ModBusMasterDll.TransducerMasterFunctions.TransducerMaster_ChangePwd(this.m_transMaster, slaveAddress, oldpwd, newpwd, timeout);
        }
        #endregion
        #region Begin Transaction
        /// <summary>
        /// The ushort written to o_token has the same type as the token argument that CommitTrans
        /// takes.
        /// </summary>
        public unsafe ModbusErrT BeginTrans(byte slaveAddress, sbyte* pwd, ushort* o_token, uint timeout)
        {
            return (ModbusErrT)TransducerMasterFunctions.TransducerMaster_BeginTrans(this.m_transMaster, slaveAddress, pwd, o_token, timeout);
        }
        #endregion
        #region Commit Transaction
        public unsafe ModbusErrT CommitTrans(byte slaveAddress, ushort token, uint timeout)
        {
            return (ModbusErrT)TransducerMasterFunctions.TransducerMaster_CommitTrans(this.m_transMaster, slaveAddress, token, timeout);
        }

        #endregion
        /// <summary>
        /// This reads the exception code held by the native master, so it reflects whatever state
        /// the native side kept from earlier requests.
        /// </summary>
        public unsafe byte _exception_code()
        {
            return ModBusMasterDll.TransducerMasterFunctions.TransducerMaster_GetExceptionCode(this.m_transMaster);
        }
        #region IDisposable
        /// <summary>
        /// When disposing is false nothing is freed, so the native memory is released only through
        /// an explicit Dispose call.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                DestroyMaster();
            }
        }
        public void Dispose()
        {
            Dispose(true);
            // This tells the GC to skip finalization for the instance, because the native master
            // has already been destroyed above.
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
