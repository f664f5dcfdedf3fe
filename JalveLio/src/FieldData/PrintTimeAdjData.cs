/*
 * Writes the time adjustment settings of a configuration into a MigraDoc section as a two-column
 * label/value table. PrintData loads the label dictionary and passes it to PrintTimeAdjParams,
 * which creates the table and always adds a maximum-time-change row. When the level-1 option is
 * supported, it also adds a Yes/No row. A missing dictionary key stops the remaining rows and is
 * logged.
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
    public class PrintTimeAdjData:IPrintConfiguration
    {
        void PrintTimeAdjParams(Cfg_ConfigurationData AObjCfgData, Section section, Dictionary<string, string> commondicAttribute)
        {
            try
            {
                Table table = CreateTableTimeAdj(section);

                // The value is the adjustment number, a space and the seconds label; for example,
                // 30 becomes "30 " followed by the "Sec" text.
                MakeDataRow(table, commondicAttribute["MaxTimeChange"], AObjCfgData.FObjTimeAdjustment.FTimeAdjustmentValue + " " + commondicAttribute["Sec"]); // in sec
                if (AObjCfgData.FObjTimeAdjustment.FObjOptions.FIsTimeSetAtLevel1OptionSupported)
                {
                    // A value of 0 prints the "No" label, and any other value, including a
                    // negative one, prints "Yes".
                    MakeDataRow(table, commondicAttribute["TimAdjAccessLevel"], (AObjCfgData.FObjTimeAdjustment.FTimeSetAtLevel1Value == 0) ? commondicAttribute["No"] : commondicAttribute["Yes"]);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PrintTimeAdjData", "PrintTimeAdjParams :" + ex.Message);
            }
        }

        /// <summary>
        /// The table is 9.5 cm wide: an 8 cm label column and a 1.5 cm value column. No caption row
        /// is added, so the first data row is the table's first row.
        /// </summary>
        Table CreateTableTimeAdj(Section section)
        {
            Table table = section.AddTable();
            table.Borders.Width = 0.75;
            Column column = table.AddColumn(Unit.FromCentimeter(8));
            column.Format.Alignment = ParagraphAlignment.Center;
            table.AddColumn(Unit.FromCentimeter(1.5));
            column.Format.Alignment = ParagraphAlignment.Center;
            return table;
        }
        
        /// <summary>
        /// A failure while adding one row is logged and swallowed, so the caller still goes on to
        /// the next row.
        /// </summary>
        private void MakeDataRow(Table table, string Akey, string AValue)
        {
            try
            {
                Row row = table.AddRow();
                row.Cells[0].AddParagraph(Akey);
                row.Cells[1].AddParagraph(AValue);
            }
            catch (Exception ex)
            {
                Logger.Log("PrintTODData", "MakeDataRow" + ex.Message);
            }
        }
        void IPrintConfiguration.PrintData(Cfg_ConfigurationData AObjCfgData, Section section)
        {
            try
            {
                PrintUtility _utility = new PrintUtility();
                Dictionary<string, string> commondicAttribute = _utility.GetResourceDictionary("JalveLio.Resources.PrintConfigResource", Assembly.Load("JalveLio"));
                PrintTimeAdjParams(AObjCfgData, section, commondicAttribute);
            }
            catch (Exception ex)
            {
                Logger.Log("PrintPtimeData", "PrintData :" + ex.Message);
            }
        }

        
    }
}
