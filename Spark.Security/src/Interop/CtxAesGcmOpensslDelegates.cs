/*
 * Copies the OpensslNative delegate fields into read-only fields. Reading them first runs
 * OpensslNative's static constructor, so each copy holds whatever binding that constructor made.
 * Reassigning an OpensslNative field later does not change these copies.
 */
using Spark.Security.Native;

namespace Spark.Security
{
    /// <summary>
    /// The OpenSSL helper's GCM entry points under the names AuthEncAesGcmOpenssl calls; each
    /// field is the binding in OpensslNative.
    /// </summary>
    internal static class CtxAesGcmOpensslDelegates
    {
        /// <summary>
        /// A streaming message goes through AesGcmCtxCreate, AesGcmInit, AesGcmBegin, AesGcmUpdate
        /// as many times as needed, and AesGcmEnd, then exactly one AesGcmCtxDestroy.
        /// </summary>
        public static readonly OpensslNative.GcmCreateCtxDelegate AesGcmCtxCreate = OpensslNative.GcmCreateCtx;
        public static readonly OpensslNative.GcmFreeDelegate AesGcmCtxDestroy = OpensslNative.GcmFree;
        public static readonly OpensslNative.GcmInitDelegate AesGcmInit = OpensslNative.GcmInit;
        public static readonly OpensslNative.GcmBeginDelegate AesGcmBegin = OpensslNative.GcmBegin;
        public static readonly OpensslNative.GcmUpdateDelegate AesGcmUpdate = OpensslNative.GcmUpdate;
        public static readonly OpensslNative.GcmEndDelegate AesGcmEnd = OpensslNative.GcmEnd;
        public static readonly OpensslNative.GcmEncryptDelegate AesGcmEncrypt = OpensslNative.GcmEncrypt;
        public static readonly OpensslNative.GcmDecryptDelegate AesGcmDecrypt = OpensslNative.GcmDecrypt;
    }
}
