/*
 * Shared helpers for a configuration wizard whose pages hang off a WinForms TreeView, and whose
 * page objects sit in each node's Tag. Each Next handler looks up the product's GlobalData entry
 * by a key built from the selected node's path and passes the matching config object to the page's
 * SaveConfig. Only when SaveConfig returns true does it move on, by calling DoClick on the plug-in
 * in a neighbouring node's Tag. The Previous handler moves back the same way without saving.
 * Alongside these are a digits-only key filter, decimal truncation for NumericUpDown, a grid dirty
 * check, code-to-label lookups, and ConstantDeclaration's enums for event codes, result codes and
 * section numbers.
 */
using System;
using System.Windows.Forms;
using LibertyMeters.ConfigurationData;

namespace LibertyMeters.Common
{
    static class CommonFunctions
    {
        #region button events

        /// <summary>
        /// Moves back without saving. If the previous sibling has children, it clicks that
        /// sibling's last child. If there is no previous sibling, it clicks the parent. Otherwise
        /// it clicks the previous sibling itself. Example with parent P and children A, B (holding
        /// B1, B2) and C: Previous on C clicks B2, on B clicks A, and on A clicks P.
        /// </summary>
        public static void PreviousBtn_Click(object sender, EventArgs e, TreeNode treeNode)
        {
            if (treeNode.PrevNode != null && treeNode.PrevNode.LastNode != null)
                ((JalnoDor.CeweMCPlugIn)treeNode.PrevNode.LastNode.Tag).DoClick(e);
            else if (treeNode.PrevNode == null)
                ((JalnoDor.CeweMCPlugIn)(treeNode.Parent.Tag)).DoClick(e);
            else
                ((JalnoDor.CeweMCPlugIn)treeNode.PrevNode.Tag).DoClick(e);
        }

        /// <summary>
        /// Each sectioned Next overload follows this pattern, differing only in which GlobalData
        /// config it hands to SaveConfig. The overload is chosen at compile time by the interface
        /// type of the page passed in.
        /// </summary>
        public static void NextBtn_Click(object sender, EventArgs e, TreeNode treeNode, ILiberty150ConfigurationNameFrame section)
        {
            // The key comes from the tree's currently selected node, not from treeNode. So the
            // GlobalData entry is whichever product and version the selection sits under.
            string productkey = GetProductDictationaryKey(treeNode.TreeView.SelectedNode);
            GlobalData globaldata = GlobalDataInfo.GlobalDataDic[productkey];

            // A false result from SaveConfig keeps the user on the current page. No navigation
            // happens and the GlobalData entry keeps whatever SaveConfig wrote.
            if (!section.SaveConfig(globaldata.ConfigurationNameConfig, globaldata.ActivationTime, globaldata.IssuerId))
                return;

            // With no next sibling, the parent's next sibling is clicked, that node itself and not
            // its first child. This is how the wizard steps from the last page of one group to the
            // next group.
            if (treeNode.NextNode == null)
                ((JalnoDor.CeweMCPlugIn)(treeNode.Parent.NextNode.Tag)).DoClick(e);
            else
                ((JalnoDor.CeweMCPlugIn)treeNode.NextNode.Tag).DoClick(e);
        }

        public static void NextBtn_Click(object sender, EventArgs e, TreeNode treeNode, ILiberty150ABCCodeFrame section)
        {
            string productkey = GetProductDictationaryKey(treeNode.TreeView.SelectedNode);
            GlobalData globaldata = GlobalDataInfo.GlobalDataDic[productkey];

            if (!section.SaveConfig(globaldata.ABCCodeGenerationConfig, globaldata.ActivationTime, globaldata.IssuerId))
                return;

            if (treeNode.NextNode == null)
                ((JalnoDor.CeweMCPlugIn)(treeNode.Parent.NextNode.Tag)).DoClick(e);
            else
                ((JalnoDor.CeweMCPlugIn)treeNode.NextNode.Tag).DoClick(e);
        }

