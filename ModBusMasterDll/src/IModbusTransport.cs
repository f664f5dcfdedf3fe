namespace ModBusMasterDll
{
    /// <summary>
    /// The byte channel under the RTU master: a serial port, or a TCP connection to a serial
    /// device server.
    /// </summary>
    internal interface IModbusTransport
    {
        /// <summary>Drops bytes that arrived before the request (late replies, noise).</summary>
        void DiscardInput();

        void Send(byte[] frame);

        /// <summary>
        /// Reads up to count bytes, waiting at most timeout milliseconds for the first;
        /// returns 0 when none came.
        /// </summary>
        int Read(byte[] buffer, int offset, int count, int timeout);

        void Close();
    }
}
