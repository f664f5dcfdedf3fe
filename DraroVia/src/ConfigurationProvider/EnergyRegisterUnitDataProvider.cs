/*
 * Fills the energy-register prefix unit list with one entry per row of the first table, each
 * holding a unit name, a divisor and an identifier. The list is emptied before the query, so when
 * the catch logs an exception the options end up with no units.
 */
using Spark.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using ObteVan;
using DraroVia.Interface;
using VelriNex.ConfigurationData;
using DraroVia.ResourceString;

namespace DraroVia.ConfigurationProvider
{
    public class EnergyRegisterUnitDataProvider : IConfigurationProvider
    {
        void IConfigurationProvider.FetchParameters(DataSet ds, VelriNex.Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                DataTable dt = ds.Tables[0];
                AObjCfgData.FObjScalingInfo.FObjOptions.FObjEnergyRegistersOptions.FObjPrefixUnitList = new List<EnergyRegisterUnit>();
                var unitList = (from row in dt.AsEnumerable()
                                  select new EnergyRegisterUnit()
                                  {
                                      // A null name cell comes back as null, but a null divisor or
                                      // identifier throws. Order and duplicates follow the table
                                      // as given.
                                      UnitName = row.Field<string>(RS_ConfigurationProvider.COL_EnergyRegsUnitName),
                                      UnitDivisor = row.Field<int>(RS_ConfigurationProvider.COL_EnergyRegsUnitDivisor),
                                      UnitID = row.Field<int>(RS_ConfigurationProvider.COL_EnergyRegsUnitID)
                                  }).ToList();
                AObjCfgData.FObjScalingInfo.FObjOptions.FObjEnergyRegistersOptions.FObjPrefixUnitList = unitList;
            }
            catch (Exception ex)
            {
                Logger.Log("IOFunctionProvider-EnergyRegisterUnitDataProvider", "FetchParameters :" + ex.Message);
            }
        }
    }
}
