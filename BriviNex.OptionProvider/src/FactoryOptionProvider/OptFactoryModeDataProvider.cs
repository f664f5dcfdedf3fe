/*
 * Implements the option provider interface with an empty method, so selecting this provider leaves
 * the configuration data unchanged.
 */
using VelriNex;
using PririNo;
using BriviNex;

namespace BriviNex.OptionProvider.FactoryOptionProvider
{
    public class OptFactoryModeDataProvider:Interface.IOptionProvider 
    {
        void Interface.IOptionProvider.AssignSectionOptions(Cfg_ConfigurationData AObjCfgData)
        {
           
        }
        
    }
}
