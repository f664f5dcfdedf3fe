/*
 * Builds the persistence-time and limits part of a PDF report with MigraDocCore. PrintData takes
 * the product's GlobalData from GlobalDataInfo.GlobalDataDic, or a new one, and stores it in
 * mGlobalData. For each of the two sub-sections it then adds a shaded heading table through
 * CreateSubSectionHeader and a two-column data table that PrintPTimeTable or PrintLimitsTable
 * fills from that stored data. Fixed rows always print, and the rest print only when
 * mVarFileParametersdic holds their key. Every method catches and logs its own exceptions through
 * Logger.Log, so a failure shortens the output instead of reaching the caller.
 */
using System;
using NorriLiaMeters.Common.SharedFunctions;
using iCredit450.Classes;
using Spark.Extensions;
using VelriNex;

namespace iCredit450.PrintConfiguration
{
    /// <summary>
    /// Prints two sub-sections, event persistence times in seconds and event thresholds, each with
    /// its own shaded header. Optional rows appear only when the meter's variable file defines the
    /// matching parameter.
    /// </summary>
    public class PrintPersistenceTimeandLimitsConfig : IPrintConfiguration
    {
        /// <summary>
        /// Data source for both tables. Only PrintData assigns it, and it does so again on every
        /// call, so each print reads whatever the dictionary holds at that moment. If the public
        /// table methods run before PrintData, they read a null field, and their own catch logs the
        /// resulting exception.
        /// </summary>
        GlobalData mGlobalData;

        #region ISMToolPrintConfiguration Interface Implementation

        /// <summary>
        /// Two-column 9 cm plus 3 cm table shared by both sub-sections. It returns null after
        /// logging on failure.
        /// </summary>
        private MigraDocCore.DocumentObjectModel.Tables.Table CreateTableFieldHeader(MigraDocCore.DocumentObjectModel.Section section)
        {
            // Starts as null so the return after the catch still has a value. When AddTable or
            // AddColumn throws, the caller gets null, or a table whose columns are only partly set
            // up.
            MigraDocCore.DocumentObjectModel.Tables.Table table = null;
            try
            {
                // AddTable appends to the end of the section, so this table lands after whatever
                // the section already holds, such as the heading table and its spacing paragraph.
                table = section.AddTable();
                // Uses the same border width as the heading table, so the heading and the data
                // grid are drawn with matching lines.
                table.Borders.Width = 0.75;

                // The wide first column holds the label text. Long labels such as "Over
                // Temperature Restoration Persistence Time (seconds)" can wrap inside it.
                MigraDocCore.DocumentObjectModel.Tables.Column column = table.AddColumn(MigraDocCore.DocumentObjectModel.Unit.FromCentimeter(9));
                column.Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Justify;

                // The narrow second column holds only the number. Together the two columns come to
                // 12 cm, the width of the heading table.
                table.AddColumn(MigraDocCore.DocumentObjectModel.Unit.FromCentimeter(3));
                column.Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Justify;
            }
            catch (Exception exception)
            {
                // The exception is logged and not rethrown, so the caller goes on with whatever
                // table reference is returned below.
                Logger.Log("PrintPersistenceTimeandLimitsConfig", " CreateTableFieldHeader " + exception.Message);
            }
            // The table comes back with columns and no rows, and the caller adds every row. If it
            // is null, the caller's first table.AddRow throws, and the caller's catch logs it, so
            // that block prints no data.
            return table;
        }
        /// <summary>
        /// A single 12 cm shaded, bold one-row table used as a heading. Its width equals the two
        /// data columns together, 9 plus 3, so heading and data line up. The empty paragraph after
        /// it spaces the heading from the table that follows.
        /// </summary>
        private void CreateSubSectionHeader(string AHeaderName, MigraDocCore.DocumentObjectModel.Section section)
        {
            // Any failure while drawing the heading is only logged. PrintData still goes on to
            // print the table under it.
            try
            {
                MigraDocCore.DocumentObjectModel.Tables.Table table = section.AddTable();
                // Same border width as the data tables, so the heading box and the grid below it
                // look alike.
                table.Borders.Width = 0.75;

                // Alignment set on the column applies to the paragraphs in its cells, so the
                // heading text is justified across the full 12 cm.
                table.AddColumn(MigraDocCore.DocumentObjectModel.Unit.FromCentimeter(12)).Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Justify;

                // The heading table has this one row and no more. It holds nothing but the title.
                MigraDocCore.DocumentObjectModel.Tables.Row row = table.AddRow();
                // Silver shading is set on this row only. Data rows get no shading, which is how
                // the reader tells a heading from data.
                row.Shading.Color = MigraDocCore.DocumentObjectModel.Colors.Silver;
                MigraDocCore.DocumentObjectModel.Tables.Cell headerCell = row.Cells[0];
                // The font size and weight are set on the cell format before the paragraph is
                // added, so the title paragraph takes them. Data cells keep the section's default
                // font.
                headerCell.Format.Font.Size = 8;
                headerCell.Format.Font.Bold = true;
                // The title prints as given. PrintData passes "Persistence Time" and "Limits".
                headerCell.AddParagraph(AHeaderName);

                section.AddParagraph();
            }
            catch (Exception ex)
            {
                // Logs under this class name, so a heading failure can be told apart from a table
                // failure in the log.
                Logger.Log("PrintPersistenceTimeandLimitsConfig", "CreateSubSectionHeader :" + ex.Message);
            }
        }

