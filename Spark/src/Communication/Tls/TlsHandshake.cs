/*
 * Builds and parses the TLS 1.2 handshake messages for both roles of an ECDHE-ECDSA handshake, and
 * keeps all negotiated state in public fields that the caller and later steps read. Each Write
 * method lays out its body at offset+4. It then fills in the 1-byte type and 24-bit big-endian
 * body length in the 4 header bytes, returns the full size through length and adds exactly those
 * bytes to HandshakeHash. Each Read method checks the message and adds it to HandshakeHash only on
 * success. HandshakeHash is one running SHA-256 over every message in turn, so calls must follow
 * wire order. CertificateVerify and Finished finish a clone of it, so the running transcript goes
 * on. Key material moves from the two hello randoms and the ECDH result in PreMasterSecret into
 * ComputeKeyBlock.
 */
using System;
using System.Collections.Generic;
using Spark.Connections;
using Spark.Extensions;
using Spark.Protocols.Tls;
using Spark.Security;
using Spark.Security.X509;

namespace Spark.Communication.Tls
{
    // TLS Handshake protocol implementation
    internal class TlsHandshake : IDisposable
    {
        /// <summary>
        /// Always 32 bytes. WriteClientHello fills it and sets its first four bytes to a timestamp;
        /// ReadClientHello copies it from the client. Both randoms feed the master secret, the key
        /// block and the ServerKeyExchange signature.
        /// </summary>
        public byte[] ClientRandom;                 // Client Random
        public byte[] ServerRandom;                 // Server Random

        /// <summary>
        /// Set by ReadServerHello on the client, or by SendServerHello on the server. While true,
        /// ComputeKeyBlock keeps MasterSecret rather than deriving it from PreMasterSecret.
        /// </summary>
        public bool IsSessionResumed;               // Is session resume possible?
        /// <summary>
        /// The suite of the cached session. The server adopts it when resuming, and the client
        /// requires the server's choice to equal it.
        /// </summary>
        public CipherSuite SessionCipherSuite;      // Selected cipher suite
        /// <summary>
        /// On the server it holds the id the client offered, then the id actually sent. On the
        /// client it takes the server's new id when the session is not resumed.
        /// </summary>
        public byte[] SessionId;                    // Session Id
        /// <summary>
        /// The x-coordinate of the ECDH shared point, Curve.NumWords * 4 bytes, set by whichever
        /// key exchange method runs.
        /// </summary>
        public byte[] PreMasterSecret;              // Pre Master Secret
        /// <summary>
        /// 48 bytes when ComputeKeyBlock derives it. For resumption the caller must set it before
        /// SendServerHello or ComputeKeyBlock.
        /// </summary>
        public byte[] MasterSecret;                 // Master Secret

        // For handshake Hashing
        public HashSha256Native HandshakeHash;      // Hash object

        // For client
        public List<CipherSuite> SupportedCipherSuites;       // Supported cipher suites
        /// <summary>
        /// Set from the peer's certificate key by ReadCertificate, or fixed to P-256 by
        /// WriteServerKeyExchange. ECDH, signing and verification all use whichever curve is here.
        /// </summary>
        public EccCurve Curve;                                // ECC curve
        /// <summary>
        /// ReadCertificate fills this and the next two fields from whichever peer's chain it reads,
        /// on either side.
        /// </summary>
        public byte[] ServerSubjectCN;              // Server Certificate Subject's CN
        public byte[] ServerSerialNumber;           // Server Certificate Serial Number
        public byte[] ServerRootCaCert;             // Server Root CA Certificate (Raw)
        /// <summary>
        /// WriteCertificate copies this as the whole Certificate body with no framing of its own,
        /// so it must already be in that body's wire form.
        /// </summary>
        public byte[] CertificateChain;             // Own certificate chain
        public bool ServerReceivedCertificate;      // Does server received our certificate?
        /// <summary>
        /// On the client, setting it asks for the extension, and ReadServerHello clears it if the
        /// server does not echo it. On the server, ReadClientHello sets it from the client's
        /// request and WriteServerHello echoes it.
        /// </summary>
        public FragmentLength? MaxFragmentLength;   // Supported fragment length
        /// <summary>
        /// The client's cached id, sent in ClientHello. Resumption happens only when the server
        /// returns these same bytes.
        /// </summary>
        public byte[] ExistingSessionId;            // Existing Session Id
        /// <summary>
        /// TLS_NULL_WITH_NULL_NULL means no suite has been chosen yet; ReadClientHello's search
        /// depends on that starting value.
        /// </summary>
        public CipherSuite NegotiatedCipherSuite;   // Negotiated cipher suite
        /// <summary>
        /// The long-term key from the server certificate. It verifies the ServerKeyExchange
        /// signature.
        /// </summary>
        public EccPublicKey? ServerPublicKey;       // Server's public key
        /// <summary>
        /// Taken from ServerKeyExchange and used for the client's ECDH.
        /// </summary>
        public EccPublicKey? ServerEphemeralPublicKey;  // Server's ephemeral public key
        /// <summary>
        /// The client's long-term key pair, which signs CertificateVerify.
        /// </summary>
        public EccKeyPair? ClientKeyPair;           // Client's key pair
        /// <summary>
        /// Generated fresh in WriteClientKeyExchange for each handshake.
        /// </summary>
        public EccKeyPair? ClientEphemeralKeyPair;  // Client's ephemeral key pair

        // For server
        public byte[] ServerSessionId;              // Session Id
        /// <summary>
        /// Set by ReadCertificate on the server and required by ReadCertificateVerify.
        /// </summary>
        public EccPublicKey? ClientPublicKey;       // Clent's public key
        public EccPublicKey? ClientEphemeralPublicKey;  // Clent's ephemeral public key
        /// <summary>
        /// The server's long-term key pair, which signs ServerKeyExchange. It is signed under
        /// Curve, which WriteServerKeyExchange sets to P-256.
        /// </summary>
        public EccKeyPair? ServerKeyPair;           // Server's key pair
        /// <summary>
        /// Generated by WriteServerKeyExchange; ReadClientKeyExchange uses its private key for
        /// ECDH.
        /// </summary>
        public EccKeyPair? ServerEphemeralKeyPair;  // Server's ephemeral key pair
        public bool ClientAuthenticationRequired;   // Does server request client's certificate?

        #region Construct/Dispose

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TlsHandshake()
        {
            // Both randoms are exactly 32 bytes, because the writers copy the whole array and the
            // readers copy 32 bytes into it.
            ClientRandom = new byte[32];
            ServerRandom = new byte[32];

            IsSessionResumed = false;
            // The null suite stands for "no cached session" until the caller supplies one.
            SessionCipherSuite = CipherSuite.TLS_NULL_WITH_NULL_NULL;
            SessionId = null;
            PreMasterSecret = null;
            MasterSecret = null;

            // One SHA-256 object for the whole handshake; every message read or written is added
            // to it in order.
            HandshakeHash = new HashSha256Native();

            SupportedCipherSuites = null;
            Curve = null;
            ServerSubjectCN = null;
            ServerSerialNumber = null;
            ServerRootCaCert = null;
            ServerReceivedCertificate = false;
            ExistingSessionId = null;
            NegotiatedCipherSuite = CipherSuite.TLS_NULL_WITH_NULL_NULL;
            ServerPublicKey = null;
            ServerEphemeralPublicKey = null;
            ClientKeyPair = null;
            ClientEphemeralKeyPair = null;

            ServerSessionId = null;
            ClientPublicKey = null;
            ClientEphemeralPublicKey = null;
            ServerKeyPair = null;
            ServerEphemeralKeyPair = null;

            // Starts the transcript hash so the first hello written or read becomes its first
            // input.
            HandshakeHash.Begin();
        }

        /// <summary>
        /// Returns 96 bytes of key material; the caller splits it. It needs both randoms, plus
        /// PreMasterSecret for a new session or MasterSecret for a resumed one.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public byte[] ComputeKeyBlock()
        {
            if (!IsSessionResumed)
            {
                // Master secret = PRF(pre-master, master-secret label, ClientRandom followed by
                // ServerRandom), cut to 48 bytes.
                this.MasterSecret = TlsPrf.Compute(this.PreMasterSecret, TlsConst.MasterSecretLabel, this.ClientRandom, this.ServerRandom, 48);
            }

            // Key expansion puts the randoms in the other order, server random first, as TLS 1.2
            // defines the key-expansion seed.
            return TlsPrf.Compute(this.MasterSecret, TlsConst.KeyExpansionLabel, ServerRandom, this.ClientRandom, 96);
        }

        #endregion Construct/Dispose

        #region Client Handshake Messages

