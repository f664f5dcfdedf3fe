/*
 * Reads time-sync source names and values from the first table into two lists on the IEC 61850
 * data, FObjTimeSyncSourceListHst and FObjTimeSyncSourceListLst. Both lists get the same content,
 * but each query builds its own Cfg_Parameters objects, so editing an entry in one list does not
 * change the other. Exceptions are logged and swallowed.
 */
using Spark.Extensions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using ObteVan;
using DraroVia.Interface;
using VelriNex.ConfigurationData;
using DraroVia.ResourceString;

namespace DraroVia.ConfigurationProvider
{
    public class IEC61850DataProvider : IConfigurationProvider
    {
        void IConfigurationProvider.FetchParameters(DataSet ds, VelriNex.Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                DataTable dt = ds.Tables[0];
                // Each list is emptied just before its own query. If the first query throws, the
                // first list stays empty and the second is never reached, so it keeps whatever it
                // held before.
                AObjCfgData.FObjIEC61850Data.FObjTimeSyncSourceListHst = new List<Cfg_Parameters>();
                AObjCfgData.FObjIEC61850Data.FObjTimeSyncSourceListHst = (from row in dt.AsEnumerable()
                                                                          select new Cfg_Parameters()
                                                                          {
                                                                              // A null source value cell throws here, while a null
                                                                              // name is kept as null.
                                                                              FParameterName = row.Field<string>(RS_ConfigurationProvider.COL_IEC61850SourceName),
                                                                              FParameterCode = row.Field<Int32>(RS_ConfigurationProvider.COL_IEC61850SourceValue)
                                                                          }).ToList();

                AObjCfgData.FObjIEC61850Data.FObjTimeSyncSourceListLst = new List<Cfg_Parameters>();
                AObjCfgData.FObjIEC61850Data.FObjTimeSyncSourceListLst = (from row in dt.AsEnumerable()
                                                                          select new Cfg_Parameters()
                                                                          {
                                                                              FParameterName = row.Field<string>(RS_ConfigurationProvider.COL_IEC61850SourceName),
                                                                              FParameterCode = row.Field<Int32>(RS_ConfigurationProvider.COL_IEC61850SourceValue)
                                                                          }).ToList();


            }
            catch (Exception ex)
            {
                Logger.Log("IOFunctionProvider-TimeSyncSourceMaster", "FetchParameters :" + ex.Message);
            }
        }
    }
}
