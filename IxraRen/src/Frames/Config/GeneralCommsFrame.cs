/*
 * Runs the general communications settings page of a meter configuration frame: baud rates,
 * protocols and bus addresses for channels A, B and C, the TCP and Ethernet channels, hardware
 * security and SNTP time sync. On Load, SetUpGUI chooses a layout from the meter type and variant,
 * SetUpData binds the combos to the lists in FObjGCommsData, and SetUpValues selects the stored
 * values. Event handlers write edits back into FObjGCommsData; most combos share one handler that
 * is routed by each control's Tag. Apply and Read run the controller's set or get call on a worker
 * thread through BeginInvoke and show a modal status form. Callbacks then finish the call and
 * marshal status updates back with Invoke. The license result read in the constructor decides
 * whether the Disable protocol choice is offered and whether hardware security can be unlocked.
 */
namespace IxraRen.Frames.Config {
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Resources;
	using System.Windows.Forms;
    using VelriNex;
    using IxraRen.Forms;
    using IxraRen.ResourceFile;
    using PririNo;
    using System.Globalization;
    using System.Collections.Generic;
    using System.Linq;
    using ESL.Hawk;
    using Spark.Extensions;
    using ZalviLin;

    public partial class GeneralCommsFrame : JalnoDor.BaseConfigFrame {
        #region CLASS_SCOPE_VARIABLE_DECLARATION
        /// <summary>
        /// The meter whose controller holds FObjConfigurationData. Every handler reads its values
        /// from, and writes its edits to,
        /// _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.
        /// </summary>
        PanelMeter _panelMeter;
        PanelMeterFrame _panelMeterFrame;
        /// <summary>
        /// Kept in fields because each callback must call EndInvoke on the same delegate instance
        /// that started the write or read. Reassigning one before its callback runs would break
        /// that pairing.
        /// </summary>
        ConfigurationDelegate _SetConfigurationDelegate;
        ConfigurationDelegate _GetConfigurationDelegate;
        /// <summary>
        /// Takes the TAR section code and returns the controller's status code, which the callbacks
        /// compare with StatusCode.OK.
        /// </summary>
        delegate int ConfigurationDelegate(int ASectionNo);
        /// <summary>
        /// Parameterless delegate used only to marshal SetUpValues onto the UI thread after a
        /// successful read.
        /// </summary>
        delegate void UpdateHandler();
        /// <summary>
        /// Points at SetUpProgress, SetSuccessStatus or SetFailureStatus. The int is the operation
        /// code passed on to the OperationTypeDescription lookups.
        /// </summary>
        delegate void UpdateProgressForm(int OpnCode);
        /// <summary>
        /// Shared by the UI thread and the callbacks. It is reassigned just before each Invoke, so
        /// it always names the status step about to run.
        /// </summary>
        UpdateProgressForm UpdateProgressFormDelegate;
        /// <summary>
        /// The status dialog in use. SetUpGUI, SetUpProgress and CommsBusyState each replace it,
        /// and SetSuccessStatus and SetFailureStatus update whichever instance is current, so a
        /// callback reaches the dialog that SetUpProgress opened.
        /// </summary>
        ConnectionStatusForm frmStatus = null;
        internal const string ProdName = "MCubed";
        /// <summary>
        /// Built during field initialization, before the constructor body sets its method
        /// properties and runs the license check.
        /// </summary>
        DesktopAgent _desktopAgent = new DesktopAgent(Products.MCubedV8, ProdName, Modes.Full, "");
        /// <summary>
        /// Stays null when BaseProductCode is 12, so each Features lookup in this class sits behind
        /// a product-code test.
        /// </summary>
        LicenseInfo _licenseInfo;
        /// <summary>
        /// Status of the last operation. SetFailureStatus turns it into the status message, so it
        /// must be set before that method runs. It stays -1 until a callback or one of the Apply
        /// checks sets it.
        /// </summary>
        int FStatusCode = -1;
        /// <summary>
        /// Lower bound for both channel spinners in every comms mode. Together with the 255 below
        /// it, it gives the 0 to 255 range used for the LOV, Enable and Disable modes.
        /// </summary>
        private int BUSADDRESMINVALUE = 0;
        private int BUSADDRESDISABLEVALUE = 255;
        /// <summary>
        /// Set by SetUpGUI from the license and read by SetUpData, SetUpValues and
        /// ShowAvailableCommsModule. It stays false for the default layout and for product code 12,
        /// so those paths fill the full protocol lists.
        /// </summary>
        private bool IsRemoveDisableValue = false;
        /// <summary>
        /// Created in SetUpGUI during Load. Any method that looks up strings through it must not
        /// run before Load.
        /// </summary>
        private ResourceManager resource;
        #endregion

        #region FORM_CONTRUCTORS_METHODS
        /// <summary>
        /// The license check runs before InitializeComponent, so its outcome is known before any
        /// control exists. The frame keeps both the frame object and its PanelMeter.
        /// </summary>
        public GeneralCommsFrame(PanelMeterFrame panelMeterFrame) {
            // The key file is the only license method offered, and it is also the default.
            _desktopAgent.DefaultMethod = Method.KeyFile;
            _desktopAgent.AvailableMethods = Method.KeyFile;
            // Product code 12 skips the license check entirely, leaving _licenseInfo null; every
            // later feature lookup checks the product code first.
            if (JalnoDor.BaseListboxFrame.BaseProductCode != 12)
            {
                if (JalnoDor.BaseListboxFrame.FreeLicenseProductKey)
                {
                    _licenseInfo = _desktopAgent.ExecuteWithoutGUI();
                    // Free license keys run without the license dialog and are always marked
                    // successful.
                    _licenseInfo.Success = true;
                }
                else
                {
                    // The result of Execute is stored as returned, without forcing Success as the
                    // free-key path does.
                    _licenseInfo = _desktopAgent.Execute();
                }
            }
            _panelMeter = panelMeterFrame.PanelMeter;
            _panelMeterFrame = panelMeterFrame;
            InitializeComponent();
            // Alpha 0 makes the Help button's flat border fully transparent.
            this.btnHelp.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);
        } 
        #endregion

        #region FORM_EVENTS
        private void contentPanel_Paint(object sender, PaintEventArgs e) {

        }

