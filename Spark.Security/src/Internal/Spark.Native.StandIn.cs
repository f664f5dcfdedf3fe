// Joins the binding classes Native (Spark.x86/x64.dll) and OpensslNative (Spark.Openssl.x86/x64.dll) to the
// managed stand-in for those vendor native libraries (stubs/Spark.NativeCrypto): the DLLs are
// Windows-only and cannot load here, so each static constructor binds its delegate fields here instead of
// to its DllImports. Enums go over as their numbers, the key structs by address, as to the native library.
using System;
using Spark.NativeCrypto;
using Spark.Security.Native;

namespace Spark.Security.Internal
{
    /// <summary>
    /// Fills the delegate fields of Native and OpensslNative with calls into the SparkNative and
    /// SparkOpenssl classes. Where the signatures already match, a method group is assigned as it
    /// is. Where the binding side uses an enum, a typed struct or a status type, a lambda or a
    /// private wrapper converts between the two.
    /// </summary>
    internal static unsafe class NativeStandIn
    {
        /// <summary>
        /// Binds the fields that the facades reach (not EccCheckPoint and Murmur3: no caller).
        /// </summary>
        public static void BindNative()
        {
            Native.PingFunc = SparkNative.Ping;
            // The lambdas exist only to cast enum parameters. Fields whose parameters are already
            // ints or pointers, such as FreeContextFunc, take the method group directly.
            Native.CreateContextFunc = t => SparkNative.CreateContext((int)t);
            Native.CloneContextFunc = (t, c) => SparkNative.CloneContext((int)t, c);
            Native.FreeContextFunc = SparkNative.FreeContext;
            Native.AesSetKeyFunc = (t, m, k, c) => SparkNative.AesSetKey((int)t, (int)m, k, c);
            Native.AesEncryptFunc = SparkNative.AesEncrypt;
            Native.AesDecryptFunc = SparkNative.AesDecrypt;
            Native.AesEcbEncryptFunc = (c, p, i, n, o) => SparkNative.AesEcbEncrypt(c, (int)p, i, n, o);
            Native.AesEcbDecryptFunc = (c, p, i, n, o) => SparkNative.AesEcbDecrypt(c, (int)p, i, n, o);
            Native.AesCbcEncryptFunc = (c, v, p, i, n, o) => SparkNative.AesCbcEncrypt(c, v, (int)p, i, n, o);
            Native.AesCbcDecryptFunc = (c, v, p, i, n, o) => SparkNative.AesCbcDecrypt(c, v, (int)p, i, n, o);
            Native.GcmInitFunc = (t, k, c) => SparkNative.GcmInit((int)t, k, c);
            Native.GcmBeginFunc = (c, m, a, an, v, vn) => SparkNative.GcmBegin(c, (int)m, a, an, v, vn);
            Native.GcmUpdateFunc = SparkNative.GcmUpdate;
            Native.GcmEndFunc = SparkNative.GcmEnd;
            Native.GcmEncryptFunc = (t, k, a, an, v, vn, i, n, o, g, gn) => SparkNative.GcmEncrypt((int)t, k, a, an, v, vn, i, n, o, g, gn);
            Native.GcmDecryptFunc = (t, k, a, an, v, vn, i, n, o, g, gn) => SparkNative.GcmDecrypt((int)t, k, a, an, v, vn, i, n, o, g, gn);
            Native.GmacInitFunc = (t, k, c) => SparkNative.GmacInit((int)t, k, c);
            Native.GmacBeginFunc = SparkNative.GmacBegin;
            Native.GmacUpdateFunc = SparkNative.GmacUpdate;
            Native.GmacEndFunc = SparkNative.GmacEnd;
            Native.GmacFunc = (t, k, v, vn, b, n, m) => SparkNative.Gmac((int)t, k, v, vn, b, n, m);
            Native.AesFfxSetKeyFunc = SparkNative.AesFfxSetKey;
            Native.AesFfxEncryptFunc = SparkNative.AesFfxEncrypt;
            Native.AesFfxEncrypt28Func = SparkNative.AesFfxEncrypt28;
            Native.AesFfxDecryptFunc = SparkNative.AesFfxDecrypt;
            Native.AesFfxDecrypt28Func = SparkNative.AesFfxDecrypt28;
            Native.AesFfxCbcEncryptFunc = SparkNative.AesFfxCbcEncrypt;
            Native.AesFfxCbcDecryptFunc = SparkNative.AesFfxCbcDecrypt;
            Native.WrapKeyFunc = (t, k, p, n, w) => SparkNative.WrapKey((int)t, k, p, n, w);
            Native.UnwrapKeyFunc = (t, k, w, n, p) => SparkNative.UnwrapKey((int)t, k, w, n, p);
            Native.ShaInitFunc = (t, c) => SparkNative.ShaInit((int)t, c);
            Native.ShaUpdateFunc = SparkNative.ShaUpdate;
            Native.ShaEndFunc = SparkNative.ShaEnd;
            Native.ShaHashFunc = (t, b, n, h) => SparkNative.ShaHash((int)t, b, n, h);
            Native.HMacInitFunc = (t, k, kn, c) => SparkNative.HMacInit((int)t, k, kn, c);
            Native.HMacBeginFunc = SparkNative.HMacBegin;
            Native.HMacUpdateFunc = SparkNative.HMacUpdate;
            Native.HMacEndFunc = SparkNative.HMacEnd;
            Native.HMacFunc = (t, k, kn, b, n, m) => SparkNative.HMac((int)t, k, kn, b, n, m);
            Native.CMacInitFunc = (t, k, c) => SparkNative.CMacInit((int)t, k, c);
            Native.CMacBeginFunc = SparkNative.CMacBegin;
            Native.CMacUpdateFunc = SparkNative.CMacUpdate;
            Native.CMacEndFunc = SparkNative.CMacEnd;
            Native.CMacFunc = (t, k, b, n, m) => SparkNative.CMac((int)t, k, b, n, m);
            Native.GetRandomBytesFunc = SparkNative.GetRandomBytes;
            // The ECC and certificate entries go to the private wrappers below, because their
            // bindings take structs by ref or out while SparkNative takes plain addresses.
            Native.EccGenerateKeyPairFunc = EccGenerateKeyPair;
            Native.EcdhFunc = Ecdh;
            Native.EcdsaSignFunc = EcdsaSign;
            Native.EcdsaVerifyFunc = EcdsaVerify;
            Native.CheckCertificateFunc = CheckCertificate;
            Native.KdfHmacFunc = SparkNative.KdfHmac;
            Native.KdfCmacAesFunc = (t, k, l, ln, c, cn, total, o, m, mn) => SparkNative.KdfCmacAes((int)t, k, l, ln, c, cn, total, o, m, mn);
        }

