/*
 * Fills the factory miscellaneous list from two tables. The first table holds one row per option
 * with its limits, default value, resolution, address and configurable flag; the second holds
 * display choices. For each option row, the method gathers the second table's rows whose reference
 * number matches the option's ID into pairs of display option and display value. The list is
 * assigned to the existing miscellaneous holder, which this method does not create. Failures are
 * logged, not rethrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using VelriNex;
using DraroVia.Interface;
using DraroVia.ResourceString;
using VelriNex.FactoryConfig;
using Spark.Extensions;

namespace DraroVia.FCTConfigurationProvider.MiscData
{
    public class FactoryMiscDataProvider : IConfigurationProvider
    {
        void IConfigurationProvider.FetchParameters(DataSet ds, Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                DataTable dt = ds.Tables[0];
                // The data set must carry a second table; with only one, this index throws and
                // nothing is assigned.
                DataTable dtOptions = ds.Tables[1];
                // If the miscellaneous holder is null this assignment throws and the error is only
                // logged.
                AObjCfgData.FObjFactoryMiscMain.FObjListFactoryMisc = (from row in dt.AsEnumerable()
                                                                       select new Cfg_FactoryMiscellaneous()
                                                                       {
                                                                           FMaxValue = row.Field<Double>(RS_ConfigurationProvider.FMaxValue),
                                                                           FMinValue = row.Field<Double>(RS_ConfigurationProvider.FMinValue),
                                                                           FValue = row.Field<Double>(RS_ConfigurationProvider.FDefaultValue),
                                                                           FMiscOptionID = row.Field<int>(RS_ConfigurationProvider.Tb_FactoryMiscMaster + "." + RS_ConfigurationProvider.COL_FCTMiscMstRefNo),
                                                                           FMiscOptionName = row.Field<string>(RS_ConfigurationProvider.COL_MiscOptName),
                                                                           FResolution = row.Field<Double>(RS_ConfigurationProvider.FResolutionAllowed),
                                                                           FAddressVarName = row.Field<string>(RS_ConfigurationProvider.FAddress),
                                                                           FIsConfigurable = row.Field<byte>(RS_ConfigurationProvider.FIsConfigurable),
                                                                           FOptionsKeyValuePair = (from r in dtOptions.AsEnumerable()
                                                                                                   where r.Field<int>(RS_ConfigurationProvider.COL_FCTMiscMstRefNo) == row.Field<int>(RS_ConfigurationProvider.Tb_FactoryMiscMaster + "." + RS_ConfigurationProvider.COL_FCTMiscMstRefNo)
                                                                                                   select new KeyValuePair<string, string>(
                                                                                                                       r.Field<string>(RS_ConfigurationProvider.COL_DisplayOption), r.Field<string>(RS_ConfigurationProvider.COL_DisplayValue)
                                                                                                                   )).ToList()
                                                                       }).AsEnumerable().ToList();
            }
            catch (Exception ex)
            {

                Logger.Log("FactoryMiscDataProvider", "FetchParameters :-" + ex.Message);
            }
        }
    }
}
