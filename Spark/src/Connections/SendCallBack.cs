/*
 * Send completion callback carrying the connection and the operation's outcome.
 */
using System.Net.Sockets;

namespace Spark.Connections
{
    public delegate void SendCallBack(IConnection connection, AsyncResult asyncResult);
}