        /// <summary>
        /// An out parameter must be assigned before its address is taken, so the key pair is
        /// cleared first. It is then pinned, because an out argument can live inside a heap object
        /// that the collector might move during the native call.
        /// </summary>
        private static void EccGenerateKeyPair(EccCurveType curveType, out EccKeyPair keyPair)
        {
            keyPair = default(EccKeyPair);
            fixed (EccKeyPair* p = &keyPair)
                SparkNative.EccGenerateKeyPair((int)curveType, (IntPtr)p);
        }

        /// <summary>
        /// Returns the result of SparkNative unchanged. All three structs stay pinned for the whole
        /// call, so the native side can read the keys and write the shared point through their
        /// addresses.
        /// </summary>
        private static bool Ecdh(EccCurveType curveType, ref EccPublicKey publicKey, ref EccPrivateKey privateKey, out EccPoint sharedSecret)
        {
            sharedSecret = default(EccPoint);
            fixed (EccPublicKey* pub = &publicKey)
            fixed (EccPrivateKey* pri = &privateKey)
            fixed (EccPoint* s = &sharedSecret)
                return SparkNative.Ecdh((int)curveType, (IntPtr)pub, (IntPtr)pri, (IntPtr)s);
        }

        /// <summary>
        /// The hash pointer is passed through as it is, so the caller must keep that memory valid.
        /// hashSize is a byte, so it can describe at most 255 bytes of hash.
        /// </summary>
        private static bool EcdsaSign(EccCurveType curveType, ref EccPrivateKey privateKey, IntPtr hash, byte hashSize, out EccSignature signature)
        {
            signature = default(EccSignature);
            fixed (EccPrivateKey* pri = &privateKey)
            fixed (EccSignature* s = &signature)
                return SparkNative.EcdsaSign((int)curveType, (IntPtr)pri, hash, hashSize, (IntPtr)s);
        }

        /// <summary>
        /// Both structs come in by ref and are only pinned, not cleared, so their contents reach
        /// the verify call.
        /// </summary>
        private static bool EcdsaVerify(EccCurveType curveType, ref EccPublicKey publicKey, IntPtr hash, byte hashSize, ref EccSignature signature)
        {
            fixed (EccPublicKey* pub = &publicKey)
            fixed (EccSignature* s = &signature)
                return SparkNative.EcdsaVerify((int)curveType, (IntPtr)pub, hash, hashSize, (IntPtr)s);
        }

