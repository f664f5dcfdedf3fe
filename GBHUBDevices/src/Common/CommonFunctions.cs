/*
 * Static helpers for the configuration pages. The navigation handlers move through a TreeView by
 * calling DoClick on the CeweMCPlugIn held in a neighbouring node's Tag. The KeyPress filters drop
 * keys that cannot belong in integer, IP address or phone number boxes. The readers turn text
 * boxes into optional values for a page's SaveConfig, and InvalidValue reports any box that fails.
 * NextBtn_Click first saves the current section into the shared GlobalData.GateWayConfig, and it
 * moves on only when SaveConfig returns true.
 */
using System;
using System.Windows.Forms;
using System.Net.NetworkInformation;


using JalnoDor;

using GBHUBDevices;
using GBHUBDevices.ConfigurationData;

namespace GBHUBDevices.Common
{
    internal static class CommonFunctions
    {

        #region User Interface Components
        #region Buttons

        /// <summary>
        /// Steps back one page. If the previous sibling has children, it opens that sibling's last
        /// child, so the tree is walked in reverse display order. If it has none, it opens the
        /// sibling itself. With no previous sibling, it opens the parent node. The sender argument
        /// is not used.
        /// </summary>
        public static void PreviousBtn_Click(object sender, EventArgs e, TreeNode treeNode)
        {
            if (treeNode.PrevNode != null)
            {
                if (treeNode.PrevNode.LastNode != null)
                {
                    ((CeweMCPlugIn)treeNode.PrevNode.LastNode.Tag).DoClick(e);
                }
                else
                {
                    ((CeweMCPlugIn)treeNode.PrevNode.Tag).DoClick(e);
                }
            }
            else
            {
                ((CeweMCPlugIn)treeNode.Parent.Tag).DoClick(e); //To go up to the parent main tree directly
            }
        }

        /// <summary>
        /// Steps forward to the next sibling, or to the parent's next sibling when this is the last
        /// page in a group. It does not go down into the children of the node it reaches.
        /// </summary>
        public static void NextBtn_Click(object sender, EventArgs e, TreeNode treeNode, IGbsmGatewayConfigFrame section)
        {
            // Saving comes first, so a page that fails validation keeps the user on it and nothing
            // else is opened.
            if (!section.SaveConfig(GlobalData.GateWayConfig))
            {
                return;
            }

            if (treeNode.NextNode != null)
            {
                //Trigger the next Mc Plugin window

                ((CeweMCPlugIn)treeNode.NextNode.Tag).DoClick(e);
            }
            else
            {
                //No Next exist
                ((CeweMCPlugIn)treeNode.Parent.NextNode.Tag).DoClick(e);
            }
        }

        #endregion

        #region TextBox Key Press  Validation

        public static void TextBox_Integer_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Backspace (8) and space are let through before any digit check.
            if (e.KeyChar == 131072 || e.KeyChar == 8 || e.KeyChar == ' ')
            {
                return;
            }

            // 48 to 57 are ASCII '0' to '9'. Setting Handled suppresses any other key; for example
            // 'a' (97) never reaches the box.
            if (e.KeyChar < 48 || e.KeyChar > 57)
            {
                e.Handled = true;
            }
        }

        public static void TextBox_IPAddress_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 131072 || e.KeyChar == 8 || e.KeyChar == ' ')
            {
                return;
            }

            // 46 is '.', the only non-digit allowed besides the keys passed above.
            if (e.KeyChar != 46)
            {
                if (e.KeyChar < 48 || e.KeyChar > 57)
                {
                    e.Handled = true;
                }
            }
        }

        public static void TextBox_Phoneno_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 131072 || e.KeyChar == 8 || e.KeyChar == ' ')
            {
                return;
            }

            // 45 '-', 43 '+', 35 '#' and 42 '*' are accepted besides digits.
            if (e.KeyChar != 45 && e.KeyChar!= 43 && e.KeyChar != 35 && e.KeyChar != 42)
            {
                if (e.KeyChar < 48 || e.KeyChar > 57)
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Text of an optional field: an empty or blank box gives null, so the field is left out of the message.
        /// </summary>
        public static string TextOrNull(TextBox textBox)
        {
            string text = textBox.Text.Trim();
            return text.Length > 0 ? text : null;
        }

        /// <summary>
        /// Reads an optional number: an empty box gives null; false when the text is not a number of type T.
        /// </summary>
        public static bool ReadOptional<T>(TextBox textBox, out T? value) where T : struct
        {
            // Set to null before any return, so the empty path and both failure paths all leave
            // the out value null.
            value = null;
            string text = textBox.Text.Trim();
            if (text.Length == 0)
            {
                return true;
            }
            try
            {
                // Parses with the invariant culture. For sbyte, "-5" gives -5, "200" throws
                // OverflowException and returns false, and "1.5" throws FormatException and
                // returns false.
                value = (T)Convert.ChangeType(text, typeof(T), System.Globalization.CultureInfo.InvariantCulture);
                return true;
            }
            catch (FormatException)
            {
                return false;
            }
            catch (OverflowException)
            {
                return false;
            }
        }

        /// <summary>
        /// Tells the user which field holds an invalid value; returns false so a page's SaveConfig can return it.
        /// </summary>
        public static bool InvalidValue(string fieldName)
        {
            MessageBox.Show("Invalid value for " + fieldName, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }

        public static string ConvertToIP(byte[] data)
        {
            // Only a 4-byte array is accepted; any other length shows a message and gives an empty
            // string.
            if (data.Length != 4)
            {
                MessageBox.Show("Invalid Ip", "Information", MessageBoxButtons.OK);
                return string.Empty;
            }

            return string.Format("{0}.{1}.{2}.{3}", data[0], data[1], data[2], data[3]);
        }



        #endregion
        #endregion

    }
}
