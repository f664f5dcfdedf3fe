/*
 * Lets the operator open or close two relay outputs remotely. When the frame becomes visible, it
 * checks the connection and bootloader mode. It then enables each output group only if that
 * output's function is RemoteControl and hardware is fitted, labels the group by hardware type,
 * and starts the background worker. ReadConfiguration reads OutputValuesReader, and
 * UpdateParameters turns its DigitalValues into the isOutputNOpen flags and the radio button
 * states. CheckChanged compares the Open buttons with those flags to set IsDirty. Apply writes
 * only the outputs that differ and then starts another read, so the display follows the device.
 */
using System;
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
	/// <summary>
	/// Panel for opening or closing two relay outputs, D1 (index 0) and D2 (index 1).
	/// </summary>
	public class DigitalOutputRemoteControlFrame : BasePTConfigFrame
	{
		private IContainer components;
		private Panel panel1;
		private GroupBox output1Gbx;
		private Label stateOutput1Lbl;
		private RadioButton closeOutput1Rbn;
		private RadioButton openOutput1Rbn;
		private GroupBox output2Gbx;
		private Label stateOutput2Lbl;
		private RadioButton closeOutput2Rbn;
		private RadioButton openOutput2Rbn;

		//Appearance States
		private bool isOutput1Open = true;
		/// <summary>
		/// With isOutput1Open, holds the last state read from the device, with true meaning open.
		/// Both start true to match the Open buttons checked in InitializeComponent, so a new frame
		/// is not dirty.
		/// </summary>
		private bool isOutput2Open = true;

		public DigitalOutputRemoteControlFrame(ProTransducer transducer)
			: base()
		{
			InitializeComponent();
			this._transducer = transducer;
		}

		/// Summary: Applies the writing of the unit's parameter of this panel

		#region Methods

		#region Internal

		protected override void applyBtn_Click(object sender, EventArgs e)
		{
			TransmitResult result = new TransmitResult();

			// A write happens only when the Open button differs from the last read state. The
			// Close button's state is sent, so true means close. For example, if the device reads
			// open and the operator picks Close, then false is not equal to true, and
			// SetDigitalOutput(0, true) is called.
			if (this.output1Gbx.Enabled && this.openOutput1Rbn.Checked != this.isOutput1Open)
				result.Add(_transducer.OutputValuesReader.SetDigitalOutput(0, this.closeOutput1Rbn.Checked));
			// Same rule for D2, sent as index 1.
			if (this.output2Gbx.Enabled && this.openOutput2Rbn.Checked != this.isOutput2Open)
				result.Add(_transducer.OutputValuesReader.SetDigitalOutput(1, this.closeOutput2Rbn.Checked));

			// After a successful write, a fresh read refreshes the flags and state labels from the
			// device.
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
				// On failure, the flags and IsDirty are left as they were, so the selection stays
				// pending and Apply can be pressed again.
				MessageBox.Show(Resources.ApplyError, Resources.ApplyErrorCaption, MessageBoxButtons.OK);
			}
		}

		/// <summary>
		/// Both radio buttons of each pair raise this, so a single switch calls it twice with the
		/// same outcome.
		/// </summary>
		protected override void CheckChanged(object sender, EventArgs e)
		{
			// Example: the device read open (flag true) and the operator picks Close, so false
			// differs from true and the frame is dirty. Picking Open again makes it clean.
			bool changes =
				this.openOutput1Rbn.Checked != this.isOutput1Open
				|| this.openOutput2Rbn.Checked != this.isOutput2Open;

			this.IsDirty = changes;
		}

		protected override void UpdateParameters()
		{
			// A disabled group is skipped, so it keeps its earlier flag, buttons and label.
			this.SuspendLayout();
			//Output 1
			if (this.output1Gbx.Enabled)
			{
				// A raw value of 0 means open, and any other value means closed.
				this.isOutput1Open = (_transducer.OutputValuesReader.DigitalValues[0] == 0);
				// Setting Checked raises CheckChanged. The open flag is stored first so those
				// calls see no change.
				this.openOutput1Rbn.Checked = this.isOutput1Open;
				this.closeOutput1Rbn.Checked = !openOutput1Rbn.Checked;

				// The state label repeats the text of the button that matches the device state.
				if (openOutput1Rbn.Checked)
				{
					stateOutput1Lbl.Text = openOutput1Rbn.Text;
				}
				else
				{
					stateOutput1Lbl.Text = closeOutput1Rbn.Text;
				}
			}
			//Output 2
			if (this.output2Gbx.Enabled)
			{
				// Same decoding for D2 from DigitalValues[1].
				this.isOutput2Open = (_transducer.OutputValuesReader.DigitalValues[1] == 0);
				this.openOutput2Rbn.Checked = this.isOutput2Open;
				this.closeOutput2Rbn.Checked = !openOutput2Rbn.Checked;

				if (openOutput2Rbn.Checked)
				{
					stateOutput2Lbl.Text = openOutput2Rbn.Text;
				}
				else
				{
					stateOutput2Lbl.Text = closeOutput2Rbn.Text;
				}
			}

			// Cleared last, overriding any dirty state set by the CheckChanged calls that the
			// Checked assignments raised.
			this.IsDirty = false;
			this.ResumeLayout();
		}

		/// <summary>
		/// The base culture is applied first, then Helpers.ApplyCulture is applied to this frame's
		/// controls.
		/// </summary>
		public override void SetLanguage(System.Globalization.CultureInfo cultureInfo)
		{
			base.SetLanguage(cultureInfo);
			this.SuspendLayout();
			Cursor.Current = Cursors.WaitCursor;

			Helpers.ApplyCulture(this, cultureInfo);

			this.ResumeLayout();
		}

		protected override bool ReadConfiguration()
		{
			// Fills the DigitalValues that UpdateParameters decodes for indexes 0 and 1.
			_transmitResult = _transducer.OutputValuesReader.Read();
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

		private void DigitalOutputRemoteControlFrame_VisibleChanged(object sender, EventArgs e)
		{
			this.Enabled = this._transducer.CanCommitChanges;
			this.ShowHideNoWriteAccessLabel(this._transducer.IsConnected && !this._transducer.CanCommitChanges);

			// Bootloader mode hides the outputs and returns before the hardware check or any read.
			if (_transducer.IsConnected && _transducer.ConnectionMode == ConnectionMode.BootloaderMode)
			{
				NoConnectionPanelVisible = true;
				panel1.Visible = !NoConnectionPanelVisible;
				blackInfoLbl.Text = Resources.ConnectionMessage2;
				return;
			}
			// Unlike a connected transducer, a disconnected one gets no read, and the outputs stay
			// hidden behind the no-connection panel.
			if (!_transducer.IsConnected)
			{
				NoConnectionPanelVisible = true;
				panel1.Visible = !NoConnectionPanelVisible;
				blackInfoLbl.Text = Resources.ConnectionMessage1;
				return;
			}

			panel1.Visible = true;
			noConnectionPnl.Visible = !panel1.Visible;

			this.SuspendLayout();
			// While hidden, the enable state, group labels and read are left alone until the frame
			// is shown again.
			if (this.Visible)
			{
				// A relay can be switched remotely only when its function is RemoteControl and
				// hardware is fitted.
				this.output1Gbx.Enabled =
						_transducer.DigitalOutputConfig.DigitalOutput[0].Function == DigitalOutputType.RemoteControl
						&& _transducer.InternalsReader.DigitalHardwareConfiguration.DigitalChannels[0].HardwareType != DigitalHardwareType.NoHardware;
				// Only Relay110V and Relay230V get a specific label. Any other hardware type is
				// labelled as no hardware.
				if (_transducer.InternalsReader.DigitalHardwareConfiguration.DigitalChannels[0].HardwareType == DigitalHardwareType.Relay110V)
					this.output1Gbx.Text = String.Format(Resources.OutputLabelTemplate, "D1", Resources.Relay110V);
				else if (_transducer.InternalsReader.DigitalHardwareConfiguration.DigitalChannels[0].HardwareType == DigitalHardwareType.Relay230V)
					this.output1Gbx.Text = String.Format(Resources.OutputLabelTemplate, "D1", Resources.Relay230V);
				else
					this.output1Gbx.Text = String.Format(Resources.OutputLabelTemplate, "D1", Resources.NoHardware);

				// D2 follows the same rule as D1, using channel and output index 1.
				this.output2Gbx.Enabled =
						_transducer.DigitalOutputConfig.DigitalOutput[1].Function == DigitalOutputType.RemoteControl
						&& _transducer.InternalsReader.DigitalHardwareConfiguration.DigitalChannels[1].HardwareType != DigitalHardwareType.NoHardware;
				if (_transducer.InternalsReader.DigitalHardwareConfiguration.DigitalChannels[1].HardwareType == DigitalHardwareType.Relay110V)
					this.output2Gbx.Text = String.Format(Resources.OutputLabelTemplate, "D2", Resources.Relay110V);
				else if (_transducer.InternalsReader.DigitalHardwareConfiguration.DigitalChannels[1].HardwareType == DigitalHardwareType.Relay230V)
					this.output2Gbx.Text = String.Format(Resources.OutputLabelTemplate, "D2", Resources.Relay230V);
				else
					this.output2Gbx.Text = String.Format(Resources.OutputLabelTemplate, "D2", Resources.NoHardware);

				// A read is started only if none is already running.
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DigitalOutputRemoteControlFrame));
			this.panel1 = new System.Windows.Forms.Panel();
			this.output1Gbx = new System.Windows.Forms.GroupBox();
			this.stateOutput1Lbl = new System.Windows.Forms.Label();
			this.closeOutput1Rbn = new System.Windows.Forms.RadioButton();
			this.openOutput1Rbn = new System.Windows.Forms.RadioButton();
			this.output2Gbx = new System.Windows.Forms.GroupBox();
			this.stateOutput2Lbl = new System.Windows.Forms.Label();
			this.closeOutput2Rbn = new System.Windows.Forms.RadioButton();
			this.openOutput2Rbn = new System.Windows.Forms.RadioButton();
			this.bottomPanel.SuspendLayout();
			this.noConnectionPnl.SuspendLayout();
			this.panel1.SuspendLayout();
			this.output1Gbx.SuspendLayout();
			this.output2Gbx.SuspendLayout();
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
			this.panel1.Controls.Add(this.output1Gbx);
			this.panel1.Controls.Add(this.output2Gbx);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// output1Gbx
			// 
			resources.ApplyResources(this.output1Gbx, "output1Gbx");
			this.output1Gbx.Controls.Add(this.stateOutput1Lbl);
			this.output1Gbx.Controls.Add(this.closeOutput1Rbn);
			this.output1Gbx.Controls.Add(this.openOutput1Rbn);
			this.output1Gbx.Name = "output1Gbx";
			this.output1Gbx.TabStop = false;
			// 
			// stateOutput1Lbl
			// 
			resources.ApplyResources(this.stateOutput1Lbl, "stateOutput1Lbl");
			this.stateOutput1Lbl.Name = "stateOutput1Lbl";
			// 
			// closeOutput1Rbn
			// 
			resources.ApplyResources(this.closeOutput1Rbn, "closeOutput1Rbn");
			this.closeOutput1Rbn.Name = "closeOutput1Rbn";
			this.closeOutput1Rbn.TabStop = true;
			this.closeOutput1Rbn.UseVisualStyleBackColor = true;
			this.closeOutput1Rbn.CheckedChanged += new System.EventHandler(this.CheckChanged);
			// 
			// openOutput1Rbn
			// 
			resources.ApplyResources(this.openOutput1Rbn, "openOutput1Rbn");
			this.openOutput1Rbn.Checked = true;
			this.openOutput1Rbn.Name = "openOutput1Rbn";
			this.openOutput1Rbn.TabStop = true;
			this.openOutput1Rbn.UseVisualStyleBackColor = true;
			this.openOutput1Rbn.CheckedChanged += new System.EventHandler(this.CheckChanged);
			// 
			// output2Gbx
			// 
			resources.ApplyResources(this.output2Gbx, "output2Gbx");
			this.output2Gbx.Controls.Add(this.stateOutput2Lbl);
			this.output2Gbx.Controls.Add(this.closeOutput2Rbn);
			this.output2Gbx.Controls.Add(this.openOutput2Rbn);
			this.output2Gbx.Name = "output2Gbx";
			this.output2Gbx.TabStop = false;
			// 
			// stateOutput2Lbl
			// 
			resources.ApplyResources(this.stateOutput2Lbl, "stateOutput2Lbl");
			this.stateOutput2Lbl.Name = "stateOutput2Lbl";
			// 
			// closeOutput2Rbn
			// 
			resources.ApplyResources(this.closeOutput2Rbn, "closeOutput2Rbn");
			this.closeOutput2Rbn.Name = "closeOutput2Rbn";
			this.closeOutput2Rbn.TabStop = true;
			this.closeOutput2Rbn.UseVisualStyleBackColor = true;
			this.closeOutput2Rbn.CheckedChanged += new System.EventHandler(this.CheckChanged);
			// 
			// openOutput2Rbn
			// 
			resources.ApplyResources(this.openOutput2Rbn, "openOutput2Rbn");
			this.openOutput2Rbn.Checked = true;
			this.openOutput2Rbn.Name = "openOutput2Rbn";
			this.openOutput2Rbn.TabStop = true;
			this.openOutput2Rbn.UseVisualStyleBackColor = true;
			this.openOutput2Rbn.CheckedChanged += new System.EventHandler(this.CheckChanged);
			// 
			// DigitalOutputRemoteControlFrame
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panel1);
			this.MinimumSize = new System.Drawing.Size(285, 295);
			this.Name = "DigitalOutputRemoteControlFrame";
			this.NoConnectionPanelVisible = false;
			this.VisibleChanged += new System.EventHandler(this.DigitalOutputRemoteControlFrame_VisibleChanged);
			this.Controls.SetChildIndex(this.noConnectionPnl, 0);
			this.Controls.SetChildIndex(this.bottomPanel, 0);
			this.Controls.SetChildIndex(this.panel1, 0);
			this.bottomPanel.ResumeLayout(false);
			this.bottomPanel.PerformLayout();
			this.noConnectionPnl.ResumeLayout(false);
			this.noConnectionPnl.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.output1Gbx.ResumeLayout(false);
			this.output1Gbx.PerformLayout();
			this.output2Gbx.ResumeLayout(false);
			this.output2Gbx.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		#endregion
	}
}
