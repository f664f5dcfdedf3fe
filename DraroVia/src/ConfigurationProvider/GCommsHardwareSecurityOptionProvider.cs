/*
 * Copies the hardware access levels from the first table of a DataSet into the G-comms data as
 * name and bit-code pairs, logging and swallowing any error.
 */
using System;
using System.Linq;
using System.Data;
using DraroVia.Interface;
using VelriNex;
using VelriNex.ConfigurationData;
using Spark.Extensions;
using System.Collections.Generic;

namespace DraroVia.ConfigurationProvider
{
    public class GCommsHardwareSecurityOptionProvider : IConfigurationProvider
    {
        void IConfigurationProvider.FetchParameters(DataSet ds, Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                DataTable dt = ds.Tables[0];
                // The empty list is replaced by the query result, but if the query throws it
                // remains, so callers see an empty list rather than an earlier one.
                AObjCfgData.FObjGCommsData.FObjHWSecuritylevelsList = new List<Cfg_Parameters>();
                AObjCfgData.FObjGCommsData.FObjHWSecuritylevelsList = (from obj in dt.AsEnumerable()
                                                                       select new Cfg_Parameters()
                                                               {
                                                                   // Only the title and the access-level bit are set;
                                                                   // other Cfg_Parameters fields keep their defaults.
                                                                   FParameterName = obj.Field<string>(ResourceString.RS_ConfigurationProvider.COL_HWAccessLevelTitle),
                                                                   FParameterCode = obj.Field<int>(ResourceString.RS_ConfigurationProvider.COL_HWAccessLevelBit),                                                                   
                                                               }).ToList();
            }
            catch (Exception Ex)
            {
                Logger.Log("GCommsHardwareSecurityOptionProvider", "FetchParameters - On Exe: " + Ex.Message);
            }
        }
    }
}
