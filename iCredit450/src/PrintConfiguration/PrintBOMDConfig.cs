/*
 * Writes the BOMD configuration section of a PDF report as a two-column label/value table.
 * PrintData chooses the data source: the shared GlobalData entry under the product key, or a fresh
 * default if there is none. PrintBOMDInfo then builds the table through CreateTableFieldHeader and
 * fills four rows. Each method logs its own exceptions and does not rethrow them, so a failure
 * shortens the section instead of stopping the report.
 */
using System;
using NorriLiaMeters.Common.SharedFunctions;
using MigraDocCore.DocumentObjectModel;
using iCredit450.Classes;
using MigraDocCore.DocumentObjectModel.Fields;
using MigraDocCore.DocumentObjectModel.Shapes;
using MigraDocCore.DocumentObjectModel.Tables;
using Spark.Extensions;

namespace iCredit450.PrintConfiguration
{
    public class PrintBOMDConfig : IPrintConfiguration
    {
        private GlobalData mGlobalData;

        /// <summary>
        /// Makes a bordered table with a 7 cm label column and a 5 cm value column; if AddTable
        /// throws, null is returned.
        /// </summary>
        private Table CreateTableFieldHeader(Section section)
        {
            Table table = null;
            try
            {

                table = section.AddTable();

                table.Borders.Width = 0.75;


                Column column = table.AddColumn(Unit.FromCentimeter(7));
                column.Format.Alignment = ParagraphAlignment.Justify;

                Column column1 = table.AddColumn(Unit.FromCentimeter(5));
                column.Format.Alignment = ParagraphAlignment.Justify;
            }
            catch (Exception e) { Logger.Log("PrintBOMDrData", " CreateTableFieldHeader " + e.Message); }
            return table;
        }
        /// <summary>
        /// Reads mGlobalData, so PrintData must assign it first; otherwise the null access is
        /// caught and logged.
        /// </summary>
        public void PrintBOMDInfo(Section section)
        {
            try
            {
              
                Table table = CreateTableFieldHeader(section);

                Row row1 = table.AddRow();
                row1.Cells[0].AddParagraph("Volume Per Report (in minutes)");
                // Scales by ten to the scaling factor, then truncates toward zero. For example,
                // 1.5 with factor 2 gives 150, and 2.57 with factor 1 gives 25.7, which prints as
                // 25.
                string volumePerReport = ((int)(mGlobalData.BomdConfig.VolumePerReport * Math.Pow(10, mGlobalData.BomdConfig.VolumeScalingFactor))).ToString();
                row1.Cells[1].AddParagraph(volumePerReport);

                Row row2 = table.AddRow();
                row2.Cells[0].AddParagraph("Interval Read Reporting Period (in minutes)");
                string intervalReadReportingPeriod = mGlobalData.BomdConfig.IntervalReadReportingPeriod.ToString();
                row2.Cells[1].AddParagraph(intervalReadReportingPeriod);

                Row row3 = table.AddRow();
                row3.Cells[0].AddParagraph("Preset Reading Time (in minutes since midnight)");
                string presetReadingTime = mGlobalData.BomdConfig.PresetReadingTime.ToString();
                row3.Cells[1].AddParagraph(presetReadingTime);

                Row row4 = table.AddRow();
                row4.Cells[0].AddParagraph("Preset reading time in Real time(Real time at Reporting)");
                // This row always shows the fixed text "None" and reads nothing from the
                // configuration.
                string presetReadingRealtime = "None";
                row4.Cells[1].AddParagraph(presetReadingRealtime);

                
            }
            catch (Exception e) { Logger.Log("PrintBOMDData", " PrintBOMDInfo " + e.Message); }
        }
        /// <summary>
        /// As an explicit interface implementation, this is reachable only through an
        /// IPrintConfiguration reference.
        /// </summary>
        void IPrintConfiguration.PrintData(Section PdfSection)
        {
            try
            {
                // Checking the key first avoids a KeyNotFoundException and falls back to a
                // default-constructed GlobalData.
                if (GlobalDataInfo.GlobalDataDic.ContainsKey(GlobalDataInfo.ProductInfoKey))
                {
                    mGlobalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
                }
                else
                {
                    mGlobalData = new GlobalData();
                }
                PrintBOMDInfo(PdfSection);
            }
            catch (Exception e) { Logger.Log("PrintBOMDData", "PrintData " + e.Message); }

        }
    }
}
