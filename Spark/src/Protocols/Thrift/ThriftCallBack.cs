/*
 * Callback with the ThriftBase, the operation outcome and the ThriftMessage involved.
 */
using Spark.Connections;

namespace Spark.Protocols.Thrift
{
    public delegate void ThriftCallBack(ThriftBase thrift, AsyncResult result, ThriftMessage msg);
}
