/*
 * Exposes Internal.Native delegates through readonly static fields, each copied once when
 * NativeMethods is first initialized. Reading Internal.Native at that point runs its static
 * constructor, which binds the fields first, so the copies are set. A later reassignment of an
 * Internal.Native field is not seen here. Several names share one delegate.
 */
namespace Spark.Security
{
    /// <summary>
    /// The native library's entry points under the names the AES-CMAC, AES-GCM, FFX, KDF and
    /// certificate classes call; each field is the binding in Internal.Native.
    /// </summary>
    internal static class NativeMethods
    {
        /// <summary>
        /// One-shot calls that work without a context.
        /// </summary>
        public static readonly Internal.Native.HMac AuthFunc = Internal.Native.HMacFunc;
        public static readonly Internal.Native.CMac Authenticate = Internal.Native.CMacFunc;
        public static readonly Internal.Native.GcmEncrypt AuthEncrypt = Internal.Native.GcmEncryptFunc;
        public static readonly Internal.Native.GcmDecrypt AuthDecrypt = Internal.Native.GcmDecryptFunc;
        public static readonly Internal.Native.KdfCmacAes CmacAesKdf = Internal.Native.KdfCmacAesFunc;
        public static readonly Internal.Native.KdfHmac HmacSha256Kdf = Internal.Native.KdfHmacFunc;

        /// <summary>
        /// FfxInitFunc and FfxCloseProc are the same delegates as SecNewContext and
        /// SecDeleteContext. One allocator and one release serve both groups, so a context from
        /// either group can be freed through either release name.
        /// </summary>
        public static readonly Internal.Native.Allocate FfxInitFunc = Internal.Native.CreateContextFunc;
        public static readonly Internal.Native.AesFfxSetKey FfxInitKeyProc = Internal.Native.AesFfxSetKeyFunc;
        public static readonly Internal.Native.Destroy FfxCloseProc = Internal.Native.FreeContextFunc;
        public static readonly Internal.Native.AesFfxCrypt FfxEncBlockFunc = Internal.Native.AesFfxEncryptFunc;
        public static readonly Internal.Native.AesFfxCrypt FfxDecBlockFunc = Internal.Native.AesFfxDecryptFunc;
        public static readonly Internal.Native.AesFfxCrypt FfxEncBlock28Func = Internal.Native.AesFfxEncrypt28Func;
        public static readonly Internal.Native.AesFfxCrypt FfxDecBlock28Func = Internal.Native.AesFfxDecrypt28Func;
        public static readonly Internal.Native.AesFfxCbcCrypt FfxEncCbcFunc = Internal.Native.AesFfxCbcEncryptFunc;
        public static readonly Internal.Native.AesFfxCbcCrypt FfxDecCbcFunc = Internal.Native.AesFfxCbcDecryptFunc;

        /// <summary>
        /// The streaming CMAC and GCM calls run on a context from SecNewContext, which is later
        /// released with SecDeleteContext.
        /// </summary>
        public static readonly Internal.Native.Allocate SecNewContext = Internal.Native.CreateContextFunc;
        public static readonly Internal.Native.Destroy SecDeleteContext = Internal.Native.FreeContextFunc;
        public static readonly Internal.Native.CMacInit SecInitializeAuth = Internal.Native.CMacInitFunc;
        public static readonly Internal.Native.CMacBegin SecBeginAuth = Internal.Native.CMacBeginFunc;
        public static readonly Internal.Native.CMacUpdate SecUpdateAuthenticate = Internal.Native.CMacUpdateFunc;
        public static readonly Internal.Native.CMacEnd SecCloseAuth = Internal.Native.CMacEndFunc;
        public static readonly Internal.Native.GcmInit SecInitializeAuthEnc = Internal.Native.GcmInitFunc;
        public static readonly Internal.Native.GcmBegin SecBeginAuthEnc = Internal.Native.GcmBeginFunc;
        public static readonly Internal.Native.GcmUpdate SecUpdateAuthEnc = Internal.Native.GcmUpdateFunc;
        public static readonly Internal.Native.GcmEnd SecCloseAuthEnc = Internal.Native.GcmEndFunc;

        /// <summary>
        /// Callers pass certificate bytes by pointer and receive subject and root CA data through
        /// out structs.
        /// </summary>
        public static readonly Internal.Native.CheckCertificate Spark_X509_CheckCertificateChain = Internal.Native.CheckCertificateFunc;
    }
}
