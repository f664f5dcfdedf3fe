/*
 * Fills the DST date section of the configuration object from the first table of a data set. It
 * replaces FObjDSTDates with a new container, sets FIsSelDSTLoggerEvnt to true and starts an empty
 * record list. It then splits the rows by sub-option key into base-time entries (key 1) and
 * offset-time entries (key 2). Any exception is caught and logged, which can leave the section
 * only partly filled.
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
    public class DSTdateProvider : IConfigurationProvider
    {

        #region IConfigurationProvider members

        void IConfigurationProvider.FetchParameters(DataSet ds, VelriNex.Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                DataTable resDataTable = ds.Tables[0];

                // A new container replaces any earlier one on every call, so the lists below never
                // mix with data from a previous fetch.
                AObjCfgData.FObjDSTDates = new Cfg_DSTDates();
                AObjCfgData.FObjDSTDates.FIsSelDSTLoggerEvnt = true;
                AObjCfgData.FObjDSTDates.FObjListDSTDateRecord = new List<DSTDateRecord>();
                // Field<int> throws on a null key or code, which jumps to the catch before
                // FObjListOffSetTime is assigned.
                AObjCfgData.FObjDSTDates.FObjListBaseTime = resDataTable.AsEnumerable().Where(obj => obj.Field<int>(ResourceString.RS_ConfigurationProvider.COL_SubOptionKey) == 1).Select(obj => new Cfg_Parameters
                {
                    FParameterName = obj.Field<string>(ResourceString.RS_ConfigurationProvider.COL_DstparamDesc),
                    FParameterCode = obj.Field<int>(ResourceString.RS_ConfigurationProvider.COL_ParameterCode),

                }).ToList();

                // Rows whose key is neither 1 nor 2 end up in neither list.
                AObjCfgData.FObjDSTDates.FObjListOffSetTime = resDataTable.AsEnumerable().Where(obj => obj.Field<int>(ResourceString.RS_ConfigurationProvider.COL_SubOptionKey) == 2).Select(obj => new Cfg_Parameters
                {
                    FParameterName = obj.Field<string>(ResourceString.RS_ConfigurationProvider.COL_DstparamDesc),
                    FParameterCode = obj.Field<int>(ResourceString.RS_ConfigurationProvider.COL_ParameterCode)
                }).ToList();
            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("DSTDateProvider", "FetchParameters - On Exe: " + ex.Message);
            }
        }
        #endregion
    }
}
