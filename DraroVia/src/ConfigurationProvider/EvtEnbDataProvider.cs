/*
 * Builds the event and alarm enable list of a configuration object from the first table of a
 * DataSet. Columns are qualified by table name for the detail, master and limit-master tables.
 * Every row becomes a Cfg_EventAlarms_Parameters, and its limit list is collected by rescanning
 * the whole table for rows with the same detail reference number. The result is then cut to one
 * entry per master reference number, keeping the first in table order. Errors are logged and
 * swallowed.
 */
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using DraroVia.Interface;
using Spark.Extensions;
using VelriNex;
using VelriNex.ConfigurationData;
using ObteVan;

namespace DraroVia.ConfigurationProvider
{
    public class EvtEnbDataProvider : IConfigurationProvider
    {
        /// <summary>
        /// Expects AObjCfgData to carry header data; a missing table, column or header makes the
        /// first lines throw into the catch.
        /// </summary>
        void IConfigurationProvider.FetchParameters(DataSet ds, Cfg_ConfigurationData AObjCfgData)
        {
            int EnbBit = 0;
            int SelBit = 0;

            try
            {
                DataTable dt = ds.Tables[0];
                int LClassTypeID = AObjCfgData.FObjHeaderData.FClassTypeID;
                CommonLibrary.SetDefaultBehaviourBits(ref EnbBit, ref SelBit, LClassTypeID);

                // The container and its empty record list are created before the query. After a
                // failed query, FObjEventEnable therefore exists with no records, and this method
                // does not assign FObjListEventEnb; nothing here adds records either.
                AObjCfgData.FObjEventEnable = new Cfg_EventEnable();
                AObjCfgData.FObjEventEnable.FObjListEventAlarmRecord = new List<EventAlarmRecord>();

                // Rows repeat a detail's columns once per limit, so a detail with two limits
                // yields two parameter entries, each carrying the same full limit list.
                List<Cfg_EventAlarms_Parameters> LObjTempEvtParamsList = (from obj in dt.AsEnumerable()
                                                                             select new Cfg_EventAlarms_Parameters
                                                                             {
                                                                                 // Nullable columns are read as int?, so a database
                                                                                 // null becomes null; the int and bool reads throw on
                                                                                 // a null cell, which aborts the whole fetch. The
                                                                                 // detail reference number feeds both FDetailCode and
                                                                                 // FParameterCode.
                                                                                 FParameterName = obj.Field<string>(ResourceString.RS_ConfigurationProvider.COL_EventAlarmName),
                                                                                 FEventCodeBit = obj.Field<int?>(ResourceString.RS_ConfigurationProvider.COL_EventCodeBit),
                                                                                 FAlarmCodeBit = obj.Field<int?>(ResourceString.RS_ConfigurationProvider.COL_AlarmCodeBit),
                                                                                 FAlarmOffset = obj.Field<int?>(ResourceString.RS_ConfigurationProvider.COL_AlarmOffset),
                                                                                 FCategory = obj.Field<string>(ResourceString.RS_ConfigurationProvider.COL_Category),
                                                                                 FDetailCode = obj.Field<int>(ResourceString.RS_ConfigurationProvider.Tb_EventAlarmDetail + "." + ResourceString.RS_ConfigurationProvider.COL_EvtAlarmDetRefNo),
                                                                                 FIsLimitApplicable = obj.Field<bool>(ResourceString.RS_ConfigurationProvider.COL_IsLimitApplicable),
                                                                                 FIsDelayApplicable = obj.Field<int>(ResourceString.RS_ConfigurationProvider.COL_IsDelayApplicable),
                                                                                 FIsDigitalOPApplicable = obj.Field<bool>(ResourceString.RS_ConfigurationProvider.COL_IsDigitalOPApplicable),
                                                                                 FIsEventLoggingApplicable = obj.Field<int>(ResourceString.RS_ConfigurationProvider.COL_IsEventLoggingApplicable),
                                                                                 FIsLED1Applicable = obj.Field<int>(ResourceString.RS_ConfigurationProvider.COL_IsLED1Applicable),
                                                                                 FIsLED2Applicable = obj.Field<int>(ResourceString.RS_ConfigurationProvider.COL_IsLED2Applicable),
                                                                                 FParameterCode = obj.Field<int>(ResourceString.RS_ConfigurationProvider.Tb_EventAlarmDetail + "." + ResourceString.RS_ConfigurationProvider.COL_EvtAlarmDetRefNo),
                                                                                 FMainParameterCode = obj.Field<int>(ResourceString.RS_ConfigurationProvider.Tb_EventAlarmMaster + "." + ResourceString.RS_ConfigurationProvider.COL_EvtAlarmMstRefNo),
                                                                                 FGroupDescription = obj.Field<string>(ResourceString.RS_ConfigurationProvider.COL_GroupDescription),
                                                                                 FIsBISEvent = obj.Field<bool>(ResourceString.RS_ConfigurationProvider.COL_IsBISEvent),
                                                                                 FEventAlarmLimitDetails = (from c in dt.AsEnumerable()
                                                                                                            where c.Field<int>(ResourceString.RS_ConfigurationProvider.Tb_EventAlarmDetail + "." + ResourceString.RS_ConfigurationProvider.COL_EvtAlarmDetRefNo) == obj.Field<int>(ResourceString.RS_ConfigurationProvider.Tb_EventAlarmDetail + "." + ResourceString.RS_ConfigurationProvider.COL_EvtAlarmDetRefNo) && c.Field<int?>(ResourceString.RS_ConfigurationProvider.Tb_EventAlarmLimitMaster + "." + ResourceString.RS_ConfigurationProvider.COL_EvtAlarmDetRefNo) != null
                                                                                                            orderby c.Field<string>(ResourceString.RS_ConfigurationProvider.COL_LimitType)
                                                                                                            select new EventAlarmLimitDetail()
                                                                                                            {
                                                                                                                // Only rows whose limit-master detail reference is
                                                                                                                // not null contribute, sorted by LimitType text. The
                                                                                                                // double columns are narrowed to float, so values
                                                                                                                // beyond float precision are rounded, and the rescan
                                                                                                                // costs one pass over the table per row.
                                                                                                                FDefaultValue = (float)c.Field<double>(ResourceString.RS_ConfigurationProvider.FDefaultValue),
                                                                                                                FMaxValue = (float)c.Field<double>(ResourceString.RS_ConfigurationProvider.FMaxValue),
                                                                                                                FMinValue = (float)c.Field<double>(ResourceString.RS_ConfigurationProvider.FMinValue),
                                                                                                                FResolutionAllowed = (float)c.Field<double>(ResourceString.RS_ConfigurationProvider.FResolutionAllowed),
                                                                                                                FLimitType = c.Field<string>(ResourceString.RS_ConfigurationProvider.COL_LimitType),
                                                                                                                FUnitValue = c.Field<string>(ResourceString.RS_ConfigurationProvider.COL_UnitValue),
                                                                                                                FOffsetSection = c.Field<int?>(ResourceString.RS_ConfigurationProvider.COL_OffsetSection)
                                                                                                            }).ToList()
                                                                             }).ToList();

                // GroupBy keeps keys in first-appearance order and First takes the earliest row of
                // each group. Example: master 10 with detail 101 (limits High and Low, two rows)
                // followed by detail 102 (one row) gives three entries but one survivor, detail
                // 101 with both limits; detail 102 is dropped.
                AObjCfgData.FObjEventEnable.FObjListEventEnb = LObjTempEvtParamsList.GroupBy(x => x.FMainParameterCode).Select(y => y.First()).ToList();                
            }
            catch (Exception Ex)
            {
                Logger.Log("EvtEnbDataProvider", "FetchParameters - On Exe: " + Ex.Message);
            }
        }
    }
}
