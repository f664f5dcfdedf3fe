/*
 * Renders the product identity of the shared GlobalData as a two-column label/value table: family,
 * meter type, version, program name and default element type. PrintData resolves mGlobalData from
 * the global dictionary or a default instance. It then calls PrintFieldHeaderInfo, which adds the
 * table through CreateTableFieldHeader and writes the five rows in that fixed order. Exceptions
 * are logged rather than rethrown, so a failure part way leaves the earlier rows in the section.
 */
using GBLiberty112.Classes;
using NorriLiaMeters.Common.ConfigurationData;
using NorriLiaMeters.Common.SharedFunctions;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using Spark.Extensions;
using System;

namespace GBLiberty112.PrintConfiguration
{
    public class PrintFieldHeaderData : IPrintConfiguration
    {
        GlobalData mGlobalData;

        /// <summary>
        /// Creates two equal 6 cm columns and no header row, because every row carries its own
        /// label in the first cell.
        /// </summary>
        private Table CreateTableFieldHeader(Section section)
        {
            Table table = null;

            try
            {
                table = section.AddTable();
                table.Borders.Width = 0.75;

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

        public void PrintFieldHeaderInfo(Section section)
        {
            try
            {
                string FamilyName;
                string VersionName;
                string ProgramName;
                string DefaultElementType;

                Table HeaderFields_table = CreateTableFieldHeader(section);
                Row eventRow;
                Cell cell;

                //Familyname
                eventRow = HeaderFields_table .AddRow();
                cell = eventRow.Cells[0];
                cell.AddParagraph("Family Name");

                // The family name comes from selectedproductname and is written unchanged.
                FamilyName = mGlobalData.selectedproductname;
                cell = eventRow.Cells[1];
                cell.AddParagraph(FamilyName);                

                //Type
                eventRow = HeaderFields_table.AddRow();
                cell = eventRow.Cells[0];
                cell.AddParagraph("Meter Type");
                cell = eventRow.Cells[1];

                // Only types 1 and 2 have text. Any other value still adds the Meter Type row but
                // leaves its value cell empty.
                switch (mGlobalData.selectedproducttype)
                {
                    case 1:
                        cell.AddParagraph("E Meter");
                        break;
                    case 2:
                        cell.AddParagraph("G Meter");
                        break;
                }
                
                //Version name
                eventRow = HeaderFields_table.AddRow();
                cell = eventRow.Cells[0];
                cell.AddParagraph("Version");

                VersionName = mGlobalData.selectedproductversion;
                cell = eventRow.Cells[1];
                cell.AddParagraph(VersionName);


                //Program name
                eventRow = HeaderFields_table.AddRow();
                cell = eventRow.Cells[0];
                cell.AddParagraph("Program Name");
                // The Program Name row takes its text from selectedproductclem.
                ProgramName = mGlobalData.selectedproductclem;
                cell = eventRow.Cells[1];
                cell.AddParagraph(ProgramName);            
                         

                //Default element type
                eventRow = HeaderFields_table.AddRow();
                cell = eventRow.Cells[0];
                cell.AddParagraph("Default Element Type");

                // Only Element2 in the feature bitmask prints Twin-Element; every other element
                // value falls back to Single-Element.
                if(mGlobalData.BoostnDiversityConfig.featurecfgbitmask.element == BoostnDiversityConfiguration.NumberOfElement.Element2)
                {
                    DefaultElementType = "Twin-Element";
                }
                else
                {
                    DefaultElementType = "Single-Element";
                }

                cell = eventRow.Cells[1];
                cell.AddParagraph(DefaultElementType);
            }
            catch (Exception ex)
            {
                Logger.Log("PrintFieldHeaderData", " PrintFieldHeaderInfo " + ex.Message);                
            }
        }

        /// <summary>
        /// Explicit interface implementation, callable only through an IPrintConfiguration
        /// reference. It reloads mGlobalData on each call, so PrintFieldHeaderInfo always sees the
        /// current entry or a fresh default.
        /// </summary>
        void IPrintConfiguration.PrintData(Section PDFSection)
        {
            try
            {
                if (GlobalDataInfo.GlobalDataDic.ContainsKey(GlobalDataInfo.ProductInfoKey))
                {
                    mGlobalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
                }
                else
                {
                    mGlobalData = new GlobalData();
                }

                PrintFieldHeaderInfo(PDFSection);
            }
            catch (Exception ex)
            {
                Logger.Log("PrintFieldHeaderData", "PrintData " + ex.Message);
            }
        }
    }
}
