/*
 * Renders the persistence-time and threshold settings of the current product into a MigraDoc
 * section as two headed two-column tables. PrintData picks the shared GlobalData for
 * GlobalDataInfo.ProductInfoKey, or a fresh GlobalData if that key is absent, and stores it in
 * mGlobalData. It then writes a heading, the persistence table, a blank paragraph, a second
 * heading, the limits table and another blank paragraph. Cell values come from PTimeConfig and
 * LimitsConfig, while mVarFileParametersdic only decides which optional rows appear. mGlobalData
 * is assigned only in PrintData, so PrintPTimeTable and PrintLimitsTable need PrintData to have
 * run first. Each method catches and logs its own exceptions, so one failing block does not stop
 * the next.
 */
#region NameSpaces

using System;

#endregion NameSpaces

namespace GBLiberty112.PrintConfiguration
{
    /// <summary>
    /// Prints two tables under silver headings: event persistence times in seconds, and thresholds
    /// in percent. Rows for optional events appear only when their parameter key is present.
    /// </summary>
    public class PrintPersistenceTimeandLimitsConfig : NorriLiaMeters.Common.SharedFunctions.IPrintConfiguration
    {
        #region Members

        /// <summary>
        /// Holds the data that both table methods read. It is reassigned on every PrintData call
        /// and stays null until the first call, so calling a public print method directly before
        /// that throws inside its try block and is only logged.
        /// </summary>
        private Classes.GlobalData mGlobalData;

        #endregion Members

        #region Private Method

        /// <summary>
        /// Creates a 9 cm + 3 cm two-column table. The combined width matches the 12 cm heading
        /// table from CreateSubSectionHeader. Returns null on failure.
        /// </summary>
        private MigraDocCore.DocumentObjectModel.Tables.Table CreateTableFieldHeader(MigraDocCore.DocumentObjectModel.Section section)
        {
            // Starting from null means a failure in AddTable or AddColumn returns null instead of
            // throwing. The caller's next AddRow then throws, and that caller's own catch logs it.
            MigraDocCore.DocumentObjectModel.Tables.Table table = null;
            // An exception here is logged under the method name "CreateTableFieldHeader", so the
            // log tells a failed table setup apart from a failed row fill.
            try
            {
                // AddTable appends the table at the current end of the section. Its position
                // therefore depends on what was already added, which is why PrintData adds the
                // heading before calling a table method.
                table = section.AddTable();
                table.Borders.Width = 0.75;

                // The wide 9 cm first column holds the long labels such as "Extreme Over Voltage
                // Restoration Persistence Time (seconds)". The value column only needs to hold a
                // short number.
                MigraDocCore.DocumentObjectModel.Tables.Column column = table.AddColumn(MigraDocCore.DocumentObjectModel.Unit.FromCentimeter(9));
                column.Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Left;

                // The value column keeps the library's default paragraph alignment, because no
                // alignment is set on it here.
                table.AddColumn(MigraDocCore.DocumentObjectModel.Unit.FromCentimeter(3));
                // This sets alignment on the first column again, because the second column is not
                // kept in a variable.
                column.Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Left;
            }
            catch (Exception ex)
            {
                // The method logs and carries on, so the caller gets back a table whose columns
                // may be incomplete, or null.
                Spark.Extensions.Logger.Log(nameof(PrintPersistenceTimeandLimitsConfig), " CreateTableFieldHeader " + ex.Message);
            }
            return table;
        }

