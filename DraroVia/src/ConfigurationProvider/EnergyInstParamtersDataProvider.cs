/*
 * Turns each row of the first table into an instantaneous energy parameter. Its selected,
 * highlighted and enabled flags are bits of the row's default-behaviour value, at positions that
 * CommonLibrary.SetDefaultBehaviourBits chooses for the header's meter class. Rows are neither
 * filtered nor sorted, so the table order is kept. Errors are logged and leave the list
 * unassigned.
 */
using VelriNex.ConfigurationData;
using DraroVia.Interface;
using EvreRia;
using ObteVan;
using System;
using System.Data;
using System.Linq;

namespace DraroVia.ConfigurationProvider
{
    internal class EnergyInstParamtersDataProvider : IConfigurationProvider
    {
        #region Fetch Parameters
        void IConfigurationProvider.FetchParameters(DataSet ds, VelriNex.Cfg_ConfigurationData AObjCfgData)
        {
            int EnbBit = 0;
            int SelBit = 0;
            try
            {
                DataTable resDataTable = ds.Tables[0];

                int meterClass = AObjCfgData.FObjHeaderData.FClassTypeID;
                CommonLibrary.SetDefaultBehaviourBits(ref EnbBit, ref SelBit, meterClass);

                // The code comes from COL_EnergyInstParamCode rather than the generic parameter
                // code column. Example: behaviour 1 with SelBit 0 and EnbBit 1 gives selected and
                // highlighted but not enabled.
                AObjCfgData.FObjEnergyData.FObjListEnergyParamforInstantaneous = resDataTable.AsEnumerable().Select(obj => new Cfg_Parameters
                {
                    FParameterName = obj.Field<string>(ResourceString.RS_ConfigurationProvider.COL_EnergyInstParamName),
                    FDefaultBehaviour = obj.Field<int>(ResourceString.RS_ConfigurationProvider.COL_DefaultBehaviour),
                    FIsSelected = ((obj.Field<int>(ResourceString.RS_ConfigurationProvider.COL_DefaultBehaviour) >> SelBit) & 1) == 1,
                    FIsHighLighted = ((obj.Field<int>(ResourceString.RS_ConfigurationProvider.COL_DefaultBehaviour) >> SelBit) & 1) == 1,
                    FIsEnabled = ((obj.Field<int>(ResourceString.RS_ConfigurationProvider.COL_DefaultBehaviour) >> EnbBit) & 1) == 1,
                    FParameterCode = obj.Field<int>(ResourceString.RS_ConfigurationProvider.COL_EnergyInstParamCode),
                }).ToList();
            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("EnergyInstParamters", "FetchParameters - On Exe: " + ex.Message);
            }
        }
        #endregion
    }
}
