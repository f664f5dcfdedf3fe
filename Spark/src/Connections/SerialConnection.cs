using System;
using System.IO.Ports;
using System.Threading;

using Spark.Extensions;
using Spark.Properties;

namespace Spark.Connections
{
    /// <summary>
    /// This class allows you to communicate using the serial protocol. Aims at looking and feeling like a SerialPort object.
    /// </summary>
    public class SerialConnection : IConnection, IDisposable
    {
        /// <summary>
        /// The serial port object used to derive this object for simplicity.
        /// </summary>
        protected SerialPort mSerialPort;

        /// <summary>
        /// Delegate used for asynchronous read operations. 
        /// </summary>
        private readonly Func<byte[], int, int, int> mRead;

        /// <summary>
        /// Delegate used for asynchronous send operations. 
        /// </summary>
        private readonly Action<byte[], int, int> mSend;

        /// <summary>
        /// The async read callback, required by the BeginInvoke() to know who to notify.
        /// </summary>
        private ReadCallBack mReadCallback;

        /// <summary>
        /// The async send callback, required by the BeginInvoke() to know who to notify.
        /// </summary>
        private SendCallBack mSendCallback;

        /// <summary>
        /// Could be replaced by delegate == null but would create a lock.
        /// </summary>
        private bool mReadOperationInProgress;

        /// <summary>
        /// Could be replaced by delegate == null but would create a lock.
        /// </summary>
        private bool mSendOperationInProgress;

        /// <summary>
        /// The logger to be notified.
        /// </summary>
        private LogHandler mLogger;

        /// <summary>
        /// This method creates the serial connection object (and the underlying SerialPort object).
        /// </summary>
        public SerialConnection()
        {
            // The wrapped port is created unconfigured; all line settings are applied through the
            // properties below before Open is called.
            mSerialPort = new SerialPort();

            // Creates async delegates.
            mRead = Read;
            // Read and Send are bound as delegates so ReadAsync and SendAsync can run them on a
            // thread pool thread through BeginInvoke and EndInvoke.
            mSend = Send;

            // Initializes data members.
            mReadCallback = null;
            mSendCallback = null;
            // Each flag guards a single outstanding async operation per direction; a read and a
            // send may still run at the same time.
            mReadOperationInProgress = false;
            mSendOperationInProgress = false;
        }

        /// <summary>
        /// This method will open the connection using the current configuration.
        /// </summary>
        public void Open()
        {
            // Opening uses whatever port name, baud rate, parity and timeouts were set beforehand;
            // changing them later applies to the open port through SerialPort.
            mSerialPort.Open();
        }

        /// <summary>
        /// This method closes the connection.
        /// </summary>
        public void Close()
        {
            mSerialPort.Close();
        }

        /// <summary>
        /// This method returns an array of serial port names for the current computer.
        /// </summary>
        /// <returns></returns>
        public static string [] GetPortNames()
        {
            return SerialPort.GetPortNames();
        }

        #region Properties

        /// <summary>
        /// This property indicates the baud rate of the connection.
        /// </summary>
        public int Baudrate
        {
            get
            {
                return mSerialPort.BaudRate;
            }
            set
            {
                mSerialPort.BaudRate = value;
            }
        }

        /// <summary>
        /// This property indicates the break state.
        /// </summary>
        public bool BreakState
        {
            get
            {
                return mSerialPort.BreakState;
            }
            set
            {
                mSerialPort.BreakState = value;
            }
        }

        /// <summary>
        /// This method indicates the carrier detect line state.
        /// </summary>
        public bool CDHolding
        {
            get
            {
                return mSerialPort.CDHolding;
            }
        }

        /// <summary>
        /// This method indicates the clear to send line state.
        /// </summary>
        public bool CtsHolding
        {
            get
            {
                return mSerialPort.CtsHolding;
            }
        }

