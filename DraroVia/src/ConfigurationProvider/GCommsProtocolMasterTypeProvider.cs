/*
 * Loads the protocol master list of the G-comms data from the first table of a DataSet, one name
 * and protocol-code pair per row in table order, logging and swallowing any error.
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
    public class GCommsProtocolMasterTypeProvider : IConfigurationProvider
    {
        void IConfigurationProvider.FetchParameters(DataSet ds, Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                DataTable dt = ds.Tables[0];
                // Replaced at once by the query result; it matters only when the query throws,
                // leaving an empty list instead of an earlier one.
                AObjCfgData.FObjGCommsData.FObjProtocolMasterList = new List<Cfg_Parameters>();
                AObjCfgData.FObjGCommsData.FObjProtocolMasterList = (from obj in dt.AsEnumerable()
                                                                     select new Cfg_Parameters()
                                                               {
                                                                   // Unlike the protocol type list, no DefaultBehaviour
                                                                   // or channel columns are read here.
                                                                   FParameterName = obj.Field<string>(ResourceString.RS_ConfigurationProvider.COL_ProtocolName),
                                                                   FParameterCode = obj.Field<int>(ResourceString.RS_ConfigurationProvider.COL_ProtocolCode),                                                                   
                                                               }).ToList();

            }
            catch (Exception Ex)
            {
                Logger.Log("GCommsProtocolMasterTypeProvider", "FetchParameters - On Exe: " + Ex.Message);
            }
        }
    }
}
