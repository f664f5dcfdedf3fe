/*
 * Shows and edits the event persistence-time records held in the panel meter's configuration data,
 * and reads or writes them to the meter as section 16. On load the list view is filled so that row
 * N always matches FObjPtimeRecord[N]; the event type and the occurrence and restoration combo
 * values are copied into the rows the user highlights. The Apply and Read buttons start the
 * controller call on a worker thread through a delegate's BeginInvoke and show a modal
 * ConnectionStatusForm. The callbacks then marshal back to the UI thread to update that same form.
 * frmStatus, FStatusCode and OnlineOperationnDes are the state shared between the click handlers,
 * the callbacks and the status methods.
 */
namespace IxraRen.Frames.Config
{
    using JalnoDor;
    using IxraRen.Forms;
    using IxraRen.ResourceFile;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// TIme Frame 
    /// </summary>
    public class PTimeFrame : BaseConfigFrame
    {
        /// <summary>
        /// PanelMeter
        /// </summary>
        private PanelMeter _panelMeter;

        /// <summary>
        /// _panelMeterFrame
        /// </summary>
        private PanelMeterFrame _panelMeterFrame;

        /// <summary>
        /// frmStatus
        /// </summary>
        private ConnectionStatusForm frmStatus;

        /// <summary>
        ///  Set Config Delegate
        /// </summary>
        private ConfigurationDelegate _SetConfigurationDelegate = null;

        /// <summary>
        ///  Get Config delegate
        /// </summary>
        private ConfigurationDelegate _GetConfigurationDelegate = null;

        /// <summary>
        /// callback for updating progress form
        /// </summary>
        private UpdateProgressForm UpdateProgressFormDelegate = null;

        /// <summary>
        /// frmHelp
        /// </summary>
        private HelpForm frmHelp;

        /// <summary>
        /// Designer container that owns the context menu, fading label and tooltip, and is disposed
        /// in Dispose.
        /// </summary>
        private IContainer components;
        private Panel pnlPtimeHolder;
        private Panel pnlStatusMsg;
        private GroupBox GrpBxPtimeUpdtData;
        private Panel pnlPtimeOcc;
        private Label lblPtimeOcc;
        private Panel pnlPTimeType;
        private Label lblPtimeType;
        private ComboBox cmbPtimeType;
        private Panel pnlRtimeOcc;
        private Label lblRTimeOcc;
        private GroupBox GrpbxBtnHolder;
        private GroupBox GrpBxPtimeList;
        private ListView lvPtimeList;
        private ColumnHeader colSaveEvt;
        private ColumnHeader colEventName;
        private ColumnHeader colPtimeEventType;
        private ColumnHeader colOccPtime;
        private ColumnHeader colOccRtime;
        private Button btnUpdtData;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem updateRowsToolStripMenuItem;
        private Evnevio.Components.Common.FadingLabel FdgLblErrorMsg;
        private ComboBox CmbxRtimeOcc;
        private ComboBox CmbxPtimeOCC;
        private Label lblPtimeInfoMsg;
        private ToolTip toolTipPTime;
        private Button btnHelp;

        /// <summary>
        /// Initializes a new instance of the PTimeFrame class.
        /// </summary>
        /// <param name="panelMeterFrame"></param>
        public PTimeFrame(PanelMeterFrame panelMeterFrame)
        {
            // All record access in this frame goes through
            // _panelMeter.FObjController.FObjConfigurationData, so the meter must be taken before
            // any handler runs.
            this._panelMeter = panelMeterFrame.PanelMeter;
            this._panelMeterFrame = panelMeterFrame;
            this.InitializeComponent();
            // An alpha of 0 makes the border colour fully transparent, so the flat help button
            // shows only its icon.
            this.btnHelp.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);
        }

        /// <summary>
        /// Status code of the last meter operation.
        /// </summary>
        private int FStatusCode = -1;

        /// <summary>
        /// OnlineStatusDescription
        /// </summary>
        private string OnlineOperationnDes = "";

        /// <summary>
        /// InitialEntry point to PTimeFRame
        /// </summary>
        /// <param name="sender">the object that perform the action</param>
        /// <param name="e">Click event of the menu</param>
        private void PTimeFrame_Load(object sender, EventArgs e)
        {
            // The order matters: SetUpControls creates one list row per record, and SetUpValues
            // then indexes those rows by position, so the rows must exist first.
            this.SetUpGUI();
            this.SetUpControls();
            this.SetUpValues();
            // The VisibleChanged handler checks this flag together with FIsLogicalGetFlag to
            // decide whether the rows must be refreshed.
            this._panelMeter.FObjController.FObjConfigurationData.FObjPtimeData.FObjSectionInfo.FIsVisited = true;
            // Passing false paints the status label green and shows the default information text.
            this.SetStatusMessage(false);
        }

        /// <summary>
        /// Set control LEvel Default Configuration
        /// </summary>
        private void SetUpGUI()
        {
            // A placeholder status form; SetUpProgress and CommsBusyState replace it with a new
            // instance before each dialog.
            frmStatus = new ConnectionStatusForm();
            this.lblPtimeType.Text = Rx_PTime.RS_PersistentTimeType;
            this.lblPtimeOcc.Text = Rx_PTime.RS_PtimeOcc;
            this.lblRTimeOcc.Text = Rx_PTime.RS_RTimeOcc;
            this.applyBtn.Enabled = true;
            this.readBtn.Enabled = true;
            // In offline mode both meter operations are disabled, overriding the two assignments
            // above.
            if (this._panelMeter.FObjController.IsOfflineMode == true)
            {
                this.applyBtn.Enabled = false;
                this.readBtn.Enabled = false;
            }
        }

