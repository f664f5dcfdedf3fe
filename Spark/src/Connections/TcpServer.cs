using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Net;
using System.Net.Sockets;

namespace Spark.Connections
{
    /// <summary>
    /// Defines a TCP server object.
    /// </summary>
    public class TcpServer : IDisposable
    {
        private Socket m_listenSocket;                                                   // listen socket
        private WaitHandle m_acceptSignal;                                               // ready to accept signal
        private SocketAcceptCallBack m_acceptCallBack;                                   // socket accept call back function
        /// <summary>
        /// Ten accepts are kept outstanding at once, so up to ten connections can be in the middle
        /// of being handed over before the listen queue has to hold the rest.
        /// </summary>
        private readonly SocketAsyncEventArgs[] m_pool = new SocketAsyncEventArgs[10];   // socket async argument pool

        public event LogHandler Log;                                                     // event for tracing and debugging
        public event ExceptionHandler ExceptionHandler;                                  // event for exception handling

        /// <summary>
        /// Creates a new instance of the <see cref="TcpServer"/> class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TcpServer()
        {
            for (int i = 0; i < m_pool.Length; i++)
            {
                m_pool[i] = new SocketAsyncEventArgs();
                m_pool[i].Completed += HandleSocketComplete;
                // Each accepted socket is given to the callback and owned from then on, so the
                // args are never asked to keep a socket for reuse.
                m_pool[i].DisconnectReuseSocket = false;
            }

            // init values
            m_listenSocket = null;
        }

        /// <summary>
        /// Listen on the specified <paramref name="endPoint" /> accepting a maximum number of pending 
        /// connections according to the <paramref name="backLog" />. The accept call back function will 
        /// be called every time a new socket is accepted by the server.
        /// </summary>
        /// <param name="endPoint">The endpoint to be binded to this instance.</param>
        /// <param name="acceptSignal">The wait-handle signaling when the call back function is ready to accept a new socket.</param>
        /// <param name="acceptCallBack">The accept call back function is called when a new socket is being accepted.</param>
        /// <param name="backLog">The maximum length of the pending connections queue.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Listen(IPEndPoint endPoint, WaitHandle acceptSignal, SocketAcceptCallBack acceptCallBack, int backLog)
        {
            // create listen socket
            m_listenSocket = new Socket(endPoint.AddressFamily, SocketType.Stream, ProtocolType.Tcp);

            // assign call back function
            m_acceptCallBack = acceptCallBack;

            // assign accept signal
            m_acceptSignal = acceptSignal;

            // bind listen socket to end point (bind socket)
            m_listenSocket.Bind(endPoint);

            // start listening on socket
            m_listenSocket.Listen(backLog);

            // Connection Server Version: No buffers needed
            for (int i = 0; i < m_pool.Length; i++)
                StartAccept(m_pool[i]);
        }

        /// <summary>
        /// Start accepting sockets.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StartAccept(SocketAsyncEventArgs userArgs)
        {
            // remove socket in case user forgot to clean it
            userArgs.AcceptSocket = null;

            // check if we have to wait for call back function to be ready
            if (m_acceptSignal != null)
                m_acceptSignal.WaitOne();

            // accept asynchronously (continue in HandleSocketComplete)
            if (!m_listenSocket.AcceptAsync(userArgs))
                ThreadPool.QueueUserWorkItem(state => HandleSocketComplete(this, userArgs));
        }

        /// <summary>
        /// Stop listening on the server.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StopListen()
        {
            // Errors from closing are swallowed, so calling this on a socket that is already
            // closed does nothing visible.
            try
            {
                m_listenSocket.Close();
            }
            catch { /* unhandled */ }
        }

        /// <summary>
        /// Implements the <see cref="IDisposable"/> interface. Shuts re-used resources down by calling <see cref="Dispose(bool)"/>
        /// and garbage collector is told not to call finalizer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            // Dispose(true) drops the callbacks and closes the listen socket before the args are
            // disposed, so pending accepts complete with an error and not against freed args.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Closes and releases any resources used by the <see cref="TcpServer"/> instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    // unregister call backs
                    m_acceptCallBack = null;
                    // Clearing the handler means errors raised while the accept loop winds down
                    // after disposal are silently dropped.
                    ExceptionHandler = null;

                    // dispose socket
                    if (m_listenSocket != null)
                    {
                        m_listenSocket.Close();
                        m_listenSocket = null;
                    }

                    // dispose pool async args
                    for (int i = 0; i < m_pool.Length; i++)
                        m_pool[i].Dispose();
                }
            }
            catch { /* unhandled */ }
        }

        /// <summary>
        /// Runs on an I/O thread for every finished accept and re-arms the same args, so each pool
        /// slot forms its own endless accept loop until the listen socket is gone.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleSocketComplete(object sender, SocketAsyncEventArgs e)
        {
            try
            {
                // A null listen socket means the server was disposed, and returning here ends this
                // slot's accept loop without arming another accept.
                if (m_listenSocket == null)
                    return;

                // A failed accept is still passed to the callback with a failure result, so the
                // callback has to check the result before it uses the socket.
                AsyncResult result = (e.SocketError == SocketError.Success) ? AsyncResult.Success() :
                    AsyncResult.Failure(AsyncError.ConnectionError, string.Format("Socket Error: {0}", e.SocketError));

                if (result.Error != AsyncError.None && Log != null)
                    Log(null, LogItemType.Error, result.Message);

                switch (e.LastOperation)
                {
                    case SocketAsyncOperation.Accept:
                        // With no callback registered the accepted socket is closed at once, so
                        // the client sees its connection dropped rather than left open.
                        try
                        {
                            if (m_acceptCallBack != null)
                                m_acceptCallBack(e.AcceptSocket, result);
                            else
                                e.AcceptSocket.Close();
                        }
                        catch (Exception ex)
                        {
                            if (ExceptionHandler != null)
                                ExceptionHandler(this, ex);
                        }

                        // start listening again
                        StartAccept(e);
                        break;
                    default:
                        // Only accepts are ever started on these args, so any other operation
                        // means the args were misused; the throw lands in the catch below and that
                        // slot stops accepting.
                        throw new ArgumentException("Last operation on the socket cannot be handled by this method.");
                }
            }
            catch (Exception ex)
            {
                // Any exception reaching here also ends this slot's loop, because StartAccept is not
                // reached again, so every error reported here costs one concurrent accept.
                if (ExceptionHandler != null)
                    ExceptionHandler(this, ex);
            }
        }
    }
}
