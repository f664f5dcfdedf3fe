/*
 * Wraps a single publicly assignable byte array reference.
 */
using System.Runtime.CompilerServices;

namespace Storage
{
    internal class BufferHolder
    {
        public byte[] Data;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BufferHolder()
        { }
    }
}
