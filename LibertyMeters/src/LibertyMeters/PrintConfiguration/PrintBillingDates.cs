/*
 * Lists each configured billing date as a numbered row in a two-column table below a bold header
 * row. PrintData resolves mGlobalData in the same way as the other print configurations and calls
 * PrintBillingInfo. That method takes its table from CreateTableFieldHeader and walks
 * BillingDatesConfig.BillDatearr in array order. Errors are caught per method and logged rather
 * than thrown.
 */
using Spark.Extensions;
using System;
using System.Linq;
using System.Windows.Forms;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using LibertyMeters.Common;
using LibertyMeters.ConfigurationData;

namespace LibertyMeters.PrintConfiguration
{
    public class PrintBillingDates : IPrintConfiguration
    {
        #region Private Members
        /// <summary>
        /// Filled by PrintData before PrintBillingInfo runs; PrintBillingInfo depends on that
        /// order.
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
                PrintBillingInfo(PdfSection);
            }
            catch (Exception ex)
            {
                Logger.Log("PrintBillingInfo", "PrintData " + ex.Message);
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Unlike the other print tables, this one uses a 4 cm number column and a 7 cm date
        /// column. It returns null after logging if table creation throws.
        /// </summary>
        Table CreateTableFieldHeader(Section section)
        {
            Table table = null;
            try
            {
                table = section.AddTable();
                table.Borders.Width = 0.75;

                Column column = table.AddColumn(Unit.FromCentimeter(4));
                column.Format.Alignment = ParagraphAlignment.Right;

                table.AddColumn(Unit.FromCentimeter(7));
                column.Format.Alignment = ParagraphAlignment.Right;
            }
            catch (Exception ex)
            {
                Logger.Log("PrintBillingInfo", " CreateTableFieldHeader " + ex.Message);
            }
            return table;
        }

        public void PrintBillingInfo(Section section)
        {
            try
            {
                Table table = CreateTableFieldHeader(section);
                Row row = table.AddRow();
                Cell cell = row.Cells[0];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("Billing Dates No.");

                cell = row.Cells[1];
                cell.AddParagraph("Billing Date");
                cell.Format.Font.Bold = true;
                string text = string.Empty;

                #region print Billing Date Info
                // LINQ Count() sizes the loop. An empty array yields only the header row, and data
                // rows are numbered from 1 in array order.
                int LoopCount = mGlobalData.BillingDatesConfig.BillDatearr.Count();
                for (int i = 0; i < LoopCount; i++)
                {
                    Row row2 = table.AddRow();
                    cell = row2.Cells[0];
                    cell.Format.Font.Bold = true;
                    cell.AddParagraph((i + 1).ToString());
                    cell = row2.Cells[1];
                    string day = "";
                    string month = "";
                    day = mGlobalData.BillingDatesConfig.BillDatearr[i].Day.ToString();
                    month = mGlobalData.BillingDatesConfig.BillDatearr[i].Month.ToString();
                    // Day and month are zero-padded to two digits by hand, while the year is
                    // appended unpadded. Day 5 and month 3 produce "05/03/" followed by the year.
                    if (day.Length == 1)
                    {
                        day = "0" + day;
                    }
                    if (month.Length == 1)
                    {
                        month = "0" + month;
                    }
                    // The date is built as day/month/year regardless of the machine's culture
                    // settings.
                    text = day + "/" + month + "/" + mGlobalData.BillingDatesConfig.BillDatearr[i].Year.ToString();
                    cell.AddParagraph(text);
                }
                #endregion
            }
            catch (Exception ex)
            {
                Logger.Log("PrintBillingInfo", " PrintBillingInfo " + ex.Message);
            }
        }
        #endregion
    }
}
