/*
 * Gives the native AES and context bindings the names used by callers in this assembly. Each
 * read-only field holds the Internal.Native binding it is assigned from and is set once, when the
 * class is first initialized. The names do not always match the binding: AcquireContext is
 * CreateContextFunc, CloseContext is FreeContextFunc and SetWorkMode is AesSetKeyFunc.
 */
namespace Spark.Security
{
    /// <summary>
    /// The native library's AES entry points under the names BlockEncAesNative calls; each field
    /// is the binding in Internal.Native.
    /// </summary>
    internal static class Win32Native
    {
        public static readonly Internal.Native.Allocate AcquireContext = Internal.Native.CreateContextFunc;
        public static readonly Internal.Native.Destroy CloseContext = Internal.Native.FreeContextFunc;
        public static readonly Internal.Native.AesSetKey SetWorkMode = Internal.Native.AesSetKeyFunc;
        public static readonly Internal.Native.AesCrypt EncryptBlock = Internal.Native.AesEncryptFunc;
        public static readonly Internal.Native.AesCrypt DecryptBlock = Internal.Native.AesDecryptFunc;
        public static readonly Internal.Native.AesEcbCrypt EncryptEcb = Internal.Native.AesEcbEncryptFunc;
        public static readonly Internal.Native.AesEcbCrypt DecryptEcb = Internal.Native.AesEcbDecryptFunc;
        public static readonly Internal.Native.AesCbcCrypt EncryptCbc = Internal.Native.AesCbcEncryptFunc;
        public static readonly Internal.Native.AesCbcCrypt DecryptCbc = Internal.Native.AesCbcDecryptFunc;
    }
}