        /// <summary>
        /// Draws the heading as a separate one-column, 12 cm table with a silver, bold 8 pt cell,
        /// then adds an empty paragraph so the next table does not butt against it.
        /// </summary>
        private void CreateSubSectionHeader(string AHeaderName, MigraDocCore.DocumentObjectModel.Section section)
        {
            try
            {
                // The heading is a table of its own rather than the first row of the data table.
                // It is 12 cm wide, the same as the 9 cm + 3 cm data table, so the heading band
                // lines up with the table beneath it.
                MigraDocCore.DocumentObjectModel.Tables.Table HeadingTable = section.AddTable();
                HeadingTable.Borders.Width = 0.75;
                MigraDocCore.DocumentObjectModel.Tables.Column Headingcolumn = HeadingTable.AddColumn(MigraDocCore.DocumentObjectModel.Unit.FromCentimeter(12));
                Headingcolumn.Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Left;

                // The heading has one row, and the shading is set on the row. The whole silver
                // band therefore covers the single 12 cm cell.
                MigraDocCore.DocumentObjectModel.Tables.Row HeadingRow = HeadingTable.AddRow();
                HeadingRow.Shading.Color = MigraDocCore.DocumentObjectModel.Colors.Silver;
                // Font size and bold are set on the cell format before the paragraph is added, so
                // the heading text takes on that formatting.
                MigraDocCore.DocumentObjectModel.Tables.Cell Headingcell = HeadingRow.Cells[0];
                Headingcell.Format.Font.Size = 8;
                Headingcell.Format.Font.Bold = true;

                Headingcell.AddParagraph(AHeaderName);

                section.AddParagraph();
            }
            catch (Exception ex)
            {
                // If the heading fails partway, it is logged and PrintData still goes on to print
                // the table under it, so a table can appear without its heading.
                Spark.Extensions.Logger.Log(nameof(PrintPersistenceTimeandLimitsConfig), "CreateSubSectionHeader :" + ex.Message);
            }
        }

        #endregion Private Method

        #region Public Method

