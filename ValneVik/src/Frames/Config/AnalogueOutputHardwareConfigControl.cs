/*
 * Edits an analogue output hardware setting through one drop-down whose item text encodes both the
 * kind of output and its size. UpdateParameters turns an AnalogueHardware into a selection.
 * GetParameters parses the selected text back into an AnalogueHardware. HasChanges compares a
 * stored object with a freshly parsed copy. Every selection change is forwarded as
 * ChangeControlEvent with the control itself as sender.
 */
namespace ValneVik.Frames.Config
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Evnevio.EvviFen;

    public class AnalogueOutputHardwareConfigControl : UserControl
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
                // Handlers receive this control and null event data, not the inner combo box or
                // the original event arguments.
                ChangeControlEvent(this, null);
            }
        }

        public AnalogueOutputHardwareConfigControl()
        {
            InitializeComponent();
            // Preselects the fourth of the six resource-loaded items; this raises
            // SelectedIndexChanged, but no handler can be attached yet inside the constructor.
            outputHardwareCbo.SelectedIndex = 3;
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

        internal bool HasChanges(AnalogueHardware hardware)
        {
            bool changed = false;
            AnalogueHardware updatedHardware = new AnalogueHardware();
            GetParameters(updatedHardware);
            // Kind and quantity must both match; quantities are doubles compared with exact
            // equality, so the parsed number must equal the stored one exactly.
            if (!(hardware.HardwareType.Equals(updatedHardware.HardwareType)
                && hardware.Quantity.Equals(updatedHardware.Quantity)))
            {
                changed = true;
            }

            return changed;
        }

        internal void UpdateParameters(AnalogueHardware hardware)
        {
            SuspendLayout();

            if (hardware.HardwareType == AnalogueHardwareType.NoHardware)
            {
                outputHardwareCbo.SelectedIndex = 0;
            }
            else
            {
                // This only selects something when the quantity and unit format to text equal to
                // one of the items.
                outputHardwareCbo.SelectedItem = string.Format("{0}{1}", hardware.Quantity, hardware.Unit);
            }

            ResumeLayout();
        }

        internal void GetParameters(AnalogueHardware hardware)
        {
            // A current selection is required, since SelectedItem is dereferenced directly.
            string item = outputHardwareCbo.SelectedItem.ToString();
            // "mA" is tested before "V", so text containing both maps to Ampere; e.g. "20mA" gives
            // index 2, substring "20", Quantity 20.
            if (item.Contains("mA"))
            {
                hardware.HardwareType = AnalogueHardwareType.Ampere;
                int index = item.IndexOf("mA");
                // double.Parse uses the current culture, so the numeric part must follow its
                // decimal separator.
                hardware.Quantity = double.Parse(item.Substring(0, index));
            }
            else if (item.Contains("V"))
            {
                hardware.HardwareType = AnalogueHardwareType.Volt;
                int index = item.IndexOf("V");
                hardware.Quantity = double.Parse(item.Substring(0, index));
            }
            else
            {
                // Text with neither unit marker is treated as no hardware, with quantity zero.
                hardware.HardwareType = AnalogueHardwareType.NoHardware;
                hardware.Quantity = 0;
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AnalogueOutputHardwareConfigControl));
            controlGB = new GroupBox();
            label1 = new Label();
            outputHardwareCbo = new ComboBox();
            controlGB.SuspendLayout();
            SuspendLayout();
            //--------------------------------------------------------------------------------
            // controlGB
            //--------------------------------------------------------------------------------
            controlGB.Controls.Add(label1);
            controlGB.Controls.Add(outputHardwareCbo);
            resources.ApplyResources(controlGB, "controlGB");
            controlGB.Name = "controlGB";
            controlGB.TabStop = false;
            //--------------------------------------------------------------------------------
            // label1
            //--------------------------------------------------------------------------------
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            //--------------------------------------------------------------------------------
            // outputHardwareCbo
            //--------------------------------------------------------------------------------
            outputHardwareCbo.DropDownStyle = ComboBoxStyle.DropDownList;
            outputHardwareCbo.FormattingEnabled = true;
            outputHardwareCbo.Items.AddRange(new object[] {
            resources.GetString("outputHardwareCbo.Items"),
            resources.GetString("outputHardwareCbo.Items1"),
            resources.GetString("outputHardwareCbo.Items2"),
            resources.GetString("outputHardwareCbo.Items3"),
            resources.GetString("outputHardwareCbo.Items4"),
            resources.GetString("outputHardwareCbo.Items5")});
            resources.ApplyResources(outputHardwareCbo, "outputHardwareCbo");
            outputHardwareCbo.Name = "outputHardwareCbo";
            outputHardwareCbo.SelectedIndexChanged += new EventHandler(ChangeNotification);
            //--------------------------------------------------------------------------------
            // $this
            //--------------------------------------------------------------------------------
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(controlGB);
            Name = "AnalogueOutputHardwareConfigControl";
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
