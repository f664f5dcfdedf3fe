/*
 * Carries application and handshake data over an underlying IConnection as TLS 1.2 records, with
 * no cipher or with AES-128-GCM or AES-128-CBC plus HMAC-SHA256. Outgoing data is split into
 * fragments of at most txFragment bytes, and each fragment is copied after the header in txBuffer,
 * encoded in place and written to the connection. Incoming records are read header-first into
 * rxBuffer, decoded in place, and their plaintext is kept there so later reads can drain it piece
 * by piece. Sync and async paths share these buffers, sequence numbers and cipher objects, and
 * each async path allows only one request at a time through an Interlocked flag. Subclasses drive
 * the handshake with the protected Send, Read and ReadHandshakeMessage helpers and switch keys
 * with ChangeTxCipherSpec and ChangeRxCipherSpec.
 */
using System;
using System.Threading;
using Spark.Connections;
using Spark.Extensions;
using Spark.Security;

namespace Spark.Protocols.Tls
{
	public abstract class TlsBase : IConnection, IProtocol, IDisposable
	{
        /// <summary>
        /// Holds one pending ReadAsync request between callbacks. Count may be -1, which means take
        /// whatever plaintext remains in the current record and then finish.
        /// </summary>
        private class ReadState
        {
            public ContentType ContentType;
            public byte[] Buffer;
            public int Offset;
            public int Count;
            public ReadCallBack ReadCallback;
            public AsyncResult AsyncResult;
            public int BytesRead;
            /// <summary>
            /// Starts a request with a success result and zero bytes read, so a request that
            /// completes without error reports success.
            /// </summary>
            public void Read(ContentType contentType, byte[] buffer, int offset, int count, ReadCallBack readCallback)
            {
                ContentType = contentType;
                Buffer = buffer;
                Offset = offset;
                Count = count;
                ReadCallback = readCallback;
                AsyncResult = AsyncResult.Success();
                BytesRead = 0;
            }

            /// <summary>
            /// Resets to the idle state so finished requests hold no references to caller buffers
            /// or callbacks.
            /// </summary>
            public void Clear()
            {
                ContentType = ContentType.Alert;
                Buffer = null;
                Offset = 0;
                Count = 0;
                ReadCallback = null;
                AsyncResult = AsyncResult.Success();
                BytesRead = 0;
            }
        }

        /// <summary>
        /// Holds one pending SendAsync request. Offset and Count move forward as each fragment is
        /// queued, so Count reaches 0 when the last fragment has been handed to the connection.
        /// </summary>
        private class WriteState
        {
            public ContentType ContentType;
            public byte[] Buffer;
            public int Offset;
            public int Count;
            public SendCallBack SendCallback;
            public AsyncResult AsyncResult;
            public void Send(ContentType contentType, byte[] buffer, int offset, int count, SendCallBack sendCallback)
            {
                ContentType = contentType;
                Buffer = buffer;
                Offset = offset;
                Count = count;
                SendCallback = sendCallback;
                AsyncResult = AsyncResult.Success();
            }
            public void Clear()
            {
                ContentType = ContentType.Alert;
                Buffer = null;
                Offset = 0;
                Count = 0;
                SendCallback = null;
                AsyncResult = AsyncResult.Success();
            }
        }

        /// <summary>
        /// Holds the caller's buffer and callback for one ReadHandshakeMessageAsync call while its
        /// header and body reads are in flight.
        /// </summary>
        private class HandshakeMessageReader
        {
            public byte[] Buffer;
            public TlsCallBack CallBack;
            public AsyncResult AsyncResult;
            public void ReadMessage(byte[] buffer, TlsCallBack callback)
            {
                Buffer = buffer;
                CallBack = callback;
                AsyncResult = AsyncResult.Success();
            }

            public void Clear()
            {
                Buffer = null;
                CallBack = null;
                AsyncResult = AsyncResult.Success();
            }
        }

		/// <summary>
		/// Busy flags for the async read, async send and async handshake-read paths: 0 means idle
		/// and 1 means in use. They are set with Interlocked.CompareExchange and cleared just
		/// before the completion callback runs.
		/// </summary>
		private int readStatus;
		private int writeStatus;
		private int readHandshakeStatus;

        private ReadState readState;
        private WriteState writeState;
        private HandshakeMessageReader handshakeReader;

		/// <summary>
		/// Underlying transport that carries the encoded records.
		/// </summary>
		private IConnection connection;

		/// <summary>
		/// Per-direction record sequence numbers, used in the GCM additional data and in the CBC
		/// MAC input. Each one resets to 0 whenever its cipher spec changes.
		/// </summary>
		private ulong rxSeqNum;
		private ulong txSeqNum;

        /// <summary>
        /// Record work buffers, each sized by the FragmentLength setter. txBuffer keeps the
        /// protocol version at bytes 1-2 from construction onward. rxBuffer keeps the current
        /// decoded record until it is drained.
        /// </summary>
        private byte[] txBuffer;
        private byte[] rxBuffer;
        /// <summary>
        /// Additional authenticated data for GCM: 8-byte sequence number followed by the 5-byte
        /// record header.
        /// </summary>
        private byte[] txAad;
        private byte[] rxAad;
        /// <summary>
        /// GCM nonce: 4-byte implicit salt from the key block plus 8-byte explicit part. The CBC
        /// send path instead uses ivTxBuffer first to hold the sequence number and then as the
        /// random IV.
        /// </summary>
        private byte[] ivTxBuffer;
        private byte[] ivRxBuffer;
        /// <summary>
        /// CBC receive scratch: holds the 8-byte sequence number for the MAC input, then the
        /// computed 32-byte MAC that is compared with the received one.
        /// </summary>
        private byte[] tag;

        private CipherSuite txCipherSuite;
        private CipherSuite rxCipherSuite;

        private IAuthEncAlgorithm txAuthenticatedCipher;
        private IAuthEncAlgorithm rxAuthenticatedCipher;

        private IAuthAlgorithm txHmac;
        private IAuthAlgorithm rxHmac;

