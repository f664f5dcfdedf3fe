/*
 * Turns the first table of a DataSet into the energy-snapshot parameter list of a configuration
 * object, sorted by parameter code. FetchParameters first works out two bit positions from the
 * header's class type. It then builds one Cfg_Parameters per row. For DLMS meter type 3 it keeps
 * only rows matching the header's summation type and fixes their flags; otherwise it keeps every
 * row and reads selection and enabling from DefaultBehaviour bits. Any failure is logged and
 * swallowed, so callers never see an exception from here.
 */
using System;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using DraroVia.Interface;
using Spark.Extensions;
using VelriNex;
using VelriNex.ConfigurationData;
using ObteVan;

namespace DraroVia.ConfigurationProvider
{
    public class EnergySnapDataProvider : IConfigurationProvider
    {
        void IConfigurationProvider.FetchParameters(DataSet ds, Cfg_ConfigurationData AObjCfgData)
        {
            // Bit positions inside DefaultBehaviour; they start at zero and
            // SetDefaultBehaviourBits receives them by reference to set them for the class type.
            int EnbBit = 0;
            int SelBit = 0;

            try
            {
                DataTable dt = ds.Tables[0];
                int LClassTypeID = AObjCfgData.FObjHeaderData.FClassTypeID;
                CommonLibrary.SetDefaultBehaviourBits(ref EnbBit, ref SelBit, LClassTypeID);

                // A fresh Cfg_EnergySnapData replaces any earlier one before the query runs, so if
                // the query throws, the new object stays in place and the list below is never
                // assigned to it.
                AObjCfgData.FObjEnergySnapData = new Cfg_EnergySnapData();
                int LDLMSMeterType = AObjCfgData.FObjMasterConfig.DLMSMeterType;
                // For meter type 3 every row whose SummationType text lists the summation type
                // ID is taken as selected but not enabled. The text is split into numbers and each
                // is compared whole.
                if (LDLMSMeterType == 3) 
                {
                    // Example: SummationType "2;12" splits to "2" and "12", so summation type ID 2
                    // or 12 matches and 1 does not. A null SummationType makes Regex.Split throw,
                    // which ends the whole fetch in the catch.
                    AObjCfgData.FObjEnergySnapData.FObjListParameters = (from obj in dt.AsEnumerable()
                                                                         where Regex.Split(obj.Field<string>("SummationType"), @"\D+").Contains(AObjCfgData.FObjHeaderData.FSummationTypeID.ToString())
                                                                         select new Cfg_Parameters
                                                                         {
                                                                             FParameterName = obj.Field<string>(ResourceString.RS_ConfigurationProvider.COL_Energyname),
                                                                             FDefaultBehaviour = obj.Field<int>(ResourceString.RS_ConfigurationProvider.COL_DefaultBehaviour),
                                                                             FIsSelected = true,
                                                                             FIsHighLighted = false,
                                                                             FIsEnabled = false,
                                                                             FParameterCode = obj.Field<int>(ResourceString.RS_ConfigurationProvider.COL_ParameterCode)
                                                                         }).OrderBy(si => si.FParameterCode).ToList();
                }
                else
                {
                    AObjCfgData.FObjEnergySnapData.FObjListParameters = (from obj in dt.AsEnumerable()
                                                                         select new Cfg_Parameters
                                                                         {
                                                                             // Example: DefaultBehaviour 5 (binary 101) with
                                                                             // SelBit 0 and EnbBit 2 gives selected, highlighted
                                                                             // and enabled; with SelBit 1 the row is neither
                                                                             // selected nor highlighted. In this branch
                                                                             // highlighting mirrors selection.
                                                                             FParameterName = obj.Field<string>(ResourceString.RS_ConfigurationProvider.COL_Energyname),
                                                                             FDefaultBehaviour = obj.Field<int>(ResourceString.RS_ConfigurationProvider.COL_DefaultBehaviour),
                                                                             FIsSelected = (obj.Field<int>(ResourceString.RS_ConfigurationProvider.COL_DefaultBehaviour) >> SelBit & 1) == 1 ? true : false,
                                                                             FIsHighLighted = (obj.Field<int>(ResourceString.RS_ConfigurationProvider.COL_DefaultBehaviour) >> SelBit & 1) == 1 ? true : false,
                                                                             FIsEnabled = (obj.Field<int>(ResourceString.RS_ConfigurationProvider.COL_DefaultBehaviour) >> EnbBit & 1) == 1 ? true : false,
                                                                             FParameterCode = obj.Field<int>(ResourceString.RS_ConfigurationProvider.COL_ParameterCode)
                                                                         }).OrderBy(si => si.FParameterCode).ToList();
                }
            }
            catch (Exception Ex)
            {
                Logger.Log("EnergySnapDataProvider", "FetchParameters - On Exe: " + Ex.Message);
            }
        }
    }
}
