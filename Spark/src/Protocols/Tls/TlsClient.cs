/*
 * Runs the client side of a TLS handshake over an IConnection, either blocking in PerformHandshake
 * or as a callback-driven state machine started by PerformHandshakeAsync. Both paths build a
 * TlsHandshake to compose and parse each message, and they stage all bytes through one shared 8 KB
 * buffer. Received records are decoded in that buffer before the next read overwrites them, and
 * outgoing messages are built there before sending. handshakeStatus is moved atomically from 0 to
 * 1, so only one handshake can run at a time and the client can never be handshaken twice. After a
 * full handshake succeeds, the negotiated cipher suite, master secret, session id and server
 * certificate details are copied into the caller's TlsSession, so a later connection can offer
 * them for resumption.
 */
using System;
using System.Threading;
using Spark.Communication.Tls;
using Spark.Connections;
using Spark.Security;

namespace Spark.Protocols.Tls
{
    public class TlsClient : TlsBase
    {
        /// <summary>
        /// Steps of the asynchronous handshake; each stage that starts I/O is paired with a
        /// matching Complete stage, which parses the bytes that I/O left in temp.
        /// </summary>
        private enum HandshakeStage
        {
            /// <summary>
            /// Default for a new Session; PerformHandshakeAsync replaces it with SendClientHello,
            /// and if PostProcessHalfHandshake ever sees this value it falls into its default
            /// branch and fails.
            /// </summary>
            Pending,
            SendClientHello,
            ReadServerHello,
            ReadServerHelloComplete,
            ReadCertificate,
            ReadCertificateComplete,
            ReadServerKeyExchange,
            ReadServerKeyExchangeComplete,
            ReadCertificateRequest,
            ReadCertificateRequestComplete,
            ReadServerHelloDone,
            ReadServerHelloDoneComplete,
            /// <summary>
            /// One stage writes the client's Certificate, ClientKeyExchange and CertificateVerify
            /// back to back into temp, so they go out in a single send.
            /// </summary>
            SendCertificateClientKeyExchangeCertificateVerify,
            SendChangeCipherSpec,
            SendFinished,
            SendFinishedComplete,
            ReadChangeCipherSpec,
            ReadChangeCipherSpecComplete,
            ReadFinished,
            ReadFinishedComplete
        }

        /// <summary>
        /// Per-call state for one asynchronous handshake, carried between completion callbacks;
        /// PostProcessFinalHandshake reads it and then drops it.
        /// </summary>
        private class Session
        {
            public HandshakeStage HandshakeStage = HandshakeStage.Pending;
            public HandshakeCallBack HandshakeCallBack = null;
            /// <summary>
            /// Starts as success so that a stage can finish the handshake by calling
            /// PostProcessFinalHandshake without setting a result first.
            /// </summary>
            public AsyncResult result = AsyncResult.Success();
            /// <summary>
            /// Key block kept across stages because it is computed in one stage and used in a later
            /// one: in SendFinished for a full handshake, in ReadChangeCipherSpecComplete for a
            /// resumed one.
            /// </summary>
            public byte[] ClientServerCryptoParams = null;
            public TlsSession TlsSession = null;
        }

        /// <summary>
        /// Message builder and parser for the handshake in progress; it is null outside a handshake
        /// and is cleared when a handshake completes.
        /// </summary>
        private TlsHandshake tls;
        private Session session;
        /// <summary>
        /// 0 = not started, 1 = in progress, 2 = done, 3 = failed; only 0 can move to 1, so a
        /// failed client cannot retry.
        /// </summary>
        private int handshakeStatus;
        /// <summary>
        /// Scratch buffer shared by every handshake stage: each read replaces its contents and each
        /// write builds from offset 0, so a message must be parsed before the next read.
        /// </summary>
        private byte[] temp;
        private bool isDisposed;

        public override bool IsConnected
        {
            // Only a completed handshake counts as connected; status 1 or 3 reports false.
            get { return handshakeStatus == 2; }
        }

        /// <summary>
        /// Uses the 16 KB fragment length, which is the value the handshake treats as needing no
        /// explicit request.
        /// </summary>
        public TlsClient(IConnection connection) : this(connection, FragmentLength.Length16KB)
        {
        }

        public TlsClient(IConnection connection, FragmentLength preferredFragmentLength) : base(connection, preferredFragmentLength)
        {
            tls = null;
            session = null;
            handshakeStatus = 0;
            temp = new byte[8192];
        }