        private IBlockEncAlgorithm txCipher;
        private IBlockEncAlgorithm rxCipher;

        /// <summary>
        /// Offset in the record buffer where plaintext starts: 5 for the plain header, 13 after a
        /// GCM explicit nonce, 21 after a CBC IV.
        /// </summary>
        private int txHeaderLength;
        private int rxHeaderLength;
        /// <summary>
        /// txFragment is the largest plaintext chunk per outgoing record. rxFragment is the count
        /// of decoded bytes still unread in rxBuffer, starting at rxFragmentOffset. Reads fetch a
        /// new record only when rxFragment is 0.
        /// </summary>
        private int txFragment;
        private int rxFragment;
        private int rxFragmentOffset;

        private ContentType rxContentType;
        private FragmentLength fragementLength;

        private LogHandler logHandler;
        private Action feedWatchdog;

        private bool isDisposed;

		/// <summary>
		/// Installs the null cipher spec in both directions before the FragmentLength setter
		/// allocates the buffers, then writes the TLS 1.2 version into txBuffer. No later step
		/// overwrites those two bytes, so every outgoing header carries the version.
		/// </summary>
		protected TlsBase(IConnection connection, FragmentLength preferredFragmentLength)
		{
			this.connection = connection;

			this.txBuffer = this.rxBuffer = null;

            this.ChangeRxCipherSpec(CipherSuite.TLS_NULL_WITH_NULL_NULL, null, true);
            this.ChangeTxCipherSpec(CipherSuite.TLS_NULL_WITH_NULL_NULL, null, true);

            this.rxFragmentOffset = 0;
            this.rxFragment = 0;

            this.rxContentType = ContentType.Alert;

            this.readStatus = this.writeStatus = this.readHandshakeStatus = 0;
            this.readState = new ReadState();
            this.writeState = new WriteState();
            this.handshakeReader = new HandshakeMessageReader();

			this.FragmentLength = preferredFragmentLength;

			Spark.Extensions.BufferUtils.WriteUInt16_BE(this.txBuffer, 1, (ushort)ProtocolVersion.Tls12);
		}

		/// <summary>
		/// Switches outgoing protection and restarts txSeqNum at 0. keyMaterial follows the TLS 1.2
		/// key block order: client MAC key, server MAC key, client key, server key, client IV,
		/// server IV. The isClient flag picks this side's write half of each pair.
		/// </summary>
		protected AsyncResult ChangeTxCipherSpec(CipherSuite cipherSuite, byte[] keyMaterial, bool isClient)
		{
			this.WriteLog(this, LogItemType.Message, "Changing Tx Cipher Suite to {0}", cipherSuite);

			this.txSeqNum = 0;
			this.txCipherSuite = cipherSuite;
			switch (this.txCipherSuite)
			{
				case CipherSuite.TLS_NULL_WITH_NULL_NULL:
					this.txAuthenticatedCipher = null;
                    this.ivTxBuffer = this.txAad = null;
					this.txCipher = null;
					this.txHmac = null;
					this.txHeaderLength = 5;
					break;
				
                // GCM key block, with no MAC keys: 16-byte keys at 0 (client) and 16 (server),
                // then 4-byte salts at 32 and 36. Only the first 4 nonce bytes come from the key
                // block; the last 8 are set per record.
                case CipherSuite.TLS_ECDHE_ECDSA_WITH_AES_128_GCM_SHA256:
					this.txAuthenticatedCipher = new AuthEncAesGcmOpenssl();
					this.txAuthenticatedCipher.Init(CryptoMode.Encrypt, keyMaterial, 0 + (isClient ? 0 : 16), 16);
					this.ivTxBuffer = new byte[12];
					Buffer.BlockCopy(keyMaterial, 32 + (isClient ? 0 : 4), ivTxBuffer, 0, 4);
					this.txAad = new byte[13];
					this.txHeaderLength = 8 + 5;
					break;

				// CBC key block: 32-byte HMAC keys at 0 and 32, 16-byte AES keys at 64 and 80. The
				// header length of 21 leaves room for the 16-byte per-record IV after the 5-byte
				// header.
				case CipherSuite.TLS_ECDHE_ECDSA_WITH_AES_128_CBC_SHA256:
					this.txHmac = new AuthHmacSha256Native();
					this.txHmac.Init(keyMaterial, 0 + (isClient ? 0 : 32), 32);
					this.txCipher = new BlockEncAesNative();
					this.txCipher.Init(CryptoMode.Encrypt, keyMaterial, 64 + (isClient ? 0 : 16), 16);
					this.ivTxBuffer = new byte[16];
					this.txHeaderLength = 16 + 5;
					break;

				default:
					return AsyncResult.Failure(AsyncError.NotSupported, string.Format("Send cipher suite '{0}' is not supported.", this.txCipherSuite));
			}

			return AsyncResult.Success();
		}