        /// <summary>
        /// The order matters: SetUpGUI creates the resource manager and sets panel visibility,
        /// SetUpData fills lists that depend on it, and SetUpValues selects within those lists.
        /// </summary>
        private void GeneralCommsFrame_Load(object sender, EventArgs e) {
            this.SetUpGUI();
            this.SetUpData();
            this.SetUpValues();
            // FIsVisited is set after loading so the values filled above do not count as user
            // edits before this.
            _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FObjSectionInfo.FIsVisited = true;
            // These ProQ changes come after the three setup calls, so they override what SetUpGUI
            // and SetUpValues set. The channel C and B module labels take the RS232 and RS485
            // resource texts, the Ethernet protocol combo and its label are hidden, and the TCP
            // channel label is reused for the time server setting.
            if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)MeterTypes.ProQ)
            {
                txtTimSyncMinutesProQ.Visible = true;
                CmbxBdRtChnA.Enabled = false;
                lblChnCModule.Text = resource .GetString ("RS_RS232");
                lblChnBModule.Text = resource.GetString("RS_RS485");
                cmbxTCPChannel.Visible = false;
                lblEthernetProtocol.Visible = false;
                lblTCPChannel.Text = resource.GetString("TimeServerSetting");
                // The shared UTC combo is hidden on ProQ. The offset is picked in cmbUTCOffsetProQ
                // inside grpbxUTCProQ instead.
                cmbUTCOffset.Visible = false;
                // The SNTP group moves to the top left and is narrowed to 400 pixels. The ProQ UTC
                // group is placed to its right at x 415, just past the group's right edge at 9 +
                // 400 = 409.
                grpbxSNTPConfiguration.Location = new Point(9,27);
                grpbxSNTPConfiguration.Width = 400;
                grpbxUTCProQ.Location = new Point(415,27);
            }
        }
        /// <summary>
        /// VisibleChanged fires both when the page is shown and when it is hidden. The status and
        /// help updates run only on show, while the culture reset at the end runs in both cases.
        /// </summary>
        private void GeneralCommsFrame_VisibleChanged(object sender, EventArgs e) {
            if (this.Visible) {
                // HelpContextID is static on the base frame, so it is set again each time this
                // page becomes visible.
                JalnoDor.BaseListboxFrame.HelpContextID = "109";
                // Showing the page alone marks this section as configured, whether or not anything
                // is edited.
                _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FObjSectionInfo.FIsConfigured = true;
                // -1 is the same value passed at the start of Apply and Read, before any operation
                // result exists. The callbacks later pass the real status code.
                this.UpdateProgressStatusPlugIn(-1);
                // Refreshes the meter status detail from the current configuration data each time
                // the page is shown.
                this.UpdateMeterStatusDetailPlugIn(_panelMeter.FObjController.ReturnMeterStatusDetails(_panelMeter.FObjController.FObjConfigurationData,false,false,""));
                // Help is offered only for the four meter types that use the Ethernet layout.
                // Every other type hides the button.
                switch (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType)
                {
                    case (int)MeterTypes.RA3:
                    case (int)MeterTypes.Feeder:
                    case (int)MeterTypes.Summator:
                    case (int)MeterTypes.ProQ:
                        btnHelp.Visible = true;
                        break;
                    default:
                        btnHelp.Visible = false;
                        break;
                }
            }
            // Re-creates the thread culture from its own name, which discards any changes made to
            // the culture object's settings.
            CultureInfo currentCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(currentCulture.Name);
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            // Opens help using the HelpContextID set when the page became visible.
            this.ShowHelpUsingContextIDPlugIn();
        }

        private void nmUpDwnChnCBusAddr_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The controller's result becomes Handled, so a true return drops the key before it
            // reaches the spinner.
            e.Handled = _panelMeter.FObjController.AllowIntegers(sender, e);
        }

        private void nmUpDwnChnBBusAddr_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled=_panelMeter.FObjController.AllowIntegers(sender, e);
        }

        /// <summary>
        /// Binds the security level list so the combo displays FParameterName and SelectedValue
        /// yields FParameterCode. The bound items are Cfg_Parameters objects, which the selection
        /// handler casts back.
        /// </summary>
        private void FillHWSecurityAccessLevelDetail()
        {
            cmbxHWSecurityLevels.Items.Clear();
            cmbxHWSecurityLevels.DataSource = _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FObjHWSecuritylevelsList;
            cmbxHWSecurityLevels.DisplayMember = "FParameterName";
            cmbxHWSecurityLevels.ValueMember = "FParameterCode";
        }

        /// <summary>
        /// The measuring option and the calibration LED option exclude each other: checking one
        /// disables and clears the other.
        /// </summary>
        private void chkBxHWPermitMeasuringOpt_CheckedChanged(object sender, EventArgs e)
        {
            chkBxPermitCallibLEDOpt.Enabled = !chkBxHWPermitMeasuringOpt.Checked;

            
            if (!chkBxPermitCallibLEDOpt.Enabled)
            {
                // Clearing the box raises the calibration LED handler, which stores false in
                // FHWPermitMeasuringCallibLEDConfig and sets the measuring option's Enabled from
                // the new state.
                chkBxPermitCallibLEDOpt.Checked = false;
            }
             // The model follows the check state on every change, including the programmatic ones
             // made in SetUpData and SetUpValues.
             _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FHWPermitMeasuringConfg = chkBxHWPermitMeasuringOpt.Checked;
        }

        private void cmbxHWSecurityLevels_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // The cast works because the combo is bound to FObjHWSecuritylevelsList. Only user
            // commits reach here, since setting SelectedIndex in code does not raise
            // SelectionChangeCommitted.
            _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FHWSecurityLevelSelected = ((ConfigurationData.Cfg_Parameters)cmbxHWSecurityLevels.SelectedItem).FParameterCode;
        }

        /// <summary>
        /// Channel is compared with the field names "FProtocolChnB" and "FProtocolChnC"; any other
        /// string changes nothing. Only the address label and spinner are touched, not the baud or
        /// protocol controls.
        /// </summary>
        private void ShowHideAddressDetail(bool AFlag,string Channel)
        {
            if (Channel == "FProtocolChnB")
            {
                lblChnBBusAddr.Visible=AFlag;
                nmUpDwnChnBBusAddr.Visible = AFlag;
            }
            else if(Channel == "FProtocolChnC")
            {
                lblChnCBusAddr.Visible = AFlag;
                nmUpDwnChnCBusAddr.Visible  = AFlag;
            }
        }

        /// <summary>
        /// 1 is channel B and 2 is channel C; other numbers change nothing. Unlike
        /// ShowHideAddressDetail, this toggles the whole row: baud, protocol and address controls
        /// with their labels.
        /// </summary>
        private void ShowHideCommsDetail(int AChannelNo, bool AFlag)
        {
            switch (AChannelNo)
            {
                case 1:
                    lblChnBBaudRate.Visible = AFlag;
                    lblChnBBusAddr.Visible = AFlag;
                    lblChnBProtocol.Visible = AFlag;
                    CmbxBdRtChnB.Visible = AFlag;
                    CmbxProtChnB.Visible = AFlag;
                    nmUpDwnChnBBusAddr.Visible = AFlag;
                    break;
                case 2:
                     lblChnCBaudRate.Visible = AFlag;
                    lblChnCBusAddr.Visible = AFlag;
                    lblChnCProtocol.Visible = AFlag;
                    CmbxBdRtChnC.Visible = AFlag;
                    CmbxProtChnC.Visible = AFlag;
                    nmUpDwnChnCBusAddr.Visible = AFlag;
                    break;
            }
        }

		/// <summary>
		/// Mirror of the measuring option handler. Checking the calibration LED option disables and
		/// clears the measuring option, and the check state is written to
		/// FHWPermitMeasuringCallibLEDConfig.
		/// </summary>
		private void chkBxPermitCallibLEDOpt_CheckedChanged(object sender, EventArgs e)
		{
			chkBxHWPermitMeasuringOpt.Enabled = !chkBxPermitCallibLEDOpt.Checked;
			if (!chkBxHWPermitMeasuringOpt.Enabled)
			{
				// Setting Checked to false raises the measuring option's own handler, which writes
				// false to FHWPermitMeasuringConfg and re-enables this box.
				chkBxHWPermitMeasuringOpt.Checked=false;
			}
			_panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FHWPermitMeasuringCallibLEDConfig = chkBxPermitCallibLEDOpt.Checked;
		}

        private void EnableDisableMeasuringLockOption() {
            // Only disables the measuring option. Its check state and the model are left
            // unchanged.
            chkBxHWPermitMeasuringOpt.Enabled = false;
        }

        /// <summary>
        /// AFlag true locks channel B to Modbus Mode at 19200 baud and shows its module as code 5;
        /// false restores the normal layout.
        /// </summary>
        private void EnableDisableCommsDetailForFeederMeter(bool AFlag)
        {
            // Throws if CmbxProtChnB has no selection, because SelectedItem is null.
            if (AFlag && !CmbxProtChnB.SelectedItem.ToString().Equals("Modbus Mode"))
            {
                // Changing SelectedIndex in code does not raise SelectionChangeCommitted, so the
                // handler is called directly to update the model.
                CmbxProtChnB.SelectedIndex = CmbxProtChnB.Items.IndexOf("Modbus Mode");
                CmbxBdRtChnA_SelectionChangeCommitted(CmbxProtChnB, null);
            }
            // With AFlag the label shows module code 5, whatever module the meter reports. A
            // stored FCommModuleChnB of 5 also makes the last branch below leave the baud and
            // address controls untouched.
            lblChnBModule.Text = ConfigurationUtility.GetGCommsModuleNameByCode(1, AFlag ? 5 : _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FCommModuleChnB);
            lblChnBBaudRate.Enabled = !AFlag;
            lblChnBProtocol.Visible = !AFlag;
            // A DLMS protocol on channel B keeps the baud combo disabled whatever AFlag is.
            // Otherwise the combo is enabled only outside the feeder layout.
            if (CmbxProtChnB.SelectedItem.ToString().Equals(resource.GetString("RS_DLMScheckUpper")))
            {
                CmbxBdRtChnB.Enabled = false;
            }
            else
            {
            CmbxBdRtChnB.Enabled = !AFlag;
            }
            CmbxProtChnB.Visible = !AFlag;
            // Forcing No raises rdbTimeSynYes_CheckedChanged. That handler stores that time sync
            // is off, clears both SNTP addresses and, on non-ProQ meters, resets the UTC offset.
            if (AFlag && grpbxSNTPConfiguration.Visible)
            {
                rdbTimeSyncNo.Checked = true;
            }
            // In the feeder layout with Modbus selected, the address row is hidden and both the
            // model and the combo are set to 19200 baud. If "19200" is not in the list, IndexOf
            // gives -1 and the combo shows no selection.
            if (AFlag && CmbxProtChnB.SelectedItem.ToString().Equals("Modbus Mode"))
            {
                ShowHideAddressDetail(false, "FProtocolChnB");
                _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FBaudRateChnB = "19200";
                CmbxBdRtChnB.SelectedIndex = CmbxBdRtChnB.Items.IndexOf(_panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FBaudRateChnB);
            }
            else
            {
                // The single | evaluates all three tests. DLMS, a hidden channel B panel or a
                // Disable protocol each lock the baud combo and the address spinner and hide the
                // address row.
                if (_panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FProtocolChnB.ToUpper() == resource.GetString("RS_DLMScheckUpper") | !pnlChannelB.Visible | _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FProtocolChnB.ToUpper() == resource.GetString("RS_DisableUpperCase"))
                {
                    CmbxBdRtChnB.Enabled = false;
                    nmUpDwnChnBBusAddr.Enabled = false;
                    ShowHideAddressDetail(false, "FProtocolChnB");
                }
                else if (_panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FCommModuleChnB != 5)
                {
                    // Reached only when the module code is not 5. With code 5, both branches are
                    // skipped and the baud and address controls keep their current state.
                    CmbxBdRtChnB.Enabled = true;
                    nmUpDwnChnBBusAddr.Enabled = true;
                    ShowHideAddressDetail(true, "FProtocolChnB");
                }
            }
        }

        /// <summary>
        /// The summator always runs channel B as Modbus at 19200 baud with bus address 1, with
        /// every input hidden or disabled.
        /// </summary>
        private void SetCommsDetailForSummatorMeter()
        {
            // The Modbus entry is found by its literal text "Modbus Mode", so the list must hold
            // an item with exactly that text.
            CmbxProtChnB.SelectedIndex = CmbxProtChnB.Items.IndexOf("Modbus Mode");
            // Passing CmbxProtChnB as sender makes the shared handler read that combo's Text and
            // Tag. It then stores channel B's protocol, refills the address limits and applies the
            // default address.
            CmbxBdRtChnA_SelectionChangeCommitted(CmbxProtChnB, null);
            // Module code 6 is shown on the label whatever module the meter reports.
            lblChnBModule.Text = ConfigurationUtility.GetGCommsModuleNameByCode(1, 6);
            lblChnBBaudRate.Enabled = false;
            lblChnBProtocol.Visible = false;
            lblChnBBusAddr.Visible = false;
            CmbxBdRtChnB.Enabled = false;
            CmbxProtChnB.Visible = false;
            // Set before the spinner is hidden; ValueChanged still stores it if it passes
            // validation.
            nmUpDwnChnBBusAddr.Value = 1;
            nmUpDwnChnBBusAddr.Visible = false;
            // As in the feeder layout, the model and the combo are set to 19200 together. The
            // combo change is made in code, so no commit handler rewrites FBaudRateChnB.
            _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FBaudRateChnB = "19200";
            CmbxBdRtChnB.SelectedIndex = CmbxBdRtChnB.Items.IndexOf(_panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FBaudRateChnB);
        }

        /// <summary>
        /// SelectedValue is a zone's BaseUtcOffset, which the handlers convert with Convert.ToInt32
        /// before storing. Selecting the first zone in code does not raise
        /// SelectionChangeCommitted, so FUTCTimeOffset stays untouched until SetUpValues or the
        /// user picks a zone.
        /// </summary>
        private void FillUTCOffset() {
            cmbUTCOffset.DataSource = _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FObjUTCTimeZoneList;
            cmbUTCOffset.DisplayMember = "DisplayName";
            cmbUTCOffset.ValueMember = "BaseUtcOffset";
            cmbUTCOffset.SelectedIndex = 0;
        }

        /// <summary>
        /// The ProQ combo uses the same zone list and members. Its own handler writes the same
        /// FUTCTimeOffset field.
        /// </summary>
        private void FillUTCOffsetProQ()
        {
            cmbUTCOffsetProQ.DataSource = _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FObjUTCTimeZoneList;
            cmbUTCOffsetProQ.DisplayMember = "DisplayName";
            cmbUTCOffsetProQ.ValueMember = "BaseUtcOffset";
            cmbUTCOffsetProQ.SelectedIndex = 0;
        }

        private void IPValidate_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits, control keys and '.' reach the box; '\t' is also a control character.
            if ((!Char.IsDigit(e.KeyChar)) && (!Char.IsControl(e.KeyChar)) && !e.KeyChar.Equals('\t'))
            {
                if (!e.KeyChar.ToString().Equals("."))
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Each keystroke runs the controller validation through ValidateRecords, which also
        /// colours the fading label, so the error message updates while typing.
        /// </summary>
        private void txtSNTPAddress_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // The model is updated only while the text passes validation, so partial addresses
                // typed along the way are not stored.
                if (ValidateSNTPAddress(txtSNTPAddress.Text.Trim()) == 0)
                {
                    _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FSNTPIPAddressPrimary = txtSNTPAddress.Text.Trim();
                }
            }
            catch (Exception err) {
                Logger.Log("GeneralCommsFrame","txtSNTPAddress_TextChanged :" + err.Message);
            }
        }

        /// <summary>
        /// Runs when focus leaves the box. The label keeps the message that ValidateRecords set. If
        /// an exception is thrown, it is logged and Cancel keeps its incoming value.
        /// </summary>
        private void txtSNTPAddress_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                int iValidateSts = ValidateSNTPAddress(txtSNTPAddress.Text.Trim());
                if (iValidateSts == 0)
                {
                    e.Cancel = false;
                }
                else
                {
                    // Cancelling keeps focus in the box until the address is valid.
                    e.Cancel = true;
                }
            }
            catch (Exception err) {
                Logger.Log("GeneralCommsFrame", "txtSNTPAddress_Validating :" + err.Message);
            }
        }

        private void cmbUTCOffset_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (cmbUTCOffset.SelectedIndex >= 0)
            {
                // Convert.ToInt32 turns the zone's BaseUtcOffset into the integer stored in
                // FUTCTimeOffset.
                _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FUTCTimeOffset = Convert.ToInt32(cmbUTCOffset.SelectedValue);
            }
        }

        /// <summary>
        /// Unlike SelectionChangeCommitted, SelectedIndexChanged also fires for changes made in
        /// code, such as those in AddRemoveZeroHourValue and ConvertTimeSyncSecondstoObject.
        /// FSyncInterval therefore follows them, and selecting "00" stores 0.
        /// </summary>
        private void CmbxTimeSyncHour_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CmbxTimeSyncHour.SelectedIndex >= 0)
            {
                _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FSyncInterval = ConvertTimeSyncObjecttoSeconds();
            }
        }

        /// <summary>
        /// Repeats the same seconds computation for selections the user commits.
        /// </summary>
        private void CmbxTimeSyncHour_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (CmbxTimeSyncHour.SelectedIndex >= 0)
            {
                _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FSyncInterval = ConvertTimeSyncObjecttoSeconds();
            }
        }

        /// <summary>
        /// Wired to both radio buttons, so it runs twice on each switch, once for the button losing
        /// the check and once for the button gaining it.
        /// </summary>
        private void rdbTimeSynYes_CheckedChanged(object sender, EventArgs e)
        {
            // The Yes state is stored first, then the SNTP inputs are enabled or disabled to
            // match.
            _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FIsTimeSyncConfigured = rdbTimeSynYes.Checked;
            EnableDisableTimeSyncConfiguration(rdbTimeSynYes.Checked);
            if (rdbTimeSyncNo.Checked)
            {
                // Setting Text raises the TextChanged handlers, which store the empty text only if
                // the controller validation accepts it.
                txtSNTPAddress.Text = string.Empty;
                txtBxSNTPAddressBackup.Text = string.Empty;
                // Finds the time-zone entry whose offset equals the configured default;
                // IndexOf(null) gives -1 if none matches.
                var lUTCTimeZones = _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FObjUTCTimeZoneList.Where(row => row.BaseUtcOffset == _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FUTCOffsetLimit.FDefault).AsEnumerable().FirstOrDefault();
                if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType != (int)MeterTypes.ProQ)
                {
                    // Only non-ProQ meters reset the shared UTC combo here; on ProQ the offset
                    // belongs to chkbxConfigureUTCProQ and its combo. If no zone matches the
                    // default, SelectedIndex is -1, SelectedValue is null and Convert.ToInt32
                    // stores 0.
                    cmbUTCOffset.SelectedIndex = cmbUTCOffset.Items.IndexOf(lUTCTimeZones);
                    _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FUTCTimeOffset = Convert.ToInt32(cmbUTCOffset.SelectedValue);
                }
            }
            // Runs in both states, removing or inserting the "00" hour so the combo matches the
            // new state.
            AddRemoveZeroHourValue();
            if (rdbTimeSynYes.Checked && _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)MeterTypes.ProQ)
            {
                txtTimSyncMinutesProQ.Visible = true;
                txtTimSyncMinutesProQ.Enabled = true;
                // A missing or non-positive interval on ProQ starts at 60 minutes; 3600 seconds is
                // shown as 60.
                if (_panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FSyncInterval.GetValueOrDefault() <= 0)
                {
                    txtTimSyncMinutesProQ.Text = "60";
                }
                else if (_panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FSyncInterval == 3600)
                {
                    // Only an interval of exactly 3600 seconds is written back as minutes: 3600 /
                    // 60 = 60. Any other positive interval leaves the box's current text, which
                    // the next statement converts back into seconds.
                    txtTimSyncMinutesProQ.Text = Convert.ToString(_panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FSyncInterval / 60, CultureInfo.InvariantCulture);
                }
                // Re-reads the text box, so the model always matches the minutes shown.
                _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FSyncInterval = ConvertTimeSyncMinuteToSecondsProQ();
            }
            else
            { 
                // The minutes box stays visible but disabled when sync is off or the meter is not
                // ProQ.
                txtTimSyncMinutesProQ.Enabled = false;
            }
        }

        /// <summary>
        /// The ProQ minutes box and the ProQ UTC combo are not in this group; their own handlers
        /// enable them.
        /// </summary>
        private void EnableDisableTimeSyncConfiguration(bool AFlag)
        {
            txtSNTPAddress.Enabled = AFlag;
            CmbxTimeSyncHour.Enabled = AFlag;
            cmbUTCOffset.Enabled = AFlag;
            txtBxSNTPAddressBackup.Enabled = AFlag;
        }

        /// <summary>
        /// The "00" hour is offered only while time sync is off, so an enabled sync can never have
        /// a zero interval.
        /// </summary>
        private void AddRemoveZeroHourValue() 
        {
            if (rdbTimeSynYes.Checked)
            {
                // Removal comes first; index 0 then points at the smallest non-zero interval.
                CmbxTimeSyncHour.Items.Remove("00");
                // GetValueOrDefault treats a null interval as 0, so both null and 0 pick the first
                // non-zero hour entry.
                if (_panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FSyncInterval.GetValueOrDefault() == 0)
                {
                    // Setting the index raises SelectedIndexChanged, which stores that entry's
                    // hours as the new FSyncInterval in seconds.
                    CmbxTimeSyncHour.SelectedIndex = 0;
                }
                else
                {
                    // ProQ keeps the interval in the minutes box, so no hour entry is matched for
                    // it.
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType != (int)MeterTypes.ProQ)
                    {
                        ConvertTimeSyncSecondstoObject();
                    }
                }
            }
            else
            {
                // Insert at 0 and select it, so a disabled sync always shows and stores "00".
                CmbxTimeSyncHour.Items.Insert(0,"00");
                // Insert does not select anything, so the index is set explicitly. The
                // SelectedIndexChanged handler then stores 0.
                CmbxTimeSyncHour.SelectedIndex = CmbxTimeSyncHour.Items.IndexOf("00");
            }
        }

        /// <summary>
        /// Callers check SelectedIndex first. Convert.ToInt32 of a null item would return 0.
        /// </summary>
        private int ConvertTimeSyncObjecttoSeconds() {
            // Each item is an hour count, so "06" becomes 6 * 60 * 60 = 21600 seconds.
            return (Convert.ToInt32(CmbxTimeSyncHour.SelectedItem) * 60 * 60);
        }
        private int ConvertTimeSyncMinuteToSecondsProQ()
        {
            // The ProQ box holds minutes: "60" becomes 3600 seconds. Non-numeric text throws
            // FormatException, which the TextChanged handler catches and logs.
            return(Convert.ToInt32(txtTimSyncMinutesProQ.Text)*60);
        }
        /// <summary>
        /// Inverse of ConvertTimeSyncObjecttoSeconds: 21600 seconds gives 6 hours, looked up as
        /// "06".
        /// </summary>
        private void ConvertTimeSyncSecondstoObject() {
            // Value needs a non-null FSyncInterval. The AddRemoveZeroHourValue path arrives here
            // only with a non-zero interval, while SetUpValues calls this whenever time sync is
            // configured.
            TimeSpan t = TimeSpan.FromSeconds(_panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FSyncInterval.Value);
            // Only whole hours are matched; 5400 seconds truncates to "01". A value with no
            // matching entry gives -1 and falls back to the first item.
            CmbxTimeSyncHour.SelectedIndex = CmbxTimeSyncHour.Items.IndexOf(string.Format("{0:00}", (int) t.TotalHours));
            if (CmbxTimeSyncHour.SelectedIndex == -1) 
            {
                // Setting the fallback index also raises SelectedIndexChanged, so FSyncInterval
                // becomes the first entry's hours in seconds.
                CmbxTimeSyncHour.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// The address is checked by the controller under the TIMESYNC option; 0 means valid.
        /// </summary>
        private int ValidateSNTPAddress(string aIPAddress)
        {
            // Builds a single-parameter request from option id TIMESYNC, parameter name
            // "SNTPAddress" and the trimmed text. The primary and backup boxes share this check.
            var lValidSingleParameter = new CommonClass.ValidateSingleParameter();
            lValidSingleParameter.FOptionId=(int)CommonEnums.OptionalID.TIMESYNC;
            lValidSingleParameter.FParameterName = "SNTPAddress";
            lValidSingleParameter.FUpdateVal = aIPAddress;
            return ValidateRecords(lValidSingleParameter);
        }

        /// <summary>
        /// Works like the primary address: the backup is stored only while the controller accepts
        /// it, and each keystroke refreshes the fading label.
        /// </summary>
        private void txtBxSNTPAddressBackup_TextChanged(object sender, EventArgs e)
        {
            try {
                if (ValidateSNTPAddress(txtBxSNTPAddressBackup.Text.Trim()) == 0)
                {
                    _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FSNTPIPAddressBackup = txtBxSNTPAddressBackup.Text.Trim();
                }
            }
            catch (Exception err) {
                Logger.Log("GeneralCommsFrame", "txtBxSNTPAddressBackup_TextChanged :" + err.Message);
            }
        }

        private void txtBxSNTPAddressBackup_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                int iValidateSts = ValidateSNTPAddress(txtBxSNTPAddressBackup.Text.Trim());
                if (iValidateSts == 0)
                {
                    e.Cancel = false;
                }
                else
                {
                    e.Cancel = true;
                }
            }
            catch (Exception err) {
                Logger.Log("GeneralCommsFrame", "txtBxSNTPAddressBackup_Validating :" + err.Message);
            }
        }


        private void CmbxProtChnB_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Empty or non-numeric text makes Convert.ToInt32 throw a FormatException, which is
        /// logged, so clearing the box leaves FSyncInterval unchanged. Example: "30" within the
        /// limits stores 30 * 60 = 1800 seconds.
        /// </summary>
        private void txtTimSyncMinutesProQ_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // The range comes from FTimeSynLimit, but the message text and the reset value
                // 2880 are fixed in code.
                if (Convert.ToInt32(txtTimSyncMinutesProQ.Text) >= _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FTimeSynLimit.FMin && Convert.ToInt32(txtTimSyncMinutesProQ.Text) <= _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FTimeSynLimit.FMax)
                {
                    _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FSyncInterval = ConvertTimeSyncMinuteToSecondsProQ();
                }
                else
                {
                    MessageBox.Show("Allowed range for time sync(in minutes) is 1-2880");
                    // Setting Text re-enters this handler; 2880 then passes the check only if it
                    // lies within FTimeSynLimit.
                    txtTimSyncMinutesProQ.Text = "2880";
                }
            }
            catch (Exception err) {
                Logger.Log("GeneralCommsFrame", "txtTimSyncMinutesProQ_TextChanged :" + err.Message);
            }
        }

        /// <summary>
        /// Writes the same FUTCTimeOffset as cmbUTCOffset. Only user commits reach this handler.
        /// </summary>
        private void cmbUTCOffsetProQ_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (cmbUTCOffsetProQ.SelectedIndex >= 0)
            {
                _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FUTCTimeOffset = Convert.ToInt32(cmbUTCOffsetProQ.SelectedValue);
            }
        }

        /// <summary>
        /// Checking the box enables the ProQ combo and resets it to the zone matching
        /// FUTCOffsetLimit.FDefault, replacing any offset picked before. If no zone matches,
        /// SelectedValue is null and 0 is stored.
        /// </summary>
        private void chkbxConfigureUTCProQ_CheckedChanged(object sender, EventArgs e)
        {
            if (chkbxConfigureUTCProQ.Checked)
            {
                cmbUTCOffsetProQ.Enabled = true;
                var lUTCTimeZones = _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FObjUTCTimeZoneList.Where(row => row.BaseUtcOffset == _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FUTCOffsetLimit.FDefault).AsEnumerable().FirstOrDefault();
                cmbUTCOffsetProQ.SelectedIndex = cmbUTCOffsetProQ.Items.IndexOf(lUTCTimeZones);
                _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FUTCTimeOffset = Convert.ToInt32(cmbUTCOffsetProQ.SelectedValue);
            }
            else
            {
                cmbUTCOffsetProQ.Enabled = false;
                // -100 is written when UTC configuration is turned off.
                _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FUTCTimeOffset = Convert.ToInt32(-100);
            }
        }
        #endregion

        #region CLASS_SPECIFIC_METHODS
        /// <summary>
        /// Chooses the layout by meter type; RA3, Feeder, Summator and ProQ share one layout and
        /// every other type uses the TCP1/TCP2 layout.
        /// </summary>
        private void SetUpGUI() {
            // Keyed by this class's type, so strings come from this frame's resources. Every later
            // resource.GetString call in the class depends on this line having run.
            resource = new ResourceManager(this.GetType());
            // The first status form. SetUpProgress and CommsBusyState replace it later, while the
            // access-level and section failures in Apply show whichever instance is current.
            frmStatus = new ConnectionStatusForm();
            FdgLblErrorMsg.Text = Rx_GeneralComms.RS_FADINGLABEL;
            lblInfo.Text = resource.GetString("LBL_TCPIPChangeInfo");
            switch (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType)
            {
                case (int)MeterTypes.RA3:
                case (int)MeterTypes.Feeder:
                case (int)MeterTypes.Summator:
                case (int)MeterTypes.ProQ:
                   // Height for the Ethernet layout. The low variant shrinks it again below, once
                   // channel B and the Ethernet panel are hidden.
                   grpBxGeneralComms.Height = 380;
                   pnlGenComms.Height = 380;

                    // The TCP1 and TCP2 panels belong to the default layout only.
                    pnlTCPPort1.Visible = false;
                    pnlTCPPort2.Visible = false;
                    lblInfo.Visible = (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)MeterTypes.ProQ) ? false : true;
                    // Low variant meters hide the Ethernet port panel and, below, the channel B
                    // panel. Other variants show both.
                    pnlEthernetPort.Visible = (_panelMeter.FObjController.FObjConfigurationData.FObjHeaderData.FMeterVariantCode == ConfigurationData.MeterVariantCode.LowVarient) ? false : true;
                    // This overrides the ProQ rule on the line above, so only the variant decides
                    // lblInfo's visibility.
                    lblInfo.Visible = (_panelMeter.FObjController.FObjConfigurationData.FObjHeaderData.FMeterVariantCode == ConfigurationData.MeterVariantCode.LowVarient) ? false : true;
                    pnlChannelB.Visible = (_panelMeter.FObjController.FObjConfigurationData.FObjHeaderData.FMeterVariantCode == ConfigurationData.MeterVariantCode.LowVarient) ? false : true;

                    // With those panels hidden, the group and panel shrink from 380 to 180 pixels.
                    if(_panelMeter.FObjController.FObjConfigurationData.FObjHeaderData.FMeterVariantCode == ConfigurationData.MeterVariantCode.LowVarient)
                    {
                        grpBxGeneralComms.Height = 180;
                        pnlGenComms.Height = 180;
                    }

                    lblChnABdRate.Text = Rx_GeneralComms.RS_OpticalPort;
                    // ProQ uses its own captions for channels B and C.
                    lblChnBBdRate.Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)MeterTypes.ProQ ? resource.GetString("RS_ChannelB_IECProQ") : resource.GetString("RS_ChannelB_IEC");
                    lblChnCBdRate.Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)MeterTypes.ProQ ? resource.GetString("RS_ChannelC_IECProQ") : resource.GetString("RS_ChannelC_IEC");
                    lblTCPChannel.Text = resource.GetString("RS_EthernetPort");
					CmbxBdRtChnA.Enabled = true;
                    lblChnBBusAddr.Visible = true;
                    nmUpDwnChnBBusAddr.Visible = true;
                    lblChnCBusAddr.Visible = true;
                    nmUpDwnChnCBusAddr.Visible = true;

                    // enable/disable comms details 
                    switch (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType)
                    {
                        // Feeder and Summator lock channel A's baud rate. RA3 and ProQ leave it
                        // enabled here, although ProQ disables it again further down.
                        case (int)MeterTypes.Feeder:
                        case (int)MeterTypes.Summator:
                            CmbxBdRtChnA.Enabled = false;
                            break;
                    }
                    // Channel A's protocol cannot be changed in this layout.
                    CmbxProtChnA.Enabled = false;
					            
                    CmbxBdRtChnC.Enabled = true;
                    grpBxNotes.Visible = true;

                    // Product code 12 skips the license lookup, which leaves IsRemoveDisableValue
                    // false.
                    if (JalnoDor.BaseListboxFrame.BaseProductCode != 12)
                    {
                        // A license without the feature hides the Disable protocol choice.
                        IsRemoveDisableValue = !_licenseInfo.Features[(int)Features.ConfigGeneralCommsDisableValue];
                    }
                    lblChnBModule.Visible = true;
                    lblChnCModule.Visible = true;
                    // This visibility gates every hardware security step in SetUpData and
                    // SetUpValues, so the FHWSecuritySupport flag decides whether those steps run.
                    pnlHardwareSecurity.Visible = _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FObjOptions.FHWSecuritySupport;
                    if (pnlHardwareSecurity.Visible)
                    {
                        grpBxHardwareSecurity.Text = resource.GetString("RS_GroupSecurity");
                        chkBxHWPermitMeasuringOpt.Text = resource.GetString("RS_HWPermitMeasuringOpt");
                        lblHWAccessLvl.Text = resource.GetString("RS_HWAccessLvlCaption");
                        lblHWSecurityCaption1.Text = resource.GetString("RS_HWSecurityCaption1");
                        lblHWNoteCaption.Text = resource.GetString("RS_HWNoteCaption");
                        lblHWNoteDetail.Text = resource.GetString("RS_HWNoteDetail");

                        if (_panelMeter.FObjController.FObjConfigurationData.FObjHeaderData.FMeterVariantCode == ConfigurationData.MeterVariantCode.LowVarient)
                        {
                            // The low variant gets its own hardware security note text.
                            lblHWNoteDetail.Text = Rx_GeneralComms.RS_HWNoteDetailsLowVariant;
                        }
                        // The calibration LED panel is shown only when the options support it. Its
                        // visibility later decides whether the checkbox is loaded or cleared.
                        pnlPermitCallibLEDOpt.Visible = _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FObjOptions.FHWSecurityForCallibLED;
                        chkBxPermitCallibLEDOpt.Text = Rx_GeneralComms.RS_HWPermitMeasuringCallibLEDOpt;
                    }
                    // This caption is replaced further down by the RS_SNTPIPAddress resource, so
                    // that string is the one shown.
                    lblSNTPIPAddress.Text = Rx_GeneralComms.RS_SNTPIPAddressPrimary;
                    // Later code tests this visibility to decide whether to fill and load the time
                    // sync and UTC controls.
                    grpbxSNTPConfiguration.Visible = _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FObjOptions.FSNTPConfigurationSupport;
                    if (grpbxSNTPConfiguration.Visible)
                    {
                        // Whenever the group is visible, the note is set again further down, so
                        // this text is replaced by RS_Note_WithTimeSync or its ProQ form.
                        switch (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType)
                        {
                            case (int)MeterTypes.Summator:
                                lblNote.Text = Rx_GeneralComms.RS_Note_Summator100;
                                break;
                            default:
                                lblNote.Text = Rx_GeneralComms.RS_Note_WithTimeSync;
                                break;
                        }
                    }
                    // ProQ enters the interval in minutes in a text box instead of the hour combo,
                    // and also disables channel A's baud combo. Other types hide the ProQ minutes
                    // box and UTC group.
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)MeterTypes.ProQ)
                    {
                        txtTimSyncMinutesProQ.Visible = true;
                        CmbxTimeSyncHour.Visible = false;
                        CmbxBdRtChnA.Enabled = false;
                    }
                    else
                    { 
                        txtTimSyncMinutesProQ.Visible = false;
                        grpbxUTCProQ.Visible = false;
                    }
                    lblSNTPIPAddress.Text = resource.GetString("RS_SNTPIPAddress");
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)MeterTypes.ProQ)
                    {
                        lblSyncInterval.Text = resource.GetString("RS_SyncIntervalProQ");
                        // ProQ always shows time sync, whatever the options flag says.
                        grpbxSNTPConfiguration.Visible = true;
                    }
                    else
                    {
                        lblSyncInterval.Text = resource.GetString("RS_SyncInterval");
                    }
                    lblUTCOffset.Text = resource.GetString("RS_UTCTimeOffset");
                    rdbTimeSynYes.Text = resource.GetString("RS_Enable");
                    rdbTimeSyncNo.Text = resource.GetString("RS_Disable");
                    grpbxSNTPConfiguration.Text = resource.GetString("RS_TimeSyncConfiguration");
                    if (grpbxSNTPConfiguration.Visible)
                    {
                        if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)MeterTypes.ProQ)
                        {
                            lblNote.Text = resource.GetString("RS_Note_WithTimeSyncProQ");
                        }
                        else
                        {
                            lblNote.Text = resource.GetString("RS_Note_WithTimeSync");
                        }
                    }
                    // A backup SNTP address row is shown. The SNTP group and the Ethernet panel
                    // grow to 96 and 125 pixels to make room for it.
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FObjOptions.FDualSNTPConfigurationSupport)
                    {
                        lblSNTPAddressBackup.Visible = true;
                        txtBxSNTPAddressBackup.Visible = true;
                        grpbxSNTPConfiguration.Height = 96;
                        pnlEthernetPort.Height = 125;
                        lblSNTPAddressBackup.Text = Rx_GeneralComms.RS_SNTPIPAddressBackup;
                    }

                    break;
                // Every other meter type uses the channel A, B, C and TCP1, TCP2 layout, without
                // bus addresses, comms modules, hardware security or time sync. Channel B is
                // placed at the top with channel C below it at y 78.
                default:
                   grpBxGeneralComms.Height = 510; 
                    pnlGenComms.Height = 510;
                    pnlTCPPort1.Visible = true;
                    pnlTCPPort2.Visible = true;
                    pnlEthernetPort.Visible = false;

					lblChnABdRate.Text = resource.GetString("RS_ChannelA");
                    lblChnBBdRate.Text = resource.GetString("RS_ChannelB");
                    lblChnCBdRate.Text = resource.GetString("RS_ChannelC");
                    lblTCP1.Text = resource.GetString("RS_ChannelTCP1");
                    lblTCP2.Text = resource.GetString("RS_ChannelTCP2");
                    
                    CmbxBdRtChnA.Enabled = false;
                    CmbxBdRtChnC.Enabled = false;
                    grpBxNotes.Visible = false;
                    lblChnBBusAddr.Visible = false;
                    nmUpDwnChnBBusAddr.Visible = false;
                    lblChnCBusAddr.Visible = false;
                    nmUpDwnChnCBusAddr.Visible = false;
                    lblChnBModule.Visible = false;
                    lblChnCModule.Visible = false;
                    pnlHardwareSecurity.Visible = false;
                    grpbxSNTPConfiguration.Visible = false;
                    pnlChannelC.Location = new Point(6, 78);
                    pnlChannelB.Location = new Point(6, 0);
                    break;
            }
            // Both buttons start enabled and are turned off only in offline mode.
            applyBtn.Enabled = true;
            readBtn.Enabled = true;

            // Offline mode has no meter to read or write, so both buttons are disabled.
            if (_panelMeter.FObjController.IsOfflineMode)
            {
                applyBtn.Enabled = false;
                readBtn.Enabled = false;
            }
        }

        /// <summary>
        /// Each fill helper binds a combo to the FObjGCommsData entries whose FSuboptionkey matches
        /// the given OptionalID. valstr receives each list's first entry.
        /// </summary>
        private void SetUpData() {
            String valstr = "";
            // Baud lists keep the order of FObjListBaudRate, while protocol lists are sorted by
            // FSuboptionOrder.
            FillBaudRateCombo(CmbxBdRtChnA, (int)CommonEnums.OptionalID.GENERALCOMMS, ref valstr);
            FillBaudRateCombo(CmbxBdRtChnB, (int)CommonEnums.OptionalID.CHANNELBCOMM, ref valstr);
            FillBaudRateCombo(CmbxBdRtChnC, (int)CommonEnums.OptionalID.CHANNELCCOMM, ref valstr);

            FillProtocolChannelComboList(CmbxProtChnA, (int)CommonEnums.OptionalID.GENERALCOMMS, ref valstr);
            // IsRemoveDisableValue comes from SetUpGUI, which must run first. When it is set,
            // channels B and C lose every protocol whose name contains the Disable text.
            if (IsRemoveDisableValue)
            {
                FillProtocolChannelWithoutDisableValue(CmbxProtChnB, (int)CommonEnums.OptionalID.CHANNELBCOMM, ref valstr);
                FillProtocolChannelWithoutDisableValue(CmbxProtChnC, (int)CommonEnums.OptionalID.CHANNELCCOMM, ref valstr);
            }
            else
            { 
                FillProtocolChannelComboList(CmbxProtChnB, (int)CommonEnums.OptionalID.CHANNELBCOMM, ref valstr);
                FillProtocolChannelComboList(CmbxProtChnC, (int)CommonEnums.OptionalID.CHANNELCCOMM, ref valstr);
            }
            // The TCP1 and TCP2 combos are filled for every meter type, even though only the
            // default layout shows them.
            FillProtocolChannelComboList(CmbxProtChnTCP1, (int)CommonEnums.OptionalID.EXTCOMM1, ref valstr);
            FillProtocolChannelComboList(CmbxProtChnTCP2, (int)CommonEnums.OptionalID.EXTCOMM2, ref valstr);

            // The Ethernet channel, hardware security and UTC lists are filled only for the four
            // Ethernet-layout meter types.
            switch (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType)
            {
                case (int)MeterTypes.RA3:
                case (int)MeterTypes.Feeder:
                case (int)MeterTypes.Summator:
                case (int)MeterTypes.ProQ:
                    if (IsRemoveDisableValue)
                    {
                        FillProtocolChannelWithoutDisableValue(cmbxTCPChannel, (int)CommonEnums.OptionalID.EXTCOMM, ref valstr);
                    }
                    else
                    {
                        FillProtocolChannelComboList(cmbxTCPChannel, (int)CommonEnums.OptionalID.EXTCOMM, ref valstr);
                    }
                    if (pnlHardwareSecurity.Visible)
                    {
                        // The unlock flag is cleared on load or offline, then set again below only
                        // when the license or product code allows it.
                        if ((_panelMeter.FObjController.IsOperationTypeLoad) || (_panelMeter.FObjController.IsOfflineMode))
                        {
                            _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FHWSecurityUnlocked = false;
                        }
                        // Binding the list sets an initial selection. The default level is then
                        // chosen explicitly below.
                        FillHWSecurityAccessLevelDetail();

                        // Setting Checked raises CheckedChanged only if the box was checked. That
                        // handler then stores false in FHWPermitMeasuringConfg.
                        chkBxHWPermitMeasuringOpt.Checked = false;
                        // The default is the DefaultHasNoSecurity level. This selection is made in
                        // code and does not raise SelectionChangeCommitted, so
                        // FHWSecurityLevelSelected keeps its value for SetUpValues to select.
                        var lCfg_Parameters = _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FObjHWSecuritylevelsList.Where(row => row.FParameterCode == (int)ConfigurationData.HWSecurityLevel.DefaultHasNoSecurity).AsEnumerable().FirstOrDefault();
                        cmbxHWSecurityLevels.SelectedIndex = cmbxHWSecurityLevels.Items.IndexOf(lCfg_Parameters);

                        if (JalnoDor.BaseListboxFrame.BaseProductCode != 12)
                        {
                            // Offline or load unlocks hardware security only with the licensed
                            // feature; product code 12 needs no license.
                            if ((_panelMeter.FObjController.IsOfflineMode || _panelMeter.FObjController.IsOperationTypeLoad) && _licenseInfo.Features[(int)Features.ConfigGeneralCommsDisableValue])
                            {
                                _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FHWSecurityUnlocked = true;
                            }
                        }
                        else
                        { 
                            if (_panelMeter.FObjController.IsOfflineMode ||_panelMeter.FObjController.IsOperationTypeLoad)
                            {
                                _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FHWSecurityUnlocked = true;
                            }
                        }

                        // The calibration LED box is cleared the same way, but only when its panel
                        // is shown.
                        if (pnlPermitCallibLEDOpt.Visible)
                        {
                            chkBxPermitCallibLEDOpt.Checked = false;
                        }
                    }
                    
                    // The UTC lists are bound only when time sync is shown. ProQ needs its own
                    // combo as well as the shared one.
                    if (grpbxSNTPConfiguration.Visible)
                    {
                        FillUTCOffset();
                        if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)MeterTypes.ProQ)
                        {
                            FillUTCOffsetProQ();
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Loads every control from FObjGCommsData; it is also re-run on the UI thread after a
        /// successful read.
        /// </summary>
        private void SetUpValues() {
            String valstr = string.Empty;
            // Loading values counts as configuring this section.
            _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FObjSectionInfo.FIsConfigured = true;
            // The protocol lists are refilled here as well as in SetUpData, so the visible choices
            // follow the current license filter.
            if (IsRemoveDisableValue)
            {
                FillProtocolChannelWithoutDisableValue(CmbxProtChnB, (int)CommonEnums.OptionalID.CHANNELBCOMM, ref valstr);
                FillProtocolChannelWithoutDisableValue(CmbxProtChnC, (int)CommonEnums.OptionalID.CHANNELCCOMM, ref valstr);
            }
            else
            {
                FillProtocolChannelComboList(CmbxProtChnB, (int)CommonEnums.OptionalID.CHANNELBCOMM, ref valstr);
                FillProtocolChannelComboList(CmbxProtChnC, (int)CommonEnums.OptionalID.CHANNELCCOMM, ref valstr);
            }

            // Each combo is matched by exact stored text. A value not in the list gives -1 and
            // leaves the combo with no selection.
            CmbxBdRtChnA.SelectedIndex = CmbxBdRtChnA.Items.IndexOf(_panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FBaudRateChnA);
            CmbxBdRtChnB.SelectedIndex = CmbxBdRtChnB.Items.IndexOf(_panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FBaudRateChnB);
            CmbxBdRtChnC.SelectedIndex = CmbxBdRtChnC.Items.IndexOf(_panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FBaudRateChnC);

            CmbxProtChnA.SelectedIndex = CmbxProtChnA.Items.IndexOf(_panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FProtocolChnA);

            // ProQ matches the protocol by localized or English text and selects a fixed position:
            // 1 Modbus, 2 DLMS, otherwise 0.
            if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)MeterTypes.ProQ)
            { 
                if (_panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FProtocolChnB == resource.GetString("RS_modbuscheck") || _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FProtocolChnB == resource.GetString("RS_modbuscheckEng"))
                {
                    // These fixed positions rely on the order FSuboptionOrder gives the protocol
                    // list in the fill methods.
                    CmbxProtChnB.SelectedIndex = 1;
                }
                else if (_panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FProtocolChnB == resource.GetString("RS_DLMScheck") || _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FProtocolChnB == resource.GetString("RS_DLMScheckEng"))
                {
                    CmbxProtChnB.SelectedIndex = 2;
                }
                else
                {
                    CmbxProtChnB.SelectedIndex = 0;
                }
            }
            else
            {
                CmbxProtChnB.SelectedIndex = CmbxProtChnB.Items.IndexOf(_panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FProtocolChnB);
            }

            if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)MeterTypes.ProQ)
            {
                if (_panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FProtocolChnC == resource.GetString("RS_modbuscheck") || _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FProtocolChnC == resource.GetString("RS_modbuscheckEng"))
                {
                    CmbxProtChnC.SelectedIndex = 1;
                }
                else if (_panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FProtocolChnC == resource.GetString("RS_DLMScheck") || _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FProtocolChnC == resource.GetString("RS_DLMScheckEng"))
                {
                    CmbxProtChnC.SelectedIndex = 2;
                }
                else
                {
                    CmbxProtChnC.SelectedIndex = 0;
                }
            }
            else
            {
                CmbxProtChnC.SelectedIndex = CmbxProtChnC.Items.IndexOf(_panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FProtocolChnC);
            }

            // On RA3 or ProQ, a stored Invalid protocol replaces the list with the Invalid entries
            // so that value can be shown. The channel panel is disabled further down.
            switch (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType)
            {
                case (int)MeterTypes.RA3:
                case (int)MeterTypes.ProQ:
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FProtocolChnB.ToUpper() == resource.GetString("RS_Invalid"))
                    {
                        FillProtocolChannelWithInvalidValue(CmbxProtChnB);
                    }
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FProtocolChnC.ToUpper() == resource.GetString("RS_Invalid"))
                    {
                        FillProtocolChannelWithInvalidValue(CmbxProtChnC);
                    }
                    break;
            }

            switch (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType)
            {
                case (int)MeterTypes.RA3:
                case (int)MeterTypes.Feeder:
                case (int)MeterTypes.Summator:
                case (int)MeterTypes.ProQ:
                    CmbxProtChnA.Enabled = false;
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType != (int)MeterTypes.ProQ)
                    {
                        // Non-ProQ meters select the stored Ethernet protocol and apply its
                        // mapping to the configuration data. ProQ skips both here, as it does in
                        // the shared handler.
                        cmbxTCPChannel.SelectedIndex = cmbxTCPChannel.Items.IndexOf(_panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FProtocolChnTCP);
                        ConfigurationUtility.SetTCPChnlValuefromMapping(_panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FProtocolChnTCP, _panelMeter.FObjController.FObjConfigurationData);
                    }
                    // Module handling runs before the bus address limits are filled. It can hide,
                    // disable or change the layout of each channel; channel 3 is the Ethernet
                    // port.
                    ShowAvailableCommsModule(1);
                    ShowAvailableCommsModule(2);
                    ShowAvailableCommsModule(3);
                    // The limits are filled before the range checks below, which compare the
                    // stored addresses with these Minimum and Maximum values.
                    FillBusAddressDetails(1);
                    FillBusAddressDetails(2);
                    #region RANGE_VALIDTION
                    // The stored address is applied only when it lies within the spinner's limits;
                    // outside them the spinner keeps its previous value.
                    if ((nmUpDwnChnBBusAddr.Maximum >= Convert.ToDecimal(_panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FBusAddressChnB)) && (nmUpDwnChnBBusAddr.Minimum <= Convert.ToDecimal(_panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FBusAddressChnB)))
                    {
                        // Disabled or invalid protocols always show address 0.
                        nmUpDwnChnBBusAddr.Value = (_panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FProtocolChnB.ToUpper().Contains(resource.GetString("RS_DisableUpperCase")) || _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FProtocolChnB.ToUpper().Contains(resource.GetString("RS_Invalid"))) ? 0 : Convert.ToDecimal(_panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FBusAddressChnB);
                    }
                    // Example: if FModbusIDLimit.FMax is 247, a stored "300" fails this test and
                    // the spinner keeps whatever value the new limits left it.
                    if ((nmUpDwnChnCBusAddr.Maximum >= Convert.ToDecimal(_panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FBusAddressChnC)) && (nmUpDwnChnCBusAddr.Minimum <= Convert.ToDecimal(_panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FBusAddressChnC)))
                    {
                        nmUpDwnChnCBusAddr.Value = (_panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FProtocolChnC.ToUpper().Contains(resource.GetString("RS_DisableUpperCase")) || _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FProtocolChnC.ToUpper().Contains(resource.GetString("RS_Invalid"))) ? 0 : Convert.ToDecimal(_panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FBusAddressChnC);
                    }
                    #endregion
                    if (pnlHardwareSecurity.Visible)
                    {
                        // The group starts disabled and is enabled only when unlocked or offline.
                        // Outside product code 12, offline mode also needs the licensed feature.
                        grpBxHardwareSecurity.Enabled = false;
                        if (JalnoDor.BaseListboxFrame.BaseProductCode == 12)
                        {
                            if ((_panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FHWSecurityUnlocked) || (_panelMeter.FObjController.IsOfflineMode))
                            {
                                grpBxHardwareSecurity.Enabled = true;
                            }
                        }
                        else
                        {
                            if ((_panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FHWSecurityUnlocked) || (_panelMeter.FObjController.IsOfflineMode && _licenseInfo.Features[(int)Features.ConfigGeneralCommsDisableValue]))
                            {
                                grpBxHardwareSecurity.Enabled = true;
                            }
                        }
                        // If the state changes, the handler runs, writes the same value back and
                        // applies the exclusion with the calibration LED option.
                        chkBxHWPermitMeasuringOpt.Checked = _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FHWPermitMeasuringConfg;
                        // A stored level with no matching entry leaves the DefaultHasNoSecurity
                        // selection made in SetUpData.
                        var lCfg_Parameters = _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FObjHWSecuritylevelsList.Where(row => row.FParameterCode == _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FHWSecurityLevelSelected).AsEnumerable().FirstOrDefault();
                        if (lCfg_Parameters != null)
                        {
                            cmbxHWSecurityLevels.SelectedIndex = cmbxHWSecurityLevels.Items.IndexOf(lCfg_Parameters);
                        }
                        if (pnlPermitCallibLEDOpt.Visible && pnlPermitCallibLEDOpt.Visible)
                        {
                            chkBxPermitCallibLEDOpt.Checked = _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FHWPermitMeasuringCallibLEDConfig;
                        }
                    }

                    if (grpbxSNTPConfiguration.Visible)
                    {
                        // Setting Text raises TextChanged, so the loaded address is validated
                        // again and stored only if it passes.
                        txtSNTPAddress.Text = Convert.ToString(_panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FSNTPIPAddressPrimary);
                        if (_panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FIsTimeSyncConfigured)
                        {
                            // The handler is detached while the radio is set from stored data so
                            // it does not clear the addresses, reset the UTC offset or overwrite
                            // FSyncInterval.
                            rdbTimeSynYes.CheckedChanged -= new EventHandler(rdbTimeSynYes_CheckedChanged);
                            rdbTimeSyncNo.CheckedChanged -= new EventHandler(rdbTimeSynYes_CheckedChanged);
                            rdbTimeSynYes.Checked = true;
                            
                            rdbTimeSynYes.CheckedChanged += new EventHandler(rdbTimeSynYes_CheckedChanged);
                            rdbTimeSyncNo.CheckedChanged += new EventHandler(rdbTimeSynYes_CheckedChanged);
            
                            if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)MeterTypes.ProQ)
                            {
                                // Nullable integer division: 3600 seconds gives 60, 5400 gives 90,
                                // and a null interval gives null, whose ToString is empty. Setting
                                // the text raises the minutes handler, which checks the range;
                                // empty text throws there and is logged.
                                int? valueInMinutes = _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FSyncInterval / 60;
                                txtTimSyncMinutesProQ.Text = valueInMinutes.ToString();
                                txtSNTPAddress.Visible = true;
                                txtTimSyncMinutesProQ.Visible = true;
                            }
                            else
                            {
                                // Non-ProQ meters select the hour entry that matches the stored
                                // seconds.
                                ConvertTimeSyncSecondstoObject();
                            }
                        }
                        else {
                            // Here the handler stays attached. If No was not already checked,
                            // rdbTimeSynYes_CheckedChanged runs: it clears both addresses, resets
                            // the UTC offset on non-ProQ meters and selects "00".
                            rdbTimeSyncNo.Checked = true;
                        }
                        // A null offset means none is stored. A stored offset with no matching
                        // zone leaves both combos without a selection.
                        if (_panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FUTCTimeOffset != null)
                        {
                            var lUTCTimeZones = _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FObjUTCTimeZoneList.Where(row => row.BaseUtcOffset == _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FUTCTimeOffset.Value).AsEnumerable().FirstOrDefault();
                            cmbUTCOffset.SelectedIndex = cmbUTCOffset.Items.IndexOf(lUTCTimeZones);
                            if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)MeterTypes.ProQ)
                            {
                                cmbUTCOffsetProQ.SelectedIndex = cmbUTCOffsetProQ.Items.IndexOf(lUTCTimeZones);
                                // Detached for the same reason, so the checkbox handler does not
                                // replace the stored offset with the default.
                                chkbxConfigureUTCProQ.CheckedChanged -= new EventHandler(chkbxConfigureUTCProQ_CheckedChanged);
                                chkbxConfigureUTCProQ.Checked = true;
                                chkbxConfigureUTCProQ.CheckedChanged += new EventHandler(chkbxConfigureUTCProQ_CheckedChanged);
                                cmbUTCOffsetProQ.Enabled = true;
                            }
                        }
                        else
                        {
                            if (_panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FUTCTimeOffset == null && _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)MeterTypes.ProQ) 
                            {
                                chkbxConfigureUTCProQ.Checked = false;
                                cmbUTCOffsetProQ.Enabled = false;
                            }
                        }
                    }
                    // Enablement follows the protocols just loaded, chosen separately for each
                    // meter type.
                    switch (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType)
                    {
                        case (int)MeterTypes.RA3:
                        case (int)MeterTypes.ProQ:
                            if (_panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FProtocolChnB.ToUpper() == resource.GetString("RS_Invalid"))
                            {
                                pnlChannelB.Enabled = false;
                            }
                            if (_panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FProtocolChnC.ToUpper() == resource.GetString("RS_Invalid"))
                            {
                                pnlChannelC.Enabled = false;
                            }
                            break;
                        // Feeder and Summator apply the same channel B rules as
                        // EnableDisableCommsDetailForFeederMeter, including leaving module code 5
                        // untouched. Channel C has no module exception and is re-enabled in every
                        // other case.
                        case (int)MeterTypes.Feeder:
                        case (int)MeterTypes.Summator:
                            if ((_panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FProtocolChnB.ToUpper() == resource.GetString("RS_DLMScheckUpper")) | !pnlChannelB.Visible
                                | _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FProtocolChnB.ToUpper() == resource.GetString("RS_DisableUpperCase"))
                            {
                                CmbxBdRtChnB.Enabled = false;
                                nmUpDwnChnBBusAddr.Enabled = false;
                                ShowHideAddressDetail(false, "FProtocolChnB");
                            }
                            else if (_panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FCommModuleChnB != 5)
                            {
                                CmbxBdRtChnB.Enabled = true;
                                nmUpDwnChnBBusAddr.Enabled = true;
                                ShowHideAddressDetail(true, "FProtocolChnB");
                            }
                            if ((_panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FProtocolChnC.ToUpper() == resource.GetString("RS_DLMScheckUpper")) | !pnlChannelC.Visible
                                                    | _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FProtocolChnC.ToUpper() == resource.GetString("RS_DisableUpperCase"))
							{
                                CmbxBdRtChnC.Enabled = false;
                                nmUpDwnChnCBusAddr.Enabled = false;
                                ShowHideAddressDetail(false, "FProtocolChnC");
							}
                            else
                            {
                                CmbxBdRtChnC.Enabled = true;
                                nmUpDwnChnCBusAddr.Enabled = true;
                                ShowHideAddressDetail(true, "FProtocolChnC");
                            }
                            break;
                    }
                    break;
                // The default layout locks channel B's baud rate only for DLMS or a hidden channel
                // B panel. Unlike the Ethernet layout, a Disable protocol does not lock it.
                default:
                    if ((_panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FProtocolChnB.ToUpper() == resource.GetString("RS_DLMScheckUpper")) | !pnlChannelB.Visible)
                    {
                        CmbxBdRtChnB.Enabled = false;
                    }
                    else 
                    { 
                        CmbxBdRtChnB.Enabled = true;
                    }
                    break;
            }

			// TCP1 and TCP2 are selected for every meter type, matching their fills in SetUpData.
			CmbxProtChnTCP1.SelectedIndex = CmbxProtChnTCP1.Items.IndexOf(_panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FProtocolChnTCP1);
            CmbxProtChnTCP2.SelectedIndex = CmbxProtChnTCP2.Items.IndexOf(_panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FProtocolChnTCP2);
            
            if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)MeterTypes.ProQ)
            {
                // On ProQ, literal texts replace the module names that ShowAvailableCommsModule
                // set.
                lblChnCModule.Text = "RS232";
                lblChnBModule.Text = "RS485";
            }   
            
            // The summator setup runs after all values are loaded, so it overrides channel B's
            // loaded protocol, baud rate and address. The backup SNTP address box is loaded from
            // the model only in this branch.
            if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)MeterTypes.Summator)
            {
                SetCommsDetailForSummatorMeter();
                if (_panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FObjOptions.FDualSNTPConfigurationSupport)
                {
                    txtBxSNTPAddressBackup.Text = Convert.ToString(_panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FSNTPIPAddressBackup);
                }
            }       
            // A feeder sub-product overrides the channel B layout after the values are loaded.
            if (_panelMeter.FObjController.FObjConfigurationData.FObjHeaderData.FSubProductSupported && _panelMeter.FObjController.FObjConfigurationData.FObjHeaderData.FSubProductTypeID == (int)ConfigurationData.SubProducts.SMFeeder)
            {
                EnableDisableCommsDetailForFeederMeter(true);
            }
            if (_panelMeter.FObjController.FObjConfigurationData.FObjHeaderData.FMeterVariantCode == ConfigurationData.MeterVariantCode.LowVarient)
            {
                // The low variant forces channel B and the Ethernet channel to their first
                // entries, and pushes each through the change handler so the model follows.
                CmbxProtChnB.SelectedIndex = 0;
                CmbxBdRtChnA_SelectionChangeCommitted(CmbxProtChnB, null);
                cmbxTCPChannel.SelectedIndex = 0;
                CmbxBdRtChnA_SelectionChangeCommitted(cmbxTCPChannel, null);
            }
        }

        /// <summary>
        /// Throws if the list has no entry for this key, because of BaudRate[0].
        /// </summary>
        private void FillBaudRateCombo(ComboBox Acmbx, int Suboptionkey, ref String valstr) {
            // Filters FObjListBaudRate by key without sorting. valstr receives the first rate.
            var BaudRate = _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FObjListBaudRate.Where(lq => (lq.FSuboptionkey == Suboptionkey)).Select(lq => lq.FParameterName).ToList();
            valstr = BaudRate[0];
            Acmbx.DataSource = BaudRate;
        }

        private void FillProtocolChannelWithoutDisableValue(ComboBox Acmbx, int Suboptionkey, ref String valstr)
        {
            // Drops every entry whose upper-cased name contains the Disable text; OrderBy keeps
            // the configured order.
            var Protocol = _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FObjListProtocol.Where(lq => (lq.FSuboptionkey == Suboptionkey && !lq.FParameterName.ToUpper().Contains((resource.GetString("RS_DisableUpperCase"))))).OrderBy(lq => lq.FSuboptionOrder).Select(lq => lq.FParameterName).ToList();

            // As with the baud list, an empty filtered list throws at the first index before the
            // combo is bound.
            valstr = Protocol[0];
            Acmbx.DataSource = Protocol;
            // Selecting index 0 in code does not raise SelectionChangeCommitted, so the model
            // keeps its value until SetUpValues selects the stored protocol.
            Acmbx.SelectedIndex = 0;
        }

        /// <summary>
        /// Drops every protocol whose upper-cased name contains "MODBUS", and with
        /// aIsRemoveDisableValue also those containing the Disable text. The result is ordered and
        /// bound like the other fills, with its first entry selected.
        /// </summary>
        private void FillProtocolChannelWithoutModbusValue(ComboBox Acmbx, int Suboptionkey, Boolean aIsRemoveDisableValue, ref String valstr)
        {
            List<string> Protocol = null;
            if (aIsRemoveDisableValue)
            {
                Protocol = _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FObjListProtocol.Where(lq => (lq.FSuboptionkey == Suboptionkey && !lq.FParameterName.ToUpper().Contains((resource.GetString("RS_DisableUpperCase"))) && !lq.FParameterName.ToUpper().Contains(("MODBUS")))).OrderBy(lq => lq.FSuboptionOrder).Select(lq => lq.FParameterName).ToList();
            }
            else
            {
                Protocol = _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FObjListProtocol.Where(lq => (lq.FSuboptionkey == Suboptionkey && !lq.FParameterName.ToUpper().Contains(("MODBUS")))).OrderBy(lq => lq.FSuboptionOrder).Select(lq => lq.FParameterName).ToList();

            }
            valstr = Protocol[0];
            Acmbx.DataSource = Protocol;
            Acmbx.SelectedIndex = 0;
        }
        /// <summary>
        /// Filtered only by key and ordered by FSuboptionOrder. The first entry goes to valstr and
        /// is selected.
        /// </summary>
        private void FillProtocolChannelComboList(ComboBox Acmbx, int Suboptionkey, ref String valstr)
        {
            var Protocol = _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FObjListProtocol.Where(lq => (lq.FSuboptionkey == Suboptionkey)).OrderBy(lq => lq.FSuboptionOrder).Select(lq => lq.FParameterName).ToList();

            valstr = Protocol[0];
            Acmbx.DataSource = Protocol;
            Acmbx.SelectedIndex = 0;
        }

        /// <summary>
        /// Shows only the Invalid entries from the master list, so a channel the meter reports as
        /// invalid can be displayed but not changed.
        /// </summary>
        private void FillProtocolChannelWithInvalidValue(ComboBox Acmbx)
        {
            // Uses FObjProtocolMasterList rather than the per-key list, so channels B and C get
            // the same Invalid entries. Setting SelectedIndex to 0 needs at least one entry.
            var Protocol = _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FObjProtocolMasterList.Where(lq => (lq.FParameterName.ToUpper().Contains((resource.GetString("RS_Invalid"))))).Select(lq => lq.FParameterName).ToList();

            Acmbx.DataSource = Protocol;
            Acmbx.SelectedIndex = 0;
        }

        /// <summary>
        /// Runs on the worker thread that executed SetConfigurationData, so every control update is
        /// routed through this.Invoke.
        /// </summary>
        public void SetConfigurationCallBack(IAsyncResult ar) {
            // EndInvoke must be called on the same delegate instance that began the call; it also
            // rethrows any exception raised by the worker.
            int ret = _SetConfigurationDelegate.EndInvoke(ar);
            // The status is stored for SetFailureStatus, which turns it into the status message.
            FStatusCode = ret;
            // Invoke reaches the UI thread even while it waits in ShowDialog, because the modal
            // loop keeps pumping messages.
            if (ret == (int)CommonEnums.StatusCode.OK) {
                UpdateProgressFormDelegate = SetSuccessStatus;
            }
            else {
                UpdateProgressFormDelegate = SetFailureStatus;
            }
            // SetSuccessStatus sets DialogResult on the open status form, which closes the modal
            // dialog opened by SetUpProgress.
            this.Invoke(UpdateProgressFormDelegate, (int)CommonEnums.FormType.GENERALCOMM);

            // These two calls run on the worker thread, after the status step has been marshalled
            // to the UI thread.
            UpdateMeterStatusDetailPlugIn(_panelMeter.FObjController.ReturnMeterStatusDetails(_panelMeter.FObjController.FObjConfigurationData, false, false, ""));
            UpdateProgressStatusPlugIn(ret);
        }

        /// <summary>
        /// Runs on the UI thread through Invoke. ShowDialog blocks until the form closes:
        /// SetSuccessStatus closes it through DialogResult, while a failure leaves it open with OK
        /// enabled.
        /// </summary>
        public void SetUpProgress(int OpnCode) {
            String opstr = "";
            String statusstr = "";
            String resstr = "";
            // A new status form is created for each operation; the success and failure methods
            // update this instance while it is shown.
            frmStatus = new ConnectionStatusForm();
            // OperationTypeDescription fills the operation, status and result texts for the
            // operation code through the ref strings.
            ZalviLin.OperationTypeDescription.SetUpProgress(OpnCode, ref opstr, ref statusstr, ref resstr);
            frmStatus.SetOperationMessage(opstr);
            frmStatus.SetStatusMessage(statusstr);
            frmStatus.SetResultMessage(resstr);
            frmStatus.ShowDialog();
        }

        /// <summary>
        /// Stops the animation, enables OK and sets DialogResult, which closes the modal form
        /// opened by SetUpProgress.
        /// </summary>
        public void SetSuccessStatus(int OpnCode) {
            String opstr = "";
            String statusstr = "";
            String resstr = "";
            ZalviLin.OperationTypeDescription.SetUpSuccess(OpnCode, ref opstr, ref statusstr, ref resstr);
            frmStatus.SetOperationMessage(opstr);
            frmStatus.SetStatusMessage(statusstr);
            frmStatus.SetResultMessage(resstr);
            frmStatus.FPict.Enabled=false;
            frmStatus.FButtonOK.Enabled = true;
            frmStatus.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// Unlike SetSuccessStatus, this leaves DialogResult alone, so the form stays open until
        /// the user closes it. When the form is not yet shown, the caller shows it afterwards.
        /// </summary>
        public void SetFailureStatus(int Opncode) {
            String opstr = "";
            String statusstr = "";
            String resstr = "";
            ZalviLin.OperationTypeDescription.SetUpFailure(Opncode, ref opstr, ref statusstr, ref resstr);
            frmStatus.SetOperationMessage(opstr);
            // The status text from SetUpFailure is replaced by the message for FStatusCode, so
            // FStatusCode must be set before this runs.
            statusstr = ZalviLin.StatusMessageDescription.GetStatusMessages(FStatusCode);
            frmStatus.SetStatusMessage(statusstr);
            frmStatus.SetResultMessage(resstr);
            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;
        }

        /// <summary>
        /// Used when CheckComport fails. A new form reports COMM_PORT_ERR and is shown modally, and
        /// no operation starts.
        /// </summary>
        public void CommsBusyState(int Opncode)
        {
            String opstr = "";
            String statusstr = "";
            String resstr = "";
            frmStatus = new ConnectionStatusForm();
            ZalviLin.OperationTypeDescription.SetUpFailure(Opncode, ref opstr, ref statusstr, ref resstr);
            frmStatus.SetOperationMessage(opstr);
            statusstr = ZalviLin.StatusMessageDescription.GetStatusMessages((int)ZalviLin.Status.COMM_PORT_ERR);
            frmStatus.SetStatusMessage(statusstr);
            frmStatus.SetResultMessage(resstr);
            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;
            frmStatus.ShowDialog();
        }

        /// <summary>
        /// Aflag true turns the label red and leaves the text to the caller. False turns it green
        /// and restores the default text. Fading is turned off in both cases.
        /// </summary>
        private void SetStatusMessage(Boolean Aflag) {
            FdgLblErrorMsg.FadingEnabled = false;
            if (Aflag) {
                FdgLblErrorMsg.ForeColor = Color.Red;
            }
            else {
                FdgLblErrorMsg.ForeColor = Color.Green;
                FdgLblErrorMsg.Text = resource.GetString("RS_FADINGLABEL");
            }
        }
        #endregion

        #region GUI_GENERATED_METHODS
        /// <summary>
        /// One handler for every combo on the page; the control's Tag selects the field to update
        /// (1-3 baud rates, 4-6 protocols for A, B and C, 7-8 TCP1/TCP2, 9 the Ethernet channel).
        /// </summary>
        private void CmbxBdRtChnA_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Text is read rather than SelectedItem, so whatever the combo currently displays is
            // stored.
            String valstr = (sender as ComboBox).Text;
            // Tag is converted to an int, so each combo wired here must carry its OptionalID
            // number in Tag.
            Int32 Suboptionkey = Convert.ToInt32((sender as ComboBox).Tag);
            switch (Suboptionkey) {
                case (int)CommonEnums.OptionalID.GENERALCOMMS:
                    _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FBaudRateChnA = valstr;
                    break;
                case (int)CommonEnums.OptionalID.CHANNELBCOMM:
                    _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FBaudRateChnB = valstr;
                    break;
                case (int)CommonEnums.OptionalID.CHANNELCCOMM:
                    _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FBaudRateChnC = valstr;
                    break;
                case (int)CommonEnums.OptionalID.GENERALCOMMSPROTOCOL:
                    _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FProtocolChnA = valstr;
                    break;
                case (int)CommonEnums.OptionalID.CHANNELBCOMMPROTOCOL:
                    _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FProtocolChnB = valstr;
                    switch (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType)
                    {
                        case (int)MeterTypes.ALLMODELS:
                            if (valstr.ToUpper() == resource.GetString("RS_DLMScheckUpper") | valstr.ToUpper() == resource.GetString("RS_DisableUpperCase"))
                            {
                                // DLMS or Disable on channel B forces 9600 baud and locks the baud
                                // combo.
                                _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FBaudRateChnB = "9600";
                                CmbxBdRtChnB.SelectedIndex = CmbxBdRtChnB.Items.IndexOf(_panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FBaudRateChnB);
                                CmbxBdRtChnB.Enabled = false;
                            }
                            else
                            {
                                CmbxBdRtChnB.Enabled = true;
                            }
                            break;
                        // RA3 and ProQ only refresh the address limits and the default address.
                        // They leave the baud combo as it is.
                        case (int)MeterTypes.RA3:
                        case (int)MeterTypes.ProQ:
                            // The bus address limits are refilled for the new protocol before the
                            // default is applied, so the default lands inside the new
                            // Minimum/Maximum.
                            FillBusAddressDetails(1);
                            SetDefaultBusAddressValue(1);
                           
                            // The model is written directly because ValueChanged stores the value
                            // only after it passes validation.
                            _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FBusAddressChnB = nmUpDwnChnBBusAddr.Value.ToString();
                            break;
                        case (int)MeterTypes.Feeder:
                        case ((int)MeterTypes.Summator):
                            FillBusAddressDetails(1);
                            SetDefaultBusAddressValue(1);
                            
                            // For Feeder and Summator the address is refreshed first. Then DLMS or
                            // Disable forces 9600 baud, locks the address and hides its row; other
                            // protocols re-enable and show them.
                            _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FBusAddressChnB = nmUpDwnChnBBusAddr.Value.ToString();
                            if (valstr.ToUpper() == resource.GetString("RS_DLMScheckUpper") | valstr.ToUpper() == resource.GetString("RS_DisableUpperCase"))
                            {
                                _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FBaudRateChnB = "9600";
                                CmbxBdRtChnB.SelectedIndex = CmbxBdRtChnB.Items.IndexOf(_panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FBaudRateChnB);
                                CmbxBdRtChnB.Enabled = false;
                                nmUpDwnChnBBusAddr.Enabled = false;
                                ShowHideAddressDetail(false, "FProtocolChnB");
                            }
                            else
                            {
                                CmbxBdRtChnB.Enabled = true;
                                nmUpDwnChnBBusAddr.Enabled = true;
                                ShowHideAddressDetail(true, "FProtocolChnB");
                            }
                            break;
                    }
                    break;
                // Channel C has no ALLMODELS case, so for other meter types only the protocol text
                // is stored.
                case (int)CommonEnums.OptionalID.CHANNELCCOMMPROTOCOL:
                    _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FProtocolChnC = valstr;
                    switch (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType) {
                        case (int)MeterTypes.Feeder:
                        case (int)MeterTypes.Summator:
                            FillBusAddressDetails(2);
                            SetDefaultBusAddressValue(2);
                            _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FBusAddressChnC = nmUpDwnChnCBusAddr.Value.ToString();
                            if (valstr.ToUpper() == resource.GetString("RS_DLMScheckUpper") | valstr.ToUpper() == resource.GetString("RS_DisableUpperCase"))
                            {
                                _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FBaudRateChnC = "9600";
                                CmbxBdRtChnC.SelectedIndex = CmbxBdRtChnC.Items.IndexOf(_panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FBaudRateChnC);
                                CmbxBdRtChnC.Enabled = false;
                                nmUpDwnChnCBusAddr.Enabled = false;
                                ShowHideAddressDetail(false, "FProtocolChnC");
                            }
                            else
                            {
                                CmbxBdRtChnC.Enabled = true;
                                nmUpDwnChnCBusAddr.Enabled = true;
                                ShowHideAddressDetail(true, "FProtocolChnC");
                            }
                            break;
                        case (int)MeterTypes.RA3:
                        case (int)MeterTypes.ProQ:
                            FillBusAddressDetails(2);
                            SetDefaultBusAddressValue(2);
                            _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FBusAddressChnC = nmUpDwnChnCBusAddr.Value.ToString();
                            break;
                    }
                    break;
                // 7 and 8 are the TCP1 and TCP2 protocol combos of the default layout.
                case 7:
                    _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FProtocolChnTCP1 = valstr;
                    break;
                case 8:
                    _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FProtocolChnTCP2 = valstr;
                    break;
                // 9 is the Ethernet channel combo. Its protocol also decides whether time sync is
                // available.
                case 9:
                    // ProQ does not map the Ethernet protocol through SetTCPChnlValuefromMapping.
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType != (int)MeterTypes.ProQ)
                    {
                        ConfigurationUtility.SetTCPChnlValuefromMapping(valstr, _panelMeter.FObjController.FObjConfigurationData);
                    }
                    // Time sync is re-enabled for any protocol other than Disable, and the radio
                    // choice is left as it is.
                    if (grpbxSNTPConfiguration.Visible)
                    {
                        grpbxSNTPConfiguration.Enabled = true;
                        // Disabling the Ethernet channel greys out time sync and forces it off.
                        if (valstr.ToUpper() == resource.GetString("RS_DisableUpperCase"))
                        {
                            grpbxSNTPConfiguration.Enabled = false;
                            rdbTimeSyncNo.Checked=true;
                        }
                    }
                    break; 
                
            }
        }
        /// <summary>
        /// Shows the comms module for channel B (1), C (2) or Ethernet (3), and enables or hides
        /// that channel's controls to match.
        /// </summary>
        private void ShowAvailableCommsModule(int AChannelNo)
        {
            // All work sits in one try, so an exception is logged and SetUpValues continues with
            // the next channel.
            try
            {
                string TempVal = string.Empty;
                switch (AChannelNo)
                {
                    case 1:
                        // The module name is looked up from the channel number and the module code
                        // in FCommModuleChnB.
                        lblChnBModule.Text = ConfigurationUtility.GetGCommsModuleNameByCode(AChannelNo, _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FCommModuleChnB);
                        // Details are shown first; the module cases below hide them again where
                        // needed.
                        ShowHideCommsDetail(AChannelNo, true);
                        switch (_panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FCommModuleChnB)
                        {
                            // A disabled module greys out the panel and hides its row.
                            case ((int)ConfigurationData.CommsModuleCode.Disable):
                                pnlChannelB.Enabled = false;
                                ShowHideCommsDetail(AChannelNo, false);
                                break;
                            // LOV keeps the panel enabled but hides the row. If the protocol is
                            // Invalid instead, the Invalid list is shown and the panel is locked.
                            case ((int)ConfigurationData.CommsModuleCode.LOV):
                                pnlChannelB.Enabled = true;
                                if (_panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FProtocolChnB.ToUpper() == resource.GetString("RS_Invalid"))
                                {
                                    FillProtocolChannelWithInvalidValue(CmbxProtChnB);
                                    pnlChannelB.Enabled = false;
                                }
                                else
                                {
                                    ShowHideCommsDetail(AChannelNo, false);
                                }
                                break;
                            case ((int)ConfigurationData.CommsModuleCode.EnableWithProMode):
                                // This module code switches channel B to the feeder layout.
                                EnableDisableCommsDetailForFeederMeter(true);
                                break;
                            case ((int)ConfigurationData.CommsModuleCode.ModbusMaster):
                                // This module code switches channel B to the fixed summator setup.
                                SetCommsDetailForSummatorMeter();
                                break;
                            default:
                                pnlChannelB.Enabled = true;
                                break;
                        }
                        break;
                    case 2:
                        // Channel C follows channel B's Disable and LOV rules but has no feeder or
                        // summator module cases.
                        lblChnCModule.Text = ConfigurationUtility.GetGCommsModuleNameByCode(AChannelNo, _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FCommModuleChnC);
                        ShowHideCommsDetail(AChannelNo, true);
                        switch (_panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FCommModuleChnC)
                        {
                            case ((int)ConfigurationData.CommsModuleCode.Disable):
                                pnlChannelC.Enabled = false;
                                ShowHideCommsDetail(AChannelNo, false);
                                break;
                            case ((int)ConfigurationData.CommsModuleCode.LOV):
                                pnlChannelC.Enabled = true;
                                if (_panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FProtocolChnC.ToUpper() == resource.GetString("RS_Invalid"))
                                {
                                    FillProtocolChannelWithInvalidValue(CmbxProtChnC);
                                    pnlChannelC.Enabled = false;
                                }
                                else
                                {
                                    ShowHideCommsDetail(AChannelNo, false);
                                }
                                break;
                            default:
                                pnlChannelC.Enabled = true;
                                break;
                        }
                        break;
                    case 3:
                        // Channel 3 is the Ethernet port, whose module name is shown on
                        // lblTCPChnModule.
                        lblTCPChnModule.Text = ConfigurationUtility.GetGCommsModuleNameByCode(AChannelNo, _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FCommModuleTCPChn);
                        switch (_panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FCommModuleTCPChn)
                        {
                            case ((int)ConfigurationData.CommsModuleCode.Disable):
                                pnlEthernetPort.Enabled = false;
                                // When the Disable entry was filtered out but the meter reports
                                // it, the full list is refilled so the stored value can be
                                // selected.
                                if (IsRemoveDisableValue && _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FProtocolChnTCP.ToUpper().Contains(resource.GetString("RS_DisableUpperCase")))
								{
									FillProtocolChannelComboList(cmbxTCPChannel, (int)CommonEnums.OptionalID.EXTCOMM, ref TempVal);
                                    cmbxTCPChannel.SelectedIndex = cmbxTCPChannel.Items.IndexOf(_panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FProtocolChnTCP);
                                    ConfigurationUtility.SetTCPChnlValuefromMapping(_panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FProtocolChnTCP, _panelMeter.FObjController.FObjConfigurationData);
								}
                                if (grpbxSNTPConfiguration.Visible)
                                {
                                    grpbxSNTPConfiguration.Enabled = false;
                                    // As in the Ethernet default branch, the No radio is checked
                                    // so time sync is forced off.
                                    rdbTimeSyncNo.Checked = true;
                                }
                                break;
                            // Any other module enables the Ethernet panel. On non-ProQ meters a
                            // stored Disable protocol still greys out time sync and forces it off.
                            default:
                                pnlEthernetPort.Enabled = true;
                                if (grpbxSNTPConfiguration.Visible)
                                {
                                    grpbxSNTPConfiguration.Enabled = true;
                                    if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType != (int)MeterTypes.ProQ)
                                    {
                                        if(_panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FProtocolChnTCP.ToUpper().Equals(resource.GetString("RS_DisableUpperCase")))
                                        {
                                            grpbxSNTPConfiguration.Enabled = false;
                                            rdbTimeSyncNo.Checked = true;
                                        }
                                    }
                                }

                                break;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("GeneralCommsFrame", "ShowAvailableCommsModule :" + ex.Message);
            }
        }

        /// <summary>
        /// Sets the bus address limits and label from the protocol selected for channel B (1) or C
        /// (2).
        /// </summary>
        private void FillBusAddressDetails(int AChannelNo)
        {
            // The channel's protocol combo must have a selection. A null SelectedItem throws
            // inside the try and is only logged.
            try
            {
                int commsModeCode;
                switch (AChannelNo)
                {
                    case 1:
                        lblChnBBusAddr.Enabled = true;
                        nmUpDwnChnBBusAddr.Enabled = true;
                        // GetCommsModeCodeByDescription maps the displayed protocol text to a
                        // comms mode code.
                        commsModeCode = ConfigurationUtility.GetCommsModeCodeByDescription(_panelMeter.FObjController.FObjConfigurationData, CmbxProtChnB.SelectedItem.ToString());
                        // Example: Modbus slave gives the physical id caption with the range 0 to
                        // FPhysicalIDLimit.FMax. LOV, Enable and Disable give 0 to 255, reset the
                        // value to 0 and lock the controls.
                        switch (commsModeCode)
                        {
                            case ((int)ConfigurationData.CommsModeCode.ModbusSlave):
                                CmbxBdRtChnB.Enabled = true;
                                // This ModbusSlave branch for channel B enables channel C's
                                // spinner.
                                nmUpDwnChnCBusAddr.Enabled = true;
                                lblChnBBusAddr.Text = resource.GetString("RS_PhysicalID");
                                nmUpDwnChnBBusAddr.Minimum = BUSADDRESMINVALUE;
                                nmUpDwnChnBBusAddr.Maximum = _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FPhysicalIDLimit.FMax;
                                break;
                            case ((int)ConfigurationData.CommsModeCode.ModbusMaster):
                                // On ProQ both channels in Modbus Mode is rejected: an error is
                                // shown and channel B's address is locked.
                                if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)MeterTypes.ProQ && (_panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FProtocolChnC == "Modbus Mode" && _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FProtocolChnB == "Modbus Mode"))
                                {
                                    FdgLblErrorMsg.Text = resource.GetString("ValidationMessage1");
                                    FdgLblErrorMsg.ForeColor = Color.Red;
                                    // The error branch locks the spinner but leaves its Minimum
                                    // and Maximum unchanged.
                                    nmUpDwnChnBBusAddr.Enabled = false;
                                    lblChnBBusAddr.Text = resource.GetString("RS_ModbusID");
                                }
                                else
                                {
                                    CmbxBdRtChnB.Enabled = true;
                                    nmUpDwnChnBBusAddr.Enabled = true;
                                    lblChnBBusAddr.Text = resource.GetString("RS_ModbusID");
                                    // Lowering Maximum below the current Value clamps the Value,
                                    // which raises ValueChanged and validates the new address.
                                    nmUpDwnChnBBusAddr.Minimum = BUSADDRESMINVALUE;
                                    nmUpDwnChnBBusAddr.Maximum = _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FModbusIDLimit.FMax;
                                    // On success the fading label returns to its default green
                                    // text, which clears an earlier both-Modbus error.
                                    FdgLblErrorMsg.Text = Rx_GeneralComms.RS_FADINGLABEL;
                                    FdgLblErrorMsg.ForeColor = Color.Green;
                                }
                                break;
                            case ((int)ConfigurationData.CommsModeCode.LOV):
                            case ((int)ConfigurationData.CommsModeCode.Enable):
                            case ((int)ConfigurationData.CommsModeCode.Disable):
                                lblChnBBusAddr.Enabled = false;
                                nmUpDwnChnBBusAddr.Enabled = false;
                                CmbxBdRtChnB.Enabled = false;
                                nmUpDwnChnBBusAddr.Minimum = BUSADDRESMINVALUE;
                                // Non-Modbus modes allow 0 to 255 and reset the address to 0.
                                nmUpDwnChnBBusAddr.Maximum = BUSADDRESDISABLEVALUE;
                                nmUpDwnChnBBusAddr.Value = BUSADDRESMINVALUE;
                                break;
                        }
                        break;
                    case 2:
                        lblChnCBusAddr.Enabled = true;
                        nmUpDwnChnCBusAddr.Enabled = true;
                        commsModeCode = ConfigurationUtility.GetCommsModeCodeByDescription(_panelMeter.FObjController.FObjConfigurationData, CmbxProtChnC.SelectedItem.ToString());
                        switch (commsModeCode)
                        {
                            case ((int)ConfigurationData.CommsModeCode.ModbusSlave):
                                // This ModbusSlave branch for channel C enables channel B's
                                // spinner.
                                nmUpDwnChnBBusAddr.Enabled = true;
                                CmbxBdRtChnC.Enabled = true;
                                lblChnCBusAddr.Text = resource.GetString("RS_PhysicalID");
                                nmUpDwnChnCBusAddr.Minimum = BUSADDRESMINVALUE;
                                nmUpDwnChnCBusAddr.Maximum = _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FPhysicalIDLimit.FMax;
                                break;
                            case ((int)ConfigurationData.CommsModeCode.ModbusMaster):
                                // The same rule as channel B, but compared against the localized
                                // RS_ModbusMode string rather than the literal "Modbus Mode".
                                if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)MeterTypes.ProQ && (_panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FProtocolChnC == resource.GetString("RS_ModbusMode") && _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FProtocolChnB == resource.GetString("RS_ModbusMode")))
                                {
                                    FdgLblErrorMsg.Text = resource.GetString("ValidationMessage1");
                                    FdgLblErrorMsg.ForeColor = Color.Red;
                                    nmUpDwnChnCBusAddr.Enabled = false;
                                    lblChnCBusAddr.Text = resource.GetString("RS_ModbusID");
                                    // This break leaves the switch at once, skipping the Modbus
                                    // limits below.
                                    break;
                                }
                                CmbxBdRtChnC.Enabled = true;
                                nmUpDwnChnCBusAddr.Enabled = true;
                                lblChnCBusAddr.Text = resource.GetString("RS_ModbusID");
                                nmUpDwnChnCBusAddr.Minimum = BUSADDRESMINVALUE;
                                nmUpDwnChnCBusAddr.Maximum = _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FModbusIDLimit.FMax;
                                FdgLblErrorMsg.Text = Rx_GeneralComms.RS_FADINGLABEL;
                                FdgLblErrorMsg.ForeColor = Color.Green;
                                break;
                            case ((int)ConfigurationData.CommsModeCode.LOV):
                            case ((int)ConfigurationData.CommsModeCode.Enable):
                            case ((int)ConfigurationData.CommsModeCode.Disable):
                                lblChnCBusAddr.Enabled = false;
                                nmUpDwnChnCBusAddr.Enabled = false;
                                CmbxBdRtChnC.Enabled = false;
                                nmUpDwnChnCBusAddr.Minimum = BUSADDRESMINVALUE;
                                nmUpDwnChnCBusAddr.Maximum = BUSADDRESDISABLEVALUE;
                                nmUpDwnChnCBusAddr.Value = BUSADDRESMINVALUE;
                                break;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("GeneralCommsFrame", "FillBusAddressDetails :" + ex.Message);
            }
        }

        /// <summary>
        /// Resets the address for the selected protocol: the physical id's current value, the
        /// Modbus id default, or 0.
        /// </summary>
        private void SetDefaultBusAddressValue(int AChannelNo)
        {
            // Unlike FillBusAddressDetails, this has no try. A null SelectedItem, or a value
            // outside the spinner's current Minimum and Maximum, throws to the caller.
            int commsModeCode;
            switch (AChannelNo)
            {
                case 1:
                    commsModeCode = ConfigurationUtility.GetCommsModeCodeByDescription(_panelMeter.FObjController.FObjConfigurationData, CmbxProtChnB.SelectedItem.ToString());
                    switch (commsModeCode)
                    {
                        case ((int)ConfigurationData.CommsModeCode.ModbusSlave):
                            // Slave mode takes FPhysicalIDLimit.FCurrentValue, Master takes
                            // FModbusIDLimit.FDefault, and the other modes take 0.
                            nmUpDwnChnBBusAddr.Value = Convert.ToDecimal(_panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FPhysicalIDLimit.FCurrentValue);
                            break;
                        case ((int)ConfigurationData.CommsModeCode.ModbusMaster):
                            nmUpDwnChnBBusAddr.Value = _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FModbusIDLimit.FDefault;
                            break;
                        case ((int)ConfigurationData.CommsModeCode.LOV):
                        case ((int)ConfigurationData.CommsModeCode.Enable):
                        case ((int)ConfigurationData.CommsModeCode.Disable):
                            nmUpDwnChnBBusAddr.Value = BUSADDRESMINVALUE;
                            break;
                    }
                    break;
                case 2:
                    commsModeCode = ConfigurationUtility.GetCommsModeCodeByDescription(_panelMeter.FObjController.FObjConfigurationData, CmbxProtChnC.SelectedItem.ToString());
                    switch (commsModeCode)
                    {
                        case ((int)ConfigurationData.CommsModeCode.ModbusSlave):
                            nmUpDwnChnCBusAddr.Value = Convert.ToDecimal(_panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FPhysicalIDLimit.FCurrentValue);
                            break;
                        case ((int)ConfigurationData.CommsModeCode.ModbusMaster):
                            nmUpDwnChnCBusAddr.Value = _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FModbusIDLimit.FDefault;
                            break;
                        case ((int)ConfigurationData.CommsModeCode.LOV):
                        case ((int)ConfigurationData.CommsModeCode.Enable):
                        case ((int)ConfigurationData.CommsModeCode.Disable):
                            nmUpDwnChnCBusAddr.Value = BUSADDRESMINVALUE;
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Setting Value in code also raises this event, so limits and defaults applied elsewhere
        /// are stored only if they pass validation. A failing value leaves FBusAddressChnB
        /// unchanged and shows the error.
        /// </summary>
        private void nmUpDwnChnBBusAddr_ValueChanged(object sender, EventArgs e)
        {
            if (ValidateBusAddress(CmbxProtChnB.SelectedItem.ToString(), nmUpDwnChnBBusAddr.Value.ToString()) == 0)
            {
                _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FBusAddressChnB = nmUpDwnChnBBusAddr.Value.ToString();
            }
        }
        /// <summary>
        /// A failed address keeps focus in the spinner.
        /// </summary>
        private void nmUpDwnChnBBusAddr_Validating(object sender, CancelEventArgs e)
        {
            int iValidateSts = ValidateBusAddress(CmbxProtChnB.SelectedItem.ToString(), nmUpDwnChnBBusAddr.Value.ToString());
            if (iValidateSts == 0)
            {
                e.Cancel = false;
            }
            else
            {
                e.Cancel = true;
            }
        }
        /// <summary>
        /// Also wired to Enter, so the model takes the spinner value on focus as well as on leave,
        /// even if it failed validation.
        /// </summary>
        private void nmUpDwnChnBBusAddr_Leave(object sender, EventArgs e)
        {
            _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FBusAddressChnB = nmUpDwnChnBBusAddr.Value.ToString();
        }

        /// <summary>
        /// Channel C counterpart, validated against channel C's selected protocol.
        /// </summary>
        private void nmUpDwnChnCBusAddr_ValueChanged(object sender, EventArgs e)
        {
            if (ValidateBusAddress(CmbxProtChnC.SelectedItem.ToString(), nmUpDwnChnCBusAddr.Value.ToString()) == 0)
            {
                _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FBusAddressChnC = nmUpDwnChnCBusAddr.Value.ToString();
            }
        }
        private void nmUpDwnChnCBusAddr_Validating(object sender, CancelEventArgs e)
        {
            int iValidateSts = ValidateBusAddress(CmbxProtChnC.SelectedItem.ToString(), nmUpDwnChnCBusAddr.Value.ToString());
            if (iValidateSts == 0)
            {
                e.Cancel = false;
            }
            else
            {
                e.Cancel = true;
            }
        }
        /// <summary>
        /// Stores the spinner value when focus leaves, whether or not it passed validation.
        /// </summary>
        private void nmUpDwnChnCBusAddr_Leave(object sender, EventArgs e)
        {
            _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FBusAddressChnC = nmUpDwnChnCBusAddr.Value.ToString();
        }

        /// <summary>
        /// The protocol's comms mode code becomes the option id, so the same address is judged
        /// against different limits per protocol.
        /// </summary>
        private int ValidateBusAddress(string aProtocolVAlue, string aBusAddrValue)
        {
            var oValidSingleParameter = new CommonClass.ValidateSingleParameter();
            oValidSingleParameter.FOptionId = ConfigurationUtility.GetCommsModeCodeByDescription(_panelMeter.FObjController.FObjConfigurationData, aProtocolVAlue);
            // "GCOMMS" names the parameter, and the address is sent as text.
            oValidSingleParameter.FParameterName = "GCOMMS";
            oValidSingleParameter. FUpdateVal = aBusAddrValue;
            return ValidateRecords(oValidSingleParameter);
        }

        /// <summary>
        /// Any non-zero result code is shown in red on the fading label and passed back unchanged.
        /// </summary>
        private int ValidateRecords(CommonClass.ValidateSingleParameter ObjVSP)
        {
            // The controller checks the parameter under VALIDATEGENERALCOMMS. 0 means valid, and
            // any other value is a result code.
            int ReturnOperationIDValidationRecords = _panelMeter.FObjController.ValidateRecord(ObjVSP, (int)CommonEnums.OperationID.VALIDATEGENERALCOMMS);

            try {
                if (ReturnOperationIDValidationRecords == 0) {
                    SetStatusMessage(false);
                }
                else {
                    // SetStatusMessage(true) only colours the label, so the result-code message is
                    // set afterwards.
                    SetStatusMessage(true);
                    FdgLblErrorMsg.Text = ZalviLin.ResultCodeDesc.GetResultCodeMessage(ReturnOperationIDValidationRecords);
                }
            }
            catch (Exception ex) {
                Logger.Log("GeneralCommsFrame", "ValidateRecords :" + ex.Message);
            }
            return ReturnOperationIDValidationRecords;
        }

        /// <summary>
        /// Checks run in order: port, access level, then required sections. Only when all of them
        /// pass does the write start.
        /// </summary>
        private void applyBtn_Click_1(object sender, EventArgs e)
        {
            // Access level 4 is requested when hardware security is unlocked and level 3
            // otherwise.
            int accessibilityLevel = (_panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FHWSecurityUnlocked) ? 4 : 3;
            UpdateProgressStatusPlugIn(-1);
            // A busy or missing port shows the COMM_PORT_ERR dialog and stops here.
            if (!(_panelMeter.FObjController.CheckComport())) {
                CommsBusyState((int)CommonEnums.FormType.GENERALCOMM);
            }
            else if (!_panelMeter.FObjController.IsConfigurationSupportedForAccessLevel(accessibilityLevel, false))
            {
                // FStatusCode is set before SetFailureStatus, which reads it for the message.
                FStatusCode = (int)ZalviLin.Status.CONFIG_NOT_SUPPORTED;
                SetFailureStatus((int)CommonEnums.FormType.GENERALCOMM);
                // frmStatus here is the instance created last, by SetUpGUI, SetUpProgress or
                // CommsBusyState, refilled by SetFailureStatus.
                frmStatus.ShowDialog();
            }
            else {
                // The controller fills this list with section numbers paired with status codes.
                List<KeyValuePair<int, int>> lSectionsToLoadBeforeApplydetails = new List<KeyValuePair<int, int>>();

                // When this returns false, sections must be loaded before applying; the status
                // recorded for this section's number then picks the failure message and nothing is
                // written.
                if (_panelMeter.FObjController.SectionStatusBeforeApplyingTar((int)ConfigurationData.TARCode.GeneralComms, ref lSectionsToLoadBeforeApplydetails))
                {
                    _SetConfigurationDelegate = _panelMeter.FObjController.SetConfigurationData;
                    // The write runs on a thread-pool thread through BeginInvoke;
                    // SetConfigurationCallBack finishes it and marshals status updates back with
                    // Invoke.
                    _SetConfigurationDelegate.BeginInvoke((int)ConfigurationData.TARCode.GeneralComms, new AsyncCallback(SetConfigurationCallBack),null);
                    UpdateProgressFormDelegate = SetUpProgress;
                    // SetUpProgress calls ShowDialog, so this Invoke blocks here until the status
                    // form closes; the callback updates the form while it is open.
                    this.Invoke(UpdateProgressFormDelegate, (int)CommonEnums.FormType.GENERALCOMM);
                }
                else
                {
                    // FirstOrDefault yields 0 when this section is absent from the list, which
                    // falls to the default CONFIG_UNSUCCESSFUL unless 0 matches one of the listed
                    // codes.
                    int failureStatus = lSectionsToLoadBeforeApplydetails.Where(row => row.Key == _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FObjSectionInfo.FStructSectionNumber).Select(row => row.Value).FirstOrDefault();
                    // Known loading errors map to the matching partial-success status. Any other
                    // value reports CONFIG_UNSUCCESSFUL.
                    switch (failureStatus)
                    {
                        case ((int)CommonEnums.StatusCode.MDM_ERROR_NEXT_BILLINGDATE):
                            FStatusCode = (int)ZalviLin.Status.CONFIG_PARTIAL_SUCCESS_MDM_ERROR_NEXT_BILLINGDATE;
                            break;
                        case ((int)CommonEnums.StatusCode.RTC_ERROR_WRONG_DAY_OF_WEEK):
                            FStatusCode = (int)ZalviLin.Status.CONFIG_PARTIAL_SUCCESS_RTC_ERROR_WRONG_DAY_OF_WEEK;
                            break;
                        case ((int)CommonEnums.StatusCode.RTC_ERROR_INVALID_DAY_OF_WEEK):
                            FStatusCode = (int)ZalviLin.Status.CONFIG_PARTIAL_SUCCESS_RTC_ERROR_INVALID_DAY_OF_WEEK;
                            break;
                        case ((int)CommonEnums.StatusCode.DLMS_LIMITED_SUPPORTED_TAG_NAME):
                            FStatusCode = (int)ZalviLin.Status.CONFIG_PARTIAL_SUCCESS_DLMS_LIMITED_SUPPORTED_TAG_NAME;
                            break;
                        case ((int)CommonEnums.StatusCode.DLMS_LIMITED_SUPPORTED_CONFG_OPTION):
                            FStatusCode = (int)ZalviLin.Status.CONFIG_PARTIAL_SUCCESS_DLMS_LIMITED_SUPPORTED_CONFG_OPTION;
                            break;
                        default:
                            FStatusCode = (int)ZalviLin.Status.CONFIG_UNSUCCESSFUL;
                            break;
                    }
                    SetFailureStatus((int)CommonEnums.FormType.GENERALCOMM);
                    frmStatus.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Unlike Apply, Read checks only the port before starting the async read. No access-level
        /// or section check is made.
        /// </summary>
        private void readBtn_Click_1(object sender, EventArgs e)
        {
            UpdateProgressStatusPlugIn(-1);
            if (!(_panelMeter.FObjController.CheckComport())) {
                CommsBusyState((int)CommonEnums.FormType.GENERALCOMM);
            }
            else {
                _GetConfigurationDelegate = _panelMeter.FObjController.GetConfigurationData;
                // The read runs on a pool thread. ReadConfigurationCallBack completes it through
                // the same delegate field.
                _GetConfigurationDelegate.BeginInvoke((int)ConfigurationData.TARCode.GeneralComms, new AsyncCallback(ReadConfigurationCallBack), null);
                UpdateProgressFormDelegate = SetUpProgress;
                // As in Apply, this Invoke opens the modal progress form and blocks until it
                // closes.
                this.Invoke(UpdateProgressFormDelegate, (int)CommonEnums.FormType.GENERALCOMM);
            }
        }

        /// <summary>
        /// Runs on a worker thread; on success it reloads every control from the freshly read data
        /// through Invoke.
        /// </summary>
        public void ReadConfigurationCallBack(IAsyncResult ar) {
            int ret = 0;
            // EndInvoke on the same delegate instance returns the status and rethrows any
            // exception from the worker.
            ret = _GetConfigurationDelegate.EndInvoke(ar);
            FStatusCode = ret;
            if (ret == (int)CommonEnums.StatusCode.OK) {
                UpdateProgressFormDelegate = SetSuccessStatus;
                // 8 is passed as the operation code here, where the write path passes
                // FormType.GENERALCOMM.
                this.Invoke(UpdateProgressFormDelegate, 8);
                // SetUpValues must run after the success status so the dialog closes before the
                // controls are refilled from the read data.
                this.Invoke(new UpdateHandler(SetUpValues));
            }
            else {
                UpdateProgressFormDelegate = SetFailureStatus;
                // On failure the form stays open with OK enabled, and no values are reloaded.
                this.Invoke(UpdateProgressFormDelegate, 8);
            }
            // The status detail and progress are updated on the worker thread once the status step
            // has run, whether or not the read succeeded.
            UpdateMeterStatusDetailPlugIn(_panelMeter.FObjController.ReturnMeterStatusDetails(_panelMeter.FObjController.FObjConfigurationData, false, false, ""));
            UpdateProgressStatusPlugIn(ret);
        }
        #endregion
    }
}