        /// <summary>
        /// Builds a ClientHello offering TLS 1.2, ExistingSessionId if any, the configured suites,
        /// null compression and the fixed extensions. It is the first transcript input on the
        /// client.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public AsyncResult WriteClientHello(byte[] buffer, int offset, ref int length)
        {
            // Skips the 4 header bytes, which are filled in once the body length is known.
            int pos = offset + 4;

            // Protocol version
            BufferUtils.WriteUInt16_BE(buffer, pos, (ushort)(ProtocolVersion.Tls12));
            pos += 2;

            // Client random
            PrngNative.GetBytes(this.ClientRandom);
            // Overwrites the first four random bytes with a big-endian count of milliseconds since
            // TlsConst.Epoch, cast to uint. The remaining 28 bytes stay random.
            BufferUtils.WriteUInt32_BE(this.ClientRandom, 0, (uint)((DateTime.UtcNow - TlsConst.Epoch).TotalMilliseconds));
            System.Buffer.BlockCopy(this.ClientRandom, 0, buffer, pos, this.ClientRandom.Length);
            pos += this.ClientRandom.Length;

            // Session Id
            BufferUtils.WriteUInt8(buffer, pos, (byte)(this.ExistingSessionId == null ? 0 : this.ExistingSessionId.Length));
            pos += 1;
            // A null or empty id leaves just the zero length byte, which asks for a new session.
            if ((this.ExistingSessionId != null) && (this.ExistingSessionId.Length > 0))
            {
                System.Buffer.BlockCopy(this.ExistingSessionId, 0, buffer, pos, this.ExistingSessionId.Length);
                pos += this.ExistingSessionId.Length;
            }

            // Cipher suites
            List<CipherSuite> cipherSuites = this.SupportedCipherSuites ?? TlsConst.DefaultCipherSuites;
            // The length is in bytes, two per suite; three suites write 6 followed by three 2-byte
            // codes.
            BufferUtils.WriteUInt16_BE(buffer, pos, (ushort)(2 * cipherSuites.Count));
            pos += 2;
            foreach(CipherSuite cipherSuite in cipherSuites)
            {
                BufferUtils.WriteUInt16_BE(buffer, pos, (ushort)cipherSuite);
                pos += 2;
            }

            // Compression methods: count, then the only method "Null"
            BufferUtils.WriteUInt8(buffer, pos, 1);
            // Exactly one compression method is offered, so ServerHello can only choose null.
            ++pos;
            BufferUtils.WriteUInt8(buffer, pos, (byte)CompressionMethod.None);
            ++pos;

            // Extensions
            int extensionsStart = pos;
            // The extensions length is written only after every extension is in place.
            pos += 2; // Skip 2 bytes for exensions length

            // Prebuilt extension blocks from TlsConst are copied as they are.
            System.Buffer.BlockCopy(TlsConst.EcCurvesExtension, 0, buffer, pos, TlsConst.EcCurvesExtension.Length);
            pos += TlsConst.EcCurvesExtension.Length;

            System.Buffer.BlockCopy(TlsConst.EcPointFormatsExtension, 0, buffer, pos, TlsConst.EcPointFormatsExtension.Length);
            pos += TlsConst.EcPointFormatsExtension.Length;

            // This extension takes 5 bytes: a 2-byte type, a 2-byte length of 1 and the 1-byte
            // fragment code.
            if (this.MaxFragmentLength != null)
            {
                // Max Fragment Length Extension
                BufferUtils.WriteUInt16_BE(buffer, pos, (ushort)HelloExtensionType.MaxFragmentLength);
                pos += 2;
                BufferUtils.WriteUInt16_BE(buffer, pos, 1);
                pos += 2;
                buffer[pos++] = (byte)this.MaxFragmentLength.Value;
            }
            
            System.Buffer.BlockCopy(TlsConst.SignatureAlgorithmsExtension, 0, buffer, pos, TlsConst.SignatureAlgorithmsExtension.Length);
            pos += TlsConst.SignatureAlgorithmsExtension.Length;

            // Length of extensions
            BufferUtils.WriteUInt16_BE(buffer, extensionsStart, (ushort)(pos - extensionsStart - 2));

            // Write handshake type, length and length of client random
            int bodyLength = (pos - (offset + 4));
            // The body ran from offset+4 to pos; with a 60-byte body, bodyLength is 60, the header
            // gets 60 and length becomes 64.
            pos = offset;

            BufferUtils.WriteUInt8(buffer, pos++, (byte)HandshakeType.ClientHello);
            // Handshake lengths are 24-bit big-endian, written just after the type byte.
            BufferUtils.WriteUInt24_BE(buffer, pos, (uint)bodyLength);

            length = 4 + bodyLength;

            // Hashing happens after the header is complete, so the transcript holds exactly the
            // bytes that go on the wire.
            this.HandshakeHash.Update(buffer, offset, length);

            return AsyncResult.Success();
        }

        #endregion Client Handshake Messages

        #region Server Handshake Messages

        // Resumes the session when its master secret has been given back for the id, else starts a new session under a new id
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public AsyncResult SendServerHello(byte[] buffer, int offset, ref int length)
        {
            // A true value the caller set earlier is kept as it is.
            if (!this.IsSessionResumed)
            {
                // Resumes only when ReadClientHello stored a client session id and the caller has
                // since put that session's master secret into MasterSecret.
                this.IsSessionResumed = (this.SessionId != null) && (this.MasterSecret != null);
            }

            if (this.IsSessionResumed)
            {
                // A resumed session keeps its earlier suite and echoes the client's id.
                this.NegotiatedCipherSuite = this.SessionCipherSuite;
                this.ServerSessionId = this.SessionId;
            }
            else
            {
                // A new session gets a fresh random 32-byte id, copied into SessionId so the
                // caller can cache the session under it.
                this.ServerSessionId = new byte[32];
                PrngNative.GetBytes(this.ServerSessionId);
                this.SessionId = this.ServerSessionId;
            }

            // ServerRandom is generated inside WriteServerHello on both paths.
            return this.WriteServerHello(buffer, offset, ref length);
        }

        /// <summary>
        /// Writes ServerHello from ServerSessionId, NegotiatedCipherSuite and MaxFragmentLength.
        /// SendServerHello prepares those fields first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public AsyncResult WriteServerHello(byte[] buffer, int offset, ref int length)
        {
            // Skips the 4 header bytes, which are filled in once the body length is known.
            int pos = offset + 4;

            // Protocol version
            BufferUtils.WriteUInt16_BE(buffer, pos, (ushort)(ProtocolVersion.Tls12));
            pos += 2;

            // Server random
            PrngNative.GetBytes(this.ServerRandom);
            // As in ClientHello, the first four bytes become a millisecond timestamp and the rest
            // stay random.
            BufferUtils.WriteUInt32_BE(this.ServerRandom, 0, (uint)((DateTime.UtcNow - TlsConst.Epoch).TotalMilliseconds));
            System.Buffer.BlockCopy(this.ServerRandom, 0, buffer, pos, this.ServerRandom.Length);
            pos += this.ServerRandom.Length;

            // Session Id
            BufferUtils.WriteUInt8(buffer, pos, (byte)(this.ServerSessionId == null ? 0 : this.ServerSessionId.Length));
            pos += 1;
            // A null or empty id sends a zero length and no id bytes.
            if ((this.ServerSessionId != null) && (this.ServerSessionId.Length > 0))
            {
                System.Buffer.BlockCopy(this.ServerSessionId, 0, buffer, pos, this.ServerSessionId.Length);
                pos += this.ServerSessionId.Length;
            }

            // Selected cipher suite
            BufferUtils.WriteUInt16_BE(buffer, pos, (ushort)this.NegotiatedCipherSuite);
            // The single compression byte comes next and is always zero.
            pos += 2;

            // Selected compression method, always null
            buffer[pos++] = 0;

            // Extensions
            if (this.MaxFragmentLength != null)
            {
                // An extensions block is written only when the client asked for a fragment length.
                // It is 7 bytes: a length field of 5, then type, length 1 and the echoed code.
                int extensionsStart = pos;
                pos += 2; // To be filled after extension is generated

                BufferUtils.WriteUInt16_BE(buffer, pos, (ushort)HelloExtensionType.MaxFragmentLength);
                pos += 2;
                BufferUtils.WriteUInt16_BE(buffer, pos, 1);
                pos += 2;
                buffer[pos++] = (byte)this.MaxFragmentLength.Value;

                BufferUtils.WriteUInt16_BE(buffer, extensionsStart, (ushort)(pos - extensionsStart - 2));
            }

            // Write handshake type, length and length of server random
            int bodyLength = (pos - (offset + 4));
            // Goes back to the start to fill in the type and the 24-bit body length.
            pos = offset;

            BufferUtils.WriteUInt8(buffer, pos++, (byte)HandshakeType.ServerHello);
            BufferUtils.WriteUInt24_BE(buffer, pos, (uint)bodyLength);

            // The full message size is the 4 header bytes plus the body.
            length = 4 + bodyLength;

            // Adds the finished message to the transcript after the header is complete.
            this.HandshakeHash.Update(buffer, offset, length);

            return AsyncResult.Success();
        }

