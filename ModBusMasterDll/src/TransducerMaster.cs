namespace ModBusMasterDll
{
    /// <summary>
    /// The native master object the wrapper holds a pointer to. Its memory comes from TransducerMasterFunctions.@new;
    /// the master's state (a ModbusRtuMaster) is kept by TransducerMasterFunctions under that pointer.
    /// </summary>
    internal struct TransducerMaster
    {
    }
}