        /// <summary>
        /// Mirror of ChangeTxCipherSpec for incoming records. It reads the peer's write keys, so a
        /// client takes the server half of each pair (offset 16, 36, 32 or 80) and a server takes
        /// the client half.
        /// </summary>
        protected AsyncResult ChangeRxCipherSpec(CipherSuite cipherSuite, byte[] keyMaterial, bool isClient)
        {
            this.WriteLog(this, LogItemType.Message, "Changing Rx Cipher Suite to {0}", cipherSuite);

            this.rxSeqNum = 0;
            this.rxCipherSuite = cipherSuite;
            switch (this.rxCipherSuite)
            {
                case CipherSuite.TLS_NULL_WITH_NULL_NULL:
                    this.rxAuthenticatedCipher = null;
                    this.ivRxBuffer = this.rxAad = this.tag = null;
                    this.rxCipher = null;
                    this.rxHmac = null;
                    this.rxHeaderLength = 5;
                    break;

                case CipherSuite.TLS_ECDHE_ECDSA_WITH_AES_128_GCM_SHA256:
                    this.rxAuthenticatedCipher = new AuthEncAesGcmOpenssl();
                    this.rxAuthenticatedCipher.Init(CryptoMode.Decrypt, keyMaterial, 0 + (isClient ? 16 : 0), 16);
                    this.ivRxBuffer = new byte[12];
                    Buffer.BlockCopy(keyMaterial, 32 + (isClient ? 4 : 0), ivRxBuffer, 0, 4);
                    this.rxAad = new byte[13];
                    this.tag = null;
                    this.rxHeaderLength = 8 + 5;
                    break;

                case CipherSuite.TLS_ECDHE_ECDSA_WITH_AES_128_CBC_SHA256: 
                    this.rxHmac = new AuthHmacSha256Native();
                    this.rxHmac.Init(keyMaterial, 0 + (isClient ? 32 : 0), 32);
                    this.tag = new byte[32];
                    this.rxCipher = new BlockEncAesNative();
                    this.rxCipher.Init(CryptoMode.Decrypt, keyMaterial, 64 + (isClient ? 16 : 0), 16);
                    this.rxHeaderLength = 16 + 5;
                    break;

                default:
                    return AsyncResult.Failure(AsyncError.NotSupported, string.Format("Read cipher suite '{0}' is not supported.", this.rxCipherSuite));
            }

            return AsyncResult.Success();
        }


        /// <summary>
        /// Encrypts the fragment already placed at txHeaderLength in txBuffer. outputLength is the
        /// record body length to send after the 5-byte header. With the null suite the plaintext
        /// goes out unchanged.
        /// </summary>
        private AsyncResult EncodeFragment(int dataLength, out int outputLength)
        {
            outputLength = 0;

            switch (this.txCipherSuite)
            {
                case CipherSuite.TLS_NULL_WITH_NULL_NULL:
                    outputLength = dataLength;
                    break;

                case CipherSuite.TLS_ECDHE_ECDSA_WITH_AES_128_GCM_SHA256:
                    this.AesGcmSendFragment(dataLength, out outputLength);
                    break;

                case CipherSuite.TLS_ECDHE_ECDSA_WITH_AES_128_CBC_SHA256:
                    this.AesCbcSendFragment(dataLength, out outputLength);
                    break;

                default:
                    return AsyncResult.Failure(AsyncError.NotSupported, string.Format("Send cipher suite '{0}' is not supported.", this.txCipherSuite));
            }

            return AsyncResult.Success();
        }

        /// <summary>
        /// The AAD takes the header while its length field still holds the plaintext length written
        /// by the caller, and only then is the length rewritten to the ciphertext size. The tag
        /// goes right after the ciphertext, and the random explicit nonce is copied to bytes 5-12.
        /// Example: 100 bytes of data give a body of 100 + 8 + 16 = 124.
        /// </summary>
        private AsyncResult AesGcmSendFragment(int dataLength, out int outputLength)
        {
            BufferUtils.WriteUInt64_BE(this.txAad, 0, this.txSeqNum);
            this.txSeqNum++;
            Buffer.BlockCopy(this.txBuffer, 0, this.txAad, 8, 5);

            PrngNative.GetBytes(this.ivTxBuffer, 4, 8);

            this.txAuthenticatedCipher.Begin(this.txAad, 0, this.txAad.Length, this.ivTxBuffer, 0, this.ivTxBuffer.Length);
            int bytesWritten = this.txAuthenticatedCipher.Update(this.txBuffer, this.txHeaderLength, dataLength, this.txBuffer, this.txHeaderLength);
            this.txAuthenticatedCipher.End(this.txBuffer, this.txHeaderLength + bytesWritten, this.txBuffer, this.txHeaderLength + dataLength, 16);

            Buffer.BlockCopy(this.ivTxBuffer, 4, this.txBuffer, 5, 8);

            outputLength = dataLength + 8 + 16;

            Spark.Extensions.BufferUtils.WriteUInt16_BE(this.txBuffer, 3, (ushort)outputLength);
            return AsyncResult.Success();
        }

        /// <summary>
        /// MAC-then-encrypt: the HMAC covers sequence number, header and plaintext and is written
        /// straight after the plaintext. The plaintext and MAC (dataLength + 32) are then
        /// CBC-encrypted in place with TLS padding under a fresh random IV. That IV is written to
        /// bytes 5-20 in front of the ciphertext.
        /// </summary>
        private AsyncResult AesCbcSendFragment(int dataLength, out int outputLength)
        {
            this.txHmac.Begin();

            // The sequence number is staged in ivTxBuffer only as MAC input. The random IV
            // overwrites it below, after the MAC has been computed.
            BufferUtils.WriteUInt64_BE(this.ivTxBuffer, 0, this.txSeqNum);
            this.txSeqNum++;
            this.txHmac.Update(this.ivTxBuffer, 0, 8);
            this.txHmac.Update(this.txBuffer, 0, 5);
            this.txHmac.Update(this.txBuffer, 5 + 16, dataLength);
            this.txHmac.End(this.txBuffer, 5 + 16 + dataLength);

            PrngNative.GetBytes(this.ivTxBuffer);
            int bytesWritten = this.txCipher.EncryptCbc(PaddingMode.Tls12, this.ivTxBuffer, 0, this.txBuffer, 5 + 16, dataLength + 32, this.txBuffer, 5 + 16);
            
            Buffer.BlockCopy(this.ivTxBuffer, 0, this.txBuffer, 5, 16);

            // Example: 100 data bytes plus a 32-byte MAC make 132. If the padded ciphertext
            // returned is 144 bytes, the body is 16 + 144 = 160.
            outputLength = 16 + bytesWritten;
            Spark.Extensions.BufferUtils.WriteUInt16_BE(this.txBuffer, 3, (ushort)outputLength);
            return AsyncResult.Success();
        }

