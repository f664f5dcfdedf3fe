/*
 * Frame format: Normal is 0, Extended is 1.
 */
namespace Spark.Protocols.Esp
{
    public enum FrameType
    {
        Normal = 0,
        Extended
    }
}
