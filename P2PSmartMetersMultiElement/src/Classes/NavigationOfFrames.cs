/*
 * Drives the Previous and Next buttons of configuration frames laid out as TreeView nodes; each
 * node's Tag holds a CeweMCPlugIn whose DoClick opens that frame. The plain handlers only move
 * between nodes. The section-specific NextBtn_Click overloads first fetch the product's GlobalData
 * from GlobalDataInfo.GlobalDataDic, using the key of the tree's selected node. They then ask the
 * frame to SaveConfig into the matching configuration object along with ActivationTime and
 * IssuerId, and move on only when the save returns true. Two input helpers follow: a digit filter
 * for text boxes and a truncation of NumericUpDown values to their decimal places.
 */
using System;
using System.Windows.Forms;
using JalnoDor;
using NorriLiaMeters.Common;
using NorriLiaMeters.Common.ConfigurationData;
using NorriLiaMeters.Common.SharedFunctions;
using NorriLia.Interpretation.ZSep;


namespace P2PSmartMetersMultiElement.Classes
{
    static class NavigationOfFrames
    {
        /// <summary>
        /// Walks the tree backwards one step. If the previous sibling has children, the move lands
        /// on its last child; with no previous sibling it goes up to the parent; otherwise it goes
        /// to the previous sibling. Example: from C, whose previous sibling B has children B1 and
        /// B2, it opens B2; from B1 it opens B. Only one level is descended, so grandchildren are
        /// never reached directly.
        /// </summary>
        public static void PreviousBtn_Click(object sender, EventArgs e, TreeNode treeNode)
        {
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

        /// <summary>
        /// If this node has children and also a next sibling, it enters the first child. With no
        /// next sibling it jumps to the parent's next sibling, even if this node has children.
        /// Otherwise it moves to the next sibling. Example: node A with children A1, A2 and sibling
        /// B opens A1; from A2, the last child, it opens B.
        /// </summary>
        public static void NextBtn_Click(object sender, EventArgs e, TreeNode treeNode)
        {

            if (treeNode.NextNode != null && treeNode.FirstNode != null)
            {
                (treeNode.FirstNode.Tag as CeweMCPlugIn).DoClick(e);
            }
            else if (treeNode.NextNode == null)
            {
                (treeNode.Parent.NextNode.Tag as CeweMCPlugIn).DoClick(e);
            }
            else
            {
                (treeNode.NextNode.Tag as CeweMCPlugIn).DoClick(e);
            }
        }

        /// <summary>
        /// Meter-configuration frames write into the product's meter configuration and advance only
        /// on a successful save. After saving, the move never enters child nodes: it goes to the
        /// next sibling or, from the last sibling, to the parent's next sibling.
        /// </summary>
        public static void NextBtn_Click(object sender, EventArgs e, TreeNode treeNode, IGbsmMeterConfigFrame section)
        {
            // Key Identification
            string key = CommonLibrary.GetProductDictationaryKey(treeNode.TreeView.SelectedNode);
            // The indexer throws KeyNotFoundException when the key has no entry, so the product's
            // GlobalData must be registered, for example through FillNewMeterInfo, before any
            // frame's Next is pressed.
            GlobalData gd = GlobalDataInfo.GlobalDataDic[key];

            // Without a loaded configuration the edits go into DefaultMeterConfig, so the frame
            // always writes into some MeterConfiguration object of this product.
            if (gd.MeterConfig == null)
            {
                if (!section.SaveConfig(gd.DefaultMeterConfig, gd.ActivationTime, gd.IssuerId))
                {
                    // A false save keeps the current frame on screen so the user can correct the
                    // input; no navigation happens.
                    return;
                }
            }
            else
            {
                if (!section.SaveConfig(gd.MeterConfig, gd.ActivationTime, gd.IssuerId))
                {
                    return;
                }
            }


            if (treeNode.NextNode == null)
            {
                (treeNode.Parent.NextNode.Tag as CeweMCPlugIn).DoClick(e);
            }
            else
            {
                (treeNode.NextNode.Tag as CeweMCPlugIn).DoClick(e);
            }
        }

        /// <summary>
        /// Same flow as the meter-configuration overload, but CurrConfig is passed as well, so the
        /// currency frame writes into both the meter configuration and the currency configuration
        /// in one call.
        /// </summary>
        public static void NextBtn_Click(object sender, EventArgs e, TreeNode treeNode, IGbsmCurrencyConfigFrame section)
        {
            // Key Identification
            string key = CommonLibrary.GetProductDictationaryKey(treeNode.TreeView.SelectedNode);
            GlobalData gd = GlobalDataInfo.GlobalDataDic[key];

            if (gd.MeterConfig == null)
            {
                if (!section.SaveConfig(gd.DefaultMeterConfig, gd.CurrConfig, gd.ActivationTime, gd.IssuerId))
                {
                    return;
                }
            }
            else
            {
                if (!section.SaveConfig(gd.MeterConfig, gd.CurrConfig, gd.ActivationTime, gd.IssuerId))
                {
                    return;
                }
            }


            if (treeNode.NextNode == null)
            {
                (treeNode.Parent.NextNode.Tag as CeweMCPlugIn).DoClick(e);
            }
            else
            {
                (treeNode.NextNode.Tag as CeweMCPlugIn).DoClick(e);
            }
        }

        /// <summary>
        /// Profile-parameter frames write into PPConfig as it is, with no null check or creation
        /// here.
        /// </summary>
        public static void NextBtn_Click(object sender, EventArgs e, TreeNode treeNode, IGbsmParameterConfigFrame section)
        {
            // Key Identification
            string key = CommonLibrary.GetProductDictationaryKey(treeNode.TreeView.SelectedNode);
            GlobalData gd = GlobalDataInfo.GlobalDataDic[key];

            if (!section.SaveConfig(gd.PPConfig, gd.ActivationTime, gd.IssuerId))
            {
                return;
            }

            if (treeNode.NextNode == null)
            {
                (treeNode.Parent.NextNode.Tag as CeweMCPlugIn).DoClick(e);
            }
            else
            {
                (treeNode.NextNode.Tag as CeweMCPlugIn).DoClick(e);
            }
        }

        /// <summary>
        /// DST frames save into DSTConfig; a failed save keeps the user on the DST frame.
        /// </summary>
        public static void NextBtn_Click(object sender, EventArgs e, TreeNode treeNode, IGbsmDSTConfigFrame section)
        {
            // Key Identification
            string key = CommonLibrary.GetProductDictationaryKey(treeNode.TreeView.SelectedNode);
            GlobalData gd = GlobalDataInfo.GlobalDataDic[key];

            if (!section.SaveConfig(gd.DSTConfig, gd.ActivationTime, gd.IssuerId))
            {
                return;
            }

            if (treeNode.NextNode == null)
            {
                (treeNode.Parent.NextNode.Tag as CeweMCPlugIn).DoClick(e);
            }
            else
            {
                (treeNode.NextNode.Tag as CeweMCPlugIn).DoClick(e);
            }
        }

        /// <summary>
        /// Event frames save into EventsConfig, not into SupportedEventsConfig or
        /// EnbaledEventsConfig.
        /// </summary>
        public static void NextBtn_Click(object sender, EventArgs e, TreeNode treeNode, IGbsmMultiElementEventsConfigFrame section)
        {
            // Key Identification
            string key = CommonLibrary.GetProductDictationaryKey(treeNode.TreeView.SelectedNode);
            GlobalData gd = GlobalDataInfo.GlobalDataDic[key];
            if (!section.SaveConfig(gd.EventsConfig, gd.ActivationTime, gd.IssuerId))
            {
                return;
            }
            
            if (treeNode.NextNode == null)
            {
                (treeNode.Parent.NextNode.Tag as CeweMCPlugIn).DoClick(e);
            }
            else
            {
                (treeNode.NextNode.Tag as CeweMCPlugIn).DoClick(e);
            }
        }

        public static void NextBtn_Click(object sender, EventArgs e, TreeNode treeNode, IGbsmDemandLimitConfigFrame section)
        {
            // Key Identification
            string key = CommonLibrary.GetProductDictationaryKey(treeNode.TreeView.SelectedNode);
            GlobalData gd = GlobalDataInfo.GlobalDataDic[key];

            // The demand-limit object is created on first use, so the frame always receives an
            // instance to fill. It stays in gd for later visits, even if the save below fails.
            if (gd.DemandLimitConfig == null)
            {
                gd.DemandLimitConfig = new DemandLimitConfiguration();
            }

            if (!section.SaveConfig(gd.DemandLimitConfig, gd.ActivationTime, gd.IssuerId))
            {
                return;
            }

            if (treeNode.NextNode == null)
            {
                (treeNode.Parent.NextNode.Tag as CeweMCPlugIn).DoClick(e);
            }
            else
            {
                (treeNode.NextNode.Tag as CeweMCPlugIn).DoClick(e);
            }
        }

        public static void NextBtn_Click(object sender, EventArgs e, TreeNode treeNode, IGbsmBoostConfigurationnSwitchStatusAtPDD section)
        {
            // Key Identification
            string key = CommonLibrary.GetProductDictationaryKey(treeNode.TreeView.SelectedNode);
            GlobalData gd = GlobalDataInfo.GlobalDataDic[key];

            // Created on first use for the same reason as the demand-limit object, and kept in gd
            // once created.
            if (gd.BoostConfignSwitchStatusatPDD == null)
            {
                gd.BoostConfignSwitchStatusatPDD = new BoostConfigurationnSwitchStatusAtPDD();
            }

            if (!section.SaveConfig(gd.BoostConfignSwitchStatusatPDD, gd.ActivationTime, gd.IssuerId))
            {
                return;
            }

            if (treeNode.NextNode == null)
            {
                (treeNode.Parent.NextNode.Tag as CeweMCPlugIn).DoClick(e);
            }
            else
            {
                (treeNode.NextNode.Tag as CeweMCPlugIn).DoClick(e);
            }
        }
        public static void NextBtn_Click(object sender, EventArgs e, TreeNode treeNode, IGbsmTimeConfigFrame section)
        {
            // Key Identification
            string key = CommonLibrary.GetProductDictationaryKey(treeNode.TreeView.SelectedNode);
            GlobalData gd = GlobalDataInfo.GlobalDataDic[key];

            // The time frame fills four objects in one call: TimeSyncConfig, TimeZoneConfig,
            // TimeSyncLogThConfig and TimeCtrlParamconfig. They are passed as they are, with no
            // null creation.
            if (!section.SaveConfig(gd.TimeSyncConfig, gd.TimeZoneConfig, gd.TimeSyncLogThConfig, gd.ActivationTime, gd.IssuerId, gd.TimeCtrlParamconfig))
            {
                return;
            }

            if (treeNode.NextNode == null)
            {
                (treeNode.Parent.NextNode.Tag as CeweMCPlugIn).DoClick(e);
            }
            else
            {
                (treeNode.NextNode.Tag as CeweMCPlugIn).DoClick(e);
            }
        }

        public static void NextBtn_Click(object sender, EventArgs e, TreeNode treeNode, IGbsmPTimeandLimitsConfigFrame section)
        {
            // Key Identification
            string key = CommonLibrary.GetProductDictationaryKey(treeNode.TreeView.SelectedNode);
            GlobalData gd = GlobalDataInfo.GlobalDataDic[key];

            // Limits and PTime values come from one frame and are saved together; both must
            // succeed, as reported by the single return value, before moving on.
            if (!section.SaveConfig(gd.LimitsConfig, gd.PTimeConfig, gd.ActivationTime, gd.IssuerId))
            {
                return;
            }

            if (treeNode.NextNode == null)
            {
                (treeNode.Parent.NextNode.Tag as CeweMCPlugIn).DoClick(e);
            }
            else
            {
                (treeNode.NextNode.Tag as CeweMCPlugIn).DoClick(e);
            }
        }

        /// <summary>
        /// BOMD frames save into BomdConfig, then advance using the same sibling-or-parent rule.
        /// </summary>
        public static void NextBtn_Click(object sender, EventArgs e, TreeNode treeNode, IGbsmBOMDConfigFrame section)
        {
            // Key Identification
            string key = CommonLibrary.GetProductDictationaryKey(treeNode.TreeView.SelectedNode);
            GlobalData gd = GlobalDataInfo.GlobalDataDic[key];

            if (!section.SaveConfig(gd.BomdConfig, gd.ActivationTime, gd.IssuerId))
            {
                return;
            }

            if (treeNode.NextNode == null)
            {
                (treeNode.Parent.NextNode.Tag as CeweMCPlugIn).DoClick(e);
            }
            else
            {
                (treeNode.NextNode.Tag as CeweMCPlugIn).DoClick(e);
            }
        }

        public static void NextBtn_Click(object sender, EventArgs e, TreeNode treeNode, IGbsmMPANandMPRNConfigFrame section)
        {
            // Key Identification
            string key = CommonLibrary.GetProductDictationaryKey(treeNode.TreeView.SelectedNode);
            GlobalData gd = GlobalDataInfo.GlobalDataDic[key];

            // The return value is ignored, and this overload does not move to another node;
            // navigating away from the MPAN/MPRN frame is left to the caller.
            section.SaveConfig(gd.MpanMprnConfig, gd.ActivationTime, gd.IssuerId); /* called for skipping Error if MPAN and MPRN is left Blank */
        }

        /// <summary>
        /// Metrology LED frames save into MetroLEDConfig and advance only on success.
        /// </summary>
        public static void NextBtn_Click(object sender, EventArgs e, TreeNode treeNode, IGbsmMetroLedConfigFrame section)
        {
            // Key Identification
            string key = CommonLibrary.GetProductDictationaryKey(treeNode.TreeView.SelectedNode);
            GlobalData gd = GlobalDataInfo.GlobalDataDic[key];

            if (!section.SaveConfig(gd.MetroLEDConfig, gd.ActivationTime, gd.IssuerId))
            {
                return;
            }

            if (treeNode.NextNode == null)
            {
                (treeNode.Parent.NextNode.Tag as CeweMCPlugIn).DoClick(e);
            }
            else
            {
                (treeNode.NextNode.Tag as CeweMCPlugIn).DoClick(e);
            }
        }

        /// <summary>
        /// Returns the save result instead of navigating, so the caller decides where to go. The
        /// display-resolution settings are saved only after the password settings succeed, and a
        /// failure in either returns false.
        /// </summary>
        public static Boolean NextBtn_Click(object sender, EventArgs e, TreeNode treeNode, IGbsmSetPasswordFrame section)
        {
            // Key Identification
            string key = CommonLibrary.GetProductDictationaryKey(treeNode.TreeView.SelectedNode);
            GlobalData gd = GlobalDataInfo.GlobalDataDic[key];

            if (!section.SaveConfig(gd.PasswordConfig, gd.ActivationTime, gd.IssuerId))
            {
                return false;
            }

            if (!section.SaveConfig(gd.DispResConfig, gd.ActivationTime, gd.IssuerId))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Display frames save into ConfigDisplay and advance using the same sibling-or-parent
        /// rule.
        /// </summary>
        public static void NextBtn_Click(object sender, EventArgs e, TreeNode treeNode, IGbsmSetDisplayConfigFrame section)
        {
            // Key Identification
            string key = CommonLibrary.GetProductDictationaryKey(treeNode.TreeView.SelectedNode);
            GlobalData gd = GlobalDataInfo.GlobalDataDic[key];

            if (!section.SaveConfig(gd.ConfigDisplay, gd.ActivationTime, gd.IssuerId))
            {
                return;
            }

            if (treeNode.NextNode == null)
            {
                (treeNode.Parent.NextNode.Tag as CeweMCPlugIn).DoClick(e);
            }
            else
            {
                (treeNode.NextNode.Tag as CeweMCPlugIn).DoClick(e);
            }
        }

        /// <summary>
        /// Restricts a text box to unsigned whole numbers typed from the keyboard, letting
        /// backspace and space through.
        /// </summary>
        public static void TextBox_Integer_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (int)Keys.Control || e.KeyChar == (char)Keys.Back || e.KeyChar == (char)Keys.Space)
            {
                return;
            }
            else if (e.KeyChar < '0' || e.KeyChar > '9')
            {
                // Setting Handled stops the character from reaching the text box, so letters,
                // signs and decimal points are rejected.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Cuts the value to the control's DecimalPlaces digits, rounding toward zero rather than
        /// to nearest. Example: with DecimalPlaces 2 and Value 3.14159, the factor is 100, 314.159
        /// truncates to 314, and the result is 3.14; -1.239 becomes -1.23. Once a value has been
        /// cut, calling this again leaves it unchanged.
        /// </summary>
        public static void NumericUpDownValueChangeHandler(NumericUpDown sender)
        {
            Int32 decimalFactor = (Int32)System.Math.Pow(10, sender.DecimalPlaces);
            sender.Value = Math.Truncate(sender.Value * decimalFactor) / decimalFactor;
        }

    }
}
