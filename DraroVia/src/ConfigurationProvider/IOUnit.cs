using VelriNex;
using VelriNex.ConfigurationData;
using DraroVia.Interface;
using Spark.Extensions;
using DraroVia.ResourceString;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace DraroVia.ConfigurationProvider
{
    /// <summary>
    /// Loads the IO units as name and numeric value pairs.
    /// </summary>
    public class IOUnit : IConfigurationProvider
    {

        /// <summary>
        /// Fetch the parameters for IO units
        /// </summary>
        /// <param name="ds">Dataset that contains the IO unit name and value</param>
        /// <param name="AObjCfgData">The strongly typed class to which attribute value needs to be stored</param>
        /// <remarks>Revision History - Date - Modified By - Description</remarks>
        void IConfigurationProvider.FetchParameters(DataSet ds, Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                DataTable dtData = ds.Tables[0];
                // Starts from an empty list so a failed query leaves no stale units.
                AObjCfgData.FObjIOTypeDefinition.FObjListUnit = new List<Cfg_Parameters>();
                // The unit value column goes into the parameter code, so it must be an int column.
                AObjCfgData.FObjIOTypeDefinition.FObjListUnit = dtData.AsEnumerable()
                    .Select(row => new Cfg_Parameters()
                {
                    FParameterName = row.Field<string>(RS_ConfigurationProvider.COL_IOUnitName),
                    FParameterCode = row.Field<int>(RS_ConfigurationProvider.COL_IOUnitValue)

                }).AsEnumerable().ToList();
            }
            catch (Exception ex)
            {
                // A failure is logged only and the list stays empty.
                Logger.Log("IOFunctionProvider-IOUnit", "FetchParameters :" + ex.Message);
            }
        }
    }

}
