/*
 * Lets the user read a meter's event logs into a sortable list and export them to PDF. On load,
 * setupGUI fills the log combo with an "all events" entry (ID 0) followed by the OBIS readings
 * whose SessionID is 4. Each time the frame becomes visible, it starts a read through
 * btnRead_Click. The read runs on a worker thread, and ReadProfileCallBack marshals the result
 * back to the UI: SetupValues fills the list on success, and SetFailureStatus shows a dialog
 * otherwise. The callback stores the read's status code in FStatusCode, and SetFailureStatus turns
 * that code into the error text, so the two must run in that order.
 */
using JalnoDor;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ESL.Hawk;
using IxraRen.Forms;
using VelriNex;
using Spark.Extensions;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Reflection.Emit;
using System.Globalization;
using System.Windows;
using System.Resources;
using IxraRen;

namespace IxraRen.Frames.Reading
{
    public partial class EventReadingFrame : BaseReadingFrame
    {
        #region Private Variables

        /// <summary>
        /// Meter panel taken from the constructor argument; every read, export and status query
        /// goes through its FObjController.
        /// </summary>
        private PanelMeter _panelMeter;
        /// <summary>
        /// Status code of the last completed read, written by ReadProfileCallBack and read by
        /// SetFailureStatus; it stays -1 until a read finishes.
        /// </summary>
        private int FStatusCode = -1;
        private UpdateProgressForm UpdateProgressFormDelegate;
        /// <summary>
        /// Kept in a field so that ReadProfileCallBack can call EndInvoke on the same delegate
        /// instance that began the read.
        /// </summary>
        private ReadProfileDelegate _readProfileDataDelegate;
        /// <summary>
        /// Status dialog created in setupGUI, replaced by CommsBusyState each time the port is
        /// busy, and reused as it stands by SetFailureStatus.
        /// </summary>
        private ConnectionStatusForm frmStatus;
        private ReadPrintDelegate _readPrintDataDelegate;
        /// <summary>
        /// Resource manager for this frame's own type, used for localized strings such as
        /// "ReadEvents", "MsgNoEvent", "AllEventsLog" and "FileExportMessage".
        /// </summary>
        private System.Resources.ResourceManager resources;

        #endregion

        #region Delegates

        /// <summary>
        /// Signature matching the controller's PrintDLMSReadingData, which btnSave_Click binds to
        /// it.
        /// </summary>
        private delegate int ReadPrintDelegate(string AFileName, bool OpenIt, int sessionID, bool isEnergy, int dropname);
        /// <summary>
        /// Signature matching the controller's ReadProfieData; btnRead_Click passes 0 for both
        /// entry bounds and the selected OBIS code ID.
        /// </summary>
        private delegate int ReadProfileDelegate(int sessionID, int FromEntry = 0, int ToEntry = 0, int OBISCodeID = 0);
        /// <summary>
        /// Wraps SetupValues so the worker-thread callback can run it on the UI thread through
        /// Invoke.
        /// </summary>
        private delegate void UpdateHandler();
        /// <summary>
        /// Wraps SetFailureStatus so the callback can pass the operation code through Invoke's
        /// argument array.
        /// </summary>
        private delegate void UpdateProgressForm(int OpnCode);

        #endregion

        #region Constructor

        public EventReadingFrame(PanelMeterFrame panelMeterFrame)
        {
            InitializeComponent();
            resources = new System.Resources.ResourceManager(this.GetType());
            // The constructor only stores the meter panel; setupGUI fills the controls later, from
            // the Load event.
            _panelMeter = panelMeterFrame.PanelMeter;
        }

        #endregion

        #region Page Load of Main window
        private void EventReadingFrame_Load(object sender, EventArgs e)
        {
            setupGUI();
        }
        #endregion

