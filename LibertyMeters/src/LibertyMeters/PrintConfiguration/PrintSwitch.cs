/*
 * Writes the switch settings of the stored product data into a PDF section as a bordered
 * two-column table of labels and values. PrintData picks the GlobalData stored under
 * ProductInfoKey, or a new one when none is stored, and keeps it in mGlobalData. It then calls
 * PrintSwitchInfo, which gets its table from CreateTableFieldHeader and fills two rows. Each
 * method catches and logs its own exceptions, so a failure never reaches the caller, and the
 * section keeps whatever was added before the failure.
 */
using System;

using LibertyMeters.Common;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using Spark.Extensions;


namespace LibertyMeters.PrintConfiguration
{
    /// <summary>
    /// Prints the switch reconnection table with two rows: the reconnection count and the initial
    /// switch state.
    /// </summary>
    public class PrintSwitch:IPrintConfiguration
    {
        /// <summary>
        /// This is set on each PrintData call. PrintSwitchInfo is public and reads it, so calling
        /// that method first finds null: it adds a label-only row and only logs the resulting
        /// exception.
        /// </summary>
        GlobalData mGlobalData;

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
                PrintSwitchInfo(PdfSection);
            }
            catch(Exception Ex)
            {
                Logger.Log("PrintSwitch", "PrintData " + Ex.Message); 
            }
        }
        /// <summary>
        /// Returns null when building the table fails, which makes the first AddRow in
        /// PrintSwitchInfo throw into its own catch, so no row is written.
        /// </summary>
        Table CreateTableFieldHeader(Section section)
        {
            Table table = null;
            try
            {
                table = section.AddTable();
                table.Borders.Width = 0.75;

                Column column = table.AddColumn(Unit.FromCentimeter(7));
                column.Format.Alignment = ParagraphAlignment.Justify;
                table.AddColumn(Unit.FromCentimeter(5));
                column.Format.Alignment = ParagraphAlignment.Justify;
            }
            catch (Exception Ex)
            {
                Logger.Log("PrintSwitch", " CreateTableFieldHeader " + Ex.Message);
            }
            return table;
        }

        /// <summary>
        /// A failure in either row is logged, and the rows already added stay in the table.
        /// </summary>
        public void PrintSwitchInfo(Section section)
        {

            try
            {
                Table table = CreateTableFieldHeader(section);

                Row row = table.AddRow();
                Cell cell = row.Cells[0];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("No. Of Reconnection Per Day");
                string data, data1;
                // The count is printed as stored, with no resolution scaling.
                data = mGlobalData.SwitchControlConfig.SwitchCount.ToString();
                row.Cells[1].AddParagraph(data);

                Row row1 = table.AddRow();
                Cell cell1 = row1.Cells[0];
                cell1.Format.Font.Bold = true;
                cell1.AddParagraph("Initial State Of Switch");

                // Only a state of 0 reads "Open". Any other value, including unexpected ones,
                // prints as "Close".
                if (mGlobalData.SwitchControlConfig.SwitchState == 0)
                {
                    data1 = "Open";
                }
                else
                {
                    data1 = "Close";
                }

                row1.Cells[1].AddParagraph(data1);

            }
            catch (Exception Ex)
            {
                // Only the message text is logged under the class name, and the stack trace is
                // dropped.
                Logger.Log("PrintSwitch", " PrintSwitch " + Ex.Message); 
            }
        }


    }
}
