/*
 * Creates and checks ECDSA-signed certificate signing requests and turns a request into an issued
 * certificate. Generate encodes the request info, signs its hash with the subject's own private
 * key and appends the algorithm and the signature. Parse reverses this and checks the signature
 * against the public key carried in the request, so a request is accepted only if its holder had
 * the matching private key. Sign calls Parse, copies the subject name and key into a new
 * X509Certificate, sets the issuer-side fields and signs and exports it with the issuer's key.
 */
using System;
using System.Runtime.CompilerServices;

namespace Spark.Security.X509
{
    public static class X509CertificateRequest
    {
        public const string PEM_TAG = "CERTIFICATE REQUEST";
        // ASN.1 for version. (v1)
        static byte[] VersionNode = new byte[] { 0x00 };

        /// <summary>
        /// Result of Parse; the setters are private, so values are fixed at construction.
        /// </summary>
        public class SubjectInfo
        {
            public X509Name SubjectName { get; private set; }
            public EccPublicKeyInfo SubjectPublicKeyInfo { get; private set; }
            public SubjectInfo(X509Name subName, EccPublicKeyInfo subPublicKeyInfo)
            {
                SubjectName = subName;
                SubjectPublicKeyInfo = subPublicKeyInfo;
            }
        }

        /// <summary>
        /// The request is self-signed: the curve comes from subPublicKeyInfo.CurveType, so
        /// subPrivateKey must belong to that same curve and key.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] Generate(IHashAlgorithm hashAlgorithm, X509Name subName, EccPrivateKey subPrivateKey, EccPublicKeyInfo subPublicKeyInfo)
        {
            Asn1 rootNode = new Asn1(AsnClass.Universal, AsnType.Constructed, UniversalTag.Sequence);
            // 1. CertificationRequestInfo.
            Asn1 certReqInfoNode = rootNode.Add(AsnClass.Universal, AsnType.Constructed, UniversalTag.Sequence);
            certReqInfoNode.Add(AsnClass.Universal, AsnType.Primitive, UniversalTag.Integer).SetData(VersionNode);
            certReqInfoNode.Add(subName);
            certReqInfoNode.Add(subPublicKeyInfo);
            // An empty context-specific [0] node stands for an attribute set with no entries.
            certReqInfoNode.Add(AsnClass.ContextSpecific, AsnType.Constructed, 0);

            Oid algorithm;
            switch (hashAlgorithm.HashType)
            {
                case HashType.Sha1: algorithm = Oid.EcdsaSha1; break;
                case HashType.Sha256: algorithm = Oid.EcdsaSha256; break;
                default: throw new InvalidOperationException("Signature hash type is not supported.");
            }
            // Only the request-info node is hashed, not the root, so the algorithm and signature
            // added afterwards are outside the signed data.
            byte[] certReqInfoData = certReqInfoNode.Write();
            byte[] certReqHash = new byte[hashAlgorithm.HashSize];
            hashAlgorithm.Hash(certReqInfoData, 0, certReqInfoData.Length, certReqHash, 0);
            EccSignature signature;
            Ecc.GetCurve(subPublicKeyInfo.CurveType).Sign(subPrivateKey, certReqHash, 0, certReqHash.Length, out signature);
            // 2. SignatureAlgorithm
            rootNode.Add(AsnClass.Universal, AsnType.Constructed, UniversalTag.Sequence).Add(algorithm);
            // 3. signature
            rootNode.Add(Ecc.GetCurve(subPublicKeyInfo.CurveType), signature);

            return rootNode.Write();
        }

