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
    /// Loads the IO multiplier options into the IO type definition.
    /// </summary>
    public class IOMultiplier : IConfigurationProvider
    {

        /// <summary>
        /// Fetch the parameters for IO multipliers
        /// </summary>
        /// <param name="ds">Dataset that contains the IO multiplier name and code</param>
        /// <param name="AObjCfgData">The strongly typed class to which attribute value needs to be stored</param>
        /// <remarks>Revision History - Date - Modified By - Description</remarks>
        void IConfigurationProvider.FetchParameters(DataSet ds, Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                DataTable dtData = ds.Tables[0];
                // This list is overwritten on the next line, so it is only seen if the query
                // throws.
                AObjCfgData.FObjIOTypeDefinition.FObjListMultiplier = new List<IOMultiplierMaster>();
                // The name is stored twice so the display name can change while the default name
                // keeps the database text.
                AObjCfgData.FObjIOTypeDefinition.FObjListMultiplier = dtData.AsEnumerable()
                    .Select(row => new IOMultiplierMaster()
                {
                    FParameterName = row.Field<string>(RS_ConfigurationProvider.COL_IOMultName),
                    FDefaultParameterName = row.Field<string>(RS_ConfigurationProvider.COL_IOMultName),
                    FParameterCode = row.Field<int>(RS_ConfigurationProvider.COL_IOMultCode)

                }).AsEnumerable().ToList();
            }
            catch (Exception ex)
            {
                // A failure leaves an empty multiplier list and is only logged.
                Logger.Log("IOFunctionProvider-IOMultiplier", "FetchParameters :" + ex.Message);
            }
        }
    }

}