        /// <summary>
        /// Blocks until the handshake ends; failures are thrown as InvalidOperationException, and a
        /// null session means no resumption is offered and nothing is written back.
        /// </summary>
        public void PerformHandshake(TlsSession session, byte[] certChain, EccKeyPair? clientKeyPair)
        {
            // Atomically claims the handshake by moving 0 to 1; any other caller sees the previous
            // value and gets an exception naming the reason.
            int s = Interlocked.CompareExchange(ref handshakeStatus, 1, 0);
            if (s != 0)
            {
                switch (s)
                {
                    case 1:  // Another thread has started the handshake process.
                        throw new InvalidOperationException("Another handshake is already in progress.");

                    case 2:  // Handshake is already done.
                        throw new InvalidOperationException("Handshake is already done.");

                    case 3:  // Handshake failed.
                        throw new InvalidOperationException("Handshake is attempted and failed.");

                    default:
                        throw new InvalidOperationException("Handshake status is unknown.");
                }
            }

            WriteLog(this, LogItemType.Message, "Starting synchronous handshake");

            try
            {
                // Here session is the TlsSession parameter, which hides the field of the same
                // name, so the Session field plays no part in the blocking path.
                tls = new TlsHandshake();
                AsyncResult r;
                int count = 0;

                tls.CertificateChain = certChain;
                tls.ClientKeyPair = clientKeyPair;
                // A maximum fragment length is only requested when it differs from 16 KB;
                // otherwise the property is left untouched.
                if (FragmentLength != FragmentLength.Length16KB)
                {
                    tls.MaxFragmentLength = FragmentLength;
                }

                // Offering the stored id, cipher suite and master secret lets the server choose to
                // resume instead of running a full handshake.
                if (session != null)
                {
                    tls.ExistingSessionId = session.SessionId;
                    tls.SessionCipherSuite = session.CipherSuite;
                    tls.MasterSecret = session.MasterSecret;
                }

                WriteLog(this, LogItemType.Message, "Handshake Stage: SendClientHello");
                // count is passed by ref, and the code takes its value after each Write call as
                // the number of bytes just written to temp.
                r = tls.WriteClientHello(temp, 0, ref count);
                if (r.Error != AsyncError.None)
                {
                    throw new InvalidOperationException(r.Error + " - " + r.Message);
                }
                Send(ContentType.Handshake, temp, 0, count);

                WriteLog(this, LogItemType.Message, "Handshake Stage: ReadServerHello");
                // ReadHandshakeMessage fills temp with the next handshake message, which is then
                // parsed from offset 0.
                ReadHandshakeMessage(temp);
                r = tls.ReadServerHello(temp, 0);
                if (r.Error != AsyncError.None)
                {
                    throw new InvalidOperationException(r.Error + " - " + r.Message);
                }
                // Takes the fragment length the server accepted, or falls back to 16 KB when none
                // was negotiated.
                FragmentLength = tls.MaxFragmentLength ?? FragmentLength.Length16KB;

                // In a full handshake the server sends Certificate, ServerKeyExchange, an optional
                // CertificateRequest and ServerHelloDone; a resumed handshake skips all of these.
                if (!tls.IsSessionResumed)
                {
                    WriteLog(this, LogItemType.Message, "Handshake Stage: ReadCertificate");
                    ReadHandshakeMessage(temp);
                    r = tls.ReadCertificate(temp, 0, true);
                    if (r.Error != AsyncError.None)
                    {
                        throw new InvalidOperationException(r.Error + " - " + r.Message);
                    }

                    WriteLog(this, LogItemType.Message, "Handshake Stage: ReadServerKeyExchange");
                    ReadHandshakeMessage(temp);
                    r = tls.ReadServerKeyExchange(temp, 0);
                    if (r.Error != AsyncError.None)
                    {
                        throw new InvalidOperationException(r.Error + " - " + r.Message);
                    }

                    // The message after ServerKeyExchange is either a CertificateRequest or
                    // ServerHelloDone, so its type byte decides which; 13 is the TLS
                    // CertificateRequest type.
                    ReadHandshakeMessage(temp);
                    if (temp[0] == 13)
                    {
                        WriteLog(this, LogItemType.Message, "Handshake Stage: ReadCertificateRequest");
                        // Setting this flag records that the server asked for client
                        // authentication, and it makes the client send Certificate and
                        // CertificateVerify below.
                        tls.ServerReceivedCertificate = true;
                        r = tls.ReadCertificateRequest(temp, 0, null);
                        if (r.Error != AsyncError.None)
                        {
                            throw new InvalidOperationException(r.Error + " - " + r.Message);
                        }
                        // After a CertificateRequest, one more read brings ServerHelloDone into
                        // temp; without a request, temp already holds it from the read above.
                        ReadHandshakeMessage(temp);
                    }

                    WriteLog(this, LogItemType.Message, "Handshake Stage: ReadServerHelloDone");
                    r = tls.ReadServerHelloDone(temp, 0);
                    if (r.Error != AsyncError.None)
                    {
                        throw new InvalidOperationException(r.Error + " - " + r.Message);
                    }

                    // Running offset into temp, so the client messages sit end to end; for example
                    // 500 bytes of Certificate, then 70 of key exchange at offset 500, then 80 of
                    // verify at 570, are sent as 650 bytes.
                    int length = 0;

                    if (tls.ServerReceivedCertificate)
                    {
                        // Client authentication needs both a chain and a key pair; if either is
                        // missing, the handshake fails before anything is sent.
                        if (tls.CertificateChain == null || !tls.ClientKeyPair.HasValue)
                        {
                            throw new InvalidOperationException("Server is requesting client authentication but client certificate chain or key pair is not available.");
                        }

                        WriteLog(this, LogItemType.Message, "Handshake Stage: SendCertificate");
                        r = tls.WriteCertificate(temp, 0, ref count);
                        if (r.Error != AsyncError.None)
                        {
                            throw new InvalidOperationException(r.Error + " - " + r.Message);
                        }
                        length += count;
                    }

                    WriteLog(this, LogItemType.Message, "Handshake Stage: SendClientKeyExchange");
                    // Written at offset length, after any Certificate, so the earlier message is
                    // not overwritten.
                    r = tls.WriteClientKeyExchange(temp, length, ref count);
                    if (r.Error != AsyncError.None)
                    {
                        throw new InvalidOperationException(r.Error + " - " + r.Message);
                    }
                    length += count;

                    if (tls.ServerReceivedCertificate)
                    {
                        WriteLog(this, LogItemType.Message, "Handshake Stage: SendCertificateVerify");
                        r = tls.WriteCertificateVerify(temp, length, ref count);
                        if (r.Error != AsyncError.None)
                        {
                            throw new InvalidOperationException(r.Error + " - " + r.Message);
                        }
                        length += count;
                    }

                    // All client handshake messages go out in one Handshake record call, covering
                    // bytes 0 to length.
                    Send(ContentType.Handshake, temp, 0, length);

                    WriteLog(this, LogItemType.Message, "Handshake Stage: SendChangeCipherSpec");
                    // A ChangeCipherSpec record carries the single byte 1.
                    temp[0] = 1;
                    Send(ContentType.ChangeCipherSpec, temp, 0, 1);

                    // The key block is derived once after the key exchange, and the same array is
                    // used to switch both send and receive ciphers.
                    byte[] cryptoParams = tls.ComputeKeyBlock();
                    // The send side switches right after ChangeCipherSpec goes out, so the
                    // following Finished message is protected with the new keys.
                    r = ChangeTxCipherSpec(tls.NegotiatedCipherSuite, cryptoParams, true);
                    if (r.Error != AsyncError.None)
                    {
                        throw new InvalidOperationException(r.Error + " - " + r.Message);
                    }

                    WriteLog(this, LogItemType.Message, "Handshake Stage: SendFinished");
                    r = tls.WriteFinished(temp, 0, true, ref count);
                    if (r.Error != AsyncError.None)
                    {
                        throw new InvalidOperationException(r.Message);
                    }
                    Send(ContentType.Handshake, temp, 0, count);

                    WriteLog(this, LogItemType.Message, "Handshake Stage: ReadChangeCipherSpec");
                    // Reads exactly one byte of ChangeCipherSpec content into temp[0]; any value
                    // other than 1 fails the handshake.
                    Read(ContentType.ChangeCipherSpec, temp, 0, 1);
                    if (temp[0] != 1)
                    {
                        throw new InvalidOperationException("Invalid handshake message receieved. Expecting ChangeCipherSpec from server.");
                    }
                    // The receive side switches only now, because the server's Finished, read
                    // next, is the first record protected by the new keys.
                    r = ChangeRxCipherSpec(tls.NegotiatedCipherSuite, cryptoParams, true);
                    if (r.Error != AsyncError.None)
                    {
                        throw new InvalidOperationException(r.Error + " - " + r.Message);
                    }

                    WriteLog(this, LogItemType.Message, "Handshake Stage: ReadFinished");
                    ReadHandshakeMessage(temp);
                    r = tls.ReadFinished(temp, 0, false);
                    if (r.Error != AsyncError.None)
                    {
                        throw new InvalidOperationException(r.Error + " - " + r.Message);
                    }
                }
                else
                {
                    // When resuming, the server sends ChangeCipherSpec and Finished first, and the
                    // client answers with its own pair afterward, the reverse of the full
                    // handshake.
                    WriteLog(this, LogItemType.Message, "Handshake Stage: ReadChangeCipherSpec");
                    Read(ContentType.ChangeCipherSpec, temp, 0, 1);
                    if (temp[0] != 1)
                    {
                        throw new InvalidOperationException("Invalid handshake message receieved. Expecting ChangeCipherSpec from server.");
                    }
                    // The key block comes from the resumed master secret; no key exchange happens
                    // in this path.
                    byte[] cryptoParams = tls.ComputeKeyBlock();
                    r = ChangeRxCipherSpec(tls.NegotiatedCipherSuite, cryptoParams, true);
                    if (r.Error != AsyncError.None)
                    {
                        throw new InvalidOperationException(r.Error + " - " + r.Message);
                    }

                    WriteLog(this, LogItemType.Message, "Handshake Stage: ReadFinished");
                    ReadHandshakeMessage(temp);
                    r = tls.ReadFinished(temp, 0, false);
                    if (r.Error != AsyncError.None)
                    {
                        throw new InvalidOperationException(r.Error + " - " + r.Message);
                    }

                    WriteLog(this, LogItemType.Message, "Handshake Stage: SendChangeCipherSpec");
                    temp[0] = 1;
                    Send(ContentType.ChangeCipherSpec, temp, 0, 1);

                    // The same crypto parameters computed for receiving are reused for sending.
                    r = ChangeTxCipherSpec(tls.NegotiatedCipherSuite, cryptoParams, true);
                    if (r.Error != AsyncError.None)
                    {
                        throw new InvalidOperationException(r.Error + " - " + r.Message);
                    }

                    WriteLog(this, LogItemType.Message, "Handshake Stage: SendFinished");
                    r = tls.WriteFinished(temp, 0, true, ref count);
                    if (r.Error != AsyncError.None)
                    {
                        throw new InvalidOperationException(r.Error + " - " + r.Message);
                    }
                    Send(ContentType.Handshake, temp, 0, count);
                }
            }
            catch (Exception e)
            {
                // Any failure marks the client as permanently failed (status 3), and throw;
                // rethrows the original exception with its stack trace.
                WriteLog(this, LogItemType.Error, "Handshake failed : " + e.Message);
                handshakeStatus = 3;
                throw;
            }

            WriteLog(this, LogItemType.Message, "Handshake ({0}) done successfully with {1}", tls.IsSessionResumed ? "Resumed" : "Full", tls.NegotiatedCipherSuite);

            // Set only after every step has succeeded, which makes IsConnected true.
            handshakeStatus = 2;

            // A resumed handshake only updates the resumption flag, because the stored id, suite
            // and secret were reused; a full handshake replaces them all with the new values.
            if (session != null)
            {
                session.IsSessionResumed = this.tls.IsSessionResumed;
                if (!this.tls.IsSessionResumed)
                {
                    session.CipherSuite = this.tls.NegotiatedCipherSuite;
                    session.MasterSecret = this.tls.MasterSecret;
                    session.SessionId = this.tls.SessionId;
                    session.SubjectCommonName = this.tls.ServerSubjectCN;
                    session.SubjectSerialNo = this.tls.ServerSerialNumber;
                    session.SubjectRootCert = this.tls.ServerRootCaCert;
                }
            }

            // Drops the handshake state once it is no longer needed; a failed handshake leaves tls
            // set, and Dispose releases it later.
            tls = null;
        }

