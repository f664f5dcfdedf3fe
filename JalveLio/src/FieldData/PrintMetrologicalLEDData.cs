/*
 * Writes the metrological LED settings of a configuration into a MigraDoc section as one
 * two-column table of caption/value rows. PrintData loads the caption dictionary, creates the
 * table and appends row groups in a fixed order, each only when its option flag or meter type
 * allows: LED1 source, LED2 source, a pulse constant block for DLMSMeterType 4, and the meter
 * constant. The row-writing helpers have no exception handling of their own. An exception in any
 * of them reaches PrintData's catch, is logged, and stops the rows after it.
 */
namespace JalveLio.FieldData
{
    using MigraDocCore.DocumentObjectModel;
    using MigraDocCore.DocumentObjectModel.Tables;
    using VelriNex;
    using JalveLio.Interface;
    using Spark.Extensions;
    using System;
    using System.Linq;
    using System.Reflection;
    using System.Collections.Generic;

    /// <summary>
    /// Class having Methods to Print Metrological Led Data
    /// </summary>
    public class PrintMetrologicalLEDData : IPrintConfiguration
    {
        #region Print functions

        /// <summary>
        /// Creates the table for metrological LED data.
        /// </summary>
        /// <param name="section">Section instance.</param>
        private Table CreateTableForMeterologicalLED(Section section)
        {
            // The table starts as null and stays null if AddTable throws. In that case the later
            // MakeDataRow calls fail inside PrintData's try block.
            Table table = null;
            try
            {
                table = section.AddTable();

                table.Borders.Width = 0.75;

                // The caption column is 2.8 cm and the value column 6 cm. No header row is added,
                // so the first row is the first setting.
                Column columnHeader1 = table.AddColumn(Unit.FromCentimeter(2.8));
                columnHeader1.Format.Alignment = ParagraphAlignment.Justify;
                Column columnHeader2 = table.AddColumn(Unit.FromCentimeter(6));
                columnHeader1.Format.Alignment = ParagraphAlignment.Justify;
            }
            catch (Exception ex)
            {
                Logger.Log("PrintFieldHeaderData", " CreateTableFieldHeader " + ex.Message);
            }

            // Returns the table with no rows; PrintData shares it with every row helper.
            return table;
        }

        /// <summary>
        /// To Make table row .
        /// </summary>
        /// <param name="table">instance of table</param>
        /// <param name="Akey">first column key</param>
        /// <param name="AValue">second column value</param>
        private void MakeDataRow(Table table, string Akey, string AValue)
        {
            // Unlike the load survey version, this MakeDataRow does not catch, so errors go up to
            // PrintData.
            Row dataRow2 = table.AddRow();
            dataRow2.Cells[0].AddParagraph(Akey);
            dataRow2.Cells[1].AddParagraph(AValue);
        }

        /// <summary>
        /// To Prints the table LED1.
        /// </summary>
        /// <param name="AObjCfgData">data object class</param>
        /// <param name="section">Document section</param>
        /// <param name="table">the Table Instance.</param>
        private void PrintTableLED1(Cfg_ConfigurationData AObjCfgData, Section section, Table table, Dictionary<string, string> commondicAttribute)
        {
            {
                string Led1Key = string.Empty;
                // Meter type 4 uses a different caption key for the LED1 row. Every other type
                // uses RS_MetrologicalLED1.
                if (AObjCfgData.FObjMasterConfig.DLMSMeterType == 4)
                {
                    Led1Key = commondicAttribute["RS_MetrologicalLED1ProQ"];
                }
                else
                {
                    Led1Key = commondicAttribute["RS_MetrologicalLED1"];
                }

                // A negative selected index means no source is chosen and prints the "no change"
                // caption. Otherwise the index selects the entry in FObjLED1 whose name is
                // printed.
                if (AObjCfgData.FObjMetrologicalLED.FSelectedIndexLED1 >= 0)
                {
                    MakeDataRow(table, Led1Key, AObjCfgData.FObjMetrologicalLED.FObjLED1[AObjCfgData.FObjMetrologicalLED.FSelectedIndexLED1].FParameterName);
                }
                else
                {
                    // The "no change" caption is shared by the LED1 and LED2 rows.
                    MakeDataRow(table, Led1Key, commondicAttribute["MetrologicalLEDNoChange"].ToString());
                }
                
            }

        }

