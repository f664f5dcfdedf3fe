/*
 * Renders the demand limit settings as a two-column label and value table in a given PDF section.
 * PrintData selects the GlobalData under ProductInfoKey from GlobalDataDic, or a new GlobalData
 * when the key is missing, stores it in mGlobalData and calls PrintDemandLimitInfo. That method
 * takes an empty two-column table from CreateTableFieldHeader and appends four fixed rows: demand
 * limit, integration period, and the low and medium power thresholds. Exceptions are logged under
 * the name PrintDemandLimitData and not rethrown, so a failure part-way leaves only the rows added
 * so far.
 */
using System;
using System.Collections.Generic;
using Spark.Extensions;

using NorriLiaMeters.Common.SharedFunctions;
using NorriLiaMeters.Common.DataOperation;
using iCredit450.Classes;


using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;

namespace iCredit450.PrintConfiguration
{
    public class PrintDemandLimitConfig : IPrintConfiguration
    {
        /// <summary>
        /// Global Data Class Object
        /// </summary>
        private GlobalData mGlobalData;

        /// <summary>
        /// created Demand Limit Header table
        /// </summary>
        /// <param name="section"></param>
        /// <returns></returns>
        private Table CreateTableFieldHeader(Section section)
        {
            // Returned as null if AddTable throws, after which PrintDemandLimitInfo fails on
            // AddRow and logs it.
            Table table = null;

            try
            {
                table = section.AddTable();

                table.Borders.Width = 0.75;

                // A 9 cm label column plus a 3 cm value column give the same 12 cm width as the
                // other configuration tables; unlike them, no header row is added.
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


        /// <summary>
        /// Print Demand Limit Data table
        /// </summary>

        /// <param name="section"></param>
        public void PrintDemandLimitInfo(Section section)
        {
            try
            {
                // Relies on mGlobalData having been set by PrintData; if this is called directly
                // beforehand, the null field throws on the first value, after only the first label
                // has been written.
                Table table = CreateTableFieldHeader(section);

                Row row = table.AddRow();

                row.Cells[0].AddParagraph("Demand Limit (kW)");
                // The raw value is divided by 10 raised to the absolute ScalingFactor, so
                // ScalingFactor -3 and 3 both divide by 1000. For example, 12345 with
                // ScalingFactor -2 gives 123.45. The division happens in double; the cast to
                // decimal rounds it to at most 15 significant digits, and ToString formats it in
                // the current culture.
                string demandlimit_val = ((decimal)(mGlobalData.DemandLimitConfig.DemandLimit / Math.Pow(10, Math.Abs(mGlobalData.DemandLimitConfig.ScalingFactor)))).ToString();
                row.Cells[1].AddParagraph(demandlimit_val);

                Row row1 = table.AddRow();

                row1.Cells[0].AddParagraph("Demand Integration Period (Seconds)");
                // Printed unscaled, since ScalingFactor is applied only to the kW values.
                string demanintegration_val = ((mGlobalData.DemandLimitConfig.DemandIntegrationPeriod).ToString());
                row1.Cells[1].AddParagraph(demanintegration_val);

                Row row2 = table.AddRow();

                row2.Cells[0].AddParagraph("Low Power Threshold (kW)");
                // Same scaling as the demand limit, using the one shared ScalingFactor; a result
                // outside the decimal range makes the cast throw and ends the table at this row.
                string lowpowerthreshold_val = ((decimal)(mGlobalData.DemandLimitConfig.LowPowerThreshold / Math.Pow(10, Math.Abs(mGlobalData.DemandLimitConfig.ScalingFactor)))).ToString();
                row2.Cells[1].AddParagraph(lowpowerthreshold_val);

                Row row3 = table.AddRow();

                row3.Cells[0].AddParagraph("Medium Power Threshold (kW)");
                // Last of the four fixed rows; the table always ends here when no step has thrown.
                string mediumpowerthreshold_val = ((decimal)(mGlobalData.DemandLimitConfig.MediumPowerThreshold / Math.Pow(10, Math.Abs(mGlobalData.DemandLimitConfig.ScalingFactor)))).ToString();
                row3.Cells[1].AddParagraph(mediumpowerthreshold_val);
            
                }
            catch (Exception ex)
            {
                Logger.Log("PrintDemandLimitData", " PrintDemandLimitInfo " + ex.Message);
            }
        }

        /// <summary>
        /// Print Demand Limit Data
        /// </summary>
        /// <param name="PdfSection"></param>
        void IPrintConfiguration.PrintData(Section PdfSection)
        {
            try
            {
                //Find the Product Info key in Globaldatadict to get actual dataset
                if (GlobalDataInfo.GlobalDataDic.ContainsKey(GlobalDataInfo.ProductInfoKey))
                {
                    mGlobalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
                }
                // wasn't able to find the selected Meter List item
                else
                {
                    // Keeps mGlobalData non-null; the printed values then depend on the defaults
                    // of a new GlobalData.
                    mGlobalData = new GlobalData();
                }

                // mGlobalData is assigned just above, and PrintDemandLimitInfo reads every value
                // from it.
                PrintDemandLimitInfo(PdfSection);
            }
            catch (Exception ex)
            {
                Logger.Log("PrintDemandLimitData", "PrintData " + ex.Message);
            }
        }
    }

}
