/*
 * Prints the configured time zone offset into a PDF section as a signed HH:MM string in a one-row,
 * two-column table. PrintData loads mGlobalData from the shared GlobalDataDic under
 * ProductInfoKey, or uses a new GlobalData when the key is missing. It then calls
 * PrintTimeZoneInfo, which builds the table through CreateTableFieldHeader and formats TimeShift,
 * a count of seconds. Exceptions are logged under "PrintTimeZoneData" and not rethrown.
 */
#region NameSpaces
using System;
#endregion

namespace GBLiberty112.PrintConfiguration
{
    public class PrintTimeZoneConfig : NorriLiaMeters.Common.SharedFunctions.IPrintConfiguration
    {
        #region Members

        /// <summary>
        /// Null until PrintData sets it; PrintTimeZoneInfo depends on that order.
        /// </summary>
        Classes.GlobalData mGlobalData;

        #endregion Members

        #region Private Method
             /// <summary>
             /// Same 9 cm and 3 cm layout as the other print classes; returns null after logging
             /// when the table can't be added.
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
                Spark.Extensions.Logger.Log("PrintTimeZoneData", " CreateTableFieldHeader " + ex.Message);
            }
            return table;
        }
        #endregion Private Method

        #region Public Method

        public void PrintTimeZoneInfo(MigraDocCore.DocumentObjectModel.Section section)
        {
            try
            {
                MigraDocCore.DocumentObjectModel.Tables.Table table = CreateTableFieldHeader(section);
                MigraDocCore.DocumentObjectModel.Tables.Row row = table.AddRow();

                row.Cells[0].AddParagraph("Time Zone (HH:MM)");
                string lRoleHavingAccess;
                TimeSpan TSTmp = default(TimeSpan);
            
                string Prefix="";
                // The sign is chosen from TimeShift itself because the formatted parts below have
                // their minus signs removed; zero gets no sign.
                if (mGlobalData.TimeZoneConfig.TimeShift > 0)
                {
                    Prefix = "+";
                }
                else if (mGlobalData.TimeZoneConfig.TimeShift < 0)
                {
                    Prefix = "-";
                }

                // For 3600 this gives "+01:00". For -19800 the span is -5 h -30 min, so D2 yields
                // "-05" and "-30"; the minus signs are stripped and the result is "-05:30". Only
                // the Hours and Minutes parts are used, so whole days and leftover seconds are not
                // shown.
                TSTmp = TimeSpan.FromSeconds(mGlobalData.TimeZoneConfig.TimeShift);
                string hour = TSTmp.Hours.ToString("D2").Replace("-", "");
                string min = TSTmp.Minutes.ToString("D2").Replace("-", "");             
                lRoleHavingAccess = (Prefix+ hour+":"+min).ToString();
                row.Cells[1].AddParagraph(lRoleHavingAccess);
            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("PrintTimeZoneData", " PrintTimeSyncInfo " + ex.Message);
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

                PrintTimeZoneInfo(PdfSection);
            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("PrintTimeZoneData", "PrintData " + ex.Message);
            }
        }


        #endregion IPrintConfiguration
        #endregion Public Method
    }
}
