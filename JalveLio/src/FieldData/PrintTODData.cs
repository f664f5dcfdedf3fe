/*
 * Writes the season and time-of-day part of a configuration report into a PDF section. PrintData
 * loads the localized labels once and passes them to each sub-section printer, which then writes
 * the general settings, the rate and MD channel lists, the day types, the seasons and, when
 * supported, the MD triggers, in that order on the page. Each printer builds its tables with three
 * shared helpers: a gray sub-heading, a bordered table with an optional yellow header row, and
 * data rows. Each printer catches and logs its own exceptions, so a failure ends that sub-section
 * and the later ones still print.
 */
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using VelriNex;
using VelriNex.ConfigurationData;
using JalveLio.Interface;
using Spark.Extensions;
using ObteVan;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace JalveLio.FieldData
{
    /// <summary>
    /// Prints the season and time-of-day (STOD) section: the demand settings, the energy channels
    /// selected for the rate and MD registers, the day types with their switching times, the
    /// seasons and, where the meter supports it, the MD triggers.
    /// </summary>
    public class PrintTODData : IPrintConfiguration
    {
        /// <summary>
        /// Adds a one-cell, 4 cm, bold, light-gray table that serves as a sub-heading.
        /// </summary>
        private void CreateSubHeadingTable(Section section, string Astr)
        {
            // The table is added to the section before the try, so a failure while formatting it
            // leaves a partly built heading in the section.
            Table TabHeadingTimeZone = section.AddTable();
            try
            {
                TabHeadingTimeZone.Borders.Width = 0.5;
                // There is a single 4 cm column, so Cells[0] is the only cell of the row.
                TabHeadingTimeZone.AddColumn(Unit.FromCentimeter(4)).Format.Alignment = ParagraphAlignment.Left;

                Row Row1Heading = TabHeadingTimeZone.AddRow();
                Row1Heading.Shading.Color = Colors.LightGray;
                Cell CellHeadingRow1 = Row1Heading.Cells[0];
                CellHeadingRow1.Format.Font.Bold = true;
                CellHeadingRow1.AddParagraph(Astr);
            }
            catch (Exception Ex)
            {
                Logger.Log("PrintTODData", "CreateSubHeaderTable " + Ex.Message);
            }
        }

        /// <summary>
        /// Adds a bordered table with one column per width given; with header texts, a light
        /// yellow header row is added first.
        /// </summary>
        private Table CreateTable(Section section, double[] AWidths, params string[] AHeaders)
        {
            // There is no try here, so an exception goes to the calling printer, whose catch ends
            // that sub-section.
            Table table = section.AddTable();
            table.Borders.Width = 0.75;
            foreach (double width in AWidths)
                table.AddColumn(Unit.FromCentimeter(width)).Format.Alignment = ParagraphAlignment.Justify;
            // With no header texts, as in PrintGeneralInfo, the table holds only data rows.
            if (AHeaders.Length > 0)
            {
                Row row = table.AddRow();
                row.Shading.Color = Colors.LightYellow;
                // There must be no more header texts than widths; an extra header would index a
                // missing cell and throw.
                for (int i = 0; i < AHeaders.Length; i++)
                    row.Cells[i].AddParagraph(AHeaders[i]);
            }
            return table;
        }

        /// <summary>
        /// Adds one row of cell texts. A failure affects only this row and is logged.
        /// </summary>
        private void MakeDataRow(Table table, params string[] AValues)
        {
            try
            {
                Row row = table.AddRow();
                // The same limit applies to values. A null value becomes an empty cell instead of
                // failing.
                for (int i = 0; i < AValues.Length; i++)
                    row.Cells[i].AddParagraph(AValues[i] ?? string.Empty);
            }
            catch (Exception ex)
            {
                // When a failure happens part way through, the row is already in the table and
                // stays with only some of its cells filled.
                Logger.Log("PrintTODData", "MakeDataRow" + ex.Message);
            }
        }

        /// <summary>
        /// Demand integration period, sampling period (0 means fixed demand) and STOD offset, each
        /// where the meter supports it.
        /// </summary>
        private void PrintGeneralInfo(Cfg_StodData AObjStod, Section section, Dictionary<string, string> commondicAttribute)
        {
            try
            {
                // The dictionary indexer throws for a missing key, and the catch below then skips
                // the rest of this sub-section.
                CreateSubHeadingTable(section, commondicAttribute["TODGeneral"]);
                section.AddParagraph();
                // The two columns, 6 cm and 4 cm, hold a label and its value.
                Table table = CreateTable(section, new double[] { 6, 4 });
                if (AObjStod.FObjOptions.FIsDIPPeriodSup)
                    MakeDataRow(table, commondicAttribute["TODDIPPeriod"], AObjStod.FDIPValue + commondicAttribute["lblMin"]);
                if (AObjStod.FObjOptions.FIsDSPPeriodSup)
                    MakeDataRow(table, commondicAttribute["TODDSPPeriod"], AObjStod.FDemandSamplingPeriod + commondicAttribute["lblMin"]);
                // One flag controls both the offset row and the offset-time row.
                if (AObjStod.FObjOptions.FIsSTODOffSetSup)
                {
                    MakeDataRow(table, commondicAttribute["TODStodOffset"], AObjStod.FStodOffset);
                    MakeDataRow(table, commondicAttribute["TODStodOffsetTime"], AObjStod.FStodOffsetTime);
                }
                // The blank paragraph keeps this table apart from the next sub-heading.
                section.AddParagraph();
            }
            catch (Exception ex)
            {
                Logger.Log("PrintTODData", "PrintGeneralInfo :" + ex.Message);
            }
        }

        /// <summary>
        /// Lists the selected energy channels of one register kind, numbered from 1.
        /// </summary>
        private void PrintChannels(List<Cfg_Parameters> AChannels, string AHeading, Section section, Dictionary<string, string> commondicAttribute)
        {
            try
            {
                CreateSubHeadingTable(section, AHeading);
                section.AddParagraph();
                // The serial column is 1 cm wide and the parameter name column is 9 cm.
                Table table = CreateTable(section, new double[] { 1, 9 }, commondicAttribute["SerielNo"], commondicAttribute["EnergyParameterName"]);
                // The counter advances only for selected channels, so the numbering has no gaps.
                // For example, if only the second and fifth entries are selected, they print as 1
                // and 2.
                int serial = 0;
                // An empty list, or one with nothing selected, gives a table with only its header
                // row.
                foreach (Cfg_Parameters channel in AChannels.Where(x => x.FIsSelected))
                    MakeDataRow(table, (++serial).ToString(), channel.FParameterName);
                section.AddParagraph();
            }
            catch (Exception ex)
            {
                Logger.Log("PrintTODData", "PrintChannels :" + ex.Message);
            }
        }

        /// <summary>
        /// One row per switching time: day type, start and end time (hh:mm), the rate register
        /// and the MD registers as a comma list.
        /// </summary>
        private void PrintDayTypes(Cfg_StodData AObjStod, Section section, Dictionary<string, string> commondicAttribute)
        {
            try
            {
                CreateSubHeadingTable(section, commondicAttribute["TODDayTypes"]);
                section.AddParagraph();
                // The six widths match the six headers, so each row fills every column.
                Table table = CreateTable(section, new double[] { 1, 2, 2.5, 2.5, 3, 4 },
                    commondicAttribute["SerielNo"], commondicAttribute["colDaytype"], commondicAttribute["TODStartTime"],
                    commondicAttribute["TODEndTime"], commondicAttribute["TODRateRegister"], commondicAttribute["TODMDRegisters"]);
                // The serial number is the list index plus 1, in stored order.
                for (int i = 0; i < AObjStod.FObjListDayTypeRecord.Count; i++)
                {
                    DayTypeRecord record = AObjStod.FObjListDayTypeRecord[i];
                    // Start and end minutes are formatted by CommonLibrary, and the MD register
                    // list is joined into one comma-separated cell.
                    MakeDataRow(table, (i + 1).ToString(), record.FDayType.ToString(),
                        CommonLibrary.GetStringFormatOfMinutes(record.FStartTimeMins), CommonLibrary.GetStringFormatOfMinutes(record.FEndTimeMins),
                        record.FRateReg.ToString(), LibraryStringManipulation.CSVValuesOfList(record.FMDReg));
                }
                section.AddParagraph();
            }
            catch (Exception ex)
            {
                Logger.Log("PrintTODData", "PrintDayTypes :" + ex.Message);
            }
        }

        /// <summary>
        /// One row per season: start date (day and month name), how the start is applied, and the
        /// day type of each weekday.
        /// </summary>
        private void PrintSeasons(Cfg_StodData AObjStod, Section section, Dictionary<string, string> commondicAttribute)
        {
            try
            {
                CreateSubHeadingTable(section, commondicAttribute["TODSeasons"]);
                section.AddParagraph();
                // The ten widths match the ten headers, with the weekday columns from Monday to
                // Sunday at 1.2 cm each.
                Table table = CreateTable(section, new double[] { 1, 2.5, 3, 1.2, 1.2, 1.2, 1.2, 1.2, 1.2, 1.2 },
                    commondicAttribute["SerielNo"], commondicAttribute["TODSeasonDate"], commondicAttribute["TODSeasonStart"],
                    commondicAttribute["TODMon"], commondicAttribute["TODTue"], commondicAttribute["TODWed"], commondicAttribute["TODThu"],
                    commondicAttribute["TODFri"], commondicAttribute["TODSat"], commondicAttribute["TODSun"]);
                for (int i = 0; i < AObjStod.FObjListSeasonRecord.Count; i++)
                {
                    SeasonRecord season = AObjStod.FObjListSeasonRecord[i];
                    // "dd-MMMM" prints the day and the full month name, with no year, in the
                    // current culture; for example, 1 April gives "01-April" in English. FDOWType
                    // is printed as stored.
                    MakeDataRow(table, (i + 1).ToString(), season.FSeasonDate.ToString("dd-MMMM"), season.FDOWType,
                        season.FMonDayType.ToString(), season.FTueDayType.ToString(), season.FWedDayType.ToString(), season.FThuDayType.ToString(),
                        season.FFriDayType.ToString(), season.FSatDayType.ToString(), season.FSunDayType.ToString());
                }
                section.AddParagraph();
            }
            catch (Exception ex)
            {
                Logger.Log("PrintTODData", "PrintSeasons :" + ex.Message);
            }
        }

        /// <summary>
        /// The parameter that triggers each MD register (sub-section 6).
        /// </summary>
        private void PrintMDTriggers(Cfg_StodData AObjStod, Section section, Dictionary<string, string> commondicAttribute)
        {
            try
            {
                CreateSubHeadingTable(section, commondicAttribute["TODMDTrigger"]);
                section.AddParagraph();
                // Rows keep list order and have no serial column, because the register number
                // identifies each row.
                Table table = CreateTable(section, new double[] { 3, 9 }, commondicAttribute["TODMDRegister"], commondicAttribute["EnergyParameterName"]);
                foreach (MDTriggerRecord trigger in AObjStod.FObjListMDTriggerRecord)
                    MakeDataRow(table, trigger.FMDRegisterNumber.ToString(), trigger.FParameterName);
                section.AddParagraph();
            }
            catch (Exception ex)
            {
                Logger.Log("PrintTODData", "PrintMDTriggers :" + ex.Message);
            }
        }

        /// <summary>
        /// This is an explicit interface implementation, so it is reached only through an
        /// IPrintConfiguration reference.
        /// </summary>
        void IPrintConfiguration.PrintData(Cfg_ConfigurationData AObjCfgData, Section PDFSection)
        {
            try
            {
                PrintUtility objPrintUtility = new PrintUtility();
                // The labels are loaded once per call and shared by every sub-section printer.
                Dictionary<string, string> commondicAttribute = objPrintUtility.GetResourceDictionary("JalveLio.Resources.PrintConfigResource", Assembly.Load("JalveLio"));
                Cfg_StodData stod = AObjCfgData.FObjStodData;

                // The order of these calls sets the order of the sub-sections on the page.
                PrintGeneralInfo(stod, PDFSection, commondicAttribute);
                // The heading argument is looked up here, in PrintData, so a missing key or a null
                // channel list throws in this method and skips all the remaining sub-sections.
                PrintChannels(stod.FObjListPrimaryChnRateReg, commondicAttribute["TODPrimaryRateChannel"], PDFSection, commondicAttribute);
                PrintChannels(stod.FObjListPrimaryChnMDReg, commondicAttribute["TODPrimaryMDChannel"], PDFSection, commondicAttribute);
                PrintDayTypes(stod, PDFSection, commondicAttribute);
                PrintSeasons(stod, PDFSection, commondicAttribute);
                // Sub-section 6 is the MD-trigger feature, printed only when the meter supports it.
                if (stod.FObjOptions.FlistSubSecSupp != null && stod.FObjOptions.FlistSubSecSupp.IndexOf(6) != -1)
                    PrintMDTriggers(stod, PDFSection, commondicAttribute);
            }
            catch (Exception ex)
            {
                // Only failures raised directly in PrintData reach this catch; failures inside a
                // printer are logged by that printer.
                Logger.Log("PrintTODData", "PrintData :" + ex.Message);
            }
        }
    }
}
