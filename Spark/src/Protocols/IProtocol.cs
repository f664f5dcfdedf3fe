/*
 * Protocol contract whose only member is a parameterless FeedWatchdog event.
 */
using System;

namespace Spark.Protocols
{
    public interface IProtocol
    {
        event Action FeedWatchdog;
    }
}
