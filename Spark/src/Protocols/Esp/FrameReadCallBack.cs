/*
 * Callback for a completed frame read, with the EspBase, outcome and Frame.
 */
using Spark.Connections;

namespace Spark.Protocols.Esp
{
    public delegate void FrameReadCallBack(EspBase aEsp, AsyncResult aAsyncResult, Frame aFrame);
}
