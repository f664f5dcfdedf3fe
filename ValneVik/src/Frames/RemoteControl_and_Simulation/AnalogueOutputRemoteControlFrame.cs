/*
 * Lets the user set up to four analogue outputs of a ProTransducer by hand, with one
 * AnalogueOutputRemoteControlComponent per output index 0 to 3, labelled A1 to A4. When the frame
 * becomes visible, it checks the connection. It then enables each component only if its output is
 * configured for remote control and its channel has hardware, initialises it from that channel,
 * and starts the base frame's background worker. UpdateParameters copies the transducer's current
 * analogue values into the enabled components, and CheckChanged sets IsDirty from their pending
 * edits. applyBtn_Click writes only the enabled, changed outputs and, on success, starts the
 * worker again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ValneVik.Properties;
using Evnevio;
using Evnevio.EvviFen;
using Evnevio.EvviFen.Common;
using Evnevio.EvviFen.Communication;
using Evnevio.EvviFen.Readers;
using ValneVik.Frames.Config;

namespace ValneVik.Frames.RemoteControl_and_Simulation
{
	public class AnalogueOutputRemoteControlFrame : BasePTConfigFrame
	{
		private IContainer components;
		private Panel panel1;

		//Appearance States
		private List<float> _values = new List<float>();
		/// <summary>
		/// Component n drives analogue output index n-1 everywhere in this class. The four are
		/// handled by the same repeated pattern, so a change to one index must be made to all four.
		/// </summary>
		private AnalogueOutputRemoteControlComponent analogueOutputRemoteControlComponent4;
		private AnalogueOutputRemoteControlComponent analogueOutputRemoteControlComponent3;
		private AnalogueOutputRemoteControlComponent analogueOutputRemoteControlComponent2;
		private AnalogueOutputRemoteControlComponent analogueOutputRemoteControlComponent1;

		/// <summary>
		/// The transducer is stored after InitializeComponent, and every method here reads it
		/// through _transducer.
		/// </summary>
		public AnalogueOutputRemoteControlFrame(ProTransducer transducer)
		{
			InitializeComponent();
			this._transducer = transducer;
		}

		/// Summary: Applies the writing of the unit's parameter of this panel

		#region Methods

		#region Internal

		protected override void applyBtn_Click(object sender, EventArgs e)
		{
			// Gathers one result per write, so a single Success check covers every output that was
			// sent.
			TransmitResult result = new TransmitResult();

			// Only components that are enabled and report HasChanges are written: component1 goes
			// to output 0, component2 to output 1, and so on, with NewValue cast to float.
			if (analogueOutputRemoteControlComponent1.Enabled && analogueOutputRemoteControlComponent1.HasChanges())
				result.Add(_transducer.OutputValuesReader.SetAnalogOutput(0, (float)analogueOutputRemoteControlComponent1.NewValue));
			if (analogueOutputRemoteControlComponent2.Enabled && analogueOutputRemoteControlComponent2.HasChanges())
				result.Add(_transducer.OutputValuesReader.SetAnalogOutput(1, (float)analogueOutputRemoteControlComponent2.NewValue));
			if (analogueOutputRemoteControlComponent3.Enabled && analogueOutputRemoteControlComponent3.HasChanges())
				result.Add(_transducer.OutputValuesReader.SetAnalogOutput(2, (float)analogueOutputRemoteControlComponent3.NewValue));
			if (analogueOutputRemoteControlComponent4.Enabled && analogueOutputRemoteControlComponent4.HasChanges())
				result.Add(_transducer.OutputValuesReader.SetAnalogOutput(3, (float)analogueOutputRemoteControlComponent4.NewValue));

			// On success the dirty flag is cleared and the worker is started unless it is already
			// running. If any write fails, one error box is shown and IsDirty keeps its value, so
			// the user can press apply again.
			if (result.Success())
			{
				this.IsDirty = false;
				if (!this.backgroundWorker.IsBusy)
				{
					Application.UseWaitCursor = true;
					Cursor.Current = Cursors.WaitCursor;
					this.backgroundWorker.RunWorkerAsync();
				}
			}
			else
			{
				MessageBox.Show(Resources.ApplyError, Resources.ApplyErrorCaption, MessageBoxButtons.OK);
			}
		}

		protected override void CheckChanged(object sender, EventArgs e)
		{
			// Unlike applyBtn_Click, this ignores Enabled, so a disabled component that reports
			// changes still marks the frame dirty.
			bool changes =
				analogueOutputRemoteControlComponent1.HasChanges()
				|| analogueOutputRemoteControlComponent2.HasChanges()
				|| analogueOutputRemoteControlComponent3.HasChanges()
				|| analogueOutputRemoteControlComponent4.HasChanges();

			this.IsDirty = changes;
		}

		protected override void UpdateParameters()
		{
			this.SuspendLayout();
			// AnalogueValues is indexed by output number. Each enabled component needs its index
			// to exist in the list, otherwise the list indexer throws ArgumentOutOfRangeException.
			_values = _transducer.OutputValuesReader.AnalogueValues;

			if (analogueOutputRemoteControlComponent1.Enabled) analogueOutputRemoteControlComponent1.UpdateParameters(_values[0]);
			if (analogueOutputRemoteControlComponent2.Enabled) analogueOutputRemoteControlComponent2.UpdateParameters(_values[1]);
			if (analogueOutputRemoteControlComponent3.Enabled) analogueOutputRemoteControlComponent3.UpdateParameters(_values[2]);
			if (analogueOutputRemoteControlComponent4.Enabled) analogueOutputRemoteControlComponent4.UpdateParameters(_values[3]);

			// The components now show the values read from the device, so no edit is pending.
			this.IsDirty = false;
			this.ResumeLayout();
		}

		public override void SetLanguage(System.Globalization.CultureInfo cultureInfo)
		{
			base.SetLanguage(cultureInfo);
			this.SuspendLayout();
			Cursor.Current = Cursors.WaitCursor;

			// The culture is applied between SuspendLayout and ResumeLayout, so the controls lay
			// out once after all texts have changed rather than after each one.
			Helpers.ApplyCulture(this, cultureInfo);

			this.ResumeLayout();
		}

		protected override bool ReadConfiguration()
		{
			// The read result is kept in the shared _transmitResult field as well as being used
			// for the return value.
			_transmitResult = _transducer.OutputValuesReader.Read();
			// Both conditions are needed: a trNotConnected result while the transducer still
			// reports a connection counts as a failure.
			if (!_transducer.IsConnected && _transmitResult.Includes(TransmitResults.trNotConnected))
			{
				//NoConnection is acceptable without an update. Configuration will be written on connection.
				return true;
			}

			return _transmitResult.Success();
		}

		#endregion

		#region Event Handlers

		#endregion

		#endregion

		private void AnalogueOutputRemoteControlFrame_VisibleChanged(object sender, EventArgs e)
		{
			// The whole frame is disabled when changes cannot be committed. The no-write-access
			// label appears only when the transducer is connected but not allowed to commit, not
			// when it is simply offline.
			this.Enabled = this._transducer.CanCommitChanges;
			this.ShowHideNoWriteAccessLabel(this._transducer.IsConnected && !this._transducer.CanCommitChanges);

			// Bootloader mode is checked before the plain disconnected case. Both show the
			// no-connection panel with their own message, hide panel1 and return before any
			// component is touched.
			if (_transducer.IsConnected && _transducer.ConnectionMode == ConnectionMode.BootloaderMode)
			{
				NoConnectionPanelVisible = true;
				panel1.Visible = !NoConnectionPanelVisible;
				blackInfoLbl.Text = Resources.ConnectionMessage2;
				return;
			}
			if (!_transducer.IsConnected)
			{
				NoConnectionPanelVisible = true;
				panel1.Visible = !NoConnectionPanelVisible;
				blackInfoLbl.Text = Resources.ConnectionMessage1;
				return;
			}

			// In the connected case, panel1 is shown and the no-connection panel is hidden
			// directly.
			panel1.Visible = true;
			noConnectionPnl.Visible = !panel1.Visible;

			this.SuspendLayout();
			// VisibleChanged also fires when the frame is hidden. The component setup and worker
			// start run only when the frame has just become visible.
			if (this.Visible)
			{
				// A component is enabled only when both conditions hold: output 0 is set to
				// RemoteControl and channel 0 has hardware. For example, a RemoteControl output on
				// a NoHardware channel stays disabled and is labelled with Resources.NoHardware
				// instead of the range label.
				analogueOutputRemoteControlComponent1.Enabled =
					_transducer.AnalogueOutputConfig.AnalogueOutput[0].Quantity == AnalogueOutputQuantity.RemoteControl
					&& _transducer.InternalsReader.AnalogueHardwareConfiguration.AnalogueChannels[0].HardwareType !=
					AnalogueHardwareType.NoHardware;

				if (_transducer.InternalsReader.AnalogueHardwareConfiguration.AnalogueChannels[0].HardwareType != AnalogueHardwareType.NoHardware)
					analogueOutputRemoteControlComponent1.ComponentName = String.Format(Resources.OutputLabelTemplate, "A1", _transducer.InternalsReader.AnalogueHardwareConfiguration.AnalogueChannels[0].RangeLabel);
				else
					analogueOutputRemoteControlComponent1.ComponentName = String.Format(Resources.OutputLabelTemplate, "A1", Resources.NoHardware);

				analogueOutputRemoteControlComponent2.Enabled =
					_transducer.AnalogueOutputConfig.AnalogueOutput[1].Quantity == AnalogueOutputQuantity.RemoteControl
					&& _transducer.InternalsReader.AnalogueHardwareConfiguration.AnalogueChannels[1].HardwareType !=
					AnalogueHardwareType.NoHardware;

				if (_transducer.InternalsReader.AnalogueHardwareConfiguration.AnalogueChannels[1].HardwareType !=
					AnalogueHardwareType.NoHardware)
					analogueOutputRemoteControlComponent2.ComponentName = String.Format(Resources.OutputLabelTemplate, "A2", _transducer.InternalsReader.AnalogueHardwareConfiguration.AnalogueChannels[1].RangeLabel);
				else
					analogueOutputRemoteControlComponent2.ComponentName = String.Format(Resources.OutputLabelTemplate, "A2", Resources.NoHardware);

				analogueOutputRemoteControlComponent3.Enabled =
					_transducer.AnalogueOutputConfig.AnalogueOutput[2].Quantity == AnalogueOutputQuantity.RemoteControl
					&& _transducer.InternalsReader.AnalogueHardwareConfiguration.AnalogueChannels[2].HardwareType !=
					AnalogueHardwareType.NoHardware;

				if (_transducer.InternalsReader.AnalogueHardwareConfiguration.AnalogueChannels[2].HardwareType !=
					AnalogueHardwareType.NoHardware)
					analogueOutputRemoteControlComponent3.ComponentName = String.Format(Resources.OutputLabelTemplate, "A3", _transducer.InternalsReader.AnalogueHardwareConfiguration.AnalogueChannels[2].RangeLabel);
				else
					analogueOutputRemoteControlComponent3.ComponentName = String.Format(Resources.OutputLabelTemplate, "A3", Resources.NoHardware);

				analogueOutputRemoteControlComponent4.Enabled =
					_transducer.AnalogueOutputConfig.AnalogueOutput[3].Quantity == AnalogueOutputQuantity.RemoteControl
					&& _transducer.InternalsReader.AnalogueHardwareConfiguration.AnalogueChannels[3].HardwareType !=
					AnalogueHardwareType.NoHardware;

				if (_transducer.InternalsReader.AnalogueHardwareConfiguration.AnalogueChannels[3].HardwareType !=
					AnalogueHardwareType.NoHardware)
					analogueOutputRemoteControlComponent4.ComponentName = String.Format(Resources.OutputLabelTemplate, "A4", _transducer.InternalsReader.AnalogueHardwareConfiguration.AnalogueChannels[3].RangeLabel);
				else
					analogueOutputRemoteControlComponent4.ComponentName = String.Format(Resources.OutputLabelTemplate, "A4", Resources.NoHardware);

				// Initialisation runs after Enabled has been decided and only for enabled
				// components, so disabled ones never receive channel data.
				if (analogueOutputRemoteControlComponent1.Enabled)
					analogueOutputRemoteControlComponent1.Initialize(_transducer.InternalsReader.AnalogueHardwareConfiguration.AnalogueChannels[0]);
				if (analogueOutputRemoteControlComponent2.Enabled)
					analogueOutputRemoteControlComponent2.Initialize(_transducer.InternalsReader.AnalogueHardwareConfiguration.AnalogueChannels[1]);
				if (analogueOutputRemoteControlComponent3.Enabled)
					analogueOutputRemoteControlComponent3.Initialize(_transducer.InternalsReader.AnalogueHardwareConfiguration.AnalogueChannels[2]);
				if (analogueOutputRemoteControlComponent4.Enabled)
					analogueOutputRemoteControlComponent4.Initialize(_transducer.InternalsReader.AnalogueHardwareConfiguration.AnalogueChannels[3]);

				// Checking IsBusy avoids calling RunWorkerAsync while a run is still in progress,
				// which would throw InvalidOperationException.
				if (!this.backgroundWorker.IsBusy)
				{
					Application.UseWaitCursor = true;
					Cursor.Current = Cursors.WaitCursor;
					this.backgroundWorker.RunWorkerAsync();
				}
			}
			this.ResumeLayout();
		}

		#region Component Designer generated code

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnalogueOutputRemoteControlFrame));
			this.panel1 = new System.Windows.Forms.Panel();
			this.analogueOutputRemoteControlComponent4 = new ValneVik.Frames.RemoteControl_and_Simulation.AnalogueOutputRemoteControlComponent();
			this.analogueOutputRemoteControlComponent3 = new ValneVik.Frames.RemoteControl_and_Simulation.AnalogueOutputRemoteControlComponent();
			this.analogueOutputRemoteControlComponent2 = new ValneVik.Frames.RemoteControl_and_Simulation.AnalogueOutputRemoteControlComponent();
			this.analogueOutputRemoteControlComponent1 = new ValneVik.Frames.RemoteControl_and_Simulation.AnalogueOutputRemoteControlComponent();
			this.bottomPanel.SuspendLayout();
			this.noConnectionPnl.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// applyBtn
			// 
			resources.ApplyResources(this.applyBtn, "applyBtn");
			// 
			// bottomPanel
			// 
			resources.ApplyResources(this.bottomPanel, "bottomPanel");
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.analogueOutputRemoteControlComponent4);
			this.panel1.Controls.Add(this.analogueOutputRemoteControlComponent3);
			this.panel1.Controls.Add(this.analogueOutputRemoteControlComponent2);
			this.panel1.Controls.Add(this.analogueOutputRemoteControlComponent1);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// analogueOutputRemoteControlComponent4
			// 
			resources.ApplyResources(this.analogueOutputRemoteControlComponent4, "analogueOutputRemoteControlComponent4");
			this.analogueOutputRemoteControlComponent4.Name = "analogueOutputRemoteControlComponent4";
			this.analogueOutputRemoteControlComponent4.ChangeControlEvent += new ValneVik.Frames.RemoteControl_and_Simulation.AnalogueOutputRemoteControlComponent.ChangeControlEventHandler(this.CheckChanged);
			// 
			// analogueOutputRemoteControlComponent3
			// 
			resources.ApplyResources(this.analogueOutputRemoteControlComponent3, "analogueOutputRemoteControlComponent3");
			this.analogueOutputRemoteControlComponent3.Name = "analogueOutputRemoteControlComponent3";
			this.analogueOutputRemoteControlComponent3.ChangeControlEvent += new ValneVik.Frames.RemoteControl_and_Simulation.AnalogueOutputRemoteControlComponent.ChangeControlEventHandler(this.CheckChanged);
			// 
			// analogueOutputRemoteControlComponent2
			// 
			resources.ApplyResources(this.analogueOutputRemoteControlComponent2, "analogueOutputRemoteControlComponent2");
			this.analogueOutputRemoteControlComponent2.Name = "analogueOutputRemoteControlComponent2";
			this.analogueOutputRemoteControlComponent2.ChangeControlEvent += new ValneVik.Frames.RemoteControl_and_Simulation.AnalogueOutputRemoteControlComponent.ChangeControlEventHandler(this.CheckChanged);
			// 
			// analogueOutputRemoteControlComponent1
			// 
			resources.ApplyResources(this.analogueOutputRemoteControlComponent1, "analogueOutputRemoteControlComponent1");
			this.analogueOutputRemoteControlComponent1.Name = "analogueOutputRemoteControlComponent1";
			this.analogueOutputRemoteControlComponent1.ChangeControlEvent += new ValneVik.Frames.RemoteControl_and_Simulation.AnalogueOutputRemoteControlComponent.ChangeControlEventHandler(this.CheckChanged);
			// 
			// AnalogueOutputRemoteControlFrame
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panel1);
			this.Name = "AnalogueOutputRemoteControlFrame";
			this.NoConnectionPanelVisible = false;
			this.VisibleChanged += new System.EventHandler(this.AnalogueOutputRemoteControlFrame_VisibleChanged);
			this.Controls.SetChildIndex(this.noConnectionPnl, 0);
			this.Controls.SetChildIndex(this.bottomPanel, 0);
			this.Controls.SetChildIndex(this.panel1, 0);
			this.bottomPanel.ResumeLayout(false);
			this.bottomPanel.PerformLayout();
			this.noConnectionPnl.ResumeLayout(false);
			this.noConnectionPnl.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		#endregion
	}
}
