/*
 * Builds the instantaneous-reading part of a MigraDoc report for a DLMS meter reading. The
 * interface entry point adds three blocks to one Section, in a fixed order. First comes a
 * five-column table of meter identity and instantaneous values, whose captions are taken by fixed
 * index from the configuration's instantaneous list. Next is a vector-diagram page made from a
 * screen capture saved as a JPEG. Last is a harmonics page whose table shape depends on the
 * wire-type text. The private cell and row fields are shared scratch slots, and most steps catch
 * and log their own exceptions, so a failure usually leaves a partial table instead of stopping
 * the report.
 */
#region USING_DIRECTIVES

using System;
using System.Drawing;
using Microsoft.Win32;
using System.IO;
using MigraDocCore.DocumentObjectModel.Shapes;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Shapes.Charts;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.DocumentObjectModel.MigraDoc.DocumentObjectModel.Shapes;

using Spark.Extensions;


#endregion USING_DIRECTIVES

using JalveLio.Interface;
using SEMDLMSReading;
using VelriNex;

using ZalviLin;
using System.Text.RegularExpressions;

namespace JalveLio.Reading
{
    /// <summary>
    /// The interface method is implemented explicitly, so callers can reach the printing path only
    /// through an IPrintReadingConfiguration reference. The table builders and
    /// GetMeterWireTypeString are public on the class itself. Instances hold the mutable cell and
    /// row fields, so two documents built at once on one instance would share them.
    /// </summary>
    public class PrintInstantaneousReadingData : IPrintReadingConfiguration
    {
        /// <summary>
        /// Looks up the report's fixed captions, such as section headings, the harmonic-number
        /// heading and the date-stamp prefix, by key from the PrintConfigResource resources in the
        /// assembly loaded by name. ResourceManager.GetString returns null for a key it cannot
        /// find. Callers that chain ToString onto the result then throw inside their catch, and
        /// callers that only concatenate get an empty caption.
        /// </summary>
        private ResourceManager printReadingPath = new ResourceManager("JalveLio.Resources.PrintConfigResource",
                             Assembly.Load("JalveLio"));
        #region Private Member

        /// <summary>
        /// Scratch cell shared by PrintInstantaneousReading and createsectionforDateHarmonics; it
        /// is reassigned before each use and passed by ref to SetProperty. PrintHarmonicsData
        /// declares a local with the same name, which hides this field inside that method.
        /// </summary>
        private Cell cell;
        /// <summary>
        /// Scratch row used only by createsectionforDateHarmonics and
        /// CreateSectionHeaderForDiagram. Each of them assigns it before reading it, so no value
        /// carries over between calls.
        /// </summary>
        private Row row;

        #endregion Private Member

        #region CreateTableForInstantaneousSection

        /// <summary>
        /// Adds an empty five-column table to the section and returns it for
        /// PrintInstantaneousReading to fill. The columns are 4.8, 3.4, 3.4, 4.5 and 4.5 cm wide,
        /// 20.6 cm in all. Every row added later has exactly five cells, so cell indices run from 0
        /// to 4.
        /// </summary>
        public Table CreateTableForInstantaneousSection(Section section)
        {
            // The table is attached to the section before any setup. If the column setup below
            // throws, the table is already part of the document and is still returned after the
            // error is logged.
            Table AMigraDocTable = section.AddTable();
            try
            {
                // A bare number converts to a MigraDoc Unit in points, so this is a 0.6 pt border,
                // a little thinner than the 0.75 pt used by the harmonics tables.
                AMigraDocTable.Borders.Width = 0.6;

                //Column Fill
                Column AMigraDocColumn1 = AMigraDocTable.AddColumn(Unit.FromCentimeter(4.8));
                AMigraDocColumn1.Format.Alignment = ParagraphAlignment.Justify;

                AMigraDocTable.AddColumn(Unit.FromCentimeter(3.4));
                AMigraDocColumn1.Format.Alignment = ParagraphAlignment.Justify;

                // Justify is only the starting alignment. PrintInstantaneousReading switches
                // columns 1 to 4 to Right after all its rows are added, but only on the
                // DLMSMeterType 4 path that reaches the end of that method.
                AMigraDocTable.AddColumn(Unit.FromCentimeter(3.4)).Format.Alignment = ParagraphAlignment.Justify;
                AMigraDocTable.AddColumn(Unit.FromCentimeter(4.5)).Format.Alignment = ParagraphAlignment.Justify;
                AMigraDocTable.AddColumn(Unit.FromCentimeter(4.5)).Format.Alignment = ParagraphAlignment.Justify;
            }
            catch (Exception ex)
            {
                Logger.Log("PrintInstantaneousEnableData", "CreateTableForInstantaneousSection " + ex.Message);
            }
            return AMigraDocTable;
        }

        #endregion CreateTableForInstantaneousSection

        #region CreateTableForInstantaneousHarmonicsSection1

        /// <summary>
        /// Adds the four-column harmonics table used for wire types other than 3p3W: a 5.5 cm
        /// harmonic-number column and phase columns of 5, 5 and 4.5 cm, 20 cm in all. Column 0 and
        /// the last column start left-aligned and the middle two justified. PrintHarmonicsData
        /// later right-aligns columns 1 to 3.
        /// </summary>
        public Table CreateTableForHarmonicsSection1(Section section)
        {
            Table AMigraDocTable = section.AddTable();
            try
            {
                AMigraDocTable.Borders.Width = 0.75;

                //Column Fill
                Column AMigraDocColumn1 = AMigraDocTable.AddColumn(Unit.FromCentimeter(5.5));
                AMigraDocColumn1.Format.Alignment = ParagraphAlignment.Left;

                AMigraDocTable.AddColumn(Unit.FromCentimeter(5)).Format.Alignment = ParagraphAlignment.Justify;
                AMigraDocTable.AddColumn(Unit.FromCentimeter(5)).Format.Alignment = ParagraphAlignment.Justify;
                AMigraDocTable.AddColumn(Unit.FromCentimeter(4.5)).Format.Alignment = ParagraphAlignment.Left;

                // Rows.Alignment centres the whole table horizontally on the page. It is separate
                // from the text alignment inside the columns.
                AMigraDocTable.Rows.Alignment = RowAlignment.Center;
            }
            catch (Exception ex)
            {
                // As with the other builders, a failure is logged and the partly set-up table is
                // still returned, so the caller goes on adding rows to it.
                Logger.Log("PrintInstantaneousEnableData", "CreateTableForInstantaneousSection " + ex.Message);
            }
            return AMigraDocTable;
        }

        #endregion CreateTableForInstantaneousHarmonicsSection1

        #region CreateTableForInstantaneousHarmonicsSection2

        /// <summary>
        /// Adds the three-column table used when the wire-type text contains 3p3W, with two
        /// line-to-line value columns (6 + 6.5 + 6.5 = 19 cm). Rows added to it have three cells,
        /// at indices 0 to 2.
        /// </summary>
        public Table CreateTableForHarmonicsSection2(Section section)
        {
            Table AMigraDocTable = section.AddTable();
            try
            {
                AMigraDocTable.Borders.Width = 0.75;

                //Column Fill
                Column AMigraDocColumn1 = AMigraDocTable.AddColumn(Unit.FromCentimeter(6));
                AMigraDocColumn1.Format.Alignment = ParagraphAlignment.Left;

                AMigraDocTable.AddColumn(Unit.FromCentimeter(6.5)).Format.Alignment = ParagraphAlignment.Justify;
                AMigraDocTable.AddColumn(Unit.FromCentimeter(6.5)).Format.Alignment = ParagraphAlignment.Justify;

                // The narrower 19 cm table is centred on the page in the same way as the
                // four-column variant.
                AMigraDocTable.Rows.Alignment = RowAlignment.Center;
            }
            catch (Exception ex)
            {
                Logger.Log("PrintInstantaneousEnableData", "CreateTableForHarmonicsSection2 " + ex.Message);
            }
            return AMigraDocTable;
        }

        /// <summary>
        /// Adds a borderless single-column table at the default column width. Setting
        /// Format.Alignment on the table gives its content left alignment as the inherited
        /// paragraph format.
        /// </summary>
        public Table CreateTableForHarmonicType(Section section)
        {
            Table AMigraDocTable = section.AddTable();
            try
            {
                // A zero border width leaves the table without visible ruling.
                AMigraDocTable.Borders.Width = 0.0;

                //Column Fill
                AMigraDocTable.AddColumn();
                AMigraDocTable.Format.Alignment = ParagraphAlignment.Left;
            }
            catch (Exception ex)
            {
                Logger.Log("PrintInstantaneousEnableData", "CreateTableForInstantaneousSection " + ex.Message);
            }
            return AMigraDocTable;
        }

        #endregion

        #region SetProperty Cell Header

