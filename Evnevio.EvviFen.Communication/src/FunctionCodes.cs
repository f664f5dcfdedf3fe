/*
 * Modbus function codes whose values equal the standard Modbus function code numbers, so casting a
 * member to byte yields the code for a request frame.
 */
namespace Evnevio.EvviFen.Communication
{
    public enum FunctionCodes
    {
        ReadCoils = 0x01,
        ReadHoldingRegisters = 0x03,
        ReadInputRegisters = 0x04,
        WriteSingleRegister = 0x06,
        Diagnostics = 0x08,
        GetCommEventCounter = 0x0B,
        GetCommEventLog = 0x0C,
        WriteMultipleCoils = 0x0F,
        WriteMultipleRegisters = 0x10,
        ReadWriteMultipleRegisters = 0x17
    }
}
