/*
 * Provides shared plumbing for hardware configuration controls: a change event, a notification
 * handler that forwards to it, and a culture switch wrapped in a layout suspension. The event
 * raiser and the handler are virtual, so a derived control can change how or whether changes are
 * reported.
 */
namespace ValneVik.Frames.Config
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class BaseHardwareConfigControl : UserControl
    {
        private IContainer components;

        public event ChangeControlEventHandler ChangeControlEvent;

        protected virtual void OnChangeControlEvent(object sender, EventArgs e)
        {
            if (ChangeControlEvent != null)
            {
                // Subscribers always get this control as sender and null event data, whatever
                // sender and arguments arrived.
                ChangeControlEvent(this, null);
            }
        }

        public BaseHardwareConfigControl()
        {
            InitializeComponent();
        }

        public virtual void SetLanguage(System.Globalization.CultureInfo cultureInfo)
        {
            SuspendLayout();
            Helpers.ApplyCulture(this, cultureInfo);
            ResumeLayout();
        }

        protected virtual void ChangeNotification(object sender, EventArgs e)
        {
            OnChangeControlEvent(sender, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                // InitializeComponent here never creates the container, so this null check is what
                // lets disposal skip it.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            //--------------------------------------------------------------------------------
            // BaseHardwareConfigControl
            //--------------------------------------------------------------------------------
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "BaseHardwareConfigControl";
            Size = new Size(570, 62);
            ResumeLayout(false);
        }

        public delegate void ChangeControlEventHandler(object sender, EventArgs e);
    }
}
