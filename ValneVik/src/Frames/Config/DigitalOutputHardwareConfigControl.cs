using System;
using System.Windows.Forms;
using System.Globalization;
using System.ComponentModel;
using System.Collections.Generic;
using ValneVik.Frames;
using Evnevio.EvviFen;

namespace ValneVik.Frames.Config
{
    public partial class DigitalOutputHardwareConfigControl : UserControl
    {
        public DigitalOutputHardwareConfigControl()
        {
            InitializeComponent();
            // Runs before any host can subscribe, so no ChangeControlEvent is raised here.
            this.outputHardwareCbo.SelectedIndex = 1;
        }

        #region Events

        public delegate void ChangeControlEventHandler(object sender, EventArgs e);

        public event ChangeControlEventHandler ChangeControlEvent;
        /// <summary>
        /// Raises the ChangeControlEvent.
        /// </summary>
        protected void OnChangeControlEvent(object sender, EventArgs e)
        {
            if (ChangeControlEvent != null)
            {
                // Handlers always receive this control and null arguments, whatever the original
                // sender was.
                ChangeControlEvent(this, null);
            }
        }

        #endregion

        #region Members

        /// <summary>
        /// Sets the names of the output hardware types
        /// </summary>
        internal string[] Items
        {
            set
            {
                // Clearing also drops the current selection.
                this.outputHardwareCbo.Items.Clear();
                this.outputHardwareCbo.Items.AddRange(value);
            }
        }

        #endregion

        #region IControl Members

        /// <summary>
        /// Handles language changed events
        /// </summary>
        public void SetLanguage(CultureInfo cultureInfo)
        {
            this.SuspendLayout();
            Helpers.ApplyCulture(this, cultureInfo);
            this.ResumeLayout();
        }

        [Localizable(true)]
        public string ComponentName
        {
            get { return this.controlGB.Text; }
            set { this.controlGB.Text = value; }
        }
        #endregion

        #region GUI Handlers

        /// <summary>
        /// Handles notification for changes requiring sender configuration updates.
        /// </summary>
        private void ChangeNotification(object sender, EventArgs e)
        {
            this.OnChangeControlEvent(sender, e);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Checks to see if user input has caused a difference between the UI and
        /// the DigitalHardware parameter object.  
        /// </summary>
        /// <returns>
        /// If the UI does not match the input parameter, true
        /// is returned.  Otherwise, it returns false.
        /// </returns>
        internal bool HasChanges(Evnevio.EvviFen.DigitalHardware hardware)
        {
            bool isChanged = false;
            // Works on a scratch object so the caller's hardware is only read. Only HardwareType
            // is compared.
            Evnevio.EvviFen.DigitalHardware tempHardware = new Evnevio.EvviFen.DigitalHardware();
            this.GetParameters(tempHardware);
            if (!(hardware.HardwareType.Equals(tempHardware.HardwareType)))
            {
                isChanged = true;
            }

            return isChanged;
        }

        /// <summary>
        /// Updates the UI of the custom HardwareType control based on the HardwareType object
        /// </summary>
        internal void UpdateParameters(Evnevio.EvviFen.DigitalHardware hardware)
        {
            this.SuspendLayout();

            // These indices must follow the item order that GetParameters reads back. Triac110 is
            // 1, Triac230 is 2, and any other type is 0.
            switch (hardware.HardwareType)
            {
                case (Evnevio.EvviFen.DigitalHardwareType.Relay110V):
                    // Changing SelectedIndex raises SelectedIndexChanged, so loading values also
                    // fires ChangeControlEvent when the index actually moves.
                    this.outputHardwareCbo.SelectedIndex = 1;
                    break;

                case (Evnevio.EvviFen.DigitalHardwareType.Relay230V):
                    this.outputHardwareCbo.SelectedIndex = 2;
                    break;

                default:
                    this.outputHardwareCbo.SelectedIndex = 0;
                    break;
            }
            this.ResumeLayout();
        }

        /// <summary>
        /// Updates the Hardware parameter object based on the user input in the UI
        /// </summary>
        internal void GetParameters(Evnevio.EvviFen.DigitalHardware hardware)
        {
            // Needs a selected item, because SelectedItem is null when nothing is selected, and
            // setting Items leaves nothing selected. The type is read from the displayed text, so
            // any names set through Items must contain "110" or "230". "110" is tested first, so a
            // name containing both digits maps to Triac110.
            string hardwareType = this.outputHardwareCbo.SelectedItem.ToString();

            if (hardwareType.Contains("110"))
            {
                hardware.HardwareType = Evnevio.EvviFen.DigitalHardwareType.Relay110V;
            }
            else if (hardwareType.Contains("230"))
            {
                hardware.HardwareType = Evnevio.EvviFen.DigitalHardwareType.Relay230V;
            }
            else
            {
                hardware.HardwareType = Evnevio.EvviFen.DigitalHardwareType.NoHardware;
            }
        }

        #endregion
    }
}
