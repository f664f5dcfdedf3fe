/*
 * Renders the billing readings held in a DLMS_ReadingMasterData into a MigraDoc section as
 * captions and bordered tables, in a fixed order: billing dates, main energy, main energy maximum
 * demand, time-of-use energy and time-of-use maximum demand. The interface entry point hands the
 * caller's section to PrintbillingValues, which appends everything directly to it, so content
 * appears in the order it is added. Captions and column headers are looked up through a
 * ResourceManager, and SetProperty and setColor give cells their font and alternating shading.
 * Energy tables are split into blocks of up to seven value columns, and a legend table maps P1..Pn
 * labels to each parameter's description and unit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using JalveLio.Interface;
using VelriNex;
using SEMDLMSReading;
using SEMDLMSReading.DTO.Reading;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using System.Globalization;
using System.Resources;
using System.Reflection;
using ZalviLin;
using Spark.Extensions;

namespace JalveLio.Reading
{
    /// <summary>
    /// Implements IPrintReadingConfiguration through an explicit interface member, so the print
    /// entry point can only be called through an interface reference. The class holds no fields, so
    /// each call builds its output from its arguments alone.
    /// </summary>
    public class PrintBillingReadingData : IPrintReadingConfiguration
    {
        /// <summary>
        /// Applies the common cell style: top vertical alignment, Arial at the given size (9 unless
        /// stated), and bold for header cells. Any exception is logged and swallowed, so a styling
        /// failure leaves the cell unstyled and lets the table build continue.
        /// </summary>
        private void SetProperty(ref Cell cell, bool isHeaderColumn = false, int fontsize = 9)
        {
            try
            {
                cell.VerticalAlignment = VerticalAlignment.Top;
                cell.Format.Font.Size = fontsize;
                cell.Format.Font.Name = "Arial";
                if (isHeaderColumn == true)
                {
                    cell.Format.Font.Bold = true;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PrintBillingReadingData", "SetProperty " + ex.Message);
            }
        }
        #region Setcolor
        /// <summary>
        /// Shades a data cell light yellow when its row sits at an odd index in its table. Every
        /// table here adds its header row first, at index 0, so the first data row (index 1) is
        /// shaded, the second is not, and so on. Header cells are never passed here. Only the cell
        /// passed in is shaded, so callers call this once for each cell in a row.
        /// </summary>
        private void setColor(Row row, ref Cell cell, Table table)
        {
            try
            {
                //Color Alternative Line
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
        /// <summary>
        /// Turns a history number into a period label: 1 maps to the current label, and any other
        /// number n becomes the history label followed by a space and n - 1. For keys 1, 2 and 3
        /// the labels are the current label, then the history label plus " 1", then the history
        /// label plus " 2".
        /// </summary>
        private string GetHistoryPeriodString(int historyNo, string current, string history)
        {
            string FStrHistory = string.Empty;

            if (historyNo == 1)
            {
                FStrHistory = current;
            }
            else
            {
                FStrHistory = history + " " + (historyNo - 1).ToString();
            }

            return FStrHistory;
        }

        /// <summary>
        /// Appends the whole billing report to the section, reading five dictionaries from
        /// FobjBillingMasterDTO in turn. The locals row, cell, TotalParams, fromIndex, prevIndex
        /// and done are shared by all the blocks, so each block sets them before it uses them. An
        /// exception here escapes to the interface method, and whatever was already appended stays
        /// in the section.
        /// </summary>
        private void PrintbillingValues(DLMS_ReadingMasterData ADLMSReadingData, VelriNex.Cfg_ConfigurationData AObjCfgData, Section section)
        {
            PrintUtility _ObjPrintUtility = new PrintUtility();
            // The resource set is found by base name in the assembly loaded as "JalveLio". If it
            // cannot be found, the first GetString call throws MissingManifestResourceException,
            // which stops the report before any table is built.
            ResourceManager rm = new ResourceManager("JalveLio.Resources.PrintConfigResource", System.Reflection.Assembly.Load("JalveLio"));
            Paragraph MaindataCaption = section.AddParagraph();
            MaindataCaption.Format.Alignment = ParagraphAlignment.Left;
            MaindataCaption.Format.Font.Size = 13;
            MaindataCaption.AddFormattedText(rm.GetString("BillingDate"), TextFormat.Bold);

            // Empty paragraphs throughout the method add vertical space between captions and
            // tables.
            section.AddParagraph();
            #region Valuelist Table Values
            Row row;
            Cell cell;
            Table BillingDateHistoryTable = section.AddTable();
            BillingDateHistoryTable.Borders.Width = 0.6;
            BillingDateHistoryTable.Rows.Alignment = RowAlignment.Center;

            // Three 6.8 cm columns give a 20.4 cm table, the same total width the maximum demand
            // tables get from 9 + 6 + 5.4 cm.
            for (int i = 0; i < 3; i++)
            {
                BillingDateHistoryTable.AddColumn(Unit.FromCentimeter(6.8)).Format.Alignment = ParagraphAlignment.Left;
            }

            // The header row is added first so that it takes row index 0. This keeps setColor from
            // shading it and starts the shading on the first data row.
            row = BillingDateHistoryTable.AddRow();
            row.Height = "0.5cm";
            cell = row.Cells[0];
            SetProperty(ref cell, true);
            cell.AddParagraph(rm.GetString("Period"));

            cell = row.Cells[1];
            SetProperty(ref cell, true);
            cell.AddParagraph(rm.GetString("Rs_BillingDate"));

            cell = row.Cells[2];
            SetProperty(ref cell, true);
            cell.AddParagraph(rm.GetString("CauseOfBilling"));

            // Adds one row for each billing history entry. Entries are read by position with
            // ElementAt, so rows follow the dictionary's enumeration order, not a sort on the key.
            // An empty dictionary leaves only the header row.
            for (int countOfBillingDates = 0; countOfBillingDates < ADLMSReadingData.FObjDLMSMasterData.FobjBillingMasterDTO.dto_billingDates.dicHistoryToBillingDates.Count; countOfBillingDates++)
            {
                var eachPair = ADLMSReadingData.FObjDLMSMasterData.FobjBillingMasterDTO.dto_billingDates.dicHistoryToBillingDates.ElementAt(countOfBillingDates);
                
                row = BillingDateHistoryTable.AddRow();
                row.Height = "0.5cm";
                cell = row.Cells[0];
                SetProperty(ref cell);
                cell.AddParagraph(GetHistoryPeriodString(eachPair.Key, rm.GetString("sCurrent"), rm.GetString("sHistory")));
                setColor(row, ref cell, BillingDateHistoryTable);

                cell = row.Cells[1];
                SetProperty(ref cell);
                // The month abbreviation in this date format comes from the current culture.
                cell.AddParagraph(eachPair.Value.billingDate.ToString("dd-MMM-yyyy HH:mm:ss"));
                setColor(row, ref cell, BillingDateHistoryTable);

                cell = row.Cells[2];
                SetProperty(ref cell);
                cell.AddParagraph(eachPair.Value.causeOfBilling);
                setColor(row, ref cell, BillingDateHistoryTable);
            }

            section.AddParagraph();
            #endregion


            Paragraph Caption = section.AddParagraph();
            Caption.Format.Alignment = ParagraphAlignment.Left;
            Caption.Format.Font.Size = 13;
            Caption.AddFormattedText(rm.GetString("MainEnergy"), TextFormat.Bold);

            section.AddParagraph();
            string Parameter = string.Empty;
            string param = string.Empty;
            string unit = string.Empty;
            string ParameterValue = string.Empty;

            int TotalParams = 0;
            int fromIndex = 7;
            int prevIndex = 0;
            bool done = false;
            // The whole main energy block, legend and value tables alike, is skipped when there is
            // no history, but the caption above is still printed.
            if (ADLMSReadingData.FObjDLMSMasterData.FobjBillingMasterDTO.dto_billingMainEnergy.dicMainEnergyHistoryToEnergyParam.Count > 0)
            {
                var PairCollection = ADLMSReadingData.FObjDLMSMasterData.FobjBillingMasterDTO.dto_billingMainEnergy.dicMainEnergyHistoryToEnergyParam.ElementAt(0);
                // The parameter count comes from the first history only. Every later history is
                // read at the same positions, so each must hold at least this many registers;
                // otherwise ElementAt throws and the report stops there.
                TotalParams = PairCollection.Value.dicRegisterData.Count;
                #region New Logic
                // Borderless legend table that pairs each P label with its description. It holds
                // two parameters per row in a 1 / 9.3 / 1 / 9.3 cm layout.
                Table P1ToPnParams = section.AddTable();

                P1ToPnParams.AddColumn(Unit.FromCentimeter(1)).Format.Alignment = ParagraphAlignment.Left;
                P1ToPnParams.AddColumn(Unit.FromCentimeter(9.3)).Format.Alignment = ParagraphAlignment.Left;
                P1ToPnParams.AddColumn(Unit.FromCentimeter(1)).Format.Alignment = ParagraphAlignment.Left;
                P1ToPnParams.AddColumn(Unit.FromCentimeter(9.3)).Format.Alignment = ParagraphAlignment.Left;
                // Steps by two, putting parameter loop in the left pair of cells and loop + 1 in
                // the right pair. With five parameters the rows are P1/P2, P3/P4 and P5 alone, and
                // the right cells of the last row stay empty.
                for (int loop = 0; loop < TotalParams; loop += 2)
                {
                    PairCollection = ADLMSReadingData.FObjDLMSMasterData.FobjBillingMasterDTO.dto_billingMainEnergy.dicMainEnergyHistoryToEnergyParam.ElementAt(0);
                    var eachParmeter = PairCollection.Value.dicRegisterData.ElementAt(loop);
                    Parameter = eachParmeter.Value.ParamDescription;
                    unit = eachParmeter.Value.ParameterUnit;
                    // The unit label gets a "k" prefix, and the value tables below multiply each
                    // value by 0.001 to match it.
                    param = Parameter + " (k" + unit + ")";
                    row = P1ToPnParams.AddRow();

                    cell = row.Cells[0];
                    cell.AddParagraph("P" + (loop + 1) + " : ");

                    cell = row.Cells[1];
                    cell.AddParagraph(param);

                    if (loop + 1 < TotalParams)
                    {
                        PairCollection = ADLMSReadingData.FObjDLMSMasterData.FobjBillingMasterDTO.dto_billingMainEnergy.dicMainEnergyHistoryToEnergyParam.ElementAt(0);
                        var eachParmeter1 = PairCollection.Value.dicRegisterData.ElementAt(loop + 1);
                        Parameter = eachParmeter1.Value.ParamDescription;
                        unit = eachParmeter1.Value.ParameterUnit;
                        param = Parameter + " (k" + unit + ")";
                        cell = row.Cells[2];
                        cell.AddParagraph("P" + (loop + 2) + " : ");

                        cell = row.Cells[3];
                        cell.AddParagraph(param);
                    }

                }
                section.AddParagraph();

                // Splits the parameters into tables of at most seven value columns. prevIndex is
                // the inclusive start of each window and fromIndex its exclusive end. For 16
                // parameters the passes cover 0-7, 7-14 and 14-16, with the last end clamped to
                // TotalParams. For exactly 14 parameters the second pass reaches the clamp and
                // ends, so no empty table is added.
                while (!done)
                {
                    // The end is clamped and done is set before the table is built, so the final,
                    // possibly shorter, chunk is still printed in this same pass. With zero
                    // parameters a single table is built that holds only the period column.
                    if (fromIndex >= TotalParams)
                    {
                        fromIndex = TotalParams;
                        done = true;
                    }
                    Table P1ToPnTable = section.AddTable();
                    P1ToPnTable.Borders.Width = 0.6;
                    // A 1.8 cm period column plus seven 2.67 cm columns gives about 20.49 cm at
                    // full width.
                    P1ToPnTable.AddColumn(Unit.FromCentimeter(1.8)).Format.Alignment = ParagraphAlignment.Left;
                    for (int count = 0; count < (fromIndex - prevIndex); count++)
                    {
                        P1ToPnTable.AddColumn(Unit.FromCentimeter(2.67)).Format.Alignment = ParagraphAlignment.Left;
                    }

                    row = P1ToPnTable.AddRow();
                    row.Height = "0.5cm";
                    cell = row.Cells[0];
                    SetProperty(ref cell, true);
                    cell.AddParagraph(rm.GetString("Period"));

                    for (int column = 1; column <= (fromIndex - prevIndex); column++)
                    {
                        cell = row.Cells[column];
                        SetProperty(ref cell, true);
                        // Header labels use absolute numbers, so the second chunk starts at P8,
                        // matching the legend.
                        cell.AddParagraph("P" + (column + prevIndex));
                    }

                    // Adds one row for each history. The period label comes from the key, not from
                    // the row's position.
                    foreach (KeyValuePair<int, DLMS_RegisterCollection> EachHistoryCollection in ADLMSReadingData.FObjDLMSMasterData.FobjBillingMasterDTO.dto_billingMainEnergy.dicMainEnergyHistoryToEnergyParam)
                    {
                        row = P1ToPnTable.AddRow();
                        row.Height = "0.5cm";
                        cell = row.Cells[0];
                        SetProperty(ref cell);
                        cell.AddParagraph(GetHistoryPeriodString(EachHistoryCollection.Key, rm.GetString("sCurrent"), rm.GetString("sHistory")));
                        setColor(row, ref cell, P1ToPnTable);

                        int columnIndex = 1;
                        for (int count = prevIndex; count < fromIndex; count++)
                        {
                            // Each value is taken by position in that history's register
                            // dictionary, so the Pn column shows whatever register sits at
                            // position n - 1.
                            var eachValue = EachHistoryCollection.Value.dicRegisterData.ElementAt(count);

                            cell = row.Cells[columnIndex];
                            SetProperty(ref cell);
                            // The raw value is parsed with the invariant culture, scaled by 0.001
                            // and rounded to two places, so "123456.7" becomes 123.46.
                            // Convert.ToString then prints it in the current culture. A value that
                            // does not parse throws FormatException and ends the report.
                            cell.AddParagraph(Convert.ToString(Math.Round(Convert.ToDouble(eachValue.Value.ParameterValue, CultureInfo.InvariantCulture) * 0.001, 2)));
                            setColor(row, ref cell, P1ToPnTable);
                            columnIndex++;
                        }
                    }
                    // Moves the window forward by seven for the next chunk.
                    prevIndex = fromIndex;
                    fromIndex = fromIndex + 7;
                    section.AddParagraph();
                }
                #endregion
            }

            // The maximum demand caption is always printed. When its dictionary is empty, no
            // period heading or table follows it.
            Paragraph Caption1 = section.AddParagraph();
            Caption1.Format.Alignment = ParagraphAlignment.Left;
            Caption1.Format.Font.Size = 13;
            Caption1.AddFormattedText(rm.GetString("MainenergyMD"), TextFormat.Bold);

            // The multiplier is fetched once and reused by both the main energy and the
            // time-of-use maximum demand tables.
            double unitMultiplier = DLMSReadingConstants.GetUnitsMultiplier(ZalviLin.DLMSReadingConstants.ParamType.pEnergy);

            string value = string.Empty;

            // Each history gets its own bold period heading and its own three-column table of
            // description, value and event time. This block has no legend and no chunking, so the
            // number of registers can differ between histories.
            foreach (KeyValuePair<int, DLMS_RegisterCollection> EachHistroy in ADLMSReadingData.FObjDLMSMasterData.FobjBillingMasterDTO.dto_billingMDMainEnergy.dicMDMain_HistoryToEnergyParam)
            {
                section.AddParagraph();

                Paragraph PeriodValue = section.AddParagraph();
                PeriodValue.Format.Alignment = ParagraphAlignment.Left;
                PeriodValue.Format.Font.Size = 10;
                PeriodValue.AddFormattedText(GetHistoryPeriodString(EachHistroy.Key, rm.GetString("sCurrent"), rm.GetString("sHistory")), TextFormat.Bold);

                section.AddParagraph();

                Table Mainenergy_MDTable = section.AddTable();
                Mainenergy_MDTable.Borders.Width = 0.6;
                Mainenergy_MDTable.Rows.Alignment = RowAlignment.Center;

                Mainenergy_MDTable.AddColumn(Unit.FromCentimeter(9)).Format.Alignment = ParagraphAlignment.Left;
                Mainenergy_MDTable.AddColumn(Unit.FromCentimeter(6)).Format.Alignment = ParagraphAlignment.Left;
                Mainenergy_MDTable.AddColumn(Unit.FromCentimeter(5.4)).Format.Alignment = ParagraphAlignment.Left;

                row = Mainenergy_MDTable.AddRow();
                row.Height = "0.5cm";
                cell = row.Cells[0];
                SetProperty(ref cell, true);
                cell.AddParagraph(rm.GetString("EnergyParameterName"));

                cell = row.Cells[1];
                SetProperty(ref cell, true);
                cell.AddParagraph(rm.GetString("ReadingEnergyValue"));

                cell = row.Cells[2];
                SetProperty(ref cell, true);
                cell.AddParagraph(rm.GetString("readingEventDateTime"));

                foreach (KeyValuePair<int, DLMS_RegisterDataParam> EachRegister in EachHistroy.Value.dicRegisterData)
                {
                    row = Mainenergy_MDTable.AddRow();
                    row.Height = "0.5cm";

                    cell = row.Cells[0];
                    SetProperty(ref cell);
                    cell.AddParagraph(EachRegister.Value.ParamDescription);
                    setColor(row, ref cell, Mainenergy_MDTable);

                    cell = row.Cells[1];
                    SetProperty(ref cell);
                    // The parse here uses the invariant culture, like the tables above, but the
                    // scale comes from unitMultiplier rather than a fixed 0.001. The "#0.00"
                    // format keeps a leading zero and two decimals, so 0.5 prints as "0.50".
                    value = (Math.Round(Convert.ToDouble(EachRegister.Value.ParameterValue, CultureInfo.InvariantCulture) * unitMultiplier, 6)).ToString("#0.00") + " k" + EachRegister.Value.ParameterUnit;
                    cell.AddParagraph(value);
                    setColor(row, ref cell, Mainenergy_MDTable);

                    cell = row.Cells[2];
                    SetProperty(ref cell);
                    // A register without a timestamp gets an empty paragraph in the time column
                    // instead of a formatted date.
                    if (EachRegister.Value.dateTime.HasValue == false)
                    {
                        cell.AddParagraph("");
                    }
                    else
                    {
                        cell.AddParagraph(EachRegister.Value.dateTime.Value.ToString("dd-MMM-yyyy HH:mm:ss"));
                    }
                    setColor(row, ref cell, Mainenergy_MDTable);
                }
            }

            section.AddParagraph();

            Paragraph Caption2 = section.AddParagraph();
            Caption2.Format.Alignment = ParagraphAlignment.Left;
            Caption2.Format.Font.Size = 13;
            Caption2.AddFormattedText(rm.GetString("TOUE"), TextFormat.Bold);
            section.AddParagraph();

            // Both counts are checked before ElementAt(0) is used on the outer and inner
            // dictionaries, because ElementAt throws on an empty sequence.
            if (ADLMSReadingData.FObjDLMSMasterData.FobjBillingMasterDTO.dto_billingTODEnergy.dicTOD_HistoryToTODEnergy.Count > 0)
            {
                if (ADLMSReadingData.FObjDLMSMasterData.FobjBillingMasterDTO.dto_billingTODEnergy.dicTOD_HistoryToTODEnergy.ElementAt(0).Value.dicTodToRegisterColl.Count > 0)
                {

                    var registerCollection = ADLMSReadingData.FObjDLMSMasterData.FobjBillingMasterDTO.dto_billingTODEnergy.dicTOD_HistoryToTODEnergy.ElementAt(0).Value.dicTodToRegisterColl.ElementAt(0);
                    // TotalParams is overwritten here with the register count of the first TOU of
                    // the first history. That count drives the legend and every chunk for every
                    // history and TOU.
                    TotalParams = registerCollection.Value.dicRegisterData.Count();
                    #region New Logic
                    Table P1ToPnParams = section.AddTable();
                    P1ToPnParams.AddColumn(Unit.FromCentimeter(1)).Format.Alignment = ParagraphAlignment.Left;
                    P1ToPnParams.AddColumn(Unit.FromCentimeter(9.3)).Format.Alignment = ParagraphAlignment.Left;
                    P1ToPnParams.AddColumn(Unit.FromCentimeter(1)).Format.Alignment = ParagraphAlignment.Left;
                    P1ToPnParams.AddColumn(Unit.FromCentimeter(9.3)).Format.Alignment = ParagraphAlignment.Left;
                    for (int loop = 0; loop < TotalParams; loop += 2)
                    {
                        // The legend is built the same way as the main energy one, but only from
                        // the first history's first TOU.
                        registerCollection = ADLMSReadingData.FObjDLMSMasterData.FobjBillingMasterDTO.dto_billingTODEnergy.dicTOD_HistoryToTODEnergy.ElementAt(0).Value.dicTodToRegisterColl.ElementAt(0);
                        var eachParmeter = registerCollection.Value.dicRegisterData.ElementAt(loop);
                        Parameter = eachParmeter.Value.ParamDescription;
                        unit = eachParmeter.Value.ParameterUnit;
                        param = Parameter + " (k" + unit + ")";
                        row = P1ToPnParams.AddRow();

                        cell = row.Cells[0];
                        cell.AddParagraph("P" + (loop + 1) + " : ");

                        cell = row.Cells[1];
                        cell.AddParagraph(param);

                        if (loop + 1 < TotalParams)
                        {
                            cell = row.Cells[2];
                            cell.AddParagraph("P" + (loop + 2) + " : ");

                            cell = row.Cells[3];
                            registerCollection = ADLMSReadingData.FObjDLMSMasterData.FobjBillingMasterDTO.dto_billingTODEnergy.dicTOD_HistoryToTODEnergy.ElementAt(0).Value.dicTodToRegisterColl.ElementAt(0);
                            var eachParameter1 = registerCollection.Value.dicRegisterData.ElementAt(loop + 1);
                            Parameter = eachParameter1.Value.ParamDescription;
                            unit = eachParameter1.Value.ParameterUnit;
                            param = Parameter + " (k" + unit + ")";
                            cell.AddParagraph(param);
                        }

                    }
                    section.AddParagraph();

                    // Unlike the main energy block, each history gets its own heading and its own
                    // set of chunked tables, with one row for each TOU rather than one for each
                    // history.
                    foreach (KeyValuePair<int, DLMS_Billing_TODWiseDTO> EachHistory in ADLMSReadingData.FObjDLMSMasterData.FobjBillingMasterDTO.dto_billingTODEnergy.dicTOD_HistoryToTODEnergy)
                    {
                        Paragraph PeriodValue = section.AddParagraph();
                        PeriodValue.Format.Alignment = ParagraphAlignment.Left;
                        PeriodValue.Format.Font.Size = 10;
                        PeriodValue.AddFormattedText(GetHistoryPeriodString(EachHistory.Key, rm.GetString("sCurrent"), rm.GetString("sHistory")), TextFormat.Bold);

                        section.AddParagraph();
                        // The window variables are reset for each history, because the inner loop
                        // leaves them at the final state of the previous history.
                        fromIndex = 7;
                        prevIndex = 0;
                        done = false;
                        while (!done)
                        {
                            if (fromIndex >= TotalParams)
                            {
                                fromIndex = TotalParams;
                                done = true;
                            }
                            Table P1ToPnTable = section.AddTable();
                            P1ToPnTable.Borders.Width = 0.6;
                            // A 1.5 cm TOU column plus seven 2.7 cm columns gives 20.4 cm at full
                            // width.
                            P1ToPnTable.AddColumn(Unit.FromCentimeter(1.5)).Format.Alignment = ParagraphAlignment.Left;
                            for (int count = 0; count < (fromIndex - prevIndex); count++)
                            {
                                P1ToPnTable.AddColumn(Unit.FromCentimeter(2.7)).Format.Alignment = ParagraphAlignment.Left;
                            }

                            row = P1ToPnTable.AddRow();
                            row.Height = "0.5cm";
                            cell = row.Cells[0];
                            SetProperty(ref cell, true);
                            cell.AddParagraph(rm.GetString("TimeOfUse"));

                            for (int column = 1; column <= (fromIndex - prevIndex); column++)
                            {
                                cell = row.Cells[column];
                                SetProperty(ref cell, true);
                                cell.AddParagraph("P" + (column + prevIndex));
                            }
                            foreach (KeyValuePair<int, DLMS_RegisterCollection> EachHistoryCollection in EachHistory.Value.dicTodToRegisterColl)
                            {
                                row = P1ToPnTable.AddRow();
                                row.Height = "0.5cm";
                                cell = row.Cells[0];
                                SetProperty(ref cell);
                                // The row label is "TOU" followed directly by the TOU key with no
                                // space, unlike the "TOU " heading in the maximum demand block
                                // below.
                                cell.AddParagraph("TOU" + EachHistoryCollection.Key);
                                setColor(row, ref cell, P1ToPnTable);
                                int columnIndex = 1;
                                for (int count = prevIndex; count < fromIndex; count++)
                                {
                                    // Each TOU must hold at least TotalParams registers for this
                                    // positional read to succeed.
                                    var eachValue = EachHistoryCollection.Value.dicRegisterData.ElementAt(count);

                                    cell = row.Cells[columnIndex];
                                    SetProperty(ref cell);
                                    cell.AddParagraph(Convert.ToString(Math.Round(Convert.ToDouble(eachValue.Value.ParameterValue, CultureInfo.InvariantCulture) * 0.001, 2)));
                                    setColor(row, ref cell, P1ToPnTable);
                                    columnIndex++;
                                }
                            }
                            prevIndex = fromIndex;
                            fromIndex = fromIndex + 7;

                            // A 5-point paragraph holding a single line break adds a small gap
                            // after each chunk table, before the usual empty paragraph.
                            Paragraph empty1 = section.AddParagraph();
                            empty1.Format.Alignment = ParagraphAlignment.Left;
                            empty1.Format.Font.Size = 5;
                            empty1.AddFormattedText("\n", TextFormat.Bold);

                            section.AddParagraph();
                        }
                    }

                    #endregion
                }
            }

            Paragraph Caption3 = section.AddParagraph();
            Caption3.Format.Alignment = ParagraphAlignment.Left;
            Caption3.Format.Font.Size = 13;
            Caption3.AddFormattedText(rm.GetString("TOUMD"), TextFormat.Bold);

            // Time-of-use maximum demand is nested two levels deep: a bold period heading for each
            // history, then a "TOU n" heading and a three-column table for each TOU. An empty
            // outer dictionary leaves only the caption.
            foreach (KeyValuePair<int, DLMS_Billing_MD_TODWiseChildDTO> EachHistory in ADLMSReadingData.FObjDLMSMasterData.FobjBillingMasterDTO.dto_billingMDTODEnergy.dicMDTOD_HistoryToTODEnergy)
            {
                section.AddParagraph();

                Paragraph PeriodValue = section.AddParagraph();
                PeriodValue.Format.Alignment = ParagraphAlignment.Left;
                PeriodValue.Format.Font.Size = 10;
                PeriodValue.AddFormattedText(GetHistoryPeriodString(EachHistory.Key, rm.GetString("sCurrent"), rm.GetString("sHistory")), TextFormat.Bold);

                foreach (KeyValuePair<int, DLMS_RegisterCollection> EachHistoryCollection in EachHistory.Value.dicTODNo_To_Energies)
                {
                    section.AddParagraph();

                    Paragraph TOU_Value = section.AddParagraph();
                    TOU_Value.Format.Alignment = ParagraphAlignment.Left;
                    TOU_Value.Format.Font.Size = 10;
                    TOU_Value.AddFormattedText("TOU " + EachHistoryCollection.Key, TextFormat.Bold);

                    section.AddParagraph();

                    Table TableTOU_MD = section.AddTable();
                    TableTOU_MD.Borders.Width = 0.6;
                    TableTOU_MD.Rows.Alignment = RowAlignment.Center;

                    // Uses the same 9 / 6 / 5.4 cm layout and the same headers as the main energy
                    // maximum demand table.
                    TableTOU_MD.AddColumn(Unit.FromCentimeter(9)).Format.Alignment = ParagraphAlignment.Left;
                    TableTOU_MD.AddColumn(Unit.FromCentimeter(6)).Format.Alignment = ParagraphAlignment.Left;
                    TableTOU_MD.AddColumn(Unit.FromCentimeter(5.4)).Format.Alignment = ParagraphAlignment.Left;

                    row = TableTOU_MD.AddRow();
                    row.Height = "0.5cm";
                    cell = row.Cells[0];
                    SetProperty(ref cell, true);
                    cell.AddParagraph(rm.GetString("EnergyParameterName"));

                    cell = row.Cells[1];
                    SetProperty(ref cell, true);
                    cell.AddParagraph(rm.GetString("ReadingEnergyValue"));

                    cell = row.Cells[2];
                    SetProperty(ref cell, true);
                    cell.AddParagraph(rm.GetString("readingEventDateTime"));

                    foreach (KeyValuePair<int, DLMS_RegisterDataParam> EachRegister in EachHistoryCollection.Value.dicRegisterData)
                    {
                        row = TableTOU_MD.AddRow();
                        row.Height = "0.5cm";

                        cell = row.Cells[0];
                        SetProperty(ref cell);
                        cell.AddParagraph(EachRegister.Value.ParamDescription);
                        setColor(row, ref cell, TableTOU_MD);

                        cell = row.Cells[1];
                        SetProperty(ref cell);
                        // This uses the same invariant-culture parse and unitMultiplier scaling as
                        // the maximum demand table, so both demand sections format values the same
                        // way.
                        value = (Math.Round(Convert.ToDouble(EachRegister.Value.ParameterValue, CultureInfo.InvariantCulture) * unitMultiplier, 6)).ToString("#0.00") + " k" + EachRegister.Value.ParameterUnit;
                        cell.AddParagraph(value);
                        setColor(row, ref cell, TableTOU_MD);

                        cell = row.Cells[2];
                        SetProperty(ref cell);
                        if (EachRegister.Value.dateTime.HasValue == false)
                        {
                            cell.AddParagraph("");
                        }
                        else
                        {
                            cell.AddParagraph(EachRegister.Value.dateTime.Value.ToString("dd-MMM-yyyy HH:mm:ss"));
                        }
                        setColor(row, ref cell, TableTOU_MD);
                    }
                }
            }
        }
        #endregion

        #region Interface members

        /// <summary>
        /// Delegates to PrintbillingValues and catches any exception, logging its message, so a
        /// failure anywhere in the report does not reach the caller. Tables and paragraphs already
        /// appended stay in PDFSection.
        /// </summary>
        void IPrintReadingConfiguration.PrintDLMSReadingData(DLMS_ReadingMasterData ADLMSReadingData, Cfg_ConfigurationData AObjCfgData, int sessionID, Section PDFSection, int dropname, string AfilePath)
        {
            try
            {
                PrintbillingValues(ADLMSReadingData, AObjCfgData, PDFSection);
            }
            catch (Exception ex)
            {
                Logger.Log("PrintBillingReadingData", "PrintDLMSReadingData " + ex.Message);
            }
        }
        #endregion
    }
}