        /// <summary>
        /// Creates an ephemeral P-256 key pair and sends it as a named-curve ECDH parameter, signed
        /// with ServerKeyPair over both randoms. It must follow ServerHello, so that ServerRandom
        /// is final.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public AsyncResult WriteServerKeyExchange(byte[] buffer, int offset, ref int length)
        {
            // Without the long-term key the parameters can't be signed, so nothing is written.
            if (this.ServerKeyPair == null)
            {
                return AsyncResult.Failure(AsyncError.Unknown, "Server Key Pair is not available in ServerKeyExchange message.");
            }

            int pos = offset + 4;

            // We generate server's ephemeral key pair on the P-256 curve
            this.Curve = Ecc.CurveP256;
            // The ephemeral key is kept for ReadClientKeyExchange, which checks the client's point
            // against this same curve.
            this.ServerEphemeralKeyPair = this.Curve.GenerateKeyPair();

            // Generate ServerKeyExchange Handshake message
            buffer[pos++] = (byte)EcCurveType.NamedCurve; // Curve type: "Named Curve" 1 byte
            BufferUtils.WriteUInt16_BE(buffer, pos, (ushort)EcNamedCurve.secp256r1);  // Curve: "secp256r1" 2 bytes
            pos += 2;

            // Reserves 1 byte for the point length, which Export reports afterwards.
            int keyLengthPos = pos++; // Position of length of encoded public key, placeholder for 1 byte

            int keyLength = this.ServerEphemeralKeyPair.Value.PublicKey.Export(this.Curve, PointFormat.Uncompressed, buffer, pos);
            buffer[keyLengthPos] = (byte)keyLength;
            // A P-256 uncompressed point is 65 bytes: one format byte and 32 bytes each for x and
            // y. The length byte has already been written when this fails.
            if (keyLength != 65)
            {
                return AsyncResult.Failure(AsyncError.Unknown, "Incorrect length of generated ephemeral public key of server.");
            }
            // Moves past the exported point to where the signature algorithm bytes go.
            pos += keyLength;

            // Sign the generated key exchange parameters using Client and Server Random 
            buffer[pos++] = (byte)HashAlgo.Sha256;    // Hash algorithm used
            // These two algorithm bytes come after the signed parameters, so the 69-byte hash
            // range below does not include them.
            buffer[pos++] = (byte)SignAlgo.Ecdsa;     // Sign algorithm used

            // A separate hash for the signed data; HandshakeHash is not touched here.
            HashSha256Native paramsHash = new HashSha256Native();
            byte[] hash = new byte[paramsHash.HashSize];
            paramsHash.Begin();
            paramsHash.Update(this.ClientRandom, 0, this.ClientRandom.Length);
            paramsHash.Update(this.ServerRandom, 0, this.ServerRandom.Length);
            // The 69 bytes are the ECDH parameters: 1 curve type, 2 named curve, 1 length and the
            // 65-byte point.
            paramsHash.Update(buffer, offset + 4, 69);
            paramsHash.End(hash, 0);

            EccSignature signature;
            // Signed with the long-term private key under Curve, now P-256, so ServerKeyPair has
            // to be a P-256 key.
            if (!this.Curve.Sign(this.ServerKeyPair.Value.PrivateKey, hash, 0, hash.Length, out signature))
            {
                return AsyncResult.Failure(AsyncError.Unknown, "Unable to sign the ephemeral public key in ServerKeyExchange handshake message.");
            }

            // Reserves a 2-byte length for the DER signature and fills it once the export size is
            // known.
            int signatureLengthPos = pos;
            pos += 2; // Position of length of encoded ephemeral key, placeholder for 2 bytes
            pos += signature.Export(this.Curve, PointFormat.Der, buffer, pos);
            // The length field counts only the DER bytes that follow it.
            BufferUtils.WriteUInt16_BE(buffer, signatureLengthPos, (ushort)(pos - signatureLengthPos - 2));

            // Write handshake type and length
            int bodyLength = (pos - (offset + 4));
            pos = offset;

            // The header is filled in last, once the signature has fixed the body length.
            BufferUtils.WriteUInt8(buffer, pos++, (byte)HandshakeType.ServerKeyExchange);
            BufferUtils.WriteUInt24_BE(buffer, pos, (uint)bodyLength);

            length = 4 + bodyLength;

            // Adds the finished message to the transcript after the header is complete.
            this.HandshakeHash.Update(buffer, offset, length);

            return AsyncResult.Success();            
        }

        /// <summary>
        /// The body is the fixed TlsConst.CertificateRequestBody, so this message is the same for
        /// every handshake.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public AsyncResult WriteCertificateRequest(byte[] buffer, int offset, ref int length)
        {
            // Write handshake type, length and body of "Certificate Request" message
            int pos = offset;

            // The header comes first here because the body length is known in advance.
            BufferUtils.WriteUInt8(buffer, pos++, (byte)HandshakeType.CertificateRequest);
            BufferUtils.WriteUInt24_BE(buffer, pos, (uint)TlsConst.CertificateRequestBody.Length);
            pos += 3;
            // pos is not advanced after the copy, because length below is computed directly.
            System.Buffer.BlockCopy(TlsConst.CertificateRequestBody, 0, buffer, pos, TlsConst.CertificateRequestBody.Length);

            // The full message size is the 4 header bytes plus the fixed body.
            length = 4 + TlsConst.CertificateRequestBody.Length;

            this.HandshakeHash.Update(buffer, offset, length);

            return AsyncResult.Success();
        }

        /// <summary>
        /// ServerHelloDone has an empty body and is always 4 bytes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public AsyncResult WriteServerHelloDone(byte[] buffer, int offset, ref int length)
        {
            // Write handshake type and length of "Hello Done" message
            int pos = offset;

            // A 24-bit length of zero follows the type byte.
            BufferUtils.WriteUInt8(buffer, pos++, (byte)HandshakeType.ServerHelloDone);
            BufferUtils.WriteUInt24_BE(buffer, pos, 0);

            length = 4;

            // Adds the 4-byte message to the transcript like every other handshake message.
            this.HandshakeHash.Update(buffer, offset, length);

            return AsyncResult.Success();
        }

        #endregion Server Handshake Messages

        #region Both Client and Server

        /// <summary>
        /// Sends this side's own chain. A missing chain fails before anything is written.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public AsyncResult WriteCertificate(byte[] buffer, int offset, ref int length)
        {
            // Skips the 4 header bytes, which are filled in once the body length is known.
            int pos = offset + 4;

            // Client or Server's Certificate chain
            if (this.CertificateChain == null)
            {
                return AsyncResult.Failure(AsyncError.Unknown, "CertChain is not defined for handshake.");
            }
            // The chain goes in exactly as stored; the only framing added is the 4-byte handshake
            // header.
            System.Buffer.BlockCopy(this.CertificateChain, 0, buffer, pos, this.CertificateChain.Length);
            pos += this.CertificateChain.Length;

            // Write Handshake type and length
            int bodyLength = (pos - (offset + 4));
            pos = offset;

            // Goes back to the start to write the Certificate type and the 24-bit body length.
            BufferUtils.WriteUInt8(buffer, pos, (byte)HandshakeType.Certificate);
            ++pos;
            BufferUtils.WriteUInt24_BE(buffer, pos, (uint)bodyLength);
            pos += 3;

            // The full message size is the 4 header bytes plus the chain length.
            length = 4 + bodyLength;

            // Adds the finished message to the transcript after the header is complete.
            this.HandshakeHash.Update(buffer, offset, length);

            return AsyncResult.Success();
        }

        #endregion Both Client and Server

        #region Client Handshake Messages

        /// <summary>
        /// Generates the client's ephemeral key on Curve, runs ECDH with the server's ephemeral key
        /// to set PreMasterSecret, and sends the client's public point. It must follow
        /// ReadServerKeyExchange.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public AsyncResult WriteClientKeyExchange(byte[] buffer, int offset, ref int length)
        {
            // Skips the 4 header bytes, which are filled in once the body length is known.
            int pos = offset + 4;

            // This key is only set by ReadServerKeyExchange after its signature has been verified.
            if (this.ServerEphemeralPublicKey == null)
            {
                return AsyncResult.Failure(AsyncError.Unknown, "Server ephemeral public key is not available in ClientKeyExchange handshake message.");
            }

            // Curve comes from the server certificate, and ReadServerKeyExchange has already
            // required the ephemeral key to use the same curve.
            this.ClientEphemeralKeyPair = this.Curve.GenerateKeyPair();
            EccPoint sharedPoint;
            // The shared point is server-public times client-private; a failed ECDH stops before
            // any bytes are written.
            if (!this.Curve.Ecdh(this.ServerEphemeralPublicKey.Value, this.ClientEphemeralKeyPair.Value.PrivateKey, out sharedPoint))
            {
                return AsyncResult.Failure(AsyncError.Unknown, "ECDH operation failed in ClientKeyExchange handshake message.");
            }

            // Only the x-coordinate is used, sized from the curve's 4-byte words, so a 256-bit
            // curve gives 32 bytes.
            this.PreMasterSecret = new byte[this.Curve.NumWords * 4];
            sharedPoint.ExportX(this.Curve, this.PreMasterSecret, 0);

            // Reserves the 1-byte point length in front of the exported point.
            int keyLengthPos = pos++; // Position of length of encoded public key, placeholder for 1 byte
            int keyLength = this.ClientEphemeralKeyPair.Value.PublicKey.Export(this.Curve, PointFormat.Uncompressed, buffer, pos);
            buffer[keyLengthPos] = (byte)keyLength;
            // Moves past the exported point, which ends the body.
            pos += keyLength;

            // Write handshake type, length and length of client random
            int bodyLength = (pos - (offset + 4));
            // Goes back to the start to fill in the type and the 24-bit body length.
            pos = offset;

            BufferUtils.WriteUInt8(buffer, pos, (byte)HandshakeType.ClientKeyExchange);
            ++pos;
            BufferUtils.WriteUInt24_BE(buffer, pos, (uint)bodyLength);
            pos += 3;

            // The full message size is the 4 header bytes plus the body.
            length = 4 + bodyLength;

            // Adds the finished message to the transcript after the header is complete.
            this.HandshakeHash.Update(buffer, offset, length);

            return AsyncResult.Success();
        }

        /// <summary>
        /// Signs the transcript so far with the client's long-term key, proving it owns the
        /// certificate it sent. It must follow ClientKeyExchange and come before Finished.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public AsyncResult WriteCertificateVerify(byte[] buffer, int offset, ref int length)
        {
            int pos = offset + 4;

            // Without the client's private key there is nothing to sign with.
            if (this.ClientKeyPair == null)
            {
                return AsyncResult.Failure(AsyncError.Unknown, "Client key pair is not available in CertificateVerify handshake message.");
            }

            // Generate the hash of all the previous handshakes without disturbing current message hash
            byte[] hash = new byte[this.HandshakeHash.HashSize];
            // Finishing a clone gives the hash of every message up to ClientKeyExchange and leaves
            // the running hash open for this message and the Finished messages.
            this.HandshakeHash.Clone().End(hash, 0);

            // Sign the generated hash using clients ECC private key
            EccSignature signature;
            // The signature uses the curve last set in Curve, which ReadCertificate took from the
            // server certificate.
            if (!this.Curve.Sign(this.ClientKeyPair.Value.PrivateKey, hash, 0, hash.Length, out signature))
            {
                return AsyncResult.Failure(AsyncError.Unknown, "ECC signing failed in CertificateVerify handshake message.");
            }

            // Add hash type/format, length and signature
            buffer[pos++] = (byte)HashAlgo.Sha256;
            // The SHA-256 and ECDSA bytes written here must match how the hash was made and signed
            // above.
            buffer[pos++] = (byte)SignAlgo.Ecdsa;
            // Reserves a 2-byte length for the DER signature.
            int signatureLengthPos = pos;
            pos += 2;
            pos += signature.Export(this.Curve, PointFormat.Der, buffer, pos);
            // The length field counts only the DER bytes that follow it.
            BufferUtils.WriteUInt16_BE(buffer, signatureLengthPos, (ushort)(pos - signatureLengthPos - 2));

            // Write handshake type, length and length of client random
            int bodyLength = (pos - (offset + 4));
            pos = offset;

            // Goes back to the start to write the CertificateVerify type and the 24-bit body
            // length.
            BufferUtils.WriteUInt8(buffer, pos, (byte)HandshakeType.CertificateVerify);
            ++pos;
            BufferUtils.WriteUInt24_BE(buffer, pos, (uint)bodyLength);
            pos += 3;

            // The full message size is the 4 header bytes plus the body.
            length = 4 + bodyLength;

            // Adds the finished message to the transcript after the header is complete.
            this.HandshakeHash.Update(buffer, offset, length);

            return AsyncResult.Success();
        }

