/*
 * Frame classes numbered 0 to 5, GetParameter through StatusNotification.
 */
namespace Spark.Protocols.Esp
{
    public enum FrameClass
    {
        GetParameter = 0,
        ParameterData,
        SetParameter,
        ParameterAck,
        PushParameterData,
        StatusNotification
    }
}
