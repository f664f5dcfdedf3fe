/*
 * Flags: None 0, ReadCurrent 1, ReadHistory1 2, so both together give 3.
 */
using System;

namespace Spark.Protocols.Esp.Parameters
{
    [Flags]
    public enum RequestOption
    {
        None = 0,
        ReadCurrent,
        ReadHistory1
    }
}
