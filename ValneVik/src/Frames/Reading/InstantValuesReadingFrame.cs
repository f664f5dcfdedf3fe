/*
 * Shows a transducer's live instant readings in a WinForms frame. A timer reads the device once a
 * second, and each successful read refills a value grid, a vector diagram and a side table for
 * that diagram. When the frame becomes visible it picks up the measuring method, the diagram mode
 * and the log file name, runs one read at once and starts the timer; when it is hidden the timer
 * stops. UpdateParameters copies the reader's values into _values, may scale them by the
 * configured ratios, and then writes cells through DisplayCell, which greys out quantities the
 * measuring method does not use. The same _values feed XML logging (a snapshot, or a save on every
 * update) and the report parameters built for printing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ValneVik.Common;
using ValneVik.Components;
using ValneVik.Properties;
using Evnevio.EvviFen;
using Evnevio.EvviFen.Common;
using Evnevio.EvviFen.Communication;
using Evnevio.Components.Common;
using Evnevio.Components.Graphic;
using Microsoft.Reporting.WinForms;
using ObteVan;

namespace ValneVik.Frames.Reading
{
	/// <summary>
	/// Instant Values
	/// </summary>
	public class InstantValuesReadingFrame : BasePTReadingFrame, IPrinting
	{
		/// <summary>
		/// Whether the language of the frame has been refreshed since it became visible.
		/// </summary>
		private bool _frameIsLoaded;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panel1;
		/// <summary>
		/// Fires every 1000 ms (set in InitializeComponent) and drives upDatetimer_Tick; it runs
		/// only while the frame is visible.
		/// </summary>
		private System.Windows.Forms.Timer upDatetimer;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.SplitContainer splitContainer2;
		/// <summary>
		/// Vector diagram fed with the L1 to L3 voltage and current amplitudes and angles inside
		/// the _updateLock block of UpdateParameters.
		/// </summary>
		private Evnevio.Components.Graphic.VectorDiagram signalsVdm;
		/// <summary>
		/// Side table of the vector diagram with 13 resource-loaded rows; UpdateParameters writes
		/// rows 1 to 4, 6 to 8 and 10 to 12 by fixed index, so adding or moving rows shifts every
		/// value.
		/// </summary>
		private Evnevio.Components.Common.ListViewNF vectorDiagramLvw;
		private System.Windows.Forms.ColumnHeader columnHeader6;
		private System.Windows.Forms.ColumnHeader columnHeader7;
		private System.Windows.Forms.ColumnHeader columnHeader8;
		/// <summary>
		/// Main value grid with 18 resource-loaded rows and 5 columns. UpdateParameters and
		/// DoAddPrintParameters both address it by fixed row numbers, so both must change together
		/// if its layout changes.
		/// </summary>
		private Evnevio.Components.Common.ListViewNF instantValuesLvw;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Button saveSnapshotBtn;
		/// <summary>
		/// When checked, every successful update appends _values to the log file, and the snapshot
		/// button is disabled.
		/// </summary>
		private System.Windows.Forms.CheckBox saveContinuouslyCbx;
		private System.Windows.Forms.ToolTip instantValuesTtp;

		/// <summary>
		/// Internal use to synchronize updation and Print Report Operation.
		/// </summary>
		Object _updateLock = new Object();

		/// <summary>
		/// File name without file extension, in which instant values are logged.
		/// </summary>
		private string _fileName = "InstantValues.xml";

		/// <summary>
		/// Measuring Method.
		/// </summary>
		private MeasuringMethod _measuringMethod = MeasuringMethod.ThreeElementAsymetricalY;

		/// <summary>
		/// Background colour of value cells which are currently not modified.
		/// </summary>
		private Color _enabledColor = SystemColors.Window;

		/// <summary>
		/// Background colour of value cells which are currently modified.
		/// </summary>
		private Color _disabledColor = Color.LightGray;

		/// <summary>
		/// Instant Values Read.
		/// </summary>
		private List<float> _values = new List<float>();

		/// <summary>
		/// Default Constructor.
		/// </summary>
		/// <param name="transducer">Peak Transducer.</param>
		public InstantValuesReadingFrame(ProTransducer transducer)
		{
			// Log information
			MainFrame.LogDebugString(MainFrame.FormatLogMessage("Creating Instant values reader frame.",
				new StackFrame(true)));

			// Builds the controls and loads the grid rows from resources before anything else
			// touches them; _transducer is only assigned afterwards.
			InitializeComponent();

			// Peak transducer
			_transducer = transducer;

			// Log information
			MainFrame.LogDebugString(MainFrame.FormatLogMessage("Finished creating Instant values reader frame.",
				new StackFrame(true)));
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// components holds only the timer and the tooltip, so disposing it stops and releases
			// both.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// View to current view or stop updating instant values as required.
		/// </summary>
		/// <param name="sender">Source that generated the event.</param>
		/// <param name="e">Event data.</param>
		private void InstantValuesReadingFrame_VisibleChanged(object sender, EventArgs e)
		{
			// Layout is suspended for the whole switch so the diagram visibility change and the
			// list refreshes are laid out once.
			SuspendLayout();

			// Cleared on every visibility change so UpdateParameters refreshes the language again
			// on the first update after the frame reappears.
			_frameIsLoaded = false;

			if (Visible)
			{
				// The Independent method has no phase relationship to draw, so the diagram is
				// hidden; every other method shows it.
				if (_transducer.InputConfig.MeasuringMethod == MeasuringMethod.Independent)
					signalsVdm.Visible = false;
				else
					signalsVdm.Visible = true;

				// Output File name.
				StringBuilder outPutFileName = new StringBuilder("InstantValues (");
				// A customer serial number that is empty or begins with a NUL character counts as
				// unset, and the formatted internal serial number is used instead. For example,
				// customer serial "ABC" gives "InstantValues (ABC).xml".
				if (_transducer.GeneralConfig.CustomerSerialNumber.Length > 0 &&
					!_transducer.GeneralConfig.CustomerSerialNumber.StartsWith("\0"))
					outPutFileName.Append(_transducer.GeneralConfig.CustomerSerialNumber);
				else
					outPutFileName.Append(_transducer.InternalsReader.GetFormattedSerialNumber());
				outPutFileName.Append(").xml");
				// The resulting name is used by both the continuous save in UpdateParameters and
				// the snapshot button.
				_fileName = outPutFileName.ToString();

				// update instant values.
				_measuringMethod = _transducer.InputConfig.MeasuringMethod;

				// Any measuring method not listed below keeps this default diagram mode, including
				// ThreeElementAsymetricalY, ThreeElementBalanced and SinglePhase.
				MeasuringMode measuringMode = MeasuringMode.evnevioAC_Elite165;
				switch (_measuringMethod)
				{
					// All two-element methods share one mode; in that mode UpdateParameters draws
					// the line-to-line voltages instead of the line-to-neutral ones.
					case MeasuringMethod.TwoElementAsymetricalD:
					case MeasuringMethod.TwoElementBalanced:
					case MeasuringMethod.TwoElementBalancedSystemLoadU12:
					case MeasuringMethod.TwoElementBalancedSystemLoadU23:
					case MeasuringMethod.TwoElementBalancedSystemLoadU31:
						measuringMode = MeasuringMode.evnevio2Elem_Elite440;
						break;
					case MeasuringMethod.Independent:
						measuringMode = MeasuringMode.Asymmetrical1P2C;
						break;
				}
				// Must be set before the first update, because UpdateParameters reads
				// signalsVdm.MeasuringMode to choose which voltages to draw.
				signalsVdm.MeasuringMode = measuringMode;

				// Forces both grids to repaint straight away, before the first values arrive.
				instantValuesLvw.Refresh();
				vectorDiagramLvw.Refresh();

				// Runs one read straight away, so values appear without waiting the full timer
				// interval; e is null here and the handler does not use it.
				upDatetimer_Tick(this, null);
				upDatetimer.Start();
			}
			else
				upDatetimer.Stop();

			// Always reached, so suspend and resume stay paired on both the visible and the hidden
			// path.
			ResumeLayout();
		}

		#region Network Communication and Parameter Update

		/// <summary>
		/// Reads XML Configuration Values from Transducer and updates Controls.
		/// </summary>
		/// <param name="sender">Source that raised the event.</param>
		/// <param name="e">Event data.</param>
		private void upDatetimer_Tick(object sender, EventArgs e)
		{
			// Resets the info text at the start of every tick; the branches below overwrite it
			// when a connection problem is found.
			blackInfoLbl.Text = Properties.Resources.ConnectionMessage1;

			// Bootloader mode is checked before the plain connection test, because a device in
			// that mode still reports IsConnected. It gets its own message and no read is
			// attempted.
			if (_transducer.IsConnected && _transducer.ConnectionMode == ConnectionMode.BootloaderMode)
			{
				NoConnectionPanelVisible = true;
				panel1.Visible = !NoConnectionPanelVisible;
				blackInfoLbl.Text = Properties.Resources.ConnectionMessage2;
				return;
			}

			// With no connection the values panel is hidden behind the no-connection panel and the
			// device is not polled.
			if (!_transducer.IsConnected)
			{
				NoConnectionPanelVisible = true;
				panel1.Visible = !NoConnectionPanelVisible;
				blackInfoLbl.Text = Properties.Resources.ConnectionMessage1;
				return;
			}

			MainFrame.LogDebugString(MainFrame.FormatLogMessage("Reading new values at " +
				DateTime.Now + ".", new StackFrame(true)));

			// Reads the instant values block through the base class; on success UpdateParameters
			// takes the fresh values from the same reader.
			TransmitResult result = ReadConfiguration(_transducer.InstantValuesReader);

			// Only a successful read shows the values panel and refreshes the controls. Failures
			// other than trNotConnected leave the panel state and the old values as they were.
			if (result.Success())
			{
				NoConnectionPanelVisible = false;
				panel1.Visible = !NoConnectionPanelVisible;
				UpdateParameters();
			}
			else if (result.Includes(TransmitResults.trNotConnected))
			{
				NoConnectionPanelVisible = true;
				panel1.Visible = !NoConnectionPanelVisible;
				blackInfoLbl.Text = Properties.Resources.ConnectionMessage1;
			}

			// Called after every read attempt, whether it succeeded or not, so the base class can
			// react to the result.
			CheckReadSuccess();

			MainFrame.LogDebugString(MainFrame.FormatLogMessage("Finished reading new values at " +
				DateTime.Now + ".", new StackFrame(true)));
		}

		/// <summary>
		/// Tramsform Secondary Values to Primary.
		/// </summary>
		/// <param name="values">Values to be tranformed to Secondary.</param>
		private void TransformValues(ref List<float> values)
		{
			// Transform secondary to primary
		    float[] vtr = new float[3];
		    // One factor per phase for voltage (vtr), current (ctr) and power (ptr), indexed 0 to
		    // 2 for L1 to L3.
		    float[] ctr = new float[3];
		    float[] ptr = new float[3];

		    // Each factor is the reciprocal of its ratio; the power factor is the product of the
		    // two. For example, VoltageRatio 100 and CurrentRatio 200 give vtr 0.01, ctr 0.005 and
		    // ptr 0.00005, so 11000 V reads as 110 V. A ratio of 0 gives an infinite float factor,
		    // not an exception.
		    for (int i = 0; i < 3; i++)
		    {
		        vtr[i] = 1.0f/_transducer.InputConfig.VoltageRatio[i];
                ctr[i] = 1.0f/_transducer.InputConfig.CurrentRatio[i];
		        ptr[i] = vtr[i]*ctr[i];
		    }

		    // The three line-to-line voltages are all scaled with the L1 voltage factor, because
		    // they have no single phase of their own.
		    float value = values[GetIndexFromModBusInputRegister(ModBusInputRegister.VoltageL1L2)];
					values[GetIndexFromModBusInputRegister(ModBusInputRegister.VoltageL1L2)] =  value * vtr[0];
					value = values[GetIndexFromModBusInputRegister(ModBusInputRegister.VoltageL2L3)];
					values[GetIndexFromModBusInputRegister(ModBusInputRegister.VoltageL2L3)] =  value * vtr[0];
					value = values[GetIndexFromModBusInputRegister(ModBusInputRegister.VoltageL3L1)];
					values[GetIndexFromModBusInputRegister(ModBusInputRegister.VoltageL3L1)] =  value * vtr[0];

					// Line-to-neutral voltages use their own phase factor; the summary Voltage
					// value uses the L1 factor.
					value = values[GetIndexFromModBusInputRegister(ModBusInputRegister.VoltageL1N)];
					values[GetIndexFromModBusInputRegister(ModBusInputRegister.VoltageL1N)] =  value * vtr[0];
					value = values[GetIndexFromModBusInputRegister(ModBusInputRegister.VoltageL2N)];
					values[GetIndexFromModBusInputRegister(ModBusInputRegister.VoltageL2N)] =  value * vtr[1];
					value = values[GetIndexFromModBusInputRegister(ModBusInputRegister.VoltageL3N)];
					values[GetIndexFromModBusInputRegister(ModBusInputRegister.VoltageL3N)] =  value * vtr[2];
					value = values[GetIndexFromModBusInputRegister(ModBusInputRegister.Voltage)];
					values[GetIndexFromModBusInputRegister(ModBusInputRegister.Voltage)] =  value * vtr[0];

					// Each current and signed current is scaled by its phase's current factor; the
					// summary values use L1.
					value = values[GetIndexFromModBusInputRegister(ModBusInputRegister.CurrentL1)];
					values[GetIndexFromModBusInputRegister(ModBusInputRegister.CurrentL1)] =  value * ctr[0];
					value = values[GetIndexFromModBusInputRegister(ModBusInputRegister.CurrentL2)];
					values[GetIndexFromModBusInputRegister(ModBusInputRegister.CurrentL2)] =  value * ctr[1];
					value = values[GetIndexFromModBusInputRegister(ModBusInputRegister.CurrentL3)];
					values[GetIndexFromModBusInputRegister(ModBusInputRegister.CurrentL3)] =  value * ctr[2];
					value = values[GetIndexFromModBusInputRegister(ModBusInputRegister.Current)];
					values[GetIndexFromModBusInputRegister(ModBusInputRegister.Current)] =  value * ctr[0];

					value = values[GetIndexFromModBusInputRegister(ModBusInputRegister.CurrentSignL1)];
					values[GetIndexFromModBusInputRegister(ModBusInputRegister.CurrentSignL1)] =  value * ctr[0];
					value = values[GetIndexFromModBusInputRegister(ModBusInputRegister.CurrentSignL2)];
					values[GetIndexFromModBusInputRegister(ModBusInputRegister.CurrentSignL2)] =  value * ctr[1];
					value = values[GetIndexFromModBusInputRegister(ModBusInputRegister.CurrentSignL3)];
					values[GetIndexFromModBusInputRegister(ModBusInputRegister.CurrentSignL3)] =  value * ctr[2];
					value = values[GetIndexFromModBusInputRegister(ModBusInputRegister.CurrentSign)];
					values[GetIndexFromModBusInputRegister(ModBusInputRegister.CurrentSign)] =  value * ctr[0];

					// Active, reactive and apparent power are scaled by the product factor.
					// Reactive and apparent power for L1 and each summary power use the L1
					// product; the other phases use their own.
					value = values[GetIndexFromModBusInputRegister(ModBusInputRegister.ActivePowerL1)];
					values[GetIndexFromModBusInputRegister(ModBusInputRegister.ActivePowerL1)] =  value * ptr[0];
					value = values[GetIndexFromModBusInputRegister(ModBusInputRegister.ActivePowerL2)];
					values[GetIndexFromModBusInputRegister(ModBusInputRegister.ActivePowerL2)] =  value * ptr[1];
					value = values[GetIndexFromModBusInputRegister(ModBusInputRegister.ActivePowerL3)];
					values[GetIndexFromModBusInputRegister(ModBusInputRegister.ActivePowerL3)] =  value * ptr[2];
					value = values[GetIndexFromModBusInputRegister(ModBusInputRegister.ActivePower)];
					values[GetIndexFromModBusInputRegister(ModBusInputRegister.ActivePower)] =  value * ptr[0];

					value = values[GetIndexFromModBusInputRegister(ModBusInputRegister.ReactivePowerL1)];
					values[GetIndexFromModBusInputRegister(ModBusInputRegister.ReactivePowerL1)] =  value * ptr[0];
					value = values[GetIndexFromModBusInputRegister(ModBusInputRegister.ReactivePowerL2)];
					values[GetIndexFromModBusInputRegister(ModBusInputRegister.ReactivePowerL2)] =  value * ptr[1];
					value = values[GetIndexFromModBusInputRegister(ModBusInputRegister.ReactivePowerL3)];
					values[GetIndexFromModBusInputRegister(ModBusInputRegister.ReactivePowerL3)] =  value * ptr[2];
					value = values[GetIndexFromModBusInputRegister(ModBusInputRegister.ReactivePower)];
					values[GetIndexFromModBusInputRegister(ModBusInputRegister.ReactivePower)] =  value * ptr[0];

					value = values[GetIndexFromModBusInputRegister(ModBusInputRegister.ApparentPowerL1)];
					values[GetIndexFromModBusInputRegister(ModBusInputRegister.ApparentPowerL1)] =  value * ptr[0];
					value = values[GetIndexFromModBusInputRegister(ModBusInputRegister.ApparentPowerL2)];
					values[GetIndexFromModBusInputRegister(ModBusInputRegister.ApparentPowerL2)] =  value * ptr[1];
					value = values[GetIndexFromModBusInputRegister(ModBusInputRegister.ApparentPowerL3)];
					values[GetIndexFromModBusInputRegister(ModBusInputRegister.ApparentPowerL3)] =  value * ptr[2];
					value = values[GetIndexFromModBusInputRegister(ModBusInputRegister.ApparentPower)];
					values[GetIndexFromModBusInputRegister(ModBusInputRegister.ApparentPower)] =  value * ptr[0];
		}

		/// <summary>
		/// Displays Cell (Asynchronous)
		/// </summary>
		/// <param name="lView">Control in which cell exists.</param>
		/// <param name="row">Row Index.</param>
		/// <param name="subItem">Column Index.</param>
		/// <param name="inputRegister"><see cref="ModBusInputRegister"/> to be displayed in cell.</param>
		private void DisplayCell(ListViewNF lView, int row, int subItem, ModBusInputRegister inputRegister)
		{
			// Leaves the row unrefreshed; callers pass true on the last cell of a row instead, so
			// each row is redrawn once.
			this.DisplayCell(lView, row, subItem, inputRegister, false);
		}

		/// <summary>
		/// Displays Cell
		/// </summary>
		/// <param name="lView">Control in which cell exists.</param>
		/// <param name="row">Row Index.</param>
		/// <param name="subItem">Column Index.</param>
		/// <param name="inputRegister"><see cref="ModBusInputRegister"/> to be displayed in cell.</param>
		/// <param name="doUpdateRow">Whether to update row.</param>
		private void DisplayCell(ListViewNF lView, int row, int subItem, ModBusInputRegister inputRegister, bool doUpdateRow)
		{
			// A cell gets a value only when the measurement system of its register is shown for
			// the current method and DisplayLine3 allows it. Otherwise the cell is emptied and
			// greyed, so stale values never remain visible.
			if (MeasurementSystemHelper.ShouldShow(_measuringMethod,
				MeasurementSystemHelper.GetMeasurementSystem(inputRegister)) && DisplayLine3(inputRegister))
			{
				lView.Items[row].SubItems[subItem].BackColor = _enabledColor;
				// Formatting reads the register's entry from _values through the transducer, so
				// _values must already hold the current read.
				lView.Items[row].SubItems[subItem].Text =
					DisplayValueHelper.FormatDisplayValue(_values, _transducer, inputRegister);
			}
			else
			{
				lView.Items[row].SubItems[subItem].BackColor = _disabledColor;
				lView.Items[row].SubItems[subItem].Text = string.Empty;
			}

			// UpdateItem redraws just this row, which is cheaper than invalidating the whole list
			// on every cell.
			if (doUpdateRow)
				lView.UpdateItem(row); // Update Display content
		}

		/// <summary>
		/// Displays Values correponding to Third Measuring Equipment in Transducer.
		/// </summary>
		/// <param name="inputRegister"></param>
		/// <returns></returns>
		private bool DisplayLine3(ModBusInputRegister inputRegister)
		{
			// Hides the L3 current only; every other register passes this check. The methods that
			// hide it are ThreeElementBalanced and the four two-element balanced variants.
			// TwoElementAsymetricalD still shows it.
			if (_measuringMethod == MeasuringMethod.ThreeElementBalanced &&
				inputRegister == ModBusInputRegister.CurrentL3)
				return false;

			if (_measuringMethod == MeasuringMethod.TwoElementBalancedSystemLoadU12 ||
				_measuringMethod == MeasuringMethod.TwoElementBalancedSystemLoadU23 ||
				_measuringMethod == MeasuringMethod.TwoElementBalancedSystemLoadU31 ||
				_measuringMethod == MeasuringMethod.TwoElementBalanced)
			{
				if (inputRegister == ModBusInputRegister.CurrentL3)
					return false;
			}
			return true;
		}

		/// <summary>
		/// Updates Controls.
		/// </summary>
		protected override void UpdateParameters()
		{
			// The whole refresh runs on the UI thread from the timer tick, so the controls are
			// written directly.
			MainFrame.LogDebugString(MainFrame.FormatLogMessage("Updation with new values at " +
				DateTime.Now + ".", new StackFrame(true)));

			// The grid, the diagram, the side table and the continuous save all run inside this
			// lock, together with the report and snapshot paths, which take the same lock.
			lock (_values)
			{
				// Replaces _values with the reader's latest values; the optional transform below
				// scales them before any cell is formatted.
				_values = _transducer.InstantValuesReader.Values;

				// Transform from secondary to primary
				if (Settings.Default.ParameterDisplayAsSecondary)
					TransformValues(ref _values);

				// Refresh all subitem values.
				int tempRowIndex = 1;
				// Row 0 holds the column captions, so values start at row 1 and column 1, after
				// the label column.
				int subIndex = 1;

				// Rows are written in small batches between SuspendLayout and ResumeLayout, so the
				// grid lays out after each group rather than after each cell.
				instantValuesLvw.SuspendLayout();

				// 1. Voltage L2 L3 line 1
				DisplayCell(instantValuesLvw, tempRowIndex, subIndex++, ModBusInputRegister.VoltageL1L2);
				// Rows 1 to 3 hold line-to-line values in three columns: magnitude, angle, then
				// THD.
				DisplayCell(instantValuesLvw, tempRowIndex, subIndex++, ModBusInputRegister.VoltageL2L3);
				DisplayCell(instantValuesLvw, tempRowIndex++, subIndex++, ModBusInputRegister.VoltageL3L1, true);

				// 1. Voltage L2 L3 line 2
				subIndex = 1;
				DisplayCell(instantValuesLvw, tempRowIndex, subIndex++, ModBusInputRegister.PhaseAngleVoltageL1L2);
				DisplayCell(instantValuesLvw, tempRowIndex, subIndex++, ModBusInputRegister.PhaseAngleVoltageL2L3);
				DisplayCell(instantValuesLvw, tempRowIndex++, subIndex++, ModBusInputRegister.PhaseAngleVoltageL3L1, true);

				instantValuesLvw.ResumeLayout();
				instantValuesLvw.SuspendLayout();

				// 1. Voltage L1 line 3
				subIndex = 1;
				DisplayCell(instantValuesLvw, tempRowIndex, subIndex++, ModBusInputRegister.THDVoltageL1L2);
				DisplayCell(instantValuesLvw, tempRowIndex, subIndex++, ModBusInputRegister.THDVoltageL2L3);
				DisplayCell(instantValuesLvw, tempRowIndex++, subIndex++, ModBusInputRegister.THDVoltageL3L1, true);

				instantValuesLvw.ResumeLayout();
				instantValuesLvw.SuspendLayout();

				// Skips row 4, the caption row for the four-column section; DoAddPrintParameters
				// reads its captions from that row.
				tempRowIndex++;

				// 2. Voltage L1 L1N line 1
				subIndex = 1;
				// Row 5 onward uses four columns: L1, L2, L3, then the summary value.
				DisplayCell(instantValuesLvw, tempRowIndex, subIndex++, ModBusInputRegister.VoltageL1N);
				DisplayCell(instantValuesLvw, tempRowIndex, subIndex++, ModBusInputRegister.VoltageL2N);
				DisplayCell(instantValuesLvw, tempRowIndex, subIndex++, ModBusInputRegister.VoltageL3N);
				DisplayCell(instantValuesLvw, tempRowIndex++, subIndex++, ModBusInputRegister.Voltage, true);

				// 2. Current I1
				instantValuesLvw.ResumeLayout();
				instantValuesLvw.SuspendLayout();

				subIndex = 1;
				DisplayCell(instantValuesLvw, tempRowIndex, subIndex++, ModBusInputRegister.CurrentL1);
				DisplayCell(instantValuesLvw, tempRowIndex, subIndex++, ModBusInputRegister.CurrentL2);
				DisplayCell(instantValuesLvw, tempRowIndex, subIndex++, ModBusInputRegister.CurrentL3);
				DisplayCell(instantValuesLvw, tempRowIndex++, subIndex++, ModBusInputRegister.Current, true);

				// 2. Current IMS
				instantValuesLvw.ResumeLayout();
				instantValuesLvw.SuspendLayout();

				subIndex = 1;
				DisplayCell(instantValuesLvw, tempRowIndex, subIndex++, ModBusInputRegister.CurrentSignL1);
				DisplayCell(instantValuesLvw, tempRowIndex, subIndex++, ModBusInputRegister.CurrentSignL2);
				DisplayCell(instantValuesLvw, tempRowIndex, subIndex++, ModBusInputRegister.CurrentSignL3);
				DisplayCell(instantValuesLvw, tempRowIndex++, subIndex++, ModBusInputRegister.CurrentSign, true);

				// 3. External voltage and current
				instantValuesLvw.ResumeLayout();
				instantValuesLvw.SuspendLayout();

				subIndex = 1;
				// Row 8 holds the voltage-to-current phase angles, which are not rescaled by
				// TransformValues.
				DisplayCell(instantValuesLvw, tempRowIndex, subIndex++, ModBusInputRegister.PhaseAngleVoltageCurrentL1);
				DisplayCell(instantValuesLvw, tempRowIndex, subIndex++, ModBusInputRegister.PhaseAngleVoltageCurrentL2);
				DisplayCell(instantValuesLvw, tempRowIndex, subIndex++, ModBusInputRegister.PhaseAngleVoltageCurrentL3);
				DisplayCell(instantValuesLvw, tempRowIndex++, subIndex++, ModBusInputRegister.PhaseAngleVoltageCurrent, true);

				// 4. Power factor PF (Current I1 L1-L3)
				instantValuesLvw.ResumeLayout();
				instantValuesLvw.SuspendLayout();

				subIndex = 1;
				// Rows 9 to 11 hold the three power factor kinds; like the angles, they are never
				// rescaled.
				DisplayCell(instantValuesLvw, tempRowIndex, subIndex++, ModBusInputRegister.ActivePowerFactorL1);
				DisplayCell(instantValuesLvw, tempRowIndex, subIndex++, ModBusInputRegister.ActivePowerFactorL2);
				DisplayCell(instantValuesLvw, tempRowIndex, subIndex++, ModBusInputRegister.ActivePowerFactorL3);
				DisplayCell(instantValuesLvw, tempRowIndex++, subIndex++, ModBusInputRegister.ActivePowerFactor, true);

				// 5.  Power factor QF
				instantValuesLvw.ResumeLayout();
				instantValuesLvw.SuspendLayout();

				subIndex = 1;
				DisplayCell(instantValuesLvw, tempRowIndex, subIndex++, ModBusInputRegister.ReactivePowerFactorL1);
				DisplayCell(instantValuesLvw, tempRowIndex, subIndex++, ModBusInputRegister.ReactivePowerFactorL2);
				DisplayCell(instantValuesLvw, tempRowIndex, subIndex++, ModBusInputRegister.ReactivePowerFactorL3);
				DisplayCell(instantValuesLvw, tempRowIndex++, subIndex++, ModBusInputRegister.ReactivePowerFactor, true);

				// Power factor LF
				instantValuesLvw.ResumeLayout();
				instantValuesLvw.SuspendLayout();

				subIndex = 1;
				DisplayCell(instantValuesLvw, tempRowIndex, subIndex++, ModBusInputRegister.LFFactorL1);
				DisplayCell(instantValuesLvw, tempRowIndex, subIndex++, ModBusInputRegister.LFFactorL2);
				DisplayCell(instantValuesLvw, tempRowIndex, subIndex++, ModBusInputRegister.LFFactorL3);
				DisplayCell(instantValuesLvw, tempRowIndex++, subIndex++, ModBusInputRegister.LFFactor, true);

				// 7. Active power P
				instantValuesLvw.ResumeLayout();
				instantValuesLvw.SuspendLayout();

				subIndex = 1;
				// Rows 12 to 14 hold active, reactive and apparent power, the only values here
				// affected by the ratio products.
				DisplayCell(instantValuesLvw, tempRowIndex, subIndex++, ModBusInputRegister.ActivePowerL1);
				DisplayCell(instantValuesLvw, tempRowIndex, subIndex++, ModBusInputRegister.ActivePowerL2);
				DisplayCell(instantValuesLvw, tempRowIndex, subIndex++, ModBusInputRegister.ActivePowerL3);
				DisplayCell(instantValuesLvw, tempRowIndex++, subIndex++, ModBusInputRegister.ActivePower, true);

				// 8. Reactive power
				instantValuesLvw.ResumeLayout();
				instantValuesLvw.SuspendLayout();

				subIndex = 1;
				DisplayCell(instantValuesLvw, tempRowIndex, subIndex++, ModBusInputRegister.ReactivePowerL1);
				DisplayCell(instantValuesLvw, tempRowIndex, subIndex++, ModBusInputRegister.ReactivePowerL2);
				DisplayCell(instantValuesLvw, tempRowIndex, subIndex++, ModBusInputRegister.ReactivePowerL3);
				DisplayCell(instantValuesLvw, tempRowIndex++, subIndex++, ModBusInputRegister.ReactivePower, true);

				// 9. Apparent power
				instantValuesLvw.ResumeLayout();
				instantValuesLvw.SuspendLayout();

				subIndex = 1;
				DisplayCell(instantValuesLvw, tempRowIndex, subIndex++, ModBusInputRegister.ApparentPowerL1);
				DisplayCell(instantValuesLvw, tempRowIndex, subIndex++, ModBusInputRegister.ApparentPowerL2);
				DisplayCell(instantValuesLvw, tempRowIndex, subIndex++, ModBusInputRegister.ApparentPowerL3);
				DisplayCell(instantValuesLvw, tempRowIndex++, subIndex++, ModBusInputRegister.ApparentPower, true);

				// 10. THD Value Voltage
				instantValuesLvw.ResumeLayout();
				instantValuesLvw.SuspendLayout();

				subIndex = 1;
				// Rows 15 and 16 hold THD, which has no summary column, so only columns 1 to 3 are
				// filled.
				DisplayCell(instantValuesLvw, tempRowIndex, subIndex++, ModBusInputRegister.THDVoltageL1N);
				DisplayCell(instantValuesLvw, tempRowIndex, subIndex++, ModBusInputRegister.THDVoltageL2N);
				DisplayCell(instantValuesLvw, tempRowIndex++, subIndex++, ModBusInputRegister.THDVoltageL3N, true);

				// 10. THD Value Curent
				subIndex = 1;
				DisplayCell(instantValuesLvw, tempRowIndex, subIndex++, ModBusInputRegister.THDCurrentL1);
				DisplayCell(instantValuesLvw, tempRowIndex, subIndex++, ModBusInputRegister.THDCurrentL2);
				DisplayCell(instantValuesLvw, tempRowIndex++, subIndex++, ModBusInputRegister.THDCurrentL3, true);

				// 11. Frequency
				instantValuesLvw.ResumeLayout();
				instantValuesLvw.SuspendLayout();

				// Frequency goes into row 17, the last row, in the summary column 4, with its
				// other cells left untouched.
				subIndex = 4;
				DisplayCell(instantValuesLvw, tempRowIndex, subIndex, ModBusInputRegister.Frequency, true);

				instantValuesLvw.ResumeLayout();

				lock (_updateLock)
				{
					// Update Vector diagram
					signalsVdm.SuspendLayout();

	                // Stays 1 unless the method is three-element. In that case the configured
	                // nominal voltage is divided by √3, so 400 becomes about 230.9, to match the
	                // line-to-neutral amplitudes drawn below.
	                double correctionFactor = 1;

					// In case of measuring method 3ph4w 1 element and 3 element 
				    // rms value of L1N, L2, L3 should be considered.
                    if(_transducer.InputConfig.MeasuringMethod == MeasuringMethod.ThreeElementAsymetricalY ||
                    _transducer.InputConfig.MeasuringMethod == MeasuringMethod.ThreeElementBalanced)
                        correctionFactor = Math.Sqrt(3);

					// The diagram's nominal scale follows the same secondary or primary choice as
					// the values. Only phase L1's configured nominal is used for voltage and
					// current.
					if (Settings.Default.ParameterDisplayAsSecondary)
					{
                        signalsVdm.Voltage.Nominal = _transducer.InputConfig.VoltageSecondary[0] / correctionFactor;
						signalsVdm.Current.Nominal = _transducer.InputConfig.CurrentSecondary[0];
					}
					else
					{
                        signalsVdm.Voltage.Nominal = _transducer.InputConfig.VoltagePrimary[0] / correctionFactor;
						signalsVdm.Current.Nominal = _transducer.InputConfig.CurrentPrimary[0];
					}

					// Update Voltage
					double value = _values[GetIndexFromModBusInputRegister(ModBusInputRegister.VoltageL1N)];
					// In the two-element mode the diagram draws line-to-line voltages and angles
					// in the L1 to L3 slots instead of line-to-neutral ones.
					if (signalsVdm.MeasuringMode == MeasuringMode.evnevio2Elem_Elite440)
						value = _values[GetIndexFromModBusInputRegister(ModBusInputRegister.VoltageL1L2)];
					// A NaN reading leaves the previous amplitude in place, and an equal value is
					// not reassigned, so the diagram is touched only on real changes.
					if (!double.IsNaN(value) && signalsVdm.Voltage.Harmonic_L1.Amplitude != value)
						signalsVdm.Voltage.Harmonic_L1.Amplitude = value;

					double angle = _values[GetIndexFromModBusInputRegister(ModBusInputRegister.PhaseAngleVoltageL1)];
					if (signalsVdm.MeasuringMode == MeasuringMode.evnevio2Elem_Elite440)
						angle = _values[GetIndexFromModBusInputRegister(ModBusInputRegister.PhaseAngleVoltageL1L2)];
					// Each angle is set only when it changes; the NaN guard reuses the amplitude
					// read just before it.
					if (!double.IsNaN(value) && signalsVdm.Voltage.Harmonic_L1.Angle != angle)
						signalsVdm.Voltage.Harmonic_L1.Angle = angle;

					value = _values[GetIndexFromModBusInputRegister(ModBusInputRegister.VoltageL2N)];
					if (signalsVdm.MeasuringMode == MeasuringMode.evnevio2Elem_Elite440)
						value = _values[GetIndexFromModBusInputRegister(ModBusInputRegister.VoltageL2L3)];
					if (!double.IsNaN(value) && signalsVdm.Voltage.Harmonic_L2.Amplitude != value)
						signalsVdm.Voltage.Harmonic_L2.Amplitude = value;

					angle = _values[GetIndexFromModBusInputRegister(ModBusInputRegister.PhaseAngleVoltageL2)];
					if (signalsVdm.MeasuringMode == MeasuringMode.evnevio2Elem_Elite440)
						angle = _values[GetIndexFromModBusInputRegister(ModBusInputRegister.PhaseAngleVoltageL2L3)];
					if (!double.IsNaN(value) && signalsVdm.Voltage.Harmonic_L2.Angle != angle)
						signalsVdm.Voltage.Harmonic_L2.Angle = angle;

					value = _values[GetIndexFromModBusInputRegister(ModBusInputRegister.VoltageL3N)];
					if (signalsVdm.MeasuringMode == MeasuringMode.evnevio2Elem_Elite440)
						value = _values[GetIndexFromModBusInputRegister(ModBusInputRegister.VoltageL3L1)];
					if (!double.IsNaN(value) && signalsVdm.Voltage.Harmonic_L3.Amplitude != value)
						signalsVdm.Voltage.Harmonic_L3.Amplitude = value;

					angle = _values[GetIndexFromModBusInputRegister(ModBusInputRegister.PhaseAngleVoltageL3)];
					if (signalsVdm.MeasuringMode == MeasuringMode.evnevio2Elem_Elite440)
						angle = _values[GetIndexFromModBusInputRegister(ModBusInputRegister.PhaseAngleVoltageL3L1)];
					if (!double.IsNaN(value) && signalsVdm.Voltage.Harmonic_L3.Angle != angle)
						signalsVdm.Voltage.Harmonic_L3.Angle = angle;

					// Update Current

					value = _values[GetIndexFromModBusInputRegister(ModBusInputRegister.CurrentL1)];
					// Currents always use the per-phase values and angles, whatever the diagram
					// mode.
					if (!double.IsNaN(value) && signalsVdm.Current.Harmonic_L1.Amplitude != value)
						signalsVdm.Current.Harmonic_L1.Amplitude = value;

					angle = _values[GetIndexFromModBusInputRegister(ModBusInputRegister.PhaseAngleCurrentL1)];
					if (!double.IsNaN(value) && signalsVdm.Current.Harmonic_L1.Angle != angle)
						signalsVdm.Current.Harmonic_L1.Angle = angle;

					value = _values[GetIndexFromModBusInputRegister(ModBusInputRegister.CurrentL2)];
					if (!double.IsNaN(value) && signalsVdm.Current.Harmonic_L2.Amplitude != value)
						signalsVdm.Current.Harmonic_L2.Amplitude = value;

					angle = _values[GetIndexFromModBusInputRegister(ModBusInputRegister.PhaseAngleCurrentL2)];
					if (!double.IsNaN(value) && signalsVdm.Current.Harmonic_L2.Angle != angle)
						signalsVdm.Current.Harmonic_L2.Angle = angle;

					value = _values[GetIndexFromModBusInputRegister(ModBusInputRegister.CurrentL3)];
					if (!double.IsNaN(value) && signalsVdm.Current.Harmonic_L3.Amplitude != value)
						signalsVdm.Current.Harmonic_L3.Amplitude = value;

					angle = _values[GetIndexFromModBusInputRegister(ModBusInputRegister.PhaseAngleCurrentL3)];
					if (!double.IsNaN(value) && signalsVdm.Current.Harmonic_L3.Angle != angle)
						signalsVdm.Current.Harmonic_L3.Angle = angle;

					signalsVdm.ResumeLayout();
				}

				// Refresh all Vector Diagram data.
				tempRowIndex = 1;
				subIndex = 1;

				vectorDiagramLvw.SuspendLayout();

				// UL1N
				if (_measuringMethod == MeasuringMethod.SinglePhase)
					vectorDiagramLvw.Items[tempRowIndex].Text = Properties.Resources.LineToNeutralVoltageCaption;
				else
					vectorDiagramLvw.Items[tempRowIndex].Text = Properties.Resources.LineToLineVoltageCaption;

				// Nominal voltage and current come from the configuration for phase L1, and the
				// currents for L2 and L3 as well, not from the measured values.
				double uN = _transducer.InputConfig.VoltagePrimary[0];
				double iL1N = _transducer.InputConfig.CurrentPrimary[0];
				double iL2 = _transducer.InputConfig.CurrentPrimary[1];
				double iL3 = _transducer.InputConfig.CurrentPrimary[2];

				// Uses the secondary settings when values are displayed as secondary, matching the
				// diagram nominal set above.
				if (Settings.Default.ParameterDisplayAsSecondary)
				{
					uN = _transducer.InputConfig.VoltageSecondary[0];
					iL1N = _transducer.InputConfig.CurrentSecondary[0];
					iL2 = _transducer.InputConfig.CurrentSecondary[1];
					iL3 = _transducer.InputConfig.CurrentSecondary[2];
				}

				// Refresh language once after the frame became visible.
				if (!_frameIsLoaded)
				{
					// Switches the frame to the configured language and back once, so
					// resource-driven texts are reapplied. _frameIsLoaded is set only when the two
					// cultures differ; when they are equal the check repeats on every update.
					CultureInfo currentCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
					if (currentCulture != Settings.Default.SELanguage)
					{
						SetLanguage(Settings.Default.SELanguage);
						SetLanguage(currentCulture);
						_frameIsLoaded = true;
					}
				}

				// Independent shows a dash instead of a nominal voltage, since its diagram is
				// hidden.
				if (_measuringMethod == MeasuringMethod.Independent)
				{
					vectorDiagramLvw.Items[tempRowIndex].SubItems[1].Text = "-";
				}
				else
				{
					// Formats the configured nominal voltage with a "V" unit, not a measured
					// reading.
					vectorDiagramLvw.Items[tempRowIndex].SubItems[1].Text =
						DisplayValueHelper.FormatDisplayValue(uN, "V");
				}

				vectorDiagramLvw.UpdateItem(tempRowIndex++);

				// IAN
				if (_measuringMethod != MeasuringMethod.Independent)
				{
					// Row 2's label is set only for methods other than Independent.
					if (System.Threading.Thread.CurrentThread.CurrentCulture == Settings.Default.SELanguage)
						vectorDiagramLvw.Items[tempRowIndex].SubItems[0].Text =
							Properties.Resources.ReadingsNominalCurrentLbl;
					else
						vectorDiagramLvw.Items[tempRowIndex].SubItems[0].Text =
							Properties.Resources.ReadingsNominalCurrentLbl;

				}
				else
				{
					vectorDiagramLvw.Items[tempRowIndex].SubItems[1].Text =
						DisplayValueHelper.FormatDisplayValue(iL1N, "A");
				}
				// The nominal L1 current is written to row 2 for every method after the branch
				// above.
				vectorDiagramLvw.Items[tempRowIndex].SubItems[1].Text =
				 DisplayValueHelper.FormatDisplayValue(iL1N, "A");
				vectorDiagramLvw.UpdateItem(tempRowIndex++);

				// IA2 and IA3 (Asymmetrical case only)
				vectorDiagramLvw.SuspendLayout();

				// Rows 3 and 4 show the L2 and L3 nominal currents only for Independent. All other
				// methods blank their caption and paint them white.
				if (_measuringMethod != MeasuringMethod.Independent)
				{
					vectorDiagramLvw.Items[tempRowIndex].Text = "";
					vectorDiagramLvw.Items[tempRowIndex].BackColor = Color.White;
					vectorDiagramLvw.UpdateItem(tempRowIndex++);
					vectorDiagramLvw.Items[tempRowIndex].Text = "";
					vectorDiagramLvw.Items[tempRowIndex].BackColor = Color.White;
					vectorDiagramLvw.UpdateItem(tempRowIndex++);
				}
				else
				{
					vectorDiagramLvw.Items[tempRowIndex].SubItems[1].Text =
						DisplayValueHelper.FormatDisplayValue(iL2, "A");
					vectorDiagramLvw.UpdateItem(tempRowIndex++);

					vectorDiagramLvw.Items[tempRowIndex].SubItems[1].Text =
						DisplayValueHelper.FormatDisplayValue(iL3, "A");
					vectorDiagramLvw.UpdateItem(tempRowIndex++);
				}

				vectorDiagramLvw.ResumeLayout();

				// Line L1
				tempRowIndex = 6;
				subIndex = 1; // 1st parameter to be displayed at index 1
				// Unlike the diagram, this always shows line-to-neutral values, and DisplayCell
				// greys them where the method does not use them.
				DisplayCell(vectorDiagramLvw, tempRowIndex, subIndex++, ModBusInputRegister.VoltageL1N);
				DisplayCell(vectorDiagramLvw, tempRowIndex++, subIndex, ModBusInputRegister.PhaseAngleVoltageL1, true);

				// Line L2
				subIndex = 1;
				DisplayCell(vectorDiagramLvw, tempRowIndex, subIndex++, ModBusInputRegister.VoltageL2N);
				DisplayCell(vectorDiagramLvw, tempRowIndex++, subIndex, ModBusInputRegister.PhaseAngleVoltageL2, true);

				// Line L3
				subIndex = 1;
				DisplayCell(vectorDiagramLvw, tempRowIndex, subIndex++, ModBusInputRegister.VoltageL3N);
				DisplayCell(vectorDiagramLvw, tempRowIndex++, subIndex++, ModBusInputRegister.PhaseAngleVoltageL3, true);

				vectorDiagramLvw.ResumeLayout();

				vectorDiagramLvw.SuspendLayout();

				// IL1
				tempRowIndex = 10;
				subIndex = 1; // 1st parameter to be displayed at index 1
				DisplayCell(vectorDiagramLvw, tempRowIndex, subIndex++, ModBusInputRegister.CurrentL1);
				DisplayCell(vectorDiagramLvw, tempRowIndex++, subIndex++, ModBusInputRegister.PhaseAngleCurrentL1, true);

				// IL2
				subIndex = 1; // 1st parameter to be displayed at index 1
				DisplayCell(vectorDiagramLvw, tempRowIndex, subIndex++, ModBusInputRegister.CurrentL2);
				DisplayCell(vectorDiagramLvw, tempRowIndex++, subIndex++, ModBusInputRegister.PhaseAngleCurrentL2, true);

				// IL3
				subIndex = 1; // 1st parameter to be displayed at index 1
				DisplayCell(vectorDiagramLvw, tempRowIndex, subIndex++, ModBusInputRegister.CurrentL3);
				DisplayCell(vectorDiagramLvw, tempRowIndex++, subIndex++, ModBusInputRegister.PhaseAngleCurrentL3, true);

				vectorDiagramLvw.ResumeLayout();

				// Save data
				bool isAsymmetrical = false;
				// The file helper is told "asymmetrical" only for the Independent method.
				if (_measuringMethod == MeasuringMethod.Independent)
				{
					isAsymmetrical = true;
				}
				// Continuous mode writes every successful update to the file named when the frame
				// became visible; the snapshot button writes only on demand.
				if (saveContinuouslyCbx.Checked)
					XmlFileHelper.SaveValues<float>(XmlFileHelper.SaveMode.Continuous, _values, _fileName, _transducer.InstantValuesReader.GetModBusInputRegisterIdentifiers(), isAsymmetrical, InputReadingFrame.Instant);
			}

			MainFrame.LogDebugString(MainFrame.FormatLogMessage("Finished updation with new values at " +
				DateTime.Now + ".", new StackFrame(true))); 
		}

		/// <summary>
		/// Gets the InstantValues Located in the specified <see cref="ModBusInputRegister"/>.
		/// </summary>
		/// <param name="register"><see cref="ModBusInputRegister"/> to get.</param>
		/// <returns>Returns the Index corresponding to <see cref="ModBusInputRegister"/>.</returns>
		private int GetIndexFromModBusInputRegister(ModBusInputRegister register)
		{
			// Maps a register to its position in the reader's value list; every lookup into
			// _values in this frame goes through it.
			return _transducer.InstantValuesReader.GetIndexFromModBusInputRegister(register);
		}

		/// <summary>
		/// Sets the Language for the User Interface.
		/// </summary>
		/// <param name="cultureInfo">The language to be used.</param>
		public override void SetLanguage(CultureInfo cultureInfo)
		{
			// Update resources
			base.SetLanguage(cultureInfo);

			// Runs after the base class has updated its own resources, then re-reads the diagram's
			// Message text for the new culture.
			SuspendLayout();

			// Sets the wait cursor while resources load.
			Cursor.Current = Cursors.WaitCursor;

			// Update controls
			ResourceManager resources = new ResourceManager(GetType());

			// Vector diagram manual updation.
			Helpers.SetProperty(signalsVdm, "Message", resources, cultureInfo);

			ResumeLayout();
		}

		#endregion

		/// <summary>
		/// Displays the corresponding <see cref="ModBusInputRegister"/> value in culture based string format.
		/// </summary>
		/// <param name="inputRegister">The <see cref="ModBusInputRegister"/> to get the corresponding 
		/// <see cref="ModBusInputRegister"/> value in culture based string format.</param>
		/// <returns>Returns the corresponding <see cref="ModBusInputRegister"/> value in culture based string format.</returns>
		private string DisplayValue(ModBusInputRegister inputRegister)
		{
			// Same visibility rule as DisplayCell but without the DisplayLine3 check, so the
			// report still prints the L3 current where the grid hides it.
			if (MeasurementSystemHelper.ShouldShow(_measuringMethod,
				MeasurementSystemHelper.GetMeasurementSystem(inputRegister)))
			{
				return DisplayValueHelper.FormatDisplayValue(_values, _transducer, inputRegister);
			}
			
			return string.Empty;
		}

		/// <summary>
		/// Gets values for Print Report.
		/// </summary>
		/// <param name="lp">Instance of local report for report parameter.</param>
		public void DoAddPrintParameters(LocalReport lp)
		{
			// Re-reads the general configuration from the device first, so the report caption uses
			// the current serial number.
			_transducer.GeneralConfig.Read();

			string customerSerailNumber = _transducer.GeneralConfig.CustomerSerialNumber;

			List<ReportParameter> rPs = new List<ReportParameter>();

			List<String> TempString = new List<string>();

			string curDir = System.IO.Directory.GetCurrentDirectory();
			// The logo is looked for in a Branding folder next to the running assembly, not in the
			// working directory.
			string plugInLogo = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), @"Branding\PlugInLogo.gif");

			TempString.Add(plugInLogo);

			rPs.Add(new ReportParameter("BrandingValues", TempString.ToArray()));

			string serialNo = _transducer.GeneralConfig.CustomerSerialNumber;
			// Here a serial number of only whitespace falls back to the formatted internal one;
			// the file name rule in VisibleChanged checks for a leading NUL instead.
			if (serialNo.Trim().Length == 0)
			{
				serialNo = _transducer.InternalsReader.GetFormattedSerialNumber();
			}
			rPs.Add(new ReportParameter("Caption", Caption + " - " + serialNo));


			lock (_values)
			{
				// Fetches and transforms the values again, so the report reflects the latest
				// reader values, not the ones last drawn in the grid.
				_values = _transducer.InstantValuesReader.Values;

				// Transform from Secondary to Primary.
				if(Settings.Default.ParameterDisplayAsSecondary)
					TransformValues(ref _values);

				// Starts at row 0 because the report takes its column captions from the grid's
				// header rows; row numbers must match the layout UpdateParameters writes.
				int tempRowIndex = 0;

				TempString.Clear();
				// Row 0 supplies the three line-to-line captions, and row 4 later supplies the
				// four per-phase captions.
				TempString.Add(instantValuesLvw.Items[tempRowIndex].SubItems[1].Text);
				TempString.Add(instantValuesLvw.Items[tempRowIndex].SubItems[2].Text);
				TempString.Add(instantValuesLvw.Items[tempRowIndex++].SubItems[3].Text);
				rPs.Add(new ReportParameter("Line2LineCaption", TempString.ToArray()));

				TempString.Clear();
				// Each group pairs a row's label text from the grid with freshly formatted values,
				// in the same order as the grid columns.
				TempString.Add(instantValuesLvw.Items[tempRowIndex++].Text);
				TempString.Add(DisplayValue(ModBusInputRegister.VoltageL1L2));
				TempString.Add(DisplayValue(ModBusInputRegister.VoltageL2L3));
				TempString.Add(DisplayValue(ModBusInputRegister.VoltageL3L1));
				TempString.Add(instantValuesLvw.Items[tempRowIndex++].Text);
				TempString.Add(DisplayValue(ModBusInputRegister.PhaseAngleVoltageL1L2));
				TempString.Add(DisplayValue(ModBusInputRegister.PhaseAngleVoltageL2L3));
				TempString.Add(DisplayValue(ModBusInputRegister.PhaseAngleVoltageL3L1));
				TempString.Add(instantValuesLvw.Items[tempRowIndex++].Text);
				TempString.Add(DisplayValue(ModBusInputRegister.THDVoltageL1L2));
				TempString.Add(DisplayValue(ModBusInputRegister.THDVoltageL2L3));
				TempString.Add(DisplayValue(ModBusInputRegister.THDVoltageL3L1));
				rPs.Add(new ReportParameter("Line2LineVoltage", TempString.ToArray()));

				TempString.Clear();
				TempString.Add(instantValuesLvw.Items[tempRowIndex].SubItems[1].Text);
				TempString.Add(instantValuesLvw.Items[tempRowIndex].SubItems[2].Text);
				TempString.Add(instantValuesLvw.Items[tempRowIndex].SubItems[3].Text);
				TempString.Add(instantValuesLvw.Items[tempRowIndex++].SubItems[4].Text);
				rPs.Add(new ReportParameter("LineCaption", TempString.ToArray()));

				TempString.Clear();
				TempString.Add(instantValuesLvw.Items[tempRowIndex++].Text);
				TempString.Add(DisplayValue(ModBusInputRegister.VoltageL1N));
				TempString.Add(DisplayValue(ModBusInputRegister.VoltageL2N));
				TempString.Add(DisplayValue(ModBusInputRegister.VoltageL3N));
				TempString.Add(DisplayValue(ModBusInputRegister.Voltage));
				rPs.Add(new ReportParameter("PhaseVoltage", TempString.ToArray()));

				TempString.Clear();
				TempString.Add(instantValuesLvw.Items[tempRowIndex++].Text);
				TempString.Add(DisplayValue(ModBusInputRegister.CurrentL1));
				TempString.Add(DisplayValue(ModBusInputRegister.CurrentL2));
				TempString.Add(DisplayValue(ModBusInputRegister.CurrentL3));
				TempString.Add(DisplayValue(ModBusInputRegister.Current));
				rPs.Add(new ReportParameter("Current", TempString.ToArray()));

				TempString.Clear();
				TempString.Add(instantValuesLvw.Items[tempRowIndex++].Text);
				TempString.Add(DisplayValue(ModBusInputRegister.CurrentSignL1));
				TempString.Add(DisplayValue(ModBusInputRegister.CurrentSignL2));
				TempString.Add(DisplayValue(ModBusInputRegister.CurrentSignL3));
				TempString.Add(DisplayValue(ModBusInputRegister.CurrentSign));
				rPs.Add(new ReportParameter("CurrentIMS", TempString.ToArray()));

				TempString.Clear();
				TempString.Add(instantValuesLvw.Items[tempRowIndex++].Text);
				TempString.Add(DisplayValue(ModBusInputRegister.PhaseAngleVoltageCurrentL1));
				TempString.Add(DisplayValue(ModBusInputRegister.PhaseAngleVoltageCurrentL2));
				TempString.Add(DisplayValue(ModBusInputRegister.PhaseAngleVoltageCurrentL3));
				TempString.Add(DisplayValue(ModBusInputRegister.PhaseAngleVoltageCurrent));
				rPs.Add(new ReportParameter("PhaseAngle", TempString.ToArray()));

				TempString.Clear();
				TempString.Add(instantValuesLvw.Items[tempRowIndex++].Text);
				TempString.Add(DisplayValue(ModBusInputRegister.ActivePowerFactorL1));
				TempString.Add(DisplayValue(ModBusInputRegister.ActivePowerFactorL2));
				TempString.Add(DisplayValue(ModBusInputRegister.ActivePowerFactorL3));
				TempString.Add(DisplayValue(ModBusInputRegister.ActivePowerFactor));
				rPs.Add(new ReportParameter("PowerFactorPF", TempString.ToArray()));

				TempString.Clear();
				TempString.Add(instantValuesLvw.Items[tempRowIndex++].Text);
				TempString.Add(DisplayValue(ModBusInputRegister.ReactivePowerFactorL1));
				TempString.Add(DisplayValue(ModBusInputRegister.ReactivePowerFactorL2));
				TempString.Add(DisplayValue(ModBusInputRegister.ReactivePowerFactorL3));
				TempString.Add(DisplayValue(ModBusInputRegister.ReactivePowerFactor));
				rPs.Add(new ReportParameter("PowerFactorQF", TempString.ToArray()));

				TempString.Clear();
				TempString.Add(instantValuesLvw.Items[tempRowIndex++].Text);
				TempString.Add(DisplayValue(ModBusInputRegister.LFFactorL1));
				TempString.Add(DisplayValue(ModBusInputRegister.LFFactorL2));
				TempString.Add(DisplayValue(ModBusInputRegister.LFFactorL3));
				TempString.Add(DisplayValue(ModBusInputRegister.LFFactor));
				rPs.Add(new ReportParameter("PowerFactorLF", TempString.ToArray()));

				TempString.Clear();
				TempString.Add(instantValuesLvw.Items[tempRowIndex++].Text);
				TempString.Add(DisplayValue(ModBusInputRegister.ActivePowerL1));
				TempString.Add(DisplayValue(ModBusInputRegister.ActivePowerL2));
				TempString.Add(DisplayValue(ModBusInputRegister.ActivePowerL3));
				TempString.Add(DisplayValue(ModBusInputRegister.ActivePower));
				rPs.Add(new ReportParameter("ActivePower", TempString.ToArray()));

				TempString.Clear();
				TempString.Add(instantValuesLvw.Items[tempRowIndex++].Text);
				TempString.Add(DisplayValue(ModBusInputRegister.ReactivePowerL1));
				TempString.Add(DisplayValue(ModBusInputRegister.ReactivePowerL2));
				TempString.Add(DisplayValue(ModBusInputRegister.ReactivePowerL3));
				TempString.Add(DisplayValue(ModBusInputRegister.ReactivePower));
				rPs.Add(new ReportParameter("ReactivePower", TempString.ToArray()));

				TempString.Clear();
				TempString.Add(instantValuesLvw.Items[tempRowIndex++].Text);
				TempString.Add(DisplayValue(ModBusInputRegister.ApparentPowerL1));
				TempString.Add(DisplayValue(ModBusInputRegister.ApparentPowerL2));
				TempString.Add(DisplayValue(ModBusInputRegister.ApparentPowerL3));
				TempString.Add(DisplayValue(ModBusInputRegister.ApparentPower));
				rPs.Add(new ReportParameter("ApparentPower", TempString.ToArray()));

				TempString.Clear();
				TempString.Add(instantValuesLvw.Items[tempRowIndex++].Text);
				TempString.Add(DisplayValue(ModBusInputRegister.THDVoltageL1N));
				TempString.Add(DisplayValue(ModBusInputRegister.THDVoltageL2N));
				TempString.Add(DisplayValue(ModBusInputRegister.THDVoltageL3N));
				rPs.Add(new ReportParameter("THDVoltage", TempString.ToArray()));

				TempString.Clear();
				TempString.Add(instantValuesLvw.Items[tempRowIndex++].Text);
				TempString.Add(DisplayValue(ModBusInputRegister.THDCurrentL1));
				TempString.Add(DisplayValue(ModBusInputRegister.THDCurrentL2));
				TempString.Add(DisplayValue(ModBusInputRegister.THDCurrentL3));
				rPs.Add(new ReportParameter("THDCurrent", TempString.ToArray()));
				
				// Row 17, the last grid row, supplies the frequency label.
				TempString.Clear();
				TempString.Add(instantValuesLvw.Items[tempRowIndex++].Text);
				TempString.Add(DisplayValue(ModBusInputRegister.Frequency));
				rPs.Add(new ReportParameter("Frequency", TempString.ToArray()));
				
				TempString.Clear();
				// The timestamp uses the current culture's default date format.
				TempString.Add(DateTime.Now.ToString());
				rPs.Add(new ReportParameter("DateTime", TempString.ToArray()));
			}


			// A parameter the report definition does not accept throws here; the message is shown
			// to the user and the print continues without these parameters.
			try
			{
				lp.SetParameters(rPs);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		#region Event Handlers

		#region UI Events
		/// <summary>
		/// Saves Snapshot of Current instant values to specified location.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">Event data.</param>
		private void saveSnapshotBtn_Click(object sender, EventArgs e)
		{
			// Takes the same lock as the update, so a snapshot never saves a list that is being
			// replaced mid-refresh.
			lock (_values)
			{
				bool isAsymmetrical = false;
				if (_measuringMethod == MeasuringMethod.Independent)
				{
					isAsymmetrical = true;
				}
				// Snapshot mode saves the values currently held, which come from the last
				// successful update.
				XmlFileHelper.SaveValues<float>(XmlFileHelper.SaveMode.SnapShot, _values, _fileName, _transducer.InstantValuesReader.GetModBusInputRegisterIdentifiers(), isAsymmetrical, InputReadingFrame.Instant);
			}
		}

		/// <summary>
		/// Toggles the Snapshot Button
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">Event data.</param>
		private void saveContinuouslyCbx_CheckedChanged(object sender, EventArgs e)
		{
			// Continuous saving already writes every update, so the manual snapshot is disabled
			// while it is on.
			saveSnapshotBtn.Enabled = !saveContinuouslyCbx.Checked;
		}


		/// <summary>
		/// Set View Mode to Vector Mode, after reports or settings rendered.
		/// </summary>
		public override void DoActivatePlugIn()
		{
			// After the base activation both grids are invalidated, so they repaint once the
			// plug-in is shown again.
			base.DoActivatePlugIn();

			instantValuesLvw.Invalidate();

			vectorDiagramLvw.Invalidate();
		}

		/// <summary>
		/// Updates control on subitem image change.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">Event data.</param>
		private void instantValuesLvw_Invalidate(object sender, EventArgs e)
		{
			// Wired to the grid's Resize and VisibleChanged events, so its owner-drawn content
			// repaints after size or visibility changes.
			instantValuesLvw.Invalidate();
		}

		/// <summary>
		/// Updates control on subitem image change.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">Event data.</param>
		private void vectorDiagramLvw_Invalidate(object sender, EventArgs e)
		{
			// Same repaint hook for the side table, wired to its Resize and VisibleChanged events.
			vectorDiagramLvw.Invalidate();
		}

		#endregion

		#endregion

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InstantValuesReadingFrame));
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.instantValuesLvw = new Evnevio.Components.Common.ListViewNF();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.panel2 = new System.Windows.Forms.Panel();
			this.saveSnapshotBtn = new System.Windows.Forms.Button();
			this.saveContinuouslyCbx = new System.Windows.Forms.CheckBox();
			this.splitContainer2 = new System.Windows.Forms.SplitContainer();
			this.signalsVdm = new Evnevio.Components.Graphic.VectorDiagram();
			this.vectorDiagramLvw = new Evnevio.Components.Common.ListViewNF();
			this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
			this.panel1 = new System.Windows.Forms.Panel();
			this.upDatetimer = new System.Windows.Forms.Timer(this.components);
			this.instantValuesTtp = new System.Windows.Forms.ToolTip(this.components);
			this.noConnectionPnl.SuspendLayout();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.splitContainer2.Panel1.SuspendLayout();
			this.splitContainer2.Panel2.SuspendLayout();
			this.splitContainer2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// blackInfoLbl
			// 
			this.blackInfoLbl.AccessibleDescription = null;
			this.blackInfoLbl.AccessibleName = null;
			resources.ApplyResources(this.blackInfoLbl, "blackInfoLbl");
			this.instantValuesTtp.SetToolTip(this.blackInfoLbl, resources.GetString("blackInfoLbl.ToolTip"));
			// 
			// noConnectionPnl
			// 
			this.noConnectionPnl.AccessibleDescription = null;
			this.noConnectionPnl.AccessibleName = null;
			resources.ApplyResources(this.noConnectionPnl, "noConnectionPnl");
			this.noConnectionPnl.BackgroundImage = null;
			this.noConnectionPnl.Font = null;
			this.instantValuesTtp.SetToolTip(this.noConnectionPnl, resources.GetString("noConnectionPnl.ToolTip"));
			// 
			// redInfoLbl
			// 
			this.redInfoLbl.AccessibleDescription = null;
			this.redInfoLbl.AccessibleName = null;
			resources.ApplyResources(this.redInfoLbl, "redInfoLbl");
			this.instantValuesTtp.SetToolTip(this.redInfoLbl, resources.GetString("redInfoLbl.ToolTip"));
			// 
			// contentPanel
			// 
			this.contentPanel.AccessibleDescription = null;
			this.contentPanel.AccessibleName = null;
			resources.ApplyResources(this.contentPanel, "contentPanel");
			this.contentPanel.BackgroundImage = null;
			this.contentPanel.Font = null;
			this.instantValuesTtp.SetToolTip(this.contentPanel, resources.GetString("contentPanel.ToolTip"));
			// 
			// splitContainer1
			// 
			this.splitContainer1.AccessibleDescription = null;
			this.splitContainer1.AccessibleName = null;
			resources.ApplyResources(this.splitContainer1, "splitContainer1");
			this.splitContainer1.BackgroundImage = null;
			this.splitContainer1.Font = null;
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.AccessibleDescription = null;
			this.splitContainer1.Panel1.AccessibleName = null;
			resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
			this.splitContainer1.Panel1.BackgroundImage = null;
			this.splitContainer1.Panel1.Controls.Add(this.instantValuesLvw);
			this.splitContainer1.Panel1.Controls.Add(this.panel2);
			this.splitContainer1.Panel1.Font = null;
			this.instantValuesTtp.SetToolTip(this.splitContainer1.Panel1, resources.GetString("splitContainer1.Panel1.ToolTip"));
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.AccessibleDescription = null;
			this.splitContainer1.Panel2.AccessibleName = null;
			resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
			this.splitContainer1.Panel2.BackgroundImage = null;
			this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
			this.splitContainer1.Panel2.Font = null;
			this.instantValuesTtp.SetToolTip(this.splitContainer1.Panel2, resources.GetString("splitContainer1.Panel2.ToolTip"));
			this.instantValuesTtp.SetToolTip(this.splitContainer1, resources.GetString("splitContainer1.ToolTip"));
			// 
			// instantValuesLvw
			// 
			this.instantValuesLvw.AccessibleDescription = null;
			this.instantValuesLvw.AccessibleName = null;
			resources.ApplyResources(this.instantValuesLvw, "instantValuesLvw");
			this.instantValuesLvw.BackgroundImage = null;
			this.instantValuesLvw.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.columnHeader1,
				this.columnHeader2,
				this.columnHeader3,
				this.columnHeader4,
				this.columnHeader5});
			this.instantValuesLvw.Font = null;
			this.instantValuesLvw.GridLines = true;
			this.instantValuesLvw.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.instantValuesLvw.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
				((System.Windows.Forms.ListViewItem)(resources.GetObject("instantValuesLvw.Items"))),
				((System.Windows.Forms.ListViewItem)(resources.GetObject("instantValuesLvw.Items1"))),
				((System.Windows.Forms.ListViewItem)(resources.GetObject("instantValuesLvw.Items2"))),
				((System.Windows.Forms.ListViewItem)(resources.GetObject("instantValuesLvw.Items3"))),
				((System.Windows.Forms.ListViewItem)(resources.GetObject("instantValuesLvw.Items4"))),
				((System.Windows.Forms.ListViewItem)(resources.GetObject("instantValuesLvw.Items5"))),
				((System.Windows.Forms.ListViewItem)(resources.GetObject("instantValuesLvw.Items6"))),
				((System.Windows.Forms.ListViewItem)(resources.GetObject("instantValuesLvw.Items7"))),
				((System.Windows.Forms.ListViewItem)(resources.GetObject("instantValuesLvw.Items8"))),
				((System.Windows.Forms.ListViewItem)(resources.GetObject("instantValuesLvw.Items9"))),
				((System.Windows.Forms.ListViewItem)(resources.GetObject("instantValuesLvw.Items10"))),
				((System.Windows.Forms.ListViewItem)(resources.GetObject("instantValuesLvw.Items11"))),
				((System.Windows.Forms.ListViewItem)(resources.GetObject("instantValuesLvw.Items12"))),
				((System.Windows.Forms.ListViewItem)(resources.GetObject("instantValuesLvw.Items13"))),
				((System.Windows.Forms.ListViewItem)(resources.GetObject("instantValuesLvw.Items14"))),
				((System.Windows.Forms.ListViewItem)(resources.GetObject("instantValuesLvw.Items15"))),
				((System.Windows.Forms.ListViewItem)(resources.GetObject("instantValuesLvw.Items16"))),
				((System.Windows.Forms.ListViewItem)(resources.GetObject("instantValuesLvw.Items17")))});
			this.instantValuesLvw.Name = "instantValuesLvw";
			this.instantValuesLvw.TabStop = false;
			this.instantValuesTtp.SetToolTip(this.instantValuesLvw, resources.GetString("instantValuesLvw.ToolTip"));
			this.instantValuesLvw.UseCompatibleStateImageBehavior = false;
			this.instantValuesLvw.View = System.Windows.Forms.View.Details;
			this.instantValuesLvw.Resize += new System.EventHandler(this.instantValuesLvw_Invalidate);
			this.instantValuesLvw.VisibleChanged += new System.EventHandler(this.instantValuesLvw_Invalidate);
			// 
			// columnHeader1
			// 
			resources.ApplyResources(this.columnHeader1, "columnHeader1");
			// 
			// columnHeader2
			// 
			resources.ApplyResources(this.columnHeader2, "columnHeader2");
			// 
			// columnHeader3
			// 
			resources.ApplyResources(this.columnHeader3, "columnHeader3");
			// 
			// columnHeader4
			// 
			resources.ApplyResources(this.columnHeader4, "columnHeader4");
			// 
			// columnHeader5
			// 
			resources.ApplyResources(this.columnHeader5, "columnHeader5");
			// 
			// panel2
			// 
			this.panel2.AccessibleDescription = null;
			this.panel2.AccessibleName = null;
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.BackgroundImage = null;
			this.panel2.Controls.Add(this.saveSnapshotBtn);
			this.panel2.Controls.Add(this.saveContinuouslyCbx);
			this.panel2.Font = null;
			this.panel2.Name = "panel2";
			this.instantValuesTtp.SetToolTip(this.panel2, resources.GetString("panel2.ToolTip"));
			// 
			// saveSnapshotBtn
			// 
			this.saveSnapshotBtn.AccessibleDescription = null;
			this.saveSnapshotBtn.AccessibleName = null;
			resources.ApplyResources(this.saveSnapshotBtn, "saveSnapshotBtn");
			this.saveSnapshotBtn.BackgroundImage = null;
			this.saveSnapshotBtn.Font = null;
			this.saveSnapshotBtn.Name = "saveSnapshotBtn";
			this.instantValuesTtp.SetToolTip(this.saveSnapshotBtn, resources.GetString("saveSnapshotBtn.ToolTip"));
			this.saveSnapshotBtn.UseVisualStyleBackColor = true;
			this.saveSnapshotBtn.Click += new System.EventHandler(this.saveSnapshotBtn_Click);
			// 
			// saveContinuouslyCbx
			// 
			this.saveContinuouslyCbx.AccessibleDescription = null;
			this.saveContinuouslyCbx.AccessibleName = null;
			resources.ApplyResources(this.saveContinuouslyCbx, "saveContinuouslyCbx");
			this.saveContinuouslyCbx.BackgroundImage = null;
			this.saveContinuouslyCbx.Font = null;
			this.saveContinuouslyCbx.Name = "saveContinuouslyCbx";
			this.instantValuesTtp.SetToolTip(this.saveContinuouslyCbx, resources.GetString("saveContinuouslyCbx.ToolTip"));
			this.saveContinuouslyCbx.UseVisualStyleBackColor = true;
			this.saveContinuouslyCbx.CheckedChanged += new System.EventHandler(this.saveContinuouslyCbx_CheckedChanged);
			// 
			// splitContainer2
			// 
			this.splitContainer2.AccessibleDescription = null;
			this.splitContainer2.AccessibleName = null;
			resources.ApplyResources(this.splitContainer2, "splitContainer2");
			this.splitContainer2.BackgroundImage = null;
			this.splitContainer2.Font = null;
			this.splitContainer2.Name = "splitContainer2";
			// 
			// splitContainer2.Panel1
			// 
			this.splitContainer2.Panel1.AccessibleDescription = null;
			this.splitContainer2.Panel1.AccessibleName = null;
			resources.ApplyResources(this.splitContainer2.Panel1, "splitContainer2.Panel1");
			this.splitContainer2.Panel1.BackgroundImage = null;
			this.splitContainer2.Panel1.Controls.Add(this.signalsVdm);
			this.splitContainer2.Panel1.Font = null;
			this.instantValuesTtp.SetToolTip(this.splitContainer2.Panel1, resources.GetString("splitContainer2.Panel1.ToolTip"));
			// 
			// splitContainer2.Panel2
			// 
			this.splitContainer2.Panel2.AccessibleDescription = null;
			this.splitContainer2.Panel2.AccessibleName = null;
			resources.ApplyResources(this.splitContainer2.Panel2, "splitContainer2.Panel2");
			this.splitContainer2.Panel2.BackgroundImage = null;
			this.splitContainer2.Panel2.Controls.Add(this.vectorDiagramLvw);
			this.splitContainer2.Panel2.Font = null;
			this.instantValuesTtp.SetToolTip(this.splitContainer2.Panel2, resources.GetString("splitContainer2.Panel2.ToolTip"));
			this.instantValuesTtp.SetToolTip(this.splitContainer2, resources.GetString("splitContainer2.ToolTip"));
			// 
			// signalsVdm
			// 
			this.signalsVdm.AccessibleDescription = null;
			this.signalsVdm.AccessibleName = null;
			resources.ApplyResources(this.signalsVdm, "signalsVdm");
			this.signalsVdm.BackColor = System.Drawing.Color.White;
			this.signalsVdm.BackgroundImage = null;
			this.signalsVdm.CurrentFilter = 0.01;
			this.signalsVdm.ErrorMessage = "";
			this.signalsVdm.Font = null;
			this.signalsVdm.MeasuringMode = Evnevio.Components.Graphic.MeasuringMode.evnevioAC_Elite165;
			this.signalsVdm.Name = "signalsVdm";
			this.signalsVdm.Quadrant = Evnevio.Components.Graphic.Quadrant.None;
			this.signalsVdm.QuadrantColor = System.Drawing.Color.Gainsboro;
			this.signalsVdm.ShowQuadrantMarking = false;
			this.signalsVdm.TabStop = false;
			this.instantValuesTtp.SetToolTip(this.signalsVdm, resources.GetString("signalsVdm.ToolTip"));
			this.signalsVdm.VoltageFilter = 1D;
			// 
			// vectorDiagramLvw
			// 
			this.vectorDiagramLvw.AccessibleDescription = null;
			this.vectorDiagramLvw.AccessibleName = null;
			resources.ApplyResources(this.vectorDiagramLvw, "vectorDiagramLvw");
			this.vectorDiagramLvw.BackgroundImage = null;
			this.vectorDiagramLvw.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.columnHeader6,
				this.columnHeader7,
				this.columnHeader8});
			this.vectorDiagramLvw.Font = null;
			this.vectorDiagramLvw.GridLines = true;
			this.vectorDiagramLvw.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
				((System.Windows.Forms.ListViewItem)(resources.GetObject("vectorDiagramLvw.Items"))),
				((System.Windows.Forms.ListViewItem)(resources.GetObject("vectorDiagramLvw.Items1"))),
				((System.Windows.Forms.ListViewItem)(resources.GetObject("vectorDiagramLvw.Items2"))),
				((System.Windows.Forms.ListViewItem)(resources.GetObject("vectorDiagramLvw.Items3"))),
				((System.Windows.Forms.ListViewItem)(resources.GetObject("vectorDiagramLvw.Items4"))),
				((System.Windows.Forms.ListViewItem)(resources.GetObject("vectorDiagramLvw.Items5"))),
				((System.Windows.Forms.ListViewItem)(resources.GetObject("vectorDiagramLvw.Items6"))),
				((System.Windows.Forms.ListViewItem)(resources.GetObject("vectorDiagramLvw.Items7"))),
				((System.Windows.Forms.ListViewItem)(resources.GetObject("vectorDiagramLvw.Items8"))),
				((System.Windows.Forms.ListViewItem)(resources.GetObject("vectorDiagramLvw.Items9"))),
				((System.Windows.Forms.ListViewItem)(resources.GetObject("vectorDiagramLvw.Items10"))),
				((System.Windows.Forms.ListViewItem)(resources.GetObject("vectorDiagramLvw.Items11"))),
				((System.Windows.Forms.ListViewItem)(resources.GetObject("vectorDiagramLvw.Items12")))});
			this.vectorDiagramLvw.Name = "vectorDiagramLvw";
			this.vectorDiagramLvw.TabStop = false;
			this.instantValuesTtp.SetToolTip(this.vectorDiagramLvw, resources.GetString("vectorDiagramLvw.ToolTip"));
			this.vectorDiagramLvw.UseCompatibleStateImageBehavior = false;
			this.vectorDiagramLvw.View = System.Windows.Forms.View.Details;
			this.vectorDiagramLvw.Resize += new System.EventHandler(this.vectorDiagramLvw_Invalidate);
			this.vectorDiagramLvw.VisibleChanged += new System.EventHandler(this.vectorDiagramLvw_Invalidate);
			// 
			// columnHeader6
			// 
			resources.ApplyResources(this.columnHeader6, "columnHeader6");
			// 
			// columnHeader7
			// 
			resources.ApplyResources(this.columnHeader7, "columnHeader7");
			// 
			// columnHeader8
			// 
			resources.ApplyResources(this.columnHeader8, "columnHeader8");
			// 
			// panel1
			// 
			this.panel1.AccessibleDescription = null;
			this.panel1.AccessibleName = null;
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.BackgroundImage = null;
			this.panel1.Controls.Add(this.splitContainer1);
			this.panel1.Font = null;
			this.panel1.Name = "panel1";
			this.instantValuesTtp.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip"));
			// 
			// upDatetimer
			// 
			this.upDatetimer.Interval = 1000;
			this.upDatetimer.Tick += new System.EventHandler(this.upDatetimer_Tick);
			// 
			// InstantValuesReadingFrame
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.Controls.Add(this.panel1);
			this.Font = null;
			this.Name = "InstantValuesReadingFrame";
			this.NoConnectionPanelVisible = false;
			this.instantValuesTtp.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.VisibleChanged += new System.EventHandler(this.InstantValuesReadingFrame_VisibleChanged);
			this.Controls.SetChildIndex(this.contentPanel, 0);
			this.Controls.SetChildIndex(this.noConnectionPnl, 0);
			this.Controls.SetChildIndex(this.panel1, 0);
			this.noConnectionPnl.ResumeLayout(false);
			this.noConnectionPnl.PerformLayout();
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.splitContainer2.Panel1.ResumeLayout(false);
			this.splitContainer2.Panel2.ResumeLayout(false);
			this.splitContainer2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