        /// <summary>
        /// Writes 12 bytes of verify data: PRF(MasterSecret, label, transcript hash).
        /// clientFinished picks the client or server label, so MasterSecret must already be set by
        /// ComputeKeyBlock or for resumption.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public AsyncResult WriteFinished(byte[] buffer, int offset, bool clientFinished, ref int length)
        {
            // Skips the 4 header bytes, which are filled in once the body length is known.
            int pos = offset + 4;

            // Copy the "Finished data"
            byte[] hash = new byte[this.HandshakeHash.HashSize];
            // A clone is finished, so the running transcript can still take this message.
            this.HandshakeHash.Clone().End(hash, 0);
            // The 12 here fixes the verify data length; ReadFinished expects the same 12.
            byte[] verifyData = TlsPrf.ComputeVerifyData(this.MasterSecret, clientFinished ? TlsConst.ClientFinishedLabel : TlsConst.ServerFinishedLabel, hash, 12);

            // The verify data is the whole Finished body.
            System.Buffer.BlockCopy(verifyData, 0, buffer, pos, verifyData.Length);
            pos += verifyData.Length;

            // Now write the handshake type and Finished data length
            int bodyLength = (pos - (offset + 4));
            pos = offset;

            // Goes back to the start to write the Finished type and the 24-bit body length.
            BufferUtils.WriteUInt8(buffer, pos, (byte)HandshakeType.Finished);
            pos += 1;
            BufferUtils.WriteUInt24_BE(buffer, pos, (uint)bodyLength);
            pos += 3;

            // With the 4-byte header the message is always 16 bytes.
            length = 4 + bodyLength;

            // Update hash buffer with this Finished message
            this.HandshakeHash.Update(buffer, offset, length);

            return AsyncResult.Success();
        }

        #endregion Client Handshake Messages

        #region Server Handshake Messages

        /// <summary>
        /// Checks a ClientHello and takes from it the client random, session id, chosen suite and
        /// fragment length. Any failure returns before the transcript is updated.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public AsyncResult ReadClientHello(byte[] buffer, int offset)
        {
            // Starts at the 4-byte handshake header.
            int pos = offset;

            // Check handshake type
            if (buffer[pos] != (byte)HandshakeType.ClientHello)
            {
                return AsyncResult.Failure(AsyncError.UnexpectedResponse, string.Format("Invalid handshake type received. Expected: {0}, Received: {1}", HandshakeType.ClientHello, (HandshakeType)buffer[pos]));
            }
            pos++;
            // The 24-bit body length is read as unsigned.
            uint messageLength = BufferUtils.ReadUInt24_BE(buffer, pos);
            pos += 3;

            // Computed as long so that offset plus a large 24-bit length can't overflow int. The
            // check needs the whole message in the buffer, plus at least version (2), random (32)
            // and the session id length byte (1).
            long messageEnd = offset + 4 + messageLength;
            if ((messageEnd > buffer.Length) || (pos + 2 + 32 + 1 > messageEnd))
            {
                return AsyncResult.Failure(AsyncError.ProtocolViolation, "Invalid length of ClientHello message.");
            }

            // Check protocol version
            if (BufferUtils.ReadUInt16_BE(buffer, pos) != (ushort)ProtocolVersion.Tls12)
            {
                // Only TLS 1.2 is accepted; any other version fails here.
                return AsyncResult.Failure(AsyncError.UnexpectedResponse, string.Format("Client initiated with invalid TLS version. Expected: {0}, Received: {1}", ProtocolVersion.Tls12, (ProtocolVersion)BufferUtils.ReadUInt16_BE(buffer, pos)));
            }
            pos += 2;

            // Read client random
            System.Buffer.BlockCopy(buffer, pos, this.ClientRandom, 0, 32);
            // The 32-byte random now sits in ClientRandom.
            pos += 32;   // Skip 32 bytes for Client Random

            // Read Session Id 
            byte sessionIdLength = buffer[pos++];
            // The id must fit, followed by at least the 2-byte cipher suites length.
            if (pos + sessionIdLength + 2 > messageEnd)
            {
                return AsyncResult.Failure(AsyncError.ProtocolViolation, "Invalid length of session id in ClientHello message.");
            }
            if (sessionIdLength > 0)
            {
                // Stored only when nonempty; SendServerHello then decides whether to resume.
                this.SessionId = new byte[sessionIdLength];
                System.Buffer.BlockCopy(buffer, pos, this.SessionId, 0, sessionIdLength);
                pos += sessionIdLength;
            }

            // Read supported cipher suites and choose desired cipher suite
            List<CipherSuite> cipherSuites = this.SupportedCipherSuites ?? TlsConst.DefaultCipherSuites;
            ushort cipherSuitesLength = BufferUtils.ReadUInt16_BE(buffer, pos);
            pos += 2;
            // Each suite is 2 bytes, so an odd length is malformed, and the list plus the
            // compression count byte must fit in the message.
            if (((cipherSuitesLength % 2) != 0) || (pos + cipherSuitesLength + 1 > messageEnd))
            {
                return AsyncResult.Failure(AsyncError.ProtocolViolation, "Invalid length of cipher suites in ClientHello message.");
            }
            // The outer loop walks our own list, so our order wins: with ours [A, B] and the
            // client offering [B, A], A is chosen.
            for (int i = 0; i < cipherSuites.Count; i++)
            {
                CipherSuite supported = cipherSuites[i];
                for (int j = 0; j < cipherSuitesLength; j += 2)
                {
                    CipherSuite offered = (CipherSuite)BufferUtils.ReadUInt16_BE(buffer, pos + j);
                    if (offered == supported)
                    {
                        this.NegotiatedCipherSuite = offered;
                        break;
                    }
                }

                // Stops at the first of our suites the client offered. This test depends on
                // NegotiatedCipherSuite starting out null.
                if (this.NegotiatedCipherSuite != CipherSuite.TLS_NULL_WITH_NULL_NULL)
                {
                    break;
                }
            }

            // Still null means the client offered none of our suites.
            if (this.NegotiatedCipherSuite == CipherSuite.TLS_NULL_WITH_NULL_NULL)
            {
                return AsyncResult.Failure(AsyncError.NotSupported, "Server doesn't support any of the cipher suite offered by client.");
            }

            // Skips the whole offered list once a suite is chosen.
            pos += cipherSuitesLength;

            // Check supported compression methods, we have to support "Null" compression for TLS 1.2
            bool nullCompressionFound = false;
            byte compressionCount = BufferUtils.ReadUInt8(buffer, pos++);
            // The offered compression methods must fit inside the message.
            if (pos + compressionCount > messageEnd)
            {
                return AsyncResult.Failure(AsyncError.ProtocolViolation, "Invalid length of compression methods in ClientHello message.");
            }
            // Null compression must be among those offered; the others are ignored.
            for (int i = 0; i < compressionCount; ++i)
            {
                if (buffer[pos + i] == (byte)CompressionMethod.None)
                {
                    nullCompressionFound = true;
                    break;
                }
            }

            if (!nullCompressionFound)
            {
                return AsyncResult.Failure(AsyncError.NotSupported, "Server doesn't support any of the compression methods offered by client.");
            }
            // Moves past the compression list to any extensions.
            pos += compressionCount;

            // Check if any client extension exist
            if (pos + 2 <= messageEnd)
            {
                // Extensions are optional; this block is read only when at least 2 bytes remain.
                ushort extensionsLength = BufferUtils.ReadUInt16_BE(buffer, pos);
                pos += 2;
                // The block must end exactly at the end of the message and hold at least one
                // 4-byte extension header.
                if ((extensionsLength < 4) || (pos + extensionsLength != messageEnd))
                {
                    return AsyncResult.Failure(AsyncError.ProtocolViolation, "Invalid length of extensions in ClientHello message.");
                }

                // Check client's supported extensions
                do
                {
                    // Each extension is a 2-byte type and a 2-byte length, followed by its data.
                    HelloExtensionType extensionType = (HelloExtensionType)BufferUtils.ReadUInt16_BE(buffer, pos);
                    pos += 2;
                    ushort extensionLength = BufferUtils.ReadUInt16_BE(buffer, pos);
                    pos += 2;
                    // The data must not run past the message.
                    if (pos + extensionLength > messageEnd)
                    {
                        return AsyncResult.Failure(AsyncError.ProtocolViolation, "Invalid length of extension in ClientHello message.");
                    }

                    // Each known extension only has to share one value with our lists, and nothing
                    // except the fragment length is recorded.
                    switch (extensionType)
                    {

                        case HelloExtensionType.SignatureAlgorithms:
                            // Signature algorithms need at least their own 2-byte list length.
                            if (extensionLength < 2)
                            {
                                return AsyncResult.Failure(AsyncError.ProtocolViolation, "Invalid length of signature algorithm extension in ClientHello message.");
                            }
                            ushort listLength = BufferUtils.ReadUInt16_BE(buffer, pos);
                            pos += 2;

                            // The list must fill the extension exactly, hold whole 2-byte pairs
                            // and not be empty.
                            if ((listLength != (extensionLength - 2)) || ((listLength % 2) != 0) || (listLength < 2))
                            {
                                return AsyncResult.Failure(AsyncError.ProtocolViolation, "Invalid length of signature algorithm extension in ClientHello message.");
                            }

                            bool signAlgoFound = false;
                            for (int p = pos; p < (pos + listLength); p += 2)
                            {
                                // Each pair has the hash byte first and the signature byte second.
                                var signAndHash = new SignAndHashAlgorithm((SignAlgo)buffer[p + 1], (HashAlgo)buffer[p]);
                                if (TlsConst.SupportedSignAndHashAlgos.Contains(signAndHash))
                                {
                                    signAlgoFound = true;
                                    break;
                                }
                            }

                            if (!signAlgoFound)
                            {
                                return AsyncResult.Failure(AsyncError.NotSupported, "Server doesn't support any of the signature and hash algorithms offered by client.");
                            }

                            // Skips the whole list once at least one pair matched.
                            pos += listLength;
                            break;

                        case HelloExtensionType.EcSupportedCurves:
                            // The curve list needs at least its own 2-byte length.
                            if (extensionLength < 2)
                            {
                                return AsyncResult.Failure(AsyncError.ProtocolViolation, "Invalid length of supported ECC named curve extension in ClientHello message.");
                            }
                            // Reuses listLength, which was declared in the signature algorithms
                            // case, since both cases share the switch scope.
                            listLength = BufferUtils.ReadUInt16_BE(buffer, pos);
                            pos += 2;

                            // The list must fill the extension exactly, hold whole 2-byte curve
                            // ids and not be empty.
                            if ((listLength != (extensionLength - 2)) || ((listLength % 2) != 0) || (listLength < 2))
                            {
                                return AsyncResult.Failure(AsyncError.ProtocolViolation, "Invalid length of supported ECC named curve extension in ClientHello message.");
                            }

                            bool curveFound = false;
                            for (int p = pos; p < (pos + listLength); p += 2)
                            {
                                // Each curve is a 2-byte named-curve id.
                                var namedCurve = (EcNamedCurve)BufferUtils.ReadUInt16_BE(buffer, p);
                                if (TlsConst.SupportedNamedCurves.Contains(namedCurve))
                                {
                                    curveFound = true;
                                    break;
                                }
                            }

                            if (!curveFound)
                            {
                                return AsyncResult.Failure(AsyncError.NotSupported, "Server doesn't support any of the ECC named curves offered by client.");
                            }

                            // Skips the whole list once a supported curve was found.
                            pos += listLength;
                            break;

                        case HelloExtensionType.EcPointFormats:
                            // Point formats use a 1-byte list length, unlike the 2-byte lists
                            // above.
                            if (extensionLength < 1)
                            {
                                return AsyncResult.Failure(AsyncError.ProtocolViolation, "Invalid length of supported ECC point format extension in ClientHello message.");
                            }
                            byte formatsLength = buffer[pos++];
                            // The list must fill the rest of the extension and not be empty.
                            if ((formatsLength != extensionLength - 1) || (formatsLength < 1))
                            {
                                return AsyncResult.Failure(AsyncError.ProtocolViolation, "Invalid length of supported ECC point format extension in ClientHello message.");
                            }

                            bool formatFound = false;
                            // Each format is one byte; at least one must be supported.
                            for (int p = pos; p < (pos + formatsLength); ++p)
                            {
                                var pointFormat = (EcPointFormat)buffer[p];
                                if (TlsConst.SupportedPointFormats.Contains(pointFormat))
                                {
                                    formatFound = true;
                                    break;
                                }
                            }

                            if (!formatFound)
                            {
                                return AsyncResult.Failure(AsyncError.NotSupported, "Server doesn't support any of the ECC point formats offered by client.");
                            }

                            // Skips the whole list once a supported format was found.
                            pos += formatsLength;
                            break;

                        case HelloExtensionType.MaxFragmentLength:
                            // The extension carries one code byte.
                            if (extensionLength < 1)
                            {
                                return AsyncResult.Failure(AsyncError.ProtocolViolation, "Invalid length of maximum fragment in ClientHello handshake message.");
                            }
                            // Only codes 1 to 4 pass; WriteServerHello echoes the stored value
                            // back.
                            this.MaxFragmentLength = (FragmentLength)buffer[pos];
                            if ((buffer[pos] > 4) || (buffer[pos] < 1))
                            {
                                return AsyncResult.Failure(AsyncError.ProtocolViolation, "Invalid length of maximum fragment in ClientHello handshake message.");
                            }
                            // Moves past the single code byte.
                            ++pos;
                            break;

                        default:
                            // Unknown extensions are skipped by their declared length.
                            pos += extensionLength;
                            break;
                    }
                }
                while (pos + 4 <= messageEnd);
            }

            // Hash whole client hello message
            this.HandshakeHash.Update(buffer, offset, (int)(4 + messageLength));

            // Reached only once every check has passed and the whole message has been hashed.
            return AsyncResult.Success();
        }