        #region Setting up fields,events and so on
        private void setupGUI()
        {
            try
            {
                frmStatus = new ConnectionStatusForm();
                // Splits the list width into thirds: the date column gets half a third and the
                // other two columns a full third each. A width of 600 gives 100, 200 and 200.
                int columnWidth = listViewEvents.Width / 3;

                colEventDateTime.Width = columnWidth / 2;
                colEventName.Width = columnWidth;
                colEventLogName.Width = columnWidth;

                cmbEventLog.DropDownStyle = ComboBoxStyle.DropDownList;

                List<ConfigurationData.OBISCodeReading> objListForEventLog = new List<ConfigurationData.OBISCodeReading>();
                // The synthetic first entry has OBISCodeID 0 and is the default selection, because
                // a bound DropDownList shows its first item.
                ConfigurationData.OBISCodeReading selectSession = new ConfigurationData.OBISCodeReading();
                selectSession.Description = resources.GetString("AllEventsLog");
                selectSession.OBISCodeID = 0;
                objListForEventLog.Insert(0, selectSession);

                // Only readings with SessionID 4 are offered, after the "all events" entry.
                var profileEvents = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListObisCodeReading.Where(a => a.SessionID == 4).ToList();

                objListForEventLog.AddRange(profileEvents);

                // The data source holds OBISCodeReading objects, which btnRead_Click casts
                // SelectedItem back to.
                cmbEventLog.DataSource = objListForEventLog;
                cmbEventLog.DisplayMember = "Description";
                cmbEventLog.ValueMember = "OBISCodeID";

                SetStatusMessage(false);
            }
            catch (Exception ex)
            {
                Logger.Log("EventReadingFrame", "setupGUI - On Exe: " + ex.Message);
            }
        }
        #endregion

        #region Read Event Log
        private void btnRead_Click(object sender, EventArgs e)
        {
            try
            {
                // Both buttons stay disabled while a read is running. The busy-port path and the
                // catch block re-enable them, ReadProfileCallBack re-enables Read, and Save
                // returns only through SetupValues when rows exist.
                btnRead.Enabled = false;
                btnSave.Enabled = false;
                listViewEvents.Focus();
                SetStatusMessage(false);
                // Reports -1 to the plug-in before the read starts; the callback later reports the
                // real status code.
                UpdateProgressStatusPlugIn(-1);

                if (!_panelMeter.FObjController.CheckComport())
                {
                    // When the port check fails, CommsBusyState shows a modal dialog for operation
                    // code 61 and status 17, and the buttons come back at once.
                    CommsBusyState(61);
                    btnRead.Enabled = true;
                    btnSave.Enabled = true;
                }
                else
                {
                    // The selected entry's OBISCodeID is 0 for "all events" and otherwise
                    // identifies the chosen log.
                    int OBISCodeID = System.Convert.ToInt32(((ConfigurationData.OBISCodeReading)cmbEventLog.SelectedItem).OBISCodeID.ToString());
                    this.Cursor = Cursors.WaitCursor;
                    UpdateMeterStatusDetailPlugIn(_panelMeter.FObjController.ReturnMeterStatusDetails(_panelMeter.FObjController.FObjConfigurationData, false, true, resources.GetString("ReadEvents")));
                    _readProfileDataDelegate = new ReadProfileDelegate(_panelMeter.FObjController.ReadProfieData);
                    // BeginInvoke queues the read on a thread-pool thread and returns at once.
                    // ReadProfileCallBack therefore runs off the UI thread and must marshal every
                    // control change.
                    _readProfileDataDelegate.BeginInvoke((int)ZalviLin.ReadingSessionType.EventsSession, 0, 0, OBISCodeID, ReadProfileCallBack, null);
                }
            }
            catch (Exception ex)
            {
                btnRead.Enabled = true;
                btnSave.Enabled = true;
                Logger.Log("EventReadingFrame", "btnRead_Click - On Exe: " + ex.Message);
            }
        }

