/*
 * Edits the display section of a meter's configuration and keeps every control in step with the
 * FObjDisplayData object held by the panel meter's controller. Load must run first. It sets the
 * texts and the status form, hides options the meter does not support, fills the combo boxes and
 * the master tree, copies the stored values into the controls, then runs the license check and
 * records which factory-misc features exist. Control handlers write each change straight back into
 * that data, mostly as single bits of FDisplayFeaturesSS1. The add, delete, move and rename
 * handlers change FDicOfDisplayList through controller calls and make the same change, by index,
 * in the selected-display tree. Apply and Read call the controller on a worker thread through
 * delegate BeginInvoke, show a modal status dialog, and return to the UI thread through Invoke.
 */
using JalnoDor;
using Evnevio.Components.Common;
using ESL.Hawk;
using IxraRen.ResourceFile;
using VelriNex;
using VelriNex.CommonClass;
using VelriNex.FactoryConfig;
using ZalviLin;
using PririNo;
using IxraRen.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.Linq;

namespace IxraRen.Frames.Config
{
    /// <summary>
    /// Settings page for a meter's display section. It shows timeouts, display feature flags,
    /// language, config-page password and the ordered display lists, and reads or writes them
    /// through the panel meter's controller.
    /// </summary>
    public class DisplayFrame : BaseConfigFrame
    {
        private const string AUTOLISTNAME = "Auto List";
        /// <summary>
        /// Status code shared by the apply checks, the worker-thread callbacks and
        /// SetFailureStatus, which turns it into dialog text. It starts at -1 and keeps the last
        /// value written. Apply's own checks write 18 or 19 just before they call SetFailureStatus,
        /// and the callbacks write the controller's return code.
        /// </summary>
        private int FStatusCode = -1;
        /// <summary>
        /// Text of the first root node in tvSelDispList. The add methods compare a target's parent
        /// text with it to tell an auto-list display from a page-separator header, so renaming that
        /// root would change which duplicate checks run.
        /// </summary>
        private const string AUTODISPLAYS = "Automatic display cycling sequence";
        /// <summary>
        /// Factory-misc value meaning the meter supports English only. When IS_MULTILINGUAL holds
        /// this value, multilingual support is switched off in IsMultilingual.
        /// </summary>
        private const int ENGLISH_ONLY = 0xAA;
        /// <summary>
        /// Factory-misc value meaning energy text with import/export is not supported. When
        /// DISPLAY_ENERGY_WITH_IMPEXP_TEXT holds this value, that support is switched off.
        /// </summary>
        private const int IMPEXP_TEXT_NOT_SUPPORTED = 0x55;
        /// <summary>
        /// Holds whichever status method runs next through Invoke: SetUpProgress, SetSuccessStatus
        /// or SetFailureStatus. The click handlers assign it on the UI thread, and the callbacks
        /// reassign it on the worker thread.
        /// </summary>
        private UpdateProgressForm UpdateProgressFormDelegate;
        /// <summary>
        /// Kept as a field because SetConfigurationCallBack must call EndInvoke on the same
        /// delegate instance that started the write.
        /// </summary>
        private ConfigurationDelegate _SetConfigurationDelegate;
        /// <summary>
        /// Same pattern for Read: readBtn_Click_1 starts it and ReadConfigurationCallBack ends it
        /// and takes its status code.
        /// </summary>
        private ConfigurationDelegate _GetConfigurationDelegate;
        /// <summary>
        /// Shape of the status methods that take an operation code, so any of them can be passed to
        /// Invoke.
        /// </summary>
        private delegate void UpdateProgressForm(int OpnCode);
        /// <summary>
        /// Parameterless shape used to marshal SetUpValues onto the UI thread after a successful
        /// read.
        /// </summary>
        private delegate void UpdateHandler();
        /// <summary>
        /// Signature shared by the controller's get and set configuration calls. They take a
        /// section number and return a status code, where 0 means success.
        /// </summary>
        private delegate int ConfigurationDelegate(int ASectionNo);
        /// <summary>
        /// Status dialog. SetUpGUI, SetUpProgress and CommsBusyState each create a new one.
        /// SetSuccessStatus and SetFailureStatus only update whichever instance is current.
        /// </summary>
        private ConnectionStatusForm frmStatus;
        /// <summary>
        /// Source of every value on this page. Nearly all reads and writes go through
        /// _panelMeter.FObjController.FObjConfigurationData.
        /// </summary>
        private PanelMeter _panelMeter;
        private PanelMeterFrame _panelMeterFrame;
        /// <summary>
        /// Per-type resource manager created in SetUpGUI. It stays null until then, so
        /// SetStatusMessage(false) and the Message lookups cannot run earlier.
        /// </summary>
        private ResourceManager resource;
        internal const string ProdName = "MCubed";
        /// <summary>
        /// License agent built for the product name above in offline-only mode. Load sets its
        /// default and available methods to offline-only again before running the check.
        /// </summary>
        private DesktopAgent _desktopAgent = new DesktopAgent(2, ProdName, Modes.OfflineOnly, "");
        /// <summary>
        /// Result of the license check in Load. VisibleChanged and
        /// DisplayEnergywithImportExportText read its Features entries.
        /// </summary>
        private LicenseInfo _licenseInfo;
        /// <summary>
        /// Set in the last step of Load. It is true when the factory-misc list has an
        /// IS_MULTILINGUAL entry, whatever its value, and it gates the language logic in
        /// VisibleChanged.
        /// </summary>
        private bool IsMultilingualSupport;
        /// <summary>
        /// Set in Load like the flag above, but for the DISPLAY_ENERGY_WITH_IMPEXP_TEXT entry. It
        /// gates the call to DisplayEnergywithImportExportText on each show.
        /// </summary>
        private bool EnglishLangWithImpExpSupport;
        private List<TreeViewItem> treeViewList = new List<TreeViewItem>();
        /// <summary>
        /// Node record with an ID and a parent ID. The shown code only declares the list that holds
        /// it and never fills it.
        /// </summary>
        public class TreeViewItem
        {
            public int ID { get; set; }
            public int ParentID { get; set; }
            public string Text { get; set; }
        }

        #region Constructor
        /// <summary>
        /// Builds the controls without a panel meter, so _panelMeter and _panelMeterFrame stay
        /// null.
        /// </summary>
        public DisplayFrame()
        {
            InitializeComponent();
            // Alpha 0 makes the help button's flat border fully transparent.
            btnHelp.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
        }

        /// <summary>
        /// Main constructor. The panel meter must be set before Load, because every handler reads
        /// configuration through _panelMeter.
        /// </summary>
        public DisplayFrame(PanelMeterFrame panelMeterFrame)
        {
            // The panel meter is taken from the frame before the controls are created. The frame
            // is kept in _panelMeterFrame.
            _panelMeter = panelMeterFrame.PanelMeter;
            _panelMeterFrame = panelMeterFrame;
            InitializeComponent();
            btnHelp.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
        }
        #endregion

        #region Control Events
        /// <summary>
        /// Counts every display in the auto list (key 0) plus every manual list keyed by a
        /// page-separator number. Separators themselves are not counted. Example: auto has 5
        /// displays and separators 1 and 2 hold 3 and 4, so the box shows 12. A separator key with
        /// no entry in FDicOfDisplayList throws here.
        /// </summary>
        private void RefreshDisplayCountList()
        {
            int TotalCount = 0;
            TotalCount = _panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FDicOfDisplayList[0].Count;
            foreach (KeyValuePair<int, string> x in _panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FdicPageSeparatorNoAndName)
            {
                TotalCount = TotalCount + _panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FDicOfDisplayList[x.Key].Count;
            }
            tbSelDisplay.Text = TotalCount.ToString();
        }

