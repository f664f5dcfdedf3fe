/*
 * Adds a table of the time synchronization limits, a lower and an upper bound in seconds, to a PDF
 * section. PrintData loads the product's GlobalData from the shared dictionary, or creates a new
 * one when the product key is missing, and stores it in mGlobalData. It then calls
 * PrintTimeSyncInfo, which builds the table through CreateTableFieldHeader and reads both limits
 * from TimeSyncConfig. Errors are logged under the PrintTimeSyncData tag rather than thrown.
 */
namespace P2PSmartMetersMultiElement.PrintConfiguration
{
    using System;
    using MigraDocCore.DocumentObjectModel;
    using MigraDocCore.DocumentObjectModel.Tables;
    using NorriLiaMeters.Common.SharedFunctions;
    using Spark.Extensions;

    /// <summary>
    /// Description of PrintTimeSyncConfig.
    /// </summary>
    public class PrintTimeSyncConfig : IPrintConfiguration
    {
        /// <summary>
        /// Filled by PrintData before PrintTimeSyncInfo reads it; it is null before the first
        /// PrintData call.
        /// </summary>
        Classes.GlobalData mGlobalData;
        /// <summary>
        /// Two-column bordered table, 9 cm plus 3 cm; returns null when AddTable fails, and the
        /// caller's AddRow then throws and is logged.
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
                Logger.Log("PrintTimeSyncData", " CreateTableFieldHeader " + ex.Message);
            }
            return tablefield;
        }

        /// <summary>
        /// This method is used to print Time SyncConfig Configuration Information
        /// </summary>
        /// <param name="section"></param>
        public void PrintTimeSyncInfo(Section section)
        {
            try
            {
                Table table = this.CreateTableFieldHeader(section);
                Row row = table.AddRow();
                // ToString on a string literal returns the same text, so the label prints exactly
                // as written.
                row.Cells[0].AddParagraph("Lower Limit (Seconds)".ToString());
                var values = "";
                // Each limit is printed in the default ToString form of its type, with no unit
                // conversion; for example, a stored 30 prints as 30.
                values = this.mGlobalData.TimeSyncConfig.lowerlimit.ToString();
                row.Cells[1].AddParagraph(values);
                // The upper limit gets its own row below the lower one. If TimeSyncConfig is null,
                // the first read already throws, which leaves the first row with its label only.
                Row row1 = table.AddRow();
                row1.Cells[0].AddParagraph("Upper Limit (Seconds)".ToString());
                values = this.mGlobalData.TimeSyncConfig.uppperlimit.ToString();
                row1.Cells[1].AddParagraph(values);
                
            }
            catch (Exception ex)
            {
                Logger.Log("PrintTimeSyncData", " PrintTimeSyncInfo " + ex.Message);
            }
            
        }

        /// <summary>
        /// Description of PrintTimeSyncConfig PrintData method .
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
                    // Used when no product data is stored under the key; any null sub-object it
                    // holds makes the reads above throw and be logged.
                    this.mGlobalData = new Classes.GlobalData();
                }
                this.PrintTimeSyncInfo(PdfSection);
                
            }
            catch (Exception ex)
            {
                Logger.Log("PrintTimeSyncData", "PrintData " + ex.Message);
            }
            
        }
        
    }
}
