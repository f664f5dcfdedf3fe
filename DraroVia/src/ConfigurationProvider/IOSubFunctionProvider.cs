using VelriNex;
using VelriNex.ConfigurationData;
using DraroVia.Interface;
using Spark.Extensions;
using DraroVia.ResourceString;
using System;
using System.Data;
using System.Linq;

namespace DraroVia.ConfigurationProvider
{
    /// <summary>
    /// Attaches sub-functions to each IO master entry, so the function provider must have filled
    /// the master list first.
    /// </summary>
    public class IOSubFunctionProvider : IConfigurationProvider
    {

        /// <summary>
        /// Fetch the sub functions of each IO function
        /// </summary>
        /// <param name="ds">Dataset that contains the IO sub functions and the IO function they belong to</param>
        /// <param name="AObjCfgData">The strongly typed class to which attribute value needs to be stored</param>
        /// <remarks>Revision History - Date - Modified By - Description</remarks>
        void IConfigurationProvider.FetchParameters(DataSet ds, Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                DataTable dtData = ds.Tables[0];

                // With no master list this throws and is logged; with an empty one no
                // sub-functions are set.
                for (int iLoopCnt = 0; iLoopCnt < AObjCfgData.FObjIOTypeDefinition.FListIOMaster.Count; iLoopCnt++)
                {
                    // A row belongs to a master entry when its pulse master number equals that
                    // entry's code; entries with no match get an empty list.
                    AObjCfgData.FObjIOTypeDefinition.FListIOMaster[iLoopCnt].FListIOSubFunction = dtData.AsEnumerable().Where(row => row.Field<Int32>(ResourceString.RS_ConfigurationProvider.COL_IOPulseMstNo) == AObjCfgData.FObjIOTypeDefinition.FListIOMaster[iLoopCnt].FIOPulseMstCode)
                        .Select(row => new Cfg_IOSubFunction()
                    {
                        FSubFunctionName = row.Field<string>(ResourceString.RS_ConfigurationProvider.COL_SubFunctionName),
                        FSubFunctionCode = row.Field<int>(ResourceString.RS_ConfigurationProvider.COL_SubFunctionCode),
                        FSubOptionCode = row.Field<int>(ResourceString.RS_ConfigurationProvider.COL_IsSubOptionExist),
                        FIOSubMSTCode = row.Field<int>(ResourceString.RS_ConfigurationProvider.Tb_IOPulseSubMaster + "." + ResourceString.RS_ConfigurationProvider.COL_IOPulseSubMstNo),
                    }).AsEnumerable().ToList();
                }
            }
            catch (Exception ex)
            {
                // One exception stops the loop, so later master entries keep no sub-function list.
                Logger.Log("IOFunctionProvider-IOSubFunctionProvider ", "FetchParameters :" + ex.Message);
            }
        }
    }

}