        /// <summary>
        /// Checks the ServerHello on the client. It takes ServerRandom, decides on resumption,
        /// checks the suite and compression, and confirms or drops the fragment length request.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public AsyncResult ReadServerHello(byte[] buffer, int offset)
        {
            // Starts at the 4-byte handshake header.
            int pos = offset;

            // Check handshake type
            if (buffer[pos] != (byte)HandshakeType.ServerHello)
            {
                return AsyncResult.Failure(AsyncError.UnexpectedResponse, string.Format("Invalid handshake type received. Expected: {0}, Received: {1}", HandshakeType.ServerHello, (HandshakeType)buffer[pos]));
            }
            pos++;
            // The 24-bit body length is read as unsigned.
            uint messageLength = BufferUtils.ReadUInt24_BE(buffer, pos);
            pos += 3;

            long messageEnd = offset + 4 + messageLength;
            // Computed as long to avoid overflow. The check needs the whole message in the buffer,
            // plus at least version, random and the session id length byte.
            if ((messageEnd > buffer.Length) || (pos + 2 + 32 + 1 > messageEnd))
            {
                return AsyncResult.Failure(AsyncError.ProtocolViolation, "Invalid length of ServerHello message.");
            }

            // Check protocol version
            if (BufferUtils.ReadUInt16_BE(buffer, pos) != (ushort)ProtocolVersion.Tls12)
            {
                // Only TLS 1.2 is accepted.
                return AsyncResult.Failure(AsyncError.UnexpectedResponse, string.Format("Server responded with invalid TLS version. Expected: {0}, Received: {1}", ProtocolVersion.Tls12, (ProtocolVersion)BufferUtils.ReadUInt16_BE(buffer, pos)));
            }
            pos += 2;

            // Read server random
            System.Buffer.BlockCopy(buffer, pos, this.ServerRandom, 0, 32);
            // The 32-byte random now sits in ServerRandom.
            pos += 32; // Skip 32 bytes of Server Random

            // Read Session Id 
            byte sessionIdLength = buffer[pos++];
            // The id must fit, followed by the 2-byte suite and the 1-byte compression method.
            if (pos + sessionIdLength + 3 > messageEnd)
            {
                return AsyncResult.Failure(AsyncError.ProtocolViolation, "Invalid length of session id in ServerHello message.");
            }
            if (sessionIdLength > 0)
            {
                // Resumed only if the server echoes ExistingSessionId byte for byte. A different
                // id means a new session, and an empty id leaves IsSessionResumed as it was.
                this.IsSessionResumed = (this.ExistingSessionId != null) && (sessionIdLength == this.ExistingSessionId.Length) && BufferUtils.Memcmp(this.ExistingSessionId, 0, buffer, pos, sessionIdLength);
                if (!this.IsSessionResumed)
                {
                    // Keeps the server's new id so the caller can cache this session.
                    this.SessionId = new byte[sessionIdLength];
                    System.Buffer.BlockCopy(buffer, pos, this.SessionId, 0, sessionIdLength);
                }
                pos += sessionIdLength;
            }

            // Read selected cipher suite and match with supported cipher suite
            this.NegotiatedCipherSuite = (CipherSuite)BufferUtils.ReadUInt16_BE(buffer, pos);
            // Moves past the 2-byte suite the server chose.
            pos += 2;

            // A resumed session must keep the suite stored with it.
            if (this.IsSessionResumed)
            {
                if (this.SessionCipherSuite != this.NegotiatedCipherSuite)
                {
                    return AsyncResult.Failure(AsyncError.ProtocolViolation, string.Format("TLS session resume failed because cipher suite returned by server ({0}) doesn't match with session state ({1}).", this.NegotiatedCipherSuite, this.SessionCipherSuite));
                }
            }
            else
            {
                // For a new session the choice must come from the list WriteClientHello offered.
                List<CipherSuite> cipherSuites = this.SupportedCipherSuites ?? TlsConst.DefaultCipherSuites;
                if (!cipherSuites.Contains(this.NegotiatedCipherSuite))
                {
                    return AsyncResult.Failure(AsyncError.ProtocolViolation, string.Format("The cipher suite selected by server ({0}) is not supported.", this.NegotiatedCipherSuite));
                }
            }

            // Read selected compression method, we block all methods except "Null"
            if (buffer[pos] != (byte)CompressionMethod.None)
            {
                return AsyncResult.Failure(AsyncError.CompressionNotSupported, string.Format("The compression method selected by server ({0}) is not supported.", (CompressionMethod)buffer[pos]));
            }
            // Moves past the compression byte to any extensions.
            pos++;

            // Extensions are parsed only if a fragment length was requested; otherwise any
            // extension bytes are skipped but still hashed.
            if (this.MaxFragmentLength != null)
            {
                // Check server's response to client supported extensions
                bool fragmentLengthConfirmed = false;
                // The block is read only when at least 2 bytes remain.
                if (pos + 2 <= messageEnd)
                {
                    ushort extensionsLength = BufferUtils.ReadUInt16_BE(buffer, pos);
                    pos += 2;
                    // The block must end exactly at the end of the message and hold at least one
                    // 4-byte extension header.
                    if ((extensionsLength < 4) || (pos + extensionsLength != messageEnd))
                    {
                        return AsyncResult.Failure(AsyncError.ProtocolViolation, "Invalid length of extensions in ClientHello message.");
                    }

                    do
                    {
                        HelloExtensionType extensionType = (HelloExtensionType)BufferUtils.ReadUInt16_BE(buffer, pos);
                        pos += 2;
                        ushort extensionLength = BufferUtils.ReadUInt16_BE(buffer, pos);
                        pos += 2;
                        // The data must not run past the message.
                        if (pos + extensionLength > messageEnd)
                        {
                            return AsyncResult.Failure(AsyncError.ProtocolViolation, "Invalid length of extension in ClientHello message.");
                        }

                        switch (extensionType)
                        {
                            case HelloExtensionType.MaxFragmentLength:
                                if (extensionLength < 1)
                                {
                                    return AsyncResult.Failure(AsyncError.ProtocolViolation, "Invalid length of maximum fragment in ServerHello handshake message.");
                                }
                                FragmentLength receivedFragmentLength = (FragmentLength)buffer[pos];
                                // The server may only echo the code the client sent.
                                if (receivedFragmentLength != this.MaxFragmentLength)
                                {
                                    return AsyncResult.Failure(AsyncError.ProtocolViolation, string.Format("Maximum fragment length received from server doesn't match. Sent: {0}, Received:{1}", this.MaxFragmentLength, receivedFragmentLength));
                                }
                                ++pos;
                                // Marks the fragment length as confirmed.
                                fragmentLengthConfirmed = true;
                                break;

                            default:
                                // Other extensions are skipped by their declared length.
                                pos += extensionLength;
                                break;
                        }
                    }
                    while (pos + 4 <= messageEnd);
                }

                // No echo means the server did not accept the request, so the field is cleared and
                // the normal fragment size applies.
                if (!fragmentLengthConfirmed)
                {
                    this.MaxFragmentLength = null;
                }
            }

            // Hash whole server hello message
            this.HandshakeHash.Update(buffer, offset, (int)(4 + messageLength));

            // Reached only once every check has passed and the whole message has been hashed.
            return AsyncResult.Success();
        }

