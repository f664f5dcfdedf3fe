/*
 * Renders power-quality event settings into a MigraDoc section: a five-column table with one row
 * per configured event and its limits, then a two-column table of logger flags and the main-signal
 * setting. PrintData loads the caption strings once from the assembly's resources and passes the
 * dictionary to each builder, which looks up header and label text by key. Both tables are skipped
 * when the configuration disables the power-quality section. Exceptions are caught and logged at
 * each stage, so a missing caption key or null data leaves a partly filled table and the rest of
 * the document still prints.
 */
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using VelriNex;
using ConfigurationData = VelriNex.ConfigurationData;
using JalveLio.Interface;
using Spark.Extensions;
using System;
using System.Collections.Generic;
using System.Reflection;
using Table = MigraDocCore.DocumentObjectModel.Tables.Table;

namespace JalveLio.FieldData
{
    public class PrintPowerQualityEvent : IPrintConfiguration
    {
        /// <summary>
        /// Five columns (0.8 + 3.5 + 1.7 + 1.7 + 1.7 = 9.4 cm) hold the serial number, event
        /// condition, occurrence limit, lower occurrence limit and hysteresis. The shaded header
        /// row comes from caption keys. If a key is missing, the exception is logged and the table
        /// is returned with a partial header, already attached to the section.
        /// </summary>
        private Table CreateTableForEventSection(Section section, Dictionary<string, string> commondicAttribute)
        {
            Table table = section.AddTable();

            try
            {
                table.Borders.Width = 0.75;
                Column colFormat = table.AddColumn(Unit.FromCentimeter(0.8));
                colFormat.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(Unit.FromCentimeter(3.5));
                colFormat.Format.Alignment = ParagraphAlignment.Justify;
                table.AddColumn(Unit.FromCentimeter(1.7));
                colFormat.Format.Alignment = ParagraphAlignment.Justify;
                table.AddColumn(Unit.FromCentimeter(1.7));
                colFormat.Format.Alignment = ParagraphAlignment.Justify;
                table.AddColumn(Unit.FromCentimeter(1.7));
                colFormat.Format.Alignment = ParagraphAlignment.Justify;

                Row row = table.AddRow();
                row.Shading.Color = Colors.LightYellow;

                row.Cells[0].AddParagraph(commondicAttribute["colSrNo.Text"].ToString());
                row.Cells[1].AddParagraph(commondicAttribute["PQEventCondition"].ToString());
                row.Cells[2].AddParagraph(commondicAttribute["colOccurenceLimit.Text"].ToString());
                row.Cells[3].AddParagraph(commondicAttribute["colOccurenceLowerLimit.Text"].ToString());
                row.Cells[4].AddParagraph(commondicAttribute["colHysteresisLimit.Text"].ToString());
            }
            catch (Exception ex)
            {
                Logger.Log("PrintEventEnableData", "CreateTableForEventSection " + ex.Message);
            }
            return table;
        }