        public static void NextBtn_Click(object sender, EventArgs e, TreeNode treeNode, ILiberty150TestModeValidityFrame section)
        {
            string productkey = GetProductDictationaryKey(treeNode.TreeView.SelectedNode);
            GlobalData globaldata = GlobalDataInfo.GlobalDataDic[productkey];

            if (!section.SaveConfig(globaldata.TestModeConfig, globaldata.ActivationTime, globaldata.IssuerId))
                return;

            // This page moves on only when the GlobalData entry has a prepayFilename. When it is
            // null, a successful save leaves the user on this page.
            if (globaldata.prepayFilename != null)
            {
                if (treeNode.NextNode == null)
                    ((JalnoDor.CeweMCPlugIn)(treeNode.Parent.NextNode.Tag)).DoClick(e);
                else
                    ((JalnoDor.CeweMCPlugIn)treeNode.NextNode.Tag).DoClick(e);
            }
        }

        public static void NextBtn_Click(object sender, EventArgs e, TreeNode treeNode, ILiberty150EnergyChannelsFrame section)
        {
            string productkey = GetProductDictationaryKey(treeNode.TreeView.SelectedNode);
            GlobalData globaldata = GlobalDataInfo.GlobalDataDic[productkey];

            if (!section.SaveConfig(globaldata.EnergyChannelConfig, globaldata.ActivationTime, globaldata.IssuerId))
                return;

            if (treeNode.NextNode == null)
                ((JalnoDor.CeweMCPlugIn)(treeNode.Parent.NextNode.Tag)).DoClick(e);
            else
                ((JalnoDor.CeweMCPlugIn)treeNode.NextNode.Tag).DoClick(e);
        }

        public static void NextBtn_Click(object sender, EventArgs e, TreeNode treeNode, ILiberty150MetrologicalLEDFrame section)
        {
            string productkey = GetProductDictationaryKey(treeNode.TreeView.SelectedNode);
            GlobalData globaldata = GlobalDataInfo.GlobalDataDic[productkey];

            if (!section.SaveConfig(globaldata.MetrLEDConfig, globaldata.ActivationTime, globaldata.IssuerId))
                return;

            if (treeNode.NextNode == null)
                ((JalnoDor.CeweMCPlugIn)(treeNode.Parent.NextNode.Tag)).DoClick(e);
            else
                ((JalnoDor.CeweMCPlugIn)treeNode.NextNode.Tag).DoClick(e);
        }

        public static void NextBtn_Click(object sender, EventArgs e, TreeNode treeNode, ILiberty150LoadSurveyFrame section)
        {
            string productkey = GetProductDictationaryKey(treeNode.TreeView.SelectedNode);
            GlobalData globaldata = GlobalDataInfo.GlobalDataDic[productkey];

            if (!section.SaveConfig(globaldata.LoadSurveyConfig, globaldata.ActivationTime, globaldata.IssuerId))
                return;

            if (treeNode.NextNode == null)
                ((JalnoDor.CeweMCPlugIn)(treeNode.Parent.NextNode.Tag)).DoClick(e);
            else
                ((JalnoDor.CeweMCPlugIn)treeNode.NextNode.Tag).DoClick(e);
        }

        public static void NextBtn_Click(object sender, EventArgs e, TreeNode treeNode, ILiberty150EventsFrame section)
        {
            string productkey = GetProductDictationaryKey(treeNode.TreeView.SelectedNode);
            GlobalData globaldata = GlobalDataInfo.GlobalDataDic[productkey];

            if (!section.SaveConfig(globaldata.EventConfig, globaldata.ActivationTime, globaldata.IssuerId))
                return;

            if (treeNode.NextNode == null)
                ((JalnoDor.CeweMCPlugIn)(treeNode.Parent.NextNode.Tag)).DoClick(e);
            else
                ((JalnoDor.CeweMCPlugIn)treeNode.NextNode.Tag).DoClick(e);
        }


