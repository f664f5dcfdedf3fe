namespace Spark.Protocols.Tls
{
    /// <summary>
    /// One SignatureAndHashAlgorithm pair of TLS 1.2; pairs with the same members are equal.
    /// </summary>
    public struct SignAndHashAlgorithm
    {
        public readonly SignAlgo SignAlgo;
        public readonly HashAlgo HashAlgo;

        public SignAndHashAlgorithm(SignAlgo signAlgo, HashAlgo hashAlgo)
        {
            SignAlgo = signAlgo;
            HashAlgo = hashAlgo;
        }
    }
}
