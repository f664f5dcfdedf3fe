/*
 * Prints the data-communication part of a configuration into a MigraDoc section. It writes a
 * numbered table listing each communication parameter with a yes/no configured column. When the
 * options mark a lockout period as supported, it follows with a one-row table showing the selected
 * lockout time. PrintData loads the label dictionary from the PrintConfigResource resource and
 * passes it to both printing methods, which get their empty tables from the CreateTable helpers.
 * Only PrintData and CreateTableForLockoutPeriod catch exceptions. An error while filling the
 * parameter table or looking up the lockout entry therefore ends PrintData at that point and is
 * logged there.
 */
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using VelriNex;
using JalveLio.Interface;
using Spark.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace JalveLio.FieldData
{
    public class PrintDataComms : IPrintConfiguration
    {
        /// <summary>
        /// Creates the table for data comms.
        /// </summary>
        /// <param name="section">The section.</param>
        /// <param name="commondicAttribute">The commondic attribute.</param>
        /// <returns></returns>
        private Table CreateTableForDataComms(MigraDocCore.DocumentObjectModel.Section section, Dictionary<string, string> commondicAttribute)
        {
            // The table has three columns: serial number (1 cm), parameter name (6 cm) and
            // configured state (2.2 cm). The shaded first row carries the resource-based headings,
            // so the returned table already contains one row before any parameter is added.
            Table table = section.AddTable();
            table.Borders.Width = 0.75;
            Column column = table.AddColumn(Unit.FromCentimeter(1));
            column.Format.Alignment = ParagraphAlignment.Justify;
            table.AddColumn(Unit.FromCentimeter(6));
            column.Format.Alignment = ParagraphAlignment.Justify;
            table.AddColumn(Unit.FromCentimeter(2.2));
            column.Format.Alignment = ParagraphAlignment.Justify;
          
            Row row = table.AddRow();
            row.Shading.Color = Colors.LightYellow;
            row.Cells[0].AddParagraph(commondicAttribute["SerielNo"].ToString());
            row.Cells[1].AddParagraph(commondicAttribute["DataCommFlagName"].ToString());
            row.Cells[2].AddParagraph(commondicAttribute["DataCommConfigured"].ToString());
           
           return table;     
        }

        /// <summary>
        /// Prints the data communication table.
        /// </summary>
        /// <param name="AObjCfgData">The cfg data.</param>
        /// <param name="section">The section.</param>
        /// <param name="commondicAttribute">The commondic attribute.</param>
        private void PrintDataCommunicationTable(Cfg_ConfigurationData AObjCfgData, Section section, Dictionary<string, string> commondicAttribute)
        {
            // Serial numbers start at 1 and advance once per parameter, so three parameters are
            // numbered 1, 2, 3. An empty parameter list leaves only the heading row.
            Int32 SNo = 1;
            Cell cell;

            Table tableData = CreateTableForDataComms(section, commondicAttribute);
            
            for (int i = 0; i < AObjCfgData.FObjDataCOmmunication.FObjListParameters.Count; i++)
            {
                Row row = tableData.AddRow();
                
                cell = row.Cells[0];
                cell.AddParagraph(SNo++.ToString());

                cell = row.Cells[1];
                cell.AddParagraph(AObjCfgData.FObjDataCOmmunication.FObjListParameters[i].FParameterName);

                cell = row.Cells[2];
                // FIsSelected chooses between the DataCommYes and DataCommNo resource texts for
                // the third column.
                if (AObjCfgData.FObjDataCOmmunication.FObjListParameters[i].FIsSelected)
                {
                    cell.AddParagraph(commondicAttribute["DataCommYes"].ToString());
                }
                else
                {
                    cell.AddParagraph(commondicAttribute["DataCommNo"].ToString());
                }
            }
        }

        /// <summary>
        /// Prints the data.
        /// </summary>
        /// <param name="AObjCfgData">The cfg data.</param>
        /// <param name="section">The section.</param>
        void IPrintConfiguration.PrintData(Cfg_ConfigurationData AObjCfgData, Section section)
        {
            try
            {
                PrintUtility objPrintUtiltiy = new PrintUtility();
                Dictionary<string, string> commondicAttribute = objPrintUtiltiy.GetResourceDictionary("JalveLio.Resources.PrintConfigResource", Assembly.Load("JalveLio"));

                // The parameter table is printed first. If it throws, control jumps to the catch
                // below and the lockout table is not printed.
                PrintDataCommunicationTable(AObjCfgData, section, commondicAttribute);

                // The lockout table is added only when FIsLockoutPeriodSupp is set; otherwise the
                // section ends with the parameter table.
                if (AObjCfgData.FObjDataCOmmunication.FObjOptions.FIsLockoutPeriodSupp)
                {
                    PrintDataCommunicationLockoutPeriod(AObjCfgData, section, commondicAttribute);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PrintDataComms", "PrintData :" + ex.Message);
            }


        }

        /// <summary>
        /// Creates the table for lockout period
        /// </summary>
        /// <param name="section">The section.</param>
        /// <returns></returns>
        private Table CreateTableForLockoutPeriod(Section section)
        {
            Table table = null;

            try
            {
                // If any step throws, the error is logged and the table built so far is returned.
                // When AddTable itself throws, that value is null, and the caller's AddRow then
                // fails into PrintData's catch.
                table = section.AddTable();
                table.Borders.Width = 0.75;
                Column column = table.AddColumn(Unit.FromCentimeter(2));
                column.Format.Alignment = ParagraphAlignment.Justify;
                table.AddColumn(Unit.FromCentimeter(1.5));
                column.Format.Alignment = ParagraphAlignment.Justify;
            }
            catch (Exception ex)
            {
                Logger.Log("PrintDataComms", " CreateTableForLockoutPeriod " + ex.Message);
            }
            return table;
        }


        /// <summary>
        /// Prints the data communication lockout period.
        /// </summary>
        /// <param name="AObjCfgData">The cfg data.</param>
        /// <param name="section">The section.</param>
        /// <param name="commondicAttribute">The commondic attribute.</param>
        private void PrintDataCommunicationLockoutPeriod(Cfg_ConfigurationData AObjCfgData, Section section, Dictionary<string, string> commondicAttribute)
        {
            // The empty paragraph separates this table from the parameter table above it.
            section.AddParagraph();
            Table table = CreateTableForLockoutPeriod(section);

            Row row = table.AddRow();
            row.Cells[0].AddParagraph(commondicAttribute["lblLockoutTime.Text"].ToString());

            Cell cell = row.Cells[1];
            // This finds the lockout entry whose FTimeinMinutes equals FSelLockoutTime and prints
            // its FLockoutTime. For example, with entries of 5 and 15 minutes and a selection of
            // 15, the second entry's text is used. If several entries match, the first one wins.
            // If none matches, First throws InvalidOperationException, which PrintData logs, and
            // the row keeps its label without a value.
            string selectedLockOutPeriod = ((from drow in AObjCfgData.FObjDataCOmmunication.FObjListLockoutPeriod
                                             where drow.FTimeinMinutes == AObjCfgData.FObjDataCOmmunication.FSelLockoutTime
                                             select drow.FLockoutTime).AsEnumerable()).First().ToString();

            cell.AddParagraph(selectedLockOutPeriod);
        }

    }
}
