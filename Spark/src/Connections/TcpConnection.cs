/*
 * Wraps a TCP Socket with blocking and callback-based connect, disconnect, send and receive,
 * logging every transferred byte through the Log event. Each async call starts on one of three
 * reused SocketAsyncEventArgs. A synchronous completion is handed to the thread pool; otherwise
 * the Completed event reaches the (Object, SocketAsyncEventArgs) dispatcher, which routes by
 * LastOperation to the stored callback. Because callbacks, read state and event args live in
 * fields, only one operation of each kind may be pending, and connect and disconnect share one
 * args object.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Threading;
using Spark.Extensions;

namespace Spark.Connections
{
    public class TcpConnection : IConnection, IDisposable
    {
        [MethodImpl(MethodImplOptions.NoInlining)] public TcpConnection() : this(null) { }
        /// <summary>
        /// All three event args raise Completed into the dispatcher overload of _on_receive, which
        /// tells operations apart by LastOperation. A null socket is replaced by a new IPv4 stream
        /// socket.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public TcpConnection(Socket socket)
        {
            _sync_recv = new SocketAsyncEventArgs();
            _sync_recv.Completed += _on_receive;

            _recv_timer = null;

            _sync_send = new SocketAsyncEventArgs();
            _sync_send.Completed += _on_receive;

            _send_timer = null;

            _sync_disconn = new SocketAsyncEventArgs();
            _sync_disconn.Completed += _on_receive;
            _sync_disconn.DisconnectReuseSocket = false;

            _socket = socket ?? new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

            _read_buffer = null;
            _offset = -1;
            _count = -1;
            _total = 0;
        }

        public Boolean IsConnected { [MethodImpl(MethodImplOptions.NoInlining)] get { return (_socket != null && _socket.Connected); } }
        public Int32 BytesAvailable { [MethodImpl(MethodImplOptions.NoInlining)] get { return _socket.Available; } }

        /// <summary>
        /// Adds and removes handlers without a lock: each attempt combines the current delegate
        /// with the new one and installs the result only if _log still equals the snapshot,
        /// retrying otherwise.
        /// </summary>
        public event LogHandler Log { [MethodImpl(MethodImplOptions.NoInlining)] add { LogHandler snapshot, comparison; do { snapshot = _log; LogHandler value2 = (LogHandler)Delegate.Combine(snapshot, value); comparison = Interlocked.CompareExchange(ref _log, value2, snapshot); } while (comparison != snapshot); } [MethodImpl(MethodImplOptions.NoInlining)] remove { LogHandler snapshot, comparison; do { snapshot = _log; LogHandler value2 = (LogHandler)Delegate.Remove(snapshot, value); comparison = Interlocked.CompareExchange(ref _log, value2, snapshot); } while (comparison != snapshot); } }
        /// <summary>
        /// Same lock-free pattern as Log, over _handler, which receives exceptions thrown inside
        /// the completion dispatcher.
        /// </summary>
        public event ExceptionHandler ExceptionHandler { [MethodImpl(MethodImplOptions.NoInlining)] add { ExceptionHandler snapshot, comparison; do { snapshot = _handler; ExceptionHandler value2 = (ExceptionHandler)Delegate.Combine(snapshot, value); comparison = Interlocked.CompareExchange(ref _handler, value2, snapshot); } while (comparison != snapshot); } [MethodImpl(MethodImplOptions.NoInlining)] remove { ExceptionHandler snapshot, comparison; do { snapshot = _handler; ExceptionHandler value2 = (ExceptionHandler)Delegate.Remove(snapshot, value); comparison = Interlocked.CompareExchange(ref _handler, value2, snapshot); } while (comparison != snapshot); } }

        public Socket Socket { [MethodImpl(MethodImplOptions.NoInlining)] get { return _socket; } }
        /// <summary>
        /// Returns zero once Dispose has cleared the socket; on a live socket zero means no
        /// timeout.
        /// </summary>
        public Int32 ReadTimeout { [MethodImpl(MethodImplOptions.NoInlining)] get { return _socket == null ? 0 : _socket.ReceiveTimeout; } }
        public Int32 SendTimeout { [MethodImpl(MethodImplOptions.NoInlining)] get { return _socket == null ? 0 : _socket.SendTimeout; } }

        /// <summary>
        /// Socket timeouts govern only blocking Receive and Send, so with enableAsync a one-shot
        /// timer is kept per direction: it is created disarmed when the timeout is non-zero and
        /// disposed when it is zero. For example, SetTimeouts(5000, 0, true) keeps a receive timer
        /// and drops any send timer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public void SetTimeouts(Int32 readTimeout, Int32 sendTimeout, Boolean enableAsync)
        {
            _socket.ReceiveTimeout = readTimeout;
            _socket.SendTimeout = sendTimeout;

            if(enableAsync)
            {
                Boolean shouldRead = _socket.ReceiveTimeout != 0, exists = (_recv_timer != null);
                if(shouldRead && !exists) _recv_timer = new Timer(_on_recv_timer, null, Timeout.Infinite, Timeout.Infinite);
                else if(!shouldRead && exists) { _recv_timer.Dispose(); _recv_timer = null; }

                Boolean shouldWrite = _socket.SendTimeout != 0; exists = (_send_timer != null);
                if(shouldWrite && !exists) _send_timer = new Timer(_on_send_timer, null, Timeout.Infinite, Timeout.Infinite);
                else if(!shouldWrite && exists) { _send_timer.Dispose(); _send_timer = null; }
            }
        }

        /// <summary>
        /// Called by both timers: closing the socket ends the pending async receive or send.
        /// Exceptions are swallowed so a timer callback never throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] private void _disconnect()
        {
            try { _socket.Close(); } catch { }
        }

        [MethodImpl(MethodImplOptions.NoInlining)] public void Dispose() { Dispose(true); GC.SuppressFinalize(this); }
        /// <summary>
        /// Clearing _handler first means the dispatcher's catch reports nothing from here on, and
        /// once _socket is null it ignores late completions. Teardown errors are swallowed, and
        /// nothing is released when disposing is false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] protected virtual void Dispose(Boolean disposing)
        {
            try
            {
                if(disposing)
                {
                    _handler = null;

                    if(_socket != null) { _socket.Close(); _socket = null; }                 // Closes the Socket connection and stops any async operations in progress.
                    if(_send_timer != null) { _send_timer.Dispose(); _send_timer = null; }   // Release the resources held by the timer.
                    if(_recv_timer != null) { _recv_timer.Dispose(); _recv_timer = null; }   // Release the resources held by the timer.

                    _sync_recv.Dispose();
                    _sync_send.Dispose();
                    _sync_disconn.Dispose();
                }
            }
            catch { }
        }

        [MethodImpl(MethodImplOptions.NoInlining)] public override String ToString()
        {
            return Socket == null ? String.Empty : String.Format("{0}<>{1}", Socket.LocalEndPoint, Socket.RemoteEndPoint);
        }

        /// <summary>
        /// Maps the operation's SocketError to a ConnectionError failure whose message names that
        /// error; success reuses the shared instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] private AsyncResult _complete(SocketAsyncEventArgs args)
        {
            if(args.SocketError != SocketError.Success) return AsyncResult.Failure(AsyncError.ConnectionError, String.Format("Socket Error: {0}", args.SocketError));
            return AsyncResult.Success();
        }

        [MethodImpl(MethodImplOptions.NoInlining)] private AsyncResult _exception(Exception e) { return AsyncResult.Failure(AsyncError.ConnectionError, e.Message); }

        [MethodImpl(MethodImplOptions.NoInlining)] public void Connect(IPEndPoint endPoint)
        {
            if(_socket.ReceiveTimeout == 0 || _socket.ReceiveTimeout == 0) { _socket.Connect(endPoint); return; }
            // With a non-zero receive timeout, the connect is started asynchronously and waited on
            // for at most that many milliseconds. On timeout the socket is closed, leaving this
            // instance unusable, and a SocketException with code 10060 is thrown.
            IAsyncResult asyncResult = _socket.BeginConnect(endPoint, null, null);
            Boolean connected = asyncResult.AsyncWaitHandle.WaitOne(_socket.ReceiveTimeout);
            if(connected) { _socket.EndConnect(asyncResult); return; }
            try { _socket.Close(); } catch { }
            throw new SocketException(10060);
        }

        /// <summary>
        /// Stores the callback and endpoint in fields and on the shared args, so a second
        /// ConnectAsync or a DisconnectAsync must not start before this one finishes. Asynchronous
        /// completions reach the callback through the dispatcher.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public void ConnectAsync(IPEndPoint endPoint, ConnectionCallBack connectCallBack)
        {
            AsyncResult result;
            _connect_callback = connectCallBack;
            _sync_disconn.RemoteEndPoint = endPoint;

            result = AsyncResult.Success();

            try
            {
                Boolean pending = _socket.ConnectAsync(_sync_disconn);
                // On synchronous completion Completed does not fire, so the result is taken here.
                // The callback is then queued on the thread pool, for success as for failure.
                if(!pending) result = _complete(_sync_disconn);
                if(!pending && result.Error == AsyncError.None && _connect_callback != null) ThreadPool.QueueUserWorkItem(_on_connect_red, result);
                return;
            }
            catch(Exception e)
            {
                result = _exception(e);
                return;
            }
            finally
            {
                // Runs after both return paths, so every failure is queued exactly once, while a
                // synchronous success was already queued above.
                if(result.Error != AsyncError.None && _connect_callback != null)
                    ThreadPool.QueueUserWorkItem(_on_connect_red, result);
            }
        }

        /// <summary>
        /// Shuts down the sending side before disconnecting; passing true lets the socket be reused
        /// for a new connection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public void Disconnect()
        {
            _socket.Shutdown(SocketShutdown.Send);
            _socket.Disconnect(true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)] public void DisconnectAsync(ConnectionCallBack disconnectCallBack)
        {
            AsyncResult result;
            _disconnect_callback = disconnectCallBack;

            // Errors from Shutdown are ignored so that the disconnect is still attempted.
            try { _socket.Shutdown(SocketShutdown.Send); }
            catch {}

            result = AsyncResult.Success();

            try
            {
                Boolean pending = _socket.DisconnectAsync(_sync_disconn);
                if(!pending) result = _complete(_sync_disconn);
                if(!pending && result.Error == AsyncError.None && _disconnect_callback != null) ThreadPool.QueueUserWorkItem(_on_disconnect_red, result);
            }
            catch(Exception e)
            {
                result = _exception(e);
                // The finally block still runs after this return and queues the failure.
                return;
            }
            finally
            {
                if(result.Error != AsyncError.None && _disconnect_callback != null)
                    ThreadPool.QueueUserWorkItem(_on_disconnect_red, result);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)] public void SendAsync(Byte[] buffer, SendCallBack sendCallBack)
        {
            SendAsync(buffer, 0, buffer.Length, sendCallBack);
        }

        /// <summary>
        /// Logs before starting, so a logged payload may still fail to go out. Success on
        /// synchronous completion and any failure to start reach the callback through the thread
        /// pool; asynchronous completion reaches it through the dispatcher and _on_send.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public void SendAsync(Byte[] buffer, Int32 offset, Int32 count, SendCallBack sendCallBack)
        {
            AsyncResult result;
            _send_callback = sendCallBack;

            if(_log != null) _log(this, LogItemType.Sent, String.Format("[{0}] {1}", count, buffer.ToHex(offset, count, ' ')));
            _sync_send.SetBuffer(buffer, offset, count);

            result = AsyncResult.Success();

            try
            {
                // Arms the one-shot timeout before the send starts; if it fires, the socket is closed.
                if(_send_timer != null) _send_timer.Change(_socket.SendTimeout, -1);
                Boolean pending = _socket.SendAsync(_sync_send);
                if(!pending)
                {
                    // Disarms the timer because the send already finished; otherwise it would
                    // later close a healthy socket.
                    if(_send_timer != null) _send_timer.Change(-1, -1);
                    result = _complete(_sync_send);
                    if(result.Error == AsyncError.None && _send_callback != null) ThreadPool.QueueUserWorkItem(_on_send_red, result);
                }
            }
            catch(Exception e)
            {
                // The send never started, so the timer is disarmed before the failure is queued.
                if(_send_timer != null) _send_timer.Change(-1, -1);
                result = _exception(e);
            }
            finally
            {
                if(result.Error != AsyncError.None && _send_callback != null)
                    ThreadPool.QueueUserWorkItem(_on_send_red, result);
            }
        }

        /// <summary>
        /// Handles asynchronous send completions: it disarms the timeout and calls the callback
        /// directly on the completing thread.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] private void _on_send(SocketAsyncEventArgs args)
        {
            if(_send_timer != null) _send_timer.Change(-1, -1);

            AsyncResult result = args.SocketError == SocketError.Success ? AsyncResult.Success() : _complete(args);
            if(_send_callback != null) _send_callback(this, result);
        }

        [MethodImpl(MethodImplOptions.NoInlining)] public void ReadAsync(Byte[] buffer, ReadCallBack readCallBack)
        {
            ReadAsync(buffer, 0, buffer.Length, readCallBack);
        }

        /// <summary>
        /// Keeps buffer, offset, count and callback in fields because the read may need several
        /// receives. A count of -1 asks for a single receive into the rest of the buffer; any other
        /// count keeps receiving until that many bytes have arrived. _total restarts at zero on
        /// each call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public void ReadAsync(Byte[] buffer, Int32 offset, Int32 count, ReadCallBack readCallBack)
        {
            _read_buffer = buffer;
            _offset = offset;
            _count = count;
            _read_callback = readCallBack;

            Int32 value = _count == -1 ? _read_buffer.Length - _offset : _count;
            _sync_recv.SetBuffer(_read_buffer, _offset, value);
            _total = 0;

            _read_wrapper();
        }

        /// <summary>
        /// Starts one receive on _sync_recv with the receive timer armed. If starting it throws,
        /// the timer is disarmed and the callback gets the failure through _on_recv_red with 0
        /// bytes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] private void _read_wrapper()
        {
            AsyncResult result;
            result = AsyncResult.Success();

            try
            {
                // A synchronous completion is processed by the shared handler on a thread-pool
                // thread.
                if(_recv_timer != null) _recv_timer.Change(_socket.ReceiveTimeout, -1);
                Boolean pending = _socket.ReceiveAsync(_sync_recv);
                if(!pending)
                {
                    if(_recv_timer != null) _recv_timer.Change(-1, -1);
                    ThreadPool.QueueUserWorkItem(o => _on_receive(this, _sync_recv));
                }
            }
            catch(Exception e)
            {
                if(_recv_timer != null) _recv_timer.Change(-1, -1);
                result = _exception(e);
            }
            finally
            {
                if(result.Error != AsyncError.None && _read_callback != null)
                    ThreadPool.QueueUserWorkItem(_on_recv_red, result);
            }
        }

        /// <summary>
        /// An error or a zero-byte receive, which means the peer closed, ends the read. Otherwise
        /// the bytes are added to _total, and while the target count is unmet the buffer window
        /// moves forward and another receive starts. Example: with count 100 and 40 bytes received,
        /// _total is 40 and the next receive fills offset+40 for 60 bytes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] private void _on_receive(SocketAsyncEventArgs args)
        {
            if(_recv_timer != null) _recv_timer.Change(-1, -1);

            Boolean pending = false;
            AsyncResult result = AsyncResult.Success();

            try
            {
                if(args.SocketError != SocketError.Success) { result = _complete(args); return; }
                if(args.BytesTransferred == 0) { result = AsyncResult.Failure(AsyncError.ConnectionClosed, "Connection was gracefully closed."); return; }

                if(_log != null) _log(this, LogItemType.Read, String.Format("[{0}] {1}", args.BytesTransferred, args.Buffer.ToHex(args.Offset, args.BytesTransferred, ' ')));
                _total += args.BytesTransferred;

                if(_count != -1)
                {
                    Int32 count = _count - _total;
                    if(count > 0)
                    {
                        _sync_recv.SetBuffer(_offset + _total, count);
                        this._read_wrapper();
                        // Marks the read as continuing so that finally skips the callback; the
                        // next receive, or its failure, reports instead.
                        pending = true;
                    }
                }
            }
            finally
            {
                // Also runs after the early returns, so an error reports the bytes gathered by
                // earlier receives.
                if(!pending && _read_callback != null) _read_callback(this, result, _total);
            }
        }

        /// <summary>
        /// A fired timeout closes the whole socket rather than cancelling just the one operation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] private void _on_recv_timer(object o) { _disconnect(); }
        [MethodImpl(MethodImplOptions.NoInlining)] private void _on_send_timer(object o) { _disconnect(); }

        /// <summary>
        /// Thread-pool trampolines that unbox the queued AsyncResult and call the stored callback;
        /// the read one always reports 0 bytes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] private void _on_connect_red(Object o) { _connect_callback(this, (AsyncResult)o); }
        [MethodImpl(MethodImplOptions.NoInlining)] private void _on_disconnect_red(Object o) { _disconnect_callback(this, (AsyncResult)o); }
        [MethodImpl(MethodImplOptions.NoInlining)] private void _on_send_red(Object o) { _send_callback(this, (AsyncResult)o); }
        [MethodImpl(MethodImplOptions.NoInlining)] private void _on_recv_red(Object o) { _read_callback(this, (AsyncResult)o, 0); }

        /// <summary>
        /// Returns early once Dispose has cleared _socket, logs failures, and routes by
        /// LastOperation. Connect and disconnect callbacks get the result here, while receive and
        /// send go to their own handlers. Exceptions, including those thrown by user callbacks, go
        /// to the ExceptionHandler event or are dropped if none is attached.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] private void _on_receive(Object sender, SocketAsyncEventArgs args)
        {
            try
            {
                if(_socket == null) return;

                AsyncResult result = _complete(args);
                if(result.Error != AsyncError.None && _log != null) _log(this, LogItemType.Error, result.Message);

                switch(args.LastOperation)
                {
                    case SocketAsyncOperation.Connect:     if(_connect_callback    != null) _connect_callback   (this, result); break;
                    case SocketAsyncOperation.Disconnect:  if(_disconnect_callback != null) _disconnect_callback(this, result); break;
                    case SocketAsyncOperation.Receive:     _on_receive(args);               break;
                    case SocketAsyncOperation.Send:        _on_send   (args);               break;

                    default: throw new ArgumentException("Last operation on the socket cannot be handled by this method.");
                }
            }
            catch(Exception e)
            {
                if(_handler != null) _handler(this, e);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)] public Int32 Read(Byte[] buffer)
        {
            return Read(buffer, 0, buffer.Length);
        }

        /// <summary>
        /// Blocks until exactly count bytes are read, looping over partial receives. Example: a
        /// count of 10 arriving as 4 then 6 bytes fills offset and offset+4 and returns 10. A
        /// zero-byte receive throws, and the bytes already read are not counted for the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public Int32 Read(Byte[] buffer, Int32 offset, Int32 count)
        {
            Int32 read;
            Int32 total = 0;

            while(total < count)
            {
                read = _socket.Receive(buffer, offset + total, count - total, SocketFlags.None);
                if(read == 0) throw new ConnectionClosedException("Connection was closed by remote host.");

                if(_log != null) _log(this, LogItemType.Read, String.Format("[{0}] {1}", read, buffer.ToHex(offset + total, read, ' ')));

                total += read;
            }

            return total;
        }

        /// <summary>
        /// Sends go straight to the socket, so nothing is buffered here to flush.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public void Flush()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)] public void Send(Byte[] buffer)
        {
            Send(buffer, 0, buffer == null ? 0 : buffer.Length);
        }

        /// <summary>
        /// Logs only after Socket.Send returns, so a send that throws is not logged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public void Send(Byte[] buffer, Int32 offset, Int32 count)
        {
            _socket.Send(buffer, offset, count, SocketFlags.None);
            if(_log != null) _log(this, LogItemType.Sent, String.Format("[{0}] {1}", count, buffer.ToHex(offset, count, ' ')));
        }

        private Socket _socket;

        /// <summary>
        /// Each new async call overwrites its callback, which is why only one call of each kind may
        /// be pending.
        /// </summary>
        private ConnectionCallBack _connect_callback;
        private ConnectionCallBack _disconnect_callback;

        private SocketAsyncEventArgs _sync_recv;
        private ReadCallBack _read_callback;

        /// <summary>
        /// State of the current async read: _offset and _count come from ReadAsync, with -1 for
        /// _count meaning a single receive, and _total holds the bytes gathered so far.
        /// </summary>
        private Byte[] _read_buffer;
        private Int32 _offset;
        private Int32 _count;
        private Int32 _total;

        /// <summary>
        /// A one-shot timer that stays null unless SetTimeouts enabled it; the -1 period keeps it
        /// from repeating.
        /// </summary>
        private Timer _recv_timer;

        private SocketAsyncEventArgs _sync_send;
        private SendCallBack _send_callback;

        private Timer _send_timer;

        /// <summary>
        /// Shared by ConnectAsync and DisconnectAsync, so those two must not overlap.
        /// </summary>
        private SocketAsyncEventArgs _sync_disconn;

        private LogHandler _log;
        private ExceptionHandler _handler;
    }
    /// <summary>
    /// Adds a caller-defined Tag of type T, which the connection itself never reads.
    /// </summary>
    public class TcpConnection<T> : TcpConnection
    {
        [MethodImpl(MethodImplOptions.NoInlining)] public TcpConnection(Socket aSocket) : base(aSocket) { }
        [MethodImpl(MethodImplOptions.NoInlining)] public TcpConnection() { }

        public T Tag { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
    }
}
