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
    /// Builds the master list of IO functions, one entry per row, that the sub-function provider
    /// later extends.
    /// </summary>
    public class IOFunctionProvider : IConfigurationProvider
    {

        /// <summary>
        /// Fetch the parameters for IO functions
        /// </summary>
        /// <param name="ds">Dataset that contains the IO functions with their pin type and sub section</param>
        /// <param name="AObjCfgData">The strongly typed class to which attribute value needs to be stored</param>
        /// <remarks>Revision History - Date - Modified By - Description</remarks>
        void IConfigurationProvider.FetchParameters(DataSet ds, Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                // Only the first table is used; a missing table is logged and the previous IO
                // definition stays in place.
                DataTable dtData = ds.Tables[0];

                // Replaces the whole IO type definition, so it must run before the providers that
                // add lists to it, or their lists are lost.
                AObjCfgData.FObjIOTypeDefinition = new Cfg_IOTypeDefintion();
                // The pulse master number is read through a table-qualified column name, so the
                // query must return that exact qualified name.
                AObjCfgData.FObjIOTypeDefinition.FListIOMaster = dtData.AsEnumerable().Select(row => new Cfg_IOMaster()
                {
                    FIOPulseMstCode = row.Field<Int32>(ResourceString.RS_ConfigurationProvider.Tb_IOPulseMaster + "." + ResourceString.RS_ConfigurationProvider.COL_IOPulseMstNo),
                    FIOPinType = row.Field<int>(ResourceString.RS_ConfigurationProvider.COL_PinType),
                    FIOFunctionName = row.Field<string>(ResourceString.RS_ConfigurationProvider.COL_FunctionName),
                    FIOFunctionCode = row.Field<int>(ResourceString.RS_ConfigurationProvider.COL_FunctionCode),
                    FIOSubFunctionCode = row.Field<int>(ResourceString.RS_ConfigurationProvider.COL_IsSubFunctionExist),
                    FIOSubSectionID = row.Field<int>(ResourceString.RS_ConfigurationProvider.COL_SubSectionID)
                    
                }).AsEnumerable().ToList();
            }
            catch (Exception ex)
            {
                // A failure is logged only, leaving an empty IO definition with no master list.
                Logger.Log("IOFunctionProvider ", "FetchParameters :" + ex.Message);
            }
        }
    }

}
