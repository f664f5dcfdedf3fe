/*
 * Turns the first table of a joined query result into a two-level display tree on the
 * configuration object. Distinct group rows become group entries, and each group gathers every row
 * whose display-side group number matches its own, sorted by item code. Any exception is logged
 * and swallowed. The group list is assigned only after the whole query finishes, so a failure
 * leaves it as it was before the call.
 */
using Spark.Extensions;
using System;
using System.Linq;
using System.Data;
using ObteVan;
using DraroVia.Interface;
using VelriNex.ConfigurationData;
using DraroVia.ResourceString;

namespace DraroVia.ConfigurationProvider
{
    public class DisplayDataProvider:IConfigurationProvider
    {
        void IConfigurationProvider.FetchParameters(DataSet ds, VelriNex.Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                DataTable dt = ds.Tables[0];
                // Each column name is a table prefix and a column joined by a dot, so the result
                // table must hold columns with exactly those names. The group number appears
                // twice, once per source table, and the prefix tells the two apart. These four
                // columns decide what counts as one group.
                string[] columnNames = { RS_ConfigurationProvider.Tb_GroupMaster + "." + RS_ConfigurationProvider.COL_GroupMstRefNo,
                                            RS_ConfigurationProvider.COL_GroupName, RS_ConfigurationProvider.COL_FramingDesc,RS_ConfigurationProvider.COL_FramingOrder };

                // Passing true makes ToTable keep only distinct combinations of the four columns,
                // so rows that repeat a group collapse to one. If one group number comes with two
                // different names or framing values, two group entries with the same number
                // result, and each gets the same display list.
                DataTable dtGroup = ds.Tables[0].DefaultView.ToTable(true, columnNames);

                // Each group's display list rescans the whole first table, so the work grows with
                // groups times rows. Example: two rows for group 5 with item codes 3 and 1 give
                // one group 5 whose list holds item 1, then item 3.
                AObjCfgData.FObjDisplayData.FListGroupMaster = (from r in dtGroup.AsEnumerable()
                                                                select new GroupDisplay()
                                                                {
                                                                    // Field<Int32> throws on a null cell, which aborts
                                                                    // the whole build, while the string columns come
                                                                    // back as null instead.
                                                                    FGroupNo = r.Field<Int32>(RS_ConfigurationProvider.Tb_GroupMaster + "." + RS_ConfigurationProvider.COL_GroupMstRefNo),
                                                                    FGroupName = r.Field<string>(RS_ConfigurationProvider.COL_GroupName),
                                                                    FFramingDescription = r.Field<string>(RS_ConfigurationProvider.COL_FramingDesc),
                                                                    FFramingOrder = r.Field<string>(RS_ConfigurationProvider.COL_FramingOrder),
                                                                    FListDisplay = (from r2 in dt.AsEnumerable()
                                                                                    where r2.Field<Int32>(RS_ConfigurationProvider.Tb_DisplayMaster + "." + RS_ConfigurationProvider.COL_GroupMstRefNo) == r.Field<Int32>(RS_ConfigurationProvider.Tb_GroupMaster + "." + RS_ConfigurationProvider.COL_GroupMstRefNo)
                                                                                    select new Display()
                                                                                            {
                                                                                                // The group number is copied from the parent row, so
                                                                                                // each display entry carries its owner's number.
                                                                                                FDisplayName = r2.Field<string>(RS_ConfigurationProvider.COL_DisplayName),
                                                                                                FType1Code = r2.Field<Int32>(RS_ConfigurationProvider.COL_Type1Code),
                                                                                                FType2Code = r2.Field<Int32>(RS_ConfigurationProvider.COL_Type2Code),
                                                                                                FType3Code = r2.Field<Int32>(RS_ConfigurationProvider.COL_Type3Code),
                                                                                                FHistoryTypeCode = r2.Field<Int32>(RS_ConfigurationProvider.COL_HistoryTypeCode),
                                                                                                FItemCode = r2.Field<Int32>(RS_ConfigurationProvider.COL_ItemCode),
                                                                                                FGroupNo = r.Field<Int32>(RS_ConfigurationProvider.Tb_GroupMaster + "." + RS_ConfigurationProvider.COL_GroupMstRefNo)
                                                                                            }).OrderBy(si=>si.FItemCode).ToList()
                                                                }).ToList();
            }
            catch (Exception ex)
            {
                Logger.Log("DisplayDataProvider", "FetchParameters - On Exe: " + ex.Message);
            }
        }
    }
}
