/*
 * Carries the outcome of an asynchronous connection operation as an AsyncError code and a message,
 * both set only at construction.
 */
using System;
using System.Runtime.CompilerServices;

namespace Spark.Connections
{
    public struct AsyncResult
    {
        /// <summary>
        /// Success() hands out this one shared value with AsyncError.None and a null message, so a
        /// success never carries text.
        /// </summary>
        private static readonly AsyncResult _Success = new AsyncResult(AsyncError.None, null);

        [MethodImpl(MethodImplOptions.NoInlining)] private AsyncResult(AsyncError error, String message) : this() { Error = error; Message = message; }
        [MethodImpl(MethodImplOptions.NoInlining)] public static AsyncResult Failure(AsyncError error, String message) { return new AsyncResult(error, message); }
        [MethodImpl(MethodImplOptions.NoInlining)] public static AsyncResult Success() { return _Success; }

        public AsyncError Error { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }
        public String Message { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }
    }
}
