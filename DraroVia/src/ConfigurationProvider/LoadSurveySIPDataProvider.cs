/*
 * Copies every row's SIPValue, in table order and with duplicates kept, into logger 1's list and,
 * for DLMS meter types 1 and 4, into logger 2's list; failures are logged and swallowed.
 */
using Spark.Extensions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using VelriNex;
using static VelriNex.Cfg_ConfigurationData;
using VelriNex.ConfigurationData;
using DraroVia.Interface;
using ObteVan;
using DraroVia.ResourceString;
using static ObteVan.CommonLibrary;

namespace DraroVia.ConfigurationProvider
{
    public class LoadSurveySIPDataProvider : IConfigurationProvider
    {
        void IConfigurationProvider.FetchParameters(DataSet ds, Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                var _dtSource = ds.Tables[0];

                // Set empty first so that a query which throws, for example on a null SIPValue
                // cell read as int, leaves an empty list.
                AObjCfgData.FObjLoadSurveyData.dicLoggerData[1].FListSIPValues = new List<int>();
                AObjCfgData.FObjLoadSurveyData.dicLoggerData[1].FListSIPValues = _dtSource.AsEnumerable().Select(row => row.Field<int>(RS_ConfigurationProvider.COL_SIPValue)).ToList();

                var meterType = AObjCfgData.FObjMasterConfig.DLMSMeterType;
                // Logger 2 gets its own list from a second query, so the two lists are separate
                // objects; other meter types leave logger 2 untouched.
                if (meterType == 1 || meterType == 4)
                {
                    AObjCfgData.FObjLoadSurveyData.dicLoggerData[2].FListSIPValues = new List<int>();
                    AObjCfgData.FObjLoadSurveyData.dicLoggerData[2].FListSIPValues = _dtSource.AsEnumerable().Select(row => row.Field<int>(RS_ConfigurationProvider.COL_SIPValue)).ToList();
                }


            }
            catch (Exception ex)
            {
                Logger.Log("LoadSurveySIPDataProvider", string.Format("FetchParameters - On Exe: {0}", ex.Message));
            }
        }
    }
}
