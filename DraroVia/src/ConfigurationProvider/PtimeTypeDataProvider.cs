/*
 * Fills the Ptime type list of the configuration data from the first DataSet table and decodes
 * each row's default behaviour bits the same way as the event list. There is no exception
 * handling, so a missing table or column, or a null integer value, propagates to the caller.
 */
namespace DraroVia.ConfigurationProvider
{
    using VelriNex.ConfigurationData;
    using DraroVia.Interface;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;
    using DraroVia.ResourceString;
    using Spark.Extensions;
    using ObteVan;

    public class PtimeTypeDataProvider : IConfigurationProvider
    {
        void IConfigurationProvider.FetchParameters(DataSet ds, VelriNex.Cfg_ConfigurationData AObjCfgData)
        {
            int EnbBit = 0, SelBit = 0;
            DataTable table = ds.Tables[0];
            // FObjHeaderData must already be set, or this line throws.
            int ClassTypeID = AObjCfgData.FObjHeaderData.FClassTypeID;
            CommonLibrary.SetDefaultBehaviourBits(ref EnbBit, ref SelBit, ClassTypeID);
            // Writes into the existing FObjPtimeData without creating it, so that object must be
            // set before this call, as PtimeEventDataProvider does; only the type list is
            // replaced. As with events, a default behaviour of 6 with SelBit 1 and EnbBit 2 sets
            // all three flags.
            AObjCfgData.FObjPtimeData.FObjListPtimeType =
                                    table.AsEnumerable().Select(obj => new Cfg_Parameters()
                                    {
                                        FParameterName = obj.Field<string>(RS_ConfigurationProvider.COL_PtimeTypeValue),
                                        FParameterCode = obj.Field<int>(RS_ConfigurationProvider.COL_BitCode),
                                        FDefaultBehaviour = obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour),
                                        FIsSelected = (((obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour)) >> SelBit) & 1) == 1 ? true : false,
                                        FIsHighLighted = (((obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour)) >> SelBit) & 1) == 1 ? true : false,
                                        FIsEnabled = (((obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour)) >> EnbBit) & 1) == 1 ? true : false
                                    }).AsEnumerable().ToList();
        }
    }
}
