/*
 * Contract for turning configuration data into the bytes of one tariff section.
 */
using VelriNex;
using System.Collections.Generic;

namespace EvmeTia.Interface
{
    interface IConfigurationToTar
    {
        List<byte> ConvertConfigurationToTariff(Cfg_ConfigurationData AObjCfgData);
    }
}
