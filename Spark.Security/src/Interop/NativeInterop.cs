namespace Spark.Security
{
    internal static class NativeInterop
    {
        /// <summary>
        /// The native library's ping and ECC entry points under the names SelfCheck and EccCurve
        /// call; each field is the binding in Internal.Native.
        /// </summary>
        internal static class NativeMethodsRef
        {
            public static readonly Internal.Native.Ping Ping = Internal.Native.PingFunc;
            public static readonly Internal.Native.EccGenerateKeyPair GenerateKeyPair = Internal.Native.EccGenerateKeyPairFunc;
            public static readonly Internal.Native.Ecdh Ecdh = Internal.Native.EcdhFunc;
            public static readonly Internal.Native.EcdsaSign Sign = Internal.Native.EcdsaSignFunc;
            public static readonly Internal.Native.EcdsaVerify VerifySignature = Internal.Native.EcdsaVerifyFunc;
        }
    }
}
