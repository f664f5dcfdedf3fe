/*
 * Client side of a Thrift exchange: sends commands and reads the matching responses, either as
 * separate steps or combined in ExecuteCommand. The combined call sends first, skips the read for
 * oneway methods, and checks that the response carries the command's sequence number and method
 * name. The async path chains OnExecuteSendDone, ReadResponseAsync and OnExecuteReadDone.
 * OnExecuteDone is the one place that releases execLock and calls the user's callback.
 * ReadResponseAsync adds its own lock and callback slot on top of the base read.
 */
namespace Spark.Protocols.Thrift
{
    using System;
    using System.Threading;

    using Spark.Connections;
    using Spark.Extensions;

    public sealed class ThriftClient : ThriftBase
    {
        /// <summary>
        /// User callback for ReadResponseAsync, held while the base read runs with
        /// OnResponseReadDone in its place.
        /// </summary>
        private ThriftCallBack responseCallback;
        private int responseReadLock;
        private ThriftExecCallBack execCallBack;
        /// <summary>
        /// State of the running ExecuteCommandAsync; these fields are separate from the base
        /// class's private fields of the same names.
        /// </summary>
        private ThriftMessage sendMessage;
        private ThriftMessage readMessage;

        /// <summary>
        /// Guards ExecuteCommand and ExecuteCommandAsync together: 0 when free, 1 when busy.
        /// </summary>
        private int execLock;

        public ThriftClient(string serviceName, IConnection connection, EncodingProtocol encodingProtocol, int bufferSize)
            : this(serviceName, connection, encodingProtocol, bufferSize, bufferSize, bufferSize, true)
        {
        }

        public ThriftClient(string serviceName, IConnection connection, EncodingProtocol encodingProtocol, int sendBufferSize, int readBufferSize, int maxReadBufferSize, bool isFullDuplex)
            : base(serviceName, ThriftMode.Client, connection, encodingProtocol, sendBufferSize, readBufferSize, maxReadBufferSize, isFullDuplex)
        {
            responseReadLock = 0;
            responseCallback = null;
            execLock = 0;
            execCallBack = null;
            sendMessage = readMessage = null;
        }

        public void SendCommand(ThriftMessage msg)
        {
            SendMessage(msg);
        }

        public void SendCommandAsync(ThriftMessage msg, ThriftCallBack sendCallback)
        {
            SendMessageAsync(msg, sendCallback);
        }

        public void ReadResponse(ThriftMessage msg)
        {
            ReadMessage(msg);
        }

        public void ReadResponseAsync(ThriftMessage msg, ThriftCallBack readCallBack)
        {
            if (Interlocked.CompareExchange(ref responseReadLock, 1, 0) != 0)
            {
                readCallBack(this, AsyncResult.Failure(AsyncError.ConnectionBusy, "An existing read request is already in progress."), msg);
                return;
            }

            responseCallback = readCallBack;
            // If the base read lock is busy, the base reports ConnectionBusy to
            // OnResponseReadDone, which still frees responseReadLock and forwards the failure to
            // the user callback.
            ReadMessageAsync(msg, OnResponseReadDone);
        }

        private void OnResponseReadDone(ThriftBase p, AsyncResult result, ThriftMessage msg)
        {
            ThriftCallBack cb = responseCallback;
            responseCallback = null;
            responseReadLock = 0;

            if (cb != null)
                cb(this, result, msg);
        }

        public void ExecuteCommand(ThriftMessage sendMsg, ThriftMessage readMsg)
        {
            if (Interlocked.CompareExchange(ref execLock, 1, 0) != 0)
                throw new InvalidOperationException("An existing read request is already in progress.");

            try
            {
                SendCommand(sendMsg);
                // Oneway methods get no reply, so the call ends after the send.
                if (!sendMsg.Method.IsOneway)
                {
                    ReadResponse(readMsg);
                    // The blocking path raises ThriftException for a mismatch; the async path
                    // reports the same checks as a ProtocolViolation result instead.
                    if (readMsg.SeqNo != sendMsg.SeqNo)
                        throw new ThriftException(ThriftError.BadSequenceId,
                                                  string.Format("Invalid seq id received from thrift server. Expected: '{0}', Received: '{1}'", sendMsg.SeqNo, readMsg.SeqNo));
                    if (sendMsg.Method.Name != readMsg.Method.Name)
                        throw new ThriftException(ThriftError.WrongMethodName,
                                                  string.Format("Invalid method received from thrift server. Expected: '{0}', Received: '{1}'", sendMsg.Method.Name, readMsg.Method.Name));
                }
            }
            finally
            {
                execLock = 0;
            }
        }

        public void ExecuteCommandAsync(ThriftMessage sendMsg, ThriftMessage readMsg, ThriftExecCallBack execCallBack)
        {
            if (Interlocked.CompareExchange(ref execLock, 1, 0) != 0)
            {
                execCallBack(this,
                    AsyncResult.Failure(AsyncError.ConnectionBusy, "An existing read request is already in progress."),
                    sendMsg, readMsg);
                return;
            }

            sendMessage = sendMsg;
            readMessage = readMsg;
            this.execCallBack = execCallBack;

            // Cleared before sending, so a failed or oneway execution hands back an empty response
            // message.
            readMessage.Clear();
            SendCommandAsync(sendMsg, OnExecuteSendDone);
        }

        private void OnExecuteSendDone(ThriftBase p, AsyncResult result, ThriftMessage msg)
        {
            // Reads only after a successful send of a two-way method; a send failure or a oneway
            // method ends the execution with the send result.
            if (result.Error == AsyncError.None && !sendMessage.Method.IsOneway) {
                ReadResponseAsync(readMessage, OnExecuteReadDone);
                return;
            }

            OnExecuteDone(result);
        }

        private void OnExecuteReadDone(ThriftBase p, AsyncResult result, ThriftMessage msg)
        {
            if (result.Error == AsyncError.None) {
                // The sequence number is checked before the method name, so when both differ only
                // the sequence error is reported.
                if (readMessage.SeqNo != sendMessage.SeqNo)
                {
                    result = AsyncResult.Failure(AsyncError.ProtocolViolation,
                        string.Format("Invalid seq id received from thrift server. Expected: '{0}', Received: '{1}'",
                            sendMessage.SeqNo, readMessage.SeqNo));
                }
                else if (readMessage.Method.Name != sendMessage.Method.Name)
                {
                    result = AsyncResult.Failure(AsyncError.ProtocolViolation,
                        string.Format(
                            "Invalid method received from thrift server. Expected: '{0}', Received: '{1}'",
                            sendMessage.Method.Name, readMessage.Method.Name));
                }
            }

            OnExecuteDone(result);
        }

        /// <summary>
        /// Copies and clears the execution state and frees execLock before the callback, so the
        /// callback may start another execution.
        /// </summary>
        private void OnExecuteDone(AsyncResult result)
        {
            ThriftExecCallBack cb = execCallBack;
            ThriftMessage rMsg = readMessage;
            ThriftMessage sMsg = sendMessage;

            execCallBack = null;
            readMessage = sendMessage = null;
            Interlocked.Exchange(ref execLock, 0);

            if (cb != null)
                cb(this, result, sMsg, rMsg);
        }
    }
}
