using GBHUBDevices.ConfigurationData;

namespace SkyLinei010.Common
{
    /// <summary>
    /// What the report prints: the product picked and the gateway configuration, set by the plug-in that
    /// prints before it calls PrintWrapper.SavePDFReportFile.
    /// </summary>
    public static class GlobalData
    {
        public static int selectedproducttype = 0;
        public static string selectedproductname;
        public static string selectedproductversion;

        /// <summary>
        /// The gateway configuration whose aGatewayConfiguration the network block prints.
        /// </summary>
        public static ConfigurationParams GateWayConfig { get; set; }
    }
}
