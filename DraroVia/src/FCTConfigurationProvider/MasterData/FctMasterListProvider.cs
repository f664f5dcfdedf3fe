/*
 * Replaces the factory master list with one section number and name per row of the first table;
 * errors are logged, not thrown, and leave the previous list in place.
 */
using System;
using System.Data;
using System.Linq;
using DraroVia.Interface;
using VelriNex;
using DraroVia.ResourceString;
using VelriNex.FactoryConfig;
using Spark.Extensions;
namespace DraroVia.FCTConfigurationProvider.MasterData
{
   public class FctMasterListProvider:IConfigurationProvider
    {
        void IConfigurationProvider.FetchParameters(DataSet ds, Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                DataTable dt = ds.Tables[0];

                AObjCfgData.FObjListFCTMasterData = (from obj in dt.AsEnumerable()
                                                     select new Cfg_MasterFactory()
                                                    {
                                                        // The section number is looked up under the table
                                                        // name, a dot and the column name joined together,
                                                        // so the result set must expose the column under
                                                        // that qualified name.
                                                        FSectionNumber = obj.Field<int>(RS_ConfigurationProvider.Tb_FactorySectionMaster + "." + RS_ConfigurationProvider.COL_FctSecMstRefNo),
                                                        FSectionName = obj.Field<string>(RS_ConfigurationProvider.COL_FctSecname),
                                                    }).AsEnumerable().ToList();
            }
            catch (Exception ex)
            {
                Logger.Log("FctMasterListProvider", "FetchParameters :" + ex.Message);
            }
        }
    }
}
