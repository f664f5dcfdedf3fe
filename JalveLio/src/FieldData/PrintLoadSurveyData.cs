/*
 * Writes the load survey part of a configuration printout into a MigraDoc section: one block per
 * logger, then an optional data compression table. PrintData, the interface entry point, loads a
 * dictionary of captions from resources. It then walks the loggers, storing each index in
 * FObjLoadSurveyData.FLoggerNo. The helpers that read logger data find the current logger through
 * that shared field rather than a parameter, so they give the right result only after it is set.
 * Every method catches and logs its own exceptions, so a failing step leaves its table partly
 * filled and printing goes on with the next step.
 */
namespace JalveLio.FieldData
{
    using MigraDocCore.DocumentObjectModel;
    using MigraDocCore.DocumentObjectModel.Tables;
    using VelriNex;
    using VelriNex.ConfigurationData;
    using ObteVan;
    using JalveLio.Interface;
    using Spark.Extensions;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;

    /// <summary>
    /// Class has to do Print LOAD SURVEY data.
    /// </summary>
    public class PrintLoadSurveyData : IPrintConfiguration
    {
        #region CreateSubHeadingTable

        /// <summary>
        /// Creates the sub header table for all Subheaders.
        /// </summary>
        /// <param name="section">Section Passed</param>
        /// <param name="Astr">sub heading name</param>
        private void CreateSubHeadingTable(Section section, string Astr)
        {
            // The table is added to the section before the try block, so it stays in the document
            // even if the styling below throws.
            Table table = section.AddTable();

            try
            {
                table.Borders.Width = 0.5;

                // The sub heading is a single 8 cm column holding one light gray row, which sets
                // it apart from the 15 cm silver logger headers made by CreateLoggerWiseSubHeader.
                Column CName = table.AddColumn(MigraDocCore.DocumentObjectModel.Unit.FromCentimeter(8));
                CName.Format.Alignment = ParagraphAlignment.Left;

                Row Row = table.AddRow();
                Row.Shading.Color = Colors.LightGray;

                // Add 1 cell and set the values.
                Cell cellType1 = Row.Cells[0];
                // Only the heading cell is bolded; the caption text comes in unchanged from the
                // resource dictionary chosen by the caller.
                cellType1.Format.Font.Bold = true;
                cellType1.AddParagraph(Astr);
            }
            catch (Exception ex)
            {
                // Errors are logged with the class name as source and the method label as text,
                // and not rethrown, so the caller carries on adding content after it.
                Logger.Log("PrintLoadSurveyData", "CreateSubHeaderTable " + ex.Message);
            }
        }

        #endregion CreateSubHeadingTable

        #region CreateTableForLoadSurveyGenInfo

        /// <summary>
        /// To Creates the table for  Load Survey General Information for 1. SIP, 2. Sampling, 3. Encryption, 4. Demand Interval,
        /// 5. Slider Period,6. Demand Calculation
        /// </summary>
        /// <param name="section">Section Passed</param>
        /// <returns>returns the Crested Table</returns>
        private Table CreateTableForLoadSurveyGenInfo(Section section)
        {
            // Builds the bare key/value layout, a 6 cm caption column and a 2 cm value column with
            // no header row. MakeDataRow fills it, and PrintData reuses it for the compression
            // table.
            Table table = section.AddTable();

            try
            {
                table.Borders.Width = 0.75;

                Column CGeneralInfo = table.AddColumn(MigraDocCore.DocumentObjectModel.Unit.FromCentimeter(6));
                CGeneralInfo.Format.Alignment = ParagraphAlignment.Justify;
                Column CGeneralInfo1 = table.AddColumn(MigraDocCore.DocumentObjectModel.Unit.FromCentimeter(2));
                CGeneralInfo.Format.Alignment = ParagraphAlignment.Justify;
            }
            catch (Exception ex)
            {
                Logger.Log("PrintLoadSurveyData", " CreateTableForLoadSurveyGenInfo " + ex.Message);
            }

            // The table is returned even when styling failed, so callers always get a table that
            // is already attached to the section.
            return table;
        }

        #endregion CreateTableForLoadSurveyGenInfo

        #region MakeDataRow

