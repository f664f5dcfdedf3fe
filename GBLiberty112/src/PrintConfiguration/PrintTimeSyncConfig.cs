/*
 * Prints the time synchronisation limits, a lower and an upper value in seconds, into a PDF
 * section as a two-row, two-column table. PrintData loads mGlobalData from the shared
 * GlobalDataDic under ProductInfoKey, or uses a new GlobalData when that key is absent. It then
 * calls PrintTimeSyncInfo, which gets its table from CreateTableFieldHeader. Every method logs
 * exceptions under the "PrintTimeSyncData" tag and does not rethrow them.
 */
#region NameSpaces
using System;
#endregion

namespace GBLiberty112.PrintConfiguration
{
    public class PrintTimeSyncConfig : NorriLiaMeters.Common.SharedFunctions.IPrintConfiguration
    {
        #region Members

        /// <summary>
        /// Assigned only in PrintData, so PrintTimeSyncInfo must run after it.
        /// </summary>
        Classes.GlobalData mGlobalData;

        #endregion Members

        #region Private Method
             /// <summary>
             /// Uses a 9 cm label column and a 3 cm value column. If the table can't be added, it
             /// logs the error and returns null, and the caller's AddRow then fails into its catch.
             /// </summary>
             private MigraDocCore.DocumentObjectModel.Tables.Table CreateTableFieldHeader(MigraDocCore.DocumentObjectModel.Section section)
        {
            MigraDocCore.DocumentObjectModel.Tables.Table table = null;
            try
            {
                table = section.AddTable();
                table.Borders.Width = 0.75;

                MigraDocCore.DocumentObjectModel.Tables.Column column = table.AddColumn(MigraDocCore.DocumentObjectModel.Unit.FromCentimeter(9));
                column.Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Left;

                table.AddColumn(MigraDocCore.DocumentObjectModel.Unit.FromCentimeter(3));
                column.Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Left;
            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("PrintTimeSyncData", " CreateTableFieldHeader " + ex.Message);
            }
            return table;
        }
        #endregion Private Method

        #region Public Method

        public void PrintTimeSyncInfo(MigraDocCore.DocumentObjectModel.Section section)
        {
            try
            {
                MigraDocCore.DocumentObjectModel.Tables.Table table = CreateTableFieldHeader(section);
                MigraDocCore.DocumentObjectModel.Tables.Row row = table.AddRow();

                row.Cells[0].AddParagraph("Lower Limit (Seconds)");
                // Limits are printed with ToString as stored, with no unit conversion; the
                // "(Seconds)" in the labels is the only unit shown.
                string lRoleHavingAccess = (mGlobalData.TimeSyncConfig.lowerlimit).ToString();
                row.Cells[1].AddParagraph(lRoleHavingAccess);

                row = table.AddRow();
                row.Cells[0].AddParagraph("Upper Limit (Seconds)");
                // The same local is reused for the second value; if reading the upper limit
                // throws, the lower-limit row is already in the table.
                lRoleHavingAccess = (mGlobalData.TimeSyncConfig.uppperlimit).ToString();
                row.Cells[1].AddParagraph(lRoleHavingAccess);
            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("PrintTimeSyncData", " PrintTimeSyncInfo " + ex.Message);
            }
        }

        #region IPrintConfiguration

        void NorriLiaMeters.Common.SharedFunctions.IPrintConfiguration.PrintData(MigraDocCore.DocumentObjectModel.Section PdfSection)
        {
            try
            {
                if (Classes.GlobalDataInfo.GlobalDataDic.ContainsKey(GBLiberty112.Classes.GlobalDataInfo.ProductInfoKey))
                {
                    mGlobalData = Classes.GlobalDataInfo.GlobalDataDic[GBLiberty112.Classes.GlobalDataInfo.ProductInfoKey];
                }
                else
                {
                    mGlobalData = new Classes.GlobalData();
                }

                PrintTimeSyncInfo(PdfSection);
            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("PrintTimeSyncData", "PrintData " + ex.Message);
            }
        }


        #endregion IPrintConfiguration
        #endregion Public Method
    }
}
