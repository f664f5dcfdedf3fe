namespace ModBusMasterDll
{
    /// <summary>
    /// The native master object the wrapper holds a pointer to. Its memory comes from Module1.@new;
    /// the master's state (a ModbusRtuMaster) is kept by Module1 under that pointer.
    /// </summary>
    internal struct TransducerMaster
    {
    }
}
