/*
 * Packs an elliptic-curve key pair, a certificate and optional CA certificates into a
 * password-protected PKCS#12 PFX buffer, unpacks such a buffer back into those properties, and
 * builds a TLS certificate chain from them. The key pair crosses to and from the native
 * Openssl.Instance wrapper as a DER EC private key structure that this class builds and parses
 * with Asn1: Export calls ExportOpenssl, and Import passes the decoded key to ImportOpenssl, which
 * sets CurveType and KeyPair. CurveType, KeyPair and CertificateBlob must be set before Export,
 * and GetTlsCertChain also needs a non-null CaCertificates, which Import fills. CA lists are
 * reordered with X509Utils.SortCertList on both export and import.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Spark.Extensions;

namespace Spark.Security.X509
{
    /// <summary>
    /// Minimal implementation of: http://www.rsa.com/rsalabs/node.asp?id=2130
    /// </summary>
    public class Pkcs12
    {
        /// <summary>
        /// Version integer written first in the key structure; ImportOpenssl accepts only a
        /// one-byte value of 1 in that position.
        /// </summary>
        static byte[] VersionData = new byte[] { 1 };

        /// <summary>
        /// Gets or sets the curve type used in the ECC private key
        /// </summary>
        public EccCurveType CurveType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        /// <summary>
        /// Gets or sets the EC Keypair used for the client certificate.
        /// </summary>
        public EccKeyPair KeyPair
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        /// <summary>
        /// Gets or sets the certificate blob
        /// </summary>
        public byte[] CertificateBlob
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        /// <summary>
        /// Gets or sets the optional CA certificates
        /// </summary>
        public List<byte[]> CaCertificates
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        /// <summary>
        /// Exports the current settings as a PKCS#12 PFX encoded buffer
        /// </summary>
        /// <param name="password">Password to protect the encrypted blobs</param>
        /// <param name="friendlyName">Friendly name for the application's key bag</param>
        /// <returns>A PKCS#12 PFX file encoded as a buffer</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public byte[] Export(string password, string friendlyName)
        {
            // Built first, so an unsupported CurveType throws before any native resource or pinned
            // handle is created.
            byte[] privateKeyBlob = ExportOpenssl();

            IntPtr caCerts = IntPtr.Zero;
            IntPtr encoded = IntPtr.Zero;
            // The sorted list replaces the property, so exporting changes the caller's list order
            // as a side effect.
            CaCertificates = X509Utils.SortCertList(CaCertificates);
            try
            {
                // With no CA certificates, caCerts stays IntPtr.Zero and is passed to the encoder
                // that way.
                if (CaCertificates != null && CaCertificates.Count > 0)
                {
                    caCerts = Openssl.Instance.CertListCreate();
                    foreach (byte[] item in CaCertificates)
                    {
                        GCHandle itemHandle = GCHandle.Alloc(item, GCHandleType.Pinned);
                        try
                        {
                            Openssl.Instance.CertListAdd(caCerts, itemHandle.AddrOfPinnedObject(), item.Length);
                        }
                        finally
                        {
                            itemHandle.Free();
                        }
                    }
                }

                // Key and certificate stay pinned across the encode call because native code reads
                // them through raw addresses.
                GCHandle keyHandle = GCHandle.Alloc(privateKeyBlob, GCHandleType.Pinned);
                GCHandle certHandle = GCHandle.Alloc(CertificateBlob, GCHandleType.Pinned);
                try
                {
                    int encodedLength = 0;
                    OpensslStatus status = Openssl.Instance.Pkcs12Encode(
                        password,
                        friendlyName,
                        keyHandle.AddrOfPinnedObject(),
                        privateKeyBlob.Length,
                        certHandle.AddrOfPinnedObject(),
                        CertificateBlob.Length,
                        caCerts,
                        ref encoded,
                        ref encodedLength);
                    if (status != OpensslStatus.Ok)
                    {
                        throw new InvalidOperationException("Error encoding PFX file: " + status.ToString());
                    }

                    // The native result is copied into managed memory here; the native buffer is
                    // freed in the outer finally, which runs after this copy even on the return
                    // path.
                    byte[] buffer = new byte[encodedLength];
                    Marshal.Copy(encoded, buffer, 0, buffer.Length);
                    return buffer;
                }
                finally
                {
                    keyHandle.Free();
                    certHandle.Free();
                }
            }
            finally
            {
                if (caCerts != IntPtr.Zero)
                {
                    Openssl.Instance.CertListDestroy(caCerts);
                }
                if (encoded != IntPtr.Zero)
                {
                    Openssl.Instance.MemoryFree(encoded);
                }
            }
        }

        /// <summary>
        /// Imports a certificate and private key from a PKCS#12 encoded PFX buffer
        /// </summary>
        /// <param name="password">The password used to encrypt the the PFX</param>
        /// <param name="pfxBuffer">A buffer containing a PKCS#12 encoded message</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Import(string password, byte[] pfxBuffer)
        {
            // All native outputs start at zero, so the finally block frees only what the decoder
            // actually returned.
            IntPtr key = IntPtr.Zero;
            int keyLen = 0;
            IntPtr cert = IntPtr.Zero;
            int certLen = 0;
            IntPtr caStack = IntPtr.Zero;
            GCHandle pfxHandle = GCHandle.Alloc(pfxBuffer, GCHandleType.Pinned);
            try
            {
                OpensslStatus status = Openssl.Instance.Pkcs12Decode(
                    password,
                    pfxHandle.AddrOfPinnedObject(),
                    pfxBuffer.Length,
                    ref key,
                    ref keyLen,
                    ref cert,
                    ref certLen,
                    ref caStack);
                if (status != OpensslStatus.Ok)
                {
                    throw new InvalidOperationException("Error decoding PFX file: " + status.ToString());
                }

                byte[] buffer = new byte[keyLen];
                Marshal.Copy(key, buffer, 0, buffer.Length);
                // Parses the decoded key and sets CurveType and KeyPair; a malformed key throws
                // here, before CertificateBlob and CaCertificates are touched.
                ImportOpenssl(buffer);

                CertificateBlob = new byte[certLen];
                Marshal.Copy(cert, CertificateBlob, 0, certLen);

                // A new list replaces any earlier CA certificates, so entries from a previous
                // import never carry over.
                CaCertificates = new List<byte[]>();

                while (true)
                {
                    IntPtr itemBuffer = IntPtr.Zero;
                    int itemLength = 0;

                    // StackEmpty marks the normal end of the list; any other non-Ok status aborts
                    // the import.
                    status = Openssl.Instance.CertListIteratorNext(caStack, ref itemBuffer, ref itemLength);
                    if (status == OpensslStatus.StackEmpty)
                    {
                        break;
                    }
                    else if (status != OpensslStatus.Ok)
                    {
                        throw new InvalidOperationException("Error decoding CA certificates in PFX file: " + status.ToString());
                    }

                    byte[] itembuffer = new byte[itemLength];

                    Marshal.Copy(itemBuffer, itembuffer, 0, itemLength);
                    // Each item is a separate native allocation, freed as soon as it has been
                    // copied.
                    Openssl.Instance.MemoryFree(itemBuffer);
                    CaCertificates.Add(itembuffer);
                }

                CaCertificates = X509Utils.SortCertList(CaCertificates);
            }
            finally
            {
                if (key != IntPtr.Zero)
                {
                    Openssl.Instance.MemoryFree(key);
                }
                if (cert != IntPtr.Zero)
                {
                    Openssl.Instance.MemoryFree(cert);
                }
                if (caStack != IntPtr.Zero)
                {
                    // Items handed out by the iterator were freed one by one above; only the stack
                    // itself is destroyed here.
                    Openssl.Instance.CertListDestroy(caStack);
                }

                pfxHandle.Free();
            }
        }

        /// <summary>
        /// Exports the EC private key blob as an openssl formatted EC private key in DER format
        /// </summary>
        /// <returns>An openssl encoded version of the EC private key structure</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public byte[] ExportOpenssl()
        {
            // The private scalar goes into a buffer of NumWords 4-byte words; for example, a curve
            // with NumWords 8 gives a 32-byte octet string.
            EccCurve curve = Ecc.GetCurve(CurveType);
            byte[] privateBlob = new byte[curve.NumWords * 4];
            KeyPair.PrivateKey.Export(curve, privateBlob, 0);

            // Builds SEQUENCE { INTEGER version, OCTET STRING private key, [0] curve OID, [1] BIT
            // STRING public key }, the same four-element layout ImportOpenssl checks.
            Asn1 asn1 = new Asn1(AsnClass.Universal, AsnType.Constructed, UniversalTag.Sequence);
            asn1.Add(AsnClass.Universal, AsnType.Primitive, UniversalTag.Integer).SetData(VersionData);
            asn1.Add(AsnClass.Universal, AsnType.Primitive, UniversalTag.OctetString).SetData(privateBlob);

            Oid curveOid;
            // Only these four curves map to an OID, matching the four OID names ImportOpenssl
            // accepts; any other CurveType throws.
            if (CurveType == EccCurveType.P192)
            {
                curveOid = Oid.CurveSec192r1;
            }
            else if (CurveType == EccCurveType.P224)
            {
                curveOid = Oid.CurveSec224r1;
            }
            else if (CurveType == EccCurveType.P256)
            {
                curveOid = Oid.CurveSec256r1;
            }
            else if (CurveType == EccCurveType.P384)
            {
                curveOid = Oid.CurveSec384r1;
            }
            else
            {
                throw new InvalidOperationException("ECC curve type is not supported.");
            }

            asn1.Add(AsnClass.ContextSpecific, AsnType.Constructed, 0).Add(curveOid);

            // One unused-bits byte plus an uncompressed point, which is a format byte followed by
            // X and Y; with NumWords 8 that is 2 + 64 = 66 bytes.
            byte[] publicBlob = new byte[2 + curve.NumWords * 4 * 2];
            publicBlob[0] = 0;  // no unused bits within this bit string
            // Writing starts at index 1 so the unused-bits byte stays in front of the point.
            KeyPair.PublicKey.Export(curve, PointFormat.Uncompressed, publicBlob, 1);

            asn1.Add(AsnClass.ContextSpecific, AsnType.Constructed, 1).Add(AsnClass.Universal, AsnType.Primitive, UniversalTag.BitString).SetData(publicBlob);
            return asn1.Write();
        }

        /// <summary>
        /// Imports an openssl formatted EC private key in DER format
        /// </summary>
        /// <param name="buffer">An openssl encodeed EC private key structure</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ImportOpenssl(byte[] buffer)
        {
            Asn1 asn1 = new Asn1(buffer);
            // Exactly four children are required, so a structure without the curve or public key
            // part is rejected.
            if (!asn1.Is(AsnClass.Universal, AsnType.Constructed, UniversalTag.Sequence) || asn1.Count != 4)
            {
                throw new InvalidOperationException("Root node of Openssl private key blob is invalid.");
            }

            // The version must be a single byte equal to 1, the value ExportOpenssl writes from
            // VersionData.
            if (!asn1[0].Is(AsnClass.Universal, AsnType.Primitive, UniversalTag.Integer) || asn1[0].Length != 1 || asn1[0].Buffer[asn1[0].Offset] != 0x01)
            {
                throw new InvalidOperationException("Openssl private key blob structure is incompatible.");
            }

            if (!asn1[1].Is(AsnClass.Universal, AsnType.Primitive, UniversalTag.OctetString))
            {
                throw new InvalidOperationException("Openssl private key blob structure is incompatible.");
            }

            // The private key is read from the octet string's contents by buffer, offset and
            // length within the parsed input.
            EccPrivateKey privateKey = new EccPrivateKey(asn1[1].Buffer, asn1[1].Offset, asn1[1].Length);

            if (!asn1[2].Is(AsnClass.ContextSpecific, AsnType.Constructed, 0) || asn1[2].Count != 1)
            {
                throw new InvalidOperationException("object identifier tag is invalid.");
            }

            Oid curveOid = asn1[2][0].AsOid;
            // The OID's dotted name selects the curve; these are the same four curves
            // ExportOpenssl can write.
            switch (curveOid.Name)
            {
            case "1.2.840.10045.3.1.1":
                CurveType = EccCurveType.P192;
                break;
            case "1.3.132.0.33":
                CurveType = EccCurveType.P224;
                break;
            case "1.2.840.10045.3.1.7":
                CurveType = EccCurveType.P256;
                break;
            case "1.3.132.0.34":
                CurveType = EccCurveType.P384;
                break;
            default:
                throw new InvalidOperationException("Curve type specified in p12 message is not supported.");
            }

            if (!asn1[3].Is(AsnClass.ContextSpecific, AsnType.Constructed, 1) || asn1[3].Count != 1)
            {
                throw new InvalidOperationException("Public key node is invalid.");
            }

            Asn1 publicNode = asn1[3][0];
            // The first content byte of a bit string is its unused-bits count, which must be zero
            // here.
            if (!publicNode.Is(AsnClass.Universal, AsnType.Primitive, UniversalTag.BitString) || publicNode.Buffer[publicNode.Offset] != 0)
            {
                throw new InvalidOperationException("Public key value node is invalid.");
            }

            // Skips the unused-bits byte and the point format byte, then splits the rest evenly
            // into X and Y; a 66-byte node gives keyLen 32, with X at offset + 2 and Y at offset +
            // 34.
            int keyLen = (publicNode.Length - 2) / 2;
            EccPublicKey publicKey = new EccPublicKey(publicNode.Buffer, publicNode.Offset + 2, keyLen, publicNode.Buffer, publicNode.Offset + 2 + keyLen, keyLen);

            // KeyPair is replaced only after every node has passed its checks, while CurveType was
            // already set above, so a later failure can leave CurveType changed.
            KeyPair = new EccKeyPair(privateKey, publicKey);
        }

        /// <summary>
        /// TLS certificate chain formatted message
        /// </summary>
        /// <returns>The server's certificate and optional CA Certificates concatenated into a certificate chain.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public byte[] GetTlsCertChain()
        {
            // 6 covers the 3-byte total length field and the first certificate's 3-byte length,
            // and each CA certificate adds its own 3-byte length; a 1000-byte certificate with one
            // 500-byte CA certificate gives 6 + 1000 + 503 = 1509.
            int certChainLen = 6 + CertificateBlob.Length;
            // CaCertificates must not be null here, since foreach over a null list throws
            // NullReferenceException.
            foreach (byte[] item in CaCertificates)
            {
                certChainLen += 3 + item.Length;
            }

            int offset = 0;
            byte[] certChain = new byte[certChainLen];
            // The total excludes its own 3 bytes, so the example above writes 1506.
            BufferUtils.WriteUInt24_BE(certChain, offset, (uint)(certChainLen - 3));  // Total certificate chain length
            offset += 3;
            BufferUtils.WriteUInt24_BE(certChain, offset, (uint)CertificateBlob.Length);  // First certificate length
            offset += 3;
            Buffer.BlockCopy(CertificateBlob, 0, certChain, offset, CertificateBlob.Length);  // First certificate buffer
            offset += CertificateBlob.Length;

            // CA certificates follow the first certificate in the list's current order, which
            // Import and Export leave as sorted by X509Utils.SortCertList.
            foreach (byte[] item in CaCertificates)
            {
                BufferUtils.WriteUInt24_BE(certChain, offset, (uint)item.Length);  // CA certificate length
                offset += 3;
                Buffer.BlockCopy(item, 0, certChain, offset, item.Length);  // CA certificate buffer
                offset += item.Length;
            }

            return certChain;
        }
    }
}
