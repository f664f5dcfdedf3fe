/*
 * Checks that the native library answers by sending the current tick count to its Ping entry point
 * and throwing InvalidOperationException unless the same value comes back.
 */
using Spark.Extensions.Interop;
using System;
using System.Runtime.CompilerServices;

namespace Spark.Security
{
    public static class SelfCheck
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Run()
        {
            var ticks = Environment.TickCount;
            var eTicks = NativeInterop.NativeMethodsRef.Ping(ticks);

            if (ticks != eTicks)
                throw new InvalidOperationException(
                    "Native library must echo back the ping request.");
        }
    }
}
