namespace PelveLia
{
    /// <summary>
    /// Constants of the factory file.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// Bytes per tamper limit option: each option is one 16-bit word, so its address is the index times two.
        /// </summary>
        public const int BYTES_PER_OPTION = 2;

        /// <summary>
        /// The byte written for an active reverse-running option: all bits set.
        /// </summary>
        public const ushort BYTE_FULFILLED = 0xFF;
    }
}
