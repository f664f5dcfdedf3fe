/*
 * Adds a two-column label/value table of demand-limit settings to a PDF section. PrintData loads
 * the shared GlobalData for ProductInfoKey into mGlobalData, or a new GlobalData when the key is
 * absent. PrintDemandLimitInfo then writes four fixed rows in order: demand limit, integration
 * period, and low and medium power thresholds. Errors in either method are caught and logged,
 * leaving any rows already added.
 */
using System;
using System.Windows.Forms;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using NorriLiaMeters.Common.SharedFunctions;
using P2PSmartMetersMultiElement.Classes;
using Spark.Extensions;

namespace P2PSmartMetersMultiElement.PrintConfiguration
{
    /// <summary>
    /// This class prints DemandLimit info
    /// </summary>
    public class PrintDemandLimitConfig : IPrintConfiguration
    {

        private GlobalData mGlobalData;

        /// <summary>
        /// Builds a 9 cm label column and a 3 cm value column with no heading row. If AddTable
        /// fails it returns null, which makes the caller's first AddRow throw into the caller's
        /// catch.
        /// </summary>
        private Table CreateTableFieldHeader(Section section)
        {
            Table table = null;
            try
            {
                table = section.AddTable();
                table.Borders.Width = 0.75;
                Column column = table.AddColumn(Unit.FromCentimeter(9));
                column.Format.Alignment = ParagraphAlignment.Left;
                table.AddColumn(Unit.FromCentimeter(3));
                column.Format.Alignment = ParagraphAlignment.Left;

            }
            catch (System.Exception ex)
            {
                Logger.Log("PrintDemandLimitData", " CreateTableFieldHeader " + ex.Message);
            }
            return table;
        }

        public void PrintDemandLimitInfo(Section section)
        {
            try
            {

                Table table = CreateTableFieldHeader(section);
                Row row = table.AddRow();
                row.Cells[0].AddParagraph("Demand Limit (kW)");
                // The raw value is divided by 10 raised to the absolute ScalingFactor, so the sign
                // of the factor is ignored: 12345 with factor -3 or 3 becomes 12345 / 1000 =
                // 12.345. The double result is cast to decimal so small results print as plain
                // digits, such as 0.00001 instead of the double form 1E-05.
                string DemandLimit = ((decimal)(mGlobalData.DemandLimitConfig.DemandLimit / (Math.Pow(10, Math.Abs(mGlobalData.DemandLimitConfig.ScalingFactor))))).ToString();
                row.Cells[1].AddParagraph(DemandLimit);

                Row row1 = table.AddRow();
                row1.Cells[0].AddParagraph("Demand Integration Period (Seconds)");
                // Printed unscaled, as stored.
                string DemandIntegrationPeriod = mGlobalData.DemandLimitConfig.DemandIntegrationPeriod.ToString();
                row1.Cells[1].AddParagraph(DemandIntegrationPeriod);

                Row row2 = table.AddRow();
                row2.Cells[0].AddParagraph("Low Power Threshold (kW)(Feature not applicable)");
                // Same scaling as the demand limit, using the shared ScalingFactor.
                string LowPowerThreshold = ((decimal)(mGlobalData.DemandLimitConfig.LowPowerThreshold / (Math.Pow(10, Math.Abs(mGlobalData.DemandLimitConfig.ScalingFactor))))).ToString();
                row2.Cells[1].AddParagraph(LowPowerThreshold);

                Row row3 = table.AddRow();
                row3.Cells[0].AddParagraph("Medium Power Threshold (kW)(Feature not applicable)");
                string MediumPowerThreshold = ((decimal)(mGlobalData.DemandLimitConfig.MediumPowerThreshold / (Math.Pow(10, Math.Abs(mGlobalData.DemandLimitConfig.ScalingFactor))))).ToString();
                row3.Cells[1].AddParagraph(MediumPowerThreshold);

            }
            catch (System.Exception ex)
            {
                Logger.Log("PrintDemandLimitData", " PrintDemandLimitInfo " + ex.Message);
            }

        }


        void IPrintConfiguration.PrintData(Section PdfSection)
        {

            try
            {
                if (GlobalDataInfo.GlobalDataDic.ContainsKey(GlobalDataInfo.ProductInfoKey))
                {
                    mGlobalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey]; //pass test data from project
                }
                else
                {
                    mGlobalData = new GlobalData();
                }
                PrintDemandLimitInfo(PdfSection);
            }
            catch (System.Exception ex)
            {
                Logger.Log("PrintDemandLimitData", "PrintData " + ex.Message);
            }
        }

    }
}