        /// <summary>
        /// To Makes the data row for all print.
        /// </summary>
        /// <param name="table">Table Passed</param>
        /// <param name="Akey">key for Data row</param>
        /// <param name="AValue">Value for data row</param>
        private void MakeDataRow(Table table, string Akey, string AValue)
        {
            try
            {
                // Cells[0] and Cells[1] need a table with at least two columns, as every table
                // built in this class has. If filling fails after AddRow, the error is logged and
                // the empty row stays in the table.
                Row ADataRow2 = table.AddRow();
                ADataRow2.Cells[0].AddParagraph(Akey);
                ADataRow2.Cells[1].AddParagraph(AValue);
            }
            catch (Exception ex)
            {
                Logger.Log("PrintLoadSurveyData", "MakeDataRow" + ex.Message);
            }
        }

        #endregion MakeDataRow

        #region PrintSIPIntervalTable

        /// <summary>
        /// To Print SIP Interval Value
        /// </summary>
        /// <param name="AObjCfgData">Cfg_ConfigurationData Class Object.</param>
        /// <param name="section">section Passed</param>
        /// <param name="table">table passed </param>
        /// <param name="commondicAttribute">dictionary Resourse to common attributes.</param>
        private void PrintSIPIntervalTable(Cfg_ConfigurationData AObjCfgData, Section section, Table table, Dictionary<string, string> commondicAttribute)
        {
            try
            {
                // Reads the logger selected by FLoggerNo. A missing logger key or caption key
                // throws KeyNotFoundException, which is logged here, and then no SIP row is added.
                this.MakeDataRow(table, commondicAttribute["LoadSurveyIntegrationPeriod"].ToString(), AObjCfgData.FObjLoadSurveyData.dicLoggerData[AObjCfgData.FObjLoadSurveyData.FLoggerNo].FSIPSelValue.ToString());
            }
            catch (Exception ex)
            {
                Logger.Log("PrintLoadSurveyData", "PrintSIPIntervalTable " + ex.Message);
            }
        }

        #endregion PrintSIPIntervalTable

        #region PrintSamplingTable

