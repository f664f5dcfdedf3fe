/*
 * Writes a meter's energy channel configuration into a MigraDoc PDF section as one bordered
 * two-column table. PrintData binds mGlobalData to the product entry in the shared GlobalDataInfo
 * dictionary, or to a new GlobalData when there is none, and then calls PrintEnergyInfo, which
 * reads only that field. The table lists the configured main energy channels and the three
 * accounting energies, each resolved through the channel definitions. It ends with DIP, the
 * voltage range and two optional rows whose presence depends on their stored values. Exceptions
 * are logged and not rethrown.
 */
using System;
using System.Windows.Forms;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.Rendering;
using LibertyMeters.Common;
namespace LibertyMeters.PrintConfiguration
{
    public class PrintEnergy : LibertyMeters.Common.IPrintConfiguration
    {
        /// <summary>
        /// to receive glob data as input value
        /// </summary>
        private GlobalData mGlobalData = null;

        /// <summary>
        /// print method is used to print the energy configuration values in pdf.
        /// </summary>
        /// <param name="PdfSection"></param>
        void LibertyMeters.Common.IPrintConfiguration.PrintData(Section PdfSection)
        {
            // PrintEnergyInfo has its own catch, so this handler in practice covers the dictionary
            // lookup and the construction of GlobalData.
            try
            {

                if (GlobalDataInfo.GlobalDataDic.ContainsKey(GlobalDataInfo.ProductInfoKey))
                {
                    mGlobalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
                }
                else
                    mGlobalData = new GlobalData();

                PrintEnergyInfo(PdfSection);

            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("PrintEnergyInfo", "PrintData " + ex.Message);
            }
        }

        /// <summary>
        /// the method to create a two column table in the section.
        /// </summary>
        /// <returns>table</returns>
        private Table CreateTableFieldHeader(Section section)
        {

            // Returns null if AddTable throws. PrintEnergyInfo then fails on AddRow and logs that
            // failure through its own catch.
            Table table = null;
            try
            {

                table = section.AddTable();

                table.Borders.Width = 0.75;

                // The label column is 7 cm and the value column 5 cm. No separate top width is
                // set, so the table-wide 0.75 pt applies to every border.
                Column column = table.AddColumn(Unit.FromCentimeter(7));
                column.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(Unit.FromCentimeter(5));
                column.Format.Alignment = ParagraphAlignment.Justify;

            }
            catch (Exception Ex)
            {

                Spark.Extensions.Logger.Log("PrintEnergyInfo", " CreateTableFieldHeader " + Ex.Message);
            }


            return table;
        }

