/*
 * Symmetric peer in Basic mode that turns the base class's protected send and read methods into
 * public ones, so either side may send or read plain Thrift messages, blocking or through
 * callbacks.
 */
namespace Spark.Protocols.Thrift
{
    using Spark.Connections;

    public class ThriftDual : ThriftBase
    {
        /// <summary>
        /// Uses bufferSize for the send, read and maximum read buffer, with separate buffers for
        /// each direction.
        /// </summary>
        public ThriftDual(string serviceName, IConnection connection, EncodingProtocol encodingProtocol, int bufferSize) :
            this(serviceName, connection, encodingProtocol, bufferSize, bufferSize, bufferSize, true)
        {
        }

        public ThriftDual(string serviceName, IConnection connection, EncodingProtocol encodingProtocol, int sendBufferSize, int readBufferSize, int maxReadBufferSize, bool isFullDuplex)
            : base(serviceName, ThriftMode.Basic, connection, encodingProtocol, sendBufferSize, readBufferSize, maxReadBufferSize, isFullDuplex)
        {
        }

        public void SendMessage(ThriftMessage msg)
        {
            base.SendMessage(msg);
        }

        public void SendMessageAsync(ThriftMessage msg, ThriftCallBack sendCallBack)
        {
            base.SendMessageAsync(msg, sendCallBack);
        }

        public void ReadMessage(ThriftMessage msg)
        {
            base.ReadMessage(msg);
        }

        public void ReadMessageAsync(ThriftMessage msg, ThriftCallBack readCallBack)
        {
            base.ReadMessageAsync(msg, readCallBack);
        }
    }
}
