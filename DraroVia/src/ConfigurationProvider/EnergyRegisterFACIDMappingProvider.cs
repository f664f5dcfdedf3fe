/*
 * Loads one FACID and multiplier pair from each row of the first table and stores the list on the
 * energy-register options. Errors are logged and swallowed.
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
    public class EnergyRegisterFACIDMappingProvider : IConfigurationProvider
    {
        void IConfigurationProvider.FetchParameters(DataSet ds, VelriNex.Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                DataTable dt = ds.Tables[0];
                // The list is cleared first, so a failed read below leaves an empty list instead
                // of the previous mapping.
                AObjCfgData.FObjScalingInfo.FObjOptions.FObjEnergyRegistersOptions.FObjFACIDMapping = new List<FACIDDerivedMapping>();
                var FACIDCollection = (from row in dt.AsEnumerable()
                                       select new FACIDDerivedMapping()
                                       {
                                           // Both columns are read as non-nullable integers, so a
                                           // null cell throws and ends the load. Rows are kept in
                                           // table order, and duplicate FACIDs are not checked.
                                           FACID = row.Field<Int32>(RS_ConfigurationProvider.COL_EnergyRegsFACID),
                                           MultiplierValue = row.Field<Int32>(RS_ConfigurationProvider.COL_EnergyRegsActualMultiplier)
                                       }).ToList();
                AObjCfgData.FObjScalingInfo.FObjOptions.FObjEnergyRegistersOptions.FObjFACIDMapping = FACIDCollection;
            }
            catch (Exception ex)
            {
                Logger.Log("IOFunctionProvider-EnergyRegisterFACIDMappingProvider", "FetchParameters :" + ex.Message);
            }

        }
    }
}
