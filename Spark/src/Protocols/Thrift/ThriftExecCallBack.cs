/*
 * Exchange callback with the ThriftBase, outcome, the sent message and the message read back.
 */
using Spark.Connections;

namespace Spark.Protocols.Thrift
{
    public delegate void ThriftExecCallBack(ThriftBase thrift, AsyncResult result, ThriftMessage sendMsg, ThriftMessage readMsg);
}
