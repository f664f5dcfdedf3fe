/*
 * Prints the display settings of a configuration into a MigraDoc section. PrintData loads the
 * resource label dictionary and then prints the timeout table, whose rows depend on the DLMS meter
 * type and on bits of FDisplayFeaturesSS1. For meter types other than 4, it adds one small table
 * per supported option (OBIS code display, import/export sign, rising demand time, date format),
 * each decoding one bit of FDisplayFeaturesSS1. It then finishes with the automatic and manual
 * display sequences. Each part starts with a shaded sub-heading table and a blank spacer
 * paragraph, and rows go through MakeDataRow. Each print method catches and logs its own
 * exceptions, so a failing part does not stop the parts after it.
 */
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using VelriNex;
using JalveLio.Interface;
using Spark.Extensions;
using System;
using System.Collections.Generic;
using System.Reflection;


namespace JalveLio.FieldData
{
    public class PrintDisplayData : IPrintConfiguration
    {
        /// <summary>
        /// Creates the sub heading table.
        /// </summary>
        /// <param name="section">The section.</param>
        /// <param name="Astr">The astr.</param>
        private void CreateSubHeadingTable(Section section, string Astr)
        {
            // The table is added before the try, so it stays in the section even if styling or
            // filling fails afterwards. A single 6 cm column holds one bold row on light gray,
            // which serves as the sub-heading.
            Table table = section.AddTable();
            try
            {
                table.Borders.Width = 0.5;

                Column column = table.AddColumn(Unit.FromCentimeter(6));
                column.Format.Alignment = ParagraphAlignment.Left;

                Row row = table.AddRow();
                row.Shading.Color = Colors.LightGray;

                Cell cell = row.Cells[0];
                cell.Format.Font.Bold = true;
                cell.AddParagraph(Astr);
            }
            catch (Exception ex)
            {
                Logger.Log("PrintTODData", "CreateSubHeaderTable " + ex.Message);
            }
        }

        /// <summary>
        /// Creates the table display time out.
        /// </summary>
        /// <param name="section">The section.</param>
        /// <returns></returns>
        private Table CreateTableDisplayTimeOut(Section section)
        {
            // This layout has a 12 cm label column and a 3 cm value column. Besides the timeouts,
            // it is reused for the single-row option tables further down.
            Table table = section.AddTable();

            table.Borders.Width = 0.75;

            Column column = table.AddColumn(Unit.FromCentimeter(12));
            column.Format.Alignment = ParagraphAlignment.Justify;

            table.AddColumn(Unit.FromCentimeter(3));
            column.Format.Alignment = ParagraphAlignment.Justify;

            return table;
        }

        /// <summary>
        /// Makes the data row.
        /// </summary>
        /// <param name="table">The table.</param>
        /// <param name="Akey">The key.</param>
        /// <param name="AValue">The value.</param>
        private void MakeDataRow(Table table, string Akey, string AValue)
        {
            try
            {
                // Filling uses cells 0 and 1, so the target table needs at least two columns. The
                // row is added first, so a failure leaves an empty row behind and is only logged.
                Row row = table.AddRow();
                row.Cells[0].AddParagraph(Akey);
                row.Cells[1].AddParagraph(AValue);
            }
            catch (Exception ex)
            {
                Logger.Log("PrintTODData", "MakeDataRow" + ex.Message);
            }
        }

        /// <summary>
        /// Prints the header.
        /// </summary>
        /// <param name="AObjCfgData">The cfg data.</param>
        /// <param name="section">The section.</param>
        private void PrintHeader(Cfg_ConfigurationData AObjCfgData, Section section)
        {
            try
            {
                // The output is a blank paragraph, then a gray Heading1 paragraph holding the bold
                // FStructSectionName, then another blank paragraph for spacing.
                section.AddParagraph();
                Paragraph paragraph = section.AddParagraph("", "Heading1");
                paragraph.Format.Shading.Color = Colors.LightGray;
                paragraph.Format.Alignment = ParagraphAlignment.Left;

                paragraph.AddFormattedText(AObjCfgData.FObjDisplayData.FObjSectionInfo.FStructSectionName, TextFormat.Bold);
                section.AddParagraph();
            }
            catch (Exception ex)
            {
                Logger.Log("PrintDisplayData", "PrintHeader :" + ex.Message);
            }
        }

