using System.Collections.Generic;

namespace GBHUBDevices.Common
{
    /// <summary>
    /// To declare gobal values used in applicatin of the type list.
    /// </summary>
    /// 
    internal static class GlobalValues
    {
        /// <summary>
        /// Display labels for the power level choice; the list order is what the UI selection
        /// follows.
        /// </summary>
        public static List<string> HanTxPowerLevelList = new List<string>() { "AUS (100 mW)", "UK  (10  mW)" };
    }
}
