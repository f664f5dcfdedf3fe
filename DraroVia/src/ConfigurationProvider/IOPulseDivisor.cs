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
    /// Loads pulse divisors with their FAC id and unit text.
    /// </summary>
    public class IOPulseDivisor : IConfigurationProvider
    {

        /// <summary>
        /// Fetch the parameters for IO pulse divisors
        /// </summary>
        /// <param name="ds">Dataset that contains the FAC id, pulse divisor and its unit</param>
        /// <param name="AObjCfgData">The strongly typed class to which attribute value needs to be stored</param>
        /// <remarks>Revision History - Date - Modified By - Description</remarks>
        void IConfigurationProvider.FetchParameters(DataSet ds, Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                DataTable dtData = ds.Tables[0];
                // Starts from an empty list so a failed query leaves no stale divisors.
                AObjCfgData.FObjIOTypeDefinition.FObjListPulseDivisor = new List<IOPulseDivisorMaster>();
                // The unit is a string and may be null; the id and divisor must be non-null ints.
                AObjCfgData.FObjIOTypeDefinition.FObjListPulseDivisor = dtData.AsEnumerable()
                    .Select(row => new IOPulseDivisorMaster()
                {
                    FFACID = row.Field<int>(RS_ConfigurationProvider.COL_FACID),
                    FPulseDivisor = row.Field<int>(RS_ConfigurationProvider.COL_IOPulseDivisor),
                    FPulseUnit = row.Field<string>(RS_ConfigurationProvider.COL_IOPulseDivisorUnit)

                }).AsEnumerable().ToList();
            }
            catch (Exception ex)
            {
                // A failure is logged only and the list stays empty.
                Logger.Log("IOFunctionProvider-IOPulseDivisor", "FetchParameters :" + ex.Message);
            }
        }
    }

}
