/*
 * Writes the factory configuration part of a PDF report into a MigraDoc section. PrintData loads a
 * localized label dictionary from the assembly's print resource and then calls PrintMiscData
 * followed by PrintEventLimits, so the miscellaneous settings always come before the event limits.
 * Each block opens with a gray bold heading table from CreateSubHeadingTable, then a two-column
 * label/value table. Every label is looked up by key in the dictionary, so a missing key throws
 * inside the try of the calling print method. That method logs the message and stops its own
 * block, while rows already added stay in the section.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MigraDocCore.DocumentObjectModel;

using MigraDocCore.DocumentObjectModel.Tables;
using VelriNex;
using Spark.Extensions;
using IxmeLio;
using System.Reflection;
using JalveLio.Interface;
namespace JalveLio.FieldData
{
    public class PrintFactoryConfigurationData : IPrintConfiguration
    {
        #region ComValidInfo

        /// <summary>
        /// Builds the miscellaneous heading and a four-row table for IEC61850, market type, license
        /// type and SVK log. Each flag counts as set only when it equals exactly 1, so 0, 2 or any
        /// other value takes the else branch.
        /// </summary>
        private void PrintMiscData(Cfg_ConfigurationData AObjCfgData, Section section, Dictionary<string, string> commondicAttribute)
        {
            try
            {
                CreateSubHeadingTable(section, commondicAttribute["FactoryMiscellaneous"]);
                // The empty paragraph puts space between the heading table and the data table
                // below it.
                section.AddParagraph();

                Table table = section.AddTable();
                // A plain number cast to Unit is read as points, so the borders here are 0.75 pt.
                table.Borders.Width = (Unit)0.75;

                Column column = table.AddColumn(MigraDocCore.DocumentObjectModel.Unit.FromCentimeter(6));
                column.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(MigraDocCore.DocumentObjectModel.Unit.FromCentimeter(6));
                column.Format.Alignment = ParagraphAlignment.Justify;

                Row row1 = table.AddRow();

                // This one Cell variable is reassigned for every label cell and value cell in the
                // four rows below.
                Cell LbMarkettype = row1.Cells[0];

                LbMarkettype.AddParagraph(commondicAttribute["FactoryIEC61850"]);


                LbMarkettype = row1.Cells[1];

                if (AObjCfgData.FObjFactoryDataProQ.IEC61850 == 1)
                {
                    LbMarkettype.AddParagraph(commondicAttribute["Enable"]);
                }

                else
                {
                    LbMarkettype.AddParagraph(commondicAttribute["Disable"]);
                }


                Row row2 = table.AddRow();
                LbMarkettype = row2.Cells[0];

                LbMarkettype.AddParagraph(commondicAttribute["FactoryMarkettype"]);


                LbMarkettype = row2.Cells[1];

                // Market type 1 prints the "FactoryRestIndia" text, and any other value prints
                // "FactoryIndia". For example, 0 and 2 both show "FactoryIndia".
                if (AObjCfgData.FObjFactoryDataProQ.MarketType == 1)
                {
                    LbMarkettype.AddParagraph(commondicAttribute["FactoryRestIndia"]);
                }

                else
                {
                    LbMarkettype.AddParagraph(commondicAttribute["FactoryIndia"]);
                }


                Row row3 = table.AddRow();
                LbMarkettype = row3.Cells[0];

                LbMarkettype.AddParagraph(commondicAttribute["FactoryLicensetype"]);


                LbMarkettype = row3.Cells[1];

                if (AObjCfgData.FObjFactoryDataProQ.Freelicensing == 1)
                {
                    LbMarkettype.AddParagraph(commondicAttribute["Enable"]);
                }

                else
                {
                    LbMarkettype.AddParagraph(commondicAttribute["Disable"]);
                }

                // The last row shows SVKlog with the same rule: 1 gives "Enable" and anything else
                // gives "Disable".
                Row row4 = table.AddRow();
                LbMarkettype = row4.Cells[0];

                LbMarkettype.AddParagraph(commondicAttribute["FactorySVKLog"]);
                
                LbMarkettype = row4.Cells[1];

                if (AObjCfgData.FObjFactoryDataProQ.SVKlog == 1)
                {
                    LbMarkettype.AddParagraph(commondicAttribute["Enable"]);
                }

                else
                {
                    LbMarkettype.AddParagraph(commondicAttribute["Disable"]);
                }
            }

            catch (Exception exception)
            {
                // After an exception the rows added so far remain, the rest of this table is left
                // out, and PrintData still goes on to PrintEventLimits.
                Logger.Log("PrintFactoryConfigurationData", "PrintMiscData :" + exception.Message);
            }
        }

        /// <summary>
        /// Creates the sub header
        /// </summary>
        /// <param name="section">section to be added</param>
        /// <param name="Astr">Header</param>
        private void CreateSubHeadingTable(Section section, string Astr)
        {
            // The table is created before the try, so if a later formatting step throws, an empty
            // table is still left in the section.
            Table table = section.AddTable();
            try
            {
                table.Borders.Width = (Unit)0.5;

                Column column1 = table.AddColumn(MigraDocCore.DocumentObjectModel.Unit.FromCentimeter(10));
                column1.Format.Alignment = ParagraphAlignment.Left;

                Row row3 = table.AddRow();
                row3.Shading.Color = Colors.LightGray;
                Cell cell = row3.Cells[0];
                cell.Format.Font.Bold = true;
                cell.AddParagraph(Astr);
            }
            catch (Exception exception)
            {
                Logger.Log("PrintEN50160ReportData", "CreateSubHeadingTable :" + exception.Message);
            }
        }

        /// <summary>
        /// Adds the event-limits heading with an empty paragraph before and after it, then a 13 cm
        /// by 5 cm table with one row for each option of each tamper entry. A tamper named
        /// "Voltage" with options "Low" and "High" gives the rows "Voltage-Low" and "Voltage-High",
        /// each next to its option value.
        /// </summary>
        private void PrintEventLimits(Cfg_ConfigurationData AObjCfgData, Section section, Dictionary<string, string> commondicAttribute)
        {
            try
            {
                string stradd1 = "";
                string stradd2 = "";

                section.AddParagraph();
                CreateSubHeadingTable(section, commondicAttribute["FactoryEventLimits"]);
                section.AddParagraph();

                Table objFactoryEventLimitsTable = section.AddTable();
                objFactoryEventLimitsTable.Borders.Width = (Unit)0.75;
                Column L1 = objFactoryEventLimitsTable.AddColumn(MigraDocCore.DocumentObjectModel.Unit.FromCentimeter(13));
                L1.Format.Alignment = ParagraphAlignment.Justify;

                objFactoryEventLimitsTable.AddColumn(MigraDocCore.DocumentObjectModel.Unit.FromCentimeter(5));
                L1.Format.Alignment = ParagraphAlignment.Justify;


                for (int Index = 0; Index < AObjCfgData.FObjFactoryDataProQ.FObjFactoryTamperMain.FObjListFactoryLimits.Count; Index++)
                {
                    for (int Suboption = 0; Suboption < AObjCfgData.FObjFactoryDataProQ.FObjFactoryTamperMain.FObjListFactoryLimits[Index].FObjListFactoryLimitOptions.Count; Suboption++)
                    {
                        // Contains is an ordinal, case-sensitive match, so only names holding
                        // "Magnet" with that exact casing are skipped. The check is on the tamper
                        // name, so every option of such an entry is left out.
                        if (!AObjCfgData.FObjFactoryDataProQ.FObjFactoryTamperMain.FObjListFactoryLimits[Index].FTamperName.Contains("Magnet"))
                        {

                            Row objActlLimitRow = objFactoryEventLimitsTable.AddRow();

                            stradd1 = AObjCfgData.FObjFactoryDataProQ.FObjFactoryTamperMain.FObjListFactoryLimits[Index].FTamperName;
                            stradd1 = stradd1 + "-" + AObjCfgData.FObjFactoryDataProQ.FObjFactoryTamperMain.FObjListFactoryLimits[Index].FObjListFactoryLimitOptions[Suboption].FOptionName;

                            objActlLimitRow.Cells[0].AddParagraph(stradd1);
                            Cell objCell = objActlLimitRow.Cells[1];
                            // The option value is turned into text with its own ToString and no
                            // format string.
                            stradd2 = AObjCfgData.FObjFactoryDataProQ.FObjFactoryTamperMain.FObjListFactoryLimits[Index].FObjListFactoryLimitOptions[Suboption].FOptionValue.ToString();
                            objCell.AddParagraph(stradd2);
                            stradd1 = "";
                        }
                    }

                }


            }

            catch (Exception exception)
            {
                Logger.Log("PrintFactoryConfigurationData", "PrintEventLimits :" + exception.Message);
            }
        }


        #endregion

        #region IPrintConfiguration Members

        /// <summary>
        /// As an explicit interface implementation, this can be called only through an
        /// IPrintConfiguration reference. The resource dictionary is loaded again on every call and
        /// shared by both print methods.
        /// </summary>
        void IPrintConfiguration.PrintData(Cfg_ConfigurationData AObjCfgData, MigraDocCore.DocumentObjectModel.Section PDFSection)
        {
            PrintUtility objPrintUtility = new PrintUtility();
            Dictionary<string, string> dic = objPrintUtility.GetResourceDictionary("JalveLio.Resources.PrintConfigResource", System.Reflection.Assembly.Load("JalveLio"));
            PrintMiscData(AObjCfgData, PDFSection, dic);
            PrintEventLimits(AObjCfgData, PDFSection, dic);
        }

        #endregion
    }
}