        private void tableLayoutPanel1_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Wired to the tab control's SelectedIndexChanged. It has no body, so switching tabs
        /// refreshes nothing.
        /// </summary>
        private void DisplayTab_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Order matters here. SetUpGUI creates the resource manager and frmStatus that the later
        /// steps use. SetUpControls fills the combo boxes before SetUpValues picks items from them.
        /// </summary>
        private void DisplayFrame_Load(object sender, EventArgs e)
        {
            SetUpGUI();
            EnableDisableControls();
            SetUpControls();
            SetUpValues();
            tvMstDispList.AllowDrop = true;
            tvSelDispList.AllowDrop = true;
            // Limits the agent to offline-only before either Execute call below runs.
            _desktopAgent.DefaultMethod = Method.OfflineOnly;
            _desktopAgent.AvailableMethods = Method.OfflineOnly;
            // With a free product key the license check runs without a dialog and is forced to
            // report success.
            if (BaseListboxFrame.FreeLicenseProductKey)
            {
                _licenseInfo = _desktopAgent.ExecuteWithoutGUI();
                _licenseInfo.Success = true;
            }
            else
            {
                // Without a free product key, the agent's Execute result is kept as is, including
                // its Success value.
                _licenseInfo = _desktopAgent.Execute();
            }
            // Opening this page counts as visiting and configuring the display section.
            _panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FObjSectionInfo.FIsVisited = true;
            _panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FObjSectionInfo.FIsConfigured = true;
            // Runs last, so the support flags are set before the first VisibleChanged that reads
            // them.
            IsMultilingualAndLangWithImpExpSupport();
        }
        /// <summary>
        /// Function to set the values for controls in the display frame
        /// </summary>
        private void SetUpValues()
        {
            // Runs at Load and again after every successful read. Every control is set from the
            // current display data, and each option is applied only when its support flag is set.
            try
            {
                // IndexOf returns -1 when the stored value is not among the items, which leaves
                // the combo box with no selection.
                this.CmbxNormaltimeOut.SelectedIndex = this.CmbxNormaltimeOut.Items.IndexOf(_panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FSelNormalTimeOut.ToString());

                // Auto-scroll timeout uses the same string lookup as the normal timeout. The
                // stored number must match an item FillCombo produced, or the box is left blank.
                this.CmbxAtScrltimeOut.SelectedIndex = this.CmbxAtScrltimeOut.Items.IndexOf(_panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FSelAutoScrollTimeOut.ToString());

                // A display-off timeout of 0 maps to the first item. On the meter types listed in
                // SetUpControls, that item is "Always ON".
                if (_panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FSelDisplayOffTimeOut.ToString().ToUpper().Equals("0"))
                {
                    this.CmbxDisplayOffTimeOut.SelectedIndex = 0;
                }
                else
                {
                    this.CmbxDisplayOffTimeOut.SelectedIndex = this.CmbxDisplayOffTimeOut.Items.IndexOf(_panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FSelDisplayOffTimeOut.ToString());
                }

                // These buttons are set even though EnableDisableControls always hides their
                // group. Assigning Checked raises the shared start-scrolling handler, which writes
                // the same index back.
                if (_panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FObjOptions.FStartAutoScrollOptnSup)
                {
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FSelStartAutoScrollingIndex == 0)
                    {
                        rdBtnStartScrollingNxtDisp.Checked = true;
                    }
                    else
                    {
                        rdBtnStartAutoScrollingFirstDisp.Checked = true;
                    }
                }
                if (_panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FObjOptions.FDisplayOBISCodeOptnSup)
                {
                    // Bit 0 of FDisplayFeaturesSS1 holds the OBIS code flag. The handler on the
                    // Enable button writes it back.
                    rdBtnEnableOBISCode.Checked = ((_panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FDisplayFeaturesSS1 & 0x01) == 0x01);
                    rdBtnDisableOBISCode.Checked = ((_panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FDisplayFeaturesSS1 & 0x01) == 0x00);
                }

                if (_panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FObjOptions.FDisplayImportExportSignOptnSup)
                {
                    // Bit 1 holds the import/export sign flag. Example: the value 0x02 checks
                    // Enable.
                    rdbtnEnableImportExportSign.Checked = ((_panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FDisplayFeaturesSS1 >> 1) & 0x01) == 0x01;
                    rdbtnDisableImportExportSign.Checked = ((_panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FDisplayFeaturesSS1 >> 1) & 0x01) == 0x00;
                    // Copies the disable state into the shared static flag that the sign handler
                    // also updates.
                    PririNo.ConfigurationUtility.isDisableImportExportSign = rdbtnDisableImportExportSign.Checked;
                }

                if (_panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FObjOptions.FDisplayRisingDemandTimeOptnSup)
                {
                    // Bit 3 selects elapsed time when set and remaining time when clear.
                    rdbtnElapseTime.Checked = ((_panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FDisplayFeaturesSS1 >> 3) & 0x01) == 0x01;
                    rdbtnRemainingTime.Checked = ((_panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FDisplayFeaturesSS1 >> 3) & 0x01) == 0x00;
                }

                if (_panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FObjOptions.FDisplayDateFormatOptnSup)
                {
                    // Bit 4 selects MM date format when set and DD when clear. Bit 4 is also
                    // written by the multilingual logic in VisibleChanged.
                    rdbtnDateFormatMM.Checked = ((_panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FDisplayFeaturesSS1 >> 4) & 0x01) == 0x01;
                    rdbtnDateFormatDD.Checked = ((_panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FDisplayFeaturesSS1 >> 4) & 0x01) == 0x00;
                }

                if (_panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FObjOptions.FDisplayLanguageOptnSup)
                {
                    // A stored language that is not in the list gives -1 and no selection. This
                    // includes "English(Without Imp/Exp Text)", which SetUpControls removes from
                    // the items.
                    this.CmbxDisplayLanguage.SelectedIndex = this.CmbxDisplayLanguage.Items.IndexOf(_panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FSelDisplayLanguage.ToString());
                    // Publishes the stored language to the shared static field that
                    // DisplayEnergywithImportExportText reads when it picks an index.
                    PririNo.ConfigurationUtility.selLanguage = _panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FSelDisplayLanguage.ToString();
                }

                if (_panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FObjOptions.FDisplayConfigPagePasswordOptnSup)
                {
                    // Replaces the default password text that SetUpGUI placed in the box.
                    this.txtBxDisplayConfigPagePassword.Text = _panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FSelDisplayConfigPagePassword;
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == DLMS_METER_TYPE.PROTEUSCOMM)
                    {
                        // Calling the checkbox handler applies the masked or plain password
                        // character to match the current checkbox state.
                        chkBxShowPassword_CheckedChanged(null, null);

                    }
                }
                #region PROTEUSPROQ
                // PROTEUSCOMM uses the whole FDisplayFeaturesSS1 byte as the import/export on/off
                // flag, not single bits. Only exactly 0x01 counts as enabled.
                if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == DLMS_METER_TYPE.PROTEUSCOMM)
                {
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FDisplayFeaturesSS1 == 0x01)
                    {
                        rdbEnableProQ.Checked = true; rdbDisableProQ.Checked = false;
                    }
                    else
                    {
                        rdbEnableProQ.Checked = false; rdbDisableProQ.Checked = true;
                    }
                    // A vector view value of 0 selects the 3 o'clock button; any other value
                    // selects 12 o'clock.
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FVectorViewProQ == 0)
                    {
                        rdb3oclock.Checked = true;
                    }
                    else { rdb12oclock.Checked = true; }
                }
                #endregion
                // Rebuilds the selected-display tree from the data, then collapses both trees.
                // Because SetUpValues also runs after a read, the tree is rebuilt from the newly
                // read lists. This also runs for PROTEUSCOMM, whose list tab is removed.
                FillSelectedDisplayTreeView();
                this.tvMstDispList.CollapseAll();
                this.tvSelDispList.CollapseAll();
            }
            catch (System.Exception ex)
            {
                // All failures are logged and swallowed, so a partly filled page can stay on
                // screen.
                Spark.Extensions.Logger.Log("DisplayFrame", "SetUpValues :" + (string)ex.Message);
            }
        }
        /// <summary>
        /// Function to initialize Tab control and GUI control
        /// </summary>
        private void SetUpGUI()
        {
            // Must run before SetStatusMessage or any resource lookup, since those read this
            // field.
            resource = new System.Resources.ResourceManager(this.GetType());

            // Created here so that apply's access and section failures, which call
            // SetFailureStatus and ShowDialog without creating a form, have an instance before any
            // progress dialog exists.
            frmStatus = new ConnectionStatusForm();
            // Labels come from two places: GetString on this type's resource manager, and the
            // Rx_Display resource class.
            tbDisplayTimeOut.Text = resource.GetString("RS_DisplayControls");
            lblDisplayOffTmOt.Text = resource.GetString("RS_DisplayOffTimeOut");
            lblNrmlTmOt.Text = resource.GetString("RS_NormalTimeOut");
            lblAtScrlTmOt.Text = resource.GetString("RS_AutoScrollingTimeOut");
            tbDisplayList.Text = Rx_Display.RS_Display;
            GrpBxDisplayTmOt.Text = resource.GetString("RS_DisplayTimeOuts");
            rdBtnStartScrollingNxtDisp.Text = Rx_Display.RS_STARTASWITHNEXDISPLAY;
            rdBtnStartAutoScrollingFirstDisp.Text = Rx_Display.RS_STARTASWITHFIRSTDISPLAY;
            GrpBxMasterDisp.Text = Rx_Display.RS_MASTERDISPLAY;
            GrpBxSelDisplay.Text = Rx_Display.RS_SelectedDisplayList;
            rdBtnDisableOBISCode.Text = Rx_Display.RS_DISABLEOBISCODE;
            rdBtnEnableOBISCode.Text = Rx_Display.RS_ENABLEOBISCODE;
            GrpBxDisplayOBIScode.Text = Rx_Display.RS_DISPLAYOBISCODE;
            rdBtnDisableOBISCode.Text = Rx_Display.RS_DISABLEOBISCODE;
            rdBtnEnableOBISCode.Text = Rx_Display.RS_ENABLEOBISCODE;
            GrpBxDisplayOBIScode.Text = Rx_Display.RS_DISPLAYOBISCODE;
            rdbtnDisableImportExportSign.Text = Rx_Display.RS_DISABLEIMPEXPSIGN;
            rdbtnEnableImportExportSign.Text = Rx_Display.RS_ENABLEIMPEXPSIGN;
            GrpBxImportExportSign.Text = Rx_Display.RS_DISPLAYIMPEXPSIGN;
            rdbtnRemainingTime.Text = Rx_Display.RS_RemainingTime;
            rdbtnElapseTime.Text = Rx_Display.RS_ElapsedTime;
            GrpBxRisingDemandTime.Text = Rx_Display.RS_DISPLAYRISINGDEMANDTIME;
            lblDisplayConfigPagePassword.Text = resource.GetString("RS_ConfigPagePassword");
            lblDisplayLanguage.Text = resource.GetString("RS_DisplayLanuage");
            // Default password text. SetUpValues overwrites it when the password option is
            // supported.
            txtBxDisplayConfigPagePassword.Text = Rx_Display.RS_DefaultPassword;
            GrpBxDisplayConfiguration.Text = resource.GetString("RS_Display_Configuration");
            lblLanguageCaption.Text = resource.GetString("RS_Language_Caption");

            // All three timeout panels share the same seconds caption.
            lblAtScrlTmOtCaption.Text = resource.GetString("RS_INSECONDS_CAPTION");
            lblDisplayOffTmOtCaption.Text = resource.GetString("RS_INSECONDS_CAPTION");
            lblNrmlTmOtCaption.Text = resource.GetString("RS_INSECONDS_CAPTION");

            GrpBxDateFormat.Text = Rx_Display.RS_DateFormat;
            rdbtnDateFormatDD.Text = Rx_Display.RS_DateFormat_DDMMYY;
            rdbtnDateFormatMM.Text = Rx_Display.RS_DateFormat_MMDDYY;
            #region PROTEUSPROQ
            // ProQ texts are set for every meter type, but EnableDisableControls shows their panel
            // only for PROTEUSCOMM.
            rdbEnableProQ.Text = resource.GetString("Enable");
            rdbDisableProQ.Text = resource.GetString("Disable");
            grpbxImportExportProQ.Text = resource.GetString("Message1");
            rdb3oclock.Text = resource.GetString("Clock3");
            rdb12oclock.Text = resource.GetString("Clock12");
            grpbxVector.Text = resource.GetString("VectorView");
            #endregion
            // Both buttons start enabled, and offline mode disables them on the next line.
            applyBtn.Enabled = true; readBtn.Enabled = true;
            // Offline mode has no meter to read from or write to, so both buttons are disabled.
            if (_panelMeter.FObjController.IsOfflineMode) { this.applyBtn.Enabled = false;  this.readBtn.Enabled = false; }
            if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == DLMS_METER_TYPE.PROTEUSCOMM)
            {
            // PROTEUSCOMM meters have no display-list tab. The master tree and maximum count are
            // also skipped in SetUpControls for that type.
            tbCtrlDisplay.TabPages.Remove(this.tbDisplayList);
            // Only PROTEUSCOMM shows the show-password box. SetUpValues then calls its handler so
            // the mask matches the box's state.
            chkBxShowPassword.Visible = true;}
            else
            { chkBxShowPassword.Visible = false;}
        }

        /// <summary>
        /// Function to show or hide controls based on the supported display options
        /// </summary>
        private void EnableDisableControls()
        {
            // Resets the status label to the green info text. This needs resource, so SetUpGUI
            // must run first.
            SetStatusMessage(false);

            // The start-scrolling group is hidden for every meter, whatever
            // FStartAutoScrollOptnSup says.
            PnlDisplayAtScrlStart.Visible = false;
            GrpBxDisplayAtScrlStart.Visible = false;

            // When OBIS display is supported, only the Disable button is made visible and the
            // group keeps its designer visibility. When it is not supported, the whole group is
            // hidden.
            if (_panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FObjOptions.FDisplayOBISCodeOptnSup)
            {
                rdBtnDisableOBISCode.Visible = true;
            }
            else
            {
                GrpBxDisplayOBIScode.Visible = false;
            }

            if (_panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FObjOptions.FDisplayImportExportSignOptnSup)
            {
                GrpBxImportExportSign.Visible = true;
            }
            else
            {
                GrpBxImportExportSign.Visible = false;
            }

            if (_panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FObjOptions.FDisplayRisingDemandTimeOptnSup)
            {
                GrpBxRisingDemandTime.Visible = true;
            }
            else
            {
                GrpBxRisingDemandTime.Visible = false;
            }

            // Date format, language and password each map their support flag directly to the
            // visibility of their control.
            if (_panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FObjOptions.FDisplayDateFormatOptnSup) { GrpBxDateFormat.Visible = true; } else { GrpBxDateFormat.Visible = false; }
            if (_panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FObjOptions.FDisplayLanguageOptnSup) { PnlDisplayLanguage.Visible = true; } else { PnlDisplayLanguage.Visible = false; }
            if (_panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FObjOptions.FDisplayConfigPagePasswordOptnSup) { PnlDisplayConfigPagePassword.Visible = true; } else { PnlDisplayConfigPagePassword.Visible = false; }

            // The configuration group box is hidden only when both the language and the password
            // panels are hidden.
            if ((PnlDisplayLanguage.Visible == false) && (PnlDisplayConfigPagePassword.Visible == false))
            {
                // There is no matching branch that shows the group again. EnableDisableControls
                // runs only from Load, so the group stays hidden for the page's life.
                GrpBxDisplayConfiguration.Visible = false;
            }
            #region PROTEUSPROQ
            if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == DLMS_METER_TYPE.PROTEUSCOMM)
            {
                // The features panel holds the OBIS, sign, rising-demand and date-format groups,
                // and all of them are hidden for PROTEUSCOMM.
                pnlDisplayFeatures.Visible = false;
                pnlDisplayProQ.Visible = true;
                // Moves the ProQ panel into the place left by the hidden features panel.
                pnlDisplayProQ.Location = new Point(3, 319);
            }
            else
            {
                pnlDisplayProQ.Visible = false;
            }
            #endregion
        }


        /// <summary>
        /// true shows the current label text in red as an error. false shows the green info text
        /// and replaces the label text.
        /// </summary>
        internal void SetStatusMessage(bool Aflag)
        {
            // Fading is turned off so the message stays until the next call replaces it.
            FdgLblErrorMsg.FadingEnabled = false;
            if (Aflag)
            {
                // The red path keeps the text the caller set just before, so callers assign
                // FdgLblErrorMsg.Text first and then pass true.
                FdgLblErrorMsg.ForeColor = Color.Red;
            }
            else
            {
                FdgLblErrorMsg.ForeColor = Color.Green;
                // The green path always replaces the text with RS_DisplayInfo, so a message set
                // just before a call with false does not stay on screen.
                FdgLblErrorMsg.Text = resource.GetString("RS_DisplayInfo");
            }
        }
        /// <summary>
        /// Function to set up combo controls
        /// </summary>
        private void SetUpControls()
        {
            // Each timeout combo box lists values from min to max in steps of the interval limit's
            // FMax.
            FillCombo(this.CmbxNormaltimeOut, _panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FNormalTimeOutLimit.FMin,
                     _panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FNormalTimeOutLimit.FMax,
                     _panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FNormalTimeOutIntervalLimit.FMax
                     );

            // Auto-scroll and display-off timeouts use the same min, max and step scheme as the
            // normal timeout.
            FillCombo(this.CmbxAtScrltimeOut, _panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FAutoScrollingTimeOutLimit.FMin,
                     _panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FAutoScrollingTimeOutLimit.FMax,
                     _panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FAutoScrollingTimeOutIntervalLimit.FMax
                     );
            FillCombo(this.CmbxDisplayOffTimeOut, _panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FDisplayOffTimeOutLimit.FMin,
                     _panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FDisplayOffTimeOutLimit.FMax,
                     _panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FDisplayOffTimeOutIntervalLimit.FMax
                     );
            // The four meter types listed here are the same four for which VisibleChanged shows
            // the help button.
            switch (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType)
            {
                case DLMS_METER_TYPE.POSEIDON:
                case DLMS_METER_TYPE.PROTEUS:
                case DLMS_METER_TYPE.PROTEUS_3PH_MK10E:
                case DLMS_METER_TYPE.PROTEUSCOMM:
                    {
                        // On these meter types, 0 is shown as "Always ON", so a numeric "0" item
                        // is swapped for that text. The selection handler maps it back to 0.
                        if (CmbxDisplayOffTimeOut.Items[0].ToString() == "0")
                        {
                            // A leading "0" is removed only when it is there, but "Always ON" is
                            // inserted either way. Example: limits 0 to 60 in steps of 10 give
                            // "0","10",…,"60", which becomes "Always ON","10",…,"60". With a
                            // minimum of 5 the list becomes "Always ON","5",…
                            CmbxDisplayOffTimeOut.Items.RemoveAt(0);
                        }
                        CmbxDisplayOffTimeOut.Items.Insert(0, "Always ON");
                        // Selects the default display-off timeout. SetUpValues later overwrites
                        // this with the meter's stored value.
                        CmbxDisplayOffTimeOut.SelectedIndex = this.CmbxDisplayOffTimeOut.Items.IndexOf(_panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FDisplayOffTimeOutLimit.FDefault.ToString());
                    }
                    break;
            }
            // The master tree and the maximum count are set up only for meters that keep the
            // display-list tab.
            if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType != DLMS_METER_TYPE.PROTEUSCOMM)
            {
                FillMasterTreeView();
                // The display limit includes page separators, so the separator count is
                // subtracted. Example: a limit of 100 with 3 separators shows 97.
                tbMaxDisplay.Text = (_panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FDisplayLimit.FMax - _panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FNoOfDisplayPageSep).ToString();
            }
            if (_panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FObjOptions.FDisplayLanguageOptnSup)
            {
                // The language items are rebuilt from FObjLanguageList in list order, so the combo
                // index matches that list's order until the removal below.
                CmbxDisplayLanguage.Items.Clear();

                for (int i = 0; i < _panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FObjLanguageList.Count; i++)
                {
                    CmbxDisplayLanguage.Items.Add(_panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FObjLanguageList[i].FParameterName);
                }

                if (CmbxDisplayLanguage.Items.Count > 0)
                {
                    // Picks the first language as a default. SetUpValues later selects the stored
                    // one.
                    CmbxDisplayLanguage.SelectedIndex = 0;
                }
            //English language without imp/exp removed
                CmbxDisplayLanguage.Items.Remove("English(Without Imp/Exp Text)");
            }
        }
        /// <summary>
        /// Function to fill display treeview
        /// </summary>
        public void FillSelectedDisplayTreeView()
        {
            // Builds a fixed layout that SetIndexOfNodeToAdd depends on. Root 0 is the auto list
            // (key 0). Root 1 holds one header per page separator, numbered 1 to
            // FNoOfDisplayPageSep, and each header holds the displays of list key i.
            tvSelDispList.Nodes.Clear();
            TreeNode parentNode = tvSelDispList.Nodes.Add(AUTODISPLAYS);
            // Headers and groups use image index 0, and individual displays use image index 1, in
            // both trees.
            parentNode.ImageIndex = 0;
            for (int i = 0; i < _panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FDicOfDisplayList[0].Count; i++)
            {
                parentNode.Nodes.Add(_panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FDicOfDisplayList[0][i].FDisplayName).ImageIndex = 1;
            }
            TreeNode tnnormal;
            tnnormal = tvSelDispList.Nodes.Add("Manual Displays");
            tnnormal.ImageIndex = 0;
            TreeNode tn1;

            // Separator keys run from 1 upward with no gaps. Each key up to FNoOfDisplayPageSep
            // must exist in both FdicPageSeparatorNoAndName and FDicOfDisplayList, because both
            // are indexed directly.
            for (int i = 1; i <= _panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FNoOfDisplayPageSep; i++)
            {
                tn1 = tnnormal.Nodes.Add(_panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FdicPageSeparatorNoAndName[i]);
                tn1.ImageIndex = 0;
                for (int j = 0; j < _panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FDicOfDisplayList[i].Count; j++)
                {
                    // Null entries in a separator's list are skipped, so tree positions can differ
                    // from list positions when nulls are present.
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FDicOfDisplayList[i][j] != null)
                    {
                        tn1.Nodes.Add(_panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FDicOfDisplayList[i][j].FDisplayName).ImageIndex = 1;
                    }
                }
            }
            // Updates the selected-count box after every rebuild.
            RefreshDisplayCountList();
        }
        /// <summary>
        /// Function to fill master group treeview
        /// </summary>
        public void FillMasterTreeView()
        {
            // Adds nodes to whatever the tree already holds and does not clear it. The only call
            // is from SetUpControls during Load.
            try
            {
                TreeNode tn1;
                foreach (VelriNex.ConfigurationData.GroupDisplay x in _panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FListGroupMaster)
                {
                    tn1 = tvMstDispList.Nodes.Add(x.FGroupName);
                    // The group number goes into the node Tag. ValidateAndAddDisplayGroup unboxes
                    // it as an int for validation.
                    tn1.Tag = x.FGroupNo;
                    tn1.ImageIndex = 0;
                    // Master node positions follow FListGroupMaster and FListDisplay exactly. The
                    // add methods use a node's Parent.Index and Index to look the display back up,
                    // so this order must not change.
                    foreach (VelriNex.ConfigurationData.Display y in x.FListDisplay)
                    {
                        tn1.Nodes.Add(y.FDisplayName).ImageIndex = 1;
                    }
                }
            }
            catch (Exception Ex)
            {
                Spark.Extensions.Logger.Log("DisplayFrame", "FillMasterTreeView :" + (string)Ex.Message);
            }
        }

        private void PopulateTreeView(int parentId, TreeNode parentNode)
        {
        }

        /// <summary>
        /// Function to set up combo controls
        /// </summary>
        /// <param name="aCmbx">Combobox passed</param>
        private void FillCombo(ComboBox aCmbx, int AStartVal, int AEndVal, int AInterval)
        {
            aCmbx.Items.Clear();
            // Adds every value from start to end inclusive, in steps of AInterval, as strings.
            // Example: 5, 30, 5 gives "5","10","15","20","25","30". The loop only ends when
            // AInterval is positive.
            for (int i = AStartVal; i <= AEndVal; i = i + AInterval)
            {
                aCmbx.Items.Add((i).ToString());
            }
        }

        /// <summary>
        /// One handler serves all four combo boxes, told apart by their designer Tag: 1 normal, 2
        /// auto-scroll, 3 display-off, 4 language.
        /// </summary>
        private void CmbxNormaltimeOut_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // The designer stores each Tag as a string from "1" to "4", and Convert.ToInt32 parses
            // it. A box without one of those tags matches no case and changes nothing.
            switch (Convert.ToInt32((sender as ComboBox).Tag))
            {
                case 1:
                    // The selected item is one of the strings FillCombo made, so parsing it gives
                    // back the timeout number.
                    _panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FSelNormalTimeOut = Convert.ToInt32(this.CmbxNormaltimeOut.SelectedItem);
                    break;
                case 2:
                    _panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FSelAutoScrollTimeOut = Convert.ToInt32(this.CmbxAtScrltimeOut.SelectedItem);
                    break;
                case 3:
                    // "Always ON" is stored as a timeout of 0.
                    if (CmbxDisplayOffTimeOut.SelectedItem.ToString().ToUpper().Equals("ALWAYS ON"))
                    {
                        _panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FSelDisplayOffTimeOut = 0;
                    }
                    else
                    {
                        _panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FSelDisplayOffTimeOut = Convert.ToInt32(this.CmbxDisplayOffTimeOut.SelectedItem);
                    }
                    break;
                case 4:
                    // The language is stored by its display name, and the shared static
                    // selLanguage is kept equal to it.
                    _panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FSelDisplayLanguage = CmbxDisplayLanguage.SelectedItem.ToString();
                    PririNo.ConfigurationUtility.selLanguage = _panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FSelDisplayLanguage;
                    break;
            }
        }

        /// <summary>
        /// Both start-scrolling buttons share this handler. Next display stores 0 and first display
        /// stores 1.
        /// </summary>
        private void rdBtnStartScrollingNxtDisp_CheckedChanged(object sender, EventArgs e)
        {
            // The handler fires for both buttons whenever either one changes, but the stored index
            // depends only on the Next button's state.
            if (rdBtnStartScrollingNxtDisp.Checked)
            {
                _panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FSelStartAutoScrollingIndex = 0;
            }
            else
            {
                _panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FSelStartAutoScrollingIndex = 1;
            }
        }
        private void renamePageSeparatorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Turns on label editing for the selected node. tvSelDispList_AfterLabelEdit checks
            // the new name and turns editing off.
            tvSelDispList.LabelEdit = true;
            tvSelDispList.SelectedNode.BeginEdit();
        }
        /// <summary>
        /// A null label means the edit was cancelled. A name outside the configured length limits
        /// is rejected.
        /// </summary>
        private void tvSelDispList_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            if (e.Label != null)
            {
                if ((e.Label.Length < _panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FDisplayPageSeparatorNameLenLimit.FMin) || (e.Label.Length > _panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FDisplayPageSeparatorNameLenLimit.FMax))
                {
                    // CancelEdit restores the old text. The return skips the LabelEdit reset
                    // below, so editing stays enabled after a rejected name.
                    e.CancelEdit = true;
                    return;
                }
                else
                {
                    e.CancelEdit = false;
                    // Separator keys start at 1, so the node index under the manual root is
                    // shifted by one.
                    _panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FdicPageSeparatorNoAndName[tvSelDispList.SelectedNode.Index + 1] = e.Label;
                    RefreshDisplayCountList();
                }
            }
            // Reached after a cancelled edit (null label) or an accepted name.
            tvSelDispList.LabelEdit = false;
        }
        /// <summary>
        /// Checks run in order: port available, then access level, then section status. Each
        /// failure shows its own status code in the dialog.
        /// </summary>
        private void applyBtn_Click_1(object sender, EventArgs e)
        {
            // Reports status -1 to the base frame before any check. The callback later reports the
            // real status code.
            UpdateProgressStatusPlugIn(-1);
            if (!_panelMeter.FObjController.CheckComport())
            {
                // Every failure dialog in this handler uses 21 as its operation code, and the read
                // path uses 22. CommsBusyState shows the busy-port text and its own dialog.
                CommsBusyState(21);
                return;
            }
            else if (!_panelMeter.FObjController.IsConfigurationSupportedForAccessLevel((int)ACCESS_LEVEL.CONFIGURATION, false))
            {
                // Codes 18 and 19 go through the FStatusCode field, because SetFailureStatus reads
                // the status text from that field and not from its argument.
                FStatusCode = 18;
                SetFailureStatus(21);
                frmStatus.ShowDialog();
                return;
            }
            else if (_panelMeter.FObjController.SectionStatusBeforeApplyingTar((int)CWriteSectionsCodeDescription.DISPLAY_SECTION))
            {
                // The controller's write method is stored in the field so the callback can end it.
                this._SetConfigurationDelegate = _panelMeter.FObjController.SetConfigurationData;
                // The write runs on a worker thread. The callback returns to the UI through
                // Invoke.
                this._SetConfigurationDelegate.BeginInvoke((int)CWriteSectionsCodeDescription.DISPLAY_SECTION, SetConfigurationCallBack, null);
                // Invoke on the UI thread runs SetUpProgress directly and blocks in ShowDialog.
                // The worker's Invoke calls run inside that dialog's message loop.
                UpdateProgressFormDelegate = SetUpProgress;
                // SetUpProgress shows a modal dialog. Its OK button is enabled by the success or
                // failure callback.
                Invoke(UpdateProgressFormDelegate, (int)OperationType.ApplyPara);
            }
            else
            {
                FStatusCode = 19;
                SetFailureStatus(21);
                frmStatus.ShowDialog();
                return;
            }
        }
        /// <summary>
        /// Runs on the worker thread. The local variable shadows the field, and the field is then
        /// updated so that SetFailureStatus reads the same code.
        /// </summary>
        public void SetConfigurationCallBack(IAsyncResult ar)
        {
            int FStatusCode = _SetConfigurationDelegate.EndInvoke(ar);
            this.FStatusCode = FStatusCode;
            if (FStatusCode == 0)
            {
                UpdateProgressFormDelegate = SetSuccessStatus;
            }
            else
            {
                UpdateProgressFormDelegate = SetFailureStatus;
            }
            // Invoke blocks the worker until the dialog has been updated on the UI thread. Only
            // then are the meter status and progress code passed to the base frame.
            Invoke(UpdateProgressFormDelegate, (int)OperationType.ApplyPara);
            this.UpdateMeterStatusDetailPlugIn(this._panelMeter.FObjController.ReturnMeterStatusDetails(this._panelMeter.FObjController.FObjConfigurationData, false, false, ""));
            this.UpdateProgressStatusPlugIn(FStatusCode);
        }

        /// <summary>
        /// Worker-thread callback for Read. It follows the same steps as the apply callback, but on
        /// success it also runs SetUpValues on the UI thread so that every control shows the values
        /// just read. On failure the controls keep their old values.
        /// </summary>
        public void ReadConfigurationCallBack(IAsyncResult ar)
        {
            int FStatusCode = 0;
            FStatusCode = _GetConfigurationDelegate.EndInvoke(ar);
            this.FStatusCode = FStatusCode;
            if (FStatusCode == 0)
            {
                UpdateProgressFormDelegate = SetSuccessStatus;
                Invoke(UpdateProgressFormDelegate, (int)OperationType.ReadPara);
                // After a successful read, the controls are refreshed from the new data on the UI
                // thread.
                Invoke(new UpdateHandler(SetUpValues));
            }
            else
            {
                UpdateProgressFormDelegate = SetFailureStatus;
                Invoke(UpdateProgressFormDelegate, (int)OperationType.ReadPara);
            }
            this.UpdateMeterStatusDetailPlugIn(_panelMeter.FObjController.ReturnMeterStatusDetails(_panelMeter.FObjController.FObjConfigurationData, false, false, ""));
            this.UpdateProgressStatusPlugIn(FStatusCode);
        }

        /// <summary>
        /// Opens a fresh modal status dialog for the given operation code and does not return until
        /// the dialog closes. SetSuccessStatus or SetFailureStatus, run by the callback, end the
        /// wait.
        /// </summary>
        public void SetUpProgress(int OpnCode)
        {
            string lOperationMsg = "";
            string lStatusMsg = "";
            string lResultMsg = "";
            // A new status form is created for each operation, and the callbacks then update this
            // instance.
            frmStatus = new ConnectionStatusForm();
            // The three message texts for the operation code are filled through ref arguments and
            // then copied into the dialog.
            OperationTypeDescription.SetUpProgress(OpnCode, ref lOperationMsg, ref lStatusMsg, ref lResultMsg);
            frmStatus.SetOperationMessage(lOperationMsg);
            frmStatus.SetStatusMessage(lStatusMsg);
            frmStatus.SetResultMessage(lResultMsg);
            frmStatus.ShowDialog();
        }
        /// <summary>
        /// Updates the current dialog for success, stops its picture and enables OK.
        /// </summary>
        public void SetSuccessStatus(int OpnCode)
        {
            string lOperationMsg = "";
            string lStatusMsg = "";
            string lResultMsg = "";
            OperationTypeDescription.SetUpSuccess(OpnCode, ref lOperationMsg, ref lStatusMsg, ref lResultMsg);
            frmStatus.SetOperationMessage(lOperationMsg);
            frmStatus.SetStatusMessage(lStatusMsg);
            frmStatus.SetResultMessage(lResultMsg);
            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;
            // Setting DialogResult on a form shown with ShowDialog closes it, so a success
            // dismisses the progress dialog by itself.
            frmStatus.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Unlike success, this leaves DialogResult unset, so the dialog stays open with OK enabled
        /// and the user must close it.
        /// </summary>
        public void SetFailureStatus(int Opncode)
        {
            string lOperationMsg = "";
            string lStatusMsg = "";
            string lResultMsg = "";
            OperationTypeDescription.SetUpFailure(Opncode, ref lOperationMsg, ref lStatusMsg, ref lResultMsg);
            frmStatus.SetOperationMessage(lOperationMsg);
            // The status text comes from the FStatusCode field, so that field must be set before
            // this call.
            lStatusMsg = StatusMessageDescription.GetStatusMessages(FStatusCode);
            frmStatus.SetStatusMessage(lStatusMsg);
            frmStatus.SetResultMessage(lResultMsg);
            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;
        }

        /// <summary>
        /// Used when CheckComport fails. It builds its own dialog, always shows the COMPORT_BUSY
        /// status text whatever FStatusCode holds, and blocks until the user closes it.
        /// </summary>
        public void CommsBusyState(int Opncode)
        {
            string lOperationMsg = "";
            string lStatusMsg = "";
            string lResultMsg = "";
            frmStatus = new ConnectionStatusForm();
            OperationTypeDescription.SetUpFailure(Opncode, ref lOperationMsg, ref lStatusMsg, ref lResultMsg);
            frmStatus.SetOperationMessage(lOperationMsg);
            lStatusMsg = StatusMessageDescription.GetStatusMessages((int)ReturnStatus.COMPORT_BUSY);
            frmStatus.SetStatusMessage(lStatusMsg);
            frmStatus.SetResultMessage(lResultMsg);
            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;
            frmStatus.ShowDialog();
        }

        public void CheckLogicalGroupValidation(int Opncode)
        {
        }
        /// <summary>
        /// Reads the display section from the meter. It refreshes the count box first, then runs
        /// GetConfigurationData on a worker thread with 22 as the failure operation code.
        /// </summary>
        private void readBtn_Click_1(object sender, EventArgs e)
        {
            UpdateProgressStatusPlugIn(-1);
            if (!_panelMeter.FObjController.CheckComport())
            {
                CommsBusyState(22);
                return;
            }
            else
            {
                RefreshDisplayCountList();
                _GetConfigurationDelegate = _panelMeter.FObjController.GetConfigurationData;
                _GetConfigurationDelegate.BeginInvoke((int)CWriteSectionsCodeDescription.DISPLAY_SECTION, ReadConfigurationCallBack, null);
                UpdateProgressFormDelegate = SetUpProgress;
                Invoke(UpdateProgressFormDelegate, (int)OperationType.ReadPara);
            }
        }

        /// <summary>
        /// Maps a selected-tree node to list indexes. pIndex is the list key: 0 for auto, or
        /// separator number plus 1 for manual. cIndex is the position inside that list, or -1 when
        /// the node is a list header. The manual root (level 0, index 1) leaves both untouched, so
        /// callers start them at -1 to detect it.
        /// </summary>
        private void SetIndexOfNodeToAdd(TreeNode ATgtNode, ref int pIndex, ref int cIndex)
        {
            try
            {
                // Level 0, index 0 is the auto root, so additions append to list 0.
                if ((ATgtNode.Level == 0) && (ATgtNode.Index == 0))
                {
                    pIndex = 0;
                    cIndex = -1;
                }
                else if ((ATgtNode.Level == 1) && (ATgtNode.Parent.Index == 1))
                {
                    // A separator header under the manual root. Example: the second header (Index
                    // 1) gives pIndex 2 and cIndex -1.
                    pIndex = ATgtNode.Index + 1;
                    cIndex = -1;
                }
                else if ((ATgtNode.Level == 1) && (ATgtNode.Parent.Index == 0))
                {
                    // A display directly under the auto root. Its tree index is its position in
                    // list 0.
                    pIndex = 0;
                    cIndex = ATgtNode.Index;
                }
                else if (ATgtNode.Level == 2)
                {
                    // A display under a separator header. Example: the third display under the
                    // first header gives pIndex 1 and cIndex 2.
                    pIndex = ATgtNode.Parent.Index + 1;
                    cIndex = ATgtNode.Index;
                }
            }
            catch (Exception Ex)
            {
                Spark.Extensions.Logger.Log("DisplayFrame", "SetIndexOfNodeToAdd :" + (string)Ex.Message);
            }
        }

        /// <summary>
        /// A level-1 master node is a single display and a level-0 node is a group. Any other level
        /// leaves FOptionId at -1.
        /// </summary>
        private ValidateSingleParameter GetValidationObjectForDisplay(int level)
        {
            ValidateSingleParameter ObjVSP = null;
            try
            {
                ObjVSP = new ValidateSingleParameter();
                ObjVSP.FOptionId = -1;
                if (level == 1)
                {
                    // A level-1 master node is a single display, and btnAdd sends it to
                    // ValidateAndAddDisplay.
                    ObjVSP.FOptionId = (int)LIST_TYPE.DISPLAYPARA;
                }
                else if (level == 0)
                {
                    ObjVSP.FOptionId = (int)LIST_TYPE.DISPLAYGROUP;
                }
            }
            catch (Exception Ex)
            {
                Spark.Extensions.Logger.Log("DisplayFrame", "GetValidationObjectForDisplay :" + (string)Ex.Message);
            }
            return ObjVSP;
        }
        /// <summary>
        /// Adds one master display to one target in the selected tree. The controller validates the
        /// display name against the section first. On 0, the code asks about duplicates, inserts
        /// the record into the data, then inserts a matching tree node. TargetLevel is the target
        /// node's level, and it decides which lists the duplicate search covers.
        /// </summary>
        private void ValidateAndAddDisplay(ValidateSingleParameter ObjVSP, TreeNode nodeSource, TreeNode nodeTarget, int TargetLevel)
        {
            int ResultCode = 0;
            try
            {
                ObjVSP.FParameterName = nodeSource.Text;
                ResultCode = _panelMeter.FObjController.ValidateRecord<ValidateSingleParameter>(ObjVSP, _panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FObjSectionInfo.FStructSectionNumber);
                if (ResultCode == 0)
                {
                    int pIndex, cIndex;
                    pIndex = cIndex = -1;
                    SetIndexOfNodeToAdd(nodeTarget, ref pIndex, ref cIndex);
                    // The source must be a level-1 master node, since its parent and own index
                    // select the display from FListGroupMaster.
                    VelriNex.ConfigurationData.Display ObjTempdisp = _panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FListGroupMaster[nodeSource.Parent.Index].FListDisplay[nodeSource.Index];
                    // This loop only looks for duplicates and asks the user. TargetLevel is set to
                    // -1 after its first use, so it only affects the first pass.
                    for (int i = 0; i < _panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FDicOfDisplayList.Count; i++)
                    {
                        // Trace by target level. Level 0 (auto root): only list 0 is checked.
                        // Level 1 under the auto root: every list is checked. Level 1 under a
                        // separator header: list 0 is skipped and the rest are checked. Level 2:
                        // list 0 is skipped and the rest are checked. Keys are assumed to run from
                        // 0 to Count-1.
                        if (TargetLevel == 1)
                        {
                            TargetLevel = -1;
                            // Dropping onto an auto-list display skips the duplicate check for
                            // list 0 only when the target is not under the auto root.
                            if (nodeTarget.Parent.Text != AUTODISPLAYS)
                            {
                                continue;
                            }
                        }
                        // For a level-2 target the first pass skips the name check on list 0, and
                        // later passes check lists 1 onward.
                        if (TargetLevel == 2)
                        {
                            TargetLevel = -1;
                        }
                        else if (_panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FDicOfDisplayList[i].Where(row => row.FDisplayName == ObjTempdisp.FDisplayName).Count() > 0)
                        {
                            DialogResult dialogResult = MessageBox.Show("Selected display is already there in the list" + System.Environment.NewLine + ObjTempdisp.FDisplayName + System.Environment.NewLine + "Do you want to add it again", "Duplicate Display", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                            if (dialogResult == DialogResult.Yes)
                            {
                                // Yes stops the search and adds the display anyway. No abandons
                                // the add.
                                break;
                            }
                            else if (dialogResult == DialogResult.No)
                            {
                                return;
                            }
                        }
                        // For the auto root, only list 0 is checked before the loop ends.
                        if (TargetLevel == 0)
                        {
                            TargetLevel = -1;
                            break;
                        }
                    }
                    // The record is added to the data at the same indexes used for the tree node.
                    // This keeps the data and the tree in the same order.
                    _panelMeter.FObjController.AddDisplayRecord(ObjTempdisp, pIndex, cIndex);
                    // Clone copies the master node, and the colours are reset because the master
                    // node may still carry the selection highlight.
                    TreeNode tn1 = (TreeNode)nodeSource.Clone();
                    tn1.ForeColor = Color.Black;
                    tn1.BackColor = Color.White;
                    tn1.ImageIndex = 1;
                    if (cIndex == -1)
                    {
                        // A header target appends the display at the end of its list, which
                        // matches cIndex -1 in AddDisplayRecord.
                        nodeTarget.Nodes.Add(tn1);
                    }
                    else
                    {
                        // Inserting before the target display places the new one at cIndex, which
                        // matches AddDisplayRecord.
                        nodeTarget.Parent.Nodes.Insert(nodeTarget.Index, tn1);
                    }
                    nodeTarget.Expand();
                    // The result text is set, but SetStatusMessage(false) then replaces it with
                    // the info text.
                    FdgLblErrorMsg.Text = ResultCodeDesc.GetResultCodeMessage(ResultCode);
                    SetStatusMessage(false);
                    RefreshDisplayCountList();
                }
                else
                {
                    FdgLblErrorMsg.Text = ResultCodeDesc.GetResultCodeMessage(ResultCode);
                    SetStatusMessage(true);
                }
            }
            catch (Exception Ex)
            {
                Spark.Extensions.Logger.Log("DisplayFrame", "ValidateAndAddDisplay :" + (string)Ex.Message);
            }
        }
        /// <summary>
        /// Adds every display in a master group, one by one, with the same duplicate prompt as a
        /// single add. Answering No skips only that display.
        /// </summary>
        private void ValidateAndAddDisplayGroup(ValidateSingleParameter ObjVSP, TreeNode nodeSource, TreeNode nodeTarget, int TargetLevel)
        {
            // Adds every display of a master group to one target. The group's number from its node
            // Tag is validated, and the target indexes are worked out once for the whole group.
            // Each display then gets its own duplicate search and is added unless the user answers
            // No for it.
            try
            {
                int pIndex, cIndex;
                pIndex = cIndex = -1;
                bool isSkipOption = false;
                // The group number stored in the node tag is what gets validated.
                ObjVSP.FKeyValue = (int)nodeSource.Tag;
                int ResultCode = _panelMeter.FObjController.ValidateRecord<ValidateSingleParameter>(ObjVSP, _panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FObjSectionInfo.FStructSectionNumber);
                // Keeps the original level so that level 1 can be restored for each display. Level
                // 2 is not restored, so only the group's first display skips the list-0 check.
                int PreviousTargetLevel = TargetLevel;
                if (ResultCode == 0)
                {
                    SetIndexOfNodeToAdd(nodeTarget, ref pIndex, ref cIndex);
                    foreach (TreeNode t in nodeSource.Nodes)
                    {
                        // t.Parent is the group node, so this picks display t.Index of that group
                        // from FListGroupMaster.
                        VelriNex.ConfigurationData.Display ObjTempdisp = _panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FListGroupMaster[t.Parent.Index].FListDisplay[t.Index];
                        for (int i = 0; i < _panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FDicOfDisplayList.Count; i++)
                        {
                            if (TargetLevel == 1)
                            {
                                TargetLevel = -1;
                                if (nodeTarget.Parent.Text != AUTODISPLAYS)
                                {
                                    continue;
                                }
                            }
                            if (TargetLevel == 2)
                            {
                                TargetLevel = -1;
                            }
                            else if (_panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FDicOfDisplayList[i].Where(row => row.FDisplayName == ObjTempdisp.FDisplayName).Count() > 0)
                            {
                                DialogResult dialogResult = MessageBox.Show("Selected display is already there in the list" + System.Environment.NewLine + ObjTempdisp.FDisplayName + System.Environment.NewLine + "Do you want to add it again", "Duplicate Display", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                                if (dialogResult == DialogResult.Yes)
                                {
                                    break;
                                }
                                else if (dialogResult == DialogResult.No)
                                {
                                    isSkipOption = true;
                                    break;
                                }
                            }
                            if (TargetLevel == 0)
                            {
                                // When the target is the auto root, the search stops at once for
                                // every display except the last. Only the last display clears
                                // TargetLevel.
                                if (t.Index != (nodeSource.Nodes.Count - 1))
                                {
                                    break;
                                }
                                TargetLevel = -1;
                                break;
                            }
                        }
                        // Restores level 1 so that each display in the group gets the same
                        // first-pass rule.
                        if (PreviousTargetLevel == 1)
                        {
                            TargetLevel = 1;
                        }
                        // No skips only this display, and the flag is reset for the next one.
                        if (isSkipOption)
                        {
                            isSkipOption = false;
                            continue;
                        }
                        _panelMeter.FObjController.AddDisplayRecord(ObjTempdisp, pIndex, cIndex);
                        TreeNode tn1 = (TreeNode)t.Clone();
                        tn1.ForeColor = Color.Black;
                        tn1.BackColor = Color.White;
                        tn1.ImageIndex = 1;
                        if (cIndex == -1)
                        {
                            nodeTarget.Nodes.Add(tn1);
                        }
                        else
                        {
                            // Each display is inserted just before the target node, which moves
                            // down one place after each insert, so the tree keeps the group's
                            // order ahead of the target.
                            nodeTarget.Parent.Nodes.Insert(nodeTarget.Index, tn1);
                        }
                    }
                    // After all displays, the target is expanded once and the count box is
                    // refreshed.
                    nodeTarget.Expand();
                    FdgLblErrorMsg.Text = ResultCodeDesc.GetResultCodeMessage(ResultCode);
                    SetStatusMessage(false);
                    RefreshDisplayCountList();
                }
                else
                {
                    FdgLblErrorMsg.Text = ResultCodeDesc.GetResultCodeMessage(ResultCode);
                    SetStatusMessage(true);
                }
            }
            catch (Exception Ex)
            {
                Spark.Extensions.Logger.Log("DisplayFrame", "ValidateAndAddDisplay :" + (string)Ex.Message);
            }
        }

        /// <summary>
        /// Moves a display up one place within its list. Headers (cIndex -1) and the first item are
        /// ignored. The data swap and the tree move must stay in step.
        /// </summary>
        private void btnUpSide_Click(object sender, EventArgs e)
        {
            try
            {
                int pIndex, cIndex;
                pIndex = cIndex = -1;
                if (tvSelDispList.SelectedNode == null)
                {
                    return;
                }
                // Index 0 covers both the first display in a list and the auto root, so neither
                // can move up.
                if (tvSelDispList.SelectedNode.Index == 0)
                {
                    return;
                }
                SetIndexOfNodeToAdd(tvSelDispList.SelectedNode, ref pIndex, ref cIndex);
                // Headers give cIndex -1 and are not moved.
                if (cIndex == -1)
                {
                    return;
                }
                // The data is swapped first and the tree second. Example: moving index 3 swaps 3
                // and 2, inserts a copy at 2, the original moves to 4 and is removed, and the copy
                // at 2 is selected.
                _panelMeter.FObjController.SwapDisplay(pIndex, cIndex, (cIndex - 1));
                TreeNode tn = tvSelDispList.SelectedNode;
                TreeNode tntemp = tvSelDispList.SelectedNode.Parent;
                int index = tn.Index;
                // A copy is inserted above and the original, now one place lower, is removed. Only
                // the text and image are carried over.
                tntemp.Nodes.Insert(index - 1, tn.Text).ImageIndex = 1;
                tntemp.Nodes.RemoveAt(index + 1);
                tvSelDispList.SelectedNode = tntemp.Nodes[index - 1];
                // The highlight is re-applied to the tree's SelectedNodes list after the move.
                SetTreeViewColorCombination(false, tvSelDispList);
            }
            catch (Exception Ex)
            {
                Spark.Extensions.Logger.Log("DisplayFrame", "btnUpSide_Click :" + (string)Ex.Message);
            }
        }
        /// <summary>
        /// Moves a display down one place. Inserting at index+2 puts the copy after the next node
        /// before the original is removed.
        /// </summary>
        private void btnDownSide_Click(object sender, EventArgs e)
        {
            try
            {
                int pIndex, cIndex;
                pIndex = cIndex = -1;
                if (tvSelDispList.SelectedNode == null)
                {
                    return;
                }
                SetIndexOfNodeToAdd(tvSelDispList.SelectedNode, ref pIndex, ref cIndex);
                if (cIndex == -1)
                {
                    return;
                }
                // The last node in its list cannot move down.
                if (tvSelDispList.SelectedNode.Parent.Nodes.Count - 1 == tvSelDispList.SelectedNode.Index)
                {
                    return;
                }
                // Example: moving index 1 in a list of four swaps 1 and 2, inserts a copy at 3
                // behind the next node, removes the original at 1, and selects the copy, now at 2.
                _panelMeter.FObjController.SwapDisplay(pIndex, cIndex, (cIndex + 1));
                TreeNode tn = tvSelDispList.SelectedNode;
                TreeNode tntemp = tvSelDispList.SelectedNode.Parent;
                int index = tn.Index;
                tntemp.Nodes.Insert(index + 2, tn.Text).ImageIndex = 1;
                tntemp.Nodes.RemoveAt(index);
                tvSelDispList.SelectedNode = tntemp.Nodes[index + 1];
                SetTreeViewColorCombination(false, tvSelDispList);

            }
            catch (Exception Ex)
            {
                Spark.Extensions.Logger.Log("DisplayFrame", "btnUpSide_Click :" + (string)Ex.Message);
            }
        }
        /// <summary>
        /// Classifies the multi-selection for delete. Auto-root and separator-header selections are
        /// both counted in SepratorCount, so selecting more than one list header is refused.
        /// </summary>
        private void ValidateMutipleDeletion(ref bool IsSuperParentAuto, ref bool IsSuperParentManual, ref bool IsDisplayNode, ref bool IsSepratorNode, ref int SepratorCount)
        {
            // Only flags are set here, and the caller decides. A separator header is counted once
            // and a display in any list counts as a display node. The manual root sets its own
            // flag.
            foreach (TreeNode SelectedNode in tvSelDispList.SelectedNodes)
            {
                int level = SelectedNode.Level;
                switch (level)
                {
                    case 0:
                        if (SelectedNode.Index == 0)
                        {
                            IsSuperParentAuto = true;
                            SepratorCount = SepratorCount + 1;
                            continue;
                        }
                        // The manual root itself cannot be deleted, and the caller refuses any
                        // selection that contains it.
                        IsSuperParentManual = true;
                        break;
                    case 1:
                        TreeNode temp = SelectedNode.Parent;
                        if (temp.Index == 0)
                        {
                            IsDisplayNode = true;
                            continue;
                        }
                        if (temp.Index == 1)
                        {
                            IsSepratorNode = true;
                            SepratorCount = SepratorCount + 1;
                        }
                        break;
                    case 2:
                        IsDisplayNode = true;
                        break;
                }
            }
        }
        /// <summary>
        /// Deletes either all displays of one list header, or a set of individual displays, from
        /// both the data and the tree. The selection rules are checked first, and any rule broken
        /// shows Message2 in red. Headers are never removed, only emptied.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (tvSelDispList.SelectedNode == null)
                {
                    MessageBox.Show("Please select display to delete parameter list ", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (tvSelDispList.SelectedNode != null)
                {
                    bool IsSuperParentAuto, IsSuperParentManual, IsDisplayNode, IsSepratorNode;
                    IsSuperParentAuto = IsSuperParentManual = IsDisplayNode = IsSepratorNode = false;
                    int SeparatorCount = 0;
                    ValidateMutipleDeletion(ref IsSuperParentAuto, ref IsSuperParentManual, ref IsDisplayNode, ref IsSepratorNode, ref SeparatorCount);
                    if (IsSuperParentManual)
                    {
                        FdgLblErrorMsg.Text = resource.GetString("Message2");
                        SetStatusMessage(true);
                        return;
                    }
                    // Mixed selections are rejected. A list header cannot be deleted together with
                    // displays or other headers, and the manual root cannot be deleted at all.
                    if (((IsSuperParentAuto) && (IsDisplayNode)) || ((IsSuperParentAuto) && (IsSepratorNode)))
                    {
                        FdgLblErrorMsg.Text = resource.GetString("Message2");
                        SetStatusMessage(true);
                        return;
                    }
                    if ((IsDisplayNode) && (IsSepratorNode))
                    {
                        FdgLblErrorMsg.Text = resource.GetString("Message2");
                        SetStatusMessage(true);
                        return;
                    }
                    if (SeparatorCount > 1)
                    {
                        FdgLblErrorMsg.Text = resource.GetString("Message2");
                        SetStatusMessage(true);
                        return;
                    }
                    int pIndex, cIndex;
                    pIndex = cIndex = -1;
                    // The focused node alone decides between the header path and the display path.
                    // The display path then walks every selected node.
                    SetIndexOfNodeToAdd(tvSelDispList.SelectedNode, ref pIndex, ref cIndex);
                    // Both indexes stay -1 only for the manual root.
                    if ((pIndex == -1) && (cIndex == -1))
                    {
                        return;
                    }
                    // A list header clears every display in that list and keeps the header. An
                    // empty list does nothing.
                    if (cIndex == -1)
                    {
                        if (tvSelDispList.SelectedNode.Nodes.Count == 0)
                        {
                            return;
                        }
                        if (MessageBox.Show("Are you sure you want to delete all displays within selected list?", "Confirm delete", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            // cIndex -1 asks the controller to clear the whole list pIndex, and
                            // the tree children are cleared to match.
                            _panelMeter.FObjController.RemoveDisplay(pIndex, cIndex);
                            tvSelDispList.SelectedNode.Nodes.Clear();
                            SetStatusMessage(false);
                        }
                    }
                    else
                    {
                        // Indexes are collected before anything is removed, because removing tree
                        // nodes first would change the indexes that SetIndexOfNodeToAdd reads.
                        List<TreeNode> nodeList = new List<TreeNode>();
                        List<KeyValuePair<int, int>> indexList = new List<KeyValuePair<int, int>>();
                        foreach (TreeNode SelectedNode in tvSelDispList.SelectedNodes)
                        {
                            pIndex = cIndex = -1;
                            SetIndexOfNodeToAdd(SelectedNode, ref pIndex, ref cIndex);
                            if ((pIndex == -1) && (cIndex == -1))
                            {
                                // The manual root ends the whole delete before anything is
                                // removed.
                                return;
                            }
                            indexList.Add(new KeyValuePair<int, int>(pIndex, cIndex));
                            nodeList.Add(SelectedNode);
                        }
                        // Removing from highest to lowest index stops earlier removals from
                        // shifting the positions still to be removed. Example: removing (1,2)
                        // before (1,0) keeps index 0 valid.
                        indexList.Sort(Sorter);
                        indexList.Reverse();
                        foreach (KeyValuePair<int, int> IndexPair in indexList)
                        {
                            _panelMeter.FObjController.RemoveDisplay(IndexPair.Key, IndexPair.Value);
                        }
                        // Tree nodes are removed by reference, so their order does not matter
                        // here.
                        foreach (TreeNode node in nodeList)
                        {
                            node.Remove();
                        }
                        SetStatusMessage(false);
                    }
                }
                tvSelDispList.Update();
                tvSelDispList.Refresh();
                RefreshDisplayCountList();
                // Resets the colours of the nodes still in the tree's SelectedNodes list, clears
                // the selection and moves focus to the master tree.
                SetTreeViewColorCombination(true, tvSelDispList);
                tvSelDispList.SelectedNode = null;
                tvMstDispList.Focus();
            }
            catch (Exception ex)
            {
                // Errors here are shown in red in the status label, not logged.
                FdgLblErrorMsg.Text = ex.Message;
                FdgLblErrorMsg.ForeColor = Color.Red;
                FdgLblErrorMsg.Visible = true;
            }
        }
        private void btnRenamePgSp_Click(object sender, EventArgs e)
        {
            if (tvSelDispList.SelectedNode == null)
            {
                return;
            }
            btnRenamePgSp.Focus();
            int pIndex, cIndex;
            pIndex = cIndex = -1;
            // Only a separator header passes the next two checks.
            SetIndexOfNodeToAdd(tvSelDispList.SelectedNode, ref pIndex, ref cIndex);
            // Only separator headers can be renamed. Displays and the auto root are excluded.
            if (cIndex != -1 || pIndex == 0)
            {
                return;
            }
            // Both -1 means the manual root.
            if ((cIndex == -1) && (pIndex == -1))
            {
                return;
            }
            // Example with 3 separators: the third value in the separator names is checked, and
            // only pIndex 3 is blocked when that name contains "SEALED BUTTON".
            switch (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType)
            {
                case DLMS_METER_TYPE.POSEIDON:
                case DLMS_METER_TYPE.PROTEUS:
                case DLMS_METER_TYPE.PROTEUS_3PH_MK10E:
                    // On these meters, the last separator cannot be renamed when its name contains
                    // "SEALED BUTTON".
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FdicPageSeparatorNoAndName.Values.ElementAt(_panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FNoOfDisplayPageSep - 1).ToUpper().Contains("SEALED BUTTON") && (pIndex == _panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FNoOfDisplayPageSep))
                    {
                        return;
                    }
                    break;
            }
            // Focus goes back to the tree before BeginEdit, and the rename is finished in
            // tvSelDispList_AfterLabelEdit.
            tvSelDispList.Focus();
            tvSelDispList.LabelEdit = true;
            tvSelDispList.SelectedNode.BeginEdit();
        }
        private void btnAddAll_Click(object sender, EventArgs e)
        {
            
        }
        /// <summary>
        /// The tooltip is only reset when the text changes, because setting it on every mouse move
        /// would make it flicker.
        /// </summary>
        private void tvMstDispList_MouseMove(object sender, MouseEventArgs e)
        {
            // Only root (group) nodes of the master tree get a tooltip. A group with 4 displays
            // shows its name followed by " Group Display Count = 4".
            string ToolTipText = "";
            TreeNode t = tvMstDispList.GetNodeAt(e.X, e.Y);
            if ((t != null) && (t.Parent == null))
            {
                ToolTipText = t.Text;
                if (t.Nodes.Count != 0)
                {
                    if (ToolTipText + " Group Display Count = " + t.Nodes.Count.ToString() != this.toolTip1.GetToolTip(this.tvMstDispList))
                    {
                        this.toolTip1.SetToolTip(this.tvMstDispList, ToolTipText + " Group Display Count = " + t.Nodes.Count.ToString());
                    }
                }
                else
                {
                    // A group with no displays gets a fixed zero-count tooltip.
                    this.toolTip1.SetToolTip(this.tvMstDispList, "Selected Display Count = 0");
                }
            }
            else
            {
                this.toolTip1.SetToolTip(this.tvMstDispList, "");
            }
        }
        private void rdBtnEnableOBISCode_CheckedChanged(object sender, EventArgs e)
        {
            // Only the Enable button is wired to this handler. Choosing Disable unchecks Enable,
            // which raises it with Checked false and clears bit 0. & binds tighter than |, so the
            // expression is (value & 0xFE) | bit.
            if (rdBtnEnableOBISCode.Checked)
            {
                // Clears bit 0 and then sets it when Enable is checked. Example: 0x1A becomes
                // 0x1B.
                _panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FDisplayFeaturesSS1 = _panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FDisplayFeaturesSS1 & 0xFE | 0x01;
                return;
            }
            _panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FDisplayFeaturesSS1 = _panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FDisplayFeaturesSS1 & 0xFE | 0x00;
        }
        private void tvMstDispList_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // A click in either tree refreshes the selected-display count.
            RefreshDisplayCountList();
        }

        private void tvSelDispList_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            RefreshDisplayCountList();
        }
        
        /// <summary>
        /// Adds every selected master display, or one selected group, to every selected target
        /// list. Both trees need a selection, and all master selections must share one level. The
        /// add methods do the validation, duplicate prompts and data updates, and this handler then
        /// clears both selections.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                if (tvSelDispList.SelectedNode == null)
                {
                    MessageBox.Show("Please select atleast one selected display parameter list ", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (tvMstDispList.SelectedNode == null)
                {
                    MessageBox.Show("Please select atleast one Master display parameter list ", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    if (tvSelDispList.SelectedNode != null)
                    {
                        SetTreeViewColorCombination(false, tvSelDispList);
                    }
                    return;
                }
                if (tvMstDispList.SelectedNode != null)
                {
                    int level = -1;
                    // Selected master nodes are returned to normal colours before the level check.
                    SetTreeViewColorCombination(true, tvMstDispList);
                    // The focused master node sets the level that every other selected master node
                    // must match.
                    level = tvMstDispList.SelectedNode.Level;
                    // All selected master nodes must be at the same level, and only one group can
                    // be added at a time.
                    foreach (TreeNode SelectedNode in tvMstDispList.SelectedNodes)
                    {
                        if (SelectedNode.Level != level)
                        {
                            this.FdgLblErrorMsg.Text = resource.GetString("Message3");
                            SetStatusMessage(true);
                            return;
                        }
                    }
                    // A group is level 0, and only one group may be added per click.
                    if (level == 0)
                    {
                        if (tvMstDispList.SelectedNodes.Count > 1)
                        {
                            this.FdgLblErrorMsg.Text = resource.GetString("Message3");
                            SetStatusMessage(true);
                            return;
                        }
                    }
                    // Each selected master item is added to each selected target whose pIndex is
                    // not -1, so the manual root is skipped.
                    foreach (TreeNode node in tvMstDispList.SelectedNodes)
                    {
                        int cIndex, pIndex;
                        pIndex = cIndex = -1;
                        // Every master item is tried against every target. Example: 2 displays and
                        // 2 target headers give 4 validate-and-add calls.
                        foreach (TreeNode SelectedNode in tvSelDispList.SelectedNodes)
                        {
                            pIndex = cIndex = -1;
                            SetIndexOfNodeToAdd(SelectedNode, ref pIndex, ref cIndex);
                            if (pIndex != -1)
                            {
                                int Currentlevel = node.Level;
                                // Level 1 gives DISPLAYPARA and a single add, and level 0 gives
                                // DISPLAYGROUP and the group add.
                                ValidateSingleParameter ObjVSP = GetValidationObjectForDisplay(Currentlevel);
                                if (ObjVSP.FOptionId == (int)LIST_TYPE.DISPLAYPARA)
                                {
                                    ValidateAndAddDisplay(ObjVSP, node, SelectedNode, SelectedNode.Level);
                                }
                                else
                                {
                                    ValidateAndAddDisplayGroup(ObjVSP, node, SelectedNode, SelectedNode.Level);
                                }
                            }
                        }
                    }
                }
                // Both trees go back to normal colours and lose their selection after the adds.
                SetTreeViewColorCombination(true, tvSelDispList);
                SetTreeViewColorCombination(true, tvMstDispList);
                tvSelDispList.SelectedNode = null;
                tvMstDispList.SelectedNode = null;
                tvMstDispList.Focus();
                // SelectedNode was set to null just above, so these lines only run when a node
                // is still selected.
                if (tvMstDispList.SelectedNode != null)
                {
                    tvMstDispList.SelectedNode.BackColor = SystemColors.Highlight;
                    tvMstDispList.SelectedNode.ForeColor = SystemColors.HighlightText;
                }
            }
            catch (Exception ex)
            {
                // Errors here are shown in red in the status label, not logged.
                FdgLblErrorMsg.Text = ex.Message;
                FdgLblErrorMsg.ForeColor = Color.Red;
                FdgLblErrorMsg.Visible = true;
            }
        }
        /// <summary>
        /// Colours the nodes in the tree's own SelectedNodes list. true gives white on black text,
        /// and false gives the system highlight colours.
        /// </summary>
        private void SetTreeViewColorCombination(bool Default, MultiSelectTreeView SelectedTreeView)
        {
            foreach (TreeNode SelectedNode in SelectedTreeView.SelectedNodes)
            {
                if (!Default)
                {
                    SelectedNode.BackColor = SystemColors.Highlight;
                    SelectedNode.ForeColor = SystemColors.HighlightText;
                }
                else
                {
                    SelectedNode.BackColor = Color.White;
                    SelectedNode.ForeColor = Color.Black;
                }
            }
        }
        private void rdbtnDisableImportExportSign_CheckedChanged(object sender, EventArgs e)
        {
            // Only the Disable button is wired to this handler. Choosing Enable unchecks Disable
            // and takes the path below, which sets 0x02. Example: 0x01 becomes 0x03.
            if (rdbtnDisableImportExportSign.Checked)
            {
                // Bit 1 is cleared to disable the sign and set to 0x02 to enable it. The shared
                // utility flag is kept in step.
                _panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FDisplayFeaturesSS1 = _panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FDisplayFeaturesSS1 & 0xFD | 0x00;
                PririNo.ConfigurationUtility.isDisableImportExportSign = true;
                return;
            }
            _panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FDisplayFeaturesSS1 = _panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FDisplayFeaturesSS1 & 0xFD | 0x02;
            PririNo.ConfigurationUtility.isDisableImportExportSign = false;
        }
        #region PROTEUSPROQ
        /// <summary>
        /// Both ProQ buttons share this handler. It sets the whole byte to 0 or 1, which overwrites
        /// every other bit.
        /// </summary>
        private void rdbDisableProQ_CheckedChanged(object sender, EventArgs e)
        {
            if (rdbDisableProQ.Checked)
            {
                _panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FDisplayFeaturesSS1 = 0x00;
            }
            else
            { _panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FDisplayFeaturesSS1 = 0x01; }
        }
        #endregion
        /// <summary>
        /// Orders pairs by list key and then by index within the list.
        /// </summary>
        private static int Sorter(KeyValuePair<int, int> kvp1, KeyValuePair<int, int> kvp2)
        {
            // Example: (1,2), (0,5), (1,0) sort to (0,5), (1,0), (1,2). Delete then reverses this
            // to (1,2), (1,0), (0,5).
            if (kvp1.Key == kvp2.Key)
            {
                return kvp1.Value.CompareTo(kvp2.Value);
            }
            return kvp1.Key.CompareTo(kvp2.Key);
        }
        private void rdbtnRemainingTime_CheckedChanged(object sender, EventArgs e)
        {
            // Only the Remaining button is wired to this handler. Choosing Elapsed unchecks it and
            // sets bit 3 below. Example: 0x03 becomes 0x0B.
            if (rdbtnRemainingTime.Checked)
            {
                // Bit 3 (0x08) set means elapsed time and clear means remaining time.
                _panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FDisplayFeaturesSS1 = _panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FDisplayFeaturesSS1 & 0xF7 | 0x00;
                return;
            }
            _panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FDisplayFeaturesSS1 = _panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FDisplayFeaturesSS1 & 0xF7 | 0x08;
        }
        private void rdbtnDateFormatDD_CheckedChanged(object sender, EventArgs e)
        {
            // Only the DD button is wired to this handler. Choosing MM unchecks DD and sets 0x10
            // below. Example: 0x11 becomes 0x01 when DD is chosen.
            if (rdbtnDateFormatDD.Checked)
            {
                // Bit 4 (0x10) set means MM format and clear means DD format.
                _panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FDisplayFeaturesSS1 = _panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FDisplayFeaturesSS1 & 0xEF | 0x00;
                return;
            }
            _panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FDisplayFeaturesSS1 = _panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FDisplayFeaturesSS1 & 0xEF | 0x10;
        }

        private void txtBxDisplayConfigPagePassword_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Handled true stops the key from reaching the text box, so only allowed keys are
            // typed.
            e.Handled = AllowIntegers(sender, e);
        }

        private void txtBxDisplayConfigPagePassword_KeyUp(object sender, KeyEventArgs e)
        {
            // Validation runs on every key release, so the stored password follows the text as it
            // is typed.
            this.txtBxDisplayConfigPagePassword_Validating(sender, new CancelEventArgs());
        }

        /// <summary>
        /// Stores the password only when the controller accepts it. Otherwise the error is shown
        /// and focus stays in the box.
        /// </summary>
        private void txtBxDisplayConfigPagePassword_Validating(object sender, CancelEventArgs e)
        {
            // The typed text is sent to the controller for validation as a DISPLAY_PASSWORD option
            // in this section.
            ValidateSingleParameter ObjVSP = new ValidateSingleParameter();
            ObjVSP.FOptionId = (int)LIST_TYPE.DISPLAY_PASSWORD;
            ObjVSP.FUpdateVal = this.txtBxDisplayConfigPagePassword.Text;
            ObjVSP.FParameterName = "Display";
            int ResultCode = _panelMeter.FObjController.ValidateRecord<ValidateSingleParameter>(ObjVSP, _panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FObjSectionInfo.FStructSectionNumber);
            e.Cancel = (ResultCode != 0);
            switch (ResultCode)
            {
                case 0:
                    // Only an accepted password is stored, and a rejected one leaves the stored
                    // value as it was.
                    _panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FSelDisplayConfigPagePassword = this.txtBxDisplayConfigPagePassword.Text;
                    FdgLblErrorMsg.Text = ResultCodeDesc.GetResultCodeMessage(ResultCode);
                    SetStatusMessage(false);
                    break;
                default:
                    FdgLblErrorMsg.Text = ResultCodeDesc.GetResultCodeMessage(ResultCode);
                    SetStatusMessage(true);
                    break;
            }
        }
        /// <summary>
        /// Returns true to block a key. Only digits 0-9 and backspace (8) get through.
        /// </summary>
        private bool AllowIntegers(object sender, KeyPressEventArgs e)
        {
            bool Aflag = false;
            try
            {
                // 48 to 57 are the character codes of '0' to '9'.
                if ((e.KeyChar >= 48 && e.KeyChar <= 57) || e.KeyChar == 8)
                {
                    Aflag = false;
                }
                else
                {
                    Aflag = true;
                }
            }
            catch (Exception Ex)
            {
                Spark.Extensions.Logger.Log("DisplayFrame", "AllowIntegers :" + (string)Ex.Message);
            }
            return Aflag;
        }
        private void btnHelp_Click(object sender, EventArgs e)
        {
            ShowHelpUsingContextIDPlugIn();
        }

        /// <summary>
        /// Runs every time the page is shown or hidden, but does work only when it becomes visible.
        /// It refreshes the help context and the meter status, then applies the language and
        /// import/export locks.
        /// </summary>
        private void DisplayFrame_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible == true)
            {
                // Stored as a string in the shared BaseListboxFrame field.
                int HelpConID = 118;
                BaseListboxFrame.HelpContextID = HelpConID.ToString();
                UpdateProgressStatusPlugIn(-1);
                // Meter status details are refreshed on every show.
                this.UpdateMeterStatusDetailPlugIn(_panelMeter.FObjController.ReturnMeterStatusDetails(_panelMeter.FObjController.FObjConfigurationData, false, false, ""));
                if (IsMultilingualSupport)
                {
                    // In offline or load mode, the factory misc settings decide the language
                    // state. In other modes, the meter's bit 4 decides it.
                    if (_panelMeter.FObjController.IsOfflineMode || _panelMeter.FObjController.IsOperationTypeLoad)
                    {
                        // IsMultilingual can only clear FisMultilingualSupport, so the branch
                        // below sees the flag unchanged unless the factory value is ENGLISH_ONLY.
                        IsMultilingual();
                        if (_panelMeter.FObjController.FObjConfigurationData.FisMultilingualSupport)
                        {
                            this.CmbxDisplayLanguage.Enabled = true;
                            // With multilingual support the language can be chosen and bit 4 is
                            // cleared. Without it the language is locked and bit 4 is set to 0x10.
                            _panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FDisplayFeaturesSS1 = _panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FDisplayFeaturesSS1 & 0xEF | 0x00;
                        }
                        else
                        {
                            this.CmbxDisplayLanguage.SelectedIndex = this.CmbxDisplayLanguage.Items.IndexOf(_panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FSelDisplayLanguage.ToString());
                            this.CmbxDisplayLanguage.Enabled = false;
                            _panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FDisplayFeaturesSS1 = _panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FDisplayFeaturesSS1 & 0xEF | 0x10;
                        }
                    }
                    else
                    {
                        // Bit 4 set forces the stored language and locks the box, and bit 4 clear
                        // leaves the box editable.
                        if (((_panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FDisplayFeaturesSS1 >> 4) & 0x01) == 0x01)
                        {
                            this.CmbxDisplayLanguage.SelectedIndex = this.CmbxDisplayLanguage.Items.IndexOf(_panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FSelDisplayLanguage.ToString());
                            this.CmbxDisplayLanguage.Enabled = false;
                        }
                        else
                        {
                            this.CmbxDisplayLanguage.Enabled = true;
                        }
                    }
                }
                if (EnglishLangWithImpExpSupport)
                {
                    // && binds tighter than ||, so the second feature check runs even when
                    // _licenseInfo is null.
                    if (_licenseInfo != null && _licenseInfo.Features[LicenseFeatureIDs.MCubeMasterConfigBtnSaveAsFactory] || _licenseInfo.Features[LicenseFeatureIDs.MCubeDisplayEnergyWithImpExpText])
                    { DisplayEnergywithImportExportText(); }
                }
                // The help button is shown only for the four listed meter types.
                switch (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType)
                {
                    case DLMS_METER_TYPE.POSEIDON:
                    case DLMS_METER_TYPE.PROTEUS:
                    case DLMS_METER_TYPE.PROTEUS_3PH_MK10E:
                    case DLMS_METER_TYPE.PROTEUSCOMM:
                        btnHelp.Visible = true;
                        break;
                    default:
                        btnHelp.Visible = false;
                        break;
                }
            }
        }

        private void chkBxShowPassword_CheckedChanged(object sender, EventArgs e)
        {
            // '\0' shows the password as typed, and '*' masks every character.
            txtBxDisplayConfigPagePassword.PasswordChar = chkBxShowPassword.Checked ? '\0' : '*';
        }
        #region PROTEUSPROQ
        private void rdb3oclock_CheckedChanged(object sender, EventArgs e)
        {
            // Both clock buttons are wired, and each writes the same value for its own state.
            if (rdb3oclock.Checked)
            { _panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FVectorViewProQ = 0x00; }
            else { _panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FVectorViewProQ = 0x01; }
        }
        private void rdb12oclock_CheckedChanged(object sender, EventArgs e)
        {
            if (rdb12oclock.Checked)
            { _panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FVectorViewProQ = 0x01; }
            else { _panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FVectorViewProQ = 0x00; }
        }
        #endregion
        /// <summary>
        /// Only switches support off, and only for the ENGLISH_ONLY value. It never turns support
        /// back on.
        /// </summary>
        private void IsMultilingual()
        {
            // FirstOrDefault gives null when there is no IS_MULTILINGUAL entry, and the flag is
            // then left alone.
            Cfg_FactoryMiscellaneous IsMultilingual = _panelMeter.FObjController.FObjConfigurationData.FObjFactoryMiscMain.FObjListFactoryMisc.Where(row => row.FMiscOptionID == (int)FACTORY_MISC.IS_MULTILINGUAL).AsEnumerable().FirstOrDefault();
            if (IsMultilingual != null)
            {
                if (IsMultilingual.FValue == ENGLISH_ONLY)
                {
                    _panelMeter.FObjController.FObjConfigurationData.FisMultilingualSupport = false;
                }
            }
        }
        /// <summary>
        /// Bit 5 (0x20) marks English without import/export text. When it is set, the language and
        /// the sign choice are locked, and the sign is forced on (bit 1).
        /// </summary>
        private void DisplayEnergywithImportExportText()
        {
            if (_panelMeter.FObjController.IsOfflineMode || _panelMeter.FObjController.IsOperationTypeLoad)
            {
                // The import/export-text license feature is passed as isFactoryMode.
                IsEnglishLangWithImpExpText(_licenseInfo.Features[LicenseFeatureIDs.MCubeDisplayEnergyWithImpExpText]);
                if (_panelMeter.FObjController.FObjConfigurationData.FisDisplayEnergyWithImpExpText)
                {
                    this.CmbxDisplayLanguage.Enabled = true;
                    // Clears bit 5 (0xDF) so English with import/export text stays available, and
                    // the sign choice is unlocked.
                    _panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FDisplayFeaturesSS1 = _panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FDisplayFeaturesSS1 & 0xDF | 0x00;
                    this.pnlImportExportSign.Enabled = true;
                    // The hidden item is mapped to index 0 because it was removed from the combo
                    // box.
                    this.CmbxDisplayLanguage.SelectedIndex = string.Equals(ConfigurationUtility.selLanguage, "English(Without Imp/Exp Text)") ? 0 : this.CmbxDisplayLanguage.Items.IndexOf(PririNo.ConfigurationUtility.selLanguage);   
                }
                else
                {
                    // In load mode the loaded bit 5 decides. When bit 5 is clear, nothing is
                    // changed here.
                    if (_panelMeter.FObjController.IsOperationTypeLoad)
                    {
                        if (((_panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FDisplayFeaturesSS1 >> 5) & 0x01) == 0x01)
                        {
                            // Index 0 is the first language left after the special English entry
                            // was removed from the items.
                            CmbxDisplayLanguage.SelectedIndex = 0;
                            rdbtnEnableImportExportSign.Checked = true;
                            pnlImportExportSign.Enabled = false;
                            CmbxDisplayLanguage.Enabled = false;
                            _panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FSelDisplayLanguage = "English(Without Imp/Exp Text)";
                        }
                    }
                    else
                    {
                        // Offline without support, bit 5 and bit 1 are both forced on. Example:
                        // 0x00 becomes 0x20, then 0x22.
                        CmbxDisplayLanguage.SelectedIndex = 0;
                        rdbtnEnableImportExportSign.Checked = true;
                        pnlImportExportSign.Enabled = false;
                        CmbxDisplayLanguage.Enabled = false;
                        _panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FSelDisplayLanguage = "English(Without Imp/Exp Text)";
                        _panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FDisplayFeaturesSS1 = _panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FDisplayFeaturesSS1 & 0xDF | 0x20;
                        _panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FDisplayFeaturesSS1 = _panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FDisplayFeaturesSS1 & 0xFD | 0x02;
                    }
                }
            }
            else
            {
                // In other modes only the meter's bit 5 decides, and nothing is written to
                // FDisplayFeaturesSS1.
                if (((_panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FDisplayFeaturesSS1 >> 5) & 0x01) == 0x01)
                {
                    _panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FSelDisplayLanguage = "English(Without Imp/Exp Text)";
                    CmbxDisplayLanguage.SelectedIndex = 0;
                    rdbtnEnableImportExportSign.Checked = true;
                    pnlImportExportSign.Enabled = false;
                    CmbxDisplayLanguage.Enabled = false;
                }
                else
                {
                    this.CmbxDisplayLanguage.Enabled = true;
                    pnlImportExportSign.Enabled = true;
                }
            }
        }
        /// <summary>
        /// Without the license feature, support is always off. With it, support is switched off
        /// only when the factory value equals IMPEXP_TEXT_NOT_SUPPORTED.
        /// </summary>
        private void IsEnglishLangWithImpExpText(bool isFactoryMode)
        {
            // With the feature, the flag is changed only when the factory entry exists and holds
            // IMPEXP_TEXT_NOT_SUPPORTED. Otherwise it keeps its current value.
            if (isFactoryMode)
            {
                Cfg_FactoryMiscellaneous DisplayEnergyWithImpExpText = _panelMeter.FObjController.FObjConfigurationData.FObjFactoryMiscMain.FObjListFactoryMisc.Where(row => row.FMiscOptionID == (int)FACTORY_MISC.DISPLAY_ENERGY_WITH_IMPEXP_TEXT).AsEnumerable().FirstOrDefault();
                if (DisplayEnergyWithImpExpText != null)
                {
                    if (DisplayEnergyWithImpExpText.FValue == IMPEXP_TEXT_NOT_SUPPORTED)
                    {
                        _panelMeter.FObjController.FObjConfigurationData.FisDisplayEnergyWithImpExpText = false;
                    }
                }
            }
            else
            {
                _panelMeter.FObjController.FObjConfigurationData.FisDisplayEnergyWithImpExpText = false;
            }
        }
        /// <summary>
        /// A feature is only supported when its factory misc entry exists. The entry's value is
        /// checked later.
        /// </summary>
        private void IsMultilingualAndLangWithImpExpSupport()
        {
            // Only the presence of the entry counts here, and the value is checked later by
            // IsMultilingual.
            Cfg_FactoryMiscellaneous IsMultilingual = _panelMeter.FObjController.FObjConfigurationData.FObjFactoryMiscMain.FObjListFactoryMisc.Where(row => row.FMiscOptionID == (int)FACTORY_MISC.IS_MULTILINGUAL).AsEnumerable().FirstOrDefault();
            if (IsMultilingual != null)
            {
                IsMultilingualSupport = true;
            }
            else
            {
                IsMultilingualSupport = false;
            }
            // Same presence test for the import/export-text entry. Its value is checked by
            // IsEnglishLangWithImpExpText.
            Cfg_FactoryMiscellaneous EngLangWithImpExpSupport = _panelMeter.FObjController.FObjConfigurationData.FObjFactoryMiscMain.FObjListFactoryMisc.Where(row => row.FMiscOptionID == (int)FACTORY_MISC.DISPLAY_ENERGY_WITH_IMPEXP_TEXT).AsEnumerable().FirstOrDefault();
            if (EngLangWithImpExpSupport != null)
            {
                EnglishLangWithImpExpSupport = true;
            }
            else
            {
                EnglishLangWithImpExpSupport = false;
            }
        }
        #endregion

        /// <summary>
        /// Container that owns the tree views, fading label, image list and tooltip created in
        /// InitializeComponent, so Dispose can release them together.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the owned components only on an explicit dispose, then lets the base frame
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout, applying size, place and text to each control from this type's
        /// resources by control name. It also wires the handlers. The four combo boxes get Tags "1"
        /// to "4" and one shared handler. Both ProQ buttons and both start-scrolling buttons share
        /// one handler each. Each other bit-setting radio pair has only one button wired.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DisplayFrame));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tbCtrlDisplay = new System.Windows.Forms.TabControl();
            this.tbDisplayTimeOut = new System.Windows.Forms.TabPage();
            this.pnlDisplayProQ = new System.Windows.Forms.Panel();
            this.grpbxVector = new System.Windows.Forms.GroupBox();
            this.panel20 = new System.Windows.Forms.Panel();
            this.rdb12oclock = new System.Windows.Forms.RadioButton();
            this.rdb3oclock = new System.Windows.Forms.RadioButton();
            this.grpbxImportExportProQ = new System.Windows.Forms.GroupBox();
            this.panel21 = new System.Windows.Forms.Panel();
            this.rdbDisableProQ = new System.Windows.Forms.RadioButton();
            this.rdbEnableProQ = new System.Windows.Forms.RadioButton();
            this.pnlDisplayFeatures = new System.Windows.Forms.Panel();
            this.GrpBxDateFormat = new System.Windows.Forms.GroupBox();
            this.pnlDateFormat = new System.Windows.Forms.Panel();
            this.rdbtnDateFormatMM = new System.Windows.Forms.RadioButton();
            this.rdbtnDateFormatDD = new System.Windows.Forms.RadioButton();
            this.GrpBxRisingDemandTime = new System.Windows.Forms.GroupBox();
            this.pnlRisingDemandTime = new System.Windows.Forms.Panel();
            this.rdbtnElapseTime = new System.Windows.Forms.RadioButton();
            this.rdbtnRemainingTime = new System.Windows.Forms.RadioButton();
            this.GrpBxImportExportSign = new System.Windows.Forms.GroupBox();
            this.pnlImportExportSign = new System.Windows.Forms.Panel();
            this.rdbtnDisableImportExportSign = new System.Windows.Forms.RadioButton();
            this.rdbtnEnableImportExportSign = new System.Windows.Forms.RadioButton();
            this.GrpBxDisplayOBIScode = new System.Windows.Forms.GroupBox();
            this.PnlDisplayOBIScode = new System.Windows.Forms.Panel();
            this.rdBtnDisableOBISCode = new System.Windows.Forms.RadioButton();
            this.rdBtnEnableOBISCode = new System.Windows.Forms.RadioButton();
            this.GrpBxDisplayAtScrlStart = new System.Windows.Forms.GroupBox();
            this.PnlDisplayAtScrlStart = new System.Windows.Forms.Panel();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.panel8 = new System.Windows.Forms.Panel();
            this.rdBtnStartAutoScrollingFirstDisp = new System.Windows.Forms.RadioButton();
            this.rdBtnStartScrollingNxtDisp = new System.Windows.Forms.RadioButton();
            this.GrpBxDisplayConfiguration = new System.Windows.Forms.GroupBox();
            this.PnlDisplayConfigPagePassword = new System.Windows.Forms.Panel();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.panel17 = new System.Windows.Forms.Panel();
            this.chkBxShowPassword = new System.Windows.Forms.CheckBox();
            this.txtBxDisplayConfigPagePassword = new System.Windows.Forms.TextBox();
            this.panel16 = new System.Windows.Forms.Panel();
            this.lblDisplayConfigPagePassword = new System.Windows.Forms.Label();
            this.lblLanguageCaption = new System.Windows.Forms.Label();
            this.PnlDisplayLanguage = new System.Windows.Forms.Panel();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.panel14 = new System.Windows.Forms.Panel();
            this.lblDisplayLanguage = new System.Windows.Forms.Label();
            this.panel15 = new System.Windows.Forms.Panel();
            this.CmbxDisplayLanguage = new System.Windows.Forms.ComboBox();
            this.GrpBxDisplayTmOt = new System.Windows.Forms.GroupBox();
            this.PnlDisplayOffTmOt = new System.Windows.Forms.Panel();
            this.lblDisplayOffTmOtCaption = new System.Windows.Forms.Label();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.lblDisplayOffTmOt = new System.Windows.Forms.Label();
            this.panel7 = new System.Windows.Forms.Panel();
            this.CmbxDisplayOffTimeOut = new System.Windows.Forms.ComboBox();
            this.PnlDisplayAtScrlTmOt = new System.Windows.Forms.Panel();
            this.lblAtScrlTmOtCaption = new System.Windows.Forms.Label();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.lblAtScrlTmOt = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.CmbxAtScrltimeOut = new System.Windows.Forms.ComboBox();
            this.PnlNrmtmOt = new System.Windows.Forms.Panel();
            this.lblNrmlTmOtCaption = new System.Windows.Forms.Label();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblNrmlTmOt = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.CmbxNormaltimeOut = new System.Windows.Forms.ComboBox();
            this.tbDisplayList = new System.Windows.Forms.TabPage();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tbMaxDisplay = new System.Windows.Forms.TextBox();
            this.lblMaxDisplay = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tbSelDisplay = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlDisplayList = new System.Windows.Forms.Panel();
            this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlEvent = new System.Windows.Forms.Panel();
            this.btnUpSide = new System.Windows.Forms.Button();
            this.btnDownSide = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.GrpBxMasterDisp = new System.Windows.Forms.GroupBox();
            this.panel12 = new System.Windows.Forms.Panel();
            this.panel11 = new System.Windows.Forms.Panel();
            this.tvMstDispList = new Evnevio.Components.Common.MultiSelectTreeView(this.components);
            this.GrpBxSelDisplay = new System.Windows.Forms.GroupBox();
            this.panel10 = new System.Windows.Forms.Panel();
            this.btnRenamePgSp = new System.Windows.Forms.Button();
            this.panel9 = new System.Windows.Forms.Panel();
            this.tvSelDispList = new Evnevio.Components.Common.MultiSelectTreeView(this.components);
            this.pnlStatusMsg = new System.Windows.Forms.Panel();
            this.btnHelp = new System.Windows.Forms.Button();
            this.FdgLblErrorMsg = new Evnevio.Components.Common.FadingLabel(this.components);
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.bottomPanel.SuspendLayout();
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tbCtrlDisplay.SuspendLayout();
            this.tbDisplayTimeOut.SuspendLayout();
            this.pnlDisplayProQ.SuspendLayout();
            this.grpbxVector.SuspendLayout();
            this.panel20.SuspendLayout();
            this.grpbxImportExportProQ.SuspendLayout();
            this.panel21.SuspendLayout();
            this.pnlDisplayFeatures.SuspendLayout();
            this.GrpBxDateFormat.SuspendLayout();
            this.pnlDateFormat.SuspendLayout();
            this.GrpBxRisingDemandTime.SuspendLayout();
            this.pnlRisingDemandTime.SuspendLayout();
            this.GrpBxImportExportSign.SuspendLayout();
            this.pnlImportExportSign.SuspendLayout();
            this.GrpBxDisplayOBIScode.SuspendLayout();
            this.PnlDisplayOBIScode.SuspendLayout();
            this.GrpBxDisplayAtScrlStart.SuspendLayout();
            this.PnlDisplayAtScrlStart.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.panel8.SuspendLayout();
            this.GrpBxDisplayConfiguration.SuspendLayout();
            this.PnlDisplayConfigPagePassword.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            this.panel17.SuspendLayout();
            this.panel16.SuspendLayout();
            this.PnlDisplayLanguage.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.panel14.SuspendLayout();
            this.panel15.SuspendLayout();
            this.GrpBxDisplayTmOt.SuspendLayout();
            this.PnlDisplayOffTmOt.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel7.SuspendLayout();
            this.PnlDisplayAtScrlTmOt.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel5.SuspendLayout();
            this.PnlNrmtmOt.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.tbDisplayList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.pnlDisplayList.SuspendLayout();
            this.tableLayoutPanel8.SuspendLayout();
            this.pnlEvent.SuspendLayout();
            this.GrpBxMasterDisp.SuspendLayout();
            this.panel11.SuspendLayout();
            this.GrpBxSelDisplay.SuspendLayout();
            this.panel10.SuspendLayout();
            this.panel9.SuspendLayout();
            this.pnlStatusMsg.SuspendLayout();
            this.SuspendLayout();
            // 
            // applyBtn
            // 
            resources.ApplyResources(this.applyBtn, "applyBtn");
            this.applyBtn.Click += new System.EventHandler(this.applyBtn_Click_1);
            // 
            // bottomPanel
            // 
            resources.ApplyResources(this.bottomPanel, "bottomPanel");
            // 
            // readBtn
            // 
            resources.ApplyResources(this.readBtn, "readBtn");
            this.readBtn.Click += new System.EventHandler(this.readBtn_Click_1);
            // 
            // noConnectionPnl
            // 
            resources.ApplyResources(this.noConnectionPnl, "noConnectionPnl");
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.contentPanel, "contentPanel");
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tbCtrlDisplay);
            this.panel1.Controls.Add(this.pnlStatusMsg);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // tbCtrlDisplay
            // 
            this.tbCtrlDisplay.Controls.Add(this.tbDisplayTimeOut);
            this.tbCtrlDisplay.Controls.Add(this.tbDisplayList);
            resources.ApplyResources(this.tbCtrlDisplay, "tbCtrlDisplay");
            this.tbCtrlDisplay.Name = "tbCtrlDisplay";
            this.tbCtrlDisplay.SelectedIndex = 0;
            this.tbCtrlDisplay.SelectedIndexChanged += new System.EventHandler(this.DisplayTab_SelectedIndexChanged);
            // 
            // tbDisplayTimeOut
            // 
            this.tbDisplayTimeOut.Controls.Add(this.pnlDisplayProQ);
            this.tbDisplayTimeOut.Controls.Add(this.pnlDisplayFeatures);
            this.tbDisplayTimeOut.Controls.Add(this.GrpBxDisplayAtScrlStart);
            this.tbDisplayTimeOut.Controls.Add(this.GrpBxDisplayConfiguration);
            this.tbDisplayTimeOut.Controls.Add(this.GrpBxDisplayTmOt);
            resources.ApplyResources(this.tbDisplayTimeOut, "tbDisplayTimeOut");
            this.tbDisplayTimeOut.Name = "tbDisplayTimeOut";
            this.tbDisplayTimeOut.UseVisualStyleBackColor = true;
            // 
            // pnlDisplayProQ
            // 
            this.pnlDisplayProQ.Controls.Add(this.grpbxVector);
            this.pnlDisplayProQ.Controls.Add(this.grpbxImportExportProQ);
            resources.ApplyResources(this.pnlDisplayProQ, "pnlDisplayProQ");
            this.pnlDisplayProQ.Name = "pnlDisplayProQ";
            // 
            // grpbxVector
            // 
            this.grpbxVector.Controls.Add(this.panel20);
            resources.ApplyResources(this.grpbxVector, "grpbxVector");
            this.grpbxVector.Name = "grpbxVector";
            this.grpbxVector.TabStop = false;
            // 
            // panel20
            // 
            this.panel20.Controls.Add(this.rdb12oclock);
            this.panel20.Controls.Add(this.rdb3oclock);
            resources.ApplyResources(this.panel20, "panel20");
            this.panel20.Name = "panel20";
            // 
            // rdb12oclock
            // 
            resources.ApplyResources(this.rdb12oclock, "rdb12oclock");
            this.rdb12oclock.Name = "rdb12oclock";
            this.rdb12oclock.UseVisualStyleBackColor = true;
            this.rdb12oclock.CheckedChanged += new System.EventHandler(this.rdb12oclock_CheckedChanged);
            // 
            // rdb3oclock
            // 
            resources.ApplyResources(this.rdb3oclock, "rdb3oclock");
            this.rdb3oclock.Name = "rdb3oclock";
            this.rdb3oclock.UseVisualStyleBackColor = true;
            this.rdb3oclock.CheckedChanged += new System.EventHandler(this.rdb3oclock_CheckedChanged);
            // 
            // grpbxImportExportProQ
            // 
            this.grpbxImportExportProQ.Controls.Add(this.panel21);
            resources.ApplyResources(this.grpbxImportExportProQ, "grpbxImportExportProQ");
            this.grpbxImportExportProQ.Name = "grpbxImportExportProQ";
            this.grpbxImportExportProQ.TabStop = false;
            // 
            // panel21
            // 
            this.panel21.Controls.Add(this.rdbDisableProQ);
            this.panel21.Controls.Add(this.rdbEnableProQ);
            resources.ApplyResources(this.panel21, "panel21");
            this.panel21.Name = "panel21";
            // 
            // rdbDisableProQ
            // 
            resources.ApplyResources(this.rdbDisableProQ, "rdbDisableProQ");
            this.rdbDisableProQ.Name = "rdbDisableProQ";
            this.rdbDisableProQ.UseVisualStyleBackColor = true;
            this.rdbDisableProQ.CheckedChanged += new System.EventHandler(this.rdbDisableProQ_CheckedChanged);
            // 
            // rdbEnableProQ
            // 
            resources.ApplyResources(this.rdbEnableProQ, "rdbEnableProQ");
            this.rdbEnableProQ.Name = "rdbEnableProQ";
            this.rdbEnableProQ.UseVisualStyleBackColor = true;
            this.rdbEnableProQ.CheckedChanged += new System.EventHandler(this.rdbDisableProQ_CheckedChanged);
            // 
            // pnlDisplayFeatures
            // 
            this.pnlDisplayFeatures.Controls.Add(this.GrpBxDateFormat);
            this.pnlDisplayFeatures.Controls.Add(this.GrpBxRisingDemandTime);
            this.pnlDisplayFeatures.Controls.Add(this.GrpBxImportExportSign);
            this.pnlDisplayFeatures.Controls.Add(this.GrpBxDisplayOBIScode);
            resources.ApplyResources(this.pnlDisplayFeatures, "pnlDisplayFeatures");
            this.pnlDisplayFeatures.Name = "pnlDisplayFeatures";
            // 
            // GrpBxDateFormat
            // 
            this.GrpBxDateFormat.Controls.Add(this.pnlDateFormat);
            resources.ApplyResources(this.GrpBxDateFormat, "GrpBxDateFormat");
            this.GrpBxDateFormat.Name = "GrpBxDateFormat";
            this.GrpBxDateFormat.TabStop = false;
            // 
            // pnlDateFormat
            // 
            this.pnlDateFormat.Controls.Add(this.rdbtnDateFormatMM);
            this.pnlDateFormat.Controls.Add(this.rdbtnDateFormatDD);
            resources.ApplyResources(this.pnlDateFormat, "pnlDateFormat");
            this.pnlDateFormat.Name = "pnlDateFormat";
            // 
            // rdbtnDateFormatMM
            // 
            resources.ApplyResources(this.rdbtnDateFormatMM, "rdbtnDateFormatMM");
            this.rdbtnDateFormatMM.Name = "rdbtnDateFormatMM";
            this.rdbtnDateFormatMM.UseVisualStyleBackColor = true;
            // 
            // rdbtnDateFormatDD
            // 
            resources.ApplyResources(this.rdbtnDateFormatDD, "rdbtnDateFormatDD");
            this.rdbtnDateFormatDD.Name = "rdbtnDateFormatDD";
            this.rdbtnDateFormatDD.UseVisualStyleBackColor = true;
            this.rdbtnDateFormatDD.CheckedChanged += new System.EventHandler(this.rdbtnDateFormatDD_CheckedChanged);
            // 
            // GrpBxRisingDemandTime
            // 
            this.GrpBxRisingDemandTime.Controls.Add(this.pnlRisingDemandTime);
            resources.ApplyResources(this.GrpBxRisingDemandTime, "GrpBxRisingDemandTime");
            this.GrpBxRisingDemandTime.Name = "GrpBxRisingDemandTime";
            this.GrpBxRisingDemandTime.TabStop = false;
            // 
            // pnlRisingDemandTime
            // 
            this.pnlRisingDemandTime.Controls.Add(this.rdbtnElapseTime);
            this.pnlRisingDemandTime.Controls.Add(this.rdbtnRemainingTime);
            resources.ApplyResources(this.pnlRisingDemandTime, "pnlRisingDemandTime");
            this.pnlRisingDemandTime.Name = "pnlRisingDemandTime";
            // 
            // rdbtnElapseTime
            // 
            resources.ApplyResources(this.rdbtnElapseTime, "rdbtnElapseTime");
            this.rdbtnElapseTime.Name = "rdbtnElapseTime";
            this.rdbtnElapseTime.UseVisualStyleBackColor = true;
            // 
            // rdbtnRemainingTime
            // 
            resources.ApplyResources(this.rdbtnRemainingTime, "rdbtnRemainingTime");
            this.rdbtnRemainingTime.Name = "rdbtnRemainingTime";
            this.rdbtnRemainingTime.UseVisualStyleBackColor = true;
            this.rdbtnRemainingTime.CheckedChanged += new System.EventHandler(this.rdbtnRemainingTime_CheckedChanged);
            // 
            // GrpBxImportExportSign
            // 
            this.GrpBxImportExportSign.Controls.Add(this.pnlImportExportSign);
            resources.ApplyResources(this.GrpBxImportExportSign, "GrpBxImportExportSign");
            this.GrpBxImportExportSign.Name = "GrpBxImportExportSign";
            this.GrpBxImportExportSign.TabStop = false;
            // 
            // pnlImportExportSign
            // 
            this.pnlImportExportSign.Controls.Add(this.rdbtnDisableImportExportSign);
            this.pnlImportExportSign.Controls.Add(this.rdbtnEnableImportExportSign);
            resources.ApplyResources(this.pnlImportExportSign, "pnlImportExportSign");
            this.pnlImportExportSign.Name = "pnlImportExportSign";
            // 
            // rdbtnDisableImportExportSign
            // 
            resources.ApplyResources(this.rdbtnDisableImportExportSign, "rdbtnDisableImportExportSign");
            this.rdbtnDisableImportExportSign.Name = "rdbtnDisableImportExportSign";
            this.rdbtnDisableImportExportSign.UseVisualStyleBackColor = true;
            this.rdbtnDisableImportExportSign.CheckedChanged += new System.EventHandler(this.rdbtnDisableImportExportSign_CheckedChanged);
            // 
            // rdbtnEnableImportExportSign
            // 
            resources.ApplyResources(this.rdbtnEnableImportExportSign, "rdbtnEnableImportExportSign");
            this.rdbtnEnableImportExportSign.Name = "rdbtnEnableImportExportSign";
            this.rdbtnEnableImportExportSign.UseVisualStyleBackColor = true;
            // 
            // GrpBxDisplayOBIScode
            // 
            this.GrpBxDisplayOBIScode.Controls.Add(this.PnlDisplayOBIScode);
            resources.ApplyResources(this.GrpBxDisplayOBIScode, "GrpBxDisplayOBIScode");
            this.GrpBxDisplayOBIScode.Name = "GrpBxDisplayOBIScode";
            this.GrpBxDisplayOBIScode.TabStop = false;
            // 
            // PnlDisplayOBIScode
            // 
            this.PnlDisplayOBIScode.Controls.Add(this.rdBtnDisableOBISCode);
            this.PnlDisplayOBIScode.Controls.Add(this.rdBtnEnableOBISCode);
            resources.ApplyResources(this.PnlDisplayOBIScode, "PnlDisplayOBIScode");
            this.PnlDisplayOBIScode.Name = "PnlDisplayOBIScode";
            // 
            // rdBtnDisableOBISCode
            // 
            resources.ApplyResources(this.rdBtnDisableOBISCode, "rdBtnDisableOBISCode");
            this.rdBtnDisableOBISCode.Name = "rdBtnDisableOBISCode";
            this.rdBtnDisableOBISCode.UseVisualStyleBackColor = true;
            // 
            // rdBtnEnableOBISCode
            // 
            resources.ApplyResources(this.rdBtnEnableOBISCode, "rdBtnEnableOBISCode");
            this.rdBtnEnableOBISCode.Name = "rdBtnEnableOBISCode";
            this.rdBtnEnableOBISCode.UseVisualStyleBackColor = true;
            this.rdBtnEnableOBISCode.CheckedChanged += new System.EventHandler(this.rdBtnEnableOBISCode_CheckedChanged);
            // 
            // GrpBxDisplayAtScrlStart
            // 
            this.GrpBxDisplayAtScrlStart.Controls.Add(this.PnlDisplayAtScrlStart);
            resources.ApplyResources(this.GrpBxDisplayAtScrlStart, "GrpBxDisplayAtScrlStart");
            this.GrpBxDisplayAtScrlStart.Name = "GrpBxDisplayAtScrlStart";
            this.GrpBxDisplayAtScrlStart.TabStop = false;
            // 
            // PnlDisplayAtScrlStart
            // 
            this.PnlDisplayAtScrlStart.Controls.Add(this.tableLayoutPanel5);
            resources.ApplyResources(this.PnlDisplayAtScrlStart, "PnlDisplayAtScrlStart");
            this.PnlDisplayAtScrlStart.Name = "PnlDisplayAtScrlStart";
            // 
            // tableLayoutPanel5
            // 
            resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
            this.tableLayoutPanel5.Controls.Add(this.panel8, 0, 0);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.rdBtnStartAutoScrollingFirstDisp);
            this.panel8.Controls.Add(this.rdBtnStartScrollingNxtDisp);
            resources.ApplyResources(this.panel8, "panel8");
            this.panel8.Name = "panel8";
            // 
            // rdBtnStartAutoScrollingFirstDisp
            // 
            resources.ApplyResources(this.rdBtnStartAutoScrollingFirstDisp, "rdBtnStartAutoScrollingFirstDisp");
            this.rdBtnStartAutoScrollingFirstDisp.Name = "rdBtnStartAutoScrollingFirstDisp";
            this.rdBtnStartAutoScrollingFirstDisp.TabStop = true;
            this.rdBtnStartAutoScrollingFirstDisp.UseVisualStyleBackColor = true;
            this.rdBtnStartAutoScrollingFirstDisp.CheckedChanged += new System.EventHandler(this.rdBtnStartScrollingNxtDisp_CheckedChanged);
            // 
            // rdBtnStartScrollingNxtDisp
            // 
            resources.ApplyResources(this.rdBtnStartScrollingNxtDisp, "rdBtnStartScrollingNxtDisp");
            this.rdBtnStartScrollingNxtDisp.Name = "rdBtnStartScrollingNxtDisp";
            this.rdBtnStartScrollingNxtDisp.TabStop = true;
            this.rdBtnStartScrollingNxtDisp.UseVisualStyleBackColor = true;
            this.rdBtnStartScrollingNxtDisp.CheckedChanged += new System.EventHandler(this.rdBtnStartScrollingNxtDisp_CheckedChanged);
            // 
            // GrpBxDisplayConfiguration
            // 
            this.GrpBxDisplayConfiguration.Controls.Add(this.PnlDisplayConfigPagePassword);
            this.GrpBxDisplayConfiguration.Controls.Add(this.PnlDisplayLanguage);
            resources.ApplyResources(this.GrpBxDisplayConfiguration, "GrpBxDisplayConfiguration");
            this.GrpBxDisplayConfiguration.Name = "GrpBxDisplayConfiguration";
            this.GrpBxDisplayConfiguration.TabStop = false;
            // 
            // PnlDisplayConfigPagePassword
            // 
            this.PnlDisplayConfigPagePassword.Controls.Add(this.tableLayoutPanel7);
            this.PnlDisplayConfigPagePassword.Controls.Add(this.lblLanguageCaption);
            resources.ApplyResources(this.PnlDisplayConfigPagePassword, "PnlDisplayConfigPagePassword");
            this.PnlDisplayConfigPagePassword.Name = "PnlDisplayConfigPagePassword";
            // 
            // tableLayoutPanel7
            // 
            resources.ApplyResources(this.tableLayoutPanel7, "tableLayoutPanel7");
            this.tableLayoutPanel7.Controls.Add(this.panel17, 1, 0);
            this.tableLayoutPanel7.Controls.Add(this.panel16, 0, 0);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            // 
            // panel17
            // 
            this.panel17.Controls.Add(this.chkBxShowPassword);
            this.panel17.Controls.Add(this.txtBxDisplayConfigPagePassword);
            resources.ApplyResources(this.panel17, "panel17");
            this.panel17.Name = "panel17";
            // 
            // chkBxShowPassword
            // 
            resources.ApplyResources(this.chkBxShowPassword, "chkBxShowPassword");
            this.chkBxShowPassword.Name = "chkBxShowPassword";
            this.chkBxShowPassword.UseVisualStyleBackColor = true;
            this.chkBxShowPassword.CheckedChanged += new System.EventHandler(this.chkBxShowPassword_CheckedChanged);
            // 
            // txtBxDisplayConfigPagePassword
            // 
            resources.ApplyResources(this.txtBxDisplayConfigPagePassword, "txtBxDisplayConfigPagePassword");
            this.txtBxDisplayConfigPagePassword.Name = "txtBxDisplayConfigPagePassword";
            this.txtBxDisplayConfigPagePassword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBxDisplayConfigPagePassword_KeyPress);
            this.txtBxDisplayConfigPagePassword.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtBxDisplayConfigPagePassword_KeyUp);
            this.txtBxDisplayConfigPagePassword.Validating += new System.ComponentModel.CancelEventHandler(this.txtBxDisplayConfigPagePassword_Validating);
            // 
            // panel16
            // 
            this.panel16.Controls.Add(this.lblDisplayConfigPagePassword);
            resources.ApplyResources(this.panel16, "panel16");
            this.panel16.Name = "panel16";
            // 
            // lblDisplayConfigPagePassword
            // 
            resources.ApplyResources(this.lblDisplayConfigPagePassword, "lblDisplayConfigPagePassword");
            this.lblDisplayConfigPagePassword.Name = "lblDisplayConfigPagePassword";
            // 
            // lblLanguageCaption
            // 
            resources.ApplyResources(this.lblLanguageCaption, "lblLanguageCaption");
            this.lblLanguageCaption.Name = "lblLanguageCaption";
            // 
            // PnlDisplayLanguage
            // 
            this.PnlDisplayLanguage.Controls.Add(this.tableLayoutPanel6);
            resources.ApplyResources(this.PnlDisplayLanguage, "PnlDisplayLanguage");
            this.PnlDisplayLanguage.Name = "PnlDisplayLanguage";
            // 
            // tableLayoutPanel6
            // 
            resources.ApplyResources(this.tableLayoutPanel6, "tableLayoutPanel6");
            this.tableLayoutPanel6.Controls.Add(this.panel14, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.panel15, 1, 0);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            // 
            // panel14
            // 
            this.panel14.Controls.Add(this.lblDisplayLanguage);
            resources.ApplyResources(this.panel14, "panel14");
            this.panel14.Name = "panel14";
            // 
            // lblDisplayLanguage
            // 
            resources.ApplyResources(this.lblDisplayLanguage, "lblDisplayLanguage");
            this.lblDisplayLanguage.Name = "lblDisplayLanguage";
            // 
            // panel15
            // 
            this.panel15.Controls.Add(this.CmbxDisplayLanguage);
            resources.ApplyResources(this.panel15, "panel15");
            this.panel15.Name = "panel15";
            // 
            // CmbxDisplayLanguage
            // 
            resources.ApplyResources(this.CmbxDisplayLanguage, "CmbxDisplayLanguage");
            this.CmbxDisplayLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbxDisplayLanguage.FormattingEnabled = true;
            this.CmbxDisplayLanguage.Name = "CmbxDisplayLanguage";
            this.CmbxDisplayLanguage.Tag = "4";
            this.CmbxDisplayLanguage.SelectionChangeCommitted += new System.EventHandler(this.CmbxNormaltimeOut_SelectionChangeCommitted);
            // 
            // GrpBxDisplayTmOt
            // 
            this.GrpBxDisplayTmOt.Controls.Add(this.PnlDisplayOffTmOt);
            this.GrpBxDisplayTmOt.Controls.Add(this.PnlDisplayAtScrlTmOt);
            this.GrpBxDisplayTmOt.Controls.Add(this.PnlNrmtmOt);
            resources.ApplyResources(this.GrpBxDisplayTmOt, "GrpBxDisplayTmOt");
            this.GrpBxDisplayTmOt.Name = "GrpBxDisplayTmOt";
            this.GrpBxDisplayTmOt.TabStop = false;
            // 
            // PnlDisplayOffTmOt
            // 
            this.PnlDisplayOffTmOt.Controls.Add(this.lblDisplayOffTmOtCaption);
            this.PnlDisplayOffTmOt.Controls.Add(this.tableLayoutPanel4);
            resources.ApplyResources(this.PnlDisplayOffTmOt, "PnlDisplayOffTmOt");
            this.PnlDisplayOffTmOt.Name = "PnlDisplayOffTmOt";
            // 
            // lblDisplayOffTmOtCaption
            // 
            resources.ApplyResources(this.lblDisplayOffTmOtCaption, "lblDisplayOffTmOtCaption");
            this.lblDisplayOffTmOtCaption.Name = "lblDisplayOffTmOtCaption";
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            this.tableLayoutPanel4.Controls.Add(this.panel6, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.panel7, 1, 0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.lblDisplayOffTmOt);
            resources.ApplyResources(this.panel6, "panel6");
            this.panel6.Name = "panel6";
            // 
            // lblDisplayOffTmOt
            // 
            resources.ApplyResources(this.lblDisplayOffTmOt, "lblDisplayOffTmOt");
            this.lblDisplayOffTmOt.Name = "lblDisplayOffTmOt";
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.CmbxDisplayOffTimeOut);
            resources.ApplyResources(this.panel7, "panel7");
            this.panel7.Name = "panel7";
            // 
            // CmbxDisplayOffTimeOut
            // 
            resources.ApplyResources(this.CmbxDisplayOffTimeOut, "CmbxDisplayOffTimeOut");
            this.CmbxDisplayOffTimeOut.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbxDisplayOffTimeOut.FormattingEnabled = true;
            this.CmbxDisplayOffTimeOut.Name = "CmbxDisplayOffTimeOut";
            this.CmbxDisplayOffTimeOut.Tag = "3";
            this.CmbxDisplayOffTimeOut.SelectionChangeCommitted += new System.EventHandler(this.CmbxNormaltimeOut_SelectionChangeCommitted);
            // 
            // PnlDisplayAtScrlTmOt
            // 
            this.PnlDisplayAtScrlTmOt.Controls.Add(this.lblAtScrlTmOtCaption);
            this.PnlDisplayAtScrlTmOt.Controls.Add(this.tableLayoutPanel3);
            resources.ApplyResources(this.PnlDisplayAtScrlTmOt, "PnlDisplayAtScrlTmOt");
            this.PnlDisplayAtScrlTmOt.Name = "PnlDisplayAtScrlTmOt";
            // 
            // lblAtScrlTmOtCaption
            // 
            resources.ApplyResources(this.lblAtScrlTmOtCaption, "lblAtScrlTmOtCaption");
            this.lblAtScrlTmOtCaption.Name = "lblAtScrlTmOtCaption";
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.panel4, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.panel5, 1, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.lblAtScrlTmOt);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // lblAtScrlTmOt
            // 
            resources.ApplyResources(this.lblAtScrlTmOt, "lblAtScrlTmOt");
            this.lblAtScrlTmOt.Name = "lblAtScrlTmOt";
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.CmbxAtScrltimeOut);
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            // 
            // CmbxAtScrltimeOut
            // 
            resources.ApplyResources(this.CmbxAtScrltimeOut, "CmbxAtScrltimeOut");
            this.CmbxAtScrltimeOut.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbxAtScrltimeOut.FormattingEnabled = true;
            this.CmbxAtScrltimeOut.Name = "CmbxAtScrltimeOut";
            this.CmbxAtScrltimeOut.Tag = "2";
            this.CmbxAtScrltimeOut.SelectionChangeCommitted += new System.EventHandler(this.CmbxNormaltimeOut_SelectionChangeCommitted);
            // 
            // PnlNrmtmOt
            // 
            this.PnlNrmtmOt.Controls.Add(this.lblNrmlTmOtCaption);
            this.PnlNrmtmOt.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.PnlNrmtmOt, "PnlNrmtmOt");
            this.PnlNrmtmOt.Name = "PnlNrmtmOt";
            // 
            // lblNrmlTmOtCaption
            // 
            resources.ApplyResources(this.lblNrmlTmOtCaption, "lblNrmlTmOtCaption");
            this.lblNrmlTmOtCaption.Name = "lblNrmlTmOtCaption";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.panel2, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.panel3, 1, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblNrmlTmOt);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // lblNrmlTmOt
            // 
            resources.ApplyResources(this.lblNrmlTmOt, "lblNrmlTmOt");
            this.lblNrmlTmOt.Name = "lblNrmlTmOt";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.CmbxNormaltimeOut);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // CmbxNormaltimeOut
            // 
            resources.ApplyResources(this.CmbxNormaltimeOut, "CmbxNormaltimeOut");
            this.CmbxNormaltimeOut.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbxNormaltimeOut.FormattingEnabled = true;
            this.CmbxNormaltimeOut.Name = "CmbxNormaltimeOut";
            this.CmbxNormaltimeOut.Tag = "1";
            this.CmbxNormaltimeOut.SelectionChangeCommitted += new System.EventHandler(this.CmbxNormaltimeOut_SelectionChangeCommitted);
            // 
            // tbDisplayList
            // 
            this.tbDisplayList.Controls.Add(this.splitContainer2);
            this.tbDisplayList.Controls.Add(this.pnlDisplayList);
            resources.ApplyResources(this.tbDisplayList, "tbDisplayList");
            this.tbDisplayList.Name = "tbDisplayList";
            this.tbDisplayList.UseVisualStyleBackColor = true;
            // 
            // splitContainer2
            // 
            resources.ApplyResources(this.splitContainer2, "splitContainer2");
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.groupBox1);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.groupBox2);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tbMaxDisplay);
            this.groupBox1.Controls.Add(this.lblMaxDisplay);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // tbMaxDisplay
            // 
            this.tbMaxDisplay.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.tbMaxDisplay, "tbMaxDisplay");
            this.tbMaxDisplay.ForeColor = System.Drawing.Color.Blue;
            this.tbMaxDisplay.Name = "tbMaxDisplay";
            this.tbMaxDisplay.ReadOnly = true;
            // 
            // lblMaxDisplay
            // 
            resources.ApplyResources(this.lblMaxDisplay, "lblMaxDisplay");
            this.lblMaxDisplay.ForeColor = System.Drawing.Color.Blue;
            this.lblMaxDisplay.Name = "lblMaxDisplay";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.tbSelDisplay);
            this.groupBox2.Controls.Add(this.label1);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // tbSelDisplay
            // 
            this.tbSelDisplay.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.tbSelDisplay, "tbSelDisplay");
            this.tbSelDisplay.ForeColor = System.Drawing.Color.Blue;
            this.tbSelDisplay.Name = "tbSelDisplay";
            this.tbSelDisplay.ReadOnly = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.Blue;
            this.label1.Name = "label1";
            // 
            // pnlDisplayList
            // 
            this.pnlDisplayList.Controls.Add(this.tableLayoutPanel8);
            resources.ApplyResources(this.pnlDisplayList, "pnlDisplayList");
            this.pnlDisplayList.Name = "pnlDisplayList";
            // 
            // tableLayoutPanel8
            // 
            resources.ApplyResources(this.tableLayoutPanel8, "tableLayoutPanel8");
            this.tableLayoutPanel8.Controls.Add(this.pnlEvent, 1, 0);
            this.tableLayoutPanel8.Controls.Add(this.GrpBxMasterDisp, 0, 0);
            this.tableLayoutPanel8.Controls.Add(this.GrpBxSelDisplay, 2, 0);
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            // 
            // pnlEvent
            // 
            this.pnlEvent.Controls.Add(this.btnUpSide);
            this.pnlEvent.Controls.Add(this.btnDownSide);
            this.pnlEvent.Controls.Add(this.btnDelete);
            this.pnlEvent.Controls.Add(this.btnAdd);
            resources.ApplyResources(this.pnlEvent, "pnlEvent");
            this.pnlEvent.Name = "pnlEvent";
            // 
            // btnUpSide
            // 
            resources.ApplyResources(this.btnUpSide, "btnUpSide");
            this.btnUpSide.Image = global::IxraRen.Properties.Resources._21_Up_Arrow_icon;
            this.btnUpSide.Name = "btnUpSide";
            this.btnUpSide.UseVisualStyleBackColor = true;
            this.btnUpSide.Click += new System.EventHandler(this.btnUpSide_Click);
            // 
            // btnDownSide
            // 
            resources.ApplyResources(this.btnDownSide, "btnDownSide");
            this.btnDownSide.Image = global::IxraRen.Properties.Resources._22_Down_Arrow_icon;
            this.btnDownSide.Name = "btnDownSide";
            this.btnDownSide.UseVisualStyleBackColor = true;
            this.btnDownSide.Click += new System.EventHandler(this.btnDownSide_Click);
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Image = global::IxraRen.Properties.Resources._19_Left_Arrow_icon;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Image = global::IxraRen.Properties.Resources._20_Right_Arrow_icon;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // GrpBxMasterDisp
            // 
            this.GrpBxMasterDisp.Controls.Add(this.panel12);
            this.GrpBxMasterDisp.Controls.Add(this.panel11);
            resources.ApplyResources(this.GrpBxMasterDisp, "GrpBxMasterDisp");
            this.GrpBxMasterDisp.Name = "GrpBxMasterDisp";
            this.GrpBxMasterDisp.TabStop = false;
            // 
            // panel12
            // 
            this.panel12.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.panel12, "panel12");
            this.panel12.ForeColor = System.Drawing.SystemColors.WindowText;
            this.panel12.Name = "panel12";
            // 
            // panel11
            // 
            this.panel11.Controls.Add(this.tvMstDispList);
            resources.ApplyResources(this.panel11, "panel11");
            this.panel11.Name = "panel11";
            // 
            // tvMstDispList
            // 
            resources.ApplyResources(this.tvMstDispList, "tvMstDispList");
            this.tvMstDispList.Name = "tvMstDispList";
            this.tvMstDispList.SelectedNodes = ((System.Collections.Generic.List<System.Windows.Forms.TreeNode>)(resources.GetObject("tvMstDispList.SelectedNodes")));
            this.tvMstDispList.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvMstDispList_NodeMouseClick);
            this.tvMstDispList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tvMstDispList_MouseMove);
            // 
            // GrpBxSelDisplay
            // 
            this.GrpBxSelDisplay.Controls.Add(this.panel10);
            this.GrpBxSelDisplay.Controls.Add(this.panel9);
            resources.ApplyResources(this.GrpBxSelDisplay, "GrpBxSelDisplay");
            this.GrpBxSelDisplay.Name = "GrpBxSelDisplay";
            this.GrpBxSelDisplay.TabStop = false;
            // 
            // panel10
            // 
            this.panel10.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel10.Controls.Add(this.btnRenamePgSp);
            resources.ApplyResources(this.panel10, "panel10");
            this.panel10.ForeColor = System.Drawing.SystemColors.WindowText;
            this.panel10.Name = "panel10";
            // 
            // btnRenamePgSp
            // 
            resources.ApplyResources(this.btnRenamePgSp, "btnRenamePgSp");
            this.btnRenamePgSp.Image = global::IxraRen.Properties.Resources.Pen_2_icon;
            this.btnRenamePgSp.Name = "btnRenamePgSp";
            this.btnRenamePgSp.UseVisualStyleBackColor = true;
            this.btnRenamePgSp.Click += new System.EventHandler(this.btnRenamePgSp_Click);
            // 
            // panel9
            // 
            this.panel9.Controls.Add(this.tvSelDispList);
            resources.ApplyResources(this.panel9, "panel9");
            this.panel9.Name = "panel9";
            // 
            // tvSelDispList
            // 
            resources.ApplyResources(this.tvSelDispList, "tvSelDispList");
            this.tvSelDispList.Name = "tvSelDispList";
            this.tvSelDispList.SelectedNodes = ((System.Collections.Generic.List<System.Windows.Forms.TreeNode>)(resources.GetObject("tvSelDispList.SelectedNodes")));
            this.tvSelDispList.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tvSelDispList_AfterLabelEdit);
            this.tvSelDispList.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvSelDispList_NodeMouseClick);
            // 
            // pnlStatusMsg
            // 
            this.pnlStatusMsg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlStatusMsg.Controls.Add(this.btnHelp);
            this.pnlStatusMsg.Controls.Add(this.FdgLblErrorMsg);
            resources.ApplyResources(this.pnlStatusMsg, "pnlStatusMsg");
            this.pnlStatusMsg.Name = "pnlStatusMsg";
            // 
            // btnHelp
            // 
            this.btnHelp.BackColor = System.Drawing.Color.Transparent;
            this.btnHelp.CausesValidation = false;
            this.btnHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.FlatAppearance.BorderSize = 0;
            this.btnHelp.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
            this.btnHelp.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.btnHelp.Image = global::IxraRen.Properties.Resources.Apps_help_icon;
            this.btnHelp.Name = "btnHelp";
            this.toolTip1.SetToolTip(this.btnHelp, resources.GetString("btnHelp.ToolTip"));
            this.btnHelp.UseVisualStyleBackColor = false;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // FdgLblErrorMsg
            // 
            resources.ApplyResources(this.FdgLblErrorMsg, "FdgLblErrorMsg");
            this.FdgLblErrorMsg.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.FdgLblErrorMsg.ChangeRate = 5;
            this.FdgLblErrorMsg.FadingEnabled = false;
            this.FdgLblErrorMsg.ForeColor = System.Drawing.Color.Red;
            this.FdgLblErrorMsg.HeightAutoResize = false;
            this.FdgLblErrorMsg.Interval = 16;
            this.FdgLblErrorMsg.Name = "FdgLblErrorMsg";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "1314882806_folder--plus.png");
            this.imageList1.Images.SetKeyName(1, "1314884034_key_d.png");
            // 
            // DisplayFrame
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DisplayFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = ((System.Drawing.Image)(resources.GetObject("$this.PlugInImage")));
            this.Load += new System.EventHandler(this.DisplayFrame_Load);
            this.VisibleChanged += new System.EventHandler(this.DisplayFrame_VisibleChanged);
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.tbCtrlDisplay.ResumeLayout(false);
            this.tbDisplayTimeOut.ResumeLayout(false);
            this.pnlDisplayProQ.ResumeLayout(false);
            this.grpbxVector.ResumeLayout(false);
            this.panel20.ResumeLayout(false);
            this.panel20.PerformLayout();
            this.grpbxImportExportProQ.ResumeLayout(false);
            this.panel21.ResumeLayout(false);
            this.panel21.PerformLayout();
            this.pnlDisplayFeatures.ResumeLayout(false);
            this.GrpBxDateFormat.ResumeLayout(false);
            this.pnlDateFormat.ResumeLayout(false);
            this.pnlDateFormat.PerformLayout();
            this.GrpBxRisingDemandTime.ResumeLayout(false);
            this.pnlRisingDemandTime.ResumeLayout(false);
            this.pnlRisingDemandTime.PerformLayout();
            this.GrpBxImportExportSign.ResumeLayout(false);
            this.pnlImportExportSign.ResumeLayout(false);
            this.pnlImportExportSign.PerformLayout();
            this.GrpBxDisplayOBIScode.ResumeLayout(false);
            this.PnlDisplayOBIScode.ResumeLayout(false);
            this.PnlDisplayOBIScode.PerformLayout();
            this.GrpBxDisplayAtScrlStart.ResumeLayout(false);
            this.PnlDisplayAtScrlStart.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.panel8.PerformLayout();
            this.GrpBxDisplayConfiguration.ResumeLayout(false);
            this.PnlDisplayConfigPagePassword.ResumeLayout(false);
            this.PnlDisplayConfigPagePassword.PerformLayout();
            this.tableLayoutPanel7.ResumeLayout(false);
            this.panel17.ResumeLayout(false);
            this.panel17.PerformLayout();
            this.panel16.ResumeLayout(false);
            this.panel16.PerformLayout();
            this.PnlDisplayLanguage.ResumeLayout(false);
            this.tableLayoutPanel6.ResumeLayout(false);
            this.panel14.ResumeLayout(false);
            this.panel14.PerformLayout();
            this.panel15.ResumeLayout(false);
            this.GrpBxDisplayTmOt.ResumeLayout(false);
            this.PnlDisplayOffTmOt.ResumeLayout(false);
            this.PnlDisplayOffTmOt.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.panel7.ResumeLayout(false);
            this.PnlDisplayAtScrlTmOt.ResumeLayout(false);
            this.PnlDisplayAtScrlTmOt.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.PnlNrmtmOt.ResumeLayout(false);
            this.PnlNrmtmOt.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.tbDisplayList.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.pnlDisplayList.ResumeLayout(false);
            this.tableLayoutPanel8.ResumeLayout(false);
            this.pnlEvent.ResumeLayout(false);
            this.GrpBxMasterDisp.ResumeLayout(false);
            this.panel11.ResumeLayout(false);
            this.GrpBxSelDisplay.ResumeLayout(false);
            this.panel10.ResumeLayout(false);
            this.panel9.ResumeLayout(false);
            this.pnlStatusMsg.ResumeLayout(false);
            this.pnlStatusMsg.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TabControl tbCtrlDisplay;
        private System.Windows.Forms.TabPage tbDisplayTimeOut;
        private System.Windows.Forms.TabPage tbDisplayList;
        private System.Windows.Forms.Panel pnlStatusMsg;
        /// <summary>
        /// Status line used by SetStatusMessage: green for info and red for errors.
        /// </summary>
        private Evnevio.Components.Common.FadingLabel FdgLblErrorMsg;
        private System.Windows.Forms.GroupBox GrpBxDisplayTmOt;
        private System.Windows.Forms.Panel PnlDisplayAtScrlStart;
        private System.Windows.Forms.Panel PnlDisplayOffTmOt;
        private System.Windows.Forms.Panel PnlDisplayAtScrlTmOt;
        private System.Windows.Forms.Panel PnlNrmtmOt;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lblNrmlTmOt;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.ComboBox CmbxNormaltimeOut;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label lblAtScrlTmOt;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.ComboBox CmbxAtScrltimeOut;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Label lblDisplayOffTmOt;
        private System.Windows.Forms.Panel panel7;
        /// <summary>
        /// Display-off timeout box. For the listed meter types its first item can be "Always ON",
        /// which maps to 0.
        /// </summary>
        private System.Windows.Forms.ComboBox CmbxDisplayOffTimeOut;
        private System.Windows.Forms.RadioButton rdBtnStartAutoScrollingFirstDisp;
        private System.Windows.Forms.RadioButton rdBtnStartScrollingNxtDisp;
        private System.Windows.Forms.GroupBox GrpBxMasterDisp;
        private System.Windows.Forms.GroupBox GrpBxSelDisplay;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnRenamePgSp;
        private System.Windows.Forms.Button btnDownSide;
        private System.Windows.Forms.Button btnUpSide;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// Read-only box showing the display limit minus the separator count, set once in
        /// SetUpControls.
        /// </summary>
        private System.Windows.Forms.TextBox tbMaxDisplay;
        private System.Windows.Forms.Label lblMaxDisplay;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Read-only box showing the display total from RefreshDisplayCountList.
        /// </summary>
        private System.Windows.Forms.TextBox tbSelDisplay;
        private System.Windows.Forms.Panel panel11;
        private System.Windows.Forms.Panel panel12;
        /// <summary>
        /// Selected-display tree. Its fixed two-root layout maps to FDicOfDisplayList keys through
        /// SetIndexOfNodeToAdd.
        /// </summary>
        private Evnevio.Components.Common.MultiSelectTreeView tvSelDispList;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Panel pnlDisplayFeatures;
        private System.Windows.Forms.GroupBox GrpBxDisplayOBIScode;
        private System.Windows.Forms.Panel PnlDisplayOBIScode;
        private System.Windows.Forms.RadioButton rdBtnDisableOBISCode;
        private System.Windows.Forms.RadioButton rdBtnEnableOBISCode;
        private System.Windows.Forms.GroupBox GrpBxImportExportSign;
        private System.Windows.Forms.Panel pnlImportExportSign;
        private System.Windows.Forms.RadioButton rdbtnDisableImportExportSign;
        private System.Windows.Forms.RadioButton rdbtnEnableImportExportSign;
        private System.Windows.Forms.GroupBox GrpBxRisingDemandTime;
        private System.Windows.Forms.Panel pnlRisingDemandTime;
        private System.Windows.Forms.RadioButton rdbtnElapseTime;
        private System.Windows.Forms.RadioButton rdbtnRemainingTime;
        private System.Windows.Forms.GroupBox GrpBxDisplayConfiguration;
        private System.Windows.Forms.Panel PnlDisplayConfigPagePassword;
        private System.Windows.Forms.Panel PnlDisplayLanguage;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private System.Windows.Forms.Panel panel14;
        private System.Windows.Forms.Label lblDisplayLanguage;
        private System.Windows.Forms.Panel panel15;
        private System.Windows.Forms.ComboBox CmbxDisplayLanguage;
        private System.Windows.Forms.Label lblLanguageCaption;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
        private System.Windows.Forms.Panel panel17;
        private System.Windows.Forms.TextBox txtBxDisplayConfigPagePassword;
        private System.Windows.Forms.Panel panel16;
        private System.Windows.Forms.Label lblDisplayConfigPagePassword;
        private System.Windows.Forms.GroupBox GrpBxDisplayAtScrlStart;
        /// <summary>
        /// Master tree, one root per group and one child per display, in FListGroupMaster order.
        /// </summary>
        private Evnevio.Components.Common.MultiSelectTreeView tvMstDispList;
        private System.Windows.Forms.Label lblDisplayOffTmOtCaption;
        private System.Windows.Forms.Label lblAtScrlTmOtCaption;
        private System.Windows.Forms.Label lblNrmlTmOtCaption;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Panel pnlEvent;
        private System.Windows.Forms.Panel pnlDisplayList;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel8;
        private System.Windows.Forms.GroupBox GrpBxDateFormat;
        private System.Windows.Forms.Panel pnlDateFormat;
        private System.Windows.Forms.RadioButton rdbtnDateFormatMM;
        private System.Windows.Forms.RadioButton rdbtnDateFormatDD;
        /// <summary>
        /// Visible only for PROTEUSCOMM, and it toggles the password box's mask.
        /// </summary>
        private System.Windows.Forms.CheckBox chkBxShowPassword;
        /// <summary>
        /// Shown only for PROTEUSCOMM, in place of the features panel.
        /// </summary>
        private System.Windows.Forms.Panel pnlDisplayProQ;
        private System.Windows.Forms.GroupBox grpbxVector;
        private System.Windows.Forms.Panel panel20;
        private System.Windows.Forms.RadioButton rdb12oclock;
        private System.Windows.Forms.RadioButton rdb3oclock;
        private System.Windows.Forms.GroupBox grpbxImportExportProQ;
        private System.Windows.Forms.Panel panel21;
        /// <summary>
        /// Checking this writes 0x00 to the whole FDisplayFeaturesSS1 byte, through the handler it
        /// shares with the Enable button.
        /// </summary>
        private System.Windows.Forms.RadioButton rdbDisableProQ;
        private System.Windows.Forms.RadioButton rdbEnableProQ;
    }
}
