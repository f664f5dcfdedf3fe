/*
 * Shows and edits three meter settings: the time synchronisation limit, an optional event log
 * threshold, and the time zone offset, picked from a list of 15-minute steps. The constructor
 * fills the time zone list through Clear; LoadConfig then copies configuration objects into the
 * controls, and SaveConfig checks the controls and writes them back. The threshold group is shown,
 * loaded and saved only when the product's parameter dictionary has the key "CnVaTmSyncEvtThd".
 * The Previous and Next buttons hand the frame's tree node to NavigationOfFrames.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using JalnoDor;
using NorriLiaMeters.Common.ConfigurationData;
using NorriLiaMeters.Common.SharedFunctions;
using iCredit450.Classes;

namespace iCredit450.Frames.Configuration
{
    public partial class Config_TimeSyncronizationFrame : BaseConfigFrame, IGbsmTimeSyncConfigFrame
    {
        /// <summary>
        /// Product data looked up once in the constructor; its parameter dictionary decides whether
        /// the event log threshold is used.
        /// </summary>
        GlobalData globalData;
        public Config_TimeSyncronizationFrame(PanelMeterFrame panelMeterFrame, MainFrame mainFrame)
        {
            InitializeComponent();
            // Must come before Clear, which reads globalData to set the threshold group's
            // visibility.
            this.globalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            Clear();
        }

        /// <summary>
        /// Adds 191 offsets to the time zone list: 95 negative ones in descending order, "00:00",
        /// then 95 positive ones, and selects "00:00". It then shows or hides the threshold group.
        /// </summary>
        public void Clear()
        {
            // For each hour from 23 down to 0, minutes 45, 30, 15 and 00 are added, so the list
            // runs "- 23:45" down to "- 00:15"; "- 00:00" is skipped because the plain "00:00"
            // entry stands for zero.
            for (int i = 23; i >= 0; i--)
            {
                string text = string.Empty;
                if (i < 10)
                    text = "0";
                for (int j = 3; j >= 0; j--)
                {
                    if (j != 0)
                    {
                        this.cmbtimezone.Items.Add("- " + text + i + ":" + (j * 15));
                    }
                    else if (j == 0 && i != 0)
                    {
                        // j * 15 is 0 here, so "0" is appended to make two digits, e.g. "- 05:00".
                        this.cmbtimezone.Items.Add("- " + text + i + ":" + (j * 15) + "0");
                    }
                }
            }
            this.cmbtimezone.Items.Add("00" + ":" + "00");

            // Mirrors the negative loop in ascending order, from "+ 00:15" to "+ 23:45", skipping
            // "+ 00:00".
            for (int i = 0; i < 24; i++)
            {
                string text = string.Empty;
                if (i < 10)
                    text = "0";
                for (int j = 0; j < 4; j++)
                {
                    if (j != 0)
                    {
                        this.cmbtimezone.Items.Add("+ " + text + i + ":" + (j * 15));
                    }
                    else if (j == 0 && i != 0)
                    {
                        this.cmbtimezone.Items.Add("+ " + text + i + ":" + (j * 15) + "0");
                    }
                }
            }
            // "00:00" sits at index 95, after the 95 negative entries.
            this.cmbtimezone.SelectedIndex = cmbtimezone.Items.IndexOf("00" + ":" + "00");
            if (globalData.mVarFileParametersdic.ContainsKey("CnVaTmSyncEvtThd"))
            {
                this.grpbxTimeSyncLogTh.Visible = true;
            }
            else
            {
                this.grpbxTimeSyncLogTh.Visible = false;
            }
        }

        /// <summary>
        /// Returns without changes when timesyncconfig is null, or when the threshold key is
        /// present and timesynclogthconfig is null. The time zone is found by rebuilding the list
        /// text from TimeShift, which is in seconds.
        /// </summary>
        public void LoadConfig(TimeSyncConfiguration timesyncconfig, TimeZoneConfiguration timezoneconfig, TimeSyncLogThresholdConfiguration timesynclogthconfig)
        {
            try
            {
                if (timesyncconfig == null)
                {
                    return;
                }

                if (globalData.mVarFileParametersdic.ContainsKey("CnVaTmSyncEvtThd"))
                {
                    if (timesynclogthconfig == null)
                    {
                        return;
                    }
                    // NumericUpDown throws when a value lies outside its range (3 to 600 here);
                    // the catch below shows that as a message box.
                    this.ntxtbxSyncLogThLimit.Value = timesynclogthconfig.uppperlimit;
                }

                this.ntxtbxLimit.Value = timesyncconfig.uppperlimit;
                TimeSpan timeSpan = new TimeSpan();
                String hours, minutes;
                // Example: TimeShift 19800 gives 5 h 30 min, so "+ 05:30" is looked up. A text not
                // in the list makes IndexOf return -1, which leaves no entry selected.
                if (timezoneconfig.TimeShift > 0)
                {
                    timeSpan = TimeSpan.FromSeconds(timezoneconfig.TimeShift);
                    if (timeSpan.Hours > 9)
                        hours = timeSpan.Hours.ToString();
                    else
                        hours = "0" + timeSpan.Hours.ToString();
                    if (timeSpan.Minutes > 9)
                        minutes = timeSpan.Minutes.ToString();
                    else
                        minutes = "0" + timeSpan.Minutes.ToString();
                    this.cmbtimezone.SelectedIndex=this.cmbtimezone.Items.IndexOf("+ " + hours + ":" + minutes);
                }
                else if (timezoneconfig.TimeShift < 0)
                {
                    // The sign is removed before building the TimeSpan and is put back as the "- "
                    // prefix.
                    timeSpan = TimeSpan.FromSeconds(-1 * timezoneconfig.TimeShift);
                    if (timeSpan.Hours > 9)
                        hours = timeSpan.Hours.ToString();
                    else
                        hours = "0" + timeSpan.Hours.ToString();
                    if (timeSpan.Minutes > 9)
                        minutes = timeSpan.Minutes.ToString();
                    else
                        minutes = "0" + timeSpan.Minutes.ToString();
                    this.cmbtimezone.SelectedIndex = cmbtimezone.Items.IndexOf("- " + hours + ":" + minutes);
                }
                else{
                    this.cmbtimezone.SelectedIndex = cmbtimezone.Items.IndexOf("00" + ":" + "00");
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("TIME SYNCHRONIZATION : " + e.Message.ToString());
            }
        }

        /// <summary>
        /// Returns false after showing a message when a field is empty or the checks fail. Values
        /// written before the failing check stay in the configuration objects.
        /// </summary>
        public bool SaveConfig(TimeSyncConfiguration timesyncconfig, TimeZoneConfiguration timezoneconfig, TimeSyncLogThresholdConfiguration timesynclogthconfig, DateTime activationTime, uint issuerId)
        {
            if (timesyncconfig == null)
            {
                throw new ArgumentNullException("timesyncconfig");
            }

            // The lower limit is always written as 3, matching the limit box's minimum.
            timesyncconfig.lowerlimit = (ushort)3;
            if (this.ntxtbxLimit.Text == "")
            {
                MessageBox.Show("Please enter Time Synchronization Limit.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
            timesyncconfig.uppperlimit = (ushort)(this.ntxtbxLimit.Value);

             if (globalData.mVarFileParametersdic.ContainsKey("CnVaTmSyncEvtThd"))
            {
                if (timesynclogthconfig == null)
                {
                    throw new ArgumentNullException("timesynclogthconfig");
                }

                if (this.ntxtbxSyncLogThLimit.Text == "")
                {
                    MessageBox.Show("Please enter Time Synchronization Event Log Threshold .", "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return false;
                }
                // Written before the comparison below, so a threshold larger than the limit is
                // already stored when false is returned.
                timesynclogthconfig.uppperlimit = (ushort)(this.ntxtbxSyncLogThLimit.Value);
                if (this.ntxtbxSyncLogThLimit.Value>this.ntxtbxLimit.Value)
                {
                    MessageBox.Show("Please enter Event Log Threshold less than or equal to  Time Synchronization Limit.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return false;
                }
            }


            // These hour and minute boxes are hidden; the time zone is taken from the list below,
            // not from them.
            if (this.ntxtbxHH.Text == "")
            {
                MessageBox.Show("Please enter Time Zone Hours.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
            if (this.ntxtbxMM.Text == "")
            {
                MessageBox.Show("Please enter Time Zone Minutes.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
            if (this.ntxtbxMM.Value % 15 != 0)
            {
                MessageBox.Show("Please enter Minutes in Multiple of 15.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }

            // Example: "- 05:30" sets isMinus, is reduced to "0530", gives 5 * 3600 = 18000
            // seconds for the hours, and results in -18000 - 1800 = -19800. "00:00" gives 0.
            string temp=this.cmbtimezone.Text;
            bool isMinus = false;
            if (temp.Contains("-"))
            {
                isMinus = true;
            }
            temp = temp.Replace("+", "");
            temp = temp.Replace("-", "");
            temp = temp.Replace(":", "").Trim();
            // The first two digits are hours and the rest are minutes, which the two-digit entries
            // built in Clear guarantee.
            int iHH = Int32.Parse(temp.Substring(0, 2))*60*60;
            if (!isMinus)
            {
                timezoneconfig.TimeShift = iHH + Int32.Parse(temp.Substring(2)) * 60;
            }
            else
            {
                timezoneconfig.TimeShift = (-1 * iHH)  - (Int32.Parse(temp.Substring(2)) * 60);
            }
            
            

            return true;
        }

        /// <summary>
        /// treeNode is inherited from the base frame and tells NavigationOfFrames where this frame
        /// sits in the tree.
        /// </summary>
        private void previousBtn_Click(object sender, EventArgs e)
        {
            NavigationOfFrames.PreviousBtn_Click(sender, e, treeNode);
        }
        private void nextBtn_Click(object sender, EventArgs e)
        {
            NavigationOfFrames.NextBtn_Click(sender, e, treeNode, this);
        }
    }
}
