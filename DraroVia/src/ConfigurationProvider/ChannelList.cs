/*
 * Copies rows from the first table of a query result into the power-quality event part of a
 * configuration object, with one provider class per result set. ChannelList creates a fresh
 * FObjPowerQualityEvent and fills its waveform and RMS channel lists. EventData and ChannelCount
 * write into whatever FObjPowerQualityEvent already holds, so ChannelList has to run before them,
 * or their lists are lost when it replaces the object. Each provider catches any exception, logs
 * only its message, and keeps whatever it assigned before the failure.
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
    /// Builds the channel lists by replacing the whole power-quality event object, so anything
    /// stored in the previous object is discarded.
    /// </summary>
    public class ChannelList : IConfigurationProvider
    {
        #region Interface Implementation
        void IConfigurationProvider.FetchParameters(DataSet ds, Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                // Throws if the data set has no tables; the catch below logs this, and only steps
                // already done remain applied.
                DataTable dt = ds.Tables[0];
                AObjCfgData.FObjPowerQualityEvent = new ConfigurationData.Cfg_PowerQualityEvent();
                AObjCfgData.FObjPowerQualityEvent.FWaveformPowerQualityChannels = new List<ConfigurationData.PowerQualityChannels>();

                // Each row becomes one channel. A null in an int column makes Field<int> throw, so
                // this assignment is skipped and the empty list set just above stays.
                AObjCfgData.FObjPowerQualityEvent.FWaveformPowerQualityChannels = dt.AsEnumerable()
                               .Select(obj => new ConfigurationData.PowerQualityChannels
                               {
                                   FChannelName = obj.Field<string>(RS_ConfigurationProvider.COL_ChannelName),
                                   FChannelMstRefNo = obj.Field<int>(RS_ConfigurationProvider.COL_ChannelBitMaskMstRefNo),
                                   ParameterCode = obj.Field<int>(RS_ConfigurationProvider.COL_ParameterCode)
                               }).ToList();


                // Reads the same rows and columns as the waveform list, but a second ToList builds
                // separate channel objects, so editing one list does not change the other.
                AObjCfgData.FObjPowerQualityEvent.FRMSPowerQualityChannels = dt.AsEnumerable()
               .Select(obj => new ConfigurationData.PowerQualityChannels
               {
                   FChannelName = obj.Field<string>(RS_ConfigurationProvider.COL_ChannelName),
                   FChannelMstRefNo = obj.Field<int>(RS_ConfigurationProvider.COL_ChannelBitMaskMstRefNo),
                   ParameterCode = obj.Field<int>(RS_ConfigurationProvider.COL_ParameterCode)
               }).ToList();
            }
            catch (Exception Ex)
            {
                // Only the message is logged and the exception is not rethrown, so the caller
                // cannot tell whether the lists are empty or partly set.
                Logger.Log("DSTDateProvider", "FetchParameters" + " - On Exe: " + Ex.Message);
            }
            finally
            { }
        }

        #endregion
    }

    /// <summary>
    /// Fills the event list inside the existing power-quality event object, leaving its channel and
    /// logger lists untouched.
    /// </summary>
    public class EventData : IConfigurationProvider
    {
        #region Interface Implementation
        void IConfigurationProvider.FetchParameters(DataSet ds, Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                DataTable dt = ds.Tables[0];
                // Throws a NullReferenceException, caught below, when FObjPowerQualityEvent is
                // null.
                AObjCfgData.FObjPowerQualityEvent.FPowerQualityEvent = new List<ConfigurationData.PowerQualityEvents>();
                AObjCfgData.FObjPowerQualityEvent.FPowerQualityEvent = dt.AsEnumerable()
                               .Select(obj => new ConfigurationData.PowerQualityEvents
                               {
                                   FEventName = obj.Field<string>(RS_ConfigurationProvider.COL_EventName),
                                   ParameterCode = obj.Field<int>(RS_ConfigurationProvider.COL_ParameterCode),
                                   AlarmCodeDigitalIO = obj.Field<int>(RS_ConfigurationProvider.COL_AlarmCodeDigitalIO)
                               }).ToList();
            }
            catch (Exception Ex)
            {
                Logger.Log("DSTDateProvider", "FetchParameters" + " - On Exe: " + Ex.Message);
            }
            finally
            { }
        }

        #endregion
    }

    /// <summary>
    /// Builds one logger entry per row, holding a channel count and cycle limits.
    /// </summary>
    public class ChannelCount : IConfigurationProvider
    {
        #region Interface Implementation
        void IConfigurationProvider.FetchParameters(DataSet ds, Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                DataTable dt = ds.Tables[0];
                AObjCfgData.FObjPowerQualityEvent.FPowerQualityLoggers = new List<ConfigurationData.PowerQualityLoggers>();

                // Min, max and default cycle values come from the row, but every entry starts with
                // SelectedCycleValue 0 whatever the row holds.
                AObjCfgData.FObjPowerQualityEvent.FPowerQualityLoggers = dt.AsEnumerable()
               .Select(obj => new ConfigurationData.PowerQualityLoggers
               {
                   ChannelCount = obj.Field<int>(RS_ConfigurationProvider.COL_ChanelCount),
                   CycleDefaultValue = obj.Field<int>(RS_ConfigurationProvider.COL_CycleDefaultValue),
                   MinCycleValue = obj.Field<int>(RS_ConfigurationProvider.COL_MinCycleValue),
                   MaxCycleValue = obj.Field<int>(RS_ConfigurationProvider.COL_MaxCycleValue),
                   SelectedCycleValue = 0,
               }).ToList();
            }
            catch (Exception Ex)
            {
                Logger.Log("DSTDateProvider", "FetchParameters" + " - On Exe: " + Ex.Message);
            }
            finally
            { }
        }

        #endregion
    }
}
