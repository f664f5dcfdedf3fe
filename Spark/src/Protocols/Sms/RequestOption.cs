/*
 * Flags: None 0, ReadCurrent 1, ReadHistory1 2; together they give 3.
 */
using System;

namespace Spark.Protocols.Sms
{
    [Flags]
    public enum RequestOption
    {
        None = 0,
        ReadCurrent,
        ReadHistory1
    }
}
