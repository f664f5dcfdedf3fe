using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Net;
using System.Net.Sockets;
using System.Collections.Generic;
using Spark.Extensions;

namespace Spark.Connections
{
    /// <summary>
    /// Defines a UDP connection object based on <see cref="Socket"/>.
    /// </summary>
    public class UdpConnection : IConnection, IDisposable
    {
        /// <summary>
        /// Created once in the constructor and set to null only by Dispose; the completion handler
        /// treats null as disposed.
        /// </summary>
        private Socket m_clientSocket;                                  // singleton client socket
        private readonly SocketAsyncEventArgs m_receiveEventArgs;       // async arguments for receive operation
        private Timer m_receiveTimer;                                   // receive timeout timer
        private ReadCallBack m_rxCallBack;                              // receive call back function

        private readonly SocketAsyncEventArgs m_sendEventArgs;          // async arguments for send operation
        private Timer m_sendTimer;                                      // send timeout timer
        private SendCallBack m_txCallBack;                              // send call back function

        // end points
        private IPEndPoint m_localEndPoint;
        private IPEndPoint m_receiveRemoteEndPoint;
        private IPEndPoint m_sendRemoteEndPoint;
        /// <summary>
        /// Updated by every synchronous and asynchronous receive, so it always names the sender of
        /// the most recent datagram.
        /// </summary>
        private IPEndPoint m_lastReceiveRemoteEndPoint;

        public event LogHandler Log;                                    // event for tracing and debugging
        public event ExceptionHandler ExceptionHandler;                 // event for exception handling

        // for socket.IOControl
        private const int SioUdpConnReset = -1744830452;                // SIO_UDP_CONNRESET
        /// <summary>
        /// A one-byte input buffer for the IOControl call below, holding the value false.
        /// </summary>
        private static byte[] InValue = new[] { Convert.ToByte(false) };  // false = disable ICMP unreachable

        /// <summary>
        /// Create a new instance of the <see cref="UdpConnection"/> class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UdpConnection()
        {
            // client socket instance
            m_clientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);

            // disable ICMP unreachable: 
            // https://support.microsoft.com/en-us/kb/192599
            // http://msdn.microsoft.com/en-gb/library/system.net.sockets.socket.iocontrol.aspx
            m_clientSocket.IOControl(SioUdpConnReset, InValue, null);

            // client async handles instance with receive event
            m_receiveEventArgs = new SocketAsyncEventArgs();
            // Receive and send share one completion handler, which sends work on by LastOperation.
            m_receiveEventArgs.Completed += HandleSocketComplete;
            // A timer exists only after SetTimeouts is called with async enabled and a nonzero
            // timeout.
            m_receiveTimer = null;

            // client async handles instance with send event
            m_sendEventArgs = new SocketAsyncEventArgs();
            m_sendEventArgs.Completed += HandleSocketComplete;
            m_sendTimer = null;
        }

        #region [ Properties ]

        /// <summary>
        /// Gets underlying socket.
        /// </summary>
        public Socket Socket
        {
            // Exposes the live socket; after Dispose this returns null.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_clientSocket; }
        }

        /// <summary>
        /// Gets current receive timeout (in milliseconds).
        /// </summary>
        public int ReadTimeout
        {
            // Returns 0 once the socket is gone, and 0 also means no timeout is set.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (m_clientSocket != null) ? m_clientSocket.ReceiveTimeout : 0; }
        }

