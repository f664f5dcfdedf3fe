/*
 * Builds a two-level lookup from the first table of a data set and stores it on the configuration
 * object. Each distinct section number maps to a dictionary that pairs each of its sub-section
 * numbers with that sub-section's array size.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DraroVia.Interface;
using VelriNex;
using VelriNex.ConfigurationData;
using static PririNo.ConfigurationUtility;
using System.Data;
using Spark.Extensions;
using DraroVia.ResourceString;
using ObteVan;

namespace DraroVia.ConfigurationProvider
{
    public class SecAndSubsectionMasterDataProvider
    {
        public void FetchSectionAndSubSectionData(DataSet ds, Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                // The dictionary is replaced on every call, so earlier contents are dropped even
                // when the fill below fails.
                AObjCfgData.FDicSecNodicSSNoSize = new Dictionary<int, Dictionary<int, int>>();

                DataTable dt = ds.Tables[0];

                // Distinct keeps sections in the order they first appear. The table is then
                // scanned again once for each section.
                IEnumerable<int> section = (from dr in dt.AsEnumerable()
                                            select dr.Field<int>(RS_ConfigurationProvider.COL_StructSectionNumber)).Distinct();

                List<int> SecList = new List<int>();
                SecList = section.AsEnumerable().ToList();

                // Adding Section No As Key
                for (int i = 0; i < SecList.Count; i++)
                {
                    var var_row = (from row in dt.AsEnumerable()
                                   where ((row.Field<int>(RS_ConfigurationProvider.COL_StructSectionNumber) == SecList[i]))
                                   select new
                                   {
                                       ASubSectionNo = row.Field<int>("SubSectionNumber"),
                                       ASubSectionSize = row.Field<int>("SubSectionArraySize")
                                   });

                    // Mapping Sub Section Number as Key and array size as value.
                    Dictionary<int, int> _subSectionFromDB = new Dictionary<int, int>();
                    // ToDictionary throws ArgumentException if a section lists the same
                    // sub-section number twice. The catch logs it, and sections already added stay
                    // in place.
                    _subSectionFromDB = var_row.ToDictionary(key => key.ASubSectionNo,
                        val => val.ASubSectionSize);

                    // Add can't hit a duplicate key here because the section numbers were made
                    // distinct.
                    AObjCfgData.FDicSecNodicSSNoSize.Add(SecList[i], _subSectionFromDB);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("SecAndSubsectionMasterDataProvider",
                    "FetchSectionAndSubSectionData - On Exe: " + ex.Message);
            }

        } // End of FetchSectionAndSubSectionData()
    }
}
