/*
 * Edits the meter's time-synchronisation limit, event-log threshold, time-zone offset and
 * time-control option. The constructor builds the controls and caches the product's global data,
 * then Clear fills the time-zone list in 15-minute steps, picks a default by hardware type and
 * currency, and shows or hides groups by parameter-file keys. LoadConfig turns a stored offset in
 * seconds into a list entry, and SaveConfig checks the controls, strips the chosen entry to HHMM
 * and writes seconds back. Both depend on the entry texts and key tests that Clear sets up, so
 * Clear must run first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using JalnoDor;
using NorriLiaMeters.Common.ConfigurationData;
using NorriLiaMeters.Common.DataOperation;
using static NorriLiaMeters.Common.DataOperation.GBSMMasterData;
using NorriLiaMeters.Common.SharedFunctions;
using P2PSmartMetersMultiElement.Classes;

namespace P2PSmartMetersMultiElement.Frames.Configuration
{
    /// <summary>
    /// The configuration records passed to LoadConfig and SaveConfig are not kept; SaveConfig
    /// writes into the caller's objects directly.
    /// </summary>
    public class Config_TimeSyncronizationFrame : BaseConfigFrame, IGbsmTimeConfigFrame
    {
        #region Private Variables
        /// <summary>
        /// Set in the constructor and used only for navigation; this frame does not read it again.
        /// </summary>
        MainFrame _mainFrame;
        /// <summary>
        /// The product's entry from GlobalDataDic, cached once. Clear, LoadConfig and SaveConfig
        /// read the parameter keys and currency through it.
        /// </summary>
        GlobalData globalData;
        /// <summary>
        /// Recreated on every Clear call and used only to build the time-control list.
        /// </summary>
        DataFilter ObjDataFilter;
        /// <summary>
        /// Data source of cmbxTimeControlParam, replaced on each Clear. It stays null when the
        /// parameter file has no CnVaMeterTime key.
        /// </summary>
        List<TimeControlParameter> TimeControlParamList;
        /// <summary>
        /// The instance made here is replaced in the constructor.
        /// </summary>
        PanelMeter panelMeter = new PanelMeter();
        #endregion
        #region Constructor
        /// <summary>
        /// Reads the panel meter before InitializeComponent and the product's global data after it.
        /// Clear needs both the controls and globalData, so it must run last.
        /// </summary>
        public Config_TimeSyncronizationFrame(PanelMeterFrame panelMeterFrame, MainFrame mainFrame)
        {
            _mainFrame = mainFrame;
            // panelMeterFrame must not be null, because its PanelMeter is read at once.
            this.panelMeter = panelMeterFrame.PanelMeter;
            InitializeComponent();
            globalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            Clear();
        }
        #endregion
        #region Public Functions
        /// <summary>
        /// Rebuilds the time-zone list and picks a default for the product. Items are added without
        /// first being removed.
        /// </summary>
        public void Clear()
        {
            // Lists the negative offsets from "- 23:45" down to "- 00:00" in 15-minute steps, so
            // the list reads west to east.
            for (int i = 23; i >= 0; i--)
            {
                String num = string.Empty;
                if (i < 10)
                {
                    // The "{0:00}" format has no effect on a string argument, so this prefix is
                    // what pads the hour to two digits. For example, 5 becomes "05".
                    num = "0";
                }
                String min = string.Empty;
                // Minutes count down inside each hour, so hour 5 adds "- 05:45", "- 05:30", "-
                // 05:15", "- 05:00" in that order.
                for (int j = 3; j >= 0; j--)
                {
                    // num + i is already a string, for example "05", so the output is "- 05:30"
                    // when j is 2.
                    min = String.Format("- {0:00}:{1:00}", num + i, j * 15);
                    cmbtimezone.Items.Add(min);
                }
            }
        
            // The unsigned "00:00" sits between "- 00:00" and "+ 00:00". It is the entry chosen
            // for a zero shift.
            cmbtimezone.Items.Add("00:00");        
            // Positive offsets rise from "+ 00:00" to "+ 23:45". Together with 96 negative entries
            // and the unsigned "00:00", one Clear call adds 193 items.
            for (int i = 0; i < 24; i++)
            {
                String num = string.Empty;
                String minn = string.Empty;
                if (i < 10)
                {
                    num = "0";
                }

                for (int j = 0; j < 4; j++)
                {
                    // For example, i = 9 and j = 2 give "+ 09:30", which the switch below tags as
                    // ACST.
                    minn = String.Format("+ {0:00}:{1:00}", num + i, j * 15);
                    // The zone suffixes must match the ones LoadConfig rebuilds and SaveConfig
                    // strips, or lookups return -1 and parsing fails.
                    switch (minn)
                    {
                        case "+ 10:00":
                            cmbtimezone.Items.Add(minn + " (AEST)");
                            break;
                        case "+ 08:00":
                            cmbtimezone.Items.Add(minn + " (AWST)");
                            break;
                        case "+ 09:30":
                            cmbtimezone.Items.Add(minn + " (ACST)");
                            break;
                        default:
                            cmbtimezone.Items.Add(minn);
                            break;
                    }                    
                }
            }
            // Sets an initial default by hardware type and currency.
            if (GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey].HardwareType != Classes.HardwareType.Sprint215WithAux)
            {
                // Outside Sprint215WithAux, a UK product whose currency is not AUD starts at
                // "00:00". The else branch covers products that are not UK or that use AUD.
                if (GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey].isSprint211ForUK && GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey].CurrConfig.CCode != NorriLia.Interpretation.ZSep.ZbCurrencyCode.AUD)
                    cmbtimezone.SelectedIndex = cmbtimezone.Items.IndexOf("00:00");
                else
                {
                    if (GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey].isSprint211ForUK && globalData.CurrConfig.CCode == NorriLia.Interpretation.ZSep.ZbCurrencyCode.OMR)
                        cmbtimezone.SelectedIndex = cmbtimezone.Items.IndexOf("+ 04:00");
                    else
                        cmbtimezone.SelectedIndex = cmbtimezone.Items.IndexOf("+ 10:00 (AEST)");
                }

            }
            else
            {
                // Sprint215WithAux starts at "00:00", though the UK test below can still change
                // it.
                cmbtimezone.SelectedIndex = cmbtimezone.Items.IndexOf("00:00");
            }

            // For Sprint211 UK products this replaces the choice made above. The Omani rial gets
            // "+ 04:00" and every other currency gets "00:00".
            if (GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey].isSprint211ForUK)
            {
                if (globalData.CurrConfig.CCode == NorriLia.Interpretation.ZSep.ZbCurrencyCode.OMR)
                    cmbtimezone.SelectedIndex = cmbtimezone.Items.IndexOf("+ 04:00");
                else
                    cmbtimezone.SelectedIndex = cmbtimezone.Items.IndexOf("00:00");
            }
            #region TimeSyncEvefThresholdChanges
            // The threshold group is shown only when the parameter file defines CnVaTmSyncEvtThd.
            // LoadConfig and SaveConfig apply the same test.
            if (globalData.mVarFileParametersdic.ContainsKey("CnVaTmSyncEvtThd"))
                grpbxTimeSyncLogTh.Visible = true;
            else
                grpbxTimeSyncLogTh.Visible = false;
            #endregion
            #region TimeControl
            // A new filter is made on each call, so nothing from an earlier call carries over.
            ObjDataFilter = new DataFilter();
            // The time-control group is shown only when CnVaMeterTime exists. When it does,
            // CnVOptionSup is read as hex, and its byte at index 3 chooses which time-control
            // options are offered.
            grpbxTimeControl.Visible = globalData.mVarFileParametersdic.ContainsKey("CnVaMeterTime");
            if (globalData.mVarFileParametersdic.ContainsKey("CnVaMeterTime"))
            {
                // When CnVaMeterTime exists, CnVOptionSup must also exist and decode to at least
                // four bytes. Otherwise the lookup or the index throws.
                byte[] cnVOptionSup = Spark.Extensions.BufferUtils.HexToByteArray(globalData.mVarFileParametersdic["CnVOptionSup"]);
                // The filter's result is copied into a new list. Its items supply the
                // ParameterName and ParameterCode members that the binding below uses.
                TimeControlParamList = new List<TimeControlParameter>(ObjDataFilter.GetGBSMTimeControlList(cnVOptionSup[3]));
                // DisplayMember and ValueMember are set before DataSource, so the binding uses
                // them from the start.
                cmbxTimeControlParam.DisplayMember = "ParameterName";
                cmbxTimeControlParam.ValueMember = "ParameterCode";
                cmbxTimeControlParam.DataSource = TimeControlParamList;
                // The combo's selection is set here from the index that FindString returns for the
                // mains-frequency entry.
                cmbxTimeControlParam.SelectedIndex = cmbxTimeControlParam.FindString("Time from the mains frequency");
            }
            #endregion
        }

        /// <summary>
        /// Fills the controls from the configuration records. A null timesyncconfig leaves
        /// everything unchanged. Any exception is shown to the user and is not rethrown.
        /// </summary>
        public void LoadConfig(TimeSyncConfiguration timesyncconfig, TimeZoneConfiguration timezoneconfig, TimeSyncLogThresholdConfiguration timesynclogthconfig, TimeControlParamConfiguration TimeCtrlParam = null)
        {
            // Anything thrown below is caught, including a null timezoneconfig or a null
            // TimeCtrlParam. The controls filled before the throw keep their new values.
            try
            {
                // Check Input
                if (timesyncconfig == null)
                    return;
                // This is the same key test Clear uses to show the threshold group.
                if (globalData.mVarFileParametersdic.ContainsKey("CnVaTmSyncEvtThd"))
                {
                    #region TimeSyncEvefThresholdChanges
                    // When the threshold parameter exists, a null threshold record stops loading
                    // before the limit and time zone are set.
                    if (timesynclogthconfig == null)
                        return;
                    // NumericUpDown rejects values outside its range of 3 to 600 with an
                    // exception, which ends loading through the catch below.
                    ntxtbxSyncLogThLimit.Value = timesynclogthconfig.uppperlimit;
                    #endregion
                }
                // The same 3 to 600 range applies. An out-of-range record leaves the time zone
                // unchanged.
                ntxtbxLimit.Value = timesyncconfig.uppperlimit;
                TimeSpan time = new TimeSpan();
                string hh, mm;
                // TimeShift is in seconds. For example, 34200 gives 9 h 30 m, which selects "+
                // 09:30 (ACST)". If no item matches, IndexOf returns -1 and the selection is
                // cleared.
                if (timezoneconfig.TimeShift > 0)
                {
                    // TimeSpan.Hours only reaches 23. A shift of 90000 seconds has one whole day,
                    // so Hours is 1 and "+ 01:00" is looked up.
                    time = TimeSpan.FromSeconds(timezoneconfig.TimeShift);
                    // Pads to two digits to match the list text. For example, 8 hours becomes
                    // "08".
                    if (time.Hours > 9)
                        hh = time.Hours.ToString();
                    else
                        hh = "0" + time.Hours.ToString();
                    if (time.Minutes > 9)
                        mm = time.Minutes.ToString();
                    else
                        mm = "0" + time.Minutes.ToString();
                    // The cases match the suffixes that Clear adds, so the looked-up text equals
                    // an item exactly.
                    switch (hh + ":" + mm)
                    {
                        case "10:00":
                            cmbtimezone.SelectedIndex = cmbtimezone.Items.IndexOf("+ " + hh + ":" + mm + " (AEST)");
                            break;
                        case "08:00":
                            cmbtimezone.SelectedIndex = cmbtimezone.Items.IndexOf("+ " + hh + ":" + mm + " (AWST)");
                            break;
                        case "09:30":
                            cmbtimezone.SelectedIndex = cmbtimezone.Items.IndexOf("+ " + hh + ":" + mm + " (ACST)");
                            break;
                        default:
                            cmbtimezone.SelectedIndex = cmbtimezone.Items.IndexOf("+ " + hh + ":" + mm);
                            break;
                    }
                    
                }
                else if (timezoneconfig.TimeShift < 0)
                {
                    // The value is negated so TimeSpan yields positive parts. For example, -18000
                    // selects "- 05:00".
                    time = TimeSpan.FromSeconds(-1 * timezoneconfig.TimeShift);
                    if (time.Hours > 9)
                        hh = time.Hours.ToString();
                    else
                        hh = "0" + time.Hours.ToString();
                    if (time.Minutes > 9)
                        mm = time.Minutes.ToString();
                    else
                        mm = "0" + time.Minutes.ToString();
                    // Negative entries carry no zone suffix, so no switch is needed here.
                    cmbtimezone.SelectedIndex = cmbtimezone.Items.IndexOf("- " + hh + ":" + mm);
                }
                else if (globalData.CurrConfig.CCode == NorriLia.Interpretation.ZSep.ZbCurrencyCode.OMR)
                    cmbtimezone.SelectedIndex = cmbtimezone.Items.IndexOf("+ 04:00");
                else
                    cmbtimezone.SelectedIndex = cmbtimezone.Items.IndexOf("00:00");

                // TimeCtrlParam defaults to null, so callers must pass it whenever CnVaMeterTime
                // is present.
                if (globalData.mVarFileParametersdic.ContainsKey("CnVaMeterTime"))
                    cmbxTimeControlParam.SelectedValue = (int)TimeCtrlParam.TimeControlParameter;

            }
            catch (System.Exception x)
            {
                // The method returns normally after the message, so callers cannot tell that
                // loading failed.
                MessageBox.Show("TIME SYNCHRONIZATION : " + x.Message.ToString());
            }

        }
        /// <summary>
        /// Gets the time syncronization configuration change.
        /// </summary>
        /// <param name="timesyncconfig">The time syncronizationconfig.</param>
        /// <param name="timezoneconfig">The time zoneconfig.</param>
        /// <param name="timesynclogthconfig">The time synchronization Event Log Threshold</param>
        public bool SaveConfig(TimeSyncConfiguration timesyncconfig, TimeZoneConfiguration timezoneconfig, TimeSyncLogThresholdConfiguration timesynclogthconfig, DateTime activationTime, uint issuerId, TimeControlParamConfiguration TimeCtrlParam = null)
        {
            // Check Input
            if (timesyncconfig == null)
                throw new ArgumentNullException("timesyncconfig");

            //// CnTSyncMinSkw
            timesyncconfig.lowerlimit = 3;
            //// CnTSyncMaxSkw
            if (ntxtbxLimit.Text == "")
            {
                // A false return tells the caller that validation failed and a message was already
                // shown.
                MessageBox.Show("Please enter Time Synchronization Limit.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Before any false return, the lower and upper sync limits may already have been
                // written to timesyncconfig.
                return false;
            }
            // The control's range is 3 to 600. The lower limit written above is fixed at 3, which
            // equals this minimum.
            timesyncconfig.uppperlimit = (ushort)ntxtbxLimit.Value;

            #region TimeSyncEvefThresholdChanges
            // The threshold record may be null only when the parameter file lacks
            // CnVaTmSyncEvtThd.
            if (globalData.mVarFileParametersdic.ContainsKey("CnVaTmSyncEvtThd"))
            {
                if (timesynclogthconfig == null)
                    throw new ArgumentNullException("timesynclogthconfig");
                if (ntxtbxSyncLogThLimit.Text == "")
                {
                    MessageBox.Show("Please enter Time Synchronization Event Log Threshold .", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                // This value is written before the comparison below. If that comparison fails, the
                // record has still changed even though false is returned.
                timesynclogthconfig.uppperlimit = (ushort)ntxtbxSyncLogThLimit.Value;
                // The event-log threshold may not exceed the synchronisation limit. For example, a
                // threshold of 20 with a limit of 50 passes.
                if (ntxtbxSyncLogThLimit.Value > ntxtbxLimit.Value)
                {
                    // Equal values pass. For example, 50 and 50 are accepted, but 51 with a limit
                    // of 50 is rejected.
                    MessageBox.Show("Please enter Event Log Threshold less than or equal to  Time Synchronization Limit.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            #endregion
            // These hours and minutes controls are hidden, but their text is still checked. The
            // offset actually saved comes from the combo box.
            if (ntxtbxHH.Text == "")
            {
                // ntxtbxHH allows -23 to 23 and is never set by this frame.
                MessageBox.Show("Please enter Time Zone Hours.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (ntxtbxMM.Text == "")
            {
                MessageBox.Show("Please enter Time Zone Minutes.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // Minutes must be a multiple of 15, the same step the combo list uses.
            if (ntxtbxMM.Value % 15 != 0)
            {
                // The control steps by 15 up to 45, so typed values are the only way to fail this
                // check.
                MessageBox.Show("Please enter Minutes in Multiple of 15.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // The combo is a drop-down list, so Text is the selected item. A time zone must be
            // selected, because empty text makes the Substring calls below throw outside any try
            // block.
            string time = cmbtimezone.Text;
            // The unsigned "00:00" and all "+" entries leave sign false.
            bool sign = false;//false for positive and true for negtive
            #region setting sign
            // Only negative entries contain "-". The unsigned "00:00" counts as positive.
            if (time.Contains("-"))
                sign = true;
            #endregion
            #region removing symbols and texts
            // The signs are removed before the suffixes. Each suffix is removed together with its
            // leading space.
            time = time.Replace("+", "");
            time = time.Replace("-", "");
            time = time.Replace(" (AWST)", "");
            time = time.Replace(" (ACST)", "");
            time = time.Replace(" (AEST)", "");
            // After stripping, the text is four digits, HHMM. For example, "- 05:30" becomes
            // "0530".
            time = time.Replace(":", "").Trim();
            #endregion
            // Despite its name, hh holds seconds.
            int hh;
            // Hours are converted to seconds. Continuing the example, 5 × 3600 = 18000, then 30
            // minutes adds 1800, giving -19800 for a negative entry.
            hh = int.Parse(time.Substring(0, 2)) * 60 * 60;
            // For example, "+ 10:00 (AEST)" becomes "1000", which gives 36000. "00:00" gives 0.
            if (!sign)//normal
                timezoneconfig.TimeShift = hh + int.Parse(time.Substring(2)) * 60;
            else//negative
                timezoneconfig.TimeShift = -1 * hh - int.Parse(time.Substring(2)) * 60;

            // SelectedValue holds the ParameterCode as an int. It is narrowed to a byte for the
            // record, and TimeCtrlParam must not be null here.
            if (globalData.mVarFileParametersdic.ContainsKey("CnVaMeterTime"))
                TimeCtrlParam.TimeControlParameter = (byte)(int)cmbxTimeControlParam.SelectedValue;

            // True means every record that applies has been filled from the controls.
            return true;
        }
        #endregion

        #region Private Functions
        #endregion
        /// <summary>
        /// Goes back from this frame's node in the navigation tree.
        /// </summary>
        private void previousBtn_Click(object sender, EventArgs e)
        {
            P2PSmartMetersMultiElement.Classes.NavigationOfFrames.PreviousBtn_Click(sender, e, base.treeNode);
        }

        private void nextBtn_Click(object sender, EventArgs e)
        {
            // Unlike the previous button, the frame itself is passed to the next-button handler.
            P2PSmartMetersMultiElement.Classes.NavigationOfFrames.NextBtn_Click(sender, e, base.treeNode, this);
        }

        /// <summary>
        /// components stays null, because InitializeComponent never assigns it. Child controls are
        /// disposed through base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The content groups are docked at the top in reverse order of adding, so grpbxTimeSync,
        /// added last, sits at the top and grpbxTimeControl at the bottom. The hours and minutes
        /// boxes, the second upper-limit boxes and their labels are hidden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Config_TimeSyncronizationFrame));
            this.previousBtn = new System.Windows.Forms.Button();
            this.nextBtn = new System.Windows.Forms.Button();
            this.lblLimit = new System.Windows.Forms.Label();
            this.grpbxTimeSync = new System.Windows.Forms.GroupBox();
            this.lbltip1 = new System.Windows.Forms.Label();
            this.ntxtbxUpperLimit = new System.Windows.Forms.NumericUpDown();
            this.ntxtbxLimit = new System.Windows.Forms.NumericUpDown();
            this.lblUpperLimit = new System.Windows.Forms.Label();
            this.grpbxTimeZone = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbtimezone = new System.Windows.Forms.ComboBox();
            this.lblMM = new System.Windows.Forms.Label();
            this.lblHH = new System.Windows.Forms.Label();
            this.ntxtbxMM = new System.Windows.Forms.NumericUpDown();
            this.ntxtbxHH = new System.Windows.Forms.NumericUpDown();
            this.lbltimezone = new System.Windows.Forms.Label();
            this.grpbxTimeSyncLogTh = new System.Windows.Forms.GroupBox();
            this.lbltip2 = new System.Windows.Forms.Label();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.ntxtbxSyncLogThLimit = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.grpbxTimeControl = new System.Windows.Forms.GroupBox();
            this.lblTimeControlSetting = new System.Windows.Forms.Label();
            this.cmbxTimeControlParam = new System.Windows.Forms.ComboBox();
            this.bottomPanel.SuspendLayout();
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.grpbxTimeSync.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtbxUpperLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtbxLimit)).BeginInit();
            this.grpbxTimeZone.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtbxMM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtbxHH)).BeginInit();
            this.grpbxTimeSyncLogTh.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtbxSyncLogThLimit)).BeginInit();
            this.grpbxTimeControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // applyBtn
            // 
            this.applyBtn.Visible = false;
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.previousBtn);
            this.bottomPanel.Controls.Add(this.nextBtn);
            this.bottomPanel.TabIndex = 1;
            this.bottomPanel.Controls.SetChildIndex(this.applyBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.readBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.nextBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.previousBtn, 0);
            // 
            // readBtn
            // 
            this.readBtn.Visible = false;
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.grpbxTimeControl);
            this.contentPanel.Controls.Add(this.grpbxTimeZone);
            this.contentPanel.Controls.Add(this.grpbxTimeSyncLogTh);
            this.contentPanel.Controls.Add(this.grpbxTimeSync);
            this.contentPanel.TabIndex = 0;
            // 
            // previousBtn
            // 
            this.previousBtn.Location = new System.Drawing.Point(15, 6);
            this.previousBtn.Name = "previousBtn";
            this.previousBtn.Size = new System.Drawing.Size(75, 23);
            this.previousBtn.TabIndex = 12;
            this.previousBtn.Text = "&Previous";
            this.previousBtn.UseVisualStyleBackColor = true;
            this.previousBtn.Click += new System.EventHandler(this.previousBtn_Click);
            // 
            // nextBtn
            // 
            this.nextBtn.Location = new System.Drawing.Point(96, 6);
            this.nextBtn.Name = "nextBtn";
            this.nextBtn.Size = new System.Drawing.Size(75, 23);
            this.nextBtn.TabIndex = 13;
            this.nextBtn.Text = "&Next";
            this.nextBtn.UseVisualStyleBackColor = true;
            this.nextBtn.Click += new System.EventHandler(this.nextBtn_Click);
            // 
            // lblLimit
            // 
            this.lblLimit.AutoSize = true;
            this.lblLimit.Location = new System.Drawing.Point(6, 31);
            this.lblLimit.Name = "lblLimit";
            this.lblLimit.Size = new System.Drawing.Size(79, 13);
            this.lblLimit.TabIndex = 0;
            this.lblLimit.Text = "Limit (Seconds)";
            // 
            // grpbxTimeSync
            // 
            this.grpbxTimeSync.Controls.Add(this.lbltip1);
            this.grpbxTimeSync.Controls.Add(this.ntxtbxUpperLimit);
            this.grpbxTimeSync.Controls.Add(this.ntxtbxLimit);
            this.grpbxTimeSync.Controls.Add(this.lblUpperLimit);
            this.grpbxTimeSync.Controls.Add(this.lblLimit);
            this.grpbxTimeSync.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpbxTimeSync.Location = new System.Drawing.Point(0, 0);
            this.grpbxTimeSync.Name = "grpbxTimeSync";
            this.grpbxTimeSync.Size = new System.Drawing.Size(1216, 69);
            this.grpbxTimeSync.TabIndex = 0;
            this.grpbxTimeSync.TabStop = false;
            this.grpbxTimeSync.Text = "Time Synchronisation";
            // 
            // lbltip1
            // 
            this.lbltip1.AutoSize = true;
            this.lbltip1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.lbltip1.ForeColor = System.Drawing.Color.Blue;
            this.lbltip1.Location = new System.Drawing.Point(295, 33);
            this.lbltip1.Name = "lbltip1";
            this.lbltip1.Size = new System.Drawing.Size(107, 13);
            this.lbltip1.TabIndex = 4;
            this.lbltip1.Text = "( Min : 3 , Max : 600 )";
            // 
            // ntxtbxUpperLimit
            // 
            this.ntxtbxUpperLimit.Location = new System.Drawing.Point(130, 74);
            this.ntxtbxUpperLimit.Maximum = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.ntxtbxUpperLimit.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.ntxtbxUpperLimit.Name = "ntxtbxUpperLimit";
            this.ntxtbxUpperLimit.Size = new System.Drawing.Size(120, 20);
            this.ntxtbxUpperLimit.TabIndex = 3;
            this.ntxtbxUpperLimit.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.ntxtbxUpperLimit.Visible = false;
            // 
            // ntxtbxLimit
            // 
            this.ntxtbxLimit.Location = new System.Drawing.Point(128, 29);
            this.ntxtbxLimit.Maximum = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.ntxtbxLimit.Minimum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.ntxtbxLimit.Name = "ntxtbxLimit";
            this.ntxtbxLimit.Size = new System.Drawing.Size(165, 20);
            this.ntxtbxLimit.TabIndex = 1;
            this.ntxtbxLimit.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            // 
            // lblUpperLimit
            // 
            this.lblUpperLimit.AutoSize = true;
            this.lblUpperLimit.Location = new System.Drawing.Point(6, 76);
            this.lblUpperLimit.Name = "lblUpperLimit";
            this.lblUpperLimit.Size = new System.Drawing.Size(60, 13);
            this.lblUpperLimit.TabIndex = 1;
            this.lblUpperLimit.Text = "Upper Limit";
            this.lblUpperLimit.Visible = false;
            // 
            // grpbxTimeZone
            // 
            this.grpbxTimeZone.Controls.Add(this.label3);
            this.grpbxTimeZone.Controls.Add(this.cmbtimezone);
            this.grpbxTimeZone.Controls.Add(this.lblMM);
            this.grpbxTimeZone.Controls.Add(this.lblHH);
            this.grpbxTimeZone.Controls.Add(this.ntxtbxMM);
            this.grpbxTimeZone.Controls.Add(this.ntxtbxHH);
            this.grpbxTimeZone.Controls.Add(this.lbltimezone);
            this.grpbxTimeZone.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpbxTimeZone.Location = new System.Drawing.Point(0, 138);
            this.grpbxTimeZone.Name = "grpbxTimeZone";
            this.grpbxTimeZone.Size = new System.Drawing.Size(1216, 86);
            this.grpbxTimeZone.TabIndex = 2;
            this.grpbxTimeZone.TabStop = false;
            this.grpbxTimeZone.Text = "Time Zone";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.label3.ForeColor = System.Drawing.Color.Blue;
            this.label3.Location = new System.Drawing.Point(6, 60);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(834, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Note: Time zone selected here should be in sync with the time zone selected in DST" +
    " configuration while using “Auto fill” option. Otherwise this may lead to mal fu" +
    "nctioning of meter";
            // 
            // cmbtimezone
            // 
            this.cmbtimezone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbtimezone.FormattingEnabled = true;
            this.cmbtimezone.Location = new System.Drawing.Point(128, 30);
            this.cmbtimezone.Name = "cmbtimezone";
            this.cmbtimezone.Size = new System.Drawing.Size(165, 21);
            this.cmbtimezone.TabIndex = 1;
            // 
            // lblMM
            // 
            this.lblMM.AutoSize = true;
            this.lblMM.Location = new System.Drawing.Point(417, 34);
            this.lblMM.Name = "lblMM";
            this.lblMM.Size = new System.Drawing.Size(25, 13);
            this.lblMM.TabIndex = 5;
            this.lblMM.Text = "MM";
            this.lblMM.Visible = false;
            // 
            // lblHH
            // 
            this.lblHH.AutoSize = true;
            this.lblHH.Location = new System.Drawing.Point(328, 34);
            this.lblHH.Name = "lblHH";
            this.lblHH.Size = new System.Drawing.Size(23, 13);
            this.lblHH.TabIndex = 4;
            this.lblHH.Text = "HH";
            this.lblHH.Visible = false;
            // 
            // ntxtbxMM
            // 
            this.ntxtbxMM.Increment = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.ntxtbxMM.Location = new System.Drawing.Point(443, 31);
            this.ntxtbxMM.Maximum = new decimal(new int[] {
            45,
            0,
            0,
            0});
            this.ntxtbxMM.Name = "ntxtbxMM";
            this.ntxtbxMM.Size = new System.Drawing.Size(51, 20);
            this.ntxtbxMM.TabIndex = 3;
            this.ntxtbxMM.Visible = false;
            // 
            // ntxtbxHH
            // 
            this.ntxtbxHH.Location = new System.Drawing.Point(354, 31);
            this.ntxtbxHH.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.ntxtbxHH.Minimum = new decimal(new int[] {
            23,
            0,
            0,
            -2147483648});
            this.ntxtbxHH.Name = "ntxtbxHH";
            this.ntxtbxHH.Size = new System.Drawing.Size(51, 20);
            this.ntxtbxHH.TabIndex = 2;
            this.ntxtbxHH.Visible = false;
            // 
            // lbltimezone
            // 
            this.lbltimezone.AutoSize = true;
            this.lbltimezone.Location = new System.Drawing.Point(6, 33);
            this.lbltimezone.Name = "lbltimezone";
            this.lbltimezone.Size = new System.Drawing.Size(58, 13);
            this.lbltimezone.TabIndex = 0;
            this.lbltimezone.Text = "Time Zone";
            // 
            // grpbxTimeSyncLogTh
            // 
            this.grpbxTimeSyncLogTh.Controls.Add(this.lbltip2);
            this.grpbxTimeSyncLogTh.Controls.Add(this.numericUpDown1);
            this.grpbxTimeSyncLogTh.Controls.Add(this.ntxtbxSyncLogThLimit);
            this.grpbxTimeSyncLogTh.Controls.Add(this.label1);
            this.grpbxTimeSyncLogTh.Controls.Add(this.label2);
            this.grpbxTimeSyncLogTh.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpbxTimeSyncLogTh.Location = new System.Drawing.Point(0, 69);
            this.grpbxTimeSyncLogTh.Name = "grpbxTimeSyncLogTh";
            this.grpbxTimeSyncLogTh.Size = new System.Drawing.Size(1216, 69);
            this.grpbxTimeSyncLogTh.TabIndex = 1;
            this.grpbxTimeSyncLogTh.TabStop = false;
            this.grpbxTimeSyncLogTh.Text = "Time Synchronisation Event Log Threshold";
            // 
            // lbltip2
            // 
            this.lbltip2.AutoSize = true;
            this.lbltip2.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.lbltip2.ForeColor = System.Drawing.Color.Blue;
            this.lbltip2.Location = new System.Drawing.Point(295, 33);
            this.lbltip2.Name = "lbltip2";
            this.lbltip2.Size = new System.Drawing.Size(107, 13);
            this.lbltip2.TabIndex = 5;
            this.lbltip2.Text = "( Min : 3 , Max : 600 )";
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.Location = new System.Drawing.Point(130, 74);
            this.numericUpDown1.Maximum = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.numericUpDown1.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Size = new System.Drawing.Size(120, 20);
            this.numericUpDown1.TabIndex = 3;
            this.numericUpDown1.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numericUpDown1.Visible = false;
            // 
            // ntxtbxSyncLogThLimit
            // 
            this.ntxtbxSyncLogThLimit.Location = new System.Drawing.Point(128, 29);
            this.ntxtbxSyncLogThLimit.Maximum = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.ntxtbxSyncLogThLimit.Minimum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.ntxtbxSyncLogThLimit.Name = "ntxtbxSyncLogThLimit";
            this.ntxtbxSyncLogThLimit.Size = new System.Drawing.Size(165, 20);
            this.ntxtbxSyncLogThLimit.TabIndex = 1;
            this.ntxtbxSyncLogThLimit.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 76);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Upper Limit";
            this.label1.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 31);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(79, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Limit (Seconds)";
            // 
            // grpbxTimeControl
            // 
            this.grpbxTimeControl.Controls.Add(this.lblTimeControlSetting);
            this.grpbxTimeControl.Controls.Add(this.cmbxTimeControlParam);
            this.grpbxTimeControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpbxTimeControl.Location = new System.Drawing.Point(0, 224);
            this.grpbxTimeControl.Name = "grpbxTimeControl";
            this.grpbxTimeControl.Size = new System.Drawing.Size(1216, 72);
            this.grpbxTimeControl.TabIndex = 3;
            this.grpbxTimeControl.TabStop = false;
            this.grpbxTimeControl.Text = "Time Control Parameter Configuration";
            // 
            // lblTimeControlSetting
            // 
            this.lblTimeControlSetting.AutoSize = true;
            this.lblTimeControlSetting.Location = new System.Drawing.Point(6, 32);
            this.lblTimeControlSetting.Name = "lblTimeControlSetting";
            this.lblTimeControlSetting.Size = new System.Drawing.Size(102, 13);
            this.lblTimeControlSetting.TabIndex = 3;
            this.lblTimeControlSetting.Text = "Time Control Setting";
            // 
            // cmbxTimeControlParam
            // 
            this.cmbxTimeControlParam.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxTimeControlParam.FormattingEnabled = true;
            this.cmbxTimeControlParam.Location = new System.Drawing.Point(128, 32);
            this.cmbxTimeControlParam.Name = "cmbxTimeControlParam";
            this.cmbxTimeControlParam.Size = new System.Drawing.Size(424, 21);
            this.cmbxTimeControlParam.TabIndex = 2;
            // 
            // Config_TimeSyncronizationFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Time Settings";
            this.Name = "Config_TimeSyncronizationFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = ((System.Drawing.Image)(resources.GetObject("$this.PlugInImage")));
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.grpbxTimeSync.ResumeLayout(false);
            this.grpbxTimeSync.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtbxUpperLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtbxLimit)).EndInit();
            this.grpbxTimeZone.ResumeLayout(false);
            this.grpbxTimeZone.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtbxMM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtbxHH)).EndInit();
            this.grpbxTimeSyncLogTh.ResumeLayout(false);
            this.grpbxTimeSyncLogTh.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtbxSyncLogThLimit)).EndInit();
            this.grpbxTimeControl.ResumeLayout(false);
            this.grpbxTimeControl.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button previousBtn;
        private System.Windows.Forms.Button nextBtn;
        private System.Windows.Forms.GroupBox grpbxTimeSync;
        /// <summary>
        /// This control is hidden, and none of this frame's methods read it.
        /// </summary>
        private System.Windows.Forms.NumericUpDown ntxtbxUpperLimit;
        /// <summary>
        /// Range 3 to 600, starting at 50. It is saved as the sync upper limit.
        /// </summary>
        private System.Windows.Forms.NumericUpDown ntxtbxLimit;
        private System.Windows.Forms.Label lblUpperLimit;
        private System.Windows.Forms.Label lblLimit;
        private System.Windows.Forms.GroupBox grpbxTimeZone;
        private System.Windows.Forms.Label lbltimezone;
        private System.Windows.Forms.Label lblMM;
        private System.Windows.Forms.Label lblHH;
        /// <summary>
        /// Hidden. It is only checked for text and for a multiple of 15 in SaveConfig.
        /// </summary>
        private System.Windows.Forms.NumericUpDown ntxtbxMM;
        /// <summary>
        /// Hidden. SaveConfig only checks that it has text.
        /// </summary>
        private System.Windows.Forms.NumericUpDown ntxtbxHH;
        /// <summary>
        /// Holds the signed offset texts that Clear builds, with zone suffixes on three entries.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbtimezone;
        private System.Windows.Forms.GroupBox grpbxTimeSyncLogTh;
        /// <summary>
        /// This control is hidden, and none of this frame's methods read it.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numericUpDown1;
        /// <summary>
        /// Range 3 to 600, starting at 20. It must not exceed ntxtbxLimit when saved.
        /// </summary>
        private System.Windows.Forms.NumericUpDown ntxtbxSyncLogThLimit;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lbltip2;
        private System.Windows.Forms.Label lbltip1;
        private System.Windows.Forms.GroupBox grpbxTimeControl;
        private System.Windows.Forms.Label lblTimeControlSetting;
        /// <summary>
        /// Bound to TimeControlParamList. Its SelectedValue is the int ParameterCode.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbxTimeControlParam;
        private System.Windows.Forms.Label label3;
    }
}