        /// <summary>
        /// Gets current send timeout (in milliseconds).
        /// </summary>
        public int SendTimeout
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (m_clientSocket != null) ? m_clientSocket.SendTimeout : 0; }
        }

        /// <summary>
        /// Configures timeouts for underlying device.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetTimeouts(int readTimeout, int sendTimeout, bool enableAsync)
        {
            // These apply to the synchronous Read and Send directly; the async path uses them only
            // through the timers below.
            m_clientSocket.ReceiveTimeout = readTimeout;
            m_clientSocket.SendTimeout = sendTimeout;

            // enable receive timeout
            if (enableAsync && (m_clientSocket.ReceiveTimeout != 0 && m_receiveTimer == null))
                m_receiveTimer = new Timer(o => CloseConnection(), null, Timeout.Infinite, Timeout.Infinite);
            else if (enableAsync && m_clientSocket.ReceiveTimeout == 0 && m_receiveTimer != null)
            {
                // disable timeout
                m_receiveTimer.Dispose();
                // Timeout 0 with async enabled removes the timer, so later async calls run without
                // a deadline.
                m_receiveTimer = null;
            }

            // enable send timeout
            if (enableAsync && (m_clientSocket.SendTimeout != 0 && m_sendTimer == null))
                m_sendTimer = new Timer(o => CloseConnection(), null, Timeout.Infinite, Timeout.Infinite);
            else if (enableAsync && m_clientSocket.SendTimeout == 0 && m_sendTimer != null)
            {
                // disable timeout
                m_sendTimer.Dispose();
                // A send that never finishes closes the whole socket when its timer fires, which
                // also cuts off any receive that is pending.
                m_sendTimer = null;
            }
        }

        /// <summary>
        /// Gets or sets end point data will be sent from.
        /// </summary>
        /// <remarks>
        /// Note that <see cref="LocalEndPoint"/> will only be used by the <see cref="Send(byte[])"/> 
        /// methods. The reason for this is that UDP data can be sent and received from any port and 
        /// is connectionless, hence the include of local endpoint for sent buffers.
        /// </remarks>
        public IPEndPoint LocalEndPoint
        {
            // Set after the first Send even if it was never assigned, because the system picks the
            // port on the first send.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_localEndPoint; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                m_localEndPoint = value;
                // A socket can be bound only once, so setting this a second time, or after a send
                // has already bound the socket, throws.
                m_clientSocket.Bind(m_localEndPoint);
            }
        }

        /// <summary>
        /// Gets or sets end point data will be received from.
        /// </summary>
        public IPEndPoint RxRemoteEndPoint
        {
            // On receive this acts as the starting endpoint only; the real sender is reported
            // through LastRxRemoteEndPoint.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_receiveRemoteEndPoint; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_receiveRemoteEndPoint = value; }
        }

        /// <summary>
        /// Gets or sets end point data will be sent to.
        /// </summary>
        public IPEndPoint TxRemoteEndPoint
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_sendRemoteEndPoint; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                m_sendRemoteEndPoint = value;
                m_clientSocket.EnableBroadcast = m_sendRemoteEndPoint.Address.Equals(IPAddress.Broadcast);
            }
        }

        /// <summary>
        /// Gets last remote end point used by <see cref="Read(byte[])"/> or <see cref="Read(byte[], int, int)"/> method.
        /// </summary>
        public IPEndPoint LastRxRemoteEndPoint
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_lastReceiveRemoteEndPoint; }
        }

        /// <summary>
        /// Gets a value indicating whether connection object is still connected.
        /// </summary>
        public bool IsConnected
        {
            // Always true, because UDP has no connection state to report.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return true; }
        }

        /// <summary>
        /// Gets number of bytes available in receive buffer, if any.
        /// </summary>
        public int BytesAvailable
        {
            // UDP does not use an internal buffer, so BytesAvailable is always 0.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
        }

        #endregion

        #region [ Methods ]

        /// <summary>
        /// Also the timeout action for both timers, so it can run on a timer thread while an
        /// operation is still pending.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CloseConnection()
        {
            // Closes the Socket connection and releases all associated resources.
            m_clientSocket.Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Flush()
        {
            // Flush method is only relevant for TCP connection.
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Send(byte[] buffer)
        {
            // A null buffer throws here on reading its length, before any socket call is made.
            Send(buffer, 0, buffer.Length);
        }

        /// <summary>
        /// Sends one datagram to TxRemoteEndPoint; this throws if that endpoint was never set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Send(byte[] buffer, int offset, int count)
        {
            // Sends the specified number of bytes of data to a specific endpoint using the specified System.Net.Sockets.SocketFlags.
            m_clientSocket.SendTo(buffer, offset, count, SocketFlags.None, m_sendRemoteEndPoint);

            // from MSDN: https://msdn.microsoft.com/en-us/library/system.net.sockets.socket.sendto(v=vs.110).aspx
            // In connectionless protocols, if you have not called Bind before calling this method, .NET Framework 
            // will assign any unused port number to this Socket. If you transmit additional datagrams with this 
            // Socket, the system will use the same port number.
            m_localEndPoint = m_clientSocket.LocalEndPoint as IPEndPoint;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int Read(byte[] buffer)
        {
            // The buffer length limits the datagram; a larger datagram makes ReceiveFrom throw a
            // SocketException.
            return Read(buffer, 0, buffer.Length);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int Read(byte[] buffer, int offset, int count)
        {
            // The EndPoint will be updated with the endpoint of the sending host.
            EndPoint remoteEndPoint = m_receiveRemoteEndPoint;

            // Receives the specified number of bytes into the buffer at the specified offset and retrieves 
            // the endpoint of the host doing the sending.
            int dataBytes = m_clientSocket.ReceiveFrom(buffer, offset, count, SocketFlags.None, ref remoteEndPoint);

            // Store last receive remote end point in order to properly handle stream based communication
            m_lastReceiveRemoteEndPoint = remoteEndPoint as IPEndPoint;
            // The count of bytes in a single datagram; 0 is possible for an empty datagram.
            return dataBytes;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReadAsync(byte[] buffer, ReadCallBack readCallBack)
        {
            ReadAsync(buffer, 0, buffer.Length, readCallBack);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReadAsync(byte[] buffer, int offset, int count, ReadCallBack readCallBack)
        {
            // assign call back function
            m_rxCallBack = readCallBack;

            // set buffer in order to place received data directly into buffer
            m_receiveEventArgs.SetBuffer(buffer, offset, count);

            // return the endpoint of the host doing the sending.
            m_receiveEventArgs.RemoteEndPoint = m_receiveRemoteEndPoint;

            // enable receive timeout
            if (m_receiveTimer != null)
                m_receiveTimer.Change(m_clientSocket.ReceiveTimeout, Timeout.Infinite);

            // initiate receive operation
            if (!m_clientSocket.ReceiveFromAsync(m_receiveEventArgs))
            {
                // cancel receive timeout
                if (m_receiveTimer != null)
                    m_receiveTimer.Change(Timeout.Infinite, Timeout.Infinite);

                AsyncResult result = CheckAsyncError(m_receiveEventArgs);
                m_lastReceiveRemoteEndPoint = m_receiveEventArgs.RemoteEndPoint as IPEndPoint;
                int bytesTransferred = m_receiveEventArgs.BytesTransferred;
                // The callback is sent to the thread pool so that it never runs on the caller's
                // stack, just as it does for a completion that ran asynchronously; it has to be
                // set, or the pool thread throws.
                ThreadPool.QueueUserWorkItem(o => m_rxCallBack(this, (AsyncResult)o, bytesTransferred), result);     // invoke callback in different thread
            }
        }

        /// <summary>
        /// Only one receive may be pending at a time, because the single args instance and callback
        /// field are overwritten by each ReadAsync.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessReceive(SocketAsyncEventArgs e)
        {
            // cancel receive timeout
            if (m_receiveTimer != null)
                m_receiveTimer.Change(Timeout.Infinite, Timeout.Infinite);

            // MessageSize is kept apart from other errors so that callers can tell a datagram was
            // cut short by a small buffer.
            AsyncResult result = AsyncResult.Success();

            // "MessageSize" exception can occur when data received from client is larger than buffer size (UDP) sent by server
            if (e.SocketError == SocketError.MessageSize)
                result = AsyncResult.Failure(AsyncError.InsufficientBufferLength, string.Format("Socket Error: {0}", e.SocketError));
            else if (e.SocketError != SocketError.Success)
                result = AsyncResult.Failure(AsyncError.ConnectionError, string.Format("Socket Error: {0}", e.SocketError));

            // set last receive remote end point - use this to know who to send replies to for wildcard receive
            m_lastReceiveRemoteEndPoint = e.RemoteEndPoint as IPEndPoint;

            // Bytes are logged even when the receive failed; BytesTransferred is 0 in that case.
            if (Log != null)
                Log(this, LogItemType.Read, string.Format("[{0}] {1}", e.BytesTransferred, e.Buffer.ToHex(e.Offset, e.BytesTransferred, ' ')));

            // This callback runs on the I/O completion thread, unlike the synchronous-failure path
            // in ReadAsync.
            if (m_rxCallBack != null)
                m_rxCallBack(this, result, e.BytesTransferred);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SendAsync(byte[] buffer, SendCallBack sendCallBack)
        {
            SendAsync(buffer, 0, buffer.Length, sendCallBack);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SendAsync(byte[] buffer, int offset, int count, SendCallBack sendCallBack)
        {
            // assign call back function
            m_txCallBack = sendCallBack;

            // data to be sent to server
            if (Log != null)
                Log(this, LogItemType.Sent, string.Format("[{0}] {1}", count, buffer.ToHex(offset, count, ' ')));

            // assigns data to write to transmit socket async event args
            m_sendEventArgs.SetBuffer(buffer, offset, count);

            // assign endpoint to send data to transmit socket async event args
            m_sendEventArgs.RemoteEndPoint = m_sendRemoteEndPoint;

            // enable send timeout
            if (m_sendTimer != null)
                m_sendTimer.Change(m_clientSocket.SendTimeout, Timeout.Infinite);

            // initiate send operation
            if (!m_clientSocket.SendToAsync(m_sendEventArgs))
            {
                // cancel send timeout
                if (m_sendTimer != null)
                    m_sendTimer.Change(Timeout.Infinite, Timeout.Infinite);

                AsyncResult result = CheckAsyncError(m_sendEventArgs);
                // This mirrors the receive path, and the callback has to be non-null here as well.
                ThreadPool.QueueUserWorkItem(o => m_txCallBack(this, (AsyncResult)o), result);     // invoke callback in different thread
            }
        }

        /// <summary>
        /// Like receive, one send at a time: a second SendAsync before completion overwrites the
        /// args and the callback.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessSend(SocketAsyncEventArgs e)
        {
            // cancel send timeout
            if (m_sendTimer != null)
                m_sendTimer.Change(Timeout.Infinite, Timeout.Infinite);

            // Partial sends are not checked; success reflects only the socket error code.
            AsyncResult result = AsyncResult.Success();

            if (e.SocketError != SocketError.Success)
                result = AsyncResult.Failure(AsyncError.ConnectionError, string.Format("Socket Error: {0}", e.SocketError));

            // from MSDN: https://msdn.microsoft.com/en-us/library/system.net.sockets.socket.sendto(v=vs.110).aspx
            // In connectionless protocols, if you have not called Bind before calling this method, .NET Framework 
            // will assign any unused port number to this Socket. If you transmit additional datagrams with this 
            // Socket, the system will use the same port number.
            if (m_localEndPoint == null)
                m_localEndPoint = m_clientSocket.LocalEndPoint as IPEndPoint;

            // Runs on the I/O completion thread.
            if (m_txCallBack != null)
                m_txCallBack(this, result);
        }

        #endregion

        #region [ Misc ]

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleSocketComplete(object sender, SocketAsyncEventArgs e)
        {
            // Exceptions thrown by the user callbacks are caught here as well and sent to
            // ExceptionHandler, and never propagate to the I/O thread.
            try
            {
                // if connection has already been disposed no need to continue
                if (m_clientSocket == null)
                    return;

                // The error is logged here and classified again in ProcessReceive and ProcessSend,
                // so a failure produces one log entry here and a result passed to the callback.
                AsyncResult result = (e.SocketError == SocketError.Success) ? AsyncResult.Success() :
                    AsyncResult.Failure(AsyncError.ConnectionError, string.Format("Socket Error: {0}", e.SocketError));

                if (result.Error != AsyncError.None)
                    if (Log != null)
                        Log(this, LogItemType.Error, result.Message);

                switch (e.LastOperation)
                {
                    case SocketAsyncOperation.Receive:
                    case SocketAsyncOperation.ReceiveFrom:
                        ProcessReceive(e);
                        break;
                    case SocketAsyncOperation.Send:
                    case SocketAsyncOperation.SendTo:
                        ProcessSend(e);
                        break;
                    default:
                        // The throw is caught just below and reported through ExceptionHandler.
                        throw new ArgumentException("Last operation on the socket cannot be handled by this method.");
                }
            }
            catch (Exception ex)
            {
                if (ExceptionHandler != null)
                    ExceptionHandler(this, ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private AsyncResult CheckAsyncError(SocketAsyncEventArgs e)
        {
            // Used only when an async call finishes synchronously, to turn SocketError into the
            // result passed to the callback.
            if (e.SocketError != SocketError.Success)
                return AsyncResult.Failure(AsyncError.ConnectionError, string.Format("Async operation '{0}' failed. Error: {1}", e.LastOperation, e.SocketError));

            return AsyncResult.Success();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private AsyncResult CheckAsyncException(Exception ex)
        {
            return AsyncResult.Failure(AsyncError.ConnectionError, ex.Message);
        }

        /// <summary>
        /// Implements the <see cref="IDisposable"/> interface. Shuts re-used resources down by calling <see cref="Dispose(bool)"/>
        /// and garbage collector is told not to call finalizer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Closes and releases any resources used by the <see cref="UdpConnection"/> instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void Dispose(bool disposing)
        {
            try
            {
                // The socket is closed before the args are disposed, so pending operations
                // complete with an error first; the null socket then makes the handler ignore
                // them.
                if (disposing)
                {
                    // unregister call backs
                    ExceptionHandler = null;

                    // dispose socket object
                    if (m_clientSocket != null)
                    {
                        m_clientSocket.Close();
                        m_clientSocket = null;
                    }

                    // release transmit timer
                    if (m_sendTimer != null)
                    {
                        m_sendTimer.Dispose();
                        m_sendTimer = null;
                    }

                    // release receive timer
                    if (m_receiveTimer != null)
                    {
                        m_receiveTimer.Dispose();
                        m_receiveTimer = null;
                    }

                    // release socket async handle instance
                    m_receiveEventArgs.Dispose();

                    // release socket async handle instance
                    m_sendEventArgs.Dispose();
                }
            }
            catch { /* unhandled */ }
        }

        #endregion
    }

    /// <summary>
    /// Defines a UDP connection object with a typed tag (<typeparamref name="T"/>) that can be associated with the
    /// <see cref="UdpConnection{T}"/> instance - useful to keep track of connections per remote endpoint, e.g. IP,
    /// when implementing a connectionless server... You could simply use a storage data structure of type
    /// Dictionary&lt;<see cref="IPEndPoint"/>, <see cref="UdpConnection{T}"/>&gt; for tracking purposes, but this
    /// object hopes to provide a simpler alternative when callbacks are involved.
    /// </summary>
    /// <typeparam name="T">Type of custom tag to associate with the <see cref="UdpConnection{T}"/> instance.</typeparam>
    public class UdpConnection<T> : UdpConnection
    {
        /// <summary>
        /// Gets or sets user defined tag, typed to <typeparamref name="T"/>, to associate with the
        /// <see cref="UdpConnection{T}"/> instance. This allows you to assign any arbitrary type of
        /// information to each connection.
        /// </summary>
        public T Tag { get; set; }

        /// <summary>
        /// Adds nothing to construction; it exists only so the typed Tag can be carried.
        /// </summary>
        public UdpConnection() : base() { }
    }
}