        public static void NextBtn_Click(object sender, EventArgs e, TreeNode treeNode, ILiberty150PersistenceTimeFrame section)
        {
            string productkey = GetProductDictationaryKey(treeNode.TreeView.SelectedNode);
            GlobalData globaldata = GlobalDataInfo.GlobalDataDic[productkey];

            // Unlike the other pages, this one saves into two config objects at once, the
            // persistence-time settings and the threshold settings.
            if (!section.SaveConfig(globaldata.PTimeConfig, globaldata.ThresholdConfig, globaldata.ActivationTime, globaldata.IssuerId))
                return;

            if (treeNode.NextNode == null)
                ((JalnoDor.CeweMCPlugIn)(treeNode.Parent.NextNode.Tag)).DoClick(e);
            else
                ((JalnoDor.CeweMCPlugIn)treeNode.NextNode.Tag).DoClick(e);
        }

        public static void NextBtn_Click(object sender, EventArgs e, TreeNode treeNode, ILiberty150DefaultTarIndexFrame section)
        {
            string productkey = GetProductDictationaryKey(treeNode.TreeView.SelectedNode);
            GlobalData globaldata = GlobalDataInfo.GlobalDataDic[productkey];

            if (!section.SaveConfig(globaldata.DefaultTarIndexConfig, globaldata.ActivationTime, globaldata.IssuerId))
                return;

            if (treeNode.NextNode == null)
                ((JalnoDor.CeweMCPlugIn)(treeNode.Parent.NextNode.Tag)).DoClick(e);
            else
                ((JalnoDor.CeweMCPlugIn)treeNode.NextNode.Tag).DoClick(e);
        }

        /// <summary>
        /// Takes no page and saves nothing. It clicks the plug-in on treeNode's last child, so
        /// treeNode must have at least one child.
        /// </summary>
        public static void NextBtn_Click(object sender, EventArgs e, TreeNode treeNode)
        {
            ((JalnoDor.CeweMCPlugIn)(treeNode.LastNode.Tag)).DoClick(e);
        }

        public static void NextBtn_Click(object sender, EventArgs e, TreeNode treeNode, ILiberty150DisplayFrame section)
        {
            string productkey = GetProductDictationaryKey(treeNode.TreeView.SelectedNode);
            GlobalData globaldata = GlobalDataInfo.GlobalDataDic[productkey];

            if (!section.SaveConfig(globaldata.DisplayConfig, globaldata.ActivationTime, globaldata.IssuerId))
                return;

            if (treeNode.NextNode == null)
                ((JalnoDor.CeweMCPlugIn)(treeNode.Parent.NextNode.Tag)).DoClick(e);
            else
                ((JalnoDor.CeweMCPlugIn)treeNode.NextNode.Tag).DoClick(e);
        }

        public static void NextBtn_Click(object sender, EventArgs e, TreeNode treeNode, ILiberty150TimeAdjustmentFrame section)
        {
            string productkey = GetProductDictationaryKey(treeNode.TreeView.SelectedNode);
            GlobalData globaldata = GlobalDataInfo.GlobalDataDic[productkey];

            if (!section.SaveConfig(globaldata.TimeAdjConfig, globaldata.ActivationTime, globaldata.IssuerId))
                return;

            if (treeNode.NextNode == null)
                ((JalnoDor.CeweMCPlugIn)(treeNode.Parent.NextNode.Tag)).DoClick(e);
            else
                ((JalnoDor.CeweMCPlugIn)treeNode.NextNode.Tag).DoClick(e);
        }