        /// <summary>
        /// This method indicates the number of data bits.
        /// </summary>
        public int DataBits
        {
            get
            {
                return mSerialPort.DataBits;
            }
            set
            {
                mSerialPort.DataBits = value;
            }
        }

        /// <summary>
        /// This method indicates the data set ready line state.
        /// </summary>
        public bool DsrHolding
        {
            get
            {
                return mSerialPort.DsrHolding;
            }
        }

        /// <summary>
        /// This method indicates if the data terminal ready is enabled.
        /// </summary>
        public bool DtrEnable
        {
            get
            {
                return mSerialPort.DtrEnable;
            }
            set
            {
                mSerialPort.DtrEnable = value;
            }
        }

        /// <summary>
        /// This method indicates the handshake selection.
        /// </summary>
        public Handshake Handshake
        {
            get
            {
                return mSerialPort.Handshake;
            }
            set
            {
                mSerialPort.Handshake = value;
            }
        }

        /// <summary>
        /// This method indicates the parity selection.
        /// </summary>
        public Parity Parity
        {
            get
            {
                return mSerialPort.Parity;
            }
            set
            {
                mSerialPort.Parity = value;
            }
        }

        /// <summary>
        /// This method indicates the byte to replace in order to inform of a parity violation.
        /// </summary>
        public byte ParityReplace
        {
            get
            {
                return mSerialPort.ParityReplace;
            }
            set
            {
                mSerialPort.ParityReplace = value;
            }
        }

        /// <summary>
        /// This method indicates the port to use.
        /// </summary>
        public string PortName
        {
            get
            {
                return mSerialPort.PortName;
            }
            set
            {
                mSerialPort.PortName = value;
            }
        }

        /// <summary>
        /// This method indicates the receive timeout.
        /// </summary>
        public int ReadTimeout
        {
            get
            {
                return mSerialPort.ReadTimeout;
            }
            set
            {
                mSerialPort.ReadTimeout = value;
            }
        }

        /// <summary>
        /// This method indicates if the request to send is enabled.
        /// </summary>
        public bool RtsEnable
        {
            get
            {
                return mSerialPort.RtsEnable;
            }
            set
            {
                mSerialPort.RtsEnable = value;
            }
        }

        /// <summary>
        /// This method indicates the stop bits selection.
        /// </summary>
        public StopBits StopBits
        {
            get
            {
                return mSerialPort.StopBits;
            }
            set
            {
                mSerialPort.StopBits = value;
            }
        }

        /// <summary>
        /// This method indicates the write timeout (used for send operations).
        /// </summary>
        public int SendTimeout
        {
            get
            {
                return mSerialPort.WriteTimeout;
            }
            set
            {
                mSerialPort.WriteTimeout = value;
            }
        }

        /// <summary>
        /// Indicates if the connection is currently open.
        /// </summary>
        public bool IsConnected
        {
            get
            {
                return mSerialPort.IsOpen;
            }
        }

        /// <summary>
        /// Indicates the amount of data available for read.
        /// </summary>
        public int BytesAvailable
        {
            get
            {
                return mSerialPort.BytesToRead;
            }
        }

        #endregion

        /// <summary>
        /// This method reads bytes from the connection. (blocking)
        /// </summary>
        /// <param name="buffer">The buffer that will be filled with data received.</param>
        public int Read(byte[] buffer)
        {
            // A null buffer fails here on buffer.Length before any port access.
            return Read(buffer, 0, buffer.Length);
        }

