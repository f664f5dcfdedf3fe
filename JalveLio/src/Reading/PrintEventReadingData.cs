/*
 * Renders a meter's event log into a MigraDoc section as a three-column table of timestamp, event
 * description and log description. The interface entry point calls PrintEventValues, which adds a
 * spacing paragraph, a bordered table and a bold header row. It then adds one styled, alternately
 * shaded row per event, in list order, with captions taken from the readingPath resource manager.
 * CreateTableForEnergySection builds a header-only table with different column widths and returns
 * it to its caller. Errors are logged rather than thrown, so a failure leaves a partial table in
 * the section.
 */
namespace JalveLio.Reading
{
    using MigraDocCore.DocumentObjectModel;
    using MigraDocCore.DocumentObjectModel.Shapes.Charts;
    using MigraDocCore.DocumentObjectModel.Tables;
    using PdfSharpCore.Pdf;
    using VelriNex;
    using SEMDLMSReading;
    using JalveLio.Interface;
    using Spark.Extensions;
    using System;
    using System.Globalization;

    class PrintEventReadingData : IPrintReadingConfiguration
    {
        #region Function
        /// <summary>
        /// Resource manager for the column captions used by PrintEventValues, created once per
        /// instance from the PrintConfigResource resources of the JalveLio assembly.
        /// </summary>
        private System.Resources.ResourceManager readingPath = new System.Resources.ResourceManager("JalveLio.Resources.PrintConfigResource",
                                                                 System.Reflection.Assembly.Load("JalveLio"));
        /// <summary>
        /// Adds a three-column table of 5, 7.6 and 6.3 cm with a bold caption row and no event
        /// rows. It returns the table even when styling fails, so the caller always gets it back.
        /// </summary>
        public MigraDocCore.DocumentObjectModel.Tables.Table CreateTableForEnergySection(MigraDocCore.DocumentObjectModel.Section section)
        {
            MigraDocCore.DocumentObjectModel.Tables.Table table = section.AddTable();

            try
            {

                table.Borders.Width = 0.6;
                table.AddColumn(MigraDocCore.DocumentObjectModel.Unit.FromCentimeter(5)).Format.Alignment = ParagraphAlignment.Left;
                table.AddColumn(MigraDocCore.DocumentObjectModel.Unit.FromCentimeter(7.6)).Format.Alignment = ParagraphAlignment.Left;
                table.AddColumn(MigraDocCore.DocumentObjectModel.Unit.FromCentimeter(6.3)).Format.Alignment = ParagraphAlignment.Left;
                // A separate resource manager with the same base name as readingPath.
                System.Resources.ResourceManager rm_Config = new System.Resources.ResourceManager("JalveLio.Resources.PrintConfigResource",
                                                                  System.Reflection.Assembly.Load("JalveLio"));

                Row row = table.AddRow();
                Cell cell = row.Cells[0];
                cell.AddParagraph(rm_Config.GetString("readingEventDateTime").ToString());
                cell.Format.Font.Bold = true;
                cell = row.Cells[1];
                cell.AddParagraph(rm_Config.GetString("readingEventName").ToString());
                cell.Format.Font.Bold = true;
                cell = row.Cells[2];
                cell.AddParagraph(rm_Config.GetString("readingEventLogDes").ToString());
                cell.Format.Font.Bold = true;

            }
            catch (Exception ex)
            {
                Logger.Log("PrintEnergyEnableData", "CreateTableForEnergySection " + ex.Message);

            }
            return table;
        }
        /// <summary>
        /// Applies bottom alignment and 9 point Arial to a data cell; header cells skip this and
        /// keep the default font with bold added.
        /// </summary>
        private void SetProperty(ref Cell cell)
        {
            try
            {
                cell.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Bottom;
                cell.Format.Font.Size = 9;
                cell.Format.Font.Name = "Arial";
            }
            catch (Exception ex)
            {
                Logger.Log("PrintEventReadingData", "SetProperty " + ex.Message);
            }
        }
        /// <summary>
        /// Odd row positions get a light-yellow fill; the header is position 0, so data rows 1, 3
        /// and 5 are shaded.
        /// </summary>
        private void setColor(Row row, ref Cell cell, Table table)
        {
            try
            {
                if ((table.Rows.IndexOf(row) % 2) != 0)
                {
                    cell.Shading.Color = Colors.LightYellow;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PrintEventReadingData", "setColor " + ex.Message);

            }
        }
        private void PrintEventValues(DLMS_ReadingMasterData ADLMSReadingData, Cfg_ConfigurationData AObjCfgData, MigraDocCore.DocumentObjectModel.Section section)
        {

            Cell cell = null;
            Row row = null;
            try
            {
                // The empty paragraph separates this table from whatever the section already
                // holds.
                section.AddParagraph();
                Table table = section.AddTable();

                table.Borders.Width = 0.6;
                // Column widths are 4, 10 and 6.5 cm, 20.5 cm in total.
                table.AddColumn(MigraDocCore.DocumentObjectModel.Unit.FromCentimeter(4)).Format.Alignment = ParagraphAlignment.Left;
                table.AddColumn(MigraDocCore.DocumentObjectModel.Unit.FromCentimeter(10)).Format.Alignment = ParagraphAlignment.Left;
                table.AddColumn(MigraDocCore.DocumentObjectModel.Unit.FromCentimeter(6.5)).Format.Alignment = ParagraphAlignment.Left;

                row = table.AddRow();
                row.Height = "0.5cm";
                cell = row.Cells[0];
                cell.AddParagraph(readingPath.GetString("readingEventDateTime").ToString());
                cell.Format.Font.Bold = true;
                cell = row.Cells[1];
                cell.AddParagraph(readingPath.GetString("readingEventName").ToString());
                cell.Format.Font.Bold = true;
                cell = row.Cells[2];
                cell.AddParagraph(readingPath.GetString("readingEventLogDes").ToString());
                cell.Format.Font.Bold = true;
                string Time;

                // Adds one row per event in FObjEventDataDTOList order; an empty list leaves only
                // the header row.
                for (int index = 0; index < ADLMSReadingData.FObjDLMSMasterData.FObjEventDataDTOList.Count; index++)
                {
                    row = table.AddRow();
                    row.Height = "0.5cm";
                    cell = row.Cells[0];
                    SetProperty(ref cell);
                    // Events with EventLogID 158 get millisecond precision in their timestamp, and
                    // all others print to the second. Both use the invariant culture, so months
                    // appear as three-letter English abbreviations and hours use the 24-hour
                    // clock.
                    if (ADLMSReadingData.FObjDLMSMasterData.FObjEventDataDTOList[index].EventLogID == 158)
                    {
                        Time = ADLMSReadingData.FObjDLMSMasterData.FObjEventDataDTOList[index].EventsDetail.EventDataTime.ToString("dd-MMM-yyyy HH:mm:ss.fff", CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        Time = ADLMSReadingData.FObjDLMSMasterData.FObjEventDataDTOList[index].EventsDetail.EventDataTime.ToString("dd-MMM-yyyy HH:mm:ss", CultureInfo.InvariantCulture);
                    }
                    cell.AddParagraph(Time);
                    // Shading is applied after the text is added; the order within a cell does not
                    // matter because fill and content are separate properties.
                    setColor(row, ref cell, table);

                    cell = row.Cells[1];
                    SetProperty(ref cell);
                    // A null description would make ToString throw; the catch logs it and ends the
                    // loop, keeping the rows already added.
                    cell.AddParagraph(ADLMSReadingData.FObjDLMSMasterData.FObjEventDataDTOList[index].EventsDetail.EventDescription.ToString());
                    setColor(row, ref cell, table);

                    cell = row.Cells[2];
                    SetProperty(ref cell);
                    cell.AddParagraph(ADLMSReadingData.FObjDLMSMasterData.FObjEventDataDTOList[index].EventLogDescription.ToString());
                    setColor(row, ref cell, table);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PrintEventReadingData", "PrintEventValues " + ex.Message);

            }
        }
        #endregion

        #region Interface Function

        /// <summary>
        /// Only PrintEventValues is invoked, and the outer catch logs anything that escapes it.
        /// </summary>
        void IPrintReadingConfiguration.PrintDLMSReadingData(DLMS_ReadingMasterData ADLMSReadingData, Cfg_ConfigurationData AObjCfgData, int sessionID, MigraDocCore.DocumentObjectModel.Section PDFSection, int dropname, string AfilePath)
        {
            try
            {
                PrintEventValues(ADLMSReadingData, AObjCfgData, PDFSection);
            }
            catch (Exception ex)
            {
                Logger.Log("PrintEventReadingData", "PrintDLMSReadingData " + ex.Message);

            }
        }

        #endregion

    }
}
