using System;
using System.Collections.Generic;
using System.Reflection;
using System.Linq;
using System.Drawing;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.DocumentObjectModel.Shapes;

using Spark.Extensions;
using VelriNex;
using VelriNex.ConfigurationData;


namespace JalveLio.FieldData
    {
    /// <summary>
    /// This classes retrieves Energy Configuration data from
    /// Cfg_MeterConfigurationData and Prints in PDF file format.
    /// </summary>
    public class PrintEnergyData : JalveLio.Interface.IPrintConfiguration
        {
        #region Private

        /// <summary>
        /// Draws a one-cell, 6 cm shaded table that holds a sub-section heading in bold. Errors are
        /// logged rather than thrown, so the report goes on without the heading.
        /// </summary>
        private void CreateSubHeadingTable(Section section, string Astr)
            {
            Table table = section.AddTable();
            try
                {
                table.Borders.Width = 0.5;

                //Adding columns to Table Object
                Column column = table.AddColumn(Unit.FromCentimeter(6));
                column.Format.Alignment = ParagraphAlignment.Left;

                // Create the header of the table
                Row row = table.AddRow();
                row.Shading.Color = Colors.LightGray;

                //Set value to table cells
                Cell cell = row.Cells[0];
                cell.Format.Font.Bold = true;
                cell.AddParagraph(Astr);
                }
            catch (Exception e)
                {
                Logger.Log("PrintTODData", "CreateSubHeaderTable " + e.Message);
                }
            }
        /// <summary>
        /// This method is for creating table to print EnergyBilling parameter data
        /// </summary>
        /// <returns></returns>
        /// 

        private Table CreateTableForEnergyBilling(Section section, Dictionary<string, string> commondicAttribute)
            {
            //Reference is taken in table Object from the particular PdfSection
            //which is already added in the document.
            Table table = section.AddTable();

            //Table's border is setted
            table.Borders.Width = 0.75;

            //Adding columns to Table Object
            Column column = table.AddColumn(Unit.FromCentimeter(1));
            column.Format.Alignment = ParagraphAlignment.Justify;

            table.AddColumn(Unit.FromCentimeter(9));
            // This line and the alignment lines after the other AddColumn calls set the first
            // column again. Later columns keep the table's default alignment.
            column.Format.Alignment = ParagraphAlignment.Justify;

            // Create the header of the table
            Row row = table.AddRow();
            row.Shading.Color = Colors.LightYellow;

            //Set value to table cells
            row.Cells[0].AddParagraph(commondicAttribute["SerielNo"].ToString());
            row.Cells[1].AddParagraph(commondicAttribute["EnergyParameterName"].ToString());
            return table;
            }

        /// <summary>
        /// This method is for filling the data for the table object.
        /// </summary>
        /// <param name="AObjCfgData"></param>
        /// <param name="section"></param>
        private void PrinEnergyBillingParamtable(Cfg_ConfigurationData AObjCfgData,
                                                 Section section, Dictionary<string, string> commondicAttribute)
            {
            int SrNo = 1;

            //Add the table to the section
            section.AddParagraph();
            // The empty paragraphs before and after the heading table leave space between it and
            // the tables around it.
            CreateSubHeadingTable(section, commondicAttribute["EnergyBillingParam"].ToString());
            section.AddParagraph();

            Table table = CreateTableForEnergyBilling(section, commondicAttribute);

            // The serial number counts only the selected parameters. If three of five entries are
            // selected, they print as 1, 2 and 3 with no gaps. If none are selected, only the
            // header row prints.
            for (int i = 0; i < AObjCfgData.FObjEnergyData.FObjListEnergyParamforBilling.Count; i++)
                {
                if (AObjCfgData.FObjEnergyData.FObjListEnergyParamforBilling[i].FIsSelected)
                    {
                    Row row = table.AddRow();

                    //Set value to table cells												   
                    row.Cells[0].AddParagraph(SrNo++.ToString());
                    row.Cells[1].AddParagraph(AObjCfgData.FObjEnergyData.FObjListEnergyParamforBilling[i].FParameterName);
                    }
                }
            }

        /// <summary>
        /// Three columns: serial number, energy channel name and the contract limit value.
        /// </summary>
        private Table CreateTableForContractDemand(Section section, Dictionary<string, string> commondicAttribute)
            {

            //Reference is taken in table Object from the particular PdfSection
            //which is already added in the document.
            Table table = section.AddTable();

            //Table's border is setted
            table.Borders.Width = 0.75;

            //Adding columns to Table Object
            Column column = table.AddColumn(Unit.FromCentimeter(1));
            column.Format.Alignment = ParagraphAlignment.Justify;

            table.AddColumn(Unit.FromCentimeter(9));
            column.Format.Alignment = ParagraphAlignment.Justify;

            table.AddColumn(Unit.FromCentimeter(4));
            column.Format.Alignment = ParagraphAlignment.Justify;

            // Create the header of the table
            Row row = table.AddRow();
           
            row.Shading.Color = Colors.LightYellow;

            //Set value to table cells												   
            row.Cells[0].AddParagraph(commondicAttribute["SerielNo"].ToString());
            row.Cells[1].AddParagraph(commondicAttribute["EnergyChannel"].ToString());
            row.Cells[2].AddParagraph(commondicAttribute["EnergyChannelLimit"].ToString());

            return table;
            }


        /// <summary>
        /// This method is for filling the data for the table object.
        /// </summary>
        /// <param name="AObjCfgData"></param>
        /// <param name="section"></param>
        private void PrinContractDemandParamtable(Cfg_ConfigurationData AObjCfgData, 
                                                  Section section, Dictionary<string, string> commondicAttribute)
            {
            int SrNo = 1;
            // This spacing paragraph is added even when no contract demand table follows.
            section.AddParagraph();
            // This repeats the FIsMDCSupported check made by the caller. It also needs a channel
            // index of zero or more, so a negative index means no channel has been chosen.
            if (AObjCfgData.FObjEnergyData.FObjOptions.FIsMDCSupported && AObjCfgData.FObjEnergyData.FMDCEnergyChannelIndex >= 0)
                {
                // The maximum demand channel is found by matching FMDCEnergyChannelIndex against
                // FParameterCode in the energy snapshot parameter list. If no parameter matches,
                // or the limit is negative, nothing is printed, not even the sub-heading.
                Cfg_Parameters objParamContractDemand = AObjCfgData.FObjEnergySnapData.FObjListParameters.FirstOrDefault(p => p.FParameterCode == AObjCfgData.FObjEnergyData.FMDCEnergyChannelIndex);
                int value = AObjCfgData.FObjEnergyData.FMDCLimitValue;
                if (objParamContractDemand != null && value >= 0)
                    {
                    CreateSubHeadingTable(section, commondicAttribute["ContractMaxDemand"].ToString());
                    section.AddParagraph();

                    //Add the table to the section
                    Table AObjTable = CreateTableForContractDemand(section, commondicAttribute);
                    Row row1 = AObjTable.AddRow();

                    // Only one contract demand row is ever added, so its serial number is always
                    // 1.
                    row1.Cells[0].AddParagraph((SrNo++).ToString());
                    row1.Cells[1].AddParagraph(objParamContractDemand.FParameterName);
                    // The limit is printed as a raw integer, with no unit added.
                    row1.Cells[2].AddParagraph(value.ToString());
                    }
                }
            }


        /// <summary>
        /// This method creates the table for the PDF sub section Active
        /// Reactive ,Apparent Energy
        /// </summary>
        /// <param name="section"></param>
        private Table CreateTableLagLead(Section section)
            {
            Table table = section.AddTable();

            //Table's border is setted
            table.Borders.Width = 0.75;

            //Adding columns to Table Object
            Column column = table.AddColumn(Unit.FromCentimeter(3));
            column.Format.Alignment = ParagraphAlignment.Justify;

            table.AddColumn(Unit.FromCentimeter(6));
            column.Format.Alignment = ParagraphAlignment.Justify;

            return table;
            }
        /// <summary>
        /// Two columns, 6 cm for the limit name and 3 cm for its value with the percentage text.
        /// </summary>
        private Table CreateTableEnergtyLimitDefinition(Section section)
            {
            Table table = section.AddTable();

            //Table's border is setted
            table.Borders.Width = 0.75;

            //Adding columns to Table Object
            Column column = table.AddColumn(Unit.FromCentimeter(6));
            column.Format.Alignment = ParagraphAlignment.Justify;

            table.AddColumn(Unit.FromCentimeter(3));
            column.Format.Alignment = ParagraphAlignment.Justify;

            return table;
            }

        /// <summary>
        /// This method Makes table data
        /// </summary>
        /// <param name="table"></param>
        /// <param name="Akey"></param>
        /// <param name="AValue"></param>
        private void MakeDataRow(Table table, string Akey, string AValue)
            {
            try
                {
                Row row = table.AddRow();
                row.Cells[0].AddParagraph(Akey);
                row.Cells[1].AddParagraph(AValue);
                }
            catch (Exception e)
                {
                Logger.Log("PrintTODData", "MakeDataRow" + e.Message);
                }
            }
       
        /// <summary>
        /// This prints the Laging or Leaging information details
        /// like "Active Energy" "Apparent Energy"......1.1 Energy Summary
        /// </summary>
        /// <param name="AObjCfgData"></param>
        /// <param name="PDFSection"></param>
        /// <param name="commondicAttribute"></param>
        private void PrintLagLeadInfo(Cfg_ConfigurationData AObjCfgData, Section PDFSection,
                                  Dictionary<string, string> commondicAttribute)
            {
            try
                {
                // The heading variable is not used; the heading text is looked up again on the
                // next line.
                string heading = commondicAttribute["RS_ApparentEnergy"];
                CreateSubHeadingTable(PDFSection, commondicAttribute["RS_ApparentEnergy"].ToString());               
                PDFSection.AddParagraph();

                //Create Table
                Table table = CreateTableLagLead(PDFSection);

                //Add data to row
                MakeDataRow(table, commondicAttribute["EnergyActive"].ToString(), AObjCfgData.FObjEnergyData.FActiveSelOptName);
                // Meters that split apparent energy into import and export get two rows here.
                // Other meters get a single apparent energy row with the same FApparentSelOptName
                // value.
                if (AObjCfgData.FObjEnergyData.FObjOptions.FIsApparentEnergyBifurcateExportImportSupported)
                    {
                    MakeDataRow(table, commondicAttribute["RS_ApparentEnergyImport"].ToString(), AObjCfgData.FObjEnergyData.FApparentSelOptName);
                    MakeDataRow(table, commondicAttribute["RS_ApparentEnergyExport"].ToString(), AObjCfgData.FObjEnergyData.FApparentExportSelOptName);
                    }
                else
                    {
                    MakeDataRow(table, commondicAttribute["EnergyApparent"].ToString(), AObjCfgData.FObjEnergyData.FApparentSelOptName);
                    }
                

                // Each net energy row is added only when the meter options report that net option
                // as supported, so the table can have between two and seven rows.
                if (AObjCfgData.FObjEnergyData.FObjOptions.FIsNetActiveOptionSupported)
                    {
                    MakeDataRow(table, commondicAttribute["EnergyNetActive"].ToString(), AObjCfgData.FObjEnergyData.FNetActiveSelOptName);
                    }

                if (AObjCfgData.FObjEnergyData.FObjOptions.FIsNetReactiveOptionSupported)
                    {
                    MakeDataRow(table, commondicAttribute["EnergyNetReactive"].ToString(), AObjCfgData.FObjEnergyData.FNetReactiveSelOptName);
                    }

                if (AObjCfgData.FObjEnergyData.FObjOptions.FIsNetReactiveHighOptionSupported)
                    {
                    MakeDataRow(table, commondicAttribute["EnergyNetReactiveHigh"].ToString(), AObjCfgData.FObjEnergyData.FNetReactiveHighSelOptName);
                    }

                if (AObjCfgData.FObjEnergyData.FObjOptions.FIsNetReactiveLowOptionSupported)
                    {
                    MakeDataRow(table, commondicAttribute["EnergyNetReactiveLow"].ToString(), AObjCfgData.FObjEnergyData.FNetReactiveLowSelOptName);
                    }
                }
            catch (Exception e)
                {
                Logger.Log("PrintEnergyData", "PrintLagLeadInfo :-" + e.Message);
                }
            }
        #endregion Private

        #region Interface

        /// <summary>
        /// This method is implemented here from the interface IPrintConfiguration.
        /// </summary>
        /// <param name="AObjCfgData"></param>
        /// <param name="PDFSection"></param>
        void JalveLio.Interface.IPrintConfiguration.PrintData(Cfg_ConfigurationData AObjCfgData, Section PDFSection)
            {
            try
                {
                PrintUtility printUtility = new PrintUtility();

                // Labels come from the PrintConfigResource resource in the loaded JalveLio
                // assembly. A key missing from this dictionary throws in the printers; the error
                // is caught and logged there or here, and the rest of the report stops.
                Assembly currentAssem = Assembly.Load("JalveLio");
                string stringResourceFile = "JalveLio.Resources.PrintConfigResource";
                Dictionary<string, string> commondicAttribute = printUtility.GetResourceDictionary(stringResourceFile, currentAssem);

              

                //Laging /Leaging Supported subsection is present so add the table.
                if (AObjCfgData.FObjEnergyData.FObjOptions.FlistSubSecSupp.IndexOf(2) >= 0 &&
                    AObjCfgData.FObjEnergyData.FObjOptions.FIsEnergyBillingChannelSelected && AObjCfgData.FObjHeaderData.FSummationTypeID != 1)
                    {
                    PrintLagLeadInfo(AObjCfgData, PDFSection, commondicAttribute);
                    }

                //EnergyBilling Param sub-section is supported so add the EnergyBilling Param table.
                if (AObjCfgData.FObjEnergyData.FObjOptions.FlistSubSecSupp.IndexOf(4) >= 0 &&
                    AObjCfgData.FObjEnergyData.FObjOptions.FIsEnergyBillingChannelSelected)
                    {
                    PrinEnergyBillingParamtable(AObjCfgData, PDFSection, commondicAttribute);
                    }

                //---- print contract maxdemand
                if (AObjCfgData.FObjEnergyData.FObjOptions.FIsMDCSupported && AObjCfgData.FObjEnergyData.FObjOptions.FIsMDCConfigured)
                    {
                    
                    PrinContractDemandParamtable(AObjCfgData, PDFSection, commondicAttribute);
                   
                    }

                //instantneous Param sub-section supported so add the instantaneou Param table.
                if (AObjCfgData.FObjEnergyData.FObjOptions.FlistSubSecSupp.IndexOf(
                    6) >= 0 && AObjCfgData.FObjEnergyData.FObjOptions.FIsEnergyBillingChannelSelected)
                    {
                    PrintEnergyInstParamTable(AObjCfgData, PDFSection, commondicAttribute);
                    }


                //Energy limit definition sub-section supported so add the data in Table.
                if (AObjCfgData.FObjEnergyData.FObjOptions.FlistSubSecSupp.IndexOf(
                    5) >= 0 && AObjCfgData.FObjEnergyData.FObjOptions.FIsEnergyLimitSelected)
                    {
                    PrinEnergyLimitsParamtable(AObjCfgData, PDFSection, commondicAttribute);
                    }                
                }
            catch (Exception e)
                {
                Logger.Log("PrintEnergyData", "PrintData :-" + e.Message);
                }
            }
        #endregion Interface

        /// <summary>
        ///  This method prints table
        /// </summary>
        /// <param name="section"></param>
        /// <param name="dicAttribute"></param>
        /// <param name="commondicAttribute"></param>
        /// <returns></returns>
        /// 

        private Table CreateTableForEnergyInstParam(Section section, Dictionary<string, string> dicAttribute,
                                                         Dictionary<string, string> commondicAttribute)
            {
            // The table is added to the section before the try block, so it is returned even if
            // building the header fails.
            Table table = section.AddTable();
            try
                {
                //Table's border is setted
                table.Borders.Width = 0.75;

                //Adding columns to Table Object
                Column column = table.AddColumn(Unit.FromCentimeter(1));
                column.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(Unit.FromCentimeter(6));
                column.Format.Alignment = ParagraphAlignment.Justify;

                // Create the header of the table
                Row row = table.AddRow();
                row.Shading.Color = Colors.LightYellow;

                //Set value to table cells	
                row.Cells[0].AddParagraph(commondicAttribute["SerielNo"].ToString());
                row.Cells[1].AddParagraph(commondicAttribute["EnergyParameterName"].ToString());
                }
            catch (Exception e)
                {
                Logger.Log("PrintEnergyData", "CreateTableForEnergyInstParam " + e.Message);
                }

            return table;
            }        

        /// <summary>
        /// This method is for filling the data for the table object.
        /// </summary>
        /// <param name="AObjCfgData"></param>
        /// <param name="section"></param>
        /// 

        private void PrintEnergyInstParamTable(Cfg_ConfigurationData AObjCfgData,
                                               Section section,
                                               Dictionary<string, string> commondicAttribute)
            {
            try
                {
                int SrNo = 1;

                //Add the table to the section
                section.AddParagraph();
                CreateSubHeadingTable(section, commondicAttribute["colheaderEnergyInstSec2.Text"].ToString());
                section.AddParagraph();

                // The same resource dictionary is passed for both parameters. The header row reads
                // only commondicAttribute.
                Table AObjTable = CreateTableForEnergyInstParam(section, commondicAttribute, commondicAttribute);

                // The numbering here works the same way as in the billing table. Only selected
                // instantaneous parameters get rows, numbered from 1 in list order.
                for (int i = 0; i < AObjCfgData.FObjEnergyData.FObjListEnergyParamforInstantaneous.Count; i++)
                    {
                    if (AObjCfgData.FObjEnergyData.FObjListEnergyParamforInstantaneous[i].FIsSelected)
                        {
                        Row row1 = AObjTable.AddRow();

                        //Set value to table cells												   
                        row1.Cells[0].AddParagraph(SrNo++.ToString());
                        row1.Cells[1].AddParagraph(AObjCfgData.FObjEnergyData.FObjListEnergyParamforInstantaneous[i].FParameterName);
                        }
                    }
                }
            catch (Exception e)
                {
                Logger.Log("PrintEnergyData", "PrintEnergyInstParamTable :" + e.Message);
                }
            }


        /// <summary>
        /// This method is for filling the data for the table object.
        /// </summary>
        /// <param name="AObjCfgData"></param>
        /// <param name="section"></param>
        private void PrinEnergyLimitsParamtable(Cfg_ConfigurationData AObjCfgData, Section section,
                                               Dictionary<string, string> commondicAttribute)
            {
            try
                {
                //Add the table to the section
                section.AddParagraph();
                CreateSubHeadingTable(section, commondicAttribute["EnergyLimitDefinition"].ToString());
                section.AddParagraph();
                Table table = CreateTableEnergtyLimitDefinition(section);

                for (int i = 0; i < AObjCfgData.FObjEnergyData.FObjListEnergyLimitsDef.Count; i++)
                    {
                    // Only the limit named like the "Hysterisis" resource text prints as a plain
                    // percentage; the match ignores case. Every other limit is shown as a
                    // percentage of nominal voltage, so a value of 10 prints as "10% of V
                    // Nominal".
                    if (String.Equals(AObjCfgData.FObjEnergyData.FObjListEnergyLimitsDef[i].FEnergyLimitName, commondicAttribute["Hysterisis"], StringComparison.OrdinalIgnoreCase))
                        {
                        MakeDataRow(table, AObjCfgData.FObjEnergyData.FObjListEnergyLimitsDef[i].FEnergyLimitName,
                                    AObjCfgData.FObjEnergyData.FObjListEnergyLimitsDef[i].FEnergyLimitValue.ToString() + "%");
                        }
                    else
                        {
                        MakeDataRow(table, AObjCfgData.FObjEnergyData.FObjListEnergyLimitsDef[i].FEnergyLimitName,
                                    AObjCfgData.FObjEnergyData.FObjListEnergyLimitsDef[i].FEnergyLimitValue.ToString() + "% of V Nominal");
                        }
                    }
                }
            catch (Exception e)
                {
                Logger.Log("PrintEnergyData", "CreateTableForEnergyLimitDefinition " + e.Message);
                }
            }
        }
    }
