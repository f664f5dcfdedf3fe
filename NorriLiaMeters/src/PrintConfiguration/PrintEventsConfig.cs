/*
 * Renders the event configuration of the current product dataset as a six-column table: event
 * code, description and four action settings. PrintData resolves the shared GlobalData into
 * mGlobalData and then calls PrintEventsInfo. PrintEventsInfo loads the supported-events master
 * list for the selected version through DataFilter, adds the shaded header row, and appends one
 * row per configured event, taking each description from the master list. Exceptions are logged
 * and not rethrown, so a failed lookup ends the table at the row where it happened.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Spark.Extensions;

using NorriLiaMeters.Common.SharedFunctions;
using NorriLiaMeters.Common.DataOperation;
using NorriLiaMeters.Classes;


using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;

using NorriLiaMeters.Common;

namespace NorriLiaMeters.PrintConfiguration
{
    public class PrintEventsConfig : IPrintConfiguration
    {
        //Data filter object declaration
        private DataFilter ObjDataFilter;

        //To fill the list of Events Supported
        private List<GBSMMasterData.EventsSupported> eventslist;

        /// <summary>
        /// Global Data Class Object
        /// </summary>
        private GlobalData mGlobalData;

        /// <summary>
        /// Create Table events configuration Data
        /// </summary>
        /// <param name="section"></param>
        /// <returns></returns>
        private Table CreateTableFieldHeader(Section section)
        {
            Table table = null;

            try
            {
                table = section.AddTable();

                table.Borders.Width = 0.75;

                // The widths of 0.9 + 5 + 1.6 + 1.45 + 1.45 + 1.6 cm total 12 cm, and the six
                // columns line up with the Cells[0] to Cells[5] indexes used below.
                Column column = table.AddColumn(Unit.FromCentimeter(0.9));
                column.Format.Alignment = ParagraphAlignment.Justify;

                Column column1 = table.AddColumn(Unit.FromCentimeter(5));
                column1.Format.Alignment = ParagraphAlignment.Justify;


                table.AddColumn(Unit.FromCentimeter(1.6));
                column1.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(Unit.FromCentimeter(1.45));
                column1.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(Unit.FromCentimeter(1.45));
                column1.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(Unit.FromCentimeter(1.6));
                column1.Format.Alignment = ParagraphAlignment.Justify;

                Row row = table.AddRow();
                row.Shading.Color = Colors.LightYellow;
                row.Cells[0].AddParagraph("Event Code");
                row.Cells[1].AddParagraph("Event Description");
                row.Cells[2].AddParagraph("Log Event");
                row.Cells[3].AddParagraph("Notify HAN");
                row.Cells[4].AddParagraph("Notify WAN");
                row.Cells[5].AddParagraph("Disconnect Supply");
            }
            catch (Exception ex)
            {
                Logger.Log("PrintEventsConfig", " CreateTableFieldHeader " + ex.Message);
            }

            return table;
        }

        /// <summary>
        /// Print Events Config Data table
        /// </summary>

        /// <param name="section"></param>
        public void PrintEventsInfo(Section section)
        {
            try
            {
                //Instantiate data filter class
                ObjDataFilter = new DataFilter();

                // The version number is read straight from the dictionary, not from mGlobalData.
                // When ProductInfoKey is absent, this throws KeyNotFoundException, the catch logs
                // it, and no table is added even though PrintData fell back to a new GlobalData.
                int versionrefno = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey].selectedversionrefno;

                //To get the list of events supported
                eventslist = new List<GBSMMasterData.EventsSupported>(ObjDataFilter.GetGBSMEventsSupported(versionrefno));
                Table table = CreateTableFieldHeader(section);
                
                // mGlobalData must be set by PrintData first, because this loop reads it without a
                // null check.
                for(int i = 0;i < mGlobalData.EventsConfig.Events.Length;i++)
                {
                    Row row = table.AddRow();
                    // First throws InvalidOperationException when no master entry has this
                    // EventId. The row was already added above, so the table ends with one empty
                    // row after the completed ones. When a match is found, the printed code is
                    // that entry's EventId, which equals the configured code cast to int.
                    string eventcode = (eventslist.First(e => e.EventId == (int)mGlobalData.EventsConfig.Events[i].EventCode).EventId).ToString();
                    row.Cells[0].AddParagraph(eventcode);
                    string eventdescription = (eventslist.First(e => e.EventId == (int)mGlobalData.EventsConfig.Events[i].EventCode).EventDescription);
                    row.Cells[1].AddParagraph(eventdescription);
                    // The four action columns print the ToString text of each configured setting
                    // as stored.
                    row.Cells[2].AddParagraph(mGlobalData.EventsConfig.Events[i].LogEvent.ToString());
                    row.Cells[3].AddParagraph(mGlobalData.EventsConfig.Events[i].NotifyHan.ToString());
                    row.Cells[4].AddParagraph(mGlobalData.EventsConfig.Events[i].NotifyWan.ToString());
                    row.Cells[5].AddParagraph(mGlobalData.EventsConfig.Events[i].DisconnectSupply.ToString());
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PrintEventsConfig", " PrintEventsInfo " + ex.Message);
            }
        }

        /// <summary>
        /// Print Events Config Data
        /// </summary>
        /// <param name="PdfSection"></param>
        void IPrintConfiguration.PrintData(Section PdfSection)
        {
            try
            {
                //Find the Product Info key in Globaldatadict to get actual dataset
                if (GlobalDataInfo.GlobalDataDic.ContainsKey(GlobalDataInfo.ProductInfoKey))
                {
                    mGlobalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
                }
                // wasn't able to find the selected Meter List item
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
