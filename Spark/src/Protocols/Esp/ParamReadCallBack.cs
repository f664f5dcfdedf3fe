/*
 * Callback delivering a read's outcome, frame class, sender id and parsed parameter list.
 */
using System.Collections.Generic;
using Spark.Connections;

namespace Spark.Protocols.Esp
{
    public delegate void ParamReadCallBack(EspBase aEsp, AsyncResult aAsyncResult, FrameClass aFrameClass, string aSenderId, List<ReadParameter> aParameters);
}
