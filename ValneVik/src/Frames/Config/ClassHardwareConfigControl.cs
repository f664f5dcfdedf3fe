/*
 * Edits a class setting through a two-item drop-down and stores it as a short number string in
 * ClassConfiguration. UpdateParameters maps "2" and "5" to the first and second items.
 * GetParameters maps the selected text back by looking for "0.2" or "0.5". HasChanges compares the
 * stored string with that result, and selection changes are forwarded as ChangeControlEvent.
 */
namespace ValneVik.Frames.Config
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Evnevio.EvviFen;

    public class ClassHardwareConfigControl : UserControl
    {
        private IContainer components;
        private GroupBox controlGB;
        private Label label1;
        private ComboBox outputHardwareCbo;

        public event ChangeControlEventHandler ChangeControlEvent;

        protected void OnChangeControlEvent(object sender, EventArgs e)
        {
            if (ChangeControlEvent != null)
            {
                ChangeControlEvent(this, null);
            }
        }

        public ClassHardwareConfigControl()
        {
            InitializeComponent();
            // Starts on the first item; no subscriber can exist yet, so the resulting
            // SelectedIndexChanged reaches nobody.
            outputHardwareCbo.SelectedIndex = 0;
        }

        public virtual void SetLanguage(System.Globalization.CultureInfo cultureInfo)
        {
            SuspendLayout();
            Helpers.ApplyCulture(this, cultureInfo);
            ResumeLayout();
        }

        [Localizable(true)]
        public string ComponentName
        {
            set
            {
                controlGB.Text = value;
            }
            get
            {
                return controlGB.Text;
            }
        }

        private void ChangeNotification(object sender, EventArgs e)
        {
            OnChangeControlEvent(sender, e);
        }

        internal bool HasChanges(ClassConfiguration hardware)
        {
            bool changed = false;
            ClassConfiguration updatedHardware = new ClassConfiguration();
            GetParameters(updatedHardware);
            // Only ClassNumber is compared, as strings. Because unknown numbers are shown as the
            // first item, a stored value other than "2" or "5" reports a change unless the first
            // item's text parses back to that same string.
            if (!(hardware.ClassNumber.Equals(updatedHardware.ClassNumber)))
            {
                changed = true;
            }

            return changed;
        }

        internal void UpdateParameters(ClassConfiguration hardware)
        {
            SuspendLayout();

            switch (hardware.ClassNumber)
            {
                case "2":
                    outputHardwareCbo.SelectedIndex = 0;
                    break;
                case "5":
                    outputHardwareCbo.SelectedIndex = 1;
                    break;
                // Any other number, including "0", also shows the first item.
                default:
                    outputHardwareCbo.SelectedIndex = 0;
                    break;
            }

            ResumeLayout();
        }

        internal void GetParameters(ClassConfiguration hardware)
        {
            // A current selection is required, since SelectedItem is dereferenced directly.
            string item = outputHardwareCbo.SelectedItem.ToString();
            // "0.2" is checked before "0.5"; text containing neither yields "0", which
            // UpdateParameters would then display as the first item.
            if (item.Contains("0.2"))
            {
                hardware.ClassNumber = "2";
            }
            else if (item.Contains("0.5"))
            {
                hardware.ClassNumber = "5";
            }
            else
            {
                hardware.ClassNumber = "0";
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ClassHardwareConfigControl));
            controlGB = new GroupBox();
            label1 = new Label();
            outputHardwareCbo = new ComboBox();
            controlGB.SuspendLayout();
            SuspendLayout();
            //--------------------------------------------------------------------------------
            // controlGB
            //--------------------------------------------------------------------------------
            controlGB.AccessibleDescription = null;
            controlGB.AccessibleName = null;
            resources.ApplyResources(controlGB, "controlGB");
            controlGB.BackgroundImage = null;
            controlGB.Controls.Add(label1);
            controlGB.Controls.Add(outputHardwareCbo);
            controlGB.Font = null;
            controlGB.Name = "controlGB";
            controlGB.TabStop = false;
            //--------------------------------------------------------------------------------
            // label1
            //--------------------------------------------------------------------------------
            label1.AccessibleDescription = null;
            label1.AccessibleName = null;
            resources.ApplyResources(label1, "label1");
            label1.Font = null;
            label1.Name = "label1";
            //--------------------------------------------------------------------------------
            // outputHardwareCbo
            //--------------------------------------------------------------------------------
            outputHardwareCbo.AccessibleDescription = null;
            outputHardwareCbo.AccessibleName = null;
            resources.ApplyResources(outputHardwareCbo, "outputHardwareCbo");
            outputHardwareCbo.BackgroundImage = null;
            outputHardwareCbo.DropDownStyle = ComboBoxStyle.DropDownList;
            outputHardwareCbo.Font = null;
            outputHardwareCbo.FormattingEnabled = true;
            outputHardwareCbo.Items.AddRange(new object[] {
            resources.GetString("outputHardwareCbo.Items"),
            resources.GetString("outputHardwareCbo.Items1")});
            outputHardwareCbo.Name = "outputHardwareCbo";
            outputHardwareCbo.SelectedIndexChanged += new EventHandler(ChangeNotification);
            //--------------------------------------------------------------------------------
            // $this
            //--------------------------------------------------------------------------------
            AccessibleDescription = null;
            AccessibleName = null;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            BackgroundImage = null;
            Controls.Add(controlGB);
            Font = null;
            Name = "ClassHardwareConfigControl";
            controlGB.ResumeLayout(false);
            controlGB.PerformLayout();
            ResumeLayout(false);
        }

        /// <summary>
        /// Nested delegate type used only by this control's ChangeControlEvent.
        /// </summary>
        public delegate void ChangeControlEventHandler(object sender, EventArgs e);
    }
}
