/*
 * Renders a meter's energy readings into a MigraDoc section as a two-column table with a grid
 * border, holding parameter names and their values. Through the interface entry point,
 * CreateTableForEnergySection first adds the table, a bold header row and one row per configured
 * energy parameter, each holding only its name. PrintEnergyValues then fills the second column of
 * those same rows. The two steps share the table and cell fields, so the value pass must follow
 * the table pass on the same instance. Data rows are matched to readings by their position, not by
 * name.
 */
namespace JalveLio.Reading
{
    using MigraDocCore.DocumentObjectModel;
    using MigraDocCore.DocumentObjectModel.Tables;
    using PdfSharpCore.Pdf;
    using VelriNex;
    using SEMDLMSReading;
    using JalveLio.Interface;
    using Spark.Extensions;
    using System;
    using System.Globalization;

    public class PrintEnergyReadingData : IPrintReadingConfiguration
    {
        /// <summary>
        /// Set by CreateTableForEnergySection and read back by PrintEnergyValues; it holds only the
        /// most recently created table.
        /// </summary>
        private Table table;
        /// <summary>
        /// Working cell shared by both passes; each step points it at the cell being styled before
        /// calling the helpers.
        /// </summary>
        private Cell cell;

        /// <summary>
        /// Styles a cell with bottom alignment and Arial at fontsize points, adding bold when
        /// isHeaderColumn is true; the defaults give 9 point regular body text. Errors are logged
        /// rather than thrown.
        /// </summary>
        private void SetProperty(ref Cell cell, bool isHeaderColumn = false, int fontsize = 9)
        {
            try
            {
                cell.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Bottom;
                cell.Format.Font.Size = fontsize;
                cell.Format.Font.Name = "Arial";
                if (isHeaderColumn)
                {
                    cell.Format.Font.Bold = true;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PrintBillingReadingData", "SetProperty " + ex.Message);
            }
        }

        /// <summary>
        /// Gives alternating rows a light-yellow fill by looking up the row's position in the table
        /// and shading odd positions. With the header at position 0, data row 1 is shaded, row 2 is
        /// not and row 3 is.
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
                Logger.Log("PrintBillingReadingData", "setColor -  " + ex.Message);
            }
        }
        /// <summary>
        /// This function which create a table structure for meter parameters
        /// </summary>
        /// <param name="AObjCfgData">ConfigurationData</param>
        /// <param name="section">PDF document</param>
        public void CreateTableForEnergySection(DLMS_ReadingMasterData ADLMSReadingData, Cfg_ConfigurationData AObjCfgData, MigraDocCore.DocumentObjectModel.Section section)
        {
            // The table is stored in the field before the try block, so PrintEnergyValues can
            // still reach it if a later step fails.
            table = section.AddTable();

            PrintUtility objPrintUtility = new PrintUtility();

            // Header captions come from the PrintConfigResource resources of the JalveLio
            // assembly. A missing key yields null, and the ToString call on the value caption
            // would then throw into the catch below.
            System.Resources.ResourceManager rm_Config = new System.Resources.ResourceManager("JalveLio.Resources.PrintConfigResource",
                                                                  System.Reflection.Assembly.Load("JalveLio"));

            try
            {
                table.Borders.Width = 0.6;
                // Two equal 10 cm columns: names go on the left, and values are filled in later on
                // the right.
                table.AddColumn(Unit.FromCentimeter(10)).Format.Alignment = ParagraphAlignment.Left;
                table.AddColumn(Unit.FromCentimeter(10)).Format.Alignment = ParagraphAlignment.Left;
               
                //Heading Row
                Row rowHeader = table.AddRow();
                rowHeader.Height = "0.5cm";
              
                cell = rowHeader.Cells[0];
                this.SetProperty(ref this.cell, true, 9);
                cell.AddParagraph(rm_Config.GetString("colEnergyName"));
                cell = rowHeader.Cells[1];
                this.SetProperty(ref this.cell, true, 9);
                cell.AddParagraph(rm_Config.GetString("ReadingEnergyValue").ToString());

                table.Rows.Alignment = RowAlignment.Center;

                // Adds one row per FListEnergyReading entry in list order, so table row index+1
                // belongs to list entry index; PrintEnergyValues relies on this offset.
                for (int index = 0; index < AObjCfgData.FObjMasterConfig.FListEnergyReading.Count; index++)
                {
                    Row row = table.AddRow();
                    row.Height = "0.5cm";
                    cell = row.Cells[0];
                    // Shading depends only on the row's position, so applying it here and again to
                    // the value cell in PrintEnergyValues gives both cells of a row the same fill.
                    this.setColor(row, ref this.cell, table);
                    this.SetProperty(ref this.cell);                   
                    cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListEnergyReading[index].EnergyParameterNameReading.ToString());
                                                            
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PrintEnergyEnableData", "CreateTableForEnergySection " + ex.Message);
            }

        }

