/*
 * Turns the first table of a DataSet into sorted lists of energy channel parameters for the load
 * survey loggers of a configuration object. Each kept row becomes one entry carrying its energy
 * name, parameter code and default behaviour. ST meters keep only rows matching the header's
 * summation type and mark them all selected. Other meters keep every row and take their flags from
 * bits of the default behaviour. DLMS and DLMSDirect meters also fill a second logger.
 */
#region << Using >>

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using VelriNex;
using VelriNex.ConfigurationData;
using Spark.Extensions;


#endregion << Using >>


namespace DraroVia.ConfigurationProvider
{
    public class LoadSurveyEnergyChannelDataProvider : DraroVia.Interface.IConfigurationProvider
    {

        #region IConfigurationParameter Members

        /// <summary>
        /// This is an explicit interface implementation, so it is reachable only through an
        /// IConfigurationProvider reference. It fills AObjCfgData in place and returns nothing.
        /// </summary>
        void Interface.IConfigurationProvider.FetchParameters(DataSet ds, Cfg_ConfigurationData AObjCfgData)
        {
            // Both bit positions start at zero and are passed by ref so the common library call
            // can set them from the class type before any row is read.
            int EnbBit = 0, SelBit = 0;
            try
            {
                DataTable dtEnergyChannel = ds.Tables[0];
                int ClassTypeID = AObjCfgData.FObjHeaderData.FClassTypeID;
                ObteVan.CommonLibrary.SetDefaultBehaviourBits(ref EnbBit, ref SelBit, ClassTypeID);

                // Logger 1's list is replaced with an empty one first, so a later failure leaves
                // it empty rather than holding old entries. Key 1 must already exist in
                // dicLoggerData, or the indexer throws and the catch logs it.
                AObjCfgData.FObjLoadSurveyData.dicLoggerData[1].FObjListEnergyParam = new List<Cfg_Parameters>();
                switch (AObjCfgData.FObjMasterConfig.DLMSMeterType)
                {
                    // For example, SummationType "1,3" splits into "1" and "3", so summation type
                    // ID 3 keeps the row while ID 13 does not, since whole numbers are compared as
                    // strings.
                    case (int)EvreRia.Masters.MeterType.ST:
                        // SummationType is split into numbers; a row is kept when one of them
                        // equals the ID.
                        AObjCfgData.FObjLoadSurveyData.dicLoggerData[1].FObjListEnergyParam = dtEnergyChannel.AsEnumerable()
                                        .Where(obj => Regex.Split(obj.Field<string>("SummationType"), @"\D+").Contains(AObjCfgData.FObjHeaderData.FSummationTypeID.ToString()))
                                        .Select(obj => new Cfg_Parameters
                                        {
                                            FParameterName = obj.Field<string>(ResourceString.RS_ConfigurationProvider.COL_Energyname),
                                            FDefaultBehaviour = obj.Field<int>(ResourceString.RS_ConfigurationProvider.COL_DefaultBehaviour),
                                            FIsSelected = true,
                                            FIsHighLighted = false,
                                            FIsEnabled = false,
                                            FParameterCode = obj.Field<int>(ResourceString.RS_ConfigurationProvider.COL_ParameterCode)
                                        }).AsEnumerable().OrderBy(si => si.FParameterCode).ToList();
                        break;
                    default:
                        // Each flag is one bit of the default behaviour. With a value of 5 (binary
                        // 101), SelBit 0 and EnbBit 2 make the entry selected, highlighted and
                        // enabled, while SelBit 1 would leave it unselected and unhighlighted.
                        AObjCfgData.FObjLoadSurveyData.dicLoggerData[1].FObjListEnergyParam = dtEnergyChannel.AsEnumerable().Select(obj => new Cfg_Parameters
                            {
                                FParameterName = obj.Field<string>(ResourceString.RS_ConfigurationProvider.COL_Energyname),
                                FDefaultBehaviour = obj.Field<int>(ResourceString.RS_ConfigurationProvider.COL_DefaultBehaviour),
                                FIsSelected = ((obj.Field<int>(ResourceString.RS_ConfigurationProvider.COL_DefaultBehaviour) >> SelBit & 1) == 1),
                                FIsHighLighted = ((obj.Field<int>(ResourceString.RS_ConfigurationProvider.COL_DefaultBehaviour) >> SelBit & 1) == 1),
                                FIsEnabled = ((obj.Field<int>(ResourceString.RS_ConfigurationProvider.COL_DefaultBehaviour) >> EnbBit & 1) == 1),
                                FParameterCode = obj.Field<int>(ResourceString.RS_ConfigurationProvider.COL_ParameterCode)
                            }).AsEnumerable().OrderBy(si => si.FParameterCode).ToList();

                        // Logger 2 gets separate entries from a second query, so editing one
                        // logger's entry leaves the other unchanged. For other meter types logger
                        // 2 is not touched.
                        if (AObjCfgData.FObjMasterConfig.DLMSMeterType == (int)EvreRia.Masters.MeterType.DLMS || AObjCfgData.FObjMasterConfig.DLMSMeterType == (int)EvreRia.Masters.MeterType.DLMSDirect)
                        {
                            AObjCfgData.FObjLoadSurveyData.dicLoggerData[2].FObjListEnergyParam = new List<Cfg_Parameters>();
                            AObjCfgData.FObjLoadSurveyData.dicLoggerData[2].FObjListEnergyParam = dtEnergyChannel.AsEnumerable().Select(obj => new Cfg_Parameters
                            {
                                FParameterName = obj.Field<string>(ResourceString.RS_ConfigurationProvider.COL_Energyname),
                                FDefaultBehaviour = obj.Field<int>(ResourceString.RS_ConfigurationProvider.COL_DefaultBehaviour),
                                FIsSelected = ((obj.Field<int>(ResourceString.RS_ConfigurationProvider.COL_DefaultBehaviour) >> SelBit & 1) == 1),
                                FIsHighLighted = ((obj.Field<int>(ResourceString.RS_ConfigurationProvider.COL_DefaultBehaviour) >> SelBit & 1) == 1),
                                FIsEnabled = ((obj.Field<int>(ResourceString.RS_ConfigurationProvider.COL_DefaultBehaviour) >> EnbBit & 1) == 1),
                                FParameterCode = obj.Field<int>(ResourceString.RS_ConfigurationProvider.COL_ParameterCode)
                            }).AsEnumerable().OrderBy(si => si.FParameterCode).ToList();
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so the caller gets no signal and the
                // lists keep whatever state they reached before the failure.
                Logger.Log("LoadSurveyEnergyChannelDataProvider", "FetchParameters - On Exe: " + ex.Message);
            }
        }

        #endregion

    }
}
