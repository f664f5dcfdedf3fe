/*
 * Renders the meter's event configuration into a MigraDoc PDF section as two bordered tables
 * followed by a note. PrintData is the interface entry point: it picks the shared product
 * GlobalData, or a new empty one, and then calls PrintEventInfo, which reads that state through
 * mGlobalData. PrintEventInfo first builds a per-event-log summary from the supported event logs
 * that DataFilter returns. It then builds a per-event flag table from EventConfig.EventDefinition,
 * looking up each event's description and log in the supported-events list. Each method catches
 * and logs its own exceptions, so a failure ends that part of the output without reaching the
 * caller.
 */
using LibertyMeters.Common;
using LibertyMeters.DataOperation;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using System;
using System.Collections.Generic;
using System.Linq;
using EventLogMaster = LibertyMeters.DataOperation.LibertyMetersMasterData.EventLogMaster;
using EventsMaster = LibertyMeters.DataOperation.LibertyMetersMasterData.EventsMaster;

namespace LibertyMeters.PrintConfiguration
{
    /// <summary>
    /// Holds no state across calls other than mGlobalData, which PrintData overwrites on every
    /// call.
    /// </summary>
    public class PrintEvents : IPrintConfiguration
    {
        /// <summary>
        /// Product data read by every print step. It is null until PrintData assigns it, so
        /// PrintEventInfo called on its own fails when it first reads it, leaving whatever rows
        /// were already added and only logging the exception.
        /// </summary>
        private GlobalData mGlobalData;
        void IPrintConfiguration.PrintData(MigraDocCore.DocumentObjectModel.Section PdfSection)
        {
            try
            {
                // Reuses the product-wide GlobalData stored under ProductInfoKey when present, so
                // the report shows the configuration held in that shared dictionary; otherwise a
                // freshly constructed GlobalData is printed.
                if (GlobalDataInfo.GlobalDataDic.ContainsKey(GlobalDataInfo.ProductInfoKey))
                {
                    mGlobalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
                }
                else
                {
                    mGlobalData = new GlobalData();
                }
                PrintEventInfo(PdfSection);
            }
            catch (Exception ex)
            {
                // PrintEventInfo catches its own exceptions, so this handler deals with failures
                // from the lookup or construction above; it logs the message and returns with the
                // section unchanged.
                Spark.Extensions.Logger.Log("PrintEventInfo", "PrintData " + ex.Message);
            }
        }
        /// <summary>
        /// Adds the four-column snapshot summary table (2, 5, 3 and 2 cm, 12 cm in all) with a bold
        /// header row on light-yellow shading, and returns it so PrintEventInfo can append one row
        /// per event log. On an exception it logs and returns null or the partly built table.
        /// </summary>
        private Table CreateSSTableFieldHeader(Section section)
        {
            Table table = null;
            try
            {
                //Create the table                
                table = section.AddTable();
                table.Borders.Width = 0.75;

                Column column = table.AddColumn(Unit.FromCentimeter(2));
                column.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(Unit.FromCentimeter(5));
                column.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(Unit.FromCentimeter(3));
                column.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(Unit.FromCentimeter(2));
                column.Format.Alignment = ParagraphAlignment.Justify;

                // The header captions must stay in the same order as the cells PrintEventInfo
                // fills: id, description, count, then snapshot mark.
                Row nnRow = table.AddRow();
                nnRow.Shading.Color = MigraDocCore.DocumentObjectModel.Colors.LightYellow;
                Cell nnCell = nnRow.Cells[0];
                nnCell.Format.Font.Bold = true;
                nnCell.AddParagraph("Log Id");
                Cell hhCell = nnRow.Cells[1];
                hhCell.Format.Font.Bold = true;
                hhCell.AddParagraph("Compartment Name");
                Cell cCell = nnRow.Cells[2];
                cCell.Format.Font.Bold = true;
                cCell.AddParagraph("Configure Events Count");
                Cell caCell = nnRow.Cells[3];
                caCell.Format.Font.Bold = true;
                caCell.AddParagraph("Snapshots");
            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("PrintEvent SnapShot Info", " CreateSSTableFieldHeader " + ex.Message);
            }
            return table;
        }
        /// <summary>
        /// Builds the nine-column event flag table, 13.2 cm wide in total (0.7 + 2.5 + 1.2 + 1.45 +
        /// 1.2 + 1.45 + 1.45 + 1.45 + 1.8), with a bold light-yellow header row. On an exception it
        /// logs and returns null or the partly built table.
        /// </summary>
        private Table CreateTableFieldHeader(Section section)
        {
            Table table = null;
            try
            {
                //Create the table                
                table = section.AddTable();
                table.Borders.Width = 0.75;

                Column column = table.AddColumn(Unit.FromCentimeter(0.7));
                column.Format.Alignment = ParagraphAlignment.Justify;

                column = table.AddColumn(Unit.FromCentimeter(2.5));
                column.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(Unit.FromCentimeter(1.2));
                column.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(Unit.FromCentimeter(1.45));
                column.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(Unit.FromCentimeter(1.2));
                column.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(Unit.FromCentimeter(1.45));
                column.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(Unit.FromCentimeter(1.45));
                column.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(Unit.FromCentimeter(1.45));
                column.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(Unit.FromCentimeter(1.8));
                column.Format.Alignment = ParagraphAlignment.Justify;


                // The caption order matches the cell indexes used in PrintEventInfo's per-event
                // loop, from index 0 for the log id to index 8 for load switch disconnection; a
                // column added here needs a matching cell there.
                Row nnRow = table.AddRow();
                nnRow.Shading.Color = MigraDocCore.DocumentObjectModel.Colors.LightYellow;
                Cell nnCell = nnRow.Cells[0];
                nnCell.Format.Font.Bold = true;
                nnCell.AddParagraph("Log Id");
                Cell hhCell = nnRow.Cells[1];
                hhCell.Format.Font.Bold = true;
                hhCell.AddParagraph("Events");
                Cell cCell = nnRow.Cells[2];
                cCell.Format.Font.Bold = true;
                cCell.AddParagraph("Event Enable");
                Cell caCell = nnRow.Cells[3];
                caCell.Format.Font.Bold = true;
                caCell.AddParagraph("Meter Display Notification");
                Cell scCell = nnRow.Cells[4];
                scCell.Format.Font.Bold = true;
                scCell.AddParagraph("Fraud Recording");
                Cell dCell = nnRow.Cells[5];
                dCell.Format.Font.Bold = true;
                dCell.AddParagraph("Deficiency Recording");
                Cell f3Cell = nnRow.Cells[6];
                f3Cell.Format.Font.Bold = true;
                f3Cell.AddParagraph("Sec LED Notification");
                Cell logCell = nnRow.Cells[7];
                logCell.Format.Font.Bold = true;
                logCell.AddParagraph("IHD Display and Alarm Notification");
                Cell switchCell = nnRow.Cells[8];
                switchCell.Format.Font.Bold = true;
                switchCell.AddParagraph("Load Switch Disconnection");
            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("PrintEventsConfig", " CreateTableFieldHeader " + ex.Message);
            }
            return table;
        }
            /// <summary>
            /// Writes four things into the section in this order: the event log summary, a blank
            /// paragraph, the event flag table and the closing note. Requires mGlobalData to have
            /// been set by PrintData. A single DataFilter supplies both the supported event logs
            /// and the supported events, and each list is copied into a new List before use.
            /// </summary>
            public void PrintEventInfo(MigraDocCore.DocumentObjectModel.Section section)
        {
            Cell nRow;
            try
            {
                DataFilter df = new DataFilter();
                List<EventLogMaster> EventLogList = new List<EventLogMaster>(df.GetSupportedEventsLogs());
                Table ssTable = CreateSSTableFieldHeader(section);
                // Adds one row per supported event log, in the order DataFilter returns them.
                foreach (EventLogMaster evntlst in EventLogList)
                {
                    Row sRow = ssTable.AddRow();
                    nRow = sRow.Cells[0];
                    nRow.Format.Font.Bold = true;
                    nRow.AddParagraph((evntlst.EventLogId).ToString());
                    nRow = sRow.Cells[1];
                    nRow.AddParagraph(evntlst.EventLogDesc.ToString());
                    nRow = sRow.Cells[2];
                    // Maps the log id to its configured event count in EventConfig, with each id
                    // from 1 to 9 picking a different counter; for example, id 4 prints
                    // OthersEventLogCount. Any other id adds no paragraph, so the count cell stays
                    // blank.
                    if (evntlst.EventLogId == 1)
                    {
                        nRow.AddParagraph(mGlobalData.EventConfig.CurretRelatedEventLogCount.ToString());
                    }
                    else if (evntlst.EventLogId == 2)
                    {
                        nRow.AddParagraph(mGlobalData.EventConfig.PowerRelatedEventLogCount.ToString());
                    }
                    else if (evntlst.EventLogId == 3)
                    {
                        nRow.AddParagraph(mGlobalData.EventConfig.TransactionRelatedEventLogCount.ToString());
                    }
                    else if (evntlst.EventLogId == 4)
                    {
                        nRow.AddParagraph(mGlobalData.EventConfig.OthersEventLogCount.ToString());
                    }
                    else if (evntlst.EventLogId == 5)
                    {
                        nRow.AddParagraph(mGlobalData.EventConfig.NonRollOverEventLogCount.ToString());
                    }
                    else if (evntlst.EventLogId == 6)
                    {
                        nRow.AddParagraph(mGlobalData.EventConfig.ControlEventforConnDisConnCount.ToString());
                    }
                    else if (evntlst.EventLogId == 7)
                    {
                        nRow.AddParagraph(mGlobalData.EventConfig.ManuSpSnapsotEventLogCount.ToString());
                    }
                    else if (evntlst.EventLogId == 8)
                    {
                        nRow.AddParagraph(mGlobalData.EventConfig.ManuSpDiagnosticEventLogCount.ToString());
                    }
                    else if (evntlst.EventLogId == 9)
                    {
                        nRow.AddParagraph(mGlobalData.EventConfig.ManuSpTokenEventLogCount.ToString());
                    }
                    // Only logs 1, 4 and 7 carry a snapshot setting: id 1 reads
                    // blnSSCurrentRelated, id 4 reads blnSSOthers and id 7 reads
                    // blnSSManuSpSnapshot. Every other row leaves the Snapshots cell empty rather
                    // than showing '---'.
                    nRow = sRow.Cells[3];
                    if (evntlst.EventLogId == 1)
                    {
                        // The flag is compared through its uppercase text form, so a value whose
                        // text is True in any casing prints a check mark; anything else, including
                        // False, prints '---'.
                        if (mGlobalData.EventConfig.ConfiguredSnapshots.blnSSCurrentRelated.ToString().ToUpper() == "TRUE")
                        {
                            nRow.AddParagraph("√");
                        }
                        else
                        {
                            nRow.AddParagraph("---");
                        }
                    }
                    if (evntlst.EventLogId == 4)
                    {
                        if (mGlobalData.EventConfig.ConfiguredSnapshots.blnSSOthers.ToString().ToUpper() == "TRUE")
                        {
                            nRow.AddParagraph("√");
                        }
                        else
                        {
                            nRow.AddParagraph("---");
                        }
                    }
                    if (evntlst.EventLogId == 7)
                    {
                        if (mGlobalData.EventConfig.ConfiguredSnapshots.blnSSManuSpSnapshot.ToString().ToUpper() == "TRUE")
                        {
                            nRow.AddParagraph("√");
                        }
                        else
                        {
                            nRow.AddParagraph("---");
                        }
                    }
                }
                List<EventsMaster> EvntLst = null;
                EvntLst = new List<EventsMaster>(df.GetSupportedEvents());
                // The empty paragraph puts vertical space between the two tables.
                section.AddParagraph();
                Table table = CreateTableFieldHeader(section);
                // Walks the configured event definitions in array order, not the supported-events
                // list, so the rows follow EventConfig.EventDefinition.
                for (int i = 0; i < mGlobalData.EventConfig.EventDefinition.Length; i++)
                {
                    // Looks up the event's log id in the supported-events master by event code.
                    // First throws if no supported event has that code; the outer catch then logs
                    // it, and the rest of the table and the note are not written.
                    int eid = EvntLst.First(e => e.EventId == mGlobalData.EventConfig.EventDefinition[i].EventCode).EventLogId;
                    //Transaction,Diagnostic,Token related events
                    if (eid != Convert.ToInt32(ConstantDeclaration.EventLogNames.TransactionRelatedEventLog) &&
                        eid != Convert.ToInt32(ConstantDeclaration.EventLogNames.ManuSpDiagnosticEventLog) &&
                        eid != Convert.ToInt32(ConstantDeclaration.EventLogNames.ManuSpTokenEventLog))
                    {
                        Row row = table.AddRow();
                        nRow = row.Cells[0];
                        nRow.AddParagraph(eid.ToString());
                        nRow = row.Cells[1];
                        // Repeats the same First lookup with the same predicate on the same list,
                        // so it returns the entry already found above and reads its description.
                        string EName = EvntLst.First(e => e.EventId == mGlobalData.EventConfig.EventDefinition[i].EventCode).EventDesc;
                        nRow.AddParagraph(EName);


                        // Cells 2 to 8 all follow one rule, in the header's column order: a check
                        // mark when the flag's text is TRUE ignoring case, otherwise '---'.
                        nRow = row.Cells[2];
                        if (mGlobalData.EventConfig.EventDefinition[i].EnDisEvent.ToString().ToUpper() == "TRUE")
                        {
                            nRow.AddParagraph("√");
                        }
                        else
                        {
                            nRow.AddParagraph("---");
                        }
                        nRow = row.Cells[3];
                        if (mGlobalData.EventConfig.EventDefinition[i].displayEvent.ToString().ToUpper() == "TRUE")
                        {
                            nRow.AddParagraph("√");
                        }
                        else
                        {
                            nRow.AddParagraph("---");
                        }
                        nRow = row.Cells[4];
                        if (mGlobalData.EventConfig.EventDefinition[i].fraudEvent.ToString().ToUpper() == "TRUE")
                        {
                            nRow.AddParagraph("√");
                        }
                        else
                        {
                            nRow.AddParagraph("---");
                        }
                        nRow = row.Cells[5];
                        if (mGlobalData.EventConfig.EventDefinition[i].deficiencyEvent.ToString().ToUpper() == "TRUE")
                        {
                            nRow.AddParagraph("√");
                        }
                        else
                        {
                            nRow.AddParagraph("---");
                        }
                        nRow = row.Cells[6];
                        if (mGlobalData.EventConfig.EventDefinition[i].ledEvent.ToString().ToUpper() == "TRUE")
                        {
                            nRow.AddParagraph("√");
                        }
                        else
                        {
                            nRow.AddParagraph("---");
                        }
                        nRow = row.Cells[7];
                        if (mGlobalData.EventConfig.EventDefinition[i].alarmEvent.ToString().ToUpper() == "TRUE")
                        {
                            nRow.AddParagraph("√");
                        }
                        else
                        {
                            nRow.AddParagraph("---");
                        }
                        nRow = row.Cells[8];
                        if (mGlobalData.EventConfig.EventDefinition[i].switchEvent.ToString().ToUpper() == "TRUE")
                        {
                            nRow.AddParagraph("√");
                        }
                        else
                        {
                            nRow.AddParagraph("---");
                        }
                    }
                }

                // The note explains the '---' marks used in both tables.
                String text = "Note: \"---\" indicates non configurable value.";
                Paragraph paragraph = new Paragraph();
                paragraph.AddFormattedText(text, TextFormat.Bold);
                paragraph.Format.Font.Name = "Arial";
                paragraph.Format.Font.Size = 6;
                // The frame width is the Letter page width in points minus the default left and
                // right margins; for example, 612 − 72 − 72 = 468 points with one-inch margins.
                double width = PdfSharpCore.PageSizeConverter.ToSize(PdfSharpCore.PageSize.Letter).Width - section.Document.DefaultPageSetup.LeftMargin.Point - section.Document.DefaultPageSetup.RightMargin.Point;
                // Placing the paragraph in a text frame lets its width be set explicitly to that
                // printable width.
                MigraDocCore.DocumentObjectModel.Shapes.TextFrame textFrame = section.AddTextFrame();
                textFrame.Width = width;
                textFrame.Add(paragraph);
            }
            catch (Exception ex)
            {
                // Logs the message and stops; the section keeps every table and row added before
                // the failure.
                Spark.Extensions.Logger.Log("PrintEventsConfig", " PrintEventsInfo " + ex.Message);
            }
        }
    }
}
