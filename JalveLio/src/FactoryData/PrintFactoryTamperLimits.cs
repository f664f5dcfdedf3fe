/*
 * Writes the factory tamper limits from a configuration into a MigraDoc PDF section. The interface
 * entry point PrintData passes the data to PrintLimits. PrintLimits walks the tamper limit list
 * and skips some entries. For each remaining limit it adds a shaded heading table, a blank
 * paragraph, a three-column table with one numbered row per option, and another blank paragraph.
 * Errors are logged instead of thrown, so a failure part way through leaves any content already
 * added in the section.
 */
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Shapes;
using MigraDocCore.DocumentObjectModel.Tables;
using VelriNex;
using VelriNex.FactoryConfig;
using JalveLio.Interface;
using Spark.Extensions;
using System;
using System.Drawing;
using System.Linq;
using PririNo;
using IxmeLio;

namespace JalveLio.FactoryData
{
    public class PrintFactoryTamperLimits : IPrintConfiguration
    {
        /// <summary>
        /// Create sub heading-table
        /// </summary>
        /// <param name="section"></param>
        /// <param name="Astr"></param>
        private void CreateSubHeadingTable(Section section, string Astr)
        {
            //Document section created for Heading.
            Table TabHeadingTimeZone = section.AddTable();

            try
            {
                // The section table is created before the try, so it stays in the section even if
                // styling or filling it fails.
                TabHeadingTimeZone.Borders.Width = 0.5;
                // One 4 cm left-aligned column; the heading text goes into cell 0 of the single
                // shaded row.
                TabHeadingTimeZone.AddColumn(MigraDocCore.DocumentObjectModel.Unit.FromCentimeter(4)).Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Left;

                Row Row1Heading = TabHeadingTimeZone.AddRow();
                Row1Heading.Shading.Color = MigraDocCore.DocumentObjectModel.Colors.LightGray;
                Cell CellHeadingRow1 = Row1Heading.Cells[0];
                CellHeadingRow1.Format.Font.Bold = true;
                CellHeadingRow1.AddParagraph(Astr);
            }
            catch (Exception Ex)
            {
                // The exception is only logged; the caller goes on to add the blank paragraph and
                // the options table regardless.
                Logger.Log("PrintTODData", "CreateSubHeaderTable " + Ex.Message);
            }
        }
        /// <summary>
        /// Create main table top
        /// </summary>
        /// <param name="section"></param>
        /// <returns></returns>
        private Table CreateTableForFactoryTamperLimits(Section section)
        {
            // Returns an empty table; PrintLimits fills it with rows holding a 1-based index, the
            // option name and the option value.
            Table PrintTableOption = section.AddTable();
            PrintTableOption.Borders.Width = 0.75;
            Column Col1Option = PrintTableOption.AddColumn(MigraDocCore.DocumentObjectModel.Unit.FromCentimeter(1));
            Col1Option.Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Justify;
            PrintTableOption.AddColumn(MigraDocCore.DocumentObjectModel.Unit.FromCentimeter(10));
            Col1Option.Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Justify;
            PrintTableOption.AddColumn(MigraDocCore.DocumentObjectModel.Unit.FromCentimeter(2));
            Col1Option.Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Justify;

            return PrintTableOption;
        }

        /// <summary>
        /// Print factory tamper limits
        /// </summary>
        /// <param name="AObjCfgData"></param>
        /// <param name="PDFSection"></param>
        private void PrintLimits(Cfg_ConfigurationData AObjCfgData, Section PDFSection)
        {
            try
            {
                Table TabOption;
                // Each limit is handled independently; an exception on one limit also stops all
                // later ones, because the catch is outside the loop.
                for (int LimitRow = 0; LimitRow < AObjCfgData.FObjFactoryTamperMain.FObjListFactoryLimits.Count; LimitRow++)
                {
                    // A limit with tamper ID 6 is never printed.
                    if (AObjCfgData.FObjFactoryTamperMain.FObjListFactoryLimits[LimitRow].FTamperID != 6)
                    {
                        // The "CT Open / CT Bypass" limit is hidden only when scaling info exists,
                        // the LV4 option is true, and misc option 19 has value 2. If that misc
                        // option is missing, misc is null and the limit is printed.
                        if (AObjCfgData.FObjScalingInfo != null && AObjCfgData.FObjFactoryTamperMain.FObjListFactoryLimits[LimitRow].FTamperName == "CT Open / CT Bypass")
                        {
                            if (AObjCfgData.FObjScalingInfo.FObjOptions.FIsLV4ForApex150Supported == true)
                            {
                                // If several misc entries have option ID 19, only the first one is
                                // checked.
                                Cfg_FactoryMiscellaneous misc = AObjCfgData.FObjFactoryMiscMain.FObjListFactoryMisc.Where(row1 => row1.FMiscOptionID == 19).AsEnumerable().FirstOrDefault();
                                if (misc != null && misc.FValue == 2)
                                    continue;
                            }
                        }

                        // The steps run in this order: heading, spacer paragraph, then the options
                        // table, so each table sits under its own heading.
                        CreateSubHeadingTable(PDFSection, AObjCfgData.FObjFactoryTamperMain.FObjListFactoryLimits[LimitRow].FTamperName);
                        PDFSection.AddParagraph();//Blank row
                        TabOption = CreateTableForFactoryTamperLimits(PDFSection);
                        for (int Option = 0; Option < AObjCfgData.FObjFactoryTamperMain.FObjListFactoryLimits[LimitRow].FObjListFactoryLimitOptions.Count; Option++)
                        {
                            Row RowOp;
                            RowOp = TabOption.AddRow();
                            // The displayed index starts at 1, so the first option shows "1".
                            RowOp.Cells[0].AddParagraph((Option + 1).ToString());
                            RowOp.Cells[1].AddParagraph(AObjCfgData.FObjFactoryTamperMain.FObjListFactoryLimits[LimitRow].FObjListFactoryLimitOptions[Option].FOptionName);
                            RowOp.Cells[2].AddParagraph(AObjCfgData.FObjFactoryTamperMain.FObjListFactoryLimits[LimitRow].FObjListFactoryLimitOptions[Option].FOptionValue.ToString());
                        }
                        PDFSection.AddParagraph();//Blank row
                    }
                }
                
            }
            catch (Exception ex)
            {
                // Content already written for earlier limits stays in the section; nothing is
                // removed.
                Logger.Log("PrintFactoryTamperLimits", "PrintLimits :-" + ex.Message);
            }
        }
        /// <summary>
        /// An explicit interface implementation, so it can only be called through an
        /// IPrintConfiguration reference.
        /// </summary>
        void IPrintConfiguration.PrintData(VelriNex.Cfg_ConfigurationData AObjCfgData, MigraDocCore.DocumentObjectModel.Section PDFSection)
        {
            try
            {
                // PrintLimits already catches its own exceptions, so this handler is a second
                // layer of protection.
                PrintLimits(AObjCfgData, PDFSection);
            }
            catch (Exception ex)
            {
                Logger.Log("PrintFactoryTamperLimits", "PrintData :-" + ex.Message);
            }
        }
    }//class
}//namespace
