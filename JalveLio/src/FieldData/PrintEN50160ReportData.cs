/*
 * Writes an EN50160 power-quality report into a MigraDoc section, but only when the
 * configuration's PQReportEnable flag is 1. The explicit PrintData entry loads localized labels
 * into a dictionary and then calls three printers in order: a report-detail table, a
 * supply-characteristics table and a voltage-harmonics table. The supply printer chooses the LV,
 * MV, HV or custom lists from the first selected report type and stores both chosen lists in
 * instance fields. The harmonics printer then reads its list from one of those fields, so it
 * relies on the supply printer having run first in the same call. Every method catches exceptions
 * and logs only their message, so a failure leaves whatever content was already added and lets the
 * next step run.
 */
using Spark.Extensions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using VelriNex;
using ConfigurationData = VelriNex.ConfigurationData;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using System.Reflection;

namespace JalveLio.FieldData
{
    public class PrintEN50160ReportData : Interface.IPrintConfiguration
    {
        /// <summary>
        /// Harmonic rows picked by PrintSupplyCharacteristictable for the selected report type and
        /// later read by PrintVoltageHarmonicstable; its value carries over between the two calls.
        /// </summary>
        private List<ConfigurationData.HarmonicVoltage> TemplistHarmonic;
        /// <summary>
        /// Supply-characteristic rows picked together with TemplistHarmonic and iterated in the
        /// same call that sets them.
        /// </summary>
        private List<ConfigurationData.SupplyCharateristics> TemplistSupply;
        /// <summary>
        /// Create Table For Supply Characteristic Section
        /// </summary>
        /// <param name="section"></param>
        /// <param name="commondicAttribute"></param>
        /// <returns></returns>
        private Table CreateTableForSupplyCharacteristicSection(MigraDocCore.DocumentObjectModel.Section section, Dictionary<string, string> commondicAttribute)
        {
            //Create new paragraph for space.
            section.AddParagraph();

            //Added Supply Charactristics Sub header
            CreateSubHeadingTable(section, commondicAttribute["EN50160SuppCharc"].ToString());

            //Create new paragraph for space.
            section.AddParagraph();
            //Create Table for print
            Table table = section.AddTable();
            // The table is added to the section before the try, so the caller still gets it back
            // (possibly without columns or header) if setup throws.
            try
            {
                // Seven columns are added below, 0.8 + 3.5 + 4 × 1.7 + 3.0 = 14.1 cm in total;
                // every data row written later must address only cells 0 to 6.
                table.Borders.Width = 0.75;
                Column column = table.AddColumn(Unit.FromCentimeter(0.8));
                column.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(Unit.FromCentimeter(3.5));
                column.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(Unit.FromCentimeter(1.7));
                column.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(Unit.FromCentimeter(1.7));
                column.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(Unit.FromCentimeter(1.7));
                column.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(Unit.FromCentimeter(1.7));
                column.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(Unit.FromCentimeter(3.0));
                column.Format.Alignment = ParagraphAlignment.Justify;

                // Header row, shaded light yellow; its label order (serial, feature, monitoring
                // period, min limit, max limit, measuring period, acceptance) is the column order
                // the data rows in PrintSupplyCharacteristictable follow.
                Row row = table.AddRow();
                row.Shading.Color = Colors.LightYellow;

                Cell cell = row.Cells[0];

                // The dictionary indexer throws KeyNotFoundException for a missing key, which the
                // catch below logs, leaving the header partly filled.
                cell.AddParagraph(commondicAttribute["SerielNo"].ToString());
                cell = row.Cells[1];
                cell.AddParagraph(commondicAttribute["EN50160Feature"].ToString());
                cell = row.Cells[2];
                cell.AddParagraph(commondicAttribute["lblMonitoringPeriod"].ToString());
                cell = row.Cells[3];
                cell.AddParagraph(commondicAttribute["EN50160MinLimit"].ToString());
                cell = row.Cells[4];
                cell.AddParagraph(commondicAttribute["EN50160MaxLimit"].ToString());
                cell = row.Cells[5];
                cell.AddParagraph(commondicAttribute["lblMeasuringPeriod"].ToString());
                cell = row.Cells[6];
                cell.AddParagraph(commondicAttribute["lblAcceptance"].ToString());
            }
            catch (Exception ex)
            {
                // Only the message is logged and the exception is swallowed, so the caller goes on
                // adding rows to whatever table was built.
                Spark.Extensions.Logger.Log("PrintEN50160ReportData", "CreateTableForSupplyCharacteristicSection :" + ex.Message);
            }

            // The caller appends one data row per supply item to this table, which sits after the
            // subheading and spacer paragraph.
            return table;
        }
        /// <summary>
        /// Create Sub Heading Table
        /// </summary>
        /// <param name="section"></param>
        /// <param name="Astr"></param>
        private void CreateSubHeadingTable(MigraDocCore.DocumentObjectModel.Section section, string Astr)
        {
            // A one-column, 6 cm table with one gray, bold cell serves as a subheading; it is
            // added straight to the section, so it lands wherever the caller is in its sequence of
            // additions.
            Table _TableCell = section.AddTable();
            try
            {
                _TableCell.Borders.Width = 0.5;

                //Define column for print table Documnet
                Column column = _TableCell.AddColumn(Unit.FromCentimeter(6.0));
                column.Format.Alignment = ParagraphAlignment.Left;
                Row Rrow = _TableCell.AddRow();
                Rrow.Shading.Color = Colors.LightGray;
                Cell cell = Rrow.Cells[0];
                cell.Format.Font.Bold = true;

                cell.AddParagraph(Astr);
            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("PrintEN50160ReportData", "CreateSubHeadingTable :" + ex.Message);
            }
        }
        /// <summary>
        /// Create Table For Harmonic Voltage Section
        /// </summary>
        /// <param name="section"></param>
        /// <param name="commondicAttribute"></param>
        /// <returns></returns>
        private Table CreateHarmonicValueTable(MigraDocCore.DocumentObjectModel.Section section, Dictionary<string, string> commondicAttribute)
        {
            //Create new paragraph for space.
            section.AddParagraph();

            //Added Harmonic Voltages Sub header
            CreateSubHeadingTable(section, commondicAttribute["EN50160Harmonics"].ToString());

            //Create new paragraph for space.
            section.AddParagraph();

            //Create Table and define column for print Document.
            Table table = section.AddTable();
            // Two 3.5 cm columns: harmonic order and relative amplitude, matching the two cells
            // PrintVoltageHarmonicstable fills per row.
            try
            {
                table.Borders.Width = 0.75;

                Column column = table.AddColumn(Unit.FromCentimeter(3.5));
                column.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(Unit.FromCentimeter(3.5));
                column.Format.Alignment = ParagraphAlignment.Justify;


                Row row = table.AddRow();
                row.Shading.Color = Colors.LightYellow;
                Cell cell = row.Cells[0];
                // Unlike the other builders these lookups skip ToString; a missing key still
                // throws and is logged by the catch.
                string strHarmonicOrder = commondicAttribute["lblHarmonicOrder"];
                cell.AddParagraph(strHarmonicOrder);

                cell = row.Cells[1];
                string strRelativeAmplitude = commondicAttribute["lblRelativeAmplitude"];
                cell.AddParagraph(strRelativeAmplitude);
            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("PrintEN50160ReportData", "CreateHarmonicValueTable :" + ex.Message);
            }
            return table;
        }
        /// <summary>
        /// Print supply characteristic table
        /// </summary>
        /// <param name="AObjCfgData"></param>
        /// <param name="section"></param>
        /// <param name="commondicAttribute"></param>
        private void PrintSupplyCharacteristictable(Cfg_ConfigurationData AObjCfgData, MigraDocCore.DocumentObjectModel.Section section, Dictionary<string, string> commondicAttribute)
        {
            try
            {
                // Serial counter; the pre-increment below makes the first row show 1, the second 2
                // and so on.
                int iSrNo = 0;
                // Report types are tested at indexes 0, 1, 2, 3 in that order and the first
                // selected one wins; reaching an index requires the list to have that many
                // entries, and if none is selected both fields keep their earlier values.
                if (AObjCfgData.FObjEN50160.FObjListReportType[0].FIsSelected)
                {
                    // ToList makes new List instances, so later row printing works on its own
                    // lists rather than the configuration's collections.
                    TemplistHarmonic = AObjCfgData.FObjEN50160.FObjListHarmonicRecordLV.ToList();
                    TemplistSupply = AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsLV.ToList();
                }
                else if (AObjCfgData.FObjEN50160.FObjListReportType[1].FIsSelected)
                {
                    TemplistHarmonic = AObjCfgData.FObjEN50160.FObjListHarmonicRecordMV.ToList();
                    TemplistSupply = AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsMV.ToList();
                }
                else if (AObjCfgData.FObjEN50160.FObjListReportType[2].FIsSelected)
                {
                    TemplistHarmonic = AObjCfgData.FObjEN50160.FObjListHarmonicRecordHV.ToList();
                    TemplistSupply = AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsHV.ToList();
                }
                else if (AObjCfgData.FObjEN50160.FObjListReportType[3].FIsSelected)
                {
                    TemplistHarmonic = AObjCfgData.FObjEN50160.FObjListHarmonicRecordCustom.ToList();
                    TemplistSupply = AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsCustom.ToList();
                }
                // The header table is built only after the lists are chosen, so it follows the
                // report-detail table in the section.
                Table SupplyCharTable = CreateTableForSupplyCharacteristicSection(section, commondicAttribute);
                // One data row per supply item; if TemplistSupply is null here the foreach throws
                // and the catch logs it, leaving only the header.
                foreach (ConfigurationData.SupplyCharateristics item in TemplistSupply)
                {

                    Row row = SupplyCharTable.AddRow();
                    Cell cell = row.Cells[0];
                    cell.AddParagraph((++iSrNo).ToString());
                    cell = row.Cells[1];
                    cell.AddParagraph(Convert.ToString(item.Feature));
                    cell = row.Cells[2];
                    cell.AddParagraph(Convert.ToString(item.MonitoringPeriod));
                    cell = row.Cells[3];
                    // Min-limit column: a blank space for the feature whose text equals the
                    // localized voltage-unbalance label, otherwise LimitFirst when it is not null;
                    // a null LimitFirst leaves the cell without a paragraph.
                    if (item.Feature != commondicAttribute["lblVltgUnbalance"].ToString())
                    {
                        if (item.LimitFirst != null)
                        {
                            cell.AddParagraph(Convert.ToString(item.LimitFirst));
                        }
                    }
                    else
                    {
                        cell.AddParagraph(" ");
                    }

                    cell = row.Cells[4];
                    // Max-limit column: "--" for the main-signal-voltage feature, a blank for
                    // voltage harmonics, and otherwise LimitSecond, with "%" appended only when it
                    // is not null and the feature is not flicker; for example 10 on another
                    // feature prints "10%", while 1 on flicker prints "1".
                    if (item.Feature != commondicAttribute["lblMainSignalV"].ToString())
                    {
                        if (item.Feature == commondicAttribute["lblVoltageHarmonics"].ToString())//Harmonics
                        {
                            cell.AddParagraph(" ");
                        }
                        else if (item.LimitSecond != null && item.Feature != commondicAttribute["lblFlicker"].ToString())//Flicker
                        {
                            cell.AddParagraph(Convert.ToString(item.LimitSecond) + "%");
                        }
                        else
                        {
                            cell.AddParagraph(Convert.ToString(item.LimitSecond));
                        }
                    }
                    else
                    {
                        cell.AddParagraph("--");
                    }
                    cell = row.Cells[5];
                    // Measuring-period column: the value gets the localized seconds suffix for
                    // features matching either frequency label or the main-signal-voltage label,
                    // and the minutes suffix otherwise; a null value still gets the minutes suffix
                    // after its converted text.
                    if (item.MeasuringPeriod != null)
                    {
                        // Features are matched by ordinary string equality against localized
                        // labels, so each Feature must hold exactly the text the resource
                        // dictionary returns for that label.
                        if (item.Feature == commondicAttribute["lblFrequency"] || item.Feature == commondicAttribute["lblFrequenc"] || item.Feature == commondicAttribute["EN50160MainSigVolt"])
                        {
                            cell.AddParagraph(Convert.ToString(item.MeasuringPeriod) + commondicAttribute["lblSec"]);
                        }
                        else
                        {
                            cell.AddParagraph(Convert.ToString(item.MeasuringPeriod) + commondicAttribute["lblMin"]);
                        }
                    }
                    else
                    {
                        cell.AddParagraph(Convert.ToString(item.MeasuringPeriod) + commondicAttribute["lblMin"]);
                    }

                    cell = row.Cells[6];
                    // Acceptance column: value plus the localized percent-of-time suffix, or "--"
                    // when null.
                    if (item.Acceptance != null)
                    {
                        cell.AddParagraph(Convert.ToString(item.Acceptance) + commondicAttribute["lblPercentTime"]);
                    }
                    else
                    {
                        cell.AddParagraph("--");
                    }
                }
            }
            catch (Exception ex)
            {
                // Rows added before a failure stay in the table; the remaining items are not
                // printed.
                Spark.Extensions.Logger.Log("PrintEN50160ReportData", "PrintSupplyCharacteristictable :" + ex.Message);
            }
        }
        /// <summary>
        /// Print voltage harmonics table
        /// </summary>
        /// <param name="AObjCfgData"></param>
        /// <param name="section"></param>
        /// <param name="commondicAttribute"></param>
        private void PrintVoltageHarmonicstable(Cfg_ConfigurationData AObjCfgData, MigraDocCore.DocumentObjectModel.Section section, Dictionary<string, string> commondicAttribute)
        {
            try
            {
                // Builds the subheading and header first, then fills rows from TemplistHarmonic as
                // set by PrintSupplyCharacteristictable during the same PrintData call.
                Table table = CreateHarmonicValueTable(section, commondicAttribute);
                foreach (ConfigurationData.HarmonicVoltage item in TemplistHarmonic)
                {

                    Row row = table.AddRow();
                    // Each harmonic item becomes one row: its order in the first cell and its
                    // value in the second, both through Convert.ToString.
                    row.Cells[0].AddParagraph(Convert.ToString(item.Harmonic_Order));
                    row.Cells[1].AddParagraph(Convert.ToString(item.Harmonic_Value));
                }
            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("PrintEN50160ReportData ", "PrintVoltageHarmonicstable :" + ex.Message);
            }
        }
        /// <summary>
        /// Print EN50160 report Detail
        /// </summary>
        /// <param name="AObjCfgData"></param>
        /// <param name="section"></param>
        /// <param name="commondicAttribute"></param>
        private void PrintReportDetail(Cfg_ConfigurationData AObjCfgData, MigraDocCore.DocumentObjectModel.Section section, Dictionary<string, string> commondicAttribute)
        {
            try
            {
                // Three 3.5 cm columns: report name, report type and selected day, each with a
                // label row and a value row.
                Table table = section.AddTable();
                table.Borders.Width = 0.75;

                //Define column for print table Documnet
                Column column = table.AddColumn(Unit.FromCentimeter(3.5));
                column.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(Unit.FromCentimeter(3.5));
                column.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(Unit.FromCentimeter(3.5));
                column.Format.Alignment = ParagraphAlignment.Justify;

                //Define Row for print table Documnet
                Row row = table.AddRow();
                // First row holds the localized column labels, shaded like the other header rows.
                row.Shading.Color = Colors.LightYellow;

                //Define Cell for print table Documnet
                Cell cell = row.Cells[0];
                cell.AddParagraph(commondicAttribute["lblReportName"].ToString());
                cell = row.Cells[1];
                cell.AddParagraph(commondicAttribute["ReportType"].ToString());
                cell = row.Cells[2];
                cell.AddParagraph(commondicAttribute["EN50160SelectedDay"].ToString());

                //2nd Row
                row = table.AddRow();
                cell = row.Cells[0];
                cell.AddParagraph(Convert.ToString(AObjCfgData.FObjEN50160.ReportName));

                cell = row.Cells[1];
                // The type label uses the same index precedence as the list selection, but when
                // none of indexes 0 to 2 is selected it prints the custom label without checking
                // index 3.
                if (AObjCfgData.FObjEN50160.FObjListReportType[0].FIsSelected)
                {
                    cell.AddParagraph(commondicAttribute["EN50160LV"]);
                }
                else if (AObjCfgData.FObjEN50160.FObjListReportType[1].FIsSelected)
                {
                    cell.AddParagraph(commondicAttribute["EN50160MV"]);
                }
                else if (AObjCfgData.FObjEN50160.FObjListReportType[2].FIsSelected)
                {
                    cell.AddParagraph(commondicAttribute["EN50160HV"]);
                }
                else
                {
                    cell.AddParagraph(commondicAttribute["Custom"]);
                }

                cell = row.Cells[2];
                // Takes the first weekday entry whose IsSelected is 1; if none matches the day
                // cell stays empty.
                ConfigurationData.WeekDay days = AObjCfgData.FObjEN50160.FObjReportWeekDay.Where(m => m.IsSelected == 1).FirstOrDefault();
                if (days != null && AObjCfgData.FObjEN50160.PQReportEnable == 1)
                {
                    cell.AddParagraph(Convert.ToString(days.DayofWeek));
                }
            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("PrintEN50160ReportData ", "PrintReportDetail :" + ex.Message);
            }
        }
        /// <summary>
        /// Print Data 
        /// </summary>
        /// <param name="AObjCfgData"></param>
        /// <param name="section"></param>
        void Interface.IPrintConfiguration.PrintData(Cfg_ConfigurationData AObjCfgData, MigraDocCore.DocumentObjectModel.Section section)
        {
            try
            {
                // The labels come from the named embedded resource in the assembly loaded by name
                // and are handed to every printer below.
                PrintUtility objPrintUtility = new PrintUtility();

                Dictionary<string, string> commondic = objPrintUtility.GetResourceDictionary("JalveLio.Resources.PrintConfigResource", Assembly.Load("JalveLio"));
                // When PQReportEnable is not 1 nothing is added to the section.
                if (AObjCfgData.FObjEN50160.PQReportEnable == 1)
                {
                    // The order matters: the supply printer sets TemplistHarmonic, which the
                    // harmonics printer reads.
                    PrintReportDetail(AObjCfgData, section, commondic);

                    PrintSupplyCharacteristictable(AObjCfgData, section, commondic);

                    PrintVoltageHarmonicstable(AObjCfgData, section, commondic);
                }
            }
            catch (Exception ex)
            {
                // Exceptions from loading the resources are logged here; each printer logs its own
                // failures without passing them up.
                Spark.Extensions.Logger.Log("PrintEN50160ReportData ", "PrintData :" + ex.Message);
            }
        }
    }
}
