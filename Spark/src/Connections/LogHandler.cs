/*
 * Log callback carrying the connection, a LogItemType category and detail text.
 */
namespace Spark.Connections
{
    public delegate void LogHandler(IConnection connection, LogItemType logItemType, string details);
}
