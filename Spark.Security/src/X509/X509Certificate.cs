/*
 * Builds, signs, DER-encodes and parses ECDSA-signed X.509 certificates held as public fields, and
 * hands whole chains to a native checker. Sign picks the signature algorithm identifier from the
 * hash type, encodes the to-be-signed part with CreateTbsCertificateAsn1, hashes it and stores the
 * ECDSA signature. Export rebuilds that same to-be-signed part and wraps it with the algorithm and
 * the signature, so every field must stay as it was between Sign and Export. Import is the
 * reverse: it validates the structure node by node and fills the same fields. The static
 * CheckCertificateChain overloads pin the caller's buffer and pass it to native code.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Spark.Extensions;

namespace Spark.Security.X509
{
    public class X509Certificate
    {
        /// <summary>
        /// Written as the version integer inside the explicit [0] wrapper, and Import accepts only
        /// a version integer whose bytes equal these exactly.
        /// </summary>
        static byte[] VersionNode = new byte[] { 0x02 };

        public Oid SignatureAlgorithm;
        public EccSignature Signature;

        public ArraySegment<byte> CertificateSerialNo;
        public DateTime NotBefore;
        public DateTime NotAfter;
        public EccPublicKeyInfo SubjectPublicKeyInfo;
        public X509Name Issuer;
        public X509Name Subject;
        public X509Extensions Extensions;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public X509Certificate()
        {
            // Issuer and Subject start as empty names so that CreateTbsCertificateAsn1 can encode
            // them before they are assigned; Import replaces both.
            Issuer = new X509Name();
            Subject = new X509Name();
        }

        /// <summary>
        /// Only SHA-1 and SHA-256 hashes are accepted; any other hash type throws before any field
        /// is changed, so a failed call leaves SignatureAlgorithm and Signature as they were.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Sign(EccCurve curve, IHashAlgorithm hashAlgorithm, EccPrivateKey privateKey)
        {
            switch (hashAlgorithm.HashType)
            {
                case HashType.Sha1:
                    SignatureAlgorithm = Oid.EcdsaSha1;
                    break;
                case HashType.Sha256:
                    SignatureAlgorithm = Oid.EcdsaSha256;
                    break;
                default:
                    throw new InvalidOperationException("Signature hash type is not supported.");
            }
            // The to-be-signed part embeds SignatureAlgorithm, so it has to be built after the
            // switch has set it, or the signed bytes would carry the previous identifier.
            Asn1 tbs = CreateTbsCertificateAsn1();
            byte[] tbsData = tbs.Write();
            // The hash buffer is sized from the algorithm itself, and the curve signs the digest
            // rather than the encoded bytes.
            byte[] tbsHash = new byte[hashAlgorithm.HashSize];
            hashAlgorithm.Hash(tbsData, 0, tbsData.Length, tbsHash, 0);
            curve.Sign(privateKey, tbsHash, 0, tbsHash.Length, out Signature);
        }

        /// <summary>
        /// Assumes Sign has already run: the encoding is rebuilt from the current fields, and the
        /// stored Signature is valid only if those fields still match what was hashed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public byte[] Export(EccCurve signCurve)
        {
            Asn1 rootNode = new Asn1(AsnClass.Universal, AsnType.Constructed, UniversalTag.Sequence);
            rootNode.Add(CreateTbsCertificateAsn1());
            // The outer algorithm identifier repeats the one inside the to-be-signed part, which
            // Import later requires to match.
            rootNode.Add(AsnClass.Universal, AsnType.Constructed, UniversalTag.Sequence).Add(SignatureAlgorithm);
            // Encoded as a bit string through the X509Utils extension, using the signing curve to
            // size the buffer.
            rootNode.Add(signCurve, Signature);
            return rootNode.Write();
        }

        /// <summary>
        /// Child order here is the order Import_TbsCertificate reads back by index: version,
        /// serial, algorithm, issuer, validity, subject, key info, then optional extensions at
        /// index 7.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        Asn1 CreateTbsCertificateAsn1()
        {
            Asn1 tbsCertificateNode = new Asn1(AsnClass.Universal, AsnType.Constructed, UniversalTag.Sequence);
            // The version sits inside an explicit context-specific [0] wrapper, the same shape
            // Import checks for.
            tbsCertificateNode.Add(AsnClass.ContextSpecific, AsnType.Constructed, 0)
                .Add(AsnClass.Universal, AsnType.Primitive, UniversalTag.Integer).SetData(VersionNode);
            // The serial bytes are written as given, with no sign or length normalisation applied
            // here.
            tbsCertificateNode.Add(AsnClass.Universal, AsnType.Primitive, UniversalTag.Integer)
                .SetData(CertificateSerialNo.Array, CertificateSerialNo.Offset, CertificateSerialNo.Count);
            tbsCertificateNode.Add(AsnClass.Universal, AsnType.Constructed, UniversalTag.Sequence).Add(SignatureAlgorithm);
            tbsCertificateNode.Add(Issuer);
            Asn1 validityNode = tbsCertificateNode.Add(AsnClass.Universal, AsnType.Constructed, UniversalTag.Sequence);
            validityNode.Add(NotBefore);
            validityNode.Add(NotAfter);
            tbsCertificateNode.Add(Subject);
            tbsCertificateNode.Add(SubjectPublicKeyInfo);
            // A null or empty extension set writes no [3] node at all, so a certificate with no
            // extensions has seven children.
            if (this.Extensions != null && this.Extensions.Items.Count > 0)
            {
                Asn1 extensionsContainerNode = tbsCertificateNode
                    .Add(AsnClass.ContextSpecific, AsnType.Constructed, 3)
                        .Add(AsnClass.Universal, AsnType.Constructed, UniversalTag.Sequence);
                foreach (var item in this.Extensions.Items)
                {
                    Asn1 extNode = extensionsContainerNode.Add(AsnClass.Universal, AsnType.Constructed, UniversalTag.Sequence);
                    extNode.Add(item.Key);
                    // The critical flag is written only when true, since DER leaves out a BOOLEAN
                    // that equals its DEFAULT FALSE; GetExtensions reads a missing flag back as
                    // false.
                    if (item.Value.Critical) extNode.Add(item.Value.Critical);
                    extNode.Add(item.Value.Node);
                }
            }
            return tbsCertificateNode;
        }

        /// <summary>
        /// Requires exactly three children at the root: the to-be-signed part, the algorithm
        /// sequence and the signature. Any structural mismatch throws InvalidOperationException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Import(byte[] certBlob)
        {
            Asn1 rootNode = new Asn1(certBlob);
            // Type, tag and class are compared as raw values here, rather than through Is as in
            // the other checks.
            if (rootNode.Type != AsnType.Constructed || rootNode.Tag != 0x10 || rootNode.Class != 0 ||
                rootNode.Count != 3)
                throw new InvalidOperationException();
            // The to-be-signed part is parsed first because it sets SignatureAlgorithm, which the
            // next check compares against the outer copy.
            this.Import_TbsCertificate(rootNode[0]);
            if (!rootNode[1].Is(AsnClass.Universal, AsnType.Constructed, UniversalTag.Sequence) ||
                rootNode[1].Count != 1)
                throw new InvalidOperationException("Invalid signature object identifier.");
            // The two algorithm identifiers must agree; the signature itself is only read, not
            // verified, by Import.
            if (rootNode[1][0].AsOid != SignatureAlgorithm)
                throw new InvalidOperationException("Object identifier of signature algorithm doesn't match.");
            Signature = rootNode[2].GetSignature();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void Import_TbsCertificate(Asn1 tbsCertificateNode)
        {
            if (!tbsCertificateNode.Is(AsnClass.Universal, AsnType.Constructed, UniversalTag.Sequence))
                throw new InvalidOperationException("Root node of Tbs certificate is invalid.");
            // Version
            if (!tbsCertificateNode[0].Is(AsnClass.ContextSpecific, AsnType.Constructed, 0) ||
                tbsCertificateNode[0].Count != 1 ||
                !tbsCertificateNode[0][0].Is(AsnClass.Universal, AsnType.Primitive, UniversalTag.Integer) ||
                tbsCertificateNode[0][0].Length != VersionNode.Length ||
                !BufferUtils.Memcmp(
                tbsCertificateNode[0][0].Buffer, tbsCertificateNode[0][0].Offset,
                VersionNode, 0, VersionNode.Length))
                throw new InvalidOperationException("Version node is invalid.");
            // CertificateSerialNumber
            if (!tbsCertificateNode[1].Is(AsnClass.Universal, AsnType.Primitive, UniversalTag.Integer))
                throw new InvalidOperationException("Certificate serial number is invalid.");
            // The serial number is kept as a segment over the parsed node's buffer at its offset
            // and length.
            this.CertificateSerialNo = new ArraySegment<byte>(
                tbsCertificateNode[1].Buffer, tbsCertificateNode[1].Offset, tbsCertificateNode[1].Length);
            // SignatureAlgorithm
            if (!tbsCertificateNode[2].Is(AsnClass.Universal, AsnType.Constructed, UniversalTag.Sequence))
                throw new InvalidOperationException("Algorithm identifier of signature is invalid.");
            {   // verify the value of signature algorithm in Tbs certificate later...
                this.SignatureAlgorithm = tbsCertificateNode[2][0].AsOid;
            }
            // Issuer
            this.Issuer = tbsCertificateNode[3].GetX509Name();
            // Validity
            if (!tbsCertificateNode[4].Is(AsnClass.Universal, AsnType.Constructed, UniversalTag.Sequence) ||
                tbsCertificateNode[4].Count != 2)
                throw new InvalidOperationException("Validity is invalid.");
            // Validity must hold exactly two time values, read in order as the start and the end
            // of the period.
            NotBefore = tbsCertificateNode[4][0].AsDateTime;
            NotAfter = tbsCertificateNode[4][1].AsDateTime;
            // Subject
            Subject = tbsCertificateNode[5].GetX509Name();
            // Subject public key info
            SubjectPublicKeyInfo = tbsCertificateNode[6].GetPublicKeyInfo();
            // Extensions
            for (int index = 7; index < tbsCertificateNode.Count; index++)
            {
                // Any fields after the key info are scanned by tag; only tag 3 is used and others
                // are skipped without error.
                Asn1 node = tbsCertificateNode[index];
                switch (node.Tag)
                {
                    // Extensions are taken only from a constructed context-specific [3] node with
                    // one child; when no such node is found, Extensions keeps whatever value it
                    // had before this call.
                    case 3:
                        if (node.Class == AsnClass.ContextSpecific &&
                            node.Type == AsnType.Constructed &&
                            node.Count == 1)
                            Extensions = node[0].GetExtensions();
                        break;
                }
            }
        }

        /// <summary>
        /// Same as the full overload with isCaCert set to false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CertificateStatus CheckCertificateChain(
            CertExtKeyUsage extKeyUsage,
            byte[] certBuffer, int offset, int count,
            out SubjectData subjectData, out RootCaData rootCaData)
        {
            return CheckCertificateChain(extKeyUsage, false, certBuffer, offset, count, out subjectData, out rootCaData);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CertificateStatus CheckCertificateChain(
            CertExtKeyUsage extKeyUsage,
            bool isCaCert,
            byte[] certBuffer, int offset, int count,
            out SubjectData subjectData, out RootCaData rootCaData)
        {
            // Pinning keeps the array from moving while native code reads it through a raw
            // pointer, which is built by adding offset to the array's base address.
            System.Runtime.InteropServices.GCHandle handle = 
                System.Runtime.InteropServices.GCHandle.Alloc(certBuffer, System.Runtime.InteropServices.GCHandleType.Pinned);
            try
            {
                return NativeMethods.Spark_X509_CheckCertificateChain(
                    extKeyUsage, isCaCert,
                    IntPtr.Add(handle.AddrOfPinnedObject(), offset), (uint)count,
                    out subjectData, out rootCaData);
            }
            finally
            {
                // Freed in finally so the pin is released even when the native call throws.
                handle.Free();
            }
        }
    }
}