        /// <summary>
        /// Blocking send. It splits the data into records of at most txFragment bytes and sends
        /// each one before building the next, all in the one txBuffer. A count of 0 sends nothing.
        /// An encoding failure throws InvalidOperationException after earlier fragments have
        /// already gone out.
        /// </summary>
        protected void Send(ContentType contentType, byte[] buffer, int offset, int count)
        {
			BufferUtils.WriteUInt8(this.txBuffer, 0, (byte)contentType);

			while (count > 0)
			{
				this.NotifyWatchdog();

                int bytesToWrite = Math.Min(this.txFragment, count);
                // The header length is set to the plaintext size first, because the GCM and CBC
                // encoders read it into their AAD or MAC before replacing it.
                Spark.Extensions.BufferUtils.WriteUInt16_BE(this.txBuffer, 3, (ushort)bytesToWrite);

                Buffer.BlockCopy(buffer, offset, this.txBuffer, this.txHeaderLength, bytesToWrite);

                int fragmentLength;
                AsyncResult result = this.EncodeFragment(bytesToWrite, out fragmentLength);
                if (result.Error != AsyncError.None)
                {
                    throw new InvalidOperationException(result.Message);
                }

                this.connection.Send(this.txBuffer, 0, 5 + fragmentLength);

                count -= bytesToWrite;
                offset += bytesToWrite;
			}
		}

        /// <summary>
        /// Starts a chunked async send. If another send holds writeStatus, the caller gets a
        /// SystemBusy failure on a thread-pool thread rather than inline. The content type byte is
        /// written once, since later fragments change only the length field and body of txBuffer.
        /// </summary>
        protected void SendAsync(ContentType contentType, byte[] buffer, int offset, int count, SendCallBack sendCallBack)
		{
			if (Interlocked.CompareExchange(ref this.writeStatus, 1, 0) != 0)
			{
                ThreadPool.QueueUserWorkItem(delegate(object o) { if (sendCallBack != null) sendCallBack(null, AsyncResult.Failure(AsyncError.SystemBusy, "Another send request is already in progress.")); });
                return;
			}

            this.writeState.Send(contentType, buffer, offset, count, sendCallBack);

            BufferUtils.WriteUInt8(this.txBuffer, 0, (byte)contentType);
            this.WriteSendNextFragment();
		}

        /// <summary>
        /// Sends one fragment per call and continues from AsyncSendNextFragment when the connection
        /// finishes, so txBuffer is never reused while a send is pending. The request completes
        /// with success when Count reaches 0, including a request that started with count 0.
        /// </summary>
        private void WriteSendNextFragment()
        {
            if (this.writeState.Count == 0)
            {
                this.writeState.AsyncResult = AsyncResult.Success();
                this.WriteSendComplete();
                return;
            }

            this.NotifyWatchdog();

			int bytesToWrite = Math.Min(this.writeState.Count, this.txFragment);
			Spark.Extensions.BufferUtils.WriteUInt16_BE(this.txBuffer, 3, (ushort)bytesToWrite);

			Buffer.BlockCopy(this.writeState.Buffer, this.writeState.Offset, this.txBuffer, this.txHeaderLength, bytesToWrite);
            
			this.writeState.Offset += bytesToWrite;
			this.writeState.Count  -= bytesToWrite;

            // Logs the plaintext before EncodeFragment encrypts txBuffer in place.
            this.WriteLog(this, LogItemType.Sent, this.writeState.ContentType, this.txBuffer, this.txHeaderLength, bytesToWrite);

            int fragmentLength = 0;
            AsyncResult result = this.EncodeFragment(bytesToWrite, out fragmentLength);
            if (result.Error != AsyncError.None)
            {
                this.writeState.AsyncResult = result;
                this.WriteSendComplete();
                return;
            }

            this.connection.SendAsync(this.txBuffer, 0, 5 + fragmentLength, AsyncSendNextFragment);
		}
        
        /// <summary>
        /// Completion handler for each record write: it stops the chain on a transport error,
        /// otherwise it sends the next fragment.
        /// </summary>
        private void AsyncSendNextFragment(IConnection con, AsyncResult result)
        {
            if (result.Error != AsyncError.None)
            {
                this.WriteLog(this, LogItemType.Error, "Failed to send TLS Record asynchronously. {0} - {1}", result.Error, result.Message);
                this.writeState.AsyncResult = result;
                this.WriteSendComplete();
                return;
            }

            this.WriteSendNextFragment();
        }

        /// <summary>
        /// Captures callback and result before clearing the state and releasing writeStatus. This
        /// lets the callback start a new SendAsync without getting SystemBusy.
        /// </summary>
        private void WriteSendComplete()
        {
            SendCallBack callback = this.writeState.SendCallback;
            AsyncResult result = this.writeState.AsyncResult;

            this.writeStatus = 0;
            this.writeState.Clear();

            if (callback != null)
            {
                callback(this, result);
            }
        }

        /// <summary>
        /// Decrypts and verifies the record body in rxBuffer in place. On success outputLength is
        /// the plaintext length starting at rxHeaderLength, and the header length field has been
        /// rewritten to that value for the encrypted suites.
        /// </summary>
        private AsyncResult DecodeFragment(int fragmentLength, out int outputLength)
        {
            outputLength = 0;

            switch (this.rxCipherSuite)
            {
                case CipherSuite.TLS_NULL_WITH_NULL_NULL:
                    outputLength = fragmentLength;
                    return AsyncResult.Success();

                case CipherSuite.TLS_ECDHE_ECDSA_WITH_AES_128_GCM_SHA256:
                    return this.AesGcmReceiveFragment(fragmentLength, out outputLength);

                case CipherSuite.TLS_ECDHE_ECDSA_WITH_AES_128_CBC_SHA256:
                    return this.AesCbcReceiveFragment(fragmentLength, out outputLength);

                default:
                    return AsyncResult.Failure(AsyncError.NotSupported, string.Format("Read cipher suite '{0}' is not supported.", this.rxCipherSuite));
            }
        }
        
