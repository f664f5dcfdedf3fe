/*
 * Supplies the ASN.1 helpers that X509Certificate and X509CertificateRequest use to write and read
 * certificate parts, plus PEM and TLS formatting. The Add overloads append signature, public key,
 * name and key-info nodes in the layout that the matching Get methods check and read back. Each
 * Get method validates tag, class and child count and throws InvalidOperationException on the
 * first mismatch. DerToPem and PemToDer convert between binary and armored text, GetTlsCertChain
 * builds a length-prefixed certificate list, and SortCertList reorders certificates by matching
 * key identifiers.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using Spark.Extensions;

namespace Spark.Security.X509
{
    public static class X509Utils
    {
        /// <summary>
        /// The signature goes into a bit string whose first byte, left zero, is the count of unused
        /// bits, followed by the DER-encoded signature.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Asn1 Add(this Asn1 rootNode, EccCurve curve, EccSignature signature)
        {
            // For each of the two integers the buffer allows three header bytes beyond the
            // NumWords*4 value bytes, plus three for the sequence and one for the leading byte.
            // With NumWords 8 that is 3 + (3 + 32) * 2 = 73 bytes.
            byte[] temp = new byte[3 + (3 + curve.NumWords * 4) * 2];
            // Export writes from index 1 and returns how many bytes it wrote, so the node takes
            // only the leading byte plus that count and not the whole buffer.
            int signatureLength = signature.Export(curve, PointFormat.Der, temp, 1);
            return rootNode.Add(AsnClass.Universal, AsnType.Primitive, UniversalTag.BitString)
                .SetData(temp, 0, 1 + signatureLength);
        }

        /// <summary>
        /// The public key is written as a bit string holding an uncompressed point after a zero
        /// unused-bits byte.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Asn1 Add(this Asn1 rootNode, EccCurve curve, EccPublicKey publicKey)
        {
            // One unused-bits byte, one point-format byte and two coordinates of NumWords*4 bytes
            // each: with NumWords 8 that is 1 + 64 + 1 = 66, the length GetPublicKey demands.
            byte[] temp = new byte[1 + curve.NumWords * 4 * 2 + 1];
            publicKey.Export(curve, PointFormat.Uncompressed, temp, 1);
            return rootNode.Add(AsnClass.Universal, AsnType.Primitive, UniversalTag.BitString)
                .SetData(temp);
        }

        /// <summary>
        /// Each name entry becomes its own one-element set holding an identifier-value sequence,
        /// which is the shape GetX509Name requires.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Asn1 Add(this Asn1 rootNode, X509Name name)
        {
            Asn1 node = rootNode.Add(AsnClass.Universal, AsnType.Constructed, UniversalTag.Sequence);

            foreach (KeyValuePair<Oid, Asn1> item in name.Items)
            {
                Asn1 childNode = node.Add(AsnClass.Universal, AsnType.Constructed, UniversalTag.Set)
                    .Add(AsnClass.Universal, AsnType.Constructed, UniversalTag.Sequence);
                childNode.Add(item.Key);
                childNode.Add(item.Value);
            }

            return node;
        }

        /// <summary>
        /// Writes an algorithm sequence of the EC public key identifier and the curve identifier,
        /// then the key itself; only four curve types are accepted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Asn1 Add(this Asn1 rootNode, EccPublicKeyInfo pubKeyInfo)
        {
            Asn1 node = rootNode
                .Add(AsnClass.Universal, AsnType.Constructed, UniversalTag.Sequence);
            Asn1 childNode = node.Add(AsnClass.Universal, AsnType.Constructed, UniversalTag.Sequence);
            childNode.Add(Oid.EcPublicKey);
            // Any curve type without a case throws, and by then the outer and algorithm sequences
            // have already been added to rootNode.
            switch (pubKeyInfo.CurveType)
            {
                case EccCurveType.P192:
                    childNode.Add(Oid.CurveSec192r1);
                    break;
                case EccCurveType.P224:
                    childNode.Add(Oid.CurveSec224r1);
                    break;
                case EccCurveType.P256:
                    childNode.Add(Oid.CurveSec256r1);
                    break;
                case EccCurveType.P384:
                    childNode.Add(Oid.CurveSec384r1);
                    break;
                default:
                    throw new InvalidOperationException("Subject public key curve is not supported.");
            }
            node.Add(Ecc.GetCurve(pubKeyInfo.CurveType), pubKeyInfo.PublicKey);
            return node;
        }

        /// <summary>
        /// Reverses the signature Add overload: after the zero unused-bits byte there must be a
        /// sequence of exactly two integers, which are used as the two signature halves.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static EccSignature GetSignature(this Asn1 rootNode)
        {
            if (!rootNode.Is(AsnClass.Universal, AsnType.Primitive, UniversalTag.BitString) ||
                rootNode.Buffer[rootNode.Offset] != 0x00)
                throw new InvalidOperationException("Invalid signature structure");
            // The inner DER is parsed from the bit string's buffer one byte past its content
            // start, skipping the unused-bits byte.
            Asn1 signatureNode = new Asn1(rootNode.Buffer, rootNode.Offset + 1);
            if (!signatureNode.Is(AsnClass.Universal, AsnType.Constructed, UniversalTag.Sequence) ||
                signatureNode.Count != 2 ||
                !signatureNode[0].Is(AsnClass.Universal, AsnType.Primitive, UniversalTag.Integer) ||
                !signatureNode[1].Is(AsnClass.Universal, AsnType.Primitive, UniversalTag.Integer))
                throw new InvalidOperationException("Invalid signature structure");
            return new EccSignature(
                signatureNode[0].Buffer, signatureNode[0].Offset, signatureNode[0].Length,
                signatureNode[1].Buffer, signatureNode[1].Offset, signatureNode[1].Length);
        }

        /// <summary>
        /// The key must be an uncompressed point whose total length fits the curve exactly; other
        /// point formats are rejected.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static EccPublicKey GetPublicKey(this Asn1 rootNode, EccCurve curve)
        {
            // Expected length is the unused-bits byte, the format byte and two coordinates of
            // NumWords*4 bytes: 2 + 8 * 4 * 2 = 66 when NumWords is 8.
            if (!rootNode.Is(AsnClass.Universal, AsnType.Primitive, UniversalTag.BitString) ||
                rootNode.Length != 2 + curve.NumWords * 4 * 2 ||
                rootNode.Buffer[rootNode.Offset] != 0x00 ||
                rootNode.Buffer[rootNode.Offset + 1] != 0x04)
                throw new InvalidOperationException("Subject public key is invalid.");
            // The coordinates are split evenly after the two header bytes: with length 66,
            // halfLength is 32, X starts at offset + 2 and Y at offset + 34.
            int halfLength = (rootNode.Length - 2) / 2;
            return new EccPublicKey(
                rootNode.Buffer, rootNode.Offset + 2, halfLength,
                rootNode.Buffer, rootNode.Offset + 2 + halfLength, halfLength);
        }

        /// <summary>
        /// Each child of the sequence must be a set holding exactly one attribute sequence that
        /// begins with an object identifier.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static X509Name GetX509Name(this Asn1 rootNode)
        {
            if (!rootNode.Is(AsnClass.Universal, AsnType.Constructed, UniversalTag.Sequence))
                throw new InvalidOperationException("X509Name is invalid.");

            X509Name name = new X509Name();
            for (int index = 0; index < rootNode.Count; ++index)
            {
                Asn1 setNode = rootNode[index];
                if (!setNode.Is(AsnClass.Universal, AsnType.Constructed, UniversalTag.Set) ||
                    setNode.Count != 1)
                    throw new InvalidOperationException("X509 Name attribute is invalid.");
                Asn1 attributeNode = setNode[0];
                if (!attributeNode.Is(AsnClass.Universal, AsnType.Constructed, UniversalTag.Sequence) ||
                    attributeNode.Count < 1 ||
                    !attributeNode[0].Is(AsnClass.Universal, AsnType.Primitive, UniversalTag.Oid))
                    throw new InvalidOperationException("X509 Name attribute is invalid.");

                Oid oid = attributeNode[0].AsOid;
                // The value node is stored as parsed, with no check of its string type.
                name.Items.Add(oid, attributeNode[1]);
            }

            return name;
        }

        /// <summary>
        /// Each extension is a sequence of two or three children: identifier, optional critical
        /// flag and an octet-string value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static X509Extensions GetExtensions(this Asn1 rootNode)
        {
            if (!rootNode.Is(AsnClass.Universal, AsnType.Constructed, UniversalTag.Sequence))
                throw new InvalidOperationException("Invalid extensions root node.");
            X509Extensions extensions = new X509Extensions();
            for (int index = 0; index < rootNode.Count; ++index)
            {
                Asn1 node = rootNode[index];
                if (!node.Is(AsnClass.Universal, AsnType.Constructed, UniversalTag.Sequence) ||
                    node.Count < 2 || node.Count > 3)
                    throw new InvalidOperationException("Invalid extension node.");
                Oid oid = node[0].AsOid;
                // A nullable flag tells whether the optional boolean was present, which decides
                // the index of the value node.
                bool? critical = null;
                if (node[1].Is(AsnClass.Universal, AsnType.Primitive, UniversalTag.Boolean))
                    critical = node[1].AsBoolean;
                // With a flag the value is at index 2, otherwise at index 1; a three-child
                // sequence whose second child is not a boolean still reads index 1.
                Asn1 valueNode = node[(critical != null) ? 2 : 1];
                if (!valueNode.Is(AsnClass.Universal, AsnType.Primitive, UniversalTag.OctetString))
                    throw new InvalidOperationException("Extensions value node is invalid.");
                // A missing critical flag is stored as false, its DER default.
                extensions.Items.Add(oid, new X509ExtItem(critical ?? false, valueNode));
            }
            return extensions;
        }

        /// <summary>
        /// Reads the two-part key info that the key-info Add overload writes and returns the curve
        /// type with the decoded key.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static EccPublicKeyInfo GetPublicKeyInfo(this Asn1 rootNode)
        {
            if (!rootNode.Is(AsnClass.Universal, AsnType.Constructed, UniversalTag.Sequence) ||
                rootNode.Count != 2)
                throw new InvalidOperationException("Public key info is invalid.");
            Asn1 algorithmNode = rootNode[0];
            if (!algorithmNode.Is(AsnClass.Universal, AsnType.Constructed, UniversalTag.Sequence) ||
                algorithmNode.Count != 2)
                throw new InvalidOperationException("Subject public key algorithm identifier is invalid.");
            if (algorithmNode[0].AsOid != Oid.EcPublicKey)
                throw new InvalidOperationException("Invalid value of object identifier of subject public key.");
            EccCurve curve;
            // The curve identifier's dotted text selects one of the four curves that Add writes;
            // anything else throws.
            switch (algorithmNode[1].AsOid.Name)
            {
                case "1.2.840.10045.3.1.1":
                    curve = Ecc.CurveP192;
                    break;
                case "1.3.132.0.33":
                    curve = Ecc.CurveP224;
                    break;
                case "1.2.840.10045.3.1.7":
                    curve = Ecc.CurveP256;
                    break;
                case "1.3.132.0.34":
                    curve = Ecc.CurveP384;
                    break;
                default:
                    throw new InvalidOperationException("Subject public key curve is not supported.");
            }
            return new EccPublicKeyInfo
            {
                CurveType = curve.CurveType,
                PublicKey = rootNode[1].GetPublicKey(curve),
            };
        }

        /// <summary>
        /// Output is BEGIN line, Base64 body and END line, each ending in Environment.NewLine.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string DerToPem(string identifier, byte[] derData)
        {
            string tagBegin = string.Format("-----BEGIN {0}-----", identifier);
            string tagEnd = string.Format("-----END {0}-----", identifier);

            string base64 = System.Convert.ToBase64String(derData);

            StringBuilder sb = new StringBuilder();
            sb.Append(tagBegin).Append(System.Environment.NewLine);
            // The body is cut into 64-character lines with a shorter last line: 150 characters
            // give lines of 64, 64 and 22.
            for (int pos = 0; pos < base64.Length; )
            {
                int length = Math.Min(64, base64.Length - pos);
                sb.Append(base64.Substring(pos, length)).Append(System.Environment.NewLine);
                pos += length;
            }
            sb.Append(tagEnd).Append(System.Environment.NewLine);

            return sb.ToString();
        }

        /// <summary>
        /// Returns null when the BEGIN line for this identifier never appears; Base64 that is not
        /// valid throws from Convert.FromBase64String.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] PemToDer(string identifier, string pemText)
        {
            string tagBegin = string.Format("-----BEGIN {0}-----", identifier);
            string tagEnd = string.Format("-----END {0}-----", identifier);

            // Splitting on both CRLF and a bare LF accepts CRLF and LF input;
            // stray CRs on other lines would stay in the text.
            string[] lines = pemText.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.None);
            // The builder stays null until a line exactly equal to the BEGIN line is found, so
            // text before it is ignored.
            StringBuilder sb = null;
            foreach (string line in lines)
            {
                if (line == tagBegin)
                {
                    // A second BEGIN line before any END starts a new builder, dropping the body
                    // collected so far.
                    sb = new StringBuilder();
                    continue;
                }
                // Lines must equal the tags exactly; with no END line, every line after BEGIN is
                // taken to the end of the text.
                if (line == tagEnd)
                    break;
                if (sb != null)
                    sb.Append(line);
            }
            if (sb != null)
                return System.Convert.FromBase64String(sb.ToString());
            return null;
        }

        /// <summary>
        /// Builds a certificate list with three-byte big-endian lengths, as in the TLS Certificate
        /// message: a total length, then each certificate preceded by its own length. Certificates
        /// keep the order given.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] GetTlsCertChain(List<byte[]> certList)
        {
            // Starts at 3 for the outer length field and adds 3 per certificate: two certificates
            // of 100 and 200 bytes give 3 + 103 + 203 = 309 bytes.
            int tlsCertChainLength = 3;
            foreach (byte[] certBlob in certList) tlsCertChainLength += 3 + certBlob.Length;
            int offset = 0;
            byte[] tlsCertChain = new byte[tlsCertChainLength];
            // The outer field excludes its own three bytes, so the example above writes 306.
            BufferUtils.WriteUInt24_BE(tlsCertChain, offset, (uint)(tlsCertChainLength - 3));
            offset += 3;
            foreach (byte[] certBlob in certList)
            {
                BufferUtils.WriteUInt24_BE(tlsCertChain, offset, (uint)certBlob.Length);
                offset += 3;
                System.Buffer.BlockCopy(certBlob, 0, tlsCertChain, offset, certBlob.Length);
                offset += certBlob.Length;
            }
            return tlsCertChain;
        }

        /// <summary>
        /// Inserts each certificate into a new list in one pass: when its authority key identifier
        /// equals the subject key identifier of a certificate already placed, it goes just before
        /// that certificate, so a certificate comes ahead of the one that issued it. Otherwise it
        /// is appended.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<byte[]> SortCertList(List<byte[]> certList)
        {
            List<byte[]> sortedList = new List<byte[]>();
            // Two certificate objects are reused for every Import, so fields that Import does not
            // assign keep their values from the previous certificate parsed into the same object.
            X509Certificate issuerCert = new X509Certificate();
            X509Certificate subjectCert = new X509Certificate();
            for (int index = 0; index < certList.Count; index++)
            {
                issuerCert.Import(certList[index]);
                int targetIndex = -1;
                for (int sortedIndex = 0; sortedIndex < sortedList.Count; sortedIndex++)
                {
                    subjectCert.Import(sortedList[sortedIndex]);
                    AuthorityKeyIdentifier issuerAki = issuerCert.Extensions.AuthorityKeyIdentifier;
                    SubjectKeyIdentifier subjetSki = subjectCert.Extensions.SubjectKeyIdentifier;
                    // A match needs both identifiers present, of equal length and equal bytes; the
                    // first matching position in the sorted list wins.
                    if (issuerAki != null &&
                        subjetSki != null &&
                        issuerAki.KeyIdentifier.Length == subjetSki.KeyIdentifier.Length &&
                        BufferUtils.Memcmp(
                            issuerAki.KeyIdentifier, 0,
                            subjetSki.KeyIdentifier, 0,
                            issuerAki.KeyIdentifier.Length))
                    {
                        targetIndex = sortedIndex;
                        break;
                    }
                }
                // Placement is decided only against certificates already sorted; certificates
                // added later are not compared back against earlier positions.
                if (targetIndex >= 0)
                    sortedList.Insert(targetIndex, certList[index]);
                else
                    sortedList.Add(certList[index]);
            }
            return sortedList;
        }
    }
}