        /// <summary>
        /// Prints the display time out.
        /// </summary>
        /// <param name="AObjCfgData">The cfg data.</param>
        /// <param name="section">The section.</param>
        /// <param name="commondicAttribute">The commondic attribute.</param>
        private void PrintDisplayTimeOut(Cfg_ConfigurationData AObjCfgData, Section section, Dictionary<string, string> commondicAttribute)
        {
            try
            {
                // Resource keys are read with the indexer, so a missing key throws
                // KeyNotFoundException. The catch at the end then skips every remaining row of
                // this table.
                CreateSubHeadingTable(section, commondicAttribute["Displaytimeouts"]);
                section.AddParagraph();

                Table table = CreateTableDisplayTimeOut(section);
                // Each timeout value is joined to the Sec resource text with a space. For example,
                // an FSelNormalTimeOut of 10 prints as 10 followed by that unit text.
                MakeDataRow(table, commondicAttribute["DisplayAutoDelay"], AObjCfgData.FObjDisplayData.FSelNormalTimeOut + " " + commondicAttribute["Sec"]);

                MakeDataRow(table, commondicAttribute["DisplayAutomaticCycling"], AObjCfgData.FObjDisplayData.FSelAutoScrollTimeOut + " " + commondicAttribute["Sec"]);

                // Meter types 1 to 4 share one branch, which treats a zero display-off timeout as
                // off and may add a language row. Any other type prints the display-off value as a
                // duration, even when it is 0.
                switch (AObjCfgData.FObjMasterConfig.DLMSMeterType)
                {
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                        // When the value is zero, no number is printed; the backlight-off label is
                        // paired with the DisplayOff text instead.
                        if (AObjCfgData.FObjDisplayData.FSelDisplayOffTimeOut == 0)
                        {
                            MakeDataRow(table, commondicAttribute["DisplayBacklightoff"], commondicAttribute["DisplayOff"]);
                        }
                        else
                        {
                            MakeDataRow(table, commondicAttribute["DisplayBacklightDuration"], AObjCfgData.FObjDisplayData.FSelDisplayOffTimeOut + " " + commondicAttribute["Sec"]);
                        }
                        // The language row is considered only when FDisplayLanguageOptnSup is set;
                        // otherwise no language row appears for these types.
                        if (AObjCfgData.FObjDisplayData.FObjOptions.FDisplayLanguageOptnSup)
                        {
                            // Shift binds tighter than &, so this tests bit 5 of
                            // FDisplayFeaturesSS1. A value of 0x20 (32) sets it and prints the
                            // fixed English language row. A value of 0x10 leaves it clear and
                            // prints FSelDisplayLanguage under the resource label.
                            if ((AObjCfgData.FObjDisplayData.FDisplayFeaturesSS1 >> 5 & 0x1) == 1)
                            {
                                MakeDataRow(table, "Meter Display Language", "English");
                            }
                            else
                            {
                                MakeDataRow(table, commondicAttribute["DisplayLanguage"], AObjCfgData.FObjDisplayData.FSelDisplayLanguage);
                            }
                        }
                        break;
                    default:
                        MakeDataRow(table, commondicAttribute["DisplayBacklightDuration"], AObjCfgData.FObjDisplayData.FSelDisplayOffTimeOut + " " + commondicAttribute["Sec"]);
                        break;
                }
                
                // For type 4, this row tests the whole FDisplayFeaturesSS1 value rather than a
                // single bit. Any non-zero value, for example 0x01, prints Enable, and only 0
                // prints Disable.
                if (AObjCfgData.FObjMasterConfig.DLMSMeterType == 4)
                {


                    if (AObjCfgData.FObjDisplayData.FDisplayFeaturesSS1 != 0)
                    {
                        MakeDataRow(table, commondicAttribute["DisplayImportExport"], commondicAttribute["Enable"]);
                    }
                    else
                    {
                        MakeDataRow(table, commondicAttribute["DisplayImportExport"], commondicAttribute["Disable"]);
                    }
                }

                if (AObjCfgData.FObjMasterConfig.DLMSMeterType == 4)
                {
                    // An FVectorViewProQ of 0 selects the DisplayThree text; any other value
                    // selects DisplayTwelve.
                    if (AObjCfgData.FObjDisplayData.FVectorViewProQ == 0)
                    {
                        MakeDataRow(table, commondicAttribute["DisplayVector"], commondicAttribute["DisplayThree"]);
                    }
                    else
                    {
                        MakeDataRow(table, commondicAttribute["DisplayVector"], commondicAttribute["DisplayTwelve"]);
                    }
                }
                // The trailing blank paragraph separates this table from whatever part is printed
                // next.
                section.AddParagraph();
            }
            catch (Exception ex)
            {
                Logger.Log("PrintDisplayData", "PrintHeader :" + ex.Message);
            }
        }