        /// <summary>
        /// Record body layout: 8-byte explicit nonce, ciphertext, 16-byte tag. Example: a 124-byte
        /// body yields 124 - 24 = 100 plaintext bytes. Bodies under 24 bytes are rejected before
        /// any decryption.
        /// </summary>
        private AsyncResult AesGcmReceiveFragment(int fragmentLength, out int outputLength)
        {
            if (fragmentLength < 8 + 16)
            {
                outputLength = 0;
                return AsyncResult.Failure(AsyncError.ProtocolViolation, "Received record is shorter than the explicit nonce and authentication tag.");
            }

            outputLength = fragmentLength - (8 + 16);

            // The header length is replaced with the plaintext length before being copied into the
            // AAD, so the AAD matches the one built on send.
            BufferUtils.WriteUInt16_BE(this.rxBuffer, 3, (ushort)outputLength);
            
            BufferUtils.WriteUInt64_BE(this.rxAad, 0, this.rxSeqNum);
            this.rxSeqNum++;
            Buffer.BlockCopy(this.rxBuffer, 0, this.rxAad, 8, 5);

            Buffer.BlockCopy(this.rxBuffer, 5, this.ivRxBuffer, 4, 8);

            this.rxAuthenticatedCipher.Begin(this.rxAad, 0, this.rxAad.Length, this.ivRxBuffer, 0, this.ivRxBuffer.Length);
            int bytesWritten = this.rxAuthenticatedCipher.Update(this.rxBuffer, this.rxHeaderLength, outputLength, this.rxBuffer, this.rxHeaderLength);
            bytesWritten = this.rxAuthenticatedCipher.End(this.rxBuffer, this.rxHeaderLength + bytesWritten, this.rxBuffer, this.rxHeaderLength + outputLength, 16);
            // A negative result from End is treated as a tag mismatch. The sequence number has
            // already been advanced at this point.
            if (bytesWritten < 0)
            {
                return AsyncResult.Failure(AsyncError.AuthFailed, "Authentication tag verification failed on decrypting the record.");
            }

            return AsyncResult.Success();
        }

        /// <summary>
        /// The body must be a 16-byte IV followed by at least two whole blocks, since the padded
        /// plaintext holds at least the 32-byte MAC plus one padding byte. Example: 160 passes (144
        /// is divisible by 16); 40 fails.
        /// </summary>
        private AsyncResult AesCbcReceiveFragment(int fragmentLength, out int outputLength)
        {
            if (fragmentLength < 16 + 16 || (fragmentLength - 16) % 16 != 0)
            {
                outputLength = 0;
                return AsyncResult.Failure(AsyncError.ProtocolViolation, "Received record has an invalid length for the block cipher.");
            }

            int bytesWritten = this.rxCipher.DecryptCbc(PaddingMode.Tls12, this.rxBuffer, 5, this.rxBuffer, 5 + 16, fragmentLength - 16, this.rxBuffer, 5 + 16);
            // Fewer than 32 decrypted bytes cannot hold the MAC, so this is reported as an
            // authentication failure.
            if (bytesWritten < 32)
            {
                outputLength = 0;
                return AsyncResult.Failure(AsyncError.AuthFailed, "Authentication tag verification failed on decrypting the record.");
            }

            // The received MAC sits in the last 32 bytes of the decrypted data, right after the
            // plaintext. The header length is set to the plaintext length so the recomputed MAC
            // covers the same header that was used on send.
            outputLength = bytesWritten - 32;
            Spark.Extensions.BufferUtils.WriteUInt16_BE(this.rxBuffer, 3, (ushort)outputLength);

            BufferUtils.WriteUInt64_BE(this.tag, 0, this.rxSeqNum);
            this.rxSeqNum++;

            this.rxHmac.Begin();
            this.rxHmac.Update(this.tag, 0, 8);
            this.rxHmac.Update(this.rxBuffer, 0, 5);
            this.rxHmac.Update(this.rxBuffer, 5 + 16, outputLength);
            this.rxHmac.End(tag, 0);

            // Compares the computed MAC in tag with the received MAC at 21 + outputLength.
            if (!BufferUtils.Memcmp(this.tag, 0, this.rxBuffer, 5 + 16 + outputLength, this.tag.Length))
            {
                return AsyncResult.Failure(AsyncError.AuthFailed, "Authentication tag verification failed on decrypting the record.");
            }

            return AsyncResult.Success();
        }

        /// <summary>
        /// Blocking read of records of the given content type. It returns after exactly count
        /// bytes, or with count == -1 after whatever is left of the current record. Leftover
        /// plaintext stays in rxBuffer for the next call. Version, length, decoding, zero-length
        /// and content-type errors throw InvalidOperationException.
        /// </summary>
        protected int Read(ContentType contentType, byte[] buffer, int offset, int count)
        {
            int bytesRead = 0;
            bool readAll = count == -1;

            do
            {
                this.NotifyWatchdog();
                
                if (this.rxFragment == 0)
                {
                    this.connection.Read(this.rxBuffer, 0, 5);
                    if (BufferUtils.ReadUInt16_BE(this.rxBuffer, 1) != (ushort)ProtocolVersion.Tls12)
                    {
                        throw new InvalidOperationException(string.Format("Invalid protocol version received. Expected: {0}, Received: {1}", ProtocolVersion.Tls12, (ProtocolVersion)BufferUtils.ReadUInt16_BE(this.rxBuffer, 1)));
                    }

                    ushort fragmentLength = BufferUtils.ReadUInt16_BE(this.rxBuffer, 3);
                    // Guards against a declared body larger than rxBuffer. Without this check, the
                    // read at offset 5 would overrun the buffer.
                    if (5 + fragmentLength > this.rxBuffer.Length)
                    {
                        throw new InvalidOperationException("Received record length is greated than maximum allowed.");
                    }

                    this.connection.Read(this.rxBuffer, 5, fragmentLength);

                    int outputLength = 0;
                    AsyncResult result = this.DecodeFragment(fragmentLength, out outputLength);
                    if (result.Error != AsyncError.None)
                    {
                        throw new InvalidOperationException(result.Message);
                    }
                    
                    this.WriteLog(this, LogItemType.Read, (ContentType)this.rxBuffer[0], this.rxBuffer, 0, outputLength);

                    if (outputLength == 0)
                    {
                        throw new InvalidOperationException("A record of zero length is received.");
                    }

                    // Plaintext starts at rxHeaderLength because the GCM explicit nonce or the CBC
                    // IV sits between header and data.
                    this.rxFragmentOffset = this.rxHeaderLength;
                    this.rxFragment = outputLength;
                    this.rxContentType = (ContentType)this.rxBuffer[0];
                }

                // The check runs on every pass, so a mismatch on leftover plaintext from an
                // earlier record throws too, and that plaintext stays buffered.
                if (this.rxContentType != contentType)
                {
                    throw new InvalidOperationException(string.Format("Invalid content type received. Expected: {0}, Received: {1}", contentType, this.rxContentType));
                }

                // With readAll the loop ends after one pass. Otherwise it repeats until bytesRead
                // reaches count, pulling new records as rxFragment runs out.
                int bytesToCopy = readAll ? this.rxFragment : Math.Min(count - bytesRead, this.rxFragment);
                Buffer.BlockCopy(this.rxBuffer, this.rxFragmentOffset, buffer, offset + bytesRead, bytesToCopy);

                bytesRead += bytesToCopy;
                this.rxFragmentOffset += bytesToCopy;
                this.rxFragment -= bytesToCopy;
			}
            while (!readAll && count != bytesRead);

            return bytesRead;
		}

