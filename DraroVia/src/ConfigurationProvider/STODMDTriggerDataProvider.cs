using System;
using System.Data;
using System.Linq;
using VelriNex;
using VelriNex.ConfigurationData;
using DraroVia.Interface;
using Spark.Extensions;
using DraroVia.ResourceString;

namespace DraroVia.ConfigurationProvider
{
    /// <summary>
    /// Loads the demand reset trigger options and puts a no-trigger entry at the top.
    /// </summary>
    public class STODMDTriggerDataProvider : IConfigurationProvider
    {
        /// <summary>
        /// Fetch the parameters for STODMD Trigger data
        /// </summary>
        /// <param name="ds">Dataset that contains attribute name and attribute value</param>
        /// <param name="AObjCfgData">The strongly typed class to which attribute value needs to be stored</param>
        /// <remarks>Revision History - Date - Modified By - Description</remarks>
        void IConfigurationProvider.FetchParameters(DataSet ds, Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                DataTable dtData = ds.Tables[0];
                // The STOD data object must already exist, or this throws and logs.
                AObjCfgData.FObjStodData.FObjListMDTriggerParameters = dtData.AsEnumerable()
                                                                            .Select(obj =>
                                                                                   new Cfg_Parameters() { FParameterName = obj.Field<string>(ResourceString.RS_ConfigurationProvider.COL_Energyname),
                                                                                                        FParameterCode = obj.Field<int>(ResourceString.RS_ConfigurationProvider.COL_ParameterCode)})
                                                                            .AsEnumerable().ToList();
                // Code 255 marks the no-trigger choice, so no database row should use that code.
                Cfg_Parameters objNoTrigger = new Cfg_Parameters();
                objNoTrigger.FParameterName = "---No Parameter---";
                objNoTrigger.FParameterCode = 255;
                // Inserted at index 0 so the no-trigger entry is always first, even when the table
                // is empty.
                AObjCfgData.FObjStodData.FObjListMDTriggerParameters.Insert(0, objNoTrigger);
            }
            catch (Exception ex)
            {
                // If the query fails the no-trigger entry is never added.
                Logger.Log("STODMDTriggerDataProvider", "FetchParameters : " + ex.Message);
            }
        }
    }
}
