/*
 * Prints the time synchronisation log threshold, in seconds, into a PDF section as a one-row,
 * two-column table. PrintData sets mGlobalData from the shared GlobalDataDic entry for
 * ProductInfoKey, or uses a new GlobalData if there is none. It then calls PrintTimeSyncLogThInfo,
 * which builds the table through CreateTableFieldHeader. Errors in any method are logged under
 * "PrintTimeSyncLogThData" and not rethrown.
 */
#region NameSpaces
using System;
#endregion

namespace GBLiberty112.PrintConfiguration
{
    public class PrintTimeSyncLogThConfig : NorriLiaMeters.Common.SharedFunctions.IPrintConfiguration
    {
        #region Members

        /// <summary>
        /// Stays null until PrintData runs; PrintTimeSyncLogThInfo reads it without a check.
        /// </summary>
        Classes.GlobalData mGlobalData;

        #endregion Members

        #region Private Method
             /// <summary>
             /// Builds the bordered 9 cm plus 3 cm table. On failure it logs the error and returns
             /// null, so the caller's AddRow throws and is logged there.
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
                Spark.Extensions.Logger.Log("PrintTimeSyncLogThData", " CreateTableFieldHeader " + ex.Message);
            }
            return table;
        }
        #endregion Private Method

        #region Public Method

        public void PrintTimeSyncLogThInfo(MigraDocCore.DocumentObjectModel.Section section)
        {
            try
            {
                MigraDocCore.DocumentObjectModel.Tables.Table table = CreateTableFieldHeader(section);
                MigraDocCore.DocumentObjectModel.Tables.Row row = table.AddRow();

                row.Cells[0].AddParagraph("Time Synchronization Log Threshold (Seconds)");
                // The threshold comes from the uppperlimit member of TimeSyncLogThConfig and is
                // printed as stored.
                string lRoleHavingAccess = (mGlobalData.TimeSyncLogThConfig.uppperlimit).ToString();
                row.Cells[1].AddParagraph(lRoleHavingAccess);
            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("PrintTimeSyncLogThData", " PrintTimeSyncLogThInfo " + ex.Message);
            }
        }

        #region IPrintConfiguration

        void NorriLiaMeters.Common.SharedFunctions.IPrintConfiguration.PrintData(MigraDocCore.DocumentObjectModel.Section PdfSection)
        {
            try
            {
                // Reads the product's settings object held in GlobalDataDic; a new GlobalData is
                // used only when the key is absent.
                if (Classes.GlobalDataInfo.GlobalDataDic.ContainsKey(GBLiberty112.Classes.GlobalDataInfo.ProductInfoKey))
                {
                    mGlobalData = Classes.GlobalDataInfo.GlobalDataDic[GBLiberty112.Classes.GlobalDataInfo.ProductInfoKey];
                }
                else
                {
                    mGlobalData = new Classes.GlobalData();
                }

                PrintTimeSyncLogThInfo(PdfSection);
            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("PrintTimeSyncLogThData", "PrintData " + ex.Message);
            }
        }
        #endregion IPrintConfiguration
        #endregion Public Method
    }
}