        public void ReadAsync(ContentType contentType, byte[] buffer, ReadCallBack readCallBack)
        {
            this.ReadAsync(contentType, buffer, 0, buffer == null ? 0 : buffer.Length, readCallBack);
        }

        /// <summary>
        /// Async counterpart of the protected Read, with the same count == -1 rule. A second
        /// request while one is pending gets SystemBusy on a thread-pool thread. Otherwise the
        /// request works through ReadReadNextFragment, which fetches records as needed.
        /// </summary>
        public void ReadAsync(ContentType contentType, byte[] buffer, int offset, int count, ReadCallBack readCallBack)
        {
            if (Interlocked.CompareExchange(ref this.readStatus, 1, 0) != 0)
            {
                ThreadPool.QueueUserWorkItem(delegate(object o) { if (readCallBack != null) readCallBack(this, AsyncResult.Failure(AsyncError.SystemBusy, "Another read request is already in progress."), 0); });
                return;
            }

            this.readState.Read(contentType, buffer, offset, count, readCallBack);
            this.ReadReadNextFragment();
        }

        /// <summary>
        /// Drains buffered plaintext into the request and finishes once Count bytes are copied, or
        /// after one copy in readAll mode. When nothing is buffered, it starts an async header read
        /// and resumes through ReadFragmentHeader, ReadFragment and FinalizeRead, which call back
        /// into this method.
        /// </summary>
        private void ReadReadNextFragment()
        {
            this.NotifyWatchdog();

            if (this.rxFragment == 0)
            {
                this.connection.ReadAsync(this.rxBuffer, 0, 5, this.ReadFragmentHeader);
                return;
            }

            if (this.rxContentType != this.readState.ContentType)
            {
                this.readState.AsyncResult = AsyncResult.Failure(AsyncError.ProtocolViolation, string.Format("Invalid content type received. Expected: {0}, Received: {1}", this.readState.ContentType, this.rxContentType));
                this.ReadReadComplete();
                return;
            }

            bool readAll = this.readState.Count == -1;
            int bytesToCopy = readAll ? this.rxFragment : Math.Min(this.readState.Count - this.readState.BytesRead, this.rxFragment);
            Buffer.BlockCopy(this.rxBuffer, this.rxFragmentOffset, this.readState.Buffer, this.readState.Offset + this.readState.BytesRead, bytesToCopy);

            this.readState.BytesRead += bytesToCopy;
            this.rxFragmentOffset += bytesToCopy;
            this.rxFragment -= bytesToCopy;

            if (readAll || this.readState.BytesRead == this.readState.Count)
            {
                this.readState.AsyncResult = AsyncResult.Success();
                this.ReadReadComplete();
                return;
            }

            this.ReadReadNextFragment();
        }

        /// <summary>
        /// Validates the 5-byte header just read, then requests the body into rxBuffer after it.
        /// Any error ends the request through FinalizeRead.
        /// </summary>
        private void ReadFragmentHeader(IConnection con, AsyncResult result, int bytesRead)
        {
            if (result.Error != AsyncError.None)
            {
                this.readState.AsyncResult = result;
                this.FinalizeRead();
                return;
            }

            if (BufferUtils.ReadUInt16_BE(this.rxBuffer, 1) != (ushort)ProtocolVersion.Tls12)
            {
                this.readState.AsyncResult = AsyncResult.Failure(AsyncError.ProtocolViolation, string.Format("Invalid protocol version received. Expected: {0}, Received: {1}", ProtocolVersion.Tls12, (ProtocolVersion)BufferUtils.ReadUInt16_BE(this.rxBuffer, 1)));
                this.FinalizeRead();
                return;
            }

            ushort fragmentLength = BufferUtils.ReadUInt16_BE(this.rxBuffer, 3);
            if (5 + fragmentLength > this.rxBuffer.Length)
            {
                this.readState.AsyncResult = AsyncResult.Failure(AsyncError.InsufficientBufferLength, "Received record length is greated than maximum allowed.");
                this.FinalizeRead();
                return;
            }

            this.connection.ReadAsync(this.rxBuffer, 5, fragmentLength, this.ReadFragment);
        }

        /// <summary>
        /// Decodes the record body just received. The body length comes back from the header field,
        /// which still holds the wire length at this point. Success resets the rx position to the
        /// new plaintext.
        /// </summary>
        private void ReadFragment(IConnection con, AsyncResult result, int bytesRead)
        {
            if (result.Error != AsyncError.None)
            {
                this.readState.AsyncResult = result;
                this.FinalizeRead();
                return;
            }

            int outputLength = 0;
            ushort fragmentLength = BufferUtils.ReadUInt16_BE(this.rxBuffer, 3);
            this.readState.AsyncResult = this.DecodeFragment(fragmentLength, out outputLength);
            if (this.readState.AsyncResult.Error != AsyncError.None)
            {
                this.FinalizeRead();
                return;
            }

            this.rxFragmentOffset = this.rxHeaderLength;
            this.rxFragment = outputLength;
            this.rxContentType = (ContentType)this.rxBuffer[0];

            this.FinalizeRead();
        }

