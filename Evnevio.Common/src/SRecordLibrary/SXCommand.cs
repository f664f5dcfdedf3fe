namespace Evnevio.SRecordLibrary
{
    /// <summary>
    /// Bootloader commands sent in an SXRecord. SYN is the ASCII SYN character; the codes of the
    /// others are a guess (the bootloader's protocol is not in the repository).
    /// </summary>
    public enum SXCommand : byte
    {
        SYN = 0x16,
        Version = (byte)'V',
        Start = (byte)'G'
    }
}
