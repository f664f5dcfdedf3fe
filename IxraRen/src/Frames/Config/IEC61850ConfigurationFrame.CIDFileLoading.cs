/*
 * Handles the IEC61850 configuration screen. It reads and writes the configuration through the
 * controller on background delegates, picks and uploads firmware or CID files, and stores
 * time-sync, UTC-offset and network choices in the shared IEC61850 data object. Loading a CID or
 * ICD file works in stages. ValidateandLoadCIDFileData first validates the file, then resets the
 * IED details and view. CreateLogicalDevicesIEC then builds LD and LN nodes and reads DOI/DAI
 * values into them. makeIedModelFromIecModel then rebuilds a view tree grouped by functional
 * constraint. Handlers share state through _panelMeter.FObjController.FObjConfigurationData and
 * strBrowseFilePath. Background work is started with BeginInvoke, while the progress form is set
 * up on the UI thread with Invoke.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using VelriNex;
using Spark.Extensions;
using JalnoDor;
using IxraRen.ResourceFile;
using VelriNex.ConfigurationData;
using IxraRen.Forms;
using ZalviLin;

namespace IxraRen.Frames.Config
{
    /// <summary>
    /// Class for creating GUI and operations for IEC61850 Configuration
    /// </summary>
    /// <seealso cref="JalnoDor.BaseConfigFrame" />
    public partial class IEC61850ConfigurationFrame : BaseConfigFrame
    {
        /// <summary>
        /// Set button click.
        /// </summary>
        /// <param name="sender">Set button.</param>
        /// <param name="e">Event.</param>
        private void applyBtn_Click_1(object sender, EventArgs e)
        {
            // Runs before the port check, so the progress status is reset with -1 even when the
            // handler returns early.
            UpdateProgressStatusPlugIn(-1);

            // When the port check fails, the busy state is reported under the write configuration
            // type and no write is started.
            if (!(_panelMeter.FObjController.CheckComport()))
            {
                CommsBusyState((int)ConfigTypeEnum.IEC61850Configuration);
                return;
            }

            bool lblnGARVOTO_8667_IED = false;
            // The write is attempted only when the controller reports write access; otherwise
            // status 18 is shown in the modal status form and the handler stops.
            lblnGARVOTO_8667_IED = _panelMeter.FObjController.IsConfigurationSupportedForAccessLevel(DLMSAccessLevel.Write, false);
            if (lblnGARVOTO_8667_IED == false)
            {
                FStatusCode = 18;
                SetFailureStatus((int)ConfigTypeEnum.IEC61850Configuration);
                frmStatus.ShowDialog();
                return;
            }

            if (lblnGARVOTO_8667_IED == true)
            {
                List<KeyValuePair<int, int>> lobjSectionStatusValue = new List<KeyValuePair<int, int>>();
                // Section 19 is checked first. The call fills lobjSectionStatusValue by reference
                // with pairs of section number and reason code. True starts the write, and false
                // leaves the reasons that the else branch turns into a status code.
                if (_panelMeter.FObjController.SectionStatusBeforeApplyingTar(19, ref lobjSectionStatusValue))
                {
                    // SetConfigurationData runs on a thread-pool thread with the IEC61850
                    // configuration ID, and SetConfigurationCallBack receives its completion.
                    _SetConfigurationDelegate = new ConfigurationDelegate(this._panelMeter.FObjController.SetConfigurationData);
                    _SetConfigurationDelegate.BeginInvoke(IxraRen.ResourceFile.ProtocolConstants.IEC61850ConfigID, new AsyncCallback(SetConfigurationCallBack), null);

                    UpdateProgressFormDelegate = new UpdateProgressForm(SetUpProgress);
                    // Invoke runs SetUpProgress synchronously on the UI thread after the
                    // background write has begun, so the progress form shows while the write runs.
                    this.Invoke(UpdateProgressFormDelegate, new object[] { (int)ConfigTypeEnum.IEC61850Configuration });
                }
                else
                {
                    // Picks the reason recorded for the IEC61850 section number. When that section
                    // has no entry, FirstOrDefault yields 0, which falls to the default case
                    // (status 49) unless one of the listed reasons equals 0.
                    int IEC61850Configuration = lobjSectionStatusValue.Where(row => row.Key == this._panelMeter.FObjController.FObjConfigurationData.FObjIEC61850Data.FObjSectionInfo.FStructSectionNumber).Select(row => row.Value).FirstOrDefault();
                    // Maps each DLMS reason to a status code for the status form; for example,
                    // WriteFailed gives 46 and LimitedbyTAR gives 50.
                    switch (IEC61850Configuration)
                    {
                        case (int)Constants.DLMSResponseReason.ConfigValueMismatch: //263
                            FStatusCode = 47;
                            break;
                        case (int)Constants.DLMSResponseReason.WriteFailed: //265:
                            FStatusCode = 46;
                            break;
                        case (int)Constants.DLMSResponseReason.LimitedbyTAR: //266:
                            FStatusCode = 50;
                            break;
                        case (int)Constants.DLMSResponseReason.NotPresent://264;
                            FStatusCode = 48;
                            break;
                        default:
                            FStatusCode = 49;
                            break;
                    }
                    SetFailureStatus((int)ConfigTypeEnum.IEC61850Configuration);
                    frmStatus.ShowDialog();
                }

            }
        }

        /// <summary>
        /// Get button click
        /// </summary>
        /// <param name="sender">Read button.</param>
        /// <param name="e">Event.</param>
        private void readBtn_Click_1(object sender, EventArgs e)
        {
            // Follows the same path as the write, but with no access-level or section check before
            // the read starts.
            this.UpdateProgressStatusPlugIn(-1);
            if (!(_panelMeter.FObjController.CheckComport()))
            {
                CommsBusyState((int)ConfigTypeEnum.IEC61850ConfigurationRead);
                return;
            }
            // GetConfigurationData runs in the background with the IEC61850 configuration ID, and
            // ReadConfigurationCallBack handles completion.
            _GetConfigurationDelegate = new ConfigurationDelegate(this._panelMeter.FObjController.GetConfigurationData);
            _GetConfigurationDelegate.BeginInvoke(IxraRen.ResourceFile.ProtocolConstants.IEC61850ConfigID, new AsyncCallback(ReadConfigurationCallBack), null);
            UpdateProgressFormDelegate = new UpdateProgressForm(SetUpProgress);
            // The progress form is set up under the read configuration type, so it can be told
            // apart from a write.
            this.Invoke(UpdateProgressFormDelegate, new object[] { (int)ConfigTypeEnum.IEC61850ConfigurationRead });
        }

        /// <summary>
        /// to validate the IP Address to allow only the keys(0-9) and '.'
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void IPValidate_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Digits, control characters such as backspace, Tab and '.' get through, and every
            // other key is swallowed by setting Handled. Only single keystrokes are filtered, so a
            // text such as 300..1 is not rejected here.
            if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar) && e.KeyChar != (char)Keys.Tab)
            {
                if (!e.KeyChar.ToString().Equals("."))
                    e.Handled = true;
            }
        }

        /// <summary>
        /// Ok button click that shows the selected firmware file location 
        /// </summary>
        /// <param name="sender">Button</param>
        /// <param name="e">EventArgs</param>
        private void btnRepository_Click(object sender, EventArgs e)
        {
            // The title and filter depend on which radio button is checked: zip packages for
            // firmware, otherwise CID files.
            OpenFileDialog theFileDialog = new OpenFileDialog();

            if (rdbFirmwareFile.Checked)
            {
                theFileDialog.Title = "Firmware File Selection";
                // The pattern also matches extensions that only begin with zip, which is why the
                // extension is checked again after selection.
                theFileDialog.Filter = "Zip |*.zip*";
            }
            else
            {
                theFileDialog.Title = "CID File Selection";
                theFileDialog.Filter = "CID files (*.cid*)|*.cid*";
            }
            theFileDialog.FilterIndex = 1;
            theFileDialog.RestoreDirectory = true;
            try
            {
                if (theFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // The text box shows only the file name, while strBrowseFilePath keeps the
                    // full path that the upload uses.
                    txtPackageName.Text = Path.GetFileName(theFileDialog.SafeFileName);
                    strBrowseFilePath = theFileDialog.FileName;
                    // The extension is upper-cased, so .Zip or .cid are accepted; any other
                    // extension clears the stored path and shows the invalid-file message.
                    if (((Path.GetExtension(strBrowseFilePath).ToUpper() != ".ZIP")) && ((Path.GetExtension(strBrowseFilePath).ToUpper() != ".CID")))
                    {
                        strBrowseFilePath = "";
                        MessageBox.Show(Rx_IEC61850.RS_InvalidFirmwareFileMsg);
                    }
                }
            }
            catch (Exception ex)
            {
                // Dialog failures are only logged, and the stored path stays as it was.
                Logger.Log("IEC61850ConfigurationFrame", "btnRepository_Click :" + ex.Message);
            }
        }

        /// <summary>
        /// Upload the selected firmware file to the FTP server
        /// </summary>
        /// <param name="sender">btnUpload Button.</param>
        /// <param name="e">Event.</param>
        private void btnUploadFirmwareFile_Click(object sender, EventArgs e)
        {
            try
            {
                // The validation result can still be overridden by the modem check below.
                int liStatusCode = ValidateBeforeUploadingFile();

                // On a DLMS modem whose IEC61850 meter configuration is not NORMAL_METER, the
                // status is forced to 1, replacing the validation result.
                if (this._panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)DLMSMeterTypesEnum.DLMS_MODEM &&
                    this._panelMeter.FObjController.FObjConfigurationData.FObjIEC61850Data.IEC61850MeterConfiguration != (int)DLMSMeterTypesEnum.NORMAL_METER)
                {
                    liStatusCode = 1;
                }

                if (liStatusCode == ResourceFile.StatusCode.NoError)
                {
                    string message = "This will upload file to ";
                    // The edition is named only for a .CID file with a nonzero edition; edition 2
                    // gives "This will upload Edition 2 CID file to ", followed by the IED IP box
                    // text.
                    if (System.IO.Path.GetExtension(strBrowseFilePath).ToUpper().Equals(".CID") &&
                        this._panelMeter.FObjController.FObjConfigurationData.FObjIEC61850Data.FIEC61850Edition != 0)
                    {
                        message = "This will upload Edition " + this._panelMeter.FObjController.FObjConfigurationData.FObjIEC61850Data.FIEC61850Edition + " CID file to ";
                    }
                    message = message + txtBxIEDIPAddress.Text + " IP address." + Environment.NewLine + "Do you want to continue?";

                    // Button2 (No) is the default, so pressing Enter cancels the upload.
                    if (MessageBox.Show(message, "Information", MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        _UploadeFileDelegate = new UploadeFileDelegate(this.UploadFile);
                        // UploadFile runs in the background and UploadFiletoFTPCallback handles
                        // completion. The progress form is then set up with type 50, the same
                        // value that the failure branch passes to SetFailureStatus.
                        _UploadeFileDelegate.BeginInvoke(new AsyncCallback(UploadFiletoFTPCallback), null);
                        UpdateProgressFormDelegate = new UpdateProgressForm(SetUpProgress);
                        this.Invoke(UpdateProgressFormDelegate, new object[] { 50 });
                    }
                }
                else
                {
                    // Every failure, including the modem override, is shown as status 120; the
                    // code returned by validation is dropped.
                    liStatusCode = 120;
                    this.FStatusCode = liStatusCode;
                    SetFailureStatus(50);
                    frmStatus.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                Logger.Log("IEC61850ConfigurationFrame", "btnUploadFirmwareFile_Click :" + ex.Message);
            }
        }

        /// <summary>
        /// Time synchronisation for hour set to object
        /// </summary>
        /// <param name="sender">Indicates whether hour is changed occurred only by user action</param>
        /// <param name="e">event</param>
        private void CmbxTimeSyncHour_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // A negative index means nothing is selected, so the stored sync interval is left
            // unchanged; otherwise ConvertTimeSyncObjecttoSeconds recomputes it from the controls.
            if (CmbxTimeSyncHour.SelectedIndex >= 0)
            {
                this._panelMeter.FObjController.FObjConfigurationData.FObjIEC61850Data.FSyncInterval = ConvertTimeSyncObjecttoSeconds();
            }
        }

        /// <summary>
        /// UTC offset selection changed to object
        /// </summary>
        /// <param name="sender">Indicates whether UTC is changed occurred only by user action</param>
        /// <param name="e">event</param>
        private void cmbUTCOffset_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (cmbUTCOffset.SelectedIndex >= 0)
            {
                // The selected value is converted with Convert.ToInt32, so the combo's value
                // member must hold something convertible to an integer.
                this._panelMeter.FObjController.FObjConfigurationData.FObjIEC61850Data.FUTCTimeOffset = Convert.ToInt32(cmbUTCOffset.SelectedValue);
            }
        }

        /// <summary>
        /// Enable and disable time synchronisation configurations
        /// </summary>
        /// <param name="sender">Time synchronisation radio button</param>
        /// <param name="e">EventArgs</param>
        private void rdbTimeSynYes_CheckedChanged(object sender, EventArgs e)
        {
            // The flag is stored first, then the dependent controls are enabled or disabled.
            // Choosing No clears the SNTP address. AddRemoveZeroHourValue runs last, after the new
            // state is in place.
            this._panelMeter.FObjController.FObjConfigurationData.FObjIEC61850Data.FIsTimeSyncConfigured = rdbTimeSynYes.Checked;
            EnableDisableTimeSyncConfiguration(rdbTimeSynYes.Checked);
            if (rdbTimeSyncNo.Checked)
                this.txtSNTPAddress.Text = string.Empty;
            AddRemoveZeroHourValue();
        }

        /// <summary>
        /// CheckedChanged fires both when the radio becomes checked and when it is unchecked, so
        /// the tab is added in one case and removed in the other.
        /// </summary>
        private void rdbNetworkConfiguration_CheckedChanged(object sender, EventArgs e)
        {
            // The flag mirrors the radio in both directions, not only when it becomes checked.
            this._panelMeter.FObjController.FObjConfigurationData.FObjIEC61850Data.FIsServerIPSettingsConfigured = rdbNetworkConfiguration.Checked;
            if (rdbNetworkConfiguration.Checked)
            {
                // Read and Apply are used only for network settings, so they are shown here and
                // hidden by the firmware and CID radios.
                readBtn.Visible = true;
                applyBtn.Visible = true;
                tbc61850Configuration.TabPages.Add(tcNetworkConfiguration);
                if (!this._panelMeter.FObjController.IsOfflineMode)
                {
                    // Meter status details are fetched only when online; in offline mode the
                    // status line keeps its previous text.
                    UpdateMeterStatusDetailPlugIn(_panelMeter.FObjController.ReturnMeterStatusDetails(this._panelMeter.FObjController.FObjConfigurationData));
                }
            }
            else
                tbc61850Configuration.TabPages.Remove(tcNetworkConfiguration);
            // For a DLMS modem the network tab is removed after either branch, so it never stays
            // visible, although Read and Apply are still shown.
            if (this._panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)DLMSMeterTypesEnum.DLMS_MODEM)
            {
                tbc61850Configuration.TabPages.Remove(tcNetworkConfiguration);
            }
        }
        /// <summary>
        /// The firmware tab has its own upload button, so Read and Apply are hidden and the meter
        /// status text is cleared.
        /// </summary>
        private void rdbUploadFirmware_CheckedChanged(object sender, EventArgs e)
        {
            //Show and hide read and apply button
            if (rdbUploadFirmware.Checked)
            {
                this.readBtn.Visible = false;
                this.applyBtn.Visible = false;
                tbc61850Configuration.TabPages.Add(this.tcFirmwareUpdate);
                UpdateMeterStatusDetailPlugIn("");
            }
            else
                tbc61850Configuration.TabPages.Remove(this.tcFirmwareUpdate);
        }

        /// <summary>
        /// Emergency SCL File button event handler for SCD and CID files
        /// </summary>
        /// <param name="sender">SCL Radio Button</param>
        /// <param name="e">EventArgs</param>
        private void rdbGenerateCIDFile_CheckedChanged(object sender, EventArgs e)
        {
            // Uses the same show-and-hide pattern as the firmware radio: CID editing has its own
            // buttons, so Read and Apply are hidden while the CID tab is shown.
            if (rdbGenerateCIDFile.Checked)
            {
                readBtn.Visible = false;
                applyBtn.Visible = false;
                tbc61850Configuration.TabPages.Add(tcUpdateCIDFile);
                UpdateMeterStatusDetailPlugIn("");
            }
            else
                tbc61850Configuration.TabPages.Remove(tcUpdateCIDFile);
        }

        /// <summary>
        /// Time synchronisation for hour set to object
        /// </summary>
        /// <param name="sender">Indicates whether hour is changed occurred only by user action</param>
        /// <param name="e">event</param>
        private void CmbxTimeSyncHour_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Unlike SelectionChangeCommitted, SelectedIndexChanged also fires when code sets the
            // index, so the interval is kept in step with programmatic changes too.
            if (CmbxTimeSyncHour.SelectedIndex >= 0)
            {
                this._panelMeter.FObjController.FObjConfigurationData.FObjIEC61850Data.FSyncInterval = ConvertTimeSyncObjecttoSeconds();
            }
        }

        /// <summary>
        /// Firmware and CID File radio button check changed event 
        /// </summary>
        /// <param name="sender">Firmware and CID File Radio Button</param>
        /// <param name="e">EventArgs</param>
        private void rdbSCLFile_CheckedChanged(object sender, EventArgs e)
        {
            // Switching between firmware and CID clears the chosen file, so a file picked under
            // one filter cannot be uploaded under the other.
            strBrowseFilePath = string.Empty;
            txtPackageName.Text = string.Empty;
        }

        /// <summary>
        /// CID Browse button event to open the CID file, validate and assign to new structure.
        /// </summary>
        /// <param name="sender">btnBrowseCIDFile</param>
        /// <param name="e">EventArgs</param>
        private void btnOpenCIDFile_Click(object sender, EventArgs e)
        {
            try
            {
                // This dialog lists both .cid and .icd files, unlike the upload dialog, which
                // accepts only one type at a time.
                OpenFileDialog theFileDialog = new OpenFileDialog();
                theFileDialog.Title = "File Selection";
                theFileDialog.Filter = "CID/ICD files (*.cid,*.icd)|*.cid;*.icd";
                theFileDialog.FilterIndex = 1;
                theFileDialog.RestoreDirectory = true;
                if (theFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // The extension comparison is case-insensitive because both sides are
                    // upper-cased.
                    if (((Path.GetExtension(theFileDialog.FileName).ToUpper() == ".CID")) || ((Path.GetExtension(theFileDialog.FileName).ToUpper() == ".ICD")))
                    {
                        // On success, save and exit are enabled, while export is enabled only when
                        // the loaded file is an ICD.
                        int statusCode = ValidateandLoadCIDFileData(theFileDialog.FileName);
                        if (statusCode == ResourceFile.StatusCode.NoError)
                        {
                            btnSaveCIDFile.Enabled = true;
                            btnExit.Enabled = true;
                            btnExportCIDFile.Enabled = (Path.GetExtension(theFileDialog.FileName).ToUpper() == ".ICD");
                            lblCIDFileName.Text = Path.GetFileName(theFileDialog.FileName);
                            // The edition label stays blank when the loaded edition is 0; for
                            // example, edition 2 gives "IEC61850 Edition 2".
                            lblEditionName.Text = this._panelMeter.FObjController.FObjConfigurationData.FObjIEC61850Data.FIEC61850Edition != 0 ? "IEC61850 Edition " +
                                this._panelMeter.FObjController.FObjConfigurationData.FObjIEC61850Data.FIEC61850Edition : string.Empty;
                        }
                        else
                        {
                            // On failure the controls are cleared first, then the loader's status
                            // code is shown under the CID file type.
                            DisableAndClearControls();
                            FStatusCode = statusCode;
                            SetFailureStatus((int)ConfigTypeEnum.CIDFile);
                            frmStatus.ShowDialog();
                        }
                    }
                    else
                    {
                        MessageBox.Show(Rx_IEC61850.RS_InvalidFirmwareFileMsg);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception while loading is only logged here; loader errors arrive as status
                // codes instead.
                Logger.Log("IEC61850ConfigurationFrame", "btnBrowseCIDFile_Click :" + ex.Message);
            }
        }

        /// <summary>
        /// Validation and assignment of new cid file data to structure.
        /// </summary>
        /// <param name="aCIDFilePath">SCD File Path</param>
        /// <returns>Status Code</returns>
        private int ValidateandLoadCIDFileData(string aCIDFilePath)
        {
            int statusCode = 0;
            // Validation must succeed before anything is rebuilt. On failure xdoc is set to null
            // and the previous details object is left untouched.
            statusCode = ValidateCIDFile(aCIDFilePath);
            if (statusCode != ResourceFile.StatusCode.NoError)
            {
                // if an error occurred, null it.
                this.xdoc = null;
                return statusCode;
            }

            try
            {
                // The tree view is cleared and the details and view objects are replaced with
                // empty ones, so nodes from a previously loaded file do not remain.
                tvIEDView.Nodes.Clear();

                XNamespace ns = xdoc.Root.Name.Namespace;
                this._panelMeter.FObjController.FObjConfigurationData.FObjIEC61850Data.FobjIEDDetails = new IEDDetails(string.Empty);
                this._panelMeter.FObjController.FObjConfigurationData.FObjIEC61850Data.FObjIEDView = new NodeIED(string.Empty);
                // These fixed limits are set the same for every loaded file.
                this._panelMeter.FObjController.FObjConfigurationData.FObjIEC61850Data.FobjIEDDetails.MaxDataSetCount = 13;
                this._panelMeter.FObjController.FObjConfigurationData.FObjIEC61850Data.FobjIEDDetails.MaxDAObjectCount = 136;
                this._panelMeter.FObjController.FObjConfigurationData.FObjIEC61850Data.FobjIEDDetails.MaxUnbufferedReportCount = 13;

                try
                {
                    // When the key is missing, AppSettings gives null, and Convert.ToInt32 turns a
                    // null string into 0 without throwing. Only a non-numeric value reaches the
                    // catch.
                    this._panelMeter.FObjController.FObjConfigurationData.FObjIEC61850Data.FobjIEDDetails.RptEnabledMaxCount = Convert.ToInt32(ConfigurationManager.AppSettings["RptEnabledMaxCount"]);
                }
                catch
                {
                    // Curve server supports 5 dataset/rpts.
                    this._panelMeter.FObjController.FObjConfigurationData.FObjIEC61850Data.FobjIEDDetails.RptEnabledMaxCount = 5;
                }

                // Override for modem
                if (this._panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)DLMSMeterTypesEnum.DLMS_MODEM)
                {
                    // A DLMS modem always gets 8, whatever the setting or fallback gave.
                    this._panelMeter.FObjController.FObjConfigurationData.FObjIEC61850Data.FobjIEDDetails.RptEnabledMaxCount = 8;
                }

                //Get DataType Template
                getMaxAttributesTag(this._panelMeter.FObjController.FObjConfigurationData);

                //Get Types
                GetTypes(this._panelMeter.FObjController.FObjConfigurationData);

                // CreateLogicalNodesIEC looks up _nodeTypes and _dataObjectTypes, so this step
                // runs after getMaxAttributesTag and GetTypes.
                CreateLogicalDevicesIEC(this._panelMeter.FObjController.FObjConfigurationData, xdoc, ns);

                // The view tree in FObjIEDView is built from the finished details tree, and only
                // then is the tree view filled.
                makeIedModelFromIecModel(this._panelMeter.FObjController.FObjConfigurationData.FObjIEC61850Data.FObjIEDView, this._panelMeter.FObjController.FObjConfigurationData.FObjIEC61850Data.FobjIEDDetails);
                FillIEDTreeView(this._panelMeter.FObjController.FObjConfigurationData);
            }
            catch (Exception ex)
            {
                Logger.Log("IEC61850ConfigurationFrame", "ValidateandLoadCIDFileData :" + ex.Message);
                // Any exception in these steps is logged and reported as status 57, which may
                // leave the details partly built.
                statusCode = 57;
            }
            return statusCode;
        }

        /// <summary>
        /// Creates the logical devices IEC.
        /// </summary>
        /// <param name="AObjCfgData">Configurationdata </param>
        /// <param name="doc">XDocument</param>
        /// <param name="ns">XNamespace</param>
        private void CreateLogicalDevicesIEC(Cfg_ConfigurationData AObjCfgData, XDocument doc, XNamespace ns)
        {
            // Only IED elements directly under the root are read, but LDevice elements are found
            // at any depth below each IED.
            foreach (var ied in doc.Root.Elements(ns + "IED"))
            {
                string ldInst;
                XAttribute attr;
                foreach (var ld in ied.Descendants(ns + "LDevice"))
                {

                    // A missing inst attribute throws here; the exception is caught in
                    // ValidateandLoadCIDFileData and becomes status 57.
                    ldInst = ld.Attribute("inst").Value;
                    // These IED-level fields are overwritten for each LD, so the values from the
                    // last LD read remain.
                    AObjCfgData.FObjIEC61850Data.FobjIEDDetails.IEDInst = ldInst;
                    attr = ied.Attribute("name");
                    AObjCfgData.FObjIEC61850Data.FobjIEDDetails.IEDName = (attr != null ? attr.Value : "");
                    attr = ied.Attribute("originalSclVersion");
                    AObjCfgData.FObjIEC61850Data.FobjIEDDetails.SCLVersion = (attr != null ? attr.Value : "");
                    // The name limit is the resource value minus the LD instance length; if the
                    // resource held 32 and inst were "LD0", the limit would be 29.
                    AObjCfgData.FObjIEC61850Data.FobjIEDDetails.IEDNameMaxLength = Convert.ToInt32(Rx_IEC61850.RS_IEDNameMaxLength) - ldInst.Length;
                    //create LD
                    VelriNex.ConfigurationData.NodeLD nodeLD = new VelriNex.ConfigurationData.NodeLD(ld.Attribute("inst").Value);
                    AObjCfgData.FObjIEC61850Data.FobjIEDDetails.AddChildNode(nodeLD);
                    // Selecting by local names that start with "LN" takes both LN0 and LN
                    // elements.
                    CreateLogicalNodesIEC(AObjCfgData, nodeLD, ld.Elements().Where(el => el.Name.LocalName.StartsWith("LN")), ns);
                }
                // The second pass matches XML LDevices to the built LD nodes by position. This
                // relies on the children being in the order they were added above.
                int ldCount = 0;
                foreach (var ld in ied.Descendants(ns + "LDevice"))
                {
                    VelriNex.ConfigurationData.NodeBase nodeLD = AObjCfgData.FObjIEC61850Data.FobjIEDDetails.GetChildNode(ldCount++);
                    int lnCount = 0;
                    var lns = ld.Elements().Where(el => el.Name.LocalName.StartsWith("LN")); var countLns = lns.Count();
                    foreach (XElement ln in lns)
                    {
                        // LNs are also matched by position. CreateLogicalNodesIEC adds every LN,
                        // even one whose type lookup fails, which keeps these indexes aligned.
                        VelriNex.ConfigurationData.NodeBase nodeLN = nodeLD.GetChildNode(lnCount++);
                        // Each LN's DOI elements are read with the LN node as root; SDI and DAI
                        // levels are handled by the recursion.
                        ReadDataInstanceValues(AObjCfgData, nodeLN, ln.Elements(ns + "DOI"), ns);

                    }
                }
            }
        }

        /// <summary>
        /// Read DataInstance values from the xml
        /// </summary>
        /// <param name="lnroot">Nodebase</param>
        /// <param name="elements">XMLElement</param>
        /// <param name="ns">XMLNamespace</param>
        private void ReadDataInstanceValues(Cfg_ConfigurationData AObjCfgData, NodeBase lnroot, IEnumerable<XElement> elements, XNamespace ns)
        {
            // Called recursively: first with DOI elements, then with SDI and DAI elements under
            // each matched node.
            foreach (var daOrdoi in elements)
            {
                var aName = daOrdoi.Attribute("name");
                if (aName == null)
                {
                    // An element without a name, or one with no matching node, is skipped and the
                    // remaining siblings at this level are still read.
                    continue;
                }

                // Nodes are matched only by name among the current node's children, so the XML
                // nesting must follow the built tree.
                NodeBase nodeDAOrDO = lnroot.FindChildNode(aName.Value);
                if (nodeDAOrDO == null)
                {
                    continue;
                }

                // Captures the configRev DAI. XElement.Value joins all descendant text, so the
                // text of its Val child becomes the revision.
                if (daOrdoi.Name.LocalName.ToUpper().Equals("DAI") && aName.Value.ToUpper().Equals("CONFIGREV"))
                {
                    AObjCfgData.FObjIEC61850Data.FobjIEDDetails.ConfigRevision = daOrdoi.Value;
                    // Example: LD "LD0", LN "LLN0", DO "NamPlt" and DAI "configRev" give
                    // "LD0/LLN0.NamPlt.configRev". This assumes the DAI sits directly under a DOI
                    // under an LN under an LD.
                    AObjCfgData.FObjIEC61850Data.FobjIEDDetails.ConfigRevisionPath = nodeDAOrDO.Parent.Parent.Parent.Name + "/" + nodeDAOrDO.Parent.Parent.Name +
                        "." + nodeDAOrDO.Parent.Name + "." + aName.Value;
                }

                if (daOrdoi.Name.LocalName.ToUpper().Equals("DAI"))
                {
                    NodeData nodeData = nodeDAOrDO as NodeData;
                    // For a DAI named "db", a non-empty desc attribute is stored in
                    // sAddressProQDB1.
                    if (daOrdoi.Attribute("name").Value == "db")
                    {
                        if (daOrdoi.Attribute("desc") != null && daOrdoi.Attribute("desc").Value != null && daOrdoi.Attribute("desc").Value != string.Empty)
                        {
                            nodeData.sAddressProQDB1 = daOrdoi.Attribute("desc").Value;
                        }
                    }
                }

                // Only a direct Val child is read; an element without one falls through to the
                // recursion below.
                XElement element = daOrdoi.Element(ns + "Val");                         //Val data from xml

                if (element != null && nodeDAOrDO is NodeData)                          //Val data from xml for NodeData
                {
                    NodeData dataNode = nodeDAOrDO as NodeData;
                    // The enum is derived from the node's SCL basic type, and the branches below
                    // convert the Val text to match it.
                    VelriNex.ConfigurationData.DataAttributeType type = typeFromSCLString(dataNode.SCL_BType);
                    try
                    {
                        if ((type == DataAttributeType.VISIBLE_STRING_32) || (type == DataAttributeType.VISIBLE_STRING_64) || (type == DataAttributeType.VISIBLE_STRING_65) || (type == DataAttributeType.VISIBLE_STRING_129)
                            || (type == DataAttributeType.VISIBLE_STRING_255))
                        {
                            dataNode.DataValue = element.Value;                         //Visible string types
                            dataNode.DataType = scsm_MMS_TypeEnum.visiblestring;
                        }
                        else if (type == DataAttributeType.UNICODE_STRING_255)
                        {
                            dataNode.DataValue = element.Value;                         //Unicode string type
                            dataNode.DataType = scsm_MMS_TypeEnum.mmsString;
                        }
                        else if ((type == DataAttributeType.INT8) || (type == DataAttributeType.INT16)
                            || (type == DataAttributeType.INT32))
                        {
                            // int.Parse uses the current culture. Text that is not a number
                            // throws, the catch skips the element, and the node keeps its earlier
                            // value.
                            dataNode.DataValue = int.Parse(element.Value);              //for signed integral types
                            dataNode.DataType = scsm_MMS_TypeEnum.integer;
                        }
                        else if (type == DataAttributeType.INT64)
                        {
                            dataNode.DataValue = long.Parse(element.Value);             //For Int64 type
                            dataNode.DataType = scsm_MMS_TypeEnum.integer;
                        }
                        else if ((type == DataAttributeType.INT8U) || (type == DataAttributeType.INT16U) || (type == DataAttributeType.INT32U))
                        {
                            // A negative text such as "-1" throws for unsigned types and is
                            // skipped in the same way.
                            dataNode.DataValue = uint.Parse(element.Value);             //Unsigned integral type
                            dataNode.DataType = scsm_MMS_TypeEnum.unsigned;
                        }
                        else if (type == DataAttributeType.BOOLEAN)
                        {
                            // Only "true" in any letter case gives true; any other text, including
                            // "1", gives false.
                            dataNode.DataValue = (element.Value.ToUpper() == "TRUE");   //for Boolean
                            dataNode.DataType = scsm_MMS_TypeEnum.boolean;
                        }
                        else if (type == DataAttributeType.FLOAT32)
                        {
                            // float.Parse and double.Parse use the invariant culture, so the
                            // decimal separator is always a dot.
                            dataNode.DataValue = float.Parse(element.Value, CultureInfo.InvariantCulture);            //for float type
                            dataNode.DataType = scsm_MMS_TypeEnum.floatingpoint;
                        }
                        else if (type == DataAttributeType.FLOAT64)
                        {
                            dataNode.DataValue = double.Parse(element.Value, CultureInfo.InvariantCulture);           //For double type
                            dataNode.DataType = scsm_MMS_TypeEnum.floatingpoint;
                        }
                        // A DAI with a Val on a data node is never recursed into. Types not
                        // handled above, such as ENUMERATED, leave the value unchanged but still
                        // skip recursion.
                        continue;
                    }
                    catch
                    {
                        continue;
                    }
                }

                // SDI children are read before DAI children, both against the node just matched.
                ReadDataInstanceValues(AObjCfgData, nodeDAOrDO, daOrdoi.Elements(ns + "SDI"), ns);
                ReadDataInstanceValues(AObjCfgData, nodeDAOrDO, daOrdoi.Elements(ns + "DAI"), ns);
            }
        }

        /// <summary>
        /// Converting string type to Enum DataAttribute
        /// </summary>
        /// <param name="type">String type</param>
        /// <returns>Enum type</returns>
        public DataAttributeType typeFromSCLString(string type)
        {
            try
            {
                // Turns an SCL bType into an enum name: "VisString255" becomes
                // "VISIBLE_STRING_255", "Octet64" becomes "OCTET_STRING_64", and "Dbpos" or "Tcmd"
                // become "CODEDENUM". Other names such as "INT32" pass through upper-cased.
                string strValue = type.ToUpper();

                if (strValue.Contains("ENUM"))
                {
                    strValue = "ENUMERATED";
                }
                if (strValue.Contains("VISSTRING"))
                {
                    strValue = strValue.Replace("VISSTRING", "VISIBLE_STRING_");
                }
                if (strValue.Contains("OCTET"))
                {
                    strValue = strValue.Replace("OCTET", "OCTET_STRING_");
                }
                if (strValue.Contains("UNICODE"))
                {
                    strValue = strValue.Replace("UNICODE", "UNICODE_STRING_");
                }
                if (strValue.Contains("STRUCT"))
                {
                    strValue = "CONSTRUCTED";
                }

                if (strValue == "DBPOS" || strValue == "TCMD")
                {
                    strValue = "CODEDENUM";
                }

                if (strValue == "ENTRYTIME")
                {
                    strValue = "ENTRY_TIME";
                }

                // A name that is not in the enum makes Enum.Parse throw ArgumentException, which
                // is mapped to BOOLEAN; a null type throws a different exception that is not
                // caught here.
                return (DataAttributeType)Enum.Parse(typeof(DataAttributeType), strValue);
            }
            catch (ArgumentException)
            {
                return DataAttributeType.BOOLEAN;
            }
        }

        /// <summary>
        /// Create a tree from IEC model to IED Details at time of reading.
        /// </summary>
        /// <param name="ied"></param>
        /// <param name="iec"></param>
        private void makeIedModelFromIecModel(NodeBase ied, NodeBase iec)
        {
            // Walks the details tree recursively. Each NodeData or NodeVLM leaf has its ancestor
            // path rebuilt under the view root.
            foreach (NodeBase nodeBaseChild in iec.GetChildNodes())
            {
                if (nodeBaseChild is NodeData || nodeBaseChild is NodeVLM)
                {
                    List<NodeBase> hierarchy = new List<NodeBase>();
                    NodeBase node;

                    // Collects ancestors from the leaf's parent upward, stopping at a NodeIED or
                    // the top, so the list runs child to root until it is reversed.
                    for (node = nodeBaseChild.Parent; node != null && !(node is NodeIED); node = node.Parent)
                    {
                        hierarchy.Add(node);
                    }

                    NodeBase parent = ied;
                    string DataSetFC = "";

                    if (nodeBaseChild is NodeData)
                    {
                        DataSetFC = (nodeBaseChild as NodeData).SCL_FCDesc;
                        // A data node with no functional constraint is left out of the view
                        // entirely.
                        if (String.IsNullOrEmpty(DataSetFC))
                        {
                            continue;
                        }
                    }
                    hierarchy.Reverse();


                    // Rebuilds the chain as LD, LN, then FC, then DO. For example, stVal under DO
                    // Pos, LN XCBR1 and LD "LD0" with FC "ST" ends up under LD0, XCBR1, ST, Pos.
                    // Ancestors of other node types add no level.
                    foreach (NodeBase hNode in hierarchy)
                    {
                        if (hNode is NodeLD)
                        {
                            parent = parent.AddChildNode(new NodeLD(hNode.Name));
                        }
                        else if (hNode is NodeLN)
                        {
                            parent = parent.AddChildNode(new NodeLN(hNode.Name));

                            if (!string.IsNullOrEmpty(DataSetFC))
                            {
                                parent = parent.AddChildNode(new NodeFC(DataSetFC));
                            }
                        }
                        else if (hNode is NodeDO)
                        {
                            parent = parent.AddChildNode(new NodeDO(hNode.Name));
                        }
                    }

                    // A NodeVLM only creates the path, while a data node is linked into the last
                    // node of that path.
                    if (!(nodeBaseChild is NodeVLM))
                    {
                        parent.LinkChildNodeByName(nodeBaseChild);
                    }
                }
                else
                {
                    // Non-leaf nodes are walked further with the same view root, so paths for
                    // deeper leaves still start at the top of the view.
                    makeIedModelFromIecModel(ied, nodeBaseChild);
                }

            }
        }

        /// <summary>
        /// Create LN for IEC
        /// </summary>
        /// <param name="AObjCfgData">Configuration data</param>
        /// <param name="ld">Node Base</param>
        /// <param name="elements">XML Element</param>
        /// <param name="ns">XML Namespace</param>
        private void CreateLogicalNodesIEC(Cfg_ConfigurationData AObjCfgData, NodeBase ld, IEnumerable<XElement> elements, XNamespace ns)
        {
            foreach (var ln in elements)
            {
                // Missing prefix, lnClass, inst or lnType attributes become empty strings rather
                // than failing.
                var attrPrefix = ln.Attribute("prefix");
                var lnPrefix = (attrPrefix != null ? attrPrefix.Value : "");

                XAttribute lnclasss = ln.Attribute("lnClass");
                var lnclass = (lnclasss != null ? lnclasss.Value : "");

                XAttribute insts = ln.Attribute("inst");
                var inst = (insts != null ? insts.Value : "");

                XAttribute nodeTypes = ln.Attribute("lnType");
                var type = (nodeTypes != null ? nodeTypes.Value : "");
                // The LN name joins prefix, class and instance: prefix "Q0", class "XCBR" and inst
                // "1" give "Q0XCBR1", while class "LLN0" with no inst gives "LLN0".
                NodeLN nodeLN = new NodeLN(!string.IsNullOrEmpty(lnPrefix) ? lnPrefix + lnclass + inst : lnclass + inst)
                {
                    TypeId = type,
                    lnClass = lnclass,
                    prefix = lnPrefix,
                    inst = inst
                };

                NodeBase nodeType;

                try
                {
                    // Single throws when the lnType matches no node type, or more than one. The LN
                    // is then logged and added to the LD without children, so positions stay aligned.
                    nodeType = AObjCfgData.FObjIEC61850Data.FobjIEDDetails._nodeTypes.Single(nt => nt.Name.Equals(type));
                }
                catch (Exception ex)
                {
                    Logger.Log("IEC61850ConfigurationFrame", "CreateLogicalNodesIEC :" + ex.Message);
                    ld.AddChildNode(nodeLN);
                    continue;
                }

                // Each DO in the LN type is looked up by its SCL type. A missing or duplicated
                // type makes Single throw, and that DO is logged and left out while the others are
                // still built.
                foreach (NodeBase dataObject in nodeType.GetChildNodes())
                {
                    try
                    {
                        NodeBase datatype = AObjCfgData.FObjIEC61850Data.FobjIEDDetails._dataObjectTypes.Single(dot => dot.Name.Equals((dataObject as NodeDO).SCL_Type));
                        NodeBase nodeDO = nodeLN.AddChildNode(new VelriNex.ConfigurationData.NodeDO(dataObject.Name));
                        // CreateSDO_DA fills the new DO from the matched data object type.
                        CreateSDO_DA(AObjCfgData, nodeDO, datatype);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log("IEC61850ConfigurationFrame", "CreateLogicalNodesIEC :" + ex.Message);
                    }
                }
                // The LN is attached after its DOs are built. Data sets and reports are then
                // created from its DataSet and ReportControl elements, and its children are sorted
                // last, so their order does not depend on the XML.
                ld.AddChildNode(nodeLN);
                CreateIEDDataSet(nodeLN, ln.Elements(ns + "DataSet"), ns);
                CreateIEDReports(AObjCfgData, nodeLN, ln.Elements(ns + "ReportControl"), ns);
                nodeLN.SortImmediateChildren();
            }
        }

    }
}
