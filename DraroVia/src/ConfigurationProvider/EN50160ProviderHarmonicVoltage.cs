/*
 * Turns each row of a harmonic-limit table into three lists of harmonic order and limit value, one
 * per voltage level, read from the LV, MV and HV amplitude columns of the same rows. The lists are
 * built in sequence, so a failure in a later one leaves the earlier ones filled and the later ones
 * empty, and the exception is only logged.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using VelriNex;
using ConfigurationData = VelriNex.ConfigurationData;
using DraroVia.Interface;
using DraroVia.ResourceString;
using Spark.Extensions;

namespace DraroVia.ConfigurationProvider
{
    public class EN50160ProviderHarmonicVoltage : IConfigurationProvider
    {
        #region Interface Implementation

        void IConfigurationProvider.FetchParameters(DataSet ds, Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                DataTable dt = ds.Tables[0];

                AObjCfgData.FObjEN50160.FObjListHarmonicRecordLV = new List<ConfigurationData.HarmonicVoltage>();


                // Amplitudes are read as double and narrowed to float, so extra precision is lost.
                // A null in either column throws and stops the remaining lists from being built.
                AObjCfgData.FObjEN50160.FObjListHarmonicRecordLV = dt.AsEnumerable().Select(obj => new ConfigurationData.HarmonicVoltage
                {
                    Harmonic_Order = obj.Field<int>(RS_ConfigurationProvider.COL_ReportHarmonicNo),
                    Harmonic_Value = (float)obj.Field<Double>(RS_ConfigurationProvider.COL_LVAmplitude),
                }).ToList();



                AObjCfgData.FObjEN50160.FObjListHarmonicRecordMV = new List<ConfigurationData.HarmonicVoltage>();


                // Uses the same harmonic numbers as the LV list, paired with the MV amplitude
                // column, in its own new list.
                AObjCfgData.FObjEN50160.FObjListHarmonicRecordMV = dt.AsEnumerable().Select(obj => new ConfigurationData.HarmonicVoltage
                {
                    Harmonic_Order = obj.Field<int>(RS_ConfigurationProvider.COL_ReportHarmonicNo),

                    Harmonic_Value = (float)obj.Field<Double>(RS_ConfigurationProvider.COl_MVAmplitude),
                }).ToList();


                AObjCfgData.FObjEN50160.FObjListHarmonicRecordHV = new List<ConfigurationData.HarmonicVoltage>();


                AObjCfgData.FObjEN50160.FObjListHarmonicRecordHV = dt.AsEnumerable().Select(obj => new ConfigurationData.HarmonicVoltage
                {
                    Harmonic_Order = obj.Field<int>(RS_ConfigurationProvider.COL_ReportHarmonicNo),

                    Harmonic_Value = (float)obj.Field<Double>(RS_ConfigurationProvider.Col_HVAmplitude),
                }).ToList();


                // The custom list gets a new empty list with no rows copied, so it is non-null
                // once this step is reached.
                AObjCfgData.FObjEN50160.FObjListHarmonicRecordCustom = new List<ConfigurationData.HarmonicVoltage>();






            }
            catch (Exception Ex)
            {
                Logger.Log("LoadSurveySIPDataProvider", "FetchParameters" + " - On Exe: " + Ex.Message);
            }
            finally
            { }
        }

        #endregion
    }
}
