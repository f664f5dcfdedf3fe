/*
 * Runs the slave side of an ESP exchange as chains of asynchronous callbacks over the base class's
 * frame read and send calls, with one send buffer and the session fields shared by two flows.
 * ReadCommandAsync gathers a command from one normal frame or, in Ack mode, from a run of extended
 * frames numbered modulo 64, decodes it and reports text and parameters to the read callback.
 * SendResponseAsync sends the response in one frame when it fits the payload limit, or otherwise
 * announces it and streams it in extended-frame chunks. When a read ends an Ack-mode session,
 * mSendAckNotify makes the next response close it.
 */
using Spark.Connections;
using System.Collections.Generic;
using System.Linq;
using System;

namespace Spark.Protocols.Esp
{
    /// <summary>
    /// X-Coral ESP Slave 
    /// Class to implement the X-Coral ESP.
    /// </summary>
    public class EspSlave : EspBase
    {
        #region [Private Variables]

        /// <summary>
        /// EspMode: Acknowledge Mode or Unacknowledge Mode
        /// </summary>
        private SessionMode mEspMode;

        /// <summary>
        /// Session Status: Start, Ongoing, End.
        /// </summary>
        private SessionStatus mSessionStatus;

        /// <summary>
        /// Number of sending group.
        /// </summary>
        private int mGroupNumCounter;

        /// <summary>
        /// Byte counter in a group of response parameter 
        /// </summary>
        private int mByteCounter;

        /// <summary>
        /// Last frame sequence number.
        /// </summary>
        private int mLastFrameSeqNum;

        /// <summary>
        /// Response data whose length is larger than max payload length.
        /// </summary>
        private List<byte[]> mResponseParameters;

        /// <summary>
        /// Sending response callback function
        /// </summary>
        private ParamSendCallBack mResponseSendCallBack;


        /// <summary>
        /// Callback function of reading command
        /// </summary>
        private ParamReadCallBack mCommandReadCallBack;

        /// <summary>
        /// Last read FrameClass
        /// </summary>
        private FrameClass mLastFrameClass;        

        /// <summary>
        /// A list of frame of a complete multiframe command.
        /// </summary>
        private List<Frame> mFrames = new List<Frame>();

        /// <summary>
        /// The parameters of a command
        /// </summary>
        private List<ReadParameter> mParameters = new List<ReadParameter>();

        /// <summary>
        /// If sender id is text, it's treated as part of the command; otherwise it's sender data.
        /// </summary>
        private string mText;

        /// <summary>
        /// Indicate whether the response has to close the acknowledged session with an end frame
        /// </summary>
        private bool mSendAckNotify;
        #endregion

        #region [Constructor]

        /// <summary>
        /// Create an X-Coral ESP handler which supports ESP only
        /// </summary>
        /// <param name="aConnection">the underlying serial port connection</param>
        /// <param name="aFrameSize">the max frame size allowed</param>
        public EspSlave(IConnection aConnection, int aFrameSize) : this(aConnection, aFrameSize, 0) { }

        /// <summary>
        /// Create an X-Coral ESP handler which supports ESP only
        /// </summary>
        /// <param name="aConnection">the underlying serial port connection</param>
        /// <param name="aFrameSize">the max frame size allowed</param>
        /// <param name="aMaxRetries">the max number of retransmissions</param>
        public EspSlave(IConnection aConnection, int aFrameSize, int aMaxRetries) : base(aConnection, aFrameSize, aMaxRetries) { }
        #endregion

        #region [Read Command]
        /// <summary>
        /// Starts reading one command; the callback given here receives every outcome of the read
        /// flow. It must be called again for each command, since nothing here restarts the read
        /// once the callback has run.
        /// </summary>
        public void ReadCommandAsync(ParamReadCallBack aCommandReadCallBack)
        {
            mCommandReadCallBack = aCommandReadCallBack;
            // Reset so that a failure before any frame arrives reports GetParameter as the last
            // frame class.
            mLastFrameClass = FrameClass.GetParameter;

            // Frames and parameters of the previous command are dropped and the ack-close flag is
            // cleared, so a response to a fresh single-frame command goes out as a normal frame.
            mFrames.Clear();
            mParameters.Clear();
            mSendAckNotify = false;

            ReadFrameAsync(ReadFrameForExecutionCallBack);

        }

