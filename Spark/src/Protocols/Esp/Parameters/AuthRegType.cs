/*
 * Auth is 10 and Reg is 5; Unknown is int.MaxValue, apart from both.
 */
namespace Spark.Protocols.Esp.Parameters
{
    public enum AuthRegType
    {
        Auth = 10,
        Reg = 5,
        Unknown = int.MaxValue
    }
}
