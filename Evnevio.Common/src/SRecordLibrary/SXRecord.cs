namespace Evnevio.SRecordLibrary
{
    /// <summary>
    /// A command frame for the transducer's bootloader, written like an S-record of type "X" with
    /// no address and the command as its one data byte, e.g. "SX0216E7" for SYN.
    /// The frame layout is a guess: the bootloader's protocol is not in the repository.
    /// </summary>
    public class SXRecord : SRecord
    {
        public SXRecord()
            : base('X', 0, new byte[1])
        {
        }

        /// <summary>
        /// The command the frame carries.
        /// </summary>
        public SXCommand Command
        {
            get { return (SXCommand)_data[0]; }
            set { _data[0] = (byte)value; }
        }

        /// <summary>
        /// Clears the command so the frame can be used for the next one.
        /// </summary>
        public void Reset()
        {
            _data[0] = 0;
        }

        protected override int AddressLength(char type)
        {
            return type == 'X' ? 0 : base.AddressLength(type);
        }
    }
}
