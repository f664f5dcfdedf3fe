/*
 * Builds and queries a four-level tree of logical sections, structural sections, sub-sections and
 * options, each level read from the first table of its own data set. FetchSectionSupportedData
 * links each level to its parent by matching a reference number column, and the lookup methods
 * then walk the built list. GetLogicalSectionOrderID finds a logical section's position, which
 * GetSectionIDIndex takes to find a structural section within it. IsOptionSupported and
 * GetSupportedSubSectionIDs read one structural section. Failures are logged and reported as -1,
 * false or null instead of thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using VelriNex.ConfigurationData;
using Spark.Extensions;
using DraroVia.ResourceString;


namespace DraroVia.ConfigurationProvider
{
    /// <summary>
    /// Holds no state; every method works only on its arguments.
    /// </summary>
    public class SectionDataProvider
    {

        /// <summary>
        /// Returns null when a data set has no table or a cell holds a null or a type that Field
        /// cannot convert, so callers must check for null.
        /// </summary>
        public List<Cfg_SectionInformation> FetchSectionSupportedData(DataSet dsSection, DataSet dsSectionSupported, DataSet dsStSbScSp, DataSet dsOptSp)
        {
            try
            {
             
                DataTable q1Data = dsSection.Tables[0];

                DataTable dtSecSupported = dsSectionSupported.Tables[0];
                DataTable dtStSbScSp = dsStSbScSp.Tables[0];
                DataTable dtOpt = dsOptSp.Tables[0];


                // Each child table is scanned in full for every parent row, so child rows whose
                // key matches no parent are dropped, and a parent with no matching rows gets an
                // empty list. Order at each level follows table row order; FLogicalSectionOrderID
                // is stored but not used to sort.
                List<Cfg_SectionInformation> objListSection =
                  (from sec1 in q1Data.AsEnumerable()

                   select new Cfg_SectionInformation()
                   {
                       // Parent keys are read by the table-qualified column name, while child rows
                       // are matched on the bare name, so each table must carry the exact names
                       // used here or Field throws.
                       FLogicalSectionMstRefNo = sec1.Field<int>(RS_ConfigurationProvider.Tb_LogicalSectionMaster + "." + RS_ConfigurationProvider.COL_LogicalSectionMstRefNo),

                       FLogicalSectionName = sec1.Field<string>(RS_ConfigurationProvider.COL_LogicalSectionName),

                       FLogicalSectionOrderID = sec1.Field<int>(RS_ConfigurationProvider.COL_LogicalSectionOrderID),

                       FObjStructSectionMaster =

                       (from objSS in dtSecSupported.AsEnumerable()

                        where objSS.Field<int>(RS_ConfigurationProvider.COL_LogicalSectionMstRefNo) ==
                              sec1.Field<int>(RS_ConfigurationProvider.Tb_LogicalSectionMaster + "." + RS_ConfigurationProvider.COL_LogicalSectionMstRefNo)
                        select new StructSectionMaster()
                        {
                            FLogicalSectionMstRefNo = objSS.Field<int>(RS_ConfigurationProvider.COL_LogicalSectionMstRefNo),
                            FStructSectionName = objSS.Field<string>(RS_ConfigurationProvider.COL_StructSectionName),
                            FStructSectionMstRefNo = objSS.Field<int>(RS_ConfigurationProvider.Tb_StructSectionMaster + "." + RS_ConfigurationProvider.COL_StructSectionMstRefNo),
                            FStructSectionNumber = objSS.Field<int>(RS_ConfigurationProvider.COL_StructSectionNumber),

                            FObjListStructSubSectionMaster =

                             (from objStSbScMst in dtStSbScSp.AsEnumerable()

                              where objStSbScMst.Field<int>(RS_ConfigurationProvider.COL_StructSectionMstRefNo) ==
                                    objSS.Field<int>(RS_ConfigurationProvider.Tb_StructSectionMaster + "." + RS_ConfigurationProvider.COL_StructSectionMstRefNo)

                              select new StructSubSectionMaster()
                              {
                                  StructSubSecMstRefNo = objStSbScMst.Field<int>(RS_ConfigurationProvider.Tb_StructSubSectionMaster + "." + RS_ConfigurationProvider.COL_StructSubSecMstRefNo),
                                  StructSubSectionID = objStSbScMst.Field<int>(RS_ConfigurationProvider.COL_StructSubSectionID),
                                  StructSubSectionName = objStSbScMst.Field<string>(RS_ConfigurationProvider.COL_StructSubSectionName),
                                  StructSectionMstRefNo = objStSbScMst.Field<int>(RS_ConfigurationProvider.COL_StructSectionMstRefNo),

                                  FObjListOptionMaster =

                                     (from objOpts in dtOpt.AsEnumerable()

                                      where objOpts.Field<int>(RS_ConfigurationProvider.COL_StructSubSecMstRefNo) ==
                                            objStSbScMst.Field<int>(RS_ConfigurationProvider.Tb_StructSubSectionMaster + "." + RS_ConfigurationProvider.COL_StructSubSecMstRefNo)

                                      select new OptionMaster()
                                      {
                                          FOptionMstRefNo = objOpts.Field<int>(RS_ConfigurationProvider.Tb_OptionMaster + "." + RS_ConfigurationProvider.COL_OptionMstRefNo),
                                          FOptionName = objOpts.Field<string>(RS_ConfigurationProvider.COL_OptionName),
                                          FStructSubSecMstRefNo = objOpts.Field<int>(RS_ConfigurationProvider.COL_StructSubSecMstRefNo),

                                      }).ToList()
                              }).ToList()

                        }).ToList()
                   }).ToList();

                return objListSection;

            }
            catch (Exception ex)
            {
                Logger.Log("SectionDataProvider", "FetchSectionSupportedData - On Exe: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Returns the position of the first logical section with the given reference number, not
        /// its FLogicalSectionOrderID value; returns -1 when none matches or the list is null.
        /// </summary>
        public int GetLogicalSectionOrderID(List<Cfg_SectionInformation> ObjListSection, int ALogicalSecId)
        {
            try
            {
                for (int i = 0; i < ObjListSection.Count; i++)
                {
                    if (ObjListSection[i].FLogicalSectionMstRefNo == ALogicalSecId)
                    {
                        // Example: reference numbers [4, 9, 2] with ALogicalSecId 9 give 1.
                        return i;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("SectionDataProvider", "GetLogicalSectionOrderID - On Exe: " + ex.Message);
                return -1;
            }
            return -1;
        }

        /// <summary>
        /// Expects ALogicalSecIndex as returned by GetLogicalSectionOrderID and matches on the
        /// structural section number, not its reference number; returns the first matching position
        /// or -1.
        /// </summary>
        public int GetSectionIDIndex(List<Cfg_SectionInformation> ObjListSection, int ALogicalSecIndex, int ASectionID)
        {
            try
            {
                // Passes a failed logical lookup straight through, so the two calls can be chained
                // without a check in between.
                if (ALogicalSecIndex == -1)
                {
                    return -1;
                }
                // An index past the list end throws and is turned into -1 by the catch block.
                for (int j = 0; j < ObjListSection[ALogicalSecIndex].FObjStructSectionMaster.Count; j++)
                {
                    // Example: section numbers [3, 7] with ASectionID 7 give 1.
                    if (ObjListSection[ALogicalSecIndex].FObjStructSectionMaster[j].FStructSectionNumber == ASectionID)
                    {
                        return j;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("SectionDataProvider", "GetSectionIDIndex - On Exe: " + ex.Message);
                return -1;
            }
            return -1;
        }

        /// <summary>
        /// Searches every sub-section of the structural section for an option whose reference
        /// number equals AOptionId; returns false when none does or when the argument or a list is
        /// null.
        /// </summary>
        public bool IsOptionSupported(StructSectionMaster AObjStructSectionMaster, int AOptionId)
        {
            try
            {

                for (int j = 0; j < AObjStructSectionMaster.FObjListStructSubSectionMaster.Count; j++)
                {
                    for (int k = 0; k < AObjStructSectionMaster.FObjListStructSubSectionMaster[j].FObjListOptionMaster.Count; k++)
                    {
                        if (AObjStructSectionMaster.FObjListStructSubSectionMaster[j].FObjListOptionMaster[k].FOptionMstRefNo == AOptionId)
                        {
                            // Returns at the first match, so duplicate option numbers across
                            // sub-sections make no difference.
                            return true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("SectionDataProvider", "IsOptionSupported - On Exe: " + ex.Message);
                return false;
            }
            return false;
        }

        /// <summary>
        /// Lists the sub-section IDs in sub-section order, keeping duplicates; an empty list means
        /// no sub-sections, while null means the lookup threw.
        /// </summary>
        public List<int> GetSupportedSubSectionIDs(StructSectionMaster AObjSecMst)
        {
            List<int> objRetList = new List<int>();
            try
            {

                for (int i = 0; i < AObjSecMst.FObjListStructSubSectionMaster.Count; i++)
                {
                    objRetList.Add(AObjSecMst.FObjListStructSubSectionMaster[i].StructSubSectionID);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("SectionDataProvider", "GetSupportedSubSectionIDs - On Exe: " + ex.Message);
                // Discards any IDs already collected, so a partial list is never returned.
                return null;
            }
            return objRetList;
        }
    }
}
