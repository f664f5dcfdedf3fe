/*
 * Turns each row of the first table into a data communication parameter whose flags come from bits
 * of its default behaviour value. The bit positions depend on the class type and are looked up
 * before any row is read. For supported sub-product type 2, code 0 entries are then dropped.
 * Errors are logged and never passed to the caller.
 */
using Spark.Extensions;
using System;
using System.Linq;
using System.Data;

using ObteVan;
using DraroVia.Interface;
using VelriNex.ConfigurationData;
using DraroVia.ResourceString;

namespace DraroVia.ConfigurationProvider
{
    /// <summary>
    /// Loads the data communication options, with flags derived from the default behaviour bits for
    /// this class type.
    /// </summary>
    public class DataCommunicationDataProvider : IConfigurationProvider
    {
        /// <summary>
        /// A failure is only logged, so the caller cannot tell a failed load from an empty one.
        /// </summary>
        void IConfigurationProvider.FetchParameters(DataSet ds, VelriNex.Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                // Both positions start at 0 and are set through ref by SetDefaultBehaviourBits, so
                // that call must run before the query.
                int EnbBit = 0, SelBit = 0;
                // Only the first table is read, and a DataSet with no tables throws into the
                // catch.
                DataTable dt = ds.Tables[0];
                int classTypeID = AObjCfgData.FObjHeaderData.FClassTypeID;
                CommonLibrary.SetDefaultBehaviourBits(ref EnbBit, ref SelBit, classTypeID);
                // A new container replaces any previous one, so earlier communication settings are
                // discarded even if the query below fails.
                AObjCfgData.FObjDataCOmmunication = new Cfg_DataCommunicationData();

                // Example: with behaviour 5 (binary 101), SelBit 2 and EnbBit 1, (5>>2)&1 is 1 so
                // the entry is selected, and (5>>1)&1 is 0 so it is disabled.
                AObjCfgData.FObjDataCOmmunication.FObjListParameters = (from obj in dt.AsEnumerable()
                                                                        select new Cfg_Parameters()
                                                                        {
                                                                            // Highlighted reads the same bit as selected, so the
                                                                            // two start equal, and a DBNull in an int column
                                                                            // aborts the whole list.
                                                                            FParameterName = obj.Field<string>(RS_ConfigurationProvider.COL_DataCommunicationValue),
                                                                            FParameterCode = obj.Field<Int32>(RS_ConfigurationProvider.COL_ParameterCode),
                                                                            FDefaultBehaviour = obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour),
                                                                            FIsSelected = ((obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour) >> SelBit) & 1) == 1,

                                                                            FIsHighLighted = ((obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour) >> SelBit) & 1) == 1,
                                                                            FIsEnabled = ((obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour) >> EnbBit) & 1) == 1
                                                                        }).ToList();

                // For sub-product type 2, entries with parameter code 0 are not offered and are
                // removed after loading.
                if (AObjCfgData.FObjHeaderData.FSubProductSupported == true && AObjCfgData.FObjHeaderData.FSubProductTypeID == 2)
                {
                    // The filter runs on the finished list.
                    AObjCfgData.FObjDataCOmmunication.FObjListParameters.RemoveAll(c => c.FParameterCode == 0);
                }

            }
            catch (Exception ex)
            {
                // Only the message is logged, not the stack trace.
                Logger.Log("DataCommunicationDataProvider", "FetchParameters - On Exe: " + ex.Message);
            }
        }
    }
}
