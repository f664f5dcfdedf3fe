/*
 * Prints the load survey configuration into a PDF section as a two-column label/value table.
 * PrintData loads the shared product GlobalData, or a new one, into mGlobalData and then calls
 * PrintLSInfo, which reads LoadSurveyConfig from it. The table gets rows for the integration
 * period and the day count, then one row per configured instantaneous parameter and one per energy
 * parameter, with each group labelled once in its first row.
 */
using LibertyMeters.Common;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using System;

namespace LibertyMeters.PrintConfiguration
{
    public class PrintLoadSurvey : IPrintConfiguration
    {
        private GlobalData mGlobalData;
        void IPrintConfiguration.PrintData(MigraDocCore.DocumentObjectModel.Section PdfSection)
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
                PrintLSInfo(PdfSection);
            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("PrintLSInfo", "PrintData " + ex.Message);
            }
        }
        /// <summary>
        /// Uses a 7 cm label column and a 5 cm value column with no header row. On an exception it
        /// logs and returns null or a partial table.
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
                Spark.Extensions.Logger.Log("PrintLSInfo", " CreateTableFieldHeader " + ex.Message);
            }
            return table;
        }
        public void PrintLSInfo(MigraDocCore.DocumentObjectModel.Section section)
        {
            try
            {
                string strPropertyValue;
                Table table = CreateTableFieldHeader(section);

                Row nnRow = table.AddRow();
                Cell nCell = nnRow.Cells[0];
                nCell.Format.Font.Bold = true;
                nCell.AddParagraph("Survey Integration Period (Min)");
                // The cast to int prints a plain number rather than the value's own text form.
                strPropertyValue = ((int)mGlobalData.LoadSurveyConfig.SIP).ToString();
                nCell = nnRow.Cells[1];
                nCell.AddParagraph(strPropertyValue);

                nnRow = table.AddRow();
                nCell = nnRow.Cells[0];
                nCell.Format.Font.Bold = true;
                nCell.AddParagraph("No. of Load Survey Days");
                strPropertyValue = ((int)mGlobalData.LoadSurveyConfig.NoOfDaysIndex).ToString();
                nCell = nnRow.Cells[1];
                nCell.AddParagraph(strPropertyValue);

                // This row holds the first group label. The instantaneous group uses it when
                // IPcount is above 0, otherwise the energy group does; if both counts are 0 the
                // row stays blank.
                nnRow = table.AddRow();
                nCell = nnRow.Cells[0];
                if (mGlobalData.LoadSurveyConfig.IPcount > 0)
                {
                    nCell.Format.Font.Bold = true; nCell.AddParagraph("Load Survey Logging Instantaneous Parameter");
                    string combinedstring = "";
                    for (int counter = 0; counter < mGlobalData.LoadSurveyConfig.IPcount; counter++)
                    {
                        // The first parameter shares the row that carries the group label; each
                        // later one gets a new row with an empty label cell.
                        if (counter != 0)
                        {
                            nnRow = table.AddRow();
                        }
                        // The label cell loses its bottom border on every row except the one at
                        // the last index of ConfiguredIPCode, so the group reads as one block; for
                        // example, with three codes rows 0 and 1 are cleared and row 2 keeps its
                        // border.
                        if (counter != mGlobalData.LoadSurveyConfig.ConfiguredIPCode.Length - 1)
                        {
                            nnRow.Cells[0].Borders.Bottom.Clear();
                        }
                        combinedstring = CommonFunctions.GetIPCodeString(mGlobalData.LoadSurveyConfig.ConfiguredIPCode[counter]);
                        nCell = nnRow.Cells[1];
                        nCell.AddParagraph(combinedstring);
                    }
                    // A fresh row starts the energy group so its label does not share a row with
                    // the last instantaneous parameter; if LScount is 0 this row stays blank.
                    nnRow = table.AddRow();
                    nCell = nnRow.Cells[0];
                }
                if (mGlobalData.LoadSurveyConfig.LScount > 0)
                {
                    nCell.Format.Font.Bold = true; nCell.AddParagraph("Load Survey Logging Energy Parameter");
                    string combinedstring = "";
                    for (int counter = 0; counter < mGlobalData.LoadSurveyConfig.LScount; counter++)
                    {
                        if (counter != 0)
                        {
                            nnRow = table.AddRow();
                        }
                        // Applies the same border rule as the instantaneous group, based on the
                        // length of ConfiguredEngiesCode.
                        if (counter != mGlobalData.LoadSurveyConfig.ConfiguredEngiesCode.Length - 1)
                        {
                            nnRow.Cells[0].Borders.Bottom.Clear();
                        }
                        combinedstring = CommonFunctions.GetEnergyCodeString(mGlobalData.LoadSurveyConfig.ConfiguredEngiesCode[counter]);
                        nCell = nnRow.Cells[1];
                        nCell.AddParagraph(combinedstring);
                    }
                }
            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("PrintLSInfo", " PrintPTime " + ex.Message);
            }
        }
    }
}
