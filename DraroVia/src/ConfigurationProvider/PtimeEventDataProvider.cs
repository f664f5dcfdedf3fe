/*
 * Converts every row of the first DataSet table into an event parameter for the Ptime data and
 * reads each row's default behaviour as a bit mask. Two bit positions, chosen from the header's
 * class type, decide each event's flags, and failures are logged rather than thrown.
 */
namespace DraroVia.ConfigurationProvider
{
    using VelriNex.ConfigurationData;
    using DraroVia.Interface;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;
    using DraroVia.ResourceString;
    using Spark.Extensions;
    using ObteVan;

    public class PtimeEventDataProvider : IConfigurationProvider
    {
        void IConfigurationProvider.FetchParameters(DataSet ds, VelriNex.Cfg_ConfigurationData AObjCfgData)
        {
            // Both positions start at 0; if SetDefaultBehaviourBits leaves them unchanged, bit 0
            // drives selection and enabling alike.
            int EnbBit = 0, SelBit = 0;
            try
            {
                DataTable table = ds.Tables[0];
                int ClassTypeID = AObjCfgData.FObjHeaderData.FClassTypeID;
                // Example: with SelBit 1 and EnbBit 2, a default behaviour of 6 (binary 110) makes
                // the event selected, highlighted and enabled, while 4 makes it enabled only.
                CommonLibrary.SetDefaultBehaviourBits(ref EnbBit, ref SelBit, ClassTypeID);
                // Any existing Ptime data is replaced; PtimeTypeDataProvider writes into this
                // object without creating it.
                AObjCfgData.FObjPtimeData = new Cfg_PtimeData();
                //Event List
                AObjCfgData.FObjPtimeData.FObjListPtimeEvts =
                        table.AsEnumerable().Select(obj => new Cfg_Parameters()
                        {
                            FParameterName = obj.Field<string>(RS_ConfigurationProvider.COL_EventName),
                            FParameterCode = obj.Field<int>(RS_ConfigurationProvider.COL_EventCodeBit),
                            FDefaultBehaviour = obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour),
                            FIsSelected = (((obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour)) >> SelBit) & 1) == 1 ? true : false,
                            FIsHighLighted = (((obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour)) >> SelBit) & 1) == 1 ? true : false,
                            FIsEnabled = (((obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour)) >> EnbBit) & 1) == 1 ? true : false
                        }).AsEnumerable().ToList();
            }
            catch(Exception ex)
            {
                Logger.Log("PtimeEventDataProvider", "FetchParameters - On Exe: " + ex.Message);
            }
        }
    }
}