        /// <summary>
        /// To Prints the table LED2.
        /// </summary>
        /// <param name="AObjCfgData">data object class</param>
        /// <param name="section">Document section</param>
        /// <param name="table">the Table Instance.</param>
        private void PrintTableLED2(Cfg_ConfigurationData AObjCfgData, Section section, Table table, Dictionary<string, string> commondicAttribute)
        {
            {
                string Led2Key = string.Empty;
                // Caption selection works as for LED1: meter type 4 uses the ProQ key.
                if (AObjCfgData.FObjMasterConfig.DLMSMeterType == 4)
                {
                    Led2Key = commondicAttribute["RS_MetrologicalLED2ProQ"];
                }
                else
                {
                    Led2Key = commondicAttribute["RS_MetrologicalLED2"];
                }
                // Same rule as LED1: a negative index prints the "no change" caption, and any
                // other index is looked up in FObjLED2.
                if (AObjCfgData.FObjMetrologicalLED.FSelectedIndexLED2 >= 0)
                {
                    MakeDataRow(table, Led2Key, AObjCfgData.FObjMetrologicalLED.FObjLED2[AObjCfgData.FObjMetrologicalLED.FSelectedIndexLED2].FParameterName);
                }
                else
                {
                    MakeDataRow(table, Led2Key, commondicAttribute["MetrologicalLEDNoChange"].ToString());
                }
                
            }
        }

        /// <summary>
        /// To Prints the table flashing rate.
        /// </summary>
        /// <param name="AObjCfgData">data object class</param>
        /// <param name="section">Document section</param>
        /// <param name="table">the Table Instance.</param>
        private void PrintTableFlashingRate(Cfg_ConfigurationData AObjCfgData, Section section, Table table, Dictionary<string, string> commondicAttribute)
        {
            // Writes one row of the flashing caption and FFlashingRate converted with ToString.
            MakeDataRow(table, commondicAttribute["MetrologicalLEDFlashing"], AObjCfgData.FObjMetrologicalLED.FFlashingRate.ToString());
        }

        /// <summary>
        /// To Prints the table flash pro q.
        /// </summary>
        /// <param name="AObjCfgData">data object class</param>
        /// <param name="section">Document section</param>
        /// <param name="table">the Table Instance.</param>
        private void PrintTableFlashProQ(Cfg_ConfigurationData AObjCfgData, Section section, Table table, Dictionary<string, string> commondicAttribute)
        {
            // A constant type of 0 prints the SecondaryMetrology caption. Any other value prints
            // PrimaryMetrology.
            if (AObjCfgData.FObjMetrologicalLED.MeterConstantTypeProQ == 0)
            {
                MakeDataRow(table, commondicAttribute["MetrologicalLEDConstantType"], commondicAttribute["SecondaryMetrology"]);
            }
            else
            {
                MakeDataRow(table, commondicAttribute["MetrologicalLEDConstantType"], commondicAttribute["PrimaryMetrology"]);
            }

            // The pulse constant row reuses the MetrologicalLEDFlashing caption as its label.
            MakeDataRow(table, commondicAttribute["MetrologicalLEDFlashing"], AObjCfgData.FObjMetrologicalLED.PulseconstantFlashProQ.ToString());
            // Unit codes 0, 1 and 2 select the MetroFlashUnitK, M and G captions. Any other code
            // adds no unit row, so the block then has two rows instead of three.
            if (AObjCfgData.FObjMetrologicalLED.FPulseUnitFlashProQ == 0)
            {
                MakeDataRow(table, commondicAttribute["MetrologicalLEDFlashingUnit"], commondicAttribute["MetroFlashUnitK"]);
            }
            else if (AObjCfgData.FObjMetrologicalLED.FPulseUnitFlashProQ == 1)
            {
                MakeDataRow(table, commondicAttribute["MetrologicalLEDFlashingUnit"], commondicAttribute["MetroFlashUnitM"]);
            }
            else if (AObjCfgData.FObjMetrologicalLED.FPulseUnitFlashProQ == 2)
            {
                MakeDataRow(table, commondicAttribute["MetrologicalLEDFlashingUnit"], commondicAttribute["MetroFlashUnitG"]);
            }
        }

