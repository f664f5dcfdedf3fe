/*
 * Splits the rows of the first table by SubOptionKey into four option lists for the STOD data: key
 * 1 gives DIP values, 2 offsets, 3 times and 4 season starts. For the first three lists, the first
 * entry is also stored as the current value. All steps run in order inside one try block, so a
 * failure stops every later list from being filled.
 */
using System;
using System.Linq;
using System.Data;
using VelriNex;
using VelriNex.ConfigurationData;
using DraroVia.Interface;
using DraroVia.ResourceString;


namespace DraroVia.ConfigurationProvider
{
    public class STODGenInfoDataProvider : IConfigurationProvider
    {
        void IConfigurationProvider.FetchParameters(DataSet ds, Cfg_ConfigurationData AObjCfgData)
        {
            int EnbBit = 0;
            int SelBit = 0;
            try
            {
                DataTable dt = ds.Tables[0];
                int classtype = AObjCfgData.FObjHeaderData.FClassTypeID;
                ObteVan.CommonLibrary.SetDefaultBehaviourBits(ref EnbBit, ref SelBit,classtype);
                // Only the DIP list is sorted by ParameterCode, so its default is the row with the
                // lowest code; the other lists keep table order.
                AObjCfgData.FObjStodData.FObjListDIPValue = dt.AsEnumerable().Where(obj => obj.Field<int>
                                       (RS_ConfigurationProvider.COL_SubOptionKey) == 1).Select(obj => new Cfg_Parameters {FParameterName = obj.Field<string>(RS_ConfigurationProvider.COL_Description), FParameterCode = obj.Field<int>(RS_ConfigurationProvider.COL_ParameterCode) }).OrderBy(si => si.FParameterCode).ToList();
                // Indexing [0] throws when no row has this key. The catch logs it, and the offset,
                // time and season lists are then left unassigned.
                AObjCfgData.FObjStodData.FDIPValue = AObjCfgData.FObjStodData.FObjListDIPValue[0].FParameterName;
                AObjCfgData.FObjStodData.FObjListSTODOffset = dt.AsEnumerable().Where(obj => obj.Field<int>
                                       (RS_ConfigurationProvider.COL_SubOptionKey) == 2).Select(obj => new Cfg_Parameters {FParameterName = obj.Field<string>(RS_ConfigurationProvider.COL_Description), FParameterCode = obj.Field<int>(RS_ConfigurationProvider.COL_ParameterCode) }).ToList();
                AObjCfgData.FObjStodData.FStodOffset = AObjCfgData.FObjStodData.FObjListSTODOffset[0].FParameterName;

                AObjCfgData.FObjStodData.FObjListTime = dt.AsEnumerable().Where(obj => obj.Field<int>
                                       (RS_ConfigurationProvider.COL_SubOptionKey) == 3).Select(obj => new Cfg_Parameters {FParameterName = obj.Field<string>(RS_ConfigurationProvider.COL_Description), FParameterCode = obj.Field<int>(RS_ConfigurationProvider.COL_ParameterCode) }).ToList();

                AObjCfgData.FObjStodData.FStodOffsetTime = AObjCfgData.FObjStodData.FObjListTime[0].FParameterName;


                // No current value is taken from the season start list.
                AObjCfgData.FObjStodData.FObjListSeasonStart = dt.AsEnumerable().Where(obj => obj.Field<int>
                                       (RS_ConfigurationProvider.COL_SubOptionKey) == 4).Select(obj => new Cfg_Parameters {FParameterName = obj.Field<string>(RS_ConfigurationProvider.COL_Description), FParameterCode = obj.Field<int>(RS_ConfigurationProvider.COL_ParameterCode) }).ToList();
                

            }
            catch (Exception Exe)
            {
                Spark.Extensions.Logger.Log("STODGenInfoDataProvider", "FetchParameters - On Exe: " + Exe.Message);
            }

        }

    }
}