        /// <summary>
        /// Returns at once; the outcome, success or failure, is delivered only through
        /// handshakeCallBack, together with the TlsSession that was passed in.
        /// </summary>
        public void PerformHandshakeAsync(TlsSession session, byte[] certChain, EccKeyPair? clientKeyPair, HandshakeCallBack handshakeCallBack)
        {
            int s = Interlocked.CompareExchange(ref handshakeStatus, 1, 0);
            if (s != 0)
            {
                // A local Session is used so that this.session, which may belong to a handshake
                // already running, is left untouched.
                Session se = new Session();
                switch (s)
                {
                    case 1:  // Another thread has started the handshake process.
                        se.result = AsyncResult.Failure(AsyncError.SystemBusy, "Another handshake is already in progress.");
                        break;

                    case 2:  // Handshake is already done.
                        se.result = AsyncResult.Failure(AsyncError.InvalidRequest, "Handshake is already done.");
                        break;

                    case 3:  // Handshake failed.
                        se.result = AsyncResult.Failure(AsyncError.InvalidRequest, "Handshake is attempted and failed.");
                        break;

                    default:
                        se.result = AsyncResult.Failure(AsyncError.Unknown, "Handshake status is unknown.");
                        break;
                }

                WriteLog(this, LogItemType.Error, se.result.Message);
                // Queuing the callback makes it run on a thread pool thread instead of inside this
                // call, and it is skipped when no callback was given.
                ThreadPool.QueueUserWorkItem(
                    delegate(object o)
                    {
                        if (handshakeCallBack != null)
                        {
                            handshakeCallBack(this, session, se.result);
                        }
                    }
                );
                return;
            }

            WriteLog(this, LogItemType.Message, "Starting asynchronous TLS handshake");
            // These settings mirror the blocking path, so both paths offer the same client hello
            // options.
            tls = new TlsHandshake();
            tls.CertificateChain = certChain;
            tls.ClientKeyPair = clientKeyPair;
            if (FragmentLength != FragmentLength.Length16KB)
            {
                tls.MaxFragmentLength = FragmentLength;
            }

            // this.session is written explicitly, because the parameter named session, which is
            // the TlsSession, hides the field.
            this.session = new Session();
            this.session.HandshakeStage = HandshakeStage.SendClientHello;
            this.session.HandshakeCallBack = handshakeCallBack;
            this.session.TlsSession = session;

            if (session != null)
            {
                tls.ExistingSessionId = session.SessionId;
                tls.SessionCipherSuite = session.CipherSuite;
                tls.MasterSecret = session.MasterSecret;
            }

            // Runs the first stage on the caller's thread; later stages run from the completion
            // callbacks of the sends and reads it starts.
            PostProcessHalfHandshake();
        }

