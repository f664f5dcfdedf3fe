/*
 * Replaces the energy-limit definitions in the configuration's energy data with one record per row
 * of the first table. Each record carries the limit's name, default value, minimum, maximum and
 * master reference number, copied as stored. Exceptions, such as a null int column or an empty
 * data set, are logged and leave the earlier list in place.
 */
using VelriNex.ConfigurationData;
using DraroVia.Interface;
using EvreRia;
using System;
using System.Data;
using System.Linq;

namespace DraroVia.ConfigurationProvider
{
    public class EnergyLimitsDefDataProvider : IConfigurationProvider
    {
        #region IConfigurationProvider members

        void IConfigurationProvider.FetchParameters(System.Data.DataSet ds, VelriNex.Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                System.Data.DataTable resDataTable = ds.Tables[0];
                // The limit number is read from the column qualified by the Tb_EnergyLimitMaster
                // prefix, so the query must return it under that table-prefixed name.
                AObjCfgData.FObjEnergyData.FObjListEnergyLimitsDef = resDataTable.AsEnumerable().Select(obj => new EnergyLimitsRecord
                {
                    FEnergyLimitName = obj.Field<string>((ResourceString.RS_ConfigurationProvider.COL_EnergyLimitName)),
                    FEnergyLimitValue = obj.Field<int>((ResourceString.RS_ConfigurationProvider.COL_EnergyLimitDefault)),
                    FMaxValue = obj.Field<int>(ResourceString.RS_ConfigurationProvider.COL_EnergyMaxLimit),
                    FMinValue = obj.Field<int>(ResourceString.RS_ConfigurationProvider.COL_EnergyMinLimit),
                    FEnergyLimitNo = obj.Field<int>((ResourceString.RS_ConfigurationProvider.Tb_EnergyLimitMaster + "." + ResourceString.RS_ConfigurationProvider.COL_EnergyLimitMstRefNo))
                }).ToList();

            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("EnergyLimitsDefDataProvider", "FetchParameters - On Exe: " + ex.Message);
            }
        }

        #endregion
    }
}
