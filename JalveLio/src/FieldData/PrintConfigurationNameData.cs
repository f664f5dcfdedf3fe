/*
 * Renders a configuration's name as a two-column label/value table appended to a MigraDoc section,
 * and for DLMS meter type 4 also its invoke setting. PrintData, the IPrintConfiguration entry
 * point, loads the label dictionary from the PrintConfigResource resource in the JalveLio assembly
 * and hands it to PrintInternalName. PrintInternalName builds the table with
 * CreateTableInternalTariffName and adds each row through MakeDataRow. Each of the three
 * row-building methods catches and logs its own exceptions, so a failure ends only the current
 * step and leaves any rows already added in the document.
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
    public class PrintConfigurationNameData : IPrintConfiguration
    {
        /// <summary>
        /// Prints the internal name.
        /// </summary>
        /// <param name="AObjCfgData">The cfg data.</param>
        /// <param name="section">The section.</param>
        /// <param name="commondicAttribute">The commondic attribute.</param>
        private void PrintInternalName(Cfg_ConfigurationData AObjCfgData, Section section, Dictionary<string, string> commondicAttribute)
        {
            // A missing resource key makes the dictionary indexer throw KeyNotFoundException. It
            // is logged here, and any rows already added stay in the table.
            try
            {
                Table table = CreateTableInternalTariffName(section);

                MakeDataRow(table, commondicAttribute["ConfigIdPage"].ToString(), AObjCfgData.FObjConfigurationName.FConfigName);

                // The invoke row appears only for meter type 4; every other type gets the name row
                // alone.
                if (AObjCfgData.FObjMasterConfig.DLMSMeterType == 4)
                {
                    // FInvokeId 1 prints the stored billing date. Any other id, including 0,
                    // prints the immediate-invoke label with the ConfigIDInvokeTrue text as its
                    // value.
                    if (AObjCfgData.FObjConfigurationName.FInvokeId == 1)
                    {
                        MakeDataRow(table, commondicAttribute["ConfigInvokeSpecific"].ToString(), AObjCfgData.FObjConfigurationName.FBillingDateInvoke.ToString());
                    }
                    else
                    {
                        MakeDataRow(table, commondicAttribute["ConfigInvokeImmediate"].ToString(), commondicAttribute["ConfigIDInvokeTrue"].ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PrintConfigurationNameData", "PrintInternalName :" + ex.Message);
            }
        }

        /// <summary>
        /// Creates the table internal tariff name.
        /// </summary>
        /// <param name="section">The section.</param>
        /// <returns></returns>
        private Table CreateTableInternalTariffName(Section section)
        {
            // The left column holds labels (3.5 cm) and the right column holds values (2.1 cm).
            // MakeDataRow writes into cells 0 and 1, so it relies on these two columns.
            Table table = section.AddTable();
            table.Borders.Width = 0.75;
            Column column = table.AddColumn(Unit.FromCentimeter(3.5));
            column.Format.Alignment = ParagraphAlignment.Justify;
            table.AddColumn(Unit.FromCentimeter(2.1));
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
                // The row is added before its cells are filled. If filling throws, an empty or
                // half-filled row stays in the table and the error is only logged.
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
        /// Prints the data.
        /// </summary>
        /// <param name="AObjCfgData">The cfg data.</param>
        /// <param name="section">The section.</param>
        void IPrintConfiguration.PrintData(Cfg_ConfigurationData AObjCfgData, Section section)
        {

            try
            {

                // The label dictionary is loaded fresh on every call. Its keys, such as
                // ConfigIdPage, must exist, or PrintInternalName logs the error and stops adding
                // rows.
                PrintUtility objPrintUtiltiy = new PrintUtility();
                Dictionary<string, string> commondicAttribute = objPrintUtiltiy.GetResourceDictionary("JalveLio.Resources.PrintConfigResource", Assembly.Load("JalveLio"));
                PrintInternalName(AObjCfgData, section, commondicAttribute);
            }
            catch (Exception ex)
            {
                Logger.Log("PrintConfigurationNameData", "PrintData :" + ex.Message);
            }
        }

    }
}
