/*
 * Renders the selected meter's configuration into a PDF section as a series of bordered MigraDoc
 * tables, mostly 12 cm wide, each introduced by a silver sub-heading. The interface entry
 * PrintData loads the shared product record into mGlobalData and then calls the Print methods in a
 * fixed order. It picks the import and export tariff sections by tariff type and charging scheme,
 * adds the TOU calendar block only after a Hybrid or TOU scheme was printed, and adds the CV/CF
 * block only for product type 2. The Create methods build tables with shaded header rows, and the
 * Print methods fill them from mGlobalData. The tier printers fill importTierIndexName and
 * exportTierIndexName, which PrintTOUDayDefInfo later reads to turn tier indexes into labels, so
 * they must run first. Each method catches and logs its own exceptions, so a failing section
 * leaves a partial table while the report continues.
 */
namespace iCredit450.PrintConfiguration
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using NorriLia.Interpretation.ZSep;
    using NorriLiaMeters.Common.SharedFunctions;
    using MigraDocCore.DocumentObjectModel;
    using MigraDocCore.DocumentObjectModel.Tables;
    using iCredit450.Classes;
    using Row = MigraDocCore.DocumentObjectModel.Tables.Row;
    using Section = MigraDocCore.DocumentObjectModel.Section;
    using Spark.Extensions;

    /// <summary>
    /// Class for Printing logic.
    /// </summary>
    public class PrintMeterConfig : IPrintConfiguration
    {
        /// <summary> globaldata variable </summary> 
        private GlobalData mGlobalData;
        /// <summary> import tier index to label map, element 1 </summary> 
        private Dictionary<int, string> importTierIndexName;
        /// <summary> export tier index to label map, element 1 </summary> 
        private Dictionary<int, string> exportTierIndexName;
        /// <summary> import tier index to label map, element 2 </summary> 
        private Dictionary<int, string> importTierIndexNameE2;
        /// <summary> import tier index to label map, element 3 </summary> 
        private Dictionary<int, string> importTierIndexNameE3;
        /// <summary>
        /// Method to Create Table For One Field and Value.
        /// </summary>
        /// <param name="section">Pdf Section.</param>
        /// <returns>A Table obj.</returns>
        private Table CreateTableFieldHeader(Section section)
        {
            // Returns null when AddTable throws. Every caller then fails on its first AddRow, and
            // that caller's own catch logs the failure and abandons the section.
            Table table = null;
            try
            {
                table = section.AddTable();
                table.Borders.Width = 0.75;

                // Two 6 cm columns make the plain label/value layout that most Print methods here
                // use for their single-value rows.
                Column column = table.AddColumn(Unit.FromCentimeter(6));
                column.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(Unit.FromCentimeter(6));
                column.Format.Alignment = ParagraphAlignment.Justify;
            }
            catch (Exception ex)
            {
                Logger.Log("PrintMeterConfig", " CreateTableFieldHeader " + ex.Message);
            }

            return table;
        }

        /// <summary>
        /// Method to Create Table with Block only rows.
        /// </summary>
        /// <param name="section">Pdf Section.</param>
        /// <returns>A Table obj.</returns>
        private Table CreateTableBlockOnly(Section section)
        {
            // Builds the header row for block-only pricing. The rows PrintBlockOnlyImpInfo and
            // PrintBlockOnlyExpInfo add follow the same three cells: block number, threshold and
            // price.
            Table table = null;
            try
            {
                table = section.AddTable();
                table.Borders.Width = 0.75;

                // Three 4 cm columns make up the 12 cm total, so the table lines up with the
                // sub-heading above it.
                Column column = table.AddColumn(Unit.FromCentimeter(4));

                column.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(Unit.FromCentimeter(4));
                column.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(Unit.FromCentimeter(4));
                column.Format.Alignment = ParagraphAlignment.Justify;

                Row row2 = table.AddRow();
                // The header row is shaded light yellow so it stands apart from the data rows
                // added later by the Print methods.
                row2.Shading.Color = Colors.LightYellow;
                Cell cell = row2.Cells[0];
                cell.AddParagraph("Block No.");
                cell = row2.Cells[1];
                cell.AddParagraph("Threshold (Kwh)");
                cell = row2.Cells[2];
                // The price unit in the header comes from CurrConfig.CCode: p for Pound, b for OMR
                // and c for every other currency code. The hybrid, TOU and standing charge
                // headings make the same three-way choice.
                if (mGlobalData.CurrConfig.CCode == ZbCurrencyCode.Pound)
                {
                    cell.AddParagraph("Price(p)");
                }
                else if (mGlobalData.CurrConfig.CCode == ZbCurrencyCode.OMR)
                {
                    cell.AddParagraph("Price(b)");
                }
                else
                {
                    cell.AddParagraph("Price(c)");
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PrintMeterConfig", " CreateTableBlockOnly " + ex.Message);
            }

            return table;
        }

        /// <summary>
        /// Method to Create Table with Hybrid rows.
        /// </summary>
        /// <param name="section">Pdf Section.</param>
        /// <returns>A Table obj.</returns>
        private Table CreateTableHybrid(Section section)
        {
            // Builds the header for hybrid pricing, where each tier spans several rows, one per
            // block. PrintHybridImpInfo and PrintHybridExpInfo fill the five cells in this same
            // order.
            Table table = null;
            try
            {
                table = section.AddTable();
                table.Borders.Width = 0.75;

                // Five 2.4 cm columns total 12 cm. Cells 0 and 1, tier label and summation flag,
                // are written only on the first row of each tier.
                Column column = table.AddColumn(Unit.FromCentimeter(2.4));

                column.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(Unit.FromCentimeter(2.4));
                column.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(Unit.FromCentimeter(2.4));
                column.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(Unit.FromCentimeter(2.4));
                column.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(Unit.FromCentimeter(2.4));
                column.Format.Alignment = ParagraphAlignment.Justify;

                Row row2 = table.AddRow();
                row2.Shading.Color = Colors.LightYellow;
                Cell cell = row2.Cells[0];
                cell.AddParagraph("Tier Label");
                cell = row2.Cells[1];
                cell.AddParagraph("Is Summation");
                cell = row2.Cells[2];
                cell.AddParagraph("Block No.");
                cell = row2.Cells[3];
                cell.AddParagraph("Threshold (Kwh)");
                cell = row2.Cells[4];
                if (mGlobalData.CurrConfig.CCode == ZbCurrencyCode.Pound)
                {
                    cell.AddParagraph("Price(p)");
                }
                else if (mGlobalData.CurrConfig.CCode == ZbCurrencyCode.OMR)
                {
                    cell.AddParagraph("Price(b)");
                }
                else
                {
                    cell.AddParagraph("Price(c)");
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PrintMeterConfig", " CreateTableHybrid " + ex.Message);
            }

            return table;
        }

        /// <summary>
        /// Method to Create Table with TOU Tier rows.
        /// </summary>
        /// <param name="section">Pdf Section.</param>
        /// <returns>A Table obj.</returns>
        private Table CreateTableTOU(Section section)
        {
            // Header for TOU pricing: one row per tier with its label and price, filled by
            // PrintTOUImpInfo and PrintTOUExpInfo.
            Table table = null;
            try
            {
                table = section.AddTable();
                table.Borders.Width = 0.75;

                // Two 6 cm columns, tier label and price, for a 12 cm table.
                Column column = table.AddColumn(Unit.FromCentimeter(6));

                column.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(Unit.FromCentimeter(6));
                column.Format.Alignment = ParagraphAlignment.Justify;

                Row row2 = table.AddRow();
                row2.Shading.Color = Colors.LightYellow;
                Cell cell = row2.Cells[0];
                cell.AddParagraph("Tier Label");
                cell = row2.Cells[1];
                if (mGlobalData.CurrConfig.CCode == ZbCurrencyCode.Pound)
                {
                    cell.AddParagraph("Price(p)");
                }
                else if (mGlobalData.CurrConfig.CCode == ZbCurrencyCode.OMR)
                {
                    cell.AddParagraph("Price(b)");
                }
                else
                {
                    cell.AddParagraph("Price(c)");
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PrintMeterConfig", " CreateTableTOU " + ex.Message);
            }

            return table;
        }

        /// <summary>
        /// Method to Create Table with TOU Day Def rows.
        /// </summary>
        /// <param name="section">Pdf Section.</param>
        /// <returns>A Table obj.</returns>
        private Table CreateTableTOUDayDef(Section section)
        {
            Table table = null;
            try
            {
                table = section.AddTable();
                table.Borders.Width = 0.75;

                // The first three columns take 5 cm. The branches below add columns summing to 7
                // cm, so Import, Export and ImportExport tables are all 12 cm wide. Example:
                // ImportExport with an aux switch adds 2.3 + 2.3 + 2.4 cm for import tier, export
                // tier and aux switch.
                Column column = table.AddColumn(Unit.FromCentimeter(1.2));

                column.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(Unit.FromCentimeter(1.9));
                column.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(Unit.FromCentimeter(1.9));
                column.Format.Alignment = ParagraphAlignment.Justify;
                // Import and Export each need one tier column. When an aux switch column is also
                // shown, the 7 cm is split into two 3.5 cm columns.
                if ((mGlobalData.MeterConfig.TariffSection.TariffInfo.TariffType == ZbTariffType.Import) ||
                    (mGlobalData.MeterConfig.TariffSection.TariffInfo.TariffType == ZbTariffType.Export))
                {
                    if (mGlobalData.MeterConfig.TariffSection.TariffInfo.AuxSwitchingOption != ZbAuxSwitchingOption.None)
                    {
                        table.AddColumn(Unit.FromCentimeter(3.5));
                        column.Format.Alignment = ParagraphAlignment.Justify;
                        table.AddColumn(Unit.FromCentimeter(3.5));
                        column.Format.Alignment = ParagraphAlignment.Justify;
                    }
                    else
                    {
                        table.AddColumn(Unit.FromCentimeter(7));
                        column.Format.Alignment = ParagraphAlignment.Justify;
                    }
                }

                // ImportExport needs separate import and export tier columns, plus a third when an
                // aux switch is shown. A tariff type outside the three tested here adds no tier
                // columns, leaving a three-column table.
                if (mGlobalData.MeterConfig.TariffSection.TariffInfo.TariffType == ZbTariffType.ImportExport)
                {
                    if (mGlobalData.MeterConfig.TariffSection.TariffInfo.AuxSwitchingOption != ZbAuxSwitchingOption.None)
                    {
                        table.AddColumn(Unit.FromCentimeter(2.3));
                        column.Format.Alignment = ParagraphAlignment.Justify;
                        table.AddColumn(Unit.FromCentimeter(2.3));
                        column.Format.Alignment = ParagraphAlignment.Justify;
                        table.AddColumn(Unit.FromCentimeter(2.4));
                        column.Format.Alignment = ParagraphAlignment.Justify;
                    }
                    else
                    {
                        table.AddColumn(Unit.FromCentimeter(3.5));
                        column.Format.Alignment = ParagraphAlignment.Justify;
                        table.AddColumn(Unit.FromCentimeter(3.5));
                        column.Format.Alignment = ParagraphAlignment.Justify;
                    }
                }

                // Header cell indexes follow the columns added above. Cell 3 is the first tier
                // column, and the aux switch header goes in the next free cell: 4, or 5 for
                // ImportExport. PrintTOUDayDefInfo writes its data into these same positions, so
                // the two must change together.
                Row row2 = table.AddRow();
                row2.Shading.Color = Colors.LightYellow;
                row2.Cells[0].AddParagraph("Day ID");
                row2.Cells[1].AddParagraph("Serial No.");
                row2.Cells[2].AddParagraph("Start Time");
                if (mGlobalData.MeterConfig.TariffSection.TariffInfo.TariffType == ZbTariffType.Import)
                {
                    row2.Cells[3].AddParagraph("Import Tier E1");
                    if (mGlobalData.MeterConfig.TariffSection.TariffInfo.AuxSwitchingOption != ZbAuxSwitchingOption.None)
                    {
                        row2.Cells[4].AddParagraph("Aux Switch 1");
                    }
                }

                if (mGlobalData.MeterConfig.TariffSection.TariffInfo.TariffType == ZbTariffType.Export)
                {
                    row2.Cells[3].AddParagraph("Export Tier E1");
                    if (mGlobalData.MeterConfig.TariffSection.TariffInfo.AuxSwitchingOption != ZbAuxSwitchingOption.None)
                    {
                        row2.Cells[4].AddParagraph("Aux Switch 1");
                    }
                }

                if (mGlobalData.MeterConfig.TariffSection.TariffInfo.TariffType == ZbTariffType.ImportExport)
                {
                    row2.Cells[3].AddParagraph("Import Tier E1");
                    row2.Cells[4].AddParagraph("Export Tier E1");
                    if (mGlobalData.MeterConfig.TariffSection.TariffInfo.AuxSwitchingOption != ZbAuxSwitchingOption.None)
                    {
                        row2.Cells[5].AddParagraph("Aux Switch 1");
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PrintMeterConfig", " CreateTableTOUDayDef " + ex.Message);
            }

            return table;
        }

        /// <summary>
        /// Method to Create Table with TOU Week_Def rows.
        /// </summary>
        /// <param name="section">Pdf Section.</param>
        /// <returns>A Table obj.</returns>
        private Table CreateTableTOUWeekDef(Section section)
        {
            // Shared by PrintTOUWeekDefInfo and PrintFCWeekDefInfo, so a change to this layout
            // affects both the TOU and the friendly credit week tables.
            Table table = null;
            try
            {
                table = section.AddTable();
                table.Borders.Width = 0.75;

                // Eight columns, the week number plus one per weekday, sum to 12 cm. The fourth
                // (Wednesday) is 1.75 cm and the sixth (Friday) is 1.25 cm, while the rest are 1.5
                // cm.
                Column column = table.AddColumn(Unit.FromCentimeter(1.5));

                column.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(Unit.FromCentimeter(1.5));
                column.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(Unit.FromCentimeter(1.5));
                column.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(Unit.FromCentimeter(1.75));
                column.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(Unit.FromCentimeter(1.5));
                column.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(Unit.FromCentimeter(1.25));
                column.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(Unit.FromCentimeter(1.5));
                column.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(Unit.FromCentimeter(1.5));
                column.Format.Alignment = ParagraphAlignment.Justify;

                Row row1 = table.AddRow();
                row1.Shading.Color = Colors.LightYellow;
                // The weekday order here, Monday to Sunday in cells 1 to 7, is the order both week
                // printers use for the day IDs.
                row1.Cells[0].AddParagraph("Week No.");
                row1.Cells[1].AddParagraph("Monday Day ID");
                row1.Cells[2].AddParagraph("Tuesday Day ID");
                row1.Cells[3].AddParagraph("Wednesday Day ID");
                row1.Cells[4].AddParagraph("Thursday Day ID");
                row1.Cells[5].AddParagraph("Friday Day ID");
                row1.Cells[6].AddParagraph("Saturday Day ID");
                row1.Cells[7].AddParagraph("Sunday Day ID");
            }
            catch (Exception ex)
            {
                Logger.Log(
                    "PrintMeterConfig",
                    " CreateTableTOUWeekDef " + ex.Message);
            }

            return table;
        }

        /// <summary>
        /// Method to Create Table with TOU Season_Def rows.
        /// </summary>
        /// <param name="section">Pdf Section.</param>
        /// <returns>A Table obj.</returns>
        private Table CreateTableTOUSeasonDef(Section section)
        {
            // Shared by the TOU and friendly credit season printers, which fill a running season
            // number, a start date without year, and the week ID.
            Table table = null;
            try
            {
                table = section.AddTable();
                table.Borders.Width = 0.75;

                // Three 4 cm columns for a 12 cm table.
                Column column = table.AddColumn(Unit.FromCentimeter(4));

                column.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(Unit.FromCentimeter(4));
                column.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(Unit.FromCentimeter(4));
                column.Format.Alignment = ParagraphAlignment.Justify;

                Row row1 = table.AddRow();
                row1.Shading.Color = Colors.LightYellow;
                row1.Cells[0].AddParagraph("Season No.");
                row1.Cells[1].AddParagraph("Start Date");
                row1.Cells[2].AddParagraph("Week ID");
            }
            catch (Exception ex)
            {
                Logger.Log(
                    "PrintMeterConfig",
                    " CreateTableTOUSeasonDef " + ex.Message);
            }

            return table;
        }

        /// <summary>
        /// Method to Create Table with TOU Special Days rows.
        /// </summary>
        /// <param name="section">Pdf Section.</param>
        /// <returns>A Table obj.</returns>
        private Table CreateTableTOUSpDays(Section section)
        {
            Table table = null;
            try
            {
                table = section.AddTable();
                table.Borders.Width = 0.75;

                // Four 3 cm columns total 12 cm. PrintTOUSpDaysInfo and PrintFCSpDaysInfo both use
                // this layout and header.
                Column column = table.AddColumn(Unit.FromCentimeter(3));

                column.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(Unit.FromCentimeter(3));
                column.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(Unit.FromCentimeter(3));
                column.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(Unit.FromCentimeter(3));
                column.Format.Alignment = ParagraphAlignment.Justify;

                Row row1 = table.AddRow();
                row1.Shading.Color = Colors.LightYellow;
                row1.Cells[0].AddParagraph("Special Day No.");
                row1.Cells[1].AddParagraph("Is Reoccurring");
                row1.Cells[2].AddParagraph("Special Day Date");
                row1.Cells[3].AddParagraph("Day ID Reference");
            }
            catch (Exception ex)
            {
                Logger.Log(
                    "PrintMeterConfig",
                    " CreateTableTOUSpDays " + ex.Message);
            }

            return table;
        }

        /// <summary>
        /// Method to Create Table with FC Day Def rows.
        /// </summary>
        /// <param name="section">Pdf Section.</param>
        /// <returns>A Table obj.</returns>
        private Table CreateTableFCDayDef(Section section)
        {
            Table table = null;
            try
            {
                table = section.AddTable();
                table.Borders.Width = 0.75;

                // Three 4 cm columns. PrintFCDayDefInfo writes the day ID, the HH:mm switch start
                // time and the friendly credit flag in this order.
                Column column = table.AddColumn(Unit.FromCentimeter(4));

                column.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(Unit.FromCentimeter(4));
                column.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(Unit.FromCentimeter(4));
                column.Format.Alignment = ParagraphAlignment.Justify;

                Row row1 = table.AddRow();
                row1.Shading.Color = Colors.LightYellow;
                row1.Cells[0].AddParagraph("Day ID");
                row1.Cells[1].AddParagraph("Start Time");
                row1.Cells[2].AddParagraph("Friendly Credit");
            }
            catch (Exception ex)
            {
                Logger.Log(
                    "PrintMeterConfig",
                    " CreateTableFCDayDef " + ex.Message);
            }

            return table;
        }

        /// <summary>
        /// Method to Create an Table for Prepay Info .
        /// </summary>
        /// <param name="section">Pdf Section.</param>
        /// <returns>Table Obj.</returns>
        private Table CreateTablePrepayInfo(Section section)
        {
            Table table = null;
            try
            {
                table = section.AddTable();
                table.Borders.Width = 0.75;

                // The 8 cm label column leaves room for the long prepayment labels, and the 4 cm
                // value column keeps the 12 cm total.
                Column column = table.AddColumn(Unit.FromCentimeter(8));

                column.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(Unit.FromCentimeter(4));
                column.Format.Alignment = ParagraphAlignment.Justify;
            }
            catch (Exception ex)
            {
                Logger.Log(
                    "PrintMeterConfig",
                    " CreateTableFieldHeader " + ex.Message);
            }

            return table;
        }

        /// <summary>
        /// Method for adding Gray Headers For Internal Tables.
        /// </summary>
        /// <param name="aHeaderName">Header Name String.</param>
        /// <param name="section">Pdf Section.</param>
        private void CreateSubSectionHeader(string aHeaderName, Section section)
        {
            try
            {
                // A one-column 12 cm table serves as the heading, so it lines up with the 12 cm
                // tables printed beneath it.
                Table table = section.AddTable();
                table.Borders.Width = 0.75;

                Column column = table.AddColumn(Unit.FromCentimeter(12));
                column.Format.Alignment = ParagraphAlignment.Justify;

                Row row1 = table.AddRow();
                row1.Shading.Color = Colors.Silver;
                Cell cell = row1.Cells[0];
                // The font size and weight are set on the cell format before the paragraph is
                // added, so the heading text comes out 8 pt bold.
                cell.Format.Font.Size = 8;
                cell.Format.Font.Bold = true;
                cell.AddParagraph(aHeaderName);
                // The empty paragraph after the heading separates it from the table that follows.
                // PrintData adds another empty paragraph after each table before the next heading.
                section.AddParagraph();
            }
            catch (Exception ex)
            {
                Logger.Log(
                    "PrintMeterConfig",
                    "CreateSubSectionHeader :" + ex.Message);
            }
        }

        #region Supplier Info Related Methods.

        /// <summary>
        /// Method for Printing Supplier Info Param1.
        /// </summary>
        /// <param name="section">Pdf Section.</param>
        public void PrintSupplierInfo(Section section)
        {
            try
            {
                // Two rows, supplier ID and supplier name, both read through
                // SupplierSection.SupplierInformation. A null anywhere on that path is logged, and
                // the rows already added stay in the table.
                Table table = this.CreateTableFieldHeader(section);
                Row row1 = table.AddRow();
                row1.Cells[0].AddParagraph("Supplier ID");
                string cellValue = mGlobalData.MeterConfig.SupplierSection.SupplierInformation.SupplierId.ToString();
                row1.Cells[1].AddParagraph(cellValue);
                Row row2 = table.AddRow();
                row2.Cells[0].AddParagraph("Supplier Name");
                string sName = mGlobalData.MeterConfig.SupplierSection.SupplierInformation.SupplierName.ToString();
                row2.Cells[1].AddParagraph(sName);
            }
            catch (Exception ex)
            {
                Logger.Log(
                    "PrintMeterConfig",
                    " PrintSupplierInfoTable " + ex.Message);
            }
        }
        #endregion

        #region Currency Info Related Methods.

        /// <summary>
        /// Method for Printing Currency Info Param2.
        /// </summary>
        /// <param name="section">Pdf Section.</param>
        public void PrintCurrencyInfo(Section section)
        {
            try
            {
                Table table = this.CreateTableFieldHeader(section);
                Row row1 = table.AddRow();
                row1.Cells[0].AddParagraph("Currency Code");
                // This row shows SelectedCurrency, while price column headings choose their unit
                // suffix from CurrConfig.CCode, a separate field.
                string cellValue = mGlobalData.SelectedCurrency.ToString();
                row1.Cells[1].AddParagraph(cellValue);
            }
            catch (Exception ex)
            {
                Logger.Log(
                    "PrintCurrencyData",
                    " PrintCurrencyInfo " + ex.Message);
            }
        }
        #endregion

        #region Tariff Info Related Methods.

        /// <summary>
        /// Method for Printing Tariff Info Param3.
        /// </summary>
        /// <param name="section">Pdf Section.</param>
        public void PrintTariffInfo(Section section)
        {
            try
            {
                // Six label/value rows. Tariff type goes through CommonLibrary for its display
                // text, and the other values are printed with ToString.
                Table table = this.CreateTableFieldHeader(section);
                Row row1 = table.AddRow();
                row1.Cells[0].AddParagraph("Tariff Description");
                string cellValue = mGlobalData.MeterConfig.TariffSection.TariffInfo.TariffDescription;
                row1.Cells[1].AddParagraph(cellValue);
                Row row2 = table.AddRow();
                row2.Cells[0].AddParagraph("Tariff Label");
                string tLabel = mGlobalData.MeterConfig.TariffSection.TariffInfo.TariffLabel;
                row2.Cells[1].AddParagraph(tLabel);
                Row row3 = table.AddRow();
                row3.Cells[0].AddParagraph("Tariff Type");
                // CommonLibrary maps the tariff type to display text. The mode and aux switching
                // rows below print enum or value names as ToString returns them.
                string tType = CommonLibrary.GetTariffTypeString(mGlobalData.MeterConfig.TariffSection.TariffInfo.TariffType).ToString();
                row3.Cells[1].AddParagraph(tType);
                Row row4 = table.AddRow();
                row4.Cells[0].AddParagraph("Meter Mode");
                string mMode = mGlobalData.MeterConfig.TariffSection.TariffInfo.MeterMode.ToString();
                row4.Cells[1].AddParagraph(mMode);
                Row row5 = table.AddRow();
                row5.Cells[0].AddParagraph("Compatibility Mode");
                string cMode = mGlobalData.MeterConfig.TariffSection.TariffInfo.CompatibilityMode.ToString();
                row5.Cells[1].AddParagraph(cMode);
                Row row6 = table.AddRow();
                row6.Cells[0].AddParagraph("Auxiliary Switching Option");
                string asOption = mGlobalData.MeterConfig.TariffSection.TariffInfo.AuxSwitchingOption.ToString();
                row6.Cells[1].AddParagraph(asOption);
            }
            catch (Exception ex)
            {
                Logger.Log(
                    "PrintMeterConfig",
                    " PrintTariffInfoTable " + ex.Message);
            }
        }
        #endregion

        #region Tariff Scheme Import Related Methods.

        /// <summary>
        /// Method for Printing Tariff Scheme Import Info Param4.
        /// </summary>
        /// <param name="section">Pdf Section.</param>
        public void PrintTariffSchemeImpInfo(Section section)
        {
            try
            {
                string cellValue;
                string tierCount;
                Table table = this.CreateTableFieldHeader(section);
                Row row1 = table.AddRow();
                row1.Cells[0].AddParagraph("Charging Scheme Type");
                // The scheme type is printed with its enum name. PrintData uses the same
                // ChargingSchemeType to choose which block, hybrid or TOU table follows.
                cellValue = mGlobalData.MeterConfig.TariffSection.ImportTariffScheme.ChargingSchemeType.ToString();
                row1.Cells[1].AddParagraph(cellValue);
                // Only the TOU scheme adds a Tier Count row. Block and Hybrid schemes get just the
                // scheme type row.
                if (mGlobalData.MeterConfig.TariffSection.ImportTariffScheme.ChargingSchemeType == ZbChargingSchemeType.TOU)
                {
                    Row row2 = table.AddRow();
                    row2.Cells[0].AddParagraph("Tier Count");
                    // Convert.ToInt16 throws OverflowException for a count outside the short
                    // range. The catch below logs it, and the Tier Count row keeps only its label.
                    tierCount = Convert.ToInt16(mGlobalData.MeterConfig.TariffSection.ImportTariffScheme.TierCount).ToString();
                    row2.Cells[1].AddParagraph(tierCount);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(
                    "PrintMeterConfig",
                    " PrintTariffSchemeImpInfo " + ex.Message);
            }
        }
        #endregion

        #region Block Only Import Related Methods.
        /// <summary>
        /// Method for Printing BlockOnly Import Info Param5.
        /// </summary>
        /// <param name="section">Pdf Section.</param>
        public void PrintBlockOnlyImpInfo(Section section)
        {
            try
            {
                Row row1;
                // ind numbers the rows from 1 in the Block No. column and advances once per row
                // added.
                int ind = 1;
                Table table = this.CreateTableBlockOnly(section);
                // With no threshold set, the whole tariff is one Last Block row, priced from
                // Prices[0].
                if (mGlobalData.MeterConfig.TariffSection.ImportBlockThresholdsBlockOnly != null)
                {
                    // The loop runs Length + 1 times, one row per threshold plus a final Last
                    // Block row, so Prices needs at least Length + 1 entries. Example: thresholds
                    // {100000, 250000} give rows 1: 100, 2: 250 and 3: Last Block, priced from
                    // Prices[0], Prices[1] and Prices[2].
                    for (int i = 0; i <= mGlobalData.MeterConfig.TariffSection.ImportBlockThresholdsBlockOnly.BlockThresholds.Length; i++)
                    {
                        row1 = table.AddRow();
                        row1.Cells[0].AddParagraph((ind++).ToString());
                        // True for every pass but the last, where i equals Length and there is no
                        // threshold left to index.
                        if (i != Convert.ToInt32(mGlobalData.MeterConfig.TariffSection.ImportBlockThresholdsBlockOnly.BlockThresholds.Length))
                        {
                            // Dividing the raw threshold by 1000 as a decimal gives the Threshold
                            // (Kwh) value. For example, 250000 prints as 250.
                            row1.Cells[1].AddParagraph(
                                (Convert.ToDecimal(mGlobalData.MeterConfig.TariffSection.ImportBlockThresholdsBlockOnly.BlockThresholds[i]) / 1000).ToString());
                        }
                        else
                        {
                            row1.Cells[1].AddParagraph("Last Block");
                        }

                        // Prices are also divided by 1000 as decimals, so a raw 12345 prints as
                        // 12.345 in the unit named by the Price header. If Prices is too short,
                        // the index throws and the catch ends the table at this row.
                        row1.Cells[2].AddParagraph(
                            (Convert.ToDecimal(mGlobalData.MeterConfig.PriceSection.ImportPrice.Prices[i]) / 1000).ToString());
                    }
                }
                else
                {
                    row1 = table.AddRow();
                    row1.Cells[0].AddParagraph((ind++).ToString());
                    row1.Cells[1].AddParagraph("Last Block");
                    // Only a single price is read in this branch, so Prices needs at least one
                    // entry.
                    row1.Cells[2].AddParagraph((Convert.ToDecimal(mGlobalData.MeterConfig.PriceSection.ImportPrice.Prices[0]) / 1000).ToString());
                }
            }
            catch (Exception ex)
            {
                Logger.Log(
                    "PrintMeterConfig",
                    " PrintBlockOnlyImpInfo " + ex.Message);
            }
        }
        #endregion

        #region Hybrid Import Related Methods.

        /// <summary>
        /// Method for Printing Hybrid Import Info Param6.
        /// </summary>
        /// <param name="section">Pdf Section.</param>
        public void PrintHybridImpInfo(Section section)
        {
            try
            {
                Row row1;
                Cell cell;
                // k walks the flat ImportPrice.Prices array and ind walks the flat hybrid
                // BlockThresholds array. Neither resets between tiers, so each tier continues
                // where the previous one stopped.
                int k = 0;
                Table table = this.CreateTableHybrid(section);
                int ind = 0;
                TierLabelInformation t = mGlobalData.MeterConfig.TariffSection.ImportTierLabels;
                TariffScheme tsc = mGlobalData.MeterConfig.TariffSection.ImportTariffScheme;
                HybridBlockThresholds hbt = mGlobalData.MeterConfig.TariffSection.ImportBlockThresholdsHybrid;
                PriceMatrix ppm = mGlobalData.MeterConfig.PriceSection.ImportPrice;
                // The map is rebuilt on every call. It maps the 1-based tier index to its label,
                // which PrintTOUDayDefInfo looks up later for the import tier column.
                importTierIndexName = new Dictionary<int, string>();
                for (int i = 0; i < t.TierLabels.Length; i++)
                {
                    row1 = table.AddRow();
                    string firstCellString = t.TierLabels[i];
                    // Keys are i + 1 added to a fresh dictionary, so Add never meets a duplicate
                    // key here.
                    importTierIndexName.Add(i + 1, firstCellString);
                    cell = row1.Cells[0];
                    cell.AddParagraph(firstCellString);
                    cell = row1.Cells[1];
                    // The shift binds before the bitwise AND, so this tests bit i of
                    // BlockThresholdMask for tier i + 1. Example: mask 5, binary 101, gives True,
                    // False, True for the first three tiers.
                    if ((hbt.BlockThresholdMask >> i & 0x01) == 1)
                    {
                        cell.AddParagraph("True");
                    }
                    else
                    {
                        cell.AddParagraph("False");
                    }

                    // The threshold array is sized to the tier's threshold count, and the price
                    // array to one more. They only hold the scaled values until they are printed.
                    double[] threshInkWH = new double[(int)tsc.BlockThresholdCountForTiers[i]];
                    double[] priceInUnits = new double[tsc.BlockThresholdCountForTiers[i] + 1];
                    // A tier with n thresholds gets n + 1 rows, n threshold rows and a Last Block
                    // row. Example: counts {2, 1} use thresholds 0-1 and prices 0-2 for tier 1,
                    // then threshold 2 and prices 3-4 for tier 2.
                    for (int j = 0; j <= tsc.BlockThresholdCountForTiers[i]; j++)
                    {
                        // The tier's first block uses the row that already holds the label and
                        // summation cells. Every later block gets a new row.
                        if (j != 0)
                        {
                            row1 = table.AddRow();
                        }

                        // Clearing the bottom border of the label and summation cells on every row
                        // but the tier's last makes those columns read as one block per tier.
                        if (j != tsc.BlockThresholdCountForTiers[i])
                        {
                            row1.Cells[0].Borders.Bottom.Clear();
                            row1.Cells[1].Borders.Bottom.Clear();
                        }

                        cell = row1.Cells[2];
                        cell.AddParagraph((j + 1).ToString());
                        if (j < tsc.BlockThresholdCountForTiers[i])
                        {
                            // The raw threshold is multiplied by 10 to the power
                            // ThresholdScalingFactor. For example, a raw 150 with factor -1 prints
                            // as 15, and with factor 2 prints as 15000.
                            threshInkWH[j] = hbt.BlockThresholds[ind] * Math.Pow(10, hbt.ThresholdScalingFactor);
                            ind++;
                            cell = row1.Cells[3];
                            cell.AddParagraph(threshInkWH[j].ToString());
                        }
                        else
                        {
                            cell = row1.Cells[3];
                            // The extra row beyond the threshold count has no threshold and is
                            // labelled Last Block, while it still takes the next price.
                            cell.AddParagraph("Last Block");
                        }

                        // Prices are divided by 1000 as doubles, so 12345 prints as 12.345. k
                        // advances once per row, n + 1 times per tier.
                        priceInUnits[j] = ppm.Prices[k] / 1000d;
                        k++;
                        cell = row1.Cells[4];
                        cell.AddParagraph(priceInUnits[j].ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(
                    "PrintMeterConfig",
                    " PrintHybridImpInfo " + ex.Message);
            }
        }
        #endregion

        #region TOU Import Related Methods.

        /// <summary>
        /// Method for Printing TOU Import Info Param7.
        /// </summary>
        /// <param name="section">Pdf Section.</param>
        public void PrintTOUImpInfo(Section section)
        {
            try
            {
                // Starts a fresh tier map each call. Tier labels and prices share index i, so
                // ImportPrice.Prices needs at least as many entries as there are labels.
                importTierIndexName = new Dictionary<int, string>();
                Table table = this.CreateTableTOU(section);
                for (int i = 0; i < mGlobalData.MeterConfig.TariffSection.ImportTierLabels.TierLabels.Length; i++)
                {
                    Row row1 = table.AddRow();
                    Cell cell = row1.Cells[0];
                    // The key is the 1-based tier number, matching the ImportTierIndex values that
                    // the TOU day switches hold.
                    importTierIndexName.Add(i + 1, mGlobalData.MeterConfig.TariffSection.ImportTierLabels.TierLabels[i]);
                    cell.AddParagraph(mGlobalData.MeterConfig.TariffSection.ImportTierLabels.TierLabels[i]);

                    // Decimal division keeps the result exact, so 12345 / 1000 prints as 12.345.
                    row1.Cells[1].AddParagraph(
                        (Convert.ToDecimal(mGlobalData.MeterConfig.PriceSection.ImportPrice.Prices[i]) / 1000).ToString());
                }
            }
            catch (Exception ex)
            {
                Logger.Log(
                    "PrintMeterConfig",
                    " PrintTOUImpInfo " + ex.Message);
            }
        }
        #endregion

        #region BlockPeriod Import Related Methods.

        /// <summary>
        /// Method for Printing BlockPeriod Import Info Param8.
        /// </summary>
        /// <param name="section">Pdf Section.</param>
        public void PrintBlockPeriodImpInfo(Section section)
        {
            try
            {
                // Four label/value rows for the import block period: start time, mode, duration
                // and resolution period.
                Table table = this.CreateTableFieldHeader(section);
                Row row1 = table.AddRow();
                row1.Cells[0].AddParagraph("Start time (UTC)");

                // hh with tt gives a 12-hour clock with an AM/PM designator, and the month name
                // and designator follow the current culture. The label says UTC, but ToString
                // formats the stored DateTime without converting it.
                string cellValue = mGlobalData.MeterConfig.TariffSection.ImportBlockPeriod.Duration.StartTime.ToString("dd-MMM-yyyy hh:mm tt");
                row1.Cells[1].AddParagraph(cellValue);
                Row row2 = table.AddRow();
                row2.Cells[0].AddParagraph("Mode");
                string mode = mGlobalData.MeterConfig.TariffSection.ImportBlockPeriod.Duration.Mode.ToString();
                row2.Cells[1].AddParagraph(mode);
                Row row3 = table.AddRow();
                row3.Cells[0].AddParagraph("Duration");
                // Duration is printed with ToString, unscaled and without a unit.
                string duration = mGlobalData.MeterConfig.TariffSection.ImportBlockPeriod.Duration.Duration.ToString();
                row3.Cells[1].AddParagraph(duration);
                Row row4 = table.AddRow();
                row4.Cells[0].AddParagraph("Tariff Resolution Period");
                // CommonLibrary maps the tariff resolution period to display text.
                string resPeriod = CommonLibrary.GetTariffResolutionString(mGlobalData.MeterConfig.TariffSection.ImportBlockPeriod.TariffResolutionPeriod).ToString();
                row4.Cells[1].AddParagraph(resPeriod);
            }
            catch (Exception ex)
            {
                Logger.Log(
                    "PrintMeterConfig",
                    " PrintBlockPeriodImpInfo " + ex.Message);
            }
        }
        #endregion

        #region Tariff Scheme Export Related Methods.

        /// <summary>
        /// Method for Printing Tariff Scheme Export Info Param9.
        /// </summary>
        /// <param name="section">Pdf Section.</param>
        public void PrintTariffSchemeExpInfo(Section section)
        {
            try
            {
                string cellValue;
                string tierCount;
                // Mirrors the import scheme table using ExportTariffScheme. Only the TOU scheme
                // adds a Tier Count row, with the same Int16 conversion.
                Table table = this.CreateTableFieldHeader(section);
                Row row1 = table.AddRow();
                row1.Cells[0].AddParagraph("Charging Scheme Type");
                cellValue = mGlobalData.MeterConfig.TariffSection.ExportTariffScheme.ChargingSchemeType.ToString();
                row1.Cells[1].AddParagraph(cellValue);
                if (mGlobalData.MeterConfig.TariffSection.ExportTariffScheme.ChargingSchemeType == ZbChargingSchemeType.TOU)
                {
                    Row row2 = table.AddRow();
                    row2.Cells[0].AddParagraph("Tier Count");
                    tierCount = Convert.ToInt16(mGlobalData.MeterConfig.TariffSection.ExportTariffScheme.TierCount).ToString();
                    row2.Cells[1].AddParagraph(tierCount);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(
                    "PrintMeterConfig",
                    " PrintTariffSchemeExpInfo " + ex.Message);
            }
        }
        #endregion

        #region BlockOnly Export Related Methods.

        /// <summary>
        /// Method for Printing BlockOnly Export Info Param10.
        /// </summary>
        /// <param name="section">Pdf Section.</param>
        public void PrintBlockOnlyExpInfo(Section section)
        {
            try
            {
                Row row1;
                int ind = 1;
                Table table = this.CreateTableBlockOnly(section);
                // Same layout as the import block table. Length thresholds give Length + 1 rows,
                // the last labelled Last Block, priced from ExportPrice with each value divided by
                // 1000.
                if (mGlobalData.MeterConfig.TariffSection.ExportBlockThresholdsBlockOnly != null)
                {
                    // The loop bound includes Length, so ExportPrice.Prices needs Length + 1
                    // entries for the final Last Block row.
                    for (int i = 0; i <= mGlobalData.MeterConfig.TariffSection.ExportBlockThresholdsBlockOnly.BlockThresholds.Length; i++)
                    {
                        row1 = table.AddRow();
                        row1.Cells[0].AddParagraph((ind++).ToString());
                        if (i != Convert.ToInt32(mGlobalData.MeterConfig.TariffSection.ExportBlockThresholdsBlockOnly.BlockThresholds.Length))
                        {
                            row1.Cells[1].AddParagraph(
                                (Convert.ToDecimal(mGlobalData.MeterConfig.TariffSection.ExportBlockThresholdsBlockOnly.BlockThresholds[i]) / 1000).ToString());
                        }
                        else
                        {
                            row1.Cells[1].AddParagraph("Last Block");
                        }

                        row1.Cells[2].AddParagraph(
                            (Convert.ToDecimal(mGlobalData.MeterConfig.PriceSection.ExportPrice.Prices[i]) / 1000).ToString());
                    }
                }
                else
                {
                    row1 = table.AddRow();
                    row1.Cells[0].AddParagraph((ind++).ToString());
                    row1.Cells[1].AddParagraph("Last Block");
                    row1.Cells[2].AddParagraph((Convert.ToDecimal(mGlobalData.MeterConfig.PriceSection.ExportPrice.Prices[0]) / 1000).ToString());
                }
            }
            catch (Exception ex)
            {
                Logger.Log(
                    "PrintMeterConfig",
                    " PrintBlockOnlyExpInfo " + ex.Message);
            }
        }
        #endregion

        #region Hybrid Export Related Methods.

        /// <summary>
        /// Method for Printing Hybrid Export Info Param11.
        /// </summary>
        /// <param name="section">Pdf Section.</param>
        public void PrintHybridExpInfo(Section section)
        {
            try
            {
                Row row1;
                Cell cell;
                // Counters and layout match PrintHybridImpInfo, reading the export tier labels,
                // scheme, hybrid thresholds and prices instead.
                int k = 0;
                Table table = this.CreateTableHybrid(section);
                int ind = 0;
                TierLabelInformation t = mGlobalData.MeterConfig.TariffSection.ExportTierLabels;
                TariffScheme tsc = mGlobalData.MeterConfig.TariffSection.ExportTariffScheme;
                HybridBlockThresholds hbt = mGlobalData.MeterConfig.TariffSection.ExportBlockThresholdsHybrid;
                PriceMatrix ppm = mGlobalData.MeterConfig.PriceSection.ExportPrice;
                // Filled afresh here and read by PrintTOUDayDefInfo for Export and ImportExport
                // tariffs to label the export tier column.
                exportTierIndexName = new Dictionary<int, string>();
                for (int i = 0; i < t.TierLabels.Length; i++)
                {
                    row1 = table.AddRow();
                    string firstCellString = t.TierLabels[i];
                    exportTierIndexName.Add(i + 1, firstCellString);
                    cell = row1.Cells[0];
                    cell.AddParagraph(firstCellString);
                    cell = row1.Cells[1];
                    // Bit i of the export BlockThresholdMask gives tier i + 1 its Is Summation
                    // flag, as on the import side.
                    if ((hbt.BlockThresholdMask >> i & 0x01) == 1)
                    {
                        cell.AddParagraph("True");
                    }
                    else
                    {
                        cell.AddParagraph("False");
                    }

                    double[] threshInkWH = new double[(int)tsc.BlockThresholdCountForTiers[i]];
                    double[] priceInUnits = new double[tsc.BlockThresholdCountForTiers[i] + 1];
                    // n thresholds give n + 1 rows per tier, with ind and k running on across
                    // tiers through the flat export arrays.
                    for (int j = 0; j <= tsc.BlockThresholdCountForTiers[i]; j++)
                    {
                        if (j != 0)
                        {
                            row1 = table.AddRow();
                        }

                        if (j != tsc.BlockThresholdCountForTiers[i])
                        {
                            row1.Cells[0].Borders.Bottom.Clear();
                            row1.Cells[1].Borders.Bottom.Clear();
                        }

                        cell = row1.Cells[2];
                        cell.AddParagraph((j + 1).ToString());
                        if (j < tsc.BlockThresholdCountForTiers[i])
                        {
                            // The scaling matches the import side: raw threshold times 10 to the
                            // power ThresholdScalingFactor.
                            threshInkWH[j] = hbt.BlockThresholds[ind] * Math.Pow(10, hbt.ThresholdScalingFactor);
                            ind++;
                            cell = row1.Cells[3];
                            cell.AddParagraph(threshInkWH[j].ToString());
                        }
                        else
                        {
                            cell = row1.Cells[3];
                            cell.AddParagraph("Last Block");
                        }

                        // Export prices are divided by 1000 as doubles, one entry taken per row.
                        priceInUnits[j] = ppm.Prices[k] / 1000d;
                        k++;
                        cell = row1.Cells[4];
                        cell.AddParagraph(priceInUnits[j].ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(
                    "PrintMeterConfig",
                    " PrintHybridExpInfo " + ex.Message);
            }
        }
        #endregion

        #region TOU Export Related Methods.

        /// <summary>
        /// Method for Printing TOU Export Info Param12.
        /// </summary>
        /// <param name="section">Pdf Section.</param>
        public void PrintTOUExpInfo(Section section)
        {
            try
            {
                // Rebuilt each call so that labels from an earlier export tariff do not remain in
                // the map.
                exportTierIndexName = new Dictionary<int, string>();
                Table table = this.CreateTableTOU(section);
                for (int i = 0; i < mGlobalData.MeterConfig.TariffSection.ExportTierLabels.TierLabels.Length; i++)
                {
                    Row row1 = table.AddRow();
                    Cell cell = row1.Cells[0];
                    // The key is i + 1, the 1-based export tier number stored in each switch's
                    // ExportTierIndex.
                    exportTierIndexName.Add(i + 1, mGlobalData.MeterConfig.TariffSection.ExportTierLabels.TierLabels[i]);
                    cell.AddParagraph(mGlobalData.MeterConfig.TariffSection.ExportTierLabels.TierLabels[i]);

                    // The export price for tier i + 1 is read at the same index i as its label.
                    row1.Cells[1].AddParagraph(
                        (Convert.ToDecimal(mGlobalData.MeterConfig.PriceSection.ExportPrice.Prices[i]) / 1000).ToString());
                }
            }
            catch (Exception ex)
            {
                Logger.Log(
                    "PrintMeterConfig",
                    " PrintTOUExpInfo " + ex.Message);
            }
        }
        #endregion

        #region BlockPeriod Export Related Methods.

        /// <summary>
        /// Method for Printing BlockPeriod Export Info Param13.
        /// </summary>
        /// <param name="section">Pdf Section.</param>
        public void PrintBlockPeriodExpInfo(Section section)
        {
            try
            {
                Table table = this.CreateTableFieldHeader(section);
                Row row1 = table.AddRow();
                // This label has no UTC note, unlike the import one, while the value uses the same
                // 12-hour format.
                row1.Cells[0].AddParagraph("Start time");

                string cellValue = mGlobalData.MeterConfig.TariffSection.ExportBlockPeriod.Duration.StartTime.ToString("dd-MMM-yyyy hh:mm tt");
                row1.Cells[1].AddParagraph(cellValue);
                Row row2 = table.AddRow();
                row2.Cells[0].AddParagraph("Mode");
                string mode = mGlobalData.MeterConfig.TariffSection.ExportBlockPeriod.Duration.Mode.ToString();
                row2.Cells[1].AddParagraph(mode);
                Row row3 = table.AddRow();
                row3.Cells[0].AddParagraph("Duration");

                string duration = mGlobalData.MeterConfig.TariffSection.ExportBlockPeriod.Duration.Duration.ToString();
                row3.Cells[1].AddParagraph(duration);
                Row row4 = table.AddRow();
                row4.Cells[0].AddParagraph("Tariff Resolution Period");
                // CommonLibrary maps the export resolution period to display text, as on the
                // import side.
                string resPeriod = CommonLibrary.GetTariffResolutionString(mGlobalData.MeterConfig.TariffSection.ExportBlockPeriod.TariffResolutionPeriod).ToString();
                row4.Cells[1].AddParagraph(resPeriod);
            }
            catch (Exception ex)
            {
                Logger.Log(
                    "PrintMeterConfig",
                    " PrintBlockPeriodExpInfo " + ex.Message);
            }
        }
        #endregion





        #region TOU Calender Info Related Methods.

        /// <summary>
        /// Method for Printing TOU Calender Info Param20.
        /// </summary>
        /// <param name="section">Pdf Section.</param>
        public void PrintTOUCalenderInfo(Section section)
        {
            try
            {
                string cellValue;
                // timeRef starts empty, so a time reference outside the two handled cases leaves
                // the value cell blank.
                string timeRef = string.Empty;
                Table table = this.CreateTableFieldHeader(section);
                Row row1 = table.AddRow();
                row1.Cells[0].AddParagraph("Calendar Name");

                // CalendarName is printed with ToString. A null calendar throws here, is logged,
                // and leaves only the header-less first row label.
                cellValue = mGlobalData.MeterConfig.TariffSection.TouCalendar.CalendarName.ToString();
                row1.Cells[1].AddParagraph(cellValue);

                Row row2 = table.AddRow();
                row2.Cells[0].AddParagraph("Time Reference");
                ZbTimeReference timeOption = mGlobalData.MeterConfig.TariffSection.TouCalendar.TimeReference;
                switch (timeOption)
                {
                    // StandardTime prints as Standard Time and LocalTime prints as DST. The
                    // friendly credit calendar uses the same mapping.
                    case ZbTimeReference.StandardTime:
                        timeRef = "Standard Time";
                        break;
                    case ZbTimeReference.LocalTime:
                        timeRef = "DST";
                        break;
                    default:
                        break;
                }

                row2.Cells[1].AddParagraph(timeRef);
            }
            catch (Exception ex)
            {
                Logger.Log("PrintMeterConfig", " PrintSupplierInfoTable " + ex.Message);
            }
        }
        #endregion

        #region TOU Day Def Related Methods.

        /// <summary>
        /// Method for Printing TOU Day Def Info Param21.
        /// </summary>
        /// <param name="section">Pdf Section.</param>
        public void PrintTOUDayDefInfo(Section section)
        {
            try
            {
                Row row1;
                Cell cell;
                Table table = this.CreateTableTOUDayDef(section);
                // A null TouDays section leaves the table with only its header row.
                if (mGlobalData.MeterConfig.TariffSection.TouDays != null)
                {
                    // Days are printed in DayId order whatever their stored order. OrderBy returns
                    // a sorted sequence and leaves the source array as it is.
                    foreach (TouDay tou in mGlobalData.MeterConfig.TariffSection.TouDays.TouDays.OrderBy(f => f.DayId).ToArray())
                    {
                        row1 = table.AddRow();
                        cell = row1.Cells[0];
                        cell.AddParagraph(tou.DayId.ToString());
                        // Each switch of a day gets its own row, numbered from 1. The Day ID is
                        // written only on the first row, and the cleared bottom borders join its
                        // cell across the day's rows. A day with no switches gets only its Day ID
                        // row.
                        for (int i = 0; i < tou.TouSwitches.Length; i++)
                        {
                            if (i != 0)
                            {
                                row1 = table.AddRow();
                            }

                            if (i != tou.TouSwitches.Length - 1)
                            {
                                row1.Cells[0].Borders.Bottom.Clear();
                            }

                            cell = row1.Cells[1];
                            cell.AddParagraph((i + 1).ToString());
                            // Hour and minute are padded to two digits on a 24-hour clock, so a
                            // switch at 7:05 prints as 07:05.
                            string AddTime = tou.TouSwitches[i].StartTime.Hour.ToString("D2") + ":" + tou.TouSwitches[i].StartTime.Minute.ToString("D2").ToString();
                            cell = row1.Cells[2];

                            cell.AddParagraph(AddTime.ToString());
                            if (mGlobalData.MeterConfig.TariffSection.TariffInfo.TariffType == ZbTariffType.Import)
                            {
                                cell = row1.Cells[3];

                                // Index 0 has no entry in the 1-based tier map and prints as ---.
                                // Any other index is looked up in importTierIndexName, which
                                // PrintHybridImpInfo or PrintTOUImpInfo fills. An index with no
                                // entry throws KeyNotFoundException, which the catch logs, ending
                                // the table at that row.
                                if (tou.TouSwitches[i].ImportTierIndex == 0)
                                {
                                    cell.AddParagraph(" --- ");
                                }
                                else
                                {
                                    cell.AddParagraph(importTierIndexName[tou.TouSwitches[i].ImportTierIndex]);
                                }

                                // The aux switch flag goes in cell 4, the column
                                // CreateTableTOUDayDef adds for Import and Export when an aux
                                // switch option is set.
                                if (mGlobalData.MeterConfig.TariffSection.TariffInfo.AuxSwitchingOption != ZbAuxSwitchingOption.None)
                                {
                                    cell = row1.Cells[4];
                                    cell.AddParagraph(tou.TouSwitches[i].EnableAuxSwitch1.ToString());
                                }
                            }

                            if (mGlobalData.MeterConfig.TariffSection.TariffInfo.TariffType == ZbTariffType.Export)
                            {
                                cell = row1.Cells[3];

                                // Export uses the same 0-means-blank rule, looking up labels in
                                // exportTierIndexName.
                                if (tou.TouSwitches[i].ExportTierIndex == 0)
                                {
                                    cell.AddParagraph(" --- ");
                                }
                                else
                                {
                                    cell.AddParagraph(exportTierIndexName[tou.TouSwitches[i].ExportTierIndex]);
                                }

                                if (mGlobalData.MeterConfig.TariffSection.TariffInfo.AuxSwitchingOption != ZbAuxSwitchingOption.None)
                                {
                                    cell = row1.Cells[4];
                                    cell.AddParagraph(tou.TouSwitches[i].EnableAuxSwitch1.ToString());
                                }
                            }

                            // ImportExport writes the import tier to cell 3, the export tier to
                            // cell 4 and the aux flag to cell 5, matching the header built by
                            // CreateTableTOUDayDef.
                            if (mGlobalData.MeterConfig.TariffSection.TariffInfo.TariffType == ZbTariffType.ImportExport)
                            {
                                cell = row1.Cells[3];

                                if (tou.TouSwitches[i].ImportTierIndex == 0)
                                {
                                    cell.AddParagraph(" --- ");
                                }
                                else
                                {
                                    cell.AddParagraph(importTierIndexName[tou.TouSwitches[i].ImportTierIndex]);
                                }

                                cell = row1.Cells[4];

                                if (tou.TouSwitches[i].ExportTierIndex == 0)
                                {
                                    cell.AddParagraph(" --- ");
                                }
                                else
                                {
                                    cell.AddParagraph(exportTierIndexName[tou.TouSwitches[i].ExportTierIndex]);
                                }

                                if (mGlobalData.MeterConfig.TariffSection.TariffInfo.AuxSwitchingOption != ZbAuxSwitchingOption.None)
                                {
                                    cell = row1.Cells[5];
                                    cell.AddParagraph(tou.TouSwitches[i].EnableAuxSwitch1.ToString());
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(
                    "PrintMeterConfig",
                    " PrintTOUDayDefInfo " + ex.Message);
            }
        }
        #endregion

        #region TOU Day Def Multi Element Related Methods.

        #endregion

        #region TOU Week Def Related Methods.

        /// <summary>
        /// Method for Printing TOU Week Def Info Param22.
        /// </summary>
        /// <param name="section">Pdf Section.</param>
        public void PrintTOUWeekDefInfo(Section section)
        {
            try
            {
                Table table = this.CreateTableTOUWeekDef(section);
                // A null Weeks list leaves only the header. Otherwise weeks are sorted by WeekId,
                // and each row lists the day IDs from Monday to Sunday in header order.
                if (mGlobalData.MeterConfig.TariffSection.TouCalendar.Weeks != null)
                {
                    foreach (Week week in mGlobalData.MeterConfig.TariffSection.TouCalendar.Weeks.OrderBy(f => f.WeekId).ToArray())
                    {
                        Row row = table.AddRow();
                        row.Cells[0].AddParagraph(week.WeekId.ToString());
                        row.Cells[1].AddParagraph(week.MondayId.ToString());
                        row.Cells[2].AddParagraph(week.TuesdayId.ToString());
                        row.Cells[3].AddParagraph(week.WednesdayId.ToString());
                        row.Cells[4].AddParagraph(week.ThursdayId.ToString());
                        row.Cells[5].AddParagraph(week.FridayId.ToString());
                        row.Cells[6].AddParagraph(week.SaturdayId.ToString());
                        row.Cells[7].AddParagraph(week.SundayId.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PrintMeterConfig", " PrintTOUWeekDefInfo " + ex.Message);
            }
        }
        #endregion

        #region TOU Season Def Related Methods.

        /// <summary>
        /// Method for Printing TOU Season Def Info Param22.
        /// </summary>
        /// <param name="section">Pdf Section.</param>
        public void PrintTOUSeasonDefInfo(Section section)
        {
            try
            {
                // k numbers seasons from 1 in their stored order. Unlike days and weeks, seasons
                // are not sorted.
                int k = 1;
                Table table = this.CreateTableTOUSeasonDef(section);
                if (mGlobalData.MeterConfig.TariffSection.TouCalendar.Seasons != null)
                {
                    foreach (Season season in mGlobalData.MeterConfig.TariffSection.TouCalendar.Seasons.ToArray())
                    {
                        Row row1 = table.AddRow();
                        Cell cell = row1.Cells[0];
                        cell.AddParagraph((k++).ToString());
                        Cell cell1 = row1.Cells[1];
                        // DateTime accepts only years 1 to 9999, so the stored years 0 and 65535
                        // are replaced by 2000. Because 2000 is a leap year, a 29 February start
                        // also builds. The dd MMMM format drops the year in any case.
                        DateTime startDateTime = new DateTime(
                            (season.StartDate.Year == 0 ||
                            season.StartDate.Year == 65535) ? 2000 : season.StartDate.Year,
                            season.StartDate.Month,
                            season.StartDate.Day);
                        cell1.AddParagraph(startDateTime.ToString("dd MMMM"));
                        row1.Cells[2].AddParagraph(season.WeekId.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PrintMeterConfig", " PrintTOUSeasonDefInfo " + ex.Message);
            }
        }
        #endregion

        #region TOU Sp Days Related Methods.

        /// <summary>
        /// Method for Printing TOU Sp Days Def Info Param23.
        /// </summary>
        /// <param name="section">Pdf Section.</param>
        public void PrintTOUSpDaysInfo(Section section)
        {
            try
            {
                Row row;
                int k = 1;
                Table table = this.CreateTableTOUSpDays(section);
                // The null test is on the inner SpecialDays array. A null TouSpeicalDaySection or
                // outer SpecialDays throws here and is logged, leaving only the header.
                if (mGlobalData.MeterConfig.TouSpeicalDaySection.SpecialDays.SpecialDays != null)
                {
                    foreach (SpecialDay sDay in mGlobalData.MeterConfig.TouSpeicalDaySection.SpecialDays.SpecialDays.ToArray())
                    {
                        row = table.AddRow();
                        Cell cell = row.Cells[0];
                        // Year 0 or 65535 is swapped for 2000 to build the DateTime, and the same
                        // test below marks the day as reoccurring.
                        DateTime startDateTime = new DateTime(
                            (sDay.Date.Year == 0 ||
                            sDay.Date.Year == 65535) ? 2000 : sDay.Date.Year,
                            sDay.Date.Month,
                            sDay.Date.Day);
                        cell.AddParagraph((k++).ToString());

                        // Reoccurring days print True with day and month only. Others print False
                        // with the full dd-MMM-yyyy date, where the month is abbreviated by
                        // culture.
                        if (sDay.Date.Year == 0 || sDay.Date.Year == 65535)
                        {
                            row.Cells[1].AddParagraph("True");

                            row.Cells[2].AddParagraph(startDateTime.ToString("dd-MMMM"));
                        }
                        else
                        {
                            row.Cells[1].AddParagraph("False");
                            row.Cells[2].AddParagraph(startDateTime.ToString("dd-MMM-yyyy"));
                        }

                        // DayId refers to a day definition printed in the TOU Day Definitions
                        // table.
                        row.Cells[3].AddParagraph(sDay.DayId.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PrintMeterConfig", " PrintTOUSpDaysInfo " + ex.Message);
            }
        }
        #endregion

        #region Price Tax Info Related Methods.

        /// <summary>
        /// Method for Printing Price Tax Info Param24.
        /// </summary>
        /// <param name="section">Pdf Section.</param>
        public void PrintPriceTaxInfo(Section section)
        {
            try
            {
                TaxInformation tax = mGlobalData.MeterConfig.PriceSection.TaxInformation;
                PriceInformation price = mGlobalData.MeterConfig.PriceSection.PriceInformation;
                Table table = this.CreateTableFieldHeader(section);
                Row row = table.AddRow();
                Cell cell = row.Cells[0];
                string dVatPercentage;
                string dFuelTaxRate;
                string cFuelTaxRate;
                string stdCharge;

                cell.AddParagraph("Domestic Percentage (%)");
                // Each rate is divided by 10 to the power FuelTaxRateTrailingDigit, and the
                // domestic percentage uses that same digit count. Example: a raw 500 with 2 digits
                // prints as 5.
                dVatPercentage = Convert.ToDecimal(tax.DomesticPercentage / Math.Pow(10, tax.FuelTaxRateTrailingDigit)).ToString();
                cell = row.Cells[1];
                cell.AddParagraph(dVatPercentage);
                Row row1 = table.AddRow();
                cell = row1.Cells[0];
                cell.AddParagraph("Domestic Fuel Tax Rate (%)");
                dFuelTaxRate = Convert.ToDecimal(tax.DomesticFuelTaxRate / Math.Pow(10, tax.FuelTaxRateTrailingDigit)).ToString();
                cell = row1.Cells[1];
                cell.AddParagraph(dFuelTaxRate);
                Row row2 = table.AddRow();
                cell = row2.Cells[0];
                cell.AddParagraph("Commercial Fuel Tax Rate (%)");
                cFuelTaxRate = Convert.ToDecimal(tax.CommercialFuelTaxRate / Math.Pow(10, tax.FuelTaxRateTrailingDigit)).ToString();
                cell = row2.Cells[1];
                cell.AddParagraph(cFuelTaxRate);
                Row row3 = table.AddRow();
                cell = row3.Cells[0];

                ////(p/b/c)
                if (mGlobalData.CurrConfig.CCode == ZbCurrencyCode.Pound)
                {
                    cell.AddParagraph("Standing Charge (pence/day)");
                }
                else if (mGlobalData.CurrConfig.CCode == ZbCurrencyCode.OMR)
                {
                    cell.AddParagraph("Standing Charge (Baisa/day)");
                }
                else
                {
                    cell.AddParagraph("Standing Charge (cent/day)");
                }

                // The standing charge is always divided by 1000 and ignores any trailing digit
                // setting, so a raw 25000 prints as 25.
                stdCharge = Convert.ToDecimal(price.StandingCharge / Math.Pow(10, 3)).ToString();
                cell = row3.Cells[1];
                cell.AddParagraph(stdCharge);
            }
            catch (Exception ex)
            {
                Logger.Log(
                    "PrintMeterConfig",
                    " PrintPriceTaxInfoTable " + ex.Message);
            }
        }
        #endregion

        #region Billing Info Related Methods.

        /// <summary>
        /// Method for Printing Billing Info Param25.
        /// </summary>
        /// <param name="section">Pdf Section.</param>
        public void PrintBillingInfo(Section section)
        {
            try
            {
                string cellValue5;
                string durationBilling;
                Table table = this.CreateTableFieldHeader(section);
                // A disabled billing period gets a single Disabled row. Only an enabled one adds
                // start time, mode and duration.
                if (mGlobalData.MeterConfig.BillingSection.BillingPeriod.DisableBilling)
                {
                    Row row1 = table.AddRow();
                    row1.Cells[0].AddParagraph("Billing Period");
                    cellValue5 = "Disabled";
                    row1.Cells[1].AddParagraph(cellValue5);
                }
                else
                {
                    Row row1 = table.AddRow();
                    row1.Cells[0].AddParagraph("Billing Period");
                    cellValue5 = "Enabled";
                    row1.Cells[1].AddParagraph(cellValue5);
                    Row row2 = table.AddRow();
                    row2.Cells[0].AddParagraph("Billing Start Time (UTC)");

                    // Same 12-hour format as the block period rows. The UTC in the label does not
                    // change the stored value.
                    string billingStartTime =
                    mGlobalData.MeterConfig.BillingSection.BillingPeriod.Duration.StartTime.ToString("dd-MMM-yyyy hh:mm tt");
                    row2.Cells[1].AddParagraph(billingStartTime);
                    Row row3 = table.AddRow();
                    row3.Cells[0].AddParagraph("Billing Mode");
                    string billingMode = mGlobalData.MeterConfig.BillingSection.BillingPeriod.Duration.Mode.ToString();
                    row3.Cells[1].AddParagraph(billingMode);
                    Row row4 = table.AddRow();
                    row4.Cells[0].AddParagraph("Billing Duration");
                    durationBilling =
                    mGlobalData.MeterConfig.BillingSection.BillingPeriod.Duration.Duration.ToString();
                    row4.Cells[1].AddParagraph(durationBilling);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(
                    "PrintMeterConfig",
                    " PrintBillingInfoTable " + ex.Message);
            }
        }
        #endregion

        #region Prepay Info Related Methods.

        /// <summary>
        /// Method for Printing Prepay Info Param26.
        /// </summary>
        /// <param name="section">Pdf Section.</param>
        public void PrintPrepayInfo(Section section)
        {
            // pre is read before the try block. A missing prepayment section therefore throws into
            // PrintData's catch, which skips every later section of the report.
            PrepaymentConfiguration pre = mGlobalData.MeterConfig.PrepaymentSection.PrepaymentConfiguration;
            try
            {
                string cellValue;
                string cellValue1;
                string cellValue2;
                string cellValue3;
                string cellValue4;
                string cellValue5;
                string cellValue6;
                string cellValue7;
                string cellValue8;
                string cellValue9;
                string cellValue10;
                string cellValue11;
                string cellValue12;
                string cellValue13;
                string cellValue14;
                string cellValue15;
                string cellValue16;
                Table table = this.CreateTablePrepayInfo(section);
                Row row1 = table.AddRow();
                // Currency amounts put SelectedCurrency in the label and divide by 10 to the power
                // AccountTrailingDigit. Example: 2500 with 2 digits prints as 25.
                row1.Cells[0].AddParagraph("Maximum Credit Limit (" + mGlobalData.SelectedCurrency + ")");
                cellValue = Convert.ToDecimal(pre.MaximumCreditLimit / Math.Pow(10, pre.AccountTrailingDigit)).ToString();
                row1.Cells[1].AddParagraph(cellValue);
                Row row2 = table.AddRow();
                row2.Cells[0].AddParagraph("Maximum Vend Amount Limit(" + mGlobalData.SelectedCurrency + ")");
                cellValue1 = Convert.ToDecimal(pre.MaximumVendLimit / Math.Pow(10, pre.AccountTrailingDigit)).ToString();
                row2.Cells[1].AddParagraph(cellValue1);
                Row row3 = table.AddRow();
                row3.Cells[0].AddParagraph("EC Limit(" + mGlobalData.SelectedCurrency + ")");
                cellValue2 = Convert.ToDecimal(pre.ECLimit / Math.Pow(10, pre.AccountTrailingDigit)).ToString();
                row3.Cells[1].AddParagraph(cellValue2);
                Row row4 = table.AddRow();
                row4.Cells[0].AddParagraph("Low Credit Alarm Threshold(" + mGlobalData.SelectedCurrency + ")");
                cellValue3 = Convert.ToDecimal(pre.LowCreditAlarmThreshold / Math.Pow(10, pre.AccountTrailingDigit)).ToString();
                row4.Cells[1].AddParagraph(cellValue3);
                Row row5 = table.AddRow();
                row5.Cells[0].AddParagraph("EC Threshold(" + mGlobalData.SelectedCurrency + ")");
                cellValue4 = Convert.ToDecimal(pre.ECThreshold / Math.Pow(10, pre.AccountTrailingDigit)).ToString();
                row5.Cells[1].AddParagraph(cellValue4);
                Row row6 = table.AddRow();
                row6.Cells[0].AddParagraph("Low EC Alarm Threshold(" + mGlobalData.SelectedCurrency + ")");
                cellValue5 = Convert.ToDecimal(pre.LowECAlarmThreshold / Math.Pow(10, pre.AccountTrailingDigit)).ToString();
                row6.Cells[1].AddParagraph(cellValue5);
                Row row7 = table.AddRow();
                row7.Cells[0].AddParagraph("Cut Off Value(" + mGlobalData.SelectedCurrency + ")");
                cellValue6 = Convert.ToDecimal(pre.CutOffValue / Math.Pow(10, pre.AccountTrailingDigit)).ToString();
                row7.Cells[1].AddParagraph(cellValue6);
                Row row8 = table.AddRow();
                row8.Cells[0].AddParagraph("Cut Off Grace Period (mins)");
                // The three minute values are shown unscaled, only converted to decimal for
                // printing.
                cellValue7 = Convert.ToDecimal(pre.CutOffGracePeriod).ToString();
                row8.Cells[1].AddParagraph(cellValue7);
                Row row9 = table.AddRow();
                row9.Cells[0].AddParagraph("Friendly Credit Warning (mins)");
                cellValue8 = Convert.ToDecimal(pre.FriendlyCreditWarning).ToString();
                row9.Cells[1].AddParagraph(cellValue8);
                Row row10 = table.AddRow();
                row10.Cells[0].AddParagraph("FC End Grace Period (mins)");
                // The FC End Grace Period row takes its value from InterruptSuspendPeriod.
                cellValue9 = Convert.ToDecimal(pre.InterruptSuspendPeriod).ToString();
                row10.Cells[1].AddParagraph(cellValue9);
                Row row11 = table.AddRow();
                row11.Cells[0].AddParagraph("Halt standing charge when supply is self disconnected");
                // The four halt settings are printed with their ToString text and are not scaled.
                cellValue10 = pre.HaltStandingChargeInNoCredit.ToString();
                row11.Cells[1].AddParagraph(cellValue10);
                Row row12 = table.AddRow();
                row12.Cells[0].AddParagraph("Halt standing charge in Emergency Credit Zone");
                cellValue11 = pre.HaltStandingChargeInEC.ToString();
                row12.Cells[1].AddParagraph(cellValue11);
                Row row13 = table.AddRow();
                row13.Cells[0].AddParagraph("Halt debt (Time-based) when supply is self disconnected");
                cellValue12 = pre.HaltDebtInNoCredit.ToString();
                row13.Cells[1].AddParagraph(cellValue12);
                Row row14 = table.AddRow();
                row14.Cells[0].AddParagraph("Halt debt (Time-based) in Emergency Credit Zone");
                cellValue13 = pre.HaltDebtInEC.ToString();
                row14.Cells[1].AddParagraph(cellValue13);
                Row row15 = table.AddRow();
                row15.Cells[0].AddParagraph("Initial Credit Amount(" + mGlobalData.SelectedCurrency + ")");
                // The initial credit amount uses the same AccountTrailingDigit scaling as the
                // limits above.
                cellValue14 = Convert.ToDecimal(pre.CreditAmount / Math.Pow(10, pre.AccountTrailingDigit)).ToString();
                row15.Cells[1].AddParagraph(cellValue14);
                Row row16 = table.AddRow();
                row16.Cells[0].AddParagraph("Reset Debt Amount");
                // ResetDebtAmount is printed as stored, without the trailing digit scaling used
                // for the other amounts.
                cellValue15 = pre.ResetDebtAmount.ToString();
                row16.Cells[1].AddParagraph(cellValue15);
                Row row17 = table.AddRow();
                row17.Cells[0].AddParagraph("Load Limit in Emergency Credit Zone (kW)");
                // The load limit is multiplied, not divided, by 10 to the power
                // DemandScalingFactor. Example: 60 with factor -1 prints as 6 kW.
                cellValue16 = Convert.ToDecimal(pre.LoadLimitBelowCutOff * Math.Pow(10, pre.DemandScalingFactor)).ToString();
                row17.Cells[1].AddParagraph(cellValue16);

                // In Prepayment meter mode the whole table is shaded AliceBlue. Each of the
                // friendly credit tables below applies the same rule.
                if (mGlobalData.MeterConfig.TariffSection.TariffInfo.MeterMode == ZbMeterMode.Prepayment)
                {
                    table.Shading.Color = Colors.AliceBlue;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(
                    "PrintMeterConfig",
                    " PrintPrepayInfoTable " + ex.Message);
            }
        }

        #endregion

        #region FC TOU Calender Info Related Methods.

        /// <summary>
        /// Method for Printing FC TOU Calender Info Param27.
        /// </summary>
        /// <param name="section">Pdf Section.</param>
        public void PrintFCCalenderInfo(Section section)
        {
            try
            {
                string cellValue;
                string timeRef = string.Empty;
                Table table = this.CreateTableFieldHeader(section);
                Row row1 = table.AddRow();
                row1.Cells[0].AddParagraph("Calendar Name");

                // Same two rows as the TOU calendar table, read from PrepaymentSection.FcCalendar
                // instead.
                cellValue = mGlobalData.MeterConfig.PrepaymentSection.FcCalendar.CalendarName.ToString();
                row1.Cells[1].AddParagraph(cellValue);

                Row row2 = table.AddRow();
                row2.Cells[0].AddParagraph("Time Reference");

                // Only StandardTime and LocalTime are mapped. Any other value leaves the cell
                // empty.
                ZbTimeReference timeOption = mGlobalData.MeterConfig.PrepaymentSection.FcCalendar.TimeReference;
                switch (timeOption)
                {
                    case ZbTimeReference.StandardTime:
                        timeRef = "Standard Time";
                        break;
                    case ZbTimeReference.LocalTime:
                        timeRef = "DST";
                        break;
                    default:
                        break;
                }

                row2.Cells[1].AddParagraph(timeRef);

                if (mGlobalData.MeterConfig.TariffSection.TariffInfo.MeterMode == ZbMeterMode.Prepayment)
                {
                    table.Shading.Color = Colors.AliceBlue;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PrintMeterConfig", " PrintSupplierInfoTable " + ex.Message);
            }
        }
        #endregion

        #region FC Day Def Related Methods.

        /// <summary>
        /// Method for Printing FC Day Def Info Param28.
        /// </summary>
        /// <param name="section">Pdf Section.</param>
        public void PrintFCDayDefInfo(Section section)
        {
            try
            {
                Row row1;
                Table table = this.CreateTableFCDayDef(section);
                // A null FcDays section leaves only the header row, although the shading below is
                // then not applied either.
                if (mGlobalData.MeterConfig.PrepaymentSection.FcDays != null)
                {
                    // Days are sorted by DayId. Each switch row shows its HH:mm start time and
                    // EnableFc flag, with the Day ID only on the day's first row.
                    foreach (FcDay fDay in mGlobalData.MeterConfig.PrepaymentSection.FcDays.FcDays.OrderBy(f => f.DayId).ToArray())
                    {
                        row1 = table.AddRow();
                        row1.Cells[0].AddParagraph(fDay.DayId.ToString());
                        for (int i = 0; i < fDay.FcSwitches.Length; i++)
                        {
                            if (i != 0)
                            {
                                row1 = table.AddRow();
                            }

                            // All rows but the day's last lose their bottom border on the Day ID
                            // cell, joining it into one block per day.
                            if (i != fDay.FcSwitches.Length - 1)
                            {
                                row1.Cells[0].Borders.Bottom.Clear();
                            }

                            string cellValueTwo = (fDay.FcSwitches[i].StartTime.Hour.ToString("D2") + ":" + fDay.FcSwitches[i].StartTime.Minute.ToString("D2")).ToString();
                            row1.Cells[1].AddParagraph(cellValueTwo.ToString());
                            row1.Cells[2].AddParagraph(fDay.FcSwitches[i].EnableFc.ToString());
                        }

                        // Runs once per day, each time setting the same shading on the whole
                        // table, so the result is the same as setting it once.
                        if (mGlobalData.MeterConfig.TariffSection.TariffInfo.MeterMode == ZbMeterMode.Prepayment)
                        {
                            table.Shading.Color = Colors.AliceBlue;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PrintMeterConfig", " PrintFCDayDefInfo " + ex.Message);
            }
        }
        #endregion

        #region FC Week Def Related Methods.

        /// <summary>
        /// Method for Printing FC Week Def Info Param29.
        /// </summary>
        /// <param name="section">Pdf Section.</param>
        public void PrintFCWeekDefInfo(Section section)
        {
            try
            {
                // Reuses the TOU week table layout and header, filled from the friendly credit
                // calendar's weeks sorted by WeekId.
                Table table = this.CreateTableTOUWeekDef(section);
                if (mGlobalData.MeterConfig.PrepaymentSection.FcCalendar.Weeks != null)
                {
                    foreach (Week week in mGlobalData.MeterConfig.PrepaymentSection.FcCalendar.Weeks.OrderBy(f => f.WeekId).ToArray())
                    {
                        Row row = table.AddRow();
                        row.Cells[0].AddParagraph(week.WeekId.ToString());
                        row.Cells[1].AddParagraph(week.MondayId.ToString());
                        row.Cells[2].AddParagraph(week.TuesdayId.ToString());
                        row.Cells[3].AddParagraph(week.WednesdayId.ToString());
                        row.Cells[4].AddParagraph(week.ThursdayId.ToString());
                        row.Cells[5].AddParagraph(week.FridayId.ToString());
                        row.Cells[6].AddParagraph(week.SaturdayId.ToString());
                        row.Cells[7].AddParagraph(week.SundayId.ToString());
                    }
                }

                if (mGlobalData.MeterConfig.TariffSection.TariffInfo.MeterMode == ZbMeterMode.Prepayment)
                {
                    table.Shading.Color = Colors.AliceBlue;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PrintMeterConfig", " PrintFCWeekDefInfo " + ex.Message);
            }
        }
        #endregion

        #region FC Season Def Related Methods.

        /// <summary>
        /// Method for Printing FC Season Def Info Param30.
        /// </summary>
        /// <param name="section">Pdf Section.</param>
        public void PrintFCSeasonDefInfo(Section section)
        {
            try
            {
                int k = 1;
                // Same season layout and year handling as PrintTOUSeasonDefInfo, read from
                // PrepaymentSection.FcCalendar in stored order.
                Table table = this.CreateTableTOUSeasonDef(section);
                if (mGlobalData.MeterConfig.PrepaymentSection.FcCalendar.Seasons != null)
                {
                    foreach (Season season in mGlobalData.MeterConfig.PrepaymentSection.FcCalendar.Seasons.ToArray())
                    {
                        Row row1 = table.AddRow();
                        Cell cell = row1.Cells[0];
                        cell.AddParagraph((k++).ToString());
                        Cell cell1 = row1.Cells[1];
                        // Years 0 and 65535 become 2000 so DateTime can be built, and the year is
                        // not printed.
                        DateTime startDateTime = new DateTime(
                            (season.StartDate.Year == 0 ||
                            season.StartDate.Year == 65535) ? 2000 : season.StartDate.Year,
                            season.StartDate.Month,
                            season.StartDate.Day);
                        cell1.AddParagraph(startDateTime.ToString("dd MMMM"));
                        row1.Cells[2].AddParagraph(season.WeekId.ToString());
                    }
                }

                if (mGlobalData.MeterConfig.TariffSection.TariffInfo.MeterMode == ZbMeterMode.Prepayment)
                {
                    table.Shading.Color = Colors.AliceBlue;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PrintMeterConfig", " PrintFCSeasonDefInfo " + ex.Message);
            }
        }
        #endregion

        #region FC Sp Days Related Methods.

        /// <summary>
        /// Method for Printing FC Sp Days Def Info Param31.
        /// </summary>
        /// <param name="section">Pdf Section.</param>
        public void PrintFCSpDaysInfo(Section section)
        {
            try
            {
                Row row;
                int k = 1;
                // Same layout and reoccurring-date rule as PrintTOUSpDaysInfo, read from
                // FcDaySection.
                Table table = this.CreateTableTOUSpDays(section);
                if (mGlobalData.MeterConfig.FcDaySection.SpecialDays != null)
                {
                    foreach (SpecialDay sDay in mGlobalData.MeterConfig.FcDaySection.SpecialDays.SpecialDays.ToArray())
                    {
                        row = table.AddRow();
                        Cell cell = row.Cells[0];
                        DateTime startDateTime = new DateTime(
                           (sDay.Date.Year == 0 ||
                           sDay.Date.Year == 65535) ? 2000 : sDay.Date.Year,
                           sDay.Date.Month,
                           sDay.Date.Day);
                        cell.AddParagraph((k++).ToString());

                        // A year of 0 or 65535 marks the day as reoccurring and prints only day
                        // and month.
                        if (sDay.Date.Year == 0 || sDay.Date.Year == 65535)
                        {
                            row.Cells[1].AddParagraph("True");
                            row.Cells[2].AddParagraph(startDateTime.ToString("dd-MMMM"));
                        }
                        else
                        {
                            row.Cells[1].AddParagraph("False");
                            row.Cells[2].AddParagraph(startDateTime.ToString("dd-MMM-yyyy"));
                        }

                        row.Cells[3].AddParagraph(sDay.DayId.ToString());
                    }
                }

                if (mGlobalData.MeterConfig.TariffSection.TariffInfo.MeterMode == ZbMeterMode.Prepayment)
                {
                    table.Shading.Color = Colors.AliceBlue;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PrintMeterConfig", " PrintFCSpDaysInfo " + ex.Message);
            }
        }
        #endregion

        #region CVCF Info Related Methods.

        /// <summary>
        /// Method for Printing CVCF Info Param32.
        /// </summary>
        /// <param name="section">Pdf Section.</param>
        public void PrintCVCFInfo(Section section)
        {
            try
            {
                Table table = this.CreateTableFieldHeader(section);
                Row row1 = table.AddRow();
                row1.Cells[0].AddParagraph("Calorific Value");
                // Calorific value and conversion factor each divide by 10 to the power of their
                // own TrailingDigit. Example: a raw 392 with 1 digit prints as 39.2.
                string cellValue5 =
                Convert.ToDecimal(mGlobalData.MeterConfig.GasMeterSection.CalorificValueConfig.CalorificValue /
                Math.Pow(10, mGlobalData.MeterConfig.GasMeterSection.CalorificValueConfig.TrailingDigit)).ToString();
                row1.Cells[1].AddParagraph(cellValue5);
                Row row2 = table.AddRow();
                row2.Cells[0].AddParagraph("Calorific Unit");
                // CommonLibrary maps the calorific value unit to display text.
                string cellValue6 =
                CommonLibrary.GetCalorificValueUnitString(mGlobalData.MeterConfig.GasMeterSection.CalorificValueConfig.CalorificValueUnit).ToString();
                row2.Cells[1].AddParagraph(cellValue6);
                Row row3 = table.AddRow();
                row3.Cells[0].AddParagraph("Conversion Factor");
                string cellValueTwo =
                Convert.ToDecimal(mGlobalData.MeterConfig.GasMeterSection.ConversionFactorConfig.ConversionFactor /
                Math.Pow(10, mGlobalData.MeterConfig.GasMeterSection.ConversionFactorConfig.TrailingDigit)).ToString();
                row3.Cells[1].AddParagraph(cellValueTwo);
            }
            catch (Exception ex)
            {
                Logger.Log(
                    "PrintMeterConfig",
                    " PrintCVCFInfoTable " + ex.Message);
            }
        }
        #endregion

        #region CO2 Info Related Methods.

        /// <summary>
        /// Method for Printing CO2 Info Param33.
        /// </summary>
        /// <param name="section">Pdf Section.</param>
        public void PrintCO2Info(Section section)
        {
            try
            {
                string cellValue;
                string cellValue1;
                string cellValue2;
                string cellValue3;
                Table table = this.CreateTableFieldHeader(section);
                // Both CO2 records are read up front, but only those matching the tariff type are
                // printed below.
                CO2Information importCO2 = mGlobalData.MeterConfig.CO2Section.ImportCO2Info;
                CO2Information exportCO2 = mGlobalData.MeterConfig.CO2Section.ExportCO2Info;

                if ((mGlobalData.MeterConfig == null) || (mGlobalData.MeterConfig.CO2Section == null))
                {
                    return;
                }

                // Import rows appear for Import and ImportExport, and export rows for Export and
                // ImportExport, so an ImportExport tariff gets all four rows.
                ZbTariffType tariffType = mGlobalData.MeterConfig.TariffSection.TariffInfo.TariffType;
                if ((tariffType == ZbTariffType.Import) || (tariffType == ZbTariffType.ImportExport))
                {
                    Row row1 = table.AddRow();
                    row1.Cells[0].AddParagraph("CO2 Value Import");
                    // The CO2 value is divided by 10 to the power TrailingDigit, and the unit text
                    // comes from CommonLibrary.
                    cellValue = Convert.ToDecimal(importCO2.CO2Value / Math.Pow(10, importCO2.TrailingDigit)).ToString();
                    row1.Cells[1].AddParagraph(cellValue);
                    Row row2 = table.AddRow();
                    row2.Cells[0].AddParagraph("CO2 Unit Import");
                    cellValue1 = CommonLibrary.GetCO2UnitString(importCO2.Unit).ToString();
                    row2.Cells[1].AddParagraph(cellValue1);
                }

                if (tariffType == ZbTariffType.Export || tariffType == ZbTariffType.ImportExport)
                {
                    Row row3 = table.AddRow();
                    row3.Cells[0].AddParagraph("CO2 Value Export");
                    cellValue2 = Convert.ToDecimal(exportCO2.CO2Value / Math.Pow(10, exportCO2.TrailingDigit)).ToString();
                    row3.Cells[1].AddParagraph(cellValue2);
                    Row row4 = table.AddRow();
                    row4.Cells[0].AddParagraph("CO2 Unit Export");
                    cellValue3 = CommonLibrary.GetCO2UnitString(exportCO2.Unit).ToString();
                    row4.Cells[1].AddParagraph(cellValue3);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(
                    "PrintMeterConfig",
                    " PrintCO2InfoTable " + ex.Message);
            }
        }
        #endregion

        #region GeneralSDC Info Related Methods.

        /// <summary>
        /// Method for Printing GeneralSDC Info Param34.
        /// </summary>
        /// <param name="section">Pdf Section.</param>
        public void PrintGenSDCInfo(Section section)
        {
            try
            {
                Table table = this.CreateTableFieldHeader(section);
                Row row1 = table.AddRow();
                row1.Cells[0].AddParagraph("Supply Disconnection Control");
                // CommonLibrary maps the supply control setting to display text for this single
                // row.
                string cellValue = CommonLibrary.GetSupplyConnControlString(mGlobalData.MeterConfig.GeneralSection.SupplyControlInfo.SupplyControl).ToString();
                row1.Cells[1].AddParagraph(cellValue);
            }
            catch (Exception ex)
            {
                Logger.Log(
                    "PrintMeterConfig",
                    " PrintGenSDCInfoTable " + ex.Message);
            }
        }
        #endregion

        #region InterfacePrint Methods.

        /// <summary>
        /// Implements Interface Method for calling printing methods.
        /// </summary>
        /// <param name="PdfSection">Current Pdf Section.</param>
        void IPrintConfiguration.PrintData(Section PdfSection)
        {
            try
            {
                // Loads the shared product record, or a new GlobalData when ProductInfoKey is
                // absent. Every Print method below reads mGlobalData, so this must run first.
                if (GlobalDataInfo.GlobalDataDic.ContainsKey(GlobalDataInfo.ProductInfoKey))
                {
                    mGlobalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
                }
                else
                {
                    mGlobalData = new GlobalData();
                }

                // Sections are added in a fixed order. Each heading is followed by its table and
                // an empty paragraph for spacing.
                this.CreateSubSectionHeader("Supplier Information", PdfSection);
                this.PrintSupplierInfo(PdfSection);

                PdfSection.AddParagraph();
                this.CreateSubSectionHeader("Currency Information", PdfSection);
                this.PrintCurrencyInfo(PdfSection);

                PdfSection.AddParagraph();
                this.CreateSubSectionHeader("Tariff Information", PdfSection);
                this.PrintTariffInfo(PdfSection);

                PdfSection.AddParagraph();
                // Set when any Hybrid or TOU scheme is printed, import or export, so the TOU
                // calendar block is added once, after both directions.
                bool isRenderTOU = false;
                // ImportExport passes both this test and the export test below, so its import
                // sections print first.
                if ((mGlobalData.MeterConfig.TariffSection.TariffInfo.TariffType == ZbTariffType.Import) ||
                    (mGlobalData.MeterConfig.TariffSection.TariffInfo.TariffType == ZbTariffType.ImportExport))
                {
                    this.CreateSubSectionHeader("Tariff Scheme - Import - Element 1", PdfSection);
                    this.PrintTariffSchemeImpInfo(PdfSection);

                    PdfSection.AddParagraph();
                    // The Block scheme prints its block period only when ImportBlockPeriod is set,
                    // while the Hybrid branch below always prints it.
                    if (mGlobalData.MeterConfig.TariffSection.ImportTariffScheme.ChargingSchemeType == ZbChargingSchemeType.Block)
                    {
                        this.CreateSubSectionHeader("Block Threshold - Block Only - Price - Import - Element 1", PdfSection);
                        this.PrintBlockOnlyImpInfo(PdfSection);

                        PdfSection.AddParagraph();
                        if (mGlobalData.MeterConfig.TariffSection.ImportBlockPeriod != null)
                        {
                            this.CreateSubSectionHeader("Block Period - Import - Element 1", PdfSection);
                            this.PrintBlockPeriodImpInfo(PdfSection);

                            PdfSection.AddParagraph();
                        }
                    }

                    // Hybrid prints the tier/block table, which also fills importTierIndexName,
                    // followed by the block period.
                    if (mGlobalData.MeterConfig.TariffSection.ImportTariffScheme.ChargingSchemeType == ZbChargingSchemeType.Hybrid)
                    {
                        this.CreateSubSectionHeader("Block Threshold - Hybrid - Price - Import - Element 1", PdfSection);
                        this.PrintHybridImpInfo(PdfSection);

                        PdfSection.AddParagraph();
                        this.CreateSubSectionHeader("Block Period - Import - Element 1", PdfSection);
                        this.PrintBlockPeriodImpInfo(PdfSection);

                        PdfSection.AddParagraph();
                        isRenderTOU = true;
                    }

                    // TOU prints tier labels and prices and fills importTierIndexName for the day
                    // definitions.
                    if (mGlobalData.MeterConfig.TariffSection.ImportTariffScheme.ChargingSchemeType == ZbChargingSchemeType.TOU)
                    {
                        this.CreateSubSectionHeader("Tier Labels - Price- Import - Element 1", PdfSection);
                        this.PrintTOUImpInfo(PdfSection);

                        PdfSection.AddParagraph();
                        isRenderTOU = true;
                    }
                }

                if ((mGlobalData.MeterConfig.TariffSection.TariffInfo.TariffType == ZbTariffType.Export)
                    || (mGlobalData.MeterConfig.TariffSection.TariffInfo.TariffType == ZbTariffType.ImportExport))
                {
                    this.CreateSubSectionHeader("Tariff Scheme - Export - Element 1", PdfSection);
                    this.PrintTariffSchemeExpInfo(PdfSection);

                    PdfSection.AddParagraph();
                    // The export branches follow the same rules as the import ones, reading
                    // ExportTariffScheme and ExportBlockPeriod.
                    if (mGlobalData.MeterConfig.TariffSection.ExportTariffScheme.ChargingSchemeType == ZbChargingSchemeType.Block)
                    {
                        this.CreateSubSectionHeader("Block Threshold - Block Only - Price - Export - Element 1", PdfSection);
                        this.PrintBlockOnlyExpInfo(PdfSection);

                        PdfSection.AddParagraph();
                        if (mGlobalData.MeterConfig.TariffSection.ExportBlockPeriod != null)
                        {
                            this.CreateSubSectionHeader("Block Period - Export - Element 1", PdfSection);
                            this.PrintBlockPeriodExpInfo(PdfSection);

                            PdfSection.AddParagraph();
                        }
                    }

                    if (mGlobalData.MeterConfig.TariffSection.ExportTariffScheme.ChargingSchemeType == ZbChargingSchemeType.Hybrid)
                    {
                        this.CreateSubSectionHeader("Block Threshold - Hybrid - Price - Export - Element 1", PdfSection);
                        this.PrintHybridExpInfo(PdfSection);

                        PdfSection.AddParagraph();
                        this.CreateSubSectionHeader("Block Period - Export - Element 1", PdfSection);
                        this.PrintBlockPeriodExpInfo(PdfSection);

                        PdfSection.AddParagraph();
                        isRenderTOU = true;
                    }

                    if (mGlobalData.MeterConfig.TariffSection.ExportTariffScheme.ChargingSchemeType == ZbChargingSchemeType.TOU)
                    {
                        this.CreateSubSectionHeader("Tier Labels - Price - Export - Element 1", PdfSection);
                        this.PrintTOUExpInfo(PdfSection);

                        PdfSection.AddParagraph();
                        isRenderTOU = true;
                    }
                }

                // The TOU day table looks up tier labels in the maps filled by the hybrid and TOU
                // printers above, so this block must stay after them.
                if (isRenderTOU)
                {
                    this.CreateSubSectionHeader("TOU Calendar Information", PdfSection);
                    this.PrintTOUCalenderInfo(PdfSection);

                    PdfSection.AddParagraph();
                    this.CreateSubSectionHeader("TOU Day Definitions", PdfSection);
                    this.PrintTOUDayDefInfo(PdfSection);

                    PdfSection.AddParagraph();
                    this.CreateSubSectionHeader("TOU Week Definitions", PdfSection);
                    this.PrintTOUWeekDefInfo(PdfSection);

                    PdfSection.AddParagraph();
                    this.CreateSubSectionHeader("TOU Season Definitions", PdfSection);
                    this.PrintTOUSeasonDefInfo(PdfSection);

                    PdfSection.AddParagraph();
                    this.CreateSubSectionHeader("TOU Special Days", PdfSection);
                    this.PrintTOUSpDaysInfo(PdfSection);

                    PdfSection.AddParagraph();
                }

                // Price, billing, prepayment and friendly credit sections print for every tariff
                // type.
                this.CreateSubSectionHeader("Price Tax Information", PdfSection);
                this.PrintPriceTaxInfo(PdfSection);

                PdfSection.AddParagraph();
                this.CreateSubSectionHeader("Billing Information", PdfSection);
                this.PrintBillingInfo(PdfSection);

                PdfSection.AddParagraph();

                this.CreateSubSectionHeader("Prepayment Information", PdfSection);
                this.PrintPrepayInfo(PdfSection);

                PdfSection.AddParagraph();
                this.CreateSubSectionHeader("Friendly Credit Calendar Information", PdfSection);
                this.PrintFCCalenderInfo(PdfSection);

                PdfSection.AddParagraph();
                this.CreateSubSectionHeader("Friendly Credit Day Definitions", PdfSection);
                this.PrintFCDayDefInfo(PdfSection);

                PdfSection.AddParagraph();
                this.CreateSubSectionHeader("Friendly Credit Week Definitions", PdfSection);
                this.PrintFCWeekDefInfo(PdfSection);

                PdfSection.AddParagraph();
                this.CreateSubSectionHeader("Friendly Credit Season Definitions", PdfSection);
                this.PrintFCSeasonDefInfo(PdfSection);

                PdfSection.AddParagraph();
                this.CreateSubSectionHeader("Friendly Credit Special Days", PdfSection);
                this.PrintFCSpDaysInfo(PdfSection);

                PdfSection.AddParagraph();

                // Product type 2, which the field header table labels G Meter, adds the calorific
                // value and conversion factor table.
                if (mGlobalData.selectedproducttype == 2)
                {
                    this.CreateSubSectionHeader("Gas Meter CV/CF Information", PdfSection);
                    this.PrintCVCFInfo(PdfSection);

                    PdfSection.AddParagraph();
                }

                // Both CO2 and supply disconnection sections print for every product type.
                this.CreateSubSectionHeader("CO2 Information", PdfSection);
                this.PrintCO2Info(PdfSection);

                PdfSection.AddParagraph();
                this.CreateSubSectionHeader("General Supply Disconnection Control", PdfSection);
                this.PrintGenSDCInfo(PdfSection);

                PdfSection.AddParagraph();
            }
            catch (Exception ex)
            {
                // Catches failures in PrintData's own reads, such as reading TariffType when
                // MeterConfig is null. These stop all later sections, while failures inside a
                // Print method stop only that table.
                Logger.Log("PrintMeterConfig", "PrintData " + ex.Message);
            }
        }
        #endregion

    }
}
