using System;
using System.Collections.Generic;

namespace Spark.Protocols.Tls
{
    /// <summary>
    /// Fixed values of the TLS 1.2 handshake: PRF labels, what this library offers and accepts (ECDHE-ECDSA
    /// on P-256 with SHA-256), and the hello extensions and CertificateRequest body it sends ready encoded.
    /// </summary>
    public static class TlsConst
    {
        /// <summary>
        /// Base of the time written at the start of the hello randoms.
        /// </summary>
        public static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        public const string MasterSecretLabel = "master secret";
        public const string KeyExpansionLabel = "key expansion";
        public const string ClientFinishedLabel = "client finished";
        public const string ServerFinishedLabel = "server finished";

        /// <summary>
        /// The suites TlsBase can run, in order of preference.
        /// </summary>
        public static readonly List<CipherSuite> DefaultCipherSuites = new List<CipherSuite>
        {
            CipherSuite.TLS_ECDHE_ECDSA_WITH_AES_128_GCM_SHA256,
            CipherSuite.TLS_ECDHE_ECDSA_WITH_AES_128_CBC_SHA256
        };

        public static readonly List<SignAndHashAlgorithm> SupportedSignAndHashAlgos = new List<SignAndHashAlgorithm>
        {
            new SignAndHashAlgorithm(SignAlgo.Ecdsa, HashAlgo.Sha256),
            new SignAndHashAlgorithm(SignAlgo.Ecdsa, HashAlgo.Sha1)
        };

        public static readonly List<EcNamedCurve> SupportedNamedCurves = new List<EcNamedCurve> { EcNamedCurve.secp256r1 };

        public static readonly List<EcPointFormat> SupportedPointFormats = new List<EcPointFormat> { EcPointFormat.Uncompressed };

        /// <summary>
        /// elliptic_curves extension: a list of one curve, secp256r1.
        /// </summary>
        public static readonly byte[] EcCurvesExtension = { 0x00, 0x0A, 0x00, 0x04, 0x00, 0x02, 0x00, (byte)EcNamedCurve.secp256r1 };

        /// <summary>
        /// ec_point_formats extension: a list of one format, uncompressed.
        /// </summary>
        public static readonly byte[] EcPointFormatsExtension = { 0x00, 0x0B, 0x00, 0x02, 0x01, (byte)EcPointFormat.Uncompressed };

        /// <summary>
        /// signature_algorithms extension: ECDSA with SHA-256, then ECDSA with SHA-1.
        /// </summary>
        public static readonly byte[] SignatureAlgorithmsExtension = { 0x00, 0x0D, 0x00, 0x06, 0x00, 0x04, (byte)HashAlgo.Sha256, (byte)SignAlgo.Ecdsa, (byte)HashAlgo.Sha1, (byte)SignAlgo.Ecdsa };

        /// <summary>
        /// CertificateRequest body: one certificate type (ecdsa_sign), one signature and hash pair (SHA-256,
        /// ECDSA), no certificate authorities.
        /// </summary>
        public static readonly byte[] CertificateRequestBody = { 0x01, (byte)ClientCertType.EcdsaSign, 0x00, 0x02, (byte)HashAlgo.Sha256, (byte)SignAlgo.Ecdsa, 0x00, 0x00 };
    }
}
