/*
 * Splits one table of supply limits into LV, MV and HV lists by the text in the amplitude-type
 * column, copying each row's feature, limits, periods and acceptance. A row lands in a list only
 * when its type is exactly "EN50160LV", "EN50160MV" or "EN50160HV". The comparison is ordinal and
 * case-sensitive, so rows with other or null types are dropped from all three lists. The numeric
 * columns are read as nullable, so database nulls stay null instead of throwing.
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
    /// <summary>
    /// Fills the three EN50160 supply-characteristic lists on FObjEN50160 and gives the custom list
    /// an empty value.
    /// </summary>
    public class EN50160ProviderSupplyCharacteristic : IConfigurationProvider
    {
        #region Interface Implementation

        void IConfigurationProvider.FetchParameters(DataSet ds, Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                // If the data set has no tables, the exception is logged and every list keeps its
                // prior value.
                DataTable dt = ds.Tables[0];


                AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsLV = new List<ConfigurationData.SupplyCharateristics>();


                // Example: a row typed "EN50160LV" with LimitFirst 10.0 and a null LimitSecond
                // becomes an LV entry with LimitFirst 10f and LimitSecond null. Each filter scans
                // the whole table, so the table is read once per list.
                AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsLV = dt.AsEnumerable().Where(obj => obj.Field<string>(RS_ConfigurationProvider.COL_AmplitudeType) == "EN50160LV").Select(obj => new ConfigurationData.SupplyCharateristics
                {
                    AmplitudeType = obj.Field<string>(RS_ConfigurationProvider.COL_AmplitudeType),
                    Feature = obj.Field<string>(RS_ConfigurationProvider.COL_Feature),
                    LimitFirst = (float?)obj.Field<Double?>(RS_ConfigurationProvider.COL_LimitFirst),
                    LimitSecond =(float?)obj.Field<Double?>(RS_ConfigurationProvider.COL_LimitSecond),
                    MeasuringPeriod =obj.Field<int?>(RS_ConfigurationProvider.COL_MeasuringPeriod),
                    Acceptance =(float?)obj.Field<Double?>(RS_ConfigurationProvider.COL_Acceptance),
                    MonitoringPeriod =obj.Field<string>(RS_ConfigurationProvider.COL_MonitoringPeriod),
                }).ToList();






                AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsMV = new List<ConfigurationData.SupplyCharateristics>();


                // Same copy as the LV list, keeping only rows typed "EN50160MV".
                AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsMV = dt.AsEnumerable().Where(obj => obj.Field<string>(RS_ConfigurationProvider.COL_AmplitudeType) == "EN50160MV").Select(obj => new ConfigurationData.SupplyCharateristics
                {
                    AmplitudeType = obj.Field<string>(RS_ConfigurationProvider.COL_AmplitudeType),
                    Feature = obj.Field<string>(RS_ConfigurationProvider.COL_Feature),
                    LimitFirst = (float?)obj.Field<Double?>(RS_ConfigurationProvider.COL_LimitFirst),
                    LimitSecond = (float?)obj.Field<Double?>(RS_ConfigurationProvider.COL_LimitSecond),
                    MeasuringPeriod = obj.Field<int?>(RS_ConfigurationProvider.COL_MeasuringPeriod),
                    Acceptance = (float?)obj.Field<Double?>(RS_ConfigurationProvider.COL_Acceptance),
                    MonitoringPeriod = obj.Field<string>(RS_ConfigurationProvider.COL_MonitoringPeriod),
                }).ToList();




                AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsHV = new List<ConfigurationData.SupplyCharateristics>();


                // Same copy again for rows typed "EN50160HV"; if this step throws, the LV and MV
                // lists stay filled.
                AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsHV = dt.AsEnumerable().Where(obj => obj.Field<string>(RS_ConfigurationProvider.COL_AmplitudeType) == "EN50160HV").Select(obj => new ConfigurationData.SupplyCharateristics
                {
                    AmplitudeType = obj.Field<string>(RS_ConfigurationProvider.COL_AmplitudeType),
                    Feature = obj.Field<string>(RS_ConfigurationProvider.COL_Feature),
                    LimitFirst = (float?)obj.Field<Double?>(RS_ConfigurationProvider.COL_LimitFirst),
                    LimitSecond = (float?)obj.Field<Double?>(RS_ConfigurationProvider.COL_LimitSecond),
                    MeasuringPeriod = obj.Field<int?>(RS_ConfigurationProvider.COL_MeasuringPeriod),
                    Acceptance = (float?)obj.Field<Double?>(RS_ConfigurationProvider.COL_Acceptance),
                    MonitoringPeriod = obj.Field<string>(RS_ConfigurationProvider.COL_MonitoringPeriod),
                }).ToList();


                // A new empty list with no rows copied, so the custom list is non-null after a
                // successful run.
                AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsCustom = new List<ConfigurationData.SupplyCharateristics>();



            }
            catch (Exception Ex)
            {
                // Only the message is logged; lists built before the failure keep their rows.
                Logger.Log("LoadSurveySIPDataProvider", "FetchParameters" + " - On Exe: " + Ex.Message);
            }
            finally
            { }
        }

        #endregion
    }
}