        /// <summary>
        /// Reversal, over-voltage, under-voltage and normal-voltage rows are always printed. The
        /// rest appear only when their key is in mVarFileParametersdic, so rows follow what the
        /// meter's variable file offers. Row order here sets the printed order.
        /// </summary>
        public void PrintPTimeTable(MigraDocCore.DocumentObjectModel.Section section)
        {
            // The whole table sits in one try block. An exception on any row stops all later rows,
            // but rows already added stay in the document, because each row is appended to the
            // table as soon as it is created.
            try 
            {
                // These strings only carry each value from ToString to AddParagraph. None keeps a
                // value from one row to the next.
                string vcurrentrevoccurrence;
                string vcurrentrevrestoration;
                string vhighvoltoccurrence;
                string vhighvoltrestoration;
                string vlowvoltoccurrence;
                string vlowvoltrestoration;
                string vnovoltOccurrence;
                string vnovoltRestoration;
                string vswellOccurrence;
                string vswellRestoration;
                string vsagOccurrence;
                string vsagRestoration;
                string vnormalOccurrence;
                string vnormalRestoration;
                string vOverCurrentOccurrence;
                string vOverCurrentRestoration;
                string vOverTempOccurrence;
                string vOverTempRestoration;
                string vALOwpersistencetime;
                string vALOwactivetime;

                // The table is attached to the section before any value is read. If reading fails
                // later, an empty or partly filled table still shows under the heading.
                MigraDocCore.DocumentObjectModel.Tables.Table table = this.CreateTableFieldHeader(section);
                // The first row is created here, and every later block starts with its own AddRow.
                // That way each block writes its label into Cells[0] and its value into Cells[1]
                // of a fresh row.
                MigraDocCore.DocumentObjectModel.Tables.Row row = table.AddRow();

                row.Cells[0].AddParagraph("Current Reversal Occurrence Persistence Time (seconds)");
                // One Int32 is reused for every row, so each field is read as an int before it is
                // turned into text.
                Int32 PersistenceTimeValue = mGlobalData.PTimeConfig.currentrevoccurrence;
                vcurrentrevoccurrence = PersistenceTimeValue.ToString();
                // The value prints as a bare number. Its unit appears only in the label, for
                // example "30" under "(seconds)".
                row.Cells[1].AddParagraph(vcurrentrevoccurrence);

                // Each event prints an occurrence row and then a restoration row. Within a pair
                // that order is fixed by the order of these blocks.
                row = table.AddRow();
                row.Cells[0].AddParagraph("Current Reversal Restoration Persistence Time (seconds)");
                PersistenceTimeValue = mGlobalData.PTimeConfig.currentrevrestoration;
                vcurrentrevrestoration = PersistenceTimeValue.ToString();
                row.Cells[1].AddParagraph(vcurrentrevrestoration);
                
                row = table.AddRow();
                row.Cells[0].AddParagraph("Over Voltage Occurrence Persistence Time (seconds)");
                PersistenceTimeValue = mGlobalData.PTimeConfig.highvoltoccurrence;
                vhighvoltoccurrence = PersistenceTimeValue.ToString();
                row.Cells[1].AddParagraph(vhighvoltoccurrence);

                row = table.AddRow();
                row.Cells[0].AddParagraph("Over Voltage Restoration Persistence Time (seconds)");
                PersistenceTimeValue = mGlobalData.PTimeConfig.highvoltrestoration;
                vhighvoltrestoration = PersistenceTimeValue.ToString();
                row.Cells[1].AddParagraph(vhighvoltrestoration);
                
                row = table.AddRow();
                row.Cells[0].AddParagraph("Under Voltage Occurrence Persistence Time (seconds)");
                PersistenceTimeValue = mGlobalData.PTimeConfig.lowvoltoccurrence;
                vlowvoltoccurrence = PersistenceTimeValue.ToString();
                row.Cells[1].AddParagraph(vlowvoltoccurrence);

                row = table.AddRow();
                row.Cells[0].AddParagraph("Under Voltage Restoration Persistence Time (seconds)");
                PersistenceTimeValue = mGlobalData.PTimeConfig.lowvoltrestoration;
                vlowvoltrestoration = PersistenceTimeValue.ToString();
                row.Cells[1].AddParagraph(vlowvoltrestoration);

                // Each key check gates one row. A missing key omits that row instead of printing a
                // default value.
                if (mGlobalData.mVarFileParametersdic.ContainsKey("CnViNoVOcc"))
                {
                    row = table.AddRow();
                    row.Cells[0].AddParagraph("No Voltage Occurrence Persistence Time (seconds)");
                    PersistenceTimeValue = mGlobalData.PTimeConfig.novoltoccurrence;
                    vnovoltOccurrence = PersistenceTimeValue.ToString();
                    row.Cells[1].AddParagraph(vnovoltOccurrence);
                }
                // Occurrence and restoration keys are checked one at a time. With "CnViNoVOcc"
                // present and "CnViNoVRes" absent, only the occurrence row prints, and the table
                // goes straight on to the swell check.
                if (mGlobalData.mVarFileParametersdic.ContainsKey("CnViNoVRes"))
                {
                    row = table.AddRow();
                    row.Cells[0].AddParagraph("No Voltage Restoration Persistence Time (seconds)");
                    PersistenceTimeValue = mGlobalData.PTimeConfig.novoltrestoration;
                    vnovoltRestoration = PersistenceTimeValue.ToString();
                    row.Cells[1].AddParagraph(vnovoltRestoration);
                }
                // Only the key's presence matters here. The dictionary's value is never read, and
                // the printed number always comes from PTimeConfig.
                if (mGlobalData.mVarFileParametersdic.ContainsKey("CnViSwlVOcc"))
                {
                    row = table.AddRow();
                    row.Cells[0].AddParagraph("Swell Voltage Occurrence Persistence Time (seconds)");
                    PersistenceTimeValue = mGlobalData.PTimeConfig.swelloccurrence;
                    vswellOccurrence = PersistenceTimeValue.ToString();
                    row.Cells[1].AddParagraph(vswellOccurrence);
                }
                if (mGlobalData.mVarFileParametersdic.ContainsKey("CnViSwlVRes"))
                {
                    row = table.AddRow();
                    row.Cells[0].AddParagraph("Swell Voltage Restoration Persistence Time (seconds)");
                    PersistenceTimeValue = mGlobalData.PTimeConfig.swellrestoration;
                    vswellRestoration = PersistenceTimeValue.ToString();
                    row.Cells[1].AddParagraph(vswellRestoration);
                }
                // Sag rows follow swell rows. When any of these keys is missing, later rows move
                // up and leave no gap.
                if (mGlobalData.mVarFileParametersdic.ContainsKey("CnViSagVOcc"))
                {
                    row = table.AddRow();
                    row.Cells[0].AddParagraph("Sag Voltage Occurrence Persistence Time (seconds)");
                    PersistenceTimeValue = mGlobalData.PTimeConfig.sagoccurrence;
                    vsagOccurrence = PersistenceTimeValue.ToString();
                    row.Cells[1].AddParagraph(vsagOccurrence);
                }
                if (mGlobalData.mVarFileParametersdic.ContainsKey("CnViSagVRes"))
                {
                    row = table.AddRow();
                    row.Cells[0].AddParagraph("Sag Voltage Restoration Persistence Time (seconds)");
                    PersistenceTimeValue = mGlobalData.PTimeConfig.sagrestoration;
                    vsagRestoration = PersistenceTimeValue.ToString();
                    row.Cells[1].AddParagraph(vsagRestoration);
                }
                // Normal V Occ
                row = table.AddRow();
                // The normal-voltage pair prints whatever the variable file holds and sits between
                // the optional sag rows and the optional over-current rows. Moving these blocks
                // changes only the printed order.
                row.Cells[0].AddParagraph("Normal Voltage Occurrence Persistence Time (seconds)");
                PersistenceTimeValue = mGlobalData.PTimeConfig.normalvoltoccurrence;
                vnormalOccurrence = PersistenceTimeValue.ToString();
                row.Cells[1].AddParagraph(vnormalOccurrence);
                // Normal V Rest
                row = table.AddRow();
                row.Cells[0].AddParagraph("Normal Voltage Restoration Persistence Time (seconds)");
                PersistenceTimeValue = mGlobalData.PTimeConfig.normalvoltrestoration;
                vnormalRestoration = PersistenceTimeValue.ToString();
                row.Cells[1].AddParagraph(vnormalRestoration);
                //Over Curr Occ
                if (mGlobalData.mVarFileParametersdic.ContainsKey("CnViOCurOcc"))
                {
                    // This row prints ovrCurrOccurrence only when "CnViOCurOcc" is present. Its
                    // restoration row has a separate check just below.
                    row = table.AddRow();
                    row.Cells[0].AddParagraph("Over Current Occurrence Persistence Time (seconds)");
                    PersistenceTimeValue = mGlobalData.PTimeConfig.ovrCurrOccurrence;
                    vOverCurrentOccurrence = PersistenceTimeValue.ToString();
                    row.Cells[1].AddParagraph(vOverCurrentOccurrence);
                }
                // Over Curr Rest
                if (mGlobalData.mVarFileParametersdic.ContainsKey("CnViOCurRes"))
                {
                    row = table.AddRow();
                    row.Cells[0].AddParagraph("Over Current Restoration Persistence Time (seconds)");
                    PersistenceTimeValue = mGlobalData.PTimeConfig.ovrCurrRestoration;
                    vOverCurrentRestoration = PersistenceTimeValue.ToString();
                    row.Cells[1].AddParagraph(vOverCurrentRestoration);
                }
                // Over Temp Occurrence
                if (mGlobalData.mVarFileParametersdic.ContainsKey("CnViOTempOcc"))
                {
                    // The temperature persistence rows are in seconds like the others. The degree
                    // unit appears only in the limits table.
                    row = table.AddRow();
                    row.Cells[0].AddParagraph("Over Temperature Occurrence Persistence Time (seconds)");
                    PersistenceTimeValue = mGlobalData.PTimeConfig.ovrTempOccurrence;
                    vOverTempOccurrence = PersistenceTimeValue.ToString();
                    row.Cells[1].AddParagraph(vOverTempOccurrence);
                }
                //Over Temp Restoration
                if (mGlobalData.mVarFileParametersdic.ContainsKey("CnViOTempRes"))
                {
                    row = table.AddRow();
                    row.Cells[0].AddParagraph("Over Temperature Restoration Persistence Time (seconds)");
                    PersistenceTimeValue = mGlobalData.PTimeConfig.ovrTempRestoration;
                    vOverTempRestoration = PersistenceTimeValue.ToString();
                    row.Cells[1].AddParagraph(vOverTempRestoration);
                }
                // The auto-disconnect rows use keys that start with "CnVaSftyLmt" and not the
                // "CnVi" prefix of the event rows. They are the last rows of the table.
                if (mGlobalData.mVarFileParametersdic.ContainsKey("CnVaSftyLmtATm"))
                {
                    // Auto Load Off - Active Time
                    row = table.AddRow();
                    row.Cells[0].AddParagraph("Auto Disconnect - Active/Window Time (seconds)");
                    // These fields are cast to int before printing, so any fractional part is
                    // dropped. For example 12.9 prints as 12.
                    vALOwactivetime = ((int)mGlobalData.PTimeConfig.activetime).ToString();
                    row.Cells[1].AddParagraph(vALOwactivetime);
                }
                if (mGlobalData.mVarFileParametersdic.ContainsKey("CnVaSftyLmtPTm1"))
                {
                    // Auto Load Off - Persistence Time
                    row = table.AddRow();
                    row.Cells[0].AddParagraph("Auto Disconnect - Persistence Time (seconds)");
                    // Casting truncates toward zero, so a negative value loses its fraction the
                    // same way. For example -2.7 prints as -2.
                    vALOwpersistencetime = ((int)mGlobalData.PTimeConfig.persistencetime).ToString();
                    row.Cells[1].AddParagraph(vALOwpersistencetime);
                }
            }
            catch (Exception exception)
            {
                // The log names the method. Whatever rows were added before the failure remain in
                // the table.
                Logger.Log("PrintPersistenceTimeandLimitsConfig", " PrintPTimeTable " + exception.Message);
            }
        }
        
