// Stand-in for the vendor native library Spark.x86.dll/Spark.x64.dll: its ECC entry points (key
// generation, ECDH, ECDSA on secp192r1/224r1/256r1/384r1) and its certificate chain check, done with
// BouncyCastle.Cryptography.
//
// The caller passes its structs by pointer, as to the native library. Their memory layout:
// - a number (private key, coordinate, R or S) is 13 32-bit words, least significant word first, each
//   word in the machine's (little-endian) byte order: 52 bytes;
// - a point is X then Y (104 bytes); a key pair is the private key then the public point (156 bytes);
//   a signature is R then S (104 bytes);
// - subject data: CN bytes[128], uint CN length, serial bytes[128], uint serial length, int curve type,
//   public point (372 bytes); root CA data: certificate bytes[2048], uint length (2052 bytes).
using System;
using System.Collections.Generic;
using System.Text;
using Org.BouncyCastle.Asn1.Sec;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Asn1.X9;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Crypto.Signers;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Math.EC;
using Org.BouncyCastle.Security;
using BcX509Certificate = Org.BouncyCastle.X509.X509Certificate;
using BcX509CertificateParser = Org.BouncyCastle.X509.X509CertificateParser;

namespace Spark.NativeCrypto
{
    public static partial class SparkNative
    {
        private const int NumberBytes = 52;
        private const int PointBytes = 2 * NumberBytes;
        private const int SubjectDataBytes = 128 + 4 + 128 + 4 + 4 + PointBytes;
        private const int RootCaDataBytes = 2048 + 4;

        /// <summary>
        /// Indexed by EccCurveType: P192, P224, P256, P384.
        /// </summary>
        private static readonly string[] curveNames = { "secp192r1", "secp224r1", "secp256r1", "secp384r1" };
        private static readonly string[] curveOids = { "1.2.840.10045.3.1.1", "1.3.132.0.33", "1.2.840.10045.3.1.7", "1.3.132.0.34" };
        private static readonly ECDomainParameters[] domains = new ECDomainParameters[4];
        private static readonly SecureRandom secureRandom = new SecureRandom();

        private static ECDomainParameters Domain(int curveType)
        {
            lock (domains)
            {
                if (domains[curveType] == null)
                    domains[curveType] = new ECDomainParameters(SecNamedCurves.GetByName(curveNames[curveType]));
                return domains[curveType];
            }
        }

        private static BigInteger ReadNumber(IntPtr p)
        {
            var b = Mem.Read(p, NumberBytes);
            Array.Reverse(b);
            return new BigInteger(1, b);
        }

        private static void WriteNumber(IntPtr p, BigInteger value)
        {
            var be = value.ToByteArrayUnsigned();
            var le = new byte[NumberBytes];
            for (int i = 0; i < be.Length && i < NumberBytes; i++)
                le[i] = be[be.Length - 1 - i];
            Mem.Write(p, le);
        }

        private static ECPoint ReadPoint(ECDomainParameters domain, IntPtr p)
        {
            return domain.ValidatePublicPoint(domain.Curve.CreatePoint(ReadNumber(p), ReadNumber(p + NumberBytes)));
        }

        private static void WritePoint(IntPtr p, ECPoint point)
        {
            point = point.Normalize();
            WriteNumber(p, point.AffineXCoord.ToBigInteger());
            WriteNumber(p + NumberBytes, point.AffineYCoord.ToBigInteger());
        }

        public static void EccGenerateKeyPair(int curveType, IntPtr keyPair)
        {
            var generator = new ECKeyPairGenerator();
            generator.Init(new ECKeyGenerationParameters(Domain(curveType), secureRandom));
            var kp = generator.GenerateKeyPair();
            WriteNumber(keyPair, ((ECPrivateKeyParameters)kp.Private).D);
            WritePoint(keyPair + NumberBytes, ((ECPublicKeyParameters)kp.Public).Q);
        }

        /// <summary>
        /// The shared secret is the whole point d·Q; false when the public point is not on the
        /// curve or the result is the point at infinity.
        /// </summary>
        public static bool Ecdh(int curveType, IntPtr publicKey, IntPtr privateKey, IntPtr sharedSecret)
        {
            try
            {
                var domain = Domain(curveType);
                var d = ReadNumber(privateKey);
                if (d.SignValue <= 0 || d.CompareTo(domain.N) >= 0)
                    return false;
                var s = ReadPoint(domain, publicKey).Multiply(d).Normalize();
                if (s.IsInfinity)
                    return false;
                WritePoint(sharedSecret, s);
                return true;
            }
            catch (ArgumentException)
            {
                return false;
            }
        }

        public static bool EcdsaSign(int curveType, IntPtr privateKey, IntPtr hash, byte hashSize, IntPtr signature)
        {
            try
            {
                var signer = new ECDsaSigner();
                signer.Init(true, new ParametersWithRandom(new ECPrivateKeyParameters(ReadNumber(privateKey), Domain(curveType)), secureRandom));
                var rs = signer.GenerateSignature(Mem.Read(hash, hashSize));
                WriteNumber(signature, rs[0]);
                WriteNumber(signature + NumberBytes, rs[1]);
                return true;
            }
            catch (ArgumentException)
            {
                return false;
            }
        }