        public static void NextBtn_Click(object sender, EventArgs e, TreeNode treeNode, ILiberty150SwitchControlFrame section)
        {
            string productkey = GetProductDictationaryKey(treeNode.TreeView.SelectedNode);
            GlobalData globaldata = GlobalDataInfo.GlobalDataDic[productkey];

            if (!section.SaveConfig(globaldata.SwitchControlConfig, globaldata.ActivationTime, globaldata.IssuerId))
                return;

            if (treeNode.NextNode == null)
                ((JalnoDor.CeweMCPlugIn)(treeNode.Parent.NextNode.Tag)).DoClick(e);
            else
                ((JalnoDor.CeweMCPlugIn)treeNode.NextNode.Tag).DoClick(e);
        }

        public static void NextBtn_Click(object sender, EventArgs e, TreeNode treeNode, ILiberty150TokenEntryFrame section)
        {
            string productkey = GetProductDictationaryKey(treeNode.TreeView.SelectedNode);
            GlobalData globaldata = GlobalDataInfo.GlobalDataDic[productkey];

            if (!section.SaveConfig(globaldata.TokenConfig, globaldata.ActivationTime, globaldata.IssuerId))
                return;

            if (treeNode.NextNode == null)
                ((JalnoDor.CeweMCPlugIn)(treeNode.Parent.NextNode.Tag)).DoClick(e);
            else
                ((JalnoDor.CeweMCPlugIn)treeNode.NextNode.Tag).DoClick(e);
        }

        public static void NextBtn_Click(object sender, EventArgs e, TreeNode treeNode, ILiberty150AlarmsFrame section)
        {
            string productkey = GetProductDictationaryKey(treeNode.TreeView.SelectedNode);
            GlobalData globaldata = GlobalDataInfo.GlobalDataDic[productkey];

            if (!section.SaveConfig(globaldata.AlarmConfig, globaldata.ActivationTime, globaldata.IssuerId))
                return;

            if (treeNode.NextNode == null)
                ((JalnoDor.CeweMCPlugIn)(treeNode.Parent.NextNode.Tag)).DoClick(e);
            else
                ((JalnoDor.CeweMCPlugIn)treeNode.NextNode.Tag).DoClick(e);
        }

        /// <summary>
        /// Saves the DIP/SIP settings and ignores SaveConfig's result. Control stays on the current
        /// node either way.
        /// </summary>
        public static void NextBtn_Click(object sender, EventArgs e, TreeNode treeNode, ILiberty150DIPSIPFrame section)
        {
            string productkey = GetProductDictationaryKey(treeNode.TreeView.SelectedNode);
            GlobalData globaldata = GlobalDataInfo.GlobalDataDic[productkey];

            section.SaveConfig(globaldata.DipSipConfig, globaldata.ActivationTime, globaldata.IssuerId);
        }

        public static void NextBtn_Click(object sender, EventArgs e, TreeNode treeNode, ILiberty150BillingDatesFrame section)
        {
            string productkey = GetProductDictationaryKey(treeNode.TreeView.SelectedNode);
            GlobalData globaldata = GlobalDataInfo.GlobalDataDic[productkey];
            if (!section.SaveConfig(globaldata.BillingDatesConfig, globaldata.ActivationTime, globaldata.IssuerId))
                return;

            if (treeNode.NextNode == null)
                ((JalnoDor.CeweMCPlugIn)(treeNode.Parent.NextNode.Tag)).DoClick(e);
            else
                ((JalnoDor.CeweMCPlugIn)treeNode.NextNode.Tag).DoClick(e);
        }

        /// <summary>
        /// Saves the prepay settings and ignores SaveConfig's result, with no move to another node.
        /// </summary>
        public static void NextBtn_Click(object sender, EventArgs e, TreeNode treeNode, ILiberty150PrepayFrame section)
        {
            string productkey = GetProductDictationaryKey(treeNode.TreeView.SelectedNode);
            GlobalData globaldata = GlobalDataInfo.GlobalDataDic[productkey];

            section.SaveConfig(globaldata.PrepayConfig, globaldata.ActivationTime, globaldata.IssuerId);
        }

        #endregion

        #region validation condition

