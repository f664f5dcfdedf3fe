/*
 * Turns the first table of a configuration DataSet into metrological light settings, splitting its
 * rows into parameter lists by their sub option key. FetchMetrologicalLEDParameters builds and
 * returns a separate object that holds only the two light lists. The
 * IConfigurationProvider.FetchParameters implementation writes four lists into the shared
 * configuration data passed in: two light lists, flashing rate and meter constant. Both methods
 * catch every exception, log its message and do not rethrow it.
 */
namespace DraroVia.ConfigurationProvider
{
    using DraroVia.Interface;
    using System;
    using System.Data;
    using System.Collections.Generic;
    using System.Linq;
    using VelriNex.ConfigurationData;
    using System.Data.SqlClient;
    using DraroVia.ResourceString;
    using Spark.Extensions;
    using VelriNex;

    public class MetrologicalDataProvider : IConfigurationProvider
    {
        //Before making changes in this code, please refer to table Cfg_SubOptions.
        //OLEDEnbled is the SubOption Key value.
        public Cfg_MetrologicalLED FetchMetrologicalLEDParameters(DataSet dsLEDParam)
        {
            // Any failure inside the try returns null, so callers get both lists or nothing;
            // unlike FetchParameters, the details built here leave FSubOptionKey and
            // FIsSecondaryConstant unset.
            Cfg_MetrologicalLED objLedDetail = new Cfg_MetrologicalLED();
            try
            {
                // Only the first table is read. Each light list takes only the rows of its own
                // sub option key.
                DataTable LED = dsLEDParam.Tables[0];
                //1st LED List
                objLedDetail.FObjLED1 = LED.AsEnumerable().Where(obj => obj.Field<int>(RS_ConfigurationProvider.COL_SubOptionKey) == (int)EnumMetrologicalSubOption.OLEDEnabledSubOptionKey).Select(obj => new Cfg_MetrologicalLED_ParameterDetail()
                {
                    FParameterName = obj.Field<string>(RS_ConfigurationProvider.COL_MetLEDParamName),
                    FParameterCode = obj.Field<int>(RS_ConfigurationProvider.COL_MetLEDParamCode)
                }).AsEnumerable().ToList();

                //2nd LED List
                objLedDetail.FObjLED2 = LED.AsEnumerable().Where(obj => obj.Field<int>(RS_ConfigurationProvider.COL_SubOptionKey) == (int)EnumMetrologicalSubOption.TLEDSubOptionKey).Select(obj => new Cfg_MetrologicalLED_ParameterDetail()
                {
                    FParameterName = obj.Field<string>(RS_ConfigurationProvider.COL_MetLEDParamName),
                    FParameterCode = obj.Field<int>(RS_ConfigurationProvider.COL_MetLEDParamCode)
                }).AsEnumerable().ToList();
                
            }
            catch(Exception ex)
            {
                // Reached when the DataSet has no tables, a named column is missing, or Field<int>
                // meets a DBNull in the key or code column; only the exception message is logged.
                Logger.Log("MetrologicalDataProvider", "FetchMetrologicalLEDParameters - On Exe: " + ex.Message);
                // Failure is signalled only by this null, so callers must check for it before use.
                return null;
            }
            // A key with no matching rows gives an empty list, not null.
            return objLedDetail;
        }

