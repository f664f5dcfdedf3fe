using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using VelriNex;
using VelriNex.FactoryConfig;
using JalveLio.Interface;
using Spark.Extensions;
using System;
using System.Linq;

namespace JalveLio.FactoryData
{
    /// <summary>
    /// Prints the factory miscellaneous options as one numbered table of option name and value.
    /// </summary>
    public class PrintFactoryMiscellaneous : IPrintConfiguration
    {
        /// <summary>
        /// Three columns of 1, 10 and 3 cm hold the row number, option name and option value.
        /// </summary>
        private Table CreateTableForFactoryMisc(Section section)
        {
            Table PrintTableOption = section.AddTable();
            PrintTableOption.Borders.Width = 0.75;
            Column Col1Option = PrintTableOption.AddColumn(Unit.FromCentimeter(1));
            Col1Option.Format.Alignment = ParagraphAlignment.Justify;
            PrintTableOption.AddColumn(Unit.FromCentimeter(10));
            PrintTableOption.AddColumn(Unit.FromCentimeter(3));
            return PrintTableOption;
        }

        /// <summary>
        /// An option chosen from a list prints the text of the entry whose value it holds; any
        /// other option prints its number.
        /// </summary>
        private string GetOptionText(Cfg_FactoryMiscellaneous AMisc)
        {
            string value = AMisc.FValue.ToString();
            if (AMisc.FOptionsKeyValuePair != null)
            {
                var option = AMisc.FOptionsKeyValuePair.Where(pair => pair.Value == value).FirstOrDefault();
                if (option.Key != null)
                    return option.Key;
            }
            return value;
        }

        private void PrintMiscOptions(Cfg_ConfigurationData AObjCfgData, Section PDFSection)
        {
            try
            {
                Table TabOption = CreateTableForFactoryMisc(PDFSection);
                // Rows are numbered from 1, so the third option shows as "3".
                for (int Option = 0; Option < AObjCfgData.FObjFactoryMiscMain.FObjListFactoryMisc.Count; Option++)
                {
                    Cfg_FactoryMiscellaneous misc = AObjCfgData.FObjFactoryMiscMain.FObjListFactoryMisc[Option];
                    Row RowOp = TabOption.AddRow();
                    RowOp.Cells[0].AddParagraph((Option + 1).ToString());
                    RowOp.Cells[1].AddParagraph(misc.FMiscOptionName);
                    RowOp.Cells[2].AddParagraph(GetOptionText(misc));
                }
                PDFSection.AddParagraph();//Blank row
            }
            catch (Exception ex)
            {
                Logger.Log("PrintFactoryMiscellaneous", "PrintMiscOptions :-" + ex.Message);
            }
        }

        void IPrintConfiguration.PrintData(VelriNex.Cfg_ConfigurationData AObjCfgData, Section PDFSection)
        {
            try
            {
                PrintMiscOptions(AObjCfgData, PDFSection);
            }
            catch (Exception ex)
            {
                Logger.Log("PrintFactoryMiscellaneous", "PrintData :-" + ex.Message);
            }
        }
    }//class
}//namespace
