/*
 * Builds and edits a list of DST definitions (end date, base time, offset) for one panel meter,
 * stores them in the meter's configuration, and reads them from or writes them to the connected
 * meter. Showing the frame rebuilds the list view from three parallel configuration lists:
 * DSTDate, BaseTime (stored as a base-time combo index) and Offset (stored as text). Hiding the
 * frame writes the list back when _hasChanges is set. Add, Change and Delete touch only the list
 * view, keeping it sorted and free of duplicates. Read replaces the configuration with the meter's
 * data and refreshes; Apply sends at most the first two list entries.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using JalnoDor;
using ESL.ModbusDriver;
using ESL.ModbusDriver.DO;
using ConfigViewSPM.Common;
using ConfigViewSPM.ConfigOptionProvider;

namespace ConfigViewSPM.Frames.Config
{
    #region Class DSTDefinitionConfigFrame

    /// <summary>
    /// User Control to configure the DST Definitions of <seealso cref="PanelMeter"/>.
    /// </summary>
    public class DSTDefinitionConfigFrame : BaseConfigFrame
    {
        #region Data Members

        private Button nextBtn;
        private Button previousBtn;
        private GroupBox dSTDefinitionsGbx;
        private GroupBox informationGbx;
        private Label numberOfRemainingDSTDatesLbl;
        private Label numberOfConfiguredDSTDatesLbl;
        private Label maximumDSTDatesLbl;
        private ListView dSTDefinitionsLvw;
        private ColumnHeader endDateChr;
        private ColumnHeader timeChr;
        private ColumnHeader offsetChr;
        private GroupBox dSTDefinitionGbx;
        private Button changeBtn;
        private Button removeBtn;
        private Button addBtn;
        private ComboBox offsetCbo;
        private ComboBox baseTimeCbo;
        private Label offsetLbl;
        private Label baseTimeLbl;
        private DateTimePicker dateDtp;
        private Label dateLbl;

        private Evnevio.Components.Common.FadingLabel readingErrorMessageLbl;
        private ToolTip toolTip1;
        /// <summary>
        /// Set by CheckForChanges and by a successful Change. While it is true, hiding the frame
        /// overwrites the configuration's DST lists with the list view contents. Nothing in this
        /// class sets it back to false.
        /// </summary>
        private bool _hasChanges = false;
        /// <summary>
        /// Supplies PanelMeterConfiguration.DSTDefinitions, whose DSTDate, BaseTime and Offset
        /// lists are read and written in step, so index i in each list describes the same
        /// definition.
        /// </summary>
        private PanelMeter _panelMeter = null;
        /// <summary>
        /// Kept to reach the main frame, for the product configuration options on Load and for the
        /// save-configuration node in nextBtn_Click.
        /// </summary>
        PanelMeterFrame _panelMeterFrame = null;
        /// <summary>
        /// Result of the most recent meter information query by Read or Apply. It is null when the
        /// query threw, and in Apply also when the query reported a message; null skips the rest of
        /// the handler.
        /// </summary>
        MBS_o_MeterGeneralInformation objMeterInformation = null;
        //Max DST Dates supported per product.
        private int MAX_DST_DEFINITIONS = Int32.MinValue;
        /// <summary>
        /// Holds the last DST configuration fetched by Read. Its three lists are assigned to the
        /// panel meter's configuration.
        /// </summary>
        MBS_o_DSTConfiguration _dstConfigInfo = new MBS_o_DSTConfiguration();
        /// <summary>
        /// Used by Read and Apply to query the meter's general information and its exceptionMsg
        /// before any DST data is read or written.
        /// </summary>
        MeterGeneralInformationForm meterGeneralInfoForm = null;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disable DST toggling check box
        /// </summary>
        private CheckBox chkBxDisableDST;
        private Panel panel1;
        private Label label1;
        #endregion Data Members

        #region Construction

        /// <summary>
        /// Initializes a new instance for the given panel meter frame.
        /// </summary>
        /// 
        public DSTDefinitionConfigFrame(PanelMeterFrame panelMeterFrame)
        {
            // The panel meter comes from the frame passed in, so it must be set on that frame
            // before this control is constructed.
            _panelMeter = panelMeterFrame.PanelMeter;
            _panelMeterFrame = panelMeterFrame;
            //UI bug fixes for SPM (Sprint : 15)
            meterGeneralInfoForm = new MeterGeneralInformationForm();

            // Must run before FillCombos, because the two combo boxes are created inside
            // InitializeComponent.
            InitializeComponent();

            // Fills the combos once per instance, so combo indexes stay fixed for the lifetime of
            // the control.
            FillCombos();
        }

        #endregion Constructor

        #region Private, Protected Methods

        /// <summary>
        /// Filling Combo data members
        /// </summary>
        private void FillCombos()
        {
            // Only the time of day matters here. The year-1 date just gives the loop a fixed
            // starting midnight.
            DSTBaseTime startTime = new DSTBaseTime(new DateTime(1, 1, 1, 0, 0, 0));
            DateTime endTime = new DateTime(1, 1, 1, 23, 30, 0);

            // Adds 48 entries, 00:00 through 23:30 in 30-minute steps. The next step reaches
            // midnight of the following day, which is past endTime and ends the loop. The
            // configuration's BaseTime list stores an index into these entries, so this order must
            // not change: index 5, for example, is 02:30.
            do
            {
                baseTimeCbo.Items.Add(startTime);
                startTime = new DSTBaseTime(startTime._dateTime.AddMinutes(30));
            }
            while (startTime._dateTime <= endTime);

            // Preselects the first entry so that the Add and Change handlers find a SelectedItem.
            if (baseTimeCbo.Items.Count > 0)
            {
                baseTimeCbo.SelectedIndex = 0;
            }
            // Adds 16 offsets, -4:00 through +3:30 in 30-minute steps (-240 to +210 minutes). The
            // configuration stores each offset as the entry's text and finds it again with
            // FindString.
            DSTOffset startOffset = new DSTOffset(new TimeSpan(-4, 0, 0));
            TimeSpan endOffset = new TimeSpan(3, 30, 0);

            do
            {
                offsetCbo.Items.Add(startOffset);
                startOffset = new DSTOffset(startOffset._timeSpan.Add(new TimeSpan(0, 30, 0)));
            }
            while (startOffset._timeSpan <= endOffset);

            if (offsetCbo.Items.Count > 0)
            {
                offsetCbo.SelectedIndex = 0;
            }

        }

        /// <summary>
        /// Handles the VisibleChanged event of the DSTDefinitionConfigFrame control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void DSTDefinitionConfigFrame_VisibleChanged(object sender, EventArgs e)
        {
            // The visible branch loads the configuration into the list view; the hidden branch
            // saves the list view into the configuration.
            if (this.Visible)
            {
                // Move the buttons into their correct positions
                Point pApplyBtn = applyBtn.Location;
                // Places Apply and Read at fixed distances from the control's right edge, because
                // the control width can vary.
                pApplyBtn.X = this.Size.Width - 120;
                applyBtn.Location = pApplyBtn;

                Point pReadBtn = readBtn.Location;
                pReadBtn.X = this.Size.Width - 237;
                readBtn.Location = pReadBtn;

                //UI bug fixes for SPM (Sprint : 15)
                readBtn.Enabled = true;
                readingErrorMessageLbl.Visible = false;

                // Clears the list and rebuilds it from the configuration, so no earlier edit that
                // was not saved survives a re-show.
                dSTDefinitionsLvw.Items.Clear();
                DSTDefinitionsHelper dSTH = new DSTDefinitionsHelper();
                // Expects BaseTime and Offset to hold at least as many entries as DSTDate, because
                // each index reads all three lists.
                for (int i = 0; i < _panelMeter.PanelMeterConfiguration.DSTDefinitions.DSTDate.Count; i++)
                {
                    DateTime dateTime = _panelMeter.PanelMeterConfiguration.DSTDefinitions.DSTDate[i];
                    var baseTmInd = _panelMeter.PanelMeterConfiguration.DSTDefinitions.BaseTime[i];
                    // BaseTime[i] is a position in baseTimeCbo, not a time. An index outside 0 to
                    // 47 makes the Items indexer throw.
                    var bT = baseTimeCbo.Items[baseTmInd] as DSTBaseTime;
                    // FindString returns the first offset entry whose text starts with the stored
                    // string, or -1 if none matches. The indexer on the next line then throws for
                    // -1.
                    var offInd = offsetCbo.FindString(_panelMeter.PanelMeterConfiguration.DSTDefinitions.Offset[i]);
                    var off = offsetCbo.Items[offInd] as DSTOffset;
                    // Keeps only the date part of the stored DSTDate and takes the clock time from
                    // the base-time entry. With base index 5, the stored day becomes that day at
                    // 02:30.
                    DSTDefinitionHelper dND = new DSTDefinitionHelper(new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, bT._dateTime.Hour, bT._dateTime.Minute, bT._dateTime.Second));
                    dND.Offset = off._timeSpan;
                    dSTH.DSTDefinitions.Add(dND);
                }

                // Sorts the definitions before adding them, so the list view shows them in the
                // helper's date order.
                dSTH.SortDates();
                foreach (DSTDefinitionHelper t in dSTH.DSTDefinitions)
                {
                    // Each helper is added as a list item. The other handlers read the definition
                    // back from each item's Tag.
                    dSTDefinitionsLvw.Items.Add(t);
                }

                UpdateInfoLabels();

                // Add is enabled only below the product limit and while DST is not removed. Until
                // Load has found the product's DST section, the limit is Int32.MinValue, so this
                // test fails.
                addBtn.Enabled = (dSTDefinitionsLvw.Items.Count < MAX_DST_DEFINITIONS) && (_panelMeter.PanelMeterConfiguration.DSTDefinitions.RemoveDST == false);
                // Setting Checked here raises chkBxDisableDST_CheckedChanged when the value
                // differs. That handler then recomputes the button states and may set _hasChanges.
                chkBxDisableDST.Checked = (_panelMeter.PanelMeterConfiguration.DSTDefinitions.RemoveDST == true);
                // Change and Delete need an enabled list with at least one entry. Selection is
                // checked later, inside their handlers.
                changeBtn.Enabled = (dSTDefinitionsLvw.Enabled && dSTDefinitionsLvw.Items.Count > 0);
                removeBtn.Enabled = (dSTDefinitionsLvw.Enabled && dSTDefinitionsLvw.Items.Count > 0);
            }
            else
            {
                // The disable-DST flag is always saved on hide, even when the list itself is not
                // saved.
                _panelMeter.PanelMeterConfiguration.DSTDefinitions.RemoveDST = this.chkBxDisableDST.Checked;
                if (_hasChanges)
                {
                    // Clears all three lists together and then refills them in list view order,
                    // keeping them parallel.
                    _panelMeter.PanelMeterConfiguration.DSTDefinitions.DSTDate.Clear();
                    _panelMeter.PanelMeterConfiguration.DSTDefinitions.BaseTime.Clear();
                    _panelMeter.PanelMeterConfiguration.DSTDefinitions.Offset.Clear();
                    foreach (ListViewItem item in dSTDefinitionsLvw.Items)
                    {
                        DSTDefinitionHelper dSTH = item.Tag as DSTDefinitionHelper;
                        _panelMeter.PanelMeterConfiguration.DSTDefinitions.DSTDate.Add(dSTH.DateTimeValue);
                        DSTBaseTime bT = new DSTBaseTime(dSTH.DateTimeValue);
                        // Converts the definition's time of day back into a base-time combo index
                        // by text match. For 02:30 the stored index is 5.
                        var indx = baseTimeCbo.FindString(bT.ToString());

                        _panelMeter.PanelMeterConfiguration.DSTDefinitions.BaseTime.Add(indx);
                        DSTOffset off = new DSTOffset(dSTH.Offset);
                        // The offset is stored as the text of a DSTOffset. The visible branch
                        // finds that text again with FindString.
                        _panelMeter.PanelMeterConfiguration.DSTDefinitions.Offset.Add(off.ToString());
                    }
                    // DefinitionNumber records the saved count. CheckForChanges compares the list
                    // size against it.
                    _panelMeter.PanelMeterConfiguration.DSTDefinitions.DefinitionNumber = dSTDefinitionsLvw.Items.Count;

                    // Flags this frame in the meter's change map, keyed by the control Name.
                    _panelMeter.ConfigurationHasChanged[this.Name] = _hasChanges;
                }
            }

            //UI bug fixes for SPM (Sprint : 15)
            if (_panelMeter.PanelMeterConfiguration.DSTDefinitions.DSTDate.Count > 0)
            {
                // After either branch, any stored DST date flags this frame as changed, whether or
                // not _hasChanges was set.
                _panelMeter.ConfigurationHasChanged[this.Name] = true;
            }
        }

        /// <summary>
        /// Checks for changes.
        /// </summary>
        private void CheckForChanges()
        {
            // A checked disable box always counts as a change but turns Apply off. This matches
            // the checkbox handler.
            if (chkBxDisableDST.Checked)
            {
                applyBtn.Enabled = false;
                _hasChanges = true;

            }
            else if (_panelMeter.PanelMeterConfiguration.DSTDefinitions.DefinitionNumber != dSTDefinitionsLvw.Items.Count)
            {
                applyBtn.Enabled = true;
                _hasChanges = applyBtn.Enabled;
            }
        }

        /// <summary>
        /// Handles the Click event of the addBtn control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void addBtn_Click(object sender, EventArgs e)
        {
            // Relies on both combos having a selection, which FillCombos sets up and the
            // DropDownList style keeps.
            DSTBaseTime bT = baseTimeCbo.SelectedItem as DSTBaseTime;
            DSTOffset off = offsetCbo.SelectedItem as DSTOffset;
            // Joins the picker's date with the base-time entry's hour, minute and second. Any time
            // part of the picker value is dropped.
            DSTDefinitionHelper dSTH = new DSTDefinitionHelper(new DateTime(dateDtp.Value.Year, dateDtp.Value.Month, dateDtp.Value.Day, bT._dateTime.Hour, bT._dateTime.Minute, bT._dateTime.Second));
            dSTH.Offset = off._timeSpan;
            // AddDate checks for a duplicate, inserts, re-sorts and updates the Add and Delete
            // buttons and the labels.
            AddDate(dSTH);

            changeBtn.Enabled = (dSTDefinitionsLvw.Enabled && dSTDefinitionsLvw.Items.Count > 0);
            removeBtn.Enabled = (dSTDefinitionsLvw.Enabled && dSTDefinitionsLvw.Items.Count > 0);

            //UI bug fixes for SPM (Sprint : 15)
            readingErrorMessageLbl.Visible = false;

            // Runs last, so that the new entry count is compared with the saved DefinitionNumber.
            CheckForChanges();
        }

        /// <summary>
        /// Does the date exist.
        /// </summary>
        /// <param name="dSTH">The DST definition to look for.</param>
        /// <param name="selectedLvi">The list item to skip.</param>
        /// <returns></returns>
        private bool DoDateExist(DSTDefinitionHelper dSTH, ListViewItem selectedLvi)
        {
            // Linear scan using the helper's Equals. Passing the item being edited as selectedLvi
            // lets Change keep the same value without it counting as its own duplicate; null skips
            // no item.
            foreach (ListViewItem item in dSTDefinitionsLvw.Items)
            {
                if (item == selectedLvi) continue;
                DSTDefinitionHelper dSTHlvi = item.Tag as DSTDefinitionHelper;
                if (dSTHlvi.Equals(dSTH))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Does the sort dates.
        /// </summary>
        private void DoSortDates()
        {
            // Collects the helpers from every item's Tag, sorts them, clears the list and adds
            // them again. Callers that need the sorted order must call this after each edit.
            DSTDefinitionsHelper dSTH = new DSTDefinitionsHelper();
            foreach (ListViewItem item in dSTDefinitionsLvw.Items)
            {
                DSTDefinitionHelper dSTHLvwItem = item.Tag as DSTDefinitionHelper;
                dSTH.DSTDefinitions.Add(dSTHLvwItem);
            }
            dSTH.SortDates();
            dSTDefinitionsLvw.Items.Clear();
            foreach (DSTDefinitionHelper t in dSTH.DSTDefinitions)
            {
                dSTDefinitionsLvw.Items.Add(t);
            }
        }

        /// <summary>
        /// Adds the date.
        /// </summary>
        /// <param name="dSTH">The DST definition - date, basetime &amp; offset.</param>
        private void AddDate(DSTDefinitionHelper dSTH)
        {
            // A duplicate shows the conflict message and leaves the list unchanged. The button and
            // label updates below run in both cases.
            if (!DoDateExist(dSTH, null))
            {
                dSTDefinitionsLvw.Items.Add(dSTH);
                DoSortDates();
            }
            else
            {
                MessageBox.Show(Properties.Resources.BillingDateConflictMessage, Properties.Resources.BillingDateConflictCaption);
            }

            // This test uses only the entry count against the product limit.
            addBtn.Enabled = dSTDefinitionsLvw.Items.Count < MAX_DST_DEFINITIONS;
            // Delete here also needs a current selection.
            removeBtn.Enabled = (dSTDefinitionsLvw.Items.Count > 0) && (dSTDefinitionsLvw.SelectedIndices.Count > 0);

            UpdateInfoLabels();
        }

        /// <summary>
        /// Handles the Click event of the changeBtn control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void changeBtn_Click(object sender, EventArgs e)
        {
            // Works only with exactly one selected item. With none or several selected, the click
            // does nothing.
            if (dSTDefinitionsLvw.SelectedItems.Count == 1)
            {

                dSTDefinitionsLvw.SuspendLayout();
                ListViewItem myItem = dSTDefinitionsLvw.SelectedItems[0];

                DSTBaseTime bT = baseTimeCbo.SelectedItem as DSTBaseTime;
                DSTOffset off = offsetCbo.SelectedItem as DSTOffset;
                // Builds the replacement from the current picker and combo values, in the same way
                // as addBtn_Click.
                DSTDefinitionHelper newDST = new DSTDefinitionHelper(new DateTime(dateDtp.Value.Year, dateDtp.Value.Month, dateDtp.Value.Day, bT._dateTime.Hour, bT._dateTime.Minute, bT._dateTime.Second));
                newDST.Offset = off._timeSpan;
                // Passes myItem so that the item being edited is ignored in the duplicate check.
                if (!DoDateExist(newDST, myItem))
                {
                    // Puts the three column texts (end date, base time, offset) into the existing
                    // item. The Tag is then replaced, because the save paths read the definition
                    // from the Tag rather than from the text.
                    string[] temp = newDST.GetStringItems();
                    myItem.SubItems[0].Text = temp[0];
                    myItem.SubItems[1].Text = temp[1];
                    myItem.SubItems[2].Text = temp[2];
                    myItem.Tag = newDST;
                    DoSortDates();
                    // The entry count has not changed, so CheckForChanges would not see this edit.
                    // The flag is therefore set directly.
                    _hasChanges = true;
                }
                else
                {
                    MessageBox.Show(Properties.Resources.BillingDateConflictMessage, Properties.Resources.BillingDateConflictCaption);
                }
                // Pairs with SuspendLayout above, so the list redraws once after the edit and the
                // re-sort.
                dSTDefinitionsLvw.ResumeLayout();

                //UI bug fixes for SPM (Sprint : 15)
                readingErrorMessageLbl.Visible = false;
            }
        }

        /// <summary>
        /// Handles the Click event of the removeBtn control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void removeBtn_Click(object sender, EventArgs e)
        {
            // Copies the selection into an array first. Removing items changes SelectedItems, so
            // the list is not enumerated while it is being modified.
            Object[] selectedObjects = new Object[dSTDefinitionsLvw.SelectedItems.Count];
            dSTDefinitionsLvw.SelectedItems.CopyTo(selectedObjects, 0);
            IEnumerable reverseSelected = selectedObjects.Reverse();

            foreach (ListViewItem item in selectedObjects)
            {
                if (item != null)
                {
                    dSTDefinitionsLvw.Items.Remove(item);
                }
            }

            // Recomputes Add from the new count.
            addBtn.Enabled = dSTDefinitionsLvw.Items.Count < MAX_DST_DEFINITIONS;
            removeBtn.Enabled = (dSTDefinitionsLvw.Items.Count > 0) && (dSTDefinitionsLvw.SelectedIndices.Count > 0);

            // Compares the reduced count with DefinitionNumber to set _hasChanges and Apply.
            CheckForChanges();

            // These assignments run after CheckForChanges. They set Delete again, this time
            // without needing a selection, and set Apply purely from whether the list is enabled
            // and has entries.
            changeBtn.Enabled = (dSTDefinitionsLvw.Enabled && dSTDefinitionsLvw.Items.Count > 0);
            removeBtn.Enabled = (dSTDefinitionsLvw.Enabled && dSTDefinitionsLvw.Items.Count > 0);
            applyBtn.Enabled = (dSTDefinitionsLvw.Enabled && dSTDefinitionsLvw.Items.Count > 0);

            //UI bug fixes for SPM (Sprint : 15)
            readingErrorMessageLbl.Visible = false;

            UpdateInfoLabels();
        }

        /// <summary>
        /// Update the information labels.
        /// </summary>
        private void UpdateInfoLabels()
        {
            // Fills the three summary labels from the limit and the list count. With a limit of 10
            // and 3 entries, remaining shows 7. Before Load sets the limit it is Int32.MinValue,
            // and MinValue minus the count wraps around in default unchecked arithmetic.
            maximumDSTDatesLbl.Text = string.Format(Properties.Resources.MaxDSTDefinitions, MAX_DST_DEFINITIONS);
            numberOfConfiguredDSTDatesLbl.Text = string.Format(Properties.Resources.NumberOfConfiguredDSTDefinitions, dSTDefinitionsLvw.Items.Count);
            numberOfRemainingDSTDatesLbl.Text = string.Format(Properties.Resources.RemainingDSTDefinitions, MAX_DST_DEFINITIONS - dSTDefinitionsLvw.Items.Count);
        }


        /// <summary>
        /// Handles the Click event of the readBtn control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>

        protected override void readBtn_Click(object sender, EventArgs e)
        {
            //UI bug fixes for SPM (Sprint : 15)
            readingErrorMessageLbl.Visible = false;


            // Error message regarding meter generation information
            try
            {
                // In this handler, an exceptionMsg only shows the message; a returned object is
                // kept. Only a thrown exception clears objMeterInformation.
                objMeterInformation = meterGeneralInfoForm.GetMeterGeneralInformation(_panelMeter);

                if (!String.IsNullOrEmpty(meterGeneralInfoForm.exceptionMsg))
                {
                    readingErrorMessageLbl.Text = meterGeneralInfoForm.exceptionMsg;
                    // Shows the message only while the frame is visible.
                    readingErrorMessageLbl.Visible = this.Visible;
                    readingErrorMessageLbl.ForeColor = System.Drawing.Color.Red;
                }

            }
            catch (Exception ex)
            {
                objMeterInformation = null;
                readingErrorMessageLbl.Text = ex.Message;
                readingErrorMessageLbl.Visible = true;
                readingErrorMessageLbl.ForeColor = System.Drawing.Color.Red;
            }

            if (objMeterInformation != null)
            {

                // Compares the three characters after the first '-' in the product code with
                // ProductId. For "AB-123X" that is "123". With no '-', IndexOf gives -1 and the
                // first three characters are used. Substring throws when fewer than three
                // characters remain, and this line is outside any try.
                if (objMeterInformation.ProductCode.Substring(objMeterInformation.ProductCode.IndexOf('-') + 1, 3) == _panelMeter.ProductId)
                {
                    try
                    {
                        //Clearing the DST Dates defined by/for liveViewConfiurations
                        dSTDefinitionsLvw.Items.Clear();
                        // Clears the list view and all three configuration lists before the fetch,
                        // so a failed fetch leaves an empty configuration and an empty list.
                        _panelMeter.PanelMeterConfiguration.DSTDefinitions.Offset.Clear();
                        _panelMeter.PanelMeterConfiguration.DSTDefinitions.DSTDate.Clear();
                        _panelMeter.PanelMeterConfiguration.DSTDefinitions.BaseTime.Clear();
                        _panelMeter.PanelMeterConfiguration.DSTDefinitions.DefinitionNumber = 0;

                        // Fetches the DST data from the meter through the panel meter's
                        // application controller.
                        _dstConfigInfo = _panelMeter.ApplicationController.GetDstConfigInfo();

                        // A null result leaves the configuration empty. The refresh below then
                        // shows an empty list.
                        if (_dstConfigInfo != null)
                        {
                            _panelMeter.PanelMeterConfiguration.DSTDefinitions.DSTDate = _dstConfigInfo.DSTDate;
                            _panelMeter.PanelMeterConfiguration.DSTDefinitions.BaseTime = _dstConfigInfo.BaseTime;
                            _panelMeter.PanelMeterConfiguration.DSTDefinitions.Offset = _dstConfigInfo.Offset;
                        }

                        // Reuses the visible-changed handler to rebuild the sorted list, buttons
                        // and labels from the configuration that was just loaded.
                        DSTDefinitionConfigFrame_VisibleChanged(sender, e);
                        readingErrorMessageLbl.Text = Properties.Resources.DSTDateReadSuccessful + DateTime.Now.ToString();
                        readingErrorMessageLbl.ForeColor = System.Drawing.Color.Green;
                        readingErrorMessageLbl.Visible = true;
                    }
                    catch (Exception ex)
                    {
                        // On failure the labels are refreshed. Add is re-enabled only when the
                        // list ended up empty, so the user can start entering definitions.
                        UpdateInfoLabels();
                        readingErrorMessageLbl.Text = ex.Message;
                        readingErrorMessageLbl.Visible = true;
                        readingErrorMessageLbl.ForeColor = System.Drawing.Color.Red;
                        if (dSTDefinitionsLvw.Items.Count == 0)
                        {
                            addBtn.Enabled = true;
                        }
                    }
                }
                else
                {

                    // Shows the product code actually reported by the meter next to the mismatch
                    // message.
                    readingErrorMessageLbl.Text = Properties.Resources.VariantMismatch + ". The connected product is " + objMeterInformation.ProductCode;
                    readingErrorMessageLbl.Visible = true;
                    readingErrorMessageLbl.ForeColor = System.Drawing.Color.Red;
                }

            }
        }

        /// <summary>
        /// Handles the Click event of the applyBtn control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected override void applyBtn_Click(object sender, EventArgs e)
        {
            readingErrorMessageLbl.Visible = false;
            // Cleared first so that a thrown query leaves it null and skips the write.
            objMeterInformation = null;

            // Error message regarding meter generation information
            try
            {
                objMeterInformation = meterGeneralInfoForm.GetMeterGeneralInformation(_panelMeter);

                if (!String.IsNullOrEmpty(meterGeneralInfoForm.exceptionMsg))
                {
                    // Unlike Read, a reported message stops Apply by dropping the meter
                    // information.
                    objMeterInformation = null;
                    readingErrorMessageLbl.Text = meterGeneralInfoForm.exceptionMsg;
                    readingErrorMessageLbl.Visible = this.Visible;
                    readingErrorMessageLbl.ForeColor = System.Drawing.Color.Red;
                }

            }
            catch (Exception ex)
            {
                readingErrorMessageLbl.Text = ex.Message;
                readingErrorMessageLbl.Visible = true;
                readingErrorMessageLbl.ForeColor = System.Drawing.Color.Red;
            }

            if (objMeterInformation != null)
            {

                if (objMeterInformation.ProductCode.Substring(objMeterInformation.ProductCode.IndexOf('-') + 1, 3) == _panelMeter.ProductId)
                {
                    // The configuration is rebuilt from the list view in its current sorted order
                    // before anything is sent. It keeps that content even if sending fails.
                    _panelMeter.PanelMeterConfiguration.DSTDefinitions.DSTDate.Clear();
                    _panelMeter.PanelMeterConfiguration.DSTDefinitions.BaseTime.Clear();
                    _panelMeter.PanelMeterConfiguration.DSTDefinitions.Offset.Clear();
                    readingErrorMessageLbl.Visible = false;
                    bool DSTstatus = false;

                    //Added as part of Multi DST support
                    try
                    {
                        MBS_o_DSTConfiguration dstConfigToValidateDates = new MBS_o_DSTConfiguration();
                        MBS_o_DSTConfiguration dstConfigToApply = new MBS_o_DSTConfiguration();

                        //Reading the date,basetime & offset and adding it to temporary instance of MBS_o_DSTConfiguration
                        foreach (ListViewItem item in dSTDefinitionsLvw.Items)
                        {
                            DSTDefinitionHelper dSTH = item.Tag as DSTDefinitionHelper;
                            _panelMeter.PanelMeterConfiguration.DSTDefinitions.DSTDate.Add(dSTH.DateTimeValue);
                            // dstConfigToValidateDates mirrors every list entry, while
                            // dstConfigToApply takes only a prefix of it below.
                            dstConfigToValidateDates.DSTDate.Add(dSTH.DateTimeValue);
                            DSTBaseTime bT = new DSTBaseTime(dSTH.DateTimeValue);
                            var indx = baseTimeCbo.FindString(bT.ToString());
                            _panelMeter.PanelMeterConfiguration.DSTDefinitions.BaseTime.Add(indx);
                            dstConfigToValidateDates.BaseTime.Add(indx);
                            DSTOffset off = new DSTOffset(dSTH.Offset);
                            _panelMeter.PanelMeterConfiguration.DSTDefinitions.Offset.Add(off.ToString());
                            dstConfigToValidateDates.Offset.Add(off.ToString());
                        }

                        // Will configure only two dates per apply configuration
                        for (var i = 0; i < dstConfigToValidateDates.DSTDate.Count; i++)
                        {
                            // Copies entry i into the batch. At most two entries are copied: i=0
                            // is copied, then i=1 is copied and the loop is forced to end. With 5
                            // entries, 2 are sent; with 1, only 1 is sent; with none, an empty
                            // configuration is sent.
                            dstConfigToApply.DSTDate.Add(dstConfigToValidateDates.DSTDate[i]);
                            dstConfigToApply.BaseTime.Add(dstConfigToValidateDates.BaseTime[i]);
                            dstConfigToApply.Offset.Add(dstConfigToValidateDates.Offset[i]);

                            // Setting i to Count makes the loop condition false after the
                            // increment, which ends the loop after the second entry.
                            if (i >= 1)// Max DST dates per batch update
                            {
                                i = dstConfigToValidateDates.DSTDate.Count;
                            }
                        }

                        // Sends the batch through the panel meter's application controller. The
                        // boolean result chooses the green success or red failure message, each
                        // followed by the current time.
                        DSTstatus = _panelMeter.ApplicationController.PerformDSTConfig(dstConfigToApply);
                        if (DSTstatus)
                        {
                            readingErrorMessageLbl.ForeColor = System.Drawing.Color.Green;
                            readingErrorMessageLbl.Text = Properties.Resources.DSTDateConfigurationSuccessful + DateTime.Now.ToString();
                            readingErrorMessageLbl.Visible = true;
                        }
                        else
                        {
                            readingErrorMessageLbl.ForeColor = System.Drawing.Color.Red;
                            readingErrorMessageLbl.Text = Properties.Resources.DSTDateConfigurationFailed + DateTime.Now.ToString();
                            readingErrorMessageLbl.Visible = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception from building or sending the batch is shown in red. The
                        // configuration keeps the rebuilt lists.
                        readingErrorMessageLbl.Text = ex.Message;
                        readingErrorMessageLbl.ForeColor = System.Drawing.Color.Red;
                        readingErrorMessageLbl.Visible = true;
                    }
                }
                else
                {

                    readingErrorMessageLbl.Text = Properties.Resources.VariantMismatch + ". The connected product is " + objMeterInformation.ProductCode;
                    readingErrorMessageLbl.Visible = true;
                    readingErrorMessageLbl.ForeColor = System.Drawing.Color.Red;
                }

            }
        }

        /// <summary>
        /// Handles the Click event of the previousBtn control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void previousBtn_Click(object sender, EventArgs e)
        {
            // Activates the plugin stored on the previous tree node. Load hides this button when
            // there is no previous node.
            var previousNode = treeNode.PrevNode.Tag as CeweMCPlugIn;
            previousNode.DoClick(e);
        }

        /// <summary>
        /// Handles the Click event of the nextBtn control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void nextBtn_Click(object sender, EventArgs e)
        {
            // On the last tree node, Next activates the save-configuration plugin taken from the
            // main frame menu item's Tag instead.
            if (treeNode.NextNode == null)
            {
                var saveChangesNode = (CeweMCPlugIn)_panelMeterFrame.MainFrame.SaveConfigurationTsmi.Tag;
                saveChangesNode.DoClick(e);
            }
            else
            {
                var nextNode = treeNode.NextNode.Tag as JalnoDor.CeweMCPlugIn;
                nextNode.DoClick(e);
            }
        }

        /// <summary>
        /// Event handler which triggers when the form load.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DSTDefinitionConfigFrame_Load(object sender, EventArgs e)
        {
            // treeNode must already be set when Load runs, because both navigation buttons use it.
            previousBtn.Visible = treeNode.PrevNode != null;
            nextBtn.Visible = true;

            // Searches the configuration options for the product whose Id equals the meter's
            // ProductId, then for its section numbered SectionNumber.DSTDates. That section's
            // MaximumDSTDateSupported becomes the list limit. If no such section is found, the
            // limit keeps its initial value.
            for (int i = 0; i < _panelMeterFrame.MainFrame.ConfigurationOptions.Products.Count; i++)
            {
                if (_panelMeterFrame.MainFrame.ConfigurationOptions.Products[i].Id == _panelMeter.ProductId)
                {
                    for (int j = 0; j < _panelMeterFrame.MainFrame.ConfigurationOptions.Products[i].Sections.Count; j++)
                    {
                        if (_panelMeterFrame.MainFrame.ConfigurationOptions.Products[i].Sections[j].Number == Convert.ToInt32(SectionNumber.DSTDates))
                        {
                            DSTDatesSection dstDatesSection = (DSTDatesSection)_panelMeterFrame.MainFrame.ConfigurationOptions.Products[i].Sections[j];
                            MAX_DST_DEFINITIONS = dstDatesSection.MaximumDSTDateSupported;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Event handler for the DST time check box changes.
        /// UI ENH528 Disable DST time
        /// </summary>
        /// <param name="sender">Source object.</param>
        /// <param name="e">Arguments.</param>
        private void chkBxDisableDST_CheckedChanged(object sender, EventArgs e)
        {
            // Checking the box locks the list and turns off Add and Apply. Unchecking unlocks
            // them, with Apply on only when entries exist; this path does not test the product
            // limit for Add.
            if (chkBxDisableDST.Checked)
            {
                addBtn.Enabled = false;
                this.dSTDefinitionsLvw.Enabled = false;
                applyBtn.Enabled = false;
            }
            else
            {
                addBtn.Enabled = true;
                this.dSTDefinitionsLvw.Enabled = true;
                applyBtn.Enabled = dSTDefinitionsLvw.Items.Count > 0;
            }
            // Change and Delete follow the list's enabled state, which was just set above.
            changeBtn.Enabled = (dSTDefinitionsLvw.Enabled && dSTDefinitionsLvw.Items.Count > 0);
            removeBtn.Enabled = (dSTDefinitionsLvw.Enabled && dSTDefinitionsLvw.Items.Count > 0);

            UpdateInfoLabels();
            // With the box checked, this always sets _hasChanges, so the flag is saved when the
            // frame is hidden.
            CheckForChanges();

        }

        /// <summary>
        /// listview preview key
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dSTDefinitionsLvw_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // The Delete key runs the same removal as the Delete button, acting on all selected
            // items.
            if (e.KeyCode == Keys.Delete)
            {
                removeBtn_Click(sender, e);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the components container, which owns the tooltip and the fading label
            // passed it at construction.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls and wires the Load, VisibleChanged, button, checkbox
        /// and key handlers. Both combos use DropDownList, so only the entries generated by
        /// FillCombos can be chosen. Read starts disabled until the frame becomes visible. The
        /// docked panels stack from the top in the order they were added.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.nextBtn = new System.Windows.Forms.Button();
            this.previousBtn = new System.Windows.Forms.Button();
            this.readingErrorMessageLbl = new Evnevio.Components.Common.FadingLabel(this.components);
            this.dSTDefinitionsGbx = new System.Windows.Forms.GroupBox();
            this.informationGbx = new System.Windows.Forms.GroupBox();
            this.numberOfRemainingDSTDatesLbl = new System.Windows.Forms.Label();
            this.numberOfConfiguredDSTDatesLbl = new System.Windows.Forms.Label();
            this.maximumDSTDatesLbl = new System.Windows.Forms.Label();
            this.dSTDefinitionGbx = new System.Windows.Forms.GroupBox();
            this.chkBxDisableDST = new System.Windows.Forms.CheckBox();
            this.changeBtn = new System.Windows.Forms.Button();
            this.removeBtn = new System.Windows.Forms.Button();
            this.addBtn = new System.Windows.Forms.Button();
            this.offsetCbo = new System.Windows.Forms.ComboBox();
            this.baseTimeCbo = new System.Windows.Forms.ComboBox();
            this.offsetLbl = new System.Windows.Forms.Label();
            this.baseTimeLbl = new System.Windows.Forms.Label();
            this.dateDtp = new System.Windows.Forms.DateTimePicker();
            this.dateLbl = new System.Windows.Forms.Label();
            this.dSTDefinitionsLvw = new System.Windows.Forms.ListView();
            this.endDateChr = new System.Windows.Forms.ColumnHeader();
            this.timeChr = new System.Windows.Forms.ColumnHeader();
            this.offsetChr = new System.Windows.Forms.ColumnHeader();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.bottomPanel.SuspendLayout();
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.dSTDefinitionsGbx.SuspendLayout();
            this.informationGbx.SuspendLayout();
            this.dSTDefinitionGbx.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // applyBtn
            // 
            this.applyBtn.Size = new System.Drawing.Size(110, 23);
            this.applyBtn.Text = "&Apply";
            this.toolTip1.SetToolTip(this.applyBtn, "Write the configuration to the meter");
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.nextBtn);
            this.bottomPanel.Controls.Add(this.previousBtn);
            this.bottomPanel.Size = new System.Drawing.Size(580, 41);
            this.bottomPanel.Controls.SetChildIndex(this.applyBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.readBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.previousBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.nextBtn, 0);
            // 
            // readBtn
            // 
            this.readBtn.Enabled = false;
            this.readBtn.Location = new System.Drawing.Point(394, 6);
            this.readBtn.Size = new System.Drawing.Size(111, 23);
            this.readBtn.Text = "&Read configuration";
            this.toolTip1.SetToolTip(this.readBtn, "Read configuration from the meter");
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.panel1);
            this.contentPanel.Controls.Add(this.dSTDefinitionsLvw);
            this.contentPanel.Controls.Add(this.dSTDefinitionsGbx);
            this.contentPanel.Controls.Add(this.readingErrorMessageLbl);
            this.contentPanel.Size = new System.Drawing.Size(580, 647);
            this.contentPanel.TabIndex = 3;
            // 
            // nextBtn
            // 
            this.nextBtn.Location = new System.Drawing.Point(92, 6);
            this.nextBtn.Name = "nextBtn";
            this.nextBtn.Size = new System.Drawing.Size(75, 23);
            this.nextBtn.TabIndex = 4;
            this.nextBtn.Text = "&Next";
            this.toolTip1.SetToolTip(this.nextBtn, "Move to the next section");
            this.nextBtn.UseVisualStyleBackColor = true;
            this.nextBtn.Click += new System.EventHandler(this.nextBtn_Click);
            // 
            // previousBtn
            // 
            this.previousBtn.Location = new System.Drawing.Point(11, 6);
            this.previousBtn.Name = "previousBtn";
            this.previousBtn.Size = new System.Drawing.Size(75, 23);
            this.previousBtn.TabIndex = 3;
            this.previousBtn.Text = "&Previous";
            this.toolTip1.SetToolTip(this.previousBtn, "Move to the previous section");
            this.previousBtn.UseVisualStyleBackColor = true;
            this.previousBtn.Click += new System.EventHandler(this.previousBtn_Click);
            // 
            // readingErrorMessageLbl
            // 
            this.readingErrorMessageLbl.BackColor = System.Drawing.Color.Transparent;
            this.readingErrorMessageLbl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.readingErrorMessageLbl.ChangeRate = 2;
            this.readingErrorMessageLbl.Dock = System.Windows.Forms.DockStyle.Top;
            this.readingErrorMessageLbl.FadingEnabled = true;
            this.readingErrorMessageLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.readingErrorMessageLbl.ForeColor = System.Drawing.Color.Red;
            this.readingErrorMessageLbl.HeightAutoResize = true;
            this.readingErrorMessageLbl.Interval = 16;
            this.readingErrorMessageLbl.Location = new System.Drawing.Point(0, 0);
            this.readingErrorMessageLbl.Name = "readingErrorMessageLbl";
            this.readingErrorMessageLbl.Size = new System.Drawing.Size(580, 16);
            this.readingErrorMessageLbl.TabIndex = 1;
            this.readingErrorMessageLbl.Text = "Error";
            this.readingErrorMessageLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.readingErrorMessageLbl.Visible = false;
            // 
            // dSTDefinitionsGbx
            // 
            this.dSTDefinitionsGbx.Controls.Add(this.informationGbx);
            this.dSTDefinitionsGbx.Controls.Add(this.dSTDefinitionGbx);
            this.dSTDefinitionsGbx.Dock = System.Windows.Forms.DockStyle.Top;
            this.dSTDefinitionsGbx.Location = new System.Drawing.Point(0, 16);
            this.dSTDefinitionsGbx.Name = "dSTDefinitionsGbx";
            this.dSTDefinitionsGbx.Size = new System.Drawing.Size(580, 161);
            this.dSTDefinitionsGbx.TabIndex = 2;
            this.dSTDefinitionsGbx.TabStop = false;
            // 
            // informationGbx
            // 
            this.informationGbx.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.informationGbx.Controls.Add(this.numberOfRemainingDSTDatesLbl);
            this.informationGbx.Controls.Add(this.numberOfConfiguredDSTDatesLbl);
            this.informationGbx.Controls.Add(this.maximumDSTDatesLbl);
            this.informationGbx.Location = new System.Drawing.Point(376, 14);
            this.informationGbx.Name = "informationGbx";
            this.informationGbx.Size = new System.Drawing.Size(198, 140);
            this.informationGbx.TabIndex = 3;
            this.informationGbx.TabStop = false;
            this.informationGbx.Text = "DST Dates Summary";
            // 
            // numberOfRemainingDSTDatesLbl
            // 
            this.numberOfRemainingDSTDatesLbl.AutoSize = true;
            this.numberOfRemainingDSTDatesLbl.Location = new System.Drawing.Point(17, 89);
            this.numberOfRemainingDSTDatesLbl.Name = "numberOfRemainingDSTDatesLbl";
            this.numberOfRemainingDSTDatesLbl.Size = new System.Drawing.Size(111, 13);
            this.numberOfRemainingDSTDatesLbl.TabIndex = 2;
            this.numberOfRemainingDSTDatesLbl.Text = "Remaining DST dates";
            // 
            // numberOfConfiguredDSTDatesLbl
            // 
            this.numberOfConfiguredDSTDatesLbl.AutoSize = true;
            this.numberOfConfiguredDSTDatesLbl.Location = new System.Drawing.Point(16, 58);
            this.numberOfConfiguredDSTDatesLbl.Name = "numberOfConfiguredDSTDatesLbl";
            this.numberOfConfiguredDSTDatesLbl.Size = new System.Drawing.Size(112, 13);
            this.numberOfConfiguredDSTDatesLbl.TabIndex = 1;
            this.numberOfConfiguredDSTDatesLbl.Text = "Configured DST dates";
            // 
            // maximumDSTDatesLbl
            // 
            this.maximumDSTDatesLbl.AutoSize = true;
            this.maximumDSTDatesLbl.Location = new System.Drawing.Point(17, 26);
            this.maximumDSTDatesLbl.Name = "maximumDSTDatesLbl";
            this.maximumDSTDatesLbl.Size = new System.Drawing.Size(81, 13);
            this.maximumDSTDatesLbl.TabIndex = 0;
            this.maximumDSTDatesLbl.Text = "Max DST dates";
            // 
            // dSTDefinitionGbx
            // 
            this.dSTDefinitionGbx.Controls.Add(this.chkBxDisableDST);
            this.dSTDefinitionGbx.Controls.Add(this.changeBtn);
            this.dSTDefinitionGbx.Controls.Add(this.removeBtn);
            this.dSTDefinitionGbx.Controls.Add(this.addBtn);
            this.dSTDefinitionGbx.Controls.Add(this.offsetCbo);
            this.dSTDefinitionGbx.Controls.Add(this.baseTimeCbo);
            this.dSTDefinitionGbx.Controls.Add(this.offsetLbl);
            this.dSTDefinitionGbx.Controls.Add(this.baseTimeLbl);
            this.dSTDefinitionGbx.Controls.Add(this.dateDtp);
            this.dSTDefinitionGbx.Controls.Add(this.dateLbl);
            this.dSTDefinitionGbx.Location = new System.Drawing.Point(6, 14);
            this.dSTDefinitionGbx.MinimumSize = new System.Drawing.Size(280, 0);
            this.dSTDefinitionGbx.Name = "dSTDefinitionGbx";
            this.dSTDefinitionGbx.Size = new System.Drawing.Size(364, 140);
            this.dSTDefinitionGbx.TabIndex = 1;
            this.dSTDefinitionGbx.TabStop = false;
            this.dSTDefinitionGbx.Text = "DST Definition";
            // 
            // chkBxDisableDST
            // 
            this.chkBxDisableDST.AutoSize = true;
            this.chkBxDisableDST.Location = new System.Drawing.Point(9, 117);
            this.chkBxDisableDST.Name = "chkBxDisableDST";
            this.chkBxDisableDST.Size = new System.Drawing.Size(214, 17);
            this.chkBxDisableDST.TabIndex = 4;
            this.chkBxDisableDST.Text = "Disable DST date configuration in meter";
            this.chkBxDisableDST.UseVisualStyleBackColor = true;
            this.chkBxDisableDST.CheckedChanged += new System.EventHandler(this.chkBxDisableDST_CheckedChanged);
            // 
            // changeBtn
            // 
            this.changeBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.changeBtn.Location = new System.Drawing.Point(283, 53);
            this.changeBtn.Name = "changeBtn";
            this.changeBtn.Size = new System.Drawing.Size(75, 23);
            this.changeBtn.TabIndex = 6;
            this.changeBtn.Text = "&Change";
            this.toolTip1.SetToolTip(this.changeBtn, "Change the selected DST date in the list");
            this.changeBtn.UseVisualStyleBackColor = true;
            this.changeBtn.Click += new System.EventHandler(this.changeBtn_Click);
            // 
            // removeBtn
            // 
            this.removeBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.removeBtn.Location = new System.Drawing.Point(283, 84);
            this.removeBtn.Name = "removeBtn";
            this.removeBtn.Size = new System.Drawing.Size(75, 23);
            this.removeBtn.TabIndex = 7;
            this.removeBtn.Text = "&Delete";
            this.toolTip1.SetToolTip(this.removeBtn, "Delete the selected DST date from the list");
            this.removeBtn.UseVisualStyleBackColor = true;
            this.removeBtn.Click += new System.EventHandler(this.removeBtn_Click);
            // 
            // addBtn
            // 
            this.addBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.addBtn.Location = new System.Drawing.Point(283, 22);
            this.addBtn.Name = "addBtn";
            this.addBtn.Size = new System.Drawing.Size(75, 23);
            this.addBtn.TabIndex = 5;
            this.addBtn.Text = "&Add";
            this.toolTip1.SetToolTip(this.addBtn, "Add the selected date to the DST date list");
            this.addBtn.UseVisualStyleBackColor = true;
            this.addBtn.Click += new System.EventHandler(this.addBtn_Click);
            // 
            // offsetCbo
            // 
            this.offsetCbo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.offsetCbo.FormattingEnabled = true;
            this.offsetCbo.Location = new System.Drawing.Point(123, 86);
            this.offsetCbo.Name = "offsetCbo";
            this.offsetCbo.Size = new System.Drawing.Size(152, 21);
            this.offsetCbo.TabIndex = 3;
            // 
            // baseTimeCbo
            // 
            this.baseTimeCbo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.baseTimeCbo.FormattingEnabled = true;
            this.baseTimeCbo.Location = new System.Drawing.Point(123, 55);
            this.baseTimeCbo.Name = "baseTimeCbo";
            this.baseTimeCbo.Size = new System.Drawing.Size(152, 21);
            this.baseTimeCbo.TabIndex = 2;
            // 
            // offsetLbl
            // 
            this.offsetLbl.AutoSize = true;
            this.offsetLbl.Location = new System.Drawing.Point(6, 89);
            this.offsetLbl.Name = "offsetLbl";
            this.offsetLbl.Size = new System.Drawing.Size(94, 13);
            this.offsetLbl.TabIndex = 3;
            this.offsetLbl.Text = "Offset (Base Time)";
            // 
            // baseTimeLbl
            // 
            this.baseTimeLbl.AutoSize = true;
            this.baseTimeLbl.Location = new System.Drawing.Point(6, 58);
            this.baseTimeLbl.Name = "baseTimeLbl";
            this.baseTimeLbl.Size = new System.Drawing.Size(57, 13);
            this.baseTimeLbl.TabIndex = 2;
            this.baseTimeLbl.Text = "Base Time";
            // 
            // dateDtp
            // 
            this.dateDtp.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateDtp.Location = new System.Drawing.Point(123, 22);
            this.dateDtp.MaxDate = new System.DateTime(2100, 12, 31, 0, 0, 0, 0);
            this.dateDtp.MinDate = new System.DateTime(1988, 1, 1, 0, 0, 0, 0);
            this.dateDtp.Name = "dateDtp";
            this.dateDtp.Size = new System.Drawing.Size(152, 20);
            this.dateDtp.TabIndex = 1;
            // 
            // dateLbl
            // 
            this.dateLbl.AutoSize = true;
            this.dateLbl.Location = new System.Drawing.Point(6, 26);
            this.dateLbl.Name = "dateLbl";
            this.dateLbl.Size = new System.Drawing.Size(52, 13);
            this.dateLbl.TabIndex = 0;
            this.dateLbl.Text = "End Date";
            // 
            // dSTDefinitionsLvw
            // 
            this.dSTDefinitionsLvw.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.endDateChr,
            this.timeChr,
            this.offsetChr});
            this.dSTDefinitionsLvw.Dock = System.Windows.Forms.DockStyle.Top;
            this.dSTDefinitionsLvw.FullRowSelect = true;
            this.dSTDefinitionsLvw.GridLines = true;
            this.dSTDefinitionsLvw.HideSelection = false;
            this.dSTDefinitionsLvw.Location = new System.Drawing.Point(0, 177);
            this.dSTDefinitionsLvw.Name = "dSTDefinitionsLvw";
            this.dSTDefinitionsLvw.Size = new System.Drawing.Size(580, 376);
            this.dSTDefinitionsLvw.TabIndex = 0;
            this.toolTip1.SetToolTip(this.dSTDefinitionsLvw, "List of configured DST dates");
            this.dSTDefinitionsLvw.UseCompatibleStateImageBehavior = false;
            this.dSTDefinitionsLvw.View = System.Windows.Forms.View.Details;
            this.dSTDefinitionsLvw.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.dSTDefinitionsLvw_PreviewKeyDown);
            // 
            // endDateChr
            // 
            this.endDateChr.Text = "End Date";
            this.endDateChr.Width = 117;
            // 
            // timeChr
            // 
            this.timeChr.Text = "Base Time";
            this.timeChr.Width = 75;
            // 
            // offsetChr
            // 
            this.offsetChr.Text = "Offset (Base Time)";
            this.offsetChr.Width = 105;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 553);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(580, 32);
            this.panel1.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoEllipsis = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.ForeColor = System.Drawing.Color.Blue;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(580, 32);
            this.label1.TabIndex = 0;
            this.label1.Text = "* First two dates from the list will be configured in the meter on pressing \'Apply" +
                " configuration\' and the next subsequent pair of DST dates can be read from the m" +
                "eter on pressing \'Read configuration\'.";
            // 
            // DSTDefinitionConfigFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "DST Definitions";
            this.MinimumSize = new System.Drawing.Size(580, 400);
            this.Name = "DSTDefinitionConfigFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = global::ConfigViewSPM.Properties.Resources.Configuration_Child;
            this.Size = new System.Drawing.Size(580, 671);
            this.Load += new System.EventHandler(this.DSTDefinitionConfigFrame_Load);
            this.VisibleChanged += new System.EventHandler(this.DSTDefinitionConfigFrame_VisibleChanged);
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.dSTDefinitionsGbx.ResumeLayout(false);
            this.informationGbx.ResumeLayout(false);
            this.informationGbx.PerformLayout();
            this.dSTDefinitionGbx.ResumeLayout(false);
            this.dSTDefinitionGbx.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion Private, Protected Methods
    }
    #endregion Class DSTDefinitionConfigFrame
}