        /// <summary>
        /// KeyPress filter that allows only the digits '0' to '9' plus Backspace and Space. Setting
        /// Handled stops every other character from reaching the text box.
        /// </summary>
        public static void TextBox_Integer_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Backspace (8) and Space (32) pass through untouched.
            if (e.KeyChar == Convert.ToChar(Keys.Back) || e.KeyChar == Convert.ToChar(Keys.Space))
                return;

            // 48 to 57 are the character codes of '0' to '9'. So '5' (53) is accepted, while '-'
            // (45), '.' (46) and control characters such as Enter (13) are marked handled.
            if (e.KeyChar < 48 || e.KeyChar > 57)
                e.Handled = true;
        }

        #endregion

        /// <summary>
        /// Returns the first segment of the node's FullPath, split on the backslash separator. For
        /// "Meter\1.0\Display" that is "Meter". A top-level node with no separator returns its
        /// whole path.
        /// </summary>
        public static string GetCurrentProductName(TreeNode treeNode)
        {
            string strProductName = string.Empty;
            // IndexOf > 0 requires the backslash to come after at least one character. A path
            // starting with a backslash therefore falls through and is returned whole.
            if (treeNode.FullPath.IndexOf("\\") > 0)
            {
                strProductName = treeNode.FullPath.Split('\\')[0];
            }
            else
            {
                strProductName = treeNode.FullPath;
            }
            return strProductName;
        }

        /// <summary>
        /// Returns the second path segment under the same rule as GetCurrentProductName, so
        /// "Meter\1.0\Display" gives "1.0". A top-level node gives the empty string.
        /// </summary>
        public static string GetCurrentProductVersion(TreeNode treeNode)
        {
            string strProductVersion = string.Empty;
            if (treeNode.FullPath.IndexOf("\\") > 0)
            {
                strProductVersion = treeNode.FullPath.Split('\\')[1];
            }
            else
            {
                strProductVersion = "";
            }
            return strProductVersion;
        }

        /// <summary>
        /// Joins name and version with an underscore, which is the key format
        /// GlobalDataInfo.GlobalDataDic is indexed by here. "Meter\1.0\Display" gives "Meter_1.0",
        /// and the top-level node "Meter" gives "Meter_".
        /// </summary>
        public static string GetProductDictationaryKey(TreeNode treeNode)
        {
            return string.Format("{0}_{1}", CommonFunctions.GetCurrentProductName(treeNode), CommonFunctions.GetCurrentProductVersion(treeNode));
        }

        /// <summary>
        /// Cuts the value to the control's DecimalPlaces by truncating toward zero, not rounding.
        /// With DecimalPlaces 2, 3.14159 becomes 3.14 and -1.239 becomes -1.23.
        /// </summary>
        public static void NumericUpDownValueChangeHandler(NumericUpDown sender)
        {
            // dec is 10 raised to DecimalPlaces, for example 100 for two places. The value is
            // scaled up by it, its fraction dropped, then scaled back down.
            int dec = (int)Math.Pow(10, sender.DecimalPlaces);
            sender.Value = (Math.Truncate(sender.Value * dec) / dec);
        }

        /// <summary>
        /// Whether the grid's current cell holds a click not yet committed. Mono's check-box cell marks a click in its
        /// EditingCellValueChanged only, never the grid as dirty; on Windows a click sets both.
        /// </summary>
        public static bool IsCurrentCellDirty(DataGridView grid)
        {
            // When CurrentCell is null or is not an editing cell, the ?. yields null. Comparing
            // with == true turns that into false.
            return grid.IsCurrentCellDirty || (grid.CurrentCell as IDataGridViewEditingCell)?.EditingCellValueChanged == true;
        }