        /// <summary>
        /// To Set Default Value to control items
        /// </summary>
        private void SetUpControls()
        {
            // Persistence time
            this.CmbxPtimeOCC.Items.Clear();
            this.CmbxRtimeOcc.Items.Clear();

            // The FLimRecPTime limits give the range in seconds, and FCurrentValue is used as the
            // step between choices.
            int iMin = _panelMeter.FObjController.FObjConfigurationData.FObjPtimeData.FLimRecPTime.FMin;
            int iMax = _panelMeter.FObjController.FObjConfigurationData.FObjPtimeData.FLimRecPTime.FMax;
            int iRes = (int)_panelMeter.FObjController.FObjConfigurationData.FObjPtimeData.FLimRecPTime.FCurrentValue;
            int iMin_dis = 0;
            int iMax_dis = 0;
            // Each item keeps the raw seconds i as its value for
            // updateRowsToolStripMenuItem_Click. Example: min 0, max 120, step 30 gives five
            // items, from "0 Mins 0 Secs" through "2 Mins 0 Secs".
            for (int i = iMin; i <= iMax; i = i + iRes)
            {
                // Despite their names, iMin_dis holds whole minutes and iMax_dis holds the
                // leftover seconds; for example, 90 becomes "1 Mins 30 Secs".
                iMin_dis = i / 60;
                iMax_dis = i % 60;
                this.CmbxPtimeOCC.Items.Add(new ComboItem(iMin_dis.ToString() + " Mins " + iMax_dis.ToString() + " Secs", i));
                this.CmbxRtimeOcc.Items.Add(new ComboItem(iMin_dis.ToString() + " Mins " + iMax_dis.ToString() + " Secs", i));
            }
            // This needs iMin <= iMax so that at least one item exists, because setting index 0 on
            // an empty ComboBox throws.
            this.CmbxPtimeOCC.SelectedIndex = 0;
            this.CmbxRtimeOcc.SelectedIndex = 0;

            //Event type
            this.cmbPtimeType.Items.Clear();
            // The type names come from FObjListPtimeType, and the selected text is what gets
            // stored in a record's FPtimetypeinfo.
            this.cmbPtimeType.DataSource = PririNo.ConfigurationUtility.GetAllParameterNames(_panelMeter.FObjController.FObjConfigurationData.FObjPtimeData.FObjListPtimeType);
            this.cmbPtimeType.SelectedIndex = 0;

            //SetAll events
            this.lvPtimeList.Items.Clear();
            int occMin = 0;
            int occSec = 0;
            // The loop bound comes from FObjListPtimeEvts while the values come from
            // FObjPtimeRecord, so both collections must line up by position for at least that many
            // entries.
            for (int records = 0; records < _panelMeter.FObjController.FObjConfigurationData.FObjPtimeData.FObjListPtimeEvts.Count; records++)
            {
                // The first column is left blank because it holds only the row's check box under
                // the "Save" header.
                ListViewItem item = this.lvPtimeList.Items.Add("");
                item.SubItems.Add(_panelMeter.FObjController.FObjConfigurationData.FObjPtimeData.FObjPtimeRecord[records].FPtimeEvtName);
                item.SubItems.Add(_panelMeter.FObjController.FObjConfigurationData.FObjPtimeData.FObjPtimeRecord[records].FPtimetypeinfo);
                occMin = _panelMeter.FObjController.FObjConfigurationData.FObjPtimeData.FObjPtimeRecord[records].PTimeValue / 60;
                occSec = _panelMeter.FObjController.FObjConfigurationData.FObjPtimeData.FObjPtimeRecord[records].PTimeValue % 60;
                // These texts are overwritten straight away by SetUpValues, which formats the same
                // values with a trailing space.
                item.SubItems.Add(occMin.ToString() + " mins " + occSec.ToString() + " secs");
                occMin = _panelMeter.FObjController.FObjConfigurationData.FObjPtimeData.FObjPtimeRecord[records].RTimeValue / 60;
                occSec = _panelMeter.FObjController.FObjConfigurationData.FObjPtimeData.FObjPtimeRecord[records].RTimeValue % 60;
                item.SubItems.Add(occMin.ToString() + " mins " + occSec.ToString() + " secs");
            }
        }

        /// <summary>
        /// Return the event code
        /// </summary>
        /// <param name="AEventName"></param>
        /// <returns></returns>
        internal int GetEventCode(string AEventName)
        {
            // The event code is found by matching the record's event name against FParameterName;
            // if names repeat, the first match wins.
            var CollectionOfEvents = from row in this._panelMeter.FObjController.FObjConfigurationData.FObjPtimeData.FObjListPtimeEvts.Where(row => row.FParameterName == AEventName).AsEnumerable()
                                     select row.FParameterCode;
            // If no name matches, FirstOrDefault returns the default value of the code type, so
            // such records never take the code-31 branch in the callers.
            return CollectionOfEvents.FirstOrDefault();
        }

        /// <summary>
        /// Setup Values
        /// </summary>
        private void SetUpValues()
        {
            // Marks the section as configured whenever the values are shown, including after a
            // successful read.
            this._panelMeter.FObjController.FObjConfigurationData.FObjPtimeData.FObjSectionInfo.FIsConfigured = true;
         
            int occMin = 0;
            int occSec = 0;
            // This only rewrites the existing rows and never adds any, so the number of records
            // must not have changed since SetUpControls ran.
            for (int records = 0; records < this.lvPtimeList.Items.Count; records++)
            {
                // Setting Checked raises ItemCheck, which writes FIsSelected back to the same
                // value and also colours the row gray or white.
                this.lvPtimeList.Items[records].Checked = this._panelMeter.FObjController.FObjConfigurationData.FObjPtimeData.FObjPtimeRecord[records].FIsSelected;
                this.lvPtimeList.Items[records].SubItems[2].Text = this._panelMeter.FObjController.FObjConfigurationData.FObjPtimeData.FObjPtimeRecord[records].FPtimetypeinfo;
                occMin = this._panelMeter.FObjController.FObjConfigurationData.FObjPtimeData.FObjPtimeRecord[records].PTimeValue / 60;
                occSec = this._panelMeter.FObjController.FObjConfigurationData.FObjPtimeData.FObjPtimeRecord[records].PTimeValue % 60;
                this.lvPtimeList.Items[records].SubItems[3].Text = occMin.ToString() + " mins " + occSec.ToString() + " secs ";
                occMin = this._panelMeter.FObjController.FObjConfigurationData.FObjPtimeData.FObjPtimeRecord[records].RTimeValue / 60;
                occSec = this._panelMeter.FObjController.FObjConfigurationData.FObjPtimeData.FObjPtimeRecord[records].RTimeValue % 60;
                // For the event whose code is 31, the restoration column shows fixed text instead
                // of the RTimeValue computed just above.
                if (GetEventCode(_panelMeter.FObjController.FObjConfigurationData.FObjPtimeData.FObjPtimeRecord[records].FPtimeEvtName) == 31)
                {
                    this.lvPtimeList.Items[records].SubItems[4].Text = "On Power Resume";
                }
                else
                {
                    this.lvPtimeList.Items[records].SubItems[4].Text = occMin.ToString() + " mins " + occSec.ToString() + " secs ";
                }
            }
        }