        /// <summary>
        /// Shared step after each async record: errors end the request, and success logs the
        /// decoded plaintext and goes back to copying it out.
        /// </summary>
        private void FinalizeRead()
        {
            if (this.readState.AsyncResult.Error != AsyncError.None)
            {
                this.WriteLog(this, LogItemType.Error, "Failed to read TLS Record asynchronously. {0} - {1}", this.readState.AsyncResult.Error, this.readState.AsyncResult.Message);
                this.ReadReadComplete();
                return;
            }

            this.WriteLog(this, LogItemType.Read, this.rxContentType, this.rxBuffer, this.rxHeaderLength, this.rxFragment);
            this.ReadReadNextFragment();
        }

        /// <summary>
        /// Captures the callback, result and byte count before clearing readState and freeing
        /// readStatus, so the callback may issue another ReadAsync at once.
        /// </summary>
        private void ReadReadComplete()
        {
            ReadCallBack readCallback = this.readState.ReadCallback;
            AsyncResult result = this.readState.AsyncResult;
            int bytesRead = this.readState.BytesRead;

            this.readStatus = 0;
            this.readState.Clear();

            if (readCallback != null)
            {
                readCallback(this, result, bytesRead);
            }
        }

        /// <summary>
        /// Plaintext from the current decoded record not yet handed to a reader. The next record is
        /// not read until this reaches 0.
        /// </summary>
        public int BytesAvailable
        {
            get { return this.rxFragment; }
        }

		/// <summary>
		/// Adds and removes handlers with a compare-and-swap loop: it retries when another thread
		/// changed logHandler between the read and the swap, so no concurrent subscription is lost.
		/// </summary>
		public event LogHandler Log
		{
			add
			{
				LogHandler currentHandler = this.logHandler, assumedHandler;
				do
				{
					assumedHandler = currentHandler;
					LogHandler newHandler = (LogHandler)Delegate.Combine(assumedHandler, value);
					currentHandler = Interlocked.CompareExchange<LogHandler>(ref this.logHandler, newHandler, assumedHandler);
				}
				while (currentHandler != assumedHandler);
			}
			remove
			{
				LogHandler currentHandler = this.logHandler, assumedHandler;
				do
				{
					assumedHandler = currentHandler;
					LogHandler newHandler = (LogHandler)Delegate.Remove(assumedHandler, value);
					currentHandler = Interlocked.CompareExchange<LogHandler>(ref this.logHandler, newHandler, assumedHandler);
				}
				while (currentHandler != assumedHandler);
			}
		}
        
        public int Read(byte[] buffer)
        {
            return this.Read(buffer, 0, buffer == null ? 0 : buffer.Length);
        }

        public int Read(byte[] buffer, int offset, int count)
        {
            return this.Read(ContentType.ApplicationData, buffer, offset, count);
        }

        public void ReadAsync(byte[] buffer, ReadCallBack readCallBack)
        {
            this.ReadAsync(buffer, 0, buffer == null ? 0 : buffer.Length, readCallBack);
        }
        public void ReadAsync(byte[] buffer, int offset, int count, ReadCallBack readCallBack)
        {
            this.ReadAsync(ContentType.ApplicationData, buffer, offset, count, readCallBack);
        }

        public void Flush() { }

        public abstract bool IsConnected
        {
            get;
        }

        public void Send(byte[] buffer)
        {
            this.Send(buffer, 0, buffer == null ? 0 : buffer.Length);
        }

        public void Send(byte[] buffer, int offset, int count)
        {
            this.Send(ContentType.ApplicationData, buffer, offset, count);
        }

        public void SendAsync(byte[] buffer, SendCallBack sendCallBack)
        {
            this.SendAsync(buffer, 0, buffer == null ? 0 : buffer.Length, sendCallBack);
        }

        public void SendAsync(byte[] buffer, int offset, int count, SendCallBack sendCallBack)
        {
            this.SendAsync(ContentType.ApplicationData, buffer, offset, count, sendCallBack);
        }

		/// <summary>
		/// Hex-dumps count bytes of a record with its content type and length. It does nothing when
		/// no Log handler is attached.
		/// </summary>
		protected void WriteLog(IConnection connection, LogItemType logItemType, ContentType contentType, byte[] buffer, int offset, int count)
		{
			if (this.logHandler != null)
            {
                this.logHandler(connection, logItemType, string.Format("{0} Record [{1}]: {2}", contentType, count, BufferUtils.ToHex(buffer, offset, count, ' ')));
            }
		}

		protected void WriteLog(IConnection connection, LogItemType logItemType, string details, params object[] args)
		{
			if (this.logHandler != null)
			{
				this.logHandler(this, logItemType, string.Format(details, args));
			}
		}

		/// <summary>
		/// Resizes both buffers for 1 &lt;&lt; (8 + value) bytes of plaintext plus room for a
		/// 5-byte header, a 16-byte IV, a 32-byte MAC and 16 bytes of padding or tag. Example: a
		/// value of 1 gives 512 bytes and 21 + 512 + 32 + 16 = 581. Array.Resize keeps existing
		/// contents, so the version bytes already in txBuffer survive. txFragment changes only when
		/// txBuffer is resized.
		/// </summary>
		public FragmentLength FragmentLength
		{
			get { return this.fragementLength; }
			set
			{
				int fragmentSize = 1 << (8 + (int)value);
				int bufferSize = 21 + fragmentSize + 32 + 16;

				if (this.txBuffer == null || this.txBuffer.Length != bufferSize)
				{
					Array.Resize<byte>(ref this.txBuffer, bufferSize);
					this.txFragment = fragmentSize;
				}

				if (this.rxBuffer == null || this.rxBuffer.Length != bufferSize)
				{
					Array.Resize<byte>(ref this.rxBuffer, bufferSize);
				}

				this.fragementLength = value;
			}
		}

