/*
 * Completion callback giving the TcpConnection and its AsyncResult outcome.
 */
using System.Net.Sockets;

namespace Spark.Connections
{
    public delegate void ConnectionCallBack(TcpConnection connection, AsyncResult asyncResult);
}
