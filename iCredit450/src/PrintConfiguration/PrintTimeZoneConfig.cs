/*
 * Prints the configured time zone offset into a PDF section as a one-row table. PrintData, the
 * interface entry point, loads the shared global data under the product info key, or a fresh
 * GlobalData, into mGlobalData. PrintTimeZoneInfo then adds the two-column table from
 * CreateTableFieldHeader and writes the offset, held in seconds, as signed HH:MM text. Exceptions
 * in each method are logged and swallowed.
 */
using System;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using NorriLiaMeters.Common.SharedFunctions;
using Spark.Extensions;
   

namespace iCredit450.PrintConfiguration
{
    /// <summary>
    /// Description of PrintTimeZoneConfig.
    /// </summary>
    public class PrintTimeZoneConfig : IPrintConfiguration  
    {
        Classes.GlobalData mGlobalData;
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
                Logger.Log("PrintTimeZoneData", " CreateTableFieldHeader " + ex.Message);
            }
            return tablefield;
        }
        
        /// <summary>
        /// This method is used to print TimeZoneConfig Configuration Information
        /// </summary>
        /// <param name="section"></param>
        public void PrintTimeZoneInfo(Section section)
        {
            
            try
            {
                // If CreateTableFieldHeader returned null, AddRow throws and the catch below logs
                // it.
                Table table = this.CreateTableFieldHeader(section);
                Row row = table.AddRow();
                row.Cells[0].AddParagraph("Time Zone (HH:MM)".ToString());
                var values = "";
                TimeSpan shift = new TimeSpan();
                string sSign = "";
                // The sign is taken from the raw shift because the hour and minute parts lose it
                // below. A zero shift gets no sign and prints as "00:00".
                if(mGlobalData.TimeZoneConfig.TimeShift > 0)
                {
                    sSign = "+";
                }
                else if(mGlobalData.TimeZoneConfig.TimeShift < 0)
                {
                    sSign = "-";
                }
                shift = TimeSpan.FromSeconds(mGlobalData.TimeZoneConfig.TimeShift);
                // Hours and Minutes are components of the span and are negative for a negative
                // span, so D2 gives "-05" and the minus is stripped. For example, -19800 seconds
                // gives -5 h and -30 min, printed "-05:30". Whole days are not shown, so 90000
                // seconds prints "+01:00".
                var hh = shift.Hours.ToString("D2").Replace("-", "");
                var mm = shift.Minutes.ToString("D2").Replace("-", "");
                values = (sSign + hh + ":" + mm).ToString();
                row.Cells[1].AddParagraph(values);
               
            }
            catch (Exception ex)
            {
                Logger.Log("PrintTimeZoneData", " PrintTimeSyncInfo " + ex.Message);
            }
			
        }
        
        /// <summary>
        /// Description of PrintTimeZoneConfig PrintData method .
        /// </summary>
        void IPrintConfiguration.PrintData(Section PdfSection)
        {
            try
            {
                if (Classes.GlobalDataInfo.GlobalDataDic.ContainsKey(Classes.GlobalDataInfo.ProductInfoKey))
                {
                    
                    this.mGlobalData = Classes.GlobalDataInfo.GlobalDataDic[Classes.GlobalDataInfo.ProductInfoKey];
                }
                else
                {
                    this.mGlobalData = new Classes.GlobalData();
                }
                this.PrintTimeZoneInfo(PdfSection);
                
            }
            catch (Exception ex)
            {
                Logger.Log("PrintTimeZoneData", "PrintData " + ex.Message);
            }
            
        }
    }
}
