/*
 * Copies a gateway's network settings between a ConfigurationParams object and this page's
 * controls. LoadConfig resets every control and then fills in whatever the gateway configuration
 * holds. SaveConfig checks the minimum RSSI and the blackout mask first, and only then writes into
 * the configuration. Blank text, an empty operator list and the blank registration entry are all
 * stored as null. The Previous and Next buttons pass treeNode to shared CommonFunctions handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JalnoDor;
using Spark.Extensions;
using GBHUBDevices.Common;
using GBHUBDevices.ConfigurationData;
using GBHUBDevices.GatewayContracts;

namespace GBHUBDevices.Frames
{
    /// <summary>
    /// Network page of a gateway: mobile network access (APN, user name, password), registration mode, preferred
    /// operators, minimum signal strength, blackout periods, and whether the configuration is locked. An empty
    /// field is left out of the message.
    /// </summary>
    public partial class NwConfigFrame : BaseConfigFrame, IGbsmGatewayConfigFrame
    {
        public NwConfigFrame()
        {
            InitializeComponent();
            Clear();
        }

        public void Clear()
        {
            txtApn.Text = string.Empty;
            txtUserName.Text = string.Empty;
            txtPassword.Text = string.Empty;
            // Entry 0 is blank: no registration mode set.
            cmbxRegMode.SelectedIndex = 0;
            txtMinRssi.Text = string.Empty;
            txtBlackOutMask.Text = string.Empty;
            txtOperatorList.Text = string.Empty;
            chkLockConfig.Checked = false;
        }

        public void LoadConfig(ConfigurationParams config)
        {
            // Clearing first means a field the gateway lacks shows blank instead of keeping the
            // value from the previous load. LockConfig is set before the null check, so it loads
            // even when there is no gateway configuration.
            Clear();
            chkLockConfig.Checked = config.LockConfig;
            GatewayConfiguration gateway = config.aGatewayConfiguration;
            if (gateway == null)
            {
                return;
            }
            txtApn.Text = gateway.NetworkApn ?? string.Empty;
            txtUserName.Text = gateway.NetworkUserName ?? string.Empty;
            txtPassword.Text = gateway.NetworkPassword ?? string.Empty;
            // Combo entries are shifted by one past the blank entry. For example, RegistrationMode
            // value 0 maps to index 1, and null maps to index 0.
            cmbxRegMode.SelectedIndex = gateway.NetworkRegMode.HasValue ? (int)gateway.NetworkRegMode.Value + 1 : 0;
            txtMinRssi.Text = gateway.NetworkMinRssi.HasValue ? gateway.NetworkMinRssi.Value.ToString() : string.Empty;
            // The mask is shown as hex text, which SaveConfig parses back into bytes.
            txtBlackOutMask.Text = gateway.BlackOutPeriodBitMask != null ? BufferUtils.ToHex(gateway.BlackOutPeriodBitMask) : string.Empty;
            txtOperatorList.Lines = gateway.NetworkOperatorList != null ? gateway.NetworkOperatorList.ToArray() : new string[0];
        }

        public bool SaveConfig(ConfigurationParams config)
        {
            sbyte? minRssi;
            if (!CommonFunctions.ReadOptional(txtMinRssi, out minRssi))
            {
                return CommonFunctions.InvalidValue(lblMinRssi.Text);
            }
            byte[] blackOutMask = null;
            // A blank mask leaves blackOutMask null, so the mask is stored as absent.
            string mask = txtBlackOutMask.Text.Trim();
            if (mask.Length > 0)
            {
                // Two hex digits per byte.
                if (mask.Length % 2 != 0)
                {
                    return CommonFunctions.InvalidValue(lblBlackOutMask.Text);
                }
                // An invalid hex digit surfaces as a FormatException and is reported using the
                // label text, the same way as an odd length.
                try
                {
                    blackOutMask = BufferUtils.HexToByteArray(mask);
                }
                catch (FormatException)
                {
                    return CommonFunctions.InvalidValue(lblBlackOutMask.Text);
                }
            }

            // Both checks above finish before anything is written, so a rejected save leaves
            // config unchanged.
            if (config.aGatewayConfiguration == null)
            {
                config.aGatewayConfiguration = new GatewayConfiguration();
            }
            GatewayConfiguration gateway = config.aGatewayConfiguration;
            gateway.NetworkApn = CommonFunctions.TextOrNull(txtApn);
            gateway.NetworkUserName = CommonFunctions.TextOrNull(txtUserName);
            gateway.NetworkPassword = CommonFunctions.TextOrNull(txtPassword);
            // Reverses the load shift. For example, index 3 stores RegistrationMode 2, and index 0
            // stores null.
            gateway.NetworkRegMode = cmbxRegMode.SelectedIndex > 0 ? (RegistrationMode?)(cmbxRegMode.SelectedIndex - 1) : null;
            // Trims each line and drops blank ones. For example, the lines " A ", "" and "B"
            // become ["A", "B"].
            List<string> operators = txtOperatorList.Lines.Select(line => line.Trim()).Where(line => line.Length > 0).ToList();
            gateway.NetworkOperatorList = operators.Count > 0 ? operators : null;
            gateway.NetworkMinRssi = minRssi;
            gateway.BlackOutPeriodBitMask = blackOutMask;
            config.LockConfig = chkLockConfig.Checked;
            return true;
        }

        #region Button Navigation Events

        private void previousBtn_Click(object sender, EventArgs e)
        {
            CommonFunctions.PreviousBtn_Click(sender, e, treeNode);
        }

        private void nextBtn_Click(object sender, EventArgs e)
        {
            // Unlike Previous, this also passes the frame itself to the shared handler.
            CommonFunctions.NextBtn_Click(sender, e, treeNode, this);
        }

        #endregion
    }
}
