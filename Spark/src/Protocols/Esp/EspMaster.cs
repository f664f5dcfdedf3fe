/*
 * Drives the master side of an ESP exchange: it packs command parameters into frames, sends them
 * through the base class and reads back the device's response, with each step started from the
 * completion callback of the previous async send or read. A payload that fits one frame goes out
 * as a single normal frame. A larger one starts with a normal frame marked Multiple, waits for the
 * device's status reply, then streams extended frames numbered 0 to 63, with acknowledgements and
 * retries in Ack mode. Response reads follow the same pattern in reverse. All progress is kept in
 * instance fields, so starting a new call while one is in flight overwrites its state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Spark.Connections;

namespace Spark.Protocols.Esp
{
    /// <summary>
    /// Master to build and process ESP packets over asynchronous streams.
    /// This helps coordinate between the calling thread and async network threads.
    /// This class is not re-enterant and can only process one command/parameter request at a time
    /// </summary>
    public sealed class EspMaster : EspBase
    {
        private ParamSendCallBack mCommandSendCallBack;
        private ParamReadCallBack mResponseReadCallBack;
        /// <summary>
        /// The parameters of the last send, kept after sending because the read path copies Id and
        /// SubId from them, by position, into the read parameters when the counts match.
        /// </summary>
        private List<byte[]> mCommandParameters;
        /// <summary>
        /// Session mode of the current extended transfer; it is taken from the device's reply or
        /// from the first response frame, not from the caller's request.
        /// </summary>
        private SessionMode mSessionMode;
        /// <summary>
        /// Cursor into mCommandParameters for extended sends: -1 before the first frame is packed,
        /// equal to the count once every byte has been packed.
        /// </summary>
        private int mParameterIndex;
        /// <summary>
        /// Byte position inside the current parameter, carried over to the next frame when a
        /// parameter is split.
        /// </summary>
        private int mParameterOffset;
        /// <summary>
        /// Sequence number of the current extended frame; it starts at -1 so the first advance
        /// gives 0, then wraps from 63 to 0.
        /// </summary>
        private int mSequenceNo;
        private List<ReadParameter> mReadParameters = new List<ReadParameter>();
        private string mResponseMessage = null;
        private FrameClass mResponseFrameClass = FrameClass.GetParameter;
        private List<Frame> mFrames = new List<Frame>();
        private AsyncResult mResponseResult = AsyncResult.Success();
        /// <summary>
        /// Set when the final acknowledgement of an extended send already carried the response; the
        /// next ReadResponseAsync returns it without reading and clears the flag.
        /// </summary>
        private bool mResponseCached = false;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public EspMaster(IConnection aConnection, int aFrameSize)
            : this(aConnection, aFrameSize, 0)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public EspMaster(IConnection aConnection, int aFrameSize, int aMaxRetries)
            : base(aConnection, aFrameSize, aMaxRetries)
        {
        }

        /// <summary>
        /// This method is used to send a command parameter to a target device.
        /// Command parameters don't have any response. Command parameters can only
        /// be sent to server (target device).
        /// </summary>
        /// <param name="aCommandParameters">List of command parameters to be sent</param>
        /// <param name="aFrameClass">GetParameter|SetParameter|CommandParameter</param>
        /// <param name="aSessionMode">Ack|Unack</param>
        /// <param name="aResponseReadCallBack">Callback method to be invoked once read is complete</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SendCommandAsync(List<byte[]> aCommandParameters, FrameClass aFrameClass, SessionMode aSessionMode, ParamReadCallBack aResponseReadCallBack)
        {
            // Stored before sending because the response read only starts in
            // OnCommandSentForResponse, once the send has completed.
            mResponseReadCallBack = aResponseReadCallBack;
            SendCommandAsync(aCommandParameters, aFrameClass, aSessionMode, new ParamSendCallBack(OnCommandSentForResponse));
        }

        /// <summary>
        /// Chains the send into a read: a failed send goes to the read callback with a GetParameter
        /// frame class and no parameters, otherwise ReadResponseAsync runs and returns the cached
        /// response at once if the extended send already received it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnCommandSentForResponse(EspBase aSender, AsyncResult aResult)
        {
            if (aResult.Error != AsyncError.None)
            {
                RaiseResponseRead(aResult, FrameClass.GetParameter, null, null);
                return;
            }
            ReadResponseAsync(mResponseReadCallBack);
        }

        /// <summary>
        /// This method is used to send a command parameter to a target device.
        /// Command parameters don't have any response. Command parameters can only
        /// be sent to server (target device).
        /// </summary>
        /// <param name="aCommandParameters">List of command parameters to be sent</param>
        /// <param name="aFrameClass">GetParameter|SetParameter|CommandParameter</param>
        /// <param name="aSessionMode">Ack|Unack</param>
        /// <param name="aCommandSendCallBack">Callback method to be invoked once send is complete</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SendCommandAsync(List<byte[]> aCommandParameters, FrameClass aFrameClass, SessionMode aSessionMode, ParamSendCallBack aCommandSendCallBack)
        {
            mCommandSendCallBack = aCommandSendCallBack;
            mCommandParameters = aCommandParameters;
            // Reset per-command state so that frames, parameters or a cached response from an
            // earlier exchange are not mixed into this one.
            mFrames.Clear();
            mReadParameters.Clear();
            mResponseCached = false;
            mResponseMessage = null;
            // The total payload over all parameters picks the path: with mMaxPayLoadLength 10,
            // parameters of 4 and 5 bytes (9) go in one normal frame, while 6 and 8 bytes (14)
            // take the extended path.
            int length = 0;
            foreach (byte[] data in aCommandParameters)
                length += data.Length;
            if (length <= mMaxPayLoadLength)
            {
                //fits into a normal frame
                int index = mPayloadOffset;
                // Parameters are written back to back from mPayloadOffset, with no separators
                // between them.
                foreach (byte[] data in aCommandParameters)
                {
                    data.CopyTo(mSendBuffer, index);
                    index += data.Length;
                }
                mSendBufferLength = index + 2; //payload + CRC length
                PackNormalFrame(aFrameClass, DataFragment.Single, SessionMode.Unack); //session mode should be ignored in received normal frames
                // RaiseCommandSent is the send completion itself; a single frame gets no reply
                // handling here.
                SendFrameAsync(new FrameSendCallBack(RaiseCommandSent));
                return;
            }
            else
            {
                // Only Set and Command parameters may be split across frames, so an oversized Get
                // throws synchronously, before anything is sent.
                if (aFrameClass == FrameClass.GetParameter)
                    throw new InvalidOperationException("Get command cannot be sent in extended mode.");
                // The opening frame has no payload; through DataFragment.Multiple and the
                // requested session mode it only announces that extended frames follow.
                mSendBufferLength = mPayloadOffset + 2; //payload + CRC length
                PackNormalFrame(aFrameClass, DataFragment.Multiple, aSessionMode);
                SendFrameAsync(new FrameSendCallBack(OnExtendedRequestSent));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnExtendedRequestSent(EspBase aSender, AsyncResult aResult)
        {
            if (aResult.Error != AsyncError.None)
            {
                RaiseCommandSent(aSender, aResult);
                return;
            }
            // A failed send of the announcement ends the command; otherwise the device's reply
            // decides whether the transfer goes on.
            ReadFrameAsync(new FrameReadCallBack(OnExtendedRequestReply));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnExtendedRequestReply(EspBase aSender, AsyncResult aResult, Frame aFrame)
        {
            if (aResult.Error != AsyncError.None)
            {
                RaiseCommandSent(aSender, aResult);
                return;
            }
            // Only a normal StatusNotification frame with status Ok and DataFragment Multiple is
            // accepted; anything else ends the command with an error.
            if (aFrame.FrameType != FrameType.Normal || aFrame.FrameClass !=FrameClass.StatusNotification)
            {
                RaiseCommandSent(aSender, AsyncResult.Failure(AsyncError.UnexpectedResponse, "Unexpected frame received."));
                return;
            }
            EspStatus status = aFrame.GetEspStatus();
            if (status != EspStatus.Ok)
            {
                RaiseCommandSent(aSender, AsyncResult.Failure(Helper.ToAsyncError(status), "Target device is not ready."));
                return;
            }
            if (aFrame.DataFragment != DataFragment.Multiple)
            {
                RaiseCommandSent(aSender, AsyncResult.Failure(AsyncError.UnexpectedResponse, "Device doesn't support extended frames."));
                return;
            }
            // The device's session mode replaces the one the caller asked for and decides whether
            // each extended frame waits for an ack.
            mSessionMode = aFrame.SessionMode;
            // A parameter index of -1 marks that no frame has been packed yet, which lets the
            // first frame be tagged Start.
            mParameterIndex = -1;
            mParameterOffset = 0;
            mSequenceNo = -1;
            SendNextExtendedFrame(true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SendNextExtendedFrame(bool aNext)
        {
            // aNext true packs a new frame and advances the sequence; false resends the frame
            // still held in mSendBuffer and counts one retry.
            if (aNext)
            {
                mRetryIndex = 0;
                mSequenceNo = (mSequenceNo + 1) % 64; //0 to 63

                // All parameters were sent in earlier frames; in Ack mode a closing frame is still
                // owed, numbered one past the last frame sent.
                if (mParameterIndex >= mCommandParameters.Count)
                {
                    if (mSessionMode == SessionMode.Ack)
                    {
                        mSendBufferLength = mPayloadOffset + 2; //payload + CRC length
                        PackExtendedFrame(mSequenceNo, SessionStatus.Closed); // sending closed session
                        SendFrameAsync(new FrameSendCallBack(OnSendSessionClosed));
                        return;
                    }
                    else
                    {
                        RaiseCommandSent(this, AsyncResult.Success());
                        return;
                    }
                }
                // The payload is written 4 bytes in, plus the sender ID length and one more byte
                // when mSenderID has an array.
                int index = 4 + (mSenderID.Array == null ? 0 : (mSenderID.Count + 1));
                int length = 0;

                int paramIndex = (mParameterIndex == -1 ? 0 : mParameterIndex);
                // Fills up to mMaxPayLoadLength, splitting a parameter where needed: with a limit
                // of 10 and parameters of 6 and 8 bytes, frame 0 takes all 6 bytes and the first 4
                // of the second (Start, offset 4), frame 1 takes the last 4 (End), and the next
                // call finds the index at the count and closes or finishes.
                while (paramIndex < mCommandParameters.Count)
                {
                    byte[] data = mCommandParameters[paramIndex];
                    int remaining = data.Length - mParameterOffset;
                    int space = mMaxPayLoadLength - length;
                    int count = remaining > space ? space : remaining;
                    Array.Copy(data, mParameterOffset, mSendBuffer, index + length, count);
                    length += count;
                    mParameterOffset += count;
                    // When a parameter ends exactly at the limit, the loop breaks without
                    // advancing, so the next frame first copies zero bytes from it and then moves
                    // on; if that was the last parameter, the End frame carries no payload.
                    if (length >= mMaxPayLoadLength)
                        break;
                    else
                    {
                        paramIndex = paramIndex + 1;
                        mParameterOffset = 0;
                    }
                }
                // End when every parameter has been consumed; Start when this frame began a new
                // parameter (paramIndex moved past the stored index, including the first frame
                // where the stored index is -1); otherwise Ongoing, meaning the frame continues a
                // parameter split from the previous frame.
                SessionStatus sessionStatus = (paramIndex >= mCommandParameters.Count ? SessionStatus.End : paramIndex > mParameterIndex ? SessionStatus.Start : SessionStatus.Ongoing);
                mParameterIndex = paramIndex;
                mSendBufferLength = index + length + 2; //payload + CRC length
                PackExtendedFrame(mSequenceNo, sessionStatus);
            }
            else
                mRetryIndex++;

            // New frames and resends both go straight to the connection, so a resend repeats the
            // packed bytes unchanged.
            mConnection.SendAsync(mSendBuffer, 0, mSendBufferLength, new SendCallBack(OnExtendedFrameSent));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnSendSessionClosed(EspBase aSender, AsyncResult aResult)
        {
            // The send result of the closing frame is not checked; the command is reported as sent
            // successfully.
            RaiseCommandSent(aSender, AsyncResult.Success());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnExtendedFrameSent(IConnection aConnection, AsyncResult aResult)
        {
            if (aResult.Error != AsyncError.None)
            {
                RaiseCommandSent(this, aResult);
                return;
            }
            // In Unack mode the next frame goes out as soon as this one is written; in Ack mode
            // each frame waits for the device's extended ack.
            if (mSessionMode == SessionMode.Unack)
            {
                SendNextExtendedFrame(true);
                return;
            }
            ReadFrameAsync(new FrameReadCallBack(OnExtendedFrameAck));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnExtendedFrameAck(EspBase aSender, AsyncResult aResult, Frame aFrame)
        {
            // A corrupted ack resends the same frame while retries remain; once they are used up,
            // the CRC error is reported.
            if (aResult.Error == AsyncError.CrcMismatch && mRetryIndex < MaxRetries)
            {
                SendNextExtendedFrame(false);
                return;
            }
            if (aResult.Error != AsyncError.None)
            {
                RaiseCommandSent(aSender, aResult);
                return;
            }
            // A status notification in place of an ack means the device ended the session; a
            // one-byte payload is shown as its EspStatus name, any other length as Unknown.
            if (aFrame.FrameType == FrameType.Normal && aFrame.FrameClass == FrameClass.StatusNotification)
            {
                string reason = "Unknown";
                if (aFrame.PayLoad.Count == 1)
                    reason = ((EspStatus)aFrame.PayLoad.Array[aFrame.PayLoad.Offset]).ToString();
                RaiseCommandSent(aSender, AsyncResult.Failure(AsyncError.UnexpectedResponse, string.Format("Session aborted by target device. Reason: {0}", reason)));
                return;
            }
            if (aFrame.FrameType != FrameType.Extended)
            {
                RaiseCommandSent(aSender, AsyncResult.Failure(AsyncError.UnexpectedResponse, String.Format("Unexpected frame received. Expecting extended frame. Received FrameType: {0}", aFrame.FrameType)));
                return;
            }

            // The device's ack to the End frame carries its response, which is processed now as a
            // ParameterAck so ReadResponseAsync can return it without another read.
            if (aFrame.SessionStatus == SessionStatus.End) //final frame
            {
                mFrames.Add(aFrame);
                mResponseFrameClass = FrameClass.ParameterAck; //Only parameter frames are sent in multiple fragments
                // At this point mFrames holds only this ack frame, since it was cleared when the
                // command started and nothing else is added during an extended send.
                ProcessFrames(mResponseFrameClass, mFrames, ref mResponseResult, ref mResponseMessage, ref mReadParameters);
                if (mReadParameters.Count == mCommandParameters.Count)
                {
                    for (int i = 0; i < mReadParameters.Count; i++)
                        mReadParameters[i].UpdateIdAndSubId(SendParameter.GetId(mCommandParameters[i]), SendParameter.GetSubId(mCommandParameters[i]));
                }
                mResponseCached = true; //response is cached here, so user doesn't have to wait twice, a separate read is not required
            }

            // A matching sequence number confirms the frame and moves on, and after the End frame
            // that next call sends the closing frame or finishes; a mismatch resends the same
            // frame until MaxRetries, then fails.
            if (aFrame.SequenceNo == mSequenceNo)
            {
                SendNextExtendedFrame(true);
                return;
            }
            if (mRetryIndex < MaxRetries)
            {
                SendNextExtendedFrame(false);
                return;
            }
            RaiseCommandSent(aSender, AsyncResult.Failure(AsyncError.ProtocolViolation, "Unable to synchronize with slave."));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RaiseCommandSent(EspBase aSender, AsyncResult aResult)
        {
            // This instance is always passed as the sender, not aSender; with no callback set the
            // completion is dropped.
            if (mCommandSendCallBack != null)
                mCommandSendCallBack(this, aResult); //Send command request completed
        }

        /// <summary>
        /// Reads all parameters in the current frame
        /// </summary>
        /// <param name="aResponseReadCallBack">Callback method to be invoked once read is complete</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReadResponseAsync(ParamReadCallBack aResponseReadCallBack)
        {
            mResponseReadCallBack = aResponseReadCallBack;
            // A cached response is delivered synchronously on the calling thread, before this
            // method returns.
            if (mResponseCached)
            {
                //result is cached
                RaiseResponseRead(mResponseResult, mResponseFrameClass, mResponseMessage, mReadParameters);
                mResponseCached = false;
                return;
            }
            // A fresh read drops earlier frames, and GetParameter is the frame class reported if
            // the first read fails.
            mFrames.Clear();
            mResponseFrameClass = FrameClass.GetParameter;
            ReadFrameAsync(new FrameReadCallBack(OnResponseFrameRead));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnResponseFrameRead(EspBase aSender, AsyncResult aResult, Frame aFrame)
        {
            if (aResult.Error != AsyncError.None)
            {
                RaiseResponseRead(aResult, mResponseFrameClass, null, null);
                return;
            }
            // The first response frame must be normal; its frame class and session mode govern the
            // rest of the read, and DataFragment Single means the response is already complete.
            if (aFrame.FrameType != FrameType.Normal)
            {
                RaiseResponseRead(AsyncResult.Failure(AsyncError.UnexpectedResponse, "Unexpected frame received."), mResponseFrameClass, null, null);
                return;
            }
            mFrames.Add(aFrame);
            
            mResponseFrameClass = aFrame.FrameClass;
            mSessionMode = aFrame.SessionMode; 
            if (aFrame.DataFragment == DataFragment.Single)
            {
                //normal single frame
                CompleteRead();
                return;
            }
            // The sequence starts at -1 so the first extended frame expected is number 0.
            mSequenceNo = -1;
            ReadNextExtendedFrame(true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReadNextExtendedFrame(bool aNext)
        {
            // In Ack mode the master asks for each frame by sending an extended Start frame with
            // the expected sequence number before reading; in Unack mode it just reads. aNext
            // false keeps the sequence and counts one retry.
            if (aNext)
            {
                mRetryIndex = 0;
                mSequenceNo = (mSequenceNo + 1) % 64; //0 to 63
            }
            else
                mRetryIndex++;
            if (mSessionMode == SessionMode.Ack)
            {
                mSendBufferLength = mPayloadOffset + 2; //payload + CRC length
                PackExtendedFrame(mSequenceNo, SessionStatus.Start);
                SendFrameAsync(new FrameSendCallBack(OnReadAckSent));
            }
            else
            {
                ReadFrameAsync(new FrameReadCallBack(OnExtendedResponseFrameRead));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnReadAckSent(EspBase aSender, AsyncResult aResult)
        {
            if (aResult.Error != AsyncError.None)
            {
                RaiseResponseRead(aResult, mResponseFrameClass, null, null);
                return;
            }
            ReadFrameAsync(new FrameReadCallBack(OnExtendedResponseFrameRead));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnExtendedResponseFrameRead(EspBase aSender, AsyncResult aResult, Frame aFrame)
        {
            // CRC errors are retried by asking again for the same sequence number, and only in Ack
            // mode, where the master sends that request.
            if (aResult.Error == AsyncError.CrcMismatch && mSessionMode == SessionMode.Ack && mRetryIndex < MaxRetries)
            {
                ReadNextExtendedFrame(false);
                return;
            }
            if (aResult.Error != AsyncError.None)
            {
                RaiseResponseRead(aResult, mResponseFrameClass, null, null);
                return;
            }
            if (aFrame.FrameType != FrameType.Extended)
            {
                RaiseResponseRead(AsyncResult.Failure(AsyncError.UnexpectedResponse, "Unexpected frame received."), mResponseFrameClass, null, null);
                return;
            }
            if (aFrame.SequenceNo != mSequenceNo)
            {
                // In Ack mode a wrong sequence number is asked for again until MaxRetries is used up;
                // otherwise it is fatal.
                if (mSessionMode == SessionMode.Ack && mRetryIndex < MaxRetries)
                {
                    ReadNextExtendedFrame(false);
                    return;
                }
                else
                {
                    RaiseResponseRead(AsyncResult.Failure(AsyncError.UnexpectedResponse, "Extended frame with unexpected sequence number received."), mResponseFrameClass, null, null);
                    return;
                }
            }
            // Frames are collected in order until one has SessionStatus End.
            mFrames.Add(aFrame);
            if (aFrame.SessionStatus != SessionStatus.End)
            {
                ReadNextExtendedFrame(true);
                return;
            }
            if (mSessionMode == SessionMode.Ack)
            {
                mSendBufferLength = mPayloadOffset + 2; //payload + CRC length
                // The closing frame uses the next sequence number, wrapped after 63 to 0.
                PackExtendedFrame((mSequenceNo + 1) % 64, SessionStatus.Closed); //closing session
                SendFrameAsync(new FrameSendCallBack(OnReadSessionClosed));
            }
            else
            {
                CompleteRead();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnReadSessionClosed(EspBase aSender, AsyncResult aResult)
        {
            // The send result of the closing frame is not checked; the collected frames are
            // processed either way.
            CompleteRead();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CompleteRead()
        {
            // ProcessFrames fills the result, message and parameter list from every collected
            // frame, the first normal frame included.
            ProcessFrames(mResponseFrameClass, mFrames, ref mResponseResult, ref mResponseMessage, ref mReadParameters);
            // Ids are copied only when the counts match, pairing the i-th read parameter with the
            // i-th command parameter; otherwise the parameters keep what ProcessFrames gave them.
            if (mReadParameters.Count == mCommandParameters.Count)
            {
                for (int i = 0; i < mReadParameters.Count; i++)
                    mReadParameters[i].UpdateIdAndSubId(SendParameter.GetId(mCommandParameters[i]), SendParameter.GetSubId(mCommandParameters[i]));
            }
            RaiseResponseRead(mResponseResult, mResponseFrameClass, mResponseMessage, mReadParameters); //reading completed
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RaiseResponseRead(AsyncResult aResult, FrameClass aFrameClass, string aMessage, List<ReadParameter> aParameters)
        {
            // With no callback set, the result is dropped.
            if (mResponseReadCallBack != null)
                mResponseReadCallBack(this, aResult, aFrameClass, aMessage, aParameters);
        }
    }
}
