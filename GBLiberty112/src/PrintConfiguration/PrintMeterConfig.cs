/*
 * Builds a printable report of the stored meter tariff configurations in the shared GlobalData as
 * MigraDoc tables in one PDF section. PrintData is the entry point. It picks the GlobalData for
 * the product key, writes a summary table with one row per tariff, then writes each tariff as a
 * fixed sequence of headings and Print calls chosen by tariff type, charging scheme, element count
 * and product type. The private CreateTable helpers add a table with its columns and, for most, a
 * light-yellow heading row, and the Print methods append data rows. Three tier-name dictionaries
 * pass tier labels from the price sections to the TOU day sections.
 */
using System;
using System.Collections.Generic;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using NorriLiaMeters.Common.SharedFunctions;
using NorriLia.Interpretation.ZSep;
using ZSep = NorriLia.Interpretation.ZSep;
using GBLiberty112.Classes;
using NorriLiaMeters.Common.DataOperation;
using System.Linq;
using Spark.Extensions;
namespace GBLiberty112.PrintConfiguration
{
    /// <summary>
    /// Builds the printable tariff-configuration report: one summary table covering every stored
    /// tariff, then a block of sections per tariff. Each Print method catches and logs its own
    /// exceptions, so a failure in one section leaves the sections after it in the report.
    /// </summary>
    public class PrintMeterConfig : IPrintConfiguration
    {
        #region <Private Member>
        /// <summary>
        /// Set at the start of PrintData. Every other member reads it, so none of them may run
        /// before PrintData has assigned it.
        /// </summary>
        GlobalData mGlobalData;
        /// <summary>
        /// Import element 1 tier names, keyed by tier index + 1. Filled by PrintHybridImpInfo or
        /// PrintTOUImpInfo and read later by the TOU day tables, so the price tables must be
        /// printed before the day definitions.
        /// </summary>
        Dictionary<int, string> importTierIndexName;
        /// <summary>
        /// Export element 1 tier names, keyed by tier index + 1. Filled by PrintHybridExpInfo or
        /// PrintTOUExpInfo before the TOU day tables read it.
        /// </summary>
        Dictionary<int, string> exportTierIndexName;
        /// <summary>
        /// Import element 2 tier names, keyed by tier index + 1. Filled only by PrintTOUImpE2Info.
        /// </summary>
        Dictionary<int, string> importTierIndexNameE2;
        private DataFilter ObjDataFilter;
        #endregion
        #region Create standard tables Supply header, Tariff and Credit tariff

