namespace ModBusMasterDll
{
    /// <summary>
    /// Result of one request of the Modbus master. A port that is not open or fails raises an
    /// exception instead (its Source is "ModBusMasterDll").
    /// </summary>
    public enum ModbusErrT
    {
        MBE_NOERROR = 0,
        /// <summary>No complete reply within the timeout.</summary>
        MBE_RESPONCE_TIMEOUT = 1,
        /// <summary>The reply's CRC-16 does not match its bytes.</summary>
        MBE_CRC_ERROR = 2,
        /// <summary>The slave answered with an exception; _exception_code() gives its code.</summary>
        MBE_EXCEPTION_RESPONCE = 3,
        /// <summary>The reply is from another slave or function, or its length or echo does not fit the request.</summary>
        MBE_INVALID_RESPONCE = 4,
        /// <summary>A count outside what one frame can carry, or no buffer.</summary>
        MBE_INVALID_PARAMETER = 5
    }
}
