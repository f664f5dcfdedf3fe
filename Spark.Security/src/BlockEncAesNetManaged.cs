/*
 * Binds the shared AES wrapper to the provider named AesManaged.
 */
using System.Runtime.CompilerServices;

namespace Spark.Security
{
    public class BlockEncAesNetManaged
        : BlockEncAesNetBase
    {
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public BlockEncAesNetManaged() : base("AesManaged") {}
    }
}