        /// <summary>
        /// Maps a numeric energy code to its display label. Any code not listed returns the empty
        /// string, so callers cannot tell an unknown code from a missing label.
        /// </summary>
        public static string GetEnergyCodeString(int result)
        {
            string value = "";

            switch (result)
            {
                case (221): value = "Total Forwarded Active Energy"; break;
                case (134): value = "Total Active Import Energy"; break;
                case (133): value = "Total Active Export Energy"; break;
                case (146): value = "Reactive Import Energy"; break;
                case (145): value = "Reactive Export Energy"; break;
                case (217): value = "Reactive Lag Forwarded"; break;
                case (218): value = "Reactive Lead Forwarded"; break;
                case (160): value = "Apparent Lag+Lead Energy"; break;
                case (168): value = "Apparent Lag only Energy"; break;
                case (161): value = "Apparent while Active Import Energy"; break;
                case (165): value = "Apparent while Active Export Energy"; break;
                case (208): value = "Defrauded Energy"; break;
                default:
                    break;
            }

            return value;
        }

        /// <summary>
        /// Maps a numeric parameter code to its display label. Codes other than the three listed
        /// return the empty string.
        /// </summary>
        public static string GetIPCodeString(int result)
        {
            string value = "";

            switch (result)
            {
                case (0): value = "Phase Voltage"; break;
                case (13): value = "Line Current"; break;
                case (10): value = "Power Factor"; break;
                default:
                    break;
            }

            return value;
        }

        /// <summary>
        /// Pairs an integer with a display name. Being nested in CommonFunctions, it is referred to
        /// from outside as CommonFunctions.NameValue.
        /// </summary>
        public class NameValue
        {
            public int Value { get; set; }
            public string Name { get; set; }