        /// <summary>
        /// One data row is added per event in list order, after the header row that
        /// CreateTableForEventSection adds. An empty event list leaves only the header, and a null
        /// list is caught and logged with no data rows.
        /// </summary>
        private void PrintPowerQualityEventtable(Cfg_ConfigurationData AObjCfgData, Section section, Dictionary<string, string> commondicAttribute)
        {
            int iSrNo = 0;
            Cell cell;
            try
            {
                Table table = CreateTableForEventSection(section, commondicAttribute);
                foreach (ConfigurationData.Cfg_PowerQualityEventAlarms_Parameters powerQualityEventData in AObjCfgData.FObjPowerQualityEvent.ObjListPowerQualityEvent)
                {
                    Row row = table.AddRow();

                    cell = row.Cells[0];
                    // The pre-increment makes serial numbers start at 1: the first event gets 1,
                    // the second 2, and so on.
                    cell.AddParagraph((++iSrNo).ToString());

                    cell = row.Cells[1];
                    cell.AddParagraph(Convert.ToString(powerQualityEventData.EventName));

                    cell = row.Cells[2];
                    // Each of the three limits is nullable. An unset limit prints "--", so every
                    // row has all five cells filled.
                    if (powerQualityEventData.FOccurrenceLimit.HasValue)
                    { cell.AddParagraph(Convert.ToString(powerQualityEventData.FOccurrenceLimit)); }
                    else
                    { cell.AddParagraph("--"); }

                    cell = row.Cells[3];
                    if (powerQualityEventData.FLowerOccurrenceLimit.HasValue)
                    { cell.AddParagraph(Convert.ToString(powerQualityEventData.FLowerOccurrenceLimit)); }
                    else
                    { cell.AddParagraph("--"); }

                    cell = row.Cells[4];
                    if (powerQualityEventData.FRestorationLimit.HasValue)
                    { cell.AddParagraph(Convert.ToString(powerQualityEventData.FRestorationLimit)); }
                    else
                    { cell.AddParagraph("--"); }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PrintPowerQualityEvent", "PrintPowerQualityEventtable :" + ex.Message);
            }
        }

        private Table CreateWaveformValueTable(Section section, Dictionary<string, string> commondicAttribute)
        {
            section.AddParagraph();
            Table table = section.AddTable();
            try
            {
                table.Borders.Width = 0.75;
                Column colFormat = table.AddColumn(Unit.FromCentimeter(3.5));
                colFormat.Format.Alignment = ParagraphAlignment.Justify;

                Row row = table.AddRow();
                row.Shading.Color = Colors.LightYellow;
                row.Cells[0].AddParagraph(commondicAttribute["PQSelectedChannel"].ToString());
            }
            catch (Exception ex)
            {
                Logger.Log("PrintEN50160ReportData", "CreateHarmonicValueTable :" + ex.Message);
            }
            return table;
        }

        private Table CreateRMSValueTable(Section section, Dictionary<string, string> commondicAttribute)
        {

            section.AddParagraph();
            Table table = section.AddTable();
            try
            {
                table.Borders.Width = 0.75;
                Column colFormat = table.AddColumn(Unit.FromCentimeter(3.5));
                colFormat.Format.Alignment = ParagraphAlignment.Justify;

                Row row = table.AddRow();
                row.Shading.Color = Colors.LightYellow;
                row.Cells[0].AddParagraph(commondicAttribute["PQRMSLogger"].ToString());
            }
            catch (Exception ex)
            {
                Logger.Log("PrintEN50160ReportData", "CreateHarmonicValueTable :" + ex.Message);
            }
            return table;
        }

        /// <summary>
        /// Two columns of 4.2 cm and 2.1 cm hold the label and its value. There is no try here, so
        /// setup errors surface in PrintWaveformLogger's catch.
        /// </summary>
        private Table CreateTableWaveandRMS(Section section)
        {
            Table table = section.AddTable();

            table.Borders.Width = 0.75;
            Column colFormat = table.AddColumn(Unit.FromCentimeter(4.2));
            colFormat.Format.Alignment = ParagraphAlignment.Justify;
            table.AddColumn(Unit.FromCentimeter(2.1));
            colFormat.Format.Alignment = ParagraphAlignment.Justify;
            return table;
        }

        /// <summary>
        /// Adds one label/value row and needs at least two columns. If it throws, the exception is
        /// logged and a row already added stays in the table.
        /// </summary>
        private void MakeDataRow(Table table, string Akey, string AValue)
        {
            try
            {
                Row row = table.AddRow();
                row.Cells[0].AddParagraph(Akey);
                row.Cells[1].AddParagraph(AValue);
            }
            catch (Exception ex)
            {
                Logger.Log("PrintTODData", "MakeDataRow" + ex.Message);
            }
        }

        /// <summary>
        /// A blank paragraph separates this table from the event table above it. Up to three rows
        /// are added, each with its caption looked up by key; a missing key throws, is logged, and
        /// stops the remaining rows.
        /// </summary>
        private void PrintWaveformLogger(Cfg_ConfigurationData AObjCfgData, Section section, Dictionary<string, string> commondicAttribute)
        {
            try
            {

                section.AddParagraph();
                Table WaveandRMStable = CreateTableWaveandRMS(section);

                // The two logger rows appear only when their flag is exactly true, and the value
                // column then shows the boolean text "True". A false or unset flag leaves out the
                // row entirely.
                if (AObjCfgData.FObjPowerQualityEvent.Waveformlogger == true)
                {
                    MakeDataRow(WaveandRMStable, commondicAttribute["PQEventWaveLogger"].ToString(), AObjCfgData.FObjPowerQualityEvent.Waveformlogger.ToString());
                }
                if (AObjCfgData.FObjPowerQualityEvent.RMSlogger == true)
                {
                    MakeDataRow(WaveandRMStable, commondicAttribute["PQEventRMSLogger"].ToString(), AObjCfgData.FObjPowerQualityEvent.RMSlogger.ToString());
                }
                // This row is written whatever the logger flags are, showing MainSignlVoltagechnl1
                // as text.
                MakeDataRow(WaveandRMStable, commondicAttribute["MainSignalFreqncy"].ToString(), AObjCfgData.FObjPowerQualityEvent.MainSignlVoltagechnl1.ToString());
            }
            catch (Exception ex)
            {
                Logger.Log("PrintEN50160ReportData ", "PrintVoltageHarmonicstable :" + ex.Message);
            }

        }
        private void PrintRMSLogger(Cfg_ConfigurationData AObjCfgData, Section section, Dictionary<string, string> commondicAttribute)
        {
            try
            {
                int iSRNo = -1;
                Table Intablerms = CreateRMSValueTable(section, commondicAttribute);
                for (int i = 0; i < AObjCfgData.FObjPowerQualityEvent.FRMSPowerQualityChannels.Count; i++)
                {
                    if (AObjCfgData.FObjPowerQualityEvent.FRMSPowerQualityChannels[i].FIsChanelSelected == true)
                    {
                        Intablerms.AddRow().Cells[iSRNo + 1].AddParagraph(AObjCfgData.FObjPowerQualityEvent.FRMSPowerQualityChannels[i].FChannelName);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PrintEN50160ReportData ", "PrintVoltageHarmonicstable :" + ex.Message);
            }
        }

        private Table CreateWaveformRMSValueTable(Section section, Dictionary<string, string> commondicAttribute)
        {
            section.AddParagraph();
            Table table = section.AddTable();
            try
            {
                table.Borders.Width = 0.75;
                Column colFormat = table.AddColumn(Unit.FromCentimeter(3.5));
                colFormat.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(Unit.FromCentimeter(3.5));
                colFormat.Format.Alignment = ParagraphAlignment.Justify;
                table.AddColumn(Unit.FromCentimeter(3.5));
                colFormat.Format.Alignment = ParagraphAlignment.Justify;
                table.AddColumn(Unit.FromCentimeter(3.5));
                colFormat.Format.Alignment = ParagraphAlignment.Justify;
                table.AddColumn(Unit.FromCentimeter(3.5));
                colFormat.Format.Alignment = ParagraphAlignment.Justify;
                Row row = table.AddRow();
                row.Shading.Color = Colors.LightYellow;

                row.Cells[0].AddParagraph(commondicAttribute["PQEventPreWaveLogger"].ToString());
                row.Cells[1].AddParagraph(commondicAttribute["PQEventPreWaveLogger"].ToString());
                row.Cells[2].AddParagraph(commondicAttribute["PQEventPreRMSLogger"].ToString());
                row.Cells[3].AddParagraph(commondicAttribute["PQEventPostRMSLogger"].ToString());
                row.Cells[4].AddParagraph(commondicAttribute["PQEventCycleValue"].ToString());
            }
            catch (Exception ex)
            {
                Logger.Log("PrintEN50160ReportData", "CreateHarmonicValueTable :" + ex.Message);
            }
            return table;
        }
        private void PrintWaveformRMSPrePost(Cfg_ConfigurationData AObjCfgData, Section section, Dictionary<string, string> commondicAttribute)
        {
            try
            {
                int cyclecount = 0;
                Row waveForRow;
                Table Intablewave = CreateWaveformRMSValueTable(section, commondicAttribute);
                waveForRow = Intablewave.AddRow();
                waveForRow.Cells[0].AddParagraph(AObjCfgData.FObjPowerQualityEvent.PreWave.ToString());
                waveForRow.Cells[1].AddParagraph(AObjCfgData.FObjPowerQualityEvent.PostWave.ToString());
                waveForRow.Cells[2].AddParagraph(AObjCfgData.FObjPowerQualityEvent.PreRMS.ToString());
                waveForRow.Cells[3].AddParagraph(AObjCfgData.FObjPowerQualityEvent.PostRMS.ToString());
                for (int i = 0; i < AObjCfgData.FObjPowerQualityEvent.FPowerQualityLoggers.Count; i++)
                {
                    cyclecount = AObjCfgData.FObjPowerQualityEvent.FPowerQualityLoggers[i].SelectedCycleValue;
                    if (cyclecount > 0)
                    {
                        waveForRow.Cells[4].AddParagraph(cyclecount.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PrintEN50160ReportData ", "PrintVoltageHarmonicstable :" + ex.Message);
            }

        }
        /// <summary>
        /// Explicit interface implementation, reachable only through IPrintConfiguration. Loading
        /// the resources and reading FDisablePQSection are inside the try, so a failure there is
        /// logged and nothing is printed for this section.
        /// </summary>
        void IPrintConfiguration.PrintData(Cfg_ConfigurationData AObjCfgData, Section section)
        {
            try
            {
                PrintUtility objPrintUtility = new PrintUtility();
                // Captions come from the embedded resource set of the JalveLio
                // assembly, and builders look them up by key.
                Dictionary<string, string> dictionery = objPrintUtility.GetResourceDictionary("JalveLio.Resources.PrintConfigResource", Assembly.Load("JalveLio"));

                //For not to print power quality section in print
                if (!AObjCfgData.FObjPowerQualityEvent.FDisablePQSection)
                {
                    // The event table is built first and the logger table second, which is the
                    // order they appear in the document.
                    PrintPowerQualityEventtable(AObjCfgData, section, dictionery);
                    PrintWaveformLogger(AObjCfgData, section, dictionery);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PrintPowerQualityEvent ", "PrintData :" + ex.Message);
            }
        }
    }
}
