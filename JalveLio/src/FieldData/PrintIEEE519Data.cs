/*
 * Prints the IEEE 519 settings into a report section as a two-column label/value table. PrintData
 * loads the localized dictionary and passes it to CreateTableForIEEE519Configuration, which gets
 * an empty table from CreateTable and appends rows through MakeDataRow. When IEEE 519 is disabled,
 * only one row saying so is written. When it is enabled, up to five rows are written: week start
 * day, Isc, IL, IL computation method and energy flow direction. Exceptions are logged at each
 * level and are not rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VelriNex;
using ConfigurationData = VelriNex.ConfigurationData;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using Spark.Extensions;
using System.Reflection;
using System.Resources;
using JalveLio.Interface;
namespace JalveLio.FieldData
{
    public class PrintIEEE519Data:IPrintConfiguration
    {
          #region IPrintConfiguration Members

        void IPrintConfiguration.PrintData(Cfg_ConfigurationData AObjCfgData, MigraDocCore.DocumentObjectModel.Section PdfSection)
        {
            try
            {
                PrintUtility objPrintUtility = new PrintUtility();
                Dictionary<string, string> dic = objPrintUtility.GetResourceDictionary("JalveLio.Resources.PrintConfigResource", System.Reflection.Assembly.Load("JalveLio"));
                CreateTableForIEEE519Configuration(PdfSection, dic, AObjCfgData);
            }
            catch (Exception exception)
            {
                Logger.Log("PrintIEEE519Data", "PrintData :" + exception.Message);
            }
        }
        /// <summary>
        /// Methos for Creating IEEE519 Configuration table.
        /// </summary>
        /// <param name="section">Section object</param>
        /// <param name="commondicAttribute">Language dictionary</param>
        /// <param name="AObjCfgData">ConfigurationData Object</param>
        private void CreateTableForIEEE519Configuration(Section section, Dictionary<string, string> commondicAttribute, Cfg_ConfigurationData AObjCfgData)
        {
            // The spacing paragraph is added outside the try, so it stays even if building the
            // table fails.
            section.AddParagraph();
            try
            {
                Table pqTable = CreateTable(section);


                if (AObjCfgData.FObjIEEE519Data.FIsIEEE519_Enable)
                {

                    // Takes the first weekday with IsSelected equal to 1, in list order. If no day
                    // is selected, FirstOrDefault returns null and the week-start row is skipped.
                    // If several are selected, only the first is printed.
                    ConfigurationData.PQWeekDay objPQWeekDay = AObjCfgData.FObjIEEE519Data.FObjPQWeekDay.Where(x => x.IsSelected == 1).FirstOrDefault();
                    if (objPQWeekDay != null && AObjCfgData.FObjIEEE519Data.FIsIEEE519_Enable)
                        MakeDataRow(pqTable, commondicAttribute["RS_IEEE_WeekStartDay"].ToString(), objPQWeekDay.sDayName.ToString());

                    // The number and the unit text are joined with no separator, so any space has
                    // to come from the resource string itself. For example, FIsc of 20 becomes
                    // "20" followed directly by the unit text. Convert.ToString formats the number
                    // with the current culture.
                    MakeDataRow(pqTable, commondicAttribute["RS_IEEE_Isc"].ToString(), Convert.ToString(AObjCfgData.FObjIEEE519Data.FIsc) + commondicAttribute["RS_IEEE519_CurrentUnit"].ToString());
                    MakeDataRow(pqTable, commondicAttribute["RS_IEEE_IL"].ToString(), Convert.ToString(AObjCfgData.FObjIEEE519Data.FIL) + commondicAttribute["RS_IEEE519_CurrentUnit"].ToString());
                    string strValue = string.Empty;
                    // Only FromBilling selects the billing text, and every other computation
                    // method prints the user-defined text.
                    if (AObjCfgData.FObjIEEE519Data.FIL_ComputationMethod == ConfigurationData.IL_ComputationMethod.FromBilling)
                    {
                        strValue = commondicAttribute["RS_IEEE_IL_FromBilling"].ToString();
                    }

                    else
                    {
                        strValue = commondicAttribute["RS_IEEE_IL_User_Defined"].ToString();
                    }
                    MakeDataRow(pqTable, commondicAttribute["RS_IEEE_IL_Computation"].ToString(), strValue);

                    // Only Import selects the import text, and any other direction prints the
                    // export text.
                    if (AObjCfgData.FObjIEEE519Data.FEnergyFlow == ConfigurationData.EnergyFlow_Direction.Import)
                    {
                        strValue = commondicAttribute["RS_IEEE_Import"].ToString();
                    }

                    else
                    {
                        strValue = commondicAttribute["RS_IEEE_Export"].ToString();
                    }
                    MakeDataRow(pqTable, commondicAttribute["RS_IEEE_IL_EnergyFlow"], strValue);
                }

                else
                {
                    MakeDataRow(pqTable, commondicAttribute["RS_IEEE519"].ToString(), commondicAttribute["RS_IEEE519_Disable"]);
                }
            }
            catch (Exception exception)
            {
                Logger.Log("PrintIEEE519Data", "CreateTableForIEEE519Configuration :" + exception.Message);
            }
        }

        /// <summary>
        /// Creates a table
        /// </summary>
        /// <param name="section">section object</param>
        private Table CreateTable(Section section)
        {
            // The table has 0.95 pt borders, an 8 cm label column and a 4 cm value column.
            Table PQIEEE519Table = section.AddTable();
            PQIEEE519Table.Borders.Width = (Unit)0.95;
            Column c1 = PQIEEE519Table.AddColumn(MigraDocCore.DocumentObjectModel.Unit.FromCentimeter(8));
            c1.Format.Alignment = ParagraphAlignment.Justify;
            PQIEEE519Table.AddColumn(MigraDocCore.DocumentObjectModel.Unit.FromCentimeter(4));
            c1.Format.Alignment = ParagraphAlignment.Justify;
            return PQIEEE519Table;

        }

        /// <summary>
        /// This method is use for making IEEE519 Configuration data row with two columns.
        /// </summary>
        /// <param name="table">Table object</param>
        /// <param name="Akey">Key of dictionary</param>
        /// <param name="AValue">Value of dictionary</param>
        private void MakeDataRow(Table table, string Akey, string AValue)
        {
            // The row's own errors are caught here, so a failure in one row does not stop the rows
            // after it. The dictionary lookups, however, run in the caller before this call, so a
            // missing key aborts the remaining rows in the caller's catch.
            try
            {
                Row objPQTableRow3 = table.AddRow();
                objPQTableRow3.Cells[0].AddParagraph(Akey);
                objPQTableRow3.Cells[1].AddParagraph(AValue);
            }
            catch (Exception exception)
            {
                Logger.Log("PrintIEEE519Data", "MakeDataRow" + exception.Message);
            }
        }
        #endregion

    }
}