        private void ReadProfileCallBack(IAsyncResult ar)
        {
            try
            {
                int statusCode = 0;
                // EndInvoke returns the read's result, and it rethrows here any exception the read
                // raised, which sends control to the catch block.
                statusCode = _readProfileDataDelegate.EndInvoke(ar);
                FStatusCode = statusCode;
                if (statusCode == 0)
                {
                    // Invoke blocks until SetupValues has finished on the UI thread, so the
                    // progress report below comes after the list is filled.
                    this.Invoke(new UpdateHandler(SetupValues));
                }
                else
                {
                    // On failure the cursor and the Read button are restored, but Save stays
                    // disabled.
                    this.Invoke(new MethodInvoker(() =>
                    {
                        this.Cursor = Cursors.Default;
                        btnRead.Enabled = true;
                    }));
                    UpdateProgressFormDelegate = new UpdateProgressForm(SetFailureStatus);
                    // Invoke waits while SetFailureStatus shows its modal dialog, so the worker
                    // thread stays here until the user closes it.
                    this.Invoke(UpdateProgressFormDelegate, new object[] { 61 });
                }
                // Runs on the worker thread with the final status code, on both the success path
                // and the failure path.
                UpdateProgressStatusPlugIn(statusCode);
            }
            catch (Exception ex)
            {
                Logger.Log("EventReadingFrame", "ReadProfileCallBack - On Exe: " + ex.Message);
                // BeginInvoke needs a window handle, so when the frame has none, the cursor and
                // button are left as they are.
                if (IsHandleCreated)
                {
                    this.BeginInvoke(new MethodInvoker(() =>
                    {
                        this.Cursor = Cursors.Default;
                        btnRead.Enabled = true;
                    }));
                }
            }
        }

        /// <summary>
        /// Fills the shared status dialog and shows it modally. The operation and result texts come
        /// from the operation code, and the error text is replaced by the message for FStatusCode,
        /// so this must run after the callback has stored that code.
        /// </summary>
        public void SetFailureStatus(int Opncode)
        {
            string strOpnStatus = "";
            string strErrorStatus = "";
            string strResultStatus = "";

            ZalviLin.OperationTypeDescription.SetUpFailure(Opncode, ref strOpnStatus, ref strErrorStatus, ref strResultStatus);
            frmStatus.SetOperationMessage(strOpnStatus);
            strErrorStatus = ZalviLin.StatusMessageDescription.GetStatusMessages(FStatusCode);
            frmStatus.SetStatusMessage(strErrorStatus);
            frmStatus.SetResultMessage(strResultStatus);
            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;
            frmStatus.ShowDialog();
        }

        /// <summary>
        /// With true it only turns the label red, so the caller sets the text first, as SetupValues
        /// does. With false it turns the label green and resets the text to the "ReadEvents"
        /// string. Fading is switched off in both cases.
        /// </summary>
        private void SetStatusMessage(bool Aflag)
        {
            fadingLabel1.FadingEnabled = false;
            if (Aflag)
            {
                fadingLabel1.ForeColor = Color.Red;
            }
            else
            {
                fadingLabel1.ForeColor = Color.Green;
                fadingLabel1.Text = resources.GetString("ReadEvents");
            }
        }

