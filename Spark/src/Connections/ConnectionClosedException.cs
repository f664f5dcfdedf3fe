/*
 * Exception that TcpConnection.Read throws when a receive returns zero bytes; because it derives
 * from ConnectionException, one catch of the base type covers both.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace Spark.Connections
{
    public class ConnectionClosedException : ConnectionException
    {
        [MethodImpl(MethodImplOptions.NoInlining)] public ConnectionClosedException() : base() { }
        [MethodImpl(MethodImplOptions.NoInlining)] public ConnectionClosedException(String message) : base(message) { }
        [MethodImpl(MethodImplOptions.NoInlining)] public ConnectionClosedException(String message, Exception inner) : base(message, inner) { }
        [MethodImpl(MethodImplOptions.NoInlining)] protected ConnectionClosedException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
