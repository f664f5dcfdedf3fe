/*
 * Callback for a completed frame send, with the EspBase and outcome.
 */
using Spark.Connections;

namespace Spark.Protocols.Esp
{
    public delegate void FrameSendCallBack(EspBase aEsp, AsyncResult aAsyncResult);
}