        /// <summary>
        /// To Update the selected Rows
        /// </summary>
        /// <param name="sender">the object that perform the action</param>
        /// <param name="e">Click event of the menu</param>
        private void updateRowsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // This acts on the highlighted rows, not the checked ones, and also checks each of
            // them. It is shared by the context menu item and the Update Rows button.
            foreach (ListViewItem item in this.lvPtimeList.SelectedItems)
            {
                if (item != null)
                {
                    // Checking the row raises ItemCheck, which already sets FIsSelected and the
                    // gray colour; the next two lines set the same state directly.
                    item.Checked = true;
                    item.BackColor = Color.LightGray;
                    this._panelMeter.FObjController.FObjConfigurationData.FObjPtimeData.FObjPtimeRecord[item.Index].FIsSelected = true ;
                    item.SubItems[2].Text = this.cmbPtimeType.Text;
                    this._panelMeter.FObjController.FObjConfigurationData.FObjPtimeData.FObjPtimeRecord[item.Index].FPtimetypeinfo = this.cmbPtimeType.Text;
                    // Set Persistence time
                    item.SubItems[3].Text = this.CmbxPtimeOCC.Text;
                    // The column shows the combo's display text, while the record stores the
                    // seconds carried in ComboItem.m_Value.
                    this._panelMeter.FObjController.FObjConfigurationData.FObjPtimeData.FObjPtimeRecord[item.Index].PTimeValue = (this.CmbxPtimeOCC.SelectedItem as ComboItem).m_Value;
                    // Set restoration time 
                    if (GetEventCode(_panelMeter.FObjController.FObjConfigurationData.FObjPtimeData.FObjPtimeRecord[item.Index].FPtimeEvtName) != 31)
                    {
                        item.SubItems[4].Text = this.CmbxRtimeOcc.Text;
                        this._panelMeter.FObjController.FObjConfigurationData.FObjPtimeData.FObjPtimeRecord[item.Index].RTimeValue = (this.CmbxRtimeOcc.SelectedItem as ComboItem).m_Value;
                    }
                    else
                    {
                        item.SubItems[4].Text = "On Power Resume";
                        this._panelMeter.FObjController.FObjConfigurationData.FObjPtimeData.FObjPtimeRecord[item.Index].RTimeValue = this._panelMeter.FObjController.FObjConfigurationData.FObjPtimeData.FObjPtimeRecord[item.Index].PTimeValue;
                    }

                }
            }
        }  

        /// <summary>
        /// Handling the table check box selection
        /// </summary>
        /// <param name="sender">the object that perform the action</param>
        /// <param name="e">Click event of the menu</param>
        private void lvPtimeList_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck fires before the check state changes, so the new state must be read from
            // e.NewValue rather than from the item.
            this._panelMeter.FObjController.FObjConfigurationData.FObjPtimeData.FObjPtimeRecord[e.Index].FIsSelected = (e.NewValue == CheckState.Checked);
            if (this._panelMeter.FObjController.FObjConfigurationData.FObjPtimeData.FObjPtimeRecord[e.Index].FIsSelected == true)
                this.lvPtimeList.Items[e.Index].BackColor = Color.LightGray;
            else
                this.lvPtimeList.Items[e.Index].BackColor = Color.White;
        }

        //// Call Back delegate
        #region Set METER

        /// <summary>
        /// Call back for Set Meter Method
        /// </summary>
        /// <param name="ar">Async Result</param>
        public void SetConfigurationCallBack(IAsyncResult ar)
        {
            // Runs on a worker thread. EndInvoke returns the int status from SetConfigurationData,
            // and it is copied to the field because SetFailureStatus reads FStatusCode from there.
            int FStatusCode = _SetConfigurationDelegate.EndInvoke(ar);
            this.FStatusCode = FStatusCode;
            //To update Status
            if (FStatusCode == 0)
            {
                this.UpdateProgressFormDelegate = new UpdateProgressForm(this.SetSuccessStatus);
            }
            else
            {
                this.UpdateProgressFormDelegate = new UpdateProgressForm(this.SetFailureStatus);
            }
            //To Pass Error or OK
            Invoke(UpdateProgressFormDelegate, 36);
            // After the dialog has been updated, the meter status details and the progress status
            // shown by the host are refreshed with the returned code.
            this.UpdateMeterStatusDetailPlugIn(_panelMeter.FObjController.ReturnMeterStatusDetails(_panelMeter.FObjController.FObjConfigurationData, false, false, ""));
            this.UpdateProgressStatusPlugIn(FStatusCode);
        }
        #endregion Set METER

        /// <summary>
        /// Creates a new status form, fills in the texts that ZalviLin gives for the operation
        /// code, and shows it modally. It blocks until SetSuccessStatus closes it or the user
        /// presses OK.
        /// </summary>
        public void SetUpProgress(int OpnCode)
        {
            string strOpnMsg = "";
            string strStatusMsg = "";
            string strResult = "";
            frmStatus = new ConnectionStatusForm();
            ZalviLin.OperationTypeDescription.SetUpProgress(OpnCode, ref strOpnMsg,
                                                     ref strStatusMsg, ref strResult);
            // When the event-enable section is not supported, the operation text is replaced by
            // OnlineOperationnDes, which the click handlers set.
            if (!_panelMeter.FObjController.FObjConfigurationData.FObjEventEnable.FObjSectionInfo.FIsSupported)
            {
                strOpnMsg = OnlineOperationnDes;
            }
            frmStatus.SetOperationMessage(strOpnMsg);
            frmStatus.SetStatusMessage(strStatusMsg);
            frmStatus.SetResultMessage(strResult);
            frmStatus.ShowDialog();
        }

        /// <summary>
        /// Updates the form that SetUpProgress is showing. Setting DialogResult on a modal form
        /// closes it, so success dismisses the dialog without user action.
        /// </summary>
        public void SetSuccessStatus(int OpnCode)
        {
            string strOpnMsg = "";
            string strStatusMsg = "";
            string strResult = "";
            ZalviLin.OperationTypeDescription.SetUpSuccess(OpnCode, ref strOpnMsg,
                                       ref strStatusMsg, ref strResult);
            if (!_panelMeter.FObjController.FObjConfigurationData.FObjEventEnable.FObjSectionInfo.FIsSupported)
            {
                strOpnMsg = OnlineOperationnDes;
            }
            frmStatus.SetOperationMessage(strOpnMsg);
            frmStatus.SetStatusMessage(strStatusMsg);
            frmStatus.SetResultMessage(strResult);
            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;
            frmStatus.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// The status text comes from the FStatusCode field, which the caller must set first. This
        /// method does not show the form itself.
        /// </summary>
        public void SetFailureStatus(int Opncode)
        {
            string strOpnMsg = "";
            string strStatusMsg = "";
            string strResult = "";
            ZalviLin.OperationTypeDescription.SetUpFailure(Opncode, ref strOpnMsg,
                                           ref strStatusMsg, ref strResult);
            if (!_panelMeter.FObjController.FObjConfigurationData.FObjEventEnable.FObjSectionInfo.FIsSupported)
            {
                strOpnMsg = OnlineOperationnDes;
            }
            frmStatus.SetOperationMessage(strOpnMsg);
            strStatusMsg = ZalviLin.StatusMessageDescription.GetStatusMessages(FStatusCode);
            frmStatus.SetStatusMessage(strStatusMsg);
            frmStatus.SetResultMessage(strResult);
            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;
        }

        /// <summary>
        /// Used when CheckComport fails. It always reports status 17 and, unlike SetFailureStatus,
        /// creates and shows its own modal form.
        /// </summary>
        public void CommsBusyState(int Opncode)
        {
            string strOpnMsg = "";
            string strStatusMsg = "";
            string strResult = "";
            frmStatus = new ConnectionStatusForm();
            ZalviLin.OperationTypeDescription.SetUpFailure(Opncode, ref strOpnMsg,
                                           ref strStatusMsg, ref strResult);
            frmStatus.SetOperationMessage(strOpnMsg);
            strStatusMsg = ZalviLin.StatusMessageDescription.GetStatusMessages(17);
            frmStatus.SetStatusMessage(strStatusMsg);
            frmStatus.SetResultMessage(strResult);
            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;
            frmStatus.ShowDialog();
        }


        /// <summary>
        /// Call back for Get Meter method
        /// </summary>
        /// <param name="ar">Async result</param>
        public void ReadConfigurationCallBack(IAsyncResult ar)
        {
            // This is the read counterpart of SetConfigurationCallBack and uses operation code 37.
            int FStatusCode = 0;
            FStatusCode = this._GetConfigurationDelegate.EndInvoke(ar);
            this.FStatusCode = FStatusCode;
            //To update Status
            if (FStatusCode == 0)
            {
                this.UpdateProgressFormDelegate = new UpdateProgressForm(this.SetSuccessStatus);
                Invoke(UpdateProgressFormDelegate, 37);
                // The list is refreshed only on success, and through Invoke, because it is a UI
                // control and this callback runs on a worker thread.
                this.Invoke(new UpdateHandler(this.SetUpValues));
            }
            else
            {
                this.UpdateProgressFormDelegate = new UpdateProgressForm(this.SetFailureStatus);
                Invoke(UpdateProgressFormDelegate, 37);
            }
            this.UpdateMeterStatusDetailPlugIn(this._panelMeter.FObjController.ReturnMeterStatusDetails(this._panelMeter.FObjController.FObjConfigurationData, false, false, ""));
            this.UpdateProgressStatusPlugIn(FStatusCode);
        }

        /// <summary>
        /// apply Button event handler
        /// </summary>
        /// <param name="sender"> sender object</param>
        /// <param name="e">sender object</param>
        private void applyBtn_Click_1(object sender, EventArgs e)
        {
            // Passes -1 to the host's progress status before a new operation starts, the same
            // value used when the frame becomes visible.
            this.UpdateProgressStatusPlugIn(-1);
            // OnlineOperationnDes is only used by the status methods when the event-enable section
            // is not supported, and then it replaces the operation text given by ZalviLin.
            if (!_panelMeter.FObjController.FObjConfigurationData.FObjEventEnable.FObjSectionInfo.FIsSupported)
            {
                OnlineOperationnDes = "Set Event Persistence time parameters";

            }
            // The checks run in this order: port availability, access-level support, then section
            // status for section 16. Each failure shows a dialog without contacting the meter for
            // the write.
            if (!this._panelMeter.FObjController.CheckComport())
            {
                this.CommsBusyState(36);
            }
            else if (this._panelMeter.FObjController.IsConfigurationSupportedForAccessLevel(3, false) == false)
            {
                // FStatusCode is set before SetFailureStatus because that method reads it for the
                // status text. ShowDialog is called here because SetFailureStatus does not show
                // the form.
                this.FStatusCode = 18;
                this.SetFailureStatus(36);
                frmStatus.ShowDialog();
            }
            else if (this._panelMeter.FObjController.SectionStatusBeforeApplyingTar(16) == true)
            {
                // The worker starts before the modal form opens. Its callback's Invoke is queued
                // to the UI thread and runs only once ShowDialog pumps messages, by which time
                // SetUpProgress has already replaced frmStatus.
                _SetConfigurationDelegate = new ConfigurationDelegate(this._panelMeter.FObjController.SetConfigurationData);
                this._SetConfigurationDelegate.BeginInvoke(16, new AsyncCallback(this.SetConfigurationCallBack), null);

                UpdateProgressFormDelegate = new UpdateProgressForm(this.SetUpProgress);
                // Invoke from the UI thread runs SetUpProgress directly; the (object) cast passes
                // 36 as the delegate's single argument.
                Invoke(UpdateProgressFormDelegate, (object)36);
            }
            else
            {
                this.FStatusCode = 19;
                SetFailureStatus(36);
                frmStatus.ShowDialog();
            }
        }

        /// <summary>
        /// Readbutton event handler
        /// </summary>
        /// <param name="sender"> sender object</param>
        /// <param name="e">sender object</param>
        private void readBtn_Click_1(object sender, EventArgs e)
        {
            this.UpdateProgressStatusPlugIn(-1);

            // Unlike the apply path, reading skips the access-level and section-status checks.
            if (!this._panelMeter.FObjController.CheckComport())
            {
                this.CommsBusyState(37);
            }
            else
            {
                if (!_panelMeter.FObjController.FObjConfigurationData.FObjEventEnable.FObjSectionInfo.FIsSupported)
                {
                    OnlineOperationnDes = "Get Event Persistence time parameters";
                    
                }
                this._GetConfigurationDelegate = new ConfigurationDelegate(this._panelMeter.FObjController.GetConfigurationData);
                // Reads the same section 16 that Apply writes; ReadConfigurationCallBack handles
                // the result.
                this._GetConfigurationDelegate.BeginInvoke(16, new AsyncCallback(this.ReadConfigurationCallBack), null);

                UpdateProgressFormDelegate = new UpdateProgressForm(this.SetUpProgress);
                Invoke(UpdateProgressFormDelegate, (object)37);
            }
        }

        /// <summary>
        /// Set Default status Message
        /// </summary>
        /// <param name="Aflag"> flag to set the style</param>
        internal void SetStatusMessage(bool Aflag)
        {
            // A value of true only turns the text red and leaves the current text in place; false
            // restores the green default information text.
            this.FdgLblErrorMsg.FadingEnabled = false;
            if (Aflag == true)
            {
                this.FdgLblErrorMsg.ForeColor = Color.Red;
            }
            else
            {
                this.FdgLblErrorMsg.ForeColor = Color.Green;
                this.FdgLblErrorMsg.Text = Rx_PTime.RS_PtimeInfo;
            }
        }

        /// <summary>
        /// Set visibility
        /// </summary>
        /// <param name="sender">the object that perform the action</param>
        /// <param name="e">Click event of the menu</param>
        private void PTimeFrame_VisibleChanged(object sender, EventArgs e)
        {
            // The rows are refreshed once, and only when the section has been visited and the
            // logical-get flag is set; the flag is cleared so the next visibility change does not
            // refresh again.
            if (_panelMeter.FObjController.FObjConfigurationData.FObjPtimeData.FObjSectionInfo.FIsVisited == true
                 && _panelMeter.FObjController.FObjConfigurationData.FObjPtimeData.FObjSectionInfo.FIsLogicalGetFlag == true)
            {
                _panelMeter.FObjController.FObjConfigurationData.FObjPtimeData.FObjSectionInfo.FIsLogicalGetFlag = false;
                this.SetUpValues();
            }
            // VisibleChanged also fires when the frame is hidden, so the host status is updated
            // only when it becomes visible.
            if (this.Visible == true)
            {
                this.UpdateProgressStatusPlugIn(-1);
                this.UpdateMeterStatusDetailPlugIn(_panelMeter.FObjController.ReturnMeterStatusDetails(
                _panelMeter.FObjController.FObjConfigurationData, false, false, ""));
            }
        }

        /// <summary>
        /// Status photo mouse hover
        /// </summary>
        /// <param name="sender"> sender object</param>
        /// <param name="e">sender object</param>
        private void p(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Statusbar mouse hover
        /// </summary>
        /// <param name="sender"> sender object</param>
        /// <param name="e">sender object</param>
        private void pnlStatusMsg_MouseHover(object sender, EventArgs e)
        {
        }

        private void comboBox3_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Creates a new HelpForm on every click, fills it with the frame caption and the help text
        /// from the resources, and shows it modally.
        /// </summary>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            this.frmHelp = new HelpForm();
            this.frmHelp.SetTitle(this.Caption);
            this.frmHelp.SetDescription(Rx_PTime.RS_HELP_DESCRIPTION);
            this.frmHelp.FButtonOK.Enabled = true;
            this.frmHelp.ShowDialog();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed</param>
        protected override void Dispose(bool disposing)
        {
            // Disposing components releases the context menu, fading label and tooltip created
            // with that container.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Besides the layout, this wires the handlers the logic depends on: ItemCheck on the list,
        /// the shared Update Rows handler for both the button and the menu item, the Apply and Read
        /// clicks, and Load and VisibleChanged. Controls docked to the top stack in reverse order
        /// of adding.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PTimeFrame));
            this.pnlPtimeHolder = new Panel();
            this.lblPtimeInfoMsg = new Label();
            this.GrpBxPtimeList = new GroupBox();
            this.lvPtimeList = new ListView();
            this.colSaveEvt = new ColumnHeader();
            this.colEventName = new ColumnHeader();
            this.colPtimeEventType = new ColumnHeader();
            this.colOccPtime = new ColumnHeader();
            this.colOccRtime = new ColumnHeader();
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.updateRowsToolStripMenuItem = new ToolStripMenuItem();
            this.GrpbxBtnHolder = new GroupBox();
            this.btnUpdtData = new Button();
            this.GrpBxPtimeUpdtData = new GroupBox();
            this.pnlRtimeOcc = new Panel();
            this.CmbxRtimeOcc = new ComboBox();
            this.lblRTimeOcc = new Label();
            this.pnlPtimeOcc = new Panel();
            this.CmbxPtimeOCC = new ComboBox();
            this.lblPtimeOcc = new Label();
            this.pnlPTimeType = new Panel();
            this.cmbPtimeType = new ComboBox();
            this.lblPtimeType = new Label();
            this.pnlStatusMsg = new Panel();
            this.btnHelp = new Button();
            this.FdgLblErrorMsg = new Evnevio.Components.Common.FadingLabel(this.components);
            this.toolTipPTime = new ToolTip(this.components);
            this.bottomPanel.SuspendLayout();
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.pnlPtimeHolder.SuspendLayout();
            this.GrpBxPtimeList.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.GrpbxBtnHolder.SuspendLayout();
            this.GrpBxPtimeUpdtData.SuspendLayout();
            this.pnlRtimeOcc.SuspendLayout();
            this.pnlPtimeOcc.SuspendLayout();
            this.pnlPTimeType.SuspendLayout();
            this.pnlStatusMsg.SuspendLayout();
            this.SuspendLayout();
            // 
            // applyBtn
            // 
            this.applyBtn.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            this.applyBtn.Dock = DockStyle.Right;
            this.applyBtn.Enabled = true;
            this.applyBtn.Font = new Font("Arial", 8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.applyBtn.Location = new Point(1130, 0);
            this.applyBtn.Size = new Size(84, 28);
            this.applyBtn.Click += new EventHandler(this.applyBtn_Click_1);
            // 
            // bottomPanel
            // 
            this.bottomPanel.Location = new Point(0, 904);
            this.bottomPanel.MinimumSize = new Size(2, 30);
            this.bottomPanel.Size = new Size(1216, 30);
            // 
            // readBtn
            // 
            this.readBtn.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            this.readBtn.Dock = DockStyle.Right;
            this.readBtn.Font = new Font("Arial", 8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.readBtn.Location = new Point(1006, 0);
            this.readBtn.Size = new Size(124, 28);
            this.readBtn.Click += new EventHandler(this.readBtn_Click_1);
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.pnlPtimeHolder);
            // 
            // pnlPtimeHolder
            // 
            this.pnlPtimeHolder.Controls.Add(this.lblPtimeInfoMsg);
            this.pnlPtimeHolder.Controls.Add(this.GrpBxPtimeList);
            this.pnlPtimeHolder.Controls.Add(this.GrpbxBtnHolder);
            this.pnlPtimeHolder.Controls.Add(this.GrpBxPtimeUpdtData);
            this.pnlPtimeHolder.Controls.Add(this.pnlStatusMsg);
            this.pnlPtimeHolder.Dock = DockStyle.Top;
            this.pnlPtimeHolder.Font = new Font("Arial", 8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.pnlPtimeHolder.Location = new Point(0, 0);
            this.pnlPtimeHolder.Name = "pnlPtimeHolder";
            this.pnlPtimeHolder.Size = new Size(1216, 569);
            this.pnlPtimeHolder.TabIndex = 0;
            // 
            // lblPtimeInfoMsg
            // 
            this.lblPtimeInfoMsg.AutoSize = true;
            this.lblPtimeInfoMsg.BorderStyle = BorderStyle.FixedSingle;
            this.lblPtimeInfoMsg.Dock = DockStyle.Top;
            this.lblPtimeInfoMsg.Font = new Font("Arial", 8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblPtimeInfoMsg.ForeColor = Color.Black;
            this.lblPtimeInfoMsg.Location = new Point(0, 460);
            this.lblPtimeInfoMsg.Name = "lblPtimeInfoMsg";
            this.lblPtimeInfoMsg.Size = new Size(402, 16);
            this.lblPtimeInfoMsg.TabIndex = 6;
            this.lblPtimeInfoMsg.Text = "Note - Event Persistence time will only be effective for configured events in meter";
            // 
            // GrpBxPtimeList
            // 
            this.GrpBxPtimeList.Controls.Add(this.lvPtimeList);
            this.GrpBxPtimeList.Dock = DockStyle.Top;
            this.GrpBxPtimeList.ForeColor = Color.Red;
            this.GrpBxPtimeList.Location = new Point(0, 174);
            this.GrpBxPtimeList.Name = "GrpBxPtimeList";
            this.GrpBxPtimeList.Padding = new Padding(6, 0, 6, 12);
            this.GrpBxPtimeList.Size = new Size(1216, 286);
            this.GrpBxPtimeList.TabIndex = 5;
            this.GrpBxPtimeList.TabStop = false;
            // 
            // lvPtimeList
            // 
            this.lvPtimeList.CheckBoxes = true;
            this.lvPtimeList.Columns.AddRange(new ColumnHeader[] {
            this.colSaveEvt,
            this.colEventName,
            this.colPtimeEventType,
            this.colOccPtime,
            this.colOccRtime});
            this.lvPtimeList.ContextMenuStrip = this.contextMenuStrip1;
            this.lvPtimeList.Dock = DockStyle.Top;
            this.lvPtimeList.FullRowSelect = true;
            this.lvPtimeList.GridLines = true;
            this.lvPtimeList.Location = new Point(6, 13);
            this.lvPtimeList.Name = "lvPtimeList";
            this.lvPtimeList.Size = new Size(1204, 265);
            this.lvPtimeList.TabIndex = 1;
            this.lvPtimeList.UseCompatibleStateImageBehavior = false;
            this.lvPtimeList.View = View.Details;
            this.lvPtimeList.ItemCheck += new ItemCheckEventHandler(this.lvPtimeList_ItemCheck);
            // 
            // colSaveEvt
            // 
            this.colSaveEvt.Text = "Save";
            this.colSaveEvt.Width = 42;
            // 
            // colEventName
            // 
            this.colEventName.Text = "Selected Condition";
            this.colEventName.Width = 200;
            // 
            // colPtimeEventType
            // 
            this.colPtimeEventType.Text = "Event type";
            this.colPtimeEventType.Width = 115;
            // 
            // colOccPtime
            // 
            this.colOccPtime.Text = "Persistence time for occurrence";
            this.colOccPtime.Width = 177;
            // 
            // colOccRtime
            // 
            this.colOccRtime.Text = "Persistence time for restoration";
            this.colOccRtime.Width = 172;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
            this.updateRowsToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new Size(202, 26);
            // 
            // updateRowsToolStripMenuItem
            // 
            this.updateRowsToolStripMenuItem.Name = "updateRowsToolStripMenuItem";
            this.updateRowsToolStripMenuItem.Size = new Size(201, 22);
            this.updateRowsToolStripMenuItem.Text = "Update selected rows...";
            this.updateRowsToolStripMenuItem.Click += new EventHandler(this.updateRowsToolStripMenuItem_Click);
            // 
            // GrpbxBtnHolder
            // 
            this.GrpbxBtnHolder.Controls.Add(this.btnUpdtData);
            this.GrpbxBtnHolder.Dock = DockStyle.Top;
            this.GrpbxBtnHolder.Location = new Point(0, 134);
            this.GrpbxBtnHolder.Name = "GrpbxBtnHolder";
            this.GrpbxBtnHolder.Size = new Size(1216, 40);
            this.GrpbxBtnHolder.TabIndex = 4;
            this.GrpbxBtnHolder.TabStop = false;
            // 
            // btnUpdtData
            // 
            this.btnUpdtData.Location = new Point(2, 9);
            this.btnUpdtData.Name = "btnUpdtData";
            this.btnUpdtData.Size = new Size(92, 30);
            this.btnUpdtData.TabIndex = 3;
            this.btnUpdtData.Text = "&Update Rows";
            this.btnUpdtData.UseVisualStyleBackColor = true;
            this.btnUpdtData.Click += new EventHandler(this.updateRowsToolStripMenuItem_Click);
            // 
            // GrpBxPtimeUpdtData
            // 
            this.GrpBxPtimeUpdtData.Controls.Add(this.pnlRtimeOcc);
            this.GrpBxPtimeUpdtData.Controls.Add(this.pnlPtimeOcc);
            this.GrpBxPtimeUpdtData.Controls.Add(this.pnlPTimeType);
            this.GrpBxPtimeUpdtData.Dock = DockStyle.Top;
            this.GrpBxPtimeUpdtData.Location = new Point(0, 23);
            this.GrpBxPtimeUpdtData.Name = "GrpBxPtimeUpdtData";
            this.GrpBxPtimeUpdtData.Size = new Size(1216, 111);
            this.GrpBxPtimeUpdtData.TabIndex = 3;
            this.GrpBxPtimeUpdtData.TabStop = false;
            // 
            // pnlRtimeOcc
            // 
            this.pnlRtimeOcc.Controls.Add(this.CmbxRtimeOcc);
            this.pnlRtimeOcc.Controls.Add(this.lblRTimeOcc);
            this.pnlRtimeOcc.Dock = DockStyle.Top;
            this.pnlRtimeOcc.Location = new Point(3, 76);
            this.pnlRtimeOcc.Name = "pnlRtimeOcc";
            this.pnlRtimeOcc.Size = new Size(1210, 30);
            this.pnlRtimeOcc.TabIndex = 2;
            // 
            // CmbxRtimeOcc
            // 
            this.CmbxRtimeOcc.DropDownStyle = ComboBoxStyle.DropDownList;
            this.CmbxRtimeOcc.FormattingEnabled = true;
            this.CmbxRtimeOcc.Location = new Point(180, 4);
            this.CmbxRtimeOcc.Name = "CmbxRtimeOcc";
            this.CmbxRtimeOcc.Size = new Size(151, 22);
            this.CmbxRtimeOcc.TabIndex = 3;
            // 
            // lblRTimeOcc
            // 
            this.lblRTimeOcc.AutoSize = true;
            this.lblRTimeOcc.Location = new Point(3, 8);
            this.lblRTimeOcc.Name = "lblRTimeOcc";
            this.lblRTimeOcc.Size = new Size(35, 14);
            this.lblRTimeOcc.TabIndex = 1;
            this.lblRTimeOcc.Text = "label6";
            // 
            // pnlPtimeOcc
            // 
            this.pnlPtimeOcc.Controls.Add(this.CmbxPtimeOCC);
            this.pnlPtimeOcc.Controls.Add(this.lblPtimeOcc);
            this.pnlPtimeOcc.Dock = DockStyle.Top;
            this.pnlPtimeOcc.Location = new Point(3, 46);
            this.pnlPtimeOcc.Name = "pnlPtimeOcc";
            this.pnlPtimeOcc.Size = new Size(1210, 30);
            this.pnlPtimeOcc.TabIndex = 1;
            // 
            // CmbxPtimeOCC
            // 
            this.CmbxPtimeOCC.DropDownStyle = ComboBoxStyle.DropDownList;
            this.CmbxPtimeOCC.FormattingEnabled = true;
            this.CmbxPtimeOCC.Location = new Point(180, 4);
            this.CmbxPtimeOCC.Name = "CmbxPtimeOCC";
            this.CmbxPtimeOCC.Size = new Size(151, 22);
            this.CmbxPtimeOCC.TabIndex = 2;
            // 
            // lblPtimeOcc
            // 
            this.lblPtimeOcc.AutoSize = true;
            this.lblPtimeOcc.Location = new Point(3, 8);
            this.lblPtimeOcc.Name = "lblPtimeOcc";
            this.lblPtimeOcc.Size = new Size(35, 14);
            this.lblPtimeOcc.TabIndex = 1;
            this.lblPtimeOcc.Text = "label5";
            // 
            // pnlPTimeType
            // 
            this.pnlPTimeType.Controls.Add(this.cmbPtimeType);
            this.pnlPTimeType.Controls.Add(this.lblPtimeType);
            this.pnlPTimeType.Dock = DockStyle.Top;
            this.pnlPTimeType.Location = new Point(3, 16);
            this.pnlPTimeType.Name = "pnlPTimeType";
            this.pnlPTimeType.Size = new Size(1210, 30);
            this.pnlPTimeType.TabIndex = 0;
            // 
            // cmbPtimeType
            // 
            this.cmbPtimeType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbPtimeType.FormattingEnabled = true;
            this.cmbPtimeType.Location = new Point(180, 4);
            this.cmbPtimeType.Name = "cmbPtimeType";
            this.cmbPtimeType.Size = new Size(151, 22);
            this.cmbPtimeType.TabIndex = 1;
            // 
            // lblPtimeType
            // 
            this.lblPtimeType.AutoSize = true;
            this.lblPtimeType.Location = new Point(3, 8);
            this.lblPtimeType.Name = "lblPtimeType";
            this.lblPtimeType.Size = new Size(35, 14);
            this.lblPtimeType.TabIndex = 0;
            this.lblPtimeType.Text = "label4";
            // 
            // pnlStatusMsg
            // 
            this.pnlStatusMsg.BorderStyle = BorderStyle.FixedSingle;
            this.pnlStatusMsg.Controls.Add(this.btnHelp);
            this.pnlStatusMsg.Controls.Add(this.FdgLblErrorMsg);
            this.pnlStatusMsg.Dock = DockStyle.Top;
            this.pnlStatusMsg.Location = new Point(0, 0);
            this.pnlStatusMsg.Name = "pnlStatusMsg";
            this.pnlStatusMsg.Size = new Size(1216, 23);
            this.pnlStatusMsg.TabIndex = 0;
            this.pnlStatusMsg.MouseHover += new EventHandler(this.pnlStatusMsg_MouseHover);
            // 
            // btnHelp
            // 
            this.btnHelp.BackColor = Color.Transparent;
            this.btnHelp.CausesValidation = false;
            this.btnHelp.Cursor = Cursors.Hand;
            this.btnHelp.Dock = DockStyle.Right;
            this.btnHelp.FlatAppearance.BorderSize = 0;
            this.btnHelp.FlatAppearance.MouseDownBackColor = SystemColors.Control;
            this.btnHelp.FlatAppearance.MouseOverBackColor = SystemColors.Control;
            this.btnHelp.FlatStyle = FlatStyle.Flat;
            this.btnHelp.Image = IxraRen.Properties.Resources.Apps_help_icon;
            this.btnHelp.Location = new Point(1186, 0);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new Size(28, 21);
            this.btnHelp.TabIndex = 2;
            this.toolTipPTime.SetToolTip(this.btnHelp, "Need help?");
            this.btnHelp.UseVisualStyleBackColor = false;
            this.btnHelp.Click += new EventHandler(this.btnHelp_Click);
            // 
            // FdgLblErrorMsg
            // 
            this.FdgLblErrorMsg.AutoSize = true;
            this.FdgLblErrorMsg.BackColor = Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.FdgLblErrorMsg.ChangeRate = 5;
            this.FdgLblErrorMsg.FadingEnabled = false;
            this.FdgLblErrorMsg.Font = new Font("Arial", 8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.FdgLblErrorMsg.HeightAutoResize = false;
            this.FdgLblErrorMsg.Interval = 16;
            this.FdgLblErrorMsg.Location = new Point(3, 3);
            this.FdgLblErrorMsg.Name = "FdgLblErrorMsg";
            this.FdgLblErrorMsg.Size = new Size(77, 14);
            this.FdgLblErrorMsg.TabIndex = 0;
            this.FdgLblErrorMsg.Text = "fadingLabel1";
            this.FdgLblErrorMsg.MouseHover += new EventHandler(this.pnlStatusMsg_MouseHover);
            // 
            // toolTipPTime
            // 
            this.toolTipPTime.IsBalloon = true;
            // 
            // PTimeFrame
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Caption = "Event Persistence Time";
            this.Name = "PTimeFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = ((Image)(resources.GetObject("$this.PlugInImage")));
            this.Load += new EventHandler(this.PTimeFrame_Load);
            this.VisibleChanged += new EventHandler(this.PTimeFrame_VisibleChanged);
            this.Controls.SetChildIndex(this.contentPanel, 0);
            this.Controls.SetChildIndex(this.noConnectionPnl, 0);
            this.Controls.SetChildIndex(this.bottomPanel, 0);
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.pnlPtimeHolder.ResumeLayout(false);
            this.pnlPtimeHolder.PerformLayout();
            this.GrpBxPtimeList.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.GrpbxBtnHolder.ResumeLayout(false);
            this.GrpBxPtimeUpdtData.ResumeLayout(false);
            this.pnlRtimeOcc.ResumeLayout(false);
            this.pnlRtimeOcc.PerformLayout();
            this.pnlPtimeOcc.ResumeLayout(false);
            this.pnlPtimeOcc.PerformLayout();
            this.pnlPTimeType.ResumeLayout(false);
            this.pnlPTimeType.PerformLayout();
            this.pnlStatusMsg.ResumeLayout(false);
            this.pnlStatusMsg.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Delegate for reading or writing a configuration section
        /// </summary>
        /// <param name="ASectionNo">section number</param>
        /// <returns>status code</returns>
        private delegate int ConfigurationDelegate(int ASectionNo);

        /// <summary>
        /// Delegate for refreshing the values on the UI thread
        /// </summary>
        private delegate void UpdateHandler();

        /// <summary>
        /// Delegate for updating the progress form
        /// </summary>
        /// <param name="OpnCode">operation code</param>
        private delegate void UpdateProgressForm(int OpnCode);
    }
}
