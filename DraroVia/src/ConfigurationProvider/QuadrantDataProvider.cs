/*
 * Fills the energy part of a configuration object with quadrant parameter lists read from the
 * first table of a data set. The one method first uses the class type to get two bit positions. It
 * then filters the table's rows by sub-option key into separate lists, decoding each row's
 * default-behaviour integer into selected, highlighted and enabled flags at those positions. After
 * most lists are built, the name of one entry is stored as that list's default selection. Any
 * exception stops the remaining steps and is only logged.
 */
using System;
using System.Linq;
using DraroVia.Interface;
using VelriNex;
using VelriNex.ConfigurationData;
using Spark.Extensions;
using System.Data;
using DraroVia.ResourceString;
using ObteVan;

namespace DraroVia.ConfigurationProvider
{
    /// <summary>
    /// Implements IConfigurationProvider explicitly, so FetchParameters can only be called through
    /// a reference typed as that interface.
    /// </summary>
    public class QuadrantDataProvider : IConfigurationProvider
    {
        /// <summary>
        /// Returns nothing and writes its results into AObjCfgData.FObjEnergyData. The first table
        /// of ds must have the sub-option key, quadrant name, default behaviour and type code
        /// columns.
        /// </summary>
        void IConfigurationProvider.FetchParameters(DataSet ds, Cfg_ConfigurationData AObjCfgData)
        {
            // These are bit positions within each row's DefaultBehaviour value. Both start at 0,
            // so if SetDefaultBehaviourBits leaves them unchanged, every flag below is read from
            // bit 0.
            int EnbBit = 0, SelBit = 0;


            try
            {
                // Only the first table is read. A data set with no tables makes this indexer
                // throw, and the catch then logs it.
                DataTable dt = ds.Tables[0];

                // The header's class type decides which bits of DefaultBehaviour count as selected
                // and enabled.
                int ClassType = AObjCfgData.FObjHeaderData.FClassTypeID;
               

                // Chk and Extract out default behaviour values.
                CommonLibrary.SetDefaultBehaviourBits(ref EnbBit, ref SelBit, ClassType);


                // Writing Apparent Table Values.
                AObjCfgData.FObjEnergyData.FObjListAppQuadrant = (from obj in dt.AsEnumerable()
                                                                  where obj.Field<int>(RS_ConfigurationProvider.COL_SubOptionKey) == 1
                                                                  select new Cfg_Parameters
                                                                  {
                                                                      // All three flags come from the same
                                                                      // DefaultBehaviour value. For example, with a value
                                                                      // of 6 (binary 110), SelBit 1 and EnbBit 2, (6 >> 1)
                                                                      // & 1 = 1 and (6 >> 2) & 1 = 1, so the row is
                                                                      // selected, highlighted and enabled; with a value of
                                                                      // 4 it is only enabled. FIsHighLighted is read from
                                                                      // SelBit, so it always matches FIsSelected.
                                                                      // Field<int> throws InvalidCastException on a DBNull
                                                                      // cell.
                                                                      FParameterName = obj.Field<string>(RS_ConfigurationProvider.COL_QuadParamName),
                                                                      FDefaultBehaviour = obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour),

                                                                      FIsSelected = ((obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour) >> SelBit)
                                                                                        & 0x01) == 0x01,

                                                                      FIsHighLighted = ((obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour) >> SelBit)
                                                                                        & 0x01) == 0x01,

                                                                      FIsEnabled = ((obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour) >> EnbBit)
                                                                                        & 0x01) == 0x01,
                                                                      FParameterCode = obj.Field<int>(RS_ConfigurationProvider.COL_QuadTypeCode)
                                                                  }).ToList();

                // Rows keep their table order, so "first" and "second" mean first and second in
                // the table. Meter types 1 to 4 take the second apparent row as the default, and
                // all other types take the first. The import and export names are both set from
                // that same entry.
                switch (AObjCfgData.FObjMasterConfig.DLMSMeterType)
                {
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                        // This needs at least two rows with key 1. With fewer, the index throws
                        // ArgumentOutOfRangeException, the catch logs it, and none of the later
                        // lists are built.
                        AObjCfgData.FObjEnergyData.FApparentSelOptName = AObjCfgData.FObjEnergyData.FObjListAppQuadrant[1].FParameterName;
                        AObjCfgData.FObjEnergyData.FApparentExportSelOptName = AObjCfgData.FObjEnergyData.FObjListAppQuadrant[1].FParameterName;
                        break;
                    default:
                        // This needs at least one row with key 1. If there is none, the same
                        // exception path skips every later list.
                        AObjCfgData.FObjEnergyData.FApparentSelOptName = AObjCfgData.FObjEnergyData.FObjListAppQuadrant[0].FParameterName;
                        AObjCfgData.FObjEnergyData.FApparentExportSelOptName = AObjCfgData.FObjEnergyData.FObjListAppQuadrant[0].FParameterName;
                        break;
                }

                // Active Energy Quadrant for Settings 
                AObjCfgData.FObjEnergyData.FObjListActQuadrant = (from obj in dt.AsEnumerable()
                                                                  where obj.Field<int>(RS_ConfigurationProvider.COL_SubOptionKey) == 2
                                                                  select new Cfg_Parameters
                                                                  {
                                                                      // Rows with sub-option key 2 form the active list,
                                                                      // decoded the same way as the apparent list. Its
                                                                      // first entry is read without a count check, so
                                                                      // having no key-2 rows throws and skips everything
                                                                      // after it.
                                                                      FParameterName = obj.Field<string>(RS_ConfigurationProvider.COL_QuadParamName),
                                                                      FDefaultBehaviour = obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour),

                                                                      FIsSelected = ((obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour) >> SelBit)
                                                                                        & 0x01) == 0x01,

                                                                      FIsHighLighted = ((obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour) >> SelBit)
                                                                                        & 0x01) == 0x01,

                                                                      FIsEnabled = ((obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour) >> EnbBit)
                                                                                        & 0x01) == 0x01,
                                                                      FParameterCode = obj.Field<int>(RS_ConfigurationProvider.COL_QuadTypeCode)
                                                                  }).ToList();

                // Updating Unchecked default parameter selection values
                AObjCfgData.FObjEnergyData.FActiveSelOptName = AObjCfgData.FObjEnergyData.FObjListActQuadrant[0].FParameterName;


                // Net Active Energy Quadrant for Settings 
                AObjCfgData.FObjEnergyData.FObjListNetActQuadrant = (from obj in dt.AsEnumerable()
                                                                     where obj.Field<int>(RS_ConfigurationProvider.COL_SubOptionKey) == 3
                                                                     select new Cfg_Parameters
                                                                     {
                                                                         // Rows with key 3 are optional. If there are none,
                                                                         // the list stays empty and the count check below
                                                                         // leaves FNetActiveSelOptName with whatever value it
                                                                         // already had.
                                                                         FParameterName = obj.Field<string>(RS_ConfigurationProvider.COL_QuadParamName),
                                                                         FDefaultBehaviour = obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour),

                                                                         FIsSelected = ((obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour) >> SelBit)
                                                                                          & 0x01) == 0x01,

                                                                         FIsHighLighted = ((obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour) >> SelBit)
                                                                                           & 0x01) == 0x01,

                                                                         FIsEnabled = ((obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour) >> EnbBit)
                                                                                           & 0x01) == 0x01,
                                                                         FParameterCode = obj.Field<int>(RS_ConfigurationProvider.COL_QuadTypeCode)
                                                                     }).ToList();

                if (AObjCfgData.FObjEnergyData.FObjListNetActQuadrant.Count > 0)
                {
                    // Updating Unchecked default parameter selection values
                    AObjCfgData.FObjEnergyData.FNetActiveSelOptName = AObjCfgData.FObjEnergyData.FObjListNetActQuadrant[0].FParameterName;
                }

                // Reactive Energy Quadrant for Settings 
                AObjCfgData.FObjEnergyData.FObjListNetReactQuadrant = (from obj in dt.AsEnumerable()
                                                                       where obj.Field<int>(RS_ConfigurationProvider.COL_SubOptionKey) == 4
                                                                       select new Cfg_Parameters
                                                                       {
                                                                           // Rows with sub-option key 4 form this list. Its
                                                                           // first name becomes FNetReactiveSelOptName only
                                                                           // when at least one such row exists.
                                                                           FParameterName = obj.Field<string>(RS_ConfigurationProvider.COL_QuadParamName),
                                                                           FDefaultBehaviour = obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour),

                                                                           FIsSelected = ((obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour) >> SelBit)
                                                                                            & 0x01) == 0x01,

                                                                           FIsHighLighted = ((obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour) >> SelBit)
                                                                                             & 0x01) == 0x01,

                                                                           FIsEnabled = ((obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour) >> EnbBit)
                                                                                             & 0x01) == 0x01,
                                                                           FParameterCode = obj.Field<int>(RS_ConfigurationProvider.COL_QuadTypeCode)
                                                                       }).ToList();



                if (AObjCfgData.FObjEnergyData.FObjListNetReactQuadrant.Count > 0)
                {
                    // Updating Unchecked default parameter selection values
                    AObjCfgData.FObjEnergyData.FNetReactiveSelOptName = AObjCfgData.FObjEnergyData.FObjListNetReactQuadrant[0].FParameterName;
                }


                // Network Reactive Energy Quadrant for Settings 
                AObjCfgData.FObjEnergyData.FObjListNetReactiveQuadrant = (from obj in dt.AsEnumerable()
                                                                          where obj.Field<int>(RS_ConfigurationProvider.COL_SubOptionKey) == 4
                                                                          select new Cfg_Parameters
                                                                          {
                                                                              // This query filters on the same key 4 as the list
                                                                              // above. It therefore gets its own separate set of
                                                                              // objects built from the same rows, and its first
                                                                              // name goes to FNetReactiveHighSelOptName.
                                                                              FParameterName = obj.Field<string>(RS_ConfigurationProvider.COL_QuadParamName),
                                                                              FDefaultBehaviour = obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour),

                                                                              FIsSelected = ((obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour) >> SelBit)
                                                                                               & 0x01) == 0x01,

                                                                              FIsHighLighted = ((obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour) >> SelBit)
                                                                                                & 0x01) == 0x01,

                                                                              FIsEnabled = ((obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour) >> EnbBit)
                                                                                                & 0x01) == 0x01,
                                                                              FParameterCode = obj.Field<int>(RS_ConfigurationProvider.COL_QuadTypeCode)
                                                                          }).ToList();

                if (AObjCfgData.FObjEnergyData.FObjListNetReactiveQuadrant.Count > 0)
                {
                    // Updating Unchecked default parameter selection values
                    AObjCfgData.FObjEnergyData.FNetReactiveHighSelOptName = AObjCfgData.FObjEnergyData.FObjListNetReactiveQuadrant[0].FParameterName;
                }

                // Network Reactive Low Energy Quadrant for Settings 
                AObjCfgData.FObjEnergyData.FObjListNetReactiveLowQuadrant = (from obj in dt.AsEnumerable()
                                                                             where obj.Field<int>(RS_ConfigurationProvider.COL_SubOptionKey) == 8
                                                                             select new Cfg_Parameters
                                                                             {
                                                                                 // Rows with key 8 form the low list. This method
                                                                                 // reads no rows with keys 5 to 7.
                                                                                 FParameterName = obj.Field<string>(RS_ConfigurationProvider.COL_QuadParamName),
                                                                                 FDefaultBehaviour = obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour),

                                                                                 FIsSelected = ((obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour) >> SelBit)
                                                                                                  & 0x01) == 0x01,

                                                                                 FIsHighLighted = ((obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour) >> SelBit)
                                                                                                   & 0x01) == 0x01,

                                                                                 FIsEnabled = ((obj.Field<int>(RS_ConfigurationProvider.COL_DefaultBehaviour) >> EnbBit)
                                                                                                   & 0x01) == 0x01,
                                                                                 FParameterCode = obj.Field<int>(RS_ConfigurationProvider.COL_QuadTypeCode)
                                                                             }).ToList();

                // This is the last step. Reaching it means every earlier step finished without an
                // exception.
                if (AObjCfgData.FObjEnergyData.FObjListNetReactiveLowQuadrant.Count > 0)
                {
                    // Updating Unchecked default parameter selection values
                    AObjCfgData.FObjEnergyData.FNetReactiveLowSelOptName = AObjCfgData.FObjEnergyData.FObjListNetReactiveLowQuadrant[0].FParameterName;
                }
            }
            catch (Exception ex)
            {
                // The exception is swallowed after the class name and message are logged, so the
                // caller can't tell a partial fill from a complete one. Fields assigned before the
                // failure keep their new values.
                Logger.Log("QuadrantDataProvider",
                    "FetchParameters - On Exe: " + ex.Message);
            }
        }

    }
}
