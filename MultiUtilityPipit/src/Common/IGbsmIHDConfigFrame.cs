/*
 * Contract for a frame that resets, loads from and saves into an IHD configuration.
 */
namespace MultiUtilityPipit.Common
{
    public interface IGbsmIHDConfigFrame
    {
        void Clear();
        
        void LoadConfig(MultiUtilityPipit.ConfigurationData.IHDConfiguration config);
        bool SaveConfig(MultiUtilityPipit.ConfigurationData.IHDConfiguration config);
    }
}
