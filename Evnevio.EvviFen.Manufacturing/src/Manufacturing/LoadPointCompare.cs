using System.Collections.Generic;

namespace Evnevio.Manufacturing
{
    /// <summary>
    /// Orders load points by one parameter, ascending. Values are compared exactly: two points
    /// compare equal only when the parameter holds the same value.
    /// </summary>
    public class LoadPointCompare : IComparer<LoadPoint>
    {
        public LoadPointParam ParameterToCompare = LoadPointParam.U1Amp;

        public int Compare(LoadPoint lp1, LoadPoint lp2)
        {
            return lp1.Parameter[(int)ParameterToCompare].CompareTo(lp2.Parameter[(int)ParameterToCompare]);
        }
    }
}
