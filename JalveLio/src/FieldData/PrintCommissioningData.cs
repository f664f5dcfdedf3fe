/*
 * Builds the commissioning section of a configuration printout as MigraDoc tables, reading
 * scaling, adjustment, correction and compensation values from a Cfg_ConfigurationData object.
 * Control enters through IPrintConfiguration.PrintData, which loads a dictionary of localized
 * labels and picks which section printers to call from the meter type and the option flags. Each
 * printer adds a grey sub-heading table, then a table from one of the CreateTable helpers, then
 * fills rows through the MakeDataRow helpers. The licence result held in _licenseInfo is set
 * inside PrintData, and it changes how the linear-adjustment and CT/VT correction sections are
 * labelled. Most printers catch and log their own exceptions, so one failing section stops only
 * the rest of that section.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VelriNex;
using ConfigurationData = VelriNex.ConfigurationData;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.Rendering;
using MigraDocCore.DocumentObjectModel.Shapes.Charts;
using JalnoDor;
using JalveLio.Interface;
using System.Globalization;
using System.Resources;
using System.Reflection;
using Spark.Extensions;
using ObteVan;
using ESL.Hawk;


namespace JalveLio.FieldData
{
    /// <summary>
    /// This class is used to print the read configuration details in a document.
    /// </summary>
    public class PrintCommissioningData : IPrintConfiguration
    {
        /// <summary>
        /// Product name passed to the desktop agent constructor when the _desktopAgent field is
        /// initialised.
        /// </summary>
        internal const string ProdName = "MCubed";
        //------Utility Function to create Format of Table start ---------

        /// <summary>
        /// To Create Sub Heading Table
        /// </summary>
        private void CreateSubHeadingTable(Section section, string Astr)
        {
            // The table is added to the section before the try block, so it stays in the document
            // even if formatting below throws.
            Table table = section.AddTable();
            try
            {
                // One 7 cm bordered column holding one shaded bold row, used as a sub-heading
                // before each block of data rows.
                table.Borders.Width = 0.5;
                Column column = table.AddColumn(Unit.FromCentimeter(7));
                column.Format.Alignment = ParagraphAlignment.Left;

                Row row = table.AddRow();
                row.Shading.Color = Colors.LightGray;
                Cell cell = row.Cells[0];
                cell.Format.Font.Bold = true;
                cell.AddParagraph(Astr);
            }
            catch (Exception ex)
            {
                // Failures are only logged, so the caller goes on adding content after a heading
                // that may be incomplete.
                Logger.Log("PrintCommissioningData", "CreateSubHeaderTable " + ex.Message);
            }
        }

        /// <summary>
        /// To create Scaling Table
        /// </summary>
        private Table CreateTableScaling(Section section)
        {
            // Two-column key/value table, 6 cm for the label and 2.1 cm for the value, 8.1 cm wide
            // in all; MakeDataRow writes into cells 0 and 1 of these tables.
            Table table = null;
            table = section.AddTable();
            table.Borders.Width = 0.75;
            Column column = table.AddColumn(Unit.FromCentimeter(6));
            column.Format.Alignment = ParagraphAlignment.Justify;
            table.AddColumn(Unit.FromCentimeter(2.1));
            column.Format.Alignment = ParagraphAlignment.Justify;
            return table;
        }

        //----------- ProQ Table Start

        /// <summary>
        /// To create Loadpointwith Ratio and Phase CT Table
        /// </summary>
        private Table CreateTableLoadpointwithRatioPhaseCT(Section section)
        {
            // Eight columns, 2.2 cm then seven of 2.1 cm, 16.9 cm in all, matching the eight cells
            // that MakeDataRowProQ fills for the CT load point rows.
            Table table = section.AddTable();
            table.Borders.Width = 0.75;

            Column column = table.AddColumn(Unit.FromCentimeter(2.2));
            column.Format.Alignment = ParagraphAlignment.Justify;
            table.AddColumn(Unit.FromCentimeter(2.1));
            column.Format.Alignment = ParagraphAlignment.Justify;
            table.AddColumn(Unit.FromCentimeter(2.1));
            column.Format.Alignment = ParagraphAlignment.Justify;
            table.AddColumn(Unit.FromCentimeter(2.1));
            column.Format.Alignment = ParagraphAlignment.Justify;
            table.AddColumn(Unit.FromCentimeter(2.1));
            column.Format.Alignment = ParagraphAlignment.Justify;
            table.AddColumn(Unit.FromCentimeter(2.1));
            column.Format.Alignment = ParagraphAlignment.Justify;
            table.AddColumn(Unit.FromCentimeter(2.1));
            column.Format.Alignment = ParagraphAlignment.Justify;
            table.AddColumn(Unit.FromCentimeter(2.1));
            column.Format.Alignment = ParagraphAlignment.Justify;
            return table;
        }

        /// <summary>
        /// To create Loadpointwith Ratio and Phase VT Table
        /// </summary>
        private Table CreateTableLoadpointwithRatioPhaseVT(Section section)
        {
            // Four columns, 2.8 cm then three of 2.1 cm, 9.1 cm in all, matching the four cells
            // that MakeDataRowProQVTHarmonics fills.
            Table table = section.AddTable();
            table.Borders.Width = 0.75;

            Column column = table.AddColumn(Unit.FromCentimeter(2.8));
            column.Format.Alignment = ParagraphAlignment.Justify;
            table.AddColumn(Unit.FromCentimeter(2.1));
            column.Format.Alignment = ParagraphAlignment.Justify;
            table.AddColumn(Unit.FromCentimeter(2.1));
            column.Format.Alignment = ParagraphAlignment.Justify;
            table.AddColumn(Unit.FromCentimeter(2.1));
            column.Format.Alignment = ParagraphAlignment.Justify;
            return table;
        }

        //------------ProQ End

        /// <summary>
        /// To make a single Row in Table
        /// </summary>
        private void MakeDataRow(Table table, string Akey, string AValue)
        {
            // The table must have at least two columns, as tables from CreateTableScaling do; any
            // exception while adding the row is logged and swallowed, so printing continues.
            try
            {
                // Each call appends one row at the end, so rows appear in the order the callers
                // make these calls.
                Row row1 = table.AddRow();
                row1.Cells[0].AddParagraph(Akey);
                row1.Cells[1].AddParagraph(AValue);
            }
            catch (Exception ex)
            {
                Logger.Log("PrintCommissioningData", "MakeDataRow" + ex.Message);
            }
        }

        /// <summary>
        /// To make a single Row in Table ProQ
        /// </summary>
        private void MakeDataRowProQ(Table table, string IbasicPercent, string IbasicAmpere, string Ratio1,
                                      string Phase1, string Ratio2, string Phase2, string Ratio3, string Phase3)
        {
            try
            {
                // Fills cells 0 to 7 in order: load percent, load amperes, then a ratio and phase
                // pair for each of the three phases; the table needs eight columns as made by
                // CreateTableLoadpointwithRatioPhaseCT.
                Row row1 = table.AddRow();
                row1.Cells[0].AddParagraph(IbasicPercent);
                row1.Cells[1].AddParagraph(IbasicAmpere);
                row1.Cells[2].AddParagraph(Ratio1);
                row1.Cells[3].AddParagraph(Phase1);
                row1.Cells[4].AddParagraph(Ratio2);
                row1.Cells[5].AddParagraph(Phase2);
                row1.Cells[6].AddParagraph(Ratio3);
                row1.Cells[7].AddParagraph(Phase3);
            }
            catch (Exception ex)
            {
                Logger.Log("PrintCommissioningData", "MakeDataRow" + ex.Message);
            }
        }

        /// <summary>
        /// To make a single Row in Table of ProQ VT Harmonics
        /// </summary>
        private void MakeDataRowProQVTHarmonics(Table table, string IbasicPercent, string Ratio1,string Ratio2, string Ratio3)
        {
            try
            {
                // Fills cells 0 to 3: the first column value and one ratio for each of the three
                // phases; the table needs four columns as made by
                // CreateTableLoadpointwithRatioPhaseVT.
                Row row1 = table.AddRow();
                row1.Cells[0].AddParagraph(IbasicPercent);
                row1.Cells[1].AddParagraph(Ratio1);
                row1.Cells[2].AddParagraph(Ratio2);
                row1.Cells[3].AddParagraph(Ratio3);
            }
            catch (Exception ex)
            {
                Logger.Log("PrintCommissioningData", "MakeDataRowProQVTHarmonics" + ex.Message);
            }
        }

 //---- Utility Function to create Format of Table End -------------

        private void PrintHeader(Cfg_ConfigurationData AObjCfgData,Section PDFSection)
        {
            try
            {
                // An empty paragraph is added first for spacing, then a second paragraph in the
                // Heading1 style carries the bold section name on a grey background.
                Paragraph paragraph = PDFSection.AddParagraph();
                paragraph = PDFSection.AddParagraph("", "Heading1");
                paragraph.Format.Shading.Color = Colors.LightGray;
                paragraph.Format.Alignment = ParagraphAlignment.Left;
                paragraph.AddFormattedText(AObjCfgData.FObjScalingInfo.FObjSectionInfo.FStructSectionName, TextFormat.Bold);
                PDFSection.AddParagraph();
            }
            catch (Exception ex)
            {
                Logger.Log("PrintCommissioningData", "PrintHeader :" + ex.Message);
            }
        }

        /// <summary>
        /// Created with the object and reused by every PrintData call on this instance; PrintData
        /// sets its methods to Restricted before each execution.
        /// </summary>
        private ESL.Hawk.DesktopAgent _desktopAgent = new ESL.Hawk.DesktopAgent(2, ProdName, ESL.Hawk.Modes.Production);
        /// <summary>
        /// Stays null until PrintData runs the desktop agent; PrintLinearInfo and
        /// PrintCTPTCorrectionInfo treat null the same as feature index 96 being off and print the
        /// localized labels.
        /// </summary>
        private ESL.Hawk.LicenseInfo _licenseInfo;
      
        private void PrintScalingInfo(Cfg_ConfigurationData AObjCfgData, Section section, Dictionary<string,string> commondicAttribute)
        {
            try
            {              
                // The whole section, the energy registers included, is printed only when the
                // scaling page flag is true; otherwise nothing is added here.
                if (AObjCfgData.FObjScalingInfo.FObjOptions.FIsScallingPageSupported == true)
                {
                    // The family type ID selects between two layouts; the ProQ layout takes its
                    // wire type names and labels from the resource dictionary, the other layout
                    // compares against fixed English strings.
                    if (AObjCfgData.FObjHeaderData.FFamilyTypeID == Convert.ToInt32(ZalviLin.ZalviLin.DeviceFamilyType.AnuAban))//ProQ
                        {
                         CreateSubHeadingTable(section, commondicAttribute["CommisioningMeasuring"].ToString());
                         section.AddParagraph();
                         Table table = CreateTableScaling(section);
                         // Every dictionary lookup throws KeyNotFoundException on a missing key,
                         // which goes to the catch below and ends this section at that row.
                         MakeDataRow(table, commondicAttribute["lblCurMeterType.Text"].ToString(), AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.MeterWireType);
                         MakeDataRow(table, commondicAttribute["lblNominalFrequencyProq.Text"].ToString(), AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.NominalFrequency.ToString());
                         // MeterWireType is compared with the localized wire type labels, so the
                         // stored value must equal the resource text exactly for a branch to
                         // match; a type matching neither HV/3P3W nor LV gets no voltage rows.
                         if (AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.MeterWireType == commondicAttribute["CommisioningHV"].ToString()
                         || AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.MeterWireType == commondicAttribute["Commisioning3P3W"].ToString())
                          {
                            // Voltages use the "0.0" format with the invariant culture, so 230
                            // prints as "230.0" with a dot in any locale, followed by the
                            // localized volt unit.
                            MakeDataRow(table, commondicAttribute["CommisioningPrimaryLV"].ToString(), AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltagePrimaryProq.ToString("0.0", CultureInfo.InvariantCulture.NumberFormat) + commondicAttribute["CommisioningUnitVolt"].ToString());
                            MakeDataRow(table, commondicAttribute["CommisioningSecondaryLV"].ToString(), AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltageSecondaryProq.ToString("0.0", CultureInfo.InvariantCulture.NumberFormat) + commondicAttribute["CommisioningUnitVolt"].ToString());
                          }
                         else if (AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.MeterWireType == commondicAttribute["CommisioningLV"].ToString())
                         {
                           // For LV wiring there is no primary phase-to-neutral value, so a dash
                           // placeholder is printed and only the secondary voltage is shown.
                           MakeDataRow(table, commondicAttribute["CommisioningPrimaryPtN"].ToString(), "---");
                           MakeDataRow(table, commondicAttribute["CommisioningsecondPtN"].ToString(), AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltageSecondaryProq.ToString("0.0", CultureInfo.InvariantCulture.NumberFormat) + commondicAttribute["CommisioningUnitVolt"].ToString());
                         }
                         // The current rows are printed for every wire type, after the voltage
                         // rows.
                         MakeDataRow(table, commondicAttribute["lblCurPrimaryCurrent.Text"].ToString(), AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentPrimaryProq.ToString("0.0", CultureInfo.InvariantCulture.NumberFormat) + commondicAttribute["CommisioningUnitAmp"].ToString());
                         MakeDataRow(table, commondicAttribute["lblCurSecondaryCurrent.Text"].ToString(), AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentSecondaryProq.ToString("0.0", CultureInfo.InvariantCulture.NumberFormat) + commondicAttribute["CommisioningUnitAmp"].ToString());
                         MakeDataRow(table, commondicAttribute["lblCurMaxCurrent.Text"].ToString(), AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentMaxProq.ToString("0.0", CultureInfo.InvariantCulture.NumberFormat) + commondicAttribute["CommisioningUnitAmp"].ToString());
                         // The nominal voltage row repeats the primary voltage, except for LV
                         // wiring where it shows the dash placeholder.
                         if (AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.MeterWireType == commondicAttribute["CommisioningLV"].ToString())
                         {
                            MakeDataRow(table, commondicAttribute["lblNominalvoltageproQ.Text"].ToString(), "---");
                         }
                         else
                         {
                            MakeDataRow(table, commondicAttribute["lblNominalvoltageproQ.Text"].ToString(), AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltagePrimaryProq.ToString("0.0", CultureInfo.InvariantCulture.NumberFormat) + commondicAttribute["CommisioningUnitVolt"].ToString());
                         }
                         // The nominal current row repeats the primary current value.
                         MakeDataRow(table, commondicAttribute["lblNominalcurrentProQ.Text"].ToString(), AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentPrimaryProq.ToString("0.0", CultureInfo.InvariantCulture.NumberFormat) + commondicAttribute["CommisioningUnitAmp"].ToString());
                   }
                  else
                  {
                         // The non-ProQ layout starts with the same heading and meter type row,
                         // then picks voltage rows by comparing MeterWireType with fixed English
                         // strings.
                         CreateSubHeadingTable(section, commondicAttribute["CommisioningMeasuring"].ToString());
                         section.AddParagraph();
                         Table table = CreateTableScaling(section);
                         MakeDataRow(table, commondicAttribute["lblCurMeterType.Text"].ToString(), AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.MeterWireType);

                         // Both the "HV (3P3W)" and "3P3W" spellings take this branch; it prints
                         // the ProQ primary and secondary voltages and then line-to-line rows from
                         // one of two sources.
                         if (AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.MeterWireType == "HV (3P3W)" || AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.MeterWireType == "3P3W")
                         {
                             MakeDataRow(table, commondicAttribute["CommisioningPrimaryLV"].ToString(), AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltagePrimaryProq.ToString("0.0", CultureInfo.InvariantCulture.NumberFormat) + commondicAttribute["CommisioningUnitVolt"].ToString());
                             MakeDataRow(table, commondicAttribute["CommisioningSecondaryLV"].ToString(), AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltageSecondaryProq.ToString("0.0", CultureInfo.InvariantCulture.NumberFormat) + commondicAttribute["CommisioningUnitVolt"].ToString());
                             // With open voltage range support the stored VoltagePrimary and
                             // VoltageSecondary values are printed as they are; otherwise the Vp
                             // and Vs values are rounded to whole volts.
                             if (AObjCfgData.FObjScalingInfo.FObjOptions.FIsOpenVoltageRangeSupported == true)
                             {
                                 MakeDataRow(table, "Primary Line to Line Voltage", AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltagePrimary.ToString() + " Volt");
                                 MakeDataRow(table, "Secondary Line to Line Voltage", AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltageSecondary.ToString() + " Volt");
                             }
                             else
                             {
                                 // Convert.ToInt64 rounds to the nearest integer with ties to
                                 // even, so a Vp of 110.5 prints as "110 Volt" and 111.5 as "112
                                 // Volt".
                                 MakeDataRow(table, "Primary Line to Line Voltage ", Convert.ToInt64(AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.Vp).ToString() + " Volt");
                                 MakeDataRow(table, "Secondary Line to Line Voltage ", Convert.ToInt64(AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.Vs).ToString() + " Volt");
                             }
                         }
                         else if (AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.MeterWireType == "LV (3P4W)")
                         {
                             // For "LV (3P4W)" with open voltage range only the secondary value is
                             // shown, labelled as line to line; otherwise phase-to-neutral rows
                             // are printed with a dash for the primary.
                             if (AObjCfgData.FObjScalingInfo.FObjOptions.FIsOpenVoltageRangeSupported == true)
                             {
                                 MakeDataRow(table, "Line to Line Voltage", AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltageSecondary.ToString() + " Volt");
                             }
                             else
                             {
                                 // The label strings in this branch end with a trailing space,
                                 // which is printed as part of the label text.
                                 MakeDataRow(table, "Primary Phase to Neutral Voltage ", "---");
                                 MakeDataRow(table, "Secondary Phase to Neutral Voltage ", Convert.ToInt64(AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.Vs).ToString() + " Volt");
                             }
                         }
                         else if (AObjCfgData.FObjScalingInfo != null && AObjCfgData.FObjScalingInfo.FObjOptions.FIsLV4ForApex150Supported == true
                            && AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.MeterWireType == "LV4")
                         {
                             // Reached only for wire type "LV4" when FIsLV4ForApex150Supported is
                             // true; the stored primary and secondary values are printed
                             // unchanged.
                             MakeDataRow(table, "Primary Line Voltage", AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltagePrimary.ToString() + " Volt");
                             MakeDataRow(table, "Secondary Line Voltage", AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltageSecondary.ToString() + " Volt");
                         }
                         else
                         {
                             // Any other wire type falls through here and prints line-to-line
                             // voltages.
                             if (AObjCfgData.FObjScalingInfo.FObjOptions.FIsOpenVoltageRangeSupported == true)
                             {
                                 MakeDataRow(table, "Primary Line to Line Voltage", AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltagePrimary.ToString() + " Volt");
                                 MakeDataRow(table, "Secondary Line to Line Voltage", AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltageSecondary.ToString() + " Volt");
                             }
                             else
                             {
                                 // Without open voltage range, Vp and Vs are multiplied by the
                                 // square root of 3 and rounded to whole volts: a Vp of 63.5 gives
                                 // 63.5 × 1.732 ≈ 109.98, printed as "110 Volt".
                                 MakeDataRow(table, "Primary Line to Line Voltage", Convert.ToInt64(AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.Vp * Math.Pow(3, 0.5)).ToString() + " Volt");
                                 MakeDataRow(table, "Secondary Line to Line Voltage", Convert.ToInt64(AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.Vs * Math.Pow(3, 0.5)).ToString() + " Volt");
                             }
                         }
                         // The current rows use the non-ProQ current fields and the default
                         // ToString, so their format follows the current culture, unlike the ProQ
                         // rows above.
                         MakeDataRow(table, "Primary Current ", AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentPrimary.ToString() + " Amp");
                         MakeDataRow(table, "Secondary Current", AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentSecondary.ToString() + " Amp");
                         MakeDataRow(table, "Max Current", AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentMax.ToString() + " Amp");
                 }

                    //To get Energy Registers
                    if (AObjCfgData.FObjScalingInfo.FObjOptions.FObjEnergyRegistersOptions.FIsEnergyRegistersSupported == true)
                    {
                        // The energy register block is added after either layout, but only when
                        // its support flag is true.
                        section.AddParagraph();                      
                        CreateSubHeadingTable(section, "Energy Registers");
                        section.AddParagraph();
                        Table tableEnergyRegisters = CreateTableScaling(section);
                        // Finds the prefix unit whose UnitID equals the stored prefix value and
                        // takes its name; with no match FirstOrDefault gives null and that null is
                        // passed on as the row value.
                        string prefixValue = (from rows in AObjCfgData.FObjScalingInfo.FObjOptions.FObjEnergyRegistersOptions.FObjPrefixUnitList.Where(
                            row => row.UnitID == AObjCfgData.FObjScalingInfo.FObjOptions.FObjEnergyRegistersOptions.FPrefixValue)
                                              select rows.UnitName).AsEnumerable().FirstOrDefault();

                        // Two rows follow: the prefix name found above and the number of decimals.
                        MakeDataRow(tableEnergyRegisters, "Prefix", prefixValue);
                        MakeDataRow(tableEnergyRegisters, "Decimals", AObjCfgData.FObjScalingInfo.FObjOptions.FObjEnergyRegistersOptions.FDecimalValue.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception in this section, including a missing resource key or a null option
                // object, is logged and ends the scaling section at that point.
                Logger.Log("PrintCommissioningData", "PrintScalingInfo :" + ex.Message);
            }
        }

        private void PrintCTAdjusmentData(Cfg_ConfigurationData AObjCfgData, Section section, Dictionary<string, string> commondicAttribute)
        {
            try
            {
                // The three blocks below are independent: VT adjustment, CT load point adjustment
                // and VT harmonic adjustment are each printed according to their own flags.
                section.AddParagraph();
                // VT adjustment is left out for LV wiring and when the VT adjustment flag disables
                // it.
                if (AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.MeterWireType != commondicAttribute["CommisioningLV"] && AObjCfgData.FObjScalingInfo.FObjOptions.FDisableVTAdjustmentProQ == false)
                {
                    section.AddParagraph();
                    CreateSubHeadingTable(section, commondicAttribute["VTAdjusment"]);
                    Table tableA = CreateTableScaling(section);
                    section.AddParagraph();
                    // Each value is rounded to two decimals with Math.Round, which rounds ties to
                    // even, so 0.125 prints as 0.12 and 0.135 as 0.14 where the stored value is
                    // exact.
                    MakeDataRow(tableA, commondicAttribute["VT1PhasePer"], Math.Round(AObjCfgData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FVT1LinearPhaseAdjust, 2).ToString());
                    MakeDataRow(tableA, commondicAttribute["VT1RatioPer"], Math.Round(AObjCfgData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FVT1LinearRatioAdjust, 2).ToString());
                    MakeDataRow(tableA, commondicAttribute["VT2PhasePer"], Math.Round(AObjCfgData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FVT2LinearPhaseAdjust, 2).ToString());
                    MakeDataRow(tableA, commondicAttribute["VT2RatioPer"], Math.Round(AObjCfgData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FVT2LinearRatioAdjust, 2).ToString());
                    MakeDataRow(tableA, commondicAttribute["VT3PhasePer"], Math.Round(AObjCfgData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FVT3LinearPhaseAdjust, 2).ToString());
                    MakeDataRow(tableA, commondicAttribute["VT3RatioPer"], Math.Round(AObjCfgData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FVT3LinearRatioAdjust, 2).ToString());                    
               }
               // The CT load point table is printed whenever CT non-linear adjustment is not
               // disabled, even if its list is null, in which case only the header row appears.
               if (AObjCfgData.FObjScalingInfo.FObjOptions.FDisableCTNonLinearAdjustmentProQ == false)
                {
                    section.AddParagraph();
                    CreateSubHeadingTable(section, commondicAttribute["CTAdjusment"]);
                    section.AddParagraph();
                    Table tableC = CreateTableLoadpointwithRatioPhaseCT(section);
                    // The first row carries the localized column captions, as these tables have no
                    // separate header row.
                    MakeDataRowProQ(tableC, commondicAttribute["LoadLBasicPer"], commondicAttribute["LoadAmp"], commondicAttribute["RRatioPer"], commondicAttribute["RPhaseMin"], commondicAttribute["YRatioPer"], commondicAttribute["YPhaseMin"], commondicAttribute["BRatioPer"], commondicAttribute["BPhaseMin"]);
                    section.AddParagraph();
                    // A null list leaves the table with its caption row only; an empty list gives
                    // the same result.
                    if (AObjCfgData.FObjScalingInfo.FObjListCTAdjustmentProQ != null)
                    {
                        for (int i = 0; i < AObjCfgData.FObjScalingInfo.FObjListCTAdjustmentProQ.Count; i++)
                        {
                            // The stored load value fills the percent column and a hundredth of it
                            // the ampere column, so a value of 50 prints as "50" and "0.5".
                            float loadAmpere = AObjCfgData.FObjScalingInfo.FObjListCTAdjustmentProQ[i].FIBasicAmpProQ / 100.0F;
                            MakeDataRowProQ(tableC, AObjCfgData.FObjScalingInfo.FObjListCTAdjustmentProQ[i].FIBasicAmpProQ.ToString(), loadAmpere.ToString(),
                                               AObjCfgData.FObjScalingInfo.FObjListCTAdjustmentProQ[i].FLoadpointRatioCT1ProQ.ToString(),
                                               AObjCfgData.FObjScalingInfo.FObjListCTAdjustmentProQ[i].FLoadpointPhaseCT1ProQ.ToString(),
                                               AObjCfgData.FObjScalingInfo.FObjListCTAdjustmentProQ[i].FLoadpointRatioCT2ProQ.ToString(),
                                               AObjCfgData.FObjScalingInfo.FObjListCTAdjustmentProQ[i].FLoadpointPhaseCT2ProQ.ToString(),
                                               AObjCfgData.FObjScalingInfo.FObjListCTAdjustmentProQ[i].FLoadpointRatioCT3ProQ.ToString(),
                                               AObjCfgData.FObjScalingInfo.FObjListCTAdjustmentProQ[i].FLoadpointPhaseCT3ProQ.ToString()
                                              );
                        }
                    }
                }
                // VT harmonics use the same LV and disable checks as the VT adjustment block
                // above, with their own disable flag.
                if (AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.MeterWireType != commondicAttribute["CommisioningLV"] && AObjCfgData.FObjScalingInfo.FObjOptions.FDisableVTHarmonicsProQ == false)
                {
                    section.AddParagraph();
                    CreateSubHeadingTable(section, commondicAttribute["VTHarmonicsAdjusment"]);
                    section.AddParagraph();
                    Table tableE = CreateTableLoadpointwithRatioPhaseVT(section);
                    MakeDataRowProQVTHarmonics(tableE, commondicAttribute["LoadFrequency"], commondicAttribute["RRatioPer"], commondicAttribute["YRatioPer"], commondicAttribute["BRatioPer"]);
                    section.AddParagraph();
                    if (AObjCfgData.FObjScalingInfo.FObjListVTHarmonicAdjustmentProQ != null)
                    {
                        for (int i = 0; i < AObjCfgData.FObjScalingInfo.FObjListVTHarmonicAdjustmentProQ.Count; i++)
                        {
                            // One row per list entry, in list order, below the localized caption
                            // row; the first column holds the entry's own value with no
                            // conversion.
                            MakeDataRowProQVTHarmonics(tableE, AObjCfgData.FObjScalingInfo.FObjListVTHarmonicAdjustmentProQ[i].FVTHarmonicIBasicAmpProQ.ToString(),
                                               AObjCfgData.FObjScalingInfo.FObjListVTHarmonicAdjustmentProQ[i].FLoadpointRatioVTHarmonic1ProQ.ToString(),
                                               AObjCfgData.FObjScalingInfo.FObjListVTHarmonicAdjustmentProQ[i].FLoadpointRatioVTHarmonic2ProQ.ToString(),
                                               AObjCfgData.FObjScalingInfo.FObjListVTHarmonicAdjustmentProQ[i].FLoadpointRatioVTHarmonic3ProQ.ToString()
                                              );
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PrintCommissioningData", "PrintCTAdjusmentData :" + ex.Message);
            }
        }

        private void PrintLinearInfo(Cfg_ConfigurationData AObjCfgData, Section section, Dictionary<string, string> commondicAttribute)
        {
            try
            {
                // The heading and an empty key/value table are added before the feature check, so
                // they appear whichever set of rows is printed.
                CreateSubHeadingTable(section,commondicAttribute["CommisioningLinearSec"].ToString());
                section.AddParagraph();
                Table table = CreateTableScaling(section);
                // When a licence has been read and its feature at index 96 is set, only the three
                // CT ratio adjustments are printed under fixed "L1(%)" to "L3(%)" labels;
                // otherwise nine localized rows show VT ratio, CT ratio and combined phase
                // adjustments.
                if (this._licenseInfo != null && this._licenseInfo.Features[96] == true)
                {
                    MakeDataRow(table, "L1(%)", AObjCfgData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FCT1LinearRatioAdjust.ToString());
                    MakeDataRow(table, "L2(%)", AObjCfgData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FCT2LinearRatioAdjust.ToString());
                    MakeDataRow(table, "L3(%)", AObjCfgData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FCT3LinearRatioAdjust.ToString());
                }
                else
                {
                    // The order here is three VT ratio rows, then three CT ratio rows, then three
                    // combined VT/CT phase rows.
                    MakeDataRow(table, commondicAttribute["CommisioningVT_R1"].ToString(), AObjCfgData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FVT1LinearRatioAdjust.ToString());
                    MakeDataRow(table, commondicAttribute["CommisioningVT_R2"].ToString(), AObjCfgData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FVT2LinearRatioAdjust.ToString());
                    MakeDataRow(table, commondicAttribute["CommisioningVT_R3"].ToString(), AObjCfgData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FVT3LinearRatioAdjust.ToString());
                    MakeDataRow(table, commondicAttribute["CommisioningCT_R1"].ToString(), AObjCfgData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FCT1LinearRatioAdjust.ToString());
                    MakeDataRow(table, commondicAttribute["CommisioningCT_R2"].ToString(), AObjCfgData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FCT2LinearRatioAdjust.ToString());
                    MakeDataRow(table, commondicAttribute["CommisioningCT_R3"].ToString(), AObjCfgData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FCT3LinearRatioAdjust.ToString());
                    MakeDataRow(table, commondicAttribute["CommisioningNetAdjstP1"].ToString(), AObjCfgData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FVTCT1LinearPhaseAdjust.ToString());
                    MakeDataRow(table, commondicAttribute["CommisioningNetAdjstP2"].ToString(), AObjCfgData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FVTCT2LinearPhaseAdjust.ToString());
                    MakeDataRow(table, commondicAttribute["CommisioningNetAdjstP3"].ToString(), AObjCfgData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FVTCT3LinearPhaseAdjust.ToString());
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PrintCommissioningData", "PrintLinearInfo :" + ex.Message);
            }
        }

        /// <summary>
        /// To create Non Linear Table
        /// </summary>
        private Table CreateTableNonLinear(Section section, Dictionary<string, string> commondicAttribute)
        {
            // Nine columns, 18 cm wide in all, for a serial number, the load as percent of base
            // current, the load in amperes and a ratio and phase pair for each of three phases.
            Table table = section.AddTable();
            table.Borders.Width = 0.75;

            Column column = table.AddColumn(Unit.FromCentimeter(0.8));
            column.Format.Alignment = ParagraphAlignment.Justify;             
            table.AddColumn(Unit.FromCentimeter(2.3));
            column.Format.Alignment = ParagraphAlignment.Justify;              
            table.AddColumn(Unit.FromCentimeter(2.3));
            column.Format.Alignment = ParagraphAlignment.Justify;              
            table.AddColumn(Unit.FromCentimeter(2.0));
            column.Format.Alignment = ParagraphAlignment.Justify;             
            table.AddColumn(Unit.FromCentimeter(2.2));
            column.Format.Alignment = ParagraphAlignment.Justify;              
            table.AddColumn(Unit.FromCentimeter(2.0));
            column.Format.Alignment = ParagraphAlignment.Justify;              
            table.AddColumn(Unit.FromCentimeter(2.2));
            column.Format.Alignment = ParagraphAlignment.Justify;             
            table.AddColumn(Unit.FromCentimeter(2.0));
            column.Format.Alignment = ParagraphAlignment.Justify;              
            table.AddColumn(Unit.FromCentimeter(2.2));
            column.Format.Alignment = ParagraphAlignment.Justify;
            // The header row is shaded light yellow and filled from the resource dictionary, so
            // every table made here starts with its captions; a missing key throws to the caller's
            // catch.
            Row row = table.AddRow();
            row.Shading.Color = Colors.LightYellow;
            row.Cells[0].AddParagraph(commondicAttribute["SerielNo"].ToString());
            row.Cells[1].AddParagraph(commondicAttribute["CommisioningLoadIBasic"].ToString());
            row.Cells[2].AddParagraph(commondicAttribute["CommisioningLoadAmp"].ToString());
            row.Cells[3].AddParagraph(commondicAttribute["RatioPhase1.HeaderText"].ToString());
            row.Cells[4].AddParagraph(commondicAttribute["PhasePhase1.HeaderText"].ToString());
            row.Cells[5].AddParagraph(commondicAttribute["RatioPhase2.HeaderText"].ToString());
            row.Cells[6].AddParagraph(commondicAttribute["PhasePhase2.HeaderText"].ToString());
            row.Cells[7].AddParagraph(commondicAttribute["RatioPhase3.HeaderText"].ToString());
            row.Cells[8].AddParagraph(commondicAttribute["PhasePhase3.HeaderText"].ToString());
            return table;
        }

        private void PrintNonLinearInfo(Cfg_ConfigurationData AObjCfgData, Section section, Dictionary<string, string> commondicAttribute)
        {
            try
            {
                //to add heading for the non linear CT adjustment section
                CreateSubHeadingTable(section, commondicAttribute["CommisioningNonLinear"].ToString());
                // Two nine-column tables are printed: the values as entered and the actual values,
                // with the base current shown between them.
                section.AddParagraph();

                int count = 1;
                // The first table and its header are added before the null check, so an early
                // return leaves the heading and an empty captioned table in the document.
                Table tableNonLinear1 = CreateTableNonLinear(section, commondicAttribute);
                // If either load point list is null nothing more is printed for this section, not
                // even the list that is present.
                if (AObjCfgData.FObjScalingInfo.FUInputNonLinearLoadPoints == null || AObjCfgData.FObjScalingInfo.FNonLinearLoadPoints == null)
                {
                    return;
                }
                foreach (ConfigurationData.NonLinearLoadPoints item in AObjCfgData.FObjScalingInfo.FUInputNonLinearLoadPoints)
                {
                    Row row1 = tableNonLinear1.AddRow();
                    row1.Cells[0].AddParagraph((count++).ToString());
                    // The percent column is the load point divided by the base current times 100;
                    // a load point of 2.5 with a base current of 5 gives 50.
                    row1.Cells[1].AddParagraph(((item.FLoadPoint / AObjCfgData.FObjScalingInfo.FObjOptions.FObjNonLinearAdjustmentOptions.FIBasicAmp) * 100).ToString());
                    row1.Cells[2].AddParagraph(item.FLoadPoint.ToString());
                    row1.Cells[3].AddParagraph(item.FRatioPhase1.ToString());
                    row1.Cells[4].AddParagraph(item.FPhasePhase1.ToString());
                    row1.Cells[5].AddParagraph(item.FRatioPhase2.ToString());
                    row1.Cells[6].AddParagraph(item.FPhasePhase2.ToString());
                    row1.Cells[7].AddParagraph(item.FRatioPhase3.ToString());
                    row1.Cells[8].AddParagraph(item.FPhasePhase3.ToString());
                }

                //to add base current field below the input table
                section.AddParagraph();
                // The base current gets its own sub-heading and one-row table between the entered
                // and actual tables.
                CreateSubHeadingTable(section, commondicAttribute["lblIbasic.Text"].ToString());
                section.AddParagraph();
                Table tableNonLinear = CreateTableScaling(section);
                MakeDataRow(tableNonLinear, commondicAttribute["lblIbasic.Text"].ToString(), AObjCfgData.FObjScalingInfo.FObjOptions.FObjNonLinearAdjustmentOptions.FIBasicAmp.ToString() + " Amp");

                //to add heading for the actual table
                section.AddParagraph();
                CreateSubHeadingTable(section, commondicAttribute["CommisioningnonLinearActual"].ToString());

                //to add table which has the actual values
                section.AddParagraph();
                int count1 = 1;
                // The second table is filled from FNonLinearLoadPoints with the same column layout
                // and the same percent calculation, and its serial numbers restart at 1.
                Table tableNonLinear2 = CreateTableNonLinear(section, commondicAttribute);
                foreach (ConfigurationData.NonLinearLoadPoints item in AObjCfgData.FObjScalingInfo.FNonLinearLoadPoints)
                {
                    Row row1 = tableNonLinear2.AddRow();
                    row1.Cells[0].AddParagraph((count1++).ToString());
                    row1.Cells[1].AddParagraph(((item.FLoadPoint / AObjCfgData.FObjScalingInfo.FObjOptions.FObjNonLinearAdjustmentOptions.FIBasicAmp) * 100).ToString());
                    row1.Cells[2].AddParagraph(item.FLoadPoint.ToString());
                    row1.Cells[3].AddParagraph(item.FRatioPhase1.ToString());
                    row1.Cells[4].AddParagraph(item.FPhasePhase1.ToString());
                    row1.Cells[5].AddParagraph(item.FRatioPhase2.ToString());
                    row1.Cells[6].AddParagraph(item.FPhasePhase2.ToString());
                    row1.Cells[7].AddParagraph(item.FRatioPhase3.ToString());
                    row1.Cells[8].AddParagraph(item.FPhasePhase3.ToString());
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PrintCommissioningData", "PrintNonLinearInfo :" + ex.Message);
            }
        }

        private void PrintCTPTCorrectionInfo(Cfg_ConfigurationData AObjCfgData, Section section, Dictionary<string, string> commondicAttribute)
        {
            // The flag text defaults to the localized "disabled" label and becomes "enabled" only
            // when the external correction flag is true.
            string flag = commondicAttribute["CommisioningDisabled"].ToString();
            if (AObjCfgData.FObjScalingInfo.FApplyExCorrection == true)
            {
                flag = commondicAttribute["CommisioningEnabled"].ToString();
            }
            else
            {
                flag = commondicAttribute["CommisioningDisabled"].ToString();
            }
            section.AddParagraph();
            // The feature check at index 96 decides between a fixed English heading and row label
            // and the localized ones; a null licence takes the localized path.
            if (this._licenseInfo != null && this._licenseInfo.Features[96] == true)
            {
                CreateSubHeadingTable(section, "CT/VT Error Adjustment");
            }
            else
                CreateSubHeadingTable(section, commondicAttribute["tcPageCTVTCorrection.Text"].ToString());
            section.AddParagraph();
            Table table = CreateTableScaling(section);
            if (this._licenseInfo != null && this._licenseInfo.Features[96] == true)
            {
                // This method has no try block, so a missing resource key here goes to the catch
                // in PrintData and stops everything that PrintData would print after it.
                MakeDataRow(table, "CT/VT Error Adjustment", flag);
            }
            else
            {
                MakeDataRow(table, commondicAttribute["tcPageCTVTCorrection.Text"].ToString(), flag);
            }
        }

        /// <summary>
        /// Explicit interface implementation, so it can only be called through an
        /// IPrintConfiguration reference; it is the entry point that decides which sections appear
        /// and in what order.
        /// </summary>
        void IPrintConfiguration.PrintData(Cfg_ConfigurationData AObjCfgData, Section section)
        {
            try
            {
                // The label dictionary is loaded again on each call from the "JalveLio" assembly's
                // resources and is passed to every section printer.
                PrintUtility droPrintUtility = new PrintUtility();
               Dictionary<string,string> commondicAttribute = droPrintUtility.GetResourceDictionary("JalveLio.Resources.PrintConfigResource", Assembly.Load("JalveLio"));

                // For Apex meters the scaling section is followed by the CT/VT adjustment tables
                // and, if selected, compensation data; the licence is not read on this path.
                if (AObjCfgData.FObjMasterConfig.DLMSMeterType == Convert.ToInt32(ZalviLin.ZalviLin.DeviceFamilyType.Apex))
                {
                    PrintScalingInfo(AObjCfgData, section, commondicAttribute);
                    if (AObjCfgData.FObjScalingInfo.FObjOptions.FIsCTPTPageSupported == true)
                    {
                        PrintCTAdjusmentData(AObjCfgData, section, commondicAttribute);
                    }
                    if (AObjCfgData.FObjScalingInfo.FObjOptions.FIsCompensationDataSelected == true)
                    {
                        PrintCompensationData(AObjCfgData, section, commondicAttribute);
                    }
                }
                else
                {
                   // Other meter types print the scaling section, then, when the CT/PT page is
                   // supported, read the licence before the linear or non-linear and correction
                   // sections that depend on it.
                   PrintScalingInfo(AObjCfgData, section,commondicAttribute);
                   section.AddParagraph();
                   if (AObjCfgData.FObjScalingInfo.FObjOptions.FIsCTPTPageSupported == true)
                    {
                       // Both the default and the available methods are limited to Restricted
                       // before the agent is run.
                       this._desktopAgent.DefaultMethod = ESL.Hawk.Method.Restricted;
                       this._desktopAgent.AvailableMethods = ESL.Hawk.Method.Restricted;

                       if (BaseListboxFrame.FreeLicenseProductKey == true)
                       {
                           // When the free licence product key flag is set, the agent runs without
                           // a GUI and the result is marked successful whatever the run returned.
                           this._licenseInfo = this._desktopAgent.ExecuteWithoutGUI();
                           this._licenseInfo.Success = true;
                       }
                       else
                       {
                           this._licenseInfo = this._desktopAgent.Execute();
                       }
                        // FEnableLinearNonLinear chooses the section: true prints the linear
                        // adjustments, false prints the non-linear load point tables.
                        if (AObjCfgData.FObjScalingInfo.FEnableLinearNonLinear == true)
                        {
                            PrintLinearInfo(AObjCfgData, section, commondicAttribute);
                        }
                        if (AObjCfgData.FObjScalingInfo.FEnableLinearNonLinear == false)
                        {
                            PrintNonLinearInfo(AObjCfgData, section, commondicAttribute);
                        }
                        // Printed after the linear or non-linear section and only when the CT/PT
                        // page is supported.
                        PrintCTPTCorrectionInfo(AObjCfgData, section, commondicAttribute);
                    }
                    // For these meter types compensation data needs both the transformer
                    // compensation support flag and the selection flag, unlike the Apex path,
                    // which checks only the selection.
                    if (AObjCfgData.FObjScalingInfo.FObjOptions.FIsTransformerCompensationSupported == true && AObjCfgData.FObjScalingInfo.FObjOptions.FIsCompensationDataSelected == true)
                    {
                        PrintCompensationData(AObjCfgData, section,commondicAttribute);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception from any section that is not caught there, such as the CT/VT
                // correction section or the licence run, ends the whole commissioning printout
                // here and is only logged.
                Logger.Log("PrintCommissioningData", "PrintData :" + ex.Message);
            }
        }

        /// <summary>
        /// To print the Commissioning Transformer Compensation Details
        /// </summary>
        private void PrintCompensationData(Cfg_ConfigurationData AObjCfgData,Section section, Dictionary<string, string> commondicAttribute)
        {
            try
            {
                // Prints four loss coefficients, A to D, in a key/value table and then, for
                // non-ProQ families, whether loss compensation is enabled.
                section.AddParagraph();
                CreateSubHeadingTable(section, commondicAttribute["CommisioningInputparam"].ToString());
                section.AddParagraph();
                Table table = CreateTableScaling(section);
                // Apex meters store the coefficients as fractions and print them as percentages;
                // other meters print the stored value as it is.
                if (AObjCfgData.FObjMasterConfig.DLMSMeterType == Convert.ToInt32(ZalviLin.ZalviLin.DeviceFamilyType.Apex))
                {
                    // The value is multiplied by 100 and formatted to three decimals, so 0.01234
                    // prints as "1.234".
                    MakeDataRow(table, commondicAttribute["CommisioningIronLossActiveA"].ToString(), string.Format("{0:0.000}", (AObjCfgData.FObjScalingInfo.FObjOptions.FObjTransformerCompensationOptions.FActIronLossImpA * 100)));
                    MakeDataRow(table, commondicAttribute["CommisioningCopperLossActiveB"].ToString(), string.Format("{0:0.000}", (AObjCfgData.FObjScalingInfo.FObjOptions.FObjTransformerCompensationOptions.FActCopperLossImpB * 100)));
                    MakeDataRow(table, commondicAttribute["CommisioningIronLossReactiveC"].ToString(), string.Format("{0:0.000}", (AObjCfgData.FObjScalingInfo.FObjOptions.FObjTransformerCompensationOptions.FReactIronLossImpC * 100)));
                    MakeDataRow(table, commondicAttribute["CommisioningCopperLossReactiveD"].ToString(), string.Format("{0:0.000}", (AObjCfgData.FObjScalingInfo.FObjOptions.FObjTransformerCompensationOptions.FReactCopperLossImpD * 100)));
                }
                else
                {
                    // No scaling here: a stored 1.5 prints as "1.500".
                    MakeDataRow(table, commondicAttribute["CommisioningIronLossActiveA"].ToString(), string.Format("{0:0.000}", (AObjCfgData.FObjScalingInfo.FObjOptions.FObjTransformerCompensationOptions.FActIronLossImpA)));
                    MakeDataRow(table, commondicAttribute["CommisioningCopperLossActiveB"].ToString(), string.Format("{0:0.000}", (AObjCfgData.FObjScalingInfo.FObjOptions.FObjTransformerCompensationOptions.FActCopperLossImpB)));
                    MakeDataRow(table, commondicAttribute["CommisioningIronLossReactiveC"].ToString(), string.Format("{0:0.000}", (AObjCfgData.FObjScalingInfo.FObjOptions.FObjTransformerCompensationOptions.FReactIronLossImpC)));
                    MakeDataRow(table, commondicAttribute["CommisioningCopperLossReactiveD"].ToString(), string.Format("{0:0.000}", (AObjCfgData.FObjScalingInfo.FObjOptions.FObjTransformerCompensationOptions.FReactCopperLossImpD)));
                }
                // The enable/disable row is left out for the ProQ family and printed in its own
                // separate key/value table for the others.
                if (AObjCfgData.FObjHeaderData.FFamilyTypeID != Convert.ToInt32(ZalviLin.ZalviLin.DeviceFamilyType.AnuAban))
                {
                    string flag = commondicAttribute["CommisioningDisabled"].ToString();
                    if (AObjCfgData.FObjScalingInfo.FObjOptions.FObjTransformerCompensationOptions.FIsEnableLossCompensation == true)
                    {
                        flag = commondicAttribute["CommisioningEnabled"] ;
                    }
                    else
                    {
                        flag = commondicAttribute["CommisioningDisabled"].ToString();
                    }
                    section.AddParagraph();
                    // A new table is used, so the enable row stands apart from the four
                    // coefficient rows above it.
                    Table table1 = CreateTableScaling(section);
                    MakeDataRow(table1, commondicAttribute["CommisioningCompensation"].ToString(), flag);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PrintCommissioningData", "PrintCompensationData :" + ex.Message);
            }
        }
    }
}