        /// <summary>
        /// Creates the standard table for displaying header
        /// </summary>
        /// <param name="section">The section in which table needs to insert</param>
        /// <returns>Returns created table</returns>
        private Table CreateTableFieldHeader(Section section)
        {
            // Callers write a label into cell 0 and a value into cell 1 of each row they add,
            // because this helper adds no heading row. If AddTable throws, the exception is logged
            // and null is returned, so the caller's first AddRow then throws inside the caller's
            // own try block and is logged there instead. If AddColumn throws later, the table is
            // returned with fewer columns, and writing to cell 1 then fails in the caller.
            Table table = null;
            try
            {
                table = section.AddTable();
                table.Borders.Width = 0.75;

                // The two 6 cm columns add up to 12 cm, the same width as the one-column section
                // headings. The label and value tables therefore line up with the heading above
                // them.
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
        /// True only when the selected product name, trimmed and upper-cased, equals "LIBERTY 114".
        /// It decides whether the TOU day tables get a second aux-switch column.
        /// </summary>
        private bool IsAuxSwitch2Enabled
        {
            get
            {
                // Each read stores a new DataFilter in the field and compares the product name
                // again. Nothing is cached, so the day-table printers re-evaluate it once per
                // switch row. The name is upper-cased and trimmed before the comparison, so "
                // liberty 114 " becomes "LIBERTY 114" and returns true, while "LIBERTY 112"
                // returns false. mGlobalData must be assigned first, and a null product name makes
                // ToUpper throw, which the calling method's catch then logs.
                ObjDataFilter = new DataFilter();
                if (mGlobalData.selectedproductname.ToUpper().Trim() == "LIBERTY 114")
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// Block-only price table: block number, threshold and price. The price heading shows cents
        /// for EUR and pence for every other currency code.
        /// </summary>
        private Table CreateTableBlockOnly(Section section)
        {
            // The three 4 cm columns add up to 12 cm. Only the heading row is added here.
            // PrintBlockOnlyImpInfo and PrintBlockOnlyExpInfo then append one row per block,
            // writing the block number, the threshold in kWh or "Last Block", and the price into
            // cells 0, 1 and 2 in that order.
            Table table = null;
            try
            {
                table = section.AddTable();
                table.Borders.Width = 0.75;

                Column column = table.AddColumn(Unit.FromCentimeter(4));
                column.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(Unit.FromCentimeter(4));
                column.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(Unit.FromCentimeter(4));
                column.Format.Alignment = ParagraphAlignment.Justify;

                // The heading row is the table's first row. Every data row added later comes after
                // it, so the yellow band stays at the top however many blocks follow.
                Row row = table.AddRow();

                row.Shading.Color = Colors.LightYellow;

                Cell cell;
                cell = row.Cells[0];
                cell.AddParagraph("Block No.");
                cell = row.Cells[1];
                cell.AddParagraph("Threshold (Kwh)");
                cell = row.Cells[2];
                // The price unit comes from CurrConfig.CCode, a different field from the
                // SelectedCurrency value printed in the Currency Information section. Any code
                // other than Euro produces the "Price(p)" heading, not only one particular
                // non-euro currency.
                if (mGlobalData.CurrConfig.CCode == ZbCurrencyCode.Euro)
                {
                    cell.AddParagraph("Price(c)");
                }
                else
                {
                    cell.AddParagraph("Price(p)");
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PrintMeterConfig", " CreateTableBlockOnly " + ex.Message);
            }
            return table;
        }

        /// <summary>
        /// Five-column hybrid table. Each tier occupies one row per block, and the tier label and
        /// summation flag appear only on the tier's first row.
        /// </summary>
        private Table CreateTableHybrid(Section section)
        {
            // The five 2.4 cm columns add up to 12 cm. They match the cell indexes 0 to 4 that the
            // hybrid printers write: tier label, summation flag, block number, threshold and
            // price. A hybrid printer writing a sixth cell would throw, because a row has only as
            // many cells as the table has columns.
            Table table = null;
            try
            {
                table = section.AddTable();
                table.Borders.Width = 0.75;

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

                Row row = table.AddRow();
                row.Shading.Color = Colors.LightYellow;
                Cell cell = row.Cells[0];
                cell.AddParagraph("Tier Label");
                cell = row.Cells[1];
                cell.AddParagraph("Is Summation");
                cell = row.Cells[2];
                cell.AddParagraph("Block No.");
                cell = row.Cells[3];
                cell.AddParagraph("Threshold (Kwh)");
                cell = row.Cells[4];
                if (mGlobalData.CurrConfig.CCode == ZbCurrencyCode.Euro)
                {
                    cell.AddParagraph("Price(c)");
                }
                else
                {
                    cell.AddParagraph("Price(p)");
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PrintMeterConfig", " CreateTableHybrid " + ex.Message);
            }
            return table;
        }

        /// <summary>
        /// Tier label and price. The price unit in the heading follows the currency, as in the
        /// block tables.
        /// </summary>
        private Table CreateTableTOU(Section section)
        {
            // Reused for the import element 1, export element 1 and import element 2 tier tables.
            // The TOU printers add one row per tier label, with the label in cell 0 and the price
            // divided by 1000 in cell 1, so only these two cells are ever written.
            Table table = null;
            try
            {
                table = section.AddTable();
                table.Borders.Width = 0.75;

                Column column = table.AddColumn(Unit.FromCentimeter(6));
                column.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(Unit.FromCentimeter(6));
                column.Format.Alignment = ParagraphAlignment.Justify;

                Row row = table.AddRow();

                row.Shading.Color = Colors.LightYellow;
                Cell cell = row.Cells[0];
                cell.AddParagraph("Tier Label");
                cell = row.Cells[1];
                
                if (mGlobalData.CurrConfig.CCode == ZbCurrencyCode.Euro)
                {
                    cell.AddParagraph("Price(c)");
                }
                else
                {
                    cell.AddParagraph("Price(p)");
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PrintMeterConfig", " CreateTableTOU " + ex.Message);
            }
            return table;
        }

        /// <summary>
        /// The number of columns added here must match the cells PrintTOUDayDefInfo writes for the
        /// same tariff type and aux options. Writing to a cell index past the column count throws,
        /// and the caller then logs it and skips the rest of the table.
        /// </summary>
        private Table CreateTableTOUDayDef(Section section, int tariffIndex)
        {
            // Every branch reads TariffInfo of MeterConfig[tariffIndex], so tariffIndex must be
            // valid for MeterConfig or the first check throws and null is returned. For a tariff
            // type other than Import, Export or ImportExport, neither branch adds columns. The
            // table then ends with only the Day ID and Start Time columns, 4.5 cm wide in total,
            // and the heading writes only those two cells.
            Table table = null;
            try
            {
                table = section.AddTable();
                table.Borders.Width = 0.75;

                Column column = table.AddColumn(Unit.FromCentimeter(2.25));
                column.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(Unit.FromCentimeter(2.25));
                column.Format.Alignment = ParagraphAlignment.Justify;

                // Import or Export alone uses one tier column, plus one or two aux columns. The
                // widths are chosen so each row totals 12 cm, for example 2.25 + 2.25 + 3.75 +
                // 3.75.
                if (mGlobalData.MeterConfig[tariffIndex].TariffSection.TariffInfo.TariffType == NorriLia.Interpretation.ZSep.ZbTariffType.Export || mGlobalData.MeterConfig[tariffIndex].TariffSection.TariffInfo.TariffType == NorriLia.Interpretation.ZSep.ZbTariffType.Import)
                {
                    if (mGlobalData.MeterConfig[tariffIndex].TariffSection.TariffInfo.AuxSwitchingOption != NorriLia.Interpretation.ZSep.ZbAuxSwitchingOption.None)
                    {
                        if (!IsAuxSwitch2Enabled)
                        {
                            // Without the second aux switch, the two extra columns hold the tier
                            // and Aux Switch 1. Import or Export with aux switching therefore gets
                            // four columns, cell indexes 0 to 3, and writing cell 4 would throw.
                            table.AddColumn(Unit.FromCentimeter(3.75));
                            column.Format.Alignment = ParagraphAlignment.Justify;

                            table.AddColumn(Unit.FromCentimeter(3.75));
                            column.Format.Alignment = ParagraphAlignment.Justify;
                        }
                        else
                        {
                            // With the second aux switch, three columns follow the two fixed ones:
                            // tier, Aux Switch 1 and Aux Switch 2, which makes cell index 4 exist.
                            // The widths still add up to 12 cm: 2.25 + 2.25 + 2.5 + 2.5 + 2.5.
                            table.AddColumn(Unit.FromCentimeter(2.5));
                            column.Format.Alignment = ParagraphAlignment.Justify;

                            table.AddColumn(Unit.FromCentimeter(2.5));
                            column.Format.Alignment = ParagraphAlignment.Justify;

                            table.AddColumn(Unit.FromCentimeter(2.5));
                            column.Format.Alignment = ParagraphAlignment.Justify;
                        }
                    }
                    else
                    {
                        // With no aux switching, one wide column holds the tier name. 2.25 + 2.25
                        // + 7.5 gives 12 cm, and each row has three cells.
                        table.AddColumn(Unit.FromCentimeter(7.5));
                        column.Format.Alignment = ParagraphAlignment.Justify;
                    }
                }
                // ImportExport needs both an import and an export tier column, plus the aux
                // columns.
                if (mGlobalData.MeterConfig[tariffIndex].TariffSection.TariffInfo.TariffType == NorriLia.Interpretation.ZSep.ZbTariffType.ImportExport)
                {
                    if (mGlobalData.MeterConfig[tariffIndex].TariffSection.TariffInfo.AuxSwitchingOption != NorriLia.Interpretation.ZSep.ZbAuxSwitchingOption.None)
                    {

                        if (!IsAuxSwitch2Enabled)
                        {
                            // ImportExport with aux switching but without the second switch gets
                            // import tier, export tier and Aux Switch 1. That is five columns,
                            // indexes 0 to 4, and 2.25 + 2.25 + 2.5 × 3 = 12 cm.
                            table.AddColumn(Unit.FromCentimeter(2.5));
                            column.Format.Alignment = ParagraphAlignment.Justify;

                            table.AddColumn(Unit.FromCentimeter(2.5));
                            column.Format.Alignment = ParagraphAlignment.Justify;

                            table.AddColumn(Unit.FromCentimeter(2.5));
                            column.Format.Alignment = ParagraphAlignment.Justify;
                        }
                        else
                        {
                            // ImportExport with both aux switches needs six columns, so the
                            // highest cell index is 5. The widths are 2.25 + 2.25 + 1.5 + 2 + 2 +
                            // 2 = 12 cm.
                            table.AddColumn(Unit.FromCentimeter(1.5));
                            column.Format.Alignment = ParagraphAlignment.Justify;

                            table.AddColumn(Unit.FromCentimeter(2));
                            column.Format.Alignment = ParagraphAlignment.Justify;

                            table.AddColumn(Unit.FromCentimeter(2));
                            column.Format.Alignment = ParagraphAlignment.Justify;

                            table.AddColumn(Unit.FromCentimeter(2));
                            column.Format.Alignment = ParagraphAlignment.Justify;

                        }

                    }
                    else
                    {
                        // ImportExport without aux switching adds one import and one export tier
                        // column, four columns in all. 2.25 + 2.25 + 3.75 + 3.75 = 12 cm.
                        table.AddColumn(Unit.FromCentimeter(3.75));
                        column.Format.Alignment = ParagraphAlignment.Justify;

                        table.AddColumn(Unit.FromCentimeter(3.75));
                        column.Format.Alignment = ParagraphAlignment.Justify;
                    }
                }
                // The heading cells follow the same branches as the columns above, so the cell
                // indexes stay within the columns added.
                Row row = table.AddRow();

                row.Shading.Color = Colors.LightYellow;

                // Worked trace: for an Import tariff with aux switching on a product whose name is
                // not LIBERTY 114, the heading writes cells 0 to 3, matching the four columns
                // added above. On LIBERTY 114, the fifth column and the Aux Switch 2 heading
                // appear together, because both read the same property.
                row.Cells[0].AddParagraph("Day ID");
                row.Cells[1].AddParagraph("Start Time");
                if (mGlobalData.MeterConfig[tariffIndex].TariffSection.TariffInfo.TariffType == NorriLia.Interpretation.ZSep.ZbTariffType.Import)
                {
                    row.Cells[2].AddParagraph("Import Tier E1");
                    if (mGlobalData.MeterConfig[tariffIndex].TariffSection.TariffInfo.AuxSwitchingOption != NorriLia.Interpretation.ZSep.ZbAuxSwitchingOption.None)
                    {
                        row.Cells[3].AddParagraph("Aux Switch 1");
                        if (IsAuxSwitch2Enabled)
                        {
                            row.Cells[4].AddParagraph("Aux Switch 2");
                        }
                    }
                }
                if (mGlobalData.MeterConfig[tariffIndex].TariffSection.TariffInfo.TariffType == NorriLia.Interpretation.ZSep.ZbTariffType.Export)
                {
                    row.Cells[2].AddParagraph("Export Tier E1");
                    if (mGlobalData.MeterConfig[tariffIndex].TariffSection.TariffInfo.AuxSwitchingOption != NorriLia.Interpretation.ZSep.ZbAuxSwitchingOption.None)
                    {
                        row.Cells[3].AddParagraph("Aux Switch 1");
                        if (IsAuxSwitch2Enabled)
                        {
                            row.Cells[4].AddParagraph("Aux Switch 2");
                        }
                    }
                }
                if (mGlobalData.MeterConfig[tariffIndex].TariffSection.TariffInfo.TariffType == NorriLia.Interpretation.ZSep.ZbTariffType.ImportExport)
                {
                    row.Cells[2].AddParagraph("Import Tier E1");
                    row.Cells[3].AddParagraph("Export Tier E1");
                    if (mGlobalData.MeterConfig[tariffIndex].TariffSection.TariffInfo.AuxSwitchingOption != NorriLia.Interpretation.ZSep.ZbAuxSwitchingOption.None)
                    {
                        row.Cells[4].AddParagraph("Aux Switch 1");
                        if (IsAuxSwitch2Enabled)
                        {
                            row.Cells[5].AddParagraph("Aux Switch 2");
                        }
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
        /// Twin-element version of the day table. It has one extra tier column for import element
        /// 2, so every aux column moves one index to the right compared with CreateTableTOUDayDef.
        /// </summary>
        private Table CreateTableTOUDayDefMultiElement(Section section, int tariffIndex)
        {
            // The column widths of each branch again add up to 12 cm. For example, Import with
            // both aux switches gives 1.25 + 1.75 + 2.5 + 2.5 + 2 + 2. The two fixed columns are
            // narrower than in CreateTableTOUDayDef, which leaves room for the element 2 tier
            // column. A tariff type outside the three handled cases leaves a 3 cm table with only
            // Day ID and Start Time.
            Table table = null;
            try
            {
                table = section.AddTable();
                table.Borders.Width = 0.75;

                Column column = table.AddColumn(Unit.FromCentimeter(1.25));
                column.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(Unit.FromCentimeter(1.75));
                column.Format.Alignment = ParagraphAlignment.Justify;

                // Import or Export: the element 1 tier, the element 2 tier and optionally the aux
                // columns. Two fixed columns plus up to four more, which gives a maximum cell
                // index of 5.
                if (mGlobalData.MeterConfig[tariffIndex].TariffSection.TariffInfo.TariffType == NorriLia.Interpretation.ZSep.ZbTariffType.Export || mGlobalData.MeterConfig[tariffIndex].TariffSection.TariffInfo.TariffType == NorriLia.Interpretation.ZSep.ZbTariffType.Import)
                {
                    if (mGlobalData.MeterConfig[tariffIndex].TariffSection.TariffInfo.AuxSwitchingOption != NorriLia.Interpretation.ZSep.ZbAuxSwitchingOption.None)
                    {
                        if (IsAuxSwitch2Enabled)
                        {
                            // Import or Export with both aux switches gets element 1 tier, element
                            // 2 tier, Aux Switch 1 and Aux Switch 2. That is six columns in all,
                            // cell indexes 0 to 5.
                            table.AddColumn(Unit.FromCentimeter(2.5));
                            column.Format.Alignment = ParagraphAlignment.Justify;

                            table.AddColumn(Unit.FromCentimeter(2.5));
                            column.Format.Alignment = ParagraphAlignment.Justify;

                            table.AddColumn(Unit.FromCentimeter(2));
                            column.Format.Alignment = ParagraphAlignment.Justify;

                            table.AddColumn(Unit.FromCentimeter(2));
                            column.Format.Alignment = ParagraphAlignment.Justify;
                        }
                        else
                        {
                            // With aux switching but no second switch, three 3 cm columns hold the
                            // two tiers and Aux Switch 1, five columns in total. 1.25 + 1.75 + 3 +
                            // 3 + 3 = 12 cm.
                            table.AddColumn(Unit.FromCentimeter(3));
                            column.Format.Alignment = ParagraphAlignment.Justify;

                            table.AddColumn(Unit.FromCentimeter(3));
                            column.Format.Alignment = ParagraphAlignment.Justify;

                            table.AddColumn(Unit.FromCentimeter(3));
                            column.Format.Alignment = ParagraphAlignment.Justify;
                        }
                    }
                    else
                    {
                        // Without aux switching only the two tier columns are added, 4.5 cm each,
                        // giving four columns and cell indexes 0 to 3.
                        table.AddColumn(Unit.FromCentimeter(4.5));
                        column.Format.Alignment = ParagraphAlignment.Justify;

                        table.AddColumn(Unit.FromCentimeter(4.5));
                        column.Format.Alignment = ParagraphAlignment.Justify;
                    }
                }
                // ImportExport: import E1, export E1 and import E2, then the aux columns, which
                // gives a maximum cell index of 6.
                if (mGlobalData.MeterConfig[tariffIndex].TariffSection.TariffInfo.TariffType == NorriLia.Interpretation.ZSep.ZbTariffType.ImportExport)
                {
                    if (mGlobalData.MeterConfig[tariffIndex].TariffSection.TariffInfo.AuxSwitchingOption != NorriLia.Interpretation.ZSep.ZbAuxSwitchingOption.None)
                    {
                        if (IsAuxSwitch2Enabled)
                        {
                            // ImportExport with both aux switches adds five columns after the
                            // fixed two, so PrintTOUDayDefMultiElementInfo may write up to cell 6.
                            // The widths are 1.25 + 1.75 + 2 + 2 + 2 + 1.5 + 1.5 = 12 cm.
                            table.AddColumn(Unit.FromCentimeter(2));
                            column.Format.Alignment = ParagraphAlignment.Justify;

                            table.AddColumn(Unit.FromCentimeter(2));
                            column.Format.Alignment = ParagraphAlignment.Justify;

                            table.AddColumn(Unit.FromCentimeter(2));
                            column.Format.Alignment = ParagraphAlignment.Justify;

                            table.AddColumn(Unit.FromCentimeter(1.5));
                            column.Format.Alignment = ParagraphAlignment.Justify;

                            table.AddColumn(Unit.FromCentimeter(1.5));
                            column.Format.Alignment = ParagraphAlignment.Justify;

                        }
                        else
                        {
                            // Four 2.25 cm columns hold import E1, export E1, import E2 and Aux
                            // Switch 1, making a six-column table with cell indexes 0 to 5.
                            table.AddColumn(Unit.FromCentimeter(2.25));
                            column.Format.Alignment = ParagraphAlignment.Justify;

                            table.AddColumn(Unit.FromCentimeter(2.25));
                            column.Format.Alignment = ParagraphAlignment.Justify;

                            table.AddColumn(Unit.FromCentimeter(2.25));
                            column.Format.Alignment = ParagraphAlignment.Justify;

                            table.AddColumn(Unit.FromCentimeter(2.25));
                            column.Format.Alignment = ParagraphAlignment.Justify;

                        }

                    }
                    else
                    {
                        // No aux switching gives three 3 cm tier columns, five columns in all with
                        // cell indexes 0 to 4.
                        table.AddColumn(Unit.FromCentimeter(3));
                        column.Format.Alignment = ParagraphAlignment.Justify;

                        table.AddColumn(Unit.FromCentimeter(3));
                        column.Format.Alignment = ParagraphAlignment.Justify;

                        table.AddColumn(Unit.FromCentimeter(3));
                        column.Format.Alignment = ParagraphAlignment.Justify;

                    }
                }
                // The heading cells repeat the column branches above, so a change to one branch
                // must be made in the column part, in this heading part and in
                // PrintTOUDayDefMultiElementInfo together.
                Row row = table.AddRow();

                row.Shading.Color = Colors.LightYellow;

                row.Cells[0].AddParagraph("Day ID");
                row.Cells[1].AddParagraph("Start Time");
                if (mGlobalData.MeterConfig[tariffIndex].TariffSection.TariffInfo.TariffType == NorriLia.Interpretation.ZSep.ZbTariffType.Import)
                {
                    row.Cells[2].AddParagraph("Import Tier E1");
                    row.Cells[3].AddParagraph("Import Tier E2");
                    if (mGlobalData.MeterConfig[tariffIndex].TariffSection.TariffInfo.AuxSwitchingOption != NorriLia.Interpretation.ZSep.ZbAuxSwitchingOption.None)
                    {
                        row.Cells[4].AddParagraph("Aux Switch 1");
                        if (IsAuxSwitch2Enabled)
                        {
                            row.Cells[5].AddParagraph("Aux Switch 2");
                        }
                    }
                }
                // For an Export tariff the element 2 column is still headed as an import tier.
                // This matches what PrintTOUDayDefMultiElementInfo writes there, which is
                // ImportTierIndexElement2.
                if (mGlobalData.MeterConfig[tariffIndex].TariffSection.TariffInfo.TariffType == NorriLia.Interpretation.ZSep.ZbTariffType.Export)
                {
                    row.Cells[2].AddParagraph("Export Tier E1");
                    row.Cells[3].AddParagraph("Import Tier E2");
                    if (mGlobalData.MeterConfig[tariffIndex].TariffSection.TariffInfo.AuxSwitchingOption != NorriLia.Interpretation.ZSep.ZbAuxSwitchingOption.None)
                    {
                        row.Cells[4].AddParagraph("Aux Switch 1");
                        if (IsAuxSwitch2Enabled)
                        {
                            row.Cells[5].AddParagraph("Aux Switch 2");
                        }
                    }
                }
                if (mGlobalData.MeterConfig[tariffIndex].TariffSection.TariffInfo.TariffType == NorriLia.Interpretation.ZSep.ZbTariffType.ImportExport)
                {
                    row.Cells[2].AddParagraph("Import Tier E1");
                    row.Cells[3].AddParagraph("Export Tier E1");
                    row.Cells[4].AddParagraph("Import Tier E2");
                    if (mGlobalData.MeterConfig[tariffIndex].TariffSection.TariffInfo.AuxSwitchingOption != NorriLia.Interpretation.ZSep.ZbAuxSwitchingOption.None)
                    {
                        row.Cells[5].AddParagraph("Aux Switch 1");
                        if (IsAuxSwitch2Enabled)
                        {
                            row.Cells[6].AddParagraph("Aux Switch 2");
                        }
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
        /// Eight columns: the week number, then one day ID per weekday from Monday to Sunday.
        /// Shared by the TOU week table and the friendly-credit week table.
        /// </summary>
        private Table CreateTableTOUWeekDef(Section section)
        {
            // The widths 1.5, 1.5, 1.5, 1.75, 1.5, 1.25, 1.5 and 1.5 add up to 12 cm. The wider
            // column carries the Wednesday heading and the narrower one Friday. The week printers
            // write the week ID into cell 0 and the seven day IDs into cells 1 to 7, Monday first.
            Table table = null;
            try
            {
                table = section.AddTable();
                table.Borders.Width = 0.75;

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
        /// Shared by the TOU and friendly-credit season tables.
        /// </summary>
        private Table CreateTableTOUSeasonDef(Section section)
        {
            // Three 4 cm columns hold the season's position number, its start date as day and
            // month, and the week ID it refers to. Rows are added by PrintTOUSeasonDefInfo and
            // PrintFCSeasonDefInfo in stored order.
            Table table = null;
            try
            {
                table = section.AddTable();
                table.Borders.Width = 0.75;

                Column column = table.AddColumn(Unit.FromCentimeter(4));
                column.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(Unit.FromCentimeter(4));
                column.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(Unit.FromCentimeter(4));
                column.Format.Alignment = ParagraphAlignment.Justify;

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
        /// Shared by the TOU and friendly-credit special-day tables.
        /// </summary>
        private Table CreateTableTOUSpDays(Section section)
        {
            // Four 3 cm columns. The "Is Reoccurring" column gets "True" or "False" from the
            // special-day printers, decided by the stored year, and the date column's format
            // changes with it.
            Table table = null;
            try
            {
                table = section.AddTable();
                table.Borders.Width = 0.75;

                Column column = table.AddColumn(Unit.FromCentimeter(3));
                column.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(Unit.FromCentimeter(3));
                column.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(Unit.FromCentimeter(3));
                column.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(Unit.FromCentimeter(3));
                column.Format.Alignment = ParagraphAlignment.Justify;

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
        /// Friendly-credit day table with three 4 cm columns: day ID, switch start time and
        /// friendly-credit flag. PrintFCDayDefInfo writes only these three cell indexes whatever
        /// the tariff type, so unlike the TOU day tables its layout does not depend on tariff
        /// settings.
        /// </summary>
        private Table CreateTableFCDayDef(Section section)
        {
            Table table = null;
            try
            {
                table = section.AddTable();
                table.Borders.Width = 0.75;

                Column column = table.AddColumn(Unit.FromCentimeter(4));
                column.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(Unit.FromCentimeter(4));
                column.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(Unit.FromCentimeter(4));
                column.Format.Alignment = ParagraphAlignment.Justify;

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
        /// Wide label column (8 cm), because the prepayment labels are long sentences.
        /// </summary>
        private Table CreateTablePrepayInfo(Section section)
        {
            // No heading row is added. PrintPrepayInfo writes label and value rows directly, and 8
            // cm plus 4 cm keeps the 12 cm width.
            Table table = null;
            try
            {
                table = section.AddTable();
                table.Borders.Width = 0.75;

                Column column = table.AddColumn(Unit.FromCentimeter(8));
                column.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(Unit.FromCentimeter(4));
                column.Format.Alignment = ParagraphAlignment.Justify;
            }
            catch (Exception ex)
            {
                Logger.Log("PrintMeterConfig", " CreateTableFieldHeader " + ex.Message);
            }
            return table;
        }

        /// <summary>
        /// Summary table with one row per stored tariff, filled in at the start of PrintData.
        /// </summary>
        private Table CreateTableStoredMeterConfig(Section section)
        {
            // Seven columns adding up to 12 cm. PrintData fills cell 0 with the tariff position, 1
            // with the stored tariff ID, 2 with the tariff type, 3 and 4 with the import and
            // export charging schemes, 5 with the meter mode and 6 with the element type.
            Table table = null;
            try
            {
                table = section.AddTable();
                table.Borders.Width = 0.75;

                Column column = table.AddColumn(Unit.FromCentimeter(2));
                column.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(Unit.FromCentimeter(1.5));
                column.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(Unit.FromCentimeter(2));
                column.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(Unit.FromCentimeter(1.5));
                column.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(Unit.FromCentimeter(2));
                column.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(Unit.FromCentimeter(1.5));
                column.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(Unit.FromCentimeter(1.5));
                column.Format.Alignment = ParagraphAlignment.Justify;

                Row row = table.AddRow();
                row.Shading.Color = Colors.LightYellow;
                row.Cells[0].AddParagraph("Tariff No");
                row.Cells[1].AddParagraph("Tariff ID");
                row.Cells[2].AddParagraph("Tariff Type");
                row.Cells[3].AddParagraph("Import Charging Scheme");
                row.Cells[4].AddParagraph("Export Charging Scheme");
                row.Cells[5].AddParagraph("Meter Mode");
                row.Cells[6].AddParagraph("Element Type");
            }
            catch (Exception ex)
            {
                Logger.Log("PrintMeterConfig", " CreateTableStoredMeterConfig " + ex.Message);
            }
            return table;
        }
        #endregion
        #region Create Header
        /// <summary>
        /// A one-cell, silver-shaded bold heading, followed by an empty paragraph so the next table
        /// does not touch it.
        /// </summary>
        private void CreateSubSectionHeader(string AHeaderName, Section section)
        {
            try
            {
                // The heading is a one-column, one-row table, so it takes the same border width
                // and the same 12 cm width as the data tables below it. The font settings are
                // applied to the cell format before the paragraph is added, so the heading text
                // comes out as 8-point bold.
                Table table = section.AddTable();
                table.Borders.Width = 0.75;
                table.AddColumn(Unit.FromCentimeter(12)).Format.Alignment = ParagraphAlignment.Justify;
                Row row = table.AddRow();
                row.Shading.Color = Colors.Silver;
                Cell cell = row.Cells[0];
                cell.Format.Font.Size = 8;
                cell.Format.Font.Bold = true;
                cell.AddParagraph(AHeaderName);
                // This empty paragraph comes after the heading table, and PrintData adds another
                // after each data table. Sections are therefore separated by a paragraph on each
                // side.
                section.AddParagraph();
            }
            catch (Exception ex)
            {
                Logger.Log("PrintMeterConfig", "CreateSubSectionHeader :" + ex.Message);
            }
        }
        #endregion
        #region "Supplier Information"
        /// <summary>
        /// Method to print supplier info with input as Section
        /// </summary>
        /// <param name="section">section in which supplier info should be printed</param>
        public void PrintSupplierInfo(Section section, int tariffIndex)
        {
            try
            {
                // If tariffIndex is out of range or any object in the supplier chain is null, the
                // read below throws. The catch logs it, and the table keeps one row that has only
                // the "Supplier Name" label.
                Table table = CreateTableFieldHeader(section);
                Row row = table.AddRow();
                row.Cells[0].AddParagraph("Supplier Name");
                // Only the supplier name is printed from the supplier section.
                string SupplierName = mGlobalData.MeterConfig[tariffIndex].SupplierSection.SupplierInformation.SupplierName.ToString();
                row.Cells[1].AddParagraph(SupplierName);

            }
            catch (Exception ex)
            {
                Logger.Log("PrintMeterConfig", " PrintSupplierInfoTable " + ex.Message);
            }
        }

        #endregion
        #region "Currency Information"
        /// <summary>
        /// Method to print Currency info with input as Section
        /// </summary>
        /// <param name="section">section in which Currency info should be printed</param>
        public void PrintCurrencyInfo(Section section)
        {
            try
            {
                // Unlike the other Print methods it takes no tariff index, so PrintData passes
                // only the section. The value cell shows whatever ToString returns for
                // SelectedCurrency.
                Table table = CreateTableFieldHeader(section);
                Row row = table.AddRow();
                row.Cells[0].AddParagraph("Currency Code");
                // The currency comes from the global selection, not from the tariff, so every
                // tariff shows the same value.
                string SupplierName = mGlobalData.SelectedCurrency.ToString();
                row.Cells[1].AddParagraph(SupplierName);

            }
            catch (Exception ex)
            {
                Logger.Log("PrintCurrencyData", " PrintCurrencyInfo " + ex.Message);
            }
        }
        #endregion

        #region "Tariff Information"
        /// <summary>
        /// Method to print Tariff info with input as Section
        /// </summary>
        /// <param name="section">section in which Tariff info should be printed</param>
        public void PrintTariffInfo(Section section, int tariffIndex)
        {
            try
            {
                // Six label and value rows are added in a fixed order. The tariff type goes
                // through the GetTariffTypeString extension. Meter mode and the aux switching
                // option are enums printed with ToString, so they show their member names, and the
                // compatibility mode is also printed with ToString.
                Table table = CreateTableFieldHeader(section);
                Row row = table.AddRow();
                row.Cells[0].AddParagraph("Tariff Label");
                string TarLabel = mGlobalData.MeterConfig[tariffIndex].TariffSection.TariffInfo.TariffLabel;
                // The label and the description are added as stored strings, with no conversion or
                // trimming.
                row.Cells[1].AddParagraph(TarLabel);

                row = table.AddRow();
                row.Cells[0].AddParagraph("Tariff Plan");
                string TariffPlan = mGlobalData.MeterConfig[tariffIndex].TariffSection.TariffInfo.TariffDescription;
                row.Cells[1].AddParagraph(TariffPlan);

                row = table.AddRow();
                row.Cells[0].AddParagraph("Tariff Type");
                string TarType = mGlobalData.MeterConfig[tariffIndex].TariffSection.TariffInfo.TariffType.GetTariffTypeString().ToString();
                row.Cells[1].AddParagraph(TarType);

                row = table.AddRow();
                row.Cells[0].AddParagraph("Meter Mode");
                string TarMode = mGlobalData.MeterConfig[tariffIndex].TariffSection.TariffInfo.MeterMode.ToString();
                row.Cells[1].AddParagraph(TarMode);

                row = table.AddRow();
                row.Cells[0].AddParagraph("Compatibility Mode");
                string TarCompatibility = mGlobalData.MeterConfig[tariffIndex].TariffSection.TariffInfo.CompatibilityMode.ToString();
                row.Cells[1].AddParagraph(TarCompatibility);

                row = table.AddRow();
                row.Cells[0].AddParagraph("Auxiliary Switching Option");
                string AuxSwitching = mGlobalData.MeterConfig[tariffIndex].TariffSection.TariffInfo.AuxSwitchingOption.ToString();
                row.Cells[1].AddParagraph(AuxSwitching);
            }
            catch (Exception ex)
            {
                Logger.Log("PrintMeterConfig", " PrintTariffInfoTable " + ex.Message);
            }
        }
        #endregion

        #region "Tariff Scheme Import"
        /// <summary>
        /// Method to print TariffScheme Import info with input as Section
        /// </summary>
        /// <param name="section">section in which TariffScheme Import info should be printed</param>
        public void PrintTariffSchemeImpInfo(Section section, int tariffIndex)
        {
            try
            {
                // The "Charging Scheme Type" row is added before the scheme is read. If the read
                // throws, the catch leaves a row with only its label, and no Tier Count row
                // follows.
                string chargingSchemeType, tierCount;
                Table table = CreateTableFieldHeader(section);
                Row row = table.AddRow();
                row.Cells[0].AddParagraph("Charging Scheme Type");
                chargingSchemeType = mGlobalData.MeterConfig[tariffIndex].TariffSection.ImportTariffScheme.ChargingSchemeType.ToString();
                row.Cells[1].AddParagraph(chargingSchemeType);

                // Block and Hybrid schemes end with the single scheme-type row. Only TOU adds the
                // second row.
                if (mGlobalData.MeterConfig[tariffIndex].TariffSection.ImportTariffScheme.ChargingSchemeType == ZSep.ZbChargingSchemeType.TOU)
                {
                    row = table.AddRow();
                    row.Cells[0].AddParagraph("Tier Count");
                    // The tier count is printed only for TOU schemes, because other scheme types
                    // do not use tiers in this report.
                    tierCount = Convert.ToInt16(mGlobalData.MeterConfig[tariffIndex].TariffSection.ImportTariffScheme.TierCount).ToString();
                    row.Cells[1].AddParagraph(tierCount);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PrintMeterConfig", " PrintTariffSchemeImpInfo " + ex.Message);
            }
        }


        /// <summary>
        /// Method to print BlockOnly Import info with input as Section
        /// </summary>
        /// <param name="section">section in which BlockOnly Import info should be printed</param>
        public void PrintBlockOnlyImpInfo(Section section, int tariffIndex)
        {
            // A block-only scheme with N thresholds has N + 1 blocks. The last block has no upper
            // threshold, and the price array must hold N + 1 entries.
            try
            {
                // blockCount starts at 1 and goes up once per row, so inside the loop it equals i
                // + 1, and the printed block numbers run from 1 to N + 1.
                Row row;
                int blockCount = 1;
                Table table = CreateTableBlockOnly(section);

                // With no threshold object, the tariff is printed as a single "Last Block" using
                // the first price.
                if (mGlobalData.MeterConfig[tariffIndex].TariffSection.ImportBlockThresholdsBlockOnly != null)
                {
                    // Uses <= Length on purpose: the extra pass prints the open-ended last block.
                    for (int i = 0; i <= mGlobalData.MeterConfig[tariffIndex].TariffSection.ImportBlockThresholdsBlockOnly.BlockThresholds.Length; i++)
                    {
                       
                        row = table.AddRow();
                        row.Cells[0].AddParagraph((blockCount++).ToString());
                        // The comparison is with the array length, so only the final extra pass (i
                        // == Length) takes the "Last Block" branch. Worked trace with thresholds
                        // [1000, 2500] and prices [10000, 12000, 15000]: the rows are 1 / 1 / 10,
                        // then 2 / 2.5 / 12, then 3 / Last Block / 15.
                        if (i != Convert.ToInt32(mGlobalData.MeterConfig[tariffIndex].TariffSection.ImportBlockThresholdsBlockOnly.BlockThresholds.Length))
                        {
                            // Stored thresholds are divided by 1000 to show kWh. For example, 2500
                            // is shown as 2.5.
                            row.Cells[1].AddParagraph((Convert.ToDecimal(mGlobalData.MeterConfig[tariffIndex].TariffSection.ImportBlockThresholdsBlockOnly.BlockThresholds[i]) / 1000).ToString());
                        }
                        else
                        {
                            row.Cells[1].AddParagraph("Last Block");
                        }
                        // Stored prices are divided by 1000 for display. For example, 15250 is
                        // shown as 15.25 in pence or cents.
                        row.Cells[2].AddParagraph((Convert.ToDecimal(mGlobalData.MeterConfig[tariffIndex].PriceSection.ImportPrice.Prices[i]) / 1000).ToString());
                    }
                }
                else
                {
                    // Prices must still hold at least one entry here. If it is empty, indexing
                    // throws and the row stays with only its number and "Last Block".
                    row = table.AddRow();
                    row.Cells[0].AddParagraph((blockCount++).ToString());
                    row.Cells[1].AddParagraph("Last Block");
                    row.Cells[2].AddParagraph((Convert.ToDecimal(mGlobalData.MeterConfig[tariffIndex].PriceSection.ImportPrice.Prices[0]) / 1000).ToString());
                }

            }
            catch (Exception ex)
            {
                Logger.Log("PrintMeterConfig", " PrintBlockOnlyImpInfo " + ex.Message);
            }
        }

        /// <summary>
        /// Method to print HybridImport Import info with input as Section
        /// </summary>
        /// <param name="section">section in which Hybrid Import info should be printed</param>
        public void PrintHybridImpInfo(Section section, int tariffIndex)
        {
            // Thresholds and prices are stored as flat arrays across all tiers. actualIndex and
            // priceIndex walk through them tier by tier, so a tier's values start right after the
            // previous tier's.
            try
            {
                Row row;
                Cell cell;
                Table table = CreateTableHybrid(section);
                // Worked trace: two tiers A and B, mask 2, counts [1, 0], thresholds [500] with
                // factor 0, and prices [9000, 11000, 7000]. Tier A prints block 1 (500, 9) and
                // block 2 (Last Block, 11) with summation False. Tier B prints block 1 (Last
                // Block, 7) with summation True. At the end priceIndex is 3 and actualIndex is 1.
                int priceIndex = 0;
                int actualIndex = 0;
                TierLabelInformation tiersInfo = mGlobalData.MeterConfig[tariffIndex].TariffSection.ImportTierLabels;
                TariffScheme scheme = mGlobalData.MeterConfig[tariffIndex].TariffSection.ImportTariffScheme;
                HybridBlockThresholds hybridThreshold = mGlobalData.MeterConfig[tariffIndex].TariffSection.ImportBlockThresholdsHybrid;
                PriceMatrix priceMatrix = mGlobalData.MeterConfig[tariffIndex].PriceSection.ImportPrice;
                // Rebuilt on every call, so the day table uses the labels of the tariff printed
                // last.
                importTierIndexName = new Dictionary<int, string>();
                // The loop is driven by the label count. BlockThresholdCountForTiers needs an
                // entry for every label, BlockThresholds needs at least the sum of the counts, and
                // Prices needs at least the sum of count + 1 over all tiers. A shortfall throws an
                // index exception, and the catch stops the table after the rows already added,
                // with the name map only partly filled.
                for (int tierIndex = 0; tierIndex < tiersInfo.TierLabels.Length; tierIndex++)
                {
                    row = table.AddRow();
                    string tierLables = tiersInfo.TierLabels[tierIndex];
                    // The key is tierIndex + 1 because day switches use tier index 0 to mean "no
                    // tier".
                    importTierIndexName.Add(tierIndex + 1, tierLables);
                    // The tier label and the summation flag are written only on the tier's first
                    // row. Later block rows of the same tier leave cells 0 and 1 empty.
                    cell = row.Cells[0];
                    cell.AddParagraph(tierLables);


                    cell = row.Cells[1];
                    // Bit n of the mask marks tier n + 1 as a summation tier. For example, mask 5
                    // (binary 101) marks tiers 1 and 3.
                    if (((hybridThreshold.BlockThresholdMask >> tierIndex) & 1) == 1)//  as summation tier
                    {
                        cell.AddParagraph("True");
                    }
                    else
                    {
                        cell.AddParagraph("False");
                    }

                    // A tier with k thresholds has k + 1 blocks, so it uses k threshold values and
                    // k + 1 prices. For example, counts [2, 1] use thresholds 0–1 and prices 0–2
                    // for tier 1, then threshold 2 and prices 3–4 for tier 2.
                    double[] blockThresholdParsed = new double[scheme.BlockThresholdCountForTiers[tierIndex]];
                    double[] prices = new double[scheme.BlockThresholdCountForTiers[tierIndex] + 1];
                    // The loop runs count + 1 times. The first pass reuses the row added for the
                    // tier label, and each later pass adds a new row whose label and flag cells
                    // stay empty.
                    for (int blockIndex = 0; blockIndex <= scheme.BlockThresholdCountForTiers[tierIndex]; blockIndex++)
                    {
                        if (blockIndex != 0)
                        {
                            row = table.AddRow();
                        }
                        // Clearing the bottom borders of the label and flag cells on every block
                        // row except the last makes the tier read as one visual group.
                        if (blockIndex != scheme.BlockThresholdCountForTiers[tierIndex])
                        {
                            // For a tier with zero thresholds the only pass has blockIndex equal
                            // to the count, so no border is cleared and the single row keeps its
                            // full bottom border.
                            row.Cells[0].Borders.Bottom.Clear();
                            row.Cells[1].Borders.Bottom.Clear();
                        }

                        cell = row.Cells[2];
                        cell.AddParagraph((blockIndex + 1).ToString());

                        // Only the first count passes read a threshold and move actualIndex
                        // forward. The final pass prints "Last Block" without using a threshold,
                        // while every pass uses one price.
                        if (blockIndex < scheme.BlockThresholdCountForTiers[tierIndex])
                        {
                            // The raw threshold is scaled by 10^ThresholdScalingFactor. For
                            // example, 1500 with factor -3 gives 1.5.
                            blockThresholdParsed[blockIndex] = hybridThreshold.BlockThresholds[actualIndex] * Math.Pow(10, hybridThreshold.ThresholdScalingFactor);
                            actualIndex++;
                            cell = row.Cells[3];
                            cell.AddParagraph(blockThresholdParsed[blockIndex].ToString());
                        }
                        else
                        {
                            cell = row.Cells[3];
                            cell.AddParagraph("Last Block");
                        }

                        // The price goes through double here, unlike the decimal division in the
                        // block-only and TOU printers. The printed text is therefore
                        // double.ToString output, and 15250 shows as 15.25.
                        prices[blockIndex] = (Convert.ToDouble(priceMatrix.Prices[priceIndex])) / 1000;
                        priceIndex++;
                        cell = row.Cells[4];
                        cell.AddParagraph(prices[blockIndex].ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PrintMeterConfig", " PrintHybridImpInfo " + ex.Message);
            }
        }


        /// <summary>
        /// Method to print TOU Import info with input as Section
        /// </summary>
        /// <param name="section">section in which TOU Import info should be printed</param>
        public void PrintTOUImpInfo(Section section, int tariffIndex)
        {
            try
            {
                // Tier labels and prices share the same index: tier n's price is Prices[n - 1].
                importTierIndexName = new Dictionary<int, string>();
                // PrintData calls this only when the import element 1 scheme is TOU. The
                // dictionary is replaced before the table is built, so a later failure leaves an
                // empty or partly filled map rather than the labels of an earlier tariff.
                Table table = CreateTableTOU(section);
                for (int count = 0; count < mGlobalData.MeterConfig[tariffIndex].TariffSection.ImportTierLabels.TierLabels.Length; count++)
                {

                    Row row = table.AddRow();
                    Cell cell = row.Cells[0];
                    importTierIndexName.Add(count + 1, mGlobalData.MeterConfig[tariffIndex].TariffSection.ImportTierLabels.TierLabels[count]);
                    cell.AddParagraph(mGlobalData.MeterConfig[tariffIndex].TariffSection.ImportTierLabels.TierLabels[count]);

                    // Prices is read with the same index as the label, so it needs at least as
                    // many entries as there are labels. The value is divided by 1000 as a decimal,
                    // so 12500 prints as 12.5.
                    row.Cells[1].AddParagraph((Convert.ToDecimal(mGlobalData.MeterConfig[tariffIndex].PriceSection.ImportPrice.Prices[count]) / 1000).ToString());
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PrintMeterConfig", " PrintTOUImpInfo " + ex.Message);
            }
        }

        /// <summary>
        /// Method to print Block Period Import info with input as Section
        /// </summary>
        /// <param name="section">section in which Block Period Import info should be printed</param>
        public void PrintBlockPeriodImpInfo(Section section, int tariffIndex)
        {
            try
            {

                // PrintData calls this for every Hybrid import scheme, and for a Block import
                // scheme only when ImportBlockPeriod is set. If ImportBlockPeriod is null, the
                // start-time read throws, and the catch leaves the table with only the first label
                // row.
                Table table = CreateTableFieldHeader(section);
                Row row = table.AddRow();
                row.Cells[0].AddParagraph("Start time (UTC)");
                // Shown as a 12-hour clock with AM/PM. The heading marks the value as UTC, and no
                // time-zone conversion is done here.
                string BillingStartTime = Convert.ToDateTime(mGlobalData.MeterConfig[tariffIndex].TariffSection.ImportBlockPeriod.Duration.StartTime).ToString("dd-MMM-yyyy hh:mm tt");
                row.Cells[1].AddParagraph(BillingStartTime);
                row = table.AddRow();
                row.Cells[0].AddParagraph("Mode");
                // Mode is printed with ToString. The next row's Duration value is printed as a
                // number without a unit, so a reader needs this row to know what the number
                // counts.
                string BillingMode = mGlobalData.MeterConfig[tariffIndex].TariffSection.ImportBlockPeriod.Duration.Mode.ToString();
                row.Cells[1].AddParagraph(BillingMode);
                row = table.AddRow();
                row.Cells[0].AddParagraph("Duration");
                // Duration is shown as a raw integer. Its unit depends on Mode.
                string BillingDuration = Convert.ToInt32(mGlobalData.MeterConfig[tariffIndex].TariffSection.ImportBlockPeriod.Duration.Duration).ToString();
                // If the stored duration does not fit in Int32, Convert.ToInt32 throws
                // OverflowException. The catch then stops before the Tariff Resolution Period row.
                row.Cells[1].AddParagraph(BillingDuration);
                row = table.AddRow();
                row.Cells[0].AddParagraph("Tariff Resolution Period");
                string TariffResolutionPeriod = mGlobalData.MeterConfig[tariffIndex].TariffSection.ImportBlockPeriod.TariffResolutionPeriod.GetTariffResolutionString().ToString();
                row.Cells[1].AddParagraph(TariffResolutionPeriod);

            }
            catch (Exception ex)
            {
                Logger.Log("PrintMeterConfig", " PrintBlockPeriodImpInfo " + ex.Message);
            }
        }

        #endregion

        #region "Tariff Scheme Export"
        /// <summary>
        /// Method to print Tariff Scheme Export info with input as Section
        /// </summary>
        /// <param name="section">section in which Tariff Scheme Export info should be printed</param>
        public void PrintTariffSchemeExpInfo(Section section, int tariffIndex)
        {
            try
            {
                string chargingSchemeType, tierCount;
                // Mirror of the import scheme table, reading ExportTariffScheme. The Tier Count
                // row appears only for a TOU export scheme.
                Table table = CreateTableFieldHeader(section);
                Row row = table.AddRow();
                row.Cells[0].AddParagraph("Charging Scheme Type");
                chargingSchemeType = mGlobalData.MeterConfig[tariffIndex].TariffSection.ExportTariffScheme.ChargingSchemeType.ToString();
                row.Cells[1].AddParagraph(chargingSchemeType);

                if (mGlobalData.MeterConfig[tariffIndex].TariffSection.ExportTariffScheme.ChargingSchemeType == ZSep.ZbChargingSchemeType.TOU)
                {
                    row = table.AddRow();
                    row.Cells[0].AddParagraph("Tier Count");
                    tierCount = Convert.ToInt16(mGlobalData.MeterConfig[tariffIndex].TariffSection.ExportTariffScheme.TierCount).ToString();
                    row.Cells[1].AddParagraph(tierCount);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PrintMeterConfig", " PrintTariffSchemeExpInfo " + ex.Message);
            }
        }


        /// <summary>
        /// Method to print BlockOnly Export info with input as Section
        /// </summary>
        /// <param name="section">section in which BlockOnly Export info should be printed</param>
        public void PrintBlockOnlyExpInfo(Section section, int tariffIndex)
        {
            try
            {
                Row row;
                int blockCount = 1;
                // Export counterpart of PrintBlockOnlyImpInfo. It prints the same N + 1 block
                // rows, divides by 1000 the same way, and prints the same single "Last Block" row
                // when ExportBlockThresholdsBlockOnly is null, but reads ExportPrice instead of
                // ImportPrice.
                Table table = CreateTableBlockOnly(section);

                if (mGlobalData.MeterConfig[tariffIndex].TariffSection.ExportBlockThresholdsBlockOnly != null)
                {
                    for (int i = 0; i <= mGlobalData.MeterConfig[tariffIndex].TariffSection.ExportBlockThresholdsBlockOnly.BlockThresholds.Length; i++)
                    {
                        row = table.AddRow();
                        row.Cells[0].AddParagraph((blockCount++).ToString());
                        // For example, two export thresholds print three rows, and only the third,
                        // where i equals the length 2, shows "Last Block" together with Prices[2].
                        if (i != Convert.ToInt32(mGlobalData.MeterConfig[tariffIndex].TariffSection.ExportBlockThresholdsBlockOnly.BlockThresholds.Length))
                        {
                            row.Cells[1].AddParagraph((Convert.ToDecimal(mGlobalData.MeterConfig[tariffIndex].TariffSection.ExportBlockThresholdsBlockOnly.BlockThresholds[i]) / 1000).ToString());
                        }
                        else
                        {
                            row.Cells[1].AddParagraph("Last Block");
                        }
                        row.Cells[2].AddParagraph((Convert.ToDecimal(mGlobalData.MeterConfig[tariffIndex].PriceSection.ExportPrice.Prices[i]) / 1000).ToString());
                    }
                }
                else
                {
                    row = table.AddRow();
                    row.Cells[0].AddParagraph((blockCount++).ToString());
                    row.Cells[1].AddParagraph("Last Block");
                    row.Cells[2].AddParagraph((Convert.ToDecimal(mGlobalData.MeterConfig[tariffIndex].PriceSection.ExportPrice.Prices[0]) / 1000).ToString());
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PrintMeterConfig", " PrintBlockOnlyExpInfo " + ex.Message);
            }
        }

        /// <summary>
        /// Method to print Hybrid Export info with input as Section
        /// </summary>
        /// <param name="section">section in which Hybrid Export info should be printed</param>
        public void PrintHybridExpInfo(Section section, int tariffIndex)
        {
            // Export counterpart of PrintHybridImpInfo, with the same flat indexing of thresholds
            // and prices.
            try
            {
                Row row;
                Cell cell;
                // Reads ExportTierLabels, ExportTariffScheme, ExportBlockThresholdsHybrid and
                // ExportPrice. The rules of the import version apply here too: the label count
                // drives the loop, and thresholds and prices are used up tier by tier from the
                // start of their arrays.
                Table table = CreateTableHybrid(section);
                int priceIndex = 0;
                int actualIndex = 0;
                TierLabelInformation tiersInfo = mGlobalData.MeterConfig[tariffIndex].TariffSection.ExportTierLabels;
                TariffScheme scheme = mGlobalData.MeterConfig[tariffIndex].TariffSection.ExportTariffScheme;
                HybridBlockThresholds hybridThreshold = mGlobalData.MeterConfig[tariffIndex].TariffSection.ExportBlockThresholdsHybrid;
                PriceMatrix priceMatrix = mGlobalData.MeterConfig[tariffIndex].PriceSection.ExportPrice;
                // Rebuilt here, and read by the TOU day tables printed later for the same tariff.
                exportTierIndexName = new Dictionary<int, string>();
                for (int tierIndex = 0; tierIndex < tiersInfo.TierLabels.Length; tierIndex++)
                {
                    row = table.AddRow();
                    string tierLables = tiersInfo.TierLabels[tierIndex];
                    exportTierIndexName.Add(tierIndex + 1, tierLables);
                    cell = row.Cells[0];
                    cell.AddParagraph(tierLables);


                    cell = row.Cells[1];
                    // Bit tierIndex of the export mask sets the summation flag. For example, mask
                    // 3 (binary 11) marks the first two tiers True and any third tier False.
                    if (((hybridThreshold.BlockThresholdMask >> tierIndex) & 1) == 1)//  as summation tier
                    {
                        cell.AddParagraph("True");
                    }
                    else
                    {
                        cell.AddParagraph("False");
                    }

                    double[] blockThresholdParsed = new double[scheme.BlockThresholdCountForTiers[tierIndex]];
                    double[] prices = new double[scheme.BlockThresholdCountForTiers[tierIndex] + 1];
                    for (int blockIndex = 0; blockIndex <= scheme.BlockThresholdCountForTiers[tierIndex]; blockIndex++)
                    {
                        if (blockIndex != 0)
                        {
                            row = table.AddRow();
                        }
                        if (blockIndex != scheme.BlockThresholdCountForTiers[tierIndex])
                        {
                            row.Cells[0].Borders.Bottom.Clear();
                            row.Cells[1].Borders.Bottom.Clear();
                        }

                        cell = row.Cells[2];
                        cell.AddParagraph((blockIndex + 1).ToString());

                        if (blockIndex < scheme.BlockThresholdCountForTiers[tierIndex])
                        {
                            // With ThresholdScalingFactor 0 the raw value is shown unchanged,
                            // because 10 to the power 0 is 1. A factor of 2 turns a stored 15 into
                            // 1500.
                            blockThresholdParsed[blockIndex] = hybridThreshold.BlockThresholds[actualIndex] * Math.Pow(10, hybridThreshold.ThresholdScalingFactor);
                            actualIndex++;
                            cell = row.Cells[3];
                            cell.AddParagraph(blockThresholdParsed[blockIndex].ToString());
                        }
                        else
                        {
                            cell = row.Cells[3];
                            cell.AddParagraph("Last Block");
                        }

                        // Every block row, including the last, uses one price. A tier with k
                        // thresholds therefore moves priceIndex forward by k + 1 before the next
                        // tier starts.
                        prices[blockIndex] = (Convert.ToDouble(priceMatrix.Prices[priceIndex])) / 1000;
                        priceIndex++;
                        cell = row.Cells[4];
                        cell.AddParagraph(prices[blockIndex].ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PrintMeterConfig", " PrintHybridExpInfo " + ex.Message);
            }
        }


        /// <summary>
        /// Method to print TOU Export info with input as Section
        /// </summary>
        /// <param name="section">section in which TOU Export info should be printed</param>
        public void PrintTOUExpInfo(Section section, int tariffIndex)
        {
            try
            {
                // Same key rule as for import: tier index + 1, with 0 meaning no tier.
                exportTierIndexName = new Dictionary<int, string>();
                // Called only when the export element 1 scheme is TOU. Each export label is added
                // under key count + 1 and printed next to ExportPrice.Prices[count] divided by
                // 1000 as a decimal.
                Table table = CreateTableTOU(section);
                for (int count = 0; count < mGlobalData.MeterConfig[tariffIndex].TariffSection.ExportTierLabels.TierLabels.Length; count++)
                {
                    Row row = table.AddRow();
                    Cell cell = row.Cells[0];
                   
                    exportTierIndexName.Add(count + 1, mGlobalData.MeterConfig[tariffIndex].TariffSection.ExportTierLabels.TierLabels[count]);
                    cell.AddParagraph(mGlobalData.MeterConfig[tariffIndex].TariffSection.ExportTierLabels.TierLabels[count]);

                    row.Cells[1].AddParagraph((Convert.ToDecimal(mGlobalData.MeterConfig[tariffIndex].PriceSection.ExportPrice.Prices[count]) / 1000).ToString());
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PrintMeterConfig", " PrintTOUExpInfo " + ex.Message);
            }
        }

        /// <summary>
        /// Method to print Block Period Export info with input as Section
        /// </summary>
        /// <param name="section">section in which Block Period Export info should be printed</param>
        public void PrintBlockPeriodExpInfo(Section section, int tariffIndex)
        {
            try
            {
                // Same four rows as the import block period, read from ExportBlockPeriod. The
                // start time uses the same 12-hour format, but this heading leaves out the "(UTC)"
                // marker.
                Table table = CreateTableFieldHeader(section);
                Row row = table.AddRow();
                row.Cells[0].AddParagraph("Start time");
                string BillingStartTime = Convert.ToDateTime(mGlobalData.MeterConfig[tariffIndex].TariffSection.ExportBlockPeriod.Duration.StartTime).ToString("dd-MMM-yyyy hh:mm tt");
                row.Cells[1].AddParagraph(BillingStartTime);
                row = table.AddRow();
                row.Cells[0].AddParagraph("Mode");
                string BillingMode = mGlobalData.MeterConfig[tariffIndex].TariffSection.ExportBlockPeriod.Duration.Mode.ToString();
                row.Cells[1].AddParagraph(BillingMode);
                row = table.AddRow();
                row.Cells[0].AddParagraph("Duration");
                // If the stored export duration does not fit in Int32, Convert.ToInt32 throws
                // OverflowException, and the catch stops before the resolution-period row.
                string BillingDuration = Convert.ToInt32(mGlobalData.MeterConfig[tariffIndex].TariffSection.ExportBlockPeriod.Duration.Duration).ToString();
                row.Cells[1].AddParagraph(BillingDuration);
                row = table.AddRow();
                row.Cells[0].AddParagraph("Tariff Resolution Period");
                string TariffResolutionPeriod = mGlobalData.MeterConfig[tariffIndex].TariffSection.ExportBlockPeriod.TariffResolutionPeriod.GetTariffResolutionString().ToString();
                row.Cells[1].AddParagraph(TariffResolutionPeriod);

            }
            catch (Exception ex)
            {
                Logger.Log("PrintMeterConfig", " PrintBlockPeriodExpInfo " + ex.Message);
            }
        }

        #endregion
        #region "Tariff Scheme Import E2"
        /// <summary>
        /// Method to print TariffScheme Import info with input as Section
        /// </summary>
        /// <param name="section">section in which TariffScheme Import info should be printed</param>
        public void PrintTariffSchemeImpE2Info(Section section, int tariffIndex)
        {
            try
            {
                string chargingSchemeType, tierCount;
                // Reads ImportTariffSchemeElement2, which PrintData prints only for twin-element
                // tariffs. A Tier Count row is added only when the element 2 scheme is TOU.
                Table table = CreateTableFieldHeader(section);
                Row row = table.AddRow();
                row.Cells[0].AddParagraph("Charging Scheme Type");
                chargingSchemeType = mGlobalData.MeterConfig[tariffIndex].TariffSection.ImportTariffSchemeElement2.ChargingSchemeType.ToString();
                row.Cells[1].AddParagraph(chargingSchemeType);

                if (mGlobalData.MeterConfig[tariffIndex].TariffSection.ImportTariffSchemeElement2.ChargingSchemeType == ZSep.ZbChargingSchemeType.TOU)
                {
                    row = table.AddRow();
                    row.Cells[0].AddParagraph("Tier Count");
                    tierCount = Convert.ToInt16(mGlobalData.MeterConfig[tariffIndex].TariffSection.ImportTariffSchemeElement2.TierCount).ToString();
                    row.Cells[1].AddParagraph(tierCount);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PrintMeterConfig", " PrintTariffSchemeImpE2Info " + ex.Message);
            }
        }

        /// <summary>
        /// Method to print TOU Import element 2 info with input as Section
        /// </summary>
        /// <param name="section">section in which TOU Import element 2 info should be printed</param>
        public void PrintTOUImpE2Info(Section section, int tariffIndex)
        {
            try
            {
                // The only place the element 2 name map is filled, so element 2 tiers resolve only
                // when the element 2 scheme is TOU.
                importTierIndexNameE2 = new Dictionary<int, string>();
                // Element 2 labels and prices come from ImportTierLabelsElement2 and
                // ImportPriceElement2. The map keys follow the same count + 1 rule as element 1,
                // so an ImportTierIndexElement2 of 1 resolves to the first element 2 label.
                Table table = CreateTableTOU(section);
                for (int count = 0; count < mGlobalData.MeterConfig[tariffIndex].TariffSection.ImportTierLabelsElement2.TierLabels.Length; count++)
                {

                    Row row = table.AddRow();
                    Cell cell = row.Cells[0];
                    importTierIndexNameE2.Add(count + 1, mGlobalData.MeterConfig[tariffIndex].TariffSection.ImportTierLabelsElement2.TierLabels[count]);
                    cell.AddParagraph(mGlobalData.MeterConfig[tariffIndex].TariffSection.ImportTierLabelsElement2.TierLabels[count]);

                    // ImportPriceElement2 needs at least as many prices as there are element 2
                    // labels, or the index throws and the remaining labels are neither printed nor
                    // added to the map.
                    row.Cells[1].AddParagraph((Convert.ToDecimal(mGlobalData.MeterConfig[tariffIndex].PriceSection.ImportPriceElement2.Prices[count]) / 1000).ToString());
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PrintMeterConfig", " PrintTOUImpE2Info " + ex.Message);
            }
        }
        #endregion

        #region "TOU Calender Information"
        /// <summary>
        /// Method to print TOU Calender info with input as Section
        /// </summary>
        /// <param name="section">section in which TOU Calender info should be printed</param>
        public void PrintTOUCalenderInfo(Section section, int tariffIndex)
        {
            try
            {
                // Two rows: the calendar name and the time reference, which is turned into text by
                // GetTimeReferenceString. PrintData calls this only when some scheme of the tariff
                // is Hybrid or TOU.
                Table table = CreateTableFieldHeader(section);
                Row row = table.AddRow();
                row.Cells[0].AddParagraph("Calendar Name");
                string TouCalendarName = mGlobalData.MeterConfig[tariffIndex].TariffSection.TouCalendar.CalendarName.ToString();
                row.Cells[1].AddParagraph(TouCalendarName);

                row = table.AddRow();
                row.Cells[0].AddParagraph("Time Reference");
                string TouTimeReference = mGlobalData.MeterConfig[tariffIndex].TariffSection.TouCalendar.TimeReference.GetTimeReferenceString().ToString();
                row.Cells[1].AddParagraph(TouTimeReference);


            }
            catch (Exception ex)
            {
                Logger.Log("PrintMeterConfig", " PrintSupplierInfoTable " + ex.Message);
            }
        }
        #endregion

        #region TOU day def
        /// <summary>
        /// Method to print TOU Day def info with input as Section
        /// </summary>
        /// <param name="section">section in which TOU Day def info should be printed</param>
        public void PrintTOUDayDefInfo(Section section, int tariffIndex)
        {
            // Day definitions for single-element tariffs. PrintData uses the multi-element version
            // instead.
            try
            {
                Row row;
                Cell cell;
                // Reads TouDays, the single-element switch list, and writes cells in the layout
                // that CreateTableTOUDayDef built for the same tariffIndex. The import and export
                // name maps must already hold this tariff's labels.
                Table table = CreateTableTOUDayDef(section, tariffIndex);
                if (mGlobalData.MeterConfig[tariffIndex].TariffSection.TouDays != null)
                {
                    // Sorted by DayId so the printed days are in numeric order whatever order the
                    // meter stored them in.
                    foreach (TouDay tou in mGlobalData.MeterConfig[tariffIndex].TariffSection.TouDays.TouDays.OrderBy(f => f.DayId).ToArray())
                    {
                        row = table.AddRow();
                        cell = row.Cells[0];
                        cell.AddParagraph(tou.DayId.ToString());
                        // A day with no switches leaves just its Day ID row. Its bottom border
                        // stays, because the border is cleared only inside this loop.
                        for (int dayIndex = 0; dayIndex < tou.TouSwitches.Length; dayIndex++)
                        {
                            // A day's first switch shares the row that carries the Day ID. Each
                            // later switch gets its own row.
                            if (dayIndex != 0)
                            {
                                row = table.AddRow();
                            }
                            // Clearing the Day ID cell's bottom border on all but the last switch
                            // row keeps one day's switches visually grouped.
                            if (dayIndex != (tou.TouSwitches.Length - 1))
                            {
                                row.Cells[0].Borders.Bottom.Clear();
                            }
                            string timeString;
                            // Zero-padded HH:mm. For example, 7:05 is shown as "07:05".
                            timeString = string.Concat(tou.TouSwitches[dayIndex].StartTime.Hour.ToString("D2"), ":", tou.TouSwitches[dayIndex].StartTime.Minute.ToString("D2").ToString());
                            cell = row.Cells[1];
                            cell.AddParagraph(timeString.ToString());
                            // The three type checks are separate ifs, but they test three distinct
                            // values, so at most one branch runs for a switch. A tariff type
                            // outside the three leaves every cell after Start Time empty.
                            if (mGlobalData.MeterConfig[tariffIndex].TariffSection.TariffInfo.TariffType == NorriLia.Interpretation.ZSep.ZbTariffType.Import)
                            {
                                cell = row.Cells[2];
                                // Tier index 0 means no tier is assigned and is shown as " --- ".
                                // Any other index must exist as a key in the name map, or the
                                // lookup throws.
                                if (tou.TouSwitches[dayIndex].ImportTierIndex == 0)
                                {
                                    cell.AddParagraph(" --- ");
                                }
                                else
                                {
                                    // A non-zero ImportTierIndex with no matching key throws
                                    // KeyNotFoundException. The catch then ends the table at this
                                    // row, and the remaining days are not printed.
                                    cell.AddParagraph(importTierIndexName[tou.TouSwitches[dayIndex].ImportTierIndex]);
                                }
                                
                                if (mGlobalData.MeterConfig[tariffIndex].TariffSection.TariffInfo.AuxSwitchingOption != NorriLia.Interpretation.ZSep.ZbAuxSwitchingOption.None)
                                {
                                    cell = row.Cells[3];
                                    // Aux Switch 1 goes into cell 3 here because a single tier
                                    // column comes before it. The switch flags are printed with
                                    // ToString.
                                    cell.AddParagraph(tou.TouSwitches[dayIndex].EnableAuxSwitch1.ToString());
                                    if (IsAuxSwitch2Enabled)
                                    {
                                        cell = row.Cells[4];
                                        cell.AddParagraph(tou.TouSwitches[dayIndex].EnableAuxSwitch2.ToString());
                                    }
                                }
                            }
                            if (mGlobalData.MeterConfig[tariffIndex].TariffSection.TariffInfo.TariffType == NorriLia.Interpretation.ZSep.ZbTariffType.Export)
                            {
                                cell = row.Cells[2];
                                if (tou.TouSwitches[dayIndex].ExportTierIndex == 0)
                                {
                                    cell.AddParagraph(" --- ");
                                }
                                else
                                {
                                    cell.AddParagraph(exportTierIndexName[tou.TouSwitches[dayIndex].ExportTierIndex]);
                                }
                                
                                if (mGlobalData.MeterConfig[tariffIndex].TariffSection.TariffInfo.AuxSwitchingOption != NorriLia.Interpretation.ZSep.ZbAuxSwitchingOption.None)
                                {
                                    cell = row.Cells[3];
                                    cell.AddParagraph(tou.TouSwitches[dayIndex].EnableAuxSwitch1.ToString());
                                    if (IsAuxSwitch2Enabled)
                                    {
                                        cell = row.Cells[4];
                                        cell.AddParagraph(tou.TouSwitches[dayIndex].EnableAuxSwitch2.ToString());
                                    }
                                }
                            }
                            if (mGlobalData.MeterConfig[tariffIndex].TariffSection.TariffInfo.TariffType == NorriLia.Interpretation.ZSep.ZbTariffType.ImportExport)
                            {
                                cell = row.Cells[2];
                                if (tou.TouSwitches[dayIndex].ImportTierIndex == 0)
                                {
                                    cell.AddParagraph(" --- ");
                                }
                                else
                                {
                                    cell.AddParagraph(importTierIndexName[tou.TouSwitches[dayIndex].ImportTierIndex]);
                                }
                               
                                // For ImportExport the export tier sits in cell 3. That moves Aux
                                // Switch 1 to cell 4 and Aux Switch 2 to cell 5, matching the
                                // six-column layout of CreateTableTOUDayDef.
                                cell = row.Cells[3];
                                if (tou.TouSwitches[dayIndex].ExportTierIndex == 0)
                                {
                                    cell.AddParagraph(" --- ");
                                }
                                else
                                {
                                    cell.AddParagraph(exportTierIndexName[tou.TouSwitches[dayIndex].ExportTierIndex]);
                                }
                                
                                if (mGlobalData.MeterConfig[tariffIndex].TariffSection.TariffInfo.AuxSwitchingOption != NorriLia.Interpretation.ZSep.ZbAuxSwitchingOption.None)
                                {
                                    cell = row.Cells[4];
                                    cell.AddParagraph(tou.TouSwitches[dayIndex].EnableAuxSwitch1.ToString());
                                    if (IsAuxSwitch2Enabled)
                                    {
                                        cell = row.Cells[5];
                                        cell.AddParagraph(tou.TouSwitches[dayIndex].EnableAuxSwitch2.ToString());
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PrintMeterConfig", " PrintTOUDayDefInfo " + ex.Message);
            }
        }


        /// <summary>
        /// Method to print TOU Day def info with input as Section
        /// </summary>
        /// <param name="section">section in which TOU Day def info should be printed</param>
        public void PrintTOUDayDefMultiElementInfo(Section section, int tariffIndex)
        {
            // Used by PrintData for every tariff. Element 2 tier columns are always present,
            // whether or not the tariff is twin-element.
            try
            {
                Row row;
                Cell cell;
                // Reads TouDaysMultipleElements, a separate list from TouDays, and sorts it by
                // DayId. The layout must match CreateTableTOUDayDefMultiElement for the same
                // tariffIndex: element 1 tiers start at cell 2, the element 2 import tier comes
                // next, then the aux switches.
                Table table = CreateTableTOUDayDefMultiElement(section, tariffIndex);
                if (mGlobalData.MeterConfig[tariffIndex].TariffSection.TouDaysMultipleElements != null)
                {
                    foreach (TouDayMultiElement tou in mGlobalData.MeterConfig[tariffIndex].TariffSection.TouDaysMultipleElements.TouDays.OrderBy(f => f.DayId).ToArray())
                    {
                        row = table.AddRow();
                        cell = row.Cells[0];
                        cell.AddParagraph(tou.DayId.ToString());
                        // Days are grouped as in the single-element table: the first switch shares
                        // the Day ID row, later switches add rows, and every row but the last
                        // clears the Day ID cell's bottom border. For example, a day with three
                        // switches spans three rows, with its ID on the first.
                        for (int dayIndex = 0; dayIndex < tou.TouSwitchesMultiElement.Length; dayIndex++)
                        {
                            if (dayIndex != 0)
                            {
                                row = table.AddRow();
                            }
                            if (dayIndex != (tou.TouSwitchesMultiElement.Length - 1))
                            {
                                row.Cells[0].Borders.Bottom.Clear();
                            }
                            string timeString;
                            timeString = string.Concat(tou.TouSwitchesMultiElement[dayIndex].StartTime.Hour.ToString("D2"), ":",
                                                        tou.TouSwitchesMultiElement[dayIndex].StartTime.Minute.ToString("D2").ToString());
                            cell = row.Cells[1];
                            cell.AddParagraph(timeString.ToString());
                            if (mGlobalData.MeterConfig[tariffIndex].TariffSection.TariffInfo.TariffType == NorriLia.Interpretation.ZSep.ZbTariffType.Import)
                            {
                                cell = row.Cells[2];
                                // Index 0 prints " --- ". Any other value is looked up in
                                // importTierIndexName, and a value with no matching key throws
                                // KeyNotFoundException, which ends the table at that row.
                                if (tou.TouSwitchesMultiElement[dayIndex].ImportTierIndexElement1 == 0)
                                {
                                    cell.AddParagraph(" --- ");
                                }
                                else
                                {
                                    cell.AddParagraph(importTierIndexName[tou.TouSwitchesMultiElement[dayIndex].ImportTierIndexElement1]);
                                }
                                cell = row.Cells[3];
                                if (tou.TouSwitchesMultiElement[dayIndex].ImportTierIndexElement2 == 0)
                                {
                                    cell.AddParagraph(" --- ");
                                }
                                else
                                {
                                    // Looks up a name map that only PrintTOUImpE2Info fills, so a
                                    // non-zero element 2 index depends on that section having been
                                    // printed first.
                                    cell.AddParagraph(importTierIndexNameE2[tou.TouSwitchesMultiElement[dayIndex].ImportTierIndexElement2]);
                                }
                                
                                if (mGlobalData.MeterConfig[tariffIndex].TariffSection.TariffInfo.AuxSwitchingOption != NorriLia.Interpretation.ZSep.ZbAuxSwitchingOption.None)
                                {
                                    // With the element 2 column in cell 3, the aux switches sit in
                                    // cells 4 and 5 for Import, one place to the right of the
                                    // single-element table.
                                    cell = row.Cells[4];
                                    cell.AddParagraph(tou.TouSwitchesMultiElement[dayIndex].EnableAuxSwitch1.ToString());
                                    if (IsAuxSwitch2Enabled)
                                    {
                                        cell = row.Cells[5];
                                        cell.AddParagraph(tou.TouSwitchesMultiElement[dayIndex].EnableAuxSwitch2.ToString());
                                    }
                                }
                            }
                            if (mGlobalData.MeterConfig[tariffIndex].TariffSection.TariffInfo.TariffType == NorriLia.Interpretation.ZSep.ZbTariffType.Export)
                            {
                                // Export tariffs put the export element 1 tier in cell 2 and still
                                // read the import element 2 index into cell 3, as the heading row
                                // does.
                                cell = row.Cells[2];
                                if (tou.TouSwitchesMultiElement[dayIndex].ExportTierIndexElement1 == 0)
                                {
                                    cell.AddParagraph(" --- ");
                                }
                                else
                                {
                                    cell.AddParagraph(exportTierIndexName[tou.TouSwitchesMultiElement[dayIndex].ExportTierIndexElement1]);
                                }
                                cell = row.Cells[3];
                                if (tou.TouSwitchesMultiElement[dayIndex].ImportTierIndexElement2 == 0)
                                {
                                    cell.AddParagraph(" --- ");
                                }
                                else
                                {
                                    cell.AddParagraph(importTierIndexNameE2[tou.TouSwitchesMultiElement[dayIndex].ImportTierIndexElement2]);
                                }
                                
                                if (mGlobalData.MeterConfig[tariffIndex].TariffSection.TariffInfo.AuxSwitchingOption != NorriLia.Interpretation.ZSep.ZbAuxSwitchingOption.None)
                                {
                                    cell = row.Cells[4];
                                    cell.AddParagraph(tou.TouSwitchesMultiElement[dayIndex].EnableAuxSwitch1.ToString());
                                    if (IsAuxSwitch2Enabled)
                                    {
                                        cell = row.Cells[5];
                                        cell.AddParagraph(tou.TouSwitchesMultiElement[dayIndex].EnableAuxSwitch2.ToString());
                                    }
                                }
                            }
                            if (mGlobalData.MeterConfig[tariffIndex].TariffSection.TariffInfo.TariffType == NorriLia.Interpretation.ZSep.ZbTariffType.ImportExport)
                            {
                                // ImportExport uses three tier cells: import E1 in cell 2, export
                                // E1 in cell 3 and import E2 in cell 4. This moves the aux
                                // switches to cells 5 and 6, which exist only in the layouts that
                                // CreateTableTOUDayDefMultiElement builds with aux switching on.
                                cell = row.Cells[2];
                                if (tou.TouSwitchesMultiElement[dayIndex].ImportTierIndexElement1 == 0)
                                {
                                    cell.AddParagraph(" --- ");
                                }
                                else
                                {
                                    cell.AddParagraph(importTierIndexName[tou.TouSwitchesMultiElement[dayIndex].ImportTierIndexElement1]);
                                }
                                cell = row.Cells[3];
                                if (tou.TouSwitchesMultiElement[dayIndex].ExportTierIndexElement1 == 0)
                                {
                                    cell.AddParagraph(" --- ");
                                }
                                else
                                {
                                    cell.AddParagraph(exportTierIndexName[tou.TouSwitchesMultiElement[dayIndex].ExportTierIndexElement1]);
                                }
                                cell = row.Cells[4];
                                if (tou.TouSwitchesMultiElement[dayIndex].ImportTierIndexElement2 == 0)
                                {
                                    cell.AddParagraph(" --- ");
                                }
                                else
                                {
                                    cell.AddParagraph(importTierIndexNameE2[tou.TouSwitchesMultiElement[dayIndex].ImportTierIndexElement2]);
                                }
                                
                                if (mGlobalData.MeterConfig[tariffIndex].TariffSection.TariffInfo.AuxSwitchingOption != NorriLia.Interpretation.ZSep.ZbAuxSwitchingOption.None)
                                {
                                    cell = row.Cells[5];
                                    cell.AddParagraph(tou.TouSwitchesMultiElement[dayIndex].EnableAuxSwitch1.ToString());
                                    if (IsAuxSwitch2Enabled)
                                    {
                                        cell = row.Cells[6];
                                        cell.AddParagraph(tou.TouSwitchesMultiElement[dayIndex].EnableAuxSwitch2.ToString());
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PrintMeterConfig", " PrintTOUDayDefInfo " + ex.Message);
            }
        }

        /// <summary>
        /// Method to print TOU Week def info with input as Section
        /// </summary>
        /// <param name="section">section in which TOU Week def info should be printed</param>
        public void PrintTOUWeekDefInfo(Section section, int tariffIndex)
        {
            try
            {
                // Weeks are printed sorted by WeekId, one row each, and a null Weeks list leaves
                // only the heading row. Duplicate WeekId values each print in their stored order,
                // because OrderBy keeps tied elements in their original order.
                Table table = CreateTableTOUWeekDef(section);
                if (mGlobalData.MeterConfig[tariffIndex].TariffSection.TouCalendar.Weeks != null)
                {
                    foreach (Week week in mGlobalData.MeterConfig[tariffIndex].TariffSection.TouCalendar.Weeks.OrderBy(f => f.WeekId).ToArray())
                    {
                        Row row = table.AddRow();
                        row.Cells[0].AddParagraph(week.WeekId.ToString());
                        // The seven day IDs go into cells 1 to 7 in the same Monday-to-Sunday
                        // order as the heading row of CreateTableTOUWeekDef.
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

        /// <summary>
        /// Method to print TOU Season def info with input as Section
        /// </summary>
        /// <param name="section">section in which TOU Season def info should be printed</param>
        public void PrintTOUSeasonDefInfo(Section section, int tariffIndex)
        {
            try
            {
                // Seasons are numbered by position in the stored list (1, 2, …), not by any stored
                // ID.
                int count = 1;
                // Seasons are printed in stored order with no sorting, unlike days and weeks. A
                // null Seasons list leaves only the heading row.
                Table table = CreateTableTOUSeasonDef(section);
                if (mGlobalData.MeterConfig[tariffIndex].TariffSection.TouCalendar.Seasons != null)
                {
                    foreach (Season season in mGlobalData.MeterConfig[tariffIndex].TariffSection.TouCalendar.Seasons)
                    {
                        Row row = table.AddRow();
                        DateTime date;
                        row.Cells[0].AddParagraph((count++).ToString());
                        // Year 0 or 65535 is replaced with 2000. Because 2000 is a leap year, a 29
                        // February start date still forms a valid DateTime. Only the day and month
                        // are printed.
                        date = new DateTime(season.StartDate.Year == 0 || season.StartDate.Year == 65535 ? 2000 : season.StartDate.Year, season.StartDate.Month, season.StartDate.Day);
                        // "dd MMMM" prints a two-digit day and the full month name in the current
                        // culture, so the substituted year never shows. A month or day outside the
                        // valid range makes the DateTime constructor throw, and the seasons after
                        // it are not printed.
                        row.Cells[1].AddParagraph(date.ToString("dd MMMM"));
                        row.Cells[2].AddParagraph(season.WeekId.ToString());

                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PrintMeterConfig", " PrintTOUSeasonDefInfo " + ex.Message);
            }
        }

        /// <summary>
        /// Method to print TOU Sp Days info with input as Section
        /// </summary>
        /// <param name="section">section in which TOU Sp Days info should be printed</param>
        public void PrintTOUSpDaysInfo(Section section, int tariffIndex)
        {
            try
            {
                Row row;
                int count = 1;
                // Rows are numbered by position (1, 2, …) and printed in stored order, with no
                // sorting by date or DayId.
                Table table = CreateTableTOUSpDays(section);
                // The check covers only the inner array. The outer TouSpeicalDaySection and
                // SpecialDays objects are dereferenced without checks.
                if (mGlobalData.MeterConfig[tariffIndex].TouSpeicalDaySection.SpecialDays.SpecialDays != null)
                {
                    foreach (SpecialDay special in mGlobalData.MeterConfig[tariffIndex].TouSpeicalDaySection.SpecialDays.SpecialDays)
                    {
                        row = table.AddRow();
                        Cell cell = row.Cells[0];
                        DateTime date;
                        cell.AddParagraph((count++).ToString());
                        // A year of 0 or 65535 marks a special day that recurs every year. It is
                        // printed without a year, and 2000 is used only to build the date.
                        date = new DateTime(special.Date.Year == 0 || special.Date.Year == 65535 ? 2000 : special.Date.Year, special.Date.Month, special.Date.Day);
                        if (special.Date.Year == 0 || special.Date.Year == 65535)
                        {
                            row.Cells[1].AddParagraph("True");
                            // Recurring days use "dd-MMMM", the day and full month name, while
                            // dated days use "dd-MMM-yyyy" with an abbreviated month. Month names
                            // follow the current culture.
                            row.Cells[2].AddParagraph(date.ToString("dd-MMMM"));
                        }
                        else
                        {
                            row.Cells[1].AddParagraph("False");
                            row.Cells[2].AddParagraph(date.ToString("dd-MMM-yyyy"));
                        }
                        // DayId is printed as stored and is not checked against the TOU day table,
                        // so a reference to a missing day still prints.
                        row.Cells[3].AddParagraph(special.DayId.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PrintMeterConfig", " PrintTOUSpDaysInfo " + ex.Message);
            }
        }
        #endregion
        #region Price Tax Information
        /// <summary>
        /// Method to print PriceTax info with input as Section
        /// </summary>
        /// <param name="section">section in which PriceTax info should be printed</param>
        public void PrintPriceTaxInfo(Section section, int tariffIndex)
        {
            // Each tax value is stored as an integer scaled by 10^FuelTaxRateTrailingDigit. For
            // example, 500 with 2 trailing digits is shown as 5.
            try
            {
                // Both objects are read before the table is built. A null PriceSection therefore
                // throws before any table is added, and the catch leaves this section with its
                // heading only.
                TaxInformation taxInfo = mGlobalData.MeterConfig[tariffIndex].PriceSection.TaxInformation;
                PriceInformation priceInfo = mGlobalData.MeterConfig[tariffIndex].PriceSection.PriceInformation;
                Table table = CreateTableFieldHeader(section);
                Row row = table.AddRow();
                Cell cell;
                string DomPercentage, DomFuelTaxRate, ComFuelTaxRate, StandingCharge;
                cell = row.Cells[0];
                cell.AddParagraph("Domestic Percentage (%)");
                DomPercentage = Convert.ToDecimal(taxInfo.DomesticPercentage / (Math.Pow(10, taxInfo.FuelTaxRateTrailingDigit))).ToString();
                cell = row.Cells[1];
                cell.AddParagraph(DomPercentage);

                row = table.AddRow();
                cell = row.Cells[0];
                cell.AddParagraph("Domestic Fuel Tax Rate (%)");
                // The domestic and commercial fuel tax rates use the same FuelTaxRateTrailingDigit
                // as the domestic percentage. For example, 1750 with 3 digits shows as 1.75.
                DomFuelTaxRate = Convert.ToDecimal(taxInfo.DomesticFuelTaxRate / (Math.Pow(10, taxInfo.FuelTaxRateTrailingDigit))).ToString();
                cell = row.Cells[1];
                cell.AddParagraph(DomFuelTaxRate);

                row = table.AddRow();
                cell = row.Cells[0];
                cell.AddParagraph("Commercial Fuel Tax Rate (%)");
                ComFuelTaxRate = Convert.ToDecimal(taxInfo.CommercialFuelTaxRate / (Math.Pow(10, taxInfo.FuelTaxRateTrailingDigit))).ToString();
                cell = row.Cells[1];
                cell.AddParagraph(ComFuelTaxRate);

                row = table.AddRow();
                cell = row.Cells[0];
                // The unit in the label follows CurrConfig.CCode: Euro gives cent/day, and any
                // other code gives pence/day.
                if (mGlobalData.CurrConfig.CCode == ZbCurrencyCode.Euro)
                {
                    cell.AddParagraph("Standing Charge (cent/day)");
                }
                else
                {
                    cell.AddParagraph("Standing Charge (pence/day)");
                }
                // The standing charge uses a fixed scale of 1000, not the tax trailing digit. For
                // example, 25000 is shown as 25.
                StandingCharge = Convert.ToDecimal(priceInfo.StandingCharge / (Math.Pow(10, 3))).ToString();
                cell = row.Cells[1];
                cell.AddParagraph(StandingCharge);
            }
            catch (Exception ex)
            {
                Logger.Log("PrintMeterConfig", " PrintPriceTaxInfoTable " + ex.Message);
            }
        }
        #endregion
        #region "Billing Information"
        /// <summary>
        /// Method to print Billing info with input as Section
        /// </summary>
        /// <param name="section">section in which Billing info should be printed</param>
        public void PrintBillingInfo(Section section, int tariffIndex)
        {
            try
            {
                string DisableBilling, BillingStartTime, BillingMode, BillingDuration;
                Table table = CreateTableFieldHeader(section);

                // When billing is disabled, only the status row is printed and the period details
                // are left out.
                if (mGlobalData.MeterConfig[tariffIndex].BillingSection.BillingPeriod.DisableBilling)
                {
                    Row row = table.AddRow();
                    row.Cells[0].AddParagraph("Billing Period");
                    DisableBilling = "Disabled";
                    row.Cells[1].AddParagraph(DisableBilling);
                }
                else
                {
                    // In the enabled branch the status row is followed by three period rows, so a
                    // failing read part way through leaves only the rows before it.
                    Row row = table.AddRow();
                    row.Cells[0].AddParagraph("Billing Period");
                    DisableBilling = "Enabled";
                    row.Cells[1].AddParagraph(DisableBilling);

                    row = table.AddRow();
                    row.Cells[0].AddParagraph("Billing Start Time (UTC)");
                    // Formatted as "dd-MMM-yyyy hh:mm tt": two-digit day, abbreviated month,
                    // four-digit year and a 12-hour time with AM/PM, the same format as the block
                    // period tables.
                    BillingStartTime = Convert.ToDateTime(mGlobalData.MeterConfig[tariffIndex].BillingSection.BillingPeriod.Duration.StartTime).ToString("dd-MMM-yyyy hh:mm tt");
                    row.Cells[1].AddParagraph(BillingStartTime);

                    row = table.AddRow();
                    row.Cells[0].AddParagraph("Billing Mode");
                    BillingMode = mGlobalData.MeterConfig[tariffIndex].BillingSection.BillingPeriod.Duration.Mode.ToString();
                    row.Cells[1].AddParagraph(BillingMode);

                    row = table.AddRow();
                    row.Cells[0].AddParagraph("Billing Duration");
                    // If the stored duration does not fit in Int32, Convert.ToInt32 throws
                    // OverflowException, and the table ends with a "Billing Duration" row that has
                    // no value.
                    BillingDuration = Convert.ToInt32(mGlobalData.MeterConfig[tariffIndex].BillingSection.BillingPeriod.Duration.Duration).ToString();
                    row.Cells[1].AddParagraph(BillingDuration);

                   
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PrintMeterConfig", " PrintBillingInfoTable " + ex.Message);
            }
        }
        #endregion
        #region "Prepayment Information"
        /// <summary>
        /// Method to print Prepay info with input as Section
        /// </summary>
        /// <param name="section">section in which Prepay info should be printed</param>
        public void PrintPrepayInfo(Section section, int tariffIndex)
        {
            // Read outside the try block, so a null chain here throws to PrintData instead of
            // being logged by this method.
            PrepaymentConfiguration prepayInfo = mGlobalData.MeterConfig[tariffIndex].PrepaymentSection.PrepaymentConfiguration;
            try
            {
                string MaxCreditLimit, MaxVendAmountLimit, ECLimit, LowCreditAlarm, ECThreshold, LowECAlarm, CutOffValue, CutOffGracePeriod;
                string FriendlyCredit, InterruptSuspendPeriod, HaltSC, HaltSCEC, HaltTD, HaltTDEC, CreditAmount, IsResetDebt, LoadLimit;
                // Seventeen rows are written in a fixed order. A failure part way through keeps
                // the earlier rows, skips the rest, and also skips the Prepayment shading at the
                // end of the try block.
                Table table = CreateTablePrepayInfo(section);

                Row row = table.AddRow();
                // Each money label has the SelectedCurrency text appended in parentheses through
                // string concatenation, so the unit shown follows the global selection, not
                // CurrConfig.CCode.
                row.Cells[0].AddParagraph("Maximum Credit Limit (" + mGlobalData.SelectedCurrency + ")");
                // Money values are scaled by 10^AccountTrailingDigit. For example, 12345 with 2
                // trailing digits is shown as 123.45.
                MaxCreditLimit = Convert.ToDecimal(prepayInfo.MaximumCreditLimit / Math.Pow(10, prepayInfo.AccountTrailingDigit)).ToString();
                row.Cells[1].AddParagraph(MaxCreditLimit);

                row = table.AddRow();
                row.Cells[0].AddParagraph("Maximum Vend Amount Limit(" + mGlobalData.SelectedCurrency + ")");
                MaxVendAmountLimit = Convert.ToDecimal(prepayInfo.MaximumVendLimit / Math.Pow(10, prepayInfo.AccountTrailingDigit)).ToString();
                row.Cells[1].AddParagraph(MaxVendAmountLimit);

                row = table.AddRow();
                row.Cells[0].AddParagraph("EC Limit(" + mGlobalData.SelectedCurrency + ")");
                ECLimit = Convert.ToDecimal(prepayInfo.ECLimit / Math.Pow(10, prepayInfo.AccountTrailingDigit)).ToString();
                row.Cells[1].AddParagraph(ECLimit);

                row = table.AddRow();
                row.Cells[0].AddParagraph("Low Credit Alarm Threshold(" + mGlobalData.SelectedCurrency + ")");
                LowCreditAlarm = Convert.ToDecimal(prepayInfo.LowCreditAlarmThreshold / Math.Pow(10, prepayInfo.AccountTrailingDigit)).ToString();
                row.Cells[1].AddParagraph(LowCreditAlarm);

                row = table.AddRow();
                row.Cells[0].AddParagraph("EC Threshold(" + mGlobalData.SelectedCurrency + ")");
                ECThreshold = Convert.ToDecimal(prepayInfo.ECThreshold / Math.Pow(10, prepayInfo.AccountTrailingDigit)).ToString();
                row.Cells[1].AddParagraph(ECThreshold);

                row = table.AddRow();
                row.Cells[0].AddParagraph("Low EC Alarm Threshold(" + mGlobalData.SelectedCurrency + ")");
                LowECAlarm = Convert.ToDecimal(prepayInfo.LowECAlarmThreshold / Math.Pow(10, prepayInfo.AccountTrailingDigit)).ToString();
                row.Cells[1].AddParagraph(LowECAlarm);

                row = table.AddRow();
                row.Cells[0].AddParagraph("Cut Off Value(" + mGlobalData.SelectedCurrency + ")");
                // The cut-off value is scaled by AccountTrailingDigit like the other money values.
                // With 2 digits, a stored 0 shows as 0 and 150 shows as 1.5.
                CutOffValue = Convert.ToDecimal(prepayInfo.CutOffValue / Math.Pow(10, prepayInfo.AccountTrailingDigit)).ToString();
                row.Cells[1].AddParagraph(CutOffValue);

                row = table.AddRow();
                row.Cells[0].AddParagraph("Cut Off Grace Period (mins)");
                // Minute values are printed as stored, with no scaling.
                CutOffGracePeriod = Convert.ToDecimal(prepayInfo.CutOffGracePeriod).ToString();
                row.Cells[1].AddParagraph(CutOffGracePeriod);

                row = table.AddRow();
                row.Cells[0].AddParagraph("Friendly Credit Warning (mins)");
                FriendlyCredit = Convert.ToDecimal(prepayInfo.FriendlyCreditWarning).ToString();
                row.Cells[1].AddParagraph(FriendlyCredit);

                row = table.AddRow();
                row.Cells[0].AddParagraph("FC End Grace Period (mins)");
                InterruptSuspendPeriod = Convert.ToDecimal(prepayInfo.InterruptSuspendPeriod).ToString();
                row.Cells[1].AddParagraph(InterruptSuspendPeriod);

                row = table.AddRow();
                row.Cells[0].AddParagraph("Halt standing charge when supply is self disconnected");
                // The four halt flags are printed with Convert.ToString, so each shows the value's
                // own text, for example True or False for a bool.
                HaltSC = Convert.ToString(prepayInfo.HaltStandingChargeInNoCredit);
                row.Cells[1].AddParagraph(HaltSC);

                row = table.AddRow();
                row.Cells[0].AddParagraph("Halt standing charge in Emergency Credit Zone");
                HaltSCEC = Convert.ToString(prepayInfo.HaltStandingChargeInEC);
                row.Cells[1].AddParagraph(HaltSCEC);

                row = table.AddRow();
                row.Cells[0].AddParagraph("Halt debt (Time-based) when supply is self disconnected");
                HaltTD = Convert.ToString(prepayInfo.HaltDebtInNoCredit);
                row.Cells[1].AddParagraph(HaltTD);

                row = table.AddRow();
                row.Cells[0].AddParagraph("Halt debt (Time-based) in Emergency Credit Zone");
                HaltTDEC = Convert.ToString(prepayInfo.HaltDebtInEC);
                row.Cells[1].AddParagraph(HaltTDEC);

                row = table.AddRow();
                row.Cells[0].AddParagraph("Initial Credit Amount(" + mGlobalData.SelectedCurrency + ")");
                // The initial credit amount shares AccountTrailingDigit with the other money
                // values. For example, 500 with 2 digits shows as 5.
                CreditAmount = Convert.ToDecimal(prepayInfo.CreditAmount / Math.Pow(10, prepayInfo.AccountTrailingDigit)).ToString();
                row.Cells[1].AddParagraph(CreditAmount);

                row = table.AddRow();
                row.Cells[0].AddParagraph("Reset Debt Amount");
                // Printed with ToString as stored, with no trailing-digit scaling.
                IsResetDebt = prepayInfo.ResetDebtAmount.ToString();
                row.Cells[1].AddParagraph(IsResetDebt);

                row = table.AddRow();
                row.Cells[0].AddParagraph("Load Limit in Emergency Credit Zone (kW)");
                // The load limit is multiplied, not divided, by 10^DemandScalingFactor. For
                // example, 25 with factor -1 gives 2.5 kW.
                LoadLimit = Convert.ToDecimal(prepayInfo.LoadLimitBelowCutOff * (Math.Pow(10, prepayInfo.DemandScalingFactor))).ToString();
                row.Cells[1].AddParagraph(LoadLimit);

                // The whole table is shaded when the meter mode is Prepayment, which
                // makes the friendly-credit-relevant values stand out.
                if (mGlobalData.MeterConfig[tariffIndex].TariffSection.TariffInfo.MeterMode == ZSep.ZbMeterMode.Prepayment)
                {
                    // The shading is set on the whole table after all rows exist. A table that
                    // stopped early because of an exception is never shaded.
                    table.Shading.Color = Colors.AliceBlue;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PrintMeterConfig", " PrintPrepayInfoTable " + ex.Message);
            }
        }
        #endregion
        #region "Calender Information"
        /// <summary>
        /// Method to print Friendly Credit Calender info with input as Section
        /// </summary>
        /// <param name="section">section in which Calender info should be printed</param>
        public void PrintFCCalenderInfo(Section section, int tariffIndex)
        {
            try
            {
                // Reads FcCalendar from PrepaymentSection, but the Prepayment shading check reads
                // the meter mode from TariffSection, so the same rule decides the shading of the
                // friendly-credit tables.
                Table table = CreateTableFieldHeader(section);
                Row row = table.AddRow();
                row.Cells[0].AddParagraph("Calendar Name");
                string CalendarName = mGlobalData.MeterConfig[tariffIndex].PrepaymentSection.FcCalendar.CalendarName.ToString();
                row.Cells[1].AddParagraph(CalendarName);

                row = table.AddRow();
                row.Cells[0].AddParagraph("Time Reference");
                string TouTimeReference = mGlobalData.MeterConfig[tariffIndex].PrepaymentSection.FcCalendar.TimeReference.GetTimeReferenceString().ToString();
                row.Cells[1].AddParagraph(TouTimeReference);
                if (mGlobalData.MeterConfig[tariffIndex].TariffSection.TariffInfo.MeterMode == ZSep.ZbMeterMode.Prepayment)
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

        #region "Friendly Credit Day Def"
        /// <summary>
        /// Method to print Friendly Credit Day Def info with input as Section
        /// </summary>
        /// <param name="section">section in which Friendly Credit Day Def info should be printed</param>
        public void PrintFCDayDefInfo(Section section, int tariffIndex)
        {
            try
            {
                Row row;
                // Each day prints its DayId on the first switch row, then one row per FcSwitch
                // with an HH:mm start time and the EnableFc flag. A null FcDays object leaves only
                // the heading row, with no shading.
                Table table = CreateTableFCDayDef(section);
                if (mGlobalData.MeterConfig[tariffIndex].PrepaymentSection.FcDays != null)
                {
                    // Sorted by DayId, and laid out with the same row-grouping scheme as the TOU
                    // day table.
                    foreach (FcDay fc in mGlobalData.MeterConfig[tariffIndex].PrepaymentSection.FcDays.FcDays.OrderBy(f => f.DayId).ToArray())
                    {
                        row = table.AddRow();
                        row.Cells[0].AddParagraph(fc.DayId.ToString());
                        for (int dayIndex = 0; dayIndex < fc.FcSwitches.Length; dayIndex++)
                        {
                            if (dayIndex != 0)
                            {
                                row = table.AddRow();
                            }
                            if (dayIndex != (fc.FcSwitches.Length - 1))
                            {
                                row.Cells[0].Borders.Bottom.Clear();
                            }
                            string timeString;
                            // The same D2 padding as the TOU day tables: hour 6 and minute 30 show
                            // as "06:30".
                            timeString = string.Concat(fc.FcSwitches[dayIndex].StartTime.Hour.ToString("D2"), ":", fc.FcSwitches[dayIndex].StartTime.Minute.ToString("D2").ToString());
                            row.Cells[1].AddParagraph(timeString.ToString());
                            row.Cells[2].AddParagraph(fc.FcSwitches[dayIndex].EnableFc.ToString());
                        }
                        // Set inside the loop, so a table without days is not shaded here. Setting
                        // it repeatedly has the same effect as setting it once.
                        if (mGlobalData.MeterConfig[tariffIndex].TariffSection.TariffInfo.MeterMode == ZSep.ZbMeterMode.Prepayment)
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
        #region "Friendly Credit Week Def"
        /// <summary>
        /// Method to print Friendly Credit Week def info with input as Section
        /// </summary>
        /// <param name="section">section in which Friendly Credit Week def info should be printed</param>
        public void PrintFCWeekDefInfo(Section section, int tariffIndex)
        {
            try
            {
                // Reuses the TOU week layout and the same sorting by WeekId. Here the shading
                // check comes after the loop, so an empty or null week list still gets the
                // Prepayment shading.
                Table table = CreateTableTOUWeekDef(section);
                if (mGlobalData.MeterConfig[tariffIndex].PrepaymentSection.FcCalendar.Weeks != null)
                {
                    foreach (Week week in mGlobalData.MeterConfig[tariffIndex].PrepaymentSection.FcCalendar.Weeks.OrderBy(f => f.WeekId).ToArray())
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
                if (mGlobalData.MeterConfig[tariffIndex].TariffSection.TariffInfo.MeterMode == ZSep.ZbMeterMode.Prepayment)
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

        #region "Friendly Credit Season Def"
        /// <summary>
        /// Method to print Friendly Credit Season def info with input as Section
        /// </summary>
        /// <param name="section">section in which Friendly Credit Season def info should be printed</param>
        public void PrintFCSeasonDefInfo(Section section, int tariffIndex)
        {
            try
            {
                int count = 1;
                // Same layout and year handling as PrintTOUSeasonDefInfo, reading
                // FcCalendar.Seasons in stored order. The shading is applied after the rows, and
                // only when no exception occurred.
                Table table = CreateTableTOUSeasonDef(section);
                if (mGlobalData.MeterConfig[tariffIndex].PrepaymentSection.FcCalendar.Seasons != null)
                {
                    foreach (Season sa in mGlobalData.MeterConfig[tariffIndex].PrepaymentSection.FcCalendar.Seasons)
                    {
                        Row row = table.AddRow();
                        DateTime date;
                        row.Cells[0].AddParagraph((count++).ToString());
                        // Same year substitution as the TOU seasons: 0 or 65535 becomes leap year
                        // 2000.
                        date = new DateTime(sa.StartDate.Year == 0 || sa.StartDate.Year == 65535 ? 2000 : sa.StartDate.Year, sa.StartDate.Month, sa.StartDate.Day);
                        row.Cells[1].AddParagraph(date.ToString("dd MMMM"));
                        row.Cells[2].AddParagraph(sa.WeekId.ToString());

                    }
                }
                if (mGlobalData.MeterConfig[tariffIndex].TariffSection.TariffInfo.MeterMode == ZSep.ZbMeterMode.Prepayment)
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
        #region "Friendly Credit Sp Day"
        /// <summary>
        /// Method to print Friendly Credit Sp Days info with input as Section
        /// </summary>
        /// <param name="section">section in which Friendly Credit Sp Days info should be printed</param>
        public void PrintFCSpDaysInfo(Section section, int tariffIndex)
        {
            try
            {
                Row row;
                int count = 1;
                // Reads the friendly-credit special days from FcDaySection, not from
                // PrepaymentSection. Numbering, recurrence detection and date formats match
                // PrintTOUSpDaysInfo.
                Table table = CreateTableTOUSpDays(section);
                // Checks the outer SpecialDays object, whereas the TOU version checks the inner
                // array.
                if (mGlobalData.MeterConfig[tariffIndex].FcDaySection.SpecialDays != null)
                {
                    foreach (SpecialDay special in mGlobalData.MeterConfig[tariffIndex].FcDaySection.SpecialDays.SpecialDays)
                    {
                        row = table.AddRow();
                        Cell cell = row.Cells[0];
                        DateTime date;
                        cell.AddParagraph((count++).ToString());
                        // A year of 0 or 65535 again means a yearly special day. The year 2000 is
                        // used only to build the DateTime and is never printed.
                        date = new DateTime(special.Date.Year == 0 || special.Date.Year == 65535 ? 2000 : special.Date.Year, special.Date.Month, special.Date.Day);
                        if (special.Date.Year == 0 || special.Date.Year == 65535)
                        {
                            row.Cells[1].AddParagraph("True");
                            row.Cells[2].AddParagraph(date.ToString("dd-MMMM"));
                        }
                        else
                        {
                            row.Cells[1].AddParagraph("False");
                            row.Cells[2].AddParagraph(date.ToString("dd-MMM-yyyy"));
                        }
                        row.Cells[3].AddParagraph(special.DayId.ToString());
                    }
                }
                if (mGlobalData.MeterConfig[tariffIndex].TariffSection.TariffInfo.MeterMode == ZSep.ZbMeterMode.Prepayment)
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
        #region Gas Meter CV/CF Information
        /// <summary>
        /// Method to print CVCF Information info with input as Section
        /// </summary>
        /// <param name="section">section in which CVCF info should be printed</param>
        public void PrintCVCFInfo(Section section, int tariffIndex)
        {
            try
            {
                // Printed only for gas products. Each value is divided by a double power of ten
                // and then converted to decimal for display, and the unit text comes from
                // GetCalorificValueUnitString.
                Table table = CreateTableFieldHeader(section);
                Row row = table.AddRow();
                row.Cells[0].AddParagraph("Calorific Value");
                // CV and CF are each scaled by their own trailing digit. For example, 3920 with 2
                // digits is shown as 39.2.
                string CalorificValue = Convert.ToDecimal(mGlobalData.MeterConfig[tariffIndex].GasMeterSection.CalorificValueConfig.CalorificValue / Math.Pow(10, mGlobalData.MeterConfig[tariffIndex].GasMeterSection.CalorificValueConfig.TrailingDigit)).ToString();
                row.Cells[1].AddParagraph(CalorificValue);

                row = table.AddRow();
                row.Cells[0].AddParagraph("Calorific Unit");
                string CalorificUnit = mGlobalData.MeterConfig[tariffIndex].GasMeterSection.CalorificValueConfig.CalorificValueUnit.GetCalorificValueUnitString().ToString();
                row.Cells[1].AddParagraph(CalorificUnit);

                row = table.AddRow();
                row.Cells[0].AddParagraph("Conversion Factor");
                // The conversion factor has its own TrailingDigit, separate from the calorific
                // value's. For example, 10226 with 4 digits shows as 1.0226.
                string ConversionFactor = Convert.ToDecimal(mGlobalData.MeterConfig[tariffIndex].GasMeterSection.ConversionFactorConfig.ConversionFactor / Math.Pow(10, mGlobalData.MeterConfig[tariffIndex].GasMeterSection.ConversionFactorConfig.TrailingDigit)).ToString();
                row.Cells[1].AddParagraph(ConversionFactor);

            }
            catch (Exception ex)
            {
                Logger.Log("PrintMeterConfig", " PrintCVCFInfoTable " + ex.Message);
            }
        }
        #endregion
        #region "CO2 Information"
        /// <summary>
        /// Method to print CO2 Information info with input as Section
        /// </summary>
        /// <param name="section">section in which CO2 info should be printed</param>
        public void PrintCO2Info(Section section, int tariffIndex)
        {
            try
            {
                string CO2Value, CO2Unit;

                Table table = CreateTableFieldHeader(section);
                // Both CO2 records are read before any row is written. Only the one the tariff
                // type selects is used below, so the other may be null without being dereferenced.
                CO2Information CO2ImportInfo = mGlobalData.MeterConfig[tariffIndex].CO2Section.ImportCO2Info;
                CO2Information CO2ExportInfo = mGlobalData.MeterConfig[tariffIndex].CO2Section.ExportCO2Info;
                // Only the tariff type decides which CO2 rows appear: Import, Export, or both for
                // ImportExport.
                ZbTariffType tariffType = mGlobalData.MeterConfig[tariffIndex].TariffSection.TariffInfo.TariffType;

                if (mGlobalData.MeterConfig[tariffIndex] == null || mGlobalData.MeterConfig[tariffIndex].CO2Section == null)
                    return;

                // Import and ImportExport write the two import rows, and Export and ImportExport
                // write the two export rows, so ImportExport gets four rows. Any other tariff type
                // leaves the table without rows.
                if (tariffType == ZSep.ZbTariffType.Import || tariffType == ZSep.ZbTariffType.ImportExport)
                {
                    Row row = table.AddRow();
                    row.Cells[0].AddParagraph("CO2 Value Import");
                    // The CO2 value is scaled by 10^TrailingDigit, like the other stored decimals.
                    CO2Value = Convert.ToDecimal(CO2ImportInfo.CO2Value / Math.Pow(10, CO2ImportInfo.TrailingDigit)).ToString();
                    row.Cells[1].AddParagraph(CO2Value);

                    row = table.AddRow();
                    row.Cells[0].AddParagraph("CO2 Unit Import");
                    CO2Unit = CO2ImportInfo.Unit.GetCO2UnitString().ToString();
                    row.Cells[1].AddParagraph(CO2Unit);
                }
                if (tariffType == ZSep.ZbTariffType.Export || tariffType == ZSep.ZbTariffType.ImportExport)
                {
                    Row row = table.AddRow();
                    row.Cells[0].AddParagraph("CO2 Value Export");
                    // For example, an export CO2Value of 233 with TrailingDigit 3 shows as 0.233.
                    CO2Value = Convert.ToDecimal(CO2ExportInfo.CO2Value / Math.Pow(10, CO2ExportInfo.TrailingDigit)).ToString();
                    row.Cells[1].AddParagraph(CO2Value);

                    row = table.AddRow();
                    row.Cells[0].AddParagraph("CO2 Unit Export");
                    CO2Unit = CO2ExportInfo.Unit.GetCO2UnitString().ToString();
                    row.Cells[1].AddParagraph(CO2Unit);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PrintMeterConfig", " PrintCO2InfoTable " + ex.Message);
            }
        }
        #endregion
        #region "Gen SDC"
        /// <summary>
        /// Method to print Supply Disconnection Control info with input as Section
        /// </summary>
        /// <param name="section">section in which Supply info should be printed</param>
        public void PrintGenSDCInfo(Section section, int tariffIndex)
        {
            try
            {
                // One row: the supply disconnection control setting, turned into text by
                // GetSupplyConnControlString.
                Table table = CreateTableFieldHeader(section);
                Row row = table.AddRow();
                row.Cells[0].AddParagraph("Supply Disconnection Control");
                string ConnectionControl = mGlobalData.MeterConfig[tariffIndex].GeneralSection.SupplyControlInfo.SupplyControl.GetSupplyConnControlString().ToString();
                row.Cells[1].AddParagraph(ConnectionControl);
            }
            catch (Exception ex)
            {
                Logger.Log("PrintMeterConfig", " PrintGenSDCInfoTable " + ex.Message);
            }
        }
        #endregion
        #region IPrintConfiguration Members

        /// <summary>
        /// Entry point that builds the whole report into one section. It uses the shared GlobalData
        /// for the product key, or an empty GlobalData if the key is missing.
        /// </summary>
        void IPrintConfiguration.PrintData(Section PdfSection)
        {
            try
            {
                // ContainsKey followed by the indexer looks the key up twice. In the fallback case
                // the method runs on a freshly built GlobalData, and any exception from the steps
                // below that no Print method catches reaches the catch at the end of this method.
                if (GlobalDataInfo.GlobalDataDic.ContainsKey(GlobalDataInfo.ProductInfoKey))
                {
                    mGlobalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
                }
                else
                {
                    mGlobalData = new GlobalData();
                }
                Row row;
                Cell cell;
                // DefaultTariff is 1-based, so tariff 1 maps to StoredTariffID[0].
                CreateSubSectionHeader("Factory Active Configuration : Tariff ID - " + mGlobalData.StoredTariffID[mGlobalData.DefaultTariff - 1].ToString(), PdfSection);
                // If the heading's StoredTariffID lookup throws, for example when DefaultTariff is
                // 0 and gives index -1, the outer catch ends the method before this line and the
                // report stays empty.
                Table table = CreateTableStoredMeterConfig(PdfSection);
                // First pass: one summary row per tariff, written before any detail so the
                // overview heads the report.
                for (int index = 0; index < mGlobalData.NoOfTariff; index++)
                {
                    row = table.AddRow();
                    cell = row.Cells[0];
                    // "Tariff n" is the 1-based position. The loop relies on NoOfTariff:
                    // StoredTariffID and MeterConfig each need at least that many entries, or an
                    // index exception ends the whole report in the outer catch.
                    cell.AddParagraph("Tariff " + (index + 1).ToString());
                   
                    cell = row.Cells[1];
                    cell.AddParagraph(mGlobalData.StoredTariffID[index].ToString());
                 
                    cell = row.Cells[2];
                    // A tariff type outside these three cases leaves the scheme cells empty. A
                    // type without a given direction shows " ---- " in that direction's cell.
                    switch (mGlobalData.MeterConfig[index].TariffSection.TariffInfo.TariffType)
                    {
                        case ZSep.ZbTariffType.Import:
                            cell.AddParagraph("Import");
                            cell = row.Cells[3];
                            // A charging scheme outside Block, Hybrid and TOU matches no case and
                            // leaves the scheme cell empty. The same inner switch is repeated for
                            // the export scheme and for both schemes of ImportExport.
                            switch (mGlobalData.MeterConfig[index].TariffSection.ImportTariffScheme.ChargingSchemeType)
                            {
                                case ZSep.ZbChargingSchemeType.Block:
                                    cell.AddParagraph("Block");
                                    break;
                                case ZSep.ZbChargingSchemeType.Hybrid:
                                    cell.AddParagraph("Hybrid");
                                    break;
                                case ZSep.ZbChargingSchemeType.TOU:
                                    cell.AddParagraph("TOU");
                                    break;
                            }
                            cell = row.Cells[4];
                            cell.AddParagraph(" ---- ");
                            break;
                        case ZSep.ZbTariffType.Export:
                            cell.AddParagraph("Export");
                            cell = row.Cells[3];
                            cell.AddParagraph(" ---- ");
                            cell = row.Cells[4];
                            switch (mGlobalData.MeterConfig[index].TariffSection.ExportTariffScheme.ChargingSchemeType)
                            {
                                case ZSep.ZbChargingSchemeType.Block:
                                    cell.AddParagraph("Block");
                                    break;
                                case ZSep.ZbChargingSchemeType.Hybrid:
                                    cell.AddParagraph("Hybrid");
                                    break;
                                case ZSep.ZbChargingSchemeType.TOU:
                                    cell.AddParagraph("TOU");
                                    break;
                            }
                            break;
                        case ZSep.ZbTariffType.ImportExport:
                            cell.AddParagraph("Import-Export");
                            cell = row.Cells[3];
                            switch (mGlobalData.MeterConfig[index].TariffSection.ImportTariffScheme.ChargingSchemeType)
                            {
                                case ZSep.ZbChargingSchemeType.Block:
                                    cell.AddParagraph("Block");
                                    break;
                                case ZSep.ZbChargingSchemeType.Hybrid:
                                    cell.AddParagraph("Hybrid");
                                    break;
                                case ZSep.ZbChargingSchemeType.TOU:
                                    cell.AddParagraph("TOU");
                                    break;
                            }
                            cell = row.Cells[4];
                            switch (mGlobalData.MeterConfig[index].TariffSection.ExportTariffScheme.ChargingSchemeType)
                            {
                                case ZSep.ZbChargingSchemeType.Block:
                                    cell.AddParagraph("Block");
                                    break;
                                case ZSep.ZbChargingSchemeType.Hybrid:
                                    cell.AddParagraph("Hybrid");
                                    break;
                                case ZSep.ZbChargingSchemeType.TOU:
                                    cell.AddParagraph("TOU");
                                    break;
                            }
                            break;
                    }
                    cell = row.Cells[5];
                    // Meter mode is printed with ToString, so it shows the enum member name, as in
                    // the Tariff Information section.
                    cell.AddParagraph(mGlobalData.MeterConfig[index].TariffSection.TariffInfo.MeterMode.ToString());
                    string text = "";
                    // IsMultiElement has one entry per tariff and must hold at least NoOfTariff
                    // entries.
                    if (mGlobalData.IsMultiElement[index])
                    {
                        text = "Twin-Element";
                    }
                    else
                    {
                        text = "Single-Element";
                    }
                    cell = row.Cells[6];
                    cell.AddParagraph(text);
                }

                // Second pass: the detail sections for each tariff, in a fixed order. The price
                // tables fill the tier name maps, and the TOU day table printed later reads them.
                for (int index = 0; index < mGlobalData.NoOfTariff; index++)
                {
                    #region "Print Common Information"
                    // Each tariff block starts with a blank paragraph and the green tariff
                    // heading. Each sub-section then follows as a silver heading, a table and
                    // another blank paragraph.
                    PdfSection.AddParagraph();
                    CreateSubSectionHeaderTariff("Tariff " + (index+1).ToString()+". Stored Meter Tariff Information for Tariff ID - " + mGlobalData.StoredTariffID[index].ToString(), PdfSection);
                    CreateSubSectionHeader("Supplier Information", PdfSection);
                    PrintSupplierInfo(PdfSection, index);
                    PdfSection.AddParagraph();
                    CreateSubSectionHeader("Currency Information", PdfSection);
                    // Currency takes no tariff index, yet PrintData still prints it once in every
                    // tariff block.
                    PrintCurrencyInfo(PdfSection);
                    PdfSection.AddParagraph();
                    CreateSubSectionHeader("Tariff Information", PdfSection);
                    PrintTariffInfo(PdfSection, index);
                    PdfSection.AddParagraph();
                    #endregion

                    // Set by any Hybrid or TOU scheme on either element. Only then are the TOU
                    // calendar, day, week, season and special-day tables printed.
                    bool isMeteduseTOUInfo = false;

                    #region "Print Import Information"
                    // Import-side sections appear for Import and ImportExport tariffs. At most one
                    // of the three scheme checks below matches, and a scheme outside them prints
                    // only the scheme table.
                    if (mGlobalData.MeterConfig[index].TariffSection.TariffInfo.TariffType == ZSep.ZbTariffType.Import || mGlobalData.MeterConfig[index].TariffSection.TariffInfo.TariffType == ZSep.ZbTariffType.ImportExport)
                    {
                        CreateSubSectionHeader("Tariff Scheme - Import - Element 1", PdfSection);
                        PrintTariffSchemeImpInfo(PdfSection, index);
                        PdfSection.AddParagraph();

                        // A block-only import scheme prints the threshold table and the optional
                        // block period but leaves isMeteduseTOUInfo unchanged. A tariff whose
                        // schemes are all Block therefore gets no TOU calendar sections.
                        if (mGlobalData.MeterConfig[index].TariffSection.ImportTariffScheme.ChargingSchemeType == ZSep.ZbChargingSchemeType.Block)
                        {
                            CreateSubSectionHeader("Block Threshold - Block Only - Price - Import - Element 1", PdfSection);
                            PrintBlockOnlyImpInfo(PdfSection, index);
                            PdfSection.AddParagraph();
                            // Block-only tariffs print the block period only when one is stored.
                            // The hybrid path below prints it unconditionally.
                            if (mGlobalData.MeterConfig[index].TariffSection.ImportBlockPeriod != null)
                            {
                                CreateSubSectionHeader("Block Period - Import - Element 1", PdfSection);
                                PrintBlockPeriodImpInfo(PdfSection, index);
                                PdfSection.AddParagraph();
                            }
                        }
                        // The hybrid price table fills importTierIndexName, which the TOU day
                        // table reads later in this iteration. A hybrid scheme also turns on the
                        // TOU sections.
                        if (mGlobalData.MeterConfig[index].TariffSection.ImportTariffScheme.ChargingSchemeType == ZSep.ZbChargingSchemeType.Hybrid)
                        {
                            CreateSubSectionHeader("Block Threshold - Hybrid - Price - Import - Element 1", PdfSection);
                            PrintHybridImpInfo(PdfSection, index);
                            PdfSection.AddParagraph();
                            CreateSubSectionHeader("Block Period - Import - Element 1", PdfSection);
                            PrintBlockPeriodImpInfo(PdfSection, index);
                            PdfSection.AddParagraph();
                            isMeteduseTOUInfo = true;
                        }
                        // A TOU import scheme prints only the tier label and price table. Unlike
                        // Block and Hybrid, no block period section follows.
                        if (mGlobalData.MeterConfig[index].TariffSection.ImportTariffScheme.ChargingSchemeType == ZSep.ZbChargingSchemeType.TOU)
                        {
                            CreateSubSectionHeader("Tier Labels - Price- Import - Element 1", PdfSection);
                            PrintTOUImpInfo(PdfSection, index);
                            PdfSection.AddParagraph();
                            isMeteduseTOUInfo = true;
                        }
                    }
                    #endregion

                    #region "Print Export Information"
                    // Export-side sections mirror the import ones and appear for Export and
                    // ImportExport. For ImportExport both blocks print, import first, so both name
                    // maps are filled before the day table.
                    if (mGlobalData.MeterConfig[index].TariffSection.TariffInfo.TariffType == ZSep.ZbTariffType.Export || mGlobalData.MeterConfig[index].TariffSection.TariffInfo.TariffType == ZSep.ZbTariffType.ImportExport)
                    {
                        CreateSubSectionHeader("Tariff Scheme - Export - Element 1", PdfSection);
                        PrintTariffSchemeExpInfo(PdfSection, index);
                        PdfSection.AddParagraph();

                        if (mGlobalData.MeterConfig[index].TariffSection.ExportTariffScheme.ChargingSchemeType == ZSep.ZbChargingSchemeType.Block)
                        {
                            CreateSubSectionHeader("Block Threshold - Block Only - Price - Export - Element 1", PdfSection);
                            PrintBlockOnlyExpInfo(PdfSection, index);
                            PdfSection.AddParagraph();
                            if (mGlobalData.MeterConfig[index].TariffSection.ExportBlockPeriod != null)
                            {
                                CreateSubSectionHeader("Block Period - Export - Element 1", PdfSection);
                                PrintBlockPeriodExpInfo(PdfSection, index);
                                PdfSection.AddParagraph();
                            }
                        }
                        if (mGlobalData.MeterConfig[index].TariffSection.ExportTariffScheme.ChargingSchemeType == ZSep.ZbChargingSchemeType.Hybrid)
                        {
                            CreateSubSectionHeader("Block Threshold - Hybrid - Price - Export - Element 1", PdfSection);
                            // The hybrid export table fills exportTierIndexName for the day table
                            // and is followed by the export block period table with no null check,
                            // as on the import side.
                            PrintHybridExpInfo(PdfSection, index);
                            PdfSection.AddParagraph();

                            CreateSubSectionHeader("Block Period - Export - Element 1", PdfSection);
                            PrintBlockPeriodExpInfo(PdfSection, index);
                            PdfSection.AddParagraph();
                            isMeteduseTOUInfo = true;
                        }
                        if (mGlobalData.MeterConfig[index].TariffSection.ExportTariffScheme.ChargingSchemeType == ZSep.ZbChargingSchemeType.TOU)
                        {
                            CreateSubSectionHeader("Tier Labels - Price - Export - Element 1", PdfSection);
                            PrintTOUExpInfo(PdfSection, index);
                            PdfSection.AddParagraph();
                            isMeteduseTOUInfo = true;
                        }
                    }
                    #endregion
                    #region "Print Import Information Element 2"
                    // Element 2 is printed only for twin-element tariffs, and its tier details
                    // only when its scheme is TOU.
                    if (mGlobalData.IsMultiElement[index])
                    {
                        CreateSubSectionHeader("Tariff Scheme - Import - Element 2", PdfSection);
                        PrintTariffSchemeImpE2Info(PdfSection, index);
                        PdfSection.AddParagraph();
                        // The element 2 scheme table prints for every twin-element tariff. The
                        // tier table and importTierIndexNameE2 follow only for TOU, which also
                        // turns on the TOU sections even when element 1 uses Block.
                        if (mGlobalData.MeterConfig[index].TariffSection.ImportTariffSchemeElement2.ChargingSchemeType == ZSep.ZbChargingSchemeType.TOU)
                        {
                            CreateSubSectionHeader("Tier Labels - Price- Import - Element 2", PdfSection);
                            PrintTOUImpE2Info(PdfSection, index);
                            PdfSection.AddParagraph();
                            isMeteduseTOUInfo = true;
                        }
                    }
                     
                    #endregion
                    #region TOU Info
                    // The five TOU sections print together or not at all, in the order calendar,
                    // days, weeks, seasons, special days.
                    if (isMeteduseTOUInfo)
                    {
                        CreateSubSectionHeader("TOU Calendar Information", PdfSection);
                        PrintTOUCalenderInfo(PdfSection, index);
                        PdfSection.AddParagraph();

                        CreateSubSectionHeader("TOU Day Definitions", PdfSection);
                        // The multi-element day table is used for every tariff. With a single
                        // element, its element 2 cells show " --- " when the index is 0.
                        PrintTOUDayDefMultiElementInfo(PdfSection, index);
                        PdfSection.AddParagraph();

                        CreateSubSectionHeader("TOU Week Definitions", PdfSection);
                        // Week, season and special-day tables depend only on the calendar data,
                        // not on the tier name maps, so a failure in the day table does not affect
                        // them.
                        PrintTOUWeekDefInfo(PdfSection, index);
                        PdfSection.AddParagraph();

                        CreateSubSectionHeader("TOU Season Definitions", PdfSection);
                        PrintTOUSeasonDefInfo(PdfSection, index);
                        PdfSection.AddParagraph();

                        CreateSubSectionHeader("TOU Special Days", PdfSection);
                        PrintTOUSpDaysInfo(PdfSection, index);
                        PdfSection.AddParagraph();
                    }
                    #endregion
                    #region "Print Other Information"
                    // Everything from here to the end of the iteration prints for every tariff,
                    // except CV/CF, which needs a gas product.
                    CreateSubSectionHeader("Price Tax Information", PdfSection);
                    PrintPriceTaxInfo(PdfSection, index);
                    PdfSection.AddParagraph();

                    CreateSubSectionHeader("Billing Information", PdfSection);
                    PrintBillingInfo(PdfSection, index);
                    PdfSection.AddParagraph();

                    CreateSubSectionHeader("Prepayment Information", PdfSection);
                    // PrintPrepayInfo reads the prepayment configuration outside its try block, so
                    // a failure there leaves that method and reaches the outer catch. The report
                    // then ends for this tariff and for every later one.
                    PrintPrepayInfo(PdfSection, index);
                    PdfSection.AddParagraph();

                    // The five friendly-credit sections follow the prepayment table and are
                    // printed for every tariff whatever the meter mode. The mode decides only
                    // their shading.
                    CreateSubSectionHeader("Friendly Credit Calendar Information", PdfSection);
                    PrintFCCalenderInfo(PdfSection, index);
                    PdfSection.AddParagraph();

                    CreateSubSectionHeader("Friendly Credit Day Definitions", PdfSection);
                    PrintFCDayDefInfo(PdfSection, index);
                    PdfSection.AddParagraph();

                    CreateSubSectionHeader("Friendly Credit Week Definitions", PdfSection);
                    PrintFCWeekDefInfo(PdfSection, index);
                    PdfSection.AddParagraph();

                    CreateSubSectionHeader("Friendly Credit Season Definitions", PdfSection);
                    PrintFCSeasonDefInfo(PdfSection, index);
                    PdfSection.AddParagraph();

                    CreateSubSectionHeader("Friendly Credit Special Days", PdfSection);
                    PrintFCSpDaysInfo(PdfSection, index);
                    PdfSection.AddParagraph();

                    // CV/CF is printed only for gas products. All other sections are printed for
                    // every product type.
                    if (mGlobalData.selectedproducttype == (int)NorriLiaMeters.Common.SharedFunctions.ProductType.GAS)
                    {
                        CreateSubSectionHeader("Gas Meter CV/CF Information", PdfSection);
                        PrintCVCFInfo(PdfSection, index);
                        PdfSection.AddParagraph();
                    }
                    CreateSubSectionHeader("CO2 Information", PdfSection);
                    PrintCO2Info(PdfSection, index);
                    PdfSection.AddParagraph();

                    CreateSubSectionHeader("General Supply Disconnection Control", PdfSection);
                    // The last section of each tariff block. The next tariff starts with its own
                    // blank paragraph and green heading.
                    PrintGenSDCInfo(PdfSection, index);
                    PdfSection.AddParagraph();

                   
                    #endregion

                }
               
            }
            catch (Exception ex)
            {
                // Only exceptions that escape the Print methods reach here, such as a failing
                // heading argument, a bad index in the summary loop or the prepayment read. Tables
                // already added to PdfSection stay in the report, and later tariffs are not
                // printed.
                Logger.Log("PrintMeterConfig", "PrintData " + ex.Message);
            }
        }

        #endregion

        /// <summary>
        /// Same as CreateSubSectionHeader but with green shading. It marks the start of each
        /// tariff's block of sections.
        /// </summary>
        private void CreateSubSectionHeaderTariff(string AHeaderName, Section section)
        {
            try
            {
                // Built the same way as CreateSubSectionHeader, with a single 12 cm column,
                // 8-point bold text and a trailing empty paragraph. Only the row shading differs.
                Table table = section.AddTable();
                table.Borders.Width = 0.75;
                table.AddColumn(Unit.FromCentimeter(12)).Format.Alignment = ParagraphAlignment.Justify;
                Row row = table.AddRow();
                row.Shading.Color = Colors.GreenYellow;
                Cell cell = row.Cells[0];
                cell.Format.Font.Size = 8;
                cell.Format.Font.Bold = true;
                cell.AddParagraph(AHeaderName);
                section.AddParagraph();
            }
            catch (Exception ex)
            {
                Logger.Log("PrintMeterConfig", "CreateSubSectionHeader :" + ex.Message);
            }
        }
    }
}
