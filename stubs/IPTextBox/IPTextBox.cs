// Stand-in for iptb.IPTextBox, an IP address text box control that cannot be had here: a text box that takes only
// digits and dots and, while its text is not an IPv4 address (four numbers 0-255 joined by dots), is tinted and shows
// ToolTipText as its tool tip. Text gets and sets the address as typed.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace iptb
{
    public class IPTextBox : TextBox
    {
        private readonly ToolTip _toolTip = new ToolTip();
        private string _toolTipText = string.Empty;

        public IPTextBox()
        {
            this.MaxLength = 15;
        }

        /// <summary>Shown as the tool tip while the text is not a valid address.</summary>
        public string ToolTipText
        {
            get { return this._toolTipText; }
            set
            {
                this._toolTipText = value ?? string.Empty;
                this.ShowValidity();
            }
        }

        /// <summary>True for four dot-separated numbers from 0 to 255, e.g. "192.168.0.10".</summary>
        private static bool IsValidAddress(string text)
        {
            string[] parts = (text ?? string.Empty).Split('.');
            if (parts.Length != 4)
            {
                return false;
            }
            foreach (string part in parts)
            {
                if (part.Length == 0 || part.Length > 3 || part.Trim("0123456789".ToCharArray()).Length != 0 || int.Parse(part) > 255)
                {
                    return false;
                }
            }
            return true;
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && (e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '.')
            {
                e.Handled = true;
            }
            base.OnKeyPress(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            this.ShowValidity();
        }

        /// <summary>An empty box counts as not yet filled in, not as invalid.</summary>
        private void ShowValidity()
        {
            bool invalid = this.Text.Length > 0 && !IsValidAddress(this.Text);
            this.BackColor = invalid ? Color.MistyRose : SystemColors.Window;
            this._toolTip.SetToolTip(this, invalid ? this._toolTipText : string.Empty);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this._toolTip.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