        /// <summary>
        /// This method reads bytes from the connection. (blocking)
        /// </summary>
        /// <param name="buffer">The buffer that will be filled with data received.</param>
        /// <param name="offset">The position in the buffer where to start filling.</param>
        /// <param name="count">The number of bytes to be filled.</param>
        public int Read(byte[] buffer, int offset, int count)
        {
            // Declared outside the try so the finally block can log the bytes received even when a
            // timeout interrupts the loop.
            int bytesRead = 0;

            try
            {
                int result = 0;
                bytesRead = 0;

                // Note: we allow partial reads......
                while (bytesRead < count)
                {
                    // SerialPort.Read may return fewer bytes than asked, so the loop keeps reading
                    // until count bytes arrive. For count 10 with reads of 4 and 6, the second
                    // call asks for 6 at offset + 4.
                    result = mSerialPort.Read(buffer, offset + bytesRead, count - bytesRead);
                    bytesRead += result;
                }
            }
            finally
            {
                // Do not log the information unless data was received and logger is set.
                if ((mLogger != null) && (bytesRead > 0))
                {
                    // The hex dump covers only the bytes actually received, starting at offset, so
                    // a partial read before a timeout is still logged with its length in brackets.
                    mLogger(this, LogItemType.Read, string.Format("[{0}] {1}", bytesRead, buffer.ToHex(offset, bytesRead, ' ')));
                }
            }

            // On normal return this always equals count, because the loop exits only when count
            // bytes have arrived or an exception is thrown.
            return bytesRead;
        }

        /// <summary>
        /// This method reads bytes from the connection. (async)
        /// </summary>
        /// <param name="buffer">The buffer that will be filled with data received.</param>
        /// <param name="readCallBack">The name of the function to notify of this operation completion.</param>
        public void ReadAsync(byte[] buffer, ReadCallBack readCallBack)
        {
            ReadAsync(buffer, 0, buffer.Length, readCallBack);
        }

        /// <summary>
        /// This method reads bytes from the connection. (async)
        /// </summary>
        /// <param name="buffer">The buffer that will be filled with data received.</param>
        /// <param name="offset">The position in the buffer where to start filling.</param>
        /// <param name="count">The number of bytes to be filled.</param>
        /// <param name="readCallBack">The name of the function to notify of this operation completion.</param>
        public void ReadAsync(byte[] buffer, int offset, int count, ReadCallBack readCallBack)
        {
            // Is a read operation already in progress?
            if (mReadOperationInProgress == true)
            {
                // Make sure the user wanted to be notified of the failure.
                if (readCallBack != null)
                {
                    // We simply signal the user of the error.
                    ThreadPool.QueueUserWorkItem(delegate(object sender) { readCallBack(sender as IConnection, AsyncResult.Failure(AsyncError.ConnectionBusy, "Another read async request is already in progress."),0); }, this);
                }

                // Exit.
                return;
            }

            // The busy flag is set before BeginInvoke so a second ReadAsync arriving meanwhile is
            // rejected with ConnectionBusy.
            try
            {
                // Stores the callback to be accessible if an exception happens.
                mReadCallback = readCallBack;
                mReadOperationInProgress = true;

                // Start new operation using the delegate.
                this.mRead.BeginInvoke(buffer, offset, count, delegate(IAsyncResult asyncResult)
                {
                    // The read and the completion run on a thread pool thread, so any callback is
                    // invoked off the caller's thread.
                    int bytesRead;
                    try
                    {
                        // Finish the operation by getting back the result.
                        bytesRead = mRead.EndInvoke(asyncResult);
                    }
                    catch (TimeoutException)
                    {
                        // A timeout is reported to the caller as a TimeOut failure.
                        ReadAsyncCompleted(AsyncResult.Failure(AsyncError.TimeOut, "The operation has timed out."), 0);
                        return;
                    }
                    catch (Exception ex)
                    {
                        ReadAsyncCompleted(AsyncResult.Failure(AsyncError.Unknown, ex.Message),0);
                        return;
                    }
                    ReadAsyncCompleted(AsyncResult.Success(), bytesRead);

                }, null);
            }
            catch (Exception ex)
            {
                // Simply signal the failure.
                ThreadPool.QueueUserWorkItem(delegate(object asyncResult) { ReadAsyncCompleted(AsyncResult.Failure(AsyncError.Unknown, asyncResult.ToString()), 0); }, ex.Message);
            }
        }

