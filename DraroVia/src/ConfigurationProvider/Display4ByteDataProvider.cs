/*
 * Builds the grouped display list of the configuration object from one joined table. Distinct
 * group rows are pulled out first. Then, for each group, every row whose display-side group
 * reference equals that group number becomes a display entry, and these entries are sorted by item
 * code. The result replaces FListGroupMaster on the existing FObjDisplayData, so FObjDisplayData
 * must already be set. An exception, such as a null int column, is logged and leaves the old list,
 * because the assignment runs only after ToList completes.
 */
using VelriNex.ConfigurationData;
using DraroVia.Interface;
using EvreRia;
using ObteVan;
using System;
using System.Data;
using System.Linq;

namespace DraroVia.ConfigurationProvider
{
    public class Display4ByteDataProvider : IConfigurationProvider
    {
        void IConfigurationProvider.FetchParameters(DataSet ds, VelriNex.Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                DataTable resDataTable = ds.Tables[0];

                // ToTable(true, ...) keeps one row per distinct combination of group number, name,
                // and 4-byte framing description and order. A group number that appears with two
                // different framing texts therefore yields two groups. The table-prefixed column
                // names mean the query must return both joined reference columns under those
                // qualified names.
                DataTable distinctPuleView = ds.Tables[0].DefaultView.ToTable(true, ResourceString.RS_ConfigurationProvider.Tb_GroupMaster + "." + ResourceString.RS_ConfigurationProvider.COL_GroupMstRefNo, ResourceString.RS_ConfigurationProvider.COL_GroupName, ResourceString.RS_ConfigurationProvider.COL_FramingDesc4Byte, ResourceString.RS_ConfigurationProvider.COL_FramingOrder4Byte);

                // Each group rescans the whole table, so the work grows with groups times rows. A
                // group with no matching display rows gets an empty list. The group number is also
                // copied onto each display so that the entry carries its group.
                AObjCfgData.FObjDisplayData.FListGroupMaster = distinctPuleView.AsEnumerable().Select(r => new VelriNex.ConfigurationData.GroupDisplay
                {
                    FGroupNo = r.Field<int>(ResourceString.RS_ConfigurationProvider.Tb_GroupMaster + "." + ResourceString.RS_ConfigurationProvider.COL_GroupMstRefNo),
                    FGroupName = r.Field<string>(ResourceString.RS_ConfigurationProvider.COL_GroupName),
                    FFramingDescription = r.Field<string>(ResourceString.RS_ConfigurationProvider.COL_FramingDesc4Byte),
                    FFramingOrder = r.Field<string>(ResourceString.RS_ConfigurationProvider.COL_FramingOrder4Byte),

                    FListDisplay = resDataTable.AsEnumerable().Where(r2 => r2.Field<int>(ResourceString.RS_ConfigurationProvider.Tb_DisplayMaster + "." + ResourceString.RS_ConfigurationProvider.COL_GroupMstRefNo) == r.Field<int>(ResourceString.RS_ConfigurationProvider.Tb_GroupMaster + "." + ResourceString.RS_ConfigurationProvider.COL_GroupMstRefNo)).Select(r2 => new VelriNex.ConfigurationData.Display
                    {
                        FDisplayName = r2.Field<string>(ResourceString.RS_ConfigurationProvider.COL_DisplayName),
                        FType1Code = r2.Field<int>(ResourceString.RS_ConfigurationProvider.COL_Type1Code),
                        FType2Code = r2.Field<int>(ResourceString.RS_ConfigurationProvider.COL_Type2Code),
                        FType3Code = r2.Field<int>(ResourceString.RS_ConfigurationProvider.COL_Type3Code),
                        FHistoryTypeCode = r2.Field<int>(ResourceString.RS_ConfigurationProvider.COL_HistoryTypeCode),
                        FExcludeChnlCode = r2.Field<string>(ResourceString.RS_ConfigurationProvider.COL_ExcludeChannelCode),
                        FItemCode = r2.Field<int>(ResourceString.RS_ConfigurationProvider.COL_ItemCode),
                        FGroupNo = r.Field<int>(ResourceString.RS_ConfigurationProvider.Tb_GroupMaster + "." + ResourceString.RS_ConfigurationProvider.COL_GroupMstRefNo),
                    }).OrderBy(si => si.FItemCode).ToList()
                }).ToList();
            }
            catch (Exception ex)
            {
                // Entries are logged under the tag DisplayDataProvider, not the class name, so
                // search the logs by that tag.
                Spark.Extensions.Logger.Log("DisplayDataProvider", "FetchParameters - On Exe: " + ex.Message);
            }
        }
    }
}
