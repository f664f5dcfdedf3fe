/*
 * Builds a PDF report of one transducer's configuration with MigraDoc and saves it with PdfSharp,
 * all from the constructor. GenerateReport picks the output path, deletes any earlier file unless
 * an AcroRd32 process is running, then appends a centred title and a fixed sequence of headed
 * two-column tables: general, input, analog outputs, digital outputs, communication, analog
 * hardware and transducer settings. The two output sections appear only when at least one output
 * is not "Inactive". Every value is read from the transducer object while the document is built
 * and turned into text, some with a unit suffix or scaling. Footers with the print time and page
 * number are added to odd and even pages before the document is rendered and saved to the chosen
 * path.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Evnevio.EvviFen;
using Evnevio.EvviFen.Communication;
using System.Drawing;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.Rendering;
using PdfSharpCore.Pdf;

namespace ValneVik.Frames
{
	/// <summary>
	/// Holds one transducer and one target path and produces the report as a side effect of
	/// construction. Only the constructor is public and it calls GenerateReport once, so each
	/// instance renders at most one PDF and the flag fields below start false for that run.
	/// </summary>
	internal class Report
	{ 
		/// <summary>
		/// The report reads every printed value from this object. It is stored by the constructor
		/// and not replaced afterwards.
		/// </summary>
		Evnevio.EvviFen.ProTransducer _transducer;
		/// <summary>
		/// Set to true by the first analog output whose Quantity text is not "Inactive"; it decides
		/// whether the analog output heading and table are added. DActive plays the same role for
		/// digital outputs, using Function instead of Quantity.
		/// </summary>
		bool AActive;
		bool DActive;
		 
		string _ProductName = string.Empty;
		string _fileName = string.Empty;
		/// <summary>
		/// MeasuringMode keeps the enum name of the measuring method. val holds the wiring code
		/// that is actually printed in the MeasuringMode row.
		/// </summary>
		string MeasuringMode = "";
		string val = "";
		/// <summary>
		/// Stores the inputs and then builds and saves the PDF at once, so construction blocks
		/// until rendering finishes or the error message box is closed. An empty FilePathWithName
		/// selects the default path chosen in GenerateReport.
		/// </summary>
		public Report(Evnevio.EvviFen.ProTransducer transducer, string FilePathWithName)
		{
			_transducer = transducer;
			_fileName = FilePathWithName;
			GenerateReport();
		}
		
		

		/// <summary>
		/// Builds the whole document top to bottom in one pass, so the order of the steps below is
		/// the order of sections in the PDF. It returns early without writing anything only in the
		/// already-open case; otherwise it ends by saving to readpath.
		/// </summary>
		private void GenerateReport()
		{
			string readpath = "";
			// An empty path falls back to Configuration.pdf in the user's Personal folder, joined
			// to the folder with "//".
			if (_fileName == "")
			{
				readpath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "//" + "Configuration.pdf";
			}
			else
			{
				readpath = _fileName;
			}
			if (File.Exists(readpath))
			{
				// Any running process named AcroRd32 counts, whether or not it has this file open.
				// The check only runs when the target file already exists, so a first report is
				// written even while such a process is running.
				int count = Process.GetProcessesByName("AcroRd32").Count();
				if (count > 0)
				{
					MessageBox.Show("A configuration file is already open. Please close it, before open new configuration file.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					// Returning here leaves the old file untouched and writes no new report.
					return;
				}
				// The previous report is removed first, so the later Save writes a fresh file at
				// the same path.
				File.Delete(readpath);
			}
			DateTime datetime = System.DateTime.Now;
			// Create a document
			Document doc = new Document();

			// add a section to the document
			Section sec = doc.AddSection();
		   
			//Empty paragraph
			sec.AddParagraph();
			 
			// Heading paragraph
			Paragraph heading = sec.AddParagraph("", "Heading1");
			// Only the title gets gray shading, a 12 point size and centred alignment; the section
			// headings below use the same Heading1 style but white shading and left alignment.
			heading.Format.Shading.Color = Colors.LightGray;
			heading.Format.Font.Size=12;
			heading.Format.Alignment = ParagraphAlignment.Center;
			heading.AddFormattedText("Transducer Configuration", TextFormat.Bold);
			sec.AddParagraph();
			

			// GENERAL CONFIGURTAION
			Paragraph paragraphGenExtender = sec.AddParagraph("", "Heading1");
			paragraphGenExtender.Format.Shading.Color = Colors.White;
			paragraphGenExtender.Format.Alignment = ParagraphAlignment.Left;
			paragraphGenExtender.AddFormattedText("GENERAL CONFIGURATIONS", TextFormat.Bold);

			// Every table in the report has two 8 cm columns, the label on the left and the value
			// on the right, with 0.75 point borders.
			Table tableGenExtender = sec.AddTable();
			tableGenExtender.Borders.Width = 0.75;

			Column columnGenExtender = tableGenExtender.AddColumn(Unit.FromCentimeter(8));
			columnGenExtender.Format.Alignment = ParagraphAlignment.Justify;
			tableGenExtender.AddColumn(Unit.FromCentimeter(8));
			columnGenExtender.Format.Alignment = ParagraphAlignment.Left;



			// Each row follows the same pattern: white shading, the label in cell 0 and the value
			// text in cell 1. cellq is reused for every cell in the method.
			Row rowq = tableGenExtender.AddRow();
			rowq.Shading.Color = Colors.White;
			Cell cellq = rowq.Cells[0];
			cellq.AddParagraph("Description");
			cellq = rowq.Cells[1];
			cellq.AddParagraph(_transducer.GeneralConfig.Description);

			Row rowCustSerialNumber = tableGenExtender.AddRow();
			rowCustSerialNumber.Shading.Color = Colors.White;
			cellq = rowCustSerialNumber.Cells[0];
			cellq.AddParagraph("Customer SerialNumber");
			cellq = rowCustSerialNumber.Cells[1];
			cellq.AddParagraph(_transducer.GeneralConfig.CustomerSerialNumber);
		  
			sec.AddParagraph();

			Paragraph paragraphgeneral = sec.AddParagraph("", "Heading1");
			paragraphgeneral.Format.Shading.Color = Colors.White;
			paragraphgeneral.Format.Alignment = ParagraphAlignment.Left;
			paragraphgeneral.AddFormattedText("INPUT CONFIGURATIONS", TextFormat.Bold);

			// The same table and column variables are reused for each section; each AddTable call
			// starts a new table appended after the content added so far.
			tableGenExtender = sec.AddTable();
			tableGenExtender.Borders.Width = 0.75;

			columnGenExtender = tableGenExtender.AddColumn(Unit.FromCentimeter(8));
			columnGenExtender.Format.Alignment = ParagraphAlignment.Justify;
			tableGenExtender.AddColumn(Unit.FromCentimeter(8));
			columnGenExtender.Format.Alignment = ParagraphAlignment.Left;


			Row rowInp1 = tableGenExtender.AddRow();
			rowInp1.Shading.Color = Colors.White;
			cellq = rowInp1.Cells[0];
			cellq.AddParagraph("Primary Voltage");
			cellq = rowInp1.Cells[1];
			// Only element 0 of each primary and secondary array is printed. Primary voltage is
			// divided by 1000 as a float, so 11000 prints as 11 followed by kV; the other three
			// values are printed as stored with a V or A suffix.
			cellq.AddParagraph(Convert.ToString(_transducer.InputConfig.VoltagePrimary[0] / 1000f) + "kV");

			Row rowInp2 = tableGenExtender.AddRow();
			rowInp2.Shading.Color = Colors.White;
			cellq = rowInp2.Cells[0];
			cellq.AddParagraph("Secondary Voltage");
			cellq = rowInp2.Cells[1];
			cellq.AddParagraph(_transducer.InputConfig.VoltageSecondary[0].ToString() + "V");

			Row rowInp3 = tableGenExtender.AddRow();
			rowInp3.Shading.Color = Colors.White;
			cellq = rowInp3.Cells[0];
			cellq.AddParagraph("Primary Current");
			cellq = rowInp3.Cells[1];
			cellq.AddParagraph(_transducer.InputConfig.CurrentPrimary[0].ToString() + "A");

			Row rowInp4 = tableGenExtender.AddRow();
			rowInp4.Shading.Color = Colors.White;
			cellq = rowInp4.Cells[0];
			cellq.AddParagraph("Secondary Current");
			cellq = rowInp4.Cells[1];
			cellq.AddParagraph(_transducer.InputConfig.CurrentSecondary[0].ToString() + "A");

			Row rowInp5 = tableGenExtender.AddRow();
			rowInp5.Shading.Color = Colors.White;
			cellq = rowInp5.Cells[0];
			cellq.AddParagraph("MeasuringMode");
			cellq = rowInp5.Cells[1];

			// Maps the measuring method to a wiring code: single phase gives 1E2W, the two listed
			// three-element methods give 3E4W, and every two-element method and M2P3W give 2E3W.
			// Any value not listed falls to the default and prints 3E4W.
			MeasuringMode = _transducer.InputConfig.MeasuringMethod.ToString();
			switch (_transducer.InputConfig.MeasuringMethod)
			{
				case MeasuringMethod.SinglePhase:
					val = "1E2W";
					break;

				case MeasuringMethod.ThreeElementAsymetricalY:
					val = "3E4W";
					break;

				case MeasuringMethod.ThreeElementBalanced:
					val = "3E4W";
					break;

				case MeasuringMethod.TwoElementBalancedSystemLoadU23:
					val = "2E3W";
					break;

				case MeasuringMethod.TwoElementAsymetricalD:
					val = "2E3W";
					break;

				case MeasuringMethod.TwoElementBalanced:
					val = "2E3W";
					break;

				case MeasuringMethod.M2P3W:
					val = "2E3W";
					break;

				case MeasuringMethod.TwoElementBalancedSystemLoadU12:
					val = "2E3W";
					break;

				case MeasuringMethod.TwoElementBalancedSystemLoadU31:
					val = "2E3W";
					break;
				default:
					val = "3E4W";
					break;
			}
			cellq.AddParagraph(val);

			Row rowInp6 = tableGenExtender.AddRow();
			rowInp6.Shading.Color = Colors.White;
			cellq = rowInp6.Cells[0];
			cellq.AddParagraph("Integeration time");
			cellq = rowInp6.Cells[1];
			// Integration time is printed as stored, with no unit.
			cellq.AddParagraph(_transducer.InputConfig.IntegrationTimeMD.ToString());
			sec.AddParagraph();

			// Analog Output Configuration
		   
			for (int _aIndex = 0; _aIndex < _transducer.AnalogueOutputConfig.AnalogueOutput.Count; _aIndex++)
			{
				// The test compares the enum's text name with "Inactive", so a member renamed in
				// the enum would change which outputs count as active. The loop stops at the first
				// active output because one is enough to show the section.
				if (_transducer.AnalogueOutputConfig.AnalogueOutput[_aIndex].Quantity.ToString() != "Inactive")
				{
					AActive = true;
					break;
				}
			}

			// With every analog output inactive, or none in the list, neither the heading nor the
			// table is added.
			if (AActive == true)
			{
				Paragraph paragraphAnaloutput = sec.AddParagraph("", "Heading1");
				paragraphAnaloutput.Format.Shading.Color = Colors.White;
				paragraphAnaloutput.Format.Alignment = ParagraphAlignment.Left;
				paragraphAnaloutput.AddFormattedText("ANALOG OUTPUT CONFIGURATIONS", TextFormat.Bold);

				tableGenExtender = sec.AddTable();
				tableGenExtender.Borders.Width = 0.75;

				columnGenExtender = tableGenExtender.AddColumn(Unit.FromCentimeter(8));
				columnGenExtender.Format.Alignment = ParagraphAlignment.Justify;
				tableGenExtender.AddColumn(Unit.FromCentimeter(8));
				columnGenExtender.Format.Alignment = ParagraphAlignment.Left;


				// trafo decides whether breakpoint output values are scaled; it is recomputed for
				// every active output.
				bool trafo = false;
				for (int _aIndex = 0; _aIndex < _transducer.AnalogueOutputConfig.AnalogueOutput.Count; _aIndex++)
				{
					if (_transducer.AnalogueOutputConfig.AnalogueOutput[_aIndex].Quantity.ToString() != "Inactive")
					{
						// trafo is true only for Ampere hardware with a nonzero Quantity value. In
						// that case every breakpoint Y value is multiplied by 1000 before
						// printing, so 0.02 shows as 20; X values are never scaled.
						if ((_transducer.AnalogueOutputConfig.AnalogueOutput[_aIndex].GetHardware().HardwareType == Evnevio.EvviFen.AnalogueHardwareType.Ampere) && ((uint)_transducer.AnalogueOutputConfig.AnalogueOutput[_aIndex].Quantity != 0))
						{
							trafo = true;
						}
						else
						{
							trafo = false;
						}

						// A light gray row with the output number opens each active output's
						// block. All active outputs share this one table, one block after another.
						Row rowAnalogOut1 = tableGenExtender.AddRow();
						rowAnalogOut1.Shading.Color = Colors.LightGray;
						cellq = rowAnalogOut1.Cells[0];
						cellq.Format.Font.Bold = true;
						cellq.AddParagraph(" Analog Output (" + _transducer.AnalogueOutputConfig.AnalogueOutput[_aIndex]._outputNumber.ToString() + ")");
						cellq = rowAnalogOut1.Cells[1];
						cellq.Format.Font.Bold = true;
						cellq.Format.Font.Bold = false;

						Row rowAnalogOut2 = tableGenExtender.AddRow();
						rowAnalogOut2.Shading.Color = Colors.White;
						cellq = rowAnalogOut2.Cells[0];
						cellq.AddParagraph(" Quantity");
						cellq = rowAnalogOut2.Cells[1];
						cellq.AddParagraph(_transducer.AnalogueOutputConfig.AnalogueOutput[_aIndex].Quantity.ToString());


						Row rowAnalogOut3 = tableGenExtender.AddRow();
						rowAnalogOut3.Shading.Color = Colors.White;
						cellq = rowAnalogOut3.Cells[0];
						cellq.AddParagraph(" ResponseTime");
						cellq = rowAnalogOut3.Cells[1];
						// ResponseTime is printed with a msec suffix; the scale factors and units
						// that follow are printed as stored.
						cellq.AddParagraph(_transducer.AnalogueOutputConfig.AnalogueOutput[_aIndex].ResponseTime.ToString() + "msec");

						Row rowAnalogOut4 = tableGenExtender.AddRow();
						rowAnalogOut4.Shading.Color = Colors.White;
						cellq = rowAnalogOut4.Cells[0];
						cellq.AddParagraph(" PositiveScaleFactor");
						cellq = rowAnalogOut4.Cells[1];
						cellq.AddParagraph(_transducer.AnalogueOutputConfig.AnalogueOutput[_aIndex].PositiveScaleFactor.ToString());

						Row rowAnalogOut5 = tableGenExtender.AddRow();
						rowAnalogOut5.Shading.Color = Colors.White;
						cellq = rowAnalogOut5.Cells[0];
						cellq.AddParagraph(" NegativeScaleFactor");
						cellq = rowAnalogOut5.Cells[1];
						cellq.AddParagraph(_transducer.AnalogueOutputConfig.AnalogueOutput[_aIndex].NegativeScaleFactor.ToString());

						Row rowAnalogOut6 = tableGenExtender.AddRow();
						rowAnalogOut6.Shading.Color = Colors.White;
						cellq = rowAnalogOut6.Cells[0];
						cellq.AddParagraph(" In Unit");
						cellq = rowAnalogOut6.Cells[1];
						cellq.AddParagraph(_transducer.AnalogueOutputConfig.AnalogueOutput[_aIndex].InUnit.ToString());

						Row rowAnalogOut7 = tableGenExtender.AddRow();
						rowAnalogOut7.Shading.Color = Colors.White;
						cellq = rowAnalogOut7.Cells[0];
						cellq.AddParagraph(" Out Unit");
						cellq = rowAnalogOut7.Cells[1];
						cellq.AddParagraph(_transducer.AnalogueOutputConfig.AnalogueOutput[_aIndex].OutUnit.ToString());

						Row rowAnalogOut8 = tableGenExtender.AddRow();
						rowAnalogOut8.Shading.Color = Colors.White;
						cellq = rowAnalogOut8.Cells[0];
						cellq.AddParagraph(" BreakPoint 1 (In:Out)");
						cellq = rowAnalogOut8.Cells[1];
						// The first breakpoint row shows VirtualBreakpointMin, not
						// BreakPointList[0].
						if (trafo == true)
						{
							cellq.AddParagraph("In : " + _transducer.AnalogueOutputConfig.AnalogueOutput[_aIndex].VirtualBreakpointMin.X.ToString() + ", Out : " + (_transducer.AnalogueOutputConfig.AnalogueOutput[_aIndex].VirtualBreakpointMin.Y * 1000).ToString());
						}
						else
						{
							cellq.AddParagraph("In : " + _transducer.AnalogueOutputConfig.AnalogueOutput[_aIndex].VirtualBreakpointMin.X.ToString() + ", Out : " + _transducer.AnalogueOutputConfig.AnalogueOutput[_aIndex].VirtualBreakpointMin.Y.ToString());
						}

						// Inner rows print list entries 1 through Count-2, labelled b+1. With
						// Count 4 the rows read 1 (min), 2 (list[1]), 3 (list[2]) and 4 (max).
						// With Count 2 or less this loop adds nothing.
						for (int b = 1; b < _transducer.AnalogueOutputConfig.AnalogueOutput[_aIndex].BreakPointList.Count - 1; b++)
						{
							Row rowAnalogOut9 = tableGenExtender.AddRow();
							rowAnalogOut9.Shading.Color = Colors.White;
							cellq = rowAnalogOut9.Cells[0];
							cellq.AddParagraph(" BreakPoint " + Convert.ToString(b + 1) + "(In:Out)");
							cellq = rowAnalogOut9.Cells[1];
							if (trafo == true)
							{
								cellq.AddParagraph("In : " + _transducer.AnalogueOutputConfig.AnalogueOutput[_aIndex].BreakPointList[b].X.ToString() + ", Out: " + (_transducer.AnalogueOutputConfig.AnalogueOutput[_aIndex].BreakPointList[b].Y * 1000).ToString());
							}
							else
							{
								cellq.AddParagraph("In : " + _transducer.AnalogueOutputConfig.AnalogueOutput[_aIndex].BreakPointList[b].X.ToString() + ", Out: " + _transducer.AnalogueOutputConfig.AnalogueOutput[_aIndex].BreakPointList[b].Y.ToString());
							}
						} 
						// The closing row shows VirtualBreakpointMax in place of the last list
						// entry and is labelled with the list's Count, e.g. "BreakPoint 4" for
						// four entries.
						Row rowAnalogOut10 = tableGenExtender.AddRow();
						rowAnalogOut10.Shading.Color = Colors.White;
						cellq = rowAnalogOut10.Cells[0];
						cellq.AddParagraph(" BreakPoint " + _transducer.AnalogueOutputConfig.AnalogueOutput[_aIndex].BreakPointList.Count.ToString() + "(In:Out)");
						cellq = rowAnalogOut10.Cells[1];
						if (trafo == true)
						{
							cellq.AddParagraph("In : " + _transducer.AnalogueOutputConfig.AnalogueOutput[_aIndex].VirtualBreakpointMax.X.ToString() + ", Out : " + (_transducer.AnalogueOutputConfig.AnalogueOutput[_aIndex].VirtualBreakpointMax.Y * 1000).ToString());
						}
						else
						{
							cellq.AddParagraph("In : " + _transducer.AnalogueOutputConfig.AnalogueOutput[_aIndex].VirtualBreakpointMax.X.ToString() + ", Out : " + _transducer.AnalogueOutputConfig.AnalogueOutput[_aIndex].VirtualBreakpointMax.Y.ToString());
						}
					}
				}
			}
	 
			// Blank paragraph used as spacing between sections, whether or not the analog section
			// was added.
			sec.AddParagraph();
		
			// Digital Output Configuration

			for (int _dIndex = 0; _dIndex < _transducer.DigitalOutputConfig.DigitalOutput.Count; _dIndex++)
			{
				// Same rule as for analog outputs, but it checks the digital output's Function
				// text against "Inactive".
				if (_transducer.DigitalOutputConfig.DigitalOutput[_dIndex].Function.ToString() != "Inactive")
				{
					DActive = true;
					break;
				}
			}

			// With every digital output inactive, the digital heading and table are skipped
			// entirely.
			if (DActive == true)
			{
				Paragraph paragraphDigOutput = sec.AddParagraph("", "Heading1");
				paragraphDigOutput.Format.Shading.Color = Colors.White;
				paragraphDigOutput.Format.Alignment = ParagraphAlignment.Left;
				paragraphDigOutput.AddFormattedText("DIGITAL OUTPUT CONFIGURATIONS", TextFormat.Bold);

				tableGenExtender = sec.AddTable();
				tableGenExtender.Borders.Width = 0.75;

				columnGenExtender = tableGenExtender.AddColumn(Unit.FromCentimeter(8));
				columnGenExtender.Format.Alignment = ParagraphAlignment.Justify;
				tableGenExtender.AddColumn(Unit.FromCentimeter(8));
				columnGenExtender.Format.Alignment = ParagraphAlignment.Justify;


				for (int _dIndex = 0; _dIndex < _transducer.DigitalOutputConfig.DigitalOutput.Count; _dIndex++)
				{
					if (_transducer.DigitalOutputConfig.DigitalOutput[_dIndex].Function.ToString() != "Inactive")
					{

						// Gray row that opens each active digital output's block. Its value cell
						// repeats the output number shown in the label.
						Row rowDigOut1 = tableGenExtender.AddRow();
						rowDigOut1.Shading.Color = Colors.LightGray;
						cellq = rowDigOut1.Cells[0];
						cellq.Format.Font.Bold = true;
						cellq.AddParagraph(" Digital Output (" + _transducer.DigitalOutputConfig.DigitalOutput[_dIndex]._outputNumber.ToString() + ")");
						cellq = rowDigOut1.Cells[1];
						cellq.Format.Font.Bold = true;
						cellq.AddParagraph(_transducer.DigitalOutputConfig.DigitalOutput[_dIndex]._outputNumber.ToString());
						cellq.Format.Font.Bold = false;

						Row rowDigOut2 = tableGenExtender.AddRow();
						rowDigOut2.Shading.Color = Colors.White;
						cellq = rowDigOut2.Cells[0];
						cellq.AddParagraph(" Function");
						cellq = rowDigOut2.Cells[1];
						// Function, pulse length, energy type, inverted flag and pulse constant
						// are each printed with ToString, with no unit or scaling.
						cellq.AddParagraph(_transducer.DigitalOutputConfig.DigitalOutput[_dIndex].Function.ToString());

						Row rowDigOut3 = tableGenExtender.AddRow();
						rowDigOut3.Shading.Color = Colors.White;
						cellq = rowDigOut3.Cells[0];
						cellq.AddParagraph(" Pulse Length");
						cellq = rowDigOut3.Cells[1];
						cellq.AddParagraph(_transducer.DigitalOutputConfig.DigitalOutput[_dIndex].PulseLength.ToString());

						Row rowDigOut4 = tableGenExtender.AddRow();
						rowDigOut4.Shading.Color = Colors.White;
						cellq = rowDigOut4.Cells[0];
						cellq.AddParagraph(" EnergyType");
						cellq = rowDigOut4.Cells[1];
						cellq.AddParagraph(_transducer.DigitalOutputConfig.DigitalOutput[_dIndex].EnergyType.ToString());

						Row rowDigOut5 = tableGenExtender.AddRow();
						rowDigOut5.Shading.Color = Colors.White;
						cellq = rowDigOut5.Cells[0];
						cellq.AddParagraph(" Inverted");
						cellq = rowDigOut5.Cells[1];
						cellq.AddParagraph(_transducer.DigitalOutputConfig.DigitalOutput[_dIndex].Inverted.ToString());


						Row rowDigOut6 = tableGenExtender.AddRow();
						rowDigOut6.Shading.Color = Colors.White;
						cellq = rowDigOut6.Cells[0];
						cellq.AddParagraph(" PulseConstant");
						cellq = rowDigOut6.Cells[1];
						cellq.AddParagraph(_transducer.DigitalOutputConfig.DigitalOutput[_dIndex].PulseConstant.ToString());
					}
				}
			}
			sec.AddParagraph();

			// COMMUNICATION CONFIGURTAION(DPT)
			Paragraph paragraphcomDp = sec.AddParagraph("", "Heading1");
			paragraphcomDp.Format.Shading.Color = Colors.White;
			paragraphcomDp.Format.Alignment = ParagraphAlignment.Left;
			paragraphcomDp.AddFormattedText("COMMUNICATION CONFIGURATIONS(DPT)", TextFormat.Bold);

			tableGenExtender = sec.AddTable();
			tableGenExtender.Borders.Width = 0.75;

			columnGenExtender = tableGenExtender.AddColumn(Unit.FromCentimeter(8));
			columnGenExtender.Format.Alignment = ParagraphAlignment.Justify;
			tableGenExtender.AddColumn(Unit.FromCentimeter(8));
			columnGenExtender.Format.Alignment = ParagraphAlignment.Left;


			Row rowcom1 = tableGenExtender.AddRow();
			rowcom1.Shading.Color = Colors.White;
			cellq = rowcom1.Cells[0];
			cellq.AddParagraph("BaudRateRS485");
			cellq = rowcom1.Cells[1];
			// The labels printed say RS485 while the values come from the RS422 properties of
			// CommunicationConfig, in the same order for both.
			cellq.AddParagraph(_transducer.CommunicationConfig.BaudRateRS422.ToString());

			Row rowcom2 = tableGenExtender.AddRow();
			rowcom2.Shading.Color = Colors.White;
			cellq = rowcom2.Cells[0];
			cellq.AddParagraph("ParityRS485");
			cellq = rowcom2.Cells[1];
			cellq.AddParagraph(_transducer.CommunicationConfig.ParityRS422.ToString());

			Row rowcom3 = tableGenExtender.AddRow();
			rowcom3.Shading.Color = Colors.White;
			cellq = rowcom3.Cells[0];
			cellq.AddParagraph("StopBitsRS485");
			cellq = rowcom3.Cells[1];
			cellq.AddParagraph(_transducer.CommunicationConfig.StopBitsRS422.ToString());

			Row rowcom4 = tableGenExtender.AddRow();
			rowcom4.Shading.Color = Colors.White;
			cellq = rowcom4.Cells[0];
			cellq.AddParagraph("DataBitsRS485");
			cellq = rowcom4.Cells[1];
			cellq.AddParagraph(_transducer.CommunicationConfig.DataBitsRS422.ToString());

			Row rowcom5 = tableGenExtender.AddRow();
			rowcom5.Shading.Color = Colors.White;
			cellq = rowcom5.Cells[0];
			cellq.AddParagraph("ModBusAddressRS485");
			cellq = rowcom5.Cells[1];
			cellq.AddParagraph(_transducer.CommunicationConfig.ModBusAddressRS422.ToString());

			Row rowcom6 = tableGenExtender.AddRow();
			rowcom6.Shading.Color = Colors.White;
			cellq = rowcom6.Cells[0];
			cellq.AddParagraph("ResponseDelayRS485");
			cellq = rowcom6.Cells[1];
			cellq.AddParagraph(_transducer.CommunicationConfig.ResponseDelayRS422.ToString());

			Row rowcom7 = tableGenExtender.AddRow();
			rowcom7.Shading.Color = Colors.White;
			cellq = rowcom7.Cells[0];
			cellq.AddParagraph("AllowConfigurationOnRS485");
			cellq = rowcom7.Cells[1];
			cellq.AddParagraph(_transducer.CommunicationConfig.AllowConfigurationOnRS422.ToString());

			Row rowcom8 = tableGenExtender.AddRow();
			rowcom8.Shading.Color = Colors.White;
			cellq = rowcom8.Cells[0];
			cellq.AddParagraph("BaudRateUSB");
			cellq = rowcom8.Cells[1];
			// The USB rows mirror the serial rows above, except that no response delay or
			// configuration permission is printed for USB.
			cellq.AddParagraph(_transducer.CommunicationConfig.BaudRateUSB.ToString());

			Row rowcom9 = tableGenExtender.AddRow();
			rowcom9.Shading.Color = Colors.White;
			cellq = rowcom9.Cells[0];
			cellq.AddParagraph("ParityUSB");
			cellq = rowcom9.Cells[1];
			cellq.AddParagraph(_transducer.CommunicationConfig.ParityUSB.ToString());

			Row rowcom10 = tableGenExtender.AddRow();
			rowcom10.Shading.Color = Colors.White;
			cellq = rowcom10.Cells[0];
			cellq.AddParagraph("StopBitsUSB");
			cellq = rowcom10.Cells[1];
			cellq.AddParagraph(_transducer.CommunicationConfig.StopBitsUSB.ToString());

			Row rowcom11 = tableGenExtender.AddRow();
			rowcom11.Shading.Color = Colors.White;
			cellq = rowcom11.Cells[0];
			cellq.AddParagraph("DataBitsUSB");
			cellq = rowcom11.Cells[1];
			cellq.AddParagraph(_transducer.CommunicationConfig.DataBitsUSB.ToString());


			Row rowcom12 = tableGenExtender.AddRow();
			rowcom12.Shading.Color = Colors.White;
			cellq = rowcom12.Cells[0];
			cellq.AddParagraph("ModBusAddressUSB");
			cellq = rowcom12.Cells[1];
			cellq.AddParagraph(_transducer.CommunicationConfig.ModBusAddressUSB.ToString());

			sec.AddParagraph();


			// Analog hardware values come from InternalsReader rather than AnalogueOutputConfig.
			// Every hardware channel is listed, active or not.
			Paragraph paragraphAnalogHardware = sec.AddParagraph("", "Heading1");
			paragraphAnalogHardware.Format.Shading.Color = Colors.White;
			paragraphAnalogHardware.Format.Alignment = ParagraphAlignment.Left;
			paragraphAnalogHardware.AddFormattedText("ANALOG HARDWARE CONFIGURATION", TextFormat.Bold);

			tableGenExtender = sec.AddTable();
			tableGenExtender.Borders.Width = 0.75;

			columnGenExtender = tableGenExtender.AddColumn(Unit.FromCentimeter(8));
			columnGenExtender.Format.Alignment = ParagraphAlignment.Justify;
			tableGenExtender.AddColumn(Unit.FromCentimeter(8));
			columnGenExtender.Format.Alignment = ParagraphAlignment.Left;


			Row rowAnalog1 = tableGenExtender.AddRow();
			rowAnalog1.Shading.Color = Colors.White;
			cellq = rowAnalog1.Cells[0];
			cellq.AddParagraph("Outputs");
			cellq = rowAnalog1.Cells[1];
			// The output count is printed as reported; the loop below runs over the
			// AnalogueChannels list instead of this number.
			cellq.AddParagraph(_transducer.InternalsReader.AnalogueHardwareConfiguration.NumberOfOutputs.ToString());
			for (int i = 0; i < _transducer.InternalsReader.AnalogueHardwareConfiguration.AnalogueChannels.Count; i++)
			{
				// Each channel adds two rows, hardware type and quantity, with no per-channel
				// heading row between channels.
				Row rowAnalog2 = tableGenExtender.AddRow();
				rowAnalog2.Shading.Color = Colors.White;
				cellq = rowAnalog2.Cells[0];
				cellq.AddParagraph(" Hardware Type");
				cellq = rowAnalog2.Cells[1];
				cellq.AddParagraph(_transducer.InternalsReader.AnalogueHardwareConfiguration.AnalogueChannels[i].HardwareType.ToString());

				Row rowAnalog3 = tableGenExtender.AddRow();
				rowAnalog3.Shading.Color = Colors.White;
				cellq = rowAnalog3.Cells[0];
				cellq.AddParagraph(" Quantity");
				cellq = rowAnalog3.Cells[1];
				cellq.AddParagraph(_transducer.InternalsReader.AnalogueHardwareConfiguration.AnalogueChannels[i].Quantity.ToString());
			}
			sec.AddParagraph();
			// This section prints connection settings held directly on the transducer object
			// rather than in one of its configuration objects.
			Paragraph paragraphTransDpt = sec.AddParagraph("", "Heading1");
			paragraphTransDpt.Format.Shading.Color = Colors.White;
			paragraphTransDpt.Format.Alignment = ParagraphAlignment.Left;
			paragraphTransDpt.AddFormattedText("TRANSDUCER SETTINGS(DPT)", TextFormat.Bold);

			tableGenExtender = sec.AddTable();
			tableGenExtender.Borders.Width = 0.75;

			columnGenExtender = tableGenExtender.AddColumn(Unit.FromCentimeter(8));
			columnGenExtender.Format.Alignment = ParagraphAlignment.Justify;
			tableGenExtender.AddColumn(Unit.FromCentimeter(8));
			columnGenExtender.Format.Alignment = ParagraphAlignment.Left;


			Row rowTransDpt1 = tableGenExtender.AddRow();
			rowTransDpt1.Shading.Color = Colors.White;
			cellq = rowTransDpt1.Cells[0];
			cellq.AddParagraph("Default TimeOut");
			cellq = rowTransDpt1.Cells[1];
			cellq.AddParagraph(_transducer.DefaultTimeout.ToString());

			Row rowTransDpt2 = tableGenExtender.AddRow();
			rowTransDpt2.Shading.Color = Colors.White;
			cellq = rowTransDpt2.Cells[0];
			cellq.AddParagraph("Stop Bits");
			cellq = rowTransDpt2.Cells[1];
			cellq.AddParagraph(_transducer.StopBits.ToString());

			Row rowTransDpt3 = tableGenExtender.AddRow();
			rowTransDpt3.Shading.Color = Colors.White;
			cellq = rowTransDpt3.Cells[0];
			cellq.AddParagraph("BautRate");
			cellq = rowTransDpt3.Cells[1];
			cellq.AddParagraph(_transducer.BaudRate.ToString()); ;


			Row rowTransDpt5 = tableGenExtender.AddRow();
			rowTransDpt5.Shading.Color = Colors.White;
			cellq = rowTransDpt5.Cells[0];
			cellq.AddParagraph("Modbus Address");
			cellq = rowTransDpt5.Cells[1];
			cellq.AddParagraph(_transducer.ModBusAddress.ToString()); ;

			Row rowTransDpt6 = tableGenExtender.AddRow();
			rowTransDpt6.Shading.Color = Colors.White;
			cellq = rowTransDpt6.Cells[0];
			cellq.AddParagraph("Port Type");
			cellq = rowTransDpt6.Cells[1];
			cellq.AddParagraph(_transducer.PortType.ToString());

			Row rowTransDpt7 = tableGenExtender.AddRow();
			rowTransDpt7.Shading.Color = Colors.White;
			cellq = rowTransDpt7.Cells[0];
			cellq.AddParagraph("Port");
			cellq = rowTransDpt7.Cells[1];
			cellq.AddParagraph(_transducer.Port.ToString());

			Row rowTransDpt8 = tableGenExtender.AddRow();
			rowTransDpt8.Shading.Color = Colors.White;
			cellq = rowTransDpt8.Cells[0];
			cellq.AddParagraph("Parity");
			cellq = rowTransDpt8.Cells[1];
			cellq.AddParagraph(_transducer.Parity.ToString());
			
			sec.AddParagraph();

			// Enable document HeaderFooter  
			sec.PageSetup.OddAndEvenPagesHeaderFooter = true;
			// Page numbers start at 1. With odd and even headers and footers enabled, even pages
			// use Headers.EvenPage and Footers.EvenPage, so each header and footer paragraph is
			// added there as well.
			sec.PageSetup.StartingNumber = 1;

			Paragraph paragraph1 = new Paragraph();
			// ==>Header Setting
			HeaderFooter header1 = sec.Headers.Primary;
			// The header paragraph holds no text; it is centred and added to odd pages, then
			// copied for even pages.
			paragraph1.Format.Alignment = ParagraphAlignment.Center;
			header1.Add(paragraph1);
			// A clone is added so each header collection gets its own paragraph object instead of
			// sharing one.
			sec.Headers.EvenPage.Add(paragraph1.Clone());
			// ==> Header Setting

			//==> Credit paragraph
			paragraph1 = new Paragraph();

			//Add text in the paragraph 
			paragraph1.AddText("Printed on: " + DateTime.Now.ToString());

			//Add the tab 
			paragraph1.AddTab();
			// The tabs move the page number away from the "Printed on" timestamp. AddPageField
			// inserts the current page number when the document is rendered.
			paragraph1.AddTab();
			paragraph1.AddTab();
			paragraph1.AddPageField();


			//Add paragraph to footer for odd pages 
			sec.Footers.Primary.Add(paragraph1);

			//Add clone of paragraph to footer for even pages 
			sec.Footers.EvenPage.Add(paragraph1.Clone());
			//==>End Credit panel

			// Render 
			PdfDocumentRenderer pdfRenderer = new PdfDocumentRenderer(true);

			//Set the MigraDoc document 
			pdfRenderer.Document = doc;

			//Create the PDF document 
			pdfRenderer.RenderDocument();

			//Save the PDF document...
			pdfRenderer.PdfDocument.Save(readpath);

		}
		/// <summary>
		/// Writes colmunHeader[i] as a paragraph into cell i of the row and returns the last cell
		/// written. An empty array writes nothing and returns null. The row must have at least as
		/// many cells as there are strings.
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
		/// Adds a blank paragraph, a bold left-aligned title paragraph and a table with 0.75 point
		/// borders and colCount justified columns, each colWidth centimetres wide. The title does
		/// not use the Heading1 style. The par argument is only reassigned locally, so the caller's
		/// reference does not change. The returned table has no rows yet.
		/// </summary>
		private Table CreateTableColumn(int colCount, string tableName, Section sec, Paragraph par,int colWidth)
		{
			sec.AddParagraph();
			par = sec.AddParagraph();
			par.Format.Alignment = ParagraphAlignment.Left;
			par.AddFormattedText(tableName, TextFormat.Bold);

			Table table = sec.AddTable();
			table.Borders.Width = 0.75;
			for (int i = 0; i < colCount; i++)
			{
				table.AddColumn(Unit.FromCentimeter(colWidth)).Format.Alignment = ParagraphAlignment.Justify;
			}
			return table;

		}
	}
}
