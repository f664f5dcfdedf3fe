/*
 * Two providers load the EN50160 power quality report settings. The report type provider creates a
 * new container and maps each row of its first table to a parameter holding a voltage type name
 * and a report reference code. It then marks the first parameter as selected. The week day
 * provider fills the week day list on that same container with a name and code per row. Both work
 * only through the shared Cfg_ConfigurationData, and both log their errors without rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DraroVia.Interface;
using VelriNex;
using VelriNex.ConfigurationData;
using DraroVia.ResourceString;
using Spark.Extensions;

namespace DraroVia.ConfigurationProvider
{
    /// <summary>
    /// Replaces the power quality container and fills its report types; the first type is marked
    /// selected.
    /// </summary>
    public class EN50160ProviderReportType : IConfigurationProvider
    {
        void IConfigurationProvider.FetchParameters(DataSet ds, Cfg_ConfigurationData AObjCfgData)
        {


            try
            {



                DataTable dt = ds.Tables[0];
                // Replacing FObjEN50160 also drops any week day list loaded earlier, so the week
                // day provider has to run after this one.
                AObjCfgData.FObjEN50160 = new Cfg_PowerQualityEN50160();
                AObjCfgData.FObjEN50160.FObjListReportType = new List<Cfg_Parameters>();

                // This replaces the empty list assigned just above.
                AObjCfgData.FObjEN50160.FObjListReportType = (from obj in dt.AsEnumerable()
                                                              select new Cfg_Parameters()
                                                              {
                                                                  // If a reference value is null, Field<int> throws.
                                                                  // The query result is then never assigned, and the
                                                                  // list stays the empty one set above.
                                                                  FParameterName = obj.Field<string>(RS_ConfigurationProvider.COL_VoltageType),
                                                                  FParameterCode = obj.Field<int>(RS_ConfigurationProvider.Tb_EN50160ReportCodeMaster + "." + RS_ConfigurationProvider.COL_ReportMstRefNo),
                                                              }).AsEnumerable().ToList();

                // An empty table makes index 0 throw; the exception is logged and the list stays
                // empty with nothing selected.
                AObjCfgData.FObjEN50160.FObjListReportType[0].FIsSelected = true;
               

                

            }
             catch (Exception E)
            {
                // Only the exception message is logged, and the caller is not told that loading
                // failed.
                Logger.Log("DSTDateProvider", "FetchParameters - On Exe: " + E.Message);

            }

        }
    }
    /// <summary>
    /// Must run after EN50160ProviderReportType, which creates FObjEN50160; otherwise the
    /// assignment throws and is only logged.
    /// </summary>
    public class EN50160ProviderWeekDay : IConfigurationProvider
    {
         void IConfigurationProvider.FetchParameters(DataSet ds, Cfg_ConfigurationData AObjCfgData)
        {
            try
            {



                DataTable dt = ds.Tables[0];
                // If the query below throws, this empty list remains, so readers see no week days
                // rather than an older list.
                AObjCfgData.FObjEN50160.FObjReportWeekDay = new List<WeekDay>();

                AObjCfgData.FObjEN50160.FObjReportWeekDay = (from obj in dt.AsEnumerable()
                                                             select new WeekDay()
                                                             {
                                                                 // Rows become week days in table order. No entry is
                                                                 // marked selected here.
                                                                 DayofWeek=obj.Field<string>(RS_ConfigurationProvider.COL_WeekDay),
                                                                 WeekDayCode=obj.Field<int>(RS_ConfigurationProvider.COL_WeekDayCode),
                                                                
                                                             }).AsEnumerable().ToList();

            }
            catch (Exception E)
            {
                // Errors are logged and swallowed like those in the report type provider.
                Logger.Log("LoadSurveySIPDataProvider", "FetchParameters - On Exe: " + E.Message);

            }
        }
    }

}