        /// <summary>
        /// Always prints the rows for current reversal, extreme over/under voltage and normal
        /// voltage. The no-voltage, swell and sag rows each depend on their own key in
        /// mVarFileParametersdic, so occurrence and restoration can appear independently.
        /// </summary>
        public void PrintPTimeTable(MigraDocCore.DocumentObjectModel.Section section)
        {
            try
            {
                // If this returns null, AddRow on the next line throws. The catch then logs the
                // failure, and no row of the persistence table is printed.
                MigraDocCore.DocumentObjectModel.Tables.Table table = CreateTableFieldHeader(section);
                MigraDocCore.DocumentObjectModel.Tables.Row row = table.AddRow();

                row.Cells[0].AddParagraph("Current Reversal Occurrence Persistence Time (seconds)");
                // The same lConsTime string is reused for every row. Each value is converted with
                // its default ToString, so any rounding or number format shown is whatever that
                // type produces.
                string lConsTime = (mGlobalData.PTimeConfig.currentrevoccurrence).ToString();
                row.Cells[1].AddParagraph(lConsTime);

                row = table.AddRow();
                row.Cells[0].AddParagraph("Current Reversal Restoration Persistence Time (seconds)");
                lConsTime = (mGlobalData.PTimeConfig.currentrevrestoration).ToString();
                row.Cells[1].AddParagraph(lConsTime);

                row = table.AddRow();
                row.Cells[0].AddParagraph("Extreme Over Voltage Occurrence Persistence Time (seconds)");
                lConsTime = (mGlobalData.PTimeConfig.highvoltoccurrence).ToString();
                row.Cells[1].AddParagraph(lConsTime);

                row = table.AddRow();
                row.Cells[0].AddParagraph("Extreme Over Voltage Restoration Persistence Time (seconds)");
                lConsTime = (mGlobalData.PTimeConfig.highvoltrestoration).ToString();
                row.Cells[1].AddParagraph(lConsTime);

                row = table.AddRow();
                row.Cells[0].AddParagraph("Extreme Under Voltage Occurrence Persistence Time (seconds)");
                lConsTime = (mGlobalData.PTimeConfig.lowvoltoccurrence).ToString();
                row.Cells[1].AddParagraph(lConsTime);

                row = table.AddRow();
                row.Cells[0].AddParagraph("Extreme Under Voltage Restoration Persistence Time (seconds)");
                lConsTime = (mGlobalData.PTimeConfig.lowvoltrestoration).ToString();
                row.Cells[1].AddParagraph(lConsTime);

                // Existence of the key is all that is checked. The printed value still comes from
                // PTimeConfig, not from the dictionary entry.
                if (mGlobalData.mVarFileParametersdic.ContainsKey("CnViNoVOcc") == true)
                {
                    // Each optional block adds its own row, so the rows always come in a fixed
                    // order. For example, with only "CnViSwlVOcc" present the table has the six
                    // fixed rows, then the swell occurrence row, then the two normal voltage rows:
                    // nine rows in all.
                    row = table.AddRow();
                    row.Cells[0].AddParagraph("No Voltage Occurrence Persistence Time (seconds)");
                    lConsTime = (mGlobalData.PTimeConfig.novoltoccurrence).ToString();
                    row.Cells[1].AddParagraph(lConsTime);
                }

                // The no-voltage restoration row is tested apart from the occurrence row above. A
                // file that has "CnViNoVRes" without "CnViNoVOcc" prints only the restoration row.
                if (mGlobalData.mVarFileParametersdic.ContainsKey("CnViNoVRes") == true)
                {
                    row = table.AddRow();
                    row.Cells[0].AddParagraph("No Voltage Restoration Persistence Time (seconds)");
                    lConsTime = (mGlobalData.PTimeConfig.novoltrestoration).ToString();
                    row.Cells[1].AddParagraph(lConsTime);
                }

                if (mGlobalData.mVarFileParametersdic.ContainsKey("CnViSwlVOcc") == true)
                {
                    row = table.AddRow();
                    row.Cells[0].AddParagraph("Swell Voltage Occurrence Persistence Time (seconds)");
                    lConsTime = (mGlobalData.PTimeConfig.swelloccurrence).ToString();
                    row.Cells[1].AddParagraph(lConsTime);
                }

                if (mGlobalData.mVarFileParametersdic.ContainsKey("CnViSwlVRes") == true)
                {
                    row = table.AddRow();
                    row.Cells[0].AddParagraph("Swell Voltage Restoration Persistence Time (seconds)");
                    lConsTime = (mGlobalData.PTimeConfig.swellrestoration).ToString();
                    row.Cells[1].AddParagraph(lConsTime);
                }

                if (mGlobalData.mVarFileParametersdic.ContainsKey("CnViSagVOcc") == true)
                {
                    row = table.AddRow();
                    row.Cells[0].AddParagraph("Sag Voltage Occurrence Persistence Time (seconds)");
                    lConsTime = (mGlobalData.PTimeConfig.sagoccurrence).ToString();
                    row.Cells[1].AddParagraph(lConsTime);
                }

                if (mGlobalData.mVarFileParametersdic.ContainsKey("CnViSagVRes") == true)
                {
                    row = table.AddRow();
                    row.Cells[0].AddParagraph("Sag Voltage Restoration Persistence Time (seconds)");
                    lConsTime = (mGlobalData.PTimeConfig.sagrestoration).ToString();
                    row.Cells[1].AddParagraph(lConsTime);
                }

                // The normal voltage rows come after the optional ones in every case, so they
                // always end the table.
                row = table.AddRow();
                row.Cells[0].AddParagraph("Normal Voltage Occurrence Persistence Time (seconds)");
                lConsTime = (mGlobalData.PTimeConfig.normalvoltoccurrence).ToString();
                row.Cells[1].AddParagraph(lConsTime);

                row = table.AddRow();
                row.Cells[0].AddParagraph("Normal Voltage Restoration Persistence Time (seconds)");
                lConsTime = (mGlobalData.PTimeConfig.normalvoltrestoration).ToString();
                row.Cells[1].AddParagraph(lConsTime);
            }
            catch (Exception ex)
            {
                // A failure in any row ends this method, but rows already added stay in the table,
                // so the printed table can be cut short with no sign of it in the PDF.
                Spark.Extensions.Logger.Log(nameof(PrintPersistenceTimeandLimitsConfig), " PrintPTimeTable " + ex.Message);
            }
        }

