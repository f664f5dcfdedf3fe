/*
 * Builds the parameter lists of up to two load survey loggers from the first table of a DataSet,
 * where each row's SubSectionNumber is a bit mask naming the lists the row belongs to.
 * FetchParameters runs one bit filter per list and turns each matching row into an
 * InstParamGlobalRecord, taking its selected and enabled flags from bits of DefaultBehaviour. For
 * the harmonics lists it first calls GenerateHarmonics, which repeats the matching rows once per
 * harmonic number in the configured limits, stamping HarmonicNo on each pass. Logger 2 is filled
 * only when its entry already exists, and failures in either method are logged and swallowed.
 */
using Spark.Extensions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using VelriNex;
using static VelriNex.Cfg_ConfigurationData;
using VelriNex.ConfigurationData;
using DraroVia.Interface;
using ObteVan;
using DraroVia.ResourceString;
using static ObteVan.CommonLibrary;

namespace DraroVia.ConfigurationProvider
{
    /// <summary>
    /// Holds no instance state; all results are written into the Cfg_ConfigurationData passed to
    /// FetchParameters.
    /// </summary>
    public class LoadSurveyInstDataProviderGlobal : IConfigurationProvider
    {
        #region Harmonics
            /// <summary>
            /// Values match the HarmonicType column read in GenerateHarmonics: 1 stamps only odd
            /// numbers, 2 only even ones, 3 handles harmonic and inter harmonic rows together, and
            /// 0 or any other value leaves HarmonicNo unchanged.
            /// </summary>
            private enum HarmonicTypeSupported { None = 0, Odd, Even, Both };
            /// <summary>
            /// Bit positions tested in SubSectionNumber: 2 and 3 pick logger 1's
            /// FObjListInstParamLogger and FObjListNonElecParamLogger rows, 6 its harmonics rows,
            /// and 4, 5 and 7 the same three lists for logger 2.
            /// </summary>
            private const int SSN2 = 2;
            private const int SSN3 = 3;
            private const int SSN4 = 4;
            private const int SSN5 = 5;
            private const int SSN6 = 6;
            private const int SSN7 = 7;
        #endregion

        #region Min/Max
            private const int SSN8 = 8;
            private const int SSN9 = 9;
        #endregion

        /// <summary>
        /// Compared against the extracted bit in the FetchParameters filters, so there it means the
        /// row's bit is set.
        /// </summary>
        private const int Odd = 1;
        private const int Even = 2;
        private const int Both = 3;

        void IConfigurationProvider.FetchParameters(DataSet ds, Cfg_ConfigurationData AObjCfgData)
        {
            // Both are passed by reference to SetDefaultBehaviourBits together with the class
            // type, and the values it leaves are used as bit positions into each row's
            // DefaultBehaviour.
            int EnbBit = 0, SelBit = 0;
            try
            {
                // Only the first table is read; a DataSet with no tables throws here, the catch
                // logs it and no list is assigned.
                var _dtSource = ds.Tables[0];

                var ClassType = AObjCfgData.FObjHeaderData.FClassTypeID;
                CommonLibrary.SetDefaultBehaviourBits(ref EnbBit, ref SelBit, ClassType);

                // The empty list is assigned first because ToList runs the whole query before the
                // second assignment, so if any row throws, for example Field<int> on a null cell,
                // the catch is reached and this empty list is what remains.
                AObjCfgData.FObjLoadSurveyData.dicLoggerData[1].FObjListInstParamLogger = new List<InstParamGlobalRecord>();
                // Dividing by 2^SSN2 and truncating the remainder mod 2 reads bit 2: for 20
                // (binary 10100), 20 / 4 = 5.0 and 5.0 % 2 = 1, so the row is kept, while bit 3
                // gives 20 / 8 = 2.5, 2.5 % 2 = 0.5, truncated to 0. Only this list also requires
                // InstantTypeMstRefNo equal to 1 for FIsSelected. With DefaultBehaviour 6 (binary
                // 110), SelBit 1 and EnbBit 0, a row is selected but not enabled.
                AObjCfgData.FObjLoadSurveyData.dicLoggerData[1].FObjListInstParamLogger = _dtSource.AsEnumerable().Where(obj => (int)(obj.Field<int>("SubSectionNumber") / Math.Pow(2, SSN2) % 2) == Odd)
                                        .Select(obj => new InstParamGlobalRecord()
                                        {
                                            FParameterName = obj.Field<string>(RS_ConfigurationProvider.COL_InstParamName),
                                            FDefaultBehaviour = obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour),
                                            FIsSelected = ((obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour) >> SelBit) & 1) == 1 && obj.Field<int>(RS_ConfigurationProvider.COL_InstantTypeMstRefNo) == 1,
                                            FIsEnabled = ((obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour) >> EnbBit) & 1) == 1,
                                            FParameterCode = obj.Field<int>(RS_ConfigurationProvider.COL_InstParamCode),
                                            FPhaseType = obj.Field<string>(RS_ConfigurationProvider.COL_InstPhaseType),
                                            FInstantType = obj.Field<string>(RS_ConfigurationProvider.COL_InstInstantType),
                                            FInstantTypeValue = obj.Field<int>(RS_ConfigurationProvider.COL_InstInstantTypeValue),
                                            FPhaseTypeMstRefNo = obj.Field<int>(RS_ConfigurationProvider.COL_InstPhaseTypeMstRefNo),
                                            FInstantTypeMstRefNo = obj.Field<int>(RS_ConfigurationProvider.COL_InstantTypeMstRefNo),
                                            FInstParamMstRefNo = obj.Field<int>(RS_ConfigurationProvider.COL_InstParamMstRefNo)
                                        }).ToList();

