// Stand-in for the vendor native library Spark.Openssl.x86.dll/Spark.Openssl.x64.dll (an OpenSSL helper,
// Windows-only, cannot load here). Its entry points as managed static methods on the native ABI's plain
// types: GCM, certificate stacks, PKCS#12 (PFX) and PKCS#7 certificate bundles, done with
// BouncyCastle.Cryptography. Buffers it hands out come from Marshal.AllocHGlobal and go back through
// FreeMemory; contexts, stacks and bundles are GCHandle-backed.
using System;
using System.Collections.Generic;
using System.IO;
using Org.BouncyCastle.Asn1;
using ContentInfo = Org.BouncyCastle.Asn1.Cms.ContentInfo;
using SignedData = Org.BouncyCastle.Asn1.Cms.SignedData;
using PkcsObjectIdentifiers = Org.BouncyCastle.Asn1.Pkcs.PkcsObjectIdentifiers;
using Org.BouncyCastle.Asn1.Sec;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;

namespace Spark.NativeCrypto
{
    public static class SparkOpenssl
    {
        public static void FreeMemory(IntPtr buffer)
        {
            System.Runtime.InteropServices.Marshal.FreeHGlobal(buffer);
        }

        #region GCM

        public static IntPtr GcmCreateCtx()
        {
            return Mem.NewHandle(new GcmContext());
        }

        /// <summary>
        /// Enc 1 encrypts, 0 decrypts.
        /// </summary>
        public static void GcmInit(IntPtr ctx, int enc, IntPtr key, int keyLength)
        {
            var c = Mem.Target<GcmContext>(ctx);
            c.Encrypt = enc != 0;
            c.Key = Mem.Read(key, keyLength);
        }

        public static void GcmBegin(IntPtr ctx, IntPtr iv, int ivLength, IntPtr aad, int aadLength)
        {
            Mem.Target<GcmContext>(ctx).Begin(Mem.Read(iv, ivLength), Mem.Read(aad, aadLength));
        }

        public static int GcmUpdate(IntPtr ctx, IntPtr inBuffer, int inSize, IntPtr outBuffer)
        {
            return Mem.Target<GcmContext>(ctx).Update(inBuffer, inSize);
        }

        /// <summary>
        /// Returns the bytes written, negative when the tag does not verify.
        /// </summary>
        public static int GcmEnd(IntPtr ctx, IntPtr outBuffer, IntPtr gmac, int gmacLength)
        {
            return Mem.Target<GcmContext>(ctx).End(outBuffer, gmac, gmacLength);
        }

        public static void GcmFree(IntPtr ctx)
        {
            Mem.FreeHandle(ctx);
        }

        public static void GcmEncrypt(IntPtr key, int keyLength, IntPtr aad, int aadLength, IntPtr iv, int ivLength,
            IntPtr inBuffer, int inSize, IntPtr outBuffer, IntPtr gmac, int gmacLength)
        {
            byte[] tag;
            var output = Gcm.Encrypt(Mem.Read(key, keyLength), Mem.Read(iv, ivLength), Mem.Read(aad, aadLength), Mem.Read(inBuffer, inSize), out tag);
            Mem.Write(outBuffer, output);
            Mem.Write(gmac, tag, 0, Math.Min(gmacLength, tag.Length));
        }

        /// <summary>
        /// Returns 1 when the tag verifies (the plaintext is written), 0 otherwise.
        /// </summary>
        public static int GcmDecrypt(IntPtr key, int keyLength, IntPtr aad, int aadLength, IntPtr iv, int ivLength,
            IntPtr inBuffer, int inSize, IntPtr outBuffer, IntPtr gmac, int gmacLength)
        {
            var output = Gcm.Decrypt(Mem.Read(key, keyLength), Mem.Read(iv, ivLength), Mem.Read(aad, aadLength), Mem.Read(inBuffer, inSize), Mem.Read(gmac, gmacLength));
            if (output == null)
                return 0;
            Mem.Write(outBuffer, output);
            return 1;
        }

        #endregion

        #region Certificate stacks

