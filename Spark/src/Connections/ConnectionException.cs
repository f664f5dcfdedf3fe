/*
 * Base exception for connection failures: the closed-connection and insufficient-buffer exceptions
 * derive from it, and its four constructors, including the serialization one, only forward to
 * Exception.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace Spark.Connections
{
    public class ConnectionException : Exception
    {
        [MethodImpl(MethodImplOptions.NoInlining)] public ConnectionException() : base() { }
        [MethodImpl(MethodImplOptions.NoInlining)] public ConnectionException(String message) : base(message) { }
        [MethodImpl(MethodImplOptions.NoInlining)] public ConnectionException(String message, Exception inner) : base(message, inner) { }
        [MethodImpl(MethodImplOptions.NoInlining)] protected ConnectionException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