        public static bool EcdsaVerify(int curveType, IntPtr publicKey, IntPtr hash, byte hashSize, IntPtr signature)
        {
            try
            {
                var domain = Domain(curveType);
                var signer = new ECDsaSigner();
                signer.Init(false, new ECPublicKeyParameters(ReadPoint(domain, publicKey), domain));
                return signer.VerifySignature(Mem.Read(hash, hashSize), ReadNumber(signature), ReadNumber(signature + NumberBytes));
            }
            catch (ArgumentException)
            {
                return false;
            }
        }

        /// <summary>
        /// Checks a TLS certificate list (a 3-byte length, then each DER certificate after its
        /// own 3-byte length, the subject's first): every certificate in its validity period,
        /// each one issued and signed by the next, the last one self-signed (it is handed back as
        /// the root CA for the caller to compare), the subject's key on a supported curve and,
        /// where the subject names extended key usages, the one asked for among them. Returns a
        /// TLS alert number, 0 when the chain is good. There is no revocation list.
        /// </summary>
        public static int CheckCertificate(int extKeyUsage, bool isCaCert, IntPtr inBuffer, uint inBufferSize, IntPtr subjectData, IntPtr rootCaData)
        {
            Mem.Write(subjectData, new byte[SubjectDataBytes]);
            Mem.Write(rootCaData, new byte[RootCaDataBytes]);

            var chain = new List<BcX509Certificate>();
            var b = Mem.Read(inBuffer, inBufferSize);
            try
            {
                if (b.Length < 3 || ReadUInt24(b, 0) != b.Length - 3)
                    return Abi.CertBad;
                var parser = new BcX509CertificateParser();
                for (int pos = 3; pos < b.Length;)
                {
                    int n = pos + 3 <= b.Length ? ReadUInt24(b, pos) : -1;
                    if (n <= 0 || pos + 3 + n > b.Length)
                        return Abi.CertBad;
                    var der = new byte[n];
                    Buffer.BlockCopy(b, pos + 3, der, 0, n);
                    var cert = parser.ReadCertificate(der);
                    if (cert == null)
                        return Abi.CertBad;
                    chain.Add(cert);
                    pos += 3 + n;
                }
            }
            catch (Exception)
            {
                return Abi.CertBad;
            }
            if (chain.Count == 0)
                return Abi.CertBad;

            var now = DateTime.UtcNow;
            foreach (var cert in chain)
                if (!cert.IsValid(now))
                    return Abi.CertExpired;

            var subject = chain[0];
            var key = subject.GetPublicKey() as ECPublicKeyParameters;
            int curveType = key == null || key.PublicKeyParamSet == null ? -1 : Array.IndexOf(curveOids, key.PublicKeyParamSet.Id);
            if (curveType < 0)
                return Abi.CertUnsupported;
            if (extKeyUsage != Abi.ExtKeyUsageIgnore)
            {
                var usages = subject.GetExtendedKeyUsage();
                var wanted = extKeyUsage == Abi.ExtKeyUsageClientAuth ? KeyPurposeID.id_kp_clientAuth : KeyPurposeID.id_kp_serverAuth;
                if (usages != null && !usages.Contains(wanted) && !usages.Contains(KeyPurposeID.AnyExtendedKeyUsage))
                    return Abi.CertUnsupported;
            }
            if (isCaCert && subject.GetBasicConstraints() < 0)
                return Abi.CertUnsupported;

            for (int i = 0; i + 1 < chain.Count; i++)
            {
                if (!chain[i].IssuerDN.Equivalent(chain[i + 1].SubjectDN) || !Verifies(chain[i], chain[i + 1]))
                    return Abi.CertBad;
            }
            var root = chain[chain.Count - 1];
            if (!root.IssuerDN.Equivalent(root.SubjectDN) || !Verifies(root, root))
                return Abi.CertUnknownCa;
            var rootDer = root.GetEncoded();
            if (rootDer.Length > 2048)
                return Abi.CertBad;

            var cn = Utf8Attribute(subject.SubjectDN, X509Name.CN);
            var serial = Utf8Attribute(subject.SubjectDN, X509Name.SerialNumber);
            Mem.Write(subjectData, cn);
            Mem.Write(subjectData + 128, BitConverter.GetBytes((uint)cn.Length));
            Mem.Write(subjectData + 132, serial);
            Mem.Write(subjectData + 260, BitConverter.GetBytes((uint)serial.Length));
            Mem.Write(subjectData + 264, BitConverter.GetBytes(curveType));
            WritePoint(subjectData + 268, key.Q);
            Mem.Write(rootCaData, rootDer);
            Mem.Write(rootCaData + 2048, BitConverter.GetBytes((uint)rootDer.Length));
            return Abi.CertOk;
        }

        private static bool Verifies(BcX509Certificate cert, BcX509Certificate issuer)
        {
            try
            {
                cert.Verify(issuer.GetPublicKey());
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static byte[] Utf8Attribute(X509Name name, Org.BouncyCastle.Asn1.DerObjectIdentifier oid)
        {
            var values = name.GetValueList(oid);
            if (values.Count == 0)
                return new byte[0];
            var b = Encoding.UTF8.GetBytes(values[0]);
            if (b.Length > 128)
                Array.Resize(ref b, 128);
            return b;
        }

        private static int ReadUInt24(byte[] b, int offset)
        {
            return (b[offset] << 16) | (b[offset + 1] << 8) | b[offset + 2];
        }
    }
}
