/*
 * Sends and receives one Thrift message at a time over an IConnection, either blocking or through
 * callbacks. The constructor picks the serialize and deserialize delegates from the mode. Unless
 * the connection is a UdpConnection, it also frames each message with a 4-byte big-endian length.
 * Separate send and read locks let one send and one read run at the same time. A second request of
 * the same kind throws in the blocking methods and gets a ConnectionBusy failure in the async
 * ones. Async reads go length, then body, then deserialization. Every path that ends an async read
 * runs OnMsgReadDone(AsyncResult), which clears the stored state and releases the lock before
 * invoking the callback.
 */
namespace Spark.Protocols.Thrift
{
    using System;
    using System.Threading;

    using Spark.Connections;
    using Spark.Extensions;

    public abstract class ThriftBase : IProtocol
    {
        /// <summary>
        /// Chooses which pair of Thrift serializer methods the constructor binds: Basic handles
        /// plain messages both ways, Client writes commands and reads responses, and Server reads
        /// commands and writes responses.
        /// </summary>
        protected enum ThriftMode
        {
            Basic,
            Client,
            Server
        }

        private IConnection connection;
        /// <summary>
        /// Holds 0 when free and 1 while a send is in progress; it is taken only through
        /// Interlocked.CompareExchange, so two callers cannot both win.
        /// </summary>
        private int sendLock;
        private int readLock;

        private byte[] writeBuffer;
        private byte[] readBuffer;
        /// <summary>
        /// Upper bound, in bytes, to which EnsureFrameSpace may grow readBuffer when a framed
        /// message is longer than the current buffer.
        /// </summary>
        private int maxReadBufferSize;

        private readonly Thrift thriftProtocol;
        private readonly TransportMode transportMode;

        private ThriftCallBack sendCallBackMethod;
        private ThriftCallBack readCallBackMethod;
        private ThriftMessage sendMessage;
        private ThriftMessage readMessage;

        /// <summary>
        /// Called as (serviceName, message, buffer, offset); the serialize delegate's return value
        /// is used as the number of bytes written from that offset.
        /// </summary>
        private readonly Func<string, ThriftMessage, byte[], int, int> serializeMethod;
        private readonly Func<string, ThriftMessage, byte[], int, int> deserializeMethod;

        private readonly string serviceName;

        public event Action FeedWatchdog;

        public bool IsSendBusy
        {
            get { return sendLock != 0; }
        }

        public bool IsReadBusy
        {
            get { return readLock != 0; }
        }

        public IConnection Connection
        {
            get { return connection; }
        }

        protected ThriftBase(
            string serviceName,
            ThriftMode mode,
            IConnection connection,
            EncodingProtocol encodingProtocol,
            int sendBufferSize,
            int readBufferSize,
            int maxReadBufferSize,
            bool isFullDuplex)
        {
            this.maxReadBufferSize = maxReadBufferSize;

            // Full duplex gives send and read their own buffers; otherwise one buffer, sized to
            // the larger request, serves both, so a read and a send running together would write
            // into the same bytes.
            if (isFullDuplex)
            {
                writeBuffer = new byte[sendBufferSize];
                readBuffer = new byte[readBufferSize];
            }
            else
            {
                writeBuffer = new byte[Math.Max(sendBufferSize, readBufferSize)];
                readBuffer = writeBuffer;
            }

            this.connection = connection;
            thriftProtocol = new Thrift(encodingProtocol);
            // UDP datagrams carry the message with no prefix; every other connection gets a 4-byte
            // length prefix.
            transportMode = (connection is UdpConnection) ? TransportMode.Normal : TransportMode.Framed;

            sendLock = readLock = 0;
            this.serviceName = serviceName;

            switch (mode)
            {
                case ThriftMode.Basic:
                    serializeMethod = thriftProtocol.SerializeMessage;
                    deserializeMethod = thriftProtocol.DeserializeMessage;
                    break;
                case ThriftMode.Client:
                    serializeMethod = thriftProtocol.SerializeCommand;
                    deserializeMethod = thriftProtocol.DeserializeResponse;
                    break;
                case ThriftMode.Server:
                    serializeMethod = thriftProtocol.SerializeResponse;
                    deserializeMethod = thriftProtocol.DeserializeCommand;
                    break;
            }
        }

        private void OnFeedWatchdog()
        {
            if (FeedWatchdog != null)
                FeedWatchdog();
        }

