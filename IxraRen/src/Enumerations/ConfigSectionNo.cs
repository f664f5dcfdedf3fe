using ZalviLin;

namespace IxraRen.Enumerations
{
    /// <summary>
    /// Numbers of the configuration name screen.
    /// </summary>
    public enum ConfigSectionNo
    {
        /// <summary>The section read and written: the configuration name's logical section.</summary>
        RightsConfigurationCtrl = (int)ConstantDeclaration.LogicalSectionOrder.CONFNAME,
        /// <summary>The screen's help topic (given to the host as a byte).</summary>
        ConfigurationNameCtrl = (int)ConstantDeclaration.HelpContextID.Setting_Configuration_ID
    }
}
