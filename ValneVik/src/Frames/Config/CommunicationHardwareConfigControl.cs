/*
 * Edits which communication channel the hardware uses through a drop-down whose item texts name
 * CommChannelType values. UpdateParameters selects the item whose text equals the enum name.
 * GetParameters reads the selected text back by substring search, and HasChanges compares the
 * stored channel type with that result. The Items setter lets a caller replace the resource-loaded
 * choices, and selection changes are forwarded as ChangeControlEvent.
 */
namespace ValneVik.Frames.Config
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Evnevio.EvviFen;

    public class CommunicationHardwareConfigControl : UserControl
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

        public CommunicationHardwareConfigControl()
        {
            InitializeComponent();
            // Starts on the first item; no subscriber can exist yet, so the resulting
            // SelectedIndexChanged reaches nobody.
            outputHardwareCbo.SelectedIndex = 0;
        }

        internal string[] Items
        {
            set
            {
                // Clearing the list also clears the selection, so an item must be selected again
                // before GetParameters is called.
                outputHardwareCbo.Items.Clear();
                outputHardwareCbo.Items.AddRange(value);
            }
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

        internal bool HasChanges(CommChannel hardware)
        {
            bool changed = false;
            CommChannel updatedHardware = new CommChannel();
            GetParameters(updatedHardware);
            // Only the channel type is compared, using the same text-to-enum mapping as
            // GetParameters.
            if (!(hardware.ChannelType.Equals(updatedHardware.ChannelType)))
            {
                changed = true;
            }

            return changed;
        }

        internal void UpdateParameters(CommChannel hardware)
        {
            SuspendLayout();

            switch (hardware.ChannelType)
            {
                case CommChannelType.USB:
                    // A match needs an item whose text is exactly the enum name, e.g. "USB"; the
                    // USB, RS485 and Ethernet cases all work the same way.
                    outputHardwareCbo.SelectedItem = hardware.ChannelType.ToString();
                    break;
                case CommChannelType.RS485:
                    outputHardwareCbo.SelectedItem = hardware.ChannelType.ToString();
                    break;
                case CommChannelType.Ethernet:
                    outputHardwareCbo.SelectedItem = hardware.ChannelType.ToString();
                    break;
                // NoHardware and any value not listed above fall back to the first item.
                case CommChannelType.NoHardware:
                default:
                    outputHardwareCbo.SelectedIndex = 0;
                    break;
            }

            ResumeLayout();
        }

        internal void GetParameters(CommChannel hardware)
        {
            // A current selection is required, since SelectedItem is dereferenced directly.
            string item = outputHardwareCbo.SelectedItem.ToString();
            // The checks run in the order USB, RS485, Ethernet, so text containing two names maps
            // to the earlier one; e.g. "Ethernet" passes only the third test, and text with no
            // name becomes NoHardware.
            if (item.Contains("USB"))
            {
                hardware.ChannelType = CommChannelType.USB;
            }
            else if (item.Contains("RS485"))
            {
                hardware.ChannelType = CommChannelType.RS485;
            }
            else if (item.Contains("Ethernet"))
            {
                hardware.ChannelType = CommChannelType.Ethernet;
            }
            else
            {
                hardware.ChannelType = CommChannelType.NoHardware;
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CommunicationHardwareConfigControl));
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
            resources.GetString("outputHardwareCbo.Items3")});
            resources.ApplyResources(outputHardwareCbo, "outputHardwareCbo");
            outputHardwareCbo.Name = "outputHardwareCbo";
            outputHardwareCbo.SelectedIndexChanged += new EventHandler(ChangeNotification);
            //--------------------------------------------------------------------------------
            // $this
            //--------------------------------------------------------------------------------
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(controlGB);
            Name = "CommunicationHardwareConfigControl";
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
