/*
 * Builds the factory tamper limit list, one definition per row of the first table with name, ID,
 * address variable and a configured flag. The list is stored in one of two holders, chosen by
 * meter type. Option lists are left null for a later step to fill. Errors are logged rather than
 * thrown.
 */
using System;
using System.Data;
using System.Linq;
using VelriNex;
using VelriNex.FactoryConfig;
using DraroVia.Interface;
using DraroVia.ResourceString;
using Spark.Extensions;

namespace DraroVia.FCTConfigurationProvider.TamperData
{
    public class FctTamperListDataProvider : IConfigurationProvider
    {
        void IConfigurationProvider.FetchParameters(DataSet ds, Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                DataTable dt = ds.Tables[0];
                // Meter type 4 routes the list to the holder under FObjFactoryDataProQ; every
                // other type uses the top-level tamper holder, and both branches build identical
                // entries.
                if (AObjCfgData.FObjMasterConfig.DLMSMeterType == 4)
                {
                    AObjCfgData.FObjFactoryDataProQ.FObjFactoryTamperMain.
                        FObjListFactoryLimits = (from obj in dt.AsEnumerable()
                                                 select new Cfg_FactoryLimitDefinition()
                        {
                            FTamperName = obj.Field<string>(RS_ConfigurationProvider.FFctTamperLmtName),
                            FTamperID = obj.Field<int>(RS_ConfigurationProvider.Tb_FactoryTamperLimitsMaster + "." + RS_ConfigurationProvider.FFctTamperLmtMstRefNo),
                            FIsTamperConfigured = obj.Field<int>(RS_ConfigurationProvider.FDefaultValue) == 1,
                            FAddVarName = obj.Field<string>(RS_ConfigurationProvider.FAddress),
                            FObjListFactoryLimitOptions = null
                        }).AsEnumerable().ToList();
                }
                else
                {
                AObjCfgData.FObjFactoryTamperMain.FObjListFactoryLimits=(from obj in dt.AsEnumerable()
                                                                         select new Cfg_FactoryLimitDefinition()
                    {
                        FTamperName = obj.Field<string>(RS_ConfigurationProvider.FFctTamperLmtName),
                        FTamperID = obj.Field<int>(RS_ConfigurationProvider.Tb_FactoryTamperLimitsMaster + "." + RS_ConfigurationProvider.FFctTamperLmtMstRefNo),
                        FIsTamperConfigured=obj.Field<int>(RS_ConfigurationProvider.FDefaultValue)==1,
                        FAddVarName=obj.Field<string>(RS_ConfigurationProvider.FAddress),
                        FObjListFactoryLimitOptions=null
                    }).AsEnumerable().ToList();
                }
            }
            catch (Exception ex)
            {
                Logger.Log("FctTamperListDataProvider", "FetchParameters :-" + ex.Message);
            }
        }
    }
}
