/*
 * Attaches limit options to each tamper limit already on the configuration object, picking the
 * holder by meter type as the tamper list step does. Type 4 uses the holder under
 * FObjFactoryDataProQ; any other type uses the top-level one. For each limit, the rows of the
 * first table whose tamper reference number equals the limit's FTamperID become options with name,
 * number, default, bounds, resolution and address index. The limit list must be filled first,
 * since a null list makes Count throw; the error is then only logged.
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
    public class FctTamperListLimitOptionProvider:IConfigurationProvider
    {
        void IConfigurationProvider.FetchParameters(DataSet ds, Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                DataTable dt = ds.Tables[0];
                if (AObjCfgData.FObjMasterConfig.DLMSMeterType == 4)
                {

                    // Each limit triggers a full scan of the table, so work grows as limits times
                    // rows; a limit with no matching rows gets an empty list, not null.
                    for (int i = 0; i < AObjCfgData.FObjFactoryDataProQ.FObjFactoryTamperMain.FObjListFactoryLimits.Count; i++)
                    {
                        // The query captures the loop variable i, which works only because ToList
                        // runs it within the same iteration; deferred evaluation would see i at
                        // the list's count and index past the end.
                        AObjCfgData.FObjFactoryDataProQ.FObjFactoryTamperMain.FObjListFactoryLimits[i].
                            FObjListFactoryLimitOptions = (from obj in dt.AsEnumerable()
                                                           where obj.Field<int>(RS_ConfigurationProvider.FFctTamperLmtMstRefNo) ==
                                                               AObjCfgData.FObjFactoryDataProQ.FObjFactoryTamperMain.FObjListFactoryLimits[i].FTamperID
                                                           select new FactoryLimitOptions()
                            {
                                FOptionName = obj.Field<string>(RS_ConfigurationProvider.FFctTamperLmtOptName),
                                FOptionNo = obj.Field<int>(RS_ConfigurationProvider.Tb_FactoryTampLimitOptionMaster + "." + RS_ConfigurationProvider.FFctLmtOptMstRefNo),
                                FOptionValue = obj.Field<double>(RS_ConfigurationProvider.FDefaultValue),
                                FMaxValue = obj.Field<double>(RS_ConfigurationProvider.FMaxValue),
                                FMinValue = obj.Field<double>(RS_ConfigurationProvider.FMinValue),
                                FResolutionAllowed=obj.Field<double>(RS_ConfigurationProvider.FResolutionAllowed),
                                FAddressIndex=obj.Field<double>(RS_ConfigurationProvider.FADDRESSINDEX)
                            }).AsEnumerable().ToList();
                    }

                }
                else
                {

                    // Same matching as the type 4 branch; for example, a limit with FTamperID 3
                    // collects every row whose reference number is 3.
                    for (int i = 0; i < AObjCfgData.FObjFactoryTamperMain.FObjListFactoryLimits.Count; i++)
                    {
                        AObjCfgData.FObjFactoryTamperMain.
                            FObjListFactoryLimits[i].FObjListFactoryLimitOptions = (from obj in dt.AsEnumerable()
                                                                                    where obj.Field<int>(RS_ConfigurationProvider.FFctTamperLmtMstRefNo) ==
                                                                                        AObjCfgData.FObjFactoryTamperMain.FObjListFactoryLimits[i].FTamperID
                                                                                    select new FactoryLimitOptions()
                        {
                            FOptionName = obj.Field<string>(RS_ConfigurationProvider.FFctTamperLmtOptName),
                            FOptionNo = obj.Field<int>(RS_ConfigurationProvider.Tb_FactoryTampLimitOptionMaster + "." + RS_ConfigurationProvider.FFctLmtOptMstRefNo),
                            FOptionValue = obj.Field<double>(RS_ConfigurationProvider.FDefaultValue),
                            FMaxValue = obj.Field<double>(RS_ConfigurationProvider.FMaxValue),
                            FMinValue = obj.Field<double>(RS_ConfigurationProvider.FMinValue),
                            FResolutionAllowed = obj.Field<double>(RS_ConfigurationProvider.FResolutionAllowed),
                            FAddressIndex = obj.Field<double>(RS_ConfigurationProvider.FADDRESSINDEX)
                        }).AsEnumerable().ToList();

                       
                    }
                }
            }
            catch (Exception ex)
            {

                Logger.Log("FctTamperListLimitOptionProvider", "FetchParameters :" + ex.Message);
            }
        }
    }
}
