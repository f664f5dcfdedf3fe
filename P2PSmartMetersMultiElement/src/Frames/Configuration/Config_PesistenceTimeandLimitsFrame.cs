/*
 * A Windows Forms configuration page that binds one NumericUpDown per setting to a field of a
 * PTimeConfiguration or a LimitsConfiguration through two row tables built in the constructor.
 * Each row's accessor pair carries the data both ways. LoadConfig copies configuration fields into
 * the boxes, and SaveConfig copies the boxes back into the caller's objects. Which rows appear is
 * decided once, at construction, from the product's global data. Visible rows are then stacked and
 * each group box is resized to fit them. The previous and next buttons hand navigation to
 * NavigationOfFrames with the base frame's tree node.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using JalnoDor;
using NorriLiaMeters.Common.ConfigurationData;
using NorriLiaMeters.Common.SharedFunctions;
using P2PSmartMetersMultiElement.Classes;

namespace P2PSmartMetersMultiElement.Frames.Configuration
{
    /// <summary>
    /// Event persistence times (seconds) and event thresholds of an electricity meter. As in the
    /// printout, the current reversal, over, under and normal voltage rows are always shown; the
    /// others only when the meter's variable file defines their parameter, and the auto
    /// disconnect rows never for Premier211 or Sprint215WithAux hardware.
    /// </summary>
    public partial class Config_PesistenceTimeandLimitsFrame : BaseConfigFrame, IGbsmPTimeandLimitsConfigFrame
    {
        /// <summary>
        /// One row of the page: its box and label, the variable-file parameter that must exist
        /// for the row to be shown (null: always shown), whether it is an auto disconnect row, and
        /// how the value is read from and written to the configuration.
        /// </summary>
        private class FieldRow<T>
        {
            public NumericUpDown Box;
            public Label Caption;
            public string Key;
            public bool IsAutoDisconnect;
            /// <summary>
            /// Most rows narrow the value to ushort in Set. The auto disconnect rows (active time,
            /// persistence time and reconnect load limit) store the full uint.
            /// </summary>
            public Func<T, uint> Get;
            public Action<T, uint> Set;
        }

        private PanelMeterFrame _panelMeterFrame;
        private MainFrame _mainFrame;
        /// <summary>
        /// Each table's order is the top-to-bottom display order, and the tables are the only list
        /// that Clear, LoadConfig and SaveConfig walk. A row added here is therefore loaded, saved
        /// and laid out without further changes.
        /// </summary>
        private List<FieldRow<PTimeConfiguration>> mPTimeRows;
        private List<FieldRow<LimitsConfiguration>> mLimitRows;

        public Config_PesistenceTimeandLimitsFrame(PanelMeterFrame panelMeterFrame, MainFrame mainFrame)
        {
            _panelMeterFrame = panelMeterFrame;
            _mainFrame = mainFrame;
            // This must run before the row tables are built, because the designer creates the
            // boxes and labels that NewRow captures; built earlier, every row would hold null
            // controls.
            InitializeComponent();
            // Rows come in occurrence/restoration pairs. A null key marks a row shown on every
            // meter.
            mPTimeRows = new List<FieldRow<PTimeConfiguration>>
            {
                NewRow<PTimeConfiguration>(ntxtPTCurRevOcc, lblPTCurRevOcc, null, false, c => c.currentrevoccurrence, (c, v) => c.currentrevoccurrence = (ushort)v),
                NewRow<PTimeConfiguration>(ntxtPTCurRevRes, lblPTCurRevRes, null, false, c => c.currentrevrestoration, (c, v) => c.currentrevrestoration = (ushort)v),
                NewRow<PTimeConfiguration>(ntxtPTHiVOcc, lblPTHiVOcc, null, false, c => c.highvoltoccurrence, (c, v) => c.highvoltoccurrence = (ushort)v),
                NewRow<PTimeConfiguration>(ntxtPTHiVRes, lblPTHiVRes, null, false, c => c.highvoltrestoration, (c, v) => c.highvoltrestoration = (ushort)v),
                NewRow<PTimeConfiguration>(ntxtPTLoVOcc, lblPTLoVOcc, null, false, c => c.lowvoltoccurrence, (c, v) => c.lowvoltoccurrence = (ushort)v),
                NewRow<PTimeConfiguration>(ntxtPTLoVRes, lblPTLoVRes, null, false, c => c.lowvoltrestoration, (c, v) => c.lowvoltrestoration = (ushort)v),
                NewRow<PTimeConfiguration>(ntxtPTNoVOcc, lblPTNoVOcc, "CnViNoVOcc", false, c => c.novoltoccurrence, (c, v) => c.novoltoccurrence = (ushort)v),
                NewRow<PTimeConfiguration>(ntxtPTNoVRes, lblPTNoVRes, "CnViNoVRes", false, c => c.novoltrestoration, (c, v) => c.novoltrestoration = (ushort)v),
                NewRow<PTimeConfiguration>(ntxtPTSwlVOcc, lblPTSwlVOcc, "CnViSwlVOcc", false, c => c.swelloccurrence, (c, v) => c.swelloccurrence = (ushort)v),
                NewRow<PTimeConfiguration>(ntxtPTSwlVRes, lblPTSwlVRes, "CnViSwlVRes", false, c => c.swellrestoration, (c, v) => c.swellrestoration = (ushort)v),
                NewRow<PTimeConfiguration>(ntxtPTSagVOcc, lblPTSagVOcc, "CnViSagVOcc", false, c => c.sagoccurrence, (c, v) => c.sagoccurrence = (ushort)v),
                NewRow<PTimeConfiguration>(ntxtPTSagVRes, lblPTSagVRes, "CnViSagVRes", false, c => c.sagrestoration, (c, v) => c.sagrestoration = (ushort)v),
                NewRow<PTimeConfiguration>(ntxtPTNrmlVOcc, lblPTNrmlVOcc, null, false, c => c.normalvoltoccurrence, (c, v) => c.normalvoltoccurrence = (ushort)v),
                NewRow<PTimeConfiguration>(ntxtPTNrmlVRes, lblPTNrmlVRes, null, false, c => c.normalvoltrestoration, (c, v) => c.normalvoltrestoration = (ushort)v),
                NewRow<PTimeConfiguration>(ntxtPTOCurOcc, lblPTOCurOcc, "CnViOCurOcc", false, c => c.ovrCurrOccurrence, (c, v) => c.ovrCurrOccurrence = (ushort)v),
                NewRow<PTimeConfiguration>(ntxtPTOCurRes, lblPTOCurRes, "CnViOCurRes", false, c => c.ovrCurrRestoration, (c, v) => c.ovrCurrRestoration = (ushort)v),
                NewRow<PTimeConfiguration>(ntxtPTOTempOcc, lblPTOTempOcc, "CnViOTempOcc", false, c => c.ovrTempOccurrence, (c, v) => c.ovrTempOccurrence = (ushort)v),
                NewRow<PTimeConfiguration>(ntxtPTOTempRes, lblPTOTempRes, "CnViOTempRes", false, c => c.ovrTempRestoration, (c, v) => c.ovrTempRestoration = (ushort)v),
                NewRow<PTimeConfiguration>(ntxtPTActiveTime, lblPTActiveTime, "CnVaSftyLmtATm", true, c => c.activetime, (c, v) => c.activetime = v),
                NewRow<PTimeConfiguration>(ntxtPTPersistTime, lblPTPersistTime, "CnVaSftyLmtPTm1", true, c => c.persistencetime, (c, v) => c.persistencetime = v),
            };
            mLimitRows = new List<FieldRow<LimitsConfiguration>>
            {
                NewRow<LimitsConfiguration>(ntxtLimCurRevLim, lblLimCurRevLim, null, false, c => c.currentrevoccurrence, (c, v) => c.currentrevoccurrence = (ushort)v),
                NewRow<LimitsConfiguration>(ntxtLimCurRevLimR, lblLimCurRevLimR, null, false, c => c.currentrevrestoration, (c, v) => c.currentrevrestoration = (ushort)v),
                NewRow<LimitsConfiguration>(ntxtLimHiVlLim, lblLimHiVlLim, null, false, c => c.highvoltoccurrence, (c, v) => c.highvoltoccurrence = (ushort)v),
                NewRow<LimitsConfiguration>(ntxtLimHiVlLimR, lblLimHiVlLimR, null, false, c => c.highvoltrestoration, (c, v) => c.highvoltrestoration = (ushort)v),
                NewRow<LimitsConfiguration>(ntxtLimLoVlLim, lblLimLoVlLim, null, false, c => c.lowvoltoccurrence, (c, v) => c.lowvoltoccurrence = (ushort)v),
                NewRow<LimitsConfiguration>(ntxtLimLoVlLimR, lblLimLoVlLimR, null, false, c => c.lowvoltrestoration, (c, v) => c.lowvoltrestoration = (ushort)v),
                NewRow<LimitsConfiguration>(ntxtLimNoVlLim, lblLimNoVlLim, "CnViNoVlLim", false, c => c.novoltoccurrence, (c, v) => c.novoltoccurrence = (ushort)v),
                NewRow<LimitsConfiguration>(ntxtLimNoVlLimR, lblLimNoVlLimR, "CnViNoVlLimR", false, c => c.novoltrestoration, (c, v) => c.novoltrestoration = (ushort)v),
                NewRow<LimitsConfiguration>(ntxtLimSwlVLim, lblLimSwlVLim, "CnViSwlVLim", false, c => c.swelloccurrence, (c, v) => c.swelloccurrence = (ushort)v),
                NewRow<LimitsConfiguration>(ntxtLimSwlVLimR, lblLimSwlVLimR, "CnViSwlVLimR", false, c => c.swellrestoration, (c, v) => c.swellrestoration = (ushort)v),
                NewRow<LimitsConfiguration>(ntxtLimSagVLim, lblLimSagVLim, "CnViSagVLim", false, c => c.sagoccurrence, (c, v) => c.sagoccurrence = (ushort)v),
                NewRow<LimitsConfiguration>(ntxtLimSagVLimR, lblLimSagVLimR, "CnViSagVLimR", false, c => c.sagrestoration, (c, v) => c.sagrestoration = (ushort)v),
                NewRow<LimitsConfiguration>(ntxtLimAvgHiVLim, lblLimAvgHiVLim, "CnViAvgHiVLim", false, c => c.avghighvoltoccurrence, (c, v) => c.avghighvoltoccurrence = (ushort)v),
                NewRow<LimitsConfiguration>(ntxtLimAvgHiVLimR, lblLimAvgHiVLimR, "CnViAvgHiVLimR", false, c => c.avghighvoltrestoration, (c, v) => c.avghighvoltrestoration = (ushort)v),
                NewRow<LimitsConfiguration>(ntxtLimAvgLoVLim, lblLimAvgLoVLim, "CnViAvgLoVLim", false, c => c.avglowvoltoccurrence, (c, v) => c.avglowvoltoccurrence = (ushort)v),
                NewRow<LimitsConfiguration>(ntxtLimAvgLoVLimR, lblLimAvgLoVLimR, "CnViAvgLoVLimR", false, c => c.avglowvoltrestoration, (c, v) => c.avglowvoltrestoration = (ushort)v),
                NewRow<LimitsConfiguration>(ntxtLimOCurLim, lblLimOCurLim, "CnViOCurLim", false, c => c.ovrCurrOccurrence, (c, v) => c.ovrCurrOccurrence = (ushort)v),
                NewRow<LimitsConfiguration>(ntxtLimOCurLimR, lblLimOCurLimR, "CnViOCurLimR", false, c => c.ovrCurrRestoration, (c, v) => c.ovrCurrRestoration = (ushort)v),
                NewRow<LimitsConfiguration>(ntxtLimOTempLim, lblLimOTempLim, "CnViOTempLim", false, c => c.ovrTempOccurrence, (c, v) => c.ovrTempOccurrence = (ushort)v),
                NewRow<LimitsConfiguration>(ntxtLimOTempLimR, lblLimOTempLimR, "CnViOTempLimR", false, c => c.ovrTempRestoration, (c, v) => c.ovrTempRestoration = (ushort)v),
                NewRow<LimitsConfiguration>(ntxtLimReconnectLim, lblLimReconnectLim, "CnVaSftyLmtThd1", true, c => c.reconnectloadlimit, (c, v) => c.reconnectloadlimit = v),
            };
            // Visibility is computed only here, so later changes to the product data do not show
            // or hide rows until the frame is rebuilt.
            GlobalData globalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            // The Select is lazy; ShowRows enumerates it once, evaluating IsShown per row while it
            // lays the rows out.
            grpbxPTime.Height = ShowRows(mPTimeRows.Select(r => new Tuple<Control, Control, bool>(r.Box, r.Caption, IsShown(r.Key, r.IsAutoDisconnect, globalData))));
            grpbxLimits.Height = ShowRows(mLimitRows.Select(r => new Tuple<Control, Control, bool>(r.Box, r.Caption, IsShown(r.Key, r.IsAutoDisconnect, globalData))));
        }

        /// <summary>
        /// Shows the rows that apply, one under the other, and returns the height of their group.
        /// </summary>
        private static int ShowRows(IEnumerable<Tuple<Control, Control, bool>> rows)
        {
            // The first visible row sits 28 pixels below the group's top, below the group caption.
            // Each row then takes 30 pixels, and the label is dropped 3 pixels to line its text up
            // with the box.
            int top = 28;
            foreach (var row in rows)
            {
                // Hidden rows keep their old position but do not advance top, so shown rows close
                // up without gaps.
                row.Item1.Visible = row.Item2.Visible = row.Item3;
                if (row.Item3)
                {
                    row.Item1.Top = top;
                    row.Item2.Top = top + 3;
                    top += 30;
                }
            }
            // An 8 pixel bottom margin is added. For example, three shown rows get tops 28, 58 and
            // 88, top ends at 118, and the group is 126 high. With no rows shown the group is 36
            // high.
            return top + 8;
        }

        private static FieldRow<T> NewRow<T>(NumericUpDown box, Label caption, string key, bool isAutoDisconnect, Func<T, uint> get, Action<T, uint> set)
        {
            return new FieldRow<T> { Box = box, Caption = caption, Key = key, IsAutoDisconnect = isAutoDisconnect, Get = get, Set = set };
        }

        private static bool IsShown(string key, bool isAutoDisconnect, GlobalData globalData)
        {
            // Auto disconnect rows are hidden on these two hardware types even when their
            // variable-file key exists.
            if (isAutoDisconnect && (globalData.HardwareType == HardwareType.Premier211 || globalData.HardwareType == HardwareType.Sprint215WithAux))
            {
                return false;
            }
            // Otherwise a row is shown when it has no key, or when its key is present in the
            // variable-file parameter dictionary.
            return key == null || globalData.mVarFileParametersdic.ContainsKey(key);
        }

        /// <summary>
        /// Resets every box to 0, hidden rows included. NumericUpDown throws
        /// ArgumentOutOfRangeException if a box's Minimum is above 0.
        /// </summary>
        public void Clear()
        {
            foreach (var row in mPTimeRows)
            {
                row.Box.Value = 0;
            }
            foreach (var row in mLimitRows)
            {
                row.Box.Value = 0;
            }
        }

        public void LoadConfig(LimitsConfiguration limittconfig, PTimeConfiguration ptimeconfig)
        {
            try
            {
                // Clearing first means a null configuration leaves its group at zero instead of
                // showing values from an earlier load.
                Clear();
                if (ptimeconfig != null)
                {
                    foreach (var row in mPTimeRows)
                    {
                        // Assigning a value outside the box's Minimum..Maximum throws
                        // ArgumentOutOfRangeException. The catch below then stops the load, so the
                        // remaining rows keep the 0 set by Clear.
                        row.Box.Value = row.Get(ptimeconfig);
                    }
                }
                if (limittconfig != null)
                {
                    foreach (var row in mLimitRows)
                    {
                        row.Box.Value = row.Get(limittconfig);
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is only shown to the user and not rethrown, so the caller cannot tell
                // that the load stopped part way.
                MessageBox.Show("PERSISTENCE TIME AND LIMITS : " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Writes every row into the two configurations; rows that are not shown keep the value
        /// they were loaded with.
        /// </summary>
        public bool SaveConfig(LimitsConfiguration limitconfig, PTimeConfiguration ptimeconfig, DateTime activationTime, uint issuerId)
        {
            foreach (var row in mPTimeRows)
            {
                // Converting the decimal box value to uint drops any fraction and throws
                // OverflowException for a negative value. The ushort narrowing inside Set, in the
                // default unchecked context, keeps only the low 16 bits, so 70000 would be stored
                // as 4464.
                row.Set(ptimeconfig, (uint)row.Box.Value);
            }
            foreach (var row in mLimitRows)
            {
                row.Set(limitconfig, (uint)row.Box.Value);
            }
            return true;
        }

        private void previousBtn_Click(object sender, EventArgs e)
        {
            // Backward navigation uses the tree node supplied by the base frame.
            NavigationOfFrames.PreviousBtn_Click(sender, e, treeNode);
        }

        private void nextBtn_Click(object sender, EventArgs e)
        {
            // Forward navigation also passes this frame, unlike the previous button.
            NavigationOfFrames.NextBtn_Click(sender, e, treeNode, this);
        }
    }
}