        /// <summary>
        /// Threshold rows in percent. The first six rows are always printed. No-voltage, swell, sag
        /// and average over/under voltage rows each need their own key. The restoration keys end in
        /// "R" and are separate from the occurrence keys.
        /// </summary>
        public void PrintLimitsTable(MigraDocCore.DocumentObjectModel.Section section)
        {
            try
            {
                // This builds a separate table from the persistence table, with the same 9 cm + 3
                // cm layout, so that the two blocks line up under their 12 cm headings.
                MigraDocCore.DocumentObjectModel.Tables.Table table = CreateTableFieldHeader(section);
                MigraDocCore.DocumentObjectModel.Tables.Row row = table.AddRow();

                row.Cells[0].AddParagraph("Current Reversal Occurrence Threshold (%)");
                // The local is named lConsTime but holds a threshold value here. It is reused in
                // the same way for each row that follows.
                string lConsTime = (mGlobalData.LimitsConfig.currentrevoccurrence).ToString();
                row.Cells[1].AddParagraph(lConsTime);

                row = table.AddRow();
                row.Cells[0].AddParagraph("Current Reversal Restoration Threshold (%)");
                lConsTime = (mGlobalData.LimitsConfig.currentrevrestoration).ToString();
                row.Cells[1].AddParagraph(lConsTime);

                row = table.AddRow();
                row.Cells[0].AddParagraph("Extreme Over Voltage Occurrence Threshold (%)");
                lConsTime = (mGlobalData.LimitsConfig.highvoltoccurrence).ToString();
                row.Cells[1].AddParagraph(lConsTime);

                row = table.AddRow();
                row.Cells[0].AddParagraph("Extreme Over Voltage Restoration Threshold (%)");
                lConsTime = (mGlobalData.LimitsConfig.highvoltrestoration).ToString();
                row.Cells[1].AddParagraph(lConsTime);

                row = table.AddRow();
                row.Cells[0].AddParagraph("Extreme Under Voltage Occurrence Threshold (%)");
                lConsTime = (mGlobalData.LimitsConfig.lowvoltoccurrence).ToString();
                row.Cells[1].AddParagraph(lConsTime);

                row = table.AddRow();
                row.Cells[0].AddParagraph("Extreme Under Voltage Restoration Threshold (%)");
                lConsTime = (mGlobalData.LimitsConfig.lowvoltrestoration).ToString();
                row.Cells[1].AddParagraph(lConsTime);

                // Only the presence of the key is tested, and the value printed is read from
                // LimitsConfig. A key whose value is missing or empty still produces a row.
                if (mGlobalData.mVarFileParametersdic.ContainsKey("CnViNoVlLim") == true)
                {
                    // The row count ranges from six, when no optional key is present, to sixteen,
                    // when all ten are present. Unlike the persistence table, this table has no
                    // normal voltage rows.
                    row = table.AddRow();
                    row.Cells[0].AddParagraph("No Voltage Occurrence Threshold (%)");
                    lConsTime = (mGlobalData.LimitsConfig.novoltoccurrence).ToString();
                    row.Cells[1].AddParagraph(lConsTime);
                }

                if (mGlobalData.mVarFileParametersdic.ContainsKey("CnViNoVlLimR") == true)
                {
                    row = table.AddRow();
                    row.Cells[0].AddParagraph("No Voltage Restoration Threshold (%)");
                    lConsTime = (mGlobalData.LimitsConfig.novoltrestoration).ToString();
                    row.Cells[1].AddParagraph(lConsTime);
                }

                if (mGlobalData.mVarFileParametersdic.ContainsKey("CnViSwlVLim") == true)
                {
                    row = table.AddRow();
                    row.Cells[0].AddParagraph("Swell Voltage Occurrence Threshold (%)");
                    lConsTime = (mGlobalData.LimitsConfig.swelloccurrence).ToString();
                    row.Cells[1].AddParagraph(lConsTime);
                }

                if (mGlobalData.mVarFileParametersdic.ContainsKey("CnViSwlVLimR") == true)
                {
                    row = table.AddRow();
                    row.Cells[0].AddParagraph("Swell Voltage Restoration Threshold (%)");
                    lConsTime = (mGlobalData.LimitsConfig.swellrestoration).ToString();
                    row.Cells[1].AddParagraph(lConsTime);
                }

                if (mGlobalData.mVarFileParametersdic.ContainsKey("CnViSagVLim") == true)
                {
                    row = table.AddRow();
                    row.Cells[0].AddParagraph("Sag Voltage Occurrence Threshold (%)");
                    lConsTime = (mGlobalData.LimitsConfig.sagoccurrence).ToString();
                    row.Cells[1].AddParagraph(lConsTime);
                }

                if (mGlobalData.mVarFileParametersdic.ContainsKey("CnViSagVLimR") == true)
                {
                    row = table.AddRow();
                    row.Cells[0].AddParagraph("Sag Voltage Restoration Threshold (%)");
                    lConsTime = (mGlobalData.LimitsConfig.sagrestoration).ToString();
                    row.Cells[1].AddParagraph(lConsTime);
                }

                // The average over/under voltage rows appear only in this table. PrintPTimeTable
                // has no matching persistence-time rows for them.
                if (mGlobalData.mVarFileParametersdic.ContainsKey("CnViAvgHiVLim") == true)
                {
                    row = table.AddRow();
                    row.Cells[0].AddParagraph("Average Over Voltage Occurrence Threshold (%)");
                    lConsTime = (mGlobalData.LimitsConfig.avghighvoltoccurrence).ToString();
                    row.Cells[1].AddParagraph(lConsTime);
                }

                if (mGlobalData.mVarFileParametersdic.ContainsKey("CnViAvgHiVLimR") == true)
                {
                    row = table.AddRow();
                    row.Cells[0].AddParagraph("Average Over Voltage Restoration Threshold (%)");
                    lConsTime = (mGlobalData.LimitsConfig.avghighvoltrestoration).ToString();
                    row.Cells[1].AddParagraph(lConsTime);
                }

                if (mGlobalData.mVarFileParametersdic.ContainsKey("CnViAvgLoVLim") == true)
                {
                    row = table.AddRow();
                    row.Cells[0].AddParagraph("Average Under Voltage Occurrence Threshold (%)");
                    lConsTime = (mGlobalData.LimitsConfig.avglowvoltoccurrence).ToString();
                    row.Cells[1].AddParagraph(lConsTime);
                }

                if (mGlobalData.mVarFileParametersdic.ContainsKey("CnViAvgLoVLimR") == true)
                {
                    row = table.AddRow();
                    row.Cells[0].AddParagraph("Average Under Voltage Restoration Threshold (%)");
                    lConsTime = (mGlobalData.LimitsConfig.avglowvoltrestoration).ToString();
                    row.Cells[1].AddParagraph(lConsTime);
                }
            }
            catch (Exception ex)
            {
                // As in PrintPTimeTable, a failure partway leaves the rows added so far and skips
                // the rest, and this method's caller still finishes normally.
                Spark.Extensions.Logger.Log(nameof(PrintPersistenceTimeandLimitsConfig), " PrintLimitsTable " + ex.Message);
            }
        }