        /// <summary>
        /// To Print Sampling Table
        /// </summary>
        /// <param name="AObjCfgData">Cfg_ConfigurationData Class Object.</param>
        /// <param name="section">Section Passed</param>
        /// <param name="table">table passed </param>
        /// <param name="commondicAttribute">dictionary Resourse to common attributes.</param>
        private void PrintSamplingTable(Cfg_ConfigurationData AObjCfgData, Section section, Table table, Dictionary<string, string> commondicAttribute)
        {
            try
            {
                // A sampling period above zero prints the number itself, for example 15 prints
                // "15". Zero or a negative value prints the LoadSurveyDisabled caption instead.
                if (AObjCfgData.FObjLoadSurveyData.dicLoggerData[AObjCfgData.FObjLoadSurveyData.FLoggerNo].FSurveySamplingPeriod > 0)
                {
                    this.MakeDataRow(table, commondicAttribute["GrpBxSSP.Text"].ToString(), AObjCfgData.FObjLoadSurveyData.dicLoggerData[AObjCfgData.FObjLoadSurveyData.FLoggerNo].FSurveySamplingPeriod.ToString());
                }
                else
                {
                    this.MakeDataRow(table, commondicAttribute["GrpBxSSP.Text"].ToString(), commondicAttribute["LoadSurveyDisabled"].ToString());
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PrintLoadSurveyData", "PrintSamplingTable " + ex.Message);
            }
        }

        #endregion PrintSamplingTable

        #region PrintCumulativeEnergyLoggingOption

        /// <summary>
        /// To Print Cumulative Energy Logging Option
        /// </summary>
        /// <param name="AObjCfgData">Cfg_ConfigurationData Class Object.</param>
        /// <param name="section">Section Passed</param>
        /// <param name="table">table passed </param>
        /// <param name="commondicAttribute">dictionary Resourse to common attributes.</param>
        private void PrintCumulativeEnergyLoggingOption(Cfg_ConfigurationData AObjCfgData, Section section, Table table, Dictionary<string, string> commondicAttribute)
        {
            try
            {
                // Only logger numbers 1 and 2 are handled, each gated by its own support flag in
                // the options. Any other logger number adds no row.
                switch (AObjCfgData.FObjLoadSurveyData.FLoggerNo)
                {
                    case 1:
                        {
                            if (AObjCfgData.FObjLoadSurveyData.FObjOptions.FIsCumulativeEnergySupportedLogger1)
                            {
                                // Logger 1 writes fixed English texts for the label and for the
                                // enabled/disabled value, while logger 2 takes the same three
                                // texts from the resource dictionary.
                                this.MakeDataRow(table, "Cumulative Energy Logging", AObjCfgData.FObjLoadSurveyData.dicLoggerData[AObjCfgData.FObjLoadSurveyData.FLoggerNo].FIsLogCumulativeEnergy ? "Enabled" : "Disabled");
                            }
                        }
                        break;
                    case 2:
                        {
                            if (AObjCfgData.FObjLoadSurveyData.FObjOptions.FIsCumulativeEnergySupportedLogger2)
                            {
                                this.MakeDataRow(table, commondicAttribute["LoadSurveyCumEnergyLog"].ToString(), AObjCfgData.FObjLoadSurveyData.dicLoggerData[AObjCfgData.FObjLoadSurveyData.FLoggerNo].FIsLogCumulativeEnergy ? commondicAttribute["LoadSurveyEnabled"].ToString() : commondicAttribute["LoadSurveyDisabled"].ToString());
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PrintLoadSurveyData", "PrintCumulativeEnergyLoggingOption " + ex.Message);
            }
        }

        #endregion PrintCumulativeEnergyLoggingOption

        #region CreateTableForSurveyChannels

        /// <summary>
        /// To Creates the table for all Survey Channel List
        /// </summary> 
        /// <param name="section">Section Passed</param>
        /// <param name="commondicAttribute">dictionary Resourse to common attributes.</param>
        /// <returns>returns the created table</returns>
        private Table CreateTableForSurveyChannels(Section section, Dictionary<string, string> commondicAttribute)
        {
            // Two-column list table, 1 cm for the serial number and 9 cm for the channel name,
            // topped by a light yellow header row whose captions come from resources.
            Table table = section.AddTable();

            try
            {
                table.Borders.Width = 0.75;

                Column CSerielNo = table.AddColumn(MigraDocCore.DocumentObjectModel.Unit.FromCentimeter(1));
                CSerielNo.Format.Alignment = ParagraphAlignment.Justify;
                Column CSurveyChannel = table.AddColumn(MigraDocCore.DocumentObjectModel.Unit.FromCentimeter(9));
                CSerielNo.Format.Alignment = ParagraphAlignment.Justify;

                Row Header = table.AddRow();
                Header.Shading.Color = Colors.LightYellow;

                Header.Cells[0].AddParagraph(commondicAttribute["SerielNo"].ToString());
                Header.Cells[1].AddParagraph(commondicAttribute["clmHdrParamName.Text"].ToString());
            }
            catch (Exception ex)
            {
                Logger.Log("PrintLoadSurveyData", " CreateTableForLoadSurveyGenInfo " + ex.Message);
            }

            return table;
        }

        #endregion CreateTableForSurveyChannels

        #region PrinSurveyChanneltable

        /// <summary>
        /// To Print Survey Channel table 
        /// </summary>
        /// <param name="AObjCfgData">Cfg_ConfigurationData Class Object.</param>
        /// <param name="section">Section Passed</param>
        /// <param name="commondicAttribute">dictionary Resourse to common attributes.</param>
        private void PrinSurveyChanneltable(Cfg_ConfigurationData AObjCfgData, Section section, Dictionary<string, string> commondicAttribute)
        {
            try
            {
                // The serial counter goes up only for selected entries, so the numbers run without
                // gaps. For example, selected entries at positions 0, 2 and 5 get serials 1, 2 and
                // 3.
                int i = 1;
                Table table = CreateTableForSurveyChannels(section, commondicAttribute);

                // Walks the whole energy parameter list of the current logger. Unselected entries
                // add nothing, so an empty list or one with no selections leaves only the header
                // row.
                for (int j = 0; j < AObjCfgData.FObjLoadSurveyData.dicLoggerData[AObjCfgData.FObjLoadSurveyData.FLoggerNo].FObjListEnergyParam.Count; j++)
                {
                    if (AObjCfgData.FObjLoadSurveyData.dicLoggerData[AObjCfgData.FObjLoadSurveyData.FLoggerNo].FObjListEnergyParam[j].FIsSelected)
                    {
                        Row dataRow = table.AddRow();
                        Cell Csurveyname = dataRow.Cells[0];
                        Csurveyname.AddParagraph((i++).ToString());

                        Csurveyname = dataRow.Cells[1];
                        // The name is upper-cased before the test, so any casing of "status flag"
                        // matches. Meter types 1 and 4 share one replacement caption, types 2 and
                        // 3 share another, and any other type keeps the stored name.
                        if (AObjCfgData.FObjLoadSurveyData.dicLoggerData[AObjCfgData.FObjLoadSurveyData.FLoggerNo].FObjListEnergyParam[j].FParameterName.ToUpper().Contains("STATUS FLAG"))
                        {
                            switch (AObjCfgData.FObjMasterConfig.DLMSMeterType)
                            {
                                case 1:
                                case 4:
                                    Csurveyname.AddParagraph(commondicAttribute["LoadSurveyString1"].ToString());
                                    break;
                                case 2:
                                case 3:
                                    Csurveyname.AddParagraph(commondicAttribute["LoadSurveyString2"].ToString());
                                    break;
                                default:
                                    Csurveyname.AddParagraph(AObjCfgData.FObjLoadSurveyData.dicLoggerData[AObjCfgData.FObjLoadSurveyData.FLoggerNo].FObjListEnergyParam[j].FParameterName);
                                    break;
                            }
                        }
                        else
                        {
                            // Names that do not contain the status flag text are printed exactly
                            // as stored.
                            Csurveyname.AddParagraph(AObjCfgData.FObjLoadSurveyData.dicLoggerData[AObjCfgData.FObjLoadSurveyData.FLoggerNo].FObjListEnergyParam[j].FParameterName);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PrintLoadSurveydata", "PrinSurveyChanneltable :" + ex.Message);
            }
        }

        #endregion PrinSurveyChanneltable

        #region CreateTableForInstParam

        /// <summary>
        /// To Create Table For Instantaneous Parameter List
        /// </summary>
        /// <param name="section">Section Passed</param>
        /// <param name="commondicAttribute">dictionary Resourse to common attributes.</param>
        /// <returns>return created table </returns>
        private Table CreateTableForInstParam(Section section, Dictionary<string, string> commondicAttribute)
        {
            // Same layout as the survey channel table but with a 7 cm name column and a different
            // header caption. PrinInstParamTable and PrintInstParamTableGlobal both use it.
            Table table = section.AddTable();

            try
            {
                table.Borders.Width = 0.75;

                Column CSerielNo = table.AddColumn(MigraDocCore.DocumentObjectModel.Unit.FromCentimeter(1));
                CSerielNo.Format.Alignment = ParagraphAlignment.Justify;
                Column CSurveyChannel = table.AddColumn(MigraDocCore.DocumentObjectModel.Unit.FromCentimeter(7));
                CSerielNo.Format.Alignment = ParagraphAlignment.Justify;

                Row Header = table.AddRow();
                Header.Shading.Color = Colors.LightYellow;

                Header.Cells[0].AddParagraph(commondicAttribute["SerielNo"].ToString());
                Header.Cells[1].AddParagraph(commondicAttribute["columnHeader1.Text"].ToString());
            }
            catch (Exception ex)
            {
                Logger.Log("PrintLoadSurveyData", "CreateTableForInstParam " + ex.Message);
            }

            return table;
        }

        #endregion CreateTableForInstParam

        #region PrinInstParamTable

        /// <summary>
        /// To Print all Instantaneous Parameter List
        /// </summary>
        /// <param name="AObjCfgData">Cfg_ConfigurationData Class Object.</param>
        /// <param name="section">Section Passed.</param>
        /// <param name="commondicAttribute">dictionary Resourse to common attributes.</param>
        private void PrinInstParamTable(Cfg_ConfigurationData AObjCfgData, Section section, Dictionary<string, string> commondicAttribute)
        {
            try
            {
                // Serial numbering works as in the survey channel table: only selected entries are
                // counted.
                int i = 1;
                Table table = CreateTableForInstParam(section, commondicAttribute);

                for (int j = 0; j < AObjCfgData.FObjLoadSurveyData.dicLoggerData[AObjCfgData.FObjLoadSurveyData.FLoggerNo].FObjListInstParam.Count; j++)
                {
                    if (AObjCfgData.FObjLoadSurveyData.dicLoggerData[AObjCfgData.FObjLoadSurveyData.FLoggerNo].FObjListInstParam[j].FIsSelected)
                    {
                        Row dataRow = table.AddRow();
                        Cell Csurveyname = dataRow.Cells[0];
                        Csurveyname.AddParagraph((i++).ToString());

                        Csurveyname = dataRow.Cells[1];
                        // The flat layout prints only the parameter name, with none of the instant
                        // type, harmonic or phase details that PrintInstParamTableGlobal adds.
                        Csurveyname.AddParagraph(AObjCfgData.FObjLoadSurveyData.dicLoggerData[AObjCfgData.FObjLoadSurveyData.FLoggerNo].FObjListInstParam[j].FParameterName);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PrintLoadSurveydata", "PrinInstParamTable :" + ex.Message);
            }
        }

        #endregion PrinInstParamTable

        #region PrintGeneralInformationTable

        /// <summary>
        /// To Print General Information Table
        /// </summary>
        /// <param name="AObjCfgData">Cfg_ConfigurationData Class Object.</param>
        /// <param name="section">Section Passed</param>
        /// <param name="commondicAttribute">dictionary Resourse to common attributes.</param>
        private void PrintGeneralInformationTable(Cfg_ConfigurationData AObjCfgData, Section section, Dictionary<string, string> commondicAttribute)
        {
            try
            {
                // Heading first, then an empty paragraph for spacing, then one key/value table
                // that receives the rows in a fixed order: SIP, sampling, cumulative energy.
                CreateSubHeadingTable(section, commondicAttribute["LoadSurveyGenInfo"].ToString());
                section.AddParagraph();
                Table table = CreateTableForLoadSurveyGenInfo(section);
                this.PrintSIPIntervalTable(AObjCfgData, section, table, commondicAttribute);
                // The sampling row is written only when the meter options report SSP support.
                // Otherwise the table goes straight from SIP to the cumulative energy row.
                if (AObjCfgData.FObjLoadSurveyData.FObjOptions.FIsSSPparamSupported)
                {
                    this.PrintSamplingTable(AObjCfgData, section, table, commondicAttribute);
                }

                this.PrintCumulativeEnergyLoggingOption(AObjCfgData, section, table, commondicAttribute);
            }
            catch (Exception ex)
            {
                Logger.Log("PrintLoadSurveyData", "PrintGeneralInformationTable :" + ex.Message);
            }
        }

        #endregion PrintGeneralInformationTable

        #region PrintSurveyTable

        /// <summary>
        /// To Print Survey Table
        /// </summary>
        /// <param name="AObjCfgData">Cfg_ConfigurationData Class Object.</param>
        /// <param name="section">Section Passed</param>
        /// <param name="commondicAttribute">dictionary Resourse to common attributes.</param>
        private void PrintSurveyTable(Cfg_ConfigurationData AObjCfgData, Section section, Dictionary<string, string> commondicAttribute)
        {
            try
            {
                CreateSubHeadingTable(section, commondicAttribute["LoadSurveyChannels"].ToString());
                // The empty paragraph separates the heading table from the channel table. Without
                // it, MigraDoc would place the two tables directly against each other.
                section.AddParagraph();
                this.PrinSurveyChanneltable(AObjCfgData, section, commondicAttribute);
            }
            catch (Exception ex)
            {
                Logger.Log("PrintLoadSurveyData", "PrintSurveyTable :" + ex.Message);
            }
        }

        #endregion PrintSurveyTable

        #region PrintInstTable

        /// <summary>
        /// To Print Instantaneous Table
        /// </summary>
        /// <param name="AObjCfgData">Cfg_ConfigurationData Class Object.</param>
        /// <param name="section">Section Passed</param>
        /// <param name="commondicAttribute">dictionary Resourse to common attributes.</param>
        private void PrintInstTable(Cfg_ConfigurationData AObjCfgData, Section section, Dictionary<string, string> commondicAttribute)
        {
            try
            {
                CreateSubHeadingTable(section, commondicAttribute["RS_InstParam"].ToString());
                section.AddParagraph();
                // PrintData uses this flat instantaneous layout only for meter types outside 1 to
                // 4.
                this.PrinInstParamTable(AObjCfgData, section, commondicAttribute);
            }
            catch (Exception ex)
            {
                Logger.Log("PrintLoadSurveyData", "PrintInstTable :" + ex.Message);
            }
        }

        #endregion PrintInstTable

        #region PrintData

        /// <summary>
        /// To Print Load survey Data
        /// </summary>
        /// <param name="AObjCfgData">Cfg_ConfigurationData Class Object.</param>
        /// <param name="section">Section Passed</param>
        void IPrintConfiguration.PrintData(Cfg_ConfigurationData AObjCfgData, Section section)
        {
            try
            {
                PrintUtility utility = new PrintUtility();
                // Captions are loaded again on every call. Each later lookup of a key that is
                // absent throws KeyNotFoundException, which is caught by the method doing the
                // lookup.
                Dictionary<string, string> commondicAttribute = utility.GetResourceDictionary("JalveLio.Resources.PrintConfigResource", System.Reflection.Assembly.Load("JalveLio"));
                string SubHeaderName = string.Empty;

                // Logger numbers run from 1 to Count and are used directly as dictionary keys, so
                // the keys must be 1 to Count with no gaps. With two loggers, keys 1 and 2 are
                // read.
                for (int i = 1; i <= AObjCfgData.FObjLoadSurveyData.dicLoggerData.Count; i++)
                {
                    // This must be set before any helper runs, because the helpers find the logger
                    // through FLoggerNo. After the loop it is left at the last logger number.
                    AObjCfgData.FObjLoadSurveyData.FLoggerNo = i;
                    // Only meter types 1 and 4 get a per-logger header. For other types the
                    // loggers' tables follow one another with no header between them.
                    switch (AObjCfgData.FObjMasterConfig.DLMSMeterType)
                    {
                        case 1:
                        case 4:
                            {
                                section.AddParagraph();
                                string StrIsEnabled = AObjCfgData.FObjLoadSurveyData.dicLoggerData[i].FIsDisableLogger ? commondicAttribute["LoadSurveyDisabled"].ToString() : commondicAttribute["LoadSurveyEnabled"].ToString();
                                // The header is built by concatenation: logger caption, logger
                                // number, status caption, then the enabled or disabled caption,
                                // with no separators added here.
                                SubHeaderName = commondicAttribute["RS_logger"].ToString() + (i).ToString() + commondicAttribute["LoadSurveyDataStatus"].ToString()
                                    + StrIsEnabled;

                                this.CreateLoggerWiseSubHeader(SubHeaderName, section);
                            }
                            break;

                    }
                    
                    // A disabled logger gets no tables; for meter types 1 and 4 only its header
                    // line appears.
                    if (!AObjCfgData.FObjLoadSurveyData.dicLoggerData[i].FIsDisableLogger)
                    {
                        this.PrintGeneralInformationTable(AObjCfgData, section, commondicAttribute);
                        // The empty paragraphs between blocks keep each block's tables from
                        // joining the next block's heading.
                        section.AddParagraph();
                        this.PrintSurveyTable(AObjCfgData, section, commondicAttribute);
                        section.AddParagraph();

                        // Meter types 1 to 4 use the grouped layout with three lists, and every
                        // other type uses the single flat list.
                        switch(AObjCfgData.FObjMasterConfig.DLMSMeterType)
                        {
                            case 1:
                            case 2:
                            case 3:
                            case 4:
                                {
                                    // The grouped layout reads three separate lists of the current
                                    // logger instead of FObjListInstParam.
                                    this.PrintInstTableGlobal(AObjCfgData, section, commondicAttribute);
                                }
                                break;
                            default:
                                {
                                    this.PrintInstTable(AObjCfgData, section, commondicAttribute);
                                }
                                break;
                        }
                        
                    }
                }

                // Compression is printed once, after all loggers, and whatever the logger states
                // are. It reuses the 6 cm plus 2 cm key/value table.
                if (AObjCfgData.FObjLoadSurveyData.FObjOptions.FIsDataCompressionSupported)
                {
                    section.AddParagraph();
                    // The "Data Compression" title is a literal string, unlike the resource-based
                    // logger headings.
                    CreateLoggerWiseSubHeader("Data Compression", section);
                    Table table = CreateTableForLoadSurveyGenInfo(section);
                    this.PrintDataCompressionTable(AObjCfgData, section, table);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PrintLoadSurveyData", "PrintData :" + ex.Message);
            }
        }

        #endregion PrintData

        #region CreateLoggerWiseSubHeader

        /// <summary>
        /// To Create Logger Wise Sub Header
        /// </summary>
        /// <param name="ASubHeaderName">Sub Header Name</param>
        /// <param name="section">Section Passed</param>
        private void CreateLoggerWiseSubHeader(String ASubHeaderName, Section section)
        {
            try
            {
                // The table is added before the empty paragraph, so the paragraph comes after the
                // header and spaces it from what follows.
                Table table = section.AddTable();
                section.AddParagraph();

                table.Borders.Width = 0.75;

                Column CName = table.AddColumn(MigraDocCore.DocumentObjectModel.Unit.FromCentimeter(15));
                CName.Format.Alignment = ParagraphAlignment.Justify;

                Row Row = table.AddRow();
                // The full-width 15 cm silver row marks a logger or major block, above the
                // narrower light gray sub headings.
                Row.Shading.Color = Colors.Silver;

                // Add 1 cell and set the values.
                Cell cellType1 = Row.Cells[0];
                cellType1.Format.Font.Bold = true;
                cellType1.AddParagraph(ASubHeaderName);
            }
            catch (Exception ex)
            {
                // The log uses the source and text labels written here, not the method's own name.
                Logger.Log("PrintWrapper", "CreateSectionHeader :" + ex.Message);
            }
        }

        #endregion CreateLoggerWiseSubHeader

        #region PrintInstTableGlobal

        /// <summary>
        /// To Print Instantaneous Table Global
        /// </summary>
        /// <param name="AObjCfgData">Cfg_ConfigurationData Class Object.</param>
        /// <param name="section">Section Passed</param>
        /// <param name="commondicAttribute">dictionary Resourse to common attributes.</param>
        private void PrintInstTableGlobal(Cfg_ConfigurationData AObjCfgData, Section section, Dictionary<string, string> commondicAttribute)
        {
            try
            {
                CreateSubHeadingTable(section, commondicAttribute["RS_InstParam"].ToString());
                section.AddParagraph();
                // Electrical instantaneous parameters are passed with isNonElecParam false, so
                // their labels are built from instant type, parameter name and phase.
                this.PrintInstParamTableGlobal(AObjCfgData, section, false, AObjCfgData.FObjLoadSurveyData.dicLoggerData[AObjCfgData.FObjLoadSurveyData.FLoggerNo].FObjListInstParamLogger, commondicAttribute);

                section.AddParagraph();
                CreateSubHeadingTable(section, commondicAttribute["LoadSurveyNonElecParam"].ToString());
                section.AddParagraph();
                // The non-electrical list is passed with true, so each row prints only the
                // parameter name.
                this.PrintInstParamTableGlobal(AObjCfgData, section, true, AObjCfgData.FObjLoadSurveyData.dicLoggerData[AObjCfgData.FObjLoadSurveyData.FLoggerNo].FObjListNonElecParamLogger, commondicAttribute);

                section.AddParagraph();
                CreateSubHeadingTable(section, commondicAttribute["RS_IndvHarmonics"].ToString());
                section.AddParagraph();
                // Individual harmonics go through the composed-label path, where FHarmonicNo
                // supplies the ordinal part.
                this.PrintInstParamTableGlobal(AObjCfgData, section, false, AObjCfgData.FObjLoadSurveyData.dicLoggerData[AObjCfgData.FObjLoadSurveyData.FLoggerNo].FObjListIndvHarmonicsLogger, commondicAttribute);
                section.AddParagraph();
            }
            catch (Exception ex)
            {
                Logger.Log("PrintLoadSurveyData", "PrintInstTableGlobal :" + ex.Message);
            }
        }

        #endregion PrintInstTableGlobal

        #region PrintInstParamTableGlobal

        /// <summary>
        /// To Print Instantaneous parameter list for Global
        /// </summary>
        /// <param name="AObjCfgData">Cfg_ConfigurationData Class Object.</param>
        /// <param name="section">Section Passed</param>
        /// <param name="isNonElecParam">bool for determining Nonelecparam</param>
        /// <param name="aInstParamGlobal">List of INstParams</param>
        /// <param name="commondicAttribute">dictionary Resourse to common attributes.</param>
        private void PrintInstParamTableGlobal(Cfg_ConfigurationData AObjCfgData, Section section, bool isNonElecParam, List<InstParamGlobalRecord> aInstParamGlobal, Dictionary<string, string> commondicAttribute)
        {
            try
            {
                int serialNo = 1;
                // strSuffix is assigned only when an entry's FHarmonicNo is nonzero. It starts
                // empty.
                string strSuffix = "";

                Table table = CreateTableForInstParam(section, commondicAttribute);

                for (int j = 0; j < aInstParamGlobal.Count; j++)
                {
                    // Only selected entries produce a row, and the serial number goes up only for
                    // them.
                    if (aInstParamGlobal[j].FIsSelected)
                    {
                        Row dataRow = table.AddRow();
                        Cell Csurveyname = dataRow.Cells[0];
                        Csurveyname.AddParagraph((serialNo++).ToString());

                        Csurveyname = dataRow.Cells[1];

                        if (aInstParamGlobal[j].FHarmonicNo != 0)
                        {
                            // The ordinal from CommonLibrary is wrapped in spaces so it sits
                            // between the instant type and the parameter name in the composed
                            // label.
                            strSuffix = " " + CommonLibrary.GetOrdinalValue(aInstParamGlobal[j].FHarmonicNo) + " ";
                        }

                        if (isNonElecParam)
                        {
                            // Non-electrical rows ignore the instant type, suffix and phase
                            // fields.
                            Csurveyname.AddParagraph(aInstParamGlobal[j].FParameterName);
                        }
                        else
                        {
                            // The label is: instant type with the LoadSurveyValue caption text
                            // removed, then strSuffix, then the parameter name, then " - " and the
                            // phase type.
                            Csurveyname.AddParagraph(aInstParamGlobal[j].FInstantType.Replace(commondicAttribute["LoadSurveyValue"].ToString(), "") + strSuffix + aInstParamGlobal[j].FParameterName + " - " + aInstParamGlobal[j].FPhaseType);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PrintLoadSurveydata", "PrinInstParamTableGlobal :" + ex.Message);
            }
        }

        #endregion PrintInstParamTableGlobal

        #region PrintDataCompressionTable

        /// <summary>
        /// To Print Data Compression Table
        /// </summary>
        /// <param name="AObjCfgData">Cfg_ConfigurationData Class Object.</param>
        /// <param name="section">Section Passed</param>
        /// <param name="table">table passed </param>
        private void PrintDataCompressionTable(Cfg_ConfigurationData AObjCfgData, Section section, Table table)
        {
            try
            {
               string method = string.Empty;
                // Method codes 1, 2 and 3 map to fixed English texts. Any other value, 0 included,
                // prints "None".
                switch (AObjCfgData.FObjLoadSurveyData.FDataCompressionMethod)
                {
                    case 1:
                        method = "Data Value";
                        break;
                    case 2:
                        method = "Time Stamp";
                        break;
                    case 3:
                        method = "Data Value and Time Stamp"; ;
                        break;
                    default:
                        method = "None"; ;
                        break;
                }

                // A single row is added to the table that PrintData created just before the call.
                this.MakeDataRow(table, "Data Compression Method", method);
            }
            catch (Exception ex)
            {
                 Logger.Log("PrintLoadSurveyData", "PrintDataCompressionTable " + ex.Message);
            }
        }

        #endregion PrintDataCompressionTable
    }
}
