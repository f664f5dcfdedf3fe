/*
 * Renders a meter's default configuration into a MigraDoc Section as a run of titled tables for
 * the PDF export. PrintData is the entry point: it picks the GlobalData for the current product
 * key, stores it in mGlobalData, then for each subsection writes a shaded heading, calls a Print
 * method and adds a spacer paragraph. Each Print method gets an empty, pre-sized table from one of
 * the CreateTable factories, which add the table to the section and, for list-style tables, a
 * yellow header row. It then adds one row per value read from mGlobalData.DefaultMeterConfig.
 * Fixed-point numbers are turned back into decimals by dividing by a power of ten. Every method
 * catches and logs its own exceptions, so the printout carries on past a failed table, but
 * mGlobalData must be set by PrintData before any Print method runs.
 */
using System;
using System.Linq;
using Spark.Extensions;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;


// This is for printing the configuration data into PDF
namespace iCredit450.PrintConfiguration
{
    /// <summary>
    /// Implements the shared IPrintConfiguration contract; PrintData is implemented explicitly, so
    /// callers reach it only through an IPrintConfiguration reference, while the individual Print
    /// methods are public on the class itself.
    /// </summary>
    class PrintDefaultMeterConfig : NorriLiaMeters.Common.SharedFunctions.IPrintConfiguration
    {
        /// <summary>
        /// Set only inside PrintData and read by every Print method and by CreateTableTOUDayDef; it
        /// is null until PrintData runs, so calling a Print method directly first throws
        /// NullReferenceException, which that method's own catch logs.
        /// </summary>
        iCredit450.Classes.GlobalData mGlobalData;