        /// <summary>
        /// Fills the value column of the rows built by CreateTableForEnergySection. The loop starts
        /// at 1 to skip the header row and runs up to the list count, so it must run after the
        /// table pass and against the same list. The row index alone chooses which reading is
        /// written.
        /// </summary>
        private void PrintEnergyValues(DLMS_ReadingMasterData ADLMSReadingData, Cfg_ConfigurationData AObjCfgData, MigraDocCore.DocumentObjectModel.Section section)
        {
            try
            {
                for (int index = 1; index <= AObjCfgData.FObjMasterConfig.FListEnergyReading.Count; index++)
                {
                    // The same energy unit multiplier scales every reading.
                    double multiplier = ZalviLin.DLMSReadingConstants.GetUnitsMultiplier(ZalviLin.DLMSReadingConstants.ParamType.pEnergy);
                    double val = 0;

                    cell = table.Rows[index].Cells[1];
                    setColor(table.Rows[index], ref this.cell, table);
                    table.Rows[index].Height = "0.5cm";
                    SetProperty(ref this.cell);

                    // Row 1 takes active import total, row 2 active export total, and so on
                    // through row 10, apparent export. A row index above 10 matches no case, and
                    // its value cell stays empty.
                    switch (index)
                    {
                        case 1:
                            // The raw reading is parsed with the invariant culture, so a '.'
                            // decimal point reads the same under any system locale, and is then
                            // scaled. For example, a raw "10.004" with a multiplier of 1 gives
                            // 10.004, which rounds to 10 and prints as "10.00"; 0.5 prints as
                            // "0.50".
                            val = Convert.ToDouble(ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.ActiveImportTotalEnergy, CultureInfo.InvariantCulture) * multiplier;
                            cell.AddParagraph(Math.Round(val, 2).ToString("#0.00"));
                            break;
                        case 2:
                            val = Convert.ToDouble(ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.ActiveExportTotalEnergy, CultureInfo.InvariantCulture) * multiplier;
                            cell.AddParagraph(Math.Round(val, 2).ToString("#0.00"));
                            break;
                        case 3:
                            val = Convert.ToDouble(ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.ActiveImportFundaEnergy, CultureInfo.InvariantCulture) * multiplier;
                            cell.AddParagraph(Math.Round(val, 2).ToString("#0.00"));
                            break;
                        case 4:
                            val = Convert.ToDouble(ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.ActiveExportFundaEnergy, CultureInfo.InvariantCulture) * multiplier;
                            cell.AddParagraph(Math.Round(val, 2).ToString("#0.00"));
                            break;
                        case 5:
                            val = Convert.ToDouble(ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.ReactiveImportEnergy, CultureInfo.InvariantCulture) * multiplier;
                            cell.AddParagraph(Math.Round(val, 2).ToString("#0.00"));
                            break;
                        case 6:
                            val = Convert.ToDouble(ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.ReactiveExportEnergy, CultureInfo.InvariantCulture) * multiplier;
                            cell.AddParagraph(Math.Round(val, 2).ToString("#0.00"));
                            break;
                        case 7:
                            val = Convert.ToDouble(ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.ReactiveInductiveEnergy, CultureInfo.InvariantCulture) * multiplier;
                            cell.AddParagraph(Math.Round(val, 2).ToString("#0.00"));
                            break;
                        case 8:
                            val = Convert.ToDouble(ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.ReactiveCapactiveEnergy, CultureInfo.InvariantCulture) * multiplier;
                            cell.AddParagraph(Math.Round(val, 2).ToString("#0.00"));
                            break;
                        case 9:
                            val = Convert.ToDouble(ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.ApparentActiveImport, CultureInfo.InvariantCulture) * multiplier;
                            cell.AddParagraph(Math.Round(val, 2).ToString("#0.00"));
                            break;
                        case 10:
                            val = Convert.ToDouble(ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.ApparentActiveExport, CultureInfo.InvariantCulture) * multiplier;
                            cell.AddParagraph(Math.Round(val, 2).ToString("#0.00"));
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // A failed conversion ends the loop here, leaving this and later value cells blank
                // while the rows already filled stay in the document.
                Logger.Log("PrintEnergyEnableData", "CreateTableForEnergySection " + ex.Message);
            }
        }
        /// <summary>
        /// Builds the table and then fills in its values. The order matters because
        /// PrintEnergyValues indexes into the table that the first call stored.
        /// </summary>
        void IPrintReadingConfiguration.PrintDLMSReadingData(DLMS_ReadingMasterData ADLMSReadingData, Cfg_ConfigurationData AObjCfgData, int sessionID, MigraDocCore.DocumentObjectModel.Section PDFSection, int dropname, string AfilePath)
        {
            CreateTableForEnergySection(ADLMSReadingData, AObjCfgData, PDFSection);
            PrintEnergyValues(ADLMSReadingData, AObjCfgData, PDFSection);
        }
    }
}
