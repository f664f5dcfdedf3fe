namespace Evnevio.SRecordLibrary
{
    /// <summary>
    /// Characters the bootloader answers with. Ack is the ASCII ACK the transducer code checks
    /// for; VersionMain (the lowest loader main version that reports its loader type) and
    /// VersionMix (the loader type of the new application loader) are a guess.
    /// </summary>
    public enum SXResponse
    {
        Ack = 0x06,
        VersionMain = '8',
        VersionMix = 'M'
    }
}