        public static IntPtr CertStackInit()
        {
            return Mem.NewHandle(new Queue<byte[]>());
        }

        public static int CertStackPush(IntPtr certStack, IntPtr certificate, int certificateLength)
        {
            var der = Mem.Read(certificate, certificateLength);
            if (!IsCertificate(der))
                return Abi.SslBadCertificate;
            Mem.Target<Queue<byte[]>>(certStack).Enqueue(der);
            return Abi.SslOk;
        }

        /// <summary>
        /// Hands out the certificates in the order they went in; StackEmpty after the last.
        /// </summary>
        public static int CertStackPop(IntPtr certStack, ref IntPtr certificate, ref int certificateLength)
        {
            var q = Mem.Target<Queue<byte[]>>(certStack);
            if (q.Count == 0)
                return Abi.SslStackEmpty;
            certificate = Mem.Alloc(q.Dequeue(), out certificateLength);
            return Abi.SslOk;
        }

        public static void CertStackFree(IntPtr certStack)
        {
            Mem.FreeHandle(certStack);
        }

        private static bool IsCertificate(byte[] der)
        {
            try
            {
                return new X509CertificateParser().ReadCertificate(der) != null;
            }
            catch (Exception)
            {
                return false;
            }
        }

        #endregion

        #region PKCS#12

        /// <summary>
        /// The private key comes as an OpenSSL EC private key (SEC1 ECPrivateKey DER with the
        /// named curve); the CA certificates of the stack follow the certificate in the chain.
        /// </summary>
        public static int PfxEncode(string password, string friendlyName, IntPtr privateKey, int privateKeyLength,
            IntPtr certificate, int certificateLength, IntPtr certStack, ref IntPtr pfxBuffer, ref int pfxBufferLength)
        {
            ECPrivateKeyParameters key;
            try
            {
                var sec1 = ECPrivateKeyStructure.GetInstance(Asn1Object.FromByteArray(Mem.Read(privateKey, privateKeyLength)));
                var curve = DerObjectIdentifier.GetInstance(sec1.Parameters);
                key = new ECPrivateKeyParameters("EC", sec1.GetKey(), curve);
            }
            catch (Exception)
            {
                return Abi.SslBadPrivateKey;
            }

            var chain = new List<X509CertificateEntry>();
            try
            {
                var parser = new X509CertificateParser();
                chain.Add(new X509CertificateEntry(parser.ReadCertificate(Mem.Read(certificate, certificateLength))));
                if (certStack != IntPtr.Zero)
                    foreach (var der in Mem.Target<Queue<byte[]>>(certStack))
                        chain.Add(new X509CertificateEntry(parser.ReadCertificate(der)));
            }
            catch (Exception)
            {
                return Abi.SslBadCertificate;
            }

            try
            {
                var store = new Pkcs12StoreBuilder().Build();
                store.SetKeyEntry(string.IsNullOrEmpty(friendlyName) ? "key" : friendlyName, new AsymmetricKeyEntry(key), chain.ToArray());
                using (var ms = new MemoryStream())
                {
                    store.Save(ms, (password ?? string.Empty).ToCharArray(), new SecureRandom());
                    pfxBuffer = Mem.Alloc(ms.ToArray(), out pfxBufferLength);
                }
                return Abi.SslOk;
            }
            catch (Exception)
            {
                return Abi.SslEncodingError;
            }
        }

