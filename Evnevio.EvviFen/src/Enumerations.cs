/*
 * Declares shared enumerations with fixed numeric values. These include the transaction steps
 * attached to transducer messages and the keys for transducer connection settings.
 */
namespace Evnevio.EvviFen
{
    public enum AnalogueHardwareType
    {
        Ampere = 0,
        Volt = 1,
        NoHardware = 2
    }

    public enum AuxConfigurationType
    {
        _40_276 = 0,
        _24_48 = 1
    }

    public enum CommChannelType
    {
        NoHardware = 0,
        USB = 1,
        RS485 = 2,
        Ethernet = 3
    }

    public enum ConnectionMode
    {
        UnknownMode = 0,
        BootloaderMode = 1,
        ApplicationMode = 2
    }

    public enum DigitalHardwareType
    {
        NoHardware = 0,
        Relay110V = 1,
        Relay230V = 2
    }

    /// <summary>
    /// InputConfig.Write pairs BeginTransaction on its first message with CommitTransaction on its
    /// second.
    /// </summary>
    public enum TransactionOperation
    {
        NoAction = 0,
        BeginTransaction = 1,
        BeginAndCommitTransaction = 2,
        CommitTransaction = 3,
        RollbackTransaction = 4
    }

    public enum TransducerValue
    {
        ModBusAddress = 1,
        PortType = 2,
        Port = 3,
        BaudRate = 4,
        Parity = 5,
        StopBits = 6,
        Trace = 10,
        Tracefile = 11,
        ExtraTimeout = 12,
        RTSOffDelay = 13
    }
}
