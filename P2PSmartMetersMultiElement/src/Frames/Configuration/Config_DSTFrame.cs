/*
 * Provides a Windows Forms page for editing a list of daylight-saving periods. Each period is one
 * row of the grid, and the grid is the only working copy of the entries. Clear fills the date
 * pickers and combo boxes with defaults. LoadConfig appends rows from a DstConfiguration, and the
 * Add, Remove and Auto Fill buttons edit the rows. SaveConfig reads every row back into
 * DstDefinition entries. Each row keeps the shift twice: once as signed HH:MM text, and once in a
 * hidden column as seconds, which is the value that gets saved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using P2PSmartMetersMultiElement.Classes;
using NorriLia.Interpretation.ZSep;
using NorriLiaMeters.Common.DataOperation;
using static NorriLiaMeters.Common.DataOperation.GBSMMasterData;
using NorriLiaMeters.Common.SharedFunctions;

namespace P2PSmartMetersMultiElement.Frames.Configuration
{
    public partial class Config_DSTFrame : JalnoDor.BaseConfigFrame, IGbsmDSTConfigFrame
    {
        #region Member Variables

        MainFrame _mainFrame;
        /// <summary>
        /// Created anew on each master-list autofill and used only to fetch the DST master list.
        /// </summary>
        private DataFilter ObjDataFilter;
        /// <summary>
        /// Copy of the master list taken during the last master-list autofill; the grid rows are
        /// filled from it.
        /// </summary>
        private List<DSTmasterList> mDstMstLst;
        /// <summary>
        /// Shift in seconds written to every row by the time-zone autofill; it displays as +01:00
        /// and is stored unchanged in the hidden shift column.
        /// </summary>
        private const int DSTOffset = 3600; // UK - 60 minutes as per gbsm spec
        /// <summary>
        /// The initial instance is replaced in the constructor by the panel meter of the frame
        /// passed in.
        /// </summary>
        private PanelMeter panelMeter = new PanelMeter();

        #endregion
        #region Constructor
        public Config_DSTFrame(PanelMeterFrame panelMeterFrame, MainFrame mainFrame)
        {
            _mainFrame = mainFrame;
            panelMeter = panelMeterFrame.PanelMeter;
            // The controls must exist before Clear runs, because Clear sets up the grid, pickers
            // and combo boxes created here.
            InitializeComponent();
            Clear();
        }
        #endregion
        #region Events and Methods

        private void Config_DSTFrame_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Clears the configurations settings and populates drop downs with default values wherever required.
        /// </summary>
        public void Clear()
        {
            // The rows are the only store of DST entries, so clearing them discards any unsaved
            // definitions.
            grdvwDSTinfoList.Rows.Clear();
            dttmepikrDSTStartTime.Value = DateTime.Now;
            dttmepikrDSTEndTime.Value = DateTime.Now;
            Dictionary<int, string> DstshiftView = new Dictionary<int, string>();
            // Shift choices run from -240 to +180 minutes in 30-minute steps, 15 entries in all.
            // The key is the shift in seconds and the text is signed HH:MM; for example, i = -90
            // gives key -5400 and text -01:30.
            for (int i = -240; i <= 180; i += 30)
            {
                DstshiftView.Add(i * 60, string.Format("{0}{1}:{2}", (i < 0) ? "-" : "+", (Math.Abs(i) / 60).ToString("D2"), (Math.Abs(i) % 60).ToString("D2")));
            }
            this.cmbxDSTShift.DataSource = new System.Windows.Forms.BindingSource(DstshiftView, null);
            this.cmbxDSTShift.DisplayMember = "Value";
            this.cmbxDSTShift.ValueMember = "Key";
            // Index 10 is i = -240 + 10 × 30 = 60 minutes, so the default shift is +01:00 with key
            // 3600.
            this.cmbxDSTShift.SelectedIndex = 10;

            //Change start time and End time combobox in 30 min
            Dictionary<int, string> DstshiftViewTime = new Dictionary<int, string>();
            // Times of day run from 00:30 to 23:30 in 30-minute steps (47 entries), keyed by
            // seconds after midnight; midnight itself is not offered.
            for (int i = 30; i <= 1410; i += 30)
            {
                DstshiftViewTime.Add(i * 60, string.Format("{0}:{1}",
                   (Math.Abs(i) / 60).ToString("D2"), (Math.Abs(i) % 60).ToString("D2")));
            }
            // Each combo box gets its own BindingSource over the shared dictionary, so the start
            // and end selections move independently.
            this.cmbxStartTime.DataSource = new System.Windows.Forms.BindingSource(DstshiftViewTime, null);
            this.cmbxStartTime.DisplayMember = "Value";
            this.cmbxStartTime.ValueMember = "Key";
            // Index 1 is 01:00, key 3600; the end combo below gets the same default.
            this.cmbxStartTime.SelectedIndex = 1;


            this.cmbxEndTime.DataSource = new System.Windows.Forms.BindingSource(DstshiftViewTime, null);
            this.cmbxEndTime.DisplayMember = "Value";
            this.cmbxEndTime.ValueMember = "Key";
            this.cmbxEndTime.SelectedIndex = 1;

            cmbxTimeZone.Items.Add("+ 09:30 (ACST)");
            cmbxTimeZone.Items.Add("+ 10:00 (AEST)");

            // For Sprint215WithAux hardware, or when isSprint211ForUK is set and the currency is
            // not AUD, the zone is fixed to 00:00 and the combo is locked. btnAutoFillDst_Click
            // treats 00:00 as the master-list path.
            if (GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey].HardwareType == HardwareType.Sprint215WithAux || 
                (GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey].isSprint211ForUK
                && GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey].CurrConfig.CCode != ZbCurrencyCode.AUD))
            {
                cmbxTimeZone.Items.Add("00:00");
                cmbxTimeZone.SelectedIndex = cmbxTimeZone.Items.IndexOf("00:00");
                cmbxTimeZone.Enabled = false;
            }
        }

        /// <summary>
        /// Populates the DST list with the DST definitions of the specified configuration.
        /// </summary>
        /// <param name="dstconfig">specified configuration object</param>
        public void LoadConfig(DstConfiguration dstconfig)
        {
            try
            {
                // Null or empty input leaves the grid untouched. Rows are appended rather than
                // replaced, so any rows already present stay.
                if (dstconfig == null || dstconfig.DstSets == null || dstconfig.DstSets.Length == 0) return;

                // Sets are added in ascending start order, matching the sort that Add and Auto
                // Fill apply.
                foreach (var set in dstconfig.DstSets.OrderBy(f=>f.DstStartTime).ToArray())
                {
                    int nRowCnt = grdvwDSTinfoList.Rows.Add();
                    grdvwDSTinfoList[colDSTStartTime.Index, nRowCnt].Value = set.DstStartTime;
                    grdvwDSTinfoList[colDSTEndTime.Index, nRowCnt].Value = set.DstEndTime;
                    // DstShift is in seconds, and dividing by 60 gives minutes for the signed
                    // HH:MM text. For example, 3600 becomes 60 and shows as +01:00, while -5400
                    // becomes -90 and shows as -01:30.
                    int shift = Convert.ToInt32(set.DstShift) / 60;
                    grdvwDSTinfoList[colDSTShift.Index, nRowCnt].Value = string.Format("{0}{1}:{2}", (shift < 0) ? "-" : "+", (Math.Abs(shift) / 60).ToString("D2"), (Math.Abs(shift) % 60).ToString("D2"));
                    // The hidden column keeps the raw seconds as an int, which SaveConfig unboxes.
                    grdvwDSTinfoList[colDstShiftValue.Index, nRowCnt].Value = Convert.ToInt32(set.DstShift);
                    // Serial numbers follow the row index, so they continue on from any rows
                    // already present.
                    grdvwDSTinfoList[colNumberofset.Index, nRowCnt].Value = nRowCnt + 1;
                }
            }
            catch (Exception ex)
            {
                // Any failure is shown to the user and swallowed; rows added before it stay in the
                // grid.
                MessageBox.Show("DST : " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Saves the DST configurations set in the control into the specified configuration object.
        /// </summary>
        /// <param name="dstconfig">An object of class <see cref="DstConfiguration"/> to get the DST configurations set in the control</param>
        /// <param name="activationTime">specified activation time at which settings become effective</param>
        /// <param name="issuerId">Unique Identifier of the issuer</param>
        /// <returns>always returns true</returns>
        public bool SaveConfig(DstConfiguration dstconfig, DateTime activationTime, uint issuerId)
        {
            if (dstconfig == null)
                throw new ArgumentNullException("dstconfig");

            // The array is sized to the row count and replaces any previous sets; an empty grid
            // yields an empty array.
            dstconfig.DstSets = new DstDefinition[grdvwDSTinfoList.Rows.Count];
            for (int i = 0; i < grdvwDSTinfoList.Rows.Count; i++)
            {
                DstDefinition objDST = new DstDefinition();
                // These direct casts need the cells to hold DateTime and boxed int values, which
                // is how Add, LoadConfig and the time-zone autofill store them.
                objDST.DstStartTime = (DateTime)grdvwDSTinfoList[colDSTStartTime.Index, i].Value;
                objDST.DstEndTime = (DateTime)grdvwDSTinfoList[colDSTEndTime.Index, i].Value;
                // The int seconds are narrowed to short; the offered shifts, -14400 to +10800, fit
                // within that range.
                objDST.DstShift = (short)(Int32)grdvwDSTinfoList[colDstShiftValue.Index, i].Value;
                dstconfig.DstSets[i] = objDST;
            }
            return true;
        }

        #endregion

        /// <summary>
        /// Method for Adding DST
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAddDst_Click(object sender, EventArgs e)
        {
            DateTime dtStartDate = new DateTime();

            DateTime dtEndDate = new DateTime();

            // The start is the picker's date at midnight plus the combo's seconds; for example, a
            // start combo of 01:00 (3600) gives that date at 01:00.
            dtStartDate = dttmepikrDSTStartTime.Value.Date.AddSeconds(Convert.ToDouble(cmbxStartTime.SelectedValue));

            dtEndDate = dttmepikrDSTEndTime.Value.Date.AddSeconds(Convert.ToDouble(cmbxEndTime.SelectedValue));
            GlobalData globalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];

            // The entry limit is checked before any time validation, and the count equals
            // MaxDSTEntry once the list is full.
            if (grdvwDSTinfoList.Rows.Count == globalData.MaxDSTEntry)
            {
                MessageBox.Show(string.Format("Maximum {0} DST definitions are allowed.", globalData.MaxDSTEntry),
                                "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                dttmepikrDSTStartTime.Focus();
                return;
            }
            else if (dtStartDate >= dtEndDate)
            {
                MessageBox.Show(@"Start Time must be less than End Time.", "Error", MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                dttmepikrDSTStartTime.Focus();
                return;
            }
            else
            {
                // After the shift is applied, the start must stay on its own date and between
                // 00:05 and 23:55, since 300/60 = 5 and (86400-300)/60 = 1435 minutes. For
                // example, 01:00 with -04:00 lands at 21:00 on the previous day and is rejected,
                // and 23:30 with +01:00 also fails.
                DateTime dtNewStartDate = dtStartDate.AddSeconds(Int32.Parse(cmbxDSTShift.SelectedValue.ToString()));
                if (dtNewStartDate.Date != dtStartDate.Date || (dtNewStartDate.TimeOfDay.TotalMinutes < (300 / 60) ||
                                                                dtNewStartDate.TimeOfDay.TotalMinutes > ((86400 -
                                                                                                         300) / 60)))
                {
                    MessageBox.Show("Invalid Start Time.After applying DST shift, Day should not change.", "Error",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                    dttmepikrDSTStartTime.Focus();
                    return;
                }

                // The end time gets the same shifted-day check.
                DateTime dtNewEndDate = dtEndDate.AddSeconds(Int32.Parse(cmbxDSTShift.SelectedValue.ToString()));
                if (dtNewEndDate.Date != dtEndDate.Date || (dtNewEndDate.TimeOfDay.TotalMinutes < (300 / 60) ||
                                                            dtNewEndDate.TimeOfDay.TotalMinutes > ((86400 -
                                                                                                   300) / 60)))
                {
                    MessageBox.Show("Invalid End Time.After applying DST shift, Day should not change.", "Error",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                    dttmepikrDSTEndTime.Focus();
                    return;
                }

                // Four inclusive checks reject any overlap with an existing row: the new start
                // inside it, the new end inside it, its start inside the new range, or its end
                // inside the new range. Entries that only touch at an endpoint also count as
                // overlapping.
                for (int i = 0; i < grdvwDSTinfoList.Rows.Count; i++)
                {
                    if (dtStartDate >= (DateTime)grdvwDSTinfoList[colDSTStartTime.Index, i].Value &&
                        dtStartDate <= (DateTime)grdvwDSTinfoList[colDSTEndTime.Index, i].Value)
                    {
                        MessageBox.Show(@"DST entry for selected Start Time already exists.", "Error",
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                        dttmepikrDSTStartTime.Focus();
                        return;
                    }
                    if (dtEndDate >= (DateTime)grdvwDSTinfoList[colDSTStartTime.Index, i].Value &&
                        dtEndDate <= (DateTime)grdvwDSTinfoList[colDSTEndTime.Index, i].Value)
                    {
                        MessageBox.Show(@"DST entry for selected End Time already exists.", "Error", MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);
                        dttmepikrDSTStartTime.Focus();
                        return;
                    }

                    if ((DateTime)grdvwDSTinfoList[colDSTStartTime.Index, i].Value >= dtStartDate &&
                        (DateTime)grdvwDSTinfoList[colDSTStartTime.Index, i].Value <= dtEndDate)
                    {
                        MessageBox.Show(@"DST entry for selected Start Time already exists.", "Error",
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                        dttmepikrDSTStartTime.Focus();
                        return;
                    }

                    if ((DateTime)grdvwDSTinfoList[colDSTEndTime.Index, i].Value >= dtStartDate &&
                        (DateTime)grdvwDSTinfoList[colDSTEndTime.Index, i].Value <= dtEndDate)
                    {
                        MessageBox.Show(@"DST entry for selected Start Time already exists.", "Error",
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                        dttmepikrDSTStartTime.Focus();
                        return;
                    }
                }
                int nRowCnt = grdvwDSTinfoList.Rows.Add();
                grdvwDSTinfoList[colDSTStartTime.Index, nRowCnt].Value = dtStartDate;
                grdvwDSTinfoList[colDSTEndTime.Index, nRowCnt].Value = dtEndDate;
                grdvwDSTinfoList[colDSTShift.Index, nRowCnt].Value = cmbxDSTShift.Text;
                // SelectedValue is the boxed int key in seconds, which SaveConfig later unboxes.
                grdvwDSTinfoList[colDstShiftValue.Index, nRowCnt].Value = cmbxDSTShift.SelectedValue;

                // Rows are re-sorted by start time and renumbered, so the serial column stays 1 to
                // n in time order.
                grdvwDSTinfoList.Sort(colDSTStartTime, System.ComponentModel.ListSortDirection.Ascending);
                for (int Gridcount = 0; Gridcount < grdvwDSTinfoList.Rows.Count; Gridcount++)
                {
                    grdvwDSTinfoList[colNumberofset.Index, Gridcount].Value = Gridcount + 1;
                }

            }
        }

        /// <summary>
        /// Method to remove DST
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRemoveDst_Click(object sender, EventArgs e)
        {
            if (grdvwDSTinfoList.Rows.Count == 0)
                return;
            if (grdvwDSTinfoList.SelectedRows == null)
                return;
            // The count is read once and SelectedRows[0] is removed on each pass, since the
            // selection shrinks as rows are removed.
            int nRowCount = grdvwDSTinfoList.SelectedRows.Count;
            for (int Gridcount = 0; Gridcount < nRowCount; Gridcount++)
            {
                grdvwDSTinfoList.Rows.Remove(grdvwDSTinfoList.SelectedRows[0]);
            }
            // Remaining rows are renumbered from 1 so no gaps are left.
            for (int Gridcount = 0; Gridcount < grdvwDSTinfoList.Rows.Count; Gridcount++)
            {
                grdvwDSTinfoList[colNumberofset.Index, Gridcount].Value = Gridcount + 1;
            }

        }

        /// <summary>
        /// Goes to next frame
        /// </summary>
        /// <param name="sender">An object for sender</param>
        /// <param name="e">An object for EventArgs</param>
        private void nextBtn_Click(object sender, EventArgs e)
        {
            // Navigation is handed to NavigationOfFrames with this frame's tree node; Next also
            // passes the frame itself.
            NavigationOfFrames.NextBtn_Click(sender, e, treeNode, this);
        }

        private void previousBtn_Click(object sender, EventArgs e)
        {
            NavigationOfFrames.PreviousBtn_Click(sender, e, treeNode);
        }

        private void btnAutoFillDst_Click(object sender, EventArgs e)
        {
            // Without a selected zone, nothing is generated and the grid is left as it is.
            if (cmbxTimeZone.SelectedIndex == -1)
            {
                MessageBox.Show("Please select a timezone to autofill DST.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The master list is used for Sprint215WithAux hardware or when the zone text is
            // 00:00, which Clear selects and locks for those builds. In both branches every
            // existing row is replaced.
            if (GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey].HardwareType == HardwareType.Sprint215WithAux || cmbxTimeZone.Text.CompareTo("00:00") == 0) // Autofill DST from DST Master List
            {
                ObjDataFilter = new DataFilter();
                var lstMaster = ObjDataFilter.GetGBSMDstMasterList();
                mDstMstLst = new List<DSTmasterList>(lstMaster);
                grdvwDSTinfoList.Rows.Clear();
                foreach (DSTmasterList mdstlst in mDstMstLst)
                {
                    int nRowCnt = grdvwDSTinfoList.Rows.Add();
                    grdvwDSTinfoList[colDSTStartTime.Index, nRowCnt].Value = mdstlst.StartDateTime;
                    grdvwDSTinfoList[colDSTEndTime.Index, nRowCnt].Value = mdstlst.EndDateTime;
                    // DST_offset is taken as seconds and formatted as in LoadConfig, then stored
                    // unchanged in the hidden column.
                    int shift = Convert.ToInt32(mdstlst.DST_offset) / 60;
                    grdvwDSTinfoList[colDSTShift.Index, nRowCnt].Value = string.Format("{0}{1}:{2}",
                                                                                           (shift < 0) ? "-" : "+",
                                                                                           (Math.Abs(shift) / 60).
                                                                                               ToString("D2"),
                                                                                           (Math.Abs(shift) % 60).
                                                                                               ToString("D2"));
                    grdvwDSTinfoList[colDstShiftValue.Index, nRowCnt].Value = mdstlst.DST_offset;
                }
                // Sorting and renumbering put the master-list rows into start-time order whatever
                // order they arrive in.
                grdvwDSTinfoList.Sort(colDSTStartTime, System.ComponentModel.ListSortDirection.Ascending);
                for (int Gridcount = 0; Gridcount < grdvwDSTinfoList.Rows.Count; Gridcount++)
                {
                    grdvwDSTinfoList[colNumberofset.Index, Gridcount].Value = Gridcount + 1;
                }
            }
            else
            {
                int yearAfterTS = 40;
                DateTime now = DateTime.Now;
                // Finds the first Sunday on or after 1 April of this year. Before that day the
                // series starts a year earlier so the season in progress is included; for example,
                // running in February gives yr = previous year.
                DateTime dt = new DateTime(now.Year, 4, 1);
                while (dt.DayOfWeek != DayOfWeek.Sunday) dt = dt.AddDays(1);
                int yr;
                if (now < dt)
                    yr = now.Year - 1;
                else
                    yr = now.Year;
                grdvwDSTinfoList.Rows.Clear();
                TimeSpan diff;
                // Only the two listed zone texts give a non-zero offset; any other text falls
                // through to zero.
                switch (cmbxTimeZone.Text)
                {
                    case "+ 09:30 (ACST)":
                        diff = new TimeSpan(9, 30, 0);
                        break;

                    case "+ 10:00 (AEST)":
                        diff = new TimeSpan(10, 0, 0);
                        break;
                    default:
                        diff = new TimeSpan(0, 0, 0);
                        break;
                }
                // One row is produced per year for 40 years. The start is the first Sunday on or
                // after 1 October, and the end is the first Sunday on or after 1 April of the next
                // year, both at local midnight in the chosen offset.
                for (int i = 0; i < yearAfterTS; i++)
                {

                    DateTimeOffset stdt = new DateTimeOffset(yr + i, 10, 1, 00, 00, 00, diff);
                    while (stdt.DayOfWeek != DayOfWeek.Sunday)
                        stdt = stdt.AddDays(1);
                    // Converting to UTC subtracts the offset, so for +09:30 local midnight on the
                    // Sunday becomes 14:30 UTC on the Saturday.
                    DateTime stdtUTC = stdt.UtcDateTime;
                    DateTimeOffset enddt = new DateTimeOffset(yr + i + 1, 04, 1, 00, 00, 00, diff);
                    while (enddt.DayOfWeek != DayOfWeek.Sunday)
                        enddt = enddt.AddDays(1);
                    DateTime enddtUTC = enddt.UtcDateTime;
                    // Both ends are then moved 2 hours later, so that example becomes 16:30 UTC.
                    stdtUTC = stdtUTC.AddHours(2);
                    enddtUTC = enddtUTC.AddHours(2);

                    // Every generated row uses the fixed DSTOffset, so each one shows +01:00.
                    int inputVal = DSTOffset;

                    int nRowCnt = grdvwDSTinfoList.Rows.Add();
                    grdvwDSTinfoList[colDSTStartTime.Index, nRowCnt].Value = stdtUTC;
                    grdvwDSTinfoList[colDSTEndTime.Index, nRowCnt].Value = enddtUTC;
                    int shift = Convert.ToInt32(inputVal) / 60;
                    grdvwDSTinfoList[colDSTShift.Index, nRowCnt].Value = string.Format("{0}{1}:{2}",
                                                                                           (shift < 0) ? "-" : "+",
                                                                                           (Math.Abs(shift) / 60).
                                                                                               ToString("D2"),
                                                                                           (Math.Abs(shift) % 60).
                                                                                               ToString("D2"));
                    grdvwDSTinfoList[colDstShiftValue.Index, nRowCnt].Value = inputVal;
                }
                grdvwDSTinfoList.Sort(colDSTStartTime, System.ComponentModel.ListSortDirection.Ascending);
                for (int Gridcount = 0; Gridcount < grdvwDSTinfoList.Rows.Count; Gridcount++)
                {
                    grdvwDSTinfoList[colNumberofset.Index, Gridcount].Value = Gridcount + 1;
                }
            }
        }

    }
}
