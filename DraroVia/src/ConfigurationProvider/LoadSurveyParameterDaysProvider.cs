/*
 * Fills the parameter-days details of load-survey loggers 1 and 2 from the first table, but only
 * when the meter type is 4. Both dictionary entries are first given one shared empty list, so for
 * any other meter type both loggers end up with that empty list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using VelriNex;
using ConfigurationData = VelriNex.ConfigurationData;
using DraroVia.Interface;
using DraroVia.ResourceString;
using Spark.Extensions;

namespace DraroVia.ConfigurationProvider
{
    public class LoadSurveyParameterDaysProvider : IConfigurationProvider
    {

        #region Interface Implementation

        /// <summary>
        /// Interface method implentation to Fetch Different Configuration Data Parameters
        /// </summary>
        /// <param name="ds">DataSet which holds the Returned result data</param>
        /// <param name="AObjCfgData">Instance of Cfg_ConfigurationData to which data has to be assigned</param>
        public void FetchParameters(DataSet ds, Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                DataTable dt = ds.Tables[0];

                // The chained assignment puts the same list instance on both loggers, so a change
                // made through one is seen through the other. A missing key 1 or 2 throws
                // KeyNotFoundException, which is logged.
                AObjCfgData.FObjLoadSurveyData.dicLoggerData[1].FObjLisParamDayDetails = AObjCfgData.FObjLoadSurveyData.dicLoggerData[2].FObjLisParamDayDetails = new List<ConfigurationData.HeaderSIPParameterDaysDetail>();

                // Only meter type 4 has a case here; every other value skips the copy.
                switch (AObjCfgData.FObjMasterConfig.DLMSMeterType)
                {
                    case 4:
                        // Again one list is shared by both loggers. Each row supplies SIP, min,
                        // max and parameter-days values, and a null in any of these int columns
                        // throws before the assignment, leaving the shared empty list in place.
                        AObjCfgData.FObjLoadSurveyData.dicLoggerData[1].FObjLisParamDayDetails = AObjCfgData.FObjLoadSurveyData.dicLoggerData[2].FObjLisParamDayDetails =
                                    dt.AsEnumerable().Select(res => new ConfigurationData.HeaderSIPParameterDaysDetail
                                    {
                                        FSIP = res.Field<int>(RS_ConfigurationProvider.COL_SIPLogger),
                                        FMinDays = res.Field<int>(RS_ConfigurationProvider.COL_MinParameter),
                                        FMaxDays = res.Field<int>(RS_ConfigurationProvider.COL_MaxParameter),
                                        FNoOfParameterDays = res.Field<int>(RS_ConfigurationProvider.COL_ParameterDays),
                                    }).ToList();
                        break;

                }
            }
            catch (Exception Ex)
            {
                Logger.Log("LoadSurveyParameterDaysProvider", "FetchParameters" + " - On Exe: " + Ex.Message);
            }
            finally
            { }
        }
        #endregion

    }
}
