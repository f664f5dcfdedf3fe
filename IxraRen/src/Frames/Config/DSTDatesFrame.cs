/*
 * Edits the DST date records held in the panel meter's configuration data and writes them to, or
 * reads them from, the meter. Loading builds the GUI, fills the combos, applies the meter's option
 * flags and then shows the stored records. Add, Add for every year, Delete and checking the
 * disable box change FObjListDSTDateRecord and then redraw the list view from it. For meter type 4
 * a disabled state is stored as one marker record whose start date is 1/1/1988, and the list, the
 * checkbox and SetUpValues all look for it. Apply and Read run the controller call on a background
 * delegate while a modal status dialog blocks the UI, and the callback updates that dialog through
 * Invoke.
 */
#region NameSpaces

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using VelriNex.ConfigurationData;
using ZalviLin;
using JalnoDor;
using IxraRen.Forms;
using System.Globalization;
using PririNo;
using System.Linq;
using Spark.Extensions;

#endregion

namespace IxraRen.Frames.Config
{
	public partial class DSTDatesFrame : BaseConfigFrame
	{
		#region Variables Declaration

		/// <summary>
		/// Meter whose controller holds the configuration data; every edit on this frame goes
		/// straight into its FObjDSTDates section.
		/// </summary>
		private PanelMeter _panelMeter;

		private PanelMeterFrame _panelMeterFrame;

		/// <summary>
		/// Shape shared by the controller's SetConfigurationData and GetConfigurationData: a
		/// section number in, a result code out.
		/// </summary>
		private delegate int ConfigurationDelegate(int ASectionNo);

		/// <summary>
		/// Kept in a field so SetConfigurationCallBack can call EndInvoke on the same delegate
		/// instance that BeginInvoke started; the read delegate below is kept the same way.
		/// </summary>
		private ConfigurationDelegate _SetConfigurationDelegate;

		private ConfigurationDelegate _GetConfigurationDelegate;

		/// <summary>
		/// Only btnAdd_Click clears this flag; while it is true, RefreshDSTDateList treats a stored
		/// marker record as the disabled state instead of hiding it.
		/// </summary>
		public bool IsFirstTimeLoad = true;

		/// <summary>
		/// Result code read by SetFailureStatus, set by the callbacks and by the access and
		/// download checks before they call it; stays -1 until one of them runs.
		/// </summary>
		private int FStatusCode = -1; 

		private const int SS2 = 2;

		#endregion

		#region Form Events

		#region Constructors

		public DSTDatesFrame(PanelMeterFrame panelMeterFrame)
		{
			// The frame and its meter are kept for the life of the frame; all configuration reads
			// and writes go through _panelMeter.FObjController.
			_panelMeter = panelMeterFrame.PanelMeter;
			_panelMeterFrame = panelMeterFrame;
			InitializeComponent();
			// An alpha of 0 gives the flat help button a fully transparent border.
			btnHelp.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);
		}

		#endregion

		#region Load

		private void DSTDatesFrame_Load(object sender, EventArgs e)
		{
			// Order matters: SetUpGUI creates the ResourceManager that SetStatusMessage in
			// EnableDisableControls reads, and EnableDisableControls sets pnlDSTDisable.Visible,
			// which SetUpValues checks before restoring the disable checkbox.
			SetUpGUI();
			SetUpControls();
			EnableDisableControls();
			SetUpValues();

			// Marks the DST section as configured and visited as soon as the frame has loaded,
			// whether or not anything was edited.
			_panelMeter.FObjController.FObjConfigurationData.FObjDSTDates.FSectionConfigured = true;
			_panelMeter.FObjController.FObjConfigurationData.FObjDSTDates.FObjSectionInfo.FIsVisited = true;
		}

		#endregion

		#endregion

		#region Dynamic Delegate Section
		private delegate void UpdateProgressForm(int OpnCode);

		private UpdateProgressForm UpdateProgressFormDelegate;

		/// <summary>
		/// Creates a fresh status dialog and shows it modally; the UI thread stays in this call
		/// until a callback sets DialogResult or the user closes it. An Invoke from the worker
		/// waits until this modal loop pumps messages, so the callbacks update the new frmStatus.
		/// </summary>
		public void SetUpProgress(int OpnCode)
		{
			string OperationMessage = "";
			string StatusMessage = "";
			string ResultMessage = "";

			frmStatus = new ConnectionStatusForm();

			OperationTypeDescription.SetUpProgress(OpnCode, ref OperationMessage, ref StatusMessage, ref ResultMessage);

			frmStatus.SetOperationMessage(OperationMessage);
			frmStatus.SetStatusMessage(StatusMessage);
			frmStatus.SetResultMessage(ResultMessage);

			frmStatus.ShowDialog();
		}

