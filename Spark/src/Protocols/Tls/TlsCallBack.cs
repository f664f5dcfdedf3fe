/*
 * TLS completion callback with the connection and the operation's outcome.
 */
using Spark.Connections;

namespace Spark.Protocols.Tls
{
    public delegate void TlsCallBack(IConnection connection, AsyncResult asyncResult);
}
