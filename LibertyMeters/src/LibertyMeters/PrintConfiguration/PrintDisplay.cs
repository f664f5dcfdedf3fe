/*
 * Writes a meter's display configuration into a MigraDoc PDF section as two bordered two-column
 * tables. PrintData, the interface entry point, first binds mGlobalData to the product entry of
 * the shared GlobalDataInfo dictionary, or to a new GlobalData when no entry exists. It then calls
 * PrintDisplayOnEachKey and PrintDisplayInfo in that order, and both read mGlobalData, so they
 * depend on PrintData having set it. The first table lists the display names assigned to the auto
 * cycle and to keys 0 to 9, one per row under a bold group label. The second table lists five
 * timeouts and four mode codes turned into text, and errors are logged rather than rethrown.
 */
using System;
using System.Windows.Forms;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.Rendering;
using LibertyMeters.Common;
using LibertyMeters.DataOperation;
namespace LibertyMeters.PrintConfiguration
{
    /// <summary>
    /// Holds no state other than mGlobalData, which each PrintData call overwrites with whatever
    /// the shared dictionary holds at that moment.
    /// </summary>
    public class PrintDisplay : LibertyMeters.Common.IPrintConfiguration
    {
        /// <summary>
        /// to receive glob data as input value
        /// </summary>
        private GlobalData mGlobalData = null;

        /// <summary>
        /// print method is used to print the display configuration values in pdf.
        /// </summary>
        /// <param name="PdfSection"></param>
        void LibertyMeters.Common.IPrintConfiguration.PrintData(Section PdfSection)
        {
            // An exception from either table method lands in this catch, so a failure while
            // building the key table also skips the timeout table. Entries are logged under the
            // tag PrintPTime, not the class name.
            try
            {

                // The ContainsKey check keeps the indexer from throwing KeyNotFoundException. The
                // fallback GlobalData prints whatever values its constructor leaves in place.
                if (GlobalDataInfo.GlobalDataDic.ContainsKey(GlobalDataInfo.ProductInfoKey))
                {
                    mGlobalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
                }
                else
                    mGlobalData = new GlobalData();

                // The order fixes the layout: the key table goes into the section first, and the
                // empty paragraph it appends separates it from the timeout table added next.
                PrintDisplayOnEachKey(PdfSection);
                PrintDisplayInfo(PdfSection);

            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("PrintPTime", "PrintData " + ex.Message);
            }
        }

        /// <summary>
        /// the method to create a two column table in the section.
        /// </summary>
        /// <returns>table</returns>
        private Table CreateTableFieldHeader(Section section)
        {

            // The result stays null if AddTable throws. Callers then fail on table.AddRow, and
            // that exception is handled by their own catch or by the one in PrintData.
            Table table = null;
            try
            {

                table = section.AddTable();

                // Gives every border of the table a 0.75 pt width. The group loops in
                // PrintDisplayOnEachKey later clear single cell borders so that a label cell looks
                // merged across several rows.
                table.Borders.Top.Width = 0.75;
                table.Borders.Width = 0.75;

                // The label column is 5 cm and the value column 7 cm, 12 cm in all; PrintEnergy
                // uses the same widths in reverse order.
                Column column = table.AddColumn(Unit.FromCentimeter(5));
                column.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(Unit.FromCentimeter(7));
                column.Format.Alignment = ParagraphAlignment.Justify;

            }
            catch (Exception Ex)
            {

                Spark.Extensions.Logger.Log("PrintPTime", " CreateTableFieldHeader " + Ex.Message);

            }


            return table;
        }