		/// <summary>
		/// Runs on the UI thread through Invoke; setting DialogResult to OK closes the dialog that
		/// SetUpProgress opened.
		/// </summary>
		public void SetSuccessStatus(int OpnCode)
		{
			string OperationMessage = "";
			string StatusMessage = "";
			string ResultMessage = "";

			OperationTypeDescription.SetUpSuccess(OpnCode, ref OperationMessage, ref StatusMessage, ref ResultMessage);

			frmStatus.SetOperationMessage(OperationMessage);
			frmStatus.SetStatusMessage(StatusMessage);
			frmStatus.SetResultMessage(ResultMessage);
			frmStatus.FPict.Enabled = false;
			frmStatus.FButtonOK.Enabled = true;

			frmStatus.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Leaves the dialog open with OK enabled so the failure can be read; the status line comes
		/// from FStatusCode rather than OperationTypeDescription, so callers set FStatusCode first.
		/// </summary>
		public void SetFailureStatus(int Opncode)
		{
			string OperationMessage = "";
			string StatusMessage = "";
			string ResultMessage = "";
			OperationTypeDescription.SetUpFailure(Opncode, ref OperationMessage, ref StatusMessage, ref ResultMessage);

			StatusMessage = StatusMessageDescription.GetStatusMessages(FStatusCode);


			frmStatus.SetOperationMessage(OperationMessage);
			frmStatus.SetStatusMessage(StatusMessage);
			frmStatus.SetResultMessage(ResultMessage);
			frmStatus.FPict.Enabled = false;
			frmStatus.FButtonOK.Enabled = true;
		}

		/// <summary>
		/// Used when the port check fails before any background work starts, so it builds and shows
		/// its own dialog, with the fixed status code 17 in place of FStatusCode.
		/// </summary>
		public void CommsBusyState(int Opncode)
		{
			string OperationMessage = "";
			string StatusMessage = "";
			string ResultMessage = "";

			frmStatus = new ConnectionStatusForm();

			OperationTypeDescription.SetUpFailure(Opncode, ref OperationMessage, ref StatusMessage, ref ResultMessage);
			StatusMessage = StatusMessageDescription.GetStatusMessages(17);

			frmStatus.SetOperationMessage(OperationMessage);
			frmStatus.SetStatusMessage(StatusMessage);
			frmStatus.SetResultMessage(ResultMessage);
			frmStatus.FPict.Enabled = false;
			frmStatus.FButtonOK.Enabled = true;

			frmStatus.ShowDialog();
		}
		#endregion

		#region Functions

		#region SetUpGUI
		private ConnectionStatusForm frmStatus;
		private ResourceManager resource;
		/// <summary>
		/// Must run before any call to SetStatusMessage, which reads resource.
		/// </summary>
		private void SetUpGUI()
		{
			resource = new ResourceManager(this.GetType());
			frmStatus = new ConnectionStatusForm();
			// The note shows the controller's FMax limit on the number of DST dates; the same
			// value fills lblMaxDSTDateCount.
			lblNoteSameMonthNotAllowed.Text = string.Format(resource.GetString("RS_NoteSameMonthNotAllowed"), _panelMeter.FObjController.FObjConfigurationData.FObjDSTDates.FObjDSTDatesNoodDatesLimit.FMax.ToString());
			lblMaxDSTDateCount.Text = _panelMeter.FObjController.FObjConfigurationData.FObjDSTDates.FObjDSTDatesNoodDatesLimit.FMax.ToString();
			applyBtn.Enabled = true;
			readBtn.Enabled = true;
			chkDSTLogger.Visible = false;
			chkDSTLogger.Text = resource.GetString("RS_ConfigureDSTOthers");
			// Both branches shrink the disable panel and group box by 20 pixels and raise the
			// checkbox by 22; the logger-supported case also swaps the note for RS_Note. The
			// logger checkbox stays hidden either way.
			if (_panelMeter.FObjController.FObjConfigurationData.FObjDSTDates.FObjOptions.FIsDSTForLoggerEventSupported)
			{
				pnlDSTDisable.Height = pnlDSTDisable.Height - 20;
				chkBxDisableDST.Top = chkBxDisableDST.Top - 22;
				GrpbxDstselection.Height = GrpbxDstselection.Height - 20;
				lblNoteSameMonthNotAllowed.Text = string.Format(resource.GetString("RS_Note"), _panelMeter.FObjController.FObjConfigurationData.FObjDSTDates.FObjDSTDatesNoodDatesLimit.FMax.ToString());
			}
			else
			{
				pnlDSTDisable.Height = pnlDSTDisable.Height - 20;
				chkBxDisableDST.Top = chkBxDisableDST.Top - 22;
				GrpbxDstselection.Height = GrpbxDstselection.Height - 20;
			}
			// Offline mode disables Apply and Read, overriding the enable set above.
			if (_panelMeter.FObjController.IsOfflineMode)
			{
				applyBtn.Enabled = false;
				readBtn.Enabled = false;
			}
		}
		#endregion
		#region Set UpControls
		private void SetUpControls()
		{
			_panelMeter.FObjController.FObjConfigurationData.FObjDSTDates.FObjSectionInfo.FIsConfigured = true;
			// The offset choices come from the controller's offset list; CreateRecord later takes
			// Items[0] of this list as every record's start offset.
			cmbxOffsetTime.DataSource = ConfigurationUtility.GetAllParameterNames(_panelMeter.FObjController.FObjConfigurationData.FObjDSTDates.FObjListOffSetTime);
			// Default is start at the first hour and minute items and end at the first hour and
			// second minute item; SelectedIndex throws if the item lists loaded from resources are
			// shorter.
			CmbxStartTimeHour.SelectedIndex = 0;
			CmbxStartTimeMins.SelectedIndex = 0;
			CmbxEndTimeHour.SelectedIndex = 0;
			CmbxEndTimeMins.SelectedIndex = 1;
		}

		#endregion

		#region EnableDisableControlsForMeter
		/// <summary>
		/// Shows or hides the DST date controls according to the options the meter supports.
		/// </summary>
		public void EnableDisableControls()
		{
			// Passing false also resets the message text to RS_DSTDateInfo in green.
			SetStatusMessage(false);
			btnAddForEveryYear.Visible = _panelMeter.FObjController.FObjConfigurationData.FObjDSTDates.FObjOptions.FIsEveryYearSupp;
			pnlDSTDisable.Visible = _panelMeter.FObjController.FObjConfigurationData.FObjDSTDates.FObjOptions.FIsDisableDSTSupp;
		}
		#endregion

		#region RefreshDSTDateList
		/// <summary>
		/// Rebuilds the list view from FObjListDSTDateRecord, formatting both dates as dd-MMM-yyyy
		/// HH:mm, which lvSelDstdates_ItemSelectionChanged later parses back. Any exception is
		/// logged and the list is left as far as it got.
		/// </summary>
		private void RefreshDSTDateList()
		{
			try
			{
				lvSelDstdates.Items.Clear();
				if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == 4)
				{
					// Start date of the marker record that chkBxDisableDST_CheckedChanged stores
					// for meter type 4 when DST is disabled.
					var Tempdate = Convert.ToDateTime("1/1/1988 00:00:00");
					if (IsFirstTimeLoad)
					{
						var SelectedRecord = (from m in _panelMeter.FObjController.FObjConfigurationData.FObjDSTDates.FObjListDSTDateRecord where m.FDSTStartDate == Tempdate select m).FirstOrDefault();
						// On first load a stored marker means DST was disabled: the checkbox is
						// checked and no rows are listed. If the box was clear, checking it fires
						// chkBxDisableDST_CheckedChanged, which rebuilds the marker record.
						if (SelectedRecord != null && _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == 4 && SelectedRecord.FDSTStartDate == Tempdate)
						{
							chkBxDisableDST.Checked = true;
							pnlDSTDisable.Visible = true;
						}
						else
						{
							for (int i = 0; i < _panelMeter.FObjController.FObjConfigurationData.FObjDSTDates.FObjListDSTDateRecord.Count; i++)
							{
								ListViewItem LvItem = lvSelDstdates.Items.Add((i + 1).ToString());
								LvItem.SubItems.Add(_panelMeter.FObjController.FObjConfigurationData.FObjDSTDates.FObjListDSTDateRecord[i].FDSTStartDate.ToString("dd-MMM-yyyy HH:mm"));
								LvItem.SubItems.Add(_panelMeter.FObjController.FObjConfigurationData.FObjDSTDates.FObjListDSTDateRecord[i].FDSTEndDate.ToString("dd-MMM-yyyy HH:mm"));
								LvItem.SubItems.Add(_panelMeter.FObjController.FObjConfigurationData.FObjDSTDates.FObjListDSTDateRecord[i].FEndOffset);
							}
						}
					}
					else
					{
						// After the first add the marker is never listed, and if the disable box
						// is clear it is removed from the model so it does not stay alongside real
						// dates.
						for (int i = 0; i < _panelMeter.FObjController.FObjConfigurationData.FObjDSTDates.FObjListDSTDateRecord.Count; i++)
						{
							if (_panelMeter.FObjController.FObjConfigurationData.FObjDSTDates.FObjListDSTDateRecord[i].FDSTStartDate != Tempdate)
							{
								ListViewItem LvItem = lvSelDstdates.Items.Add(i.ToString());
								LvItem.SubItems.Add(_panelMeter.FObjController.FObjConfigurationData.FObjDSTDates.FObjListDSTDateRecord[i].FDSTStartDate.ToString("dd-MMM-yyyy HH:mm"));
								LvItem.SubItems.Add(_panelMeter.FObjController.FObjConfigurationData.FObjDSTDates.FObjListDSTDateRecord[i].FDSTEndDate.ToString("dd-MMM-yyyy HH:mm"));
								LvItem.SubItems.Add(_panelMeter.FObjController.FObjConfigurationData.FObjDSTDates.FObjListDSTDateRecord[i].FEndOffset);
							}
						}

						if (!chkBxDisableDST.Checked)
						{
							_panelMeter.FObjController.FObjConfigurationData.FObjDSTDates.FObjListDSTDateRecord.Remove((from m in _panelMeter.FObjController.FObjConfigurationData.FObjDSTDates.FObjListDSTDateRecord where m.FDSTStartDate == Tempdate select m).FirstOrDefault());
						}
					}
				}
				else
				{
					for (int i = 0; i < _panelMeter.FObjController.FObjConfigurationData.FObjDSTDates.FObjListDSTDateRecord.Count; i++)
					{
						ListViewItem LvItem = lvSelDstdates.Items.Add((i + 1).ToString());
						LvItem.SubItems.Add(_panelMeter.FObjController.FObjConfigurationData.FObjDSTDates.FObjListDSTDateRecord[i].FDSTStartDate.ToString("dd-MMM-yyyy HH:mm"));
						LvItem.SubItems.Add(_panelMeter.FObjController.FObjConfigurationData.FObjDSTDates.FObjListDSTDateRecord[i].FDSTEndDate.ToString("dd-MMM-yyyy HH:mm"));
						LvItem.SubItems.Add(_panelMeter.FObjController.FObjConfigurationData.FObjDSTDates.FObjListDSTDateRecord[i].FEndOffset);
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Log("DSTDatesFrame", "RefreshDSTDateList - On Exe: " + ex.Message);
			}
		}
		#endregion

		#region CreateRecord
		internal DSTDateRecord CreateRecord()
		{
			// Builds a record from the pickers and combos without validating it; callers pass it
			// to ValidateRecord. Each date keeps only its calendar day, then the combo hour and
			// minute are added: hour text 02 and minute text 30 give the picked day at 02:30.
			DSTDateRecord RecordDate = new DSTDateRecord();
			//Start Date
			DateTime Date = dTPDSTStartDate.Value;
			Date = Date.Date;
			Date = Date.AddHours(Convert.ToDouble(CmbxStartTimeHour.Text, CultureInfo.InvariantCulture));
			RecordDate.FDSTStartDate = Date.AddMinutes(Convert.ToDouble(CmbxStartTimeMins.Text, CultureInfo.InvariantCulture));
			// The start offset is always the first offset item; only the end offset follows the
			// selected entry.
			RecordDate.FStartOffset = cmbxOffsetTime.Items[0].ToString();

			//End Date
			Date = dTPDSTEndDate.Value;
			Date = Date.Date;
			Date = Date.AddHours(Convert.ToDouble(CmbxEndTimeHour.Text, CultureInfo.InvariantCulture));
			RecordDate.FDSTEndDate = Date.AddMinutes(Convert.ToDouble(CmbxEndTimeMins.Text, CultureInfo.InvariantCulture));
			RecordDate.FEndOffset = cmbxOffsetTime.Text;

			return RecordDate;
		}
		#endregion

		#region AddBtn
		private void btnAdd_Click(object sender, EventArgs e)
		{
			// From now on RefreshDSTDateList hides and drops the marker record instead of treating
			// it as the disabled state.
			IsFirstTimeLoad = false;
			int StatusCode = 0;
			DSTDateRecord DateRecord = CreateRecord();
			DateRecord.FValidationType = "Single";
			// On failure the result code's text is shown in red and the model is untouched; on
			// success the record goes through the controller and the list is redrawn.
			StatusCode = _panelMeter.FObjController.ValidateRecord(DateRecord, _panelMeter.FObjController.FObjConfigurationData.FObjDSTDates.FObjSectionInfo.FStructSectionNumber);

			if (StatusCode != (int)ResultCodes.SUCCESS)
			{
				FdgLblErrorMsg.Text = ResultCodeDesc.GetResultCodeMessage(StatusCode);
				SetStatusMessage(true);
			}
			else
			{
				SetStatusMessage(false);
				_panelMeter.FObjController.UpdateDSTdateRecord(DateRecord);
				RefreshDSTDateList();
			}
		}

		#endregion

		#region DeleteBtn
		private void btnDelete_Click(object sender, EventArgs e)
		{
			// Walks backwards so removing an entry does not shift the indices still to be checked.
			// The row index is used as the model index, so rows must stay in the same order as
			// FObjListDSTDateRecord.
			for (int ListCounter = lvSelDstdates.Items.Count - 1; ListCounter >= 0; ListCounter--)
			{
				if (lvSelDstdates.Items[ListCounter].Selected)
				{
					_panelMeter.FObjController.FObjConfigurationData.FObjDSTDates.FObjListDSTDateRecord.RemoveAt(ListCounter);
				}
			}
			RefreshDSTDateList();
		}

		#endregion

		#region ListViewSelectionChanged
		private void lvSelDstdates_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
		{
			try
			{
				// Copies a row back into the editors only when exactly one row is selected;
				// deselection events and multi-selects are ignored.
				if (lvSelDstdates.SelectedItems.Count != 1)
				{
					return;
				}
				if (e.ItemIndex != -1)
				{
					// Parses the text written by RefreshDSTDateList; the hour and minute combos
					// are then matched by the picker's HH and mm text, and IndexOf gives -1 when
					// no item matches, which clears that combo.
					dTPDSTStartDate.Value = Convert.ToDateTime(lvSelDstdates.Items[e.ItemIndex].SubItems[1].Text);
					dTPDSTEndDate.Value = Convert.ToDateTime(lvSelDstdates.Items[e.ItemIndex].SubItems[2].Text);
					CmbxStartTimeHour.SelectedIndex = CmbxStartTimeHour.Items.IndexOf(dTPDSTStartDate.Value.ToString("HH"));
					CmbxStartTimeMins.SelectedIndex = CmbxStartTimeMins.Items.IndexOf(dTPDSTStartDate.Value.ToString("mm"));
					CmbxEndTimeHour.SelectedIndex = CmbxEndTimeHour.Items.IndexOf(dTPDSTEndDate.Value.ToString("HH"));
					CmbxEndTimeMins.SelectedIndex = CmbxEndTimeMins.Items.IndexOf(dTPDSTEndDate.Value.ToString("mm"));
					cmbxOffsetTime.SelectedIndex = cmbxOffsetTime.Items.IndexOf(lvSelDstdates.Items[e.ItemIndex].SubItems[3].Text);
				}
			}
			catch (Exception ex)
			{
				Logger.Log("DSTDatesFrame", "lvSelDstdates_ItemSelectionChanged - On Exe: " + ex.Message);
			}
		}

		#endregion

		#region SetUpValues

		/// <summary>
		/// Also runs after a successful read through ReadConfigurationCallBack, so it redraws from
		/// whatever the controller now holds.
		/// </summary>
		private void SetUpValues()
		{
			RefreshDSTDateList();
			chkDSTLogger.Checked = _panelMeter.FObjController.FObjConfigurationData.FObjDSTDates.FIsSelDSTLoggerEvnt;
			// For meter type 4 a stored marker means disabled; otherwise an empty list does.
			// Setting Checked fires chkBxDisableDST_CheckedChanged only when the value changes.
			if (pnlDSTDisable.Visible)
			{
				var Tempdate = Convert.ToDateTime("1/1/1988 00:00:00");
				var SelectedRecord = (from m in _panelMeter.FObjController.FObjConfigurationData.FObjDSTDates.FObjListDSTDateRecord where m.FDSTStartDate == Tempdate select m).FirstOrDefault();
				if (SelectedRecord != null && _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == 4 && SelectedRecord.FDSTStartDate == Tempdate)
				{
					chkBxDisableDST.Checked = true;
				}
				else
				{
					chkBxDisableDST.Checked = _panelMeter.FObjController.FObjConfigurationData.FObjDSTDates.FObjListDSTDateRecord.Count == 0;
				}
			}
		}

		#endregion

		#region SetStatusMessage
		/// <summary>
		/// True shows the caller's text in red, so callers set FdgLblErrorMsg.Text first; false
		/// replaces the text with the RS_DSTDateInfo hint in green.
		/// </summary>
		private void SetStatusMessage(bool Aflag)
		{
			FdgLblErrorMsg.FadingEnabled = false;
			if (Aflag)
			{
				FdgLblErrorMsg.ForeColor = Color.Red;
			}
			else
			{
				FdgLblErrorMsg.ForeColor = Color.Green;
				FdgLblErrorMsg.Text = resource.GetString("RS_DSTDateInfo");
			}
		}

		#endregion

		#region CheckBoxChkedChanged
		private void chkBxDisableDST_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				// While DST is disabled the list and all edit buttons are locked.
				btnAdd.Enabled = !chkBxDisableDST.Checked;
				btnDelete.Enabled = !chkBxDisableDST.Checked;
				btnAddForEveryYear.Enabled = !chkBxDisableDST.Checked;
				lvSelDstdates.Enabled = !chkBxDisableDST.Checked;
				var Tempdate = Convert.ToDateTime("1/1/1988 00:00:00");
				var TempEndDate = Convert.ToDateTime("1/2/1988 00:00:00");
				if (chkBxDisableDST.Checked)
				{
					// Meter type 4 keeps one marker record with 00:00 offsets in place of the
					// cleared dates; other types are left with an empty list.
					if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == 4)
					{
						_panelMeter.FObjController.FObjConfigurationData.FObjDSTDates.FObjListDSTDateRecord.RemoveRange(0, _panelMeter.FObjController.FObjConfigurationData.FObjDSTDates.FObjListDSTDateRecord.Count);
						var RecordDate = new DSTDateRecord();
						RecordDate.FDSTStartDate = Tempdate;
						RecordDate.FDSTEndDate = TempEndDate;
						RecordDate.FStartOffset = "00:00";
						RecordDate.FEndOffset = "00:00";
						RecordDate.FValidationType = "Single";
						_panelMeter.FObjController.UpdateDSTdateRecord(RecordDate);
						RefreshDSTDateList();
						FdgLblErrorMsg.ForeColor = Color.Green;
						FdgLblErrorMsg.Text = resource.GetString("RS_DSTDateInfo");
					}
					else
					{
						_panelMeter.FObjController.FObjConfigurationData.FObjDSTDates.FObjListDSTDateRecord.RemoveRange(0, _panelMeter.FObjController.FObjConfigurationData.FObjDSTDates.FObjListDSTDateRecord.Count);
					}
					// Setting Checked to true here changes nothing while it is already true, so
					// the handler does not re-enter.
					var SelectedRecord = (from m in _panelMeter.FObjController.FObjConfigurationData.FObjDSTDates.FObjListDSTDateRecord where m.FDSTStartDate == Tempdate select m).FirstOrDefault();
					if (SelectedRecord != null && _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == 4)
					{
						if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == 4 && SelectedRecord.FDSTStartDate == Tempdate)
						{
							chkBxDisableDST.Checked = true;
						}
						else
						{
							RefreshDSTDateList();
						}
					}
					else
					{
						RefreshDSTDateList();
					}
				}
				// Runs on both check and uncheck; unchecking leaves the records as they are, so
				// any marker stays until RefreshDSTDateList drops it after a later add.
				_panelMeter.FObjController.FObjConfigurationData.FObjDSTDates.FSelDisableDST = chkBxDisableDST.Checked;

			}
			catch (Exception ex)
			{
				Logger.Log("DSTDatesFrame", "chkBxDisableDST_CheckedChanged - On Exe: " + ex.Message);
			}
		}

		#endregion

		/// <summary>
		/// Same checks as btnAdd_Click but validated as ForEveryYear; on success the list is
		/// cleared first, so only what UpdateDSTdateRecord stores from this entry remains.
		/// IsFirstTimeLoad is left unchanged.
		/// </summary>
		private void btnAddForEveryYear_Click(object sender, EventArgs e)
		{
			int StatusCode = 0;
			DSTDateRecord DateRecord = CreateRecord();
			DateRecord.FValidationType = "ForEveryYear";
			StatusCode = _panelMeter.FObjController.ValidateRecord(DateRecord, _panelMeter.FObjController.FObjConfigurationData.FObjDSTDates.FObjSectionInfo.FStructSectionNumber);

			if (StatusCode != (int)ResultCodes.SUCCESS)
			{
				FdgLblErrorMsg.Text = ResultCodeDesc.GetResultCodeMessage(StatusCode);
				SetStatusMessage(true);
			}
			else
			{
				SetStatusMessage(false);
				_panelMeter.FObjController.FObjConfigurationData.FObjDSTDates.FObjListDSTDateRecord.RemoveRange(0, _panelMeter.FObjController.FObjConfigurationData.FObjDSTDates.FObjListDSTDateRecord.Count);
				_panelMeter.FObjController.UpdateDSTdateRecord(DateRecord);
				RefreshDSTDateList();
			}
		}

		#region UpdateCont.....SS1/SS2

		private delegate void UpdateHandler();


		private void applyBtn_Click_1(object sender, EventArgs e)
		{
			// -1 resets the plug-in progress state before the checks.
			UpdateProgressStatusPlugIn(-1);

			if (!_panelMeter.FObjController.CheckComport())
			{
				CommsBusyState((int)OperationTypes.OPERN_WRITE);
				return;
			}

			// Each refusal path sets FStatusCode before SetFailureStatus reads it, then shows the
			// existing frmStatus itself.
			if (!_panelMeter.FObjController.IsConfigurationSupportedForAccessLevel((int)AuthorizedPassword.ExtendedAccessLevel, false))
			{
				FStatusCode = (int)ResultCodes.FAIL_INSUFFICIENT_ACCESS;
				SetFailureStatus((int)OperationTypes.OPERN_WRITE);
				frmStatus.ShowDialog();
				return;
			}

			if (_panelMeter.FObjController.SectionStatusBeforeApplyingTar((int)SectionNos.DSTDatesSectionNumber))
			{
				_SetConfigurationDelegate = _panelMeter.FObjController.SetConfigurationData;
				// BeginInvoke runs SetConfigurationData on a pool thread; this.Invoke from the UI
				// thread then calls SetUpProgress directly, which blocks in ShowDialog until
				// SetConfigurationCallBack closes it.
				_SetConfigurationDelegate.BeginInvoke((int)SectionNos.DSTDatesSectionNumber, new AsyncCallback(SetConfigurationCallBack), null);
				UpdateProgressFormDelegate = new UpdateProgressForm(SetUpProgress);

				this.Invoke(UpdateProgressFormDelegate, new object[] { (int)OperationTypes.OPERN_WRITE });
			}
			else
			{
				FStatusCode = (int)ResultCodes.FAIL_CONFIGURATION_NOT_DOWNLOADED;
				SetFailureStatus((int)OperationTypes.OPERN_WRITE);
				frmStatus.ShowDialog();
			}
		}

		/// <summary>
		/// Same port check as Apply, but no access-level or section-status check before reading.
		/// </summary>
		private void readBtn_Click_1(object sender, EventArgs e)
		{
			UpdateProgressStatusPlugIn(-1);

			if (!_panelMeter.FObjController.CheckComport())
			{
				CommsBusyState((int)OperationTypes.OPERN_READ);
				return;
			}

			_GetConfigurationDelegate = _panelMeter.FObjController.GetConfigurationData;
			_GetConfigurationDelegate.BeginInvoke((int)SectionNos.DSTDatesSectionNumber, new AsyncCallback(ReadConfigurationCallBack), null);
			UpdateProgressFormDelegate = new UpdateProgressForm(SetUpProgress);
			this.Invoke(UpdateProgressFormDelegate, new object[] { (int)OperationTypes.OPERN_READ });
		}


		/// <summary>
		/// Runs on the worker thread. EndInvoke yields the controller's result code, which is
		/// stored in FStatusCode before SetFailureStatus can read it; the dialog update goes
		/// through this.Invoke, and the two plug-in updates follow on this thread.
		/// </summary>
		public void SetConfigurationCallBack(IAsyncResult ar)
		{
			int StatCode = _SetConfigurationDelegate.EndInvoke(ar);

			FStatusCode = StatCode;

			if (StatCode == (int)ResultCodes.SUCCESS)
			{
				UpdateProgressFormDelegate = new UpdateProgressForm(SetSuccessStatus);
			}
			else
			{
				UpdateProgressFormDelegate = new UpdateProgressForm(SetFailureStatus);
			}

			this.Invoke(UpdateProgressFormDelegate, new object[] { (int)OperationTypes.OPERN_WRITE });

			UpdateMeterStatusDetailPlugIn(_panelMeter.FObjController.ReturnMeterStatusDetails(_panelMeter.FObjController.FObjConfigurationData, false, false, ""));
			UpdateProgressStatusPlugIn(StatCode);
		}

		public void ReadConfigurationCallBack(IAsyncResult ar)
		{
			int StatCode = 0;
			StatCode = _GetConfigurationDelegate.EndInvoke(ar);

			FStatusCode = StatCode;

			if (StatCode == (int)ResultCodes.SUCCESS)
			{
				UpdateProgressFormDelegate = new UpdateProgressForm(SetSuccessStatus);
				this.Invoke(UpdateProgressFormDelegate, new object[] { (int)OperationTypes.OPERN_READ });
				// Only after a successful read are the controls refreshed from the newly read
				// data, again on the UI thread.
				this.Invoke(new UpdateHandler(SetUpValues));

			}
			else
			{
				UpdateProgressFormDelegate = new UpdateProgressForm(SetFailureStatus);
				this.Invoke(UpdateProgressFormDelegate, new object[] { (int)OperationTypes.OPERN_READ });
			}

			UpdateMeterStatusDetailPlugIn(_panelMeter.FObjController.ReturnMeterStatusDetails(_panelMeter.FObjController.FObjConfigurationData, false, false, ""));
			UpdateProgressStatusPlugIn(StatCode);
		}

		#endregion

		private void btnHelp_Click(object sender, EventArgs e)
		{
			ShowHelpUsingContextIDPlugIn();
		}

		#endregion

		private void DSTDatesFrame_VisibleChanged(object sender, EventArgs e)
		{
			// Each time the frame is shown it sets help context 114, resets the progress state,
			// refreshes the meter status, and shows the help button only for meter types 1 and 4.
			if (this.Visible == true)
			{
				int Help_ID = 114;
				BaseListboxFrame.HelpContextID = Help_ID.ToString();
				UpdateProgressStatusPlugIn(-1);
				UpdateMeterStatusDetailPlugIn(_panelMeter.FObjController.ReturnMeterStatusDetails(_panelMeter.FObjController.FObjConfigurationData, false, false, ""));
				switch (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType)
				{
					case 1:
					case 4:
						btnHelp.Visible = true;
						break;
					default:
						btnHelp.Visible = false;
						break;
				}
			}
			// Runs whether the frame is shown or hidden: replaces the thread culture with a new
			// CultureInfo built from the same name.
			var OldCulture = Thread.CurrentThread.CurrentCulture;
			Thread.CurrentThread.CurrentCulture = new CultureInfo(OldCulture.Name);
		}

		private void chkDSTLogger_CheckedChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// For meter type 4 only, a value at or past 2055-12-31 23:59:59 cancels validation,
		/// keeping focus on the picker, and shows MaxDateValidationMessage; an earlier value
		/// restores the hint. Other types accept anything within the picker's own range.
		/// </summary>
		private void dTPDSTStartDate_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == 4)
			{
				var MaxDate = Convert.ToDateTime("2055-12-31 23:59:59", CultureInfo.InvariantCulture);
				var SelectedDateTimePicker = (DateTimePicker)sender;
				var CompareResult = DateTime.Compare(MaxDate, SelectedDateTimePicker.Value);
				if (CompareResult > 0)
				{
					e.Cancel = false;
					FdgLblErrorMsg.Text = resource.GetString("RS_DSTDateInfo");
					SetStatusMessage(false);
				}
				else
				{
					e.Cancel = true;
					FdgLblErrorMsg.Text = resource.GetString("MaxDateValidationMessage");
					SetStatusMessage(true);
				}
			}
		}

		/// <summary>
		/// Same limit and messages as the start-date picker.
		/// </summary>
		private void dTPDSTEndDate_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == 4)
			{
				var MaxDate = Convert.ToDateTime("2055-12-31 23:59:59", CultureInfo.InvariantCulture);
				var SelectedDateTimePicker = (DateTimePicker)sender;
				var CompareResult = DateTime.Compare(MaxDate, SelectedDateTimePicker.Value);
				if (CompareResult > 0)
				{
					e.Cancel = false;
					FdgLblErrorMsg.Text = resource.GetString("RS_DSTDateInfo");
					SetStatusMessage(false);
				}
				else
				{
					e.Cancel = true;
					FdgLblErrorMsg.Text = resource.GetString("MaxDateValidationMessage");
					SetStatusMessage(true);
				}
			}
		}
	}
}
