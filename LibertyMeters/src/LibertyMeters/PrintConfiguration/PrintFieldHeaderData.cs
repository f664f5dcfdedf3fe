/*
 * Prints the product identification block into a PDF section as a two-column, headerless
 * label/value table. PrintData loads the shared product GlobalData, or a new one if none is
 * stored, into mGlobalData and then calls PrintFieldHeaderInfo, which reads only that field. In
 * field mode only the product family row is printed; otherwise rows for program name, hardware
 * type and meter type follow.
 */
using LibertyMeters.Common;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using System;

namespace LibertyMeters.PrintConfiguration
{
    public class PrintFieldHeaderData : IPrintConfiguration
    {
        private GlobalData mGlobalData;
        /// <summary>
        /// Creates an empty table with a 7 cm label column and a 5 cm value column; the caller adds
        /// the rows. On an exception it logs and returns null or the partly built table.
        /// </summary>
        private Table CreateTableFieldHeader(Section section)
        {
            Table table = null;
            try
            {
                //Create the table                
                table = section.AddTable();
                table.Borders.Width = 0.75;

                Column column = table.AddColumn(Unit.FromCentimeter(7));
                column.Format.Alignment = ParagraphAlignment.Justify;

                //2st Col
                table.AddColumn(Unit.FromCentimeter(5));
                column.Format.Alignment = ParagraphAlignment.Justify;
            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("PrintFieldHeaderData", " CreateTableFieldHeader " + ex.Message);
            }
            return table;
        }
        public void PrintFieldHeaderInfo(MigraDocCore.DocumentObjectModel.Section section)
        {
            string strPropertyValue, tVal,strHType;
            try
            {
                // If table creation failed and returned null, the first AddRow throws and the
                // catch below logs it, so no rows are printed.
                Table table = CreateTableFieldHeader(section);

                Row nnRow = table.AddRow();
                Cell nCell = nnRow.Cells[0];
                nCell.Format.Font.Bold = true;
                nCell.AddParagraph("Product Family Name");
                strPropertyValue = mGlobalData.selectedproductname;
                nnRow.Cells[1].AddParagraph(strPropertyValue);

                if (!mGlobalData.blnSwitchToFieldMode)
                {
                    Row naRow = table.AddRow();
                    Cell naCell = naRow.Cells[0];
                    naCell.Format.Font.Bold = true;
                    naCell.AddParagraph("Program Name");
                    // Only the part after the last backslash is printed, so a value such as a\b\c
                    // shows as c; a value without a backslash is printed unchanged.
                    if (mGlobalData.selectedproductclem.Contains("\\"))
                    {
                        tVal = mGlobalData.selectedproductclem.Substring(mGlobalData.selectedproductclem.LastIndexOf("\\") + 1);
                    }
                    else
                    {
                        tVal = mGlobalData.selectedproductclem;
                    }
                    naRow.Cells[1].AddParagraph(tVal);

                    Row sRow = table.AddRow();
                    Cell sCell = sRow.Cells[0];
                    sCell.Format.Font.Bold = true;
                    sCell.AddParagraph("Hardware Type");
                    strHType = mGlobalData.selectedHWtype;
                    sRow.Cells[1].AddParagraph(strHType);
                    Row sTriCellRow = table.AddRow();
                    Cell sTriCell = sTriCellRow.Cells[0];
                    sTriCell.Format.Font.Bold = true;
                    sTriCell.AddParagraph("Meter Type");
                    // bln560HashInfo selects the current range label: true prints 5 - 60 A and
                    // false prints 10 - 100 A.
                    tVal = mGlobalData.bln560HashInfo ? "5 - 60 A" : "10 - 100 A";
                    sTriCellRow.Cells[1].AddParagraph(tVal);
                }
            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("PrintFieldHeaderData", " PrintFieldHeaderInfo " + ex.Message);
            }
        }
        /// <summary>
        /// Must run before PrintFieldHeaderInfo, which would otherwise read a null mGlobalData and
        /// only log the failure.
        /// </summary>
        void IPrintConfiguration.PrintData(MigraDocCore.DocumentObjectModel.Section PDFSection)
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
                PrintFieldHeaderInfo(PDFSection);
            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("PrintFieldHeaderData", "PrintData " + ex.Message);
            }
        }
    }
}
