/*
 * Handshake completion callback with the connection, the resulting TlsSession and outcome.
 */
using Spark.Connections;

namespace Spark.Protocols.Tls
{
    public delegate void HandshakeCallBack(IConnection connection, TlsSession session, AsyncResult asyncResult);
}
