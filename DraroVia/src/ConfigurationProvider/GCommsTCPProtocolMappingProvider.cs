/*
 * Loads the TCP protocol mapping list of the G-comms data from the first table of a DataSet,
 * pairing each protocol name with its mapping code, and logs and swallows any error.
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
    public class GCommsTCPProtocolMappingProvider : IConfigurationProvider
    {
        void IConfigurationProvider.FetchParameters(DataSet ds, Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                DataTable dt = ds.Tables[0];
                // If the query throws, this empty list is what remains on the G-comms data.
                AObjCfgData.FObjGCommsData.FObjListTCPProtocolMapping = new List<TCPProtocolMappingMaster>();
                AObjCfgData.FObjGCommsData.FObjListTCPProtocolMapping = (from obj in dt.AsEnumerable()
                                                               select new TCPProtocolMappingMaster()
                                                                 {
                                                                     // The mapping code is read as text, so a numeric
                                                                     // column in the table makes Field<string> throw and
                                                                     // the fetch ends in the catch.
                                                                     FProtocolName = obj.Field<string>(ResourceString.RS_ConfigurationProvider.COL_ProtocolName),
                                                                     FTCPMappingCode = obj.Field<string>(ResourceString.RS_ConfigurationProvider.COL_TCPMappingCode),                                                                   
                                                                 }).ToList();                
            }
            catch (Exception Ex)
            {
                Logger.Log("GCommsTCPProtocolMappingProvider", "FetchParameters - On Exe: " + Ex.Message);
            }
        }
    }
}
