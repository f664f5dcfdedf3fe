using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using Spark.Connections;
using Spark.Security;

namespace Spark.Protocols.Esp
{
    /// <summary>
    /// Provides the base implementation of Enhanced Serial Protocol (ESP Smart).
    /// </summary>
    public class EspBase : IProtocol
    {
        /// <summary>
        /// ID of the sender device.
        /// </summary>
        protected ArraySegment<byte> mSenderID;

        /// <summary>
        /// Receive buffer used to store received chunk of bytes.
        /// </summary>
        private readonly byte[] mReceiveBuffer;

        /// <summary>
        /// Buffer used to accumulate bytes read from underlying connection so as to decode the read frame.
        /// </summary>
        private byte[] mBuffer;

        /// <summary>
        /// The read frame callback that is triggered when read transaction completes.
        /// </summary>
        private FrameReadCallBack mFrameReadCallBack;

        /// <summary>
        /// The send buffer used to send frame. This is created in the constructor with the initial maximum frame size.
        /// </summary>
        protected readonly byte[] mSendBuffer;

        /// <summary>
        /// The send frame callback that is triggered when send transaction completes.
        /// </summary>
        private FrameSendCallBack mFrameSentCallBack;

        /// <summary>
        /// Length of the frame to be actually sent from the send buffer.
        /// </summary>
        protected int mSendBufferLength;

        /// <summary>
        /// Maximum allowed length of the payload in the frame.
        /// </summary>
        protected int mMaxPayLoadLength;

        /// <summary>
        /// Offset in the send buffer at which the payload starts.
        /// </summary>
        protected int mPayloadOffset;

        /// <summary>
        /// Maximum supported frame size.
        /// </summary>
        private int mMaxFrameSize;

        /// <summary>
        /// Number of retries to be done upon failure.
        /// </summary>
        private int mNumRetries;

        /// <summary>
        /// true if this session instance is busy servicing the current transaction,
        ///      false otherwise.
        /// </summary>
        private bool mBusy;

        /// <summary>
        /// State of reliable transmission.
        /// </summary>
        protected int mRetryIndex;

        /// <summary>
        /// Connection object.
        /// </summary>
        protected IConnection mConnection;

        /// <summary>
        /// Handlers of the FeedWatchdog event.
        /// </summary>
        private Action feedWatchdog;

        #region Constructors

        [MethodImpl(MethodImplOptions.NoInlining)]
        public EspBase(IConnection aConnection, int aMaxFrameSize) : this(aConnection, aMaxFrameSize, 0)
        {
            
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public EspBase(IConnection aConnection, int aMaxFrameSize, int aNumRetries)
        {
            mSenderID = default(ArraySegment<byte>);
            // Holds just the 2-byte length field read first. Its length also sets the offset where
            // the rest of the frame is read.
            mReceiveBuffer = new byte[2];
            mBuffer = null;
            mFrameReadCallBack = null;
            mSendBuffer = new byte[aMaxFrameSize];
            mFrameSentCallBack = null;
            mSendBufferLength = 0;
            mBusy = false;
            mConnection = aConnection;
            mNumRetries = aNumRetries;
            mMaxFrameSize = aMaxFrameSize;
            UpdateComputedFields();
        }

        #endregion

        #region Properties

        /// <inheritdoc />
        public bool Busy
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mBusy; }
        }

        /// <inheritdoc />
        public int MaxFrameSize
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mMaxFrameSize; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The buffers are sized at construction, so changing this only moves the payload
                // limit. A value larger than the constructor size still leaves mSendBuffer at the
                // old length.
                if (mBusy)
                {
                    throw new InvalidOperationException("Property cannot be changed while a session is in progress.");
                }