        /// <summary>
        /// Runs on the UI thread. When the controller's event list is null or empty, it shows
        /// "MsgNoEvent" in red and re-enables only Read, leaving Save disabled.
        /// </summary>
        private void SetupValues()
        {
            clearEventListView();
            if (_panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjEventDataDTOList == null || _panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjEventDataDTOList.Count == 0)
            {
                fadingLabel1.Text = resources.GetString("MsgNoEvent");
                this.SetStatusMessage(true);
                this.Cursor = Cursors.Default;
                btnRead.Enabled = true;

                return;
            }
            string eventLogDesc = _panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjEventDataDTOList[0].EventLogDescription;
            ListViewItem listViewItem;
            string ColText0 = "";
            string EventDescription;
            string EventLogDescription;
            int totalCount = 0;
            foreach (var item in _panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjEventDataDTOList)
            {
                // Entries with EventLogID 158 show milliseconds in the time column, and the others
                // show whole seconds. The column-0 comparer parses this text back into a date.
                if (item.EventLogID == 158)
                {
                    ColText0 = item.EventsDetail.EventDataTime.ToString("dd-MMM-yyyy HH:mm:ss.fff", CultureInfo.InvariantCulture);
                }
                else
                {
                    ColText0 = item.EventsDetail.EventDataTime.ToString("dd-MMM-yyyy HH:mm:ss", CultureInfo.InvariantCulture);
                }
                EventDescription = item.EventsDetail.EventDescription;
                EventLogDescription = item.EventLogDescription;

                listViewItem = new ListViewItem(ColText0);
                listViewItem.SubItems.Add(EventDescription);
                listViewItem.SubItems.Add(EventLogDescription);
                // Inserting at totalCount appends each row in the controller's list order.
                listViewEvents.Items.Insert(totalCount, listViewItem);
                totalCount++;
            }
            // Sort applies the sorter and direction set by the last column click, so a new read
            // keeps the user's chosen order.
            listViewEvents.Sort();
            // Striping is reapplied after sorting because it follows display position: rows 0, 2,
            // 4 and so on get Info, and the odd rows get Window.
            for (int layout = 0; layout < listViewEvents.Items.Count; layout++)
            {
                listViewEvents.Items[layout].BackColor = SystemColors.Window;
                if ((layout % 2) == 0)
                {
                    listViewEvents.Items[layout].BackColor = SystemColors.Info;
                }
            }
            btnRead.Enabled = true;
            // Save is enabled only when at least one row was added.
            if (listViewEvents.Items.Count > 0)
            {
                btnSave.Enabled = true;
            }
            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// Works like SetFailureStatus, but it builds a fresh dialog and always shows status
        /// message 17 instead of FStatusCode.
        /// </summary>
        public void CommsBusyState(int Opncode)
        {
            string strOpnStatus = "";
            string strErrorStatus = "";
            string strResultStatus = "";
            frmStatus = new ConnectionStatusForm();

            ZalviLin.OperationTypeDescription.SetUpFailure(Opncode, ref strOpnStatus, ref strErrorStatus, ref strResultStatus);
            frmStatus.SetOperationMessage(strOpnStatus);
            strErrorStatus = ZalviLin.StatusMessageDescription.GetStatusMessages(17);
            frmStatus.SetStatusMessage(strErrorStatus);
            frmStatus.SetResultMessage(strResultStatus);
            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;
            frmStatus.ShowDialog();
        }

        private void clearEventListView()
        {
            listViewEvents.Items.Clear();
        }

        /// <summary>
        /// Starts at -1, so the first click on any column counts as a new column and sorts
        /// ascending.
        /// </summary>
        private int sortColumn = -1;
        private SortOrder _order;
        private int columnIndex;

        /// <summary>
        /// A click on a new column sorts it ascending, and a repeated click toggles the direction.
        /// For example, clicking column 1 twice gives descending, and then clicking column 0 gives
        /// ascending.
        /// </summary>
        private void listViewEvents_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            if (e.Column != sortColumn)
            {
                sortColumn = e.Column;
                listViewEvents.Sorting = SortOrder.Ascending;
            }
            else
            {
                if (listViewEvents.Sorting == SortOrder.Ascending)
                {
                    listViewEvents.Sorting = SortOrder.Descending;
                }
                else
                {
                    listViewEvents.Sorting = SortOrder.Ascending;
                }
            }
            _order = listViewEvents.Sorting;
            // Each click builds a new comparer that captures the column and direction, and the
            // rows are then re-striped by their new positions.
            listViewEvents.ListViewItemSorter = new ListViewItemComparer(e.Column, _order, columnIndex);
            listViewEvents.Sort();
            for (int layout = 0; layout < listViewEvents.Items.Count; layout++)
            {
                listViewEvents.Items[layout].BackColor = SystemColors.Window;
                if ((layout % 2) == 0)
                {
                    listViewEvents.Items[layout].BackColor = SystemColors.Info;
                }
            }
        }
        /// <summary>
        /// Column 0 compares parsed dates, and columns 1 and 2 use a culture-sensitive string
        /// compare. Any other column keeps the initial -1.
        /// </summary>
        class ListViewItemComparer : IComparer
        {
            private int col;
            private SortOrder _sortOrder;
            private int _columnIndex;
            public ListViewItemComparer(int column, SortOrder order, int columnIndex)
            {
                col = column;
                _sortOrder = order;
                _columnIndex = columnIndex;
            }