        /// <summary>
        /// Private method responsible for invoking the callback.
        /// </summary>
        /// <param name="result">The async result structure.</param>
        /// <param name="transferedBytes">The number of bytes received/sent.</param>
        private void ReadAsyncCompleted(AsyncResult result, int transferedBytes)
        {
            // Let's report the error if something happened...
            if ((result.Error != AsyncError.None) && (mLogger != null))
            {
                // Errors are logged before the callback so the log shows the failure even if the
                // callback throws.
                mLogger(this, LogItemType.Error, result.Message);
            }

            // Informs the user that we have completed or that something wrong happened.
            if (mReadCallback != null)
            {
                // The busy flag is still set while the callback runs, so a ReadAsync issued from
                // inside the callback is rejected as busy.
                mReadCallback(this, result, transferedBytes);
            }

            // No operation in progress anymore.
            mReadOperationInProgress = false;

            // Callback information no more valid so get rid of it.
            mReadCallback = null;
        }

        /// <summary>
        /// This method flush the receive and send buffers.
        /// </summary>
        public void Flush()
        {
            try
            {
                // Both buffers are discarded; any exception, such as a closed or lost port, is
                // swallowed so Flush never throws.
                mSerialPort.DiscardInBuffer();
                mSerialPort.DiscardOutBuffer();
            }
            catch (Exception)
            {
                // Will also get rid of COM port losses and buffer locks.
            }
        }

        /// <summary>
        /// This method sends bytes using the connection. (blocking)
        /// </summary>
        /// <param name="buffer">The buffer containing the bytes to be sent.</param>
        public void Send(byte[] buffer)
        {
            // A null buffer fails here on buffer.Length before anything is logged or written.
            Send(buffer, 0, buffer.Length);
        }

        /// <summary>
        /// This method sends bytes using the connection. (blocking)
        /// </summary>
        /// <param name="buffer">The buffer containing the bytes to be sent.</param>
        /// <param name="offset">The position in the buffer to start sending.</param>
        /// <param name="count">The number of bytes to be sent.</param>
        public void Send(byte[] buffer, int offset, int count)
        {
            // Informs the API user that we are about to send a message.
            if (mLogger != null)
            {
                // Traffic is logged before the write, so a send that then times out still appears
                // in the log.
                mLogger(this, LogItemType.Sent, string.Format("[{0}] {1}", count, buffer.ToHex(offset, count, ' ')));
            }

            // Send the entire buffer or an exception will be thrown if it did not succeed.
            // Note: SerialPort does not throw an exception or return the number of bytes sent is some cases where the timeout occurred.
            mSerialPort.Write(buffer, offset, count);
        }

        /// <summary>
        /// This method sends bytes using the connection. (async)
        /// </summary>
        /// <param name="buffer">The buffer containing the bytes to be sent.</param>
        /// <param name="sendCallBack">The name of the function to notify of this operation completion.</param>
        public void SendAsync(byte[] buffer, SendCallBack sendCallBack)
        {
            SendAsync(buffer, 0, buffer.Length, sendCallBack);
        }

