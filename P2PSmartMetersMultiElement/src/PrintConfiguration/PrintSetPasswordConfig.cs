/*
 * Adds a table to a PDF section that shows the meter password and the display resolution.
 * PrintData is the entry point called through IPrintConfiguration. It loads the shared GlobalData
 * for the product key into mGlobalData, or a new GlobalData when that key is absent, and then
 * calls PrintSetPasswordConfigInfo, which reads from that field. Each method catches and logs its
 * own exceptions, so a failure leaves a partly filled table instead of stopping the report.
 */
namespace P2PSmartMetersMultiElement.PrintConfiguration
{
    using System;
    using MigraDocCore.DocumentObjectModel;
    using MigraDocCore.DocumentObjectModel.Tables;
    using NorriLiaMeters.Common.SharedFunctions;
    using Spark.Extensions;

    /// <summary>
    /// Description of PrintSetPasswordConfig.
    /// </summary>
    internal class PrintSetPasswordConfig : IPrintConfiguration
    {
        /// <summary>
        /// Set by PrintData on every call and read by PrintSetPasswordConfigInfo; it stays null
        /// until PrintData has run.
        /// </summary>
        Classes.GlobalData mGlobalData;
        /// <summary>
        /// Builds an empty bordered table with a 9 cm label column and a 3 cm value column, 12 cm
        /// wide in all; if AddTable itself fails, it logs the error and returns null.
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
                Logger.Log("PrintSetPasswordConfig", " CreateTableFieldHeader " + ex.Message);
            }
            return tablefield;
        }
        
        /// <summary>
        /// This method is used to print PrintSetPasswordConfig information
        /// </summary>
        /// <param name="section"></param>
        public void PrintSetPasswordConfigInfo(Section section)
        {
            try
            {
                Table table = CreateTableFieldHeader(section);
                // If the helper returned null, AddRow throws here and the catch below logs it, so
                // no rows are written.
                Row row= table.AddRow();
                row.Cells[0].AddParagraph("Meter password");
                // The password text is put into the cell exactly as it is stored in
                // PasswordConfig.
                row.Cells[1].AddParagraph(this.mGlobalData.PasswordConfig.meterPassword);
                string resolution = "----";
                row = table.AddRow();
                row.Cells[0].AddParagraph("Display resolution");
                // DispRes 0 prints "0.1 per unit" and 0xFF prints "1 per unit"; any other value
                // keeps the "----" set above.
                switch(this.mGlobalData.DispResConfig.DispRes)
                {
                    case 0:
                        resolution = "0.1 per unit";
                        break;
                    case 0xFF:
                        resolution = "1 per unit";
                        break;
                }
                row.Cells[1].AddParagraph(resolution);

            }
            catch (Exception ex)
            {
                Logger.Log("PrintSetPasswordConfig", " PrintSetPasswordConfigInfo " + ex.Message);
            }
            
        }

        /// <summary>
        /// Description of PrintSetPasswordConfig PrintData method .
        /// </summary>
        
        void IPrintConfiguration.PrintData(Section PdfSection)
        {
            try
            {
                if(Classes.GlobalDataInfo.GlobalDataDic.ContainsKey(Classes.GlobalDataInfo.ProductInfoKey))
                {
                    
                    // The stored instance is used directly, so the table shows whatever
                    // configuration is currently held under this key.
                    this.mGlobalData = Classes.GlobalDataInfo.GlobalDataDic[Classes.GlobalDataInfo.ProductInfoKey];
                }
                else
                {
                    // Used when no product data is stored under the key; if a sub-object read
                    // later is null, the read throws and the catch in PrintSetPasswordConfigInfo
                    // logs it.
                    this.mGlobalData = new Classes.GlobalData();
                }
                this.PrintSetPasswordConfigInfo(PdfSection);
                
            }
            catch (Exception ex)
            {
                Logger.Log("PrintSetPasswordConfig", "PrintData " + ex.Message);
            }
            
        }
        
    }
}
