/*
 * Tests the X509 code against certificates built with BouncyCastle and the other way round. NewKey
 * and Certificate build P-256 keys and certificates that serve as input and reference. The tests
 * cover reading a certificate's fields, checking TLS certificate chains and their failure
 * statuses, and signing a CSR into a certificate that BouncyCastle verifies. They also round-trip
 * PKCS#12 and P7B bundles and read back PEM text with CRLF line ends. One shared SecureRandom
 * supplies all key and serial randomness.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Org.BouncyCastle.Asn1.X509;
using X509Name = Org.BouncyCastle.Asn1.X509.X509Name;
using X509Extensions = Org.BouncyCastle.Asn1.X509.X509Extensions;
using ExtendedKeyUsage = Org.BouncyCastle.Asn1.X509.ExtendedKeyUsage;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;
using X509CertificateRequest = Spark.Security.X509.X509CertificateRequest;
using X509Utils = Spark.Security.X509.X509Utils;
using Pkcs12 = Spark.Security.X509.Pkcs12;
using P7b = Spark.Security.X509.P7b;
using Xunit;
using SparkCertificate = Spark.Security.X509.X509Certificate;

namespace Spark.Security.Tests
{
    public class X509Tests
    {
        /// <summary>
        /// Shared by NewKey and Certificate across all tests. Keys and serials are random on every
        /// run, so tests assert on names, dates and relationships, never on key bytes fixed in
        /// advance.
        /// </summary>
        static readonly SecureRandom Random = new SecureRandom();

        static AsymmetricCipherKeyPair NewKey()
        {
            var g = new ECKeyPairGenerator();
            // Prime256v1 is the P-256 curve, matching the EccCurveType.P256 and Ecc.CurveP256 the
            // tests check against.
            g.Init(new ECKeyGenerationParameters(Org.BouncyCastle.Asn1.X9.X9ObjectIdentifiers.Prime256v1, Random));
            return g.GenerateKeyPair();
        }

        /// <summary>
        /// A P-256 certificate made with BouncyCastle, valid from notBefore for two years.
        /// </summary>
        static byte[] Certificate(string subject, AsymmetricCipherKeyPair key, string issuer, AsymmetricCipherKeyPair issuerKey, bool ca, DateTime notBefore)
        {
            var g = new X509V3CertificateGenerator();
            // Random.Next(1, int.MaxValue) keeps the serial positive and non-zero.
            g.SetSerialNumber(BigInteger.ValueOf(Random.Next(1, int.MaxValue)));
            g.SetIssuerDN(new X509Name(issuer));
            g.SetSubjectDN(new X509Name(subject));
            g.SetNotBefore(notBefore);
            g.SetNotAfter(notBefore.AddYears(2));
            g.SetPublicKey(key.Public);
            // BasicConstraints is marked critical and carries the ca flag. Leaves get an extended
            // key usage of server authentication only, which the chain test relies on when it asks
            // for client authentication.
            g.AddExtension(X509Extensions.BasicConstraints, true, new BasicConstraints(ca));
            if (!ca)
                g.AddExtension(X509Extensions.ExtendedKeyUsage, false, new ExtendedKeyUsage(KeyPurposeID.id_kp_serverAuth));
            // The signature comes from issuerKey, so passing the subject's own key as issuerKey
            // makes a self-signed root.
            return g.Generate(new Asn1SignatureFactory("SHA256WITHECDSA", issuerKey.Private)).GetEncoded();
        }

        [Fact]
        public void CertificateImportReadsNamesDatesKeyAndExtensions()
        {
            var rootKey = NewKey();
            var leafKey = NewKey();
            // Whole seconds only, so the value survives the certificate's time encoding and
            // compares exactly with NotBefore and NotAfter.
            var notBefore = new DateTime(2024, 1, 2, 3, 4, 5, DateTimeKind.Utc);
            // The subject carries three attributes so that CommonName, SerialNo and Country can
            // each be checked on the parsed name.
            var der = Certificate("CN=meter01,SERIALNUMBER=SN123,C=GB", leafKey, "CN=Test Root", rootKey, false, notBefore);

            var cert = new SparkCertificate();
            cert.Import(der);

            Assert.Equal("meter01", cert.Subject.CommonName);
            Assert.Equal("SN123", cert.Subject.SerialNo);
            Assert.Equal("GB", cert.Subject.Country);
            Assert.Equal("Test Root", cert.Issuer.CommonName);
            Assert.Equal(notBefore, cert.NotBefore);
            Assert.Equal(notBefore.AddYears(2), cert.NotAfter);
            // Assert.Same expects the shared Oid.EcdsaSha256 instance itself, not merely an equal
            // value.
            Assert.Same(Oid.EcdsaSha256, cert.SignatureAlgorithm);
            Assert.Equal(EccCurveType.P256, cert.SubjectPublicKeyInfo.CurveType);
            // Normalize puts the point into affine form, so AffineXCoord gives the plain x
            // coordinate that ExportX should match byte for byte.
            var q = ((ECPublicKeyParameters)leafKey.Public).Q.Normalize();
            Assert.Equal(q.AffineXCoord.GetEncoded(), cert.SubjectPublicKeyInfo.PublicKey.ExportX(Ecc.CurveP256));
            Assert.True(cert.Extensions.ExtendedKeyUsage.ServerAuth);
            Assert.False(cert.Extensions.BasicContraints.CA);
        }

        /// <summary>
        /// The check 052's TLS handshake makes on a received certificate list.
        /// </summary>
        [Fact]
        public void CertificateChainCheckGivesSubjectAndRoot()
        {
            var rootKey = NewKey();
            var leafKey = NewKey();
            // Backdated a day so both certificates are already valid when the check runs, whatever
            // the clock skew between building and checking.
            var now = DateTime.UtcNow.AddDays(-1);
            var root = Certificate("CN=Test Root", rootKey, "CN=Test Root", rootKey, true, now);
            var leaf = Certificate("CN=meter01,SERIALNUMBER=SN123", leafKey, "CN=Test Root", rootKey, false, now);
            // The chain is given leaf first, then root.
            var chain = X509Utils.GetTlsCertChain(new List<byte[]> { leaf, root });

            SubjectData subject;
            RootCaData rootCa;
            // OK needs the leaf to carry server authentication, the leaf's signature to verify
            // under the root's key, and both certificates to be in date. The subject data and the
            // root certificate come back through the out parameters.
            Assert.Equal(CertificateStatus.OK, SparkCertificate.CheckCertificateChain(CertExtKeyUsage.TlsServerAuth, chain, 0, chain.Length, out subject, out rootCa));
            Assert.Equal("meter01", Encoding.UTF8.GetString(subject.GetSubjectCN()));
            Assert.Equal("SN123", Encoding.UTF8.GetString(subject.GetSubjectSerialNo()));
            Assert.Equal(EccCurveType.P256, subject.GetPublicKeyInfo().CurveType);
            var q = ((ECPublicKeyParameters)leafKey.Public).Q.Normalize();
            Assert.Equal(q.AffineYCoord.GetEncoded(), subject.GetPublicKeyInfo().PublicKey.ExportY(Ecc.CurveP256));
            Assert.Equal(root, rootCa.GetCert());

            // The leaf carries only server authentication, so asking for client authentication is
            // expected to give UnSupported rather than Bad.
            Assert.Equal(CertificateStatus.UnSupported, SparkCertificate.CheckCertificateChain(CertExtKeyUsage.TlsClientAuth, chain, 0, chain.Length, out subject, out rootCa));
            var leafOnly = X509Utils.GetTlsCertChain(new List<byte[]> { leaf });
            // Without a root in the list the issuer cannot be found, which gives UnknownCA.
            Assert.Equal(CertificateStatus.UnknownCA, SparkCertificate.CheckCertificateChain(CertExtKeyUsage.TlsServerAuth, leafOnly, 0, leafOnly.Length, out subject, out rootCa));
            // This root has the same name but a fresh subject key. The leaf's signature, made by
            // rootKey, no longer verifies under it, so the chain is expected to be Bad.
            var otherRoot = Certificate("CN=Test Root", NewKey(), "CN=Test Root", rootKey, true, now);
            var forged = X509Utils.GetTlsCertChain(new List<byte[]> { leaf, otherRoot });
            Assert.Equal(CertificateStatus.Bad, SparkCertificate.CheckCertificateChain(CertExtKeyUsage.TlsServerAuth, forged, 0, forged.Length, out subject, out rootCa));
            // The validity runs two years from three years back, so it ended about a year ago.
            // Ignore drops the key usage check, which this root, having no extended key usage,
            // would otherwise not pass.
            var old = X509Utils.GetTlsCertChain(new List<byte[]> { Certificate("CN=Old Root", rootKey, "CN=Old Root", rootKey, true, now.AddYears(-3)) });
            Assert.Equal(CertificateStatus.Expired, SparkCertificate.CheckCertificateChain(CertExtKeyUsage.Ignore, old, 0, old.Length, out subject, out rootCa));
        }

        /// <summary>
        /// 054's own issuing: a CSR made and signed into a certificate that BouncyCastle parses
        /// and verifies with the issuer's key.
        /// </summary>
        [Fact]
        public void CsrIsSignedIntoACertificateOthersVerify()
        {
            var curve = Ecc.CurveP256;
            var subjectKey = curve.GenerateKeyPair();
            var issuerKey = curve.GenerateKeyPair();
            var name = new Spark.Security.X509.X509Name { CommonName = "meter02", Country = "GB" };
            // The CSR is signed with the subject's private key and carries its P-256 public key.
            var csr = X509CertificateRequest.Generate(new HashSha256Native(), name, subjectKey.PrivateKey,
                new EccPublicKeyInfo { CurveType = EccCurveType.P256, PublicKey = subjectKey.PublicKey });
            var issuer = new Spark.Security.X509.X509Name { CommonName = "Issuer" };
            var notBefore = new DateTime(2024, 5, 6, 7, 8, 9, DateTimeKind.Utc);
            // The issuer signs the request, with serial bytes 0x01 0x23 and a validity of one year
            // from notBefore.
            var der = X509CertificateRequest.Sign(csr, curve, new HashSha256Native(), issuerKey.PrivateKey, issuer,
                new byte[] { 0x01, 0x23 }, notBefore, notBefore.AddYears(1), null);

            var cert = new X509CertificateParser().ReadCertificate(der);
            // BouncyCastle prints the subject in encoded order, so the expected string shows CN
            // written before C.
            Assert.Equal("CN=meter02,C=GB", cert.SubjectDN.ToString());
            Assert.Equal(notBefore, cert.NotBefore.ToUniversalTime());
            // The issuer's public key is moved into BouncyCastle by exporting it uncompressed and
            // decoding it on secp256r1, the same curve as P-256.
            var issuerPoint = Org.BouncyCastle.Asn1.Sec.SecNamedCurves.GetByName("secp256r1").Curve.DecodePoint(issuerKey.PublicKey.Export(curve, PointFormat.Uncompressed));
            // BouncyCastle's Verify throws when the signature does not check, so reaching the end
            // of the test is the assertion.
            cert.Verify(new ECPublicKeyParameters("EC", issuerPoint, Org.BouncyCastle.Asn1.Sec.SecObjectIdentifiers.SecP256r1));
        }

        /// <summary>
        /// A PFX and a P7B bundle written by 054 come back with the same key and certificates.
        /// </summary>
        [Fact]
        public void Pkcs12AndP7bRoundTrip()
        {
            var curve = Ecc.CurveP256;
            var kp = curve.GenerateKeyPair();
            // The private scalar is read as an unsigned big-endian integer, sign 1, so a leading
            // byte with its high bit set cannot turn it negative.
            var bcKey = new ECPrivateKeyParameters("EC", new BigInteger(1, kp.PrivateKey.Export(curve)), Org.BouncyCastle.Asn1.Sec.SecObjectIdentifiers.SecP256r1);
            var bcPair = new AsymmetricCipherKeyPair(
                new ECPublicKeyParameters("EC", bcKey.Parameters.G.Multiply(bcKey.D).Normalize(), Org.BouncyCastle.Asn1.Sec.SecObjectIdentifiers.SecP256r1), bcKey);
            var rootKey = NewKey();
            var now = DateTime.UtcNow;
            var root = Certificate("CN=Test Root", rootKey, "CN=Test Root", rootKey, true, now);
            var leaf = Certificate("CN=meter03", bcPair, "CN=Test Root", rootKey, false, now);

            var pfx = new Pkcs12 { CurveType = EccCurveType.P256, KeyPair = kp, CertificateBlob = leaf, CaCertificates = new List<byte[]> { root } }
                .Export("secret", "meter03");
            var read = new Pkcs12();
            read.Import("secret", pfx);
            Assert.Equal(EccCurveType.P256, read.CurveType);
            Assert.Equal(kp.PrivateKey.Export(curve), read.KeyPair.PrivateKey.Export(curve));
            Assert.Equal(kp.PublicKey.Export(curve, PointFormat.Uncompressed), read.KeyPair.PublicKey.Export(curve, PointFormat.Uncompressed));
            Assert.Equal(leaf, read.CertificateBlob);
            Assert.Equal(root, read.CaCertificates.Single());
            // A wrong password is expected to throw InvalidOperationException rather than return
            // partial content.
            Assert.Throws<InvalidOperationException>(() => new Pkcs12().Import("wrong", pfx));

            var p7b = new P7b();
            p7b.CertList.Add(leaf);
            p7b.CertList.Add(root);
            var bundle = p7b.Export();
            var back = new P7b();
            back.Import(bundle);
            Assert.Equal(2, back.CertList.Count);
            // Only membership is checked, so the bundle may return the certificates in any order.
            Assert.Contains(back.CertList, c => c.SequenceEqual(leaf));
            Assert.Contains(back.CertList, c => c.SequenceEqual(root));
        }

        /// <summary>
        /// PEM text with CRLF line ends, as Windows writes it, reads back on any platform.
        /// </summary>
        [Fact]
        public void PemWithCrlfLineEndsReadsBack()
        {
            // PemToDer is only expected to return these few bytes unchanged, so no real
            // certificate is needed.
            var der = new byte[] { 0x30, 0x03, 0x02, 0x01, 0x05 };
            // On Windows the Replace changes nothing. On other platforms it swaps the native line
            // ends for CRLF, so the test covers CRLF input everywhere.
            var pem = X509Utils.DerToPem("CERTIFICATE", der).Replace(Environment.NewLine, "\r\n");
            Assert.Equal(der, X509Utils.PemToDer("CERTIFICATE", pem));
        }
    }
}