        /// <summary>
        /// Header styling overload, chosen whenever a Color argument is passed. It sets the cell's
        /// background shade and 9.5 pt bold Arial on the cell format, which paragraphs in the cell
        /// inherit. Only properties of the referenced cell change; the variable passed by ref is
        /// never reassigned.
        /// </summary>
        private void SetProperty(ref Cell cell, MigraDocCore.DocumentObjectModel.Color color)
        {
            try
            {
                // Assigning Header Properties
                cell.Shading.Color = color;
                // Header cells use 9.5 pt against 9 pt for content cells, so captions stand out by
                // size as well as by bold text and shading.
                cell.Format.Font.Size = 9.5;
                cell.Format.Font.Name = "Arial";
                cell.Format.Font.Bold = true;
            }
            catch (Exception ex)
            {
                Logger.Log("PrintInstantaneousEnableData", "SetProperty " + ex.Message);
            }
        }

        #endregion SetProperty Cell Header

        #region SetProperty Cell Content

        /// <summary>
        /// Content styling overload, chosen when no Color is given: top vertical alignment and 9 pt
        /// Arial, bold only when isHeaderColumn is true. It never touches Shading, so calling it
        /// before or after setColor keeps the stripe.
        /// </summary>
        private void SetProperty(ref Cell cell, bool isHeaderColumn = false)
        {
            try
            {
                // Assigning Cell Content Properties
                cell.VerticalAlignment = VerticalAlignment.Top;
                cell.Format.Font.Size = 9;
                cell.Format.Font.Name = "Arial";
                // PrintHarmonicsData passes true for its heading row. That gives bold text but,
                // unlike the Color overload, no background shade.
                if (isHeaderColumn)
                {
                    cell.Format.Font.Bold = true;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PrintBillingReadingData", "SetProperty " + ex.Message);
            }
        }

        #endregion SetProperty Cell Content

        #region setColor

        /// <summary>
        /// Stripes a table by shading a cell light yellow when its row is at an odd position in
        /// table.Rows. With the heading at index 0, the first data row (index 1) is shaded, the
        /// second (index 2) is not, the third (index 3) is, and so on. Cells on even rows are left
        /// as they are and are not cleared.
        /// </summary>
        private void setColor(Row row, ref Cell cell, Table table)
        {
            try
            {
                // IndexOf searches the table's row collection, so the row must already have been
                // added to this table when this runs. The position is read at call time.
                if (table.Rows.IndexOf(row) % 2 != 0)
                {
                    cell.Shading.Color = Colors.LightYellow;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PrintBillingReadingData", "setColor -  " + ex.Message);
            }
        }

        #endregion setColor

        #region For New Instantaneous - PrintInstantaneousReading

        /// <summary>
        /// Fills the main instantaneous table with rows of captions, taken by fixed index from
        /// FListInstantaneousListReading, and rows of values read from FInstData. A gray caption in
        /// column 0 opens each group, and light-yellow captions head columns 1 to 4. Value rows
        /// either leave column 0 empty or carry a light-yellow row caption there. Every caption
        /// index used must exist: up to 51 for meters whose DLMSMeterType is not 4, and up to 92
        /// for type 4. An index past the end throws, is logged, and leaves only the rows built so
        /// far.
        /// </summary>
        private void PrintInstantaneousReading(DLMS_ReadingMasterData ADLMSReadingData, Cfg_ConfigurationData AObjCfgData,
            Section section)
        {
            try
            {
                Table AMigraDocTable = CreateTableForInstantaneousSection(section);
                // Adding a Row
                Row ARow = AMigraDocTable.AddRow();

                // The height is given as a string, which MigraDoc parses into a 0.5 cm Unit. Every
                // row in this table uses this same height.
                ARow.Height = "0.5cm";

                // Assigning Cell Content Properties
                // Adding a Cell
                cell = ARow.Cells[0];
                // assingning the cell Header properties - color etc
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightGray);
                // Caption index 0 goes in column 0 with the gray header style. Indices 1 to 4 fill
                // columns 1 to 4 in light yellow, and the next row carries the matching values in
                // the same columns.
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[0].InstantParameterNameReading.ToString());

                cell = ARow.Cells[1];
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightYellow);
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[1].InstantParameterNameReading.ToString());

