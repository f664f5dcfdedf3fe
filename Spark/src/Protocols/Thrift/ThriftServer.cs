/*
 * Server side of a Thrift exchange: reads commands and sends responses through the base class in
 * Server mode, so commands are deserialized and responses serialized. Each method is a thin
 * blocking or async rename of a base read or send.
 */
namespace Spark.Protocols.Thrift
{
    using Spark.Connections;

    public sealed class ThriftServer : ThriftBase
    {
        /// <summary>
        /// Uses bufferSize for the send, read and maximum read buffer, with separate buffers for
        /// each direction.
        /// </summary>
        public ThriftServer(string serviceName, IConnection connection, EncodingProtocol encodingProtocol, int bufferSize) :
            this(serviceName, connection, encodingProtocol, bufferSize, bufferSize, bufferSize, true)
        {
        }

        public ThriftServer(string serviceName, IConnection connection, EncodingProtocol encodingProtocol, int sendBufferSize, int readBufferSize, int maxReadBufferSize, bool isFullDuplex)
            : base(serviceName, ThriftMode.Server, connection, encodingProtocol, sendBufferSize, readBufferSize, maxReadBufferSize, isFullDuplex)
        {
        }

        public void ReadCommand(ThriftMessage msg)
        {
            ReadMessage(msg);
        }

        public void ReadCommandAsync(ThriftMessage msg, ThriftCallBack readCallBack)
        {
            ReadMessageAsync(msg, readCallBack);
        }

        public void SendResponse(ThriftMessage msg)
        {
            SendMessage(msg);
        }

        public void SendResponseAsync(ThriftMessage msg, ThriftCallBack sendCallback)
        {
            SendMessageAsync(msg, sendCallback);
        }
    }
}