        /// <summary>
        /// Advances the async handshake from the current stage. Stages that start I/O set the next
        /// stage first and then return, so the completion callback resumes in the right case.
        /// Stages that only parse or build use goto case to continue without waiting. Every error
        /// ends in PostProcessFinalHandshake.
        /// </summary>
        private void PostProcessHalfHandshake()
        {
            switch (this.session.HandshakeStage)
            {
                /*
                    The handshake begins when a client sends a ClientHello message to
                    which a server must respond with either a ServerHello message, or an
                    alert message.  After sending the ServerHello message, the server
                    MUST immediately send its Certificate (if it has one to send), its
                    ServerKeyExchange (if it has been configured to use the method
                    specified in this document, i.e. a Certificate sent does not fully
                    specify the server's key agreement parameters), its
                    CertificateRequest (if client authentication is desired),
                    and its ServerHelloDone message in that order.
                */

                case HandshakeStage.SendClientHello:
                {
                    WriteLog(this, LogItemType.Message, "Handshake Stage: SendClientHello");
                    int count = 0;
                    // count is filled through ref with the ClientHello size, which then becomes
                    // the length sent.
                    this.session.result = tls.WriteClientHello(temp, 0, ref count);
                    if (this.session.result.Error != AsyncError.None)
                    {
                        PostProcessFinalHandshake();
                        return;
                    }
                    // The stage is advanced before SendAsync, because its callback may run before
                    // SendAsync returns and must find the next stage already set.
                    this.session.HandshakeStage = HandshakeStage.ReadServerHello;
                    SendAsync(ContentType.Handshake, temp, 0, count, WhenHandshakeMessageIsSent);
                    return;
                }

                case HandshakeStage.ReadServerHello:
                {
                    WriteLog(this, LogItemType.Message, "Handshake Stage: ReadServerHello");
                    this.session.HandshakeStage = HandshakeStage.ReadServerHelloComplete;
                    ReadHandshakeMessageAsync(temp, WhenHandshakeMessagesAreRead);
                    return;
                }

                case HandshakeStage.ReadServerHelloComplete:
                {
                    WriteLog(this, LogItemType.Message, "Handshake Stage: ReadServerHelloComplete");
                    this.session.result = tls.ReadServerHello(temp, 0);
                    if (this.session.result.Error != AsyncError.None)
                    {
                        PostProcessFinalHandshake();
                        return;
                    }

                    // Same fragment length rule as the blocking path: use the negotiated value or
                    // fall back to 16 KB.
                    FragmentLength = tls.MaxFragmentLength ?? FragmentLength.Length16KB;

                    // A resumed session jumps straight to waiting for the server's
                    // ChangeCipherSpec, skipping certificate and key exchange.
                    if (tls.IsSessionResumed)
                    {
                        this.session.HandshakeStage = HandshakeStage.ReadChangeCipherSpec;
                        goto case HandshakeStage.ReadChangeCipherSpec;
                    }

                    this.session.HandshakeStage = HandshakeStage.ReadCertificate;
                    goto case HandshakeStage.ReadCertificate;
                }

                case HandshakeStage.ReadCertificate:
                {
                    WriteLog(this, LogItemType.Message, "Handshake Stage: ReadCertificate");
                    this.session.HandshakeStage = HandshakeStage.ReadCertificateComplete;
                    ReadHandshakeMessageAsync(temp, WhenHandshakeMessagesAreRead);
                    return;
                }

                case HandshakeStage.ReadCertificateComplete:
                {
                    WriteLog(this, LogItemType.Message, "Handshake Stage: ReadCertificateComplete");
                    this.session.result = tls.ReadCertificate(temp, 0, true);
                    if (this.session.result.Error != AsyncError.None)
                    {
                        PostProcessFinalHandshake();
                        return;
                    }

                    this.session.HandshakeStage = HandshakeStage.ReadServerKeyExchange;
                    goto case HandshakeStage.ReadServerKeyExchange;
                }

                case HandshakeStage.ReadServerKeyExchange:
                {
                    WriteLog(this, LogItemType.Message, "Handshake Stage: ReadServerKeyExchange");
                    this.session.HandshakeStage = HandshakeStage.ReadServerKeyExchangeComplete;
                    ReadHandshakeMessageAsync(temp, WhenHandshakeMessagesAreRead);
                    return;
                }

                case HandshakeStage.ReadServerKeyExchangeComplete:
                {
                    WriteLog(this, LogItemType.Message, "Handshake Stage: ReadServerKeyExchangeComplete");
                    this.session.result = tls.ReadServerKeyExchange(temp, 0);
                    if (this.session.result.Error != AsyncError.None)
                    {
                        PostProcessFinalHandshake();
                        return;
                    }

                    this.session.HandshakeStage = HandshakeStage.ReadCertificateRequest;
                    goto case HandshakeStage.ReadCertificateRequest;
                }

                case HandshakeStage.ReadCertificateRequest:
                {
                    WriteLog(this, LogItemType.Message, "Handshake Stage: ReadCertificateRequest");
                    this.session.HandshakeStage = HandshakeStage.ReadCertificateRequestComplete;
                    ReadHandshakeMessageAsync(temp, WhenHandshakeMessagesAreRead);
                    return;
                }

                case HandshakeStage.ReadCertificateRequestComplete:
                {
                    // This read may have returned ServerHelloDone (TLS type 14) instead of a
                    // CertificateRequest; it is already in temp, so control jumps straight to
                    // parsing it and skips another read.
                    if (temp[0] == 14)
                    {
                        WriteLog(this, LogItemType.Message, "CertificateRequest not received. Reading ServerHelloDone.");
                        // The stage field still says ReadCertificateRequestComplete here;
                        // ReadServerHelloDoneComplete sets the next stage itself once parsing
                        // succeeds.
                        goto case HandshakeStage.ReadServerHelloDoneComplete;
                    }

                    WriteLog(this, LogItemType.Message, "Handshake Stage: ReadCertificateRequestComplete");
                    // Marks that client authentication was requested, which later makes the
                    // combined send stage write Certificate and CertificateVerify.
                    tls.ServerReceivedCertificate = true;
                    this.session.result = tls.ReadCertificateRequest(temp, 0, null);
                    if (this.session.result.Error != AsyncError.None)
                    {
                        PostProcessFinalHandshake();
                        return;
                    }

                    this.session.HandshakeStage = HandshakeStage.ReadServerHelloDone;
                    goto case HandshakeStage.ReadServerHelloDone;

                }

                case HandshakeStage.ReadServerHelloDone:
                {
                    WriteLog(this, LogItemType.Message, "Handshake Stage: ReadServerHelloDone");
                    this.session.HandshakeStage = HandshakeStage.ReadServerHelloDoneComplete;
                    ReadHandshakeMessageAsync(temp, WhenHandshakeMessagesAreRead);
                    return;
                }

                case HandshakeStage.ReadServerHelloDoneComplete:
                {
                    WriteLog(this, LogItemType.Message, "Handshake Stage: ReadServerHelloDoneComplete");
                    this.session.result = tls.ReadServerHelloDone(temp, 0);
                    if (this.session.result.Error != AsyncError.None)
                    {
                        PostProcessFinalHandshake();
                        return;
                    }

                    this.session.HandshakeStage = HandshakeStage.SendCertificateClientKeyExchangeCertificateVerify;
                    goto case HandshakeStage.SendCertificateClientKeyExchangeCertificateVerify;
                }

                case HandshakeStage.SendCertificateClientKeyExchangeCertificateVerify:
                {
                    // length advances through temp in the same way as in the blocking path, so the
                    // up to three messages go out as one send.
                    int count = 0, length = 0;

                    if (tls.ServerReceivedCertificate)
                    {
                        if (tls.CertificateChain == null || !tls.ClientKeyPair.HasValue)
                        {
                            // The handshake is reported as failed with InsufficientResources, and
                            // nothing is sent to the server.
                            this.session.result = AsyncResult.Failure(AsyncError.InsufficientResources, "Server is requesting client authentication but client key pair or certificate chain is not available.");
                            PostProcessFinalHandshake();
                            return;
                        }

                        WriteLog(this, LogItemType.Message, "Handshake Stage: SendCertificate");
                        this.session.result = tls.WriteCertificate(temp, length, ref count);
                        if (this.session.result.Error != AsyncError.None)
                        {
                            PostProcessFinalHandshake();
                            return;
                        }
                        length += count;
                    }

                    WriteLog(this, LogItemType.Message, "Handshake Stage: SendClientKeyExchange");
                    this.session.result = tls.WriteClientKeyExchange(temp, length, ref count);
                    if (this.session.result.Error != AsyncError.None)
                    {
                        PostProcessFinalHandshake();
                        return;
                    }
                    length += count;

                    if (tls.ServerReceivedCertificate)
                    {
                        WriteLog(this, LogItemType.Message, "Handshake Stage: SendCertificateVerify");
                        this.session.result = tls.WriteCertificateVerify(temp, length, ref count);
                        if (this.session.result.Error != AsyncError.None)
                        {
                            PostProcessFinalHandshake();
                            return;
                        }
                        length += count;
                    }

                    // The next stage is set before the send, for the same callback ordering reason
                    // as the ClientHello stage.
                    this.session.HandshakeStage = HandshakeStage.SendChangeCipherSpec;
                    SendAsync(ContentType.Handshake, temp, 0, length, WhenHandshakeMessageIsSent);
                    return;
                }

                case HandshakeStage.SendChangeCipherSpec:
                {
                    WriteLog(this, LogItemType.Message, "Handshake Stage: SendChangeCipherSpec");
                    this.session.HandshakeStage = HandshakeStage.SendFinished;
                    // ChangeCipherSpec content is the single byte 1, and it is sent as its own
                    // record type.
                    temp[0] = 1;
                    SendAsync(ContentType.ChangeCipherSpec, temp, 0, 1, WhenHandshakeMessageIsSent);
                    return;
                }

                case HandshakeStage.SendFinished:
                {
                    WriteLog(this, LogItemType.Message, "Handshake Stage: SendFinished");
                    // A full handshake derives the key block here, after ClientKeyExchange; a
                    // resumed one already derived it in ReadChangeCipherSpecComplete and reuses
                    // it.
                    if (!tls.IsSessionResumed)
                    {
                        this.session.ClientServerCryptoParams = tls.ComputeKeyBlock();
                    }
                    // Switching the send cipher before writing Finished makes the client's
                    // Finished the first record under the new keys.
                    this.session.result = ChangeTxCipherSpec(tls.NegotiatedCipherSuite, this.session.ClientServerCryptoParams, true);
                    if (this.session.result.Error != AsyncError.None)
                    {
                        PostProcessFinalHandshake();
                        return;
                    }

                    int count = 0;
                    this.session.result = tls.WriteFinished(temp, 0, true, ref count);
                    if (this.session.result.Error != AsyncError.None)
                    {
                        PostProcessFinalHandshake();
                        return;
                    }
                    // SendFinishedComplete decides what happens after this send finishes, because
                    // the next step depends on whether the session was resumed.
                    this.session.HandshakeStage = HandshakeStage.SendFinishedComplete;
                    SendAsync(ContentType.Handshake, temp, 0, count, WhenHandshakeMessageIsSent);
                    return;
                }

                case HandshakeStage.SendFinishedComplete:
                {
                    // In a full handshake the server's ChangeCipherSpec and Finished are still to
                    // come; in a resumed one the client's Finished is the last message, so the
                    // handshake is done.
                    if (!tls.IsSessionResumed)
                    {
                        this.session.HandshakeStage = HandshakeStage.ReadChangeCipherSpec;
                    }
                    else
                    {
                        this.session.result = AsyncResult.Success();
                        PostProcessFinalHandshake();
                        return;
                    }

                    goto case HandshakeStage.ReadChangeCipherSpec;
                }

                case HandshakeStage.ReadChangeCipherSpec:
                {
                    WriteLog(this, LogItemType.Message, "Handshake Stage: ReadChangeCipherSpec");
                    this.session.HandshakeStage = HandshakeStage.ReadChangeCipherSpecComplete;
                    // A raw one-byte read, so completion goes through WhenHandshakeMessageIsRead
                    // rather than the handshake-message callback.
                    ReadAsync(ContentType.ChangeCipherSpec, temp, 0, 1, WhenHandshakeMessageIsRead);
                    return;
                }

                case HandshakeStage.ReadChangeCipherSpecComplete:
                {
                    WriteLog(this, LogItemType.Message, "Handshake Stage: ReadChangeCipherSpecComplete");
                    // The only valid ChangeCipherSpec content is 1; anything else is reported as a
                    // ProtocolViolation.
                    if (temp[0] != 1)
                    {
                        this.session.result = AsyncResult.Failure(AsyncError.ProtocolViolation, String.Format("Invalid handshake message receieved. Expecting ChangeCipherSpec from server."));
                        PostProcessFinalHandshake();
                        return;
                    }

                    // When resuming, this is the first point where keys are needed, so the key
                    // block is computed here and kept for the later send switch.
                    if (tls.IsSessionResumed)
                    {
                        this.session.ClientServerCryptoParams = tls.ComputeKeyBlock();
                    }
                    this.session.result = ChangeRxCipherSpec(tls.NegotiatedCipherSuite, this.session.ClientServerCryptoParams, true);
                    if (this.session.result.Error != AsyncError.None)
                    {
                        PostProcessFinalHandshake();
                        return;
                    }
                    this.session.HandshakeStage = HandshakeStage.ReadFinished;
                    goto case HandshakeStage.ReadFinished;
                }

                case HandshakeStage.ReadFinished:
                {
                    WriteLog(this, LogItemType.Message, "Handshake Stage: ReadFinished");
                    this.session.HandshakeStage = HandshakeStage.ReadFinishedComplete;
                    ReadHandshakeMessageAsync(temp, WhenHandshakeMessagesAreRead);
                    return;
                }

                case HandshakeStage.ReadFinishedComplete:
                {
                    WriteLog(this, LogItemType.Message, "Handshake Stage: ReadFinishedComplete");
                    this.session.result = tls.ReadFinished(temp, 0, false);
                    if (this.session.result.Error != AsyncError.None)
                    {
                        PostProcessFinalHandshake();
                        return;
                    }

                    // After a full handshake the server's Finished is the last message; after a
                    // resumed one the client must still send its ChangeCipherSpec and Finished.
                    if (!tls.IsSessionResumed)
                    {
                        this.session.result = AsyncResult.Success();
                        PostProcessFinalHandshake();
                        return;
                    }

                    // Runs SendChangeCipherSpec next, reaching it from the resumed path instead of
                    // from the client key exchange stage.
                    this.session.HandshakeStage = HandshakeStage.SendChangeCipherSpec;
                    goto case HandshakeStage.SendChangeCipherSpec;
                }

                default:
                {
                    // Catches stage values that have no case, such as Pending, and ends the
                    // handshake as a failure instead of leaving it stalled.
                    this.session.result = AsyncResult.Failure(AsyncError.Unknown, "Invalid handshake state reached.");
                    PostProcessFinalHandshake();
                    return;
                }
            }
        }