        /// <summary>
        /// Builds one block of rows per display group, Auto first and then Key 0 to Key 9, and
        /// skips any group whose count is zero. The first row of each block holds the bold label
        /// and its total in column 0 and the first display name in column 1; every further name
        /// gets its own row with an empty label cell. There is no try here, so exceptions go to
        /// PrintData.
        /// </summary>
        public void PrintDisplayOnEachKey(Section section)
        {
            Table table = CreateTableFieldHeader(section);

            // One DataFilter serves every lookup in the method. GetDisplayName receives each
            // stored display entry together with the IsLittleEndean flag and returns the text
            // printed in the value column.
            DataFilter dfilter = new DataFilter();
            string DisplayName = "";
            Row Row1 = new Row();
            Cell cell = new Cell();
            // Worked case: an AutokeyDispCount of 3 gives three rows. Row 0 carries "Auto
            // Displays", "(Total: 3)" and the first name; rows 1 and 2 carry only names.
            if (mGlobalData.DisplayConfig.displayOneachKey.AutokeyDispCount > 0)
            {
                Row1 = table.AddRow();
                cell = Row1.Cells[0];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("Auto Displays");
                cell.AddParagraph("(Total: " + mGlobalData.DisplayConfig.displayOneachKey.AutokeyDispCount.ToString() + ")");
                for (int autokeyDispCount = 0; autokeyDispCount < mGlobalData.DisplayConfig.displayOneachKey.AutokeyDispCount; autokeyDispCount++)
                {
                    // Index 0 reuses the label row just added, so the first name sits beside the
                    // label. Every later index appends a fresh row.
                    if (autokeyDispCount != 0)
                    {
                        Row1 = table.AddRow();

                    }
                    // Clearing the bottom border of cell 0 on every row except the one whose index
                    // is the array's last makes the label column read as one tall cell. With a
                    // count of 3 and a 3-element array, rows 0 and 1 lose the border and row 2
                    // keeps it. The test compares against the array Length, not the group count.
                    if (autokeyDispCount != mGlobalData.DisplayConfig.displayOneachKey.AutoKeyDisplays.Length - 1)
                        Row1.Cells[0].Borders.Bottom.Clear();
                    // Only the Auto group clears the top borders of its first row, in both cells.
                    // The key groups keep theirs, which draws a line between one group and the
                    // next.
                    if (autokeyDispCount == 0)
                    {
                        Row1.Cells[0].Borders.Top.Clear();
                        Row1.Cells[1].Borders.Top.Clear();
                    }

                    // The array is indexed with the loop counter. A count larger than the array
                    // therefore throws IndexOutOfRangeException, which PrintData catches, leaving
                    // this table part-filled and the timeout table unprinted.
                    DisplayName = dfilter.GetDisplayName(mGlobalData.DisplayConfig.displayOneachKey.AutoKeyDisplays[autokeyDispCount], mGlobalData.IsLittleEndean);
                    Row1.Cells[1].AddParagraph(DisplayName);
                }
            }

            // Key 0 to Key 9 repeat the Auto layout, each through its own count field and its own
            // array. None of them clears the top border of its first row.
            if (mGlobalData.DisplayConfig.displayOneachKey.K0DispCount > 0)
            {
                Row1 = table.AddRow();
                cell = Row1.Cells[0];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("Key 0 Displays");
                cell.AddParagraph("(Total: " + mGlobalData.DisplayConfig.displayOneachKey.K0DispCount.ToString() + ")");
                for (int k0DispCount = 0; k0DispCount < mGlobalData.DisplayConfig.displayOneachKey.K0DispCount; k0DispCount++)
                {
                    if (k0DispCount != 0)
                    {
                        Row1 = table.AddRow();

                    }
                    if (k0DispCount != mGlobalData.DisplayConfig.displayOneachKey.K0Displays.Length - 1)
                        Row1.Cells[0].Borders.Bottom.Clear();
                    // As in the Auto block, the name comes from the K0Displays slot at the loop
                    // index. Its byte order flag comes from the same GlobalData instance.
                    DisplayName = dfilter.GetDisplayName(mGlobalData.DisplayConfig.displayOneachKey.K0Displays[k0DispCount], mGlobalData.IsLittleEndean);
                    Row1.Cells[1].AddParagraph(DisplayName);

                }
            }

            // Key 1 follows the same rules as Key 0. Its rows come directly after the Key 0 rows,
            // or after Auto when Key 0 is empty.
            if (mGlobalData.DisplayConfig.displayOneachKey.K1DispCount > 0)
            {
                Row1 = table.AddRow();
                cell = Row1.Cells[0];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("Key 1 Displays");
                cell.AddParagraph("(Total: " + mGlobalData.DisplayConfig.displayOneachKey.K1DispCount.ToString() + ")");
                for (int k1DispCount = 0; k1DispCount < mGlobalData.DisplayConfig.displayOneachKey.K1DispCount; k1DispCount++)
                {
                    if (k1DispCount != 0)
                    {
                        Row1 = table.AddRow();

                    }
                    if (k1DispCount != mGlobalData.DisplayConfig.displayOneachKey.K1Displays.Length - 1)
                        Row1.Cells[0].Borders.Bottom.Clear();
                    DisplayName = dfilter.GetDisplayName(mGlobalData.DisplayConfig.displayOneachKey.K1Displays[k1DispCount], mGlobalData.IsLittleEndean);
                    Row1.Cells[1].AddParagraph(DisplayName);

                }
            }
            if (mGlobalData.DisplayConfig.displayOneachKey.K2DispCount > 0)
            {
                Row1 = table.AddRow();
                cell = Row1.Cells[0];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("Key 2 Displays");
                cell.AddParagraph("(Total: " + mGlobalData.DisplayConfig.displayOneachKey.K2DispCount.ToString() + ")");
                for (int k2DispCount = 0; k2DispCount < mGlobalData.DisplayConfig.displayOneachKey.K2DispCount; k2DispCount++)
                {
                    if (k2DispCount != 0)
                    {
                        Row1 = table.AddRow();

                    }
                    if (k2DispCount != mGlobalData.DisplayConfig.displayOneachKey.K2Displays.Length - 1)
                        Row1.Cells[0].Borders.Bottom.Clear();
                    DisplayName = dfilter.GetDisplayName(mGlobalData.DisplayConfig.displayOneachKey.K2Displays[k2DispCount], mGlobalData.IsLittleEndean);
                    Row1.Cells[1].AddParagraph(DisplayName);

                }
            }
            // Key 3 block; a zero K3DispCount leaves it out entirely and adds no empty label row.
            if (mGlobalData.DisplayConfig.displayOneachKey.K3DispCount > 0)
            {
                Row1 = table.AddRow();
                cell = Row1.Cells[0];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("Key 3 Displays");
                cell.AddParagraph("(Total: " + mGlobalData.DisplayConfig.displayOneachKey.K3DispCount.ToString() + ")");
                for (int k3DispCount = 0; k3DispCount < mGlobalData.DisplayConfig.displayOneachKey.K3DispCount; k3DispCount++)
                {
                    if (k3DispCount != 0)
                    {
                        Row1 = table.AddRow();

                    }
                    if (k3DispCount != mGlobalData.DisplayConfig.displayOneachKey.K3Displays.Length - 1)
                        Row1.Cells[0].Borders.Bottom.Clear();
                    DisplayName = dfilter.GetDisplayName(mGlobalData.DisplayConfig.displayOneachKey.K3Displays[k3DispCount], mGlobalData.IsLittleEndean);
                    Row1.Cells[1].AddParagraph(DisplayName);

                }
            }
            if (mGlobalData.DisplayConfig.displayOneachKey.K4DispCount > 0)
            {
                Row1 = table.AddRow();
                cell = Row1.Cells[0];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("Key 4 Displays");
                cell.AddParagraph("(Total: " + mGlobalData.DisplayConfig.displayOneachKey.K4DispCount.ToString() + ")");
                for (int k4DispCount = 0; k4DispCount < mGlobalData.DisplayConfig.displayOneachKey.K4DispCount; k4DispCount++)
                {
                    if (k4DispCount != 0)
                    {
                        Row1 = table.AddRow();

                    }
                    if (k4DispCount != mGlobalData.DisplayConfig.displayOneachKey.K4Displays.Length - 1)
                        Row1.Cells[0].Borders.Bottom.Clear();
                    DisplayName = dfilter.GetDisplayName(mGlobalData.DisplayConfig.displayOneachKey.K4Displays[k4DispCount], mGlobalData.IsLittleEndean);
                    Row1.Cells[1].AddParagraph(DisplayName);

                }
            }
            if (mGlobalData.DisplayConfig.displayOneachKey.K5DispCount > 0)
            {
                Row1 = table.AddRow();
                cell = Row1.Cells[0];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("Key 5 Displays");
                cell.AddParagraph("(Total: " + mGlobalData.DisplayConfig.displayOneachKey.K5DispCount.ToString() + ")");
                for (int k5DispCount = 0; k5DispCount < mGlobalData.DisplayConfig.displayOneachKey.K5DispCount; k5DispCount++)
                {
                    if (k5DispCount != 0)
                    {
                        Row1 = table.AddRow();

                    }
                    if (k5DispCount != mGlobalData.DisplayConfig.displayOneachKey.K5Displays.Length - 1)
                        Row1.Cells[0].Borders.Bottom.Clear();
                    DisplayName = dfilter.GetDisplayName(mGlobalData.DisplayConfig.displayOneachKey.K5Displays[k5DispCount], mGlobalData.IsLittleEndean);
                    Row1.Cells[1].AddParagraph(DisplayName);

                }
            }
            if (mGlobalData.DisplayConfig.displayOneachKey.K6DispCount > 0)
            {
                Row1 = table.AddRow();
                cell = Row1.Cells[0];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("Key 6 Displays");
                cell.AddParagraph("(Total: " + mGlobalData.DisplayConfig.displayOneachKey.K6DispCount.ToString() + ")");
                for (int k6DispCount = 0; k6DispCount < mGlobalData.DisplayConfig.displayOneachKey.K6DispCount; k6DispCount++)
                {
                    if (k6DispCount != 0)
                    {
                        Row1 = table.AddRow();

                    }
                    if (k6DispCount != mGlobalData.DisplayConfig.displayOneachKey.K6Displays.Length - 1)
                        Row1.Cells[0].Borders.Bottom.Clear();
                    DisplayName = dfilter.GetDisplayName(mGlobalData.DisplayConfig.displayOneachKey.K6Displays[k6DispCount], mGlobalData.IsLittleEndean);
                    Row1.Cells[1].AddParagraph(DisplayName);

                }
            }
            // Key 7 block; the "(Total: n)" paragraph shows K7DispCount, not the array length.
            if (mGlobalData.DisplayConfig.displayOneachKey.K7DispCount > 0)
            {
                Row1 = table.AddRow();
                cell = Row1.Cells[0];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("Key 7 Displays");
                cell.AddParagraph("(Total: " + mGlobalData.DisplayConfig.displayOneachKey.K7DispCount.ToString() + ")");
                for (int k7DispCount = 0; k7DispCount < mGlobalData.DisplayConfig.displayOneachKey.K7DispCount; k7DispCount++)
                {
                    if (k7DispCount != 0)
                    {
                        Row1 = table.AddRow();

                    }
                    if (k7DispCount != mGlobalData.DisplayConfig.displayOneachKey.K7Displays.Length - 1)
                        Row1.Cells[0].Borders.Bottom.Clear();
                    DisplayName = dfilter.GetDisplayName(mGlobalData.DisplayConfig.displayOneachKey.K7Displays[k7DispCount], mGlobalData.IsLittleEndean);
                    Row1.Cells[1].AddParagraph(DisplayName);

                }
            }
            if (mGlobalData.DisplayConfig.displayOneachKey.K8DispCount > 0)
            {
                Row1 = table.AddRow();
                cell = Row1.Cells[0];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("Key 8 Displays");
                cell.AddParagraph("(Total: " + mGlobalData.DisplayConfig.displayOneachKey.K8DispCount.ToString() + ")");
                for (int k8DispCount = 0; k8DispCount < mGlobalData.DisplayConfig.displayOneachKey.K8DispCount; k8DispCount++)
                {
                    if (k8DispCount != 0)
                    {
                        Row1 = table.AddRow();

                    }
                    if (k8DispCount != mGlobalData.DisplayConfig.displayOneachKey.K8Displays.Length - 1)
                        Row1.Cells[0].Borders.Bottom.Clear();
                    DisplayName = dfilter.GetDisplayName(mGlobalData.DisplayConfig.displayOneachKey.K8Displays[k8DispCount], mGlobalData.IsLittleEndean);
                    Row1.Cells[1].AddParagraph(DisplayName);

                }
            }
            // Key 9 is the last group. Adding a group would need its own count, array and block
            // here, because the method walks fixed fields rather than a collection of groups.
            if (mGlobalData.DisplayConfig.displayOneachKey.K9DispCount > 0)
            {
                Row1 = table.AddRow();
                cell = Row1.Cells[0];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("Key 9 Displays");
                cell.AddParagraph("(Total: " + mGlobalData.DisplayConfig.displayOneachKey.K9DispCount.ToString() + ")");
                for (int k9DispCount = 0; k9DispCount < mGlobalData.DisplayConfig.displayOneachKey.K9DispCount; k9DispCount++)
                {
                    if (k9DispCount != 0)
                    {
                        Row1 = table.AddRow();

                    }
                    if (k9DispCount != mGlobalData.DisplayConfig.displayOneachKey.K9Displays.Length - 1)
                        Row1.Cells[0].Borders.Bottom.Clear();
                    DisplayName = dfilter.GetDisplayName(mGlobalData.DisplayConfig.displayOneachKey.K9Displays[k9DispCount], mGlobalData.IsLittleEndean);
                    Row1.Cells[1].AddParagraph(DisplayName);

                }
            }
            // Appends an empty paragraph after the key table so the timeout table that PrintData
            // adds next does not butt directly against it.
            section.AddParagraph();
        }

