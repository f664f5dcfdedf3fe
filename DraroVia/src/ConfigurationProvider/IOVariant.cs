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
    /// Loads the IO variants with their maximum configurable, input, output and alarm LED pin
    /// counts.
    /// </summary>
    public class IOVariant : IConfigurationProvider
    {

        /// <summary>
        /// Fetch the parameters for IO variants
        /// </summary>
        /// <param name="ds">Dataset that contains the IO variant name, code and its maximum pin counts</param>
        /// <param name="AObjCfgData">The strongly typed class to which attribute value needs to be stored</param>
        /// <remarks>Revision History - Date - Modified By - Description</remarks>
        void IConfigurationProvider.FetchParameters(DataSet ds, Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                // The IO type definition must already exist, or this provider throws and logs.
                DataTable dtData = ds.Tables[0];
                // Starts from an empty list so a failed query leaves no stale variants.
                AObjCfgData.FObjIOTypeDefinition.FIOVariantType = new List<IOVariantType>();
                // Any null pin count throws in Field<int>, and the whole variant list stays empty.
                AObjCfgData.FObjIOTypeDefinition.FIOVariantType = dtData.AsEnumerable()
                    .Select(row => new IOVariantType()
                {
                    FIOVariantName = row.Field<string>(RS_ConfigurationProvider.COL_IOVariantName),
                    FMaxConfigurablePin = row.Field<int>(RS_ConfigurationProvider.COL_ConfigurablePin),
                    FMaxInputPin = row.Field<int>(RS_ConfigurationProvider.COL_InputPin),
                    FMaxOutputPin = row.Field<int>(RS_ConfigurationProvider.COL_OutputPin),
                    FMaxAlramLEDPin = row.Field<int>(RS_ConfigurationProvider.COL_IOMaxAlarmLEDPin),
                    FIOVariantCode = row.Field<int>(RS_ConfigurationProvider.COL_VariantNo)

                }).AsEnumerable().ToList();
            }
            catch (Exception ex)
            {
                // Logs under the multiplier tag, so variant failures appear with that name in the
                // log.
                Logger.Log("IOFunctionProvider-IOMultiplier", "FetchParameters :" + ex.Message);
            }
        }
    }

}
