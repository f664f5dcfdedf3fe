/*
 * Binds the shared AES wrapper to the provider named AesCryptoServiceProvider.
 */
using System.Runtime.CompilerServices;

namespace Spark.Security
{
    public class BlockEncAesNetCsp
        : BlockEncAesNetBase
    {
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public BlockEncAesNetCsp() : base("AesCryptoServiceProvider") {}
    }
}