        /// <summary>
        /// The int status is cast straight to CertificateStatus, so both sides must number statuses
        /// alike. Both output structs are cleared and pinned as in the key wrappers.
        /// </summary>
        private static CertificateStatus CheckCertificate(CertExtKeyUsage extKeyUsage, bool isCaCert, IntPtr inBuffer, uint inBufferSize,
            out SubjectData subjectData, out RootCaData rootCaData)
        {
            subjectData = default(SubjectData);
            rootCaData = default(RootCaData);
            fixed (SubjectData* s = &subjectData)
            fixed (RootCaData* r = &rootCaData)
                return (CertificateStatus)SparkNative.CheckCertificate((int)extKeyUsage, isCaCert, inBuffer, inBufferSize, (IntPtr)s, (IntPtr)r);
        }

        /// <summary>
        /// Entries that return OpensslStatus wrap the int result in a cast; the rest are plain
        /// method groups.
        /// </summary>
        public static void BindOpenssl()
        {
            OpensslNative.FreeMemory = SparkOpenssl.FreeMemory;
            OpensslNative.GcmCreateCtx = SparkOpenssl.GcmCreateCtx;
            OpensslNative.GcmInit = SparkOpenssl.GcmInit;
            OpensslNative.GcmBegin = SparkOpenssl.GcmBegin;
            OpensslNative.GcmUpdate = SparkOpenssl.GcmUpdate;
            OpensslNative.GcmEnd = SparkOpenssl.GcmEnd;
            OpensslNative.GcmFree = SparkOpenssl.GcmFree;
            OpensslNative.GcmEncrypt = SparkOpenssl.GcmEncrypt;
            OpensslNative.GcmDecrypt = SparkOpenssl.GcmDecrypt;
            OpensslNative.CertStackInit = SparkOpenssl.CertStackInit;
            OpensslNative.CertStackPush = (s, c, n) => (OpensslStatus)SparkOpenssl.CertStackPush(s, c, n);
            // The certificate pointer and length pass by ref, so whatever CertStackPop stores
            // reaches the caller's variables.
            OpensslNative.CertStackPop = (IntPtr s, ref IntPtr c, ref int n) => (OpensslStatus)SparkOpenssl.CertStackPop(s, ref c, ref n);
            OpensslNative.CertStackFree = SparkOpenssl.CertStackFree;
            // pfx and pfxLength pass by ref in both directions, so values the callee stores in
            // them come back to the caller.
            OpensslNative.PfxEncode = (string password, string friendlyName, IntPtr key, int keyLength, IntPtr cert, int certLength, IntPtr stack,
                ref IntPtr pfx, ref int pfxLength) =>
                (OpensslStatus)SparkOpenssl.PfxEncode(password, friendlyName, key, keyLength, cert, certLength, stack, ref pfx, ref pfxLength);
            OpensslNative.PfxDecode = (string password, IntPtr pfx, int pfxLength, ref IntPtr key, ref int keyLength, ref IntPtr cert, ref int certLength,
                ref IntPtr stack) =>
                (OpensslStatus)SparkOpenssl.PfxDecode(password, pfx, pfxLength, ref key, ref keyLength, ref cert, ref certLength, ref stack);
            OpensslNative.Pkcs7EncodeInit = SparkOpenssl.Pkcs7EncodeInit;
            OpensslNative.Pkcs7AddCert = (p, c, n) => (OpensslStatus)SparkOpenssl.Pkcs7AddCert(p, c, n);
            // The out pointer and length come straight back from Pkcs7EncodeEnd; only the status
            // needs converting.
            OpensslNative.Pkcs7EncodeEnd = (IntPtr p, out IntPtr b, out int n) => (OpensslStatus)SparkOpenssl.Pkcs7EncodeEnd(p, out b, out n);
            OpensslNative.Pkcs7Decode = (IntPtr b, int n, out IntPtr p) => (OpensslStatus)SparkOpenssl.Pkcs7Decode(b, n, out p);
            OpensslNative.Pkcs7GetCert = (IntPtr p, out IntPtr c, out int n) => (OpensslStatus)SparkOpenssl.Pkcs7GetCert(p, out c, out n);
            OpensslNative.Pkcs7Free = SparkOpenssl.Pkcs7Free;
        }
    }
}
