/*
 * Callback for a completed parameter send, with the EspBase and outcome.
 */
using Spark.Connections;

namespace Spark.Protocols.Esp
{
    public delegate void ParamSendCallBack(EspBase aEsp, AsyncResult aAsyncResult);
}