        /// <summary>
        /// Throws InvalidOperationException for bad structure, an unsupported algorithm or a
        /// signature that does not verify; a returned SubjectInfo means the request passed all
        /// three checks.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SubjectInfo Parse(byte[] csrBlob)
        {
            Asn1 rootNode = new Asn1(csrBlob);
            if (!rootNode.Is(AsnClass.Universal, AsnType.Constructed, UniversalTag.Sequence) ||
                rootNode.Count != 3)
                throw new InvalidOperationException("Invalid root node of CSR.");
            Asn1 certReqInfoNode = rootNode[0];
            if (!certReqInfoNode.Is(AsnClass.Universal, AsnType.Constructed, UniversalTag.Sequence))
                throw new InvalidOperationException("Invalid certReqInfoNode node of CSR.");
            // The version must be a single-byte integer of value zero, the same value Generate
            // writes.
            if (!certReqInfoNode[0].Is(AsnClass.Universal, AsnType.Primitive, UniversalTag.Integer) ||
                certReqInfoNode[0].Length != 1 ||
                certReqInfoNode[0].Buffer[certReqInfoNode[0].Offset] != 0x00)
                throw new InvalidOperationException("Invalid version node of CSR.");

            X509Name subName = certReqInfoNode[1].GetX509Name();
            EccPublicKeyInfo subPublicKeyInfo = certReqInfoNode[2].GetPublicKeyInfo();

            if (!rootNode[1].Is(AsnClass.Universal, AsnType.Constructed, UniversalTag.Sequence) ||
                rootNode[1].Count != 1)
                throw new InvalidOperationException("Invalid signature object identifier.");
            Oid digestAlgorithm = rootNode[1][0].AsOid;

            EccSignature signature = rootNode[2].GetSignature();

            IHashAlgorithm hashAlgorithm = null;
            // The algorithm identifier's dotted text selects the hash: the first case uses SHA-1
            // and the second SHA-256, matching the two identifiers Generate can write.
            switch (digestAlgorithm.Name)
            {
                case "1.2.840.10045.4.1": hashAlgorithm = new HashSha1Native(); break;
                case "1.2.840.10045.4.3.2": hashAlgorithm = new HashSha256Native(); break;
                default: throw new InvalidOperationException("Signature algorithm used for signing CSR is not supported.");
            }
            byte[] certReqHash = new byte[hashAlgorithm.HashSize];
            // The request-info node is encoded again and hashed; verification succeeds only if
            // this encoding reproduces the bytes that were originally signed.
            byte[] certReqInfoData = certReqInfoNode.Write();
            hashAlgorithm.Hash(certReqInfoData, 0, certReqInfoData.Length, certReqHash, 0);

            // The signature is checked with the public key taken from the request itself.
            if (!Ecc.GetCurve(subPublicKeyInfo.CurveType).VerfiySignature(subPublicKeyInfo.PublicKey, certReqHash, 0, certReqHash.Length, signature))
                throw new InvalidOperationException("CSR signature is not valid.");

            return new SubjectInfo(subName, subPublicKeyInfo);
        }

        /// <summary>
        /// The request is parsed and its signature verified before any certificate is built, so an
        /// invalid request throws and nothing is signed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] Sign(
            byte[] csrBlob,
            EccCurve signCurve, IHashAlgorithm signHashAlgorithm, EccPrivateKey issuerPrivateKey,
            X509Name issuerName, byte[] certSerialNo, DateTime notBefore, DateTime notAfter, X509Extensions certExtensions)
        {
            var subjectInfo = X509CertificateRequest.Parse(csrBlob);
            X509Certificate cert = new X509Certificate();
            cert.Subject = subjectInfo.SubjectName;
            cert.SubjectPublicKeyInfo = subjectInfo.SubjectPublicKeyInfo;
            cert.Issuer = issuerName;
            cert.NotBefore = notBefore;
            cert.NotAfter = notAfter;
            // A null serial or a null extension set leaves the certificate's default value in
            // place.
            if (certSerialNo != null)
                cert.CertificateSerialNo = new ArraySegment<byte>(certSerialNo, 0, certSerialNo.Length);
            if (certExtensions != null)
                cert.Extensions = certExtensions;
            // Sign must run before Export, because Export writes the signature that Sign stores.
            cert.Sign(signCurve, signHashAlgorithm, issuerPrivateKey);
            return cert.Export(signCurve);
        }
    }
}
