/*
 * Reads week-day names and codes from the first table into a new IEEE 519 data object on the
 * configuration.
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
    public class IEEE519DataProvider : IConfigurationProvider
    {
        #region Interface Implementation

        void IConfigurationProvider.FetchParameters(DataSet ds, Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                DataTable dt = ds.Tables[0];

                // Replaces FObjIEEE519Data outright, so anything set on the previous object is
                // gone after this call; only the week-day list is filled here.
                AObjCfgData.FObjIEEE519Data = new ConfigurationData.Cfg_IEEE519Data();
                AObjCfgData.FObjIEEE519Data.FObjPQWeekDay = new List<ConfigurationData.PQWeekDay>();

                // Adds one entry per row, in table order. A null code throws, the exception is
                // logged, and the empty list set just above remains.
                AObjCfgData.FObjIEEE519Data.FObjPQWeekDay = dt.AsEnumerable()
               .Select(weekRow => new ConfigurationData.PQWeekDay
               {
                   sDayName = weekRow.Field<string>(RS_ConfigurationProvider.COL_WeekDay),
                   WeekDayCode = weekRow.Field<int>(RS_ConfigurationProvider.COL_WeekDayCode)
               }).ToList();

            }
            catch (Exception Ex)
            {
                Logger.Log("IEEE519DataProvider", "FetchParameters" + " - On Exe: " + Ex.Message);
            }
            finally
            { }
        }

        #endregion

    }
}
