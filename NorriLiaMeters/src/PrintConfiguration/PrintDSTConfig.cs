/*
 * Renders the daylight-saving schedule of the current product dataset into a MigraDoc section as a
 * bordered table. PrintData, the IPrintConfiguration entry point, first resolves the shared
 * GlobalData into mGlobalData and then calls PrintDSTInfo. PrintDSTInfo gets a table with a shaded
 * header row from CreateTableFieldHeader and appends one row per DST set. Each method catches its
 * own exceptions and only logs the message, so a failure keeps the rows already added and never
 * reaches the caller.
 */
using System;
using System.Collections.Generic;
using Spark.Extensions;

using NorriLiaMeters.Common.SharedFunctions;
using NorriLiaMeters.Common.DataOperation;
using NorriLiaMeters.Classes;


using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;


namespace NorriLiaMeters.PrintConfiguration
{
    public class PrintDSTConfig : IPrintConfiguration
    {
        /// <summary>
        /// Global Data Class Object
        /// </summary>
        private GlobalData mGlobalData;

        /// <summary>
        /// Create Table DST configuration Data
        /// </summary>
        /// <param name="section"></param>
        /// <returns></returns>
        private Table CreateTableFieldHeader(Section section)
        {
            Table table = null;

            try
            {
                table = section.AddTable();

                table.Borders.Width = 0.75;

                // The widths of 1 + 4 + 4 + 3 cm make a 12 cm table, and its four columns match
                // the Cells[0] to Cells[3] indexes used for every row.
                Column column = table.AddColumn(Unit.FromCentimeter(1));
                column.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(Unit.FromCentimeter(4));
                column.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(Unit.FromCentimeter(4));
                column.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(Unit.FromCentimeter(3));
                column.Format.Alignment = ParagraphAlignment.Justify;

                Row row = table.AddRow();
                row.Shading.Color = Colors.LightYellow;
                row.Cells[0].AddParagraph("SNo");
                row.Cells[1].AddParagraph("Start Time (UTC)");
                row.Cells[2].AddParagraph("End Time (UTC)");
                row.Cells[3].AddParagraph("DST Shift");
            }
            catch (Exception ex)
            {
                // After a failure, table may be null or partly built, and the caller's AddRow then
                // throws and is logged in that method's own catch.
                Logger.Log("PrintDSTConfig", " CreateTableFieldHeader " + ex.Message);
            }

            return table;
        }

        /// <summary>
        /// Print DST Config Data table
        /// </summary>

        /// <param name="section"></param>
        public void PrintDSTInfo(Section section)
        {
            try
            {
                // The serial number runs from 1 in step with j, so the row for set j shows j + 1.
                int i = 1;

                Table table = CreateTableFieldHeader(section);
                // mGlobalData must already be set by PrintData; if this method is called first,
                // the null field throws here and the section keeps only the header row.
                for(int j = 0;j < mGlobalData.DSTConfig.DstSets.Length ;j++)
                {
                    Row row = table.AddRow();
                    row.Cells[0].AddParagraph((i++).ToString());
                    row.Cells[1].AddParagraph(mGlobalData.DSTConfig.DstSets[j].DstStartTime.ToString("dd-MMM-yyyy HH:mm"));
                    row.Cells[2].AddParagraph(mGlobalData.DSTConfig.DstSets[j].DstEndTime.ToString("dd-MMM-yyyy HH:mm"));
                    // DstShift becomes whole minutes through integer division by 60, which
                    // truncates: 3600 gives 60 and -5400 gives -90.
                    int time = Convert.ToInt32(mGlobalData.DSTConfig.DstSets[j].DstShift) / 60;
                    // The minutes are split into zero-padded hours and minutes, with the sign
                    // taken from the truncated value, so 60 prints +01:00 and -90 prints -01:30.
                    // Any shift that truncates to 0 prints +00:00.
                    row.Cells[3].AddParagraph(string.Format("{0}{1}:{2}", time < 0 ? "-" : "+", (Math.Abs(time) / 60).ToString("D2"), (Math.Abs(time) % 60).ToString("D2")));
                }
                
            }
            catch (Exception ex)
            {
                Logger.Log("PrintDSTConfig", " PrintDSTInfo " + ex.Message);
            }
        }

        /// <summary>
        /// Print DST Config Data
        /// </summary>
        /// <param name="PdfSection"></param>
        void IPrintConfiguration.PrintData(Section PdfSection)
        {
            try
            {
                //Find the Product Info key in Globaldatadict to get actual dataset
                if (GlobalDataInfo.GlobalDataDic.ContainsKey(GlobalDataInfo.ProductInfoKey))
                {
                    mGlobalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
                }
                // wasn't able to find the selected Meter List item
                else
                {
                    // This fallback keeps mGlobalData non-null; the rows then depend on what a
                    // fresh GlobalData holds in DSTConfig.
                    mGlobalData = new GlobalData();
                }

                PrintDSTInfo(PdfSection);
            }
            catch (Exception ex)
            {
                Logger.Log("PrintDSTConfig", "PrintData " + ex.Message);
            }
        }
    }
}
