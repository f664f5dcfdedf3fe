/*
 * Fills the G-comms baud-rate list from the first table of a DataSet and then picks a default
 * baud-rate name for each of three channels. FetchParameters builds the list, and only on success
 * calls AssignDefaultValue, which reads that list through ChannelDefaultValue; the list must
 * therefore be assigned first. FObjGCommsData must already exist, since nothing here creates it.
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
    public class GCommsBaudRateProvider : IConfigurationProvider
    {
        void IConfigurationProvider.FetchParameters(DataSet ds, Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                DataTable dt = ds.Tables[0];
                AObjCfgData.FObjGCommsData.FObjListBaudRate = (from obj in dt.AsEnumerable()
                                                               select new Cfg_Parameters
                                                               {
                                                                   // Channel type and sub-option key are copied onto
                                                                   // each entry but are not used by the default lookup
                                                                   // below.
                                                                   FParameterName = obj.Field<string>(ResourceString.RS_ConfigurationProvider.COL_BaudRate),
                                                                   FDefaultBehaviour = obj.Field<int>(ResourceString.RS_ConfigurationProvider.COL_DefaultBehaviour),
                                                                   FParameterCode = obj.Field<int>(ResourceString.RS_ConfigurationProvider.COL_BaudRateCode),
                                                                   FChannelTypeCode = obj.Field<int>(ResourceString.RS_ConfigurationProvider.COL_ChannelTypeSupported),
                                                                   FSuboptionkey = obj.Field<int>(ResourceString.RS_ConfigurationProvider.COL_SubOptionKey) //For Suboption DefaultValue 
                                                               }).ToList();
                // Skipped when the query throws, so the channel defaults keep whatever values they
                // had.
                AssignDefaultValue(AObjCfgData);
            }
            catch (Exception Ex)
            {
                Logger.Log("GCommsBaudRateProvider", "FetchParameters - On Exe: " + Ex.Message);
            }
        }

        private void AssignDefaultValue(Cfg_ConfigurationData AObjCfgData)
        {
            // Each channel lookup catches its own failure, so a channel with no default row gets
            // an empty string without stopping the others.
            try
            {
                // Channel codes 1, 2 and 3 are the channels' sub-option keys; a row is a
                // channel's default when its DefaultBehaviour equals that key.
                AObjCfgData.FObjGCommsData.FBaudRateChnA = ChannelDefaultValue(AObjCfgData, 1);
                AObjCfgData.FObjGCommsData.FBaudRateChnB = ChannelDefaultValue(AObjCfgData, 2);
                AObjCfgData.FObjGCommsData.FBaudRateChnC = ChannelDefaultValue(AObjCfgData, 3);
            }
            catch (Exception Ex)
            {
                Logger.Log("GCommsBaudRateProvider", "AssignDefaultValue - On Exe: " + Ex.Message);
            }
        }

        /// <summary>
        /// Returns the name of the first row whose DefaultBehaviour equals Code, in table order.
        /// If there is no such row, First throws, the error is logged and an empty
        /// string is returned.
        /// </summary>
        private string ChannelDefaultValue(Cfg_ConfigurationData AObjCfgData, int Code)
        {
            string name = "";
            try
            {
                // Example: rows 9600 (DefaultBehaviour 1), 19200 (2) and 38400 (1) give channel A
                // "9600", channel B "19200" and channel C an empty string.
                name = AObjCfgData.FObjGCommsData.FObjListBaudRate.Where(q => q.FDefaultBehaviour == Code).Select(q => q.FParameterName).First();
            }
            catch (Exception Ex)
            {
                Logger.Log("GCommsBaudRateProvider", "ChannelDefaultValue - On Exe: " + Ex.Message);
            }
            return name;
        }
    }
}