        private void ReadFrameForExecutionCallBack(EspBase o, AsyncResult ae, Frame af)
        {
            if (ae.Error != AsyncError.None)
            {
                InvokeCommandReadCallBack(ae, mLastFrameClass, null, null);
                return;
            }
            // ESP frame does not allow session in the middle  
            if (af.FrameType != FrameType.Normal)
            {
                InvokeCommandReadCallBack(AsyncResult.Failure(AsyncError.UnexpectedResponse, "Unexpected frame received."), mLastFrameClass, null, null);
                return;
            }

            // The first frame's class and session mode decide the rest of the read; mEspMode set
            // here drives the extended-frame loop below.
            mFrames.Add(af);
            mLastFrameClass = af.FrameClass;
            mEspMode = af.SessionMode;

            // A single-fragment frame or a status notification is a complete command, so decoding
            // starts without any session.
            if (af.DataFragment == DataFragment.Single || mLastFrameClass == FrameClass.StatusNotification)
            {
                ProcessFrames();
                return;
            }

            // A multi-frame command is only accepted in Ack mode; in Unack mode the read fails
            // with ProtocolViolation.
            if (mEspMode == SessionMode.Unack)
            {
                InvokeCommandReadCallBack(AsyncResult.Failure(AsyncError.ProtocolViolation, "Mutliple frame command without ack mode is not supported."), mLastFrameClass, null, null);
                return;
            }

            // Builds the acknowledgement: one status byte holding EspStatus.Ok at the payload
            // start plus the two bytes every send here reserves after the payload, hence the
            // offset plus 3.
            mSendBufferLength = mPayloadOffset + 3;
            mSendBuffer[mPayloadOffset] = Helper.ToByte(EspStatus.Ok);
            PackNormalFrame(FrameClass.StatusNotification, DataFragment.Multiple, mEspMode);

            SendFrameAsync(SendFrameAckForReadCallBack);
        }

        private void SendFrameAckForReadCallBack(EspBase o, AsyncResult ae)
        {
            // Starting at -1 makes the first increment in ReadFrameExtendedAsync expect sequence
            // number 0.
            mLastFrameSeqNum = -1;
            mSessionStatus = SessionStatus.Start;

            ReadFrameExtendedAsync(true);
        }

        /// <summary>
        /// Helper method to reading an extended frame
        /// </summary>
        /// <param name="aIncreseSeqNum">true - increment the last sequence number; false - use the old sequence number</param>
        private void ReadFrameExtendedAsync(bool aIncreseSeqNum)
        {
            // Sequence numbers wrap at 64, so after 63 the next expected number is 0; passing
            // false keeps waiting for the same number.
            if (aIncreseSeqNum)
                mLastFrameSeqNum = ++mLastFrameSeqNum % 64;

            ReadFrameAsync(ReadFrameExtendedCallBack);
        }

        private void ReadFrameExtendedCallBack(EspBase o, AsyncResult ae, Frame af)
        {
            // Once the session is marked ended, the arriving frame and any error are ignored and
            // the frames already collected are decoded.
            if (mSessionStatus == SessionStatus.End)
            {
                ProcessFrames();
                return;
            }
            if (ae.Error != AsyncError.None)
            {
                InvokeCommandReadCallBack(ae, mLastFrameClass, null, null);
                return;
            }
            if (af.FrameType != FrameType.Extended)
            {
                InvokeCommandReadCallBack(AsyncResult.Failure(AsyncError.UnexpectedResponse, "Unexpected frame received."), mLastFrameClass, null, null);
                return;
            }
            // A frame with any other sequence number, such as a repeat of the previous one, is
            // dropped and the same number is awaited again without failing the read.
            if (af.SequenceNo != mLastFrameSeqNum)
            {
                ReadFrameExtendedAsync(false);
                return;
            }

            mFrames.Add(af);
            mSessionStatus = af.SessionStatus;

            // Start and Ongoing mean more frames follow; in Ack mode the next frame is read at
            // once, while in Unack mode an empty extended frame echoing the sequence number with
            // Start status is sent first.
            if (mSessionStatus == SessionStatus.Start || mSessionStatus == SessionStatus.Ongoing)
            {
                if (mEspMode == SessionMode.Unack)
                {
                    mSendBufferLength = mPayloadOffset + 2;
                    PackExtendedFrame(mLastFrameSeqNum, mSessionStatus == SessionStatus.End ? SessionStatus.End : SessionStatus.Start);
                    SendFrameAsync(SendFrameExtendedForReadCallBack);
                    return;
                }
                ReadFrameExtendedAsync(true);
                return;
            }
            // On End, an Ack-mode session is left open for the response, which must close it with
            // an End frame carrying mLastFrameSeqNum.
            mSendAckNotify = (mEspMode == SessionMode.Ack);
            ProcessFrames();
        }

