/*
 * Fills the energy record list of the display configuration from the first table of a data set.
 * Each row becomes a parameter whose selected, highlighted and enabled flags are single bits of
 * its default-behaviour value. The bit positions come from CommonLibrary.SetDefaultBehaviourBits
 * for the header's meter class, and this call is made before any row is read. When DLMSMeterType
 * is 3, a row is kept only if its SummationType text lists the header's summation type id;
 * otherwise every row is kept. Both paths sort the result by parameter code.
 */
using VelriNex.ConfigurationData;
using DraroVia.Interface;
using EvreRia;
using ObteVan;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;

namespace DraroVia.ConfigurationProvider
{
    public class DisplayEnergyRecordProvider : IConfigurationProvider
    {
       
        #region Fetch Parameters

        void IConfigurationProvider.FetchParameters(DataSet ds, VelriNex.Cfg_ConfigurationData AObjCfgData)
        {
            // ref arguments must be assigned before the call, hence the zero start. Whatever the
            // helper leaves here is the bit index used for every row.
            int EnbBit = 0;
            int SelBit = 0;
            try
            {
                
               
                DataTable resDataTable = ds.Tables[0];
                int meterClass = AObjCfgData.FObjHeaderData.FClassTypeID;
                CommonLibrary.SetDefaultBehaviourBits(ref EnbBit, ref SelBit, meterClass);

                // An empty list is put in place first, so if the query below throws, the display
                // keeps an empty energy list rather than the previous one.
                AObjCfgData.FObjDisplayData.FObjListEnergyRecord = new List<Cfg_Parameters>();
                int _dlmsMeterType = AObjCfgData.FObjMasterConfig.DLMSMeterType;
                // Only meter type 3 filters rows by summation type.
                if (_dlmsMeterType == 3)
                {
                    // Each number in the text is compared whole with the id. A null SummationType
                    // throws and is logged. Example: behaviour 5 with SelBit 0 and EnbBit 2 gives
                    // selected and enabled.
                    AObjCfgData.FObjDisplayData.FObjListEnergyRecord = resDataTable.AsEnumerable().Where(obj => Regex.Split(obj.Field<string>("SummationType"), @"\D+").Contains(AObjCfgData.FObjHeaderData.FSummationTypeID.ToString())).Select(obj => new Cfg_Parameters
                    {
                        FParameterName = obj.Field<string>(ResourceString.RS_ConfigurationProvider.COL_Energyname),
                        FDefaultBehaviour = obj.Field<int>(ResourceString.RS_ConfigurationProvider.COL_DefaultBehaviour),
                        FIsSelected = ((obj.Field<int>(ResourceString.RS_ConfigurationProvider.COL_DefaultBehaviour) >> SelBit) & 1) == 1,
                        FIsHighLighted = ((obj.Field<int>(ResourceString.RS_ConfigurationProvider.COL_DefaultBehaviour) >> SelBit) & 1) == 1,
                        FIsEnabled = ((obj.Field<int>(ResourceString.RS_ConfigurationProvider.COL_DefaultBehaviour) >> EnbBit) & 1) == 1,
                        FParameterCode = obj.Field<int>(ResourceString.RS_ConfigurationProvider.COL_ParameterCode),
                    }).OrderBy(si => si.FParameterCode).ToList();
                }
                else
                {
                    // Example: behaviour 6 (binary 110) with SelBit 1 and EnbBit 2 gives selected,
                    // highlighted and enabled all true. With SelBit 0, only enabled is true.
                    // Selected and highlighted always read the same bit.
                    AObjCfgData.FObjDisplayData.FObjListEnergyRecord = resDataTable.AsEnumerable().Select(obj => new Cfg_Parameters
                {
                    FParameterName = obj.Field<string>(ResourceString.RS_ConfigurationProvider.COL_Energyname),
                    FDefaultBehaviour = obj.Field<int>(ResourceString.RS_ConfigurationProvider.COL_DefaultBehaviour),
                    FIsSelected = ((obj.Field<int>(ResourceString.RS_ConfigurationProvider.COL_DefaultBehaviour) >> SelBit) & 1) == 1,
                    FIsHighLighted = ((obj.Field<int>(ResourceString.RS_ConfigurationProvider.COL_DefaultBehaviour) >> SelBit) & 1) == 1,
                    FIsEnabled = ((obj.Field<int>(ResourceString.RS_ConfigurationProvider.COL_DefaultBehaviour) >> EnbBit) & 1) == 1,
                    FParameterCode = obj.Field<int>(ResourceString.RS_ConfigurationProvider.COL_ParameterCode),
                }).OrderBy(si => si.FParameterCode).ToList();
                }
            }
            catch (Exception ex)
            {
                // The log message names the method FetchEnergyParameters, so search the logs by
                // that text.
                Spark.Extensions.Logger.Log("DisplayEnergyRecordProvider", "FetchEnergyParameters - On Exe: " + ex.Message);
            }
        }

        #endregion
    }
}