        public void PrintEnergyInfo(Section section)
        {

            try
            {
                String value;
                Table table = CreateTableFieldHeader(section);
                // This first row is created before the LScount check. When LScount is zero it
                // stays in the table with both cells empty.
                Row Row = table.AddRow();
                Cell cell = Row.Cells[0];

                // The channel list is printed only when LoadSurveyConfig.LScount is positive, even
                // though the loop reads EnergyChannelConfig.
                if (mGlobalData.LoadSurveyConfig.LScount > 0)
                {
                    cell.Format.Font.Bold = true;
                    cell.AddParagraph("Main Energy Channels Configured");
                    string mainengyname = "";
                    for (int count = 0; count < mGlobalData.EnergyChannelConfig.EngyDefinition.Length; count++)
                    {
                        // Slots whose EnergyCode is 0xff are skipped. Row reuse depends on the
                        // array index, not on how many channels have been printed: if slot 0 is
                        // 0xff, slot 1 adds a new row and the label row keeps an empty value cell.
                        if (mGlobalData.EnergyChannelConfig.EngyDefinition[count].EnergyCode != 0xff)
                        {
                            if (count != 0)
                            {
                                Row = table.AddRow();
                            }

                            // The bottom border of the label cell is cleared on every printed row
                            // except slot Length-1, so the label seems to span the list. If the
                            // last slot is 0xff, no printed row keeps that border.
                            if (count != mGlobalData.EnergyChannelConfig.EngyDefinition.Length - 1)
                                Row.Cells[0].Borders.Bottom.Clear();
                            mainengyname = CommonFunctions.GetEnergyCodeString(mGlobalData.EnergyChannelConfig.EngyDefinition[count].EnergyCode);
                            cell = Row.Cells[1];
                            cell.AddParagraph(mainengyname);
                        }
                    }
                }

                Row = table.AddRow();
                cell = Row.Cells[0];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("Supported Accounting Energy (Active Energy 1)");
                cell = Row.Cells[1];
                // Active1EnergyCode is used as an index into EngyDefinition, and the EnergyCode
                // stored in that slot is the one named. For example, an index of 2 prints the name
                // of EngyDefinition[2].EnergyCode. An index outside the array throws and ends the
                // table at this row.
                cell.AddParagraph(CommonFunctions.GetEnergyCodeString(mGlobalData.EnergyChannelConfig.EngyDefinition[mGlobalData.EnergyChannelConfig.AccEngy.Active1EnergyCode].EnergyCode));

                Row = table.AddRow();
                cell = Row.Cells[0];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("Supported Accounting Energy (Active Energy 2)");
                cell = Row.Cells[1];
                cell.AddParagraph(CommonFunctions.GetEnergyCodeString(mGlobalData.EnergyChannelConfig.EngyDefinition[mGlobalData.EnergyChannelConfig.AccEngy.Active2EnergyCode].EnergyCode));

                Row = table.AddRow();
                cell = Row.Cells[0];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("Supported Accounting Energy (Apparent Energy)");
                cell = Row.Cells[1];
                cell.AddParagraph(CommonFunctions.GetEnergyCodeString(mGlobalData.EnergyChannelConfig.EngyDefinition[mGlobalData.EnergyChannelConfig.AccEngy.ApparentEnergyCode].EnergyCode));

                Row = table.AddRow();
                cell = Row.Cells[0];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("Configured Accounting Energy");
                cell = Row.Cells[1];
                // Fixed text: the meter's current tariff decides this value, so no field is read
                // for it.
                cell.AddParagraph("It will be governed by the Currently Active Tariff Set In Meter");

                Row = table.AddRow();
                cell = Row.Cells[0];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("DIP (Min)");
                value = mGlobalData.EnergyChannelConfig.DIPSetting.DIPvalue.ToString();
                cell = Row.Cells[1];
                cell.AddParagraph(value);

                Row = table.AddRow();
                cell = Row.Cells[0];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("Voltage Range (Volt)");
                value = mGlobalData.EnergyChannelConfig.voltagerange.VoltageRangevalue.ToString();
                cell = Row.Cells[1];
                cell.AddParagraph(value);
                // The fraud row appears only when FraudMetering is positive; zero leaves it out.
                if (mGlobalData.EnergyChannelConfig.fraudmode.FraudMetering > 0)
                {
                    Row = table.AddRow();
                    cell = Row.Cells[0];
                    cell.Format.Font.Bold = true;
                    cell.AddParagraph("Current Limit for Fraud Mode (% of Imax)");
                    value = mGlobalData.EnergyChannelConfig.fraudmode.FraudMetering.ToString();
                    cell = Row.Cells[1];
                    cell.AddParagraph(value);
                }
                // A value of 9 suppresses the deficiency row. Otherwise 0 prints unity PF and
                // every other value prints lag 0.866.
                if (mGlobalData.EnergyChannelConfig.deficiencymetering.PowerFactor != 9)
                {
                    Row = table.AddRow();
                    cell = Row.Cells[0];
                    cell.Format.Font.Bold = true;
                    cell.AddParagraph("Power Factor for Deficiency Metering mode");
                    if (mGlobalData.EnergyChannelConfig.deficiencymetering.PowerFactor == 0)
                        value = "Unity PF (1.000)";
                    else
                        value = "Lag  0.866";
                    cell = Row.Cells[1];
                    cell.AddParagraph(value);

                }
            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("PrintEnergyInfo", " PrintEnergyInfo " + ex.Message);
            }

        }
    }
}
