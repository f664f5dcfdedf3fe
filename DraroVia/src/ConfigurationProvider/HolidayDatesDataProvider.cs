/*
 * Builds the holiday section of the configuration object from the first table of the dataset. It
 * creates a new holiday container with an empty record list. It then copies rows into two
 * name/code lists chosen by their sub-option key: key 2 goes to FObjListDOWType and key 3 to
 * FObjListApplyType.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using VelriNex;
using VelriNex.ConfigurationData;
using DraroVia.Interface;
using Spark.Extensions;
using DraroVia.ResourceString;

namespace DraroVia.ConfigurationProvider
{
    public class HolidayDatesDataProvider : IConfigurationProvider
    {
        /// <summary>
        /// Fetch the parameters for Holidates data
        /// </summary>
        /// <param name="ds">Dataset that contains attribute name and attribute value</param>
        /// <param name="AObjCfgData">The strongly typed class to which attribute value needs to be stored</param>
        /// <remarks>Revision History - Date - Modified By - Description</remarks>
        void IConfigurationProvider.FetchParameters(DataSet ds, Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                DataTable dtData = ds.Tables[0];
                // Replaces any existing holiday container, so data from an earlier call is
                // discarded.
                AObjCfgData.FObjHolidayDates = new Cfg_HolidayDates();
                // The record list starts empty; nothing in this method fills it.
                AObjCfgData.FObjHolidayDates.FObjListHolidayRecord = new List<VelriNex.ConfigurationData.HolidayRecord>();
                // Rows with any other key are ignored. For example, keys 2, 3, 2 give two entries
                // here and one in the apply list.
                AObjCfgData.FObjHolidayDates.FObjListDOWType = dtData.AsEnumerable().Where(obj => obj.Field<int>(ResourceString.RS_ConfigurationProvider.COL_SubOptionKey) == 2)
                                                                .Select(obj => new Cfg_Parameters() { FParameterName = obj.Field<string>(ResourceString.RS_ConfigurationProvider.COL_HoliDescription), FParameterCode = obj.Field<int>(ResourceString.RS_ConfigurationProvider.COL_ParameterCode) })
                                                                .AsEnumerable().ToList();
                // If this query throws, the FObjListDOWType list assigned above stays in place.
                AObjCfgData.FObjHolidayDates.FObjListApplyType = dtData.AsEnumerable().Where(obj => obj.Field<int>(ResourceString.RS_ConfigurationProvider.COL_SubOptionKey) == 3)
                                                                .Select(obj => new Cfg_Parameters() { FParameterName = obj.Field<string>(ResourceString.RS_ConfigurationProvider.COL_HoliDescription), FParameterCode = obj.Field<int>(ResourceString.RS_ConfigurationProvider.COL_ParameterCode) })
                                                                .AsEnumerable().ToList();
            }
            catch (Exception ex)
            {
                // The exception is swallowed, so the caller is not told that loading failed.
                Logger.Log("HolidayDatesDataProvider", "FetchParameters - On Exe: " + ex.Message);

            }
        }
    }
}
