/*
 * Read completion callback carrying the connection, outcome and bytes read.
 */
using System.Net.Sockets;

namespace Spark.Connections
{
    public delegate void ReadCallBack(IConnection connection, AsyncResult asyncResult, int bytesRead);
}
