/*
 * Copies each row of the DataSet's first table into the load survey list of SIP and
 * energy-code-to-disable pairs on a configuration object, logging instead of throwing on failure.
 */
namespace DraroVia.ConfigurationProvider
{
    using System;
    using System.Data;
    using System.Collections.Generic;
    using System.Linq;
    using VelriNex;
    using ConfigurationData = VelriNex.ConfigurationData;
    using DraroVia.Interface;
    using Spark.Extensions;

    public class LoadSurveySIPValidationDataProvider : IConfigurationProvider
    {
        void IConfigurationProvider.FetchParameters(DataSet ds, Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                DataTable LObjData = ds.Tables[0];
                // Leaves an empty list if the projection below throws, as Field<int> does on a
                // DBNull cell.
                AObjCfgData.FObjLoadSurveyData.FLoadSurveyDisabledEnergy = new List<ConfigurationData.LoadSurveyDisabledEnergy>();

                // One entry per row, in table order; duplicate rows are kept.
                AObjCfgData.FObjLoadSurveyData.FLoadSurveyDisabledEnergy = LObjData
                    .AsEnumerable()
                    .Select(obj => new ConfigurationData.LoadSurveyDisabledEnergy
                            {
                                FSIP = obj.Field<int>(ResourceString.RS_ConfigurationProvider.COL_SIP),
                                FEnergyCodeToDisable = obj.Field<int>(ResourceString.RS_ConfigurationProvider.COL_EnergyCodeToDisable)
                            })
                    .ToList();
            }
            catch (Exception exe)
            {
                // Only the message is logged; the stack trace is dropped.
                Logger.Log("LoadSurveySIPValidationDataProvider", "FetchParameters - On Exe: " + exe.Message);
            }
        }
    }
}