        /// <summary>
        /// This method sends bytes using the connection. (async)
        /// </summary>
        /// <param name="buffer">The buffer containing the bytes to be sent.</param>
        /// <param name="offset">The position in the buffer to start sending.</param>
        /// <param name="count">The number of bytes to be sent.</param>
        /// <param name="sendCallBack">The name of the function to notify of this operation completion.</param>
        public void SendAsync(byte[] buffer, int offset, int count, SendCallBack sendCallBack)
        {
            // Is a send operation already in progress?
            if (mSendOperationInProgress)
            {
                // Make sure the user wanted to be notified of the failure.
                if (sendCallBack != null)
                {
                    // We simply signal the user of the error.
                    ThreadPool.QueueUserWorkItem(delegate(object sender) { sendCallBack(sender as IConnection, AsyncResult.Failure(AsyncError.ConnectionBusy, "Another read async request is already in progress.")); }, this);
                }

                // Exit.
                return;
            }

            try
            {
                // Stores the callback to be accessible if an exception happens.
                mSendCallback = sendCallBack;
                // The flag is set before BeginInvoke so an overlapping SendAsync is rejected with
                // ConnectionBusy instead of writing concurrently.
                mSendOperationInProgress = true;

                // Start new operation using the delegate.
                mSend.BeginInvoke(buffer, offset, count, delegate(IAsyncResult asyncResult)
                {
                    // Completion runs on a thread pool thread; the send callback is invoked there,
                    // not on the caller's thread.
                    try
                    {
                        // Finish the operation by getting back the result.
                        mSend.EndInvoke(asyncResult);
                    }
                    catch (TimeoutException)
                    {
                        // A timeout is reported to the caller as a TimeOut failure.
                        SendAsyncCompleted(AsyncResult.Failure(AsyncError.TimeOut, "The operation has timed out."));
                        return;
                    }
                    catch (Exception ex)
                    {
                        // In Compact Framework 3.5, TimeoutException is not properly serialized (mono was fixed!), therefore
                        // the error type is sent like a normal exception.
                        SendAsyncCompleted(AsyncResult.Failure(AsyncError.Unknown, ex.Message));
                        return;
                    }
                    SendAsyncCompleted(AsyncResult.Success());

                }, null);
            }
            catch (Exception ex)
            {
                // Simply signal the failure.
                ThreadPool.QueueUserWorkItem(delegate(object asyncResult) { SendAsyncCompleted(AsyncResult.Failure(AsyncError.Unknown, asyncResult.ToString())); }, ex.Message);
            }
        }

        /// <summary>
        /// Private method responsible for invoking the callback.
        /// </summary>
        /// <param name="result">The async result structure.</param>
        private void SendAsyncCompleted(AsyncResult result)
        {
            // Let's report the error if something happened...
            if ((result.Error != AsyncError.None) && (mLogger != null))
            {
                mLogger(this, LogItemType.Error, result.Message);
            }

            // Informs the user that we have completed or that something wrong happened.
            if (mSendCallback != null)
            {
                // The busy flag is cleared only after the callback returns, so a SendAsync issued
                // from inside the callback is rejected as busy.
                mSendCallback(this, result);
            }

            // No operation in progress anymore.
            mSendOperationInProgress = false;

            // Callback information no more valid so get rid of it.
            mSendCallback = null;
        }

        /// <summary>
        /// This event is used to notify of connection events. (log items are generated)
        /// </summary>
        public event LogHandler Log
        {
            add
            {
                // Lock-free subscribe: the combined delegate is swapped in only if mLogger still
                // holds the value it was built from, otherwise the loop retries with the newer
                // value.
                LogHandler Temp1, Temp2 = mLogger;

                do
                {
                    Temp1 = Temp2;
                    LogHandler Temp3 = (LogHandler)Delegate.Combine(Temp1, value);
                    Temp2 = System.Threading.Interlocked.CompareExchange(ref mLogger, Temp3, Temp1);
                }
                while (Temp2 != Temp1);
            }

            remove
            {
                LogHandler Temp1, Temp2 = mLogger;

                do
                {
                    Temp1 = Temp2;
                    // Same compare-and-swap retry as in add, so a concurrent add or remove is
                    // never lost.
                    LogHandler Temp3 = (LogHandler)Delegate.Remove(Temp1, value);
                    Temp2 = System.Threading.Interlocked.CompareExchange(ref mLogger, Temp3, Temp1);
                }
                while (Temp2 != Temp1);
            }
        }

        /// <summary>
        /// This method releases the serial port resources.
        /// </summary>
        public void Dispose()
        {
            // Setting the field to null makes a second Dispose a no-op; any later use of the
            // connection then fails on the null port.
            if (mSerialPort != null)
            {
                mSerialPort.Dispose();
                mSerialPort = null;
            }
        }

    }
}
