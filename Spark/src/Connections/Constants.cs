/*
 * Composite-format error message templates for async and socket failures, plus READ_AVAILABLE as
 * the sentinel count -1.
 */
namespace Spark.Connections
{
    public static class Constants
    {
        public const string ERROR_ASYNC_OPERATION = "Async operation '{0}' failed. Error: {1}";

        public const string ERROR_SOCKET = "Socket Error: {0}";

        public const string ERROR_CONNECTION_CLOSED = "Connection was gracefully closed.";

        public const int READ_AVAILABLE = -1;
    }
}