        /// <summary>
        /// Thresholds follow the same pattern as persistence times. Reversal, over-voltage and
        /// under-voltage rows always print, and the others depend on variable-file keys.
        /// Temperature rows are in °C, the reconnect limit in W, and all others in percent.
        /// </summary>
        public void PrintLimitsTable(MigraDocCore.DocumentObjectModel.Section section)
        {
            // Same row pattern as PrintPTimeTable. Its own try lets it run even when the
            // persistence table failed just before it.
            try 
            {
                // As in the persistence table, these strings exist only to pass each value from
                // ToString to the cell.
                string vcurrentrevoccurrence;
                string vcurrentrevrestoration;
                string vhighvoltoccurrence;
                string vhighvoltrestoration;
                string vlowvoltoccurrence;
                string vlowvoltrestoration;
                string vnovoltOccurrence;
                string vnovoltRestoration;
                string vswellOccurrence;
                string vswellRestoration;
                string vsagOccurrence;
                string vsagRestoration;
                string vAvghighoccurrence;
                string vAvghighrestoration;
                string vAvglowoccurrence;
                string vAvglowrestoration;
                string vOverCurrentOccurrence;
                string vOverCurrentRestoration;
                string vOverTempOccurrence;
                string vOverTempRestoration;
                string vAutodiscReconnect;

                // This is a second, separate table made by the same helper. It sits under the
                // "Limits" heading that PrintData adds just before this call.
                MigraDocCore.DocumentObjectModel.Tables.Table table = this.CreateTableFieldHeader(section);
                MigraDocCore.DocumentObjectModel.Tables.Row row = table.AddRow();

                // The stored value prints with no scaling, so a stored 110 shows as "110" beside
                // the "(%)" label.
                row.Cells[0].AddParagraph("Current Reversal Occurrence Threshold (%)");
                // This line compiles without a cast, so these LimitsConfig fields convert
                // implicitly to Int32. That means they are integral, and every threshold prints as
                // a whole number.
                Int32 LimitsValue = mGlobalData.LimitsConfig.currentrevoccurrence;
                vcurrentrevoccurrence = LimitsValue.ToString();
                row.Cells[1].AddParagraph(vcurrentrevoccurrence);

                row = table.AddRow();
                row.Cells[0].AddParagraph("Current Reversal Restoration Threshold (%)");
                LimitsValue = mGlobalData.LimitsConfig.currentrevrestoration;
                vcurrentrevrestoration = LimitsValue.ToString();
                row.Cells[1].AddParagraph(vcurrentrevrestoration);

                // The over-voltage pair always prints, whether or not the variable file has a key
                // for it.
                row = table.AddRow();
                row.Cells[0].AddParagraph("Over Voltage Occurrence Threshold (%)");
                LimitsValue = mGlobalData.LimitsConfig.highvoltoccurrence;
                vhighvoltoccurrence = LimitsValue.ToString();
                row.Cells[1].AddParagraph(vhighvoltoccurrence);

                row = table.AddRow();
                row.Cells[0].AddParagraph("Over Voltage Restoration Threshold (%)");
                LimitsValue = mGlobalData.LimitsConfig.highvoltrestoration;
                vhighvoltrestoration = LimitsValue.ToString();
                row.Cells[1].AddParagraph(vhighvoltrestoration);

                row = table.AddRow();
                row.Cells[0].AddParagraph("Under Voltage Occurrence Threshold (%)");
                LimitsValue = mGlobalData.LimitsConfig.lowvoltoccurrence;
                vlowvoltoccurrence = LimitsValue.ToString();
                row.Cells[1].AddParagraph(vlowvoltoccurrence);

                row = table.AddRow();
                row.Cells[0].AddParagraph("Under Voltage Restoration Threshold (%)");
                LimitsValue = mGlobalData.LimitsConfig.lowvoltrestoration;
                vlowvoltrestoration = LimitsValue.ToString();
                row.Cells[1].AddParagraph(vlowvoltrestoration);

                // Threshold keys differ from the persistence-time keys. A trailing "R" marks the
                // restoration threshold. A parameter may therefore show a time row but no
                // threshold row, or the reverse.
                if (mGlobalData.mVarFileParametersdic.ContainsKey("CnViNoVlLim"))
                {
                    // The no-voltage occurrence threshold prints only when "CnViNoVlLim" is
                    // present. The "CnViNoVOcc" key of the time table has no effect here.
                    row = table.AddRow();
                    row.Cells[0].AddParagraph("No Voltage Occurrence Threshold (%)");
                    LimitsValue = mGlobalData.LimitsConfig.novoltoccurrence;
                    vnovoltOccurrence = LimitsValue.ToString();
                    row.Cells[1].AddParagraph(vnovoltOccurrence);
                }
                if (mGlobalData.mVarFileParametersdic.ContainsKey("CnViNoVlLimR"))
                {
                    row = table.AddRow();
                    row.Cells[0].AddParagraph("No Voltage Restoration Threshold (%)");
                    LimitsValue = mGlobalData.LimitsConfig.novoltrestoration;
                    vnovoltRestoration = LimitsValue.ToString();
                    row.Cells[1].AddParagraph(vnovoltRestoration);
                }
                // Swell thresholds follow the no-voltage ones. Each direction is checked on its
                // own, as in the time table.
                if (mGlobalData.mVarFileParametersdic.ContainsKey("CnViSwlVLim"))
                {
                    row = table.AddRow();
                    row.Cells[0].AddParagraph("Swell Voltage Occurrence Threshold (%)");
                    LimitsValue = mGlobalData.LimitsConfig.swelloccurrence;
                    vswellOccurrence = LimitsValue.ToString();
                    row.Cells[1].AddParagraph(vswellOccurrence);
                }
                if (mGlobalData.mVarFileParametersdic.ContainsKey("CnViSwlVLimR"))
                {
                    row = table.AddRow();
                    row.Cells[0].AddParagraph("Swell Voltage Restoration Threshold (%)");
                    LimitsValue = mGlobalData.LimitsConfig.swellrestoration;
                    vswellRestoration = LimitsValue.ToString();
                    row.Cells[1].AddParagraph(vswellRestoration);
                }
                if (mGlobalData.mVarFileParametersdic.ContainsKey("CnViSagVLim"))
                {
                    row = table.AddRow();
                    row.Cells[0].AddParagraph("Sag Voltage Occurrence Threshold (%)");
                    LimitsValue = mGlobalData.LimitsConfig.sagoccurrence;
                    vsagOccurrence = LimitsValue.ToString();
                    row.Cells[1].AddParagraph(vsagOccurrence);
                }
                if (mGlobalData.mVarFileParametersdic.ContainsKey("CnViSagVLimR"))
                {
                    row = table.AddRow();
                    row.Cells[0].AddParagraph("Sag Voltage Restoration Threshold (%)");
                    LimitsValue = mGlobalData.LimitsConfig.sagrestoration;
                    vsagRestoration = LimitsValue.ToString();
                    row.Cells[1].AddParagraph(vsagRestoration);
                // Average high Volt Occurrence
                }

                
                // The average over- and under-voltage thresholds appear only in this table. The
                // persistence table has no matching rows for them.
                if (mGlobalData.mVarFileParametersdic.ContainsKey("CnViAvgHiVLim"))
                {
                    row = table.AddRow();
                    row.Cells[0].AddParagraph("Average Over Voltage Occurrence Threshold (%)");
                LimitsValue = mGlobalData.LimitsConfig.avghighvoltoccurrence;
                vAvghighoccurrence = LimitsValue.ToString();
                row.Cells[1].AddParagraph(vAvghighoccurrence);
                }
                // Average high volt Restoration
                if (mGlobalData.mVarFileParametersdic.ContainsKey("CnViAvgHiVLimR"))
                {
                    row = table.AddRow();
                    row.Cells[0].AddParagraph("Average Over Voltage Restoration Threshold (%)");
                LimitsValue = mGlobalData.LimitsConfig.avghighvoltrestoration;
                vAvghighrestoration = LimitsValue.ToString();
                row.Cells[1].AddParagraph(vAvghighrestoration);
                }
                // Average low Volt Occurrence
                if (mGlobalData.mVarFileParametersdic.ContainsKey("CnViAvgLoVLim"))
                {
                    // The average under-voltage occurrence row prints only when "CnViAvgLoVLim" is
                    // present. Its restoration row needs "CnViAvgLoVLimR".
                    row = table.AddRow();
                row.Cells[0].AddParagraph("Average Under Voltage Occurrence Threshold (%)");
                LimitsValue = mGlobalData.LimitsConfig.avglowvoltoccurrence;
                vAvglowoccurrence = LimitsValue.ToString();
                row.Cells[1].AddParagraph(vAvglowoccurrence);
                }
                // Average low volt Restoration
                if (mGlobalData.mVarFileParametersdic.ContainsKey("CnViAvgLoVLimR"))
                {
                    row = table.AddRow();
                    row.Cells[0].AddParagraph("Average Under Voltage Restoration Threshold (%)");
                LimitsValue = mGlobalData.LimitsConfig.avglowvoltrestoration;
                vAvglowrestoration = LimitsValue.ToString();
                row.Cells[1].AddParagraph(vAvglowrestoration);
                }
                // Over Current Occurrence
                if (mGlobalData.mVarFileParametersdic.ContainsKey("CnViOCurLim"))
                {
                    // The over-current thresholds are labelled in percent, like the voltage ones,
                    // and print the stored integer unchanged.
                    row = table.AddRow();
                row.Cells[0].AddParagraph("Over Current Occurrence Threshold (%)");
                LimitsValue = mGlobalData.LimitsConfig.ovrCurrOccurrence;
                vOverCurrentOccurrence = LimitsValue.ToString();
                row.Cells[1].AddParagraph(vOverCurrentOccurrence);
                }
                // Over Current Restoration
                if (mGlobalData.mVarFileParametersdic.ContainsKey("CnViOCurLimR"))
                {
                    row = table.AddRow();
                row.Cells[0].AddParagraph("Over Current Restoration Threshold (%)");
                LimitsValue = mGlobalData.LimitsConfig.ovrCurrRestoration;
                vOverCurrentRestoration = LimitsValue.ToString();
                row.Cells[1].AddParagraph(vOverCurrentRestoration);
                }
                // Over Temp Occurrence
                if (mGlobalData.mVarFileParametersdic.ContainsKey("CnViOTempLim"))
                {
                    row = table.AddRow();
                    // The °C label is the only unit change. The stored integer prints with no
                    // conversion.
                    row.Cells[0].AddParagraph("Over Temperature Occurrence Threshold (°C)");
                    LimitsValue = mGlobalData.LimitsConfig.ovrTempOccurrence;
                    vOverTempOccurrence = LimitsValue.ToString();
                    row.Cells[1].AddParagraph(vOverTempOccurrence);
                }
                // Over Temp Restoration
                if (mGlobalData.mVarFileParametersdic.ContainsKey("CnViOTempLimR"))
                {
                    // The restoration row prints ovrTempRestoration only when "CnViOTempLimR" is
                    // present.
                    row = table.AddRow();
                    row.Cells[0].AddParagraph("Over Temperature Restoration Threshold (°C)");
                    LimitsValue = mGlobalData.LimitsConfig.ovrTempRestoration;
                    vOverTempRestoration = LimitsValue.ToString();
                    row.Cells[1].AddParagraph(vOverTempRestoration);
                }
                // Auto loadoff configuration
                if (mGlobalData.mVarFileParametersdic.ContainsKey("CnVaSftyLmtThd1"))
                {
                    // Auto_Load Off - Reconnect Load Limit
                    row = table.AddRow();
                    // The reconnect limit is the only auto-disconnect row in this table. The
                    // active-time and persistence-time rows sit in the other table under their own
                    // keys, so any one of the three can show without the others.
                    row.Cells[0].AddParagraph("Auto Disconnect - Reconnect Load Limit (W)");
                    // Cast to int, so any fractional watts are dropped before printing.
                    vAutodiscReconnect = ((int)mGlobalData.LimitsConfig.reconnectloadlimit).ToString();
                    row.Cells[1].AddParagraph(vAutodiscReconnect);
                }

            }
            catch (Exception exception)
            {
                // Logs and returns. PrintData then adds its trailing paragraph as usual.
                Logger.Log("PrintPersistenceTimeandLimitsConfig", " PrintLimitsTable " + exception.Message);
            }
        }

