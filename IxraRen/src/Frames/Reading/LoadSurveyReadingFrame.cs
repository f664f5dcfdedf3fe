/*
 * Reads load survey records from a meter logger over a chosen date and time range and shows them
 * in an owner-drawn table. Choosing a logger reads its recording interval from the meter, which
 * fills the from and to time lists. Read then splits the range into day-sized chunks and starts
 * each through the controller's ReadProfileData in the background, while the click handler waits
 * on an AutoResetEvent that the completion callback sets. Finished chunks are taken from the
 * controller's shared bag by setUpValues, which builds the columns once per read and adds the
 * rows. Save passes a file name to the controller's print routine.
 */
using System;
using System.Data;
using System.Text;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Globalization;
using System.Threading;
using System.Collections.Generic;

using Spark.Extensions;

using JalnoDor;

using Evnevio.Components.Common;

using EvreRia;
using SEMDLMSReading;
using SEMDLMSReading.DTO;
using ZalviLin;

using ObteVan;

using IxraRen.Forms;
using ZalviLin.Common;
using System.Resources;

using VelriNex;

namespace IxraRen.Frames.Reading
{
    public class LoadSurveyReadingFrame : BaseReadingFrame
    {
        /// <summary>
        /// Panel whose controller does the meter I/O and holds the configuration and read data that
        /// every handler here reads and writes.
        /// </summary>
        PanelMeter _panelMeter;
        /// <summary>
        /// Status dialog created on the first failure report and then reused by both CommsBusyState
        /// and SetFailureStatus.
        /// </summary>
        ConnectionStatusForm frmStatus = null;
        /// <summary>
        /// Logger interval in seconds as read from the meter. It is reset to 0 on each logger
        /// change and divided by 60 wherever minutes are needed.
        /// </summary>
        int SIPInterval;
        /// <summary>
        /// Matches the controller's ReadProfileData. The int result is a status code compared
        /// against NO_ERROR in ReadProfileCallback.
        /// </summary>
        private delegate int ReadProfileDelegate(int sessionID, DateTime fromDate, DateTime toDate, Int32 OBISCodeID);
        private ReadProfileDelegate _readProfileDelegate;

        private delegate void UpdateProgressForm(int OpnCode);
        private UpdateProgressForm UpdateProgressFormDelegate;

        /// <summary>
        /// Parameterless delegate used to run setUpValues through Invoke from the read loop.
        /// </summary>
        private delegate void UpdateHandler();

        /// <summary>
        /// Status of the most recently completed chunk, written by ReadProfileCallback and shown by
        /// SetFailureStatus. It is -1 until a chunk completes.
        /// </summary>
        int FStatusCode = -1;
        /// <summary>
        /// Starts signalled, so the first WaitOne returns at once. Each Set releases one wait and
        /// the event then resets itself, which paces the chunk loop to one request at a time.
        /// </summary>
        AutoResetEvent autoResetEvent = new AutoResetEvent(true);
        /// <summary>
        /// Filled through a ref argument by GetLoadSurveySortMethod before each read. An empty
        /// value still lets rows be added, since only "FIFO" blocks them.
        /// </summary>
        string sortMethod = string.Empty;

        /// <summary>
        /// Interval rows added since the last ResetGUI. Date header rows are not counted.
        /// </summary>
        int noOfCollectedSample = 0;
        /// <summary>
        /// Cleared at the start of each read and set by ReadProfileCallback after a successful
        /// chunk.
        /// </summary>
        private bool isDataAvailable = false;
        /// <summary>
        /// Cleared at the start of each read and set once setUpValues has built the columns. If it
        /// is still false after the loop, the read reports no data.
        /// </summary>
        private bool isLoadSurveyGUISetup;

        /// <summary>
        /// Localized strings keyed by this frame's type. Messages, table labels and the Current,
        /// Voltage and harmonic texts all come from here.
        /// </summary>
        ResourceManager resource;
        /// <summary>
        /// Matches the controller's PrintDLMSReadingData, which btnSave_Click calls directly on the
        /// UI thread.
        /// </summary>
        private delegate int ReadPrintDelegate(string AFileName, Boolean OpenIt, int sessionID, Boolean isEnergy , int dropname);
        private ReadPrintDelegate _readPrintDataDelegate;        

        /// <summary>
        /// InitializeComponent runs first so the controls exist. The resource manager is then
        /// created before Load and VisibleChanged use it.
        /// </summary>
        public LoadSurveyReadingFrame(PanelMeterFrame panelMeterFrame)
        {
            InitializeComponent();
            resource = new ResourceManager(this.GetType());
            this._panelMeter = panelMeterFrame.PanelMeter;
        }

