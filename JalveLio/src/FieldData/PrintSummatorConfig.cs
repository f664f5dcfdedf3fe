/*
 * Prints the summator feeder details as a seven-column table with a light-yellow header row.
 * PrintData calls PrintSummatorDetail only when summator data exists and its feeder list has at
 * least one entry, so otherwise nothing appears, not even the header. The header labels are fixed
 * English strings, not taken from the resource dictionary. There is no exception handling here, so
 * failures go to the caller.
 */
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Shapes;
using MigraDocCore.DocumentObjectModel.Tables;
using ObteVan;
using Spark.Extensions;
using VelriNex;
using JalveLio.Interface;
namespace JalveLio.FieldData
{
    public class PrintSummatorConfig : IPrintConfiguration
    {
        /// <summary>
        /// This method is use to print Summator Config Details 
        /// </summary>
        /// <param name="AObjCfgData">Summator Config Data</param>
        /// <param name="section">Pdf section object</param>
        private void PrintSummatorDetail(Cfg_ConfigurationData AObjCfgData, Section section)
        {

            Table table = section.AddTable();
            table.Borders.Width = (Unit)0.75;
            // The column widths 0.7, 4.8, 2.5, 2.5, 2, 2 and 2.2 cm add up to 16.7 cm, and their
            // order matches the header cells 0 to 6 below.
            Column column = table.AddColumn(MigraDocCore.DocumentObjectModel.Unit.FromCentimeter(0.7));
            column.Format.Alignment = ParagraphAlignment.Justify;


            table.AddColumn(MigraDocCore.DocumentObjectModel.Unit.FromCentimeter(4.8));
            column.Format.Alignment = ParagraphAlignment.Justify;

            table.AddColumn(MigraDocCore.DocumentObjectModel.Unit.FromCentimeter(2.5));
            column.Format.Alignment = ParagraphAlignment.Justify;


            table.AddColumn(MigraDocCore.DocumentObjectModel.Unit.FromCentimeter(2.5));
            column.Format.Alignment = ParagraphAlignment.Justify;

            table.AddColumn(MigraDocCore.DocumentObjectModel.Unit.FromCentimeter(2));
            column.Format.Alignment = ParagraphAlignment.Justify;


            table.AddColumn(MigraDocCore.DocumentObjectModel.Unit.FromCentimeter(2));
            column.Format.Alignment = ParagraphAlignment.Justify;

            table.AddColumn(MigraDocCore.DocumentObjectModel.Unit.FromCentimeter(2.2));
            column.Format.Alignment = ParagraphAlignment.Justify;

            Row row = table.AddRow();
            row.Shading.Color = Colors.LightYellow;

            row.Cells[0].AddParagraph("No.");
            row.Cells[1].AddParagraph("Feeder Serial No");
            row.Cells[2].AddParagraph("Primary Voltage (V)");
            row.Cells[3].AddParagraph("Secondary Voltage (V)");
            row.Cells[4].AddParagraph("Primary Current (A)");
            row.Cells[5].AddParagraph("Secondary Current (A)");
            row.Cells[6].AddParagraph("Max Current (A)");


            // Adds one row per feeder, in list order. The "0.##" format keeps at most two decimals
            // and drops trailing zeros, so 110 prints "110", 230.5 prints "230.5" and 12.3456
            // prints "12.35", using the current culture's decimal separator.
            for (int i = 0; i < AObjCfgData.FObjSummatorData.FListFeederMeterDetail.Count; i++)
            {
                Row row1 = table.AddRow();

                row1.Cells[0].AddParagraph(AObjCfgData.FObjSummatorData.FListFeederMeterDetail[i].FFeederID.ToString());
                row1.Cells[1].AddParagraph(AObjCfgData.FObjSummatorData.FListFeederMeterDetail[i].FFeederSerialNo);
                row1.Cells[2].AddParagraph(AObjCfgData.FObjSummatorData.FListFeederMeterDetail[i].FPrimaryVoltage.ToString("0.##"));
                row1.Cells[3].AddParagraph(AObjCfgData.FObjSummatorData.FListFeederMeterDetail[i].FSecondaryVoltage.ToString("0.##"));
                row1.Cells[4].AddParagraph(AObjCfgData.FObjSummatorData.FListFeederMeterDetail[i].FPrimaryCurrent.ToString("0.##"));
                row1.Cells[5].AddParagraph(AObjCfgData.FObjSummatorData.FListFeederMeterDetail[i].FSecondaryCurrent.ToString("0.##"));
                row1.Cells[6].AddParagraph(AObjCfgData.FObjSummatorData.FListFeederMeterDetail[i].FMaxCurrent.ToString("0.##"));
            }
        }
        #region IPrintConfiguration Members

        void IPrintConfiguration.PrintData(Cfg_ConfigurationData AObjCfgData, MigraDocCore.DocumentObjectModel.Section PDFSection)
        {
            // The two nested checks mean the table is printed only when the summator data is
            // present and its feeder list is not empty.
            if (AObjCfgData.FObjSummatorData != null)
                if (AObjCfgData.FObjSummatorData.FListFeederMeterDetail.Count > 0)
                    PrintSummatorDetail(AObjCfgData, PDFSection);

        }


        #endregion
    }
}
