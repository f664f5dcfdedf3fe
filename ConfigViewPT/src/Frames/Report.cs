/*
 * Builds a transducer configuration sheet as a PDF with MigraDocCore and saves it through
 * PdfSharpCore. Constructing a Report does all the work: GenerateReport chooses the output path,
 * stops early if the file exists while a process named AcroRd32 is running, and otherwise lays out
 * the sales order, general, input and per-output analog tables in one document section. It then
 * renders and saves the PDF. Row values come straight from the Transducer's GeneralConfig and
 * InputOutputConfig, except the sales order and line numbers, which are parsed from the file name.
 * Two helpers fill row cells from a string array and build titled tables with a set number of
 * columns.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using PTransducer;
using System.Linq;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.Rendering;
using PdfSharpCore;
using PdfSharpCore.Pdf;
using ConfigViewPT.Extensions;


namespace ConfigViewPT.Frames
{
    /// <summary>
    /// Holds no state beyond the current build; a new instance is created for every PDF.
    /// </summary>
    class Report
    {
        /// <summary>
        /// Source of every value in the report; read only, never modified here.
        /// </summary>
        Transducer _transducer;
        string _ProductName = string.Empty;
        /// <summary>
        /// Target path as given by the caller; an empty string selects the default file in the
        /// user's Personal folder.
        /// </summary>
        string _fileName = string.Empty;
        /// <summary>
        /// Receives the MeasuringMethod text during GenerateReport; the table row shows val
        /// instead.
        /// </summary>
        string MeasuringMode = "";
        /// <summary>
        /// Holds the wiring label chosen by the switch in GenerateReport.
        /// </summary>
        private string val = "";
        /// <summary>
        /// The constructor builds and saves the PDF before it returns, so the caller needs no
        /// further call; any exception from layout or saving reaches the caller here.
        /// </summary>
        public Report(Transducer transducer, string FilePathWithName)
        {
            _transducer = transducer;
            _fileName = FilePathWithName;
            GenerateReport();
        }
   
        /// <summary>
        /// Runs in a fixed order: resolve the path, clear or guard an existing file, add the
        /// content top to bottom into one section, set headers and footers, then render and save.
        /// Rows appear in the PDF in the order AddRow is called.
        /// </summary>
        private void GenerateReport()
        {
            string filePah = "";
            // An empty file name falls back to Configuration.pdf in the Personal folder; the order
            // info below still parses _fileName, so SO NO and Line No are blank in that case.
            if (_fileName == "")
            {
                filePah = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "//Configuration.pdf";
            }
            else
            {
                filePah = _fileName;
            }
            // An existing file is deleted so that Save writes a fresh file. If a process named
            // AcroRd32 is running, the method shows a message and returns without writing
            // anything.
            if (File.Exists(filePah))
            {
                if (Process.GetProcessesByName("AcroRd32").Count() > 0)
                {
                    MessageBox.Show("A configuration file is already open. Please close it, before open new configuration file.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                else
                {
                    File.Delete(filePah);
                }
            }
            Document doc = new Document();
            Section section = doc.AddSection();

            section.AddParagraph();
            // Header rows in the order and input tables are gray only for single phase
            // measurement; for any other measurement type they stay white.
            MigraDocCore.DocumentObjectModel.Color tableHeaderColor = MigraDocCore.DocumentObjectModel.Colors.White;
            if (_transducer.GeneralConfig.MeasurmentType == Enum_MeasurementType.SinglePhase)
            {
                tableHeaderColor = MigraDocCore.DocumentObjectModel.Colors.Gray;
            }
            // Report title: a centered, bold, 12 pt line on light gray shading, using the Heading1
            // style.
            Paragraph paragraph = section.AddParagraph("", "Heading1");
            paragraph.Format.Shading.Color = MigraDocCore.DocumentObjectModel.Colors.LightGray;
            paragraph.Format.Font.Size =  12;
            
            
            paragraph.Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Center;
            paragraph.AddFormattedText("Transducer Configuration", TextFormat.Bold);

            section.AddParagraph();
            section.AddParagraph();
            Paragraph paragraphOrderInfo = section.AddParagraph("", "Heading1");
            paragraphOrderInfo.Format.Shading.Color = MigraDocCore.DocumentObjectModel.Colors.White;
            paragraphOrderInfo.Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Left;
            paragraphOrderInfo.AddFormattedText("SALES ORDER INFORMATION", TextFormat.Bold);

            // Each section table has two 8 cm columns, a label column and a value column, with
            // 0.75 pt borders.
            Table tableOrderInfo = section.AddTable();
            tableOrderInfo.Borders.Width = 0.75;

            Column columnOrderInfo = tableOrderInfo.AddColumn(Unit.FromCentimeter(8));
            columnOrderInfo.Format.Alignment = ParagraphAlignment.Justify;

            tableOrderInfo.AddColumn(Unit.FromCentimeter(8));
            columnOrderInfo.Format.Alignment = ParagraphAlignment.Left;

            // The SO number is the second underscore-separated part of the file name. For example,
            // ConfigView_12345_10_2.pdf gives parts ConfigView, 12345, 10 and 2, so soNo is 12345.
            // A name without an underscore leaves soNo empty.
            string orderNo = Path.GetFileNameWithoutExtension(_fileName);
            string[] orderParts = orderNo.Split('_');
            string soNo = orderParts.Length > 1 ? orderParts[1] : "";
            Row row7 = tableOrderInfo.AddRow();
            row7.Shading.Color = tableHeaderColor;
            Cell cell = row7.Cells[0];
            cell.AddParagraph("SO NO");
            cell = row7.Cells[1];
            cell.AddParagraph(soNo);

            // The line number is the upper-cased file name with the CONFIGVIEW_ prefix and the SO
            // number plus underscore removed, and the remaining underscores turned into dots.
            // Continuing the example, CONFIGVIEW_12345_10_2 becomes 12345_10_2, then 10_2, then
            // 10.2.
            string lineNo = orderNo.ToUpper().Replace("CONFIGVIEW_", "").Replace(soNo + "_", "").Replace("_", ".");

            Row row2 = tableOrderInfo.AddRow();
            row2.Shading.Color = tableHeaderColor;
            cell = row2.Cells[0];
            cell.AddParagraph("Line No");
            cell = row2.Cells[1];
            cell.AddParagraph(lineNo);

            section.AddParagraph();
            Paragraph generalConfigTitle = section.AddParagraph("", "Heading1");
            generalConfigTitle.Format.Shading.Color = MigraDocCore.DocumentObjectModel.Colors.White;
            generalConfigTitle.Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Left;
            generalConfigTitle.AddFormattedText("GENERAL CONFIGURATIONS", TextFormat.Bold);

            tableOrderInfo = section.AddTable();
            tableOrderInfo.Borders.Width = 0.75;

            columnOrderInfo = tableOrderInfo.AddColumn(Unit.FromCentimeter(8));
            columnOrderInfo.Format.Alignment = ParagraphAlignment.Justify;

            tableOrderInfo.AddColumn(Unit.FromCentimeter(8));
            columnOrderInfo.Format.Alignment = ParagraphAlignment.Left;

            Row row1g = tableOrderInfo.AddRow();
            row1g.Shading.Color = MigraDocCore.DocumentObjectModel.Colors.White;
            cell = row1g.Cells[0];
            cell.AddParagraph("VERSION");
            cell = row1g.Cells[1];
            cell.AddParagraph(_transducer.GeneralConfig.SwConfigurationVersion);

            // Splits the item code after its sixth character, for example ABC123456 becomes
            // ABC123-456. An ItemCode shorter than six characters makes Substring throw.
            string ItemCode = _transducer.ItemCode.Substring(0, 6) + "-" + _transducer.ItemCode.Substring(6, _transducer.ItemCode.Length - 6);

            Row row2g = tableOrderInfo.AddRow();
            row2g.Shading.Color = MigraDocCore.DocumentObjectModel.Colors.White;
            cell = row2g.Cells[0];
            cell.AddParagraph("PRODUCT CODE");
            cell = row2g.Cells[1];
            cell.AddParagraph(ItemCode);

            section.AddParagraph();
            section.AddParagraph();
            Paragraph inputConfig = section.AddParagraph("", "Heading1");
            inputConfig.Format.Shading.Color = MigraDocCore.DocumentObjectModel.Colors.White;
            inputConfig.Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Left;
            inputConfig.AddFormattedText("INPUT CONFIGURATIONS", TextFormat.Bold);

            tableOrderInfo = section.AddTable();
            tableOrderInfo.Borders.Width = 0.75;

            columnOrderInfo = tableOrderInfo.AddColumn(Unit.FromCentimeter(8));
            columnOrderInfo.Format.Alignment = ParagraphAlignment.Justify;

            tableOrderInfo.AddColumn(Unit.FromCentimeter(8));
            columnOrderInfo.Format.Alignment = ParagraphAlignment.Left;


            // Voltage values are shown only for function types other than Current, DCCurrent and
            // Resistance; those types print NA. The primary value gets a kV suffix and the
            // secondary value a V suffix.
            string primVoltage = "NA";
            string secVoltage = "NA";

            if (_transducer.GeneralConfig.FunctionType != Enum_FunctionType.Current &&
                _transducer.GeneralConfig.FunctionType != Enum_FunctionType.DCCurrent &&
                _transducer.GeneralConfig.FunctionType != Enum_FunctionType.Resistance)
            {
                primVoltage = _transducer.InputOutputConfig.PrimaryVoltage + "kV";
                secVoltage = _transducer.InputOutputConfig.SecondaryVoltage + "V";
            }
            Row r1 = tableOrderInfo.AddRow();
            r1.Shading.Color = tableHeaderColor;
            cell = r1.Cells[0];
            cell.AddParagraph("Primary Voltage");
            cell = r1.Cells[1];
            cell.AddParagraph(primVoltage);

            Row r2 = tableOrderInfo.AddRow();
            r2.Shading.Color = tableHeaderColor;
            cell = r2.Cells[0];
            cell.AddParagraph("Secondary Voltage");
            cell = r2.Cells[1];
            cell.AddParagraph(secVoltage);

            // The same two strings are reset and reused for the current rows. Current values
            // appear only when the function type is not Voltage, Frequency, DCCurrent or
            // Resistance, and both values use an A suffix.
            primVoltage = "NA";
            secVoltage = "NA";

            if (_transducer.GeneralConfig.FunctionType != Enum_FunctionType.Voltage &&
               _transducer.GeneralConfig.FunctionType != Enum_FunctionType.Frequency &&
               _transducer.GeneralConfig.FunctionType != Enum_FunctionType.DCCurrent &&
               _transducer.GeneralConfig.FunctionType != Enum_FunctionType.Resistance)
            {
                primVoltage = _transducer.InputOutputConfig.PrimaryCurrent.ToString() + "A";
                secVoltage = _transducer.InputOutputConfig.SecondaryCurrent.ToString() + "A";
            }
            Row r3 = tableOrderInfo.AddRow();
            r3.Shading.Color = tableHeaderColor;
            cell = r3.Cells[0];
            cell.AddParagraph("Primary Current");
            cell = r3.Cells[1];
            cell.AddParagraph(primVoltage);

            Row r5 = tableOrderInfo.AddRow();
            r5.Shading.Color = tableHeaderColor;
            cell = r5.Cells[0];
            cell.AddParagraph("Secondary Current");
            cell = r5.Cells[1];
            cell.AddParagraph(secVoltage);

            // The operating frequency row is left out for Resistance and DCCurrent. Any
            // OperationalFreq other than Freq_50 is printed as 60 Hz.
            if (_transducer.GeneralConfig.FunctionType != Enum_FunctionType.Resistance &&
            _transducer.GeneralConfig.FunctionType != Enum_FunctionType.DCCurrent)
            {
                Row r7 = tableOrderInfo.AddRow();
                r7.Shading.Color = MigraDocCore.DocumentObjectModel.Colors.White;
                cell = r7.Cells[0];
                cell.AddParagraph("Operating Frequency");
                cell = r7.Cells[1];
                String freqValue = _transducer.InputOutputConfig.OperationalFreq == Enum_OperatingFreq.Freq_50 ? "50 Hz" : "60 Hz";
                cell.AddParagraph(freqValue);
            }

            
            Row r9 = tableOrderInfo.AddRow();
            r9.Shading.Color = MigraDocCore.DocumentObjectModel.Colors.White;
            cell = r9.Cells[0];
            cell.AddParagraph("MeasuringMode");
            cell = r9.Cells[1];
            MeasuringMode = _transducer.InputOutputConfig.MeasuringMethod.ToString();
            // Maps the combined method and wiring setting to a display label. Balanced and
            // asymmetric variants of the same wiring share one label, and any value not listed
            // falls back to 4 wire 3 element.
            switch (_transducer.InputOutputConfig.MeasuringMethodWithWiring)
            {
                case Enum_MeasuringMethodWithWiring.SinglePhaseL1:
                    val = "SinglePhase L1";
                    break;
                case Enum_MeasuringMethodWithWiring.ThreeElementBalanced:
                case Enum_MeasuringMethodWithWiring.ThreeElementAsymmetricY:
                    val = "4 wire 3 element";
                    break;
                case Enum_MeasuringMethodWithWiring.TwoElementAsymmetricD:
                case Enum_MeasuringMethodWithWiring.TwoElementBalancedU12_U23_L1:
                case Enum_MeasuringMethodWithWiring.TwoElementBalancedU12_L1:
                case Enum_MeasuringMethodWithWiring.TwoElementBalancedU23_L1:
                case Enum_MeasuringMethodWithWiring.TwoElementBalancedU31_L1:
                    val = "3 wire 2 element";
                    break;
                case Enum_MeasuringMethodWithWiring.FourWire_PT100:
                    val = "4-Wire PT100";
                    break;
                case Enum_MeasuringMethodWithWiring.TwoThreeWire_PT100:
                    val = "2/3-Wire PT100";
                    break;
                case Enum_MeasuringMethodWithWiring.FourWire_PT1000:
                    val = "4-Wire PT1000";
                    break;
                case Enum_MeasuringMethodWithWiring.TwoThreeWire_PT1000:
                    val = "2/3-Wire PT1000";
                    break;
                case Enum_MeasuringMethodWithWiring.FourWire__RT_0_to_15Kohm:
                    val = "4-Wire RT(0-15K)";
                    break;
                case Enum_MeasuringMethodWithWiring.TwoThreeWire_RT_0_to_15Kohm:
                    val = "2/3-Wire RT(0-15K)";
                    break;
                default:
                    val = "4 wire 3 element";
                    break;
            }
            cell.AddParagraph(val);

            Row r6 = tableOrderInfo.AddRow();
            r6.Shading.Color = MigraDocCore.DocumentObjectModel.Colors.White;
            cell = r6.Cells[0];
            cell.AddParagraph("Response time");
            cell = r6.Cells[1];
            // The response time number is followed by the literal text "msec|cycle", whatever the
            // unit actually configured.
            cell.AddParagraph(_transducer.InputOutputConfig.ResponseTime.ToString() + " msec|cycle");

            section.AddParagraph();
            Paragraph outputConfigTitle = section.AddParagraph("", "Heading1");
            outputConfigTitle.Format.Shading.Color = MigraDocCore.DocumentObjectModel.Colors.White;
            outputConfigTitle.Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Left;
            outputConfigTitle.AddFormattedText("ANALOG OUTPUT CONFIGURATIONS", TextFormat.Bold);

            tableOrderInfo = section.AddTable();
            tableOrderInfo.Borders.Width = 0.75;

            columnOrderInfo = tableOrderInfo.AddColumn(Unit.FromCentimeter(8));
            columnOrderInfo.Format.Alignment = ParagraphAlignment.Justify;

            tableOrderInfo.AddColumn(Unit.FromCentimeter(8));
            columnOrderInfo.Format.Alignment = ParagraphAlignment.Left;

            // Adds one block of rows per analog output. NrOfOutput, cast to int, sets the count,
            // so AnalogueOutput must hold at least that many entries.
            for (int i = 0; i < (int)_transducer.GeneralConfig.NrOfOutput; i++)
            {
                Double inpMax = _transducer.InputOutputConfig.AnalogueOutput[i].InputMaxValue;
                Double inpMin = _transducer.InputOutputConfig.AnalogueOutput[i].InputMinValue;
                // inpMax and inpMin are local copies passed by ref, so changes
                // CalculateMultiplierForLabel makes to them do not reach the configuration. The
                // range strings below read the configured minimum and maximum again. The label is
                // that method's result followed by the measurand unit.
                string multFactorForLabel = _transducer.CalculateMultiplierForLabel(ref inpMax, ref inpMin, _transducer.GeneralConfig.MeasurmentType, _transducer.InputOutputConfig.MeasuringMethodWithWiring, _transducer.InputOutputConfig.AnalogueOutput[i].OutputMeasurand, _transducer.InputOutputConfig.AnalogueOutput[i].LineParameter) + CommonUIFunctions.GetMeasurandUnit(_transducer.InputOutputConfig.AnalogueOutput[i].OutputMeasurand, _transducer.InputOutputConfig.AnalogueOutput[i].LineParameter);
                // The unit shown after the output range is the description of the general
                // OutputType, shared by all outputs.
                string measurandUnit = EnumCommonFunctions.GetEnumDescription(_transducer.GeneralConfig.OutputType);

                // Light gray row that numbers each output block from 1, for example Analog Output
                // (1) for index 0.
                Row rao = tableOrderInfo.AddRow();
                rao.Shading.Color = MigraDocCore.DocumentObjectModel.Colors.LightGray;
                cell = rao.Cells[0];
                cell.Format.Font.Bold = true;
                cell.AddParagraph(" Analog Output (" + (i + 1).ToString() + ")");
                cell = rao.Cells[1];
                cell.Format.Font.Bold = true;
                cell.Format.Font.Bold = false;

                Row rMeas = tableOrderInfo.AddRow();
                rMeas.Shading.Color = MigraDocCore.DocumentObjectModel.Colors.White;
                cell = rMeas.Cells[0];
                cell.AddParagraph(" Measurand");
                cell = rMeas.Cells[1];
                cell.AddParagraph(_transducer.InputOutputConfig.AnalogueOutput[i].OutputMeasurand.ToString());

                Row rLP = tableOrderInfo.AddRow();
                rLP.Shading.Color = MigraDocCore.DocumentObjectModel.Colors.White;
                cell = rLP.Cells[0];
                cell.AddParagraph(" Line Parameter");
                cell = rLP.Cells[1];
                cell.AddParagraph(EnumCommonFunctions.GetEnumDescription(_transducer.InputOutputConfig.AnalogueOutput[i].LineParameter).ToString());

                string InputValueString = "...";
                string OutputValueString = "...";

                if (_transducer.InputOutputConfig.AnalogueOutput[i].InputBreakpoint.ToDoubleString() ==
                    ((_transducer.InputOutputConfig.AnalogueOutput[i].InputMinValue +
                    _transducer.InputOutputConfig.AnalogueOutput[i].InputMaxValue) / 2).ToDoubleString() &&
                    _transducer.InputOutputConfig.AnalogueOutput[i].OutputBreakpoint ==
                    (_transducer.InputOutputConfig.AnalogueOutput[i].OutputMinValue +
                     _transducer.InputOutputConfig.AnalogueOutput[i].OutputMaxValue) / 2)
                {
                    InputValueString = _transducer.InputOutputConfig.AnalogueOutput[i].InputMinValue.ToString()
                    + "..."
                    + _transducer.InputOutputConfig.AnalogueOutput[i].InputMaxValue.ToString() + " " + multFactorForLabel;

                    OutputValueString = _transducer.InputOutputConfig.AnalogueOutput[i].OutputMinValue.ToString()
                    + "..." + _transducer.InputOutputConfig.AnalogueOutput[i].OutputMaxValue.ToString()
                     + " " + measurandUnit;
                 }
                    else
                    {
                        InputValueString = _transducer.InputOutputConfig.AnalogueOutput[i].InputMinValue.ToString()
                               + "..."
                               + _transducer.InputOutputConfig.AnalogueOutput[i].InputBreakpoint.ToString()
                               + "..."
                               + _transducer.InputOutputConfig.AnalogueOutput[i].InputMaxValue.ToString() + " " + multFactorForLabel;
                                OutputValueString = _transducer.InputOutputConfig.AnalogueOutput[i].OutputMinValue.ToString()
                        + "..." + _transducer.InputOutputConfig.AnalogueOutput[i].OutputBreakpoint.ToString()
                        + "..." + _transducer.InputOutputConfig.AnalogueOutput[i].OutputMaxValue.ToString()
                         + " " + measurandUnit;
                }
                    

                Row rIV = tableOrderInfo.AddRow();
                rIV.Shading.Color = MigraDocCore.DocumentObjectModel.Colors.White;
                cell = rIV.Cells[0];
                cell.AddParagraph(" Input Value");
                cell = rIV.Cells[1];
                cell.AddParagraph(InputValueString);

                Row rOV = tableOrderInfo.AddRow();
                rOV.Shading.Color = MigraDocCore.DocumentObjectModel.Colors.White;
                cell = rOV.Cells[0];
                cell.AddParagraph(" Output Value");
                cell = rOV.Cells[1];
                cell.AddParagraph(OutputValueString);

                // Default limits come from the measurement setup, with the wiring rebuilt from
                // MeasuringMethod and Wiring. Only elements 0 and 1 of the returned array are used
                // below, as the bases for the negative and positive scale factors.
                Double[] arrTemp = Transducer.SetDefaultParameter(_transducer.GeneralConfig.MeasurmentType, _transducer.GeneralConfig.OutputType,
                _transducer.InputOutputConfig.AnalogueOutput[i].OutputMeasurand,
                   _transducer.InputOutputConfig.AnalogueOutput[i].LineParameter, _transducer.InputOutputConfig.OperationalFreq,
                    _transducer.InputOutputConfig.PrimaryCurrent, _transducer.InputOutputConfig.PrimaryVoltage,
                    Transducer.GetMeasuringMethodWithWiring(_transducer.InputOutputConfig.MeasuringMethod, _transducer.InputOutputConfig.Wiring));
                
                // Takes the larger of the two absolute default limits. For example, 500 and 400
                // give maxVal1 = 500.
                float maxVal = Math.Abs((float)arrTemp[0]);
                float minVal = Math.Abs((float)arrTemp[1]);
                float maxVal1;
                if (maxVal > minVal)
                {
                    maxVal1 = maxVal;
                }
                else { maxVal1 = minVal; }
                float Qbase1;
                // Power factor measurands keep a divisor of 1. Other measurands divide both
                // default limits by the PrefixedValue multiplier of maxVal1, so the two limits
                // share one base.
                if (_transducer.InputOutputConfig.AnalogueOutput[i].OutputMeasurand == Enum_Measurand.LoadPowerFactor || _transducer.InputOutputConfig.AnalogueOutput[i].OutputMeasurand == Enum_Measurand.PowerFactor)
                {
                    Qbase1 = 1;
                }
                else
                {
                    Qbase1 = System.Convert.ToSingle(new Evnevio.Mathematics.PrefixedValue(maxVal1).Multiplier);
                }
                arrTemp[0] /= Qbase1;
                arrTemp[1] /= Qbase1;

                // Scale factor rows are added only when neither the function type (Frequency,
                // Resistance, DCCurrent) nor the output measurand (Frequency, PowerFactor,
                // RemoteControl) is excluded. Outputs that fail the test get no scale factor rows
                // at all.
                string NSF = "NA";
                // Negative Scale factor and Postive Scale Factor
                if (_transducer.GeneralConfig.FunctionType != Enum_FunctionType.Frequency &&
                    _transducer.GeneralConfig.FunctionType != Enum_FunctionType.Resistance &&
                    _transducer.GeneralConfig.FunctionType != Enum_FunctionType.Resistance &&
                    _transducer.GeneralConfig.FunctionType != Enum_FunctionType.DCCurrent &&
                    _transducer.InputOutputConfig.AnalogueOutput[i].OutputMeasurand != Enum_Measurand.Frequency &&
                    _transducer.InputOutputConfig.AnalogueOutput[i].OutputMeasurand != Enum_Measurand.PowerFactor &&
                    _transducer.InputOutputConfig.AnalogueOutput[i].OutputMeasurand != Enum_Measurand.RemoteControl)
                {


                    // The negative scale factor is the configured input minimum divided by the
                    // scaled default at index 0, rounded to three decimals. For example, -100 /
                    // -200 gives 0.5. A 0/0 result formats as NaN and is printed as NA.
                    NSF = (Math.Round(_transducer.InputOutputConfig.AnalogueOutput[i].InputMinValue / arrTemp[0], 3)).ToString();
                    Row rNSF = tableOrderInfo.AddRow();
                    rNSF.Shading.Color = MigraDocCore.DocumentObjectModel.Colors.White;
                    cell = rNSF.Cells[0];
                    cell.AddParagraph(" Negative Scale Factor");
                    cell = rNSF.Cells[1];
                    cell.AddParagraph(NSF.ToUpper() == "NAN" ? "NA" : NSF);

                    Row rPSF = tableOrderInfo.AddRow();
                    rPSF.Shading.Color = MigraDocCore.DocumentObjectModel.Colors.White;
                    cell = rPSF.Cells[0];
                    cell.AddParagraph(" Positive Scale Factor");
                    cell = rPSF.Cells[1];
                    // The positive scale factor works the same way with the input maximum over the
                    // scaled default at index 1. For example, 100 / 200 gives 0.5.
                    cell.AddParagraph((Math.Round(_transducer.InputOutputConfig.AnalogueOutput[i].InputMaxValue / arrTemp[1], 3)).ToString());
                }
               
            }

            section.AddParagraph();

            // With separate odd and even page headers and footers, the Primary set covers odd
            // pages and EvenPage covers even ones, so both sets are filled. Page numbering starts
            // at 1.
            section.PageSetup.OddAndEvenPagesHeaderFooter = true;
            section.PageSetup.StartingNumber = 1;
            Paragraph paragraph1 = new Paragraph();
            HeaderFooter header;
            header = section.Headers.Primary;
            paragraph1.Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Center;
            header.Add(paragraph1);
            // A clone goes to the even-page header because the original paragraph is already
            // attached to the primary header.
            section.Headers.EvenPage.Add(paragraph1.Clone());

            Paragraph footer = new Paragraph();
            // The footer holds the local time at generation, formatted by the current culture,
            // then three tabs and the page number field.
            footer.AddText("Printed on: " + DateTime.Now.ToString());
            footer.AddTab();
            footer.AddTab();
            footer.AddTab();
            footer.AddPageField();
            section.Footers.Primary.Add(footer);
            section.Footers.EvenPage.Add(footer.Clone());

            // The renderer is created with its unicode flag set to true. It lays out the finished
            // document object, and Save writes it to the resolved path, which was already cleared
            // above if it existed.
            PdfDocumentRenderer pdfReder = new PdfDocumentRenderer(true);
            pdfReder.Document = doc;
            pdfReder.RenderDocument();
            pdfReder.PdfDocument.Save(filePah);
        }

        /// <summary>
        /// Writes each string into the cell of the same index in row. The row's table needs at
        /// least as many columns as there are strings. Returns the last cell filled, or null for an
        /// empty array.
        /// </summary>
        private Cell CeateRowCells(string[] colmunHeader, Row row)
        {
            Cell cell = null;
            for (int i = 0; i < colmunHeader.Length; i++)
            {
                cell = row.Cells[i];
                cell.AddParagraph(colmunHeader[i]);
            }
            return cell;
        }


        /// <summary>
        /// Adds a blank paragraph, a bold left-aligned title, and a table with 0.75 pt borders and
        /// colCount justified columns, each colWidth centimetres wide. The par argument is only
        /// reassigned locally, so the caller's reference does not change.
        /// </summary>
        private Table CreateTableColumn(int colCount, string tableName, Section sec, Paragraph par, int colWidth)
        {
            sec.AddParagraph();
            par = sec.AddParagraph();
            par.Format.Alignment = ParagraphAlignment.Left;
            par.AddFormattedText(tableName, TextFormat.Bold);

            Table table = sec.AddTable();
            table.Borders.Width = 0.75;

            for (int i = 0; i < colCount; i++)
            {
                Column columnn = table.AddColumn(Unit.FromCentimeter(colWidth));
                columnn.Format.Alignment = ParagraphAlignment.Justify;

            }
            return table;
        }
    }
}
