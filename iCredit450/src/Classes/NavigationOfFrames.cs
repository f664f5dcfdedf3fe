using System;
using System.Windows.Forms;
using JalnoDor;
using NorriLia.Interpretation.ZSep;
using NorriLiaMeters.Common.SharedFunctions;
using CommonLibrary = NorriLiaMeters.Common.SharedFunctions.CommonLibrary;

namespace iCredit450.Classes
{
    /// <summary>
    /// Previous and Next of the pages: a page's Next saves its values into the selected meter's
    /// GlobalData first (and stays when that fails), then shows the following page of the tree.
    /// </summary>
    static class NavigationOfFrames
    {
        public static void PreviousBtn_Click(object sender, EventArgs e, TreeNode treeNode)
        {
            // Back from a page whose previous sibling has pages of its own lands on that sibling's
            // last page.
            if (treeNode.PrevNode != null && treeNode.PrevNode.LastNode != null)
            {
                (treeNode.PrevNode.LastNode.Tag as CeweMCPlugIn).DoClick(e);
            }
            else if (treeNode.PrevNode == null)
            {
                (treeNode.Parent.Tag as CeweMCPlugIn).DoClick(e);
            }
            else
            {
                (treeNode.PrevNode.Tag as CeweMCPlugIn).DoClick(e);
            }
        }

        public static void NextBtn_Click(object sender, EventArgs e, TreeNode treeNode)
        {
            // A page with pages of its own goes to its first one; the last page of a group goes on
            // to the group's next sibling.
            if (treeNode.FirstNode != null)
            {
                (treeNode.FirstNode.Tag as CeweMCPlugIn).DoClick(e);
            }
            else
            {
                MoveNext(e, treeNode);
            }
        }

        /// <summary>
        /// Into the meter's configuration, or its default configuration when it has none.
        /// </summary>
        public static void NextBtn_Click(object sender, EventArgs e, TreeNode treeNode, IGbsmMeterConfigFrame section)
        {
            GlobalData gd = Selected(treeNode);
            if (section.SaveConfig(gd.MeterConfig ?? gd.DefaultMeterConfig, gd.ActivationTime, gd.IssuerId))
            {
                MoveNext(e, treeNode);
            }
        }

        public static void NextBtn_Click(object sender, EventArgs e, TreeNode treeNode, IGbsmParameterConfigFrame section)
        {
            GlobalData gd = Selected(treeNode);
            if (section.SaveConfig(gd.PPConfig, gd.ActivationTime, gd.IssuerId))
            {
                MoveNext(e, treeNode);
            }
        }

        public static void NextBtn_Click(object sender, EventArgs e, TreeNode treeNode, IGbsmEventsConfigFrame section)
        {
            GlobalData gd = Selected(treeNode);
            if (section.SaveConfig(gd.EventsConfig, gd.ActivationTime, gd.IssuerId))
            {
                MoveNext(e, treeNode);
            }
        }

        public static void NextBtn_Click(object sender, EventArgs e, TreeNode treeNode, IGbsmDSTConfigFrame section)
        {
            GlobalData gd = Selected(treeNode);
            if (section.SaveConfig(gd.DSTConfig, gd.ActivationTime, gd.IssuerId))
            {
                MoveNext(e, treeNode);
            }
        }

        public static void NextBtn_Click(object sender, EventArgs e, TreeNode treeNode, IGbsmDemandLimitConfigFrame section)
        {
            GlobalData gd = Selected(treeNode);
            // Created on first use so SaveConfig always gets an object to fill.
            if (gd.DemandLimitConfig == null)
            {
                gd.DemandLimitConfig = new DemandLimitConfiguration();
            }
            if (section.SaveConfig(gd.DemandLimitConfig, gd.ActivationTime, gd.IssuerId))
            {
                MoveNext(e, treeNode);
            }
        }

        public static void NextBtn_Click(object sender, EventArgs e, TreeNode treeNode, IGbsmPTimeandLimitsConfigFrame section)
        {
            GlobalData gd = Selected(treeNode);
            if (section.SaveConfig(gd.LimitsConfig, gd.PTimeConfig, gd.ActivationTime, gd.IssuerId))
            {
                MoveNext(e, treeNode);
            }
        }

        public static void NextBtn_Click(object sender, EventArgs e, TreeNode treeNode, IGbsmTimeSyncConfigFrame section)
        {
            GlobalData gd = Selected(treeNode);
            if (section.SaveConfig(gd.TimeSyncConfig, gd.TimeZoneConfig, gd.TimeSyncLogThConfig, gd.ActivationTime, gd.IssuerId))
            {
                MoveNext(e, treeNode);
            }
        }

        /// <summary>
        /// The last page: it saves and stays (its caller saves the whole configuration next).
        /// </summary>
        public static void NextBtn_Click(object sender, EventArgs e, TreeNode treeNode, IGbsmMPANandMPRNConfigFrame section)
        {
            GlobalData gd = Selected(treeNode);
            section.SaveConfig(gd.MpanMprnConfig, gd.ActivationTime, gd.IssuerId);
        }

        /// <summary>
        /// Lets digits, Backspace, Space and Control through; any other key is dropped.
        /// </summary>
        public static void TextBox_Integer_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (int)Keys.Control || e.KeyChar == (char)Keys.Back || e.KeyChar == (char)Keys.Space)
            {
                return;
            }
            else if (e.KeyChar < '0' || e.KeyChar > '9')
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Truncates toward zero to the control's DecimalPlaces: with 2 places, 1.239 becomes 1.23.
        /// </summary>
        public static void NumericUpDownValueChangeHandler(NumericUpDown sender)
        {
            Int32 decimalFactor = (Int32)Math.Pow(10, sender.DecimalPlaces);
            sender.Value = Math.Truncate(sender.Value * decimalFactor) / decimalFactor;
        }

        private static GlobalData Selected(TreeNode treeNode)
        {
            return GlobalDataInfo.GlobalDataDic[CommonLibrary.GetProductDictationaryKey(treeNode.TreeView.SelectedNode)];
        }

        private static void MoveNext(EventArgs e, TreeNode treeNode)
        {
            if (treeNode.NextNode == null)
            {
                (treeNode.Parent.NextNode.Tag as CeweMCPlugIn).DoClick(e);
            }
            else
            {
                (treeNode.NextNode.Tag as CeweMCPlugIn).DoClick(e);
            }
        }
    }
}
