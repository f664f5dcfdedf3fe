/*
 * Prints a single-row table with the time synchronization log threshold in seconds. PrintData puts
 * the product's GlobalData, or a new one when none is stored, into mGlobalData. It then calls
 * PrintTimeSyncLogThInfo, which takes the value from TimeSyncLogThConfig.uppperlimit. PrintWrapper
 * calls this class only when the variable-file parameters contain CnVaTmSyncEvtThd.
 */
namespace P2PSmartMetersMultiElement.PrintConfiguration
{
    using System;
    using MigraDocCore.DocumentObjectModel;
    using MigraDocCore.DocumentObjectModel.Tables;
    using NorriLiaMeters.Common.SharedFunctions;
    using Spark.Extensions;

    /// <summary>
    /// Description of PrintTimeSyncLogThConfig.
    /// </summary>
    public class PrintTimeSyncLogThConfig : IPrintConfiguration
    {
        /// <summary>
        /// Assigned in PrintData and read by PrintTimeSyncLogThInfo, so PrintData must run before
        /// the info method.
        /// </summary>
        Classes.GlobalData mGlobalData;
        /// <summary>
        /// Bordered table with a 9 cm label column and a 3 cm value column; null is returned only
        /// when AddTable itself throws.
        /// </summary>
        private Table CreateTableFieldHeader(Section section)
        {
            
            Table tablefield = null;
            try
            {
                   tablefield = section.AddTable();
                   tablefield.Borders.Width = 0.75;
                   Column column1 = tablefield.AddColumn(Unit.FromCentimeter(9));
                   column1.Format.Alignment = ParagraphAlignment.Justify;
                   Column column2 = tablefield.AddColumn(Unit.FromCentimeter(3));
                   column1.Format.Alignment = ParagraphAlignment.Justify;
                
            }
            catch (Exception ex)
            {
                Logger.Log("PrintTimeSyncLogThData", " CreateTableFieldHeader " + ex.Message);
            }
            return tablefield;
        }

        /// <summary>
        /// This method is used to print Time Synchronization Log Threshold Configuration Information
        /// </summary>
        /// <param name="section"></param>
        public void PrintTimeSyncLogThInfo(Section section)
        {
            try
            {
                Table table = this.CreateTableFieldHeader(section);
                Row row1 = table.AddRow();
                row1.Cells[0].AddParagraph("Time Synchronization Log Threshold (Seconds)".ToString());
                var values1 = "";
                // The threshold is taken from the upper limit field and printed in its type's
                // default ToString form, for example 60 as "60".
                values1 = mGlobalData.TimeSyncLogThConfig.uppperlimit.ToString();
                // If TimeSyncLogThConfig is null, the read above throws first, so the row keeps
                // only its label and the catch logs the error.
                row1.Cells[1].AddParagraph(values1);
                
            }
            catch (Exception ex)
            {
                Logger.Log("PrintTimeSyncLogThData", " PrintTimeSyncLogThInfo " + ex.Message);
            }
            
        }

        /// <summary>
        /// Description of PrintTimeSyncLogThConfig PrintData method .
        /// </summary>
        
        void IPrintConfiguration.PrintData(Section PdfSection)
        {
            try
            {
                if(Classes.GlobalDataInfo.GlobalDataDic.ContainsKey(Classes.GlobalDataInfo.ProductInfoKey))
                {
                    
                    this.mGlobalData = Classes.GlobalDataInfo.GlobalDataDic[Classes.GlobalDataInfo.ProductInfoKey];
                }
                else
                {
                    // Used when no product data is stored under the key; a null
                    // TimeSyncLogThConfig in it is handled by the catch in PrintTimeSyncLogThInfo.
                    this.mGlobalData = new Classes.GlobalData();
                }
                PrintTimeSyncLogThInfo(PdfSection);
                
            }
            catch (Exception ex)
            {
                Logger.Log("PrintTimeSyncLogThData", "PrintData " + ex.Message);
            }
            
        }
        
    }
}