            public NameValue(int value, string name)
            {
                Value = value;
                Name = name;
            }
        }
    }

    /// <summary>
    /// Holds only nested enums. The integer values of these enums are what the code compares and
    /// stores, so renumbering a member changes its meaning everywhere it is used.
    /// </summary>
    public class ConstantDeclaration
    {
        #region event code enums

        public enum EventCodes
        {
            EarthLoad = 1,
            CurrentReversal = 2,
            OverLoad = 3,
            OverCurrent = 4,
            HighLoad = 5,
            PowerFail = 6,
            NeutralDisturbance = 14,
            MagneticInfluence = 15,
            LowPowerFactor = 16,
            FrontCoverOpen = 17,
            SwitchOpen = 18,
            SwitchClose = 19,
            HighVoltage = 20,
            LowVoltage = 21,
            SwitchWeld = 22,
            SwitchFail = 23
        }

        public enum EventLogNames
        {
            CurretRelatedEventLog = 1,
            PowerRelatedEventLog = 2,
            TransactionRelatedEventLog = 3,
            OthersEventLog = 4,
            NonRollOverEventLog = 5,
            ControlEventForConnDisconn = 6,
            ManuSpSnapsotEventLog = 7,
            ManuSpDiagnosticEventLog = 8,
            ManuSpTokenEventLog = 9
        }

        /// <summary>
        /// Shared names do not keep the same numbers across these enums. MagneticInfluence is 15 in
        /// EventCodes but 13 here, and LowPowerFactor is 16 there but 15 here and in
        /// PLimitThresholdEvents. Casting a value from one enum to another by its number therefore
        /// does not keep its name.
        /// </summary>
        public enum PTimeEvents
        {
            EarthLoad = 1,
            CurrentReversal = 2,
            OverLoad = 3,
            OverCurrent = 4,
            HighLoad = 5,
            PowerFail = 6,
            MagneticInfluence = 13,
            LowPowerFactor = 15,
            HighVoltage = 20,
            LowVoltage = 21
        }

        public enum PLimitThresholdEvents
        {
            EarthLoad = 1,
            CurrentReversal = 2,
            OverLoad = 3,
            OverCurrent = 4,
            HighLoad = 5,
            LowPowerFactor = 15,
            HighVoltage = 20,
            LowVoltage = 21
        }
        #endregion

        #region validation messages enums

        /// <summary>
        /// Members without an initializer count up from the one before. RC_SUCCESS is 0, the list
        /// runs to 35 at RC_HOLIDAYSAMEDAYDATENOTVALID, and then jumps to 100. Inserting a member
        /// shifts every implicit value after it up to the next explicit one.
        /// </summary>
        public enum ResultCodes
        {
            RC_SUCCESS,
            RC_HOLIDAY_DUPLICATEDATE,
            RC_HOLIDAY_MAXIMUMDATES,
            RC_HOLIDAY_DOWANDAPPLYNOTVAILD,
            RC_ENERGYCHANNELMAX,
            RC_ENERGYCHANNELFORBILLING,
            RC_LOADSURVEYMAXIMUMCHANNEL,
            RC_BILLING_MAXIMUMDATES,
            RC_BILLING_DUPLICATEDATE,
            RC_BILLING_DOWANDAPPLYNOTVAILD,
            RC_DST_MAXIMUMDATES,
            RC_DST_DUPLICATEDATE,
            RC_ENERGYSNAPCHANNELMAX,
            RC_STODMDREGISTERMAX,
            RC_STODRATEREGISTERMAX,
            RC_STODSEASONMAX,
            RC_STODSWITCHINGTIMEZONEMAX,
            RC_STODSEASONDUPLICATEDATE,
            RC_STODDAYTYPESTARTTIMESMALLER,
            RC_STODDUPLICATESWITCHINGTIME,
            RC_STODSELECTVALIDSTARTTIME,
            RC_MINPRIMARYCHNRATEREGISTER,
            RC_MINPRIMARYCHNMDREGISTER,
            RC_DISPLAYAUTOPLUSMANUALMAX,
            RC_DISPLAYAUTONOTSELECTED,
            RC_DISPLAYMANUALNOTSELECTED,
            RC_DISPLAYPAGESEPARATORNOTINSEQUENCE,
            RC_DISPLAYNODISPLAYSELECTED,
            RC_EVENTENABLENOEVENTSELECTED,
            RC_PERSISTENTTIMENOTIMESELECTED,
            RC_DATACOMMNOFLAGSELECTED,
            RC_STODFIRSTDAYTYPE,
            RC_STODNEWDAYTYPECUM,
            RC_EVERYYEARDIFF,
            RC_OBJECTFILENOTFOUND,
            RC_HOLIDAYSAMEDAYDATENOTVALID,
            RC_OFLMINBILLDATES = 100,
            RC_OFLMINHOLIDAYDATES,
            RC_OFLMINDSTDATES,
            RC_OFLMININSTPARAM,
            RC_OFLMININSURVEYCHANNEL,
            RC_OFLMINSNAPPARAM,
            RC_OFLENERGYSEL,
            RC_OFLMINSEASONDATES,
            RC_OFLMINIODEFINITION,
            RC_OFLFACTORYCLEMFILEPATH,
            RC_OFLSCALINGNOTCONFIGURED,
            RC_FACTLIMITINVALID,
            /// <summary>
            /// RC_FACTLIMITINVALID is 111 implicitly. The next three are set to 114, 113 and 112
            /// out of declaration order, and RC_DISPLAYGROUPCONTAINMAXDATA to 115. The result is
            /// 111 to 115 with no gap or duplicate, with counting resuming from 115 through
            /// RC_IONOREGSELECTED at 133.
            /// </summary>
            RC_FACTRESERROR = 114,
            RC_FACTLIMITMIN = 113,
            RC_FACTLIMITMAX = 112,
            RC_DISPLAYGROUPCONTAINMAXDATA = 115,
            RC_STODDAYTYPESNOTCONFIGURED,
            RC_SCALINGVOLTAGEPRIMARY,
            RC_SCALINGVOLTAGEPRIMARYLIMIT,
            RC_SCALINGCURRENTPRIMARY,
            RC_SCALINGCURRENTPRIMARYLIMIT,
            RC_SCALINGCURRENTBASIC,
            RC_SCALINGCURRENTBASICLIMIT,
            RC_SCALINGCURRENTMAX,
            RC_SCALINGCURRENTMAXLIMIT,
            RC_SCALINGCURRENTMAXLTCURBASIC,
            RC_STODSEASONDAYTYPENOTCONFIGURED,
            RC_SCALINGVOLATGELSTHANSECONDARY,
            RC_SCALINGPRMCURRENTMAXLTSECCURRENT,
            RC_PDFFILEALREADYOPENED,
            RC_INVALIDFILESELECTED,
            RC_IODDUPLICATEIODEFINITION,
            RC_OFLIOMINCONFIGERROR,
            RC_IONOREGSELECTED,
            RC_HOLIDAY_NOTVALIDFOREVERYMNTH = 200,
            RC_HOLIDAY_EXCEEDLIMIT,
            /// <summary>
            /// 202 is skipped. From here the values run 203 to 208, ending at
            /// RC_PowerQuality_OCCURENCERESTORATION.
            /// </summary>
            RC_BILLING_NOTVALIDFOREVERYMNTH = 203,
            RC_BILLING_EXCEEDLIMIT,
            RC_BILLING_NOTVALIDFOREVERYYEAR,
            RC_HOLIDAY_NOTVALIDFOREVERYYEAR,
            RC_HOLIDAYDAYTYPECONFIGURED,
            RC_PowerQuality_OCCURENCERESTORATION
        }
        #endregion

        #region section enums

        /// <summary>
        /// Values come out as 0 to 7, 9 to 12 and 14 to 20, with 8 and 13 unused. DipSip gets 18
        /// because it follows BillingDates = 17, not because of its position in the list.
        /// </summary>
        public enum SectionNames
        {
            ConfigurationName = 0,
            EnergyRegisters,
            Metrology,
            LoadSurvey,
            Events,
            PTime,
            ThresholdLimit,
            Display,
            TimeAdjustment = 9,
            Switch,
            Token,
            ABCCode,
            Alarm = 14,
            DefaultTariffIndex,
            Prepayment = 20,
            BillingDates = 17,
            DipSip,
            Retrospective = 16,
            TestModeValidity = 19
        }

        /// <summary>
        /// TariffConfigurationName through DIP take 1 to 4, 5 is unused, and counting restarts at
        /// 6. The list ends with InstantaneousParameter at 42.
        /// </summary>
        public enum SubSectionNames
        {
            TariffConfigurationName = 1,
            EnergyChannels,
            FraudMeteringPercentage,
            DIP,
            PowerFactorforDeficiencyMetering = 6,
            SupportedEventlogs,
            CompartmentSizeofeachEventLogs,
            EventThresholdLimits,
            AlarmQuiteDailyStartTime,
            AlarmQuiteDailyEndTime,
            AlarmAcknowledgeKey,
            AlarmPermanentMute,
            Persistencetimetype,
            Persistencetimeforoccurrence,
            Persistencetimeforrestoration,
            DisplayTimeOuts,
            DisplayParameters,
            NoofReconnectionafterOverLoad,
            Initialstateoftheswitch,
            HighVoltageSubsection,
            LowVoltageSubsection,
            CTReversalSubsection,
            OverCurrentSubsection,
            EarthLoadSubsection,
            OverLoadSubsection,
            LowPowerFactorSubsection,
            MetrologicalLEDConfiguration,
            SecondaryLEDConfiguration,
            SecondaryLEDResetMethod,
            LoadSuveryParameters,
            SIP,
            LoadSurveyDays,
            ABCCodeGeneration,
            TimeAdjustment,
            TokenInfo,
            CurrencyInfo,
            VoltageRange,
            DisplayFormat,
            FreedomDisplayParameterView,
            TamperOnFreedomDisplay,
            InstantaneousParameter
        }

        #endregion
    }
}