        /// <summary>
        /// To Prints the table meter constant.
        /// </summary>
        /// <param name="AObjCfgData">data object class</param>
        /// <param name="section">Document section</param>
        /// <param name="table">the Table Instance.</param>
        private void PrintTableMeterConstant(Cfg_ConfigurationData AObjCfgData, Section section, Table table)
        {
            // The value 255 prints the literal "No Change". Any other code is looked up in
            // FObjListMeterConst by FParameterCode.
            if (AObjCfgData.FObjMetrologicalLED.FSelectedMeterConstant == 255)
            {
                MakeDataRow(table, "Meter Constant", "No Change");
            }
            else
            {
                // FirstOrDefault takes the first entry whose code matches. When none matches it
                // yields null, and that null is passed on as the row value.
                string StrRowText = (from row in AObjCfgData.FObjMetrologicalLED.FObjListMeterConst.Where(row => row.FParameterCode == AObjCfgData.FObjMetrologicalLED.FSelectedMeterConstant)
                                     select row.FParameterName).AsEnumerable().FirstOrDefault();

                // This row uses literal English labels rather than resource captions.
                MakeDataRow(table, "Meter Constant", StrRowText);
            }
        }

        #endregion Print functions

        #region IPrintConfiguration

        /// <summary>
        /// Prints the data.
        /// </summary>
        /// <param name="AObjCfgData">data object class</param>
        /// <param name="section">Document section</param>
        void IPrintConfiguration.PrintData(Cfg_ConfigurationData AObjCfgData, Section section)
        {
            try
            {
                PrintUtility utility = new PrintUtility();
                // Captions are loaded again on every call. Any caption key missing from the
                // dictionary throws, and the rows before that point stay in the table.
                Dictionary<string, string> commondicAttribute = utility.GetResourceDictionary("JalveLio.Resources.PrintConfigResource", System.Reflection.Assembly.Load("JalveLio"));
                // One table holds every group, so all the rows appear together as a single block
                // in the section.
                Table table = CreateTableForMeterologicalLED(section);

                // Each LED row is controlled only by its support flag. When both flags are off, no
                // LED rows appear.
                if (AObjCfgData.FObjMetrologicalLED.FObjOptions.FLED1Support)
                {
                    this.PrintTableLED1(AObjCfgData, section, table, commondicAttribute);
                }

                if (AObjCfgData.FObjMetrologicalLED.FObjOptions.FLED2Support)
                {
                    this.PrintTableLED2(AObjCfgData, section, table, commondicAttribute);
                }

                // The pulse constant block depends only on the meter type and has no option flag.
                if (AObjCfgData.FObjMasterConfig.DLMSMeterType == 4)
                {               
                   this.PrintTableFlashProQ(AObjCfgData, section, table, commondicAttribute);                   
                }

                if (AObjCfgData.FObjMetrologicalLED.FObjOptions.FMeteringConstantSupport)
                {
                    // The meter constant row, when supported, is always the last row of the table.
                    this.PrintTableMeterConstant(AObjCfgData, section, table);
                }
            }
            catch (Exception ex)
            {
                // Failures in any helper end up here, and the rows written before the failure
                // remain in the table.
                Logger.Log("PrintMetrologicalLEDData", "PrintData :" + ex.Message);
            }
        }

        #endregion IPrintConfiguration
    }
}
