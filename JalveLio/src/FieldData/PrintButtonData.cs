/*
 * Prints the MD button configuration as a two-column table with an "Event"/"Action" header row and
 * one action row. The action is resolved in two hops: the event record with code 1 supplies a
 * reference number, which selects an event record by position, and that record's action list is
 * then indexed by Fbutton0PushIndex. Failures are logged and not rethrown.
 */
using System;
using System.Data;
using System.Linq;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using VelriNex;
using JalveLio.Interface;
using IxmeLio;
using Spark.Extensions;

namespace JalveLio.FieldData
{
    internal class PrintButtonData : IPrintConfiguration
    {
        private void PrintButton(Cfg_ConfigurationData AObjCfgData, Section section)
        {
            try
            {
                // SingleOrDefault returns 0 when no event has code 1, and it throws if more than
                // one does. Both cases end in the catch below.
                int EventRefNo = AObjCfgData.FObjButton.FListButtonEventRecord.Where(row => { return row.FBtnEvtCode == 1; }).Select(row => row.FBtnEvtMstRefno).AsEnumerable().SingleOrDefault();

                Table ParaTable = this.CreateTableButton(section);
                MakeDataRow(ParaTable, "Event", "Action");

                // EventRefNo is used as a 1-based position, so a reference number of 1 selects
                // list element 0.
                MakeDataRow(ParaTable, "MD Button Control Action", AObjCfgData.FObjButton.FListButtonEventRecord[EventRefNo - 1].FListButtonActionRecord[AObjCfgData.FObjButton.Fbutton0PushIndex].FBtnActionName);
            }
            catch (Exception e)
            {
                Logger.Log("PrintButtonData", "PrintButton :" + e.Message);

            }
        }

        /// <summary>
        /// The table has two bordered columns, 5.5 cm and 5.1 cm wide.
        /// </summary>
        private Table CreateTableButton(Section section)
        {
            Table table = section.AddTable();
            table.Borders.Width = 0.75;

            Column column = table.AddColumn(Unit.FromCentimeter(5.5));
            column.Format.Alignment = ParagraphAlignment.Justify;

            table.AddColumn(Unit.FromCentimeter(5.1));
            column.Format.Alignment = ParagraphAlignment.Justify;
            return table;
        }

        /// <summary>
        /// Appends one row with the key in the first cell and the value in the second. Errors are
        /// logged and the row may be left partly filled.
        /// </summary>
        private void MakeDataRow(Table table, string Akey, string AValue)
        {
            try
            {
                Row rows = table.AddRow();
                rows.Cells[0].AddParagraph(Akey);
                rows.Cells[1].AddParagraph(AValue);
            }
            catch (Exception e)
            {
                Logger.Log("PrintTODData", "MakeDataRow" + e.Message);
            }

        }
        /// <summary>
        /// The only work is PrintButton, which already catches its own exceptions.
        /// </summary>
        void IPrintConfiguration.PrintData(Cfg_ConfigurationData AObjCfgData, Section section)
        {
            try
            {
                PrintButton(AObjCfgData, section); 
            }
            catch (Exception e)
            {
                Logger.Log("PrintButtonData", "PrintData :" + e.Message);

            }
        }
    }
}