        /// <summary>
        /// Creates the table display parameters.
        /// </summary>
        /// <param name="section">The section.</param>
        /// <returns></returns>
        private Table CreateTableDisplayParameters(Section section)
        {
            // The table has two columns (a 1 cm number and a 14 cm name) under a light-yellow
            // heading row with fixed English labels. Rows are added later through MakeDataRow,
            // with the running number passed as the key.
            Table table = section.AddTable();
            table.Borders.Width = 0.75;

            Column column = table.AddColumn(Unit.FromCentimeter(1));
            column.Format.Alignment = ParagraphAlignment.Justify;

            table.AddColumn(Unit.FromCentimeter(14));
            column.Format.Alignment = ParagraphAlignment.Justify;

            Row row = table.AddRow();
            row.Shading.Color = Colors.LightYellow;
            row.Cells[0].AddParagraph("SNo");
            row.Cells[1].AddParagraph("Display Parameter Name");

            return table;
        }

        /// <summary>
        /// Prints the display parameters.
        /// </summary>
        /// <param name="AObjCfgData">The cfg data.</param>
        /// <param name="section">The section.</param>
        private void PrintDisplayParams(Cfg_ConfigurationData AObjCfgData, Section section)
        {
            try
            {
                CreateSubHeadingTable(section, "Automatic display cycling sequence");
                section.AddParagraph();

                Table table = CreateTableDisplayParameters(section);
                
                // Key 0 of FDicOfDisplayList holds the automatic cycling sequence, and each entry
                // gets a 1-based number. If key 0 is absent, the lookup throws and the catch also
                // skips the manual pages.
                for (int i = 0; i < AObjCfgData.FObjDisplayData.FDicOfDisplayList[0].Count; i++)
                {
                    MakeDataRow(table, (i + 1).ToString(), AObjCfgData.FObjDisplayData.FDicOfDisplayList[0][i].FDisplayName);
                }

                section.AddParagraph();

                CreateSubHeadingTable(section, "Manual Displays");
                section.AddParagraph();
                
                // Manual pages are read from keys 1 through FNoOfDisplayPageSep inclusive; with 3
                // separators, keys 1, 2 and 3 are visited. A page with no entries is skipped
                // entirely, heading included. Numbering restarts at 1 in each page's own table.
                for (int i = 1; i <= AObjCfgData.FObjDisplayData.FNoOfDisplayPageSep; i++)
                {
                    if (AObjCfgData.FObjDisplayData.FDicOfDisplayList[i].Count > 0)
                    {
                        // The page heading uses the name stored under the same key in
                        // FdicPageSeparatorNoAndName. A key missing from either dictionary throws
                        // and, through the catch, ends all remaining pages.
                        CreateSubHeadingTable(section, "Display Page - " + AObjCfgData.FObjDisplayData.FdicPageSeparatorNoAndName[i]);
                        section.AddParagraph();

                        table = CreateTableDisplayParameters(section);
                        for (int j = 0; j < AObjCfgData.FObjDisplayData.FDicOfDisplayList[i].Count; j++)
                        {
                            MakeDataRow(table, (j + 1).ToString(), AObjCfgData.FObjDisplayData.FDicOfDisplayList[i][j].FDisplayName);
                        }
                        section.AddParagraph();
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PrintDisplayData", "PrintDisplayParams :" + ex.Message);
            }
        }

        /// <summary>
        /// Prints the display OBIS code.
        /// </summary>
        /// <param name="AObjCfgData">The cfg data.</param>
        /// <param name="section">The section.</param>
        private void PrintDisplayOBISCode(Cfg_ConfigurationData AObjCfgData, Section section)
        {
            try
            {
                CreateSubHeadingTable(section, "Configurability of OBIS Code");
                section.AddParagraph();

                // This reuses the timeout layout for a single label/value row.
                Table table = CreateTableDisplayTimeOut(section);
                String strOBIS = String.Empty;

                // Bit 0 of FDisplayFeaturesSS1 decides the text: 0x01 or 0x21 gives Enabled, while
                // 0x20 gives Disabled.
                if ((AObjCfgData.FObjDisplayData.FDisplayFeaturesSS1 & 0x1) == 1)
                    strOBIS = "Enabled";
                else
                    strOBIS = "Disabled";

                MakeDataRow(table, "Display OBIS Code in meter", strOBIS);

                section.AddParagraph();
            }
            catch (Exception ex)
            {
                Logger.Log("PrintDisplayData", "PrintDisplayOBISCode :" + ex.Message);
            }
        }

        /// <summary>
        /// Prints the import export sign configurabality.
        /// </summary>
        /// <param name="AObjCfgData">The cfg data.</param>
        /// <param name="section">The section.</param>
        private void PrintImportExportSignConfigurabality(Cfg_ConfigurationData AObjCfgData, Section section)
        {
            try
            {
                CreateSubHeadingTable(section, "Configurability Import/Export with +/- Sign");
                section.AddParagraph();

                Table table = CreateTableDisplayTimeOut(section);
                String strOBIS = String.Empty;

                // Bit 1 controls this setting: 0x02 (2) or 0x03 gives Enabled, while 0x01 gives
                // Disabled.
                if (((AObjCfgData.FObjDisplayData.FDisplayFeaturesSS1 >> 1) & 0x1) == 1)
                    strOBIS = "Enabled";
                else
                    strOBIS = "Disabled";
                MakeDataRow(table, "Import/Export with +/- Sign", strOBIS);

                section.AddParagraph();
            }
            catch (Exception ex)
            {
                Logger.Log("PrintDisplayData", "PrintImportExportSignConfigurabality :" + ex.Message);
            }
        }

        /// <summary>
        /// Prints the rising demand time configurabality.
        /// </summary>
        /// <param name="AObjCfgData">The cfg data.</param>
        /// <param name="section">The section.</param>
        private void PrintRisingDemandTimeConfigurabality(Cfg_ConfigurationData AObjCfgData, Section section)
        {
            try
            {
                CreateSubHeadingTable(section, "Rising Demand Time on Display");
                section.AddParagraph();

                Table table = CreateTableDisplayTimeOut(section);
                String strOBIS = String.Empty;


                // Bit 3 picks the mode: 0x08 (8) shows Elapsed Time, and a clear bit, as in 0x07,
                // shows Remaining Time.
                if (((AObjCfgData.FObjDisplayData.FDisplayFeaturesSS1 >> 3) & 0x1) == 1)
                    strOBIS = "Elapsed Time";
                else
                    strOBIS = "Remaining Time";

                MakeDataRow(table, "Display Rising Demand Time", strOBIS);

                section.AddParagraph();
            }
            catch (Exception ex)
            {
                Logger.Log("PrintDisplayData", "PrintRisingDemandTimeConfigurabality :" + ex.Message);
            }
        }

        /// <summary>
        /// Prints the date format configurabality.
        /// </summary>
        /// <param name="AObjCfgData">The cfg data.</param>
        /// <param name="section">The section.</param>
        private void PrintDateFormatConfigurabality(Cfg_ConfigurationData AObjCfgData, Section section)
        {
            try
            {
                CreateSubHeadingTable(section, "Date Format");
                section.AddParagraph();

                Table table = CreateTableDisplayTimeOut(section);
                string strOBIS = String.Empty;

                // Bit 4 picks the date order: 0x10 (16) prints MM/DD/YY, and any value with that
                // bit clear prints DD/MM/YY.
                if (((AObjCfgData.FObjDisplayData.FDisplayFeaturesSS1 >> 4) & 0x1) == 1)
                    strOBIS = "MM/DD/YY";
                else
                    strOBIS = "DD/MM/YY";

                MakeDataRow(table, "Display Date Format", strOBIS);

                section.AddParagraph();
            }
            catch (Exception ex)
            {
                Logger.Log("PrintDisplayData", "PrintDateFormatConfigurabality :" + ex.Message);
            }
        }

        /// <summary>
        /// This is the IPrintConfiguration entry point. It loads the label dictionary once and
        /// passes it only to the timeout printer; the option and sequence printers use fixed
        /// English texts.
        /// </summary>
        void IPrintConfiguration.PrintData(Cfg_ConfigurationData AObjCfgData, Section PDFSection)
        {
            try
            {
                PrintUtility objPrintUtiltiy = new PrintUtility();
                Dictionary<string, string> commondicAttribute = objPrintUtiltiy.GetResourceDictionary("JalveLio.Resources.PrintConfigResource", Assembly.Load("JalveLio"));

                PrintDisplayTimeOut(AObjCfgData, PDFSection, commondicAttribute);

                // Meter type 4 stops after the timeout table. For other types, each option table
                // is printed only when its support flag in FObjOptions is set.
                if (AObjCfgData.FObjMasterConfig.DLMSMeterType != 4)
                {
                    if (AObjCfgData.FObjDisplayData.FObjOptions.FDisplayOBISCodeOptnSup)
                    {
                        PrintDisplayOBISCode(AObjCfgData, PDFSection);
                    }

                    if (AObjCfgData.FObjDisplayData.FObjOptions.FDisplayImportExportSignOptnSup)
                    {
                        PrintImportExportSignConfigurabality(AObjCfgData, PDFSection);
                    }

                    if (AObjCfgData.FObjDisplayData.FObjOptions.FDisplayRisingDemandTimeOptnSup)
                    {
                        PrintRisingDemandTimeConfigurabality(AObjCfgData, PDFSection);
                    }

                    if (AObjCfgData.FObjDisplayData.FObjOptions.FDisplayDateFormatOptnSup)
                    {
                        PrintDateFormatConfigurabality(AObjCfgData, PDFSection);
                    }

                    // The display sequences always come last for these types, after whichever
                    // option tables applied.
                    PrintDisplayParams(AObjCfgData, PDFSection);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PrintDisplayData", "PrintData :" + ex.Message);
            }
        }
    }
}
