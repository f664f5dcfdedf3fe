/*
 * Renders the ABC parameter and billing-code settings of the current product configuration as a
 * bordered two-column table in a MigraDoc section. PrintData first loads mGlobalData from the
 * shared GlobalDataInfo.GlobalDataDic under ProductInfoKey, falling back to a default GlobalData.
 * It then calls PrintABCinfo, which builds the table through CreateTableFieldHeader and adds one
 * row for the ABC parameter and one for billing-code support. Each method catches its own
 * exceptions and passes a tag and the message to Logger.Log. A failure therefore keeps any rows
 * already added and never reaches the caller.
 */
using Spark.Extensions;
using System;
using System.Windows.Forms;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using LibertyMeters.Common;

namespace LibertyMeters.PrintConfiguration
{
    public class PrintABCconfig : IPrintConfiguration
    {
        #region Private Members
        /// <summary>
        /// Set only by PrintData. PrintABCinfo is public and reads this field, so calling it
        /// directly first leaves the field null. The resulting exception is caught and logged after
        /// the table and its bold label cell already exist.
        /// </summary>
        GlobalData mGlobalData;
        #endregion

        #region public Methods
        void IPrintConfiguration.PrintData(Section PdfSection)
        {
            try
            {
                // A missing key is not treated as an error: a fresh GlobalData is used, so the
                // table still prints with that object's default values.
                if (GlobalDataInfo.GlobalDataDic.ContainsKey(GlobalDataInfo.ProductInfoKey))
                {
                    mGlobalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
                }
                else
                {
                    mGlobalData = new GlobalData();
                }
                PrintABCinfo(PdfSection);
            }
            catch (Exception ex)
            {
                Logger.Log("PrintABCinfo", "PrintData " + ex.Message);
            }
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Builds a bordered table with a 7 cm label column and a 5 cm value column. If creation
        /// throws, it logs and returns null; the caller's first AddRow then throws into the
        /// caller's own catch block.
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
                Logger.Log("PrintABCinfo", " CreateTableFieldHeader " + ex.Message);
            }
            return table;
        }
        public void PrintABCinfo(Section section)
        {
            try
            {
                Table table = CreateTableFieldHeader(section);
                Row row = table.AddRow();
                Cell cell = row.Cells[0];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("ABC Parameter Configured");
                string ABCString;
                // 0 and 3 both map to the two base fields; 7 adds money consumed, 11 adds
                // remaining debt, and any other value lists all four.
                if (mGlobalData.ABCCodeGenerationConfig.ABCParameter == 3 || mGlobalData.ABCCodeGenerationConfig.ABCParameter == 0)
                {
                    ABCString = "Meter Health Status \n Cumulative Energy";
                }
                else
                    if (mGlobalData.ABCCodeGenerationConfig.ABCParameter == 7)
                    {
                        ABCString = "Meter Health Status \n Cumulative Energy \n Cumulative money consumed";
                    }
                    else if (mGlobalData.ABCCodeGenerationConfig.ABCParameter == 11)
                    {
                        ABCString = "Meter Health Status \n Cumulative Energy \n Remaining Debt";
                    }
                    else
                    {
                        ABCString = "Meter Health Status \n Cumulative Energy \n Cumulative money consumed \n Remaining Debt";
                    }
                cell = row.Cells[1];
                cell.AddParagraph(ABCString);
                Row BillingCodeRow = table.AddRow();
                cell = BillingCodeRow.Cells[0];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("Billing Code Configuration");
                cell = BillingCodeRow.Cells[1];
                // A BCSupport of 0 prints On and any other value prints Off, so zero is the stored
                // value for enabled.
                if (mGlobalData.ABCCodeGenerationConfig.BCSupport == 0)
                {
                    cell.AddParagraph("On");
                }
                else
                {
                    cell.AddParagraph("Off");
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PrintABCinfo", " PrintABCinfo " + ex.Message);
            }
        }
        #endregion
    }
}
