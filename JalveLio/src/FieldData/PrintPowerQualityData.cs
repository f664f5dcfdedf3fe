/*
 * Prints the power-quality event thresholds into a MigraDoc section. Each event kind switched on
 * in the options flags gets a grey bold subheading table, then a two-column "Parameter"/"Value"
 * table. Raw thresholds and persistence times pass through formatters that turn the reserved
 * values into text. Blank paragraphs keep the blocks apart. An exception logs and stops all later
 * blocks.
 */
using System;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using VelriNex;
using JalveLio.Interface;
using IxmeLio;
using Spark.Extensions;

namespace JalveLio.FieldData
{
    internal class PrintPowerQualityData : IPrintConfiguration
    {
        /// <summary>
        /// Blocks are written in a fixed order: THD voltage, THD current, swell, sag, unbalance and
        /// interruption. Only the two THD blocks have a persistence-time row.
        /// </summary>
        private void PrintPowerQuality(Cfg_ConfigurationData AObjCfgData, Section section)
        {
            try
            {
                if (AObjCfgData.FObjPowerQuality.FObjOptions.FVoltageSup)
                {
                    this.CreateSubHeadingTable(section, "Phase wise THD voltage events");
                    // The blank paragraph separates the heading table from the data table that
                    // follows.
                    section.AddParagraph();
                  
                    Table ParaTable = this.CreateTable(section);
                    MakeDataRow(ParaTable, "Parameter", "Value");
                    MakeDataRow(ParaTable, "Occurrence Limit", SetOccResValue(AObjCfgData.FObjPowerQuality.FVoltThresholdOccurrence,"%"));
                    MakeDataRow(ParaTable, "Restoration Limit", SetOccResValue(AObjCfgData.FObjPowerQuality.FVoltThresholdRestoration,"%"));
                    MakeDataRow(ParaTable, "Persistence Time", SetPtimeValue(AObjCfgData.FObjPowerQuality.FTHDvoltPtime));
                    
                }
                if(AObjCfgData.FObjPowerQuality.FObjOptions.FCurrentSup)
                {
                    // This block starts with an extra blank paragraph to set it apart from any
                    // earlier block; the THD voltage block, which is always first, has none.
                    section.AddParagraph();
                    this.CreateSubHeadingTable(section, "Phase wise THD current events");
                 
                    section.AddParagraph();
                    Table ParaTable = this.CreateTable(section);
                    MakeDataRow(ParaTable, "Parameter", "Value");
                    MakeDataRow(ParaTable, "Occurrence Limit", SetOccResValue(AObjCfgData.FObjPowerQuality.FCrntThresholdOccurrence,"%"));
                    MakeDataRow(ParaTable, "Restoration Limit", SetOccResValue(AObjCfgData.FObjPowerQuality.FCrntThresholdRestoration,"%"));
                    MakeDataRow(ParaTable, "Persistence Time", SetPtimeValue(AObjCfgData.FObjPowerQuality.FTHDcrntPtime));
                }
                if (AObjCfgData.FObjPowerQuality.FObjOptions.FVoltageSwellSup)
                {
                    section.AddParagraph();
                    this.CreateSubHeadingTable(section, "Voltage swell events");
                   
                    section.AddParagraph();
                    Table ParaTable = this.CreateTable(section);
                    MakeDataRow(ParaTable, "Parameter", "Value");
                    // Swell, sag and interruption limits are expressed as a percentage of nominal
                    // voltage, while unbalance limits are a percentage of average voltage.
                    MakeDataRow(ParaTable, "Occurrence Limit", SetOccResValue(AObjCfgData.FObjPowerQuality.FVoltSwellThresholdOccurrence,"% of V Nominal"));
                    MakeDataRow(ParaTable, "Restoration Limit", SetOccResValue(AObjCfgData.FObjPowerQuality.FVoltSwellThresholdRestoration,"% of V Nominal"));
                }
                if (AObjCfgData.FObjPowerQuality.FObjOptions.FVoltageSagSup)
                {
                    section.AddParagraph();
                    this.CreateSubHeadingTable(section, "Voltage sag events");
                   
                    section.AddParagraph();
                    Table ParaTable = this.CreateTable(section);
                    MakeDataRow(ParaTable, "Parameter", "Value");
                    MakeDataRow(ParaTable, "Occurrence Limit", SetOccResValue(AObjCfgData.FObjPowerQuality.FVoltSagThresholdOccurrence,"% of V Nominal"));
                    MakeDataRow(ParaTable, "Restoration Limit", SetOccResValue(AObjCfgData.FObjPowerQuality.FVoltSagThresholdRestoration,"% of V Nominal"));
                }
                if (AObjCfgData.FObjPowerQuality.FObjOptions.FVoltageUnbalanceSup)
                {
                    section.AddParagraph();
                    this.CreateSubHeadingTable(section, "Voltage unbalance(Quality) events");
                   
                    section.AddParagraph();
                    Table ParaTable = this.CreateTable(section);
                    MakeDataRow(ParaTable, "Parameter", "Value");
                    MakeDataRow(ParaTable, "Occurrence Limit", SetOccResValue(AObjCfgData.FObjPowerQuality.FVoltUnbalanceThresholdOccurrence,"% of V Average"));
                    MakeDataRow(ParaTable, "Restoration Limit", SetOccResValue(AObjCfgData.FObjPowerQuality.FVoltUnbalanceThresholdRestoration,"% of V Average"));
                }
                if (AObjCfgData.FObjPowerQuality.FObjOptions.FVoltageInterSup)
                {
                    section.AddParagraph();
                    this.CreateSubHeadingTable(section, "Voltage interruption events");
       
                    section.AddParagraph();
                    Table ParaTable = this.CreateTable(section);
                    MakeDataRow(ParaTable, "Parameter", "Value");
                    MakeDataRow(ParaTable, "Occurrence Limit", SetOccResValue(AObjCfgData.FObjPowerQuality.FVoltInterruptThresholdOccurrence, "% of V Nominal"));
                    MakeDataRow(ParaTable, "Restoration Limit", SetOccResValue(AObjCfgData.FObjPowerQuality.FVoltInterruptThresholdRestoration,"% of V Nominal"));
                }
            }
            catch (Exception e)
            {
                Logger.Log("PrintPowerQualityData", "PrintPowerQuality :" + e.Message);
                
            }
        }


