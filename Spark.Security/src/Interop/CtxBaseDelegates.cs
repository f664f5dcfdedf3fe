using System;

namespace Spark.Security
{
    /// <summary>
    /// The native library's context, GMAC and HMAC entry points under the names the GMAC, HMAC
    /// and hash classes call. The GMAC ones take the key length (L) where the library takes the
    /// AES variant.
    /// </summary>
    internal static class CtxBaseDelegates
    {
        public delegate void GmacInitL(uint keyLength, IntPtr key, IntPtr ctx);

        public delegate void GmacL(uint keyLength, IntPtr key, IntPtr iv, uint ivLength, IntPtr buffer, uint size, IntPtr mac);

        public static readonly Internal.Native.Allocate CtxCreateL = Internal.Native.CreateContextFunc;
        public static readonly Internal.Native.Destroy CtxDestroyDefault = Internal.Native.FreeContextFunc;

        public static readonly GmacInitL CtxGmacInitL =
            (keyLength, key, ctx) => Internal.Native.GmacInitFunc(KeyHelper.GetAesType((int)keyLength), key, ctx);
        public static readonly Internal.Native.GmacBegin CtxGmacBeginL = Internal.Native.GmacBeginFunc;
        public static readonly Internal.Native.GmacUpdate CtxGmacUpdateL = Internal.Native.GmacUpdateFunc;
        public static readonly Internal.Native.GmacEnd CtxGmacEndL = Internal.Native.GmacEndFunc;
        public static readonly GmacL CtxGmacL =
            (keyLength, key, iv, ivLength, buffer, size, mac) => Internal.Native.GmacFunc(KeyHelper.GetAesType((int)keyLength), key, iv, ivLength, buffer, size, mac);

        public static readonly Internal.Native.HMacInit HmacInit = Internal.Native.HMacInitFunc;
        public static readonly Internal.Native.HMacBegin HmacBegin = Internal.Native.HMacBeginFunc;
        public static readonly Internal.Native.HMacUpdate HmacUpdate = Internal.Native.HMacUpdateFunc;
        public static readonly Internal.Native.HMacEnd HmacEnd = Internal.Native.HMacEndFunc;
        public static readonly Internal.Native.HMac Hmac = Internal.Native.HMacFunc;
    }
}