        protected void SendMessage(ThriftMessage msg)
        {
            // Throws instead of waiting when another send, blocking or async, holds the lock.
            if (Interlocked.CompareExchange(ref sendLock, 1, 0) != 0)
                throw new InvalidOperationException("An existing send request is already in progress.");

            try
            {
                int bodyLen = 0;
                if (transportMode == TransportMode.Framed)
                {
                    const int frameSize = sizeof(int);
                    // The body is written after the 4 reserved prefix bytes and its length is then
                    // stored in front, so a 100-byte body goes out as 104 bytes whose prefix holds
                    // 100.
                    bodyLen = serializeMethod(serviceName, msg, writeBuffer, frameSize);
                    BufferUtils.WriteInt32_BE(writeBuffer, 0, bodyLen);
                    bodyLen += frameSize;
                }
                else
                {
                    bodyLen = serializeMethod(serviceName, msg, writeBuffer, 0);
                }
                connection.Send(writeBuffer, 0, bodyLen);
            }
            finally
            {
                // Released even when serialization or Send throws, so a failed call does not block
                // later sends.
                sendLock = 0;
            }
        }

        protected void SendMessageAsync(ThriftMessage msg, ThriftCallBack sendCallBack)
        {
            if (Interlocked.CompareExchange(ref sendLock, 1, 0) != 0)
            {
                // The busy path reports through the caller's callback and leaves
                // sendCallBackMethod and sendMessage alone, because they belong to the send
                // already running.
                sendCallBack(this, AsyncResult.Failure(AsyncError.ConnectionBusy, "An existing send request is already in progress."), msg);
                return;
            }

            OnFeedWatchdog();

            int bodyLen = 0;
            // Stored before serializing so that the catch below can report through OnSendCallBack,
            // which also releases the lock.
            sendCallBackMethod = sendCallBack;
            sendMessage = msg;
            try
            {
                if (transportMode == TransportMode.Framed)
                {
                    const int frameSize = sizeof(int);
                    bodyLen = serializeMethod(serviceName, sendMessage, writeBuffer, frameSize);
                    BufferUtils.WriteInt32_BE(writeBuffer, 0, bodyLen);
                    bodyLen += frameSize;
                }
                else
                {
                    bodyLen = serializeMethod(serviceName, sendMessage, writeBuffer, 0);
                }
            }
            catch (Exception e)
            {
                // A ThriftException from the serializer maps to SerializationError and anything
                // else to InternalError; in both cases the connection send is never started.
                OnSendCallBack(connection,
                               AsyncResult.Failure(
                                   e is ThriftException ? AsyncError.SerializationError : AsyncError.InternalError,
                                   e.Message));
                return;
            }

            connection.SendAsync(writeBuffer, 0, bodyLen, OnSendCallBack);
        }

        private void OnSendCallBack(IConnection c, AsyncResult result)
        {
            OnFeedWatchdog();

            // The fields are copied out and cleared, then the lock is released, before the
            // callback runs, so the callback can start the next send at once.
            ThriftCallBack cb = sendCallBackMethod;
            ThriftMessage msg = sendMessage;

            sendCallBackMethod = null;
            sendMessage = null;
            Interlocked.Exchange(ref sendLock, 0);

            if (cb != null)
                cb(this, result, msg);
        }

        protected void ReadMessage(ThriftMessage msg)
        {
            if (Interlocked.CompareExchange(ref readLock, 1, 0) != 0)
                throw new InvalidOperationException("An existing read request is already in progress.");

            try
            {
                OnFeedWatchdog();

                if (transportMode == TransportMode.Framed)
                {
                    const int frameSize = sizeof(int);

                    // Reads the 4-byte prefix first, then exactly bodyLen bytes placed right after
                    // it, so the body starts at offset 4 as the deserialize call below expects.
                    connection.Read(readBuffer, 0, frameSize);

                    int bodyLen = BufferUtils.ReadInt32_BE(readBuffer, 0);
                    // May replace readBuffer with a larger one, or throw for a length outside the
                    // allowed range; a throw still releases the lock through finally.
                    EnsureFrameSpace(bodyLen + frameSize);
                    connection.Read(readBuffer, frameSize, bodyLen);
                }
                else
                {
                    // Without framing, the whole buffer is offered to a single Read and the
                    // message is deserialized from offset 0.
                    connection.Read(readBuffer, 0, readBuffer.Length);
                }

                deserializeMethod(serviceName, msg, readBuffer, transportMode == TransportMode.Framed ? sizeof(int) : 0);
            }
            finally
            {
                readLock = 0;
            }
        }

