/*
 * Gives native-style entry points to managed masters, with a TransducerMaster pointer acting only
 * as a key. The lifecycle is @new, Init, then any number of Open, request and Close calls, then
 * Destruct and finally delete. Any call on a pointer that was never registered, or was already
 * destructed, throws ObjectDisposedException. The lock guards only the table; calls on a master
 * run outside it, so two calls on the same master are not serialized here.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace ModBusMasterDll
{
    /// <summary>
    /// The functions of the native master that TransducerMasterWrapper calls, written as managed
    /// code. @new and delete handle the raw memory of a TransducerMaster; the master's state is a
    /// ModbusRtuMaster kept in a table under the pointer. The request functions return the
    /// numeric ModbusErrT that the wrapper casts.
    /// </summary>
    internal static unsafe class TransducerMasterFunctions
    {
        private static readonly Dictionary<IntPtr, ModbusRtuMaster> s_masters = new Dictionary<IntPtr, ModbusRtuMaster>();

        internal static void* @new(uint size)
        {
            // Only the block's address is used as a key here, so its uncleared contents are never
            // read.
            return (void*)Marshal.AllocHGlobal((int)size);
        }

        internal static void delete(void* pointer)
        {
            // Freeing does not touch the table, so Destruct must run first or the entry outlives
            // its memory.
            Marshal.FreeHGlobal((IntPtr)pointer);
        }

        internal static void TransducerMaster_Init(TransducerMaster* master)
        {
            lock (s_masters)
            {
                // The indexer overwrites, so a second Init on a registered pointer replaces its
                // master without closing the old one.
                s_masters[(IntPtr)master] = new ModbusRtuMaster();
            }
        }

        internal static void TransducerMaster_Destruct(TransducerMaster* master)
        {
            // Close runs before removal, so if Close throws, the entry stays registered. A second
            // Destruct throws from the lookup.
            ModbusRtuMaster rtuMaster = Master(master);
            rtuMaster.Close();
            lock (s_masters)
            {
                s_masters.Remove((IntPtr)master);
            }
        }

        internal static void TransducerMaster_Close(TransducerMaster* master)
        {
            // Unlike Destruct, this keeps the entry, so Open can be called again on the same
            // master.
            Master(master).Close();
        }

        internal static bool TransducerMaster_Open(TransducerMaster* master, string port, BaudRateT baudRate, StopBitsT stopBits, ParityT parity, bool rs485, uint rtsOffDelay, uint extraTimeout)
        {
            return Master(master).Open(port, baudRate, stopBits, parity, rs485, rtsOffDelay, extraTimeout);
        }

        internal static int TransducerMaster_ReadRegisters(TransducerMaster* master, byte slaveAddress, byte inputRegisters, ushort startAddress, ushort count, ushort* o_values, uint timeOut)
        {
            // Any nonzero byte selects input registers, and zero selects holding registers. The
            // ModbusErrT result is cast to int for the wrapper.
            return (int)Master(master).ReadRegisters(slaveAddress, inputRegisters != 0, startAddress, count, o_values, timeOut);
        }

        internal static int TransducerMaster_WriteRegisters(TransducerMaster* master, byte slaveAddress, ushort startAddress, ushort count, ushort* values, uint timeOut)
        {
            return (int)Master(master).WriteRegisters(slaveAddress, startAddress, count, values, timeOut);
        }

        internal static int TransducerMaster_ReadWriteRegisters(TransducerMaster* master, byte slaveAddress, ushort writeStartAddress, ushort writeCount, ushort* writeValues, ushort readStartAddress, ushort readCount, ushort* readValues, uint timeOut)
        {
            // The buffer pointers are forwarded unchanged, so they must stay valid and large
            // enough for their counts throughout the call.
            return (int)Master(master).ReadWriteRegisters(slaveAddress, writeStartAddress, writeCount, writeValues, readStartAddress, readCount, readValues, timeOut);
        }

        internal static int TransducerMaster_ReadCoils(TransducerMaster* master, byte slaveAddress, ushort startAddress, ushort count, byte* o_values, uint timeOut)
        {
            return (int)Master(master).ReadCoils(slaveAddress, startAddress, count, o_values, timeOut);
        }

        internal static int TransducerMaster_WriteCoils(TransducerMaster* master, byte slaveAddress, ushort startAddress, ushort count, byte* values, uint timeOut)
        {
            return (int)Master(master).WriteCoils(slaveAddress, startAddress, count, values, timeOut);
        }

        internal static int TransducerMaster_ChangePwd(TransducerMaster* master, byte slaveAddress, sbyte* oldpwd, sbyte* newpwd, uint timeout)
        {
            return (int)Master(master).ChangePwd(slaveAddress, oldpwd, newpwd, timeout);
        }

        internal static int TransducerMaster_BeginTrans(TransducerMaster* master, byte slaveAddress, sbyte* pwd, ushort* o_token, uint timeout)
        {
            // The token is written through o_token and is then passed to CommitTrans for the same
            // slave.
            return (int)Master(master).BeginTrans(slaveAddress, pwd, o_token, timeout);
        }

        internal static int TransducerMaster_CommitTrans(TransducerMaster* master, byte slaveAddress, ushort token, uint timeout)
        {
            return (int)Master(master).CommitTrans(slaveAddress, token, timeout);
        }

        internal static byte TransducerMaster_GetExceptionCode(TransducerMaster* master)
        {
            // Returns whatever exception code the master last stored. No request is sent.
            return Master(master).ExceptionCode;
        }

        private static ModbusRtuMaster Master(TransducerMaster* master)
        {
            lock (s_masters)
            {
                ModbusRtuMaster rtuMaster;
                // Both unknown and already-destructed pointers end here.
                if (!s_masters.TryGetValue((IntPtr)master, out rtuMaster))
                {
                    throw new ObjectDisposedException("TransducerMaster");
                }
                return rtuMaster;
            }
        }
    }
}