        /// <summary>
        /// Loads the shared product data or a default instance, then prints the two sub-sections in
        /// order. The heading comes before each table, and an empty paragraph after each table
        /// keeps the next block apart. Each table logs its own failure, so a failed persistence
        /// table still lets the limits section print.
        /// </summary>
        void IPrintConfiguration.PrintData(MigraDocCore.DocumentObjectModel.Section PdfSection)
        {
            // Both table methods and the heading method catch their own errors, so this handler
            // only sees failures in the dictionary lookup or in adding the spacing paragraphs.
            try
            {
                // The dictionary is checked first, so a missing product entry falls back to a new
                // GlobalData instead of throwing on the indexer.
                if (GlobalDataInfo.GlobalDataDic.ContainsKey(GlobalDataInfo.ProductInfoKey))
                {
                    mGlobalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
                }
                else
                {
                    // With a fresh GlobalData, the tables print whatever defaults it holds, and
                    // the optional rows follow its own mVarFileParametersdic.
                    mGlobalData = new GlobalData();
                }

                // Each heading is added just before its table. Because sections append in call
                // order, swapping any two of these calls reorders the printed blocks.
                CreateSubSectionHeader("Persistence Time", PdfSection);
                PrintPTimeTable(PdfSection);
                PdfSection.AddParagraph();
                CreateSubSectionHeader("Limits", PdfSection);
                PrintLimitsTable(PdfSection);
                PdfSection.AddParagraph();
            }
            catch (Exception ex)
            {
                // Logged under the PrintData name, apart from the table methods' own entries.
                Logger.Log("PrintPersistenceTimeandLimitsConfig", "PrintData " + ex.Message);
            }
        }

        #endregion
    }
}