                mMaxFrameSize = value;
                UpdateComputedFields();
            }
        }

        /// <inheritdoc />
        public int MaxRetries
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mNumRetries; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (mBusy)
                {
                    throw new InvalidOperationException("Property cannot be changed while a session is in progress.");
                }

                mNumRetries = value;
            }
        }

        /// <inheritdoc />
        public string SenderID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (mSenderID.Array != null)
                {
                    return Encoding.ASCII.GetString(mSenderID.Array, mSenderID.Offset, mSenderID.Count);
                }

                return null;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (mBusy)
                {
                    throw new InvalidOperationException("Property cannot be changed while a session is in progress.");
                }

                // A null value skips the length check and is handled by the empty-string check below.
                if (value != null && value.Length > 255)
                {
                    throw new ArgumentException("SenderID length cannot be more than 255 characters.", "value");
                }

                var bytes = string.IsNullOrEmpty(value) ? null : Encoding.ASCII.GetBytes(value);
                if (bytes != null && bytes.Length > 0)
                {
                    // The sender ID is written straight into the send buffer at its wire position
                    // (length at 4, text from 5), and mSenderID is a view over those bytes.
                    // Payload packing must start after it, which UpdateComputedFields arranges.
                    mSendBuffer[4] = (byte) bytes.Length;
                    bytes.CopyTo(mSendBuffer, 5);
                    mSenderID = new ArraySegment<byte>(mSendBuffer, 5, bytes.Length);
                }
                else
                {
                    // Clears bit 3, the sender-ID-present flag, in the header flags byte.
                    mSendBuffer[2] &= 247;
                    mSenderID = default(ArraySegment<byte>);
                }

                UpdateComputedFields();
            }
        }

        /// <inheritdoc />
        public IConnection Connection
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mConnection; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (mBusy)
                {
                    throw new InvalidOperationException("Property cannot be changed while a session is in progress.");
                }

                mConnection = value;
            }
        }

        /// <inheritdoc />
        public event Action FeedWatchdog
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                // Lock-free add: retries the compare-exchange until no other thread has changed
                // the delegate in between.
                Action current = feedWatchdog;
                Action action;
                do
                {
                    action = current;
                    Action result = (Action) Delegate.Combine(action, value);
                    current = Interlocked.CompareExchange(ref feedWatchdog, result, action);
                }
                while ((object) current != (object) action);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                // Lock-free remove, same retry pattern as add.
                Action current = feedWatchdog;
                Action action;
                do
                {
                    action = current;
                    Action result = (Action) Delegate.Remove(action, value);
                    current = Interlocked.CompareExchange(ref feedWatchdog, result, action);
                }
                while ((object) current != (object) action);
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Starts reading a single frame from the connection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void ReadFrameAsync(FrameReadCallBack aFrameReadCallBack)
        {
            OnFeedWatchdog();

            // Reads and sends share one busy flag, so only one transaction runs at a time. A
            // rejected call is reported through the callback and not thrown.
            if (mBusy)
            {
                aFrameReadCallBack(this, AsyncResult.Failure(AsyncError.ConnectionBusy, "An existing read or send request is already in progress."), null);
                return;
            }

            mBusy = true;
            mFrameReadCallBack = aFrameReadCallBack;
            mConnection.ReadAsync(mReceiveBuffer, OnProtoHeaderRead);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnProtoHeaderRead(IConnection conn, AsyncResult result, int length)
        {
            OnFeedWatchdog();

            if (result.Error != AsyncError.None)
            {
                OnFrameReadCompletion(result, null);
                return;
            }

            // The first two bytes are a little-endian 16-bit length field; bit 14 marks the
            // supported protocol variant and the low 14 bits give the whole frame length, header
            // included. For example 0x4010 gives a 16-byte frame.
            var lengthField = BitConverter.ToUInt16(mReceiveBuffer, 0);
            var bit14IsOn = (lengthField & 0x4000) > 0;
            if (!bit14IsOn)
            {
                OnFrameReadCompletion(
                    AsyncResult.Failure(AsyncError.UnexpectedResponse, "Protocol used by this packet (Smart Protocol) is not supported by this library."),
                    null);
                return;
            }

            // The frame buffer is sized from the header, so the two header bytes already read are
            // copied to its start and only the remaining frameLength - 2 bytes are requested. A
            // length below 2 would make that count negative, so it is reported as a failure.
            int frameLength = lengthField & 0x3FFF;
            if (frameLength < mReceiveBuffer.Length)
            {
                OnFrameReadCompletion(
                    AsyncResult.Failure(AsyncError.UnexpectedResponse, "Frame length in header is too small."),
                    null);
                return;
            }
            mBuffer = new byte[frameLength];
            mReceiveBuffer.CopyTo(mBuffer, 0);
            mConnection.ReadAsync(mBuffer, mReceiveBuffer.Length, mBuffer.Length - mReceiveBuffer.Length,
                OnRemainderOfFrameRead);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnRemainderOfFrameRead(IConnection conn, AsyncResult result, int length)
        {
            OnFeedWatchdog();

            if (result.Error != AsyncError.None)
            {
                OnFrameReadCompletion(result, null);
                return;
            }

            var frameUnpacker = new Frame();
            var status = frameUnpacker.Unpack(mBuffer);
            switch (status)
            {
                case FrameStatus.Success:
                    OnFrameReadCompletion(AsyncResult.Success(), frameUnpacker);
                    break;
                default:
                    OnFrameReadCompletion(
                        AsyncResult.Failure(AsyncError.UnexpectedResponse, string.Format("Frame unpack error - {0}", status)),
                        null);
                    break;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnFrameReadCompletion(AsyncResult result, Frame frame)
        {
            // The busy flag is cleared before the callback runs, so the callback can start the
            // next read or send right away.
            mBusy = false;

            if (mFrameReadCallBack != null)
            {
                mFrameReadCallBack(this, result, frame);
            }
        }

        /// <summary>
        /// Starts sending the frame currently packed in the send buffer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void SendFrameAsync(FrameSendCallBack aFrameSentCallBack)
        {
            OnFeedWatchdog();

            if (mBusy)
            {
                aFrameSentCallBack(this, AsyncResult.Failure(AsyncError.ConnectionBusy, "An existing read or send request is already in progress."));
                return;
            }

            mBusy = true;
            mFrameSentCallBack = aFrameSentCallBack;
            mConnection.SendAsync(mSendBuffer, 0, mSendBufferLength, OnFrameSendCompletion);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnFrameSendCompletion(IConnection o, AsyncResult aAsyncResult)
        {
            OnFeedWatchdog();

            // Cleared before the callback so that the callback can issue the next transaction.
            mBusy = false;

            if (mFrameSentCallBack != null)
            {
                mFrameSentCallBack(this, aAsyncResult);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateComputedFields()
        {
            // The payload starts after the 4-byte header, plus one length byte and the ID bytes
            // when a sender ID is set. Two bytes are kept back for the CRC. For example, with a
            // 3-char ID and a 64-byte frame, the offset is 8 and the payload limit is 54.
            mPayloadOffset = 4 + (mSenderID.Array == null ? 0 : mSenderID.Count + 1);
            mMaxPayLoadLength = MaxFrameSize - (mPayloadOffset + 2);

            if (mMaxPayLoadLength <= 0)
            {
                throw new InvalidOperationException("Max frame size is too small to carry any payload.");
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void PackNormalFrame(FrameClass aFrameClass, DataFragment aDataFragment, SessionMode aEspMode)
        {
            PackFrame(FrameType.Normal, aFrameClass, EncryptionType.None, aDataFragment, aEspMode, 0, SessionStatus.Start);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void PackExtendedFrame(int aSequenceNo, SessionStatus aEspStatus)
        {
            PackFrame(FrameType.Extended, FrameClass.GetParameter, EncryptionType.None, DataFragment.Single, SessionMode.Ack, aSequenceNo, aEspStatus);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PackFrame(FrameType aFrameType, FrameClass aFrameClass, EncryptionType aEncryptionType, DataFragment aDataFragment, SessionMode aEspMode, int aSequenceNo, SessionStatus aEspStatus)
        {
            // The header is rebuilt from scratch each time, so stale flag bits from an earlier
            // frame cannot leak in. mSendBufferLength must already be set to the full frame
            // length, checksum included.
            mSendBuffer[0] = 0;
            mSendBuffer[1] = 0;
            mSendBuffer[2] = 0;
            mSendBuffer[3] = 0;

            int length = 0;
            // The low 14 bits carry the frame length, bit 14 marks this protocol variant and bit
            // 15 marks an extended frame. For example a 20-byte normal frame gives 0x4014.
            length |= mSendBufferLength;
            length |= 0x4000;
            length |= (aFrameType == FrameType.Normal) ? 0x0000 : 0x8000;
            mSendBuffer[0] = (byte)(length & 0xFF);
            mSendBuffer[1] = (byte)((length >>8) & 0xFF);

            int bits1 = 0;
            bits1 |= aEncryptionType.ToInt32();
            // Bit 3 of the flags byte says that a sender ID (a length byte followed by the ID)
            // comes after the 4-byte header.
            bits1 |= mSenderID.IsEmpty() ? 0 : 8;
            mSendBuffer[2] = (byte)bits1;
            
            int bits23 = 0;
            if (aFrameType == FrameType.Normal)
            {
                bits23 |= aFrameClass.ToInt32();
                bits23 |= (aDataFragment == DataFragment.Multiple) ? 0x01 << 4 : 0x00 << 4;
                bits23 |= (aEspMode == SessionMode.Ack) ? 0x01 << 5 : 0x00 << 5;
            }
            else
            {
                // For extended frames the sequence number takes the low six bits and the session
                // status the top two. A sequence number of 64 or more overlaps the status bits.
                bits23 |= (byte)aSequenceNo;
                bits23 |= (byte)(aEspStatus.ToInt32() << 6);
            }
            
            mSendBuffer[3] = (byte)bits23;

            // The CRC covers every byte except its own two, and it is stored little-endian in the
            // last two bytes of the frame.
            var crc = V41Crc.Calculate(mSendBuffer, 0, mSendBufferLength - 2);
            mSendBuffer[mSendBufferLength - 2] = (byte)(crc & 0xFF);
            mSendBuffer[mSendBufferLength - 1] = (byte)((crc >> 8) & 0xFF);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected static void ProcessFrames(FrameClass aFrameClass, List<Frame> aFrameList, ref AsyncResult aAsyncResult, ref string aSenderId, ref List<ReadParameter> aParamList)
        {
            switch (aFrameClass)
            {
                case FrameClass.ParameterAck:
                    ProcessParameterAckFrames(aFrameList, ref aAsyncResult, ref aSenderId, ref aParamList);
                    break;
                case FrameClass.StatusNotification:
                    ProcessStatusNotificationFrames(aFrameList, ref aAsyncResult, ref aSenderId, ref aParamList);
                    break;
                case FrameClass.GetParameter:
                case FrameClass.ParameterData:
                case FrameClass.SetParameter:
                case FrameClass.PushParameterData:
                    ProcessGetSetPushParameterFrames(aFrameClass, aFrameList, ref aAsyncResult, ref aSenderId,
                        ref aParamList);
                    break;
                default:
                    aAsyncResult = AsyncResult.Failure(AsyncError.Unknown, "EspBase.ProcessFrames: Unknown frame class.");
                    break;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ProcessParameterAckFrames(List<Frame> aFrameList, ref AsyncResult aAsyncResult, ref string aSenderId, ref List<ReadParameter> aParamList)
        {
            try
            {
                // When several frames carry a sender ID, the last one wins. Each payload byte
                // becomes one status entry.
                aSenderId = null;
                aParamList.Clear();
                foreach (Frame aFrame in aFrameList)
                {
                    if (!aFrame.SenderId.IsEmpty())
                    {
                        aSenderId = Encoding.ASCII.GetString(aFrame.SenderId.Array, aFrame.SenderId.Offset, aFrame.SenderId.Count);
                    }

                    //Process each payload byte as a parameter ack status byte. 
                    for (int i = aFrame.PayLoad.Offset; i < aFrame.PayLoad.Offset + aFrame.PayLoad.Count; i++)
                    {
                        aParamList.Add(new ReadParameter(0, 0, aFrame.PayLoad.Array[i], false));
                    }
                }
                aAsyncResult = AsyncResult.Success();
            }
            catch (Exception e)
            {
                aAsyncResult = AsyncResult.Failure(AsyncError.Unknown, e.Message);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ProcessStatusNotificationFrames(List<Frame> aFrameList, ref AsyncResult aAsyncResult, ref string aSenderId, ref List<ReadParameter> aParamList)
        {
            try
            {
                // A status report must be exactly one frame with one payload byte; anything else
                // is reported as Unknown.
                if (aFrameList.Count != 1 || aFrameList[0].PayLoad.Count != 1)
                {
                    throw new InvalidOperationException("It is assumed that a status frame will be a single normal frame.");
                }

                Frame aFrame = aFrameList[0];
                aSenderId = null;
                aParamList.Clear();
                if (!aFrame.SenderId.IsEmpty())
                {
                    aSenderId = Encoding.ASCII.GetString(aFrame.SenderId.Array, aFrame.SenderId.Offset, aFrame.SenderId.Count);
                }

                //Only one payload byte must be there, holding the status.
                EspStatus aEspStatus = aFrame.PayLoad.Array[aFrame.PayLoad.Offset].ToEspStatus();
                aAsyncResult = aEspStatus == EspStatus.Ok ? AsyncResult.Success() : AsyncResult.Failure(aEspStatus.ToAsyncError(), "Device is not ready.");
            }
            catch (Exception e)
            {
                aAsyncResult = AsyncResult.Failure(AsyncError.Unknown, e.Message);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ProcessGetSetPushParameterFrames(FrameClass aFrameClass, List<Frame> aFrameList, ref AsyncResult aAsyncResult, ref string aSenderId, ref List<ReadParameter> aParamList)
        {
            try
            {
                bool isDataFrame = (aFrameClass == FrameClass.ParameterData || aFrameClass == FrameClass.PushParameterData);
                ushort paramLabel = 0;
                byte paramIndex = 0;
                byte paramFlags = 0;
                int paramSizeRemaining = 0;
                int headerIndex = 0;
                ReadParameter readParam = null;

                aSenderId = null;
                aParamList.Clear();
                foreach (Frame aFrame in aFrameList)
                {
                    if (!aFrame.SenderId.IsEmpty())
                    {
                        aSenderId = Encoding.ASCII.GetString(aFrame.SenderId.Array, aFrame.SenderId.Offset, aFrame.SenderId.Count);
                    }

                    //ESP is agnostic about payload way beyond the 6-byte header.
                    //So, just read them as simple byte stream and extract the packed parameters.
                    if (paramSizeRemaining == 0xFFFF && aFrame.SessionStatus == SessionStatus.Start)
                    {
                        //Warn!!! Continuing from last frame of a multi-frame message and starting a fresh message at the same time.
                        //But since we are about to restart reading new parameters, the banked-up header info is useless. So reset the
                        //header index and the header fields.
                        headerIndex = 0;
                        paramLabel = paramIndex = paramFlags = 0;
                    }

                    int i = aFrame.PayLoad.Offset;
                    while (i < aFrame.PayLoad.Offset + aFrame.PayLoad.Count)
                    {
                        int cursorIncrement = 0;

                        //In ESP, each parameter in a frame's payload is in the format
                        //<Parameter label, LSB first> <Parameter index> <Parameter flags> <Parameter data size, LSB first> <Parameter data, if any>
                        if (headerIndex < 6)
                        {
                            //For below parameter label, index and flags, nothing to be done except reading these address fields.
                            switch (headerIndex)
                            {
                                case 0:
                                    paramLabel |= aFrame.PayLoad.Array[i];
                                    break;
                                case 1:
                                    paramLabel |= (ushort)(aFrame.PayLoad.Array[i] << 8);
                                    break;
                                case 2:
                                    paramIndex = aFrame.PayLoad.Array[i];
                                    break;
                                case 3:
                                    if (isDataFrame)
                                    {
                                        paramFlags = aFrame.PayLoad.Array[i];
                                    }
                                    break;
                                case 4:
                                    paramSizeRemaining = aFrame.PayLoad.Array[i];
                                    break;
                                case 5:
                                    paramSizeRemaining |= (aFrame.PayLoad.Array[i] << 8);
                                    // The parameter is added to the list as soon as its size is
                                    // known. Its data segments are appended later and may span
                                    // several frames.
                                    readParam = new ReadParameter(paramLabel, paramIndex, paramFlags, (paramSizeRemaining != 0));
                                    aParamList.Add(readParam);
                                    break;
                                default:
                                    throw new InvalidOperationException("We should never reach here.");
                            }

                            // Non-data frame classes carry no flags byte, so header step 3
                            // consumes no input and the same byte is then read as the low byte of
                            // the size. For these classes the header is 5 bytes on the wire, not
                            // 6.
                            cursorIncrement = (!(headerIndex == 3 && !isDataFrame)) ? 1 : 0;
                            headerIndex++;
                        }
                        else
                        {
                            //Parameter Value portion starts here. Read the parameter value to the buffer.
                            int currLenSize = 0;
                            // A size of 0xFFFF marks a parameter of unknown length: everything
                            // left in the frame is taken as data, and the remaining count is never
                            // decremented. So such a parameter only ends when the frames run out.
                            if (paramSizeRemaining == 0xFFFF)         //Using 0xFFFF to handle the special scenario of unknown parameter size.
                            {
                                currLenSize = aFrame.PayLoad.Offset + aFrame.PayLoad.Count - i;
                            }
                            else
                            {
                                currLenSize = (paramSizeRemaining < (aFrame.PayLoad.Offset + aFrame.PayLoad.Count - i))
                                    ? (paramSizeRemaining)
                                    : (aFrame.PayLoad.Offset + aFrame.PayLoad.Count - i);
                                paramSizeRemaining -= currLenSize;
                            }
                            // Data segments point into the received frame arrays rather than
                            // copies, so those buffers must stay unchanged while the parameters
                            // are in use.
                            readParam.Data.Add(new ArraySegment<byte>(aFrame.PayLoad.Array, i, currLenSize));
                            cursorIncrement += currLenSize;
                        }

                        //Check if parameter read is complete. If complete, point to next parameter, and reset the state
                        //flags to indicate we are looking for next fresh parameter label, index, flags, size in the payload.
                        if (headerIndex > 5 && paramSizeRemaining == 0)
                        {
                            paramLabel = paramIndex = paramFlags = 0;
                            headerIndex = paramSizeRemaining = 0;
                        }

                        i = i + cursorIncrement;
                    }
                }

                //Frame reading is over. Check if a continuous block of data was read completely. If we are here while there is
                //data still pending to be read, it leaves us in undesirable condition. So make it as UnexpectedResponse.
                if (paramSizeRemaining < 0xFFFF && paramSizeRemaining > 0)
                {
                    aAsyncResult = AsyncResult.Failure(AsyncError.UnexpectedResponse, "Parameters data in payload is corrupt.");
                }
                else
                {
                    aAsyncResult = AsyncResult.Success();
                }
            }
            catch (Exception e)
            {
                aAsyncResult = AsyncResult.Failure(AsyncError.Unknown, e.Message);
            }
        }

        /// <summary>
        /// Raises the FeedWatchdog event.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnFeedWatchdog()
        {
            // The handler is copied to a local so that a concurrent unsubscribe cannot null it
            // between the check and the call.
            var temp = feedWatchdog;
            if (temp != null)
            {
                temp();
            }
        }

        #endregion
    }
}