        private void LoadSurveyReadingFrame_Load(object sender, EventArgs e)
        {
            this.SuspendLayout();
            {
                // Both tables are rebuilt and replace whatever the master configuration held, so
                // every Load starts from the same fixed entries.
                _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FdicHarmonicDescription = FillHarmonicsTypeDictionary();
                _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FdicPhaseDescription = FillPhaseDictionary();
                lsFlagInfo1.BackColor = lsFlagInfo2.BackColor = SystemColors.Info;

                // The first six flags (index 0–5) go to the first legend list, and the rest go to
                // the second.
                int index = 0;
                // The dictionary's enumeration order decides the split. For example, with eight
                // entries the first six go to lsFlagInfo1 and the last two to lsFlagInfo2.
                foreach (KeyValuePair<int, VelriNex.ConfigurationData.LoadSurveyStatusFlag> item in this._panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FdicLSFlagCodeToInfo)
                {
                    if (index <= 5)
                    {
                        // Each legend line reads "abbreviation : description", using the same
                        // abbreviation that later heads that flag's table column.
                        lsFlagInfo1.Items.Add(item.Value.FlagAbberviation.ToString() + " : " + item.Value.FlagDescription.ToString());
                    }
                    else
                    {
                        lsFlagInfo2.Items.Add(item.Value.FlagAbberviation.ToString() + " : " + item.Value.FlagDescription.ToString());
                    }
                    index++;
                }
            }
            this.ResumeLayout();
        }
        /// <summary>
        /// Builds the phase table stored on the master configuration. Each key maps to a phase
        /// label and a current or voltage type.
        /// </summary>
        private Dictionary<int, ConfigurationData.PhaseInfo> FillPhaseDictionary()
        {
            VelriNex.ConfigurationData.PhaseInfo _phaseInfo = null;
            Dictionary<int, VelriNex.ConfigurationData.PhaseInfo> _tempPhaseDescription = new Dictionary<int, VelriNex.ConfigurationData.PhaseInfo>();

            // A new PhaseInfo is created for each key because the dictionary stores the reference.
            // Reusing one instance would leave every key showing the last values set.
            _phaseInfo = new VelriNex.ConfigurationData.PhaseInfo();
            _phaseInfo.Phase = "L1";
            _phaseInfo.Type = resource.GetString("Current");
            _phaseInfo.TypeCode = (int)ZalviLin.Common.TypeCode.Current;
            // Dictionary.Add throws on a duplicate key, so each key may appear only once in this
            // table.
            _tempPhaseDescription.Add(31, _phaseInfo);

            _phaseInfo = new VelriNex.ConfigurationData.PhaseInfo();
            _phaseInfo.Phase = "L2";
            _phaseInfo.Type = resource.GetString("Current");
            _phaseInfo.TypeCode = (int)ZalviLin.Common.TypeCode.Current;
            _tempPhaseDescription.Add(51, _phaseInfo);

            _phaseInfo = new VelriNex.ConfigurationData.PhaseInfo();
            _phaseInfo.Phase = "L3";
            _phaseInfo.Type = resource.GetString("Current");
            _phaseInfo.TypeCode = (int)ZalviLin.Common.TypeCode.Current;
            _tempPhaseDescription.Add(71, _phaseInfo);

            _phaseInfo = new VelriNex.ConfigurationData.PhaseInfo();
            // The average entries take a localized phase label instead of a fixed L1, L2 or L3
            // text.
            _phaseInfo.Phase = resource.GetString("AllPhasesAvg");
            _phaseInfo.Type = resource.GetString("Current");
            _phaseInfo.TypeCode = (int)ZalviLin.Common.TypeCode.Current;
            _tempPhaseDescription.Add(11, _phaseInfo);

            _phaseInfo = new VelriNex.ConfigurationData.PhaseInfo();
            _phaseInfo.Phase = "L1";
            _phaseInfo.Type = resource.GetString("Voltage");
            _phaseInfo.TypeCode = (int)ZalviLin.Common.TypeCode.Voltage;
            _tempPhaseDescription.Add(32, _phaseInfo);

            _phaseInfo = new VelriNex.ConfigurationData.PhaseInfo();
            _phaseInfo.Phase = "L2";
            _phaseInfo.Type = resource.GetString("Voltage");
            _phaseInfo.TypeCode =(int)  ZalviLin.Common.TypeCode.Voltage;
            _tempPhaseDescription.Add(52, _phaseInfo);

            _phaseInfo = new VelriNex.ConfigurationData.PhaseInfo();
            _phaseInfo.Phase = "L3";
            _phaseInfo.Type = resource.GetString("Voltage");
            _phaseInfo.TypeCode = (int)ZalviLin.Common.TypeCode.Voltage;
            _tempPhaseDescription.Add(72, _phaseInfo);

            _phaseInfo = new VelriNex.ConfigurationData.PhaseInfo();
            _phaseInfo.Phase = resource.GetString("AllPhasesAvg");
            _phaseInfo.Type = resource.GetString("Voltage");
            _phaseInfo.TypeCode =(int) ZalviLin.Common.TypeCode.Voltage;
            _tempPhaseDescription.Add(12, _phaseInfo);

            return _tempPhaseDescription;
        }
        /// <summary>
        /// Builds the harmonics table stored on the master configuration. Each key maps to a type
        /// and a Min, Max, Inst or Avg property. Keys 27 and 132 both map to Harmonics Avg.
        /// </summary>
        private Dictionary<int, ConfigurationData.HarmonicDescription> FillHarmonicsTypeDictionary()
        {
            Dictionary<int, VelriNex.ConfigurationData.HarmonicDescription> _harmonicDescription = new Dictionary<int, VelriNex.ConfigurationData.HarmonicDescription>();
            VelriNex.ConfigurationData.HarmonicDescription _temp = null;

            // As in FillPhaseDictionary, each entry is a fresh instance, and Add rejects a
            // repeated key with an exception.
            _temp = new VelriNex.ConfigurationData.HarmonicDescription();
            _temp.Type = resource.GetString("Harmonics");
            _temp.TypeCode = (int)ZalviLin.Common.HarmonicType.Harmonics;
            _temp.Property = resource.GetString("Min");
            _harmonicDescription.Add(151, _temp);

            _temp = new VelriNex.ConfigurationData.HarmonicDescription();
            _temp.Type = resource.GetString("InterHarmonics");
            _temp.TypeCode = (int)ZalviLin.Common.HarmonicType.InterHarmonics;
            _temp.Property = resource.GetString("Min");
            _harmonicDescription.Add(161, _temp);
            
            _temp = new VelriNex.ConfigurationData.HarmonicDescription();
            _temp.Type = resource.GetString("Harmonics");
            _temp.TypeCode =(int) ZalviLin.Common.HarmonicType.Harmonics;
            _temp.Property = resource.GetString("Max");
            _harmonicDescription.Add(150, _temp);

            _temp = new VelriNex.ConfigurationData.HarmonicDescription();
            _temp.Type = resource.GetString("InterHarmonics");
            _temp.TypeCode = (int)ZalviLin.Common.HarmonicType.InterHarmonics;
            _temp.Property = resource.GetString("Max");
            _harmonicDescription.Add(160, _temp);

            _temp = new VelriNex.ConfigurationData.HarmonicDescription();
            _temp.Type = resource.GetString("Harmonics");
            _temp.TypeCode = (int)ZalviLin.Common.HarmonicType.Harmonics;
            _temp.Property = resource.GetString("Inst");
            _harmonicDescription.Add(7, _temp);

            _temp = new VelriNex.ConfigurationData.HarmonicDescription();
            _temp.Type = resource.GetString("InterHarmonics");
            _temp.TypeCode = (int)ZalviLin.Common.HarmonicType.InterHarmonics;
            _temp.Property = resource.GetString("Inst");
            _harmonicDescription.Add(163, _temp);

            _temp = new VelriNex.ConfigurationData.HarmonicDescription();
            _temp.Type = resource.GetString("Harmonics");
            _temp.TypeCode = (int)ZalviLin.Common.HarmonicType.Harmonics;
            _temp.Property = resource.GetString("Avg");
            _harmonicDescription.Add(27, _temp);

            _temp = new VelriNex.ConfigurationData.HarmonicDescription();
            _temp.Type = resource.GetString("Harmonics");
            _temp.TypeCode = (int)ZalviLin.Common.HarmonicType.Harmonics;
            _temp.Property = resource.GetString("Avg");
            _harmonicDescription.Add(132, _temp);

            _temp = new VelriNex.ConfigurationData.HarmonicDescription();
            _temp.Type = resource.GetString("InterHarmonics");
            _temp.TypeCode = (int)ZalviLin.Common.HarmonicType.InterHarmonics;
            _temp.Property = resource.GetString("Avg");
            _harmonicDescription.Add(162, _temp);

            return _harmonicDescription;
        }
        /// <summary>
        /// setup GUI
        /// </summary>
        /// <returns></returns>
        private void setupGUI()
        {
            // Only OBIS readings that belong to the load survey session are offered as loggers.
            this.cmbLogger.DataSource =
                this._panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListObisCodeReading.Where(reading=>reading.SessionID ==(int)ConstantDeclaration.UsageType.LoadSurveySession).ToList();
            // The combo shows each reading's Description and reports its OBISCodeID. Because
            // setupGUI runs on every show, the list is rebound each time the frame becomes
            // visible.
            this.cmbLogger.DisplayMember = "Description"; this.cmbLogger.ValueMember = "OBISCodeID";
            // The pickers supply only the date. The time of day comes from cmbFromTime and
            // cmbToTime.
            dateTimePickerFromDate.Format = dateTimePickerToDate.Format = DateTimePickerFormat.Short;

            // Details view with full-row selection, so a row's selected state applies across all
            // of its cells when the draw handlers paint them.
            lvLoggerData.Dock = DockStyle.Fill;
            this.lvLoggerData.View = View.Details;
            lvLoggerData.GridLines = true;
            lvLoggerData.FullRowSelect = true;
            lvLoggerData.LabelWrap = true;

            // With OwnerDraw set, the three handlers below draw every header, row and cell.
            lvLoggerData.OwnerDraw = true;

            lvLoggerData.Alignment = ListViewAlignment.Top;
            lvLoggerData.AutoArrange = true;

            lvLoggerData.DrawItem += new DrawListViewItemEventHandler(listView_DrawItem);
            lvLoggerData.DrawSubItem += new DrawListViewSubItemEventHandler(listView_DrawSubItem);
            lvLoggerData.DrawColumnHeader += new DrawListViewColumnHeaderEventHandler(listView_DrawColumnHeader);

            // Save is enabled only when the table already holds rows.
            btnSave.Enabled = lvLoggerData.Items.Count > 0;

            // Resets the message line to the green read prompt.
            SetStatusMessage(false);
        }

        #region Listview GUI Drawing

