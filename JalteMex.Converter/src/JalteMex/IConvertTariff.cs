/*
 * Contract for converting tariff bytes into a configuration object.
 */
using VelriNex;
using System;
namespace JalteMex
{
    interface IConvertTariff
    {
        void ConvertTariff(Byte[] temp, Cfg_ConfigurationData AObjCfgData);
    }
}
