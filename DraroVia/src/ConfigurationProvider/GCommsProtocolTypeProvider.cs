/*
 * Loads the G-comms protocol list from the first table of a DataSet, logging and swallowing any
 * error. Each row supplies default behaviour, channel type, sub-option key and order.
 * AssignDefaultValue picks a default protocol name for channels A, B, C and two TCP channels by
 * testing one bit of each row's DefaultBehaviour through GetDefaultProtocolName.
 */
using System;
using System.Linq;
using System.Data;
using VelriNex;
using VelriNex.ConfigurationData;
using DraroVia.Interface;
using Spark.Extensions;

namespace DraroVia.ConfigurationProvider
{
    public class GCommsProtocolTypeProvider : IConfigurationProvider
    {
        void IConfigurationProvider.FetchParameters(DataSet ds, Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                DataTable dt = ds.Tables[0];
                AObjCfgData.FObjGCommsData.FObjListProtocol = (from obj in dt.AsEnumerable()
                                                               select new Cfg_Parameters
                                                               {
                                                                   // Table order is kept; FSuboptionOrder is read, but
                                                                   // the list is not sorted by it.
                                                                   FParameterName = obj.Field<string>(ResourceString.RS_ConfigurationProvider.COL_ProtocolName),
                                                                   FDefaultBehaviour = obj.Field<int>(ResourceString.RS_ConfigurationProvider.COL_DefaultBehaviour),
                                                                   FParameterCode = obj.Field<int>(ResourceString.RS_ConfigurationProvider.COL_ProtocolCode),
                                                                   FChannelTypeCode = obj.Field<int>(ResourceString.RS_ConfigurationProvider.COL_ChannelTypeSupported),
                                                                   FSuboptionkey = obj.Field<int>(ResourceString.RS_ConfigurationProvider.COL_SubOptionKey),//For Suboption DefaultValue
                                                                   FSuboptionOrder = obj.Field<int>(ResourceString.RS_ConfigurationProvider.COL_SubOptionOrder)
                                                               }).ToList();
            }
            catch (Exception Ex)
            {
                Logger.Log("GCommsProtocolTypeProvider", "FetchParameters - On Exe: " + Ex.Message);
            }
        }

        private void AssignDefaultValue(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                // Channel codes are single bits (1, 2, 4, 8, 16), so one row can be the default
                // for several channels at once.
                AObjCfgData.FObjGCommsData.FProtocolChnA = GetDefaultProtocolName(AObjCfgData, 1);
                AObjCfgData.FObjGCommsData.FProtocolChnB = GetDefaultProtocolName(AObjCfgData, 2);
                AObjCfgData.FObjGCommsData.FProtocolChnC = GetDefaultProtocolName(AObjCfgData, 4);
                AObjCfgData.FObjGCommsData.FProtocolChnTCP1 = GetDefaultProtocolName(AObjCfgData, 8);
                AObjCfgData.FObjGCommsData.FProtocolChnTCP2 = GetDefaultProtocolName(AObjCfgData, 16);
            }
            catch (Exception Ex)
            {
                Logger.Log("GCommsProtocolTypeProvider", "AssignDefaultValue - On Exe: " + Ex.Message);
            }
        }

        private string GetDefaultProtocolName(Cfg_ConfigurationData AObjCfgData, int ACode)
        {
            string name = "";
            try
            {                
                // Example: DefaultBehaviour 6 (4 plus 2) matches codes 2 and 4, making the row a
                // default for channels B and C but not A. The first matching row in list order
                // wins; with none, First throws, the error is logged and the empty name is
                // returned.
                name = AObjCfgData.FObjGCommsData.FObjListProtocol.Where(q => (q.FDefaultBehaviour & ACode) == ACode).Select(q => q.FParameterName).First();
            }
            catch (Exception Ex)
            {
                Logger.Log("GCommsProtocolTypeProvider", "GetDefaultProtocolName - On Exe: " + Ex.Message);
            }
            return name;
        }
    }
}