        /// <summary>
        /// Two-column label/value table with no header row; callers add their own rows. On failure
        /// it returns null, so the caller's AddRow throws into the caller's catch.
        /// </summary>
        Table CreateTableFieldHeader(Section section)
        {
            // Kept outside the try so the catch can fall through to return whatever was built, or
            // null if AddTable itself failed.
            Table table = null;
            try
            {
                table = section.AddTable();
                // A plain double converts to a MigraDoc Unit in points, so every table in this
                // class draws 0.75 pt borders.
                table.Borders.Width = 0.75;

                // Two 6 cm columns make 12 cm, the same width as the heading drawn by
                // CreateSubSectionHeader, so label/value tables line up under their headings.
                Column column = table.AddColumn(Unit.FromCentimeter(6));
                column.Format.Alignment = ParagraphAlignment.Center;

                table.AddColumn(Unit.FromCentimeter(6));
                column.Format.Alignment = ParagraphAlignment.Center;
            }
            catch (Exception ex)
            {
                Logger.Log("PrintMeterConfig", " CreateTableFieldHeader " + ex.Message);
            }
            return table;
        }
        /// <summary>
        /// Three-column block table with its header row already added, so data rows start at index
        /// 1.
        /// </summary>
        Table CreateTableBlockOnly(Section section)
        {
            // Same null-on-failure pattern as CreateTableFieldHeader; callers then throw on their
            // first AddRow and log from their own catch.
            Table table = null;
            try
            {
                table = section.AddTable();
                table.Borders.Width = 0.75;

                // Three 4 cm columns again total 12 cm to match the heading width.
                Column column = table.AddColumn(Unit.FromCentimeter(4));
                column.Format.Alignment = ParagraphAlignment.Center;

                table.AddColumn(Unit.FromCentimeter(4));
                column.Format.Alignment = ParagraphAlignment.Center;

                table.AddColumn(Unit.FromCentimeter(4));
                column.Format.Alignment = ParagraphAlignment.Center;

                // Header row is index 0; PrintBlockOnlyImpInfo adds its data rows after it and
                // numbers them from 1 with its own counter.
                Row row = table.AddRow();
                row.Shading.Color = Colors.LightYellow;
                row.Cells[0].AddParagraph("Block No.");
                row.Cells[1].AddParagraph("Threshold (Kwh)");
                row.Cells[2].AddParagraph("Price(p)");
            }
            catch (Exception ex)
            {
                Logger.Log("PrintMeterConfig", " CreateTableBlockOnly " + ex.Message);
            }
            return table;
        }
        /// <summary>
        /// Five 2.4 cm columns sum to 12 cm; the header row lays out tier label, summation flag,
        /// block number, threshold and price side by side.
        /// </summary>
        Table CreateTableHybrid(Section section)
        {
            Table table = null;
            try
            {
                table = section.AddTable();
                table.Borders.Width = 0.75;

                // Column widths here are all equal, unlike the week table, because each header is
                // roughly the same length.
                Column column = table.AddColumn(Unit.FromCentimeter(2.4));
                column.Format.Alignment = ParagraphAlignment.Center;

                table.AddColumn(Unit.FromCentimeter(2.4));
                column.Format.Alignment = ParagraphAlignment.Center;

                table.AddColumn(Unit.FromCentimeter(2.4));
                column.Format.Alignment = ParagraphAlignment.Center;

                table.AddColumn(Unit.FromCentimeter(2.4));
                column.Format.Alignment = ParagraphAlignment.Center;

                table.AddColumn(Unit.FromCentimeter(2.4));
                column.Format.Alignment = ParagraphAlignment.Center;

                Row row = table.AddRow();
                row.Shading.Color = Colors.LightYellow;
                row.Cells[0].AddParagraph("Tier Label");
                row.Cells[1].AddParagraph("Is Summation");
                row.Cells[2].AddParagraph("Block No.");
                row.Cells[3].AddParagraph("Threshold (Kwh)");
                row.Cells[4].AddParagraph("Price(p)");
            }
            catch (Exception ex)
            {
                Logger.Log("PrintMeterConfig", " CreateTableHybrid " + ex.Message);
            }
            return table;
        }
        /// <summary>
        /// Two 6 cm columns plus a yellow header row for tier label and price, totalling the 12 cm
        /// heading width.
        /// </summary>
        Table CreateTableTOU(Section section)
        {
            Table table = null;
            try
            {
                table = section.AddTable();
                table.Borders.Width = 0.75;

                Column column = table.AddColumn(Unit.FromCentimeter(6));
                column.Format.Alignment = ParagraphAlignment.Center;

                table.AddColumn(Unit.FromCentimeter(6));
                column.Format.Alignment = ParagraphAlignment.Center;

                Row row = table.AddRow();
                row.Shading.Color = Colors.LightYellow;
                row.Cells[0].AddParagraph("Tier Label");
                row.Cells[1].AddParagraph("Price(p)");
            }
            catch (Exception ex)
            {
                Logger.Log("PrintMeterConfig", " CreateTableTOU " + ex.Message);
            }
            return table;
        }
        /// <summary>
        /// Unlike the other factories this one reads mGlobalData, so it must only run after
        /// PrintData has assigned the field; a null chain there throws into the catch and returns a
        /// table with only the two fixed columns.
        /// </summary>
        Table CreateTableTOUDayDef(Section section)
        {
            Table table = null;
            try
            {
                table = section.AddTable();
                table.Borders.Width = 0.75;

                // The first two columns are always present; the tariff-type branches below bring
                // the total to 12 cm, e.g. import gives 3 + 3 + 6 and hybrid gives 3 + 3 + 3 + 3.
                Column column = table.AddColumn(Unit.FromCentimeter(3));
                column.Format.Alignment = ParagraphAlignment.Center;

                table.AddColumn(Unit.FromCentimeter(3));
                column.Format.Alignment = ParagraphAlignment.Center;
                // Column count depends on tariff type: import or export adds one wide tier-index
                // column, hybrid adds two. The header cells below must stay within the columns
                // added here.
                if ((mGlobalData.DefaultMeterConfig.TariffSection.TariffInfo.TariffType == NorriLia.Interpretation.ZSep.ZbTariffType.Import) ||
                    (mGlobalData.DefaultMeterConfig.TariffSection.TariffInfo.TariffType == NorriLia.Interpretation.ZSep.ZbTariffType.Export))
                {
                    table.AddColumn(Unit.FromCentimeter(6));
                    column.Format.Alignment = ParagraphAlignment.Center;
                }
                // ImportExport is the hybrid case: two 3 cm columns so import and export tier
                // indexes each get their own column.
                if (mGlobalData.DefaultMeterConfig.TariffSection.TariffInfo.TariffType == NorriLia.Interpretation.ZSep.ZbTariffType.ImportExport)
                {
                    table.AddColumn(Unit.FromCentimeter(3));
                    column.Format.Alignment = ParagraphAlignment.Center;

                    table.AddColumn(Unit.FromCentimeter(3));
                    column.Format.Alignment = ParagraphAlignment.Center;
                }
                // Header cells are written after all columns exist, because MigraDoc sizes a new
                // row's Cells collection from the table's current column count.
                Row row = table.AddRow();
                row.Shading.Color = Colors.LightYellow;
                row.Cells[0].AddParagraph("Day ID");
                row.Cells[1].AddParagraph("Start Time");
                // Hybrid fills both cells 2 and 3, export writes to cell 3 only.
                if ((mGlobalData.DefaultMeterConfig.TariffSection.TariffInfo.TariffType == NorriLia.Interpretation.ZSep.ZbTariffType.Import) ||
                    (mGlobalData.DefaultMeterConfig.TariffSection.TariffInfo.TariffType == NorriLia.Interpretation.ZSep.ZbTariffType.ImportExport))
                {
                    row.Cells[2].AddParagraph("Import Tier Index");
                }
                if ((mGlobalData.DefaultMeterConfig.TariffSection.TariffInfo.TariffType == NorriLia.Interpretation.ZSep.ZbTariffType.Export) ||
                    (mGlobalData.DefaultMeterConfig.TariffSection.TariffInfo.TariffType == NorriLia.Interpretation.ZSep.ZbTariffType.ImportExport))
                {
                    row.Cells[3].AddParagraph("Export Tier Index");
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PrintMeterConfig", " CreateTableTOUDayDef " + ex.Message);
            }
            return table;
        }
        /// <summary>
        /// Eight columns, week number plus one per weekday, with widths 1.5, 1.5, 1.5, 1.75, 1.5,
        /// 1.25, 1.5 and 1.5 cm, which again sum to 12 cm.
        /// </summary>
        Table CreateTableTOUWeekDef(Section section)
        {
            Table table = null;
            try
            {
                table = section.AddTable();
                table.Borders.Width = 0.75;

                Column column = table.AddColumn(Unit.FromCentimeter(1.5));
                column.Format.Alignment = ParagraphAlignment.Center;

                table.AddColumn(Unit.FromCentimeter(1.5));
                column.Format.Alignment = ParagraphAlignment.Center;

                table.AddColumn(Unit.FromCentimeter(1.5));
                column.Format.Alignment = ParagraphAlignment.Center;

                table.AddColumn(Unit.FromCentimeter(1.75));
                column.Format.Alignment = ParagraphAlignment.Center;

                table.AddColumn(Unit.FromCentimeter(1.5));
                column.Format.Alignment = ParagraphAlignment.Center;

                table.AddColumn(Unit.FromCentimeter(1.25));
                column.Format.Alignment = ParagraphAlignment.Center;

                table.AddColumn(Unit.FromCentimeter(1.5));
                column.Format.Alignment = ParagraphAlignment.Center;

                table.AddColumn(Unit.FromCentimeter(1.5));
                column.Format.Alignment = ParagraphAlignment.Center;

                // Cells 1 to 7 run Monday to Sunday, and PrintFCWeekDefInfo fills them in the same
                // order from MondayId to SundayId.
                Row row = table.AddRow();
                row.Shading.Color = Colors.LightYellow;
                row.Cells[0].AddParagraph("Week No.");
                row.Cells[1].AddParagraph("Monday Day ID");
                row.Cells[2].AddParagraph("Tuesday Day ID");
                row.Cells[3].AddParagraph("Wednesday Day ID");
                row.Cells[4].AddParagraph("Thursday Day ID");
                row.Cells[5].AddParagraph("Friday Day ID");
                row.Cells[6].AddParagraph("Saturday Day ID");
                row.Cells[7].AddParagraph("Sunday Day ID");
            }
            catch (Exception ex)
            {
                Logger.Log("PrintMeterConfig", " CreateTableTOUWeekDef " + ex.Message);
            }
            return table;
        }
        /// <summary>
        /// Three 4 cm columns for season number, start date and week ID, totalling 12 cm; the
        /// header row becomes row 0.
        /// </summary>
        Table CreateTableTOUSeasonDef(Section section)
        {
            Table table = null;
            try
            {
                table = section.AddTable();
                table.Borders.Width = 0.75;

                Column column = table.AddColumn(Unit.FromCentimeter(4));
                column.Format.Alignment = ParagraphAlignment.Center;

                table.AddColumn(Unit.FromCentimeter(4));
                column.Format.Alignment = ParagraphAlignment.Center;

                table.AddColumn(Unit.FromCentimeter(4));
                column.Format.Alignment = ParagraphAlignment.Center;

                Row row = table.AddRow();
                row.Shading.Color = Colors.LightYellow;
                row.Cells[0].AddParagraph("Season No.");
                row.Cells[1].AddParagraph("Start Date");
                row.Cells[2].AddParagraph("Week ID");
            }
            catch (Exception ex)
            {
                Logger.Log("PrintMeterConfig", " CreateTableTOUSeasonDef " + ex.Message);
            }
            return table;
        }

        /// <summary>
        /// Four 3 cm columns for special-day number, recurrence flag, date and day reference,
        /// matching the four cells PrintFCSpDaysInfo writes per row.
        /// </summary>
        Table CreateTableTOUSpDays(Section section)
        {
            Table table = null;
            try
            {
                table = section.AddTable();
                table.Borders.Width = 0.75;

                Column column = table.AddColumn(Unit.FromCentimeter(3));
                column.Format.Alignment = ParagraphAlignment.Center;

                table.AddColumn(Unit.FromCentimeter(3));
                column.Format.Alignment = ParagraphAlignment.Center;

                table.AddColumn(Unit.FromCentimeter(3));
                column.Format.Alignment = ParagraphAlignment.Center;

                table.AddColumn(Unit.FromCentimeter(3));
                column.Format.Alignment = ParagraphAlignment.Center;

                Row row = table.AddRow();
                row.Shading.Color = Colors.LightYellow;
                row.Cells[0].AddParagraph("Special Day No.");
                row.Cells[1].AddParagraph("Is Reoccurring");
                row.Cells[2].AddParagraph("Special Day Date");
                row.Cells[3].AddParagraph("Day ID Reference");
            }
            catch (Exception ex)
            {
                Logger.Log("PrintMeterConfig", " CreateTableTOUSpDays " + ex.Message);
            }
            return table;
        }

        /// <summary>
        /// Three 4 cm columns; PrintFCDayDefInfo puts the day ID in cell 0 and one switch time and
        /// its friendly-credit flag in cells 1 and 2.
        /// </summary>
        Table CreateTableFCDayDef(Section section)
        {
            Table table = null;
            try
            {
                table = section.AddTable();
                table.Borders.Width = 0.75;

                Column column = table.AddColumn(Unit.FromCentimeter(4));
                column.Format.Alignment = ParagraphAlignment.Center;

                table.AddColumn(Unit.FromCentimeter(4));
                column.Format.Alignment = ParagraphAlignment.Center;

                table.AddColumn(Unit.FromCentimeter(4));
                column.Format.Alignment = ParagraphAlignment.Center;

                Row row = table.AddRow();
                row.Shading.Color = Colors.LightYellow;
                row.Cells[0].AddParagraph("Day ID");
                row.Cells[1].AddParagraph("Start Time");
                row.Cells[2].AddParagraph("Friendly Credit");
            }
            catch (Exception ex)
            {
                Logger.Log("PrintMeterConfig", " CreateTableFCDayDef " + ex.Message);
            }
            return table;
        }

        /// <summary>
        /// Uneven 8 cm and 4 cm columns, still 12 cm in total, give the long prepayment labels room
        /// while the values stay short; no header row is added.
        /// </summary>
        Table CreateTablePrepayInfo(Section section)
        {
            Table table = null;
            try
            {
                table = section.AddTable();
                table.Borders.Width = 0.75;

                Column column = table.AddColumn(Unit.FromCentimeter(8));
                column.Format.Alignment = ParagraphAlignment.Center;

                table.AddColumn(Unit.FromCentimeter(4));
                column.Format.Alignment = ParagraphAlignment.Center;
            }
            catch (Exception ex)
            {
                Logger.Log("PrintMeterConfig", " CreateTableFieldHeader " + ex.Message);
            }
            return table;
        }

       
        /// <summary>
        /// Writes the heading as a single shaded 12 cm cell and then an empty paragraph to separate
        /// it from the table that follows.
        /// </summary>
        void CreateSubSectionHeader(string AHeaderName, Section section)
        {
            try
            {
                // The heading is itself a one-column table rather than a paragraph, so it gets the
                // same border and 12 cm width as the data table beneath it.
                Table table = section.AddTable();
                table.Borders.Width = 0.75;

                Column column = table.AddColumn(Unit.FromCentimeter(12));
                column.Format.Alignment = ParagraphAlignment.Center;

                Row row3 = table.AddRow();
                // Silver shading marks headings, as opposed to the LightYellow column-header rows
                // and AliceBlue data rows used elsewhere in this class.
                row3.Shading.Color = Colors.Silver;

                Cell cell = row3.Cells[0];
                // Font settings are applied to the cell's format before the paragraph is added, so
                // the heading text takes 8 pt bold.
                cell.Format.Font.Size = 8;
                cell.Format.Font.Bold = true;
                cell.AddParagraph(AHeaderName);

                // This blank paragraph sits between heading and table; PrintData adds a second one
                // after the table, so every block ends with the same gap.
                section.AddParagraph();
            }
            catch (Exception ex)
            {
                Logger.Log("PrintMeterConfig", "CreateSubSectionHeader :" + ex.Message);
            }
        }

        public void PrintSupplierInfo(Section section)
        {
            try
            {
                // If CreateTableFieldHeader returned null, AddRow throws NullReferenceException
                // here and the catch below logs it, adding no rows.
                Table table = CreateTableFieldHeader(section);
                Row row2 = table.AddRow();
                row2.Cells[0].AddParagraph("Supplier ID");
                // The explicit int cast makes the supplier ID print as a plain number.
                string supplierId = ((int)mGlobalData.DefaultMeterConfig.SupplierSection.SupplierInformation.SupplierId).ToString();
                row2.Cells[1].AddParagraph(supplierId);
                // Shading is set per row here, so only rows that set it are blue; the prepayment
                // and friendly-credit tables instead shade the whole table under a meter-mode
                // check.
                row2.Shading.Color = Colors.AliceBlue;
                Row row3 = table.AddRow();
                row3.Cells[0].AddParagraph("Supplier Name");
                string supName = mGlobalData.DefaultMeterConfig.SupplierSection.SupplierInformation.SupplierName.ToString();
                row3.Cells[1].AddParagraph(supName);
                row3.Shading.Color = Colors.AliceBlue;
            }
            catch (Exception ex)
            {
                Logger.Log("PrintMeterConfig", " PrintSupplierInfoTable " + ex.Message);
            }
           
        }

        public void PrintCurrencyInfo(Section section)
        {
            try
            {
                // One-row table; the value is SelectedCurrency's ToString, and the prepayment
                // labels reuse the same value as their currency suffix.
                Table table = CreateTableFieldHeader(section);
                Row row2 = table.AddRow();
                row2.Cells[0].AddParagraph("Currency Code");
                string currCode = mGlobalData.SelectedCurrency.ToString();
                row2.Cells[1].AddParagraph(currCode);
                row2.Shading.Color = Colors.AliceBlue;
            }
            catch (Exception ex)
            {
                Logger.Log("PrintCurrencyData", " PrintCurrencyInfo " + ex.Message);
            }

        }

        public void PrintTariffInfo(Section section)
        {
            try
            {
                // Six label/value rows, all shaded AliceBlue; only the tariff type goes through a
                // CommonLibrary string helper, the other enumerated fields print with ToString.
                Table table = CreateTableFieldHeader(section);
                Row row2 = table.AddRow();
                row2.Cells[0].AddParagraph("Tariff Description");
                string s = mGlobalData.DefaultMeterConfig.TariffSection.TariffInfo.TariffDescription;
                row2.Cells[1].AddParagraph(s);
                row2.Shading.Color = Colors.AliceBlue;
                Row row3 = table.AddRow();
                row3.Cells[0].AddParagraph("Tariff Label");
                string tlabel = mGlobalData.DefaultMeterConfig.TariffSection.TariffInfo.TariffLabel;
                row3.Cells[1].AddParagraph(tlabel);
                row3.Shading.Color = Colors.AliceBlue;
                Row row4 = table.AddRow();
                row4.Cells[0].AddParagraph("Tariff Type");
                // The trailing ToString is applied to whatever GetTariffTypeString returns, so the
                // cell gets a string even if the helper returns another type.
                string tariffType = NorriLiaMeters.Common.SharedFunctions.CommonLibrary.GetTariffTypeString(mGlobalData.DefaultMeterConfig.TariffSection.TariffInfo.TariffType).ToString();
                row4.Cells[1].AddParagraph(tariffType);
                row4.Shading.Color = Colors.AliceBlue;
                Row row5 = table.AddRow();
                row5.Cells[0].AddParagraph("Meter Mode");
                string mMode = mGlobalData.DefaultMeterConfig.TariffSection.TariffInfo.MeterMode.ToString();
                row5.Cells[1].AddParagraph(mMode);
                row5.Shading.Color = Colors.AliceBlue;
                Row row6 = table.AddRow();
                row6.Cells[0].AddParagraph("Compatibility Mode");
                string compatibilityMode = mGlobalData.DefaultMeterConfig.TariffSection.TariffInfo.CompatibilityMode.ToString();
                row6.Cells[1].AddParagraph(compatibilityMode);
                row6.Shading.Color = Colors.AliceBlue;
                Row row7 = table.AddRow();
                row7.Cells[0].AddParagraph("Auxiliary Switching Option");
                string ausxselection = mGlobalData.DefaultMeterConfig.TariffSection.TariffInfo.AuxSwitchingOption.ToString();
                row7.Cells[1].AddParagraph(ausxselection);
                row7.Shading.Color = Colors.AliceBlue;
            }
            catch (Exception ex)
            {
                Logger.Log("PrintMeterConfig", " PrintTariffInfoTable " + ex.Message);
            }
        }

        /// <summary>
        /// PrintData calls this only for Import and ImportExport tariffs, so the import scheme is
        /// assumed to be populated in those cases.
        /// </summary>
        public void PrintTariffSchemeImpInfo(Section section)
        {
            try
            {
                string chargSchemeType, tierCount;

                Table table = CreateTableFieldHeader(section);
                Row row2 = table.AddRow();
                row2.Cells[0].AddParagraph("Charging Scheme Type");
                // The scheme type is printed with its ToString, so the cell shows the enumeration
                // name, not a numeric code.
                chargSchemeType = mGlobalData.DefaultMeterConfig.TariffSection.ImportTariffScheme.ChargingSchemeType.ToString();
                row2.Cells[1].AddParagraph(chargSchemeType);
                row2.Shading.Color = Colors.AliceBlue;

                // Tier count is shown only for the block-period charging scheme.
                if (mGlobalData.DefaultMeterConfig.TariffSection.ImportTariffScheme.ChargingSchemeType == NorriLia.Interpretation.ZSep.ZbChargingSchemeType.Hybrid)
                {
                    // Reached only when ChargingSchemeType equals Hybrid; this row has no shading,
                    // unlike the scheme-type row above it.
                    Row row3 = table.AddRow();
                    row3.Cells[0].AddParagraph("Tier Count");
                    // Convert.ToInt16 throws OverflowException for a value outside Int16 range;
                    // the catch then logs and the row keeps only its label.
                    tierCount = Convert.ToInt16(mGlobalData.DefaultMeterConfig.TariffSection.ImportTariffScheme.TierCount).ToString();
                    row3.Cells[1].AddParagraph(tierCount);
                }


            }
            catch (Exception ex)
            {
                Logger.Log("PrintMeterConfig", " PrintTariffSchemeImpInfo " + ex.Message);
            }
        }

        /// <summary>
        /// Worked case: thresholds 1000000, 2500000 and 5000000 with prices 12345, 13000, 14000 and
        /// 15000 give rows 1 to 4 showing 1000, 2500, 5000 and "Last Block", with prices 12.345,
        /// 13, 14 and 15.
        /// </summary>
        public void PrintBlockOnlyImpInfo(Section section)
        {
            try
            {
                // Row numbers start at 1 and advance with every pass, so on each pass the printed
                // block number is rCount + 1.
                int rowno = 1;
                Table table = CreateTableBlockOnly(section);
                // Uses <= rather than < on purpose; see the last-block handling below.
                for (int rCount = 0; rCount <= mGlobalData.DefaultMeterConfig.TariffSection.ImportBlockThresholdsBlockOnly.BlockThresholds.Length; rCount++)
                {
                    Row row = table.AddRow();
                    row.Cells[0].AddParagraph(rowno++.ToString());
                    // The loop runs one past the last threshold (rCount == Length) so N thresholds
                    // yield N+1 rows; the extra row is the open-ended top block and is labelled
                    // "Last Block" instead of indexing past the thresholds array.
                    if (rCount != Convert.ToInt32(mGlobalData.DefaultMeterConfig.TariffSection.ImportBlockThresholdsBlockOnly.BlockThresholds.Length))
                    {
                        // Thresholds are stored scaled by 1000 and shown divided back, e.g.
                        // 2500000 becomes 2500 in the kWh column.
                        row.Cells[1].AddParagraph((Convert.ToDecimal(mGlobalData.DefaultMeterConfig.TariffSection.ImportBlockThresholdsBlockOnly.BlockThresholds[rCount]) / 1000).ToString());
                    }
                    else
                    {
                        // The open-ended block still takes its price from Prices at index Length,
                        // the final entry.
                        row.Cells[1].AddParagraph("Last Block");
                    }
                    // Prices is indexed with the same rCount, so it must hold at least thresholds
                    // + 1 entries or this throws and the catch leaves the table part-filled.
                    // Stored values are divided by 1000 for display, e.g. 12345 prints as 12.345.
                    row.Cells[2].AddParagraph((Convert.ToDecimal(mGlobalData.DefaultMeterConfig.PriceSection.ImportPrice.Prices[rCount]) / 1000).ToString());
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PrintMeterConfig", " PrintBlockOnlyImpInfo " + ex.Message);
            }
        }

        public void PrintBlockPeriodImpInfo(Section section)
        {
            try
            {


                // Four label/value rows for the import block period: start, mode, duration and
                // tariff resolution period, none of them shaded.
                Table table = CreateTableFieldHeader(section);

                Row row2 = table.AddRow();
                row2.Cells[0].AddParagraph("Start time (UTC)");
                string bpStartTime, bpMode, bpDuration, bpTariffResPeriod;

                var compareDT = mGlobalData.DefaultMeterConfig.TariffSection.ImportBlockPeriod.Duration.StartTime.Date;
                // Only the Date part of the start time is taken, so the printed time of day is
                // always 12:00 AM.
                bpStartTime = compareDT.ToString("dd-MMM-yyyy hh:mm tt");

                row2.Cells[1].AddParagraph(bpStartTime);

                Row row3 = table.AddRow();
                row3.Cells[0].AddParagraph("Mode");
                // Mode and Duration print through ToString, so the cell shows the enumeration name
                // or raw number exactly as held in the configuration.
                bpMode = mGlobalData.DefaultMeterConfig.TariffSection.ImportBlockPeriod.Duration.Mode.ToString();
                row3.Cells[1].AddParagraph(bpMode);

                Row row4 = table.AddRow();
                row4.Cells[0].AddParagraph("Duration");
                bpDuration = mGlobalData.DefaultMeterConfig.TariffSection.ImportBlockPeriod.Duration.Duration.ToString();
                row4.Cells[1].AddParagraph(bpDuration);

                Row row5 = table.AddRow();
                row5.Cells[0].AddParagraph("Tariff Resolution Period");
                // The resolution period goes through a CommonLibrary helper for its display text
                // instead of ToString on the enumeration.
                bpTariffResPeriod = NorriLiaMeters.Common.SharedFunctions.CommonLibrary.GetTariffResolutionString(mGlobalData.DefaultMeterConfig.TariffSection.ImportBlockPeriod.TariffResolutionPeriod).ToString();
                row5.Cells[1].AddParagraph(bpTariffResPeriod);


            }
            catch (Exception ex)
            {
                Logger.Log("PrintMeterConfig", " PrintBlockPeriodImpInfo " + ex.Message);
            }
        }

        public void PrintPriceTaxInfo(Section section)
        {
            try
            {
                // Short local aliases for the tax and price blocks; reading them throws into the
                // catch if PriceSection is null, before the table is created.
                NorriLia.Interpretation.ZSep.TaxInformation d = mGlobalData.DefaultMeterConfig.PriceSection.TaxInformation;
                NorriLia.Interpretation.ZSep.PriceInformation e = mGlobalData.DefaultMeterConfig.PriceSection.PriceInformation;

                Table table = CreateTableFieldHeader(section);
                Row row2 = table.AddRow();
                row2.Cells[0].AddParagraph("Domestic Percentage (%)");
                // Raw tax figures are fixed-point integers; dividing by
                // 10^FuelTaxRateTrailingDigit restores the decimal, e.g. 500 with 2 trailing
                // digits shows 5. All three tax rows share that one digit count.
                string domesPercent = ((decimal)(d.DomesticPercentage / Math.Pow(10, d.FuelTaxRateTrailingDigit))).ToString();
                row2.Cells[1].AddParagraph(domesPercent);
                Row row3 = table.AddRow();
                row3.Cells[0].AddParagraph("Domestic Fuel Tax Rate (%)");
                string domesFuelTaxRate = ((decimal)(d.DomesticFuelTaxRate / Math.Pow(10, d.FuelTaxRateTrailingDigit))).ToString();
                row3.Cells[1].AddParagraph(domesFuelTaxRate);
                Row row4 = table.AddRow();
                row4.Cells[0].AddParagraph("Commercial Fuel Tax Rate (%)");
                string commFuelTaxRate = ((decimal)(d.CommercialFuelTaxRate / Math.Pow(10, d.FuelTaxRateTrailingDigit))).ToString();
                row4.Cells[1].AddParagraph(commFuelTaxRate);
                Row row5 = table.AddRow();
                row5.Cells[0].AddParagraph("Standing Charge (p)");
                // Standing charge uses its own TrailingDigit from the price information, not the
                // tax digit count above.
                string standCharge = ((decimal)(e.StandingCharge / Math.Pow(10, e.TrailingDigit))).ToString();
                row5.Cells[1].AddParagraph(standCharge);
            }
            catch (Exception ex)
            {
                Logger.Log("PrintMeterConfig", " PrintPriceTaxInfoTable " + ex.Message);
            }
        }

        public void PrintBillingInfo(Section section)
        {
            try
            {
                string billingPeriod, bpStartTime, bpMode, bpDuration;
                // A single two-column table receives either one row or four rows depending on the
                // billing flag.
                Table table = CreateTableFieldHeader(section);
                // When billing is disabled only the status row is printed; the period details
                // appear only when enabled.
                if (mGlobalData.DefaultMeterConfig.BillingSection.BillingPeriod.DisableBilling == true)
                {
                    Row row1 = table.AddRow();
                    row1.Cells[0].AddParagraph("Billing Period");
                    // The status row is filled with literal text in both branches, so the flag
                    // itself is never printed.
                    billingPeriod = "Disabled";
                    row1.Cells[1].AddParagraph(billingPeriod);
                }
                else
                {
                    Row row1 = table.AddRow();
                    row1.Cells[0].AddParagraph("Billing Period");
                    billingPeriod = "Enabled";
                    row1.Cells[1].AddParagraph(billingPeriod);
                    Row row2 = table.AddRow();
                    row2.Cells[0].AddParagraph("Billing Start Time (UTC)");
                    // Here the full start time is printed, including hour and minute.
                    bpStartTime = mGlobalData.DefaultMeterConfig.BillingSection.BillingPeriod.Duration.StartTime.ToString("dd-MMM-yyyy hh:mm tt");
                    row2.Cells[1].AddParagraph(bpStartTime);
                    Row row3 = table.AddRow();
                    row3.Cells[0].AddParagraph("Billing Mode");
                    bpMode = mGlobalData.DefaultMeterConfig.BillingSection.BillingPeriod.Duration.Mode.ToString();
                    row3.Cells[1].AddParagraph(bpMode);
                    Row row4 = table.AddRow();
                    row4.Cells[0].AddParagraph("Billing Duration");
                    // Duration is printed as its raw ToString value, with no unit added to the
                    // label.
                    bpDuration = mGlobalData.DefaultMeterConfig.BillingSection.BillingPeriod.Duration.Duration.ToString();
                    row4.Cells[1].AddParagraph(bpDuration);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PrintMeterConfig", " PrintBillingInfoTable " + ex.Message);
            }
        }

        public void PrintPrepayInfo(Section section)
        {

            // This read sits outside the try, so a null anywhere in the chain throws out of the
            // method into PrintData's catch, which then skips every section printed after
            // prepayment.
            NorriLia.Interpretation.ZSep.PrepaymentConfiguration prepayConfig = mGlobalData.DefaultMeterConfig.PrepaymentSection.PrepaymentConfiguration;
            try
            {
                string maxCreLimit, maxVendLimit, ecLimit, lowCreditAlarm, ecThreshold, lowEcAlarm, cutOffValue, cutOffGracePeriod, fcWarningPeriod;
                string endGracePeriod, haltStandCharge, haltStandChargeEcZone, haltDebts, haltDebtsEcZone, creAmount, resetDebt, loadLimitCutOff;
                // Uses the wider 8 cm / 4 cm layout because several labels here are full
                // sentences.
                Table table = CreateTablePrepayInfo(section);
                Row row1 = table.AddRow();
                // The label is built by concatenating the selected currency, so the unit shown
                // comes from SelectedCurrency's ToString.
                row1.Cells[0].AddParagraph("Maximum Credit Limit (" + mGlobalData.SelectedCurrency + ")");
                // Every currency amount in this table is a fixed-point integer scaled by
                // 10^AccountTrailingDigit, e.g. 1000 with 2 digits prints 10. The same divisor
                // applies to each currency row below.
                maxCreLimit = ((decimal)(prepayConfig.MaximumCreditLimit / Math.Pow(10, prepayConfig.AccountTrailingDigit))).ToString();
                row1.Cells[1].AddParagraph(maxCreLimit);

                Row row2 = table.AddRow();
                row2.Cells[0].AddParagraph("Maximum Vend Amount Limit(" + mGlobalData.SelectedCurrency + ")");
                maxVendLimit = ((decimal)(prepayConfig.MaximumVendLimit / Math.Pow(10, prepayConfig.AccountTrailingDigit))).ToString();
                row2.Cells[1].AddParagraph(maxVendLimit);

                Row row3 = table.AddRow();
                row3.Cells[0].AddParagraph("EC Limit(" + mGlobalData.SelectedCurrency + ")");
                ecLimit = ((decimal)(prepayConfig.ECLimit / Math.Pow(10, prepayConfig.AccountTrailingDigit))).ToString();
                row3.Cells[1].AddParagraph(ecLimit);

                Row row4 = table.AddRow();
                row4.Cells[0].AddParagraph("Low Credit Alarm Threshold(" + mGlobalData.SelectedCurrency + ")");
                lowCreditAlarm = ((decimal)(prepayConfig.LowCreditAlarmThreshold / Math.Pow(10, prepayConfig.AccountTrailingDigit))).ToString();
                row4.Cells[1].AddParagraph(lowCreditAlarm);

                Row row5 = table.AddRow();
                row5.Cells[0].AddParagraph("EC Threshold(" + mGlobalData.SelectedCurrency + ")");
                ecThreshold = ((decimal)(prepayConfig.ECThreshold / Math.Pow(10, prepayConfig.AccountTrailingDigit))).ToString();
                row5.Cells[1].AddParagraph(ecThreshold);

                Row row6 = table.AddRow();
                row6.Cells[0].AddParagraph("Low EC Alarm Threshold(" + mGlobalData.SelectedCurrency + ")");
                lowEcAlarm = ((decimal)(prepayConfig.LowECAlarmThreshold / Math.Pow(10, prepayConfig.AccountTrailingDigit))).ToString();
                row6.Cells[1].AddParagraph(lowEcAlarm);

                Row row7 = table.AddRow();
                row7.Cells[0].AddParagraph("Cut Off Value(" + mGlobalData.SelectedCurrency + ")");
                cutOffValue = ((decimal)(prepayConfig.CutOffValue / Math.Pow(10, prepayConfig.AccountTrailingDigit))).ToString();
                row7.Cells[1].AddParagraph(cutOffValue);

                Row row8 = table.AddRow();
                row8.Cells[0].AddParagraph("Cut Off Grace Period (mins)");
                // Period values are printed as whole minutes with no scaling.
                cutOffGracePeriod = ((decimal)prepayConfig.CutOffGracePeriod).ToString();
                row8.Cells[1].AddParagraph(cutOffGracePeriod);

                Row row9 = table.AddRow();
                row9.Cells[0].AddParagraph("Friendly Credit Warning (mins)");
                fcWarningPeriod = ((decimal)prepayConfig.FriendlyCreditWarning).ToString();
                row9.Cells[1].AddParagraph(fcWarningPeriod);

                Row row10 = table.AddRow();
                row10.Cells[0].AddParagraph("FC End Grace Period (mins)");
                // The "FC End Grace Period" row is filled from InterruptSuspendPeriod.
                endGracePeriod = ((decimal)prepayConfig.InterruptSuspendPeriod).ToString();
                row10.Cells[1].AddParagraph(endGracePeriod);

                Row row11 = table.AddRow();
                row11.Cells[0].AddParagraph("Halt standing charge when supply is self disconnected");
                // The four halt rows print through ToString with no mapping, so the cell shows
                // each value's own text form.
                haltStandCharge = prepayConfig.HaltStandingChargeInNoCredit.ToString();
                row11.Cells[1].AddParagraph(haltStandCharge);

                Row row12 = table.AddRow();
                row12.Cells[0].AddParagraph("Halt standing charge in Emergency Credit Zone");
                haltStandChargeEcZone = prepayConfig.HaltStandingChargeInEC.ToString();
                row12.Cells[1].AddParagraph(haltStandChargeEcZone);

                Row row13 = table.AddRow();
                row13.Cells[0].AddParagraph("Halt debt (Time-based) when supply is self disconnected");
                haltDebts = prepayConfig.HaltDebtInNoCredit.ToString();
                row13.Cells[1].AddParagraph(haltDebts);

                Row row14 = table.AddRow();
                row14.Cells[0].AddParagraph("Halt debt (Time-based) in Emergency Credit Zone");
                haltDebtsEcZone = prepayConfig.HaltDebtInEC.ToString();
                row14.Cells[1].AddParagraph(haltDebtsEcZone);

                Row row15 = table.AddRow();
                row15.Cells[0].AddParagraph("Credit Amount(" + mGlobalData.SelectedCurrency + ")");
                creAmount = ((decimal)(prepayConfig.CreditAmount / Math.Pow(10, prepayConfig.AccountTrailingDigit))).ToString();
                row15.Cells[1].AddParagraph(creAmount);

                Row row16 = table.AddRow();
                row16.Cells[0].AddParagraph("Reset Debt Amount");
                // Printed as stored, without the AccountTrailingDigit divisor and without a
                // currency suffix in its label.
                resetDebt = prepayConfig.ResetDebtAmount.ToString();
                row16.Cells[1].AddParagraph(resetDebt);

                Row row17 = table.AddRow();
                row17.Cells[0].AddParagraph("Load Limit in Emergency Credit Zone (kW)");
                // Unlike the currency rows, the load limit is multiplied by
                // 10^DemandScalingFactor, so a negative factor scales it down, e.g. 15 with factor
                // -1 prints 1.5.
                loadLimitCutOff = ((decimal)(prepayConfig.LoadLimitBelowCutOff * Math.Pow(10, prepayConfig.DemandScalingFactor))).ToString();
                row17.Cells[1].AddParagraph(loadLimitCutOff);

                // In price-based meter mode the whole table is shaded; other modes leave it
                // unshaded. The friendly-credit tables repeat this rule.
                if (mGlobalData.DefaultMeterConfig.TariffSection.TariffInfo.MeterMode == NorriLia.Interpretation.ZSep.ZbMeterMode.Prepayment)
                {
                    // Table-level shading colours every cell; it is applied last, so an exception
                    // in any earlier row skips it and leaves the table unshaded.
                    table.Shading.Color = Colors.AliceBlue;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PrintMeterConfig", " PrintPrepayInfoTable " + ex.Message);
            }
        }

        public void PrintFCCalenderInfo(Section section)
        {
            try
            {
                // timeReference starts empty so the switch can leave it unchanged for any
                // reference it does not name.
                string calName;
                string timeReference = string.Empty;
                Table table = CreateTableFieldHeader(section);
                Row row2 = table.AddRow();
                row2.Cells[0].AddParagraph("Calendar Name");
                calName = mGlobalData.DefaultMeterConfig.PrepaymentSection.FcCalendar.CalendarName.ToString();
                row2.Cells[1].AddParagraph(calName);

                // The row2 variable is reused for the second row; the first row already lives in
                // the table, so reassigning it loses nothing.
                row2 = table.AddRow();
                row2.Cells[0].AddParagraph("Time Reference");
                var TimeRef = mGlobalData.DefaultMeterConfig.PrepaymentSection.FcCalendar.TimeReference;
                // Any other time reference leaves the cell as an empty string.
                switch (TimeRef)
                {

                    case NorriLia.Interpretation.ZSep.ZbTimeReference.StandardTime:
                        timeReference = "Standard Time";
                        break;

                    case NorriLia.Interpretation.ZSep.ZbTimeReference.LocalTime:
                        // LocalTime is printed as "DST", not as "Local Time".
                        timeReference = "DST";
                        break;
                }
                row2.Cells[1].AddParagraph(timeReference);

                // Same Prepayment meter-mode check as PrintPrepayInfo, so all friendly-credit
                // tables share one colour rule.
                if (mGlobalData.DefaultMeterConfig.TariffSection.TariffInfo.MeterMode == NorriLia.Interpretation.ZSep.ZbMeterMode.Prepayment)
                {
                    table.Shading.Color = Colors.AliceBlue;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PrintMeterConfig", " PrintSupplierInfoTable " + ex.Message);
            }

        }

        public void PrintFCDayDefInfo(Section section)
        {
            try
            {
                string fcSwStartTime;
                Row row2;
                // Despite the variable name, the table comes from CreateTableFCDayDef, which has
                // the three friendly-credit columns.
                Table tableTOUDayDef = CreateTableFCDayDef(section);
                // Only the outer FcDays object is null-checked; the inner FcDays collection and
                // each day's FcSwitches are dereferenced directly.
                if (mGlobalData.DefaultMeterConfig.PrepaymentSection.FcDays != null)
                {
                    // Days are sorted by DayId so the printout order does not depend on the stored
                    // order.
                    foreach (NorriLia.Interpretation.ZSep.FcDay fcDay in mGlobalData.DefaultMeterConfig.PrepaymentSection.FcDays.FcDays.OrderBy(f => f.DayId).ToArray())
                    {
                        row2 = tableTOUDayDef.AddRow();
                        row2.Cells[0].AddParagraph(fcDay.DayId.ToString());
                        // Each switch of a day takes its own row; only the first row carries the
                        // DayId, and later rows leave cell 0 blank.
                        for (int swCount = 0; swCount < fcDay.FcSwitches.Length; swCount++)
                        {
                            if (swCount != 0)
                            {
                                // Extra rows for the same day are added without writing cell 0, so
                                // the day ID appears once at the top of its group.
                                row2 = tableTOUDayDef.AddRow();

                            }
                            // Clearing the bottom border on all but the last switch row makes the
                            // DayId cell read as one block spanning the day's rows. A day with no
                            // switches keeps just the ID row.
                            if (swCount != (fcDay.FcSwitches.Length - 1))
                            {
                                row2.Cells[0].Borders.Bottom.Clear();
                            }

                            // Start time is shown as zero-padded HH:mm, e.g. 7:05 becomes "07:05".
                            fcSwStartTime = fcDay.FcSwitches[swCount].StartTime.Hour.ToString("D2") + ":" + fcDay.FcSwitches[swCount].StartTime.Minute.ToString("D2").ToString();
                            row2.Cells[1].AddParagraph(fcSwStartTime.ToString());
                            // The friendly-credit flag prints through ToString, so the cell shows
                            // its text form, such as True or False for a bool.
                            row2.Cells[2].AddParagraph(fcDay.FcSwitches[swCount].EnableFc.ToString());


                        }
                    }
                }
                // Shading runs after the loop, so a null inner collection throws past it and the
                // table stays unshaded.
                if (mGlobalData.DefaultMeterConfig.TariffSection.TariffInfo.MeterMode == NorriLia.Interpretation.ZSep.ZbMeterMode.Prepayment)
                {
                    tableTOUDayDef.Shading.Color = Colors.AliceBlue;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PrintMeterConfig", " PrintFCDayDefInfo " + ex.Message);
            }
        }


        public void PrintFCWeekDefInfo(Section section)
        {
            try
            {
                Row row2;
                // Reuses the TOU week-table factory, whose eight weekday columns match the Week
                // fields filled below.
                Table tableTOUWeekDef = CreateTableTOUWeekDef(section);
                // When Weeks is null the table keeps only its yellow header row, and shading is
                // still applied below.
                if (mGlobalData.DefaultMeterConfig.PrepaymentSection.FcCalendar.Weeks != null)
                {
                    // Weeks are sorted by WeekId; seasons and special days below keep their stored
                    // order and are numbered by position instead.
                    foreach (NorriLia.Interpretation.ZSep.Week week in mGlobalData.DefaultMeterConfig.PrepaymentSection.FcCalendar.Weeks.OrderBy(f => f.WeekId).ToArray())
                    {
                        row2 = tableTOUWeekDef.AddRow();
                        // Each week produces exactly one row: its WeekId followed by the seven day
                        // IDs from Monday to Sunday.
                        row2.Cells[0].AddParagraph(week.WeekId.ToString());

                        row2.Cells[1].AddParagraph(week.MondayId.ToString());
                        row2.Cells[2].AddParagraph(week.TuesdayId.ToString());
                        row2.Cells[3].AddParagraph(week.WednesdayId.ToString());
                        row2.Cells[4].AddParagraph(week.ThursdayId.ToString());
                        row2.Cells[5].AddParagraph(week.FridayId.ToString());
                        row2.Cells[6].AddParagraph(week.SaturdayId.ToString());
                        row2.Cells[7].AddParagraph(week.SundayId.ToString());
                    }
                }
                if (mGlobalData.DefaultMeterConfig.TariffSection.TariffInfo.MeterMode == NorriLia.Interpretation.ZSep.ZbMeterMode.Prepayment)
                {
                    tableTOUWeekDef.Shading.Color = Colors.AliceBlue;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PrintMeterConfig", " PrintFCWeekDefInfo " + ex.Message);
            }
        }

        public void PrintFCSeasonDefInfo(Section section)
        {
            try
            {
                DateTime seasonDate;
                // Counter starts at 1 and goes up once per season, independent of the season's own
                // fields.
                int seasonnumber = 1;

                Table tableTOUSeasonDef = CreateTableTOUSeasonDef(section);
                if (mGlobalData.DefaultMeterConfig.PrepaymentSection.FcCalendar.Seasons != null)
                {
                    // Season numbers are 1-based positions in the list, not an ID stored on the
                    // season.
                    foreach (NorriLia.Interpretation.ZSep.Season season in mGlobalData.DefaultMeterConfig.PrepaymentSection.FcCalendar.Seasons.ToArray())
                    {
                        Row row2 = tableTOUSeasonDef.AddRow();
                        row2.Cells[0].AddParagraph((seasonnumber++).ToString());

                        // A year of 0 or 0xffff marks a date with no fixed year; 2000 is
                        // substituted only so DateTime can be built, and the format omits the
                        // year. 2000 is a leap year, so a 29 February start date still constructs.
                        seasonDate = new DateTime(season.StartDate.Year == 0 || season.StartDate.Year == 0xffff ? 2000 : season.StartDate.Year, season.StartDate.Month, season.StartDate.Day);
                        // "dd MMMM" gives a two-digit day and the full month name in the current
                        // culture, with no year.
                        row2.Cells[1].AddParagraph(seasonDate.ToString("dd MMMM"));
                        // Cell 2 holds the week ID the season points to, the same ID shown in the
                        // week table's first column.
                        row2.Cells[2].AddParagraph(season.WeekId.ToString());
                    }
                }
                if (mGlobalData.DefaultMeterConfig.TariffSection.TariffInfo.MeterMode == NorriLia.Interpretation.ZSep.ZbMeterMode.Prepayment)
                {
                    tableTOUSeasonDef.Shading.Color = Colors.AliceBlue;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PrintMeterConfig", " PrintFCSeasonDefInfo " + ex.Message);
            }
        }


        public void PrintFCSpDaysInfo(Section section)
        {
            try
            {
                DateTime spDate;
                // Numbered by position from 1, like seasons, not by any ID stored on the special
                // day.
                int rowno = 1;

                Table tableTOUSpDays = CreateTableTOUSpDays(section);
                // Special days are read from FcDaySection, not from the prepayment calendar used
                // by the other friendly-credit tables.
                if (mGlobalData.DefaultMeterConfig.FcDaySection.SpecialDays != null)
                {
                    // Like the other friendly-credit tables, the special days are drawn in stored
                    // order, not sorted by DayId.
                    foreach (NorriLia.Interpretation.ZSep.SpecialDay specialDay in mGlobalData.DefaultMeterConfig.FcDaySection.SpecialDays.SpecialDays.ToArray())
                    {
                        Row row2 = tableTOUSpDays.AddRow();
                        row2.Cells[0].AddParagraph(rowno++.ToString());
                        // Same year substitution as for seasons; the year check below decides both
                        // the recurrence flag and whether the year is printed.
                        spDate = new DateTime(specialDay.Date.Year == 0 || specialDay.Date.Year == 0xffff ? 2000 : specialDay.Date.Year, specialDay.Date.Month, specialDay.Date.Day);
                        // A wildcard year means the special day repeats every year, so it prints
                        // "True" and day-month only; a real year prints "False" and the full date.
                        if (specialDay.Date.Year == 0 || specialDay.Date.Year == 0xffff)
                        {
                            row2.Cells[1].AddParagraph("True");
                            // "dd-MMMM" prints day and full month name with no year, which suits a
                            // day that recurs every year.
                            row2.Cells[2].AddParagraph(spDate.ToString("dd-MMMM"));
                        }
                        else
                        {
                            row2.Cells[1].AddParagraph("False");
                            // "dd-MMM-yyyy" prints day, abbreviated month and four-digit year for
                            // a one-off special day.
                            row2.Cells[2].AddParagraph(spDate.ToString("dd-MMM-yyyy"));
                        }
                        // The last column links the special day to a day definition by its DayId.
                        row2.Cells[3].AddParagraph(specialDay.DayId.ToString());
                    }
                }
                if (mGlobalData.DefaultMeterConfig.TariffSection.TariffInfo.MeterMode == NorriLia.Interpretation.ZSep.ZbMeterMode.Prepayment)
                {
                    tableTOUSpDays.Shading.Color = Colors.AliceBlue;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PrintMeterConfig", " PrintFCSpDaysInfo " + ex.Message);
            }
        }

        /// <summary>
        /// PrintData calls this only when MeterConfig is null and selectedproducttype equals 2; all
        /// three rows are shaded AliceBlue.
        /// </summary>
        public void PrintCVCFInfo(Section section)
        {
            try
            {
                Table table = CreateTableFieldHeader(section);

                Row row2 = table.AddRow();
                row2.Cells[0].AddParagraph("Calorific Value");
                // Calorific value and conversion factor each carry their own trailing-digit count,
                // so each divides by its own power of ten.
                string cv = ((decimal)(mGlobalData.DefaultMeterConfig.GasMeterSection.CalorificValueConfig.CalorificValue / Math.Pow(10, mGlobalData.DefaultMeterConfig.GasMeterSection.CalorificValueConfig.TrailingDigit))).ToString();
                row2.Cells[1].AddParagraph(cv);
                row2.Shading.Color = Colors.AliceBlue;
                Row row3 = table.AddRow();
                row3.Cells[0].AddParagraph("Calorific Unit");
                // The unit goes through GetCalorificValueUnitString for its display text; ToString
                // then turns whatever the helper returns into a string.
                string cvUnit = NorriLiaMeters.Common.SharedFunctions.CommonLibrary.GetCalorificValueUnitString((mGlobalData.DefaultMeterConfig.GasMeterSection.CalorificValueConfig.CalorificValueUnit)).ToString();
                row3.Cells[1].AddParagraph(cvUnit);
                row3.Shading.Color = Colors.AliceBlue;
                Row row4 = table.AddRow();
                row4.Cells[0].AddParagraph("Conversion Factor");
                // Example: ConversionFactor 102264 with TrailingDigit 5 prints 1.02264.
                string cf = ((decimal)(mGlobalData.DefaultMeterConfig.GasMeterSection.ConversionFactorConfig.ConversionFactor / Math.Pow(10, mGlobalData.DefaultMeterConfig.GasMeterSection.ConversionFactorConfig.TrailingDigit))).ToString();
                row4.Cells[1].AddParagraph(cf);
                row4.Shading.Color = Colors.AliceBlue;

            }
            catch (Exception ex)
            {
                Logger.Log("PrintMeterConfig", " PrintCVCFInfoTable " + ex.Message);
            }
        }

        public void PrintCO2Info(Section section)
        {
            try
            {
                string co2Import, co2ImpUnit, co2Export, co2ExpUnit;
                // The table is created first, so even on the early return below an empty bordered
                // table stays in the section under its heading.
                Table table = CreateTableFieldHeader(section);
                NorriLia.Interpretation.ZSep.CO2Information co2ImpInfo = mGlobalData.DefaultMeterConfig.CO2Section.ImportCO2Info;
                NorriLia.Interpretation.ZSep.CO2Information co2ExpInfo = mGlobalData.DefaultMeterConfig.CO2Section.ExportCO2Info;

                // Read once and reused for both row groups below.
                var tariffType = mGlobalData.DefaultMeterConfig.TariffSection.TariffInfo.TariffType;

                // The tariff type and CO2 sections are read above before this check, so a null
                // DefaultMeterConfig would already have thrown into the catch; this check
                // therefore only guards the CO2 rows. On return the table stays in the section
                // with no rows.
                if ((mGlobalData.DefaultMeterConfig == null) || (mGlobalData.DefaultMeterConfig.CO2Section == null))
                {
                    return;
                }

                // Import CO2 rows appear for import and hybrid tariffs, export rows for export and
                // hybrid, so a hybrid tariff gets all four rows and any other tariff type gets an
                // empty table.
                if ((tariffType == NorriLia.Interpretation.ZSep.ZbTariffType.Import) ||
                    (tariffType == NorriLia.Interpretation.ZSep.ZbTariffType.ImportExport))
                {
                    Row row2 = table.AddRow();
                    row2.Cells[0].AddParagraph("CO2 Value Import");
                    // Example: CO2Value 233 with TrailingDigit 3 prints 0.233.
                    co2Import = ((decimal)(co2ImpInfo.CO2Value / Math.Pow(10, co2ImpInfo.TrailingDigit))).ToString();
                    row2.Cells[1].AddParagraph(co2Import);
                    row2.Shading.Color = Colors.AliceBlue;
                    Row row3 = table.AddRow();
                    row3.Cells[0].AddParagraph("CO2 Unit Import");
                    // The unit string comes from GetCO2UnitString; import and export each use
                    // their own unit field.
                    co2ImpUnit = NorriLiaMeters.Common.SharedFunctions.CommonLibrary.GetCO2UnitString(co2ImpInfo.Unit).ToString();
                    row3.Cells[1].AddParagraph(co2ImpUnit);
                    row3.Shading.Color = Colors.AliceBlue;
                }
                if ((tariffType == NorriLia.Interpretation.ZSep.ZbTariffType.Export) ||
                    (tariffType == NorriLia.Interpretation.ZSep.ZbTariffType.ImportExport))
                {
                    Row row4 = table.AddRow();
                    row4.Cells[0].AddParagraph("CO2 Value Export");
                    // Export values use the export block's own trailing-digit count, so the two
                    // values may be scaled differently.
                    co2Export = ((decimal)(co2ExpInfo.CO2Value / Math.Pow(10, co2ExpInfo.TrailingDigit))).ToString();
                    row4.Cells[1].AddParagraph(co2Export);
                    row4.Shading.Color = Colors.AliceBlue;
                    Row row5 = table.AddRow();
                    row5.Cells[0].AddParagraph("CO2 Unit Export");
                    co2ExpUnit = NorriLiaMeters.Common.SharedFunctions.CommonLibrary.GetCO2UnitString(co2ExpInfo.Unit).ToString();
                    row5.Cells[1].AddParagraph(co2ExpUnit);
                    row5.Shading.Color = Colors.AliceBlue;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PrintMeterConfig", " PrintCO2InfoTable " + ex.Message);
            }
        }

        public void PrintGenSDCInfo(Section section)
        {
            try
            {
                // One shaded row; the supply-control value is turned into display text through
                // GetSupplyConnControlString.
                Table table = CreateTableFieldHeader(section);
                Row row2 = table.AddRow();
                row2.Cells[0].AddParagraph("Supply Disconnection Control");
                string ss = NorriLiaMeters.Common.SharedFunctions.CommonLibrary.GetSupplyConnControlString(mGlobalData.DefaultMeterConfig.GeneralSection.SupplyControlInfo.SupplyControl).ToString();
                row2.Cells[1].AddParagraph(ss);
                row2.Shading.Color = Colors.AliceBlue;
            }
            catch (Exception ex)
            {
                Logger.Log("PrintMeterConfig", " PrintGenSDCInfoTable " + ex.Message);
            }
        }

        /// <summary>
        /// Loads global data for the product key, or falls back to a new GlobalData when it is
        /// absent, then writes each subsection as a heading, a table and a spacer paragraph. Each
        /// Print method catches its own errors, so one failing table does not stop the ones after
        /// it.
        /// </summary>
        void NorriLiaMeters.Common.SharedFunctions.IPrintConfiguration.PrintData(Section PdfSection)
        {
            try
            {
                // The dictionary is checked first so a missing product key falls back to a new
                // GlobalData instead of throwing KeyNotFoundException.
                if (iCredit450.Classes.GlobalDataInfo.GlobalDataDic.ContainsKey(iCredit450.Classes.GlobalDataInfo.ProductInfoKey))
                {
                    mGlobalData = iCredit450.Classes.GlobalDataInfo.GlobalDataDic[iCredit450.Classes.GlobalDataInfo.ProductInfoKey];
                }
                else
                {
                    // The fallback instance is stored in mGlobalData, so every Print method below
                    // reads from it exactly as from a loaded one.
                    mGlobalData = new iCredit450.Classes.GlobalData();
                }

                // Sections appear in the PDF in the order of these calls, because each helper adds
                // its heading and table to the end of the section.
                CreateSubSectionHeader("Supplier Information", PdfSection);
                PrintSupplierInfo(PdfSection);
                // Closing spacer after each table; together with the one inside
                // CreateSubSectionHeader it frames every block with blank paragraphs.
                PdfSection.AddParagraph();

                CreateSubSectionHeader("Tariff Information", PdfSection);
                PrintTariffInfo(PdfSection);
                PdfSection.AddParagraph();

                // The import tariff scheme section is printed only for import and hybrid tariff
                // types.
                if ((mGlobalData.DefaultMeterConfig.TariffSection.TariffInfo.TariffType == NorriLia.Interpretation.ZSep.ZbTariffType.Import) ||
                    (mGlobalData.DefaultMeterConfig.TariffSection.TariffInfo.TariffType == NorriLia.Interpretation.ZSep.ZbTariffType.ImportExport))
                {
                    CreateSubSectionHeader("Tariff Scheme - Import", PdfSection);
                    PrintTariffSchemeImpInfo(PdfSection);
                    PdfSection.AddParagraph();
                }
                // Gas CV/CF and CO2 sections print only when MeterConfig is null; CV/CF also
                // requires selectedproducttype 2.
                if (mGlobalData.MeterConfig == null)
                {
                    // Inside the null-MeterConfig branch the CO2 block always prints; only the
                    // CV/CF block also depends on the product-type value.
                    if (mGlobalData.selectedproducttype == 2)
                    {
                        CreateSubSectionHeader("Gas Meter CV/CF Information", PdfSection);
                        PrintCVCFInfo(PdfSection);
                        PdfSection.AddParagraph();
                    }

                    CreateSubSectionHeader("CO2 Information", PdfSection);
                    PrintCO2Info(PdfSection);
                    PdfSection.AddParagraph();
                }


                // Printed for every configuration, between the optional tariff, gas and CO2 blocks
                // and the prepayment group.
                CreateSubSectionHeader("General Supply Disconnection Control", PdfSection);
                PrintGenSDCInfo(PdfSection);
                PdfSection.AddParagraph();


                // Prepayment and friendly-credit sections need the default-config flag set.
                if (iCredit450.Classes.GlobalDataInfo.blnSetDefaultConfig)
                {
                    // The six prepayment and friendly-credit blocks always print together in this
                    // order once the flag is set.
                    CreateSubSectionHeader("Prepayment Information", PdfSection);
                    PrintPrepayInfo(PdfSection);
                    PdfSection.AddParagraph();

                    CreateSubSectionHeader("Friendly Credit Calendar Information", PdfSection);
                    PrintFCCalenderInfo(PdfSection);
                    PdfSection.AddParagraph();

                    CreateSubSectionHeader("Friendly Credit Day Definitions", PdfSection);
                    PrintFCDayDefInfo(PdfSection);
                    PdfSection.AddParagraph();

                    CreateSubSectionHeader("Friendly Credit Week Definitions", PdfSection);
                    PrintFCWeekDefInfo(PdfSection);
                    PdfSection.AddParagraph();

                    CreateSubSectionHeader("Friendly Credit Season Definitions", PdfSection);
                    PrintFCSeasonDefInfo(PdfSection);
                    PdfSection.AddParagraph();

                    CreateSubSectionHeader("Friendly Credit Special Days", PdfSection);
                    PrintFCSpDaysInfo(PdfSection);
                    PdfSection.AddParagraph();
                }



            }
            catch (Exception ex)
            {
                // Reached only by failures outside the Print methods' own try blocks, such as the
                // dictionary lookup, the tariff-type check or the prepayConfig read in
                // PrintPrepayInfo; any section not yet written is then left out.
                Logger.Log("PrintMeterConfig", "PrintData " + ex.Message);
            }
        }
    }
}
