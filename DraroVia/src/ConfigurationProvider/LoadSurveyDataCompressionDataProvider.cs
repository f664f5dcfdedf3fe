/*
 * Copies each row of the DataSet's first table into the load survey data-compression list of a
 * configuration object as a method name and index pair; errors are logged, not thrown.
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

    /// <summary>
    /// Provider class for Data Comression Configuration Settings
    /// </summary>
    public class LoadSurveyDataCompressionDataProvider : IConfigurationProvider
    {
        #region Implementation of IConfigurationProvider
        /// <summary>
        /// Implementation of interface method
        /// </summary>
        /// <param name="ds">parameter to fetch data from database</param>
        /// <param name="AObjCfgData">Configuration object</param>
        void IConfigurationProvider.FetchParameters(DataSet ds, Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                // A DataSet with no tables throws here and lands in the catch below.
                DataTable LObjData = ds.Tables[0];
                // Set first so that a throw in the query below, such as a DBNull in the int index
                // column, leaves an empty list rather than the earlier contents.
                AObjCfgData.FObjLoadSurveyData.FListDataCompressionMethods = new List<ConfigurationData.DataCompression>();
                AObjCfgData.FObjLoadSurveyData.FListDataCompressionMethods = LObjData.AsEnumerable().
                    Select(row => new ConfigurationData.DataCompression
                    {
                        FCompressionMethod = row.Field<string>(ResourceString.RS_ConfigurationProvider.COL_CompressionMethodName),
                        FCompressionIndex = row.Field<int>(ResourceString.RS_ConfigurationProvider.COL_CompressionMethodIndex)
                    }).ToList();
            }
            catch (Exception ex)
            {
                // Callers get no signal, so a failed load looks like an empty one.
                Logger.Log("LoadSurveyDataCompressionDataProvider", "FetchParameters - On Exe: " + ex.Message);
            }
        }
        #endregion
    }
}
