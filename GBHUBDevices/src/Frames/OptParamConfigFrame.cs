/*
 * Moves a gateway's optional parameters between a ConfigurationParams and the page's controls, in
 * both directions. LoadConfig always clears first and then fills only the values the gateway
 * carries. SaveConfig checks every text field before it writes anything, so a rejected value
 * leaves the configuration unchanged. Throughout, "not set" is null: empty text, combo index 0 and
 * an indeterminate check box. Combo entries after index 0 map to enum values shifted by one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using JalnoDor;
using GBHUBDevices.Common;
using GBHUBDevices.ConfigurationData;
using GBHUBDevices.GatewayContracts;

namespace GBHUBDevices.Frames
{
    /// <summary>
    /// Optional parameters page of a gateway (saved for the SKYLINE 53X/03X and 54X/04X only): HAN channels,
    /// transmit power and key change periods, RF mode, heartbeat, LEDs and last gasp. An empty field, a blank
    /// choice or a grey check box is left out of the message. Its Save button saves the whole configuration.
    /// </summary>
    public partial class OptParamConfigFrame : BaseConfigFrame, IGbsmGatewayConfigFrame
    {
        /// <summary>
        /// Used only by the Save button, which hands the whole save to the main frame.
        /// </summary>
        private MainFrame _mainFrame;

        public OptParamConfigFrame(MainFrame mainFrame)
        {
            _mainFrame = mainFrame;
            InitializeComponent();
            // The power items must exist before Clear runs, since Clear selects index 0.
            cmbxHanTxPower.Items.AddRange(GlobalValues.HanTxPowerLevelList.ToArray());
            Clear();
        }

        /// <summary>
        /// Resets every control to its "not set" state; LoadConfig relies on this so that fields
        /// absent from one gateway don't keep values shown for another.
        /// </summary>
        public void Clear()
        {
            txtHanChannels.Text = string.Empty;
            // Entry 0 (AUS) sends no power level; entry 1 (UK) sends GlobalData.HanTxPowerLevelUK.
            cmbxHanTxPower.SelectedIndex = 0;
            txtHanNwKeyPeriod.Text = string.Empty;
            txtHanDevKeyPeriod.Text = string.Empty;
            cmbxRfMode.SelectedIndex = 0;
            // Indeterminate becomes null in SaveConfig, so the flag is left out.
            chkHeartBeat.CheckState = CheckState.Indeterminate;
            cmbxRecurType.SelectedIndex = 0;
            txtHeartBeatInterval.Text = string.Empty;
            txtHeartBeatStart.Text = string.Empty;
            chkLedConfig.Checked = false;
            chkPowerLed.Checked = false;
            chkWanLed.Checked = false;
            chkHanLed.Checked = false;
            chkLastGasp.CheckState = CheckState.Indeterminate;
            txtLastGaspPersistence.Text = string.Empty;
        }

        public void LoadConfig(ConfigurationParams config)
        {
            // Clearing first means any field the gateway lacks shows as not set.
            Clear();
            GatewayConfiguration gateway = config.aGatewayConfiguration;
            if (gateway == null)
            {
                // A configuration with no gateway section leaves the page cleared.
                return;
            }
            // Channels are joined with commas, for example {11, 15} gives "11,15", which
            // SaveConfig splits back apart.
            txtHanChannels.Text = gateway.HanChannels != null ? string.Join(",", gateway.HanChannels) : string.Empty;
            if (gateway.HanTxPowerLevel == (sbyte)GlobalData.HanTxPowerLevelUK)
            {
                cmbxHanTxPower.SelectedIndex = 1;
            }
            else if (gateway.HanTxPowerLevel != null)
            {
                // A level the list does not name: no entry selected, and saving keeps it.
                cmbxHanTxPower.SelectedIndex = -1;
            }
            txtHanNwKeyPeriod.Text = gateway.HanNetworkKeyChangePeriod.HasValue ? gateway.HanNetworkKeyChangePeriod.Value.ToString() : string.Empty;
            txtHanDevKeyPeriod.Text = gateway.HanDeviceKeyChangePeriod.HasValue ? gateway.HanDeviceKeyChangePeriod.Value.ToString() : string.Empty;
            // Index 0 is the blank entry, so enum value n sits at index n+1; RfMode 0 shows as
            // index 1, and SaveConfig subtracts the one again.
            cmbxRfMode.SelectedIndex = gateway.RfMode.HasValue ? (int)gateway.RfMode.Value + 1 : 0;
            chkHeartBeat.CheckState = ToCheckState(gateway.IsHeartBeatEnabled);
            if (gateway.HeartBeatRecurrence != null)
            {
                cmbxRecurType.SelectedIndex = (int)gateway.HeartBeatRecurrence.RecurType + 1;
                txtHeartBeatInterval.Text = gateway.HeartBeatRecurrence.Interval.ToString();
                txtHeartBeatStart.Text = gateway.HeartBeatRecurrence.StartTime.ToString();
            }
            if (gateway.LedConfig != null)
            {
                // Ticking this raises CheckedChanged, which enables the three LED boxes.
                chkLedConfig.Checked = true;
                chkPowerLed.Checked = gateway.LedConfig.PowerLed;
                chkWanLed.Checked = gateway.LedConfig.WanLed;
                chkHanLed.Checked = gateway.LedConfig.HanLed;
            }
            chkLastGasp.CheckState = ToCheckState(gateway.IsLastGaspEnabled);
            txtLastGaspPersistence.Text = gateway.LastGaspPersistenceTime.HasValue ? gateway.LastGaspPersistenceTime.Value.ToString() : string.Empty;
        }

        public bool SaveConfig(ConfigurationParams config)
        {
            List<sbyte> channels = new List<sbyte>();
            // Splitting on commas and spaces and dropping empty entries turns "11, 15" into "11"
            // and "15"; text made only of separators yields no channels.
            foreach (string channel in txtHanChannels.Text.Split(new char[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                sbyte number;
                // sbyte only holds -128 to 127, so a channel such as "200" is rejected here.
                if (!sbyte.TryParse(channel, out number))
                {
                    // Stops at the first bad field, names it by its label, and returns
                    // InvalidValue's result.
                    return CommonFunctions.InvalidValue(lblHanChannels.Text);
                }
                channels.Add(number);
            }
            int? networkKeyPeriod, deviceKeyPeriod;
            // Each optional field is read into a nullable, and a false result ends the save before
            // the configuration is touched.
            if (!CommonFunctions.ReadOptional(txtHanNwKeyPeriod, out networkKeyPeriod))
            {
                return CommonFunctions.InvalidValue(lblHanNwKeyPeriod.Text);
            }
            if (!CommonFunctions.ReadOptional(txtHanDevKeyPeriod, out deviceKeyPeriod))
            {
                return CommonFunctions.InvalidValue(lblHanDevKeyPeriod.Text);
            }
            short? interval, persistence;
            int? startTime;
            if (!CommonFunctions.ReadOptional(txtHeartBeatInterval, out interval))
            {
                return CommonFunctions.InvalidValue(lblHeartBeatInterval.Text);
            }
            if (!CommonFunctions.ReadOptional(txtHeartBeatStart, out startTime))
            {
                return CommonFunctions.InvalidValue(lblHeartBeatStart.Text);
            }
            // A recurrence carries all three values.
            if (cmbxRecurType.SelectedIndex > 0 && (interval == null || startTime == null))
            {
                // Without this check, building the recurrence below would call .Value on a null
                // interval or start time and throw.
                return CommonFunctions.InvalidValue(grpbxHeartBeat.Text + ": a recurrence needs its interval and start time");
            }
            if (!CommonFunctions.ReadOptional(txtLastGaspPersistence, out persistence))
            {
                return CommonFunctions.InvalidValue(lblLastGaspPersistence.Text);
            }

            // Reached only after every field has parsed, so the gateway section is created or
            // changed only by a save that succeeds.
            if (config.aGatewayConfiguration == null)
            {
                config.aGatewayConfiguration = new GatewayConfiguration();
            }
            GatewayConfiguration gateway = config.aGatewayConfiguration;
            // An empty list is stored as null, so the channels are left out.
            gateway.HanChannels = channels.Count > 0 ? channels : null;
            // Index -1 means LoadConfig found a level the list doesn't name; skipping the
            // assignment keeps that level, while index 0 clears it.
            if (cmbxHanTxPower.SelectedIndex >= 0)
            {
                gateway.HanTxPowerLevel = cmbxHanTxPower.SelectedIndex == 1 ? (sbyte?)GlobalData.HanTxPowerLevelUK : null;
            }
            gateway.HanNetworkKeyChangePeriod = networkKeyPeriod;
            gateway.HanDeviceKeyChangePeriod = deviceKeyPeriod;
            // This reverses LoadConfig's offset: index 2 gives (RfMode)1, and index 0 gives null.
            gateway.RfMode = cmbxRfMode.SelectedIndex > 0 ? (RfMode?)(cmbxRfMode.SelectedIndex - 1) : null;
            gateway.IsHeartBeatEnabled = FromCheckState(chkHeartBeat.CheckState);
            gateway.HeartBeatRecurrence = cmbxRecurType.SelectedIndex > 0
                ? new ScheduleRecurrence { RecurType = (ScheduleRecurType)(cmbxRecurType.SelectedIndex - 1), Interval = interval.Value, StartTime = startTime.Value }
                : null;
            // When the LED section is unticked, it is dropped whatever the three LED boxes show.
            gateway.LedConfig = chkLedConfig.Checked
                ? new LedConfig { PowerLed = chkPowerLed.Checked, WanLed = chkWanLed.Checked, HanLed = chkHanLed.Checked }
                : null;
            gateway.IsLastGaspEnabled = FromCheckState(chkLastGasp.CheckState);
            gateway.LastGaspPersistenceTime = persistence;
            return true;
        }

        private static CheckState ToCheckState(bool? value)
        {
            // null maps to Indeterminate, true to Checked and false to Unchecked; FromCheckState
            // reverses this.
            return value.HasValue ? (value.Value ? CheckState.Checked : CheckState.Unchecked) : CheckState.Indeterminate;
        }

        private static bool? FromCheckState(CheckState state)
        {
            return state == CheckState.Indeterminate ? null : state == CheckState.Checked;
        }

        private void chkLedConfig_CheckedChanged(object sender, EventArgs e)
        {
            // The LED boxes can be changed only while the LED section is included, which matches
            // SaveConfig ignoring them otherwise.
            chkPowerLed.Enabled = chkLedConfig.Checked;
            chkWanLed.Enabled = chkLedConfig.Checked;
            chkHanLed.Enabled = chkLedConfig.Checked;
        }

        #region Button Navigation Events

        private void previousBtn_Click(object sender, EventArgs e)
        {
            // Going back is handed to CommonFunctions along with this page's treeNode.
            CommonFunctions.PreviousBtn_Click(sender, e, treeNode);
        }

        /// <summary>
        /// The last page: its button is labelled Save and saves the whole configuration to a file.
        /// </summary>
        private void nextBtn_Click(object sender, EventArgs e)
        {
            // Passes the click's sender and arguments straight to the main frame.
            _mainFrame.SaveAllConfig(sender, e);
        }

        #endregion
    }
}