        /// <summary>
        /// Checks the peer's certificate chain, sets Curve and the peer's public key from it, and
        /// keeps its subject and root CA details. isClient says whether the chain being read is the
        /// server's.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public AsyncResult ReadCertificate(byte[] buffer, int offset, bool isClient)
        {
            // Starts at the 4-byte handshake header.
            int pos = offset;

            // Check handshake type
            if (buffer[pos] != (byte)HandshakeType.Certificate)
            {
                return AsyncResult.Failure(AsyncError.UnexpectedResponse, string.Format("Invalid handshake type received. Expected: {0}, Received: {1}", HandshakeType.Certificate, (HandshakeType)buffer[pos]));
            }
            pos++;
            // The 24-bit body length is read as unsigned.
            uint messageLength = BufferUtils.ReadUInt24_BE(buffer, pos);
            pos += 3;

            if (offset + messageLength >= buffer.Length)
            {
                return AsyncResult.Failure(AsyncError.InvalidResponse, "Invalid length of Certificate handshake message.");
            }

            // Check whether certificate chain is valid till root
            SubjectData subject;
            RootCaData rootCa;
            // A client requires server-auth key usage and a server requires client-auth key usage.
            // The chain is checked over the messageLength bytes after the header.
            var status = X509Certificate.CheckCertificateChain(isClient ? CertExtKeyUsage.TlsServerAuth : CertExtKeyUsage.TlsClientAuth, buffer, pos, (int)messageLength, out subject, out rootCa);
            if (status != CertificateStatus.OK)
            {
                // Each certificate status becomes its own AsyncError, so the caller can tell
                // expiry, revocation and an unknown CA apart.
                switch (status)
                {
                    case CertificateStatus.Bad:
                        return AsyncResult.Failure(AsyncError.CertificateBad, "Received certificate structure is invalid.");

                    case CertificateStatus.Expired:
                        return AsyncResult.Failure(AsyncError.CertificateExpired, "Received certificate has expired.");

                    case CertificateStatus.Revoked:
                        return AsyncResult.Failure(AsyncError.CertificateRevoked, "Received certificate has been revoked.");

                    case CertificateStatus.UnknownCA:
                        return AsyncResult.Failure(AsyncError.CertificateFailedUnknownCA, "Verification of received certificate failed because CA is unknown/untrusted.");

                    case CertificateStatus.UnSupported:
                        return AsyncResult.Failure(AsyncError.CertificateFailedUnsupported, "Verification of received certificate failed because certificate is unsupported.");

                    default:
                        return AsyncResult.Failure(AsyncError.CertificateFailedUnknown, string.Format("Verification of received certificate failed with '{0}' status.", status));
                }
            }

            // Import certificate details
            var publicKeyInfo = subject.GetPublicKeyInfo();
            // The curve of the peer's key is used for later ECDH, signing and verification, and
            // ReadServerKeyExchange compares against it.
            this.Curve = Ecc.GetCurve(publicKeyInfo.CurveType);
            // The key goes to the field for whichever peer sent the chain.
            if (isClient)
            {
                this.ServerPublicKey = publicKeyInfo.PublicKey;
            }
            else
            {
                this.ClientPublicKey = publicKeyInfo.PublicKey;
            }
            // These three fields are filled on both sides, whatever their names say.
            this.ServerSubjectCN = subject.GetSubjectCN();
            this.ServerSerialNumber = subject.GetSubjectSerialNo();
            this.ServerRootCaCert = rootCa.GetCert();

            // Hashed only after the chain passes.
            this.HandshakeHash.Update(buffer, offset, (int)(4 + messageLength));

            return AsyncResult.Success();
        }

