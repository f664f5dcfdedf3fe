/*
 * Builds the power-quality event alarm list from the first table. Every row becomes an event, and
 * each event collects limit details from all rows whose bit-mask reference matches its own detail
 * reference. The events are then cut down to one per parameter code. The target list is reset to
 * empty first, so when the catch logs a failure the list is empty rather than holding older
 * content.
 */
using Spark.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using ObteVan;
using DraroVia.Interface;
using VelriNex.ConfigurationData;
using DraroVia.ResourceString;

namespace DraroVia.ConfigurationProvider
{
    public class EnableEventList : IConfigurationProvider
    {
        void IConfigurationProvider.FetchParameters(DataSet ds, VelriNex.Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                DataTable dt = ds.Tables[0];
                AObjCfgData.FObjPowerQualityEvent.ObjListPowerQualityEvent = new List<Cfg_PowerQualityEventAlarms_Parameters>();
                var EventList = (from obj in dt.AsEnumerable()
                                 select new Cfg_PowerQualityEventAlarms_Parameters()
                                  {
                                      EventName = obj.Field<string>(RS_ConfigurationProvider.COL_EventName),
                                      IsSlidingRefConfigured = false,
                                      FPowerQualityEventAlarmLimitDetails = (from c in dt.AsEnumerable()
                                                                             where c.Field<Int32>(RS_ConfigurationProvider.Tb_EventBitMask + "." + RS_ConfigurationProvider.COL_EventBitMaskMstRefNo) == obj.Field<Int32>(RS_ConfigurationProvider.Tb_EventBitMaskDetail + "." + RS_ConfigurationProvider.COL_EventBitMaskMstRefNo)
                                                                             orderby c.Field<string>(RS_ConfigurationProvider.COL_LimitType)
                                                                             select new PowerQualityEventAlarmLimitDetail()
                                                                             {
                                                                                 // The nullable reads let empty default, maximum and
                                                                                 // minimum cells pass through as null. The increment
                                                                                 // column is read as a plain double, so a null cell
                                                                                 // there throws and fails the whole list.
                                                                                 FDefaultValue = (float?)c.Field<double?>(RS_ConfigurationProvider.FDefaultValue),
                                                                                 FMaxValue = (float?)c.Field<double?>(RS_ConfigurationProvider.FMaxValue),
                                                                                 FMinValue = (float?)c.Field<double?>(RS_ConfigurationProvider.FMinValue),
                                                                                 FIncrementAllowed = (float)c.Field<double>(RS_ConfigurationProvider.COL_IncrementAllowed),
                                                                                 FLimitType = c.Field<string>(RS_ConfigurationProvider.COL_LimitType),
                                                                                 FUnitValue = c.Field<string>(RS_ConfigurationProvider.COL_UnitValue),

                                                                             }
                                              ).ToList(),
                                      ParameterCode=obj.Field<Int32>(RS_ConfigurationProvider.COL_ParameterCode),
                                      AlarmCodeDigitalIO=obj.Field<Int32>(RS_ConfigurationProvider.COL_AlarmCodeDigitalIO),
                                      FIsSelected=false
                                  }).ToList();
                // Grouping keeps the first event of each parameter code in table order and drops
                // the rest, together with their limit lists. Example: rows A and B with code 10
                // and row C with code 11 leave A and C.
                AObjCfgData.FObjPowerQualityEvent.ObjListPowerQualityEvent=(from x in EventList
                group x by x.ParameterCode into y
                select y.First()).ToList();
            }
            catch (Exception ex)
            {
                Logger.Log("EnableEventList", "FetchParameters - On Exe: " + ex.Message);
            }
        }


    }
}
