/*
 * Writes the first diagnostic parameter profile as a two-column label/value table into a MigraDoc
 * section. PrintData can only be reached through an IPrintConfiguration reference. It first loads
 * the shared GlobalData stored under the product key, or a blank GlobalData if that key is absent,
 * into mGlobalData. It then calls PrintDiagParameterProfileInfo, which depends on that field and
 * gets its table from CreateTableFieldHeader. Each method logs exceptions with the class and
 * method name instead of rethrowing them.
 */
using System;
using NorriLiaMeters.Common.SharedFunctions;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Shapes;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.Rendering;
using PdfSharpCore.Drawing;
using PdfSharpCore.Pdf;
using GBHeatMeters;
using Spark.Extensions;
using GBHeatMeters.Classes;
namespace GBHeatMeters.PrintConfiguration
{
    public  class PrintDiagParameterProfileConfig : IPrintConfiguration
    {
        /// <summary>
        /// PrintData sets this on every call. Calling PrintDiagParameterProfileInfo directly
        /// beforehand finds it null, and the resulting exception is only logged.
        /// </summary>
        private GlobalData mGlobalData;


        /// <summary>
        /// Adds a table with 0.75 point borders and two 6 cm columns, one for the label and one for
        /// the value. On failure it logs and may return null, which makes the caller's first AddRow
        /// throw into the caller's own catch.
        /// </summary>
        private Table CreateTableFieldHeader(Section section)
        {
            Table table = null;
            try
            {
                table = section.AddTable();
                table.Borders.Width = 0.75;
                Column column = table.AddColumn(Unit.FromCentimeter(6));
                column.Format.Alignment = ParagraphAlignment.Justify;
                table.AddColumn(Unit.FromCentimeter(6));
                column.Format.Alignment = ParagraphAlignment.Justify;
            }
            catch(Exception ex) 
            {
                Logger.Log("PrintDiagParameterProfileConfig", " CreateTableFieldHeader " + ex.Message);
            }
            return table;
        }

        public void PrintDiagParameterProfileInfo(Section section)
        {
            try
            {
                string profileType;
                string intervalPeriod;
                string paramCount;
                string paramCode;

                Table table = CreateTableFieldHeader(section);

                Row rowData = table.AddRow();
                rowData.Cells[0].AddParagraph("Profile Type");
                // Only ProfileTypes[0] is printed. If that list is empty, the exception is logged,
                // and the rows already added stay in the section.
                profileType = mGlobalData.DPConfig.ProfileTypes[0].ProfileType.ToString();
                rowData.Cells[1].AddParagraph(profileType);

                rowData = table.AddRow();
                rowData.Cells[0].AddParagraph("Interval Period");
                intervalPeriod = CommonLibrary.GetProfileIntervalPeriodValues(mGlobalData.DPConfig.ProfileTypes[0].IntervalPeriod).ToString();
                rowData.Cells[1].AddParagraph(intervalPeriod);

                rowData = table.AddRow();
                rowData.Cells[0].AddParagraph("Parameter Count");
                paramCount = mGlobalData.DPConfig.ProfileTypes[0].ParameterCount.ToString();
                rowData.Cells[1].AddParagraph(paramCount);

                rowData = table.AddRow();
                rowData.Cells[0].AddParagraph("Parameter Codes");
                // The first code goes into the same row as the "Parameter Codes" label, and each
                // later code gets a new row of its own. For example, three codes fill the label
                // row plus two more. With zero codes the label row keeps an empty value cell.
                for (int i = 0; i < mGlobalData.DPConfig.ProfileTypes[0].ParameterCodes.Length; i++)
                {
                    if (i != 0)
                    {
                        rowData = table.AddRow();
                    }
                    if (i != mGlobalData.DPConfig.ProfileTypes[0].ParameterCodes.Length - 1)
                    {
                        // Clearing the left cell's bottom border on every row except the last
                        // makes the label column look like one cell spanning all the codes. With a
                        // single code nothing is cleared.
                        rowData.Cells[0].Borders.Bottom.Clear();
                    }
                    paramCode = CommonLibrary.GetParameterCodeString(mGlobalData.DPConfig.ProfileTypes[0].ParameterCodes[i]);
                    rowData.Cells[1].AddParagraph(paramCode);
                }
            }
            catch(Exception ex) 
            {
                Logger.Log("PrintDiagParameterProfileConfig", " PrintDiagParameterProfileInfo " + ex.Message);
            }
        }

        void IPrintConfiguration.PrintData(Section PdfSection)
        {
            try
            {
                // When no data is stored under the product key, a fresh GlobalData is printed
                // instead, so the table reflects its default values.
                if (GlobalDataInfo.GlobalDataDic.ContainsKey(GlobalDataInfo.ProductInfoKey))
                {
                    mGlobalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
                }
                else
                {
                    mGlobalData = new GlobalData();
                }
                // This must run after mGlobalData has been assigned above.
                PrintDiagParameterProfileInfo(PdfSection);
            }
            catch (Exception ex)
            {
                Logger.Log("PrintDiagParameterProfileConfig", "PrintData " + ex.Message);
            }
        }









    }
}
