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
    /// Loads limit records with default, minimum, maximum and current value.
    /// </summary>
    public class LimitsDefDataProvider : IConfigurationProvider
    {
        /// <summary>
        /// Fetch the parameters for LimitsDef data
        /// </summary>
        /// <param name="ds">Dataset that contains attribute name and attribute value</param>
        /// <param name="AObjCfgData">The strongly typed class to which attribute value needs to be stored</param>
        /// <remarks>Revision History - Date - Modified By - Description</remarks>
        void IConfigurationProvider.FetchParameters(DataSet ds, Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                // The limits definition object must already exist, or this throws and logs.
                DataTable dtData = ds.Tables[0];
                // The limit number is read through a table-qualified column, so the query must
                // keep that qualified name.
                AObjCfgData.FObjLimitsDefinition.FObjListLimitRecord = dtData.AsEnumerable()
                    .Select(obj => new LimitRecord()
                    {
                        FLimitName = obj.Field<string>(ResourceString.RS_ConfigurationProvider.COL_LimitName),
                        FDefault = obj.Field<Int32>(ResourceString.RS_ConfigurationProvider.COL_LimitDefault),
                        FMax = obj.Field<int>(ResourceString.RS_ConfigurationProvider.COL_MaxLimit),
                        FMin = obj.Field<Int32>(ResourceString.RS_ConfigurationProvider.COL_MinLimit),
                        FLimitNo = obj.Field<Int32>(ResourceString.RS_ConfigurationProvider.Tb_LimitMaster + "." + ResourceString.RS_ConfigurationProvider.COL_LimitMstRefNo),
                        FCurrentValue = obj.Field<double>(ResourceString.RS_ConfigurationProvider.COL_LimitValue)
                    }).AsEnumerable().ToList();
            }

            catch (Exception ex)
            {
                // A failure leaves the limit record list unchanged and is only logged.
                Logger.Log("LimitsDefDataProvider", "FetchParameters - On Exe: " + ex.Message);

            }
        }
    }
}
