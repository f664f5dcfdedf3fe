/*
 * Implements the option provider interface with an empty method, so selecting it changes no
 * configuration data.
 */
using VelriNex;
using PririNo;

namespace BriviNex.OptionProvider.FactoryOptionProvider
{
    public class OptFactoryTamperLimitProvider:Interface.IOptionProvider 
    {
        void Interface.IOptionProvider.AssignSectionOptions(Cfg_ConfigurationData AObjCfgData)
        {
         
        }
    }
}
