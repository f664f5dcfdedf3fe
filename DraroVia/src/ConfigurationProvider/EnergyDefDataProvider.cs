/*
 * Turns the rows of a DataSet's first table into energy lists on the configuration object.
 * FetchParameters fills the energy record list and FetchEnergyParametersBilling fills the billing
 * parameter list. Both first ask the common library for the enable and select bit positions for
 * the header's class type, then read each row's DefaultBehaviour through those bits. For
 * three-phase three-wire meters, only rows whose SummationType lists the header's summation ID are
 * kept. Errors are logged and not rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Data;
using VelriNex;
using VelriNex.ConfigurationData;
using DraroVia.Interface;
using DraroVia.ResourceString;

namespace DraroVia.ConfigurationProvider
{
    /// <summary>
    /// FetchParameters is implemented explicitly, so it can be called only through an
    /// IConfigurationProvider reference; FetchEnergyParametersBilling is a public member of the
    /// class.
    /// </summary>
    public class EnergyDefDataProvider : IConfigurationProvider
    {
        void IConfigurationProvider.FetchParameters(DataSet ds, Cfg_ConfigurationData AObjCfgData)
        {
            // These are bit positions within DefaultBehaviour and stay zero until
            // SetDefaultBehaviourBits sets them, so that call must run before the lists are built.
            int EnbBit = 0;
            int SelBit = 0;

            try
            {
                // Only the first table is read. A DataSet with no tables throws here, before the
                // list is reset, so any earlier list stays in place.
                DataTable dt = ds.Tables[0];
                int classtype = AObjCfgData.FObjHeaderData.FClassTypeID;

                //Default Bit Set method
                ObteVan.CommonLibrary.SetDefaultBehaviourBits(ref EnbBit, ref SelBit, classtype);
                // The list is reset before the query so that a throwing query, for example on a
                // missing column or a null int field, leaves it empty rather than stale.
                AObjCfgData.FObjEnergyData.FObjListEnergyRecord = new List<EnergyRecord>();
                int metertype = AObjCfgData.FObjMasterConfig.DLMSMeterType;

                // For example, a SummationType of "1,3" splits into "1" and "3", so summation ID 3
                // matches but 13 does not.
                if (metertype == (int)ObteVan.GlobalData.eMeterType.eMeterType3P3W)
                {
                    // The SummationType text is split into numbers and each is compared whole
                    // with the ID. A null SummationType throws and leaves the list empty.
                    AObjCfgData.FObjEnergyData.FObjListEnergyRecord =    dt.AsEnumerable().Where(obj => Regex.Split(obj.Field<string>
                                       ("SummationType"), @"\D+").Contains(AObjCfgData.FObjHeaderData.FSummationTypeID.ToString())).Select(obj => new EnergyRecord {FEnergyName = obj.Field<string>(RS_ConfigurationProvider.COL_Energyname), FAnnunciator = obj.Field<int>(RS_ConfigurationProvider.COL_AnnunCode), FEnergyClass = obj.Field<int>(RS_ConfigurationProvider.COL_EnergyClass), FEnergyCode = obj.Field<int>(RS_ConfigurationProvider.COL_EnergyCode), FEnergyIndex = obj.Field<int>(RS_ConfigurationProvider.COL_EnergyIndex), FDefaultBehaviour = obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour), FIsSelected = ((obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour) >> SelBit) & 1) == 1, FIsHighLighted = (((obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour)) >> SelBit) & 1) == 1, FIsEnabled = ((obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour) >> EnbBit) & 1) == 1 }).ToList();                
                }
                else
                {
                     // All other meter types take every row. With EnbBit 0 and SelBit 1, a
                     // DefaultBehaviour of 5 (binary 101) gives enabled true and selected false.
                     // Highlighted is also false, because it reads the same bit as selected.
                     AObjCfgData.FObjEnergyData.FObjListEnergyRecord =  dt.AsEnumerable().Select(obj => new EnergyRecord
                                      {
                                          FEnergyName = obj.Field<string>(RS_ConfigurationProvider.COL_Energyname),
                                          FAnnunciator = obj.Field<int>(RS_ConfigurationProvider.COL_AnnunCode),
                                          FEnergyClass = obj.Field<int>(RS_ConfigurationProvider.COL_EnergyClass),
                                          FEnergyCode = obj.Field<int>(RS_ConfigurationProvider.COL_EnergyCode),
                                          FEnergyIndex = obj.Field<int>(RS_ConfigurationProvider.COL_EnergyIndex),
                                          FDefaultBehaviour = obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour),
                                          FIsSelected = ((obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour) >> SelBit) & 1) == 1,
                                          FIsHighLighted = (((obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour)) >> SelBit) & 1) == 1,
                                          FIsEnabled = ((obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour) >> EnbBit) & 1) == 1 
                                      }).ToList();
                }

            }
            catch (Exception Exe)
            {
                // Only the message is logged. The caller sees no error and keeps whatever list was
                // assigned before the failure.
                Spark.Extensions.Logger.Log("EnergyDefDataProvider", "FetchParameters - On Exe: " + Exe.Message);
            }

        }

        /// <summary>
        /// Reads ParameterCode in addition to the fields above and sorts the result by it in
        /// ascending order.
        /// </summary>
        public void FetchEnergyParametersBilling(DataSet ds, Cfg_ConfigurationData AObjCfgData)
        {
            int EnbBit = 0;
            int SelBit = 0;
            try
            {
                DataTable dt = ds.Tables[0];
                int classtype = AObjCfgData.FObjHeaderData.FClassTypeID;
                ObteVan.CommonLibrary.SetDefaultBehaviourBits(ref EnbBit, ref SelBit, classtype);
                AObjCfgData.FObjEnergyData.FObjListEnergyParamforBilling = new List<Cfg_Parameters>();
                int metertype = AObjCfgData.FObjMasterConfig.DLMSMeterType;

                if (metertype == (int)ObteVan.GlobalData.eMeterType.eMeterType3P3W)
                {
                    // On this branch the behaviour bits are ignored: every matching row is
                    // selected, not highlighted and not enabled, whatever its DefaultBehaviour
                    // holds.
                    AObjCfgData.FObjEnergyData.FObjListEnergyParamforBilling =   dt.AsEnumerable().Where(obj => Regex.Split(obj.Field<string>
                                    ("SummationType"), @"\D+").Contains(AObjCfgData.FObjHeaderData.FSummationTypeID.ToString())).Select(obj => new Cfg_Parameters
                                   {
                                       FParameterName = obj.Field<string>(RS_ConfigurationProvider.COL_Energyname),
                                       FDefaultBehaviour = obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour),
                                       FIsSelected = true,
                                       FIsHighLighted = false,
                                       FIsEnabled = false,
                                       FParameterCode = obj.Field<int>(RS_ConfigurationProvider.COL_ParameterCode)
                                   }).OrderBy(si=>si.FParameterCode).ToList();
                }
                else
                {
                    // OrderBy is stable, so rows with equal ParameterCode keep their table order.
                    AObjCfgData.FObjEnergyData.FObjListEnergyParamforBilling = dt.AsEnumerable().Select(obj => new Cfg_Parameters
                                  {
                                      FParameterName = obj.Field<string>(RS_ConfigurationProvider.COL_Energyname),
                                      FDefaultBehaviour = obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour),
                                      FIsSelected = ((obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour) >> SelBit) & 1) == 1,
                                      FIsHighLighted = (((obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour)) >> SelBit) & 1) == 1,
                                      FIsEnabled = ((obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour) >> EnbBit) & 1) == 1,
                                      FParameterCode = obj.Field<int>(RS_ConfigurationProvider.COL_ParameterCode)
                                  }).OrderBy(si => si.FParameterCode).ToList();
                }               
            }
            catch (Exception Exe)
            {
                Spark.Extensions.Logger.Log("EnergyDefDataProvider", "FetchEnergyParametersBilling - On Exe: " + Exe.Message);
            }
           
        }
    }
}
