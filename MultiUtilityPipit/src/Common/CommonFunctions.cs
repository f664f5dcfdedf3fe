/*
 * Helpers for a tree-driven configuration screen. The previous and next handlers pick a
 * neighbouring tree node and call DoClick on the CeweMCPlugIn held in its Tag, and the next
 * handler moves only after the current section saves into GlobalData.IHDConfig. A key filter
 * restricts text boxes, and a factory lists the supplier choices.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using JalnoDor;
using Spark.Extensions;

namespace MultiUtilityPipit.Common
{
    internal static class CommonFunctions
    {
        #region Functions

        public static void PreviousBtn_Click(object sender, EventArgs e, TreeNode treeNode)
        {
            // The target is chosen in this order: a previous sibling with children gives its last
            // child, no previous sibling gives the parent, and otherwise the previous sibling
            // itself is used. The chosen node's Tag must be a CeweMCPlugIn, or the DoClick call
            // throws.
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

        public static void NextBtn_Click(object sender, EventArgs e, TreeNode treeNode, IGbsmIHDConfigFrame section)
        {
            // A false result from SaveConfig keeps the user on the current section.
            if (!section.SaveConfig(GlobalData.IHDConfig))
                return;

            if (treeNode.NextNode == null)
            {
                (treeNode.Parent.NextNode.Tag as CeweMCPlugIn).DoClick(e);
            }
            else
            {
                (treeNode.NextNode.Tag as CeweMCPlugIn).DoClick(e);
            }
        }

        public static void TextBox_Integer_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (((Keys)e.KeyChar == Keys.Control) || (e.KeyChar == (char)8) || (e.KeyChar == (char)32))
            {
                return;
            }
            else if ((e.KeyChar == '-') || (e.KeyChar == '+') || (e.KeyChar == '#') || (e.KeyChar == '*'))
            {
                return;
            }
            else if ((e.KeyChar < '0') || (e.KeyChar > '9'))
            {
                e.Handled = true;
            }
        }

        public static List<NameValue> GetSupplierSelectionNameValues()
        {
            return new List<NameValue>()
            {
                new NameValue((int)ConstantDeclaration.SupplierSelection.SECURE,"SECURE"),
                new NameValue((int)ConstantDeclaration.SupplierSelection.CALRETRA,"CALRETRA")
            };
        }
        #endregion
    }
}