        /// <summary>
        /// Gives back the first key entry as an OpenSSL EC private key (SEC1 ECPrivateKey DER with
        /// the named curve and the public key), its certificate, and its CA certificates as a stack.
        /// </summary>
        public static int PfxDecode(string password, IntPtr pfxBuffer, int pfxBufferLength, ref IntPtr privateKey, ref int privateKeyLength,
            ref IntPtr certificate, ref int certificateLength, ref IntPtr certStack)
        {
            var store = new Pkcs12StoreBuilder().Build();
            try
            {
                using (var ms = new MemoryStream(Mem.Read(pfxBuffer, pfxBufferLength)))
                    store.Load(ms, (password ?? string.Empty).ToCharArray());
            }
            catch (Exception)
            {
                return Abi.SslBadPfx;
            }

            string alias = null;
            foreach (var a in store.Aliases)
                if (store.IsKeyEntry(a))
                {
                    alias = a;
                    break;
                }
            if (alias == null)
                return Abi.SslBadPfx;

            var key = store.GetKey(alias).Key as ECPrivateKeyParameters;
            if (key == null || key.PublicKeyParamSet == null)
                return Abi.SslBadPrivateKey;
            var chain = store.GetCertificateChain(alias);
            if (chain == null || chain.Length == 0)
                return Abi.SslBadCertificate;

            var q = key.Parameters.G.Multiply(key.D).Normalize();
            var sec1 = new ECPrivateKeyStructure(key.Parameters.N.BitLength, key.D, new DerBitString(q.GetEncoded(false)), key.PublicKeyParamSet);
            privateKey = Mem.Alloc(sec1.GetDerEncoded(), out privateKeyLength);
            certificate = Mem.Alloc(chain[0].Certificate.GetEncoded(), out certificateLength);
            var stack = new Queue<byte[]>();
            for (int i = 1; i < chain.Length; i++)
                stack.Enqueue(chain[i].Certificate.GetEncoded());
            certStack = Mem.NewHandle(stack);
            return Abi.SslOk;
        }

        #endregion

        #region PKCS#7 certificate bundles

        public static IntPtr Pkcs7EncodeInit()
        {
            return CertStackInit();
        }

        public static int Pkcs7AddCert(IntPtr pkcs7, IntPtr certificate, int certificateLength)
        {
            return CertStackPush(pkcs7, certificate, certificateLength);
        }

        /// <summary>
        /// A degenerate SignedData (no content, no signers) that carries the certificates.
        /// </summary>
        public static int Pkcs7EncodeEnd(IntPtr pkcs7, out IntPtr buffer, out int bufferLength)
        {
            buffer = IntPtr.Zero;
            bufferLength = 0;
            try
            {
                var certs = new Asn1EncodableVector();
                foreach (var der in Mem.Target<Queue<byte[]>>(pkcs7))
                    certs.Add(X509CertificateStructure.GetInstance(Asn1Object.FromByteArray(der)));
                var signedData = new SignedData(new DerSet(), new ContentInfo(PkcsObjectIdentifiers.Data, null), new DerSet(certs), null, new DerSet());
                var encoded = new ContentInfo(PkcsObjectIdentifiers.SignedData, signedData).GetDerEncoded();
                buffer = Mem.Alloc(encoded, out bufferLength);
                return Abi.SslOk;
            }
            catch (Exception)
            {
                return Abi.SslEncodingError;
            }
        }

        public static int Pkcs7Decode(IntPtr buffer, int bufferLength, out IntPtr pkcs7)
        {
            pkcs7 = IntPtr.Zero;
            var certs = new Queue<byte[]>();
            try
            {
                var info = ContentInfo.GetInstance(Asn1Object.FromByteArray(Mem.Read(buffer, bufferLength)));
                if (!PkcsObjectIdentifiers.SignedData.Equals(info.ContentType))
                    return Abi.SslDecodingError;
                var signedData = SignedData.GetInstance(info.Content);
                if (signedData.Certificates != null)
                    foreach (Asn1Encodable cert in signedData.Certificates)
                        certs.Enqueue(cert.GetDerEncoded());
            }
            catch (Exception)
            {
                return Abi.SslDecodingError;
            }
            pkcs7 = Mem.NewHandle(certs);
            return Abi.SslOk;
        }

        public static int Pkcs7GetCert(IntPtr pkcs7, out IntPtr certificate, out int certificateLength)
        {
            certificate = IntPtr.Zero;
            certificateLength = 0;
            return CertStackPop(pkcs7, ref certificate, ref certificateLength);
        }

        public static void Pkcs7Free(IntPtr pkcs7)
        {
            Mem.FreeHandle(pkcs7);
        }

        #endregion
    }
}
