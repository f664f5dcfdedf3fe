/*
 * Builds the billing section of the configuration object from the first table of the data set. It
 * creates a new billing holder with an empty record list. It then splits the rows by sub-option
 * key into a start list (key 2) and an apply list (key 3), each entry pairing a description with a
 * parameter code. Rows with any other key are ignored. Any failure is logged and swallowed, so the
 * caller gets no exception and may find the holder only partly filled.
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
    public class BillingDataProvider : IConfigurationProvider
    {

        void IConfigurationProvider.FetchParameters(DataSet ds, Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                // Only the first table is read; a data set with no tables throws here and the
                // error goes to the log.
                DataTable dt = ds.Tables[0];

                //Billing Start
                AObjCfgData.FObjBillingDates = new Cfg_BillingData();
                AObjCfgData.FObjBillingDates.FObjListBillingrecord = new List<BillingRecord>();
                // Field<int> throws on a DBNull key or code, which abandons the rest of the method
                // and can leave both lists unset; a null description passes through as null.
                AObjCfgData.FObjBillingDates.FObjListBillingStart = (from obj in dt.AsEnumerable()
                                                                     where obj.Field<int>(RS_ConfigurationProvider.COL_SubOptionKey) == 2
                                                                     select new Cfg_Parameters()
                                                                     {
                                                                         FParameterName = obj.Field<string>(RS_ConfigurationProvider.COL_HoliDescription),

                                                                         FParameterCode = obj.Field<int>(RS_ConfigurationProvider.COL_ParameterCode)

                                                                     }).AsEnumerable().ToList();

                //Billing Apply
                AObjCfgData.FObjBillingDates.FObjListBillingApply = (from obj in dt.AsEnumerable()
                                                                     where obj.Field<int>(RS_ConfigurationProvider.COL_SubOptionKey) == 3
                                                                     select new Cfg_Parameters()
                                                                     {
                                                                         FParameterName = obj.Field<string>(RS_ConfigurationProvider.COL_HoliDescription),

                                                                         FParameterCode = obj.Field<int>(RS_ConfigurationProvider.COL_ParameterCode)

                                                                     }).AsEnumerable().ToList();
            }
            catch (Exception ex)
            {

                Logger.Log("BillingDataProvider", "FetchParameters - On Exe: " + ex.Message);

            }

        }
    }
}
