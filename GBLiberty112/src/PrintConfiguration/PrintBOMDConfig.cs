/*
 * Writes the current product's BOMD settings into a PDF section as a two-column label/value table.
 * PrintData is the IPrintConfiguration entry point. It stores the GlobalData registered under
 * ProductInfoKey, or a new GlobalData when none is registered, in mGlobalData, and then calls
 * PrintBOMDInfo, which reads only that field. If PrintBOMDInfo is called before PrintData has run,
 * mGlobalData is null, the dereference throws, and the method only logs the error. Each method
 * catches and logs its own exceptions.
 */
using System;
using GBLiberty112.Classes;
using NorriLiaMeters.Common.ConfigurationData;
using NorriLiaMeters.Common.SharedFunctions;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using Spark.Extensions;

namespace GBLiberty112.PrintConfiguration
{
    public class PrintBOMDConfig : IPrintConfiguration
    {
        #region Variables
        /// <summary>
        /// Assigned on every PrintData call and read by PrintBOMDInfo.
        /// </summary>
        private GlobalData mGlobalData;

        #endregion

        #region private Method

        /// <summary>
        /// Adds a bordered table with a 7 cm label column and a 5 cm value column. If adding it
        /// fails, null is returned, and the caller's first AddRow throws into the caller's own
        /// catch.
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
            catch(Exception ex)
            {
                Logger.Log("PrintBOMDrData", " CreateTableFieldHeader " + ex.Message);
            }
            return table;
        }

        #endregion

        #region Public Methods

        public void PrintBOMDInfo(Section section)
        {
            try
            {

                // Rows are added in the order listed, so the PDF shows them top to bottom in this
                // order.
                Table table = CreateTableFieldHeader(section);
                Row row1 = table.AddRow();
                row1.Cells[0].AddParagraph("Volume Per Report (in minutes)");
                // The volume is held as a value plus a power-of-ten exponent. For example, 15 with
                // factor 1 gives 15 × 10 = 150. The int cast truncates toward zero, so 15 with
                // factor -1 gives 1.5 and prints "1".
                string volumePerReportDuration = ((int)(mGlobalData.BomdConfig.VolumePerReport 
                                               * Math.Pow(10d, mGlobalData.BomdConfig.VolumeScalingFactor))).ToString();
                row1.Cells[1].AddParagraph(volumePerReportDuration);

                Row row2 = table.AddRow();
                row2.Cells[0].AddParagraph("Interval Read Reporting Period (in minutes)");
                string reportinigPeriod = mGlobalData.BomdConfig.IntervalReadReportingPeriod.ToString();
                row2.Cells[1].AddParagraph(reportinigPeriod);

                Row row3 = table.AddRow();
                row3.Cells[0].AddParagraph("Preset Reading Time (in minutes since midnight)");
                string presetTime = mGlobalData.BomdConfig.PresetReadingTime.ToString();
                row3.Cells[1].AddParagraph(presetTime);

                Row row4 = table.AddRow();
                row4.Cells[0].AddParagraph("Preset reading time in Real time(Real time at Reporting)");
                // The value cell is fixed text; no BomdConfig field feeds this row.
                string reportPresetTime = "None";
                row4.Cells[1].AddParagraph(reportPresetTime);

            }
            catch (Exception ex)
            {
                Logger.Log("PrintBOMDData", " PrintBOMDInfo " + ex.Message);
            }
        }

        #endregion

        #region IPrintConfiguration Members

        void IPrintConfiguration.PrintData(Section PdfSection)
        {
            try
            {
                // Because of the ContainsKey check, a missing product entry does not throw a
                // KeyNotFoundException. Printing goes ahead with a freshly constructed GlobalData
                // instead.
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
            catch (Exception ex)
            {
                Logger.Log("PrintBOMDData", "PrintData " + ex.Message);
            }
        }

        #endregion
    }
}