        protected void ReadMessageAsync(ThriftMessage msg, ThriftCallBack readCallBack)
        {
            if (Interlocked.CompareExchange(ref readLock, 1, 0) != 0)
            {
                readCallBack(this, AsyncResult.Failure(AsyncError.ConnectionBusy, "An existing read request is already in progress."), msg);
                return;
            }

            OnFeedWatchdog();
            readMessage = msg;
            readCallBackMethod = readCallBack;
            // Cleared up front so that fields left over from an earlier use of the same message
            // object do not mix with the new data.
            readMessage.Clear();

            if (transportMode == TransportMode.Framed)
                connection.ReadAsync(readBuffer, 0, sizeof(int), OnMsgLenReadDone);
            else
                connection.ReadAsync(readBuffer, 0, readBuffer.Length, OnMsgReadDone);
        }

        /// <summary>
        /// First async step of a framed read. It validates the length prefix, grows the buffer if
        /// needed and starts the body read at offset 4. A transport error or a bad length ends the
        /// read through OnMsgReadDone(AsyncResult) instead.
        /// </summary>
        private void OnMsgLenReadDone(IConnection c, AsyncResult result, int bytesTransferred)
        {
            OnFeedWatchdog();

            if (result.Error != AsyncError.None)
            {
                OnMsgReadDone(result);
                return;
            }

            int bodyLen = BufferUtils.ReadInt32_BE(readBuffer, 0);
            try
            {
                EnsureFrameSpace(bodyLen + sizeof(int));
            }
            catch (ThriftException e)
            {
                OnMsgReadDone(AsyncResult.Failure(AsyncError.ProtocolViolation, e.Message));
                return;
            }

            connection.ReadAsync(readBuffer, sizeof(int), bodyLen, OnMsgReadDone);
        }

        /// <summary>
        /// frameSize counts the 4 prefix bytes. Below 4 it throws. Above the current buffer, the
        /// buffer grows with 10% headroom, capped at maxReadBufferSize, and it throws if even the
        /// cap is too small. With a 1024-byte buffer and a cap of 4096, a frameSize of 2000 gives a
        /// 2200-byte buffer, 4000 gives 4096, and 5000 throws.
        /// </summary>
        private void EnsureFrameSpace(int frameSize)
        {
            if (frameSize < sizeof(int) || (frameSize > readBuffer.Length && frameSize > maxReadBufferSize))
                throw new ThriftException(ThriftError.ProtocolError,
                                          string.Format("Invalid frame size received: '{0}'.", frameSize));

            if (frameSize > readBuffer.Length && frameSize <= maxReadBufferSize)
            {
                int newFrameSize = Math.Min(maxReadBufferSize, (int)(1.1 * frameSize));
                byte[] tmp = readBuffer;
                readBuffer = new byte[newFrameSize];
                // Only the prefix is carried over because the body has not been read yet; in
                // half-duplex mode the new buffer is no longer shared with writeBuffer.
                Buffer.BlockCopy(tmp, 0, readBuffer, 0, sizeof(int));
            }
        }

        /// <summary>
        /// Completion of the body read: deserializes from offset 4 when framed or 0 otherwise, and
        /// on failure leaves the exception in the message's Payload for the callback to inspect.
        /// </summary>
        private void OnMsgReadDone(IConnection c, AsyncResult result, int bytesTransferred)
        {
            OnFeedWatchdog();

            if (result.Error != AsyncError.None)
            {
                OnMsgReadDone(result);
                return;
            }

            int transferIndex = 0;
            if (transportMode == TransportMode.Framed)
                transferIndex = sizeof(int);

            try
            {
                deserializeMethod(serviceName, readMessage, readBuffer, transferIndex);
                OnMsgReadDone(result);
            }
            catch (Exception e)
            {
                readMessage.Payload = e;
                // A ThriftException means the bytes did not form a valid message and becomes
                // ProtocolViolation; other exceptions become InternalError.
                AsyncError errorCode = e is ThriftException ? AsyncError.ProtocolViolation : AsyncError.InternalError;
                OnMsgReadDone(AsyncResult.Failure(errorCode, e.Message));
            }
        }

        /// <summary>
        /// Single finishing point for every async read: it copies and clears the state and frees
        /// readLock before the callback, so the callback may start the next read at once.
        /// </summary>
        private void OnMsgReadDone(AsyncResult result)
        {
            ThriftCallBack cb = readCallBackMethod;
            ThriftMessage msg = readMessage;
            readCallBackMethod = null;
            readMessage = null;
            Interlocked.Exchange(ref readLock, 0);

            if (cb != null)
                cb(this, result, msg);
        }
    }
}