		/// <summary>
		/// Same lock-free add/remove pattern as Log. Subscribers are called before each fragment is
		/// sent or read.
		/// </summary>
		public event Action FeedWatchdog
		{
			add
			{
				Action currentHandler = this.feedWatchdog, assumedHandler;
				do
				{
					assumedHandler = currentHandler;
					Action newHandler = (Action)Delegate.Combine(assumedHandler, value);
					currentHandler = Interlocked.CompareExchange<Action>(ref this.feedWatchdog, newHandler, assumedHandler);
				}
				while (currentHandler != assumedHandler);
			}
			remove
			{
				Action currentHandler = this.feedWatchdog, assumedHandler;
				do
				{
					assumedHandler = currentHandler;
					Action newHandler = (Action)Delegate.Remove(assumedHandler, value);
					currentHandler = Interlocked.CompareExchange<Action>(ref this.feedWatchdog, newHandler, assumedHandler);
				}
				while (currentHandler != assumedHandler);
			}
		}

		protected void NotifyWatchdog()
		{
			if (this.feedWatchdog != null)
			{
				this.feedWatchdog();
			}
		}

        /// <summary>
        /// Blocking read of one handshake message: a 4-byte header whose bytes 1-3 hold the 24-bit
        /// body length, then the body right after it in buffer. The length is checked against the
        /// space left in buffer before the body is read.
        /// </summary>
        protected void ReadHandshakeMessage(byte[] buffer)
        {
            this.Read(ContentType.Handshake, buffer, 0, 4);

            int bodyLength = (int)BufferUtils.ReadUInt24_BE(buffer, 1);
            if (bodyLength > buffer.Length - 4)
            {
                throw new InvalidOperationException("Received handshake message length is greater than maximum allowed.");
            }

            if (bodyLength > 0)
            {
                this.Read(ContentType.Handshake, buffer, 4, bodyLength);
            }
        }

        /// <summary>
        /// Async form of ReadHandshakeMessage: header, then length check, then body, each through
        /// ReadAsync. Its single-flight flag is separate from readStatus, and the completion goes
        /// to the given callback.
        /// </summary>
        protected void ReadHandshakeMessageAsync(byte[] buffer, TlsCallBack callback)
        {
            if (Interlocked.CompareExchange(ref this.readHandshakeStatus, 1, 0) == 1)
            {
                ThreadPool.QueueUserWorkItem(delegate(object o) { if (callback != null) callback(this, AsyncResult.Failure(AsyncError.SystemBusy, "Another read handshake message request is already in progress.")); });
                return;
            }

            this.handshakeReader.ReadMessage(buffer, callback);
            this.ReadAsync(ContentType.Handshake, this.handshakeReader.Buffer, 0, 4, ReadHandshakeHeader);
        }

        private void ReadHandshakeHeader(IConnection con, AsyncResult result, int bytesRead)
        {
            if (result.Error != AsyncError.None)
            {
                this.handshakeReader.AsyncResult = result;
                this.FinalizeHandshake();
                return;
            }

            int bodyLength = (int)BufferUtils.ReadUInt24_BE(this.handshakeReader.Buffer, 1);
            if (bodyLength > this.handshakeReader.Buffer.Length - 4)
            {
                this.handshakeReader.AsyncResult = AsyncResult.Failure(AsyncError.InsufficientBufferLength, "Received handshake message length is greater than maximum allowed.");
                this.FinalizeHandshake();
                return;
            }

            // A message with an empty body completes after the header alone.
            if (bodyLength == 0)
            {
                this.handshakeReader.AsyncResult = AsyncResult.Success();
                this.FinalizeHandshake();
                return;
            }

            this.ReadAsync(ContentType.Handshake, this.handshakeReader.Buffer, 4, bodyLength, ReadHandshakeMessage);
        }

        /// <summary>
        /// Completion of the body read. The ReadAsync result is passed through unchanged.
        /// </summary>
        private void ReadHandshakeMessage(IConnection con, AsyncResult result, int bytesRead)
        {
            this.handshakeReader.AsyncResult = result;
            this.FinalizeHandshake();
        }

        /// <summary>
        /// Clears the reader and its flag before invoking the callback, so the callback can request
        /// the next handshake message.
        /// </summary>
        private void FinalizeHandshake()
        {
            TlsCallBack callback = this.handshakeReader.CallBack;
            AsyncResult result = this.handshakeReader.AsyncResult;

            this.readHandshakeStatus = 0;
            this.handshakeReader.Clear();

            if (callback != null)
            {
                callback(this, result);
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases each cipher object that exists and ignores any exception thrown while doing so.
        /// All references are nulled, and disposal runs only once.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.isDisposed)
            {
                if (disposing)
                {
                    try
                    {
                        if (this.txAuthenticatedCipher != null)
                        {
                            this.txAuthenticatedCipher.Dispose();
                        }

                        if (this.rxAuthenticatedCipher != null)
                        {
                            this.rxAuthenticatedCipher.Dispose();
                        }

                        if (this.txHmac != null)
                        {
                            this.txHmac.Dispose();
                        }

                        if (this.rxHmac != null)
                        {
                            this.rxHmac.Dispose();
                        }

                        if (this.txCipher != null)
                        {
                            this.txCipher.Dispose();
                        }

                        if (this.rxCipher != null)
                        {
                            this.rxCipher.Dispose();
                        }
                    }
                    catch
                    {
                    }
                    finally
                    {
                        this.txAuthenticatedCipher = null;
                        this.rxAuthenticatedCipher = null;
                        this.txHmac = null;
                        this.rxHmac = null;
                        this.txCipher = null;
                        this.rxCipher = null;
                    }
                }

                this.isDisposed = true;
            }
        }
	}
}
