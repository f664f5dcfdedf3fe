/*
 * Builds the instantaneous-parameter choices for the load survey from the first table. Each
 * parameter is marked selected, highlighted or enabled by testing bits of its default-behaviour
 * value, at bit positions a helper sets from the header's class type. The same rows fill two lists
 * with separate objects, one on logger entry 1 and one as the initial list, so later edits to one
 * list do not reach the other.
 */
using Spark.Extensions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using ObteVan;
using DraroVia.Interface;
using VelriNex.ConfigurationData;
using DraroVia.ResourceString;


namespace DraroVia.ConfigurationProvider
{
    public class LoadSurveyInstDataProvider : IConfigurationProvider
    {
        void IConfigurationProvider.FetchParameters(DataSet ds, VelriNex.Cfg_ConfigurationData AObjCfgData)
        {
            // Both start at 0 because they are passed by ref. If the helper leaves them unchanged,
            // bit 0 drives all three flags.
            int EnbBit = 0, SelBit = 0;
            try
            {
                DataTable dt = ds.Tables[0];

                int classTypeID = AObjCfgData.FObjHeaderData.FClassTypeID;

                // This call must come before the queries, which read the bit positions it sets.
                CommonLibrary.SetDefaultBehaviourBits(ref EnbBit, ref SelBit, classTypeID);

                // The entry keyed 1 is reset before its query. An exception there leaves this list
                // empty and skips the initial list entirely.
                AObjCfgData.FObjLoadSurveyData.dicLoggerData[1].FObjListInstParam = new List<Cfg_Parameters>();
                AObjCfgData.FObjLoadSurveyData.dicLoggerData[1].FObjListInstParam = (from obj in dt.AsEnumerable()
                                                                                                                                  select new Cfg_Parameters()
                                                                                                                                  {
                                                                                                                                      // The behaviour column is read as a non-nullable
                                                                                                                                      // int, so a null cell throws and stops both lists.
                                                                                                                                      FParameterName = obj.Field<string>(RS_ConfigurationProvider.COL_InstParamName),
                                                                                                                                      FDefaultBehaviour = obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour),
                                                                                                                                      FIsSelected = ((obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour) >> SelBit) & 1) == 1,

                                                                                                                                      FIsHighLighted = ((obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour) >> SelBit) & 1) == 1,
                                                                                                                                      FIsEnabled = ((obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour) >> EnbBit) & 1) == 1,
                                                                                                                                      FParameterCode = obj.Field<Int32>(RS_ConfigurationProvider.COL_InstParamCode)
                                                                                                                                  }).ToList();

                // This second pass runs over the same rows with the same rules. Unlike the first
                // list, this one is not reset before it is assigned.
                AObjCfgData.FObjLoadSurveyData.ObjInitializeListInstParam = (from obj in dt.AsEnumerable()
                                                                             select new Cfg_Parameters()
                                                                                 {
                                                                                     FParameterName = obj.Field<string>(RS_ConfigurationProvider.COL_InstParamName),
                                                                                     FDefaultBehaviour = obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour),
                                                                                     FIsSelected = ((obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour) >> SelBit) & 1) == 1,

                                                                                     FIsHighLighted = ((obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour) >> SelBit) & 1) == 1,
                                                                                     FIsEnabled = ((obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour) >> EnbBit) & 1) == 1,
                                                                                     FParameterCode = obj.Field<Int32>(RS_ConfigurationProvider.COL_InstParamCode)
                                                                                 }).ToList();



            }
            catch (Exception ex)
            {
                Logger.Log("LoadSurveyInstDataProvider", "FetchParameters - On Exe: " + ex.Message);
            }
        }
    }
}
