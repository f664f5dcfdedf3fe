/*
 * Page contract; SaveConfig returning false keeps NextBtn_Click from leaving the page.
 */
using GBHUBDevices.ConfigurationData;

namespace GBHUBDevices.Common
{
    public interface IGbsmGatewayConfigFrame
    {
        void LoadConfig(ConfigurationParams config);
        bool SaveConfig(ConfigurationParams config);
        void Clear();
    }
}