        /// <summary>
        /// Checks the server's signed ephemeral ECDH key on the client. It needs ReadCertificate
        /// first, for Curve and ServerPublicKey, and ReadServerHello first, for ServerRandom.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public AsyncResult ReadServerKeyExchange(byte[] buffer, int offset)
        {
            // Starts at the 4-byte handshake header.
            int pos = offset;

            // Check handshake tyep
            if (buffer[pos++] != (byte)HandshakeType.ServerKeyExchange)
            {
                // buffer[offset] is used because pos has already moved past the type byte.
                return AsyncResult.Failure(AsyncError.UnexpectedResponse, string.Format("Invalid handshake type received. Expected: {0}, Received: {1}", HandshakeType.ServerKeyExchange, (HandshakeType)buffer[offset]));
            }
            // The 24-bit body length is read as unsigned.
            uint messageLength = BufferUtils.ReadUInt24_BE(buffer, pos);
            pos += 3;

            if (offset + messageLength >= buffer.Length)
            {
                return AsyncResult.Failure(AsyncError.InvalidResponse, "Invalid length of ServerKeyExchange handshake message.");
            }

            // 3 bytes: curve type and ECC type are fixed, so expect "3" bytes. 
            if (messageLength < 3U)
            {
                // The body needs at least the 1-byte curve type and the 2-byte named curve.
                return AsyncResult.Failure(AsyncError.InvalidResponse, "Invalid length of ServerKeyExchange handshake message.");
            }

            // Only named curves are accepted, not explicit curve parameters.
            if (buffer[pos++] != (byte)EcCurveType.NamedCurve)
            {
                return AsyncResult.Failure(AsyncError.InvalidResponse, string.Format("Invalid curve type received in server key exchange. Expected: {0}, Received: {1}", EcCurveType.NamedCurve, (EcCurveType)buffer[pos - 1]));
            }

            // Reads the 2-byte named-curve id.
            var namedCurve = (EcNamedCurve)BufferUtils.ReadUInt16_BE(buffer, pos);
            pos += 2;

            int keyLength = 0;
            // The ephemeral curve must match the certificate's curve, since one Curve serves both
            // ECDH and the signature check.
            if (namedCurve == EcNamedCurve.secp256r1)
            {
                // Make sure that we have P-256 curve
                if (this.Curve.CurveType != EccCurveType.P256)
                {
                    return AsyncResult.Failure(AsyncError.InvalidResponse, "ECC curve of server public key doesn't match with ephemeral key of server key exchange.");
                }
                // P-256 points are 65 bytes: 1 + 32 + 32.
                keyLength = 65; // 1/* Uncompressed */ + 32/* x point */ + 32/* y point */;
            }
            else if (namedCurve == EcNamedCurve.secp384r1)
            {
                // Make sure that we have P-384 curve
                if (this.Curve.CurveType != EccCurveType.P384)
                {
                    return AsyncResult.Failure(AsyncError.InvalidResponse, "ECC curve of server public key doesn't match with ephemeral key of server key exchange.");
                }
                // P-384 points are 97 bytes: 1 + 48 + 48.
                keyLength = 97; // 1/* Uncompressed */ + 48/* x point */ + 48/* y point */;
            }
            else
            {
                // Only P-256 and P-384 are accepted.
                return AsyncResult.Failure(AsyncError.InvalidResponse, "ECC curve of ephemeral server key exchange key is not supported.");
            }

            // The length byte must equal the point size for the named curve.
            byte receivedKeyLength = buffer[pos++];
            if (receivedKeyLength != keyLength)
            {
                return AsyncResult.Failure(AsyncError.InvalidResponse, string.Format("Invalid length of ephemeral public key. Expected: {0}, Received: {1}", keyLength, receivedKeyLength));
            }

            // Only the uncompressed SEC 1 form, which starts with 0x04, is accepted.
            if (buffer[pos] != 0x04) // Uncompressed point
            {
                return AsyncResult.Failure(AsyncError.InvalidResponse, "Point format of ephermeral key is not supported.");
            }

            // Each coordinate is half of what follows the format byte: (65 - 1) / 2 = 32 or (97 -
            // 1) / 2 = 48.
            int coordinateLength = (keyLength - 1) / 2;
            // x comes right after the format byte and y right after x.
            this.ServerEphemeralPublicKey = new EccPublicKey(buffer, pos + 1, coordinateLength, buffer, pos + 1 + coordinateLength, coordinateLength);
            // Moves past the point to the algorithm bytes.
            pos += keyLength;

            // This signature may use SHA-1 or SHA-256, separate from the SHA-256 transcript.
            HashAlgo hashAlgo = (HashAlgo)buffer[pos++];
            IHashAlgorithm hasher;
            switch (hashAlgo)
            {
                case HashAlgo.Sha1:
                    hasher = new HashSha1Native();
                    break;

                case HashAlgo.Sha256:
                    hasher = new HashSha256Native();
                    break;

                case HashAlgo.Sha224:       // Fall back to default
                default:
                    return AsyncResult.Failure(AsyncError.InvalidResponse, "Hash algorithm in ServerKeyExchange handshake message is not supported.");
            }

            // Only ECDSA signatures are accepted.
            if (buffer[pos++] != (byte)SignAlgo.Ecdsa)
            {
                return AsyncResult.Failure(AsyncError.InvalidResponse, "Signature algorithm in ServerKeyExchange handshake message is not supported.");
            }

            // The signature is checked with the certificate key, so ReadCertificate must have run.
            if (this.ServerPublicKey == null)
            {
                return AsyncResult.Failure(AsyncError.Unknown, "Server public key is not available to verify ServerKeyExchange handshake message.");
            }

            // Extract Signature
            ushort signatureLength = BufferUtils.ReadUInt16_BE(buffer, pos);
            // Moves past the 2-byte signature length to the DER signature.
            pos += 2;
            // The DER length parsed here must equal the declared length, so the two can't
            // disagree.
            var asn = new Asn1();
            if (asn.Read(buffer, pos) != signatureLength)
            {
                return AsyncResult.Failure(AsyncError.InvalidResponse, "Invalid signature structure in server key exchange message.");
            }
            // Moves past the signature.
            pos += signatureLength;

            // An ECDSA signature is a DER SEQUENCE of exactly two INTEGERs, r then s.
            if ((asn.Class != AsnClass.Universal) || (asn.Type != AsnType.Constructed) ||
                (asn.Tag != (uint)UniversalTag.Sequence) || (asn.Count != 2) ||
                (asn[0].Class != AsnClass.Universal) || (asn[0].Type != AsnType.Primitive) || (asn[0].Tag != (uint)UniversalTag.Integer) ||
                (asn[1].Class != AsnClass.Universal) || (asn[1].Type != AsnType.Primitive) || (asn[1].Tag != (uint)UniversalTag.Integer))
            {
                return AsyncResult.Failure(AsyncError.InvalidResponse, "Invalid signature structure in server key exchange message.");
            }
            // Builds r and s from where they sit in the buffer.
            var signature = new EccSignature(asn[0].Buffer, asn[0].Offset, asn[0].Length, asn[1].Buffer, asn[1].Offset, asn[1].Length);

            // Verify signature
            byte[] hash = new byte[hasher.HashSize];
            // Hashes the same data WriteServerKeyExchange signs: both randoms, then the ECDH
            // parameters.
            hasher.Begin(); // Generate hash by including client and server random, ephemeral public key and hash/sign algorithms
            hasher.Update(this.ClientRandom, 0, this.ClientRandom.Length);
            hasher.Update(this.ServerRandom, 0, this.ServerRandom.Length);
            // keyLength + 4 covers curve type (1), named curve (2), length byte (1) and the point;
            // for P-256 that is 69.
            hasher.Update(buffer, offset + 4, keyLength + 4); // Length of EC curve type + EC curve + length of key + key
            hasher.End(hash, 0);

            // Checked against the long-term key from the certificate, not the ephemeral key just
            // read.
            if (!this.Curve.VerfiySignature(this.ServerPublicKey.Value, hash, 0, hash.Length, signature))
            {
                return AsyncResult.Failure(AsyncError.InvalidResponse, "Signature verification of ServerKeyExchange handshake message failed.");
            }

            // Server key exchange has been verified. Hash whole Server key exchange message
            this.HandshakeHash.Update(buffer, offset, (int)(4 + messageLength));

            // Reached only once the signature has been verified and the whole message hashed.
            return AsyncResult.Success();
        }

        /// <summary>
        /// Checks a CertificateRequest on the client. It requires the ECDSA-sign certificate type
        /// and, when a list is given, appends the server's accepted signature and hash pairs to it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public AsyncResult ReadCertificateRequest(byte[] buffer, int offset, List<SignAndHashAlgorithm> supportedSignAndHashAlgo)
        {
            // Starts at the 4-byte handshake header.
            int pos = offset;

            // Check handshake type
            if (buffer[pos++] != (byte)HandshakeType.CertificateRequest)
            {
                return AsyncResult.Failure(AsyncError.UnexpectedResponse, string.Format("Invalid handshake type received. Expected: {0}, Received: {1}", HandshakeType.CertificateRequest, (HandshakeType)buffer[offset]));
            }
            // The 24-bit body length is read as unsigned.
            uint messageLength = BufferUtils.ReadUInt24_BE(buffer, pos);
            pos += 3;

            if (offset + messageLength >= buffer.Length)
            {
                return AsyncResult.Failure(AsyncError.InvalidResponse, "Invalid length of CertificateRequest handshake message.");
            }

            if (messageLength < 8U)
            {
                return AsyncResult.Failure(AsyncError.InvalidResponse, "Invalid length of CertificateRequest handshake message.");
            }

            // Read certificate types
            long messageEnd = offset + 4 + messageLength;
            // The whole message, header included, must be in the buffer.
            if (messageEnd > buffer.Length)
            {
                return AsyncResult.Failure(AsyncError.InvalidResponse, "Invalid length of CertificateRequest handshake message.");
            }
            // A 1-byte count of certificate types comes first.
            byte certTypeCount = buffer[pos++];
            // The types must fit, followed by the 2-byte pairs length.
            if (pos + certTypeCount + 2 > messageEnd)
            {
                return AsyncResult.Failure(AsyncError.InvalidResponse, "Invalid length of certificate types in CertificateRequest handshake message.");
            }
            bool certTypeFound = false;
            // Every type is read, so pos always lands after the list even when the match comes
            // early.
            while (certTypeCount-- > 0)
            {
                if (buffer[pos++] == (byte)ClientCertType.EcdsaSign)
                {
                    certTypeFound = true;
                }
            }

            // An ECDSA-sign type is required, since the client can only sign with ECDSA.
            if (!certTypeFound)
            {
                return AsyncResult.Failure(AsyncError.NotSupported, "Expected certificate type not found in CertificateRequest handshake message.");
            }

            // Get and copy all signature-hash pairs
            ushort pairsLength = BufferUtils.ReadUInt16_BE(buffer, pos);
            // Moves past the 2-byte pairs length.
            pos += 2;
            // Pairs are 2 bytes each, so an odd length fails, and they must fit in the message.
            if (((pairsLength & 1) > 0) || (pos + pairsLength > messageEnd))
            {
                return AsyncResult.Failure(AsyncError.InvalidResponse, "Invalid length of Signature and Hash algorithm pair in CertificateRequest handshake message.");
            }

            // Either copy to list or just skip
            if (supportedSignAndHashAlgo != null)
            {
                // Appends to the caller's list without clearing it; each pair is stored with the
                // hash byte first and the sign byte second.
                while (pairsLength > 0)
                {
                    supportedSignAndHashAlgo.Add(new SignAndHashAlgorithm((SignAlgo)buffer[pos + 1], (HashAlgo)buffer[pos]));
                    pos += 2;
                    pairsLength -= 2;
                }
            }
            else
            {
                // The rest of the body after the pairs is not parsed, but the whole message is
                // still hashed.
                pos += pairsLength;
            }

            // Hash whole certificate request message
            this.HandshakeHash.Update(buffer, offset, (int)(4 + messageLength));

            // Reached only once every check has passed and the whole message has been hashed.
            return AsyncResult.Success();
        }

        /// <summary>
        /// Checks the empty ServerHelloDone that ends the server's first flight.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public AsyncResult ReadServerHelloDone(byte[] buffer, int offset)
        {
            // Starts at the 4-byte handshake header.
            int pos = offset;

            // Check handshake type
            if (buffer[pos++] != (byte)HandshakeType.ServerHelloDone)
            {
                // buffer[offset] is used because pos has already moved past the type byte.
                return AsyncResult.Failure(AsyncError.UnexpectedResponse, string.Format("Invalid handshake type received. Expected: {0}, Received: {1}", HandshakeType.ServerHelloDone, (HandshakeType)buffer[offset]));
            }
            uint messageLength = BufferUtils.ReadUInt24_BE(buffer, pos);
            pos += 3;

            // Any body at all is rejected.
            if (messageLength != 0)
            {
                return AsyncResult.Failure(AsyncError.InvalidResponse, "Invalid length of ServerHelloDone handshake message.");
            }

            // Hash whole server hello done message
            this.HandshakeHash.Update(buffer, offset, (int)(4 + messageLength));

            // Reached only once the empty message has been hashed.
            return AsyncResult.Success();
        }

        #endregion Server Handshake Messages

        #region Both Client and Server

