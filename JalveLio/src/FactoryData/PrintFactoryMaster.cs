using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using VelriNex;
using JalveLio.Interface;
using Spark.Extensions;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace JalveLio.FactoryData
{
    /// <summary>
    /// Prints the factory master data: the CLEM variable and object files the factory sections
    /// were configured from, as a two-column label and value table.
    /// </summary>
    public class PrintFactoryMaster : IPrintConfiguration
    {
        /// <summary>
        /// Two columns, 5 cm for the label and 8 cm for the file name.
        /// </summary>
        private Table CreateTableForFactoryMaster(Section section)
        {
            Table table = section.AddTable();
            table.Borders.Width = 0.75;
            Column column = table.AddColumn(Unit.FromCentimeter(5));
            column.Format.Alignment = ParagraphAlignment.Justify;
            table.AddColumn(Unit.FromCentimeter(8));
            return table;
        }

        /// <summary>
        /// Only the file names are printed, not the folders they were loaded from.
        /// </summary>
        private void PrintClemFiles(Cfg_ConfigurationData AObjCfgData, Section section, Dictionary<string, string> commondicAttribute)
        {
            try
            {
                Table table = CreateTableForFactoryMaster(section);
                Row row = table.AddRow();
                row.Cells[0].AddParagraph(commondicAttribute["FactoryClemVariableFile"]);
                row.Cells[1].AddParagraph(Path.GetFileName(AObjCfgData.FObjFactoryFilePath.FClemVariableFilePath));
                row = table.AddRow();
                row.Cells[0].AddParagraph(commondicAttribute["FactoryClemObjectFile"]);
                row.Cells[1].AddParagraph(Path.GetFileName(AObjCfgData.FObjFactoryFilePath.FClemObjectFilePath));
            }
            catch (Exception ex)
            {
                Logger.Log("PrintFactoryMaster", "PrintClemFiles :-" + ex.Message);
            }
        }

        void IPrintConfiguration.PrintData(VelriNex.Cfg_ConfigurationData AObjCfgData, Section PDFSection)
        {
            try
            {
                PrintUtility objPrintUtility = new PrintUtility();
                Dictionary<string, string> commondicAttribute = objPrintUtility.GetResourceDictionary("JalveLio.Resources.PrintConfigResource", Assembly.Load("JalveLio"));
                PrintClemFiles(AObjCfgData, PDFSection, commondicAttribute);
            }
            catch (Exception ex)
            {
                Logger.Log("PrintFactoryMaster", "PrintData :-" + ex.Message);
            }
        }
    }//class
}//namespace