        #region IPrintConfiguration

        /// <summary>
        /// Order matters: heading, table, then a blank paragraph, for both blocks. This gives the
        /// spacing between the Persistence Time and Limits blocks and before the next section.
        /// </summary>
        void NorriLiaMeters.Common.SharedFunctions.IPrintConfiguration.PrintData(MigraDocCore.DocumentObjectModel.Section PdfSection)
        {
            try
            {
                // The lookup falls back to a new GlobalData when the product key is missing. The
                // tables then show whatever a fresh GlobalData holds instead of failing.
                if (Classes.GlobalDataInfo.GlobalDataDic.ContainsKey(GBLiberty112.Classes.GlobalDataInfo.ProductInfoKey))
                {
                    mGlobalData = Classes.GlobalDataInfo.GlobalDataDic[GBLiberty112.Classes.GlobalDataInfo.ProductInfoKey];
                }
                else
                {
                    mGlobalData = new Classes.GlobalData();
                }
                // The heading must be added before its table, because both are appended at the end
                // of the section in call order.
                CreateSubSectionHeader("Persistence Time", PdfSection);
                PrintPTimeTable(PdfSection);
                // Without this blank paragraph the Limits heading table would sit directly under
                // the persistence table.
                PdfSection.AddParagraph();
                CreateSubSectionHeader("Limits", PdfSection);
                PrintLimitsTable(PdfSection);
                // The trailing paragraph separates the Limits table from whatever the next print
                // configuration adds to the same section.
                PdfSection.AddParagraph();
            }
            catch (Exception ex)
            {
                // This catch sees only failures in the dictionary lookup or in the AddParagraph
                // calls. The heading and table methods handle their own exceptions.
                Spark.Extensions.Logger.Log(nameof(PrintPersistenceTimeandLimitsConfig), "PrintData " + ex.Message);
            }
        }

        #endregion IPrintConfiguration

        #endregion Public Method
    }
}
