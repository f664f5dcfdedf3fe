/*
 * Lists accuracy classes as int values, with Undefined as zero.
 */
namespace Evnevio.EvviFen.Manufacturing
{
    public enum AccuracyClassType : int
    {
        Undefined,
        ZeroDotOnePercent,
        ZeroDotTwoPercent,
        ZeroDotFivePercent,
        OneDotZeroPercent
    }
}