        /// <summary>
        /// Flashing rate entries are sorted by ascending parameter code, so codes 3, 1, 2 come out
        /// as 1, 2, 3; the other lists keep table row order. Only flashing rate rows read the
        /// secondary constant column, which must then hold a non-null int. Rows whose key matches
        /// none of the four sub option keys are ignored.
        /// </summary>
        void IConfigurationProvider.FetchParameters(DataSet ds, Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                // An empty DataSet throws here and is caught below, which leaves
                // FObjMetrologicalLED unchanged.
                DataTable table = ds.Tables[0]; //integer for tables

                // Any earlier FObjMetrologicalLED is replaced. It is assigned before the lists are
                // built, so if a later query throws, the caller keeps this object with only the
                // lists filled so far.
                AObjCfgData.FObjMetrologicalLED = new Cfg_MetrologicalLED();

                //1st LED List
                AObjCfgData.FObjMetrologicalLED.FObjLED1 = table.AsEnumerable().Where(obj => obj.Field<int>(RS_ConfigurationProvider.COL_SubOptionKey) == (int)EnumMetrologicalSubOption.OLEDEnabledSubOptionKey).Select(obj => new Cfg_MetrologicalLED_ParameterDetail()
                {
                    FParameterName = obj.Field<string>(RS_ConfigurationProvider.COL_MetLEDParamName),
                    FParameterCode = obj.Field<int>(RS_ConfigurationProvider.COL_MetLEDParamCode),
                    FSubOptionKey = obj.Field<int>(RS_ConfigurationProvider.COL_SubOptionKey)
                }).AsEnumerable().ToList();

                //2nd LED List
                AObjCfgData.FObjMetrologicalLED.FObjLED2 = table.AsEnumerable().Where(obj => obj.Field<int>(RS_ConfigurationProvider.COL_SubOptionKey) ==(int)EnumMetrologicalSubOption.TLEDSubOptionKey).Select(obj => new Cfg_MetrologicalLED_ParameterDetail()
                {
                    FParameterName = obj.Field<string>(RS_ConfigurationProvider.COL_MetLEDParamName),
                    FParameterCode = obj.Field<int>(RS_ConfigurationProvider.COL_MetLEDParamCode),
                    FSubOptionKey = obj.Field<int>(RS_ConfigurationProvider.COL_SubOptionKey)
                }).AsEnumerable().ToList();

                //Flashing Rate
                AObjCfgData.FObjMetrologicalLED.FObjListFlashingRate = table.AsEnumerable().Where(obj => obj.Field<int>(RS_ConfigurationProvider.COL_SubOptionKey) == (int)EnumMetrologicalSubOption.FlashingRateSubOptionKey).
                    Select(obj => new Cfg_MetrologicalLED_ParameterDetail()
                {
                    FParameterName = obj.Field<string>(RS_ConfigurationProvider.COL_MetLEDParamName),
                    FParameterCode = obj.Field<int>(RS_ConfigurationProvider.COL_MetLEDParamCode),
                    FSubOptionKey = obj.Field<int>(RS_ConfigurationProvider.COL_SubOptionKey),
                    FIsSecondaryConstant = obj.Field<int>(RS_ConfigurationProvider.COL_IsSecondaryConstant)
                }).AsEnumerable().OrderBy(x1=> x1.FParameterCode).ToList();

                AObjCfgData.FObjMetrologicalLED.FObjListMeterConst = new List<Cfg_MetrologicalLED_ParameterDetail>();
                //Meter Constant 
                AObjCfgData.FObjMetrologicalLED.FObjListMeterConst = table.AsEnumerable().Where(obj => obj.Field<int>(RS_ConfigurationProvider.COL_SubOptionKey) == (int)EnumMetrologicalSubOption.MeterConstantSubOptionKey)
                    .Select(obj => new Cfg_MetrologicalLED_ParameterDetail()
                    {
                        FParameterName = obj.Field<string>(RS_ConfigurationProvider.COL_MetLEDParamName),
                        FParameterCode = obj.Field<int>(RS_ConfigurationProvider.COL_MetLEDParamCode),
                        FSubOptionKey = obj.Field<int>(RS_ConfigurationProvider.COL_SubOptionKey)
                    })
                    .AsEnumerable().ToList();

            }
            catch (Exception ex)
            {
                // The error is swallowed and the log is the only signal, so the caller cannot tell
                // whether all four lists were filled.
                Logger.Log("MetrologicalDataProvider", "FetchParameters - On Exe: " + ex.Message);
            }

        }
    }
}
