/*
 * Session phases in order: Start 0, Ongoing 1, End 2, Closed 3.
 */
namespace Spark.Protocols.Esp
{
    public enum SessionStatus
    {
        Start = 0,
        Ongoing,
        End,
        Closed
    }
}