                AObjCfgData.FObjLoadSurveyData.dicLoggerData[1].FObjListNonElecParamLogger = new List<InstParamGlobalRecord>();
                // Same mapping with bit 3, but FIsSelected depends on the selection bit alone.
                AObjCfgData.FObjLoadSurveyData.dicLoggerData[1].FObjListNonElecParamLogger = _dtSource.AsEnumerable().Where(obj => (int)(obj.Field<int>("SubSectionNumber") / Math.Pow(2, SSN3) % 2) == Odd)
                                        .Select(obj => new InstParamGlobalRecord()
                                        {
                                            FParameterName = obj.Field<string>(RS_ConfigurationProvider.COL_InstParamName),
                                            FDefaultBehaviour = obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour),
                                            FIsSelected = ((obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour) >> SelBit) & 1) == 1,
                                            FIsEnabled = ((obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour) >> EnbBit) & 1) == 1,
                                            FParameterCode = obj.Field<int>(RS_ConfigurationProvider.COL_InstParamCode),
                                            FPhaseType = obj.Field<string>(RS_ConfigurationProvider.COL_InstPhaseType),
                                            FInstantType = obj.Field<string>(RS_ConfigurationProvider.COL_InstInstantType),
                                            FInstantTypeValue = obj.Field<int>(RS_ConfigurationProvider.COL_InstInstantTypeValue),
                                            FPhaseTypeMstRefNo = obj.Field<int>(RS_ConfigurationProvider.COL_InstPhaseTypeMstRefNo),
                                            FInstantTypeMstRefNo = obj.Field<int>(RS_ConfigurationProvider.COL_InstantTypeMstRefNo),
                                            FInstParamMstRefNo = obj.Field<int>(RS_ConfigurationProvider.COL_InstParamMstRefNo)
                                        }).ToList();

                // Assigned before GenerateHarmonics so the list stays empty if that call returns
                // null and AsEnumerable below throws into the catch.
                AObjCfgData.FObjLoadSurveyData.dicLoggerData[1].FObjListIndvHarmonicsLogger = new List<InstParamGlobalRecord>();

                // Returns the bit 6 rows repeated once per harmonic pass with HarmonicNo stamped;
                // the copies keep their SubSectionNumber, so the bit 6 filter below keeps every
                // one of them.
                var dtSource = GenerateHarmonics(AObjCfgData, _dtSource, SSN6);

                // Unlike the other lists, these records also carry HarmonicNo and
                // SubSectionNumber, so each stamped copy of a row becomes a separate record with
                // its own number.
                AObjCfgData.FObjLoadSurveyData.dicLoggerData[1].FObjListIndvHarmonicsLogger = dtSource.AsEnumerable().Where(obj => (int)(obj.Field<int>("SubSectionNumber") / Math.Pow(2, SSN6) % 2) == Odd)
                                        .Select(obj => new InstParamGlobalRecord()
                                        {
                                            FParameterName = obj.Field<string>(RS_ConfigurationProvider.COL_InstParamName),
                                            FDefaultBehaviour = obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour),
                                            FIsSelected = ((obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour) >> SelBit) & 1) == 1,
                                            FIsEnabled = ((obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour) >> EnbBit) & 1) == 1,
                                            FParameterCode = obj.Field<int>(RS_ConfigurationProvider.COL_InstParamCode),
                                            FPhaseType = obj.Field<string>(RS_ConfigurationProvider.COL_InstPhaseType),
                                            FInstantType = obj.Field<string>(RS_ConfigurationProvider.COL_InstInstantType),
                                            FInstantTypeValue = obj.Field<int>(RS_ConfigurationProvider.COL_InstInstantTypeValue),
                                            FPhaseTypeMstRefNo = obj.Field<int>(RS_ConfigurationProvider.COL_InstPhaseTypeMstRefNo),
                                            FInstantTypeMstRefNo = obj.Field<int>(RS_ConfigurationProvider.COL_InstantTypeMstRefNo),
                                            FInstParamMstRefNo = obj.Field<int>(RS_ConfigurationProvider.COL_InstParamMstRefNo),
                                            FHarmonicNo = obj.Field<int>(RS_ConfigurationProvider.COL_HarmonicNo),
                                            FSubsectionNo = obj.Field<int>(RS_ConfigurationProvider.COL_SubSectionNumber)
                                        }).ToList();

                // Logger 2 is optional: its three lists are built only when the dictionary already
                // holds key 2, and nothing here creates that entry.
                if (AObjCfgData.FObjLoadSurveyData.dicLoggerData.ContainsKey(2))
                {
                    AObjCfgData.FObjLoadSurveyData.dicLoggerData[2].FObjListInstParamLogger = new List<InstParamGlobalRecord>();
                    // Bit 4 selects logger 2's rows, and FIsSelected uses the selection bit
                    // without the InstantTypeMstRefNo check applied to logger 1.
                    AObjCfgData.FObjLoadSurveyData.dicLoggerData[2].FObjListInstParamLogger = _dtSource.AsEnumerable().Where(obj => (int)(obj.Field<int>("SubSectionNumber") / Math.Pow(2, SSN4) % 2) == Odd)
                                            .Select(obj => new InstParamGlobalRecord()
                                            {
                                                FParameterName = obj.Field<string>(RS_ConfigurationProvider.COL_InstParamName),
                                                FDefaultBehaviour = obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour),
                                                FIsSelected = ((obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour) >> SelBit) & 1) == 1,
                                                FIsEnabled = ((obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour) >> EnbBit) & 1) == 1,
                                                FParameterCode = obj.Field<int>(RS_ConfigurationProvider.COL_InstParamCode),
                                                FPhaseType = obj.Field<string>(RS_ConfigurationProvider.COL_InstPhaseType),
                                                FInstantType = obj.Field<string>(RS_ConfigurationProvider.COL_InstInstantType),
                                                FInstantTypeValue = obj.Field<int>(RS_ConfigurationProvider.COL_InstInstantTypeValue),
                                                FPhaseTypeMstRefNo = obj.Field<int>(RS_ConfigurationProvider.COL_InstPhaseTypeMstRefNo),
                                                FInstantTypeMstRefNo = obj.Field<int>(RS_ConfigurationProvider.COL_InstantTypeMstRefNo),
                                                FInstParamMstRefNo = obj.Field<int>(RS_ConfigurationProvider.COL_InstParamMstRefNo)
                                            }).ToList();

                    AObjCfgData.FObjLoadSurveyData.dicLoggerData[2].FObjListNonElecParamLogger = new List<InstParamGlobalRecord>();
                    // Bit 5 selects logger 2's rows for this list, mapped the same way as logger
                    // 1's bit 3 list.
                    AObjCfgData.FObjLoadSurveyData.dicLoggerData[2].FObjListNonElecParamLogger = _dtSource.AsEnumerable().Where(obj => (int)(obj.Field<int>("SubSectionNumber") / Math.Pow(2, SSN5) % 2) == Odd)
                                            .Select(obj => new InstParamGlobalRecord()
                                            {
                                                FParameterName = obj.Field<string>(RS_ConfigurationProvider.COL_InstParamName),
                                                FDefaultBehaviour = obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour),
                                                FIsSelected = ((obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour) >> SelBit) & 1) == 1,
                                                FIsEnabled = ((obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour) >> EnbBit) & 1) == 1,
                                                FParameterCode = obj.Field<int>(RS_ConfigurationProvider.COL_InstParamCode),
                                                FPhaseType = obj.Field<string>(RS_ConfigurationProvider.COL_InstPhaseType),
                                                FInstantType = obj.Field<string>(RS_ConfigurationProvider.COL_InstInstantType),
                                                FInstantTypeValue = obj.Field<int>(RS_ConfigurationProvider.COL_InstInstantTypeValue),
                                                FPhaseTypeMstRefNo = obj.Field<int>(RS_ConfigurationProvider.COL_InstPhaseTypeMstRefNo),
                                                FInstantTypeMstRefNo = obj.Field<int>(RS_ConfigurationProvider.COL_InstantTypeMstRefNo),
                                                FInstParamMstRefNo = obj.Field<int>(RS_ConfigurationProvider.COL_InstParamMstRefNo)
                                            }).ToList();

                    AObjCfgData.FObjLoadSurveyData.dicLoggerData[2].FObjListIndvHarmonicsLogger = new List<InstParamGlobalRecord>();

                    dtSource = null;
                    // Uses bit 7 but the same harmonic limits as logger 1, since GenerateHarmonics
                    // reads them from AObjCfgData and not per logger.
                    dtSource = GenerateHarmonics(AObjCfgData, _dtSource, SSN7);

                    AObjCfgData.FObjLoadSurveyData.dicLoggerData[2].FObjListIndvHarmonicsLogger = dtSource.AsEnumerable().Where(obj => (int)(obj.Field<int>("SubSectionNumber") / Math.Pow(2, SSN7) % 2) == Odd)
                                            .Select(obj => new InstParamGlobalRecord()
                                            {
                                                FParameterName = obj.Field<string>(RS_ConfigurationProvider.COL_InstParamName),
                                                FDefaultBehaviour = obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour),
                                                FIsSelected = ((obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour) >> SelBit) & 1) == 1,
                                                FIsEnabled = ((obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour) >> EnbBit) & 1) == 1,
                                                FParameterCode = obj.Field<int>(RS_ConfigurationProvider.COL_InstParamCode),
                                                FPhaseType = obj.Field<string>(RS_ConfigurationProvider.COL_InstPhaseType),
                                                FInstantType = obj.Field<string>(RS_ConfigurationProvider.COL_InstInstantType),
                                                FInstantTypeValue = obj.Field<int>(RS_ConfigurationProvider.COL_InstInstantTypeValue),
                                                FPhaseTypeMstRefNo = obj.Field<int>(RS_ConfigurationProvider.COL_InstPhaseTypeMstRefNo),
                                                FInstantTypeMstRefNo = obj.Field<int>(RS_ConfigurationProvider.COL_InstantTypeMstRefNo),
                                                FInstParamMstRefNo = obj.Field<int>(RS_ConfigurationProvider.COL_InstParamMstRefNo),
                                                FHarmonicNo = obj.Field<int>(RS_ConfigurationProvider.COL_HarmonicNo),
                                                FSubsectionNo = obj.Field<int>(RS_ConfigurationProvider.COL_SubSectionNumber)
                                            }).ToList();
                }


            }
            catch (Exception ex)
            {
                // Only the message is logged; lists assigned before the exception keep their new
                // values, and lists not yet reached keep whatever they held before this call.
                Logger.Log("LoadSurveyInstDataProviderGlobal", string.Format("FetchParameters - On Exe: {0}", ex.Message));
            }
        }
        /// <summary>
        /// Filters rows by bit SubSectionNo, then runs one pass per number from the inter harmonic
        /// minimum to maximum while MinValue climbs from the harmonic minimum. Each pass stamps
        /// HarmonicNo according to the first row's HarmonicType and merges the rows into dtTemp,
        /// which is returned with the filtered table's schema.
        /// </summary>
        private DataTable GenerateHarmonics(Cfg_ConfigurationData AObjCfgData, DataTable dt, int SubSectionNo)
        {
            DataTable dtTemp = null;
            try
            {
                // CopyToDataTable throws when no row matches, so an empty copy of the schema is
                // used instead and the method returns an empty table.
                var matchingRows = dt.AsEnumerable().Where(obj => (int)(obj.Field<int>("SubSectionNumber") / Math.Pow(2, SubSectionNo) % 2) == 1);
                var dtSource = matchingRows.Any() ? matchingRows.CopyToDataTable() : dt.Clone();

                // Only the first row's HarmonicType is read and applied to all rows; with no rows
                // FirstOrDefault gives 0, no case matches, and an empty table is returned.
                var HarmonicType = (dtSource.AsEnumerable().Select(a => a.Field<int>("HarmonicType")).FirstOrDefault());

                // MinValue also serves as a counter: it rises by one per pass, so on the k-th
                // pass, counting from zero, it equals FMin plus k.
                var MinValue = AObjCfgData.FObjLoadSurveyData.ObjHarmonicsLimit.FMin;
                var MaxValue = AObjCfgData.FObjLoadSurveyData.ObjHarmonicsLimit.FMax;
                var InterMinValue = 0;
                var InterMaxValue = 0;

                // For meter type 4 the pass count comes from the inter harmonic limits; otherwise
                // both ranges coincide and MinValue equals j on every pass. Harmonic limits 2..5
                // with inter limits 1..3 give three passes with MinValue 2, 3 and 4.
                if (AObjCfgData.FObjMasterConfig.DLMSMeterType == 4)
                {
                    InterMinValue = AObjCfgData.FObjLoadSurveyData.ObjInterHarmonicsLimit.FMin;
                    InterMaxValue = AObjCfgData.FObjLoadSurveyData.ObjInterHarmonicsLimit.FMax;
                }
                else
                {
                    InterMinValue = MinValue;
                    InterMaxValue = MaxValue;
                }

                // Empty table with the filtered schema that collects the rows merged on each pass.
                dtTemp = dtSource.Clone();
                
                // If the lower limit exceeds the upper one, no pass runs and the empty dtTemp is
                // returned.
                for (var j = InterMinValue; j <= InterMaxValue; j++)
                {
                    switch (HarmonicType)
                    {
                        // All rows get the same number: on an odd MinValue they are stamped with
                        // it, and on an even one they keep their previous value and the merge
                        // below is skipped. With limits 1..5, rows are stamped and merged for 1, 3
                        // and 5.
                        case (int)HarmonicTypeSupported.Odd:
                            for (var i = 0; i < dtSource.Rows.Count; i++)
                            {
                                if (MinValue % 2 == 1)
                                {
                                    dtSource.Rows[i]["HarmonicNo"] = MinValue.ToString();
                                }
                            }
                            break;
                        // Mirror of the odd case: with limits 1..5, rows are stamped and merged
                        // for 2 and 4 only.
                        case (int)HarmonicTypeSupported.Even:
                            for (var i = 0; i < dtSource.Rows.Count; i++)
                            {
                                if (MinValue % 2 == 0)
                                {
                                    dtSource.Rows[i]["HarmonicNo"] = MinValue.ToString();
                                }
                            }
                            break;
                        case (int)HarmonicTypeSupported.Both:
                            {
                                // On the last pass the table is cut down to the two inter harmonic
                                // parameters, so only they are merged for the final number. If no
                                // such rows exist, CopyToDataTable throws on the empty result and
                                // the catch returns what was merged so far.
                                if (j == InterMaxValue)
                                {
                                    dtSource = dtSource.Select("InstParamName ='Voltage Inter Harmonics' OR InstParamName ='Current Inter Harmonics'").CopyToDataTable();
                                }
                                // Inter harmonic rows take the pass number j, and the rest take
                                // MinValue while it stays within FMax, otherwise keeping their
                                // last number. For meter type 4 with harmonic limits 2..3 and
                                // inter limits 1..3, pass 1 stamps inter rows 1 and the others 2,
                                // pass 2 stamps 2 and 3, and pass 3 keeps only inter rows, stamped
                                // 3.
                                for (var i = 0; i < dtSource.Rows.Count; i++)
                                {
                                    if (dtSource.Rows[i]["InstParamName"].ToString() == "Voltage Inter Harmonics"
                                        || dtSource.Rows[i]["InstParamName"].ToString() == "Current Inter Harmonics")
                                    {
                                        dtSource.Rows[i]["HarmonicNo"] = j.ToString();
                                    }
                                    else if (MinValue <= AObjCfgData.FObjLoadSurveyData.ObjHarmonicsLimit.FMax)
                                    {
                                        dtSource.Rows[i]["HarmonicNo"] = MinValue.ToString();
                                    }
                                }
                            }
                            break;
                    }

                    // Odd and even types merge only on passes of matching order; both merges on
                    // every pass, including passes where the number was not changed.
                    if (HarmonicType.Equals(1) || HarmonicType.Equals(2))
                    {
                        if (MinValue % 2 == (HarmonicType.Equals(1) ? 1 : 0))
                        {
                            dtTemp.Merge(dtSource);
                        }
                    }
                    else
                    {
                        dtTemp.Merge(dtSource);
                    }
                   
                    // Incremented whether or not the pass merged, which is what makes the odd and
                    // even types skip every other number.
                    MinValue++;
                }
                return dtTemp;

            }
            catch (Exception ex)
            {
                // Logs with the FetchParameters label and falls through to return dtTemp: null if
                // the failure came before the schema clone, otherwise the rows merged so far.
                Logger.Log("LoadSurveyInstDataProviderGlobal", string.Format("FetchParameters - On Exe: {0}", ex.Message));
            }
            return dtTemp;
        }
    }
}
