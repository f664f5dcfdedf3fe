/*
 * Renders the event configuration of the shared GlobalData as a six-column table. Each configured
 * event code is joined to a description from the supported-events list for the selected version.
 * PrintData resolves mGlobalData and calls PrintEventsInfo, which first loads that list through
 * DataFilter, then adds the header table and one row per configured event. ObjDataFilter and
 * eventslist are rebuilt on every PrintEventsInfo call. Every method logs exceptions instead of
 * rethrowing them, so a failed lookup stops the loop and leaves the earlier rows in place.
 */
using GBLiberty112.Classes;
using NorriLiaMeters.Common.DataOperation;
using static NorriLiaMeters.Common.DataOperation.GBSMMasterData;
using NorriLiaMeters.Common.SharedFunctions;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using Spark.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GBLiberty112.PrintConfiguration
{
    public class PrintEventsConfig : IPrintConfiguration
    {
        /// <summary>
        /// Recreated on each PrintEventsInfo call and used only inside that method.
        /// </summary>
        DataFilter ObjDataFilter;
        /// <summary>
        /// Supported events for the selected version, searched by event id to supply the code and
        /// description columns.
        /// </summary>
        List<EventsSupported> eventslist;

        GlobalData mGlobalData;

        /// <summary>
        /// Adds the table with six columns totalling 12 cm (0.9, 5, 1.6, 1.45, 1.45 and 1.6) and a
        /// shaded header row whose labels follow the order in which the data rows fill the cells.
        /// </summary>
        private Table CreateTableFieldHeader(Section section)
        {
            Table table = null;

            try
            {
                table = section.AddTable();
                table.Borders.Width = 0.75;

                Column column = table.AddColumn(Unit.FromCentimeter(0.9));
                column.Format.Alignment = ParagraphAlignment.Justify;

                column = table.AddColumn(Unit.FromCentimeter(5));
                column.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(Unit.FromCentimeter(1.6));
                column.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(Unit.FromCentimeter(1.45));
                column.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(Unit.FromCentimeter(1.45));
                column.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(Unit.FromCentimeter(1.6));
                column.Format.Alignment = ParagraphAlignment.Justify;

                Row HeaderRow = table.AddRow();
                HeaderRow.Shading.Color = Colors.LightYellow;
                HeaderRow.Cells[0].AddParagraph("Event Code");
                HeaderRow.Cells[1].AddParagraph("Event Description");
                HeaderRow.Cells[2].AddParagraph("Log Event");
                HeaderRow.Cells[3].AddParagraph("Notify HAN");
                HeaderRow.Cells[4].AddParagraph("Notify WAN");
                HeaderRow.Cells[5].AddParagraph("Disconnect Supply");
            }
            catch (Exception ex)
            {
                Logger.Log("PrintEventsConfig", " CreateTableFieldHeader " + ex.Message);                
            }

            return table;
        }

        public void PrintEventsInfo(Section section)
        {
            try
            {
                ObjDataFilter = new DataFilter();
                // Reads the version number directly from the dictionary rather than from
                // mGlobalData, so a missing product key throws here and is logged before any table
                // is added to the section.
                int selectedversionrefno = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey].selectedversionrefno;
                // The supported list must be loaded before the loop, because every row looks its
                // code up in it.
                eventslist = new List<EventsSupported>(ObjDataFilter.GetGBSMEventsSupported(selectedversionrefno));

                Table eventsTable = CreateTableFieldHeader(section);

                string eventCode, eventDesc;
                for (int i = 0; i < mGlobalData.EventsConfig.Events.Length; i++)
                {
                    var eventRow = eventsTable.AddRow();
                    //eventCode
                    var cell = eventRow.Cells[0];
                    // First throws when the configured code has no matching supported event, which
                    // ends the loop. The printed code is the matched EventId, which equals the
                    // configured code cast to int.
                    var id = eventslist.First(e => e.EventId == (int)mGlobalData.EventsConfig.Events[i].EventCode).EventId;
                    eventCode = id.ToString();
                    cell.AddParagraph(eventCode);
                    //eventDescription
                    cell = eventRow.Cells[1];
                    // Repeats the same search to fetch the description for that code.
                    eventDesc = eventslist.First(e => e.EventId == (int)mGlobalData.EventsConfig.Events[i].EventCode).EventDescription;
                    cell.AddParagraph(eventDesc);

                    //LogEvent
                    eventRow.Cells[2].AddParagraph(mGlobalData.EventsConfig.Events[i].LogEvent.ToString());
                    //NotifyHan
                    eventRow.Cells[3].AddParagraph(mGlobalData.EventsConfig.Events[i].NotifyHan.ToString());
                    //NotifyWan
                    eventRow.Cells[4].AddParagraph(mGlobalData.EventsConfig.Events[i].NotifyWan.ToString());
                    //DisconnectSupply
                    eventRow.Cells[5].AddParagraph(mGlobalData.EventsConfig.Events[i].DisconnectSupply.ToString());
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PrintEventsConfig", " PrintEventsInfo " + ex.Message);                
            }
        }


        /// <summary>
        /// Explicit interface implementation, so it can be called only through an
        /// IPrintConfiguration reference; it refreshes mGlobalData before printing.
        /// </summary>
        void IPrintConfiguration.PrintData(Section PdfSection)
        {
            try
            {
                if (GlobalDataInfo.GlobalDataDic.ContainsKey(GlobalDataInfo.ProductInfoKey))
                {
                    mGlobalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
                }
                else
                {
                    mGlobalData = new GlobalData();
                }

                PrintEventsInfo(PdfSection);
            }
            catch (Exception ex)
            {
                Logger.Log("PrintEventsConfig", "PrintData " + ex.Message);                
            }
        }
    }
}