        private void SendFrameExtendedForReadCallBack(EspBase o, AsyncResult ae)
        {
            if (ae.Error != AsyncError.None)
            {
                InvokeCommandReadCallBack(ae, mLastFrameClass, null, null);
                return;
            }
            ReadFrameExtendedAsync(true);
        }

        private void ProcessFrames()
        {
            AsyncResult ar = AsyncResult.Success();
            // The base overload decodes the collected frames and may set ar to a failure and fill
            // mText and mParameters through the ref arguments; the callback then receives those
            // same field values.
            ProcessFrames(mLastFrameClass, mFrames, ref ar, ref mText, ref mParameters);

            InvokeCommandReadCallBack(ar, mLastFrameClass, mText, mParameters);
        }

        private void InvokeCommandReadCallBack(AsyncResult aResult, FrameClass aLastFrameClass, string aText, List<ReadParameter> aParameters)
        {
            // With no callback registered, the result is discarded.
            if (mCommandReadCallBack != null)
                mCommandReadCallBack(this, aResult, aLastFrameClass, aText, aParameters);
        }
        #endregion

        #region [Send Response]

        /// <summary>
        /// Sends a response built from the byte arrays in order, with null entries counted as zero
        /// length. aEspMode is used only when several frames are needed, and aFrameClass is unused
        /// when the response closes an acknowledged command session.
        /// </summary>
        public void SendResponseAsync(List<byte[]> aResponseParameters, FrameClass aFrameClass, SessionMode aEspMode, ParamSendCallBack aResponseSendCallBack)
        {
            mResponseSendCallBack = aResponseSendCallBack;
            int len = 0;
            foreach (byte[] bytes in aResponseParameters)
                len += bytes == null ? 0 : bytes.Length;

            // With a payload limit of 100, arrays of 60 and 30 bytes (90) go in one frame, while
            // 60 and 50 bytes (110) take the multi-frame path below.
            if (len <= mMaxPayLoadLength)
            {
                int pos = mPayloadOffset;
                foreach (byte[] bytes in aResponseParameters)
                {
                    if (bytes == null)
                        continue;
                    bytes.CopyTo(mSendBuffer, pos);
                    pos += bytes.Length;
                }
                mSendBufferLength = pos + 2;

                // After an Ack-mode multi-frame command, the payload goes in an extended End frame
                // that reuses the command's last sequence number, and the flag is cleared so that
                // only the first response closes the session.
                if (mSendAckNotify)
                {
                    //mEspMode==EspMode.Ack and in the session
                    //frame over, close the session
                    PackExtendedFrame(mLastFrameSeqNum, SessionStatus.End);
                    SendFrameAsync(SendFrameExtendedForResponseCallBack);
                    mSendAckNotify = false;
                }
                else
                {
                    PackNormalFrame(aFrameClass, DataFragment.Single, SessionMode.Unack);
                    SendFrameAsync(SendFrameCallBack);
                }
                return;
            }
            // The multi-frame path keeps the arrays and mode for the chunk loop and first sends an
            // empty normal frame marked Multiple to announce the session.
            mResponseParameters = aResponseParameters;
            mEspMode = aEspMode;

            mSendBufferLength = mPayloadOffset + 2;
            PackNormalFrame(aFrameClass, DataFragment.Multiple, aEspMode);
            SendFrameAsync(SendFrameForResponseCallBack);
        }

        private void SendFrameExtendedForResponseCallBack(EspBase o, AsyncResult ae)
        {
            if (ae.Error != AsyncError.None)
            {
                SendFrameCallBack(o, ae);
                return;
            }
            // One frame is read after the closing End frame, and the send callback then gets
            // success regardless of what that read returned.
            ReadFrameAsync(ReadFrameExtendedForResonseCallBack);
        }

        private void ReadFrameExtendedForResonseCallBack(EspBase o, AsyncResult ae, Frame af)
        {
            SendFrameCallBack(o, AsyncResult.Success());
        }

        private void SendFrameForResponseCallBack(EspBase o, AsyncResult ae)
        {
            if (ae.Error != AsyncError.None)
            {
                SendFrameCallBack(o, ae);
                return;
            }
            // initialize variables
            mLastFrameSeqNum = -1;
            mGroupNumCounter = 0;
            mByteCounter = 0;
            mSessionStatus = SessionStatus.Start;
            
            // In Unack mode each chunk waits for a request frame from the peer; in Ack mode chunks
            // are pushed without waiting.
            if (mEspMode == SessionMode.Unack)
                ReadFrameAsync(ReadFrameExtendedForResponseCallBack);
            else
                SendFrameExtendedForResponseAckCallBack(true);
        }

