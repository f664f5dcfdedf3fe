/*
 * Contract for a byte-stream connection: connection state, a count of pending bytes, and blocking
 * or callback-based reads and sends over a whole buffer or an offset and count slice, plus
 * flushing and a log event that reports traffic and errors.
 */
namespace Spark.Connections
{
    public interface IConnection
    {
        bool IsConnected { get; }

        int BytesAvailable { get; }

        int Read(byte[] buffer);

        int Read(byte[] buffer, int offset, int count);

        void ReadAsync(byte[] buffer, ReadCallBack readCallBack);

        void ReadAsync(byte[] buffer, int offset, int count, ReadCallBack readCallBack);

        void Flush();

        void Send(byte[] buffer);

        void Send(byte[] buffer, int offset, int count);

        void SendAsync(byte[] buffer, SendCallBack sendCallBack);

        void SendAsync(byte[] buffer, int offset, int aCount, SendCallBack sendCallBack);

        event LogHandler Log;
    }
}
