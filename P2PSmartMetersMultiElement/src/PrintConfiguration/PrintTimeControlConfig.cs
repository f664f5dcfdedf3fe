/*
 * Writes one table row that gives the meter's time control setting as text into a PDF section.
 * PrintData is the IPrintConfiguration entry point. It loads the product's GlobalData from
 * GlobalDataInfo.GlobalDataDic into mGlobalData, or a new GlobalData when the product key is
 * absent, and then calls PrintTimeControlInfo, which reads that field. The table comes from
 * CreateTableFieldHeader, and every method logs its own exceptions instead of passing them on.
 */
namespace P2PSmartMetersMultiElement.PrintConfiguration
{
    using System;
    using MigraDocCore.DocumentObjectModel;
    using MigraDocCore.DocumentObjectModel.Tables;
    using NorriLiaMeters.Common.SharedFunctions;
    using Spark.Extensions;

    /// <summary>
    /// Description of PrintTimeControlConfig.
    /// </summary>
    public class PrintTimeControlConfig : IPrintConfiguration
    {
        /// <summary>
        /// Holds the GlobalData that PrintData chose; PrintTimeControlInfo depends on it having
        /// been set first.
        /// </summary>
        Classes.GlobalData mGlobalData;
        /// <summary>
        /// Two bordered columns: 9 cm for the label and 3 cm for the value. Returns null if
        /// AddTable fails, and the caller's AddRow then throws and is logged there.
        /// </summary>
        private Table CreateTableFieldHeader(Section section)
        {
            
            Table table = null;
            try
            {
                
                table = section.AddTable();
                table.Borders.Width = 0.75;
                Column column1 = table.AddColumn(Unit.FromCentimeter(9));
                column1.Format.Alignment = ParagraphAlignment.Justify;
                Column column2 = table.AddColumn(Unit.FromCentimeter(3));
                column1.Format.Alignment = ParagraphAlignment.Justify;
                
            }
            catch (Exception ex)
            {
                Logger.Log("PrintTimeControlConfig", " CreateTableFieldHeader " + ex.Message);
            }
            return table;
        }

        /// <summary>
        /// This method is used to Time control parameter config information
        /// </summary>
        /// <param name="section"></param>
        public void PrintTimeControlInfo(Section section)
        {
            try
            { 
                Table table = this.CreateTableFieldHeader(section);
                Row row = table.AddRow();
                // The left cell holds the fixed label and the right cell gets the decoded setting
                // below.
                row.Cells[0].AddParagraph("Time control parameter configuration");
                string Parameter;
                // The setting is cast to int and matched against 0, 1 and 2. For example, 1 gives
                // "Time from the mains frequency", and any other value, such as 3, gives "Unknown
                // Parameter".
                switch((int)this.mGlobalData.TimeCtrlParamconfig.TimeControlParameter)
                {
                    case 0:
                        Parameter = "Time from the crystal oscillator";
                        break;
                    case 1:
                        Parameter = "Time from the mains frequency";
                        break;
                    case 2:
                        Parameter = "Time from the crystal oscillator adjusted from mains frequency";
                        break;
                    default:
                        Parameter = "Unknown Parameter";
                        break;
                }
                // Every branch of the switch assigns Parameter, so the value cell always gets text
                // unless an exception was thrown earlier.
                row.Cells[1].AddParagraph(Parameter);

            }
            catch (Exception ex)
            {
                Logger.Log("PrintTimeControlConfig", " PrintMetroLedInfo " + ex.Message);
            }

        }

        /// <summary>
        /// Description of PrintTimeControlConfig PrintData method .
        /// </summary>
        void IPrintConfiguration.PrintData(Section PdfSection)
        {
            try
            {
                if (Classes.GlobalDataInfo.GlobalDataDic.ContainsKey(Classes.GlobalDataInfo.ProductInfoKey))
                {
                    
                    // When the key exists, this is the same GlobalData object the other section
                    // printers load.
                    this.mGlobalData = Classes.GlobalDataInfo.GlobalDataDic[Classes.GlobalDataInfo.ProductInfoKey];
                }
                else
                {
                    // Used when no product data is stored. If TimeCtrlParamconfig is null in it,
                    // reading it throws in PrintTimeControlInfo and the error is logged there.
                    this.mGlobalData = new Classes.GlobalData();
                }
                this.PrintTimeControlInfo(PdfSection);
                
            }
            catch (Exception ex)
            {
                Logger.Log("PrintTimeControlConfig", "PrintData " + ex.Message);
            }
            
        }
    }
}
