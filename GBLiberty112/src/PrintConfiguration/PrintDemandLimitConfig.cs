/*
 * Renders the demand-limit settings of the shared GlobalData as a two-column label/value table
 * with no header row. PrintData resolves mGlobalData from the global dictionary or a default
 * instance. It then calls PrintDemandLimitInfo, which adds the table through
 * CreateTableFieldHeader and writes four fixed rows. The three kW figures are rescaled by the same
 * ScalingFactor, while the integration period is printed unchanged. Exceptions are caught and
 * logged at each level, so a failure part way leaves the rows already written.
 */
using GBLiberty112.Classes;
using NorriLiaMeters.Common.ConfigurationData;
using NorriLiaMeters.Common.SharedFunctions;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Shapes;
using MigraDocCore.DocumentObjectModel.Tables;
using Spark.Extensions;
using System;

namespace GBLiberty112.PrintConfiguration
{
    public class PrintDemandLimitConfig : IPrintConfiguration
    {
        GlobalData mGlobalData;

        /// <summary>
        /// Only defines a 9 cm label column and a 3 cm value column; the caller adds every row,
        /// including the labels.
        /// </summary>
        private Table CreateTableFieldHeader(Section section)
        {
            Table table = null;

            try
            {
                table = section.AddTable();
                table.Borders.Width = 0.75;

                Column column = table.AddColumn(Unit.FromCentimeter(9));
                column.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(Unit.FromCentimeter(3));
                column.Format.Alignment = ParagraphAlignment.Justify;                

            }
            catch (Exception ex)
            {
                Logger.Log("PrintDemandLimitData", " CreateTableFieldHeader " + ex.Message);                
            }

            return table;
        }

        public void PrintDemandLimitInfo(Section section)
        {
            try
            {
                Table DemandLimitInfo_table = CreateTableFieldHeader(section);

                Row eventRow;

                eventRow = DemandLimitInfo_table.AddRow();
                eventRow.Cells[0].AddParagraph("Demand Limit (kW)");

                // Divides the raw value by 10 raised to the absolute ScalingFactor, so a factor of
                // 2 or -2 both turn a raw 12345 into 123.45. The division is done in double and
                // the result is converted to decimal before it becomes text.
                var Demand_limit_string = ((decimal)(mGlobalData.DemandLimitConfig.DemandLimit / (Math.Pow(10, Math.Abs(mGlobalData.DemandLimitConfig.ScalingFactor))))).ToString();
                eventRow.Cells[1].AddParagraph(Demand_limit_string);

                eventRow = DemandLimitInfo_table.AddRow();
                eventRow.Cells[0].AddParagraph("Demand Integration Period (Seconds)");
                // The integration period gets no scaling and is printed as stored.
                var Demand_Integration_string = mGlobalData.DemandLimitConfig.DemandIntegrationPeriod.ToString();
                eventRow.Cells[1].AddParagraph(Demand_Integration_string);

                eventRow = DemandLimitInfo_table.AddRow();
                eventRow.Cells[0].AddParagraph("Low Power Threshold (kW)");
                // Uses the same scaling as the demand limit, so all kW rows share one
                // ScalingFactor.
                var Low_power_threshold_string = ((decimal)(mGlobalData.DemandLimitConfig.LowPowerThreshold / (Math.Pow(10, Math.Abs(mGlobalData.DemandLimitConfig.ScalingFactor))))).ToString();
                eventRow.Cells[1].AddParagraph(Low_power_threshold_string);

                eventRow = DemandLimitInfo_table.AddRow();
                eventRow.Cells[0].AddParagraph("Medium Power Threshold (kW)");
                var Medium_power_threshold_string = ((decimal)(mGlobalData.DemandLimitConfig.MediumPowerThreshold / (Math.Pow(10, Math.Abs(mGlobalData.DemandLimitConfig.ScalingFactor))))).ToString();
                eventRow.Cells[1].AddParagraph(Medium_power_threshold_string);



            }
            catch (Exception ex)
            {
                Logger.Log("PrintDemandLimitData", " PrintDemandLimitInfo " + ex.Message);                
            }
        }

        void IPrintConfiguration.PrintData(Section PdfSection)
        {
            try
            {
                // The lookup runs again on every call, so each print uses the current dictionary
                // entry and not one cached from an earlier print.
                if (GlobalDataInfo.GlobalDataDic.ContainsKey(GlobalDataInfo.ProductInfoKey))
                {
                    mGlobalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
                }
                else
                {
                    mGlobalData = new GlobalData();
                }

                PrintDemandLimitInfo(PdfSection);
            }
            catch (Exception ex)
            {
                Logger.Log("PrintDemandLimitData", "PrintData " + ex.Message);                
            }
        }
    }
}
