/*
 * Accept completion callback delivering the accepted Socket and its outcome.
 */
using System.Net.Sockets;

namespace Spark.Connections
{
    public delegate void SocketAcceptCallBack(Socket socket, AsyncResult asyncResult);
}
