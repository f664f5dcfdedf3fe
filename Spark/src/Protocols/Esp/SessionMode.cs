/*
 * Session acknowledgement mode: Ack is 0, Unack is 1.
 */
namespace Spark.Protocols.Esp
{
    public enum SessionMode
    {
        Ack = 0,
        Unack
    }
}
