/*
 * Edits fourteen persistence times and sixteen thresholds, each held as an entry that pairs a
 * label and a CLEM variable name with lambdas that read or write one ushort member of the current
 * PTimeConfiguration or LimitsConfiguration. The entry lists must exist before
 * InitializeComponent, because AddEntries creates each entry's box and hides it when the product's
 * variable file lacks its name. LoadConfig and SaveConfig first point mLimits and mPTime at the
 * objects passed in. The lambdas read those fields at call time, so the loops copy values between
 * the boxes and those objects. Hidden boxes still take part in every loop.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using JalnoDor;
using NorriLiaMeters.Common.ConfigurationData;
using NorriLiaMeters.Common.SharedFunctions;
using GBLiberty112.Classes;

namespace GBLiberty112.Frames.Configuration
{
    /// <summary>
    /// Persistence times (seconds) and thresholds (%) of the voltage and current-reversal
    /// monitoring of electricity meters. A value is shown only when the CLEM variable file names
    /// its variable, as the save writes only those.
    /// </summary>
    public class Config_PesistenceTimeandLimitsFrame : BaseConfigFrame, IGbsmPTimeandLimitsConfigFrame
    {
        /// <summary>
        /// One editable value: its text, its CLEM variable and how it is read from and written to
        /// its configuration.
        /// </summary>
        private class Entry
        {
            public string Label;
            /// <summary>
            /// Looked up as a key in the product's variable file, and used to name the box as "txt"
            /// plus the name.
            /// </summary>
            public string VarName;
            /// <summary>
            /// Reads the member through mPTime or mLimits as they are when called, not as they were
            /// when the entry was built.
            /// </summary>
            public Func<ushort> Get;
            /// <summary>
            /// Receives the box value after SaveConfig has narrowed it to ushort.
            /// </summary>
            public Action<ushort> Set;
            /// <summary>
            /// Set by AddEntries and null until InitializeComponent runs, so Clear, LoadConfig and
            /// SaveConfig need the layout done first.
            /// </summary>
            public NumericUpDown Value;
        }

        /// <summary>
        /// Placeholders the lambdas can reach before any configuration is given; LoadConfig and
        /// SaveConfig replace them.
        /// </summary>
        private LimitsConfiguration mLimits = new LimitsConfiguration();
        private PTimeConfiguration mPTime = new PTimeConfiguration();
        private List<Entry> mPTimeEntries;
        /// <summary>
        /// Built in the constructor; each list fills one group box, persistence times first, and
        /// its order is the order of the rows.
        /// </summary>
        private List<Entry> mLimitEntries;

        public Config_PesistenceTimeandLimitsFrame()
        {
            mPTimeEntries = new List<Entry>
            {
                new Entry { Label = "Current Reversal Occurrence Persistence Time (seconds)", VarName = "CnViCTROcc", Get = () => mPTime.currentrevoccurrence, Set = v => mPTime.currentrevoccurrence = v },
                new Entry { Label = "Current Reversal Restoration Persistence Time (seconds)", VarName = "CnViCTRRes", Get = () => mPTime.currentrevrestoration, Set = v => mPTime.currentrevrestoration = v },
                new Entry { Label = "Extreme Over Voltage Occurrence Persistence Time (seconds)", VarName = "CnViHiVOcc", Get = () => mPTime.highvoltoccurrence, Set = v => mPTime.highvoltoccurrence = v },
                new Entry { Label = "Extreme Over Voltage Restoration Persistence Time (seconds)", VarName = "CnViHiVRes", Get = () => mPTime.highvoltrestoration, Set = v => mPTime.highvoltrestoration = v },
                new Entry { Label = "Extreme Under Voltage Occurrence Persistence Time (seconds)", VarName = "CnViLoVOcc", Get = () => mPTime.lowvoltoccurrence, Set = v => mPTime.lowvoltoccurrence = v },
                new Entry { Label = "Extreme Under Voltage Restoration Persistence Time (seconds)", VarName = "CnViLoVRes", Get = () => mPTime.lowvoltrestoration, Set = v => mPTime.lowvoltrestoration = v },
                new Entry { Label = "No Voltage Occurrence Persistence Time (seconds)", VarName = "CnViNoVOcc", Get = () => mPTime.novoltoccurrence, Set = v => mPTime.novoltoccurrence = v },
                new Entry { Label = "No Voltage Restoration Persistence Time (seconds)", VarName = "CnViNoVRes", Get = () => mPTime.novoltrestoration, Set = v => mPTime.novoltrestoration = v },
                new Entry { Label = "Swell Voltage Occurrence Persistence Time (seconds)", VarName = "CnViSwlVOcc", Get = () => mPTime.swelloccurrence, Set = v => mPTime.swelloccurrence = v },
                new Entry { Label = "Swell Voltage Restoration Persistence Time (seconds)", VarName = "CnViSwlVRes", Get = () => mPTime.swellrestoration, Set = v => mPTime.swellrestoration = v },
                new Entry { Label = "Sag Voltage Occurrence Persistence Time (seconds)", VarName = "CnViSagVOcc", Get = () => mPTime.sagoccurrence, Set = v => mPTime.sagoccurrence = v },
                new Entry { Label = "Sag Voltage Restoration Persistence Time (seconds)", VarName = "CnViSagVRes", Get = () => mPTime.sagrestoration, Set = v => mPTime.sagrestoration = v },
                new Entry { Label = "Normal Voltage Occurrence Persistence Time (seconds)", VarName = "CnViNrmlVOcc", Get = () => mPTime.normalvoltoccurrence, Set = v => mPTime.normalvoltoccurrence = v },
                new Entry { Label = "Normal Voltage Restoration Persistence Time (seconds)", VarName = "CnViNrmlVRes", Get = () => mPTime.normalvoltrestoration, Set = v => mPTime.normalvoltrestoration = v },
            };
            mLimitEntries = new List<Entry>
            {
                new Entry { Label = "Current Reversal Occurrence Threshold (%)", VarName = "CnViCTRLim", Get = () => mLimits.currentrevoccurrence, Set = v => mLimits.currentrevoccurrence = v },
                new Entry { Label = "Current Reversal Restoration Threshold (%)", VarName = "CnViCTRLimR", Get = () => mLimits.currentrevrestoration, Set = v => mLimits.currentrevrestoration = v },
                new Entry { Label = "Extreme Over Voltage Occurrence Threshold (%)", VarName = "CnViHiVlLim", Get = () => mLimits.highvoltoccurrence, Set = v => mLimits.highvoltoccurrence = v },
                new Entry { Label = "Extreme Over Voltage Restoration Threshold (%)", VarName = "CnViHiVlLimR", Get = () => mLimits.highvoltrestoration, Set = v => mLimits.highvoltrestoration = v },
                new Entry { Label = "Extreme Under Voltage Occurrence Threshold (%)", VarName = "CnViLoVlLim", Get = () => mLimits.lowvoltoccurrence, Set = v => mLimits.lowvoltoccurrence = v },
                new Entry { Label = "Extreme Under Voltage Restoration Threshold (%)", VarName = "CnViLoVlLimR", Get = () => mLimits.lowvoltrestoration, Set = v => mLimits.lowvoltrestoration = v },
                new Entry { Label = "No Voltage Occurrence Threshold (%)", VarName = "CnViNoVlLim", Get = () => mLimits.novoltoccurrence, Set = v => mLimits.novoltoccurrence = v },
                new Entry { Label = "No Voltage Restoration Threshold (%)", VarName = "CnViNoVlLimR", Get = () => mLimits.novoltrestoration, Set = v => mLimits.novoltrestoration = v },
                new Entry { Label = "Swell Voltage Occurrence Threshold (%)", VarName = "CnViSwlVLim", Get = () => mLimits.swelloccurrence, Set = v => mLimits.swelloccurrence = v },
                new Entry { Label = "Swell Voltage Restoration Threshold (%)", VarName = "CnViSwlVLimR", Get = () => mLimits.swellrestoration, Set = v => mLimits.swellrestoration = v },
                new Entry { Label = "Sag Voltage Occurrence Threshold (%)", VarName = "CnViSagVLim", Get = () => mLimits.sagoccurrence, Set = v => mLimits.sagoccurrence = v },
                new Entry { Label = "Sag Voltage Restoration Threshold (%)", VarName = "CnViSagVLimR", Get = () => mLimits.sagrestoration, Set = v => mLimits.sagrestoration = v },
                new Entry { Label = "Average Over Voltage Occurrence Threshold (%)", VarName = "CnViAvgHiVLim", Get = () => mLimits.avghighvoltoccurrence, Set = v => mLimits.avghighvoltoccurrence = v },
                new Entry { Label = "Average Over Voltage Restoration Threshold (%)", VarName = "CnViAvgHiVLimR", Get = () => mLimits.avghighvoltrestoration, Set = v => mLimits.avghighvoltrestoration = v },
                new Entry { Label = "Average Under Voltage Occurrence Threshold (%)", VarName = "CnViAvgLoVLim", Get = () => mLimits.avglowvoltoccurrence, Set = v => mLimits.avglowvoltoccurrence = v },
                new Entry { Label = "Average Under Voltage Restoration Threshold (%)", VarName = "CnViAvgLoVLimR", Get = () => mLimits.avglowvoltrestoration, Set = v => mLimits.avglowvoltrestoration = v },
            };
            // Must follow the entry lists, since AddEntries walks them to create the boxes.
            InitializeComponent();
            Clear();
        }

        public void Clear()
        {
            foreach (Entry entry in mPTimeEntries)
            {
                // Zeroes hidden boxes too, so after Clear a save writes 0 for every variable.
                entry.Value.Value = 0;
            }
            foreach (Entry entry in mLimitEntries)
            {
                entry.Value.Value = 0;
            }
        }

        public void LoadConfig(LimitsConfiguration limittconfig, PTimeConfiguration ptimeconfig)
        {
            try
            {
                // If either object is missing, mLimits and mPTime stay unchanged and every box is
                // zeroed; the other half is not loaded.
                if (limittconfig == null || ptimeconfig == null)
                {
                    Clear();
                    return;
                }
                // Assigned before the loops, so each Get reads from the configuration passed in.
                mLimits = limittconfig;
                mPTime = ptimeconfig;
                foreach (Entry entry in mPTimeEntries)
                {
                    // The ushort widens to decimal, and the boxes range over 0 to ushort.MaxValue,
                    // so any stored value fits.
                    entry.Value.Value = entry.Get();
                }
                foreach (Entry entry in mLimitEntries)
                {
                    entry.Value.Value = entry.Get();
                }
            }
            catch (Exception ex)
            {
                // An exception midway leaves earlier boxes updated and later ones as they were.
                MessageBox.Show("PERSISTENCE TIME AND LIMITS : " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Writes every entry, shown or hidden, into the passed objects, so a hidden entry writes
        /// whatever its box holds: the value last loaded, or 0 after Clear or before any load.
        /// </summary>
        public bool SaveConfig(LimitsConfiguration limitconfig, PTimeConfiguration ptimeconfig, DateTime activationTime, uint issuerId)
        {
            // Both objects are required here, unlike LoadConfig, which treats a null as a request
            // to clear.
            if (limitconfig == null)
            {
                throw new ArgumentNullException("limitconfig");
            }
            if (ptimeconfig == null)
            {
                throw new ArgumentNullException("ptimeconfig");
            }
            // Retargets the Set lambdas so they write into these objects rather than the ones last
            // loaded.
            mLimits = limitconfig;
            mPTime = ptimeconfig;
            foreach (Entry entry in mPTimeEntries)
            {
                // The boxes have no decimal places and stop at ushort.MaxValue, so the cast loses
                // no digits.
                entry.Set((ushort)entry.Value.Value);
            }
            foreach (Entry entry in mLimitEntries)
            {
                entry.Set((ushort)entry.Value.Value);
            }
            return true;
        }

        private void previousBtn_Click(object sender, EventArgs e)
        {
            NavigationOfFrames.PreviousBtn_Click(sender, e, treeNode);
        }

        private void nextBtn_Click(object sender, EventArgs e)
        {
            NavigationOfFrames.NextBtn_Click(sender, e, treeNode, this);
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
        /// Lays the entries out in a group; an entry whose CLEM variable is absent gets a hidden
        /// box, so its value stays as loaded.
        /// </summary>
        private GroupBox AddEntries(string name, string text, int top, List<Entry> entries)
        {
            // Variable names known for the current product; only the keys are consulted.
            Dictionary<string, string> varFile = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey].mVarFileParametersdic;
            int row = 0;
            GroupBox group = FrameLayout.AddGroup(this.contentPanel, name, text, top, 0);
            foreach (Entry entry in entries)
            {
                bool shown = varFile.ContainsKey(entry.VarName);
                // Every entry gets a box, even a hidden one, so Value is never null afterwards and
                // loads and saves still pass through it.
                entry.Value = FrameLayout.AddNumeric(group, "txt" + entry.VarName, 390, 20 + row * 26, 0, 0, ushort.MaxValue, null);
                entry.Value.Visible = shown;
                if (shown)
                {
                    FrameLayout.AddLabel(group, entry.Label, 6, 20 + row * 26);
                    // Only shown rows advance, so a hidden box takes the position of the next
                    // shown row and leaves no gap; if the first two entries are hidden, both sit
                    // at y 20 with the first shown label.
                    row++;
                }
            }
            // One 26-pixel row per shown entry plus a 26-pixel margin: three shown rows give a
            // height of 104, and none gives 26.
            group.Height = 26 + row * 26;
            return group;
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Config_PesistenceTimeandLimitsFrame));
            this.nextBtn = new Button();
            this.previousBtn = new Button();
            this.bottomPanel.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            FrameLayout.AddNavigationButtons(this.applyBtn, this.readBtn, this.bottomPanel, this.previousBtn, this.nextBtn, this.previousBtn_Click, this.nextBtn_Click);
            this.contentPanel.AutoScroll = true;
            this.grpbxPTime = AddEntries("grpbxPTime", "Persistence Time", 0, mPTimeEntries);
            this.grpbxLimits = AddEntries("grpbxLimits", "Limits", this.grpbxPTime.Bottom + 6, mLimitEntries);
            // 
            // Config_PesistenceTimeandLimitsFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Caption = "Persistence Time and Limits";
            this.Name = "Config_PesistenceTimeandLimitsFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = ((System.Drawing.Image)(resources.GetObject("$this.PlugInImage")));
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private IContainer components = null;
        private GroupBox grpbxPTime;
        private GroupBox grpbxLimits;
        private Button nextBtn;
        private Button previousBtn;
    }
}