        /// <summary>
        /// Adds a one-column, 6.5 cm table with a single grey row holding the bold heading text.
        /// The table is added before the try, so a later failure still leaves an empty table in the
        /// section.
        /// </summary>
        private void CreateSubHeadingTable(Section section, string Astr)
        {
            Table table = section.AddTable();
            
            try
            {
                table.Borders.Width = 0.5;
                
                Column column = table.AddColumn(Unit.FromCentimeter(6.5));
                column.Format.Alignment = ParagraphAlignment.Left;

                Row row = table.AddRow();
                row.Shading.Color = Colors.LightGray;

                Cell cell = row.Cells[0];
                // The bold font is set on the cell's format before the paragraph is added, so the
                // heading text picks it up.
                cell.Format.Font.Bold = true;
                cell.AddParagraph(Astr);
            }
            catch (Exception e)
            {
                Logger.Log("PrintPowerQualityData", "CreateSubHeaderTable " + e.Message);
            }
        }
        
        /// <summary>
        /// Maps a threshold to display text: 0 gives "No Monitoring", 255 gives "No Change", and
        /// anything else is shown with one decimal plus the suffix. For example, 12.34 with "%"
        /// gives "12.3%". The comparisons are exact double equality.
        /// </summary>
        private string SetOccResValue(double Value,string suffix)
        {
            if (Value == 0)
            {
                return "No Monitoring";
            }
            else if (Value == 255)
            {
                return "No Change";
            }
            else
            {
                return Value.ToString("0.0") + suffix;
            }
        }
        
        /// <summary>
        /// Maps a persistence time to text: 0 gives "No Monitoring", 1275 gives "No Change", and
        /// anything else is rounded to whole seconds. For example, 30.6 gives "31 Seconds".
        /// </summary>
        private string SetPtimeValue(double Value)
        {
            if (Value == 0)
            {
                return "No Monitoring";
            }
            else if (Value == 1275)
            {
                return "No Change";
            }
            else
            {
                return Value.ToString("0") + " Seconds";
            }
        }
        
        /// <summary>
        /// Builds the two-column data table, 5.5 cm and 5.1 cm wide, with a 0.75 border; the caller
        /// adds the rows.
        /// </summary>
        private Table CreateTable(Section section)
        {
            Table table = section.AddTable();
            table.Borders.Width = 0.75;

            Column column = table.AddColumn(Unit.FromCentimeter(5.5));
            column.Format.Alignment = ParagraphAlignment.Justify;

            table.AddColumn(Unit.FromCentimeter(5.1));
            column.Format.Alignment = ParagraphAlignment.Justify;
            return table;
        }

        /// <summary>
        /// Appends one key/value row. Errors are logged under this class's name and are not
        /// rethrown.
        /// </summary>
        private void MakeDataRow(Table table, string Akey, string AValue)
        {
            try
            {
                Row rows = table.AddRow();
                rows.Cells[0].AddParagraph(Akey);
                rows.Cells[1].AddParagraph(AValue);
            }
            catch (Exception e)
            {
                Logger.Log("PrintPowerQualityData", "MakeDataRow" + e.Message);
            }

        }
        
        /// <summary>
        /// Only delegates to PrintPowerQuality, which catches its own exceptions, so this catch is
        /// a second safety layer.
        /// </summary>
        void IPrintConfiguration.PrintData(Cfg_ConfigurationData AObjCfgData, Section section)
        {
            try
            {
                PrintPowerQuality(AObjCfgData, section);
            }
            catch (Exception e)
            {
                Logger.Log("PrintPowerQualityData", "PrintData :" + e.Message);
                
            }
        }
    }
}
