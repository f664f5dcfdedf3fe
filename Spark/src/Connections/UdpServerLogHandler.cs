/*
 * Log callback naming the UdpServer, a LogItemType category and detail text.
 */
namespace Spark.Connections
{
    public delegate void UdpServerLogHandler(UdpServer udpServer, LogItemType logItemType, string details);
}