                cell = ARow.Cells[2];
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightYellow);
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[2].InstantParameterNameReading.ToString());

                cell = ARow.Cells[3];
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightYellow);
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[3].InstantParameterNameReading.ToString());

                cell = ARow.Cells[4];
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightYellow);
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[4].InstantParameterNameReading.ToString());

                // Adding Second Row
                Row ARow1 = AMigraDocTable.AddRow();

                ARow1.Height = "0.5cm";

                // Adding a Cell
                cell = ARow1.Cells[1];
                // Value cells get no SetProperty call, so they use the document's default style
                // instead of the 9 pt Arial used for captions. Column 0 stays empty under the gray
                // caption.
                cell.AddParagraph(ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.MeterSerialNumber.ToString());

                cell = ARow1.Cells[2];
                cell.AddParagraph(ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.MeterWireTypeDescription.ToString());

                cell = ARow1.Cells[3];
                // The fixed pattern gives a two-digit day, the month abbreviation of the current
                // culture, a four-digit year and a 24-hour time to the second, separated as
                // written in the format string.
                cell.AddParagraph(ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.MeterDateTime.ToString("dd-MMM-yyyy HH:mm:ss"));

                cell = ARow1.Cells[4];
                cell.AddParagraph(ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.LogicalDeviceName.ToString());

                // Adding Third Row
                Row ARow2 = AMigraDocTable.AddRow();

                ARow2.Height = "0.5cm";

                // Assigning Cell Content Properties
                // Adding a Cell
                cell = ARow2.Cells[1];
                // assingning the cell Header properties - color etc
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightYellow);
                // This caption row starts at column 1, so column 0 is left empty and unstyled.
                // Captions 5 to 8 head the firmware and manufacturer values in the row after it.
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[5].InstantParameterNameReading.ToString());

                cell = ARow2.Cells[2];
                // assingning the cell Content properties - color etc
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightYellow);
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[6].InstantParameterNameReading.ToString());

                cell = ARow2.Cells[3];
                // assingning the cell Content properties - color etc
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightYellow);
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[7].InstantParameterNameReading.ToString());

                cell = ARow2.Cells[4];
                // assingning the cell Content properties - color etc
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightYellow);
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[8].InstantParameterNameReading.ToString());

                // Adding Fourth Row
                Row ARow3 = AMigraDocTable.AddRow();

                ARow3.Height = "0.5cm";

                // Adding a Cell
                cell = ARow3.Cells[1];
                cell.AddParagraph(ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.FirmwareName.ToString());

                cell = ARow3.Cells[2];
                cell.AddParagraph(ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.FirmwarVersion.ToString());

                cell = ARow3.Cells[3];
                // The manufacturer cell goes through GetManufacturerName. That method returns the
                // stored text unchanged unless its prefix matches the literal it tests, and it
                // returns an empty string if the lookup throws.
                cell.AddParagraph(GetManufacturerName(ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.ManufactureName));

                cell = ARow3.Cells[4];
                cell.AddParagraph(ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.ManufactureYear
                    .ToString());



                // Adding fifth Row
                Row ARow4 = AMigraDocTable.AddRow();

                ARow4.Height = "0.5cm";

                // Assigning Cell Content Properties
                // Adding a Cell
                cell = ARow4.Cells[0];
                // assingning the cell Header properties - color etc
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightGray);
                // Caption 9 in gray opens the next group. Captions 10 to 13 head the primary
                // current, primary voltage, secondary current and secondary voltage printed in the
                // following row.
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[9].InstantParameterNameReading.ToString());

                cell = ARow4.Cells[1];
                // assingning the cell Content properties - color etc
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightYellow);
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[10].InstantParameterNameReading.ToString());

                cell = ARow4.Cells[2];
                // assingning the cell Content properties - color etc
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightYellow);
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[11].InstantParameterNameReading.ToString());

                cell = ARow4.Cells[3];
                // assingning the cell Content properties - color etc
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightYellow);
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[12].InstantParameterNameReading.ToString());

                cell = ARow4.Cells[4];
                // assingning the cell Content properties - color etc
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightYellow);
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[13].InstantParameterNameReading.ToString());

                // Adding Sixth Row
                Row ARow5 = AMigraDocTable.AddRow();

                ARow5.Height = "0.5cm";

                // Adding a Cell
                cell = ARow5.Cells[1];
                // These four values are rounded to two places but printed with the plain ToString,
                // so trailing zeros are dropped. For example, 12.5 prints as 12.5 and 230.456 as
                // 230.46, while the later #0.00 rows always show two decimals. The decimal
                // separator follows the current culture.
                cell.AddParagraph(Math.Round(ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.PrimaryCurrent, 2).ToString());

                cell = ARow5.Cells[2];
                cell.AddParagraph(Math.Round(ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.PrimaryVoltage, 2).ToString());

                cell = ARow5.Cells[3];
                cell.AddParagraph(Math.Round(ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.SecondaryCurrent, 2).ToString());

                cell = ARow5.Cells[4];
                cell.AddParagraph(Math.Round(ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.SecondaryVoltage, 2).ToString());

                // Adding Seventh Row
                Row ARow6 = AMigraDocTable.AddRow();

                ARow6.Height = "0.5cm";

                // Assigning Cell Content Properties
                // Adding a Cell
                cell = ARow6.Cells[1];
                // assingning the cell Header properties - color etc
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightYellow);
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[14].InstantParameterNameReading.ToString());

                cell = ARow6.Cells[2];
                // assingning the cell Content properties - color etc
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightYellow);
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[15].InstantParameterNameReading.ToString());

                cell = ARow6.Cells[3];
                // assingning the cell Content properties - color etc
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightYellow);
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[16].InstantParameterNameReading.ToString());

                // Adding Eight Row
                Row ARow7 = AMigraDocTable.AddRow();

                ARow7.Height = "0.5cm";
                cell = ARow7.Cells[1];
                // CT ratio, VT ratio and frequency fill columns 1 to 3, under captions 14 to 16
                // from the row above. Column 4 of this row is left empty.
                cell.AddParagraph(Math.Round(ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.CTRatio, 2).ToString());

                cell = ARow7.Cells[2];
                cell.AddParagraph(Math.Round(ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.VTRatio, 2).ToString());

                cell = ARow7.Cells[3];
                cell.AddParagraph(Math.Round(ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.Frequency, 2).ToString());

                // Adding ninth Row
                Row ARow8 = AMigraDocTable.AddRow();


                ARow8.Height = "0.5cm";

                cell = ARow8.Cells[0];
                // assingning the cell Header properties - color etc
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightGray);
                // Caption 17 opens the per-phase voltage group, and only columns 1 to 3 get
                // captions here. The type-4 block further down reuses this same caption entry as
                // the heading of its RMS voltage group.
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[17].InstantParameterNameReading.ToString());

                cell = ARow8.Cells[1];
                // assingning the cell Content properties - color etc
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightYellow);
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[18].InstantParameterNameReading.ToString());

                cell = ARow8.Cells[2];
                // assingning the cell Content properties - color etc
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightYellow);
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[19].InstantParameterNameReading.ToString());

                cell = ARow8.Cells[3];
                // assingning the cell Content properties - color etc
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightYellow);
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[20].InstantParameterNameReading.ToString());

                // Adding tenth Row
                Row ARow9 = AMigraDocTable.AddRow();

                ARow9.Height = "0.5cm";

                cell = ARow9.Cells[0];
                // assingning the cell Content properties - color etc
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightYellow);
                // Caption 21 labels the row itself in column 0, and the three phase voltages
                // follow in columns 1 to 3.
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[21].InstantParameterNameReading.ToString());


                cell = ARow9.Cells[1];
                // The #0.00 format always gives at least one integer digit and exactly two
                // decimals, so 5 prints as 5.00 and 0.456 prints as 0.46 after rounding.
                cell.AddParagraph(Math.Round(ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.V1, 2).ToString("#0.00"));

                cell = ARow9.Cells[2];
                cell.AddParagraph(Math.Round(ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.V2, 2).ToString("#0.00"));

                cell = ARow9.Cells[3];
                // When MeterType is 0, this cell shows "--" instead of V3; every other MeterType
                // prints the value. Further down, the same test replaces L2 and the L2 current
                // angle with "--", and the V12 angle with "0".
                if (ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.MeterType == 0)
                {
                    cell.AddParagraph("--");
                }
                else
                {
                    cell.AddParagraph(Math.Round(ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.V3, 2).ToString("#0.00"));
                }

                // Adding elven Row 
                Row ARow10 = AMigraDocTable.AddRow();

                ARow10.Height = "0.5cm";

                cell = ARow10.Cells[1];
                // assingning the cell Content properties - color etc
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightYellow);
                // Captions 22 to 24 head the line-to-line voltage columns. The type-4 block
                // repeats these same three entries above its RMS line-to-line values.
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[22].InstantParameterNameReading.ToString());

                cell = ARow10.Cells[2];
                // assingning the cell Content properties - color etc
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightYellow);
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[23].InstantParameterNameReading.ToString());

                cell = ARow10.Cells[3];
                // assingning the cell Content properties - color etc
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightYellow);
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[24].InstantParameterNameReading.ToString());

                // Adding twelve Row
                Row ARow11 = AMigraDocTable.AddRow();

                ARow11.Height = "0.5cm";

                cell = ARow11.Cells[0];
                // assingning the cell Content properties - color etc
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightYellow);
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[25].InstantParameterNameReading.ToString());
                ;

                cell = ARow11.Cells[1];
                // The line-to-line voltages V12, V23 and V31 go in columns 1 to 3, in that order,
                // under captions 22 to 24.
                cell.AddParagraph(Math.Round(ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.V12, 2).ToString("#0.00"));

                cell = ARow11.Cells[2];
                cell.AddParagraph(Math.Round(ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.V23, 2).ToString("#0.00"));

                cell = ARow11.Cells[3];
                cell.AddParagraph(Math.Round(ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.V31, 2).ToString("#0.00"));

                // Adding thirteen Row
                Row ARow12 = AMigraDocTable.AddRow();

                ARow12.Height = "0.5cm";

                cell = ARow12.Cells[0];
                // assingning the cell Content properties - color etc
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightYellow);
                // Caption 26 labels the angle row, whose three cells fill columns 1 to 3.
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[26].InstantParameterNameReading.ToString());
                ;


                cell = ARow12.Cells[1];
                // The first angle column is fixed at "0" whatever the reading holds. Only the
                // second and third angle columns come from data.
                cell.AddParagraph("0");

                cell = ARow12.Cells[2];
                // For MeterType 0 this cell prints "0", not the "--" used for that type in the
                // other rows.
                if (ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.MeterType == 0)
                {
                    cell.AddParagraph("0");
                }
                else
                {
                    cell.AddParagraph(Math.Round(ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.PhaseAngleV12, 2).ToString("#0.00"));
                }


                cell = ARow12.Cells[3];
                // The third angle is shown as 360 minus PhaseAngleV31, with 360 subtracted once if
                // the result reaches 360. Traces: 120 gives 240; 0 gives 360, which folds to 0;
                // -15 gives 375, which folds to 15; -400 gives 760, which folds only to 400
                // because a single fold is applied.
                float Temp = (360.00f - ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.PhaseAngleV31);
                if (Temp >= 360)
                    Temp = Temp - 360;

                cell.AddParagraph(Math.Round(Temp, 2).ToString("#0.00"));

                // Adding fourteen Row

                Row ARow13 = AMigraDocTable.AddRow();

                ARow13.Height = "0.5cm";

                cell = ARow13.Cells[0];
                // assingning the cell Content properties - color etc
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightGray);
                // Caption 27 opens the current group. Captions 28 to 30 head the L1, L2 and L3
                // columns used by the current row and the current-angle row that follow.
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[27].InstantParameterNameReading.ToString());

                cell = ARow13.Cells[1];
                // assingning the cell Content properties - color etc
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightYellow);
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[28].InstantParameterNameReading.ToString());

                cell = ARow13.Cells[2];
                // assingning the cell Content properties - color etc
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightYellow);
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[29].InstantParameterNameReading.ToString());

                cell = ARow13.Cells[3];
                // assingning the cell Content properties - color etc
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightYellow);
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[30].InstantParameterNameReading.ToString());

                // Adding fifthteen Row
                Row ARow14 = AMigraDocTable.AddRow();

                ARow14.Height = "0.5cm";

                cell = ARow14.Cells[0];
                // assingning the cell Content properties - color etc
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightYellow);
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[31].InstantParameterNameReading.ToString());
                ;

                cell = ARow14.Cells[1];
                // Phase currents L1 and L3 are always printed; only L2 is replaced by "--" when
                // MeterType is 0.
                cell.AddParagraph(Math.Round(ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.L1, 2).ToString("#0.00"));

                cell = ARow14.Cells[2];
                if (ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.MeterType == 0)
                {
                    cell.AddParagraph("--");
                }
                else
                {
                    cell.AddParagraph(Math.Round(ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.L2, 2).ToString("#0.00"));
                }

                cell = ARow14.Cells[3];
                cell.AddParagraph(Math.Round(ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.L3, 2).ToString("#0.00"));

                // Adding sixteen Row
                Row ARow15 = AMigraDocTable.AddRow();

                ARow15.Height = "0.5cm";

                cell = ARow15.Cells[0];
                // assingning the cell Content properties - color etc
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightYellow);
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[32].InstantParameterNameReading.ToString());
                ;

                cell = ARow15.Cells[1];
                // Current phase angles follow the same pattern as the currents: L1 and L3 are
                // printed as read, and L2 shows "--" when MeterType is 0.
                cell.AddParagraph(Math.Round(ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.CurrentPhaseAngleL1, 2).ToString("#0.00"));

                cell = ARow15.Cells[2];
                if (ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.MeterType == 0)
                {
                    cell.AddParagraph("--");
                }
                else
                {
                    cell.AddParagraph(Math.Round(ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.CurrentPhaseAngleL2, 2).ToString("#0.00"));
                }

                cell = ARow15.Cells[3];
                cell.AddParagraph(Math.Round(ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.CurrentPhaseAngleL3, 2).ToString("#0.00"));




                // Adding seventeen Row
                Row ARow16 = AMigraDocTable.AddRow();

                ARow16.Height = "0.5cm";

                cell = ARow16.Cells[0];
                // assingning the cell Content properties - color etc
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightGray);
                // Caption 33 opens the power-factor group with four column captions, the fourth
                // heading the system-wide value in column 4.
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[33].InstantParameterNameReading.ToString());

                cell = ARow16.Cells[1];
                // assingning the cell Content properties - color etc
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightYellow);
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[34].InstantParameterNameReading.ToString());

                cell = ARow16.Cells[2];
                // assingning the cell Content properties - color etc
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightYellow);
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[35].InstantParameterNameReading.ToString());

                cell = ARow16.Cells[3];
                // assingning the cell Content properties - color etc
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightYellow);
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[36].InstantParameterNameReading.ToString());

                cell = ARow16.Cells[4];
                // assingning the cell Content properties - color etc
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightYellow);
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[37].InstantParameterNameReading.ToString());


                // Adding eighteen Row
                Row ARow17 = AMigraDocTable.AddRow();

                ARow17.Height = "0.5cm";

                cell = ARow17.Cells[1];
                cell.AddParagraph(Math.Round(ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.PF1, 2).ToString("#0.00"));

                cell = ARow17.Cells[2];
                cell.AddParagraph(Math.Round(ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.PF2, 2).ToString("#0.00"));

                cell = ARow17.Cells[3];
                cell.AddParagraph(Math.Round(ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.PF3, 2).ToString("#0.00"));

                cell = ARow17.Cells[4];
                // SystemPowerFactor is rounded to three places and then formatted with two, so the
                // display still shows two decimals. For example, 0.9876 becomes 0.988 and then
                // prints as 0.99. The per-phase factors are rounded straight to two places.
                cell.AddParagraph(Math.Round(ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.SystemPowerFactor, 3).ToString("#0.00"));

                Row ARow18 = AMigraDocTable.AddRow();

                ARow18.Height = "0.5cm";

                cell = ARow18.Cells[0];
                // assingning the cell Content properties - color etc
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightGray);
                // Caption 38 opens the power group. Captions 39 to 42 head the L1, L2, L3 and
                // system columns shared by the active, reactive and apparent power rows below.
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[38].InstantParameterNameReading.ToString());

                cell = ARow18.Cells[1];
                // assingning the cell Content properties - color etc
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightYellow);
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[39].InstantParameterNameReading.ToString());

                cell = ARow18.Cells[2];
                // assingning the cell Content properties - color etc
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightYellow);
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[40].InstantParameterNameReading.ToString());

                cell = ARow18.Cells[3];
                // assingning the cell Content properties - color etc
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightYellow);
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[41].InstantParameterNameReading.ToString());

                cell = ARow18.Cells[4];
                // assingning the cell Content properties - color etc
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightYellow);
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[42].InstantParameterNameReading.ToString());

                // Adding nineteen Row

                Row ARow19 = AMigraDocTable.AddRow();

                ARow19.Height = "0.5cm";

                cell = ARow19.Cells[0];
                // assingning the cell Content properties - color etc
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightYellow);
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[43].InstantParameterNameReading.ToString());
                ;
                // One multiplier, fetched once for the pPower parameter type, scales all twelve
                // power values in the next three rows before rounding. Its value comes from
                // DLMSReadingConstants and is not fixed here, so a change there changes every
                // printed power figure at once.
                double unitMultiplier = DLMSReadingConstants.GetUnitsMultiplier(DLMSReadingConstants.ParamType.pPower);
                double tempVal = 0.0;
                cell = ARow19.Cells[1];
                // Each power cell holds the raw value times the multiplier, rounded to two places
                // and printed as #0.00. tempVal is reused for every cell, and each use assigns it
                // before reading it.
                tempVal = ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.ActivePowerTotalL1 * unitMultiplier;
                cell.AddParagraph(Math.Round(tempVal, 2).ToString("#0.00"));

                cell = ARow19.Cells[2];
                tempVal = ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.ActivePowerTotalL2 * unitMultiplier;
                cell.AddParagraph(Math.Round(tempVal, 2).ToString("#0.00"));

                cell = ARow19.Cells[3];
                tempVal = ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.ActivePowerTotalL3 * unitMultiplier;
                cell.AddParagraph(Math.Round(tempVal, 2).ToString("#0.00"));

                cell = ARow19.Cells[4];
                tempVal = ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.SystemActivePowerTotal * unitMultiplier;
                // Column 4 holds the system total, scaled and rounded the same way as the three
                // phases.
                cell.AddParagraph(Math.Round(tempVal, 2).ToString("#0.00"));


                // Adding twenty Row

                Row ARow20 = AMigraDocTable.AddRow();

                ARow20.Height = "0.5cm";

                cell = ARow20.Cells[0];
                // assingning the cell Content properties - color etc
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightYellow);
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[44].InstantParameterNameReading.ToString());

                cell = ARow20.Cells[1];
                // Reactive power is scaled with the same multiplier as active power, so both rows
                // print in the same scaled unit.
                tempVal = ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.ReactivePowerL1 * unitMultiplier;
                cell.AddParagraph(Math.Round(tempVal, 2).ToString("#0.00"));

                cell = ARow20.Cells[2];
                tempVal = ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.ReactivePowerL2 * unitMultiplier;
                cell.AddParagraph(Math.Round(tempVal, 2).ToString("#0.00"));

                cell = ARow20.Cells[3];
                tempVal = ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.ReactivePowerL3 * unitMultiplier;
                cell.AddParagraph(Math.Round(tempVal, 2).ToString("#0.00"));

                cell = ARow20.Cells[4];
                tempVal = ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.SystemReactivePower * unitMultiplier;
                cell.AddParagraph(Math.Round(tempVal, 2).ToString("#0.00"));

                // Added in KW Format - Bug 98593
                // Adding twenty one Row

                Row ARow21 = AMigraDocTable.AddRow();

                ARow21.Height = "0.5cm";

                cell = ARow21.Cells[0];
                // assingning the cell Content properties - color etc
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightYellow);
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[45].InstantParameterNameReading.ToString());

                cell = ARow21.Cells[1];
                // Apparent power is scaled by the same pPower multiplier again. This method has no
                // separate multiplier for reactive or apparent quantities.
                tempVal = ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.ApparentPowerL1 * unitMultiplier;
                cell.AddParagraph(Math.Round(tempVal, 2).ToString("#0.00"));

                cell = ARow21.Cells[2];
                tempVal = ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.ApparentPowerL2 * unitMultiplier;
                cell.AddParagraph(Math.Round(tempVal, 2).ToString("#0.00"));

                cell = ARow21.Cells[3];
                tempVal = ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.ApparentPowerL3 * unitMultiplier;
                cell.AddParagraph(Math.Round(tempVal, 2).ToString("#0.00"));

                cell = ARow21.Cells[4];
                tempVal = ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.SystemApparentPower * unitMultiplier;
                cell.AddParagraph(Math.Round(tempVal, 2).ToString("#0.00"));


                // Adding twenty second Row

                Row ARow23 = AMigraDocTable.AddRow();

                ARow23.Height = "0.5cm";

                cell = ARow23.Cells[0];
                // assingning the cell Content properties - color etc
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightGray);
                // Caption 46 opens the Thd group with three phase captions. The two Thd rows below
                // fill columns 1 to 3 and leave column 4 empty.
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[46].InstantParameterNameReading.ToString());

                cell = ARow23.Cells[1];
                // assingning the cell Content properties - color etc
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightYellow);
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[47].InstantParameterNameReading.ToString());

                cell = ARow23.Cells[2];
                // assingning the cell Content properties - color etc
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightYellow);
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[48].InstantParameterNameReading.ToString());

                cell = ARow23.Cells[3];
                // assingning the cell Content properties - color etc
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightYellow);
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[49].InstantParameterNameReading.ToString());

                // Adding twenty third Row

                Row ARow24 = AMigraDocTable.AddRow();

                ARow24.Height = "0.5cm";

                cell = ARow24.Cells[0];
                // assingning the cell Content properties - color etc
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightYellow);
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[50].InstantParameterNameReading.ToString());

                cell = ARow24.Cells[1];
                // The ThdV values go under the three phase captions, and the next row prints the
                // ThdL values in the same columns.
                cell.AddParagraph(Math.Round(ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.ThdV1, 2).ToString("#0.00"));

                cell = ARow24.Cells[2];
                cell.AddParagraph(Math.Round(ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.ThdV2, 2).ToString("#0.00"));

                cell = ARow24.Cells[3];
                cell.AddParagraph(Math.Round(ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.ThdV3, 2).ToString("#0.00"));

                // Adding twenty fourth Row

                Row ARow25 = AMigraDocTable.AddRow();

                ARow25.Height = "0.5cm";

                cell = ARow25.Cells[0];
                // assingning the cell Content properties - color etc
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightYellow);
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[51].InstantParameterNameReading.ToString());

                cell = ARow25.Cells[1];
                cell.AddParagraph(Math.Round(ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.ThdL1, 2).ToString("#0.00"));

                cell = ARow25.Cells[2];
                cell.AddParagraph(Math.Round(ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.ThdL2, 2).ToString("#0.00"));

                cell = ARow25.Cells[3];
                cell.AddParagraph(Math.Round(ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.ThdL3, 2).ToString("#0.00"));

                // Everything after this point is printed only when the configured DLMSMeterType is
                // 4. For any other type the method ends here, and the table stops after the Thd
                // rows. The step at the end that right-aligns columns 1 to 4 is skipped too, so
                // those columns keep the alignment set when the table was created.
                if (AObjCfgData.FObjMasterConfig.DLMSMeterType != 4)
                {
                    return;
                }

                // Adding Row To Add RMS Data
                Row ARow27 = AMigraDocTable.AddRow();
                ARow27.Height = "0.5cm";

                cell = ARow27.Cells[0];
                // assingning the cell Header properties - color etc
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightGray);
                // Caption 53 heads a row whose other four cells receive only empty paragraphs, so
                // the row carries no data and acts as the opening line of the type-4 block.
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[53].InstantParameterNameReading.ToString());

                cell = ARow27.Cells[1];
                cell.AddParagraph();

                cell = ARow27.Cells[2];
                cell.AddParagraph();

                cell = ARow27.Cells[3];
                cell.AddParagraph();

                cell = ARow27.Cells[4];
                cell.AddParagraph();


                Row ARow28 = AMigraDocTable.AddRow();

                ARow28.Height = "0.5cm";

                cell = ARow28.Cells[0];
                // assingning the cell Content properties - color etc
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightGray);
                // Caption 17 is reused here as the gray group heading, so the RMS voltage block
                // shows the same label as the earlier voltage group. Captions 54 to 57 head its
                // four columns.
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[17].InstantParameterNameReading.ToString());

                cell = ARow28.Cells[1];
                // assingning the cell Content properties - color etc
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightYellow);
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[54].InstantParameterNameReading.ToString());

                cell = ARow28.Cells[2];
                // assingning the cell Content properties - color etc
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightYellow);
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[55].InstantParameterNameReading.ToString());

                cell = ARow28.Cells[3];
                // assingning the cell Content properties - color etc
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightYellow);
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[56].InstantParameterNameReading.ToString());

                cell = ARow28.Cells[4];
                // assingning the cell Content properties - color etc
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightYellow);
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[57].InstantParameterNameReading.ToString());


                Row ARow38 = AMigraDocTable.AddRow();

                ARow38.Height = "0.5cm";

                cell = ARow38.Cells[0];
                // assingning the cell Content properties - color etc
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightYellow);
                // Unlike the earlier phase-voltage row, this RMS row fills all four value columns,
                // with V4RMS in column 4 under caption 57.
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[63].InstantParameterNameReading.ToString());

                cell = ARow38.Cells[1];
                cell.AddParagraph(Math.Round(ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.V1RMS, 2).ToString("#0.00"));

                cell = ARow38.Cells[2];
                cell.AddParagraph(Math.Round(ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.V2RMS, 2).ToString("#0.00"));

                cell = ARow38.Cells[3];
                cell.AddParagraph(Math.Round(ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.V3RMS, 2).ToString("#0.00"));

                cell = ARow38.Cells[4];
                cell.AddParagraph(Math.Round(ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.V4RMS, 2).ToString("#0.00"));


                 Row ARow39 = AMigraDocTable.AddRow();            

                ARow39.Height = "0.5cm";

                cell = ARow39.Cells[1];
                // assingning the cell Content properties - color etc
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightYellow);
                // This caption row starts at column 1 and reuses captions 22 to 24, the same
                // headings printed above the earlier line-to-line voltages.
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[22].InstantParameterNameReading.ToString());

                cell = ARow39.Cells[2];
                // assingning the cell Content properties - color etc
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightYellow);
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[23].InstantParameterNameReading.ToString());

                cell = ARow39.Cells[3];
                // assingning the cell Content properties - color etc
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightYellow);
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[24].InstantParameterNameReading.ToString());

                Row ARow40 = AMigraDocTable.AddRow();

                ARow40.Height = "0.5cm";

                cell = ARow40.Cells[0];
                // assingning the cell Content properties - color etc
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightYellow);
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[67].InstantParameterNameReading.ToString());

                cell = ARow40.Cells[1];
                // The RMS line-to-line voltages fill columns 1 to 3 next to row caption 67, and
                // column 4 stays empty.
                cell.AddParagraph(Math.Round(ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.V12RMS, 2).ToString("#0.00"));

                cell = ARow40.Cells[2];
                cell.AddParagraph(Math.Round(ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.V23RMS, 2).ToString("#0.00"));

                cell = ARow40.Cells[3];
                cell.AddParagraph(Math.Round(ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.V31RMS, 2).ToString("#0.00"));

                Row ARow41 = AMigraDocTable.AddRow();

                ARow41.Height = "0.5cm";

                cell = ARow41.Cells[0];
                // assingning the cell Content properties - color etc
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightGray);
                // Caption 68 opens the RMS current group with four column captions, which match
                // the four values L1RMS to L4RMS in the row after next.
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[68].InstantParameterNameReading.ToString());

                cell = ARow41.Cells[1];
                // assingning the cell Content properties - color etc
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightYellow);
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[69].InstantParameterNameReading.ToString());

                cell = ARow41.Cells[2];
                // assingning the cell Content properties - color etc
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightYellow);
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[70].InstantParameterNameReading.ToString());

                cell = ARow41.Cells[3];
                // assingning the cell Content properties - color etc
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightYellow);
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[71].InstantParameterNameReading.ToString());

                cell = ARow41.Cells[4];
                // assingning the cell Content properties - color etc
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightYellow);
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[72].InstantParameterNameReading.ToString());

                Row ARow42 = AMigraDocTable.AddRow();

                ARow42.Height = "0.5cm";

                cell = ARow42.Cells[0];
                // assingning the cell Content properties - color etc
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightYellow);
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[73].InstantParameterNameReading.ToString());

                cell = ARow42.Cells[1];
                cell.AddParagraph(Math.Round(ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.L1RMS, 2).ToString("#0.00"));

                cell = ARow42.Cells[2];
                cell.AddParagraph(Math.Round(ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.L2RMS, 2).ToString("#0.00"));

                cell = ARow42.Cells[3];
                cell.AddParagraph(Math.Round(ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.L3RMS, 2).ToString("#0.00"));


                cell = ARow42.Cells[4];
                cell.AddParagraph(Math.Round(ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.L4RMS, 2).ToString("#0.00"));

                Row ARow43 = AMigraDocTable.AddRow();

                ARow43.Height = "0.5cm";

                cell = ARow43.Cells[0];
                // assingning the cell Content properties - color etc
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightGray);
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[74].InstantParameterNameReading.ToString());

                cell = ARow43.Cells[1];
                // assingning the cell Content properties - color etc
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightYellow);
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[75].InstantParameterNameReading.ToString());

                cell = ARow43.Cells[2];
                // assingning the cell Content properties - color etc
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightYellow);
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[76].InstantParameterNameReading.ToString());

                cell = ARow43.Cells[3];
                // assingning the cell Content properties - color etc
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightYellow);
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[77].InstantParameterNameReading.ToString());

                Row ARow44 = AMigraDocTable.AddRow();


                ARow44.Height = "0.5cm";

                cell = ARow44.Cells[0];
                // assingning the cell Content properties - color etc
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightYellow);
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[78].InstantParameterNameReading.ToString());

                cell = ARow44.Cells[1];
                // The Pst values fill columns 1 to 3 under captions 75 to 77, and the Plt row that
                // follows uses the same columns.
                cell.AddParagraph(Math.Round(ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.FlickerPstV1, 2).ToString("#0.00"));

                cell = ARow44.Cells[2];
                cell.AddParagraph(Math.Round(ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.FlickerPstV2, 2).ToString("#0.00"));

                cell = ARow44.Cells[3];
                cell.AddParagraph(Math.Round(ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.FlickerPstV3, 2).ToString("#0.00"));

                Row ARow45 = AMigraDocTable.AddRow();
                ARow45.Height = "0.5cm";

                cell = ARow45.Cells[0];
                // assingning the cell Content properties - color etc
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightYellow);
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[79].InstantParameterNameReading.ToString());

                cell = ARow45.Cells[1];
                cell.AddParagraph(Math.Round(ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.FlickerPltV1, 2).ToString("#0.00"));

                cell = ARow45.Cells[2];
                cell.AddParagraph(Math.Round(ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.FlickerPltV2, 2).ToString("#0.00"));

                cell = ARow45.Cells[3];
                cell.AddParagraph(Math.Round(ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.FlickerPltV3, 2).ToString("#0.00"));

                Row ARow46 = AMigraDocTable.AddRow();
                ARow46.Height = "0.5cm";

                cell = ARow46.Cells[0];
                // assingning the cell Content properties - color etc
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightGray);
                // Caption 80 opens a group whose column captions 81 to 83 head the
                // UnderdeviationV1 to V3 values in the next row.
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[80].InstantParameterNameReading.ToString());

                cell = ARow46.Cells[1];
                // assingning the cell Content properties - color etc
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightYellow);
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[81].InstantParameterNameReading.ToString());

                cell = ARow46.Cells[2];
                // assingning the cell Content properties - color etc
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightYellow);
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[82].InstantParameterNameReading.ToString());

                cell = ARow46.Cells[3];
                // assingning the cell Content properties - color etc
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightYellow);
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[83].InstantParameterNameReading.ToString());

                Row ARow47 = AMigraDocTable.AddRow();

                ARow47.Height = "0.5cm";

                cell = ARow47.Cells[1];
                // Column 0 of this value row stays empty, and the three values sit under captions
                // 81 to 83.
                cell.AddParagraph(Math.Round(ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.UnderdeviationV1, 2).ToString("#0.00"));

                cell = ARow47.Cells[2];
                cell.AddParagraph(Math.Round(ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.UnderdeviationV2, 2).ToString("#0.00"));

                cell = ARow47.Cells[3];
                cell.AddParagraph(Math.Round(ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.UnderdeviationV3, 2).ToString("#0.00"));

                Row ARow48 = AMigraDocTable.AddRow();

                ARow48.Height = "0.5cm";

                cell = ARow48.Cells[0];
                // assingning the cell Content properties - color etc
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightGray);
                // Caption 84 heads the OverdeviationV1 to V3 values, using the same layout of a
                // caption row followed by a value row.
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[84].InstantParameterNameReading.ToString());

                cell = ARow48.Cells[1];
                // assingning the cell Content properties - color etc
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightYellow);
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[85].InstantParameterNameReading.ToString());

                cell = ARow48.Cells[2];
                // assingning the cell Content properties - color etc
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightYellow);
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[86].InstantParameterNameReading.ToString());

                cell = ARow48.Cells[3];
                // assingning the cell Content properties - color etc
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightYellow);
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[87].InstantParameterNameReading.ToString());



                Row ARow49 = AMigraDocTable.AddRow();
                ARow49.Height = "0.5cm";

                cell = ARow49.Cells[1];
                cell.AddParagraph(Math.Round(ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.OverdeviationV1, 2).ToString("#0.00"));

                cell = ARow49.Cells[2];
                cell.AddParagraph(Math.Round(ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.OverdeviationV2, 2).ToString("#0.00"));

                cell = ARow49.Cells[3];
                cell.AddParagraph(Math.Round(ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.OverdeviationV3, 2).ToString("#0.00"));

                Row ARow50 = AMigraDocTable.AddRow();
                ARow50.Height = "0.5cm";

                cell = ARow50.Cells[0];
                // assingning the cell Content properties - color etc
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightGray);
                // Caption 88 heads the MainSignallingVoltageV1 to V3 values, again as a caption
                // row followed by a value row.
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[88].InstantParameterNameReading.ToString());

                cell = ARow50.Cells[1];
                // assingning the cell Content properties - color etc
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightYellow);
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[89].InstantParameterNameReading.ToString());

                cell = ARow50.Cells[2];
                // assingning the cell Content properties - color etc
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightYellow);
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[90].InstantParameterNameReading.ToString());

                cell = ARow50.Cells[3];
                // assingning the cell Content properties - color etc
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightYellow);
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[91].InstantParameterNameReading.ToString());



                Row ARow51 = AMigraDocTable.AddRow();

                ARow51.Height = "0.5cm";

                cell = ARow51.Cells[1];
                cell.AddParagraph(Math.Round(ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.MainSignallingVoltageV1, 2).ToString("#0.00"));

                cell = ARow51.Cells[2];
                cell.AddParagraph(Math.Round(ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.MainSignallingVoltageV2, 2).ToString("#0.00"));

                cell = ARow51.Cells[3];
                cell.AddParagraph(Math.Round(ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.MainSignallingVoltageV3, 2).ToString("#0.00"));

                Row ARow52 = AMigraDocTable.AddRow();

                ARow52.Height = "0.5cm";

                cell = ARow52.Cells[0];
                // assingning the cell Content properties - color etc
                SetProperty(ref cell, MigraDocCore.DocumentObjectModel.Colors.LightGray);
                // The last row holds a single value, PQVoltageUnbalance, in column 1 next to its
                // gray caption 92.
                cell.AddParagraph(AObjCfgData.FObjMasterConfig.FListInstantaneousListReading[92].InstantParameterNameReading.ToString());

                cell = ARow52.Cells[1];
                cell.AddParagraph(Math.Round(ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.PQVoltageUnbalance, 2).ToString("#0.00"));

                // Assigning each Column Alignment
                AMigraDocTable.Columns[1].Format.Alignment = ParagraphAlignment.Right;
                // The alignment is set once on the columns after all rows exist. It still reaches
                // every value, because a cell's paragraphs inherit their column's format unless
                // they set their own.
                AMigraDocTable.Columns[2].Format.Alignment = ParagraphAlignment.Right;
                AMigraDocTable.Columns[3].Format.Alignment = ParagraphAlignment.Right;
                AMigraDocTable.Columns[4].Format.Alignment = ParagraphAlignment.Right;

            }
            catch (Exception ex)
            {
                // A failure, such as an index past the end of the caption list, stops the table at
                // the last completed row. The error is only logged, and the caller goes on to the
                // diagram page.
                Logger.Log("PrintInstantaneousEnableData", "CreateTableForInstantaneousSection " + ex.Message);
            }
        }

        #endregion For New Instantaneous - PrintInstantaneousReading

        // To get manufacture name for Bug 89785 - Instantaneous data - Manufacturer name
        private string GetManufacturerName(string LDN)
        {
            // Compares the first three characters, upper-cased, with a fixed literal and returns a
            // fixed display name on a match; otherwise the input is returned unchanged. A null
            // input, or one shorter than three characters, throws inside the try. That error is
            // logged, and the empty string set here is returned instead.
            string ManufacturerName = string.Empty;
            try
            {
                string logicName = string.Empty;

                //Manufacturer code
                if (LDN.Substring(0, 3).ToUpper().Equals("EVNEVIO"))
                {
                    ManufacturerName = "TALSAVIA";
                }
                else
                {
                    ManufacturerName = LDN;
                }

            }
            catch (Exception ex)
            {
                Logger.Log("PrintInstantaneousEnableData", "GetManufacturerName - On Exe: " + ex.Message);
            }
            return ManufacturerName;
        }

        /// <summary>
        /// Builds a wire-type label: the code picks the bracketed suffix, and characters of
        /// sLDNName pick a prefix. Code 0 gives (3p3W), codes 1 to 4 give (3p4W), and codes 5 and
        /// 10 give (1p2W); any other code gives an empty suffix. sLDNName needs at least six
        /// characters, because both Substring calls read up to index 5. A shorter or null name
        /// throws, and this method has no catch.
        /// </summary>
        public string GetMeterWireTypeString(uint MeterTypeCode, double Voltage, string sLDNName)
        {
            string MeterType = string.Empty;
            string sBuffer = string.Empty;

            switch (MeterTypeCode)
            {
                case 0:
                    MeterType = "(3p3W)";
                    break;
                case 1:
                case 2:
                case 3:
                case 4:
                    MeterType = "(3p4W)";
                    break;
                case 5:
                case 10:
                    MeterType = "(1p2W)";
                    break;

            }

            // Characters 3 to 5 are checked first. If they spell E1E, the result is Direct plus
            // the suffix, and the character at index 5 is not examined separately, even though
            // that E would otherwise fall into the M, V or E branch.
            sBuffer = sLDNName.Substring(3, 3);
            if (sBuffer == "E1E")
            {
                MeterType = "Direct" + MeterType;

            }
            else
            {
                // Otherwise the single character at index 5 picks the prefix. The branches are
                // tested in order, so the first one that matches wins.
                sBuffer = sLDNName.Substring(5, 1);
                if (sBuffer != "")
                {
                    if (sBuffer == "M" || sBuffer == "V" || sBuffer == "E" || sBuffer == "E")
                    {
                        // For M, V or E, the code decides before the voltage does: 3 gives LT and
                        // 2 gives HT. Other codes go by Voltage: exactly 0 gives LT for E and HT
                        // for M or V, and any other voltage, even 0.1, gives HT. Examples: code 1
                        // with V and voltage 0 gives HT(3p4W), and code 0 with E and voltage 0
                        // gives LT(3p3W).
                        if (MeterTypeCode == 3)
                        {
                            MeterType = "LT" + MeterType;
                        }
                        else
                            if (MeterTypeCode == 2)
                        {
                            MeterType = "HT" + MeterType;
                        }
                        else if (Voltage == 0)
                        {
                            if (sBuffer == "E" || sBuffer == "E")
                            {
                                MeterType = "LT" + MeterType;
                            }
                            else
                            {
                                MeterType = "HT" + MeterType;
                            }
                        }
                        else
                        {
                            MeterType = "HT" + MeterType;
                        }
                    }
                    else if (sBuffer == "T")
                    {
                        MeterType = "LT" + MeterType;
                    }
                    else if (sBuffer == "D" || sBuffer == "L" || MeterTypeCode == 4)
                    {
                        // Code 4 reaches WC only when the character is not M, V, E or T. Code 4
                        // with M and voltage 230 gives HT(3p4W) from the branch above, while code
                        // 4 with X gives WC(3p4W).
                        MeterType = "WC" + MeterType;
                    }
                    else if (sBuffer == "C")
                    {
                        // A character that matches none of these branches leaves the suffix
                        // without a prefix. For example, code 5 with Z returns (1p2W).
                        MeterType = "Direct" + MeterType;
                    }
                }

            }

            return MeterType;
        }

        #region Private Methods

        /// <summary>
        /// Prints the harmonics page: a header with a page break, a date and type line, then one
        /// table whose shape follows the wire-type text. dropname acts twice: 5 and 7 label the
        /// columns (V) and any other value labels them (A), and its Session enum name is shown in
        /// the type line. Each HarmonicsList entry becomes one row, with its sno in column 0 and
        /// its phase values in the columns after it.
        /// </summary>
        private void PrintHarmonicsData(DLMS_ReadingMasterData ADLMSReadingData, Cfg_ConfigurationData AObjCfgData, Section section, int dropname)
        {
            try
            {
                // The header call adds the page break, so this block starts on a fresh page after
                // the vector diagram.
                this.CreateSectionHeaderforReading(this.printReadingPath.GetString("readingHarmonics").ToString(), section); //Harmonics
                this.createsectionforDateHarmonics(ADLMSReadingData, AObjCfgData, section, dropname);

                // Adding a Row
                Row ARow;
                // This local hides the class's cell field, so the harmonics rows never change the
                // scratch field shared with the other methods.
                Cell cell;

                string HarmonicsVoltage = string.Empty;
                string HarmonicsCurrent = "";

                // For example, dropname 5 gives captions such as L1(V), while dropname 6 gives
                // L1(A).
                if (dropname == 5 || dropname == 7)
                {
                    HarmonicsVoltage = "(V)";
                }
                else
                {
                    HarmonicsVoltage = "(A)";
                }



                // The choice depends only on MeterWireTypeDescription containing 3p3W, matched
                // case-sensitively, and not on MeterType or DLMSMeterType. The 3p3W table has two
                // line-to-line columns fed by rphase and yphase, and bphase is not printed in it.
                if (ADLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.MeterWireTypeDescription.Contains("3p3W"))
                {
                    Table AMigraDocTable = CreateTableForHarmonicsSection2(section);
                    // Adding a Row
                    ARow = AMigraDocTable.AddRow();
                    ARow.Height = "0.5cm";
                    cell = ARow.Cells[0];
                    // assingning the cell Header properties - color etc
                    cell.AddParagraph(this.printReadingPath.GetString("readingHarmonicNo").ToString());
                    SetProperty(ref cell, true);

                    cell = ARow.Cells[1];
                    cell.AddParagraph("L1-L2" + HarmonicsVoltage);
                    SetProperty(ref cell, true);

                    cell = ARow.Cells[2];
                    cell.AddParagraph("L2-L3" + HarmonicsVoltage);
                    SetProperty(ref cell, true);

                    // HarmonicsList.Count is read again on every pass, and an empty list leaves
                    // only the caption row. Table row n holds list entry n-1, because the caption
                    // row sits at index 0.
                    for (int harmonicCount = 0; harmonicCount < ADLMSReadingData.FObjDLMSMasterData.FObjHarmonicsDataDTO.FHarmonicsData.HarmonicsList.Count; harmonicCount++)
                    {
                        ARow = AMigraDocTable.AddRow();
                        ARow.Height = "0.5cm";

                        cell = ARow.Cells[0];
                        // assingning the cell Content properties - color etc
                        cell.AddParagraph(ADLMSReadingData.FObjDLMSMasterData.FObjHarmonicsDataDTO.FHarmonicsData.HarmonicsList[harmonicCount].sno.ToString());
                        SetProperty(ref cell);
                        // setColor runs after the row is added, because it finds the row by its
                        // index in the table. The first data row is at index 1, so it is shaded.
                        setColor(ARow, ref cell, AMigraDocTable);

                        cell = ARow.Cells[1];
                        // assingning the cell Content properties - color etc
                        cell.AddParagraph((Math.Round(ADLMSReadingData.FObjDLMSMasterData.FObjHarmonicsDataDTO.FHarmonicsData.HarmonicsList[harmonicCount].rphase.Value, 2).ToString("#0.00")));
                        SetProperty(ref cell);
                        setColor(ARow, ref cell, AMigraDocTable);

                        cell = ARow.Cells[2];
                        // assingning the cell Content properties - color etc
                        cell.AddParagraph((Math.Round(ADLMSReadingData.FObjDLMSMasterData.FObjHarmonicsDataDTO.FHarmonicsData.HarmonicsList[harmonicCount].yphase.Value, 2).ToString("#0.00")));
                        SetProperty(ref cell);
                        setColor(ARow, ref cell, AMigraDocTable);                       

                    }
                    // Assigning each Column Alignment
                    AMigraDocTable.Columns[1].Format.Alignment = ParagraphAlignment.Right;
                    AMigraDocTable.Columns[2].Format.Alignment = ParagraphAlignment.Right;
                    AMigraDocTable.Columns[3].Format.Alignment = ParagraphAlignment.Right;
                }
                else
                {
                    // Every description that does not contain 3p3W gets the four-column table,
                    // with L1, L2 and L3 columns fed by rphase, yphase and bphase.
                    Table AMigraDocTable = CreateTableForHarmonicsSection1(section);
                    // Adding a Row
                    ARow = AMigraDocTable.AddRow();
                    ARow.Height = "0.5cm";
                    cell = ARow.Cells[0];
                    // assingning the cell Header properties - color etc
                    cell.AddParagraph(this.printReadingPath.GetString("readingHarmonicNo").ToString());
                    SetProperty(ref cell, true);

                    cell = ARow.Cells[1];
                    cell.AddParagraph("L1" + HarmonicsVoltage);
                    SetProperty(ref cell, true);

                    cell = ARow.Cells[2];
                    cell.AddParagraph("L2" + HarmonicsVoltage);
                    SetProperty(ref cell, true);

                    cell = ARow.Cells[3];
                    cell.AddParagraph("L3" + HarmonicsVoltage);
                    SetProperty(ref cell, true);

                    for (int harmonicCount = 0; harmonicCount < ADLMSReadingData.FObjDLMSMasterData.FObjHarmonicsDataDTO.FHarmonicsData.HarmonicsList.Count; harmonicCount++)
                    {
                        ARow = AMigraDocTable.AddRow();
                        ARow.Height = "0.5cm";
                        cell = ARow.Cells[0];
                        // assingning the cell Content properties - color etc
                        SetProperty(ref cell);
                        setColor(ARow, ref cell, AMigraDocTable);
                        cell.AddParagraph(ADLMSReadingData.FObjDLMSMasterData.FObjHarmonicsDataDTO.FHarmonicsData.HarmonicsList[harmonicCount].sno.ToString());

                        cell = ARow.Cells[1];
                        // assingning the cell Content properties - color etc
                        SetProperty(ref cell);
                        setColor(ARow, ref cell, AMigraDocTable);
                        cell.AddParagraph((Math.Round(ADLMSReadingData.FObjDLMSMasterData.FObjHarmonicsDataDTO.FHarmonicsData.HarmonicsList[harmonicCount].rphase.Value, 2).ToString("#0.00")));

                        cell = ARow.Cells[2];
                        // assingning the cell Content properties - color etc
                        SetProperty(ref cell);
                        setColor(ARow, ref cell, AMigraDocTable);
                        cell.AddParagraph((Math.Round(ADLMSReadingData.FObjDLMSMasterData.FObjHarmonicsDataDTO.FHarmonicsData.HarmonicsList[harmonicCount].yphase.Value, 2).ToString("#0.00")));

                        cell = ARow.Cells[3];
                        // assingning the cell Content properties - color etc
                        SetProperty(ref cell);
                        setColor(ARow, ref cell, AMigraDocTable);
                        // bphase is the third phase value and appears only in this four-column
                        // layout.
                        cell.AddParagraph((Math.Round(ADLMSReadingData.FObjDLMSMasterData.FObjHarmonicsDataDTO.FHarmonicsData.HarmonicsList[harmonicCount].bphase.Value, 2).ToString("#0.00")));

                    }
                    // Assigning each Column Alignment
                    AMigraDocTable.Columns[1].Format.Alignment = ParagraphAlignment.Right;
                    AMigraDocTable.Columns[2].Format.Alignment = ParagraphAlignment.Right;
                    AMigraDocTable.Columns[3].Format.Alignment = ParagraphAlignment.Right;
                }
            }
            catch (Exception ex)
            {
                // A failure anywhere in this method, including a resource caption that cannot be
                // found, is logged and ends the harmonics page where it stands.
                Logger.Log("PrintInstantaneousEnableData", "PrintHarmonicsData " + ex.Message);
            }
        }

        /// <summary>
        /// Starts a new page, then writes a centred 15 pt bold caption on a light-gray paragraph.
        /// Because the page break comes first, each call begins its own page.
        /// </summary>
        private void CreateSectionHeaderforReading(string AHeaderName, Section section)
        {
            try
            {
                section.AddPageBreak();

                Paragraph paraheader1 = section.AddParagraph();
                paraheader1.Format.Shading.Color = MigraDocCore.DocumentObjectModel.Colors.LightGray;
                paraheader1.Format.Alignment = ParagraphAlignment.Center;
                paraheader1.Format.Font.Size = 15;
                paraheader1.AddFormattedText(AHeaderName, TextFormat.Bold);
                // The empty paragraph puts a blank line between the heading band and whatever the
                // caller adds next.
                section.AddParagraph();
            }
            catch (Exception ex)
            {
                Logger.Log("PrintInstantaneousEnableData", "CreateTableForInstantaneousSection " + ex.Message);
            }
        }
       
        /// <summary>
        /// Adds a two-column line (8 cm and 12.3 cm) above the harmonics table, written through the
        /// shared row and cell fields. Column 0 shows the captured date-time stamp, for
        /// DLMSMeterType 4 only. Column 1, right-aligned, shows a fixed caption followed by the
        /// name of the Session enum value equal to dropname.
        /// </summary>
        private void createsectionforDateHarmonics(DLMS_ReadingMasterData ADLMSReadingData, Cfg_ConfigurationData AObjCfgData, Section section, int dropname)
        {
            try
            {
                section.AddParagraph();
                Table AMigraDocTable = section.AddTable();
                AMigraDocTable.Format.Alignment = ParagraphAlignment.Left;
                AMigraDocTable.AddColumn(Unit.FromCentimeter(8));
                AMigraDocTable.AddColumn(Unit.FromCentimeter(12.3));
                row = AMigraDocTable.AddRow();
                // The bare 15 converts to 15 pt of bottom padding for the table's cells, which
                // leaves space before the harmonics table.
                AMigraDocTable.BottomPadding = 15;


                // For other meter types column 0 stays empty, and the type caption still lands on
                // the right in column 1.
                if (AObjCfgData.FObjMasterConfig.DLMSMeterType == 4)
                {
                    cell = row.Cells[0];
                    cell.Format.Font.Size = 10;
                    cell.Format.Font.Bold = true;
                    cell.Format.Font.Name = "Arial";
                    // The stamp includes milliseconds (.fff), unlike the seconds-only time in the
                    // main table. A null resource caption concatenates as empty text and leaves
                    // just the leading space.
                    cell.AddParagraph(this.printReadingPath.GetString("InstantDateTimeStamp") + " " + ADLMSReadingData.FObjDLMSMasterData.FObjHarmonicsDataDTO.FHarmonicsData.DateTimeStamp.ToString("dd-MMM-yyyy HH:mm:ss.fff"));
                }
                cell = row.Cells[1];
                cell.Format.Font.Size = 10;
                cell.Format.Font.Bold = true;
                cell.Format.Font.Name = "Arial";
                cell.Format.Alignment = ParagraphAlignment.Right;

                // The regex inserts a space before every capital letter that is not at the start
                // of a word, so a name such as PartOne becomes Part One. If dropname matches no
                // enum member, its number prints instead, because Enum.ToString falls back to the
                // numeric value.
                string Sections = Regex.Replace(((DLMS_GlobalDeclaration.Session)(dropname)).ToString(), "(\\B[A-Z])", " $1");
                cell.AddParagraph(this.printReadingPath.GetString("InstantHarmonics").ToString() + Sections);
            }
            catch (Exception ex)
            {
                Logger.Log("PrintInstantaneousEnableData", "createsectionforDateHarmonics " + ex.Message);
            }
        }

        /// <summary>
        /// Adds the vector-diagram page: a header with its page break, then the captured image. No
        /// reading data is passed in; the picture comes entirely from the screen capture in
        /// CreateSectionHeaderForDiagram.
        /// </summary>
        private void PrintVectorDiagram(Section section)
        {
            CreateSectionHeaderforReading(this.printReadingPath.GetString("readingVector").ToString(), section);
            CreateSectionHeaderForDiagram(section);
        }

        /// <summary>
        /// The folder is created only when it is missing. Directory.CreateDirectory also creates
        /// any missing parent folders in the path.
        /// </summary>
        private void CreateDirectory(string path)
        {
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
        }

        /// <summary>
        /// Captures a region of the screen as a bitmap and saves it as a JPEG in a Temp folder
        /// under the common application data folder. It then places that file in a one-column, 20
        /// cm table. The file name is fixed, so each call overwrites the image left by the previous
        /// report.
        /// </summary>
        private void CreateSectionHeaderForDiagram(Section section)
        {
            try
            {
                section.AddParagraph();
                Table AMigraDocTable = section.AddTable();
                AMigraDocTable.AddColumn(Unit.FromCentimeter(20));
                // The capture copies from screen point (830, 524), which has to be where the
                // vector diagram sits on the primary screen. Only the 450 x 430 pixels that fit in
                // the bitmap are copied (a region running past the screen edge fails under Mono).
                Bitmap bitmap = new Bitmap(450, 430, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                Rectangle bounds = Screen.AllScreens[0].Bounds;
                Graphics.FromImage(bitmap).CopyFromScreen(830, 524, 0, 0, bitmap.Size);
                // The path is built with backslash separators, and the folder is created if absent
                // before the file is opened.
                string tmpPath = Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + "\\ConfigView\\Temp";
                CreateDirectory(tmpPath);
                tmpPath = tmpPath + "\\VectorDiagram.jpg";
                using (MemoryStream memory = new MemoryStream())
                {
                    // FileMode.Create truncates any existing VectorDiagram.jpg. The JPEG is
                    // encoded into memory first and then written to the file in one call.
                    using (FileStream fs = new FileStream(tmpPath, FileMode.Create, FileAccess.ReadWrite))
                    {
                        bitmap.Save(memory, System.Drawing.Imaging.ImageFormat.Jpeg);

                        // ToArray copies the whole encoded image whatever the stream position, so
                        // the file receives exactly the JPEG bytes.
                        byte[] bytes = memory.ToArray();
                        fs.Write(bytes, 0, bytes.Length);
                    }
                }

                // Adding a Row
                row = AMigraDocTable.AddRow();
                // The image goes inside a centred paragraph in the table's only cell, so it sits
                // centred in the 20 cm column.
                Paragraph paragraph = row.Cells[0].AddParagraph();
                paragraph.Format.Alignment = ParagraphAlignment.Center;
                // MigraDoc keeps only the path, and the image is read when the document is
                // rendered. The file therefore has to remain on disk after this method returns.
                // MigraDocCore reads image files through the image source PdfSharpCore gives.
                if (ImageSource.ImageSourceImpl == null)
                    ImageSource.ImageSourceImpl = new PdfSharpCore.Utils.ImageSharpImageSource<SixLabors.ImageSharp.PixelFormats.Rgba32>();
                paragraph.AddImage(ImageSource.FromFile(tmpPath));
            }
            catch (Exception ex)
            {
                // A failed capture or write is logged, and the page then keeps its header but has
                // no picture.
                Logger.Log("PrintInstantaneousEnableData", "CreateTableForInstantaneousSection " + ex.Message);
            }

        }

        #endregion

        #region IPrintReadingConfiguration Members

        /// <summary>
        /// Runs the three printing steps on the same section in a fixed order: the instantaneous
        /// table, then the vector-diagram page, then the harmonics page. The diagram and harmonics
        /// steps each open a new page with their own header.
        /// </summary>
        void IPrintReadingConfiguration.PrintDLMSReadingData(DLMS_ReadingMasterData ADLMSReadingData, Cfg_ConfigurationData AObjCfgData,
            int sessionID, Section section, int dropname, string AfilePath)
        {
            try
            {

                // Each step catches most of its own exceptions, so a failure in the table still
                // lets the diagram and harmonics pages print. This outer catch sees only errors
                // thrown outside those inner blocks, such as a resource lookup failing in
                // PrintVectorDiagram.
                PrintInstantaneousReading(ADLMSReadingData, AObjCfgData, section);
                PrintVectorDiagram(section);
                PrintHarmonicsData(ADLMSReadingData, AObjCfgData, section, dropname);


            }
            catch (Exception ex)
            {
                Logger.Log("PrintInstantaneousReadingData ", "PrintData :" + ex.Message);
            }
        }

        #endregion
    }
}
