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
    /// Loads pulse lengths, each paired with a frequency value and a code.
    /// </summary>
    public class IOPulseLength : IConfigurationProvider
    {

        /// <summary>
        /// Fetch the parameters for IO pulse lengths
        /// </summary>
        /// <param name="ds">Dataset that contains the frequency, pulse length value and pulse length code</param>
        /// <param name="AObjCfgData">The strongly typed class to which attribute value needs to be stored</param>
        /// <remarks>Revision History - Date - Modified By - Description</remarks>
        void IConfigurationProvider.FetchParameters(DataSet ds, Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                DataTable dtData = ds.Tables[0];
                // Starts from an empty list so a failed query leaves no stale pulse lengths.
                AObjCfgData.FObjIOTypeDefinition.FObjListPulseLength = new List<IOPulseLengthMaster>();
                // All three columns are read as int; a null or other numeric type throws and
                // empties the list.
                AObjCfgData.FObjIOTypeDefinition.FObjListPulseLength = dtData.AsEnumerable()
                    .Select(row => new IOPulseLengthMaster()
                {
                    FIOHzValue = row.Field<int>(RS_ConfigurationProvider.COL_IOHzValue),
                    FIOPulseLengthValue = row.Field<int>(RS_ConfigurationProvider.COL_IOPulseLengthValue),
                    FIOPulseLengthCode = row.Field<int>(RS_ConfigurationProvider.COL_IOPulseLengthCode)

                }).AsEnumerable().ToList();
            }
            catch (Exception ex)
            {
                // A failure is logged only and the list stays empty.
                Logger.Log("IOFunctionProvider-IOPulseLength", "FetchParameters :" + ex.Message);
            }
        }
    }

}