        /// <summary>
        /// Paints each column header on an Ivory background in bold Arial 8. StringFormat defaults
        /// to near (left) alignment, so only the Right and Center cases need setting.
        /// </summary>
        private void listView_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            using (StringFormat sf = new StringFormat())
            {
                // Store the column text alignment, letting it default
                // to Left if it has not been set to Center or Right.
                switch (e.Header.TextAlign)
                {
                    case HorizontalAlignment.Right:
                        sf.Alignment = StringAlignment.Far;
                        break;
                    case HorizontalAlignment.Center:
                        sf.Alignment = StringAlignment.Center;
                        break;
                }

                // Draw the header text.
                using (Font headerFont =
                    new Font("Arial", 8, FontStyle.Bold))
                {
                    using (Pen p = new Pen(Color.Black))
                    {
                        // The background is filled before the text is drawn so the fill does not
                        // cover it.
                        e.Graphics.FillRectangle(Brushes.Ivory, e.Bounds);
                        e.Graphics.DrawString(e.Header.Text, headerFont, Brushes.Black, e.Bounds, sf);
                        // Draws the header background, its text and a top edge line.
                        e.Graphics.DrawLine(Pens.Black, e.Bounds.X, e.Bounds.Y, e.Bounds.Left, e.Bounds.Right);
                    }
                }
            }
        }
        /// <summary>
        /// Unselected rows fall back to default drawing. Selected rows are filled, and their cell
        /// contents come from DrawSubItem.
        /// </summary>
        private void listView_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            using (StringFormat sf = new StringFormat())
            {
                // If Row is selected in listview, change row color.
                if ((e.State & ListViewItemStates.Selected) != 0)
                {
                    // Turning off UseItemStyleForSubItems lets each cell keep its own colors,
                    // which DrawSubItem then paints.
                    e.Item.BackColor = SystemColors.Info;
                    e.Item.UseItemStyleForSubItems = false;

                    e.Graphics.FillRectangle(Brushes.YellowGreen, e.Bounds);

                    e.DrawFocusRectangle();
                }
                else
                {
                    // DrawDefault hands the row back to the control for its standard painting.
                    e.DrawDefault = true;
                    e.Item.BackColor = SystemColors.Info;
                    e.Item.UseItemStyleForSubItems = false;
                }
            }
        }
        /// <summary>
        /// Paints each cell: even rows white and odd rows Info, selected rows
        /// GradientActiveCaption, then the text with flags that follow the column alignment. For
        /// example, row 0 is white, row 1 is Info and a selected row 2 is GradientActiveCaption.
        /// </summary>
        private void listView_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            // Default flags give left alignment, which is what Left-aligned columns such as Period
            // use.
            TextFormatFlags flags = TextFormatFlags.Default;
            using (StringFormat sf = new StringFormat())
            {
                // Store the column text alignment, letting it default
                // to Left if it has not been set to Center or Right.
                switch (e.Header.TextAlign)
                {
                    case HorizontalAlignment.Right:
                        sf.Alignment = StringAlignment.Far;
                        flags = TextFormatFlags.Right;
                        break;
                    case HorizontalAlignment.Center:
                        sf.Alignment = StringAlignment.Center;
                        flags = TextFormatFlags.HorizontalCenter;
                        break;
                }

                // This test uses equality, so it matches only when Selected is the sole state bit,
                // and it skips the first column.
                if ((e.ColumnIndex > 0) && e.ItemState == ListViewItemStates.Selected)
                {
                    Rectangle boundsBackground = e.Bounds;
                    Rectangle boundsOfHiglightRow = e.Item.GetBounds(ItemBoundsPortion.Label);
                    using (Pen p1 = new Pen(Color.Black, boundsBackground.Width))
                    {
                        int firstitemleftbound = boundsOfHiglightRow.Left;

                        e.Graphics.DrawRectangle(p1, boundsBackground.X, boundsBackground.Y,
                            boundsBackground.Width, boundsBackground.Height);
                    }
                }

                ListViewItem.ListViewSubItem subItem =
                    e.Item.SubItems[e.ColumnIndex];

                //Item Background Color
                Color backcolor = ((e.ItemIndex % 2 == 0) ? Color.White : SystemColors.Info);
                // This test checks the Selected bit, so it is true even when other state bits are
                // set as well.
                Boolean selectedItem = ((e.ItemState & ListViewItemStates.Selected) != 0) ? true : false;

                if (selectedItem)
                {
                    backcolor = SystemColors.GradientActiveCaption;
                }

                Color forecolor = ((e.ItemIndex % 2 == 0) ? Color.Black : Color.Black);

                if (selectedItem)
                {
                    forecolor = Color.Black;
                }

                using (Brush backBrush = new System.Drawing.SolidBrush(backcolor))
                {
                    e.Graphics.FillRectangle(backBrush, e.Bounds);
                }
                // The text is drawn after the fill so it is not painted over. The flags follow the
                // column alignment.
                e.DrawText(flags);
            }
        }

        #endregion

        /// <summary>
        /// Runs the whole read on the UI thread. It clears old data, checks the range and the port,
        /// fetches the sort method and then loops over date chunks, blocking in WaitOne between
        /// them until each chunk's callback sets the event.
        /// </summary>
        private void btnReadLogger_Click(object sender, EventArgs e)
        {
            DateTime fromDateTime = DateTime.Now, toDateTime = DateTime.Now;
            DateTime fromDate = DateTime.Now, toDate = DateTime.Now;
            string[] strtemp = new string[2];

            try
            {
                /* Reset aggregated collecction "*FobjLoadSurveyMasterDTO*" on each loadsurvey get call */
                _panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FobjLoadSurveyMasterDTO.listLoadSurveyDay.Clear();

                // Both buttons stay off during the read. The finally block turns them back on on
                // every exit path, including the early returns.
                btnReadLogger.Enabled = false;
                btnSave.Enabled = false;
                this.UpdateProgressStatusPlugIn(-1);

                // The table is cleared before validation, so old rows are gone even when the read
                // stops at the next check.
                ResetGUI();

                if (!validateReading())
                {
                    return;
                }

                //first time Starting time
                strtemp = cmbFromTime.SelectedItem.ToString().Split(':');
                // The slot text has the form "HH:mm", so splitting at ':' gives hour and minute.
                // For example, "23:45" becomes 23 and 45, with seconds set to 0.
                fromDateTime = new DateTime(dateTimePickerFromDate.Value.Year, dateTimePickerFromDate.Value.Month,
                    dateTimePickerFromDate.Value.Day, Convert.ToInt32(strtemp[0]), Convert.ToInt32(strtemp[1]), 0);

                strtemp = cmbToTime.SelectedItem.ToString().Split(':');
                toDateTime = new DateTime(dateTimePickerToDate.Value.Year, dateTimePickerToDate.Value.Month,
                    dateTimePickerToDate.Value.Day, Convert.ToInt32(strtemp[0]), Convert.ToInt32(strtemp[1]), 0);

                fromDate = new DateTime(fromDateTime.Year, fromDateTime.Month, fromDateTime.Day);
                // Midnight of the chosen end day, compared with each chunk's start day to detect
                // the final chunk.
                DateTime toDateSelected = new DateTime(toDateTime.Year, toDateTime.Month, toDateTime.Day);

                // A start later than the end is rejected before anything is sent to the meter.
                if (DateTime.Compare(fromDateTime, toDateTime) > 0)
                {
                    SetStatusMessage(true);
                    readingErrorFLl.Text = resource.GetString("MsgDateValidation");
                    this.Cursor = Cursors.Default;
                    return;
                }

                //Added this bcoz atleast one time getRealLoadsurvey should enter inside while loop if only one data gathering is there
                autoResetEvent.Set();
                // Clearing both flags keeps a previous read's state from triggering row output or
                // hiding the no-data message.
                this.isLoadSurveyGUISetup = false;
                this.isDataAvailable = false;

                // If the port check fails, a status dialog is shown and nothing is sent to the
                // meter.
                if (!_panelMeter.FObjController.CheckComport())
                {
                    this.CommsBusyState((int)OperationTypeDescription.GetRl_LoadSurveyData);
                    return;
                }

                // Refreshes the meter status panel before the read begins.
                this.UpdateMeterStatusDetailPlugIn(_panelMeter.FObjController.ReturnMeterStatusDetails(_panelMeter.FObjController.FObjConfigurationData, false, true, resource.GetString("RS_LoggerStatus")));

                this.Cursor = Cursors.WaitCursor;

                // SelectedItem is cast to OBISCodeReading because the combo's DataSource is a list
                // of that type.
                Int32 Loggerid = Convert.ToInt32(((VelriNex.ConfigurationData.OBISCodeReading)this.cmbLogger.SelectedItem).OBISCodeID.ToString());
                
                // The sort method read from the meter decides later whether rows are shown at all,
                // since setUpValues adds rows only when it is not "FIFO".
                if (_panelMeter.FObjController.GetLoadSurveySortMethod(Loggerid, ref sortMethod) != (int)OperationProtocolMsg.NO_ERROR)
                {
                    this.CommsBusyState((int)OperationTypeDescription.GetRl_LoadSurveyData);
                    this.Cursor = Cursors.Default;
                    return;
                }

                // The delegate is stored in a field because the callback needs the same instance
                // to call EndInvoke.
                _readProfileDelegate = new ReadProfileDelegate(_panelMeter.FObjController.ReadProfileData);

                DateTime tempDate;
                tempDate = new DateTime();
                // Takes the text of the last time slot of the day, for example "23:45" for a 15
                // min interval. It is used as the end-of-day point for each chunk.
                string[] toTimedivider = cmbFromTime.Items[cmbFromTime.Items.Count - 1].ToString().Split(':');

                // SIPInterval holds seconds. For example, 900 / 60 = 15 minutes per record.
                Int32 sipBlockinMinutes = SIPInterval / 60;
                // Set when the final request has been started. The loop then breaks on the next
                // wake, after that chunk's rows have been drained.
                bool flagerr = false;

                // Drives the read as a chain of date chunks. Each pass waits for the event, copies
                // any finished chunk into the table, then starts the next chunk in the background.
                // ReadProfileCallback sets the event when that chunk ends, so only one chunk is
                // ever in flight. The loop ends only through the flagerr break, after the final
                // chunk has been started and its callback has woken the loop one more time.
                while (autoResetEvent.WaitOne())
                {
                    // Rows are added only after a successful callback has set isDataAvailable and
                    // the queue holds results. setUpValues touches controls, so it is marshalled
                    // through Invoke.
                    if (isDataAvailable && _panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjLoadSurveyMaster_Bag_DTO.Count > 0)
                    {
                        this.Invoke(new UpdateHandler(setUpValues));
                    }

                    // The break sits after the drain step, so the last chunk's rows are added
                    // before the loop ends.
                    if (flagerr)
                    {
                        break;
                    }
                    // While the start is before the end, a chunk runs from fromDateTime to the
                    // last time slot of that same day plus one interval. For example, with 15 min
                    // the last slot is 23:45, so the chunk ends at 00:00 the next day. The next
                    // start is then 00:15.
                    if (DateTime.Compare(fromDateTime, toDateTime) < 0) // from time less than to time 
                    {
                        tempDate = new DateTime(fromDateTime.Year, fromDateTime.Month, fromDateTime.Day, Convert.ToInt32(toTimedivider[0]), Convert.ToInt32(toTimedivider[1]), 0);

                        DateTime tempDate2;
                        tempDate2 = tempDate.AddMinutes(sipBlockinMinutes);

                        // The chunk end is moved past the day's last slot only when that still
                        // stays before the requested end. Otherwise it stops at the last slot of
                        // the day.
                        if (tempDate2 < toDateTime)
                        {
                            tempDate = tempDate2;
                        }

                        // Once the chunk starts on the selected end day, it is cut at the exact
                        // end time. flagerr makes this the final request, and the loop breaks on
                        // the following wake.
                        if (DateTime.Compare(toDateSelected, new DateTime(fromDateTime.Year, fromDateTime.Month, fromDateTime.Day)) == 0)
                        {
                            tempDate = toDateTime;
                            flagerr = true;
                        }

                        _readProfileDelegate.BeginInvoke((int)ConstantDeclaration.UsageType.LoadSurveySession, fromDateTime, tempDate, Loggerid, new AsyncCallback(this.ReadProfileCallback), null);
                        // Advances by one interval past the chunk end, so the next chunk does not
                        // request that boundary slot again.
                        fromDateTime = tempDate.AddMinutes(sipBlockinMinutes);
                    }
                    else if (DateTime.Compare(fromDateTime, toDateTime) == 0)
                    {
                        _readProfileDelegate.BeginInvoke((int)ConstantDeclaration.UsageType.LoadSurveySession, fromDateTime, toDateTime, Loggerid, new AsyncCallback(this.ReadProfileCallback), null);
                        flagerr = true;
                    }

                    if (flagerr)
                    {
                        btnSave.Enabled = true;
                    }
                }

                // If no chunk produced a row, the table headers were never built, and that is
                // reported as no data.
                if (!isLoadSurveyGUISetup)
                {
                    SetStatusMessage(true);
                    readingErrorFLl.Text = resource.GetString("MsgNoData");
                    this.Cursor = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged only. The finally block still re-enables both buttons.
                Logger.Log("LoadSurveyreadinggFrame", "btnReadLogger_Click - On Exe: " + ex.Message);
            }
            finally
            {
                btnSave.Enabled = true;
                btnReadLogger.Enabled = true;
            }
        }
        /// <summary>
        /// Empty time lists mean no interval was loaded, so a range cannot be built.
        /// </summary>
        private bool validateReading()
        {
            bool isValidReading = true;
            if (cmbFromTime.Items.Count <= 0 || cmbToTime.Items.Count <= 0)
            {
                this.SetStatusMessage(true);
                readingErrorFLl.Text = resource.GetString("MsgNoDataLoggedIn");
                isValidReading = false;
            }
            return isValidReading;
        }
        /// <summary>
        /// Removing the items and then calling Clear also drops the columns, so the next read
        /// builds fresh headers. The sample count shown goes back to 0.
        /// </summary>
        private void ResetGUI()
        {
            int Index = 0;
            int itemCount = 0;

            itemCount = lvLoggerData.Items.Count;
            // The item count is taken once, and index 0 is removed each time, so the shrinking
            // collection does not skip items.
            for (Index = 0; Index < itemCount; Index++)
            {
                lvLoggerData.Items[0].Remove();
            }

            lvLoggerData.Clear();
            lblSIPCount.Text = "0";
            noOfCollectedSample = 0;

            SetStatusMessage(false);
        }
        /// <summary>
        /// true shows whatever text the caller sets, in red. false shows the default read prompt in
        /// green.
        /// </summary>
        private void SetStatusMessage(Boolean Aflag)
        {
            // Fading is turned off so the message stays visible.
            readingErrorFLl.FadingEnabled = false;

            if (Aflag)
            {
                this.readingErrorFLl.ForeColor = System.Drawing.Color.Red;
                // The red branch leaves the text as it is. Callers set the error text right after
                // this call.
                return;
            }
            else
            {
                this.readingErrorFLl.ForeColor = System.Drawing.Color.Green;
                readingErrorFLl.Text = resource.GetString("ReadLoadSurvey");
            }
        }

        /// <summary>
        /// Callback event, function called when asynchronous function end
        /// </summary>
        /// <param name="ar"></param>
        private void ReadProfileCallback(IAsyncResult ar)
        {
            int Statuscode = (int)OperationProtocolMsg.NO_ERROR;
            try
            {
                // The delegate was started with BeginInvoke, so this runs on a pool thread.
                // EndInvoke returns ReadProfileData's status or rethrows its exception, which the
                // catch below handles.
                Statuscode = _readProfileDelegate.EndInvoke(ar);
                // Kept so that SetFailureStatus can later report the status of this chunk.
                FStatusCode = Statuscode;
                if (Statuscode == (int)OperationProtocolMsg.NO_ERROR)
                {
                    // isDataAvailable is never reset inside the loop. After one success, every
                    // later pass tries to drain the queue.
                    this.isDataAvailable = true;
                    autoResetEvent.Set();                    
                }
                else
                {
                    // On a failed chunk the event is still set, so the waiting loop wakes and
                    // moves on. isDataAvailable keeps its earlier value.
                    Application.DoEvents();
                    autoResetEvent.Set();
                    Application.DoEvents();
                    // The cursor belongs to the UI thread, so it is changed through Invoke.
                    this.Invoke((MethodInvoker)(() => { this.Cursor = Cursors.Default; }));
                }
            }
            catch (Exception ex)
            {
                Logger.Log("LoadSurveyReadingFrame", "ReadProfileCallBack - On Exe: " + ex.Message);
                // Setting the event here keeps the read loop from waiting forever when EndInvoke
                // throws.
                autoResetEvent.Set();
            }
        }

        #region Logger Read routines
        
        /// <summary>
        /// setup value to listview data
        /// </summary>
        /// <returns></returns>
        private void setUpValues()
        {
            SEMDLMSReading.DTO.DLMS_LoadSurveyDataDTO loadsurveyItem = null;
            string tempFirst = string.Empty;
            string tempSecond = string.Empty;
            string _temp = string.Empty;
            double tempDouble = 0;

            this.SuspendLayout();
            try
            {
                // Each pass tries to take one finished chunk from the controller's bag. When
                // TryDequeue returns false, that pass adds nothing.
                for (int index = 0; index < _panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjLoadSurveyMaster_Bag_DTO.Count; index++)
                {
                    if (_panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjLoadSurveyMaster_Bag_DTO.TryDequeue(out loadsurveyItem))
                    {
                        // Assumes each queued item has at least one day and one record. The first
                        // record defines the columns.
                        List<DLMS_LoadSurveyStatusFlag> loadsurveyflag = loadsurveyItem.listLoadSurveyDay[0].FSIPValues.dicSIPValues.ElementAt(0).Value.listLoadSurveyFlag;
                        Dictionary<int, DLMS_RegisterDataParam> regDataforColoumn = loadsurveyItem.listLoadSurveyDay[0].FSIPValues.dicSIPValues.ElementAt(0).Value.listParameterRegister.dicRegisterData;
                        ListViewItem listitem = null;

                        if (!isLoadSurveyGUISetup)
                        {
                            // Columns are Period, then one narrow column per configured flag if
                            // the first record carries any flags, then one per register. For
                            // example, a register with description Voltage and unit V gets the
                            // header "Voltage (V)".
                            this.lvLoggerData.Columns.Add("Period", 90, HorizontalAlignment.Left);

                            if (loadsurveyflag.Count > 0)
                            {
                                foreach (KeyValuePair<int, ConfigurationData.LoadSurveyStatusFlag> item in this._panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FdicLSFlagCodeToInfo)
                                {
                                    this.lvLoggerData.Columns.Add(item.Value.FlagAbberviation.ToString(), 33, HorizontalAlignment.Right);
                                }
                            }

                            for (int registerCount = 0; registerCount < regDataforColoumn.Count; registerCount++)
                            {
                                KeyValuePair<int, DLMS_RegisterDataParam> regitem = regDataforColoumn.ElementAt(registerCount);
                                tempFirst = regitem.Value.ParamDescription;
                                tempSecond = regitem.Value.ParameterUnit;
                                // With no unit, the header is the description alone, with no empty
                                // brackets.
                                if (string.IsNullOrEmpty(tempSecond))
                                {
                                    _temp = tempFirst;
                                }
                                else
                                {
                                    _temp = tempFirst + " (" + tempSecond + ")";
                                }
                                lvLoggerData.Columns.Add(_temp, 100, HorizontalAlignment.Right);
                            }
                           // The headers are built only once. ResetGUI clears the columns and the
                           // read button resets this flag, so the next read rebuilds them.
                           isLoadSurveyGUISetup = true;
                        }

                        if (sortMethod != "FIFO")
                        {
                            for (int i = 0; i < loadsurveyItem.listLoadSurveyDay.Count; i++)
                            {
                                DLMS_LoadSurveyDay profileday = loadsurveyItem.listLoadSurveyDay[i];

                                // Each day gets a header row that shows only the date.
                                lvLoggerData.Items.Add(profileday.FDate.ToString("dd-MMM-yyyy"));

                                // Records are walked from last to first, so each day lists its
                                // newest interval first.
                                for (int j = profileday.FSIPValues.dicSIPValues.Count - 1; j >= 0; j--)
                                {
                                    var SIPTime = (profileday.FSIPValues.dicSIPValues.ElementAt(j));
                                    DateTime dateduration = SIPTime.Key;
                                    // The dictionary key is the interval end. The start is that
                                    // time minus one interval. For example, key 10:15 with 15 min
                                    // gives "10:00-10:15".
                                    DateTime fromtime = dateduration.AddMinutes(-(SIPInterval / 60));

                                    listitem = new ListViewItem();
                                    listitem.BackColor = SystemColors.Info;
                                    listitem.UseItemStyleForSubItems = false;// used to backcolor purpose in draw listview item

                                    // For example, a record keyed 10:15 with a 15 min interval
                                    // gets the text "10:00-10:15".
                                    listitem.Text = fromtime.ToString("HH:mm") + "-" + dateduration.ToString("HH:mm");

                                    #region Flags
                                    // Flag cells follow the order of the record's flag list, right
                                    // after the Period cell.
                                    for (int flagCount = 0; flagCount < SIPTime.Value.listLoadSurveyFlag.Count; flagCount++)
                                    {
                                        DLMS_LoadSurveyStatusFlag flag = SIPTime.Value.listLoadSurveyFlag[flagCount];
                                        // Flags with code 2 or 4 get no cell. Every other flag
                                        // shows "Y" when valid and "-" otherwise.
                                        if (flag.FlagCode != 2 && flag.FlagCode != 4)
                                        {
                                            if (flag.isValid)
                                            {
                                                listitem.SubItems.Add("Y");
                                            }
                                            else
                                            {
                                                listitem.SubItems.Add("-");
                                            }
                                        }
                                    }
                                    #endregion Flags

                                    #region Registers
                                    // Register cells follow the dictionary's order. That order
                                    // also built the headers from the first record, so a value
                                    // lands under its own column only if every record lists its
                                    // registers the same way.
                                    for (int registerCount = 0; registerCount < SIPTime.Value.listParameterRegister.dicRegisterData.Count; registerCount++)
                                    {
                                        // Values are parsed with the invariant culture, so a '.'
                                        // decimal separator works under any UI culture. They are
                                        // then shown with six decimals, for example 12.5 becomes
                                        // "12.500000".
                                        tempDouble = Convert.ToDouble(SIPTime.Value.listParameterRegister.dicRegisterData.ElementAt(registerCount).Value.ParameterValue, CultureInfo.InvariantCulture);
                                        listitem.SubItems.Add(Math.Round(tempDouble, 6).ToString("#0.000000"));
                                    }
                                    #endregion Registers

                                    lvLoggerData.Items.Add(listitem);
                                    // Only interval rows are counted here. Date header rows are
                                    // not.
                                    noOfCollectedSample++;
                                }
                            }
                        }
                    }
                }

                // The count runs across all chunks of a read, because it is reset only in
                // ResetGUI.
                lblSIPCount.Text = noOfCollectedSample.ToString();
                this.Cursor = Cursors.Default;
                this.ResumeLayout();
            }
            catch (Exception ex)
            {
                Logger.Log("LoadSurveyReadingFrame", "setUpValues - On Exe: " + ex.Message);
                // The rethrow passes the error to the caller. From the read loop, Invoke carries
                // it back into btnReadLogger_Click, whose catch logs it.
                throw;
            }
        }
        #endregion

        /// <summary>
        /// Changing the logger clears the table and the stored survey data, then reads that
        /// logger's interval from the meter. A zero interval disables both Read and Save.
        /// </summary>
        private void cmbLogger_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Starting at 0 means a failed or skipped interval read leaves 0, which the check
            // below treats as no data.
            SIPInterval = 0;
            try
            {
                ResetGUI();
                // Drops the survey data held for the previously selected logger.
                _panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FobjLoadSurveyMasterDTO.Clear();
                btnReadLogger.Enabled = true;
                btnSave.Enabled = true;
                SetStatusMessage(false);
                cmbFromTime.Items.Clear();
                cmbToTime.Items.Clear();

                // A closed port shows the status dialog and leaves both time lists empty, so
                // validateReading rejects a read until a logger is chosen again with the port
                // open.
                if (!_panelMeter.FObjController.CheckComport())
                {
                    this.CommsBusyState((int)OperationTypeDescription.GetRl_LoadSurveySIPInterval);
                    return;
                }

                this.Cursor = Cursors.WaitCursor;

                VelriNex.ConfigurationData.OBISCodeReading selectedLogger = (VelriNex.ConfigurationData.OBISCodeReading)this.cmbLogger.SelectedItem;
                // Only the description "Logger 1" selects the first logger. Any other description
                // reads the second one.
                if (selectedLogger.Description.Equals("Logger 1"))
                {
                    _panelMeter.FObjController.GetLoggerProfile_SIPInterval(ZalviLin.ConstantDeclaration.OBISCodeDataID.LoadSurveyLogger1, ref SIPInterval);
                }
                else
                {
                    _panelMeter.FObjController.GetLoggerProfile_SIPInterval(ZalviLin.ConstantDeclaration.OBISCodeDataID.LoadSurveyLogger2, ref SIPInterval);
                }

                // A positive interval fills the time lists. Zero shows the no-data message and
                // disables Read and Save.
                if (SIPInterval > 0)
                {
                    calculateSIPInMinutes(SIPInterval);
                }
                else
                {
                    SetStatusMessage(true);
                    readingErrorFLl.Text = resource.GetString("MsgNoDataLoggedIn");
                    btnReadLogger.Enabled = false;
                    btnSave.Enabled = false;
                }

                // The logger name is stored on the shared master object whether or not an interval
                // was found.
                _panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FobjLoadSurveyMasterDTO.loggerName = ((VelriNex.ConfigurationData.OBISCodeReading)this.cmbLogger.SelectedItem).Description;
                this.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                Logger.Log("LoadSurveyReadingFrame", "cmbLogger_SelectedIndexChanged - On Exe: " + ex.Message);
            }
        }

        /// <summary>
        /// Calculating SIP Inminitues based on SIP interval which is by default obtained by configurator
        /// </summary>
        /// <param name="SIPInterval"></param>
        private void calculateSIPInMinutes(int SIPInterval)
        {
            // Integer division turns seconds into minutes, for example 900 to 15. An interval not
            // listed below, such as 7 min, leaves temp at 0, so both lists stay empty and setting
            // SelectedIndex to 1 throws, which the catch logs.
            int SIP = SIPInterval / 60;
            int temp = 0;
            try
            {
                switch (SIP)
                {
                    // Each count is 1440 divided by the interval in minutes.
                    case 60: temp = 24; break;
                    case 30: temp = 48; break;
                    case 20: temp = 72; break;
                    case 15: temp = 96; break;
                    case 10: temp = 144; break;
                    case 5: temp = 288; break;
                    case 4: temp = 360; break;
                    case 3: temp = 480; break;
                    case 2: temp = 720; break;
                    case 1: temp = 1440; break;
                    case 0: temp = 0; break;
                }

                // Today's midnight is only a base for stepping. Only the "HH:mm" text of each slot
                // is kept.
                DateTime nowdate = System.DateTime.Now;
                lblSIPInterval.Text = SIP.ToString() + " min";

                Int32 sipIntervals = SIP;

                // The interval in minutes is also stored on the shared load survey master object.
                _panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FobjLoadSurveyMasterDTO.sipInterval = sipIntervals;

                DateTime dateRef = new DateTime(nowdate.Year, nowdate.Month, nowdate.Day, 0, 0, 0, 0);
                DateTime endDate = dateRef;

                this.cmbFromTime.Items.Clear();
                this.cmbToTime.Items.Clear();

                // With 15 min this adds 96 slots, 00:00, 00:15 up to 23:45, to both lists. With 60
                // min it adds 24 slots, 00:00 to 23:00.
                for (Int32 index = 0; index < temp; index++)
                {
                    cmbFromTime.Items.Add(endDate.ToString("HH:mm"));
                    cmbToTime.Items.Add(endDate.ToString("HH:mm"));
                    endDate = dateRef.AddMinutes(sipIntervals);
                    dateRef = endDate;
                }
                // By default, "from" is the second slot (00:15 for 15 min) and "to" is the last
                // slot of the day.
                cmbFromTime.SelectedIndex = 1;
                cmbToTime.SelectedIndex = cmbToTime.Items.Count - 1;
            }
            catch (Exception ex)
            {
                Logger.Log("LoadSurveyReadingFrame", "calculateSIPInMinutes - On Exe: " + ex.Message);
            }
        }

        #region Error Handling
        /// <summary>
        /// One status dialog is created lazily and reused. It always reports the channel-not-open
        /// status for the given operation.
        /// </summary>
        public void CommsBusyState(int Opncode)
        {
            string strOperation = "";
            string strStatus = "";
            string strResult = "";

            if (frmStatus == null)
            {
                frmStatus = new ConnectionStatusForm();
            }

            // SetUpFailure fills the operation, status and result texts by ref. The status text is
            // replaced on the next line.
            OperationTypeDescription.SetUpFailure(Opncode, ref strOperation, ref strStatus, ref strResult);
            frmStatus.SetOperationMessage(strOperation);

            strStatus = StatusMessageDescription.GetStatusMessages((int)OperationProtocolMsg.COMMUNICATION_CHANNEL_NOT_OPEN);
            frmStatus.SetStatusMessage(strStatus);
            frmStatus.SetResultMessage(strResult);
            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;
            // ShowDialog blocks until the user closes the dialog.
            frmStatus.ShowDialog();
        }
        /// <summary>
        /// Shows the status code stored by the last ReadProfileCallback. The message line is
        /// cleared before the dialog opens and reset to the prompt after it closes.
        /// </summary>
        public void SetFailureStatus(int Opncode)
        {
            string strOperation = "";
            string strStatus = "";
            string strResult = "";

            this.readingErrorFLl.Text = "";
            OperationTypeDescription.SetUpFailure(Opncode, ref strOperation, ref strStatus, ref strResult);

            if (frmStatus == null)
            {
                frmStatus = new ConnectionStatusForm();
            }

            frmStatus.SetOperationMessage(strOperation);

            // The status comes from the FStatusCode field rather than a parameter, so this reports
            // whichever chunk completed last, or -1 if none has.
            strStatus = StatusMessageDescription.GetStatusMessages(FStatusCode);
            frmStatus.SetStatusMessage(strStatus);
            frmStatus.SetResultMessage(strResult);
            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;
            frmStatus.ShowDialog();
            this.SetStatusMessage(false);
        }
        #endregion      

        /// <summary>
        /// Completion handler for an asynchronous export. It runs off the UI thread, so the cursor
        /// change goes through Invoke.
        /// </summary>
        private void PrintPDFCallback(IAsyncResult ar)
        {
            try
            {
                // EndInvoke is called on the same delegate instance that the export was started
                // with, which is why that delegate is kept in a field.
                int Statuscode = _readPrintDataDelegate.EndInvoke(ar);

                this.Invoke((MethodInvoker)(() => { this.Cursor = Cursors.Default; }));

                MessageBox.Show(resource.GetString("FileExportMessage"), "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                Logger.Log("LoadSurveyReadingFrame", "PrintPDFCallback - On Exe: " + ex.Message);
            }
        }

        /// <summary>
        /// Exports the current readings to PDF synchronously on the UI thread, then confirms the
        /// export. The cursor is always restored in finally.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Lets pending window messages run before the file dialog opens.
                System.Windows.Forms.Application.DoEvents();
                this._readPrintDataDelegate = new ReadPrintDelegate(this._panelMeter.FObjController.PrintDLMSReadingData);
                SaveFileDialog saveFileDialog1 = new SaveFileDialog();

                saveFileDialog1.Filter = "PDF Files | *.PDF";
                saveFileDialog1.DefaultExt = "PDF";

                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    string FileName = saveFileDialog1.FileName;
                    this.Cursor = Cursors.WaitCursor;
                    // The file is not opened afterwards because OpenIt is false. isEnergy false
                    // and dropname 0 are passed as they stand.
                    this._readPrintDataDelegate(FileName, false, (int)ZalviLin.ConstantDeclaration.UsageType.LoadSurveySession, false,0);
                    MessageBox.Show(resource.GetString("FileExportMessage"), "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("LoadSurveyReadingFrame ", "btnSave_Click :" + ex.Message);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// On each show, the thread culture is set to a new instance of the same culture name, the
        /// help context is set, the status panel is refreshed and the GUI setup runs again.
        /// </summary>
        private void LoadSurveyReadingFrame_VisibleChanged(object sender, EventArgs e)
        {
            this.SuspendLayout();
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // The culture is set on every visibility change, hiding included. The rest runs only
            // when the frame becomes visible.
            Thread.CurrentThread.CurrentCulture = new CultureInfo(culture.Name);

            if (this.Visible)
            {
                // HelpContextID is set through the type name, so the help context is shared rather
                // than kept per instance.
                BaseListboxFrame.HelpContextID = ((int)HelpIndex.LoadSurveyLog).ToString();
                Application.DoEvents();
                this.UpdateProgressStatusPlugIn(-1);
                this.UpdateMeterStatusDetailPlugIn(_panelMeter.FObjController.ReturnMeterStatusDetails(_panelMeter.FObjController.FObjConfigurationData, false, true, resource.GetString("RS_LoggerStatus")));

                // Rebinds the logger list and reapplies the table settings each time the frame is
                // shown.
                setupGUI();
            }
            this.ResumeLayout();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            // Opens help through the base frame's plug-in routine.
            this.ShowHelpUsingContextIDPlugIn();
        }

        #region Component Designer generated code

        /// <summary>
        /// Container passed to readingErrorFLl and toolTipLoggerReading when they are created, so
        /// disposing it releases both.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel pnlLogger;
        private System.Windows.Forms.ComboBox cmbLogger;
        private System.Windows.Forms.Label lblLogger;
        private System.Windows.Forms.Panel pnlLoggerDetails;
        private System.Windows.Forms.Panel pnlFlagInfo1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblFromDate;
        private System.Windows.Forms.DateTimePicker dateTimePickerFromDate;
        private System.Windows.Forms.DateTimePicker dateTimePickerToDate;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel5;
        /// <summary>
        /// Shows the running count of interval rows for the current read.
        /// </summary>
        private System.Windows.Forms.Label lblSIPCount;
        /// <summary>
        /// Shows the logger interval in minutes, for example "15 min".
        /// </summary>
        private System.Windows.Forms.Label lblSIPInterval;
        private System.Windows.Forms.Label lblNoOfRows;
        private System.Windows.Forms.Label lblPeriod;
        private System.Windows.Forms.Button btnReadLogger;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.CheckBox chkSortOrder;
        private System.Windows.Forms.Panel pnlLoggerData;
        /// <summary>
        /// Owner-drawn table. ResetGUI removes its columns and setUpValues rebuilds them on each
        /// read.
        /// </summary>
        private System.Windows.Forms.ListView lvLoggerData;
        /// <summary>
        /// Holds "HH:mm" slot texts filled by calculateSIPInMinutes. The read splits the selected
        /// text at ':'.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbToTime;
        /// <summary>
        /// Same slot list as cmbToTime. Its last item is also used as the end-of-day point for each
        /// chunk.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbFromTime;
        private System.Windows.Forms.Panel pnlMessage;
        /// <summary>
        /// Message line. SetStatusMessage makes it red for errors and green for the read prompt.
        /// </summary>
        private Evnevio.Components.Common.FadingLabel readingErrorFLl;
        /// <summary>
        /// Legend for the first six flag entries. lsFlagInfo2 holds the rest.
        /// </summary>
        private System.Windows.Forms.ListBox lsFlagInfo1;
        private System.Windows.Forms.ListBox lsFlagInfo2;
        private System.Windows.Forms.Panel pnlFlagInfo2;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.ToolTip toolTipLoggerReading;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only when called with disposing true.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the controls and wires the Load, VisibleChanged, logger selection,
        /// Read, Save and Help handlers. The constructor calls it first so that no handler can
        /// touch a control that does not exist yet.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoadSurveyReadingFrame));
            this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlLogger = new System.Windows.Forms.Panel();
            this.chkSortOrder = new System.Windows.Forms.CheckBox();
            this.cmbLogger = new System.Windows.Forms.ComboBox();
            this.lblLogger = new System.Windows.Forms.Label();
            this.pnlLoggerDetails = new System.Windows.Forms.Panel();
            this.btnReadLogger = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.panel5 = new System.Windows.Forms.Panel();
            this.lblSIPCount = new System.Windows.Forms.Label();
            this.lblSIPInterval = new System.Windows.Forms.Label();
            this.lblNoOfRows = new System.Windows.Forms.Label();
            this.lblPeriod = new System.Windows.Forms.Label();
            this.pnlFlagInfo1 = new System.Windows.Forms.Panel();
            this.lsFlagInfo1 = new System.Windows.Forms.ListBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cmbToTime = new System.Windows.Forms.ComboBox();
            this.cmbFromTime = new System.Windows.Forms.ComboBox();
            this.dateTimePickerToDate = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.dateTimePickerFromDate = new System.Windows.Forms.DateTimePicker();
            this.lblFromDate = new System.Windows.Forms.Label();
            this.pnlFlagInfo2 = new System.Windows.Forms.Panel();
            this.lsFlagInfo2 = new System.Windows.Forms.ListBox();
            this.pnlLoggerData = new System.Windows.Forms.Panel();
            this.lvLoggerData = new System.Windows.Forms.ListView();
            this.pnlMessage = new System.Windows.Forms.Panel();
            this.btnHelp = new System.Windows.Forms.Button();
            this.readingErrorFLl = new Evnevio.Components.Common.FadingLabel(this.components);
            this.toolTipLoggerReading = new System.Windows.Forms.ToolTip(this.components);
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.tableLayoutPanelMain.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.pnlLogger.SuspendLayout();
            this.pnlLoggerDetails.SuspendLayout();
            this.panel5.SuspendLayout();
            this.pnlFlagInfo1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.pnlFlagInfo2.SuspendLayout();
            this.pnlLoggerData.SuspendLayout();
            this.pnlMessage.SuspendLayout();
            this.SuspendLayout();
            // 
            // noConnectionPnl
            // 
            resources.ApplyResources(this.noConnectionPnl, "noConnectionPnl");
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.tableLayoutPanelMain);
            resources.ApplyResources(this.contentPanel, "contentPanel");
            // 
            // tableLayoutPanelMain
            // 
            resources.ApplyResources(this.tableLayoutPanelMain, "tableLayoutPanelMain");
            this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanel1, 0, 1);
            this.tableLayoutPanelMain.Controls.Add(this.pnlLoggerData, 0, 2);
            this.tableLayoutPanelMain.Controls.Add(this.pnlMessage, 0, 0);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.pnlLogger, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.pnlLoggerDetails, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.pnlFlagInfo1, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.groupBox1, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.pnlFlagInfo2, 4, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // pnlLogger
            // 
            this.pnlLogger.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlLogger.Controls.Add(this.chkSortOrder);
            this.pnlLogger.Controls.Add(this.cmbLogger);
            this.pnlLogger.Controls.Add(this.lblLogger);
            resources.ApplyResources(this.pnlLogger, "pnlLogger");
            this.pnlLogger.Name = "pnlLogger";
            // 
            // chkSortOrder
            // 
            resources.ApplyResources(this.chkSortOrder, "chkSortOrder");
            this.chkSortOrder.Checked = true;
            this.chkSortOrder.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSortOrder.Name = "chkSortOrder";
            this.chkSortOrder.UseVisualStyleBackColor = true;
            // 
            // cmbLogger
            // 
            this.cmbLogger.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLogger.FormattingEnabled = true;
            resources.ApplyResources(this.cmbLogger, "cmbLogger");
            this.cmbLogger.Name = "cmbLogger";
            this.cmbLogger.SelectedIndexChanged += new System.EventHandler(this.cmbLogger_SelectedIndexChanged);
            // 
            // lblLogger
            // 
            resources.ApplyResources(this.lblLogger, "lblLogger");
            this.lblLogger.Name = "lblLogger";
            // 
            // pnlLoggerDetails
            // 
            this.pnlLoggerDetails.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlLoggerDetails.Controls.Add(this.btnReadLogger);
            this.pnlLoggerDetails.Controls.Add(this.btnSave);
            this.pnlLoggerDetails.Controls.Add(this.panel5);
            resources.ApplyResources(this.pnlLoggerDetails, "pnlLoggerDetails");
            this.pnlLoggerDetails.Name = "pnlLoggerDetails";
            // 
            // btnReadLogger
            // 
            resources.ApplyResources(this.btnReadLogger, "btnReadLogger");
            this.btnReadLogger.Name = "btnReadLogger";
            this.btnReadLogger.UseVisualStyleBackColor = true;
            this.btnReadLogger.Click += new System.EventHandler(this.btnReadLogger_Click);
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // panel5
            // 
            this.panel5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel5.Controls.Add(this.lblSIPCount);
            this.panel5.Controls.Add(this.lblSIPInterval);
            this.panel5.Controls.Add(this.lblNoOfRows);
            this.panel5.Controls.Add(this.lblPeriod);
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            // 
            // lblSIPCount
            // 
            resources.ApplyResources(this.lblSIPCount, "lblSIPCount");
            this.lblSIPCount.Name = "lblSIPCount";
            // 
            // lblSIPInterval
            // 
            resources.ApplyResources(this.lblSIPInterval, "lblSIPInterval");
            this.lblSIPInterval.Name = "lblSIPInterval";
            // 
            // lblNoOfRows
            // 
            resources.ApplyResources(this.lblNoOfRows, "lblNoOfRows");
            this.lblNoOfRows.Name = "lblNoOfRows";
            // 
            // lblPeriod
            // 
            resources.ApplyResources(this.lblPeriod, "lblPeriod");
            this.lblPeriod.Name = "lblPeriod";
            // 
            // pnlFlagInfo1
            // 
            this.pnlFlagInfo1.BackColor = System.Drawing.SystemColors.Info;
            this.pnlFlagInfo1.Controls.Add(this.lsFlagInfo1);
            resources.ApplyResources(this.pnlFlagInfo1, "pnlFlagInfo1");
            this.pnlFlagInfo1.Name = "pnlFlagInfo1";
            // 
            // lsFlagInfo1
            // 
            this.lsFlagInfo1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.lsFlagInfo1, "lsFlagInfo1");
            this.lsFlagInfo1.FormattingEnabled = true;
            this.lsFlagInfo1.Name = "lsFlagInfo1";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cmbToTime);
            this.groupBox1.Controls.Add(this.cmbFromTime);
            this.groupBox1.Controls.Add(this.dateTimePickerToDate);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.dateTimePickerFromDate);
            this.groupBox1.Controls.Add(this.lblFromDate);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // cmbToTime
            // 
            this.cmbToTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbToTime.FormattingEnabled = true;
            resources.ApplyResources(this.cmbToTime, "cmbToTime");
            this.cmbToTime.Name = "cmbToTime";
            // 
            // cmbFromTime
            // 
            this.cmbFromTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFromTime.FormattingEnabled = true;
            resources.ApplyResources(this.cmbFromTime, "cmbFromTime");
            this.cmbFromTime.Name = "cmbFromTime";
            // 
            // dateTimePickerToDate
            // 
            this.dateTimePickerToDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            resources.ApplyResources(this.dateTimePickerToDate, "dateTimePickerToDate");
            this.dateTimePickerToDate.Name = "dateTimePickerToDate";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // dateTimePickerFromDate
            // 
            this.dateTimePickerFromDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            resources.ApplyResources(this.dateTimePickerFromDate, "dateTimePickerFromDate");
            this.dateTimePickerFromDate.Name = "dateTimePickerFromDate";
            // 
            // lblFromDate
            // 
            resources.ApplyResources(this.lblFromDate, "lblFromDate");
            this.lblFromDate.Name = "lblFromDate";
            // 
            // pnlFlagInfo2
            // 
            this.pnlFlagInfo2.BackColor = System.Drawing.SystemColors.Info;
            this.pnlFlagInfo2.Controls.Add(this.lsFlagInfo2);
            resources.ApplyResources(this.pnlFlagInfo2, "pnlFlagInfo2");
            this.pnlFlagInfo2.Name = "pnlFlagInfo2";
            // 
            // lsFlagInfo2
            // 
            this.lsFlagInfo2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.lsFlagInfo2, "lsFlagInfo2");
            this.lsFlagInfo2.FormattingEnabled = true;
            this.lsFlagInfo2.Name = "lsFlagInfo2";
            // 
            // pnlLoggerData
            // 
            this.pnlLoggerData.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlLoggerData.Controls.Add(this.lvLoggerData);
            resources.ApplyResources(this.pnlLoggerData, "pnlLoggerData");
            this.pnlLoggerData.Name = "pnlLoggerData";
            // 
            // lvLoggerData
            // 
            resources.ApplyResources(this.lvLoggerData, "lvLoggerData");
            this.lvLoggerData.Name = "lvLoggerData";
            this.lvLoggerData.UseCompatibleStateImageBehavior = false;
            // 
            // pnlMessage
            // 
            this.pnlMessage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlMessage.Controls.Add(this.btnHelp);
            this.pnlMessage.Controls.Add(this.readingErrorFLl);
            resources.ApplyResources(this.pnlMessage, "pnlMessage");
            this.pnlMessage.Name = "pnlMessage";
            // 
            // btnHelp
            // 
            this.btnHelp.BackColor = System.Drawing.Color.Transparent;
            this.btnHelp.CausesValidation = false;
            this.btnHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.FlatAppearance.BorderSize = 0;
            this.btnHelp.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
            this.btnHelp.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.btnHelp.Image = global::IxraRen.Properties.Resources.Apps_help_icon;
            this.btnHelp.Name = "btnHelp";
            this.toolTipLoggerReading.SetToolTip(this.btnHelp, resources.GetString("btnHelp.ToolTip"));
            this.btnHelp.UseVisualStyleBackColor = false;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // readingErrorFLl
            // 
            resources.ApplyResources(this.readingErrorFLl, "readingErrorFLl");
            this.readingErrorFLl.BackColor = System.Drawing.SystemColors.Control;
            this.readingErrorFLl.ChangeRate = 2;
            this.readingErrorFLl.FadingEnabled = false;
            this.readingErrorFLl.ForeColor = System.Drawing.Color.FromArgb(255, 0, 0);
            this.readingErrorFLl.HeightAutoResize = true;
            this.readingErrorFLl.Interval = 16;
            this.readingErrorFLl.Name = "readingErrorFLl";
            // 
            // toolTipLoggerReading
            // 
            this.toolTipLoggerReading.IsBalloon = true;
            // 
            // LoadSurveyReadingFrame
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "LoadSurveyReadingFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = global::IxraRen.Properties.Resources.Reading_Child1;
            this.Load += new System.EventHandler(this.LoadSurveyReadingFrame_Load);
            this.VisibleChanged += new System.EventHandler(this.LoadSurveyReadingFrame_VisibleChanged);
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.pnlLogger.ResumeLayout(false);
            this.pnlLogger.PerformLayout();
            this.pnlLoggerDetails.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.pnlFlagInfo1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.pnlFlagInfo2.ResumeLayout(false);
            this.pnlLoggerData.ResumeLayout(false);
            this.pnlMessage.ResumeLayout(false);
            this.pnlMessage.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
