using VelriNex;
using VelriNex.ConfigurationData;
using DraroVia.Interface;
using Spark.Extensions;
using DraroVia.ResourceString;
using System;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;

namespace DraroVia.ConfigurationProvider
{
    /// <summary>
    /// Loads the energy quantities offered for pulse output, filtered by summation type for one
    /// meter type.
    /// </summary>
    public class IOPulseEnergyParamProvider : IConfigurationProvider
    {

        /// <summary>
        /// Fetch the energy parameters available for IO pulse output
        /// </summary>
        /// <param name="ds">Dataset that contains the energy name, pulse code, unit and summation type</param>
        /// <param name="AObjCfgData">The strongly typed class to which attribute value needs to be stored</param>
        /// <remarks>Revision History - Date - Modified By - Description</remarks>
        void IConfigurationProvider.FetchParameters(DataSet ds, Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                DataTable dtData = ds.Tables[0];

                // The meter type decides whether the list is filtered; it is read from the master
                // configuration, which must already be set.
                int meterNode = AObjCfgData.FObjMasterConfig.DLMSMeterType;

                // For meter type 3 only rows whose summation type text contains the header's
                // summation type id are kept.
                if (meterNode == 3)
                {
                    // The text is split into numbers and each is compared whole with the id; a
                    // null summation type throws and is logged.
                    AObjCfgData.FObjIOTypeDefinition.FObjListEnergyPulseParam = dtData.AsEnumerable().Where(row =>
                        Regex.Split(row.Field<string>("SummationType"), @"\D+").Contains(AObjCfgData.FObjHeaderData.FSummationTypeID.ToString()))
                        .Select
                        (row => new Cfg_Parameters()
                    {
                        FParameterName = row.Field<string>(ResourceString.RS_ConfigurationProvider.COL_Energyname),
                        FParameterCode = row.Field<Int32>(ResourceString.RS_ConfigurationProvider.COL_EnergyPulseCode),
                        FParameterUnit = row.Field<string>(ResourceString.RS_ConfigurationProvider.COL_EnergyUnit)

                    }).AsEnumerable().ToList();

                }
                else
                {
                    // Every other meter type gets all rows unfiltered.
                    AObjCfgData.FObjIOTypeDefinition.FObjListEnergyPulseParam = dtData.AsEnumerable().Select
                        (row => new Cfg_Parameters()
                    {
                        FParameterName = row.Field<string>(ResourceString.RS_ConfigurationProvider.COL_Energyname),
                        FParameterCode = row.Field<Int32>(ResourceString.RS_ConfigurationProvider.COL_EnergyPulseCode),
                        FParameterUnit = row.Field<string>(ResourceString.RS_ConfigurationProvider.COL_EnergyUnit)

                    }).AsEnumerable().ToList();
                }
            }
            catch (Exception ex)
            {
                // On failure the energy list keeps whatever value it had before.
                Logger.Log("IOFunctionProvider-IOPulseEnergyParamProvider", "FetchParameters :" + ex.Message);
            }
        }
    }

}
