/*
 * Loads the selectable languages into the display configuration. Each row of the first table maps
 * to a parameter named by the language title and coded by the language value, in table order.
 */
using VelriNex.ConfigurationData;
using DraroVia.Interface;
using EvreRia;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace DraroVia.ConfigurationProvider
{
    public class LanguageMaster: IConfigurationProvider
    {

        #region IConfigurationProvider members

        void IConfigurationProvider.FetchParameters(DataSet ds, VelriNex.Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                DataTable resDataTable = ds.Tables[0];

                // This empty list is what remains if the mapping below throws, since the second
                // assignment only happens after ToList completes.
                AObjCfgData.FObjDisplayData.FObjLanguageList = new List<Cfg_Parameters>();
                AObjCfgData.FObjDisplayData.FObjLanguageList = resDataTable.AsEnumerable().Select(row => new Cfg_Parameters
                {
                    FParameterName = row.Field<string>(ResourceString.RS_ConfigurationProvider.COL_LanguageTitle),
                    FParameterCode = row.Field<int>(ResourceString.RS_ConfigurationProvider.COL_LanguageValue)
                }).ToList();
            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("IOFunctionProvider-LanguageMaster", "FetchParameters :" + ex.Message);
            }
        }

        #endregion


    }
}
