/*
 * Categories a LogHandler receives: sent data, read data, errors, messages.
 */
namespace Spark.Connections
{
    public enum LogItemType
    {
        Sent,
        Read,
        Error,
        Message
    }
}