        /// <summary>
        /// Reads the client's ephemeral P-256 point on the server and sets PreMasterSecret by ECDH
        /// with the ephemeral key from WriteServerKeyExchange.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public AsyncResult ReadClientKeyExchange(byte[] buffer, int offset)
        {
            // Fails unless WriteServerKeyExchange has already created the server's ephemeral key.
            if (this.ServerEphemeralKeyPair == null)
            {
                return AsyncResult.Failure(AsyncError.Unknown, "Server ephemeral key pair is not available in ClientKeyExchange handshake message.");
            }

            // Starts at the 4-byte handshake header.
            int pos = offset;

            // Check handshake type
            if (buffer[pos++] != (byte)HandshakeType.ClientKeyExchange)
            {
                // buffer[offset] is used because pos has already moved past the type byte.
                return AsyncResult.Failure(AsyncError.UnexpectedResponse, string.Format("Invalid handshake type received. Expected: {0}, Received: {1}", HandshakeType.ClientKeyExchange, (HandshakeType)buffer[offset]));
            }
            // The 24-bit body length is read as unsigned.
            uint messageLength = BufferUtils.ReadUInt24_BE(buffer, pos);
            pos += 3;
            // 66 is 1 length byte plus a 65-byte uncompressed P-256 point, the only curve
            // WriteServerKeyExchange uses.
            if (messageLength != 66)
            {
                return AsyncResult.Failure(AsyncError.ProtocolViolation, "Invalid length of client key exchange handshake message.");
            }

            // Read Client's ephemeral key
            if (buffer[pos++] != 65)  // 1/* Uncompressed */ + 32/* x point */ + 32/* y point */
            {
                // The length byte must be 65.
                return AsyncResult.Failure(AsyncError.ProtocolViolation, "Invalid length of ephemeral public key in client key exchange handshake message.");
            }
            // The point must be uncompressed, which starts with 0x04.
            if (buffer[pos++] != 0x04) // Uncompressed point
            {
                return AsyncResult.Failure(AsyncError.ProtocolViolation, "Invalid ECC point format of ephemeral public key in client key exchange handshake message.");
            }
            // pos is already past the format byte, so x starts here and y starts 32 bytes later.
            int coordinateLength = 32; // (already included point format) - 1/* Uncompressed */;
            // Builds the client's public key from x and y.
            this.ClientEphemeralPublicKey = new EccPublicKey(buffer, pos, coordinateLength, buffer, pos + coordinateLength, coordinateLength);
            EccPoint sharedPoint;
            // The shared point is client-public times server-ephemeral-private, the same point the
            // client computed.
            if (!this.Curve.Ecdh(this.ClientEphemeralPublicKey.Value, this.ServerEphemeralKeyPair.Value.PrivateKey, out sharedPoint))
            {
                return AsyncResult.Failure(AsyncError.Unknown, "Failed to perform ECDH in ClientKeyExchange handshake message.");
            }
            // As on the client, only the x-coordinate becomes PreMasterSecret.
            this.PreMasterSecret = new byte[this.Curve.NumWords * 4];
            sharedPoint.ExportX(this.Curve, this.PreMasterSecret, 0);

            // Hash whole message
            this.HandshakeHash.Update(buffer, offset, (int)(4 + messageLength));

            // Reached only after ECDH succeeded and the whole message was hashed.
            return AsyncResult.Success();
        }

        /// <summary>
        /// Checks on the server that the client's signature covers the transcript before this
        /// message, using the key from the client's certificate.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public AsyncResult ReadCertificateVerify(byte[] buffer, int offset)
        {
            // Starts at the 4-byte handshake header.
            int pos = offset;

            // Check handshake type
            if (buffer[pos++] != (byte)HandshakeType.CertificateVerify)
            {
                // buffer[offset] is used because pos has already moved past the type byte.
                return AsyncResult.Failure(AsyncError.UnexpectedResponse, string.Format("Invalid handshake type received. Expected: {0}, Received: {1}", HandshakeType.CertificateVerify, (HandshakeType)buffer[offset]));
            }
            // The 24-bit body length is read as unsigned.
            uint messageLength = BufferUtils.ReadUInt24_BE(buffer, pos);
            pos += 3;

            // ReadCertificate has to run first to supply the key.
            if (this.ClientPublicKey == null)
            {
                return AsyncResult.Failure(AsyncError.Unknown, "Client public key is not available in CertificateVerify handshake message.");
            }

            HashAlgo hashAlgo = (HashAlgo)buffer[pos++];
            SignAlgo signAlgo = (SignAlgo)buffer[pos++];

            // Only SHA-256 can match, because the signed hash comes from the SHA-256 transcript.
            if (hashAlgo != HashAlgo.Sha256)
            {
                return AsyncResult.Failure(AsyncError.NotSupported, "Hask algorithm specified in CertificateVerify handshake message is not supported.");
            }

            // Only ECDSA signatures are accepted.
            if (signAlgo != SignAlgo.Ecdsa)
            {
                return AsyncResult.Failure(AsyncError.NotSupported, "Signature algorithm specified in CertificateVerify handshake message is not supported.");
            }

            ushort signatureLength = BufferUtils.ReadUInt16_BE(buffer, pos);
            // Moves past the 2-byte signature length.
            pos += 2;

            // The body is 2 algorithm bytes, 2 length bytes and the signature, so it must be
            // exactly 4 + signatureLength.
            if (messageLength != (4 + signatureLength))
            {
                return AsyncResult.Failure(AsyncError.InvalidResponse, "Invalid length of CertificateVerify handshake message.");
            }

            // The DER length parsed here must equal the declared length.
            var asn = new Asn1();
            if (asn.Read(buffer, pos) != signatureLength)
            {
                return AsyncResult.Failure(AsyncError.InvalidResponse, "Invalid signature structure in CertificateVerify handshake message.");
            }
            // Moves past the signature.
            pos += signatureLength;

            // An ECDSA signature is a DER SEQUENCE of exactly two INTEGERs, r then s.
            if ((asn.Class != AsnClass.Universal) || (asn.Type != AsnType.Constructed) ||
                (asn.Tag != (uint)UniversalTag.Sequence) || (asn.Count != 2) ||
                (asn[0].Class != AsnClass.Universal) || (asn[0].Type != AsnType.Primitive) || (asn[0].Tag != (uint)UniversalTag.Integer) ||
                (asn[1].Class != AsnClass.Universal) || (asn[1].Type != AsnType.Primitive) || (asn[1].Tag != (uint)UniversalTag.Integer))
            {
                return AsyncResult.Failure(AsyncError.InvalidResponse, "Invalid signature structure in CertificateVerify handshake message.");
            }
            // Builds r and s from where they sit in the buffer.
            var signature = new EccSignature(asn[0].Buffer, asn[0].Offset, asn[0].Length, asn[1].Buffer, asn[1].Offset, asn[1].Length);

            // Verify signature
            byte[] hash = new byte[this.HandshakeHash.HashSize];
            // The clone is finished before this message is added, matching what
            // WriteCertificateVerify signed.
            this.HandshakeHash.Clone().End(hash, 0);

            // Verified with the key from the client's certificate.
            if (!this.Curve.VerfiySignature(this.ClientPublicKey.Value, hash, 0, hash.Length, signature))
            {
                return AsyncResult.Failure(AsyncError.InvalidResponse, "Signature verification of CertificateVerify handshake message failed.");
            }

            // Hash whole message
            this.HandshakeHash.Update(buffer, offset, (int)(4 + messageLength));

            // Reached only once the signature has been verified and the whole message hashed.
            return AsyncResult.Success();
        }

        /// <summary>
        /// Recomputes the peer's verify data and compares it with the message. clientFinished is
        /// true when the message being read is the client's.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public AsyncResult ReadFinished(byte[] buffer, int offset, bool clientFinished)
        {
            // Starts at the 4-byte handshake header.
            int pos = offset;

            // Check handshake type
            if (buffer[pos++] != (byte)HandshakeType.Finished)
            {
                // buffer[offset] is used because pos has already moved past the type byte.
                return AsyncResult.Failure(AsyncError.UnexpectedResponse, string.Format("Invalid handshake type received. Expected: {0}, Received: {1}", HandshakeType.Finished, (HandshakeType)buffer[offset]));
            }
            // The 24-bit body length is read as unsigned.
            uint messageLength = BufferUtils.ReadUInt24_BE(buffer, pos);
            pos += 3;

            // The body must be exactly the 12 bytes WriteFinished produces.
            if (messageLength != 12)
            {
                return AsyncResult.Failure(AsyncError.InvalidResponse, "Invalid length of Finished handshake message.");
            }

            byte[] hash = new byte[this.HandshakeHash.HashSize];
            // Hashes the transcript up to the message before this one, as the sender did.
            this.HandshakeHash.Clone().End(hash, 0);
            // The label is chosen by who sent the message, not by who reads it.
            byte[] verifyData = TlsPrf.ComputeVerifyData(this.MasterSecret, clientFinished ? TlsConst.ClientFinishedLabel : TlsConst.ServerFinishedLabel, hash, 12);
            // All 12 bytes must match.
            if (!BufferUtils.Memcmp(verifyData, 0, buffer, pos, verifyData.Length))
            {
                return AsyncResult.Failure(AsyncError.InvalidResponse, "Calculated 'Finished Data' doesn't match with Finished handshake message.");
            }

            // Added after the check so that a Finished this side writes next covers the peer's
            // Finished.
            this.HandshakeHash.Update(buffer, offset, (int)(4 + messageLength));

            return AsyncResult.Success();
        }

        #endregion Both Client and Server

        #region Dispose

        /// <summary>
        /// Stops a second Dispose from repeating the cleanup.
        /// </summary>
        private bool disposed = false;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            // Releases the hash, then skips finalization, since the cleanup is already done.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void Dispose(bool disposing)
        {
            // Later calls do nothing once disposal has run.
            if (!this.disposed)
            {
                if (disposing)
                {
                    // Any exception from disposing the hash is swallowed and the field is nulled
                    // anyway, so the handshake methods can no longer be used after this.
                    try
                    {
                        if (this.HandshakeHash != null)
                        {
                            this.HandshakeHash.Dispose();
                        }
                    }
                    catch
                    {
                    }
                    finally
                    {
                        this.HandshakeHash = null;
                    }
                }
                // Set on every path, so cleanup happens at most once.
                this.disposed = true;
            }
        }

        #endregion Dispose
    }
}
