/*
 * Wraps a bound IPv4 UDP socket for asynchronous datagram receive and send, with UdpAsyncHandle
 * objects carrying the buffer, the peer endpoint and the pending callback. A caller gets a handle
 * from NewAsyncHandle, which hooks the handle's Completed event to HandleAsyncOperationCompleted,
 * and then calls ReadAsync or SendAsync, which park the callback in the handle's UserToken.
 * Completions raised by the socket go through HandleAsyncOperationCompleted, which logs errors and
 * dispatches to the read or send handler. Operations that finish synchronously are completed on
 * the thread pool by the shortcut methods instead. Every path takes the callback off the handle
 * before invoking it, and Dispose drops the socket so that later event completions are ignored.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Spark.Extensions;

namespace Spark.Connections
{
    /// <summary>
    /// UDP Server Class.
    /// </summary>
    public class UdpServer : IDisposable
    {
        #region Constants

        /// <summary>
        /// Default receive buffer size in bytes for NewAsyncHandle; a datagram longer than a
        /// handle's buffer completes with SocketError.MessageSize, which the read handler reports
        /// as InsufficientBufferLength.
        /// </summary>
        private const int DEFAULT_MAX_UDP_PACKAGE_SIZE = 4096;
        /// <summary>
        /// Windows socket control code given to IOControl in the constructor; with a false input
        /// value it stops ICMP port-unreachable replies from surfacing as ConnectionReset errors on
        /// later receives.
        /// </summary>
        private const int SIO_UDP_CONNRESET = unchecked((int)0x9800000C);

        #endregion

        #region Fields

        /// <summary>
        /// Set to null by Dispose; HandleAsyncOperationCompleted checks for null to drop
        /// completions that arrive after disposal.
        /// </summary>
        private Socket _socket;
        private IPEndPoint _localEndPoint;
        /// <summary>
        /// Endpoint copied into each handle by ReadAsync before ReceiveFromAsync, which needs a
        /// non-null endpoint of the socket's address family; it never defaults to null.
        /// </summary>
        private IPEndPoint _remoteEndPoint;
        /// <summary>
        /// Invoked directly from the read, send and dispatch paths when non-null; changed only
        /// through the Log event accessors.
        /// </summary>
        private UdpServerLogHandler _logHandler;
        /// <summary>
        /// Receives exceptions caught in HandleAsyncOperationCompleted; Dispose clears it.
        /// </summary>
        private ExceptionHandler _exceptionHandler;

        /// <summary>
        /// One-byte input buffer holding 0 (false) for the SIO_UDP_CONNRESET control call; shared
        /// by all instances and never written.
        /// </summary>
        private static byte[] _falseArray = new byte[] { Convert.ToByte(false) };
        /// <summary>
        /// Shared by all instances as the default remote endpoint, meaning any address and any
        /// port, so reads accept datagrams from every sender.
        /// </summary>
        private static IPEndPoint ANY_IP_END_POINT = new IPEndPoint(IPAddress.Any, 0);

        #endregion

        #region Construction / Destruction

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="localEndPoint"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public UdpServer(IPEndPoint localEndPoint)
            : this(localEndPoint, null)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="localEndPoint"></param>
        /// <param name="remoteEndPoint"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public UdpServer(IPEndPoint localEndPoint, IPEndPoint remoteEndPoint)
        {
            // Create Socket
            _socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);

            // Disable ICMP
            _socket.IOControl(SIO_UDP_CONNRESET, _falseArray, null);

            // Set fields
            _localEndPoint = localEndPoint;
            // Falls back to the any-address endpoint when no remote endpoint is given; the bind on
            // the next steps uses the local endpoint only.
            _remoteEndPoint = remoteEndPoint ?? ANY_IP_END_POINT;

            // Bind socket
            _socket.Bind(_localEndPoint);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the socket object.
        /// </summary>
        public Socket Socket
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _socket;
            }
        }

        /// <summary>
        /// Gets the local endpoint of the udp socket.
        /// </summary>
        public IPEndPoint LocalEndPoint
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _localEndPoint;
            }
        }

        /// <summary>
        /// Gets the remote endpoint of the udp socket.
        /// </summary>
        public IPEndPoint RemoteEndPoint
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _remoteEndPoint;
            }
        }

        #endregion

        #region Functions

        /// <summary>
        /// Close Connection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void CloseConnection()
        {
            try
            {
                // The socket reference is kept, so receives or sends still pending complete with
                // an error through the usual handlers and their callbacks still run; exceptions
                // from Close are ignored.
                _socket.Close();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns a new async handle.
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public UdpAsyncHandle NewAsyncHandle()
        {
            // Uses the 4096-byte default.
            return NewAsyncHandle(DEFAULT_MAX_UDP_PACKAGE_SIZE);
        }

        /// <summary>
        /// Returns a new async handle.
        /// </summary>
        /// <param name="maxUdpPacketSize"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public UdpAsyncHandle NewAsyncHandle(int maxUdpPacketSize)
        {
            // Create event sender
            UdpAsyncHandle result = new UdpAsyncHandle();

            // Hook up event
            result.Completed += HandleAsyncOperationCompleted;

            // Init buffer
            if (maxUdpPacketSize > 0)
            {
                // Each handle gets its own buffer. With a size of zero or less no buffer is
                // attached, so ReadAsync must supply one and SendAsync, which copies into the
                // handle's buffer, has no target.
                result.SetBuffer(new byte[maxUdpPacketSize], 0, maxUdpPacketSize);
            }

            // Return result
            return result;
        }

        /// <summary>
        /// Performs the asynchronous read operation.
        /// </summary>
        /// <param name="asyncHandle">Async handle</param>
        /// <param name="buffer">Buffer</param>
        /// <param name="readCallBack">Read callback</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ReadAsync(UdpAsyncHandle asyncHandle, byte[] buffer, UdpServerCallBack readCallBack)
        {
            // Delegate
            ReadAsync(asyncHandle, buffer, 0, buffer.Length, readCallBack);
        }

        /// <summary>
        /// Performs the asynchronous read operation.
        /// </summary>
        /// <param name="asyncHandle">Async handle</param>
        /// <param name="buffer">Buffer</param>
        /// <param name="offset">Read offset</param>
        /// <param name="count">Desired len</param>
        /// <param name="readCallBack">Read callback</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ReadAsync(UdpAsyncHandle asyncHandle, byte[] buffer, int offset, int count, UdpServerCallBack readCallBack)
        {
            // Store callback on handle
            asyncHandle.UserToken = readCallBack;

            // Set buffer
            asyncHandle.SetBuffer(buffer, offset, count);

            // Update endpoint
            asyncHandle.RemoteEndPoint = _remoteEndPoint;

            // Receive
            if (!_socket.ReceiveFromAsync(asyncHandle))
            {
                // A false return means the receive finished synchronously and Completed will not
                // be raised, so the callback is queued to a pool thread rather than run inside the
                // caller of ReadAsync, matching the asynchronous path.
                ThreadPool.QueueUserWorkItem(ReadHandleAsyncOperationShortCut, asyncHandle);
            }
        }

        /// <summary>
        /// Called by framework. Asynchronous read operation has completed.
        /// </summary>
        /// <param name="o">Async handle</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void HandleAsyncReadOperation(SocketAsyncEventArgs o)
        {
            // Type cast
            UdpAsyncHandle asyncHandle = o as UdpAsyncHandle;

            // Read
            AsyncResult asyncResult = AsyncResult.Success();

            // An error occurred?
            if (o.SocketError == SocketError.MessageSize)
            {
                // The datagram did not fit in the count given to ReadAsync; for example a
                // 5000-byte datagram read into the default 4096-byte buffer ends here.
                asyncResult = AsyncResult.Failure(AsyncError.InsufficientBufferLength, string.Format("Socket Error: {0}", o.SocketError));
            }
            else if (o.SocketError != SocketError.Success)
            {
                // Every other socket error, including an abort after the socket is closed, maps to
                // ConnectionError.
                asyncResult = AsyncResult.Failure(AsyncError.ConnectionError, string.Format("Socket Error: {0}", o.SocketError));
            }

            // Log
            if (_logHandler != null)
            {
                // Written for failed reads too, using whatever BytesTransferred reports; the hex
                // dump covers only the filled part of the buffer from its offset.
                _logHandler(this, LogItemType.Read, string.Format("[{0}] {1}", o.BytesTransferred, o.Buffer.ToHex(o.Offset, o.BytesTransferred, ' ')));
            }

            // Invoke client callback
            UdpServerCallBack readCallBack = asyncHandle.UserToken;

            // Reset callback
            asyncHandle.UserToken = null;

            // Invoke callback
            if (readCallBack != null)
            {
                // The token was cleared first, so the callback may start another ReadAsync or
                // SendAsync on the same handle without its new callback being wiped afterwards.
                // The handle's RemoteEndPoint now holds the sender of the datagram.
                readCallBack(asyncResult, asyncHandle);
            }
        }

        /// <summary>
        /// Performs the asynchronous send operation.
        /// </summary>
        /// <param name="asyncHandle">Async handle</param>
        /// <param name="buffer">Buffer</param>
        /// <param name="sendCallBack">Send callback</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SendAsync(UdpAsyncHandle asyncHandle, byte[] buffer, UdpServerCallBack sendCallBack)
        {
            // Delegate
            SendAsync(asyncHandle, buffer, 0, buffer.Length, sendCallBack);
        }

        /// <summary>
        /// Performs the asynchronous send operation.
        /// </summary>
        /// <param name="asyncHandle">Async handle</param>
        /// <param name="buffer">Buffer</param>
        /// <param name="offset">Buffer offset</param>
        /// <param name="count">Byte count</param>
        /// <param name="sendCallBack">Send callback</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SendAsync(UdpAsyncHandle asyncHandle, byte[] buffer, int offset, int count, UdpServerCallBack sendCallBack)
        {
            // Store callback on handle
            asyncHandle.UserToken = sendCallBack;

            // Log
            if (_logHandler != null)
            {
                // Logs the caller's bytes before the copy, so the log shows what was asked to be
                // sent even if the copy below throws.
                _logHandler(this, LogItemType.Sent, string.Format("[{0}] {1}", count, buffer.ToHex(offset, count, ' ')));
            }

            // Copy buffer
            Buffer.BlockCopy(buffer, offset, asyncHandle.Buffer, 0, count);

            // Set buffer
            asyncHandle.SetBuffer(0, count);

            // Send
            if (!_socket.SendToAsync(asyncHandle))
            {
                // Sent to whatever RemoteEndPoint the handle already holds, since SendAsync does
                // not set it; on a handle that just completed a read, that is the datagram's
                // sender. The data was copied to offset 0 of the handle's current buffer, which is
                // the caller's buffer if ReadAsync last set one, and count must fit in it.
                ThreadPool.QueueUserWorkItem(SendHandleAsyncOperationShortCut, asyncHandle);
            }
        }

        /// <summary>
        /// Called by framework. Asynchronous send operation has completed.
        /// </summary>
        /// <param name="o">Async handle.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void HandleAsyncSendOperation(SocketAsyncEventArgs o)
        {
            // Type cast
            UdpAsyncHandle asyncHandle = o as UdpAsyncHandle;

            // Send
            AsyncResult asyncResult = AsyncResult.Success();

            // An error occurred?
            if (o.SocketError != SocketError.Success)
            {
                // All send errors map to ConnectionError; there is no separate case for oversized
                // datagrams as on the read side.
                asyncResult = AsyncResult.Failure(AsyncError.ConnectionError, string.Format("Socket Error: {0}", o.SocketError));
            }

            // Invoke client callback
            UdpServerCallBack sendCallBack = asyncHandle.UserToken;

            // Reset callback
            asyncHandle.UserToken = null;

            // Invoke callback
            if (sendCallBack != null)
            {
                sendCallBack(asyncResult, asyncHandle);
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// This event is generated if an error needs to be logged.
        /// </summary>
        public event UdpServerLogHandler Log
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            add
            {
                // Snapshot of the current delegate; a null field means no subscribers.
                var oldValue = _logHandler;
                UdpServerLogHandler newValue, comparand;
                do
                {
                    comparand = oldValue;
                    // Delegate.Combine returns a new delegate, so the stored one is never changed
                    // in place and readers on other threads see either the old or the new list.
                    newValue = (UdpServerLogHandler)Delegate.Combine(comparand, value);
                    // Installs the new delegate only if the field still holds the snapshot;
                    // otherwise CompareExchange returns the value another thread stored and the
                    // loop rebuilds from it.
                    oldValue = Interlocked.CompareExchange(ref _logHandler, newValue, comparand);
                } while (oldValue != comparand);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            remove
            {
                var oldValue = _logHandler;
                UdpServerLogHandler newValue, comparand;
                do
                {
                    comparand = oldValue;
                    // Removing the last handler yields null, which the null checks before each log
                    // call rely on; removing a handler that was never added leaves the list as it
                    // was.
                    newValue = (UdpServerLogHandler)Delegate.Remove(comparand, value);
                    // Same compare-and-swap retry as the add accessor, so concurrent add and
                    // remove calls cannot lose each other's changes.
                    oldValue = Interlocked.CompareExchange(ref _logHandler, newValue, comparand);
                } while (oldValue != comparand);
            }
        }

        /// <summary>
        /// This event is generated, when an exception occured.
        /// </summary>
        public event ExceptionHandler ExceptionHandler
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            add
            {
                var oldValue = _exceptionHandler;
                ExceptionHandler newValue, comparand;
                do
                {
                    comparand = oldValue;
                    // Same lock-free combine and retry as the Log accessors, applied to the
                    // exception handler field.
                    newValue = (ExceptionHandler)Delegate.Combine(comparand, value);
                    oldValue = Interlocked.CompareExchange(ref _exceptionHandler, newValue, comparand);
                } while (oldValue != comparand);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            remove
            {
                var oldValue = _exceptionHandler;
                ExceptionHandler newValue, comparand;
                do
                {
                    comparand = oldValue;
                    newValue = (ExceptionHandler)Delegate.Remove(comparand, value);
                    oldValue = Interlocked.CompareExchange(ref _exceptionHandler, newValue, comparand);
                } while (oldValue != comparand);
            }
        }

        /// <summary>
        /// This event dispatcher is called from the socket whenever an async operation has completed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void HandleAsyncOperationCompleted(object sender, SocketAsyncEventArgs e)
        {
            // Runs on the thread that completed the I/O; any exception, including one thrown by a
            // user callback, is caught here and passed to the exception handler or, if none is
            // subscribed, dropped.
            try
            {
                // Catch disposed object
                if (_socket == null)
                {
                    // After Dispose nothing is reported, so the callback still stored in the
                    // handle is never called.
                    return;
                }

                // Create result object
                AsyncResult asyncResult = e.SocketError == SocketError.Success
                    ? AsyncResult.Success()
                    : AsyncResult.Failure(AsyncError.ConnectionError, string.Format("Socket Error: {0}", e.SocketError));

                // Log
                if (asyncResult.Error != AsyncError.None && _logHandler != null)
                {
                    // Errors are logged here before dispatch; a failed read is therefore logged
                    // twice, here as Error and again by the read handler as Read.
                    _logHandler(this, LogItemType.Error, asyncResult.Message);
                }

                // Handle operation
                switch (e.LastOperation)
                {
                    case SocketAsyncOperation.Receive:
                    // ReadAsync always starts ReceiveFrom; plain Receive is accepted as well and
                    // takes the same handler.
                    case SocketAsyncOperation.ReceiveFrom:
                        HandleAsyncReadOperation(e);
                        break;

                    case SocketAsyncOperation.Send:
                    // SendAsync always starts SendTo; plain Send is routed the same way.
                    case SocketAsyncOperation.SendTo:
                        HandleAsyncSendOperation(e);
                        break;

                    default:
                        // Any other operation throws, the catch below reports it, and the handle's
                        // callback is not invoked.
                        throw new ArgumentException("Last operation on the socket cannot be handled by this method.");
                }
            }
            catch (Exception ex)
            {
                if (_exceptionHandler != null)
                {
                    // Reports the exception with this server as the sender; the stored callback of
                    // the failed operation stays on the handle.
                    _exceptionHandler(this, ex);
                }
            }
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// Builds the result for the synchronous shortcuts; for example a failed synchronous
        /// receive gives "Async operation 'ReceiveFrom' failed. Error: MessageSize" under
        /// ConnectionError.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private AsyncResult GetAsyncStatus(SocketAsyncEventArgs e)
        {
            if (e.SocketError != SocketError.Success)
            {
                return AsyncResult.Failure(AsyncError.ConnectionError, string.Format("Async operation '{0}' failed. Error: {1}", e.LastOperation, e.SocketError));
            }
            return AsyncResult.Success();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private AsyncResult GetNetErrorAsyncStatus(Exception e)
        {
            // Wraps an exception's message as a ConnectionError failure.
            return AsyncResult.Failure(AsyncError.ConnectionError, e.Message);
        }

        /// <summary>
        /// Completes a read operation that finished synchronously.
        /// </summary>
        /// <param name="state">Async handle</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ReadHandleAsyncOperationShortCut(object state)
        {
            // Type cast
            UdpAsyncHandle asyncHandle = (UdpAsyncHandle)state;

            // Get status
            AsyncResult asyncResult = GetAsyncStatus(asyncHandle);

            // Fetch and reset callback
            UdpServerCallBack readCallBack = asyncHandle.UserToken;
            // Cleared before invoking so the callback can reuse the handle for another operation.
            asyncHandle.UserToken = null;

            // Invoke callback
            if (readCallBack != null)
            {
                // On this path nothing is logged, and errors come from GetAsyncStatus, which maps
                // every socket error to ConnectionError, including MessageSize.
                readCallBack(asyncResult, asyncHandle);
            }
        }

        /// <summary>
        /// Completes a send operation that finished synchronously.
        /// </summary>
        /// <param name="state">Async handle</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SendHandleAsyncOperationShortCut(object state)
        {
            // Type cast
            UdpAsyncHandle asyncHandle = (UdpAsyncHandle)state;

            // Get status
            AsyncResult asyncResult = GetAsyncStatus(asyncHandle);

            // Fetch and reset callback
            UdpServerCallBack sendCallBack = asyncHandle.UserToken;
            // Cleared before invoking, for the same reuse reason as on the read path.
            asyncHandle.UserToken = null;

            // Invoke callback
            if (sendCallBack != null)
            {
                // The send callback runs on a pool thread, as it does when SendToAsync completes
                // asynchronously.
                sendCallBack(asyncResult, asyncHandle);
            }
        }

        #endregion

        #region Dispose

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            // Releases the socket and handlers; SuppressFinalize tells the garbage collector that
            // no finalizer needs to run for this object.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void Dispose(bool disposing)
        {
            // Failures during cleanup are swallowed, so Dispose does not throw.
            try
            {
                // With disposing false nothing is released, because the socket and handlers are
                // managed objects.
                if (disposing)
                {
                    // Release event handlers to avoid circular references (release host)
                    _exceptionHandler = null;

                    // Release sockets (release host)
                    if (_socket != null)
                    {
                        // Closing aborts pending operations; their completions reach
                        // HandleAsyncOperationCompleted, and once the field below is null they are
                        // dropped.
                        _socket.Close();
                        // After this, ReadAsync, SendAsync and CloseConnection must not be called,
                        // since each uses the socket field directly.
                        _socket = null;
                    }
                }
            }
            catch
            {
            }
        }

        #endregion
    }
}