            int IComparer.Compare(object x, object y)
            {
                int returnVal = -1;
                ListViewItem itemX = x as ListViewItem;
                ListViewItem itemY = y as ListViewItem;

                switch (col)
                {
                    case 0:
                        // Parsing relies on the date text that SetupValues wrote with the
                        // invariant culture.
                        DateTime dateOne = DateTime.Parse(itemX.SubItems[col].Text, CultureInfo.InvariantCulture);
                        DateTime dateTwo = DateTime.Parse(itemY.SubItems[col].Text, CultureInfo.InvariantCulture);
                        returnVal = DateTime.Compare(dateOne, dateTwo);
                        break;
                    case 1:

                        returnVal = string.Compare(itemX.SubItems[col].Text, itemY.SubItems[col].Text);
                        break;
                    case 2:
                        returnVal = string.Compare(itemX.SubItems[col].Text, itemY.SubItems[col].Text);
                        break;
                    default:
                        break;
                }

                // Negates the result after the switch; for example, a date comparison of 1 becomes
                // -1 in descending order.
                if (_sortOrder == SortOrder.Descending)
                    returnVal *= -1;

                return returnVal;
            }
        }

        /// <summary>
        /// Runs on every visibility change. It resets the status label, rebuilds the thread culture
        /// from its own name and sets help context "133".
        /// </summary>
        private void EventReadingFrame_VisibleChanged(object sender, EventArgs e)
        {
            SetStatusMessage(false);
            System.Globalization.CultureInfo defaultCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(defaultCulture.Name);

            BaseListboxFrame.HelpContextID = "133";
            if (!this.Visible)
            {
                // While hidden, the UI thread polls the connection until it reports closed,
                // sleeping 100 ms per poll on a modem and 2000 ms otherwise. The UI is blocked
                // during this loop.
                while (_panelMeter.FObjController.CheckConnectionStatus())
                {
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjComSettings.FConnectionType == ConfigurationData.eConnectionType.Modem)
                        Thread.Sleep(100);
                    else
                        Thread.Sleep(2000);
                }
            }
            else
            {
                // While shown, it refreshes the meter status text first, then starts a new read.
                UpdateMeterStatusDetailPlugIn(_panelMeter.FObjController.ReturnMeterStatusDetails(_panelMeter.FObjController.FObjConfigurationData, false, true, resources.GetString("ReadEvents")));
                if (listViewEvents.Items.Count > 0)
                {
                    btnSave.Enabled = true;
                }
                btnRead_Click(sender, e);
            }
        }
        /// <summary>
        /// Completion handler for an asynchronous export: EndInvoke rethrows any export error into
        /// the catch. The cursor reset is marshalled to the UI thread, but the message box is shown
        /// from the calling thread.
        /// </summary>
        private void PrintPDFCallback(IAsyncResult ar)
        {
            try
            {
                _readPrintDataDelegate.EndInvoke(ar);
                this.Invoke(new MethodInvoker(() =>
                {
                    this.Cursor = Cursors.Default;
                }));
                System.Windows.Forms.MessageBox.Show(resources.GetString("FileExportMessage"), "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                Logger.Log("EventReadingFrame", "PrintPDFCallback - On Exe: " + ex.Message);
            }
        }
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // The delegate is called with Invoke rather than BeginInvoke, so the export runs
                // on the UI thread and the form waits until the file is written.
                _readPrintDataDelegate = new ReadPrintDelegate(_panelMeter.FObjController.PrintDLMSReadingData);
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = "PDF Files | *.PDF";
                saveFileDialog.DefaultExt = "PDF";
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    string fileName = saveFileDialog.FileName;
                    // Passes the chosen path, false for opening the file, the events session type,
                    // false for isEnergy and 1 for dropname.
                    _readPrintDataDelegate.Invoke(fileName, false, (int)ZalviLin.ReadingSessionType.EventsSession, false, 1);
                    System.Windows.Forms.MessageBox.Show(resources.GetString("FileExportMessage"), "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                // A failed export is only logged, and no message reaches the user.
                Logger.Log("EventReadingFrame ", "btnSave_Click :" + ex.Message);
            }
        }
        #endregion

        private void btnHelp_Click(object sender, EventArgs e)
        {
            // Opens help using the context ID that EventReadingFrame_VisibleChanged set to "133".
            this.ShowHelpUsingContextIDPlugIn();
        }
    }
}
