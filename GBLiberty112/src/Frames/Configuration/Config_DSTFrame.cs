/*
 * Edits a table of daylight saving periods, each a UTC start, end and shift, and the grid is the
 * only place they are held. Rows come from the Add button, which checks count, order, day boundary
 * and overlap, or from LoadConfig or Auto Fill, which add rows without those checks. After every
 * change the rows are sorted by start time and renumbered. SaveConfig reads the rows back in grid
 * order and takes each shift from a hidden column of seconds, not from the displayed text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using JalnoDor;
using NorriLia.Interpretation.ZSep;
using NorriLiaMeters.Common.DataOperation;
using NorriLiaMeters.Common.SharedFunctions;
using GBLiberty112.Classes;
using static NorriLiaMeters.Common.DataOperation.GBSMMasterData;

namespace GBLiberty112.Frames.Configuration
{
    /// <summary>
    /// Daylight saving periods of the meter: start, end (UTC) and shift of each period, added one
    /// by one or filled from the DST master list.
    /// </summary>
    public class Config_DSTFrame : BaseConfigFrame, IGbsmDSTConfigFrame
    {
        /// <summary>
        /// Both fields are set and read only by the Auto Fill handler, which creates a new filter
        /// and list on each click.
        /// </summary>
        private DataFilter ObjDataFilter;
        private List<DSTmasterList> mDstMstLst;

        public Config_DSTFrame()
        {
            // Must run first, because Clear binds the combos and clears the grid that it creates.
            InitializeComponent();
            Clear();
        }

        /// <summary>
        /// Signed HH:MM text of a shift in seconds: 3600 gives "+01:00", -1800 gives "-00:30".
        /// </summary>
        private static string ShiftText(int seconds)
        {
            // Integer division truncates toward zero, so 90 seconds shows as +00:01 and -30
            // seconds becomes 0 and shows as +00:00.
            int shift = seconds / 60;
            return string.Format("{0}{1}:{2}", (shift < 0) ? "-" : "+", (Math.Abs(shift) / 60).ToString("D2"), (Math.Abs(shift) % 60).ToString("D2"));
        }

        public void Clear()
        {
            grdvwDSTinfoList.Rows.Clear();
            dttmepikrDSTStartTime.Value = DateTime.Now;
            dttmepikrDSTEndTime.Value = DateTime.Now;
            // Shift choices from -04:00 to +03:00 in 30 minute steps, keyed by seconds.
            Dictionary<int, string> DstshiftView = new Dictionary<int, string>();
            for (int i = -240; i <= 180; i += 30)
            {
                DstshiftView.Add(i * 60, ShiftText(i * 60));
            }
            this.cmbxDSTShift.DataSource = new BindingSource(DstshiftView, null);
            this.cmbxDSTShift.DisplayMember = "Value";
            this.cmbxDSTShift.ValueMember = "Key";
            // Index 10 is +01:00 (3600 seconds).
            this.cmbxDSTShift.SelectedIndex = 10;

            // Time-of-day choices from 00:30 to 23:30 in 30 minute steps, keyed by seconds past
            // midnight; each combo gets its own BindingSource so they select independently.
            Dictionary<int, string> DstshiftViewTime = new Dictionary<int, string>();
            // This gives 47 entries with no 00:00, so a period added through the Add button never
            // starts or ends exactly at midnight.
            for (int i = 30; i <= 1410; i += 30)
            {
                DstshiftViewTime.Add(i * 60, string.Format("{0}:{1}", (i / 60).ToString("D2"), (i % 60).ToString("D2")));
            }
            this.cmbxStartTime.DataSource = new BindingSource(DstshiftViewTime, null);
            this.cmbxStartTime.DisplayMember = "Value";
            this.cmbxStartTime.ValueMember = "Key";
            // Index 1 is 3600 seconds, shown as 01:00.
            this.cmbxStartTime.SelectedIndex = 1;
            this.cmbxEndTime.DataSource = new BindingSource(DstshiftViewTime, null);
            this.cmbxEndTime.DisplayMember = "Value";
            this.cmbxEndTime.ValueMember = "Key";
            this.cmbxEndTime.SelectedIndex = 1;
        }

        private void AddRow(DateTime start, DateTime end, int shift)
        {
            int nRowCnt = grdvwDSTinfoList.Rows.Add();
            grdvwDSTinfoList[colDSTStartTime.Index, nRowCnt].Value = start;
            grdvwDSTinfoList[colDSTEndTime.Index, nRowCnt].Value = end;
            grdvwDSTinfoList[colDSTShift.Index, nRowCnt].Value = ShiftText(shift);
            // The hidden column keeps the shift in seconds, which SaveConfig reads.
            grdvwDSTinfoList[colDstShiftValue.Index, nRowCnt].Value = shift;
        }

        /// <summary>
        /// Rows are kept in start-time order and numbered from 1.
        /// </summary>
        private void SortAndNumber()
        {
            // The column's ValueType is DateTime and its cells hold DateTime values, so rows sort
            // chronologically, not by the dd-MMM-yyyy text.
            grdvwDSTinfoList.Sort(colDSTStartTime, ListSortDirection.Ascending);
            for (int Gridcount = 0; Gridcount < grdvwDSTinfoList.Rows.Count; Gridcount++)
            {
                grdvwDSTinfoList[colNumberofset.Index, Gridcount].Value = Gridcount + 1;
            }
        }

        public void LoadConfig(DstConfiguration dstconfig)
        {
            try
            {
                // Returns before the grid is cleared, so rows already shown stay and are saved
                // later.
                if (dstconfig == null || dstconfig.DstSets == null || dstconfig.DstSets.Length == 0) return;
                grdvwDSTinfoList.Rows.Clear();
                foreach (var set in dstconfig.DstSets)
                {
                    AddRow(set.DstStartTime, set.DstEndTime, set.DstShift);
                }
                SortAndNumber();
            }
            catch (Exception ex)
            {
                // Rows added before an exception stay in the grid unsorted and unnumbered, because
                // SortAndNumber is skipped.
                MessageBox.Show("DST : " + ex.Message.ToString());
            }
        }

        public bool SaveConfig(DstConfiguration dstconfig, DateTime activationTime, uint issuerId)
        {
            if (dstconfig == null)
                throw new ArgumentNullException("dstconfig");

            dstconfig.DstSets = new DstDefinition[grdvwDSTinfoList.Rows.Count];
            for (int i = 0; i < grdvwDSTinfoList.Rows.Count; i++)
            {
                DstDefinition objDST = new DstDefinition();
                // The direct casts need every row to hold DateTime values and an int.
                // AllowUserToAddRows is off, so there is no blank new row to break them.
                objDST.DstStartTime = (DateTime)grdvwDSTinfoList[colDSTStartTime.Index, i].Value;
                objDST.DstEndTime = (DateTime)grdvwDSTinfoList[colDSTEndTime.Index, i].Value;
                // AddRow stores a boxed int, so the value must be unboxed as int before narrowing;
                // unboxing straight to short would throw.
                objDST.DstShift = (short)(int)grdvwDSTinfoList[colDstShiftValue.Index, i].Value;
                dstconfig.DstSets[i] = objDST;
            }
            return true;
        }

        private void btnAddDst_Click(object sender, EventArgs e)
        {
            // The picker gives the date, the combo the time of day in seconds (both UTC).
            DateTime dtStartDate = dttmepikrDSTStartTime.Value.Date.AddSeconds(Convert.ToDouble(cmbxStartTime.SelectedValue));
            // Date drops the picker's time of day, so only the combo sets hours and minutes. For
            // example, a combo value of 84600 puts the end at 23:30 on the picked date.
            DateTime dtEndDate = dttmepikrDSTEndTime.Value.Date.AddSeconds(Convert.ToDouble(cmbxEndTime.SelectedValue));
            int shift = Convert.ToInt32(cmbxDSTShift.SelectedValue);
            GlobalData globalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];

            if (grdvwDSTinfoList.Rows.Count == globalData.MaxDSTEntry)
            {
                MessageBox.Show(string.Format("Maximum {0} DST definitions are allowed.", globalData.MaxDSTEntry), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (dtStartDate >= dtEndDate)
            {
                MessageBox.Show("Start Time must be less than End Time.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // After the shift the start and end must stay on their day, between minute 5 and
            // minute 1435.
            foreach (DateTime date in new DateTime[] { dtStartDate, dtEndDate })
            {
                // Example: a 23:30 start with shift 3600 moves to 00:30 the next day and is
                // refused. A 00:30 start with shift -1800 stays on its day but lands on minute 0,
                // below 5, and is also refused.
                DateTime shifted = date.AddSeconds(shift);
                if (shifted.Date != date.Date || shifted.TimeOfDay.TotalMinutes < 5 || shifted.TimeOfDay.TotalMinutes > 1435)
                {
                    MessageBox.Show("Invalid Start or End Time. After applying DST shift, Day should not change.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            // Periods may not overlap or touch an existing one.
            for (int i = 0; i < grdvwDSTinfoList.Rows.Count; i++)
            {
                DateTime start = (DateTime)grdvwDSTinfoList[colDSTStartTime.Index, i].Value;
                DateTime end = (DateTime)grdvwDSTinfoList[colDSTEndTime.Index, i].Value;
                // Both bounds are inclusive, so a new period that starts exactly at an existing
                // period's end counts as overlapping.
                if (dtStartDate <= end && dtEndDate >= start)
                {
                    MessageBox.Show("DST entry for selected period already exists.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            AddRow(dtStartDate, dtEndDate, shift);
            SortAndNumber();
        }

        private void btnRemoveDst_Click(object sender, EventArgs e)
        {
            // The selection is copied to a list first, because removing rows changes SelectedRows
            // while it is being enumerated.
            foreach (DataGridViewRow row in grdvwDSTinfoList.SelectedRows.Cast<DataGridViewRow>().ToList())
            {
                grdvwDSTinfoList.Rows.Remove(row);
            }
            SortAndNumber();
        }

        /// <summary>
        /// Replaces the table with the periods of the DST master list.
        /// </summary>
        private void btnAutoFillDst_Click(object sender, EventArgs e)
        {
            ObjDataFilter = new DataFilter();
            mDstMstLst = new List<DSTmasterList>(ObjDataFilter.GetGBSMDstMasterList());
            // Existing rows are dropped first. The master rows are not checked against
            // MaxDSTEntry, the day boundary or overlaps.
            grdvwDSTinfoList.Rows.Clear();
            foreach (DSTmasterList mdstlst in mDstMstLst)
            {
                // The offset takes the same path as a combo shift, so it is treated as seconds for
                // both the text and the hidden column.
                AddRow(mdstlst.StartDateTime, mdstlst.EndDateTime, mdstlst.DST_offset);
            }
            SortAndNumber();
        }

        private void nextBtn_Click(object sender, EventArgs e)
        {
            NavigationOfFrames.NextBtn_Click(sender, e, treeNode, this);
        }

        private void previousBtn_Click(object sender, EventArgs e)
        {
            NavigationOfFrames.PreviousBtn_Click(sender, e, treeNode);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The button is added to grpbxDST, so that group box must already exist;
        /// InitializeComponent calls this only after creating it.
        /// </summary>
        private Button AddButton(string name, string text, int x, int y, EventHandler click)
        {
            Button button = new Button();
            button.Location = new System.Drawing.Point(x, y);
            button.Name = name;
            button.Size = new System.Drawing.Size(90, 23);
            button.Text = text;
            button.UseVisualStyleBackColor = true;
            button.Click += click;
            this.grpbxDST.Controls.Add(button);
            return button;
        }

        /// <summary>
        /// Columns are built before the grid that receives them. The grid is read-only with
        /// full-row selection, so rows change only through the buttons and Remove acts on whole
        /// rows.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Config_DSTFrame));
            this.nextBtn = new Button();
            this.previousBtn = new Button();
            this.colNumberofset = FrameLayout.TextColumn("colNumberofset", "S No.");
            this.colDSTStartTime = FrameLayout.TextColumn("colDSTStartTime", "Start Time (UTC)");
            this.colDSTStartTime.DefaultCellStyle.Format = "dd-MMM-yyyy HH:mm";
            this.colDSTStartTime.ValueType = typeof(DateTime);
            this.colDSTEndTime = FrameLayout.TextColumn("colDSTEndTime", "End Time (UTC)");
            this.colDSTEndTime.DefaultCellStyle.Format = "dd-MMM-yyyy HH:mm";
            this.colDSTEndTime.ValueType = typeof(DateTime);
            this.colDSTShift = FrameLayout.TextColumn("colDSTShift", "DST Shift");
            this.colDstShiftValue = FrameLayout.TextColumn("colDstShiftValue", "Shift (s)");
            this.colDstShiftValue.Visible = false;
            this.bottomPanel.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            FrameLayout.AddNavigationButtons(this.applyBtn, this.readBtn, this.bottomPanel, this.previousBtn, this.nextBtn, this.previousBtn_Click, this.nextBtn_Click);
            // 
            // grpbxDST
            // 
            this.grpbxDST = FrameLayout.AddGroup(this.contentPanel, "grpbxDST", "DST Configuration", 0, 440);
            FrameLayout.AddLabel(this.grpbxDST, "Start Date (UTC)", 6, 22);
            this.dttmepikrDSTStartTime = new DateTimePicker();
            this.dttmepikrDSTStartTime.Format = DateTimePickerFormat.Custom;
            this.dttmepikrDSTStartTime.CustomFormat = "dd-MMM-yyyy";
            this.dttmepikrDSTStartTime.Location = new System.Drawing.Point(110, 22);
            this.dttmepikrDSTStartTime.Name = "dttmepikrDSTStartTime";
            this.dttmepikrDSTStartTime.Size = new System.Drawing.Size(110, 20);
            this.grpbxDST.Controls.Add(this.dttmepikrDSTStartTime);
            this.cmbxStartTime = FrameLayout.AddCombo(this.grpbxDST, "cmbxStartTime", 230, 22, 70);
            FrameLayout.AddLabel(this.grpbxDST, "End Date (UTC)", 6, 52);
            this.dttmepikrDSTEndTime = new DateTimePicker();
            this.dttmepikrDSTEndTime.Format = DateTimePickerFormat.Custom;
            this.dttmepikrDSTEndTime.CustomFormat = "dd-MMM-yyyy";
            this.dttmepikrDSTEndTime.Location = new System.Drawing.Point(110, 52);
            this.dttmepikrDSTEndTime.Name = "dttmepikrDSTEndTime";
            this.dttmepikrDSTEndTime.Size = new System.Drawing.Size(110, 20);
            this.grpbxDST.Controls.Add(this.dttmepikrDSTEndTime);
            this.cmbxEndTime = FrameLayout.AddCombo(this.grpbxDST, "cmbxEndTime", 230, 52, 70);
            FrameLayout.AddLabel(this.grpbxDST, "DST Shift", 6, 82);
            this.cmbxDSTShift = FrameLayout.AddCombo(this.grpbxDST, "cmbxDSTShift", 110, 82, 70);
            this.btnAddDst = AddButton("btnAddDst", "Add", 320, 20, this.btnAddDst_Click);
            this.btnRemoveDst = AddButton("btnRemoveDst", "Remove", 320, 50, this.btnRemoveDst_Click);
            this.btnAutoFillDst = AddButton("btnAutoFillDst", "Auto Fill", 320, 80, this.btnAutoFillDst_Click);
            this.grdvwDSTinfoList = FrameLayout.AddGrid(this.grpbxDST, "grdvwDSTinfoList", 6, 115, 558, 315, this.colNumberofset, this.colDSTStartTime, this.colDSTEndTime, this.colDSTShift, this.colDstShiftValue);
            this.grdvwDSTinfoList.AllowUserToAddRows = false;
            this.grdvwDSTinfoList.ReadOnly = true;
            this.grdvwDSTinfoList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // 
            // Config_DSTFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Caption = "DST Configuration";
            this.Name = "Config_DSTFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = ((System.Drawing.Image)(resources.GetObject("$this.PlugInImage")));
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private IContainer components = null;
        private GroupBox grpbxDST;
        private DateTimePicker dttmepikrDSTStartTime;
        private DateTimePicker dttmepikrDSTEndTime;
        private ComboBox cmbxStartTime;
        private ComboBox cmbxEndTime;
        private ComboBox cmbxDSTShift;
        private Button btnAddDst;
        private Button btnRemoveDst;
        private Button btnAutoFillDst;
        private DataGridView grdvwDSTinfoList;
        private DataGridViewTextBoxColumn colNumberofset;
        private DataGridViewTextBoxColumn colDSTStartTime;
        private DataGridViewTextBoxColumn colDSTEndTime;
        private DataGridViewTextBoxColumn colDSTShift;
        private DataGridViewTextBoxColumn colDstShiftValue;
        private Button nextBtn;
        private Button previousBtn;
    }
}
