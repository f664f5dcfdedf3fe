/*
 * Adds a table of configured meter events to a PDF section, giving each event's code, description
 * and four flags: log, HAN notification, WAN notification and supply disconnect. PrintData sets
 * mGlobalData from the shared GlobalDataInfo dictionary, or a new GlobalData when absent.
 * PrintEventsInfo then reads the same dictionary entry again for the version reference number and
 * the supported-event list, and fetches the master event list through DataFilter. It prints only
 * those configured events the product supports, taking each description from the master list by
 * event id. Exceptions are logged, not rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using NorriLiaMeters.Common.SharedFunctions;
using P2PSmartMetersMultiElement.Classes;
using NorriLiaMeters.Common.DataOperation;
using Spark.Extensions;

namespace P2PSmartMetersMultiElement.PrintConfiguration
{
    /* This class prints Events Configuration info*/

    public class PrintEventsConfig : IPrintConfiguration
    {
        /// <summary>
        /// Created anew on each PrintEventsInfo call and used only to fetch the master event list.
        /// </summary>
        DataFilter ObjDataFilter;
        /// <summary>
        /// Master events for the selected version, searched once per row to find each code's entry.
        /// </summary>
        List<GBSMMasterData.EventsSupported> eventslist;
        GlobalData mGlobalData;

        private Table CreateTableFieldHeader(Section section)
        {
            Table table = null;
            try
            {
                table = section.AddTable();
                table.Borders.Width = 0.75;
                Column column = table.AddColumn(Unit.FromCentimeter(0.9));
                column.Format.Alignment = ParagraphAlignment.Left;

                column = table.AddColumn(Unit.FromCentimeter(5));
                column.Format.Alignment = ParagraphAlignment.Left;
                table.AddColumn(Unit.FromCentimeter(1.6));
                column.Format.Alignment = ParagraphAlignment.Left;
                table.AddColumn(Unit.FromCentimeter(1.45));
                column.Format.Alignment = ParagraphAlignment.Left;
                table.AddColumn(Unit.FromCentimeter(1.45));
                column.Format.Alignment = ParagraphAlignment.Left;
                table.AddColumn(Unit.FromCentimeter(1.6));
                column.Format.Alignment = ParagraphAlignment.Left;

                Row row = table.AddRow();
                row.Shading.Color = Colors.LightYellow;
                row.Cells[0].AddParagraph("Event Code");
                row.Cells[1].AddParagraph("Event Description");
                row.Cells[2].AddParagraph("Log Event");
                row.Cells[3].AddParagraph("Notify HAN");
                row.Cells[4].AddParagraph("Notify WAN");
                row.Cells[5].AddParagraph("Disconnect Supply");

            }
            catch (System.Exception ex)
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


                // Indexed without a ContainsKey check, unlike PrintData. When the key is absent
                // this throws, the catch logs it, and no table is added.
                GlobalData productData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey]; //pass test data from project
                int versionid = productData.selectedversionrefno;
                // Copied into a list that the per-row First lookups search.
                eventslist = new List<GBSMMasterData.EventsSupported>(ObjDataFilter.GetGBSMEventsSupported(versionid));

                Table table = CreateTableFieldHeader(section);
                for (int i = 0; i < mGlobalData.EventsConfig.Events.Length; i++)
                {
                    // A configured event whose code is not in the product's supported list gets no
                    // row, so there can be fewer rows than Events.Length.
                    if (productData.SupportedEvents.Contains(mGlobalData.EventsConfig.Events[i].EventCode))
                    {
                        Row row = table.AddRow();
                        // First throws if the code has no master entry, and the catch then ends
                        // printing with the earlier rows kept. The id printed is the matched
                        // entry's EventId, which equals the code cast to int.
                        row.Cells[0].AddParagraph(eventslist.First(e => e.EventId == (int)mGlobalData.EventsConfig.Events[i].EventCode).EventId.ToString()); ;
                        string eventdescription = eventslist.First(e => e.EventId == (int)mGlobalData.EventsConfig.Events[i].EventCode).EventDescription;
                        row.Cells[1].AddParagraph(eventdescription);
                        // Each flag cell holds the value's ToString text.
                        row.Cells[2].AddParagraph(mGlobalData.EventsConfig.Events[i].LogEvent.ToString());
                        row.Cells[3].AddParagraph(mGlobalData.EventsConfig.Events[i].NotifyHan.ToString());
                        row.Cells[4].AddParagraph(mGlobalData.EventsConfig.Events[i].NotifyWan.ToString());
                        row.Cells[5].AddParagraph(mGlobalData.EventsConfig.Events[i].DisconnectSupply.ToString());                      
                    }
                }

            }
            catch (System.Exception ex)
            {
                Logger.Log("PrintEventsConfig", " PrintEventsInfo " + ex.Message);
            }
        }

        void IPrintConfiguration.PrintData(Section PdfSection)
        {
            try
            {
                if (GlobalDataInfo.GlobalDataDic.ContainsKey(GlobalDataInfo.ProductInfoKey))
                {
                    mGlobalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey]; //pass test data from project
                }
                else
                {
                    mGlobalData = new GlobalData();
                }
                PrintEventsInfo(PdfSection);
            }
            catch (System.Exception ex)
            {
                Logger.Log("PrintEventsConfig", "PrintData " + ex.Message);
            }
        }

    }

}
