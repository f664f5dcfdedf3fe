/*
 * Fills the STOD channel parameter lists of a configuration object from the first table of a data
 * set. Two bit positions are taken for the header's class type. Each row with sub-option key 1
 * then becomes a parameter whose selected, highlighted and enabled flags are single bits of its
 * default behaviour value. The MD register list and the rate register list come from identical
 * queries, so they hold equal but separate objects. For one DLMS meter type, rows must also name
 * the header's summation type ID.
 */
using System;
using System.Linq;
using System.Data;
using System.Text.RegularExpressions;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using VelriNex.ConfigurationData;
using Spark.Extensions;
using DraroVia.ResourceString;
using ObteVan;
using ZalviLin;
using DraroVia.Interface;


namespace DraroVia.ConfigurationProvider
{
    /// <summary>
    /// Holds no state, so each call works only on the data set and configuration object passed in.
    /// </summary>
    public class STODEnergyChannelDataProvider : IConfigurationProvider
    {
        /// <summary>
        /// Writes its result into AObjCfgData rather than returning it; on any failure it logs and
        /// returns, leaving whatever was assigned before the failure in place.
        /// </summary>
        void IConfigurationProvider.FetchParameters(DataSet ds, VelriNex.Cfg_ConfigurationData AObjCfgData)
        {
            // Bit positions within the default behaviour value; they stay zero unless
            // SetDefaultBehaviourBits sets them through ref for the class type.
            int EnbBit = 0, SelBit = 0;
            try
            {
                // Only the first table is read; a data set with no tables throws here and ends in
                // the catch block.
                DataTable objDt1 = ds.Tables[0];

                int ClassType = AObjCfgData.FObjHeaderData.FClassTypeID;
                CommonLibrary.SetDefaultBehaviourBits(ref EnbBit, ref SelBit, ClassType);
                
                // A new STOD data object replaces any earlier one before the lists are built, so a
                // query that throws leaves it with only the lists assigned before the throw.
                AObjCfgData.FObjStodData = new Cfg_StodData();

                int dlms_type = AObjCfgData.FObjMasterConfig.DLMSMeterType;


                // For this meter type, rows are also filtered by summation type. The field is split
                // into numbers and each is compared whole with the ID.
                if (dlms_type == (int)DLMS_METER_TYPE.PRIRIVIA)
                {
                    // Example: a SummationType of "1, 12" splits into "1" and "12", so ID 12
                    // matches and ID 2 does not; a null SummationType or a null int cell throws
                    // and ends in the catch block.
                    AObjCfgData.FObjStodData.FObjListPrimaryChnMDReg =
                    (from obj in objDt1.AsEnumerable()
                     where obj.Field<int>(RS_ConfigurationProvider.COL_SubOptionKey) == 1 &&
                         Regex.Split(obj.Field<string>("SummationType"), @"\D+").Contains(AObjCfgData.FObjHeaderData.FSummationTypeID.ToString())

                     select new Cfg_Parameters()
                     {
                         // Example: default behaviour 5 (binary 101) with SelBit 2 gives selected
                         // and highlighted true, and with EnbBit 1 gives enabled false;
                         // highlighting always reads the same bit as selection.
                         FParameterName = obj.Field<string>(RS_ConfigurationProvider.COL_Energyname),
                         FParameterCode = obj.Field<int>(RS_ConfigurationProvider.COL_ParameterCode),
                         FDefaultBehaviour = obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour),
                         FIsSelected = ((obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour) >> (SelBit)) & 1) == 1 ? true : false,
                         FIsHighLighted = ((obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour) >> (SelBit)) & 1) == 1 ? true : false,
                         FIsEnabled = ((obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour) >> (EnbBit)) & 1) == 1 ? true : false,
                     }).ToList().OrderBy(si => si.FParameterCode).ToList();


                    // RATE REGISTER ------>

                    AObjCfgData.FObjStodData.FObjListPrimaryChnRateReg =
                   (from obj in objDt1.AsEnumerable()
                    where obj.Field<int>(RS_ConfigurationProvider.COL_SubOptionKey) == 1 &&
                        Regex.Split(obj.Field<string>("SummationType"), @"\D+").Contains(AObjCfgData.FObjHeaderData.FSummationTypeID.ToString())

                    select new Cfg_Parameters()
                    {
                        // Same query as the MD list; rows are sorted by parameter code ascending,
                        // keeping table order among equal codes.
                        FParameterName = obj.Field<string>(RS_ConfigurationProvider.COL_Energyname),
                        FParameterCode = obj.Field<int>(RS_ConfigurationProvider.COL_ParameterCode),
                        FDefaultBehaviour = obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour),
                        FIsSelected = ((obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour) >> (SelBit)) & 1) == 1 ? true : false,
                        FIsHighLighted = ((obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour) >> (SelBit)) & 1) == 1 ? true : false,
                        FIsEnabled = ((obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour) >> (EnbBit)) & 1) == 1 ? true : false,
                    }).ToList().OrderBy(si => si.FParameterCode).ToList();
                }
                else
                {

                    // Without the summation filter every row with sub-option key 1 is kept, and
                    // the SummationType column is not read at all.
                    AObjCfgData.FObjStodData.FObjListPrimaryChnMDReg =
                     (from obj in objDt1.AsEnumerable()
                      where obj.Field<int>(RS_ConfigurationProvider.COL_SubOptionKey) == 1
                      select new Cfg_Parameters()
                      {
                          FParameterName = obj.Field<string>(RS_ConfigurationProvider.COL_Energyname),
                          FParameterCode = obj.Field<int>(RS_ConfigurationProvider.COL_ParameterCode),
                          FDefaultBehaviour = obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour),
                          FIsSelected = ((obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour) >> (SelBit)) & 1) == 1 ? true : false,
                          FIsHighLighted = ((obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour) >> (SelBit)) & 1) == 1 ? true : false,
                          FIsEnabled = ((obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour) >> (EnbBit)) & 1) == 1 ? true : false,
                      }).ToList().OrderBy(si => si.FParameterCode).ToList();


                    // Built separately from the MD list, so changing an item in one list does not
                    // change the other.
                    AObjCfgData.FObjStodData.FObjListPrimaryChnRateReg =
                     (from obj in objDt1.AsEnumerable()
                      where obj.Field<int>(RS_ConfigurationProvider.COL_SubOptionKey) == 1
                      select new Cfg_Parameters()
                      {
                          FParameterName = obj.Field<string>(RS_ConfigurationProvider.COL_Energyname),
                          FParameterCode = obj.Field<int>(RS_ConfigurationProvider.COL_ParameterCode),
                          FDefaultBehaviour = obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour),
                          FIsSelected = ((obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour) >> (SelBit)) & 1) == 1 ? true : false,
                          FIsHighLighted = ((obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour) >> (SelBit)) & 1) == 1 ? true : false,
                          FIsEnabled = ((obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour) >> (EnbBit)) & 1) == 1 ? true : false,
                      }).ToList().OrderBy(si => si.FParameterCode).ToList();
                }
            }
            catch (Exception ex)
            {
                // Only the message is logged and nothing is rethrown, so callers get no sign of
                // failure beyond the partly filled configuration object.
                Logger.Log("STODEnergyChannelDataProvider", "FetchParameters - On Exe: " + ex.Message);
                return;
            }
        }
    }
}
