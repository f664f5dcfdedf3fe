/*
 * Declares the open, close, read and write calls a connection offers.
 */
namespace Evnevio.Communication.Connections
{
    interface IConnection
    {
        void Open();
        void Close();
        int ReadByte();
        int Read(byte[] buffer);
        void Write(byte[] buffer);
    }
}
