/*
 * Writes the power-event timing records of a configuration into a MigraDoc section as one
 * five-column table. PrintData delegates to PrintPtimetable, which builds the caption row through
 * CreateTableForPtime and then adds one numbered row per selected record. Stored second counts are
 * turned into minute-and-second text. For each row, the record's event name is looked up through
 * GetEventCode to decide whether the restoration column shows a time or fixed text. The table
 * builder catches no errors, so an exception stops the table at the rows already added and is
 * logged by PrintData.
 */
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using VelriNex;
using VelriNex.ConfigurationData;
using JalveLio.Interface;
using Spark.Extensions;
using System;
using System.Linq;

namespace JalveLio.FieldData
{
    public class PrintPtimeData : IPrintConfiguration
    {
        /// <summary>
        /// Writes a blank paragraph, then a left-aligned light gray "Heading1" paragraph holding
        /// the section name in bold, then another blank paragraph. A failure is logged and not
        /// rethrown.
        /// </summary>
        private void PrintHeader(Cfg_ConfigurationData AObjCfgData, Section section)
        {
            try
            {
                section.AddParagraph();
                Paragraph CurrSec = section.AddParagraph("", "Heading1");

                CurrSec.Format.Shading.Color = Colors.LightGray;
                CurrSec.Format.Alignment = ParagraphAlignment.Left;
                CurrSec.AddFormattedText(AObjCfgData.FObjPtimeData.FObjSectionInfo.FStructSectionName, TextFormat.Bold);

                section.AddParagraph();
            }
            catch (Exception ex)
            {
                Logger.Log("PrintPtimeData", "PrintHeader :" + ex.Message);
            }
        }

        /// <summary>
        /// The column widths total 16 cm. The first row is a light yellow caption row with fixed
        /// English labels, so data rows start at the second row.
        /// </summary>
        Table CreateTableForPtime(Section section)
        {
            Table table = section.AddTable();
            table.Borders.Width = 0.75;
            Column column = table.AddColumn(Unit.FromCentimeter(1));
            column.Format.Alignment = ParagraphAlignment.Center;
            table.AddColumn(Unit.FromCentimeter(4));
            column.Format.Alignment = ParagraphAlignment.Center;
            table.AddColumn(Unit.FromCentimeter(4));
            column.Format.Alignment = ParagraphAlignment.Center;
            table.AddColumn(Unit.FromCentimeter(3.5));
            column.Format.Alignment = ParagraphAlignment.Center;
            table.AddColumn(Unit.FromCentimeter(3.5));
            column.Format.Alignment = ParagraphAlignment.Center;
            Row row = table.AddRow();
            row.Shading.Color = Colors.LightYellow;
            row.Cells[0].AddParagraph("Sno");
            row.Cells[1].AddParagraph("Event");
            row.Cells[2].AddParagraph("Event type");
            row.Cells[3].AddParagraph("Occurrence time");
            row.Cells[4].AddParagraph("Restoration time");
            return table;
        }
        /// <summary>
        /// Returns the code of the first event whose name matches exactly, so with duplicate names
        /// only the first counts. With no match, FirstOrDefault gives the type's default value.
        /// </summary>
        internal int GetEventCode(Cfg_ConfigurationData AObjCfgdata, string AEventName)
        {
            return (from row in AObjCfgdata.FObjPtimeData.FObjListPtimeEvts
                    where row.FParameterName == AEventName
                    select row.FParameterCode).FirstOrDefault();
        }
        private void PrintPtimetable(Cfg_ConfigurationData AObjCfgData, Section section)
        {
            int occurrenceMinutes;
            int occurrenceSeconds, restorationSeconds = 0;

            // The restoration minutes start at zero too; both are overwritten before each use.
            int restorationMinutes = restorationSeconds;
            int rowCounter = 1;
            Table Currtable = CreateTableForPtime(section);

            // Only selected records get a row, and rowCounter numbers them consecutively from 1.
            for (int i = 0; i < AObjCfgData.FObjPtimeData.FObjPtimeRecord.Count; i++)
            {
                if (AObjCfgData.FObjPtimeData.FObjPtimeRecord[i].FIsSelected == true)
                {
                    Row row = Currtable.AddRow();

                    // Stored times are in seconds. For example, 125 gives 2 minutes and 5 seconds,
                    // printed as "2 mins 5 secs ".
                    occurrenceMinutes = AObjCfgData.FObjPtimeData.FObjPtimeRecord[i].PTimeValue / 60;
                    occurrenceSeconds = AObjCfgData.FObjPtimeData.FObjPtimeRecord[i].PTimeValue % 60;
                    restorationMinutes = AObjCfgData.FObjPtimeData.FObjPtimeRecord[i].RTimeValue / 60;
                    restorationSeconds = AObjCfgData.FObjPtimeData.FObjPtimeRecord[i].RTimeValue % 60;

                    Cell currentCell = row.Cells[0];
                    currentCell.AddParagraph((rowCounter++).ToString());
                    currentCell = row.Cells[1];
                    currentCell.AddParagraph(AObjCfgData.FObjPtimeData.FObjPtimeRecord[i].FPtimeEvtName);
                    currentCell = row.Cells[2];
                    currentCell.AddParagraph(AObjCfgData.FObjPtimeData.FObjPtimeRecord[i].FPtimetypeinfo);
                    currentCell = row.Cells[3];
                    currentCell.AddParagraph(occurrenceMinutes.ToString() + " mins " + occurrenceSeconds.ToString() + " secs ");
                    currentCell = row.Cells[4];
                    // An event whose code is 31 gets the text "On Power Resume" instead of a
                    // restoration time. An unmatched name yields the default code, which is not
                    // 31, so it still prints a time.
                    if (GetEventCode(AObjCfgData, AObjCfgData.FObjPtimeData.FObjPtimeRecord[i].FPtimeEvtName) != 31)
                    {
                        currentCell.AddParagraph(restorationMinutes.ToString() + " mins " + restorationSeconds.ToString() + " secs ");
                    }
                    else
                    {
                        currentCell.AddParagraph("On Power Resume");
                    }
                }
            }
        }
        /// <summary>
        /// The interface method is implemented explicitly, so callers reach it only through
        /// IPrintConfiguration.
        /// </summary>
        void IPrintConfiguration.PrintData(Cfg_ConfigurationData AObjCfgData, Section section)
        {
            try
            {
                PrintPtimetable(AObjCfgData, section);
            }
            catch (Exception ex)
            {
                Logger.Log("PrintPtimeData", "PrintData :" + ex.Message);
            }
        }
    }
}