        /// <summary>
        /// Fills a fixed nine-row table: five timeout values printed as plain numbers, then four
        /// settings mapped from a numeric code to text, where zero picks the first label and any
        /// other value picks the second. A null mGlobalData or any other exception is logged and
        /// stops the rows that follow. Rows already added stay in the section.
        /// </summary>
        public void PrintDisplayInfo(Section section)
        {

            try
            {
                Table table = CreateTableFieldHeader(section);

                Row Row1 = table.AddRow();
                Cell cell = Row1.Cells[0];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("Auto Time out (Sec)");
                String value;
                // Each timeout is printed with ToString exactly as stored, with no unit
                // conversion; the labels state seconds.
                value = mGlobalData.DisplayConfig.displaytimeouts.AutoTimeOut.ToString();
                Row1.Cells[1].AddParagraph(value);
                Row Row2 = table.AddRow();
                Cell cell2 = Row2.Cells[0];
                cell2.Format.Font.Bold = true;
                cell2.AddParagraph("Manual Time out (Sec)");
                value = mGlobalData.DisplayConfig.displaytimeouts.ManualTimeOut.ToString();
                Row2.Cells[1].AddParagraph(value);
                Row Row3 = table.AddRow();
                Cell cell3 = Row3.Cells[0];
                cell3.Format.Font.Bold = true;
                cell3.AddParagraph("Header Time out (Sec)");
                value = mGlobalData.DisplayConfig.displaytimeouts.HeaderTimeOut.ToString();
                Row3.Cells[1].AddParagraph(value);
                Row Row4 = table.AddRow();
                Cell cell4 = Row4.Cells[0];
                cell4.Format.Font.Bold = true;
                cell4.AddParagraph("OFF Time out Meter(Sec)");
                value = mGlobalData.DisplayConfig.displaytimeouts.OffTimeOut.ToString();
                Row4.Cells[1].AddParagraph(value);
                Row Row5 = table.AddRow();
                Cell cell5 = Row5.Cells[0];
                cell5.Format.Font.Bold = true;
                cell5.AddParagraph("OFF Time out IHD(Sec)");
                value = mGlobalData.DisplayConfig.displaytimeouts.FreedomOffTimeOut.ToString();
                Row5.Cells[1].AddParagraph(value);
                Row Row6 = table.AddRow();
                Cell cell6 = Row6.Cells[0];
                cell6.Format.Font.Bold = true;
                cell6.AddParagraph("Display Format");
                // Zero means the "6 + 0" format. Any nonzero code, not only 1, prints "5 + 1".
                if (mGlobalData.DisplayConfig.DisplayFormat == 0)
                    value = "6 + 0";
                else
                    value = "5 + 1";
                Row6.Cells[1].AddParagraph(value);
                Row Row7 = table.AddRow();
                Cell cell7 = Row7.Cells[0];
                cell7.Format.Font.Bold = true;
                cell7.AddParagraph("IHD Display Parameter View");
                // 0 prints "Match With Meter"; every other value prints "Extended Display".
                if (mGlobalData.DisplayConfig.FreedomDisplay == 0)
                    value = "Match With Meter";
                else
                    value = "Extended Display";
                Row7.Cells[1].AddParagraph(value);
                Row Row8 = table.AddRow();
                Cell cell8 = Row8.Cells[0];
                cell8.Format.Font.Bold = true;
                cell8.AddParagraph("Events on IHD Display");
                // Zero maps to "On" here, so a stored 1 prints "Off".
                if (mGlobalData.DisplayConfig.Tamper == 0)
                    value = "On";
                else
                    value = "Off";
                Row8.Cells[1].AddParagraph(value);
                Row Row9 = table.AddRow();
                Cell cell9 = Row9.Cells[0];
                cell9.Format.Font.Bold = true;
                cell9.AddParagraph("Tamper Message On Display");
                // 0 gives "After Every Default Cycle"; any other value prints "Permanent".
                if (mGlobalData.DisplayConfig.TamperSticky == 0)
                    value = "After Every Default Cycle";
                else
                    value = "Permanent";
                Row9.Cells[1].AddParagraph(value);
            }
            catch (Exception ex)
            {
                // Unlike PrintData, this catch logs under the tag PrintDisplay.
                Spark.Extensions.Logger.Log("PrintDisplay", " PrintDisplay " + ex.Message);
            }

        }
    }
}
