/*
 * Process-wide mutable state in static members: the product chosen in the tree, the
 * ConfigurationParams that pages save into through NextBtn_Click, and load-operation flags.
 */
using GBHUBDevices.ConfigurationData;


namespace GBHUBDevices.Common
{
    internal static class GlobalData
    {
        public static string HashInformation { get; set; }
        public static int selectedproducttype=0;
        public static string selectedproductname;
        public static string selectedproductversion;


        #region Configuration Data Declaration

        public static ConfigurationParams GateWayConfig { get; set; }

        public static HanTxPowerLevelValues HanTxPowerLevelUK=HanTxPowerLevelValues.dBm_Minus17;
        public static string LoadTariffFileName { get; set; }
        public static bool IsOperationTypeLoad { get; set; }

        #endregion
      

    }
}
