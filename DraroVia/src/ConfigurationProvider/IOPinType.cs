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
    /// Loads pin type options, each linked to a variant by its variant code.
    /// </summary>
    public class IOPinType : IConfigurationProvider
    {

        /// <summary>
        /// Fetch the parameters for IO pin types
        /// </summary>
        /// <param name="ds">Dataset that contains the IO pin type name, reference number and variant</param>
        /// <param name="AObjCfgData">The strongly typed class to which attribute value needs to be stored</param>
        /// <remarks>Revision History - Date - Modified By - Description</remarks>
        void IConfigurationProvider.FetchParameters(DataSet ds, Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                DataTable dtData = ds.Tables[0];
                // Starts from an empty list so a failed query leaves no stale pin types.
                AObjCfgData.FObjIOTypeDefinition.FIOPinType = new List<IOPinTypeOptions>();
                // Variant codes here are meant to match those from the variant provider; nothing
                // in this code checks that.
                AObjCfgData.FObjIOTypeDefinition.FIOPinType = dtData.AsEnumerable()
                    .Select(row => new IOPinTypeOptions()
                {
                    FIOVariantCode = row.Field<int>(RS_ConfigurationProvider.COL_VariantNo),
                    FIOPinTypeRefNo = row.Field<int>(RS_ConfigurationProvider.COL_IOPinTypeMstRefNo),
                    FIOPinTypeName = row.Field<string>(RS_ConfigurationProvider.COL_IOPinTypeName)

                }).AsEnumerable().ToList();
            }
            catch (Exception ex)
            {
                // A failure is logged only and the list stays empty.
                Logger.Log("IOFunctionProvider-IOPinType", "FetchParameters :" + ex.Message);
            }
        }
    }

}
