/*
 * Builds the event-enable section of a printed configuration report as a MigraDoc table, with one
 * row per event alarm record in the configuration data. PrintData picks the layout from
 * DLMSMeterType: type 3 gets a four-column LED-only table with fixed English headers, and every
 * other type gets the wider table whose headers come from a resource dictionary. For each record,
 * the applicability of a column is found by matching FParameterCode against FObjListEventEnb, and
 * a missing match reads as 0 and prints "--". Each method catches and logs its own exceptions
 * without rethrowing, so a failure leaves whatever was already added in the section.
 */
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using VelriNex;
using VelriNex.ConfigurationData;
using JalveLio.Interface;
using Spark.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace JalveLio.FieldData
{
    /// <summary>
    /// The explicit PrintData implementation is the entry point, and the other members are private
    /// helpers it calls.
    /// </summary>
    public class PrintEventEnableData : IPrintConfiguration
    {
        #region table primitives

        /// <summary>
        /// Adds a table to the section with eight fixed columns plus up to two LED columns, writes
        /// its shaded header row, and returns the table for the caller to fill. HideLEDs drops both
        /// LED columns, and HideLED2 matters only when HideLEDs is false, where it drops the second
        /// one. Every header text is read from commondicAttribute by key, so a missing key throws,
        /// is logged, and leaves the table with a partial header.
        /// </summary>
        private MigraDocCore.DocumentObjectModel.Tables.Table CreateTableForEventSection(Section section, bool HideLEDs, bool HideLED2, Dictionary<string, string> commondicAttribute)
        {
            // The table is attached to the section before anything else, so it stays in the
            // document even if a later step fails and the catch falls through to the return.
            MigraDocCore.DocumentObjectModel.Tables.Table table = section.AddTable();
            try
            {
                table.Borders.Width = 0.75;
                Column column;
                column = table.AddColumn(Unit.FromCentimeter(0.8));
                column.Format.Alignment = ParagraphAlignment.Center;

                table.AddColumn(Unit.FromCentimeter(3.5));
                column.Format.Alignment = ParagraphAlignment.Center;

                table.AddColumn(Unit.FromCentimeter(1.7));
                column.Format.Alignment = ParagraphAlignment.Center;

                table.AddColumn(Unit.FromCentimeter(1.7));
                column.Format.Alignment = ParagraphAlignment.Center;

                table.AddColumn(Unit.FromCentimeter(1.7));
                column.Format.Alignment = ParagraphAlignment.Center;

                table.AddColumn(Unit.FromCentimeter(1.7));
                column.Format.Alignment = ParagraphAlignment.Center;

                table.AddColumn(Unit.FromCentimeter(2));
                column.Format.Alignment = ParagraphAlignment.Center;

                table.AddColumn(Unit.FromCentimeter(1));
                column.Format.Alignment = ParagraphAlignment.Center;

                // The column count sets how many cells each row has: 8 with HideLEDs, 9 with only
                // HideLED2, otherwise 10. PrintEventtable writes cells 8 and 9 under the same two
                // flags, so both places must stay in step or Cells[9] is out of range.
                if (!HideLEDs)
                {
                    table.AddColumn(Unit.FromCentimeter(1));
                    column.Format.Alignment = ParagraphAlignment.Center;

                    if (!HideLED2)
                    {
                        table.AddColumn(Unit.FromCentimeter(1));
                        column.Format.Alignment = ParagraphAlignment.Center;
                    }
                }

                Row row;
                row = table.AddRow();
                row.Shading.Color = Colors.LightYellow;
                Cell cell = row.Cells[0];
                cell.AddParagraph(commondicAttribute["colSrNo.Text"].ToString());
                cell = row.Cells[1];
                cell.AddParagraph(commondicAttribute["EventEnableCondition"].ToString());
                cell = row.Cells[2];
                cell.AddParagraph(commondicAttribute["colOccurenceLimit.Text"].ToString());
                cell = row.Cells[3];
                cell.AddParagraph(commondicAttribute["colRestorationLimit.Text"].ToString());
                cell = row.Cells[4];
                cell.AddParagraph(commondicAttribute["colOccurenceDelay.Text"].ToString());
                cell = row.Cells[5];

                cell.AddParagraph(commondicAttribute["colRestorationDelay.Text"].ToString());
                cell = row.Cells[6];
                cell.AddParagraph(commondicAttribute["lblDigIO.Text"].ToString());
                cell = row.Cells[7];
                cell.AddParagraph(commondicAttribute["colEventLogging.Text"].ToString());
                // With a single LED column, the header uses the alarm-LED label instead of the
                // LED1 and LED2 texts.
                if (!HideLEDs)
                {
                    cell = row.Cells[8];
                    if (!HideLED2)
                    {
                        cell.AddParagraph(commondicAttribute["lblLED1.Text"].ToString());
                        cell = row.Cells[9];
                        cell.AddParagraph(commondicAttribute["lblLED2.Text"].ToString());
                    }
                    else
                    {
                        cell.AddParagraph(commondicAttribute["LBL_Alarm_LED"].ToString());
                    }

                }

            }
            catch (Exception ex)
            {
                Logger.Log("PrintEventEnableData", "CreateTableForEventSection " + ex.Message);
            }
            // The table is returned whether or not the header was completed, and the caller adds
            // data rows to it either way.
            return table;
        }

        #endregion table primitives
        #region Methods

        /// <summary>
        /// The switch on DLMSMeterType sets the two LED flags that size the table, then each
        /// EventAlarmRecord becomes a row of name, limits, delays, digital output, logging and LED
        /// settings. Columns whose parameter is not applicable print "--", and the Yes/No texts
        /// come from commondicAttribute.
        /// </summary>
        private void PrintEventtable(Cfg_ConfigurationData AObjCfgData, Section section, Dictionary<string, string> commondicAttribute)
        {
            try
            {
                Row row;
                // Serial number for the first column, pre-incremented so the first row reads 1.
                int srno = 0;
                Cell cell;
                bool flag_lessLED2 = false;
                bool flag_hideLED2 = false;

                Table table;

                int DLMSMeterType = AObjCfgData.FObjMasterConfig.DLMSMeterType;

                // Type 0 drops both LED columns. Types 2 and 3 drop LED2, and drop both when the
                // header data marks sub-products as supported. Example: type 2 without
                // sub-products gives 9 columns with one alarm-LED column, and type 1 keeps all 10.
                switch (DLMSMeterType)
                {
                    case 0:
                        {
                            flag_lessLED2 = true;
                        }
                        break;
                    case 2:
                    case 3:
                        flag_hideLED2 = true;

                        if (AObjCfgData.FObjHeaderData.FSubProductSupported)
                        {
                            flag_lessLED2 = true;
                        }
                        break;
                }

                // flag_lessLED2 is passed as HideLEDs and flag_hideLED2 as HideLED2.
                table = CreateTableForEventSection(section, flag_lessLED2, flag_hideLED2, commondicAttribute);

                foreach (EventAlarmRecord objEventAlarmRecord in AObjCfgData.FObjEventEnable.FObjListEventAlarmRecord)
                {

                    row = table.AddRow();

                    cell = row.Cells[0];
                    cell.AddParagraph((++srno).ToString());

                    cell = row.Cells[1];
                    cell.AddParagraph(Convert.ToString(objEventAlarmRecord.FEventAlarmName));

                    cell = row.Cells[2];
                    // A limit prints with its unit appended after a space, and a null limit prints
                    // "--" without the unit.
                    if (objEventAlarmRecord.FOccurrenceLimit != null)
                    {
                        cell.AddParagraph(Convert.ToString(objEventAlarmRecord.FOccurrenceLimit) + " " + Convert.ToString(objEventAlarmRecord.FUnitOcc));
                    }
                    else
                        cell.AddParagraph("--");

                    cell = row.Cells[3];
                    if (objEventAlarmRecord.FRestorationLimit != null)
                    {
                        cell.AddParagraph(Convert.ToString(objEventAlarmRecord.FRestorationLimit) + " " + Convert.ToString(objEventAlarmRecord.FUnitRest));
                    }
                    else
                        cell.AddParagraph("--");

                    cell = row.Cells[4];
                    if (objEventAlarmRecord.FOccTimeValue != null)
                        cell.AddParagraph(Convert.ToString(objEventAlarmRecord.FOccTimeValue));
                    else
                        cell.AddParagraph("--");

                    cell = row.Cells[5];

                    // Finds the delay flag of the parameter whose code matches this record.
                    // FirstOrDefault gives 0 when none matches, and only the first match counts if
                    // codes repeat.
                    IEnumerable<int> query = from Cfg_EventAlarms_Parameters objEvtRestDelay in AObjCfgData.FObjEventEnable.FObjListEventEnb where objEvtRestDelay.FParameterCode == objEventAlarmRecord.FParameterCode select objEvtRestDelay.FIsDelayApplicable;

                    // The restoration delay is printed only when the flag exceeds 1. A flag of 1
                    // or 0 prints "--" even when FRestTimeValue holds a value.
                    if (query.FirstOrDefault() > 1)
                    {
                        if (objEventAlarmRecord.FRestTimeValue != null)
                            cell.AddParagraph(Convert.ToString(objEventAlarmRecord.FRestTimeValue));
                        else
                            cell.AddParagraph("--");
                    }
                    else
                        cell.AddParagraph("--");

                    cell = row.Cells[6];

                    // The presence test is on FDigitalOutput, but the printed text is
                    // FDigitalOPKey. An empty or null FDigitalOutput prints "--".
                    if (!string.IsNullOrEmpty(objEventAlarmRecord.FDigitalOutput))
                        cell.AddParagraph(Convert.ToString(objEventAlarmRecord.FDigitalOPKey));
                    else
                        cell.AddParagraph("--");

                    cell = row.Cells[7];
                    IEnumerable<int> query2 = from Cfg_EventAlarms_Parameters objEvtLogging in AObjCfgData.FObjEventEnable.FObjListEventEnb where objEvtLogging.FParameterCode == objEventAlarmRecord.FParameterCode select objEvtLogging.FIsEventLoggingApplicable;


                    // A logging flag of 1 prints Yes regardless of the record. A flag of 2 or more
                    // prints Yes or No from the record's FIsEventLogging, with null counting as
                    // No. A flag of 0, or no matching parameter, prints "--".
                    if (query2.FirstOrDefault() == 1)
                    {
                        cell.AddParagraph(commondicAttribute["EventEnableYes"].ToString());
                    }
                    else if (query2.FirstOrDefault() > 0)
                    {
                        cell.AddParagraph(Convert.ToString(objEventAlarmRecord.FIsEventLogging == true && objEventAlarmRecord.FIsEventLogging != null
                            ? commondicAttribute["EventEnableYes"].ToString() : commondicAttribute["EventEnableNo"].ToString()));
                    }
                    else
                        cell.AddParagraph("--");

                    // Guarded by the same flags that sized the table, so the row's cell indexes
                    // match the header columns built by CreateTableForEventSection.
                    if (!flag_lessLED2)
                    {
                        cell = row.Cells[8];
                        IEnumerable<int> query3 = from Cfg_EventAlarms_Parameters objEvtLED1 in AObjCfgData.FObjEventEnable.FObjListEventEnb where objEvtLED1.FParameterCode == objEventAlarmRecord.FParameterCode select objEvtLED1.FIsLED1Applicable;

                        // An LED1 flag above 0 prints the record's FLED1 as Yes or No, with null
                        // counting as No. A flag of 0, or no match, prints "--".
                        if (query3.FirstOrDefault() > 0)
                        {
                            cell.AddParagraph(Convert.ToString(objEventAlarmRecord.FLED1 == true && objEventAlarmRecord.FLED1 != null ? commondicAttribute["EventEnableYes"].ToString() : commondicAttribute["EventEnableNo"].ToString()));
                        }

                        else
                            cell.AddParagraph("--");

                        // Cell 9 exists only when neither flag removed it, which is the same
                        // condition the header used.
                        if (!flag_hideLED2)
                        {
                            cell = row.Cells[9];
                            IEnumerable<int> query4 = from Cfg_EventAlarms_Parameters objEvtLED2 in AObjCfgData.FObjEventEnable.FObjListEventEnb where objEvtLED2.FParameterCode == objEventAlarmRecord.FParameterCode select objEvtLED2.FIsLED2Applicable;

                            if (query4.FirstOrDefault() > 0)
                            {
                                cell.AddParagraph(Convert.ToString(objEventAlarmRecord.FLED2 == true && objEventAlarmRecord.FLED2 != null ? commondicAttribute["EventEnableYes"].ToString() : commondicAttribute["EventEnableNo"].ToString()));
                            }
                            else
                                cell.AddParagraph("--");
                        }
                    }


                }


            }
            catch (Exception ex)
            {
                // Only the message is logged, and rows already added remain in the section's
                // table.
                Logger.Log("PrintEventEnableData", "PrintEventtable :" + ex.Message);
            }


        }

        /// <summary>
        /// Builds the four-column table directly instead of going through
        /// CreateTableForEventSection: serial number, condition name and the two LED columns. Its
        /// headers are hard-coded English text, so it needs no resource dictionary.
        /// </summary>
        private void PrintEventtableForSummator100(Cfg_ConfigurationData AObjCfgData, Section section)
        {

            try
            {

                int srno = 0;
                Cell cell;
                MigraDocCore.DocumentObjectModel.Tables.Table table;
                // The table is added to the section first, so a later failure leaves it in the
                // document with the rows written so far.
                table = section.AddTable();
                table.Borders.Width = 0.75;
                Column column;
                column = table.AddColumn(Unit.FromCentimeter(0.8));
                column.Format.Alignment = ParagraphAlignment.Center;

                table.AddColumn(Unit.FromCentimeter(3.5));
                column.Format.Alignment = ParagraphAlignment.Center;

                table.AddColumn(Unit.FromCentimeter(1));
                column.Format.Alignment = ParagraphAlignment.Center;

                table.AddColumn(Unit.FromCentimeter(1));
                column.Format.Alignment = ParagraphAlignment.Center;

                Row row;
                row = table.AddRow();
                row.Shading.Color = Colors.LightYellow;
                cell = row.Cells[0];
                cell.AddParagraph("SNo");
                cell = row.Cells[1];
                cell.AddParagraph("Conditions");

                cell = row.Cells[2];
                cell.AddParagraph("LED1");

                cell = row.Cells[3];
                cell.AddParagraph("LED2");


                // Rows follow the order of FObjListEventAlarmRecord, numbered from 1 as in the
                // wide table.
                foreach (EventAlarmRecord objEventAlarmRecord in AObjCfgData.FObjEventEnable.FObjListEventAlarmRecord)
                {

                    row = table.AddRow();

                    cell = row.Cells[0];
                    cell.AddParagraph((++srno).ToString());

                    cell = row.Cells[1];
                    cell.AddParagraph(Convert.ToString(objEventAlarmRecord.FEventAlarmName));

                    cell = row.Cells[2];
                    // Same parameter lookup as the wide table, so a missing parameter reads as 0
                    // and prints "--".
                    IEnumerable<int> query3 = from Cfg_EventAlarms_Parameters objEvtLED1 in AObjCfgData.FObjEventEnable.FObjListEventEnb
                                              where objEvtLED1.FParameterCode == objEventAlarmRecord.FParameterCode
                                              select objEvtLED1.FIsLED1Applicable;

                    if (query3.FirstOrDefault() > 0)
                    {

                        // A null FLED1 prints "No", and otherwise true gives "Yes" and false gives
                        // "No". The same rule applies to FLED2 below.
                        if (objEventAlarmRecord.FLED1 != null)
                            cell.AddParagraph(Convert.ToString(objEventAlarmRecord.FLED1 == true && objEventAlarmRecord.FLED1 != null ? "Yes" : "No"));
                        else
                            cell.AddParagraph("No");
                    }
                    else
                        cell.AddParagraph("--");

                    cell = row.Cells[3];
                    IEnumerable<int> query4 = from Cfg_EventAlarms_Parameters objEvtLED2 in AObjCfgData.FObjEventEnable.FObjListEventEnb
                                              where objEvtLED2.FParameterCode == objEventAlarmRecord.FParameterCode
                                              select objEvtLED2.FIsLED2Applicable;

                    if (query4.FirstOrDefault() > 0)
                    {
                        if (objEventAlarmRecord.FLED2 != null)
                            cell.AddParagraph(Convert.ToString(objEventAlarmRecord.FLED2 == true && objEventAlarmRecord.FLED2 != null ? "Yes" : "No"));
                        else
                            cell.AddParagraph("No");
                    }
                    else
                        cell.AddParagraph("--");
                }

            }
            catch (Exception ex)
            {
                Logger.Log("PrintEventtableForSummator100", "PrintEventtable :" + ex.Message);
            }

        }
        #endregion Methods

        #region IPrintConfiguration Members
        /// <summary>
        /// Loads the print resource strings, then routes DLMSMeterType 3 to the four-column table
        /// and every other type to the wide table.
        /// </summary>
        void IPrintConfiguration.PrintData(Cfg_ConfigurationData AObjCfgData, Section section)
        {
            try
            {
                PrintUtility util = new PrintUtility();
                // The dictionary is read from the resource set in the JalveLio assembly on every
                // call. It must hold every header key and the Yes/No keys that the wide table
                // reads, or that table stops at the first missing key.
                Dictionary<string, string> commondicAttribute = util.GetResourceDictionary("JalveLio.Resources.PrintConfigResource", Assembly.Load("JalveLio"));
                int DLMSMeterType = AObjCfgData.FObjMasterConfig.DLMSMeterType;
                if (DLMSMeterType == 3)
                {
                    PrintEventtableForSummator100(AObjCfgData, section);
                }

                else
                {
                    PrintEventtable(AObjCfgData, section, commondicAttribute);
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so the report goes on without this
                // section's remaining content.
                Logger.Log("PrintEventEnableData ", "PrintData :" + ex.Message);
            }
        }
        #endregion IPrintConfiguration Members
    }
}
