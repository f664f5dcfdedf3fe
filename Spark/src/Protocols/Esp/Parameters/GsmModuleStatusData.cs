/*
 * Mutable value pair of a signal-strength byte and its DateTime timestamp.
 */
using System;

namespace Spark.Protocols.Esp.Parameters
{
    public struct GsmModuleStatusData
    {
        public byte SignalStrength;
        public DateTime TimeStamp;
    }
}
