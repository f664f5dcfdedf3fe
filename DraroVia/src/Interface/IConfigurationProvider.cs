/*
 * Contract through which each provider fills configuration data from a DataSet.
 */
using System.Data;
using VelriNex;


namespace DraroVia.Interface
{
    public interface IConfigurationProvider
    {
        void FetchParameters(DataSet ds, Cfg_ConfigurationData AObjCfgData);
    }

}
