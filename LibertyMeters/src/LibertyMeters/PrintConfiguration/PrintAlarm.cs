/*
 * Prints the alarm setting and, when alarms are enabled, the daily suppression window as rows of a
 * two-column table. PrintData loads mGlobalData from GlobalDataInfo.GlobalDataDic, or a default
 * GlobalData, and then calls PrintAlarmInfo. That method gets its table from
 * CreateTableFieldHeader. Exceptions in each method are logged through Logger.Log rather than
 * thrown.
 */
using Spark.Extensions;
using System;
using System.Windows.Forms;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using LibertyMeters.Common;

namespace LibertyMeters.PrintConfiguration
{
    public class PrintAlarm : IPrintConfiguration
    {
        #region Private Members
        /// <summary>
        /// Assigned on every PrintData call. Calling PrintAlarmInfo directly before that leaves it
        /// null, and the failure is only logged.
        /// </summary>
        GlobalData mGlobalData;
        #endregion

        #region public Methods
        void IPrintConfiguration.PrintData(Section PdfSection)
        {
            try
            {
                if (GlobalDataInfo.GlobalDataDic.ContainsKey(GlobalDataInfo.ProductInfoKey))
                {
                    mGlobalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
                }
                else
                {
                    mGlobalData = new GlobalData();
                }
                PrintAlarmInfo(PdfSection);
            }
            catch (Exception ex)
            {
                Logger.Log("PrintAlarm", "PrintData " + ex.Message);
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Same 7 cm / 5 cm bordered layout as the other print tables. It returns null after
        /// logging if table creation throws.
        /// </summary>
        Table CreateTableFieldHeader(Section section)
        {
            Table table = null;
            try
            {
                table = section.AddTable();
                table.Borders.Width = 0.75;

                Column column = table.AddColumn(Unit.FromCentimeter(7));
                column.Format.Alignment = ParagraphAlignment.Right;

                table.AddColumn(Unit.FromCentimeter(5));
                column.Format.Alignment = ParagraphAlignment.Right;
            }
            catch (Exception ex)
            {
                Logger.Log("PrintAlarm", " CreateTableFieldHeader " + ex.Message);
            }
            return table;
        }

        public void PrintAlarmInfo(Section section)
        {
            try
            {
                string alarmsupport;
                Table table = CreateTableFieldHeader(section);
                Row row = table.AddRow();
                Cell cell = row.Cells[0];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("Alarm");
                // An alarmsupport of 0 means enabled and prints On. Any other value prints Off and
                // also skips both time rows below, leaving a one-row table.
                if (mGlobalData.AlarmConfig.alarmsupport == 0)
                {
                    alarmsupport = "On";
                }
                else
                {
                    alarmsupport = "Off";
                }
                row.Cells[1].AddParagraph(alarmsupport);
                if (mGlobalData.AlarmConfig.alarmsupport == 0)
                {
                    Row alarmStartRow = table.AddRow();
                    cell = alarmStartRow.Cells[0];
                    cell.Format.Font.Bold = true;
                    cell.AddParagraph("Start Time of Daily Alarm Suppression Period  (hour)");
                    // The start time is read as a count of minutes. Dividing by 60 gives the hour
                    // and the remainder gives the minute, each padded to two digits, so 450 prints
                    // 07:30.
                    alarmStartRow.Cells[1].AddParagraph(string.Format("{0:00}:{1:00}", mGlobalData.AlarmConfig.alarmQuiteStartTime / 60, mGlobalData.AlarmConfig.alarmQuiteStartTime % 60));

                    Row alarmEndRow = table.AddRow();
                    cell = alarmEndRow.Cells[0];
                    cell.Format.Font.Bold = true;
                    cell.AddParagraph("End Time of Daily Alarm Suppression Period  (hour)");
                    // Same minutes-to-hh:mm conversion for the end time, so 1080 prints 18:00. No
                    // check ties the end to the start.
                    alarmEndRow.Cells[1].AddParagraph(string.Format("{0:00}:{1:00}", mGlobalData.AlarmConfig.alarmQuiteEndTime / 60, mGlobalData.AlarmConfig.alarmQuiteEndTime % 60));
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PrintAlarm", " PrintAlarm "+ex.Message);
            }
        }
        #endregion
    }
}
