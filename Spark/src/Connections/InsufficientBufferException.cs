/*
 * A ConnectionException subtype that adds no data or behaviour; its four constructors only pass
 * message, inner exception or serialization state to the base, so catching ConnectionException
 * also catches it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace Spark.Connections
{
    public class InsufficientBufferException : ConnectionException
    {
        [MethodImpl(MethodImplOptions.NoInlining)] public InsufficientBufferException() : base() { }
        [MethodImpl(MethodImplOptions.NoInlining)] public InsufficientBufferException(String message) : base(message) { }
        [MethodImpl(MethodImplOptions.NoInlining)] public InsufficientBufferException(String message, Exception inner) : base(message, inner) { }
        [MethodImpl(MethodImplOptions.NoInlining)] protected InsufficientBufferException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
