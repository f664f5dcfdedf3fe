/*
 * Adds to a PDF section a bordered two-column table that identifies the selected product by family
 * name, meter type, version and program name. The interface entry PrintData first loads the shared
 * product record from GlobalDataInfo.GlobalDataDic under ProductInfoKey and stores it in
 * mGlobalData. When that key is absent, it uses a new GlobalData instead. PrintFieldHeaderInfo
 * then reads the field directly, so it must run only after PrintData has set it. Each method
 * catches and logs its own exceptions, so a failure leaves a partial table and the caller carries
 * on.
 */
using System;
using System.Collections.Generic;
using Spark.Extensions;

using NorriLiaMeters.Common.SharedFunctions;
using iCredit450.Classes;

using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;



namespace iCredit450.PrintConfiguration
{
    public class PrintFieldHeaderData : IPrintConfiguration
    {
        /// <summary>
        /// Global Data Class Object
        /// </summary>
        private GlobalData mGlobalData;

        /// <summary>
        /// Create Table Header table
        /// </summary>
        /// <param name="section"></param>
        /// <returns></returns>
        private Table CreateTableFieldHeader(Section section)
        {
            // Stays null if AddTable throws. PrintFieldHeaderInfo then fails on its first AddRow,
            // and its own catch logs that failure.
            Table table = null;

            try
            {

                //Configuration information table

                table = section.AddTable();
                table.Borders.Width = 0.75;

                // Two 6 cm columns give a 12 cm table, the same total width as the other
                // configuration tables printed into the section.
                Column column = table.AddColumn(Unit.FromCentimeter(6));
                column.Format.Alignment = ParagraphAlignment.Justify;
                table.AddColumn(Unit.FromCentimeter(6));
                column.Format.Alignment = ParagraphAlignment.Justify;
            }
            catch (Exception ex)
            {
                Logger.Log("PrintFieldHeaderData", " CreateTableFieldHeader " + ex.Message);
            }

            return table;
        }


        /// <summary>
        /// Prints Configuration Information Field Header
        /// </summary>
        /// <param name="section"></param>
        public void PrintFieldHeaderInfo(Section section)
        {
            try
            {
                string membername;
                string meterName;
                string programName;

                // Each row pairs a fixed label in cell 0 with a value from mGlobalData in cell 1,
                // and the rows appear in the order they are added here.
                Table table = CreateTableFieldHeader(section);

                Row rowFamilyName = table.AddRow();

                Cell cell = rowFamilyName.Cells[0];
                cell.AddParagraph("Family Name");
                membername = mGlobalData.selectedproductname;
                cell = rowFamilyName.Cells[1];

                cell.AddParagraph(membername);

                Row rowMeterType = table.AddRow();
                cell = rowMeterType.Cells[0];
                cell.AddParagraph("Meter Type");
                cell = rowMeterType.Cells[1];
                // Type 1 prints E Meter and type 2 prints G Meter. Any other value matches no
                // case, so the value cell of this row stays empty.
                switch (mGlobalData.selectedproducttype)
                {
                    case 1:
                        
                        cell.AddParagraph("E Meter");
                        break;

                    case 2:
                        
                        cell.AddParagraph("G Meter");
                        break;
                }

                
                Row rowVersion = table.AddRow();
                cell = rowVersion.Cells[0];
                cell.AddParagraph("Version");
                meterName = mGlobalData.selectedproductversion;
                cell = rowVersion.Cells[1];
                cell.AddParagraph(meterName);

                Row rowProgramName = table.AddRow();
                cell = rowProgramName.Cells[0];
                cell.AddParagraph("Program Name");
                programName = mGlobalData.selectedproductclem;
                cell = rowProgramName.Cells[1];
                cell.AddParagraph(programName);
                }
            catch (Exception ex)
            {
                Logger.Log("PrintFieldHeaderData", " PrintFieldHeaderInfo " + ex.Message);
            }
        }




        /// <summary>
        /// Prints Configuration Information Field Header.
        /// </summary>
        /// <param name="PDFSection"></param>
        void IPrintConfiguration.PrintData(Section PDFSection)
        {
            try
            {
                //Find the Product Info key in Globaldatadict to get actual dataset
                if (GlobalDataInfo.GlobalDataDic.ContainsKey(GlobalDataInfo.ProductInfoKey))
                {
                    // Checking ContainsKey first avoids the KeyNotFoundException that the
                    // dictionary indexer throws for a missing key.
                    mGlobalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
                }
                // wasn't able to find the selected Meter List item
                else
                {
                    // With no stored product record, the table is still built, using whatever
                    // defaults a new GlobalData holds.
                    mGlobalData = new GlobalData();
                }

                // This call must come after mGlobalData is assigned above, because
                // PrintFieldHeaderInfo reads that field and has no null check of its own.
                PrintFieldHeaderInfo(PDFSection);
            }
            catch (Exception ex)
            {
                Logger.Log("PrintFieldHeaderData", "PrintData " + ex.Message);
            }
        }
    }
}