        /// <summary>
        /// Completion for every SendAsync: an error ends the handshake with that result, and
        /// success resumes the state machine at the stage set before the send.
        /// </summary>
        private void WhenHandshakeMessageIsSent(IConnection sender, AsyncResult result)
        {
            if (result.Error != AsyncError.None)
            {
                this.session.result = result;
                PostProcessFinalHandshake();
                return;
            }
            PostProcessHalfHandshake();
        }

        /// <summary>
        /// Completion for the one-byte ChangeCipherSpec read; the byte count is not checked here,
        /// and the Complete stage checks the content instead.
        /// </summary>
        private void WhenHandshakeMessageIsRead(IConnection sender, AsyncResult result, int bytes)
        {
            if (result.Error != AsyncError.None)
            {
                this.session.result = result;
                PostProcessFinalHandshake();
                return;
            }
            PostProcessHalfHandshake();
        }

        /// <summary>
        /// Completion for ReadHandshakeMessageAsync; on success the message is in temp, ready for
        /// the Complete stage to parse.
        /// </summary>
        private void WhenHandshakeMessagesAreRead(IConnection sender, AsyncResult result)
        {
            if (result.Error != AsyncError.None)
            {
                WriteLog(this, LogItemType.Error, "Handshake message(s) read failed - " + result.Message);
                this.session.result = result;
                PostProcessFinalHandshake();
                return;
            }
            PostProcessHalfHandshake();
        }

