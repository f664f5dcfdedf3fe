/*
 * Shows and edits a single unsigned serial number inside a captioned group box. Each text change
 * in the box reaches ChangeNotification, which raises ChangeControlEvent. Callers load a value
 * with UpdateParameters, read it back with GetParameters, and compare it with HasChanges.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace ValneVik.Frames.Config
{
    public partial class SerialNumberConfigControl : UserControl
    {
        public delegate void ChangeControlEventHandler(object sender, EventArgs e);

        public event ChangeControlEventHandler ChangeControlEvent;
        
        protected void OnChangeControlEvent(Object sender, EventArgs e)
        {
            // The incoming sender and args are ignored: subscribers always receive this control as
            // sender and null as the event args.
            if (ChangeControlEvent != null) this.ChangeControlEvent(this, null);
        }

        public SerialNumberConfigControl()
        {
            InitializeComponent();
        }

        public virtual void SetLanguage(CultureInfo cultureInfo)
        {
            this.SuspendLayout();
            // Layout is suspended so that reapplying the culture's resources triggers a single
            // relayout when it resumes.
            Helpers.ApplyCulture(this, cultureInfo);
            this.ResumeLayout();
        }

        [Localizable(true)]
        public string ComponentName
        {
            get
            {
                // The name is stored only as the group box caption.
                return controlGB.Text;
            }

            set
            {
                controlGB.Text = value;
            }
        }

        private void ChangeNotification(object sender, EventArgs e)
        {
            OnChangeControlEvent(sender, e);
        }

        internal bool HasChanges(uint serialNumber)
        {
            bool changes = false;

            // Reports a change whenever the given value differs from the box, e.g. 5 against a box
            // value of 7 returns true.
            if (!System.Convert.ToUInt32(serialNumber).Equals(GetParameters())) changes = true;

            return changes;
        }

        internal void UpdateParameters(uint serialNumber)
        {
            this.SuspendLayout();

            serialNumberUITbx.Value = System.Convert.ToUInt32(serialNumber);

            this.ResumeLayout();
        }

        internal uint GetParameters()
        {
            return serialNumberUITbx.Value;
        }
    }
}
