/*
 * Renders the energy snapshot part of a configuration into a MigraDoc section as up to two blocks,
 * each gated by an option flag: a numbered list of selected snapshot parameters and a capture-time
 * line. PrintData loads the label dictionary once and passes it to both helpers. The helpers read
 * their headings and captions from it by key, so a missing key throws KeyNotFoundException. Each
 * block writes a blank paragraph, a shaded one-cell heading table and another blank paragraph
 * before its own table. Failures are logged and swallowed at each level, so whatever was already
 * added to the section stays in the document.
 */
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using VelriNex;
using VelriNex.ConfigurationData;
using JalveLio.Interface;
using Spark.Extensions;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace JalveLio.FieldData
{
    public class PrintMidnightSnapData : IPrintConfiguration
    {
        /// <summary>
        /// Adds a two-column table (a 1 cm number column and a 9 cm name column) and fills its
        /// first row with the caption labels. The table is added to the section before the try
        /// block. If a label lookup fails, the error is logged and the partly built table is still
        /// returned for the caller to add rows to.
        /// </summary>
        Table CreateTableForMidnightSnap(Section section, Dictionary<string, string> commondicAttribute)
        {
            Table table = section.AddTable();
            try
            {
                table.Borders.Width = 0.75;
                Column column = table.AddColumn(Unit.FromCentimeter(1));
                column.Format.Alignment = ParagraphAlignment.Center;
                table.AddColumn(Unit.FromCentimeter(9));
                column.Format.Alignment = ParagraphAlignment.Center;
                Row row = table.AddRow();
                row.Cells[0].AddParagraph(commondicAttribute["SerielNo"].ToString());
                row.Cells[1].AddParagraph(commondicAttribute["MidnightSnapParamName"].ToString());
            }
            catch (Exception ex)
            {
                Logger.Log("PrintMidnightSnap", "CreateTableForMidnightSnap :" + ex.Message);
            }
            return table;
        }
        /// <summary>
        /// The heading is a single 6 cm left-aligned cell with light gray shading and bold text. A
        /// failure is logged here and not passed to the caller.
        /// </summary>
        private void CreateSubHeadingTable(Section section, string Astr)
        {
            Table table = section.AddTable();
            try
            {
                table.Borders.Width = 0.5;
                Column column1 = table.AddColumn(Unit.FromCentimeter(6));
                column1.Format.Alignment = ParagraphAlignment.Left;
                Row CurrRow = table.AddRow();
                CurrRow.Shading.Color = Colors.LightGray;
                Cell CurrCell = CurrRow.Cells[0];
                CurrCell.Format.Font.Bold = true;
                CurrCell.AddParagraph(Astr);
            }
            catch (Exception ex)
            {
                Logger.Log("PrintMidnightSnapData", "CreateSubHeaderTable " + ex.Message);
            }
        }

        private void PrinSnaptable(Cfg_ConfigurationData AObjCfgData, Section section, Dictionary<string, string> commondicAttribute)
        {
            try
            {
                section.AddParagraph();
                // The heading text and both column captions come from the dictionary, so this
                // block needs the keys MidnightSnapDailyHeading, SerielNo and
                // MidnightSnapParamName.
                CreateSubHeadingTable(section, commondicAttribute["MidnightSnapDailyHeading"].ToString());
                section.AddParagraph();

                // Only selected parameters are counted, so the numbers stay consecutive: if the
                // first and third parameters are selected, they print as 1 and 2.
                int rowCounter = 1;
                Table Currtable = CreateTableForMidnightSnap(section, commondicAttribute);

                for (int i = 0; i < AObjCfgData.FObjEnergySnapData.FObjListParameters.Count; i++)
                {
                    if (AObjCfgData.FObjEnergySnapData.FObjListParameters[i].FIsSelected == true)
                    {
                        Row row = Currtable.AddRow();
                        row.Cells[0].AddParagraph((rowCounter++).ToString());
                        row.Cells[1].AddParagraph(AObjCfgData.FObjEnergySnapData.FObjListParameters[i].FParameterName);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PrintMidnightSnap", "PrinSnaptable :" + ex.Message);
            }
        }
        private void PrintSnapTime(Cfg_ConfigurationData AObjCfgData, Section section, Dictionary<string, string> commondicAttribute)
        {
            // These steps sit outside the try block, so a missing heading key here is not caught
            // by this method and is logged by PrintData instead.
            section.AddParagraph();
            CreateSubHeadingTable(section, commondicAttribute["MidnightSnapDailyHeading"].ToString());
            section.AddParagraph();
            Table table = section.AddTable();
            try
            {
                table.Borders.Width = 0.75;
                Column column = table.AddColumn(Unit.FromCentimeter(5));
                column.Format.Alignment = ParagraphAlignment.Center;
                table.AddColumn(Unit.FromCentimeter(5));
                column.Format.Alignment = ParagraphAlignment.Center;

                Row row = table.AddRow();
                row.Cells[0].AddParagraph(commondicAttribute["MidnightSnapCaptureTime"].ToString());
                Cell captureTimeCell = row.Cells[1];
                // The printed time is the product of two configuration values, split into hours
                // and minutes. For example, FSnapTime 3 and FMax 30 give 90, which prints as "1" +
                // the hours label + "30" + the minutes label.
                int minutescnt = AObjCfgData.FObjEnergySnapData.FSnapTime * AObjCfgData.FObjEnergySnapData.FMidnightSnapshotIntervalLimit.FMax;
                captureTimeCell.AddParagraph((minutescnt / 60).ToString() + commondicAttribute["MidnightSnapHrs"].ToString() + (minutescnt % 60).ToString() + commondicAttribute["MidnightSnapMins"].ToString());
            }
            catch (Exception ex)
            {
                Logger.Log("PrintMidnightSnapData", "PrintSnapTim :" + ex.Message);
            }
        }
        void IPrintConfiguration.PrintData(Cfg_ConfigurationData AObjCfgData, Section section)
        {
            try
            {
                PrintUtility _utility = new PrintUtility();
                Dictionary<string, string> commondicAttribute = _utility.GetResourceDictionary("JalveLio.Resources.PrintConfigResource", Assembly.Load("JalveLio"));
                // Each block is printed only when its option flag is set. With both flags set, the
                // parameter table comes before the capture time.
                if (AObjCfgData.FObjEnergySnapData.FObjOptions.FIsHeaderSupported==true)
                {
                    PrinSnaptable(AObjCfgData, section, commondicAttribute);
                }

                if (AObjCfgData.FObjEnergySnapData.FObjOptions.FIsSnapTimeSupported)
                {
                    PrintSnapTime(AObjCfgData, section, commondicAttribute);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PrintMidnightSnapData", "PrintData :" + ex.Message);
            }
        }
    }
}
