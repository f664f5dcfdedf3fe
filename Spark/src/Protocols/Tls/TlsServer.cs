/*
 * Runs the server side of a TLS handshake over the connection held by TlsBase, in two phases. The
 * first phase reads and parses the ClientHello. The second phase sends the server's messages and
 * completes key exchange, the cipher switch and the Finished exchange. Synchronous
 * (StartHandshake, ContinueHandshake) and asynchronous (StartHandshakeAsync,
 * ContinueHandshakeAsync) entry points share the _HandshakeStatus field, and
 * Interlocked.CompareExchange on it makes start come before continue and lets each phase be
 * entered once. The asynchronous path is a state machine: MoveNextHandshakeStage does a stage and
 * issues a read or send, whose completion callback (HandshakeRead or SendHandshakeMessage)
 * re-enters it, and FinalizeHandshake settles the status and calls the user's callback. Every
 * message passes through the one shared _Buffer, and a resumed session takes a shorter order in
 * which the server sends ChangeCipherSpec and Finished before reading the client's.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using Spark.Communication.Tls;
using Spark.Connections;
using Spark.Security;
using System.Runtime.CompilerServices;

namespace Spark.Protocols.Tls
{
    /// <summary>
    /// The handshake is split into a start and a continue phase so the caller can see the session
    /// id the client proposed and supply a cached TlsSession before the server answers.
    /// </summary>
    public class TlsServer : TlsBase
    {
        /// <summary>
        /// Message-level handshake logic and negotiated values for the current attempt; created at
        /// start, set to null after success or an asynchronous failure, and disposed in Dispose if
        /// still set.
        /// </summary>
        private TlsHandshake _Handshake;
        /// <summary>
        /// Used only by the asynchronous path; it holds the stage, callback, session and result of
        /// the running phase and is null between phases.
        /// </summary>
        private TlsServerHandshakeState _State;
        /// <summary>
        /// Transitions: start moves 0 to 1, a successful start moves 1 to 2, continue moves 2 to 3,
        /// and a successful continuation moves 3 to 4; failures set 5. No code moves out of 4 or 5,
        /// so each instance handshakes at most once.
        /// </summary>
        private int _HandshakeStatus; //0=NotStarted, 1=Starting, 2=Started, 3=Continuing, 4=Connected, 5=Failed

        /// <summary>
        /// One buffer shared by every read and write in both directions, so each received message
        /// must be parsed before the next read or write overwrites it from offset 0.
        /// </summary>
        private byte[] _Buffer;

        /// <summary>
        /// Set in Dispose(bool) so the handshake object is disposed at most once even if Dispose is
        /// called repeatedly.
        /// </summary>
        private bool _disposedValue; // To detect redundant calls


        /// <summary>
        /// True only after the whole handshake has finished (status 4); a handshake that is in
        /// progress, half done after the start phase, or failed reports false.
        /// </summary>
        public override bool IsConnected
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _HandshakeStatus == 4; }
        }


        /// <summary>
        /// Uses a preferred fragment length of 16 KB; the value actually used is replaced once the
        /// ClientHello has been read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TlsServer(IConnection connection)
            : this(connection, Protocols.Tls.FragmentLength.Length16KB)
        {

        }

        /// <summary>
        /// Only sets up fields; nothing is read from the connection until one of the start methods
        /// is called.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TlsServer(IConnection connection, FragmentLength preferredFragmentLength)
            : base(connection, preferredFragmentLength)
        {
            _Handshake = null;
            _State = null;
            _HandshakeStatus = 0;
            // The 8192-byte size bounds both the largest message read and the whole server flight
            // written in ContinueHandshake.
            _Buffer = new byte[8192];
        }

        /// <summary>
        /// Synchronous first phase: blocks until the ClientHello has been read and parsed, records
        /// the client's session id and fragment length, and leaves status 2 so ContinueHandshake
        /// can be called next. The certificate chain, key pair and client-auth flag are only stored
        /// here and are used when the continuation writes its messages.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void StartHandshake(TlsSession session, byte[] certChain, EccKeyPair serverKeyPair, bool clientAuthRequired)
        {
            // Only one caller can move the status from 0 (NotStarted) to 1 (Starting). Every other
            // status is reported as an exception, and the field is left unchanged.
            int status = System.Threading.Interlocked.CompareExchange(ref _HandshakeStatus, 1, 0);
            if (status != 0)
            {
                //prepare exception from status
                switch (status)
                {
                    // Statuses 1 and 3 give the same message because both mean another caller is
                    // inside a phase at this moment.
                    case 1:
                        throw new InvalidOperationException("Handshake is already in progress.");
                    case 3:
                        throw new InvalidOperationException("Handshake is already in progress.");
                    case 2:
                        throw new InvalidOperationException("Handshake has already started.");
                    case 4:
                        throw new InvalidOperationException("Handshake is already done.");
                    case 5:
                        throw new InvalidOperationException("Handshake is attempted and failed.");
                    default:
                        throw new InvalidOperationException("Handshake status is unknown.");
                }
            }
            WriteLog(this, LogItemType.Message, "Starting synchronous handshake");
            try
            {
                // A fresh TlsHandshake is made for each attempt, and its settings are stored
                // before any message is read so the continuation phase finds them in place.
                _Handshake = new TlsHandshake();
                _Handshake.CertificateChain = certChain;
                _Handshake.ServerKeyPair = serverKeyPair;
                _Handshake.ClientAuthenticationRequired = clientAuthRequired;

                WriteLog(this, LogItemType.Message, "Handshake Stage: ReadClientHello");
                // ReadHandshakeMessage fills _Buffer with the next handshake message, which is
                // then parsed from offset 0.
                this.ReadHandshakeMessage(_Buffer);
                AsyncResult result = _Handshake.ReadClientHello(_Buffer, 0);
                // Errors returned in an AsyncResult are turned into exceptions so the catch below
                // handles them the same way as connection failures.
                if (result.Error != AsyncError.None)
                    throw new InvalidOperationException(result.Message);

                // The client's proposed session id is stored so the caller can look up a cached
                // session before calling ContinueHandshake.
                if (session != null) //session object may be null
                    session.SessionId = _Handshake.SessionId;
                // If the client requests no fragment length, 16 KB is used.
                this.FragmentLength = _Handshake.MaxFragmentLength ?? FragmentLength.Length16KB;

                // Only the caller that won the exchange above reaches this line, so a plain write
                // is enough to publish status 2.
                _HandshakeStatus = 2;
            }
            catch (Exception ex)
            {
                WriteLog(this, LogItemType.Error, "Handshake failed: " + ex.Message);
                // Any exception, from parsing or from the connection, ends in status 5 and is
                // rethrown unchanged to the caller.
                _HandshakeStatus = 5;
                throw;
            }
        }

        /// <summary>
        /// Synchronous second phase. A full handshake sends ServerHello through ServerHelloDone as
        /// one record, reads the client's Certificate, ClientKeyExchange and CertificateVerify (the
        /// first and last only with client auth), then ChangeCipherSpec and Finished, and finally
        /// sends its own ChangeCipherSpec and Finished. A resumed handshake sends ServerHello
        /// alone, then its ChangeCipherSpec and Finished, and reads the client's last.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ContinueHandshake(TlsSession session)
        {
            // The continuation may run only after a successful start (status 2). The atomic swap
            // to 3 means two concurrent callers cannot both continue.
            int status = System.Threading.Interlocked.CompareExchange(ref _HandshakeStatus, 3, 2);
            if (status != 2)
            {
                //prepare exception from status
                switch (status)
                {
                    case 0:
                        throw new InvalidOperationException("Handshake has not been started yet.");
                    case 1:
                        throw new InvalidOperationException("Handshake is already in progress.");
                    case 3:
                        throw new InvalidOperationException("Handshake is already in progress.");
                    case 4:
                        throw new InvalidOperationException("Handshake is already done.");
                    case 5:
                        throw new InvalidOperationException("Handshake is attempted and failed.");
                    default:
                        throw new InvalidOperationException("Handshake status is unknown.");
                }
            }
            WriteLog(this, LogItemType.Message, "Continuing synchronous handshake");
            try
            {
                // TEMP receives the byte count written by each Send* call and is reused for every
                // step.
                int TEMP = 0;
                // The cached id, suite and master secret are set before SendServerHello runs, and
                // IsSessionResumed is checked only after it, so they can decide which branch below
                // is taken.
                if (session != null)
                {
                    _Handshake.SessionId = session.SessionId;
                    _Handshake.SessionCipherSuite = session.CipherSuite;
                    _Handshake.MasterSecret = session.MasterSecret;
                }
                // Messages are appended one after another into _Buffer and sent as one Handshake
                // record. The total must fit in the 8192-byte buffer.
                int srvHelloBuffPos = 0;

                WriteLog(this, LogItemType.Message, "Handshake Stage: SendServerHello");
                // Each writer puts its message at the current offset and reports its length in
                // TEMP. For example, if ServerHello takes 70 bytes and Certificate 900,
                // Certificate is written at 70 and ServerKeyExchange at 970.
                AsyncResult result = _Handshake.SendServerHello(_Buffer, srvHelloBuffPos, ref TEMP);
                if (result.Error != AsyncError.None)
                    throw new InvalidOperationException(result.Error + " - " + result.Message);
                srvHelloBuffPos += TEMP;

                // Full handshake: the certificate and key exchange messages are needed because no
                // cached master secret is reused.
                if (!_Handshake.IsSessionResumed)
                {
                    WriteLog(this, LogItemType.Message, "Handshake Stage: SendCertificate");
                    result = _Handshake.WriteCertificate(_Buffer, srvHelloBuffPos, ref TEMP);
                    if (result.Error != AsyncError.None)
                        throw new InvalidOperationException(result.Error + " - " + result.Message);
                    srvHelloBuffPos += TEMP;

                    WriteLog(this, LogItemType.Message, "Handshake Stage: SendServerKeyExchange");
                    result = _Handshake.WriteServerKeyExchange(_Buffer, srvHelloBuffPos, ref TEMP);
                    if (result.Error != AsyncError.None)
                        throw new InvalidOperationException(result.Error + " - " + result.Message);
                    srvHelloBuffPos += TEMP;

                    // The same flag gates the CertificateRequest here and the reads of the client
                    // Certificate and CertificateVerify below, so the messages the server expects
                    // match what it asked for.
                    if (_Handshake.ClientAuthenticationRequired)
                    {
                        WriteLog(this, LogItemType.Message, "Handshake Stage: SendCertificateRequest");
                        result = _Handshake.WriteCertificateRequest(_Buffer, srvHelloBuffPos, ref TEMP);
                        if (result.Error != AsyncError.None)
                            throw new InvalidOperationException(result.Error + " - " + result.Message);
                        srvHelloBuffPos += TEMP;
                    }

                    WriteLog(this, LogItemType.Message, "Handshake Stage: SendServerHelloDone");
                    result = _Handshake.WriteServerHelloDone(_Buffer, srvHelloBuffPos, ref TEMP);
                    if (result.Error != AsyncError.None)
                        throw new InvalidOperationException(result.Error + " - " + result.Message);
                    srvHelloBuffPos += TEMP;
                    // The whole server flight is sent in one record, then the client's messages
                    // are read.
                    this.Send(ContentType.Handshake, _Buffer, 0, srvHelloBuffPos);

                    if (_Handshake.ClientAuthenticationRequired)
                    {
                        WriteLog(this, LogItemType.Message, "Handshake Stage: ReadClientCertificate");
                        // Each read overwrites _Buffer from offset 0, which is why the server
                        // flight had to be sent before reading.
                        this.ReadHandshakeMessage(_Buffer);
                        result = _Handshake.ReadCertificate(_Buffer, 0, false);
                        if (result.Error != AsyncError.None)
                            throw new InvalidOperationException(result.Error + " - " + result.Message);
                    }

                    WriteLog(this, LogItemType.Message, "Handshake Stage: ReadClientKeyExchange");
                    // ClientKeyExchange must be parsed before ComputeKeyBlock below, since the key
                    // block depends on the exchanged key material.
                    this.ReadHandshakeMessage(_Buffer);
                    result = _Handshake.ReadClientKeyExchange(_Buffer, 0);
                    if (result.Error != AsyncError.None)
                        throw new InvalidOperationException(result.Error + " - " + result.Message);

                    if (_Handshake.ClientAuthenticationRequired)
                    {
                        WriteLog(this, LogItemType.Message, "Handshake Stage: ReadCertificateVerify");
                        this.ReadHandshakeMessage(_Buffer);
                        result = _Handshake.ReadCertificateVerify(_Buffer, 0);
                        if (result.Error != AsyncError.None)
                            throw new InvalidOperationException(result.Error + " - " + result.Message);
                    }

                    WriteLog(this, LogItemType.Message, "Handshake Stage: ReadChangeCipherSpec");
                    // Only one byte is read. Anything other than 1 is rejected as a
                    // ChangeCipherSpec protocol violation.
                    this.Read(ContentType.ChangeCipherSpec, _Buffer, 0, 1);
                    if (_Buffer[0] != 1)
                        throw new InvalidOperationException("Invalid handshake message receieved. Expecting ChangeCipherSpec from client.");
                    // Incoming records are decrypted only after the client's ChangeCipherSpec, so
                    // the receive cipher switches before the client's Finished is read.
                    byte[] masterSecret = _Handshake.ComputeKeyBlock();
                    // The same value from ComputeKeyBlock is passed to the receive change here and
                    // the transmit change below, so it is computed once per handshake.
                    result = this.ChangeRxCipherSpec(_Handshake.NegotiatedCipherSuite, masterSecret, false);
                    if (result.Error != AsyncError.None)
                        throw new InvalidOperationException(result.Error + " - " + result.Message);

                    WriteLog(this, LogItemType.Message, "Handshake Stage: ReadFinished");
                    this.ReadHandshakeMessage(_Buffer);
                    // The client's Finished arrives after the receive cipher has switched, so this
                    // read sees the decrypted message.
                    result = _Handshake.ReadFinished(_Buffer, 0, true);
                    if (result.Error != AsyncError.None)
                        throw new InvalidOperationException(result.Error + " - " + result.Message);

                    WriteLog(this, LogItemType.Message, "Handshake Stage: SendChangeCipherSpec");
                    // Overwriting _Buffer[0] is fine here because the client's Finished has
                    // already been parsed.
                    _Buffer[0] = 1;
                    this.Send(ContentType.ChangeCipherSpec, _Buffer, 0, 1);
                    // The transmit cipher switches right after sending ChangeCipherSpec in
                    // plaintext, so the Finished that follows is encrypted.
                    result = this.ChangeTxCipherSpec(_Handshake.NegotiatedCipherSuite, masterSecret, false);
                    if (result.Error != AsyncError.None)
                        throw new InvalidOperationException(result.Error + " - " + result.Message);

                    WriteLog(this, LogItemType.Message, "Handshake Stage: SendFinished");
                    result = _Handshake.WriteFinished(_Buffer, 0, false, ref TEMP);
                    if (result.Error != AsyncError.None)
                        throw new InvalidOperationException(result.Message);
                    // TEMP now holds the length reported by WriteFinished, since it was reset by
                    // that call.
                    this.Send(ContentType.Handshake, _Buffer, 0, TEMP);
                }
                else
                {
                    // At this point only ServerHello is in the buffer, so srvHelloBuffPos is
                    // exactly its length.
                    this.Send(ContentType.Handshake, _Buffer, 0, srvHelloBuffPos);
                    WriteLog(this, LogItemType.Message, "Handshake Stage: SendChangeCipherSpec");
                    _Buffer[0] = 1;
                    this.Send(ContentType.ChangeCipherSpec, _Buffer, 0, 1);
                    // In the resumed order the transmit side switches first, so the key block is
                    // computed before any receive change.
                    byte[] masterSecret = _Handshake.ComputeKeyBlock();
                    result = this.ChangeTxCipherSpec(_Handshake.NegotiatedCipherSuite, masterSecret, false);
                    if (result.Error != AsyncError.None)
                        throw new InvalidOperationException(result.Error + " - " + result.Message);

                    WriteLog(this, LogItemType.Message, "Handshake Stage: SendFinished");
                    result = _Handshake.WriteFinished(_Buffer, 0, false, ref TEMP);
                    if (result.Error != AsyncError.None)
                        throw new InvalidOperationException(result.Message);
                    this.Send(ContentType.Handshake, _Buffer, 0, TEMP);

                    WriteLog(this, LogItemType.Message, "Handshake Stage: ReadChangeCipherSpec");
                    // After the server's Finished, the client's plaintext ChangeCipherSpec is
                    // expected; the receive cipher switches only once it has been checked.
                    this.Read(ContentType.ChangeCipherSpec, _Buffer, 0, 1);
                    if (_Buffer[0] != 1)
                        throw new InvalidOperationException("Invalid handshake message receieved. Expecting ChangeCipherSpec from client.");
                    result = this.ChangeRxCipherSpec(_Handshake.NegotiatedCipherSuite, masterSecret, false);
                    if (result.Error != AsyncError.None)
                        throw new InvalidOperationException(result.Error + " - " + result.Message);

                    WriteLog(this, LogItemType.Message, "Handshake Stage: ReadFinished");
                    this.ReadHandshakeMessage(_Buffer);
                    result = _Handshake.ReadFinished(_Buffer, 0, true);
                    if (result.Error != AsyncError.None)
                        throw new InvalidOperationException(result.Error + " - " + result.Message);
                }
            }
            catch (Exception ex)
            {
                WriteLog(this, LogItemType.Error, "Handshake failed: " + ex.Message);
                // Any failure is final: status 5 blocks both Start and Continue from then on.
                _HandshakeStatus = 5;
                throw;
            }
            WriteLog(this, LogItemType.Message, "Handshake ({0}) done successfully with {1}", _Handshake.IsSessionResumed ? "Resumed" : "Full", _Handshake.NegotiatedCipherSuite);
            // Status 4 is set before the session write-back, so IsConnected turns true at this
            // point.
            _HandshakeStatus = 4;
            // Session details are written back only after a full handshake, so a resumed session's
            // stored values stay as they were.
            if (session != null && !_Handshake.IsSessionResumed)
            {
                session.CipherSuite = _Handshake.NegotiatedCipherSuite;
                session.MasterSecret = _Handshake.MasterSecret;
                session.SubjectCommonName = _Handshake.ServerSubjectCN;
                session.SubjectSerialNo = _Handshake.ServerSerialNumber;
                session.SubjectRootCert = _Handshake.ServerRootCaCert;
            }
            // The handshake object is cleared only on success. On failure it stays referenced
            // until Dispose.
            _Handshake = null; //free-up memory
        }

        /// <summary>
        /// Asynchronous first phase. It returns once the first read is issued; the outcome is
        /// delivered by calling handshakeCallBack with this server, the session and an AsyncResult,
        /// after which ContinueHandshakeAsync must be called.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void StartHandshakeAsync(TlsSession session, byte[] certChain, EccKeyPair serverKeyPair, bool clientAuthRequired, HandshakeCallBack handshakeCallBack)
        {
            // Same guard as StartHandshake, but a rejected call is reported through the callback
            // on a thread-pool thread instead of by throwing. The status is left unchanged.
            int status = System.Threading.Interlocked.CompareExchange(ref _HandshakeStatus, 1, 0);

            if (status != 0)
            {
                AsyncResult result;
                switch (status)
                {
                    case 1:
                        // Statuses 1 and 3 are reported as SystemBusy, since another phase is
                        // running; other statuses are InvalidRequest because the call is out of
                        // order.
                        result = AsyncResult.Failure(AsyncError.SystemBusy, "Another handshake is already in progress.");
                        break;
                    case 3:
                        result = AsyncResult.Failure(AsyncError.SystemBusy, "Another handshake is already in progress.");
                        break;
                    case 2:
                        result = AsyncResult.Failure(AsyncError.InvalidRequest, "Handshake has already started.");
                        break;
                    case 4:
                        result = AsyncResult.Failure(AsyncError.InvalidRequest, "Handshake is already done.");
                        break;
                    case 5:
                        result = AsyncResult.Failure(AsyncError.InvalidRequest, "Handshake is attempted and failed.");
                        break;
                    default:
                        result = AsyncResult.Failure(AsyncError.Unknown, "Handshake status is unknown.");
                        break;
                }

                WriteLog(this, LogItemType.Error, result.Message);
                // The callback runs on a pool thread even on rejection, so callers always receive
                // the result asynchronously and never re-entrantly inside this call. A null
                // callback means the rejection is only logged.
                ThreadPool.QueueUserWorkItem((o) =>
                    {
                        if (handshakeCallBack != null)
                            handshakeCallBack(this, session, result);
                    });
                return;
            }

            WriteLog(this, LogItemType.Message, "Starting asynchronous TLS handshake");
            // Same configuration as the synchronous start, so either continuation can follow
            // either start.
            _Handshake = new TlsHandshake();
            _Handshake.CertificateChain = certChain;
            _Handshake.ServerKeyPair = serverKeyPair;
            _Handshake.ClientAuthenticationRequired = clientAuthRequired;
            // A new state object per phase, so nothing from an earlier attempt carries over.
            _State = new TlsServerHandshakeState();
            // The asynchronous start runs only the ClientHello stages. FinalizeHandshake then
            // leaves the status at 2, and ContinueHandshakeAsync runs the rest.
            _State.HandshakeStage = HandshakeStage.ReadClientHello;
            _State.CallBack = handshakeCallBack;
            _State.Session = session;
            
            // Stages run on the caller's thread up to the first asynchronous read; later stages
            // run inside the read and send completion callbacks.
            this.MoveNextHandshakeStage();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ContinueHandshakeAsync(TlsSession session, HandshakeCallBack handshakeCallBack)
        {
            int status = System.Threading.Interlocked.CompareExchange(ref _HandshakeStatus, 3, 2);
            if (status != 2)
            {
                AsyncResult result;
                switch (status)
                {
                    case 0:
                        result = AsyncResult.Failure(AsyncError.InvalidRequest, "Handshake has not been started yet.");
                        break;
                    case 1:
                        result = AsyncResult.Failure(AsyncError.SystemBusy, "Another handshake is already in progress.");
                        break;
                    case 3:
                        result = AsyncResult.Failure(AsyncError.SystemBusy, "Another handshake is already in progress.");
                        break;
                    case 4:
                        result = AsyncResult.Failure(AsyncError.InvalidRequest, "Handshake is already done.");
                        break;
                    case 5:
                        result = AsyncResult.Failure(AsyncError.InvalidRequest, "Handshake is attempted and failed.");
                        break;
                    default:
                        result = AsyncResult.Failure(AsyncError.Unknown, "Handshake status is unknown.");
                        break;
                }

                WriteLog(this, LogItemType.Error, result.Message);
                ThreadPool.QueueUserWorkItem((o) =>
                    {
                        if (handshakeCallBack != null)
                            handshakeCallBack(this, session, result);
                    });
                return;
            }

            // The cached session values must be on the handshake before SendServerHello runs in
            // the first stage.
            if (session != null)
            {
                _Handshake.SessionId = session.SessionId;
                _Handshake.SessionCipherSuite = session.CipherSuite;
                _Handshake.MasterSecret = session.MasterSecret;
                // Only the asynchronous path copies IsSessionResumed from the session; the
                // synchronous path leaves it to whatever SendServerHello decides.
                _Handshake.IsSessionResumed = session.IsSessionResumed;
            }
            // The earlier phase's state was already cleared in FinalizeHandshake, so a new one is
            // made here.
            this._State = new TlsServerHandshakeState();
            _State.HandshakeStage = HandshakeStage.SendServerHelloCertificateServerKeyExchangeCertificateRequestServerHelloDone;
            _State.CallBack = handshakeCallBack;
            _State.Session = session;

            this.MoveNextHandshakeStage();
        }

        /// <summary>
        /// Drives the asynchronous handshake. A stage that waits for input sets the matching
        /// Complete stage before issuing a read, so HandshakeRead re-enters at the parsing step,
        /// and goto chains consecutive steps that need no waiting within one call. Every error path
        /// stores the result, calls FinalizeHandshake and returns, which ends the phase.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MoveNextHandshakeStage()
        {
            // ee holds the byte count of each message; eee is the running offset into _Buffer.
            int ee;

            switch (_State.HandshakeStage)
            {
                case HandshakeStage.ReadClientHello:
                    WriteLog(this, LogItemType.Message, "Handshake Stage: ReadClientHello");
                    // The stage is advanced before the read is issued, so whenever HandshakeRead
                    // re-enters, the switch lands on the parsing step.
                    _State.HandshakeStage = HandshakeStage.ReadClientHelloComplete;
                    this.ReadHandshakeMessageAsync(_Buffer, HandshakeRead);
                    break;

                case HandshakeStage.ReadClientHelloComplete:
                    WriteLog(this, LogItemType.Message, "Handshake Stage: ReadClientHelloComplete");
                    _State.Result = this._Handshake.ReadClientHello(_Buffer, 0);
                    if (_State.Result.Error != AsyncError.None)
                    {
                        this.FinalizeHandshake();
                        return;
                    }

                    if (_State.Session != null) //session object may be null
                        _State.Session.SessionId = _Handshake.SessionId;
                    this.FragmentLength = _Handshake.MaxFragmentLength ?? FragmentLength.Length16KB;

                    // FinalizeHandshake sees status 1 here, so it sets status 2 and reports
                    // success for the first phase only.
                    _State.Result = AsyncResult.Success();
                    this.FinalizeHandshake();
                    break;

                // All of the server flight is written in one pass into _Buffer and sent as one
                // record, as in the synchronous path.
                case HandshakeStage.SendServerHelloCertificateServerKeyExchangeCertificateRequestServerHelloDone:
                    ee = 0;
                    int eee = 0;

                    WriteLog(this, LogItemType.Message, "Handshake Stage: SendServerHello");
                    _State.Result = this._Handshake.SendServerHello(_Buffer, eee, ref ee);
                    if (_State.Result.Error != AsyncError.None)
                    {
                        this.FinalizeHandshake();
                        return;
                    }
                    eee += ee;

                    //if session is resumed then skip certificate, serverkeyexchange, certificaterequest and serverhellodone
                    if (_Handshake.IsSessionResumed)
                    {
                        // Resumed: ServerHello is sent alone, and the send completion moves on to
                        // the server's ChangeCipherSpec.
                        _State.HandshakeStage = HandshakeStage.SendChangeCipherSpec;
                        this.SendAsync(ContentType.Handshake, _Buffer, 0, eee, SendHandshakeMessage);
                        break;
                    }

                    WriteLog(this, LogItemType.Message, "Handshake Stage: SendCertificate");
                    _State.Result = this._Handshake.WriteCertificate(_Buffer, eee, ref ee);
                    if (_State.Result.Error != AsyncError.None)
                    {
                        this.FinalizeHandshake();
                        return;
                    }
                    eee += ee;

                    WriteLog(this, LogItemType.Message, "Handshake Stage: SendServerKeyExchange");
                    _State.Result = this._Handshake.WriteServerKeyExchange(_Buffer, eee, ref ee);
                    if (_State.Result.Error != AsyncError.None)
                    {
                        this.FinalizeHandshake();
                        return;
                    }
                    eee += ee;

                    if (_Handshake.ClientAuthenticationRequired)
                    {
                        WriteLog(this, LogItemType.Message, "Handshake Stage: SendCertificateRequest");
                        _State.Result = this._Handshake.WriteCertificateRequest(_Buffer, eee, ref ee);
                        if (_State.Result.Error != AsyncError.None)
                        {
                            this.FinalizeHandshake();
                            return;
                        }
                        eee += ee;
                    }

                    WriteLog(this, LogItemType.Message, "Handshake Stage: SendServerHelloDone");
                    _State.Result = this._Handshake.WriteServerHelloDone(_Buffer, eee, ref ee);
                    if (_State.Result.Error != AsyncError.None)
                    {
                        this.FinalizeHandshake();
                        return;
                    }
                    eee += ee;

                    //move to next stage
                    _State.HandshakeStage = _Handshake.ClientAuthenticationRequired ? HandshakeStage.ReadCertificate : HandshakeStage.ReadClientKeyExchange;

                    // The completion of this send enters the read stage chosen above,
                    // ReadCertificate or ReadClientKeyExchange.
                    this.SendAsync(ContentType.Handshake, _Buffer, 0, eee, SendHandshakeMessage);
                    break;

                case HandshakeStage.ReadCertificate:
                    WriteLog(this, LogItemType.Message, "Handshake Stage: ReadCertificate");
                    _State.HandshakeStage = HandshakeStage.ReadCertificateComplete;
                    // The client Certificate read is issued only when client auth was requested,
                    // since only then does the flight route here.
                    this.ReadHandshakeMessageAsync(_Buffer, HandshakeRead);
                    break;

                case HandshakeStage.ReadCertificateComplete:
                    WriteLog(this, LogItemType.Message, "Handshake Stage: ReadCertificateComplete");
                    _State.Result = this._Handshake.ReadCertificate(_Buffer, 0, false);
                    if (_State.Result.Error != AsyncError.None)
                    {
                        this.FinalizeHandshake();
                        return;
                    }
                    _State.HandshakeStage = HandshakeStage.ReadClientKeyExchange;
                    // The goto continues straight into the next read without waiting on another
                    // callback.
                    goto case HandshakeStage.ReadClientKeyExchange;

                case HandshakeStage.ReadClientKeyExchange:
                    WriteLog(this, LogItemType.Message, "Handshake Stage: ReadClientKeyExchange");
                    // The same two-step pattern: the stage is set first, then the read whose
                    // callback parses the ClientKeyExchange.
                    _State.HandshakeStage = HandshakeStage.ReadClientKeyExchangeComplete;
                    this.ReadHandshakeMessageAsync(_Buffer, HandshakeRead);
                    break;

                case HandshakeStage.ReadClientKeyExchangeComplete:
                    WriteLog(this, LogItemType.Message, "Handshake Stage: ReadClientKeyExchangeComplete");
                    _State.Result = this._Handshake.ReadClientKeyExchange(_Buffer, 0);
                    if (_State.Result.Error != AsyncError.None)
                    {
                        this.FinalizeHandshake();
                        return;
                    }
                    // Client auth adds a CertificateVerify after the ClientKeyExchange; otherwise
                    // the next expected record is ChangeCipherSpec.
                    _State.HandshakeStage =  (_Handshake.ClientAuthenticationRequired)? HandshakeStage.ReadCertificateVerify : HandshakeStage.ReadChangeCipherSpec;

                    if (_State.HandshakeStage == HandshakeStage.ReadCertificateVerify)
                        goto case HandshakeStage.ReadCertificateVerify;
                    else
                        goto case HandshakeStage.ReadChangeCipherSpec;

                case HandshakeStage.ReadCertificateVerify:
                    WriteLog(this, LogItemType.Message, "Handshake Stage: ReadCertificateVerify");
                    _State.HandshakeStage = HandshakeStage.ReadCertificateVerifyComplete;
                    this.ReadHandshakeMessageAsync(_Buffer, HandshakeRead);
                    break;

                case HandshakeStage.ReadCertificateVerifyComplete:
                    WriteLog(this, LogItemType.Message, "Handshake Stage: ReadCertificateVerifyComplete");
                    _State.Result = this._Handshake.ReadCertificateVerify(_Buffer, 0);
                    if (_State.Result.Error != AsyncError.None)
                    {
                        this.FinalizeHandshake();
                        return;
                    }
                    _State.HandshakeStage =  HandshakeStage.ReadChangeCipherSpec;
                    goto case HandshakeStage.ReadChangeCipherSpec;

                case HandshakeStage.ReadChangeCipherSpec:
                    WriteLog(this, LogItemType.Message, "Handshake Stage: ReadChangeCipherSpec");
                    _State.HandshakeStage = HandshakeStage.ReadChangeCipherSpecComplete;
                    // ReadAsync asks for exactly one byte of ChangeCipherSpec content and
                    // completes through the three-argument HandshakeRead overload.
                    this.ReadAsync(ContentType.ChangeCipherSpec, _Buffer, 0, 1, HandshakeRead);
                    break;

                case HandshakeStage.ReadChangeCipherSpecComplete:
                    WriteLog(this, LogItemType.Message, "Handshake Stage: ReadChangeCipherSpecComplete");
                    if (_Buffer[0] != 1)
                    {
                        _State.Result = AsyncResult.Failure(AsyncError.ProtocolViolation,
                            string.Format("Invalid handshake message receieved. Expecting ChangeCipherSpec from client."));
                        this.FinalizeHandshake();
                        return;
                    }
                    // On a resumed session the master secret was already computed in SendFinished
                    // before the client's ChangeCipherSpec arrived, so it is not recomputed here
                    // and _State.MasterSecret carries it over.
                    if (!_Handshake.IsSessionResumed)
                        _State.MasterSecret = _Handshake.ComputeKeyBlock();
                    // On the full path this is the first cipher change, so the receive side
                    // switches before the transmit side.
                    _State.Result = this.ChangeRxCipherSpec(_Handshake.NegotiatedCipherSuite, _State.MasterSecret, false);
                    if (_State.Result.Error != AsyncError.None)
                    {
                        this.FinalizeHandshake();
                        return;
                    }
                    _State.HandshakeStage = HandshakeStage.ReadFinished;
                    goto case HandshakeStage.ReadFinished;

                case HandshakeStage.ReadFinished:
                    WriteLog(this, LogItemType.Message, "Handshake Stage: ReadFinished");
                    _State.HandshakeStage = HandshakeStage.ReadFinishedComplete;
                    this.ReadHandshakeMessageAsync(_Buffer, HandshakeRead);
                    break;

                case HandshakeStage.ReadFinishedComplete:
                    WriteLog(this, LogItemType.Message, "Handshake Stage: ReadFinishedComplete");
                    // The client's Finished is read after the receive cipher change above, so it
                    // is parsed in decrypted form.
                    _State.Result = this._Handshake.ReadFinished(_Buffer, 0, true);
                    if (_State.Result.Error != AsyncError.None)
                    {
                        this.FinalizeHandshake();
                        return;
                    }

                    //check if session is resumed and respond accordingly
                    if (_Handshake.IsSessionResumed)
                    {
                        // On a resumed session the client's Finished is the last message, because
                        // the server's Finished was already sent.
                        _State.Result = AsyncResult.Success();
                        this.FinalizeHandshake();
                        break;
                    }
                    // Full handshake: the server answers with its own ChangeCipherSpec and
                    // Finished after checking the client's.
                    _State.HandshakeStage = HandshakeStage.SendChangeCipherSpec;
                    goto case HandshakeStage.SendChangeCipherSpec;

                case HandshakeStage.SendChangeCipherSpec:
                    WriteLog(this, LogItemType.Message, "Handshake Stage: SendChangeCipherSpec");
                    // The send completion enters SendFinished, where the transmit cipher changes
                    // before Finished is written.
                    _State.HandshakeStage = HandshakeStage.SendFinished;
                    // The single byte 1 is the ChangeCipherSpec payload; the receive stage checks
                    // for the same value.
                    _Buffer[0] = 1;
                    this.SendAsync(ContentType.ChangeCipherSpec, _Buffer, 0, 1, SendHandshakeMessage);
                    break;

                case HandshakeStage.SendFinished:
                    WriteLog(this, LogItemType.Message, "Handshake Stage: SendFinished");
                    // On a resumed session the read stages of the full path have not run yet, so
                    // the master secret is computed here before the first cipher change, which is
                    // on the transmit side.
                    if (_Handshake.IsSessionResumed)
                        _State.MasterSecret = _Handshake.ComputeKeyBlock();
                    // On the full path _State.MasterSecret was set in ReadChangeCipherSpecComplete
                    // of this same phase, so the value is present here.
                    _State.Result = this.ChangeTxCipherSpec(_Handshake.NegotiatedCipherSuite, _State.MasterSecret, false);
                    if (_State.Result.Error != AsyncError.None)
                    {
                        this.FinalizeHandshake();
                        return;
                    }
                    // ccee receives the Finished length from WriteFinished and sets how many bytes
                    // of _Buffer are sent.
                    int ccee = 0;
                    _State.Result = this._Handshake.WriteFinished(_Buffer, 0, false, ref ccee);
                    if (_State.Result.Error != AsyncError.None)
                    {
                        this.FinalizeHandshake();
                        return;
                    }
                    // The completion of this send enters SendFinishedComplete, which either ends
                    // the handshake or goes on to read the client's messages.
                    _State.HandshakeStage =  HandshakeStage.SendFinishedComplete;
                    this.SendAsync(ContentType.Handshake, _Buffer, 0, ccee, SendHandshakeMessage);
                    break;

                case HandshakeStage.SendFinishedComplete:
                    // A resumed handshake sends Finished before reading the client's, so
                    // completion of the send loops back to read ChangeCipherSpec and Finished. A
                    // full handshake ends here.
                    if (_Handshake.IsSessionResumed) //check if session is resumed (since we send Finished in the middle)
                    {
                        _State.HandshakeStage =  HandshakeStage.ReadChangeCipherSpec;
                        goto case HandshakeStage.ReadChangeCipherSpec;
                    }
                    _State.Result = AsyncResult.Success();
                    this.FinalizeHandshake();
                    break;

                // Reached for Pending or any stage not listed, ending the phase as a failure
                // rather than leaving it waiting.
                default:
                    _State.Result = AsyncResult.Failure(AsyncError.Unknown,
                        "Invalid handshake state reached.");
                    this.FinalizeHandshake();
                    break;
            }
        }

        /// <summary>
        /// Completion for every asynchronous send: a failed send ends the phase with the send's
        /// result, and success advances to the stage set before the send.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SendHandshakeMessage(IConnection conn, AsyncResult result)
        {
            if (result.Error != AsyncError.None)
            {
                _State.Result = result;
                this.FinalizeHandshake();
                return;
            }
            this.MoveNextHandshakeStage();
        }

        /// <summary>
        /// Completion for the one-byte ChangeCipherSpec read; readSize is not checked, and the next
        /// stage inspects _Buffer[0] itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandshakeRead(IConnection conn, AsyncResult result, int readSize)
        {
            if (result.Error != AsyncError.None)
            {
                _State.Result = result;
                this.FinalizeHandshake();
                return;
            }
            this.MoveNextHandshakeStage();
        }

        /// <summary>
        /// This overload serves ReadHandshakeMessageAsync; the three-argument one serves ReadAsync.
        /// Both resume the state machine on success.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandshakeRead(IConnection conn, AsyncResult result)
        {
            // Unlike the other completion handlers, a failed read is logged here before
            // FinalizeHandshake logs the failure again.
            if (result.Error != AsyncError.None)
            {
                WriteLog(this, LogItemType.Error, "Handshake message(s) read failed - " + result.Message);
                _State.Result = result;
                this.FinalizeHandshake();
                return;
            }
            this.MoveNextHandshakeStage();
        }


        /// <summary>
        /// Ends an asynchronous phase, on success or failure: settles _HandshakeStatus, writes
        /// negotiated values back to the session after a full handshake, clears _State and calls
        /// the user's callback. The synchronous methods do not call it and set status themselves.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FinalizeHandshake()
        {
            // A failure clears the handshake and marks status 5 (Failed) whichever phase it
            // happened in.
            if (_State.Result.Error != AsyncError.None)
            {
                // After a failure in either phase, status 5 makes any later start or continue call
                // report failure through its callback.
                _Handshake = null; //free-up memory
                _HandshakeStatus = 5;
                WriteLog(this, LogItemType.Error, "Handshake failed. {0} - {1}", _State.Result.Error, _State.Result.Message);
            }
            else
            {
                // Status 1 means this was the ClientHello stage of StartHandshakeAsync, so success
                // only reaches 2 (Started) and ContinueHandshakeAsync must be called next. Any
                // other status here is 3, the continuation, which completes the handshake.
                if (_HandshakeStatus == 1) //synchronous
                {
                    _HandshakeStatus = 2;
                }
                else //asynchronous
                {
                    // A resumed session keeps its stored cipher suite, master secret and subject
                    // details; only a full handshake writes new values back.
                    if (_State.Session != null && !_Handshake.IsSessionResumed)
                    {
                        _State.Session.CipherSuite = _Handshake.NegotiatedCipherSuite;
                        _State.Session.MasterSecret = _Handshake.MasterSecret;
                        _State.Session.SubjectCommonName = _Handshake.ServerSubjectCN;
                        _State.Session.SubjectSerialNo = _Handshake.ServerSerialNumber;
                        _State.Session.SubjectRootCert = _Handshake.ServerRootCaCert;
                    }
                    // Status 4 is set before the callback runs, so IsConnected is already true
                    // inside the callback.
                    _HandshakeStatus = 4;
                    _Handshake = null; //free-up memory
                }
            }
            // The callback, session and result are copied and _State is cleared before the
            // callback runs, so the callback can start the next step (such as
            // ContinueHandshakeAsync), which replaces _State.
            var cb = _State.CallBack;
            var session = _State.Session;
            var result = _State.Result;
            _State = null;
            // A null callback means the outcome is only visible through the status and logs.
            if (cb != null)
                cb(this, session, result);
        }


        #region Disposable Handling

        /// <summary>
        /// Disposes the handshake object on explicit disposal; managed state is left alone when
        /// called with disposing false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (!_disposedValue)
            {
                if (disposing)
                {
                    // Errors from disposing the handshake are ignored so base disposal always
                    // runs, and the field is cleared either way.
                    try
                    {
                        if (this._Handshake != null)
                            this._Handshake.Dispose();
                    } catch { }
                    finally
                    {
                        _Handshake = null;
                    }
                }

                // Marked as disposed whether or not disposing is true, so a later explicit call
                // does not dispose the handshake.
                _disposedValue = true;
            }
            // The base class is called on every call, including repeated ones, outside the guard
            // above.
            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// Stages of the asynchronous state machine. A name ending in Complete is the parsing step
        /// reached from a read callback; the long-named stage writes ServerHello through
        /// ServerHelloDone in one pass.
        /// </summary>
        private enum HandshakeStage
        {
            /// <summary>
            /// Initial value from the state constructor; it falls to the default case, so a phase
            /// must set a real stage before calling MoveNextHandshakeStage.
            /// </summary>
            Pending,
            ReadClientHello,
            ReadClientHelloComplete,
            SendServerHelloCertificateServerKeyExchangeCertificateRequestServerHelloDone,
            ReadCertificate,
            ReadCertificateComplete,
            ReadClientKeyExchange,
            ReadClientKeyExchangeComplete,
            ReadCertificateVerify,
            ReadCertificateVerifyComplete,
            ReadChangeCipherSpec,
            ReadChangeCipherSpecComplete,
            ReadFinished,
            ReadFinishedComplete,
            SendChangeCipherSpec,
            SendFinished,
            SendFinishedComplete
        }

        /// <summary>
        /// Per-phase state for the asynchronous path. A new instance is made for each of the start
        /// and continuation phases, and it is cleared in FinalizeHandshake.
        /// </summary>
        private class TlsServerHandshakeState
        {
            /// <summary>
            /// Read by MoveNextHandshakeStage on each entry to pick the next step.
            /// </summary>
            public HandshakeStage HandshakeStage;
            public HandshakeCallBack CallBack;
            /// <summary>
            /// Starts as success and is overwritten by each step; FinalizeHandshake decides the
            /// outcome from it alone.
            /// </summary>
            public AsyncResult Result;
            /// <summary>
            /// Carries the key block between stages of one phase: from ReadChangeCipherSpecComplete
            /// to SendFinished on the full path, and from SendFinished to
            /// ReadChangeCipherSpecComplete on the resumed path.
            /// </summary>
            public byte[] MasterSecret;
            /// <summary>
            /// Written back by FinalizeHandshake after a full handshake and passed to the callback
            /// unchanged; may be null.
            /// </summary>
            public TlsSession Session;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public TlsServerHandshakeState()
            {
                this.HandshakeStage = HandshakeStage.Pending;
                this.CallBack = null;
                this.Result = AsyncResult.Success();
                this.MasterSecret = null;
                this.Session = null;
            }
        }
    }
}