        private void ReadFrameExtendedForResponseCallBack(EspBase o, AsyncResult ae, Frame af)
        {
            // After the End chunk has gone out, the next read finishes the send with success
            // before any read error is looked at.
            if (mSessionStatus == SessionStatus.End)
            {
                SendFrameCallBack(o, AsyncResult.Success());
                return;
            }
            if (ae.Error != AsyncError.None)
            {
                SendFrameCallBack(o, ae);
                return;
            }
            if (af.FrameType != FrameType.Extended)
            {
                SendFrameCallBack(this, AsyncResult.Failure(AsyncError.UnexpectedResponse, "Unexpected frame received."));
                return;
            }

            // A request repeating the last sequence number resends the frame still in the send
            // buffer; the next number, such as 0 after 63, gets a new chunk; any other number
            // aborts the send.
            if (af.SequenceNo == mLastFrameSeqNum)
            {
                SendFrameExtendedForResponseAckCallBack(false);
                return;
            }
            if (af.SequenceNo == (mLastFrameSeqNum + 1) % 64)
            {
                SendFrameExtendedForResponseAckCallBack(true);
                return;
            }
            // abort inconsistent frames
            SendFrameCallBack(this, AsyncResult.Failure(AsyncError.UnexpectedResponse, "Extended frame request received with unexpected sequence number."));
        }

        private void SendFrameExtendedForResponseAckCallBack(bool aIncreseSeqNum)
        {
            if (aIncreseSeqNum)
            {
                mLastFrameSeqNum = ++mLastFrameSeqNum % 64;

                // The payload start is worked out from the sender ID here rather than taken from
                // mPayloadOffset: 4 with an empty ID, otherwise 4 plus its count plus one, so 8
                // for a 3-byte ID.
                int pos = 4 + (mSenderID.IsEmpty() ? 0 : mSenderID.Count + 1);
                int currCounter = 0;             // bytes Counter for current frame
                int counterByOld = 0;            // number of bytes sent, resume send response from this place
                byte[] val = null;

                // load data
                for (counterByOld = mGroupNumCounter; counterByOld < mResponseParameters.Count; counterByOld++)
                {
                    val = mResponseParameters[counterByOld];

                    // Each pass copies the smaller of what is left of the current array and the
                    // room left in the frame; a full frame stops the loop with mGroupNumCounter
                    // and mByteCounter marking where the next chunk resumes, otherwise the array
                    // is finished and the byte offset returns to 0.
                    int remainder = val.Length - mByteCounter;
                    int capacity = mMaxPayLoadLength - currCounter;

                    int counter = remainder > capacity ? capacity : remainder;

                    Array.Copy(val, mByteCounter, mSendBuffer, pos + currCounter, counter);

                    currCounter += counter;
                    mByteCounter += counter;

                    if (currCounter >= mMaxPayLoadLength)
                        break;

                    mByteCounter = 0;
                }
                // With a limit of 100 and arrays of 60 and 50 bytes, the first chunk takes all 60
                // plus 40 of the second and stops at array 1, byte 40; the second takes the last
                // 10, runs past the end and becomes End.
                mGroupNumCounter = counterByOld;
                mSendBufferLength = pos + currCounter + 2;
                // Every chunk but the last is marked Start, not Ongoing.
                mSessionStatus = (mGroupNumCounter >= mResponseParameters.Count) ? SessionStatus.End : SessionStatus.Start;

                PackExtendedFrame(mLastFrameSeqNum, mSessionStatus);
            }
            // With aIncreseSeqNum false nothing is repacked, so the previous frame is sent again
            // unchanged.
            SendFrameAsync(SendFrameExtendedForResponseCallBack2);
        }

        private void SendFrameExtendedForResponseCallBack2(EspBase o, AsyncResult ae)
        {
            // Unack mode waits for the next request; Ack mode reports the result once End has gone
            // out and otherwise builds and sends the next chunk right away.
            if (mEspMode == SessionMode.Unack)
                ReadFrameAsync(ReadFrameExtendedForResponseCallBack);
            else if (mSessionStatus == SessionStatus.End)
                SendFrameCallBack(o, ae);
            else
                SendFrameExtendedForResponseAckCallBack(true);
        }

        /// <summary>
        /// Final step of every send path; the result goes to the callback given to
        /// SendResponseAsync, or nowhere if that callback is null.
        /// </summary>
        private void SendFrameCallBack(EspBase o, AsyncResult ae)
        {
            if (mResponseSendCallBack != null)
                mResponseSendCallBack(o, ae);
        }
        #endregion
    }
}
