/*
 * Internal enumeration that numbers the kinds of cryptographic context, from AES through Murmur3
 * hashing.
 */
using System.Runtime.CompilerServices;

namespace Spark.Security
{
    internal enum ContextType
    {
        CtxAes = 0,
        CtxSha = 1,
        CtxAesGcm = 2,
        CtxAesGmac = 3,
        CtxAesCmac = 4, 
        CtxHmac = 5,
        CtxMurmur3 = 6

    }
}