        /// <summary>
        /// This is the single exit for the asynchronous handshake on both success and failure. The
        /// session fields are written back only when the handshake succeeded.
        /// </summary>
        private void PostProcessFinalHandshake()
        {
            // The log messages match the blocking path, recording whether the handshake was full
            // or resumed and which cipher suite was chosen.
            if (this.session.result.Error == AsyncError.None)
            {
                WriteLog(this, LogItemType.Message, "Handshake ({0}) done successfully with {1}", tls.IsSessionResumed ? "Resumed" : "Full", tls.NegotiatedCipherSuite);
            }
            else
            {
                WriteLog(this, LogItemType.Error, "Handshake failed - " + this.session.result.Message);
            }

            // Follows the same write-back rule as the blocking path: a resumed handshake updates
            // only the flag, and a full handshake stores the new session data.
            if (this.session.TlsSession != null && this.session.result.Error == AsyncError.None)
            {
                this.session.TlsSession.IsSessionResumed = tls.IsSessionResumed;
                if (!tls.IsSessionResumed)
                {
                    this.session.TlsSession.CipherSuite = tls.NegotiatedCipherSuite;
                    this.session.TlsSession.MasterSecret = tls.MasterSecret;
                    this.session.TlsSession.SessionId = tls.SessionId;
                    this.session.TlsSession.SubjectCommonName = tls.ServerSubjectCN;
                    this.session.TlsSession.SubjectSerialNo = tls.ServerSerialNumber;
                    this.session.TlsSession.SubjectRootCert = tls.ServerRootCaCert;
                }
            }

            // Callback, session and result are copied to locals so that the fields can be cleared
            // before user code runs.
            HandshakeCallBack callBack = this.session.HandshakeCallBack;
            TlsSession s = this.session.TlsSession;
            AsyncResult r = this.session.result;

            // Clearing the fields frees the handshake state; tls is not disposed here, only
            // released.
            this.session = null;
            tls = null;

            // The status is set before the callback runs, so IsConnected already reflects the
            // outcome when the callback checks it.
            handshakeStatus = r.Error == AsyncError.None ? 2 : 3;
            if (callBack != null)
            {
                // The callback runs on whichever thread finished the last step, and it is skipped
                // when no callback was given.
                callBack(this, s, r);
            }
        }

        /// <summary>
        /// Releases any handshake still in progress along with the base connection; the isDisposed
        /// flag keeps the handshake cleanup to a single run.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!isDisposed)
            {
                if (disposing)
                {
                    try
                    {
                        // tls is non-null only during a handshake, or after a blocking handshake
                        // that threw.
                        if (tls != null)
                        {
                            tls.Dispose();
                        }
                    }
                    catch { }
                    finally
                    {
                        // The finally block clears the reference even if Dispose threw, and the
                        // empty catch keeps that exception from skipping base.Dispose.
                        tls = null;
                    }
                }
                isDisposed = true;
            }

            // Called on every Dispose, including repeated calls, so the base class handles its own
            // repeat-call behavior.
            base.Dispose(disposing);
        }
    }
}
