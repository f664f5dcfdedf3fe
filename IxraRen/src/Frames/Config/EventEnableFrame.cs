/*
 * Provides the event and alarm page of the configuration plug-in. The user picks a condition in a
 * grouped combo, sets its occurrence and restoration limits, delays, digital outputs, logging and
 * LED flags, and adds it to FObjListEventAlarmRecord, a list held in
 * FPanelMeter.FObjController.FObjConfigurationData and shared with other pages.
 * RefreshEventDataList prunes and sorts that list, then rebuilds lvEvents so that list view row i
 * and record i line up; the selection, delete and grouping code all rely on this. Apply and Read
 * start the controller's set or get call for the CfgEventAlarmsParameters section through a
 * delegate's BeginInvoke and show a modal ConnectionStatusForm, and the callbacks use Invoke to
 * send the result back to it. DLMSMeterType decides which grid columns and list columns SetUpGUI
 * keeps and which cells RefreshEventDataList fills.
 */
namespace IxraRen.Frames.Config
{
    using System;
    using System.Windows.Forms;
    using VelriNex;
    using System.Collections.Generic;
    using JalnoDor;
    using System.Threading;
    using System.Windows.Forms.DataVisualization.Charting;
    using System.Globalization;
    using IxraRen.Forms;
    using ZalviLin;
    using System.Linq;
    using ESL.Hawk;

    /// <summary>
    /// UI for Event Enable Section
    /// </summary>
    public class EventEnableFrame : BaseConfigFrame
    {
        /// <summary>
        /// Variable holding current instance of the panel meter device.
        /// </summary>
        private PanelMeter FPanelMeter;

        /// <summary>
        /// Variable holding the reference to the FPanelMeterFrame of the current SEMForm (IxraRen)
        /// </summary>
        private PanelMeterFrame FPanelMeterFrame;

        /// <summary>
        /// frmStatusForm.
        /// The reference object of ConnectionStatus object for Progress Indicator.
        /// </summary>
        private ConnectionStatusForm frmStatus;

        /// <summary>
        /// The return status value StatusCodeVal.
        /// </summary>
        private int FStatusCode = -1;

        /// <summary>
        /// Delegate ConfigurationDelegate.
        /// </summary>
        /// <param name="ASectionNo">ASectionNo representing the  SectionNumber.</param>
        /// <returns>Returns status of Set operation.</returns>
        private delegate int ConfigurationDelegate(int ASectionNo);

        /// <summary>
        /// Private Delegate SetConfigurationDelegate.
        /// </summary>
        private ConfigurationDelegate _SetConfigurationDelegate = null;

        /// <summary>
        /// Private Delegate _GetConfigurationDelegate;
        /// </summary>
        private ConfigurationDelegate _GetConfigurationDelegate = null;

        /// <summary>
        /// Private Delegate UpdateProgressFormDelegate;
        /// </summary>
        private UpdateProgressForm UpdateProgressFormDelegate = null;


        /// <summary>
        /// Delegate UpdateProgressForm.
        /// </summary>
        /// <param name="OpnCode">OpnCode.</param>
        private delegate void UpdateProgressForm(int OpnCode);

        /// <summary>
        /// The constructor sets this agent's default and only method to OfflineFileLoad. The
        /// license it returns fills _licenseInfo, whose feature flags decide whether the
        /// AmAvailability condition can be chosen or edited, in BindConditionsAndControls and
        /// lvEvents_ItemSelectionChanged.
        /// </summary>
        private DesktopAgent _desktopAgent = new DesktopAgent(PlugInIdentifier.SEMConfig, ProdName, Modes.Normal, "");

        /// <summary>
        /// Product name passed to the DesktopAgent above. It is an internal constant, so other code
        /// in the same assembly can use it.
        /// </summary>
        internal const string ProdName = "MCubed";

        /// <summary>
        /// Product code for which no license check is executed.
        /// </summary>
        private const int UnlicensedProductCode = 12;

        /// <summary>
        /// Stays null when BaseListboxFrame.BaseProductCode equals UnlicensedProductCode. Every
        /// read of Features in this class tests the product code first, so the &amp;&amp; operator
        /// stops before reading Features in that case.
        /// </summary>
        LicenseInfo _licenseInfo = null;

        /// <summary>
        /// Last selected occurrence delay in seconds.
        /// </summary>
        private int? LastSelectedOccurrenceTime;

        /// <summary>
        /// Last selected restoration delay in seconds.
        /// </summary>
        private int? LastSelectedRestorationTime;

        /// <summary>
        /// Resource manager of this frame.
        /// </summary>
        private System.Resources.ResourceManager resource;


        /// <summary>
        /// Initializes a new instance of the EventEnableFrame class
        /// </summary>
        /// <param name="panelMeterFrame">PanelMeterFrame as parameter</param>
        public EventEnableFrame(PanelMeterFrame panelMeterFrame)
        {
            // Both references must be set before Load fires, because nearly every handler reaches
            // the shared configuration data through FPanelMeter.FObjController.
            this.FPanelMeter = panelMeterFrame.PanelMeter; //set panelmeter to a panelmeterframe;
            this.FPanelMeterFrame = panelMeterFrame;
            InitializeComponent();
            // An alpha of 0 makes the help button's flat border fully transparent, whatever the
            // RGB parts are.
            btnHelp.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
            
            //BIS:3038 Feature permissions segregation
            _desktopAgent.DefaultMethod = Method.OfflineFileLoad;
            // Offline file loading is the only license method offered, and it is also the default.
            _desktopAgent.AvailableMethods = Method.OfflineFileLoad;
            // There are three cases. A licensed product without a free key runs the full Execute.
            // A licensed product with a free key runs ExecuteWithoutGUI. The product code
            // UnlicensedProductCode runs neither and leaves _licenseInfo null.
            if ((BaseListboxFrame.BaseProductCode != UnlicensedProductCode) && (!BaseListboxFrame.FreeLicenseProductKey))
            {
                _licenseInfo = _desktopAgent.Execute();
            }
            else if((BaseListboxFrame.BaseProductCode != UnlicensedProductCode) && (BaseListboxFrame.FreeLicenseProductKey))
            {
                _licenseInfo = _desktopAgent.ExecuteWithoutGUI();
                // Success is overwritten whatever ExecuteWithoutGUI reported, so a free-key
                // product counts as licensed from here on.
                _licenseInfo.Success = true;
            }
        }

        /// <summary>
        /// Load all control components
        /// </summary>
        /// <param name="sender">Object representing sender.</param>
        /// <param name="e">Event Argument.</param>
        private void EventEnableFrame_Load(object sender, EventArgs e)
        {
            // The order matters. SetUpGUI creates the resource manager that SetStatusMessage reads
            // its info text from, and it removes list columns before the first refresh adds cells
            // for the remaining ones.
            SetUpGUI();
            SetStatusMessage(false);
            EnableDisableControls();
            SetUpControls();
            SetUpValues();
            // Marks the section as visited. VisibleChanged tests this flag together with
            // FIsLogicalGetFlag and FCallSetUpValuesAfterReadConfiguration.
            this.FPanelMeter.FObjController.FObjConfigurationData.FObjEventEnable.FObjSectionInfo.FIsVisited = true;
            int _verticalscrollbarwidth = SystemInformation.VerticalScrollBarWidth;
            // Takes a snapshot of the IO variant and the IO-disabled state at load. VisibleChanged
            // compares the live values with this snapshot to detect changes made on the IO
            // definition page; on a change it rebuilds the outputs and clears stale digital output
            // assignments.
            FPanelMeter.FObjController.FObjConfigurationData.FObjEventEnable.FLastSelectedIOVariantCode = FPanelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FSelectedIOVariantCode;
            FPanelMeter.FObjController.FObjConfigurationData.FObjEventEnable.FPreviouslyIODisabled = FPanelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FDisableIOConfiguration;

        }

        /// <summary>
        /// Sets the GUI component visibility status
        /// </summary>
        private void SetUpGUI()
        {
            // The resource manager is built for this control's own type. It must exist before
            // SetStatusMessage, BindConditionsAndControls and the meter-type switch below call
            // GetString.
            this.resource = new System.Resources.ResourceManager(this.GetType());
            // Status dialog used by the access-level and pre-apply failure paths in
            // applyBtn_Click_1. SetUpProgress and CommsBusyState replace it with a new instance
            // each time they run.
            this.frmStatus = new ConnectionStatusForm(); //set ConnectionStatus for progress indicator
            this.applyBtn.Enabled = true;
            this.readBtn.Enabled = true;

            // In offline mode the page can neither apply nor read, so both buttons are disabled,
            // overriding the true values just set.
            if (FPanelMeter.FObjController.IsOfflineMode)
            {
                this.applyBtn.Enabled = false;
                this.readBtn.Enabled = false;
            }
            lblNotes.Text = IxraRen.ResourceFile.Rx_EventEnable.RS_Notes;
            // The notes text is chosen in steps: the default first, then this ProQ override. The
            // ProQ case in the switch replaces it again, so ProQ ends up with RS_NotesSummator100.
            if (FPanelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)ZalviLin.ConstantDeclaration.MeterTypeNames.ProQ)
            {
                lblNotes.Text = resource.GetString("RS_NotesProQ");
            }
            // Drops the serial number column for every meter type, which shifts the remaining
            // indices: name 0, occurrence limit 1, restoration limit 2, occurrence delay 3,
            // restoration delay 4, digital output 5, event logging 6, LED1 7, LED2 8. Every
            // RemoveAt below uses these shifted indices.
            lvEvents.Columns.RemoveAt(0);

            switch (FPanelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType)
            {
                case (int)ZalviLin.ConstantDeclaration.MeterTypeNames.Summation:
                    // Grid column 12 holds chkLed2 and column 11 holds chkLED1. Giving a column an
                    // absolute width of 0 collapses it but keeps its controls in the table.
                    this.tableLayoutControls.ColumnStyles[12].SizeType = SizeType.Absolute;
                    this.tableLayoutControls.ColumnStyles[12].Width = 0;
                    chkLED1.Visible = false;
                    chkLed2.Visible = false;
                    this.tableLayoutControls.ColumnStyles[11].SizeType = SizeType.Absolute;
                    this.tableLayoutControls.ColumnStyles[11].Width = 0;
                    // Removes LED2 and then LED1. Removing index 8 first keeps index 7 pointing at
                    // LED1. RefreshEventDataList skips both LED cells for Summation, which matches
                    // the columns left here.
                    this.lvEvents.Columns.RemoveAt(8);
                    this.lvEvents.Columns.RemoveAt(7);
                    // Default records for BIS events are seeded only in offline mode and only when
                    // no configuration is being loaded. Seeding happens before the first refresh
                    // so the seeded rows appear straight away.
                    if (FPanelMeter.FObjController.IsOfflineMode && !FPanelMeter.FObjController.IsOperationTypeLoad)
                    {
                        PrepareBISEventRecordList(FPanelMeter.FObjController.FObjConfigurationData);
                    }
                    break;
                case (int)ZalviLin.ConstantDeclaration.MeterTypeNames.Apex:
                    {
                        // The LV4 notes apply when the scaling options report Apex150 LV4 support.
                        // The same test decides whether applyBtn_Click_1 runs
                        // ValidationForApex150.
                        if ((FPanelMeter.FObjController.FObjConfigurationData.FObjScalingInfo != null) && (FPanelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsLV4ForApex150Supported))
                        {
                           
                            lblNotes.Text = ResourceFile.Rx_EventEnable.RS_NotesApex150;
                        }
                        this.tableLayoutControls.ColumnStyles[12].SizeType = SizeType.Absolute;
                        this.tableLayoutControls.ColumnStyles[12].Width = 0;
                        chkLED1.Visible = true;
                        chkLed2.Visible = false;
                        lblAlarm.Visible = false;
                        // For Apex the single LED column is relabelled as an alarm LED and given
                        // an absolute 80-pixel width in grid column 11. LED2 is collapsed, and its
                        // list column goes.
                        lblLED1.Text = this.resource.GetString("LBL_Alarm_LED_With_colon");
                        this.tableLayoutControls.ColumnStyles[11].SizeType = SizeType.Absolute;
                        this.tableLayoutControls.ColumnStyles[11].Width = 80;
                        this.lvEvents.Columns.RemoveAt(8);
                        this.lvEvents.Columns[7].Text = this.resource.GetString("LBL_Alarm_LED");
                        if (FPanelMeter.FObjController.IsOfflineMode && !FPanelMeter.FObjController.IsOperationTypeLoad)
                        {
                            PrepareBISEventRecordList(FPanelMeter.FObjController.FObjConfigurationData);
                        }
                        //To Hide the LED1 Fields if the Alternate Product like "Apex Euro"
                        if (FPanelMeter.FObjController.FObjConfigurationData.FObjHeaderData.FSubProductSupported)
                        {
                            chkLED1.Visible = false;
                            this.tableLayoutControls.ColumnStyles[11].SizeType = SizeType.Absolute;
                            this.tableLayoutControls.ColumnStyles[11].Width = 0;
                            this.lvEvents.Columns.RemoveAt(7);
                        }
                        break;
                    }
                case (int)ZalviLin.ConstantDeclaration.MeterTypeNames.ProQ:
                    lblNotes.Text = IxraRen.ResourceFile.Rx_EventEnable.RS_NotesSummator100;
                    // ProQ keeps only the condition and the LED settings. The limit fields, units,
                    // delay combos and output list are hidden here, and the grid loop below
                    // collapses their columns and chkEvent's column.
                    this.numOccurrenceLimit.Visible = false;
                    this.numRestorationLimit.Visible = false;
                    this.lblUnitOcc.Visible = false;
                    this.lblUnitRest.Visible = false;
                    this.cmbOccurrenceMinDelay.Visible = false;
                    this.cmbOccurrenceSecDelay.Visible = false;
                    this.cmbRestorationMinDelay.Visible = false;
                    this.cmbRestorationSecDelay.Visible = false;
                    this.lvDigitalOutput.Visible = false;

                    // Collapses grid columns 1 to 10. These hold the limit fields, the unit
                    // labels, the four delay combos, lvDigitalOutput and chkEvent, so only column
                    // 0 (the condition) and columns 11 and 12 (the LEDs) keep their width.
                    for (int i = 1; i < 11; i++)
                    {
                        this.tableLayoutControls.ColumnStyles[i].SizeType = SizeType.Absolute;
                        this.tableLayoutControls.ColumnStyles[i].Width = 0;
                    }

                    // Removing from the highest index down leaves name, LED1 and LED2 at 0, 1 and
                    // 2. These are the only cells RefreshEventDataList adds for ProQ.
                    this.lvEvents.Columns.RemoveAt(6);
                    this.lvEvents.Columns.RemoveAt(5);
                    this.lvEvents.Columns.RemoveAt(4);
                    this.lvEvents.Columns.RemoveAt(3);
                    this.lvEvents.Columns.RemoveAt(2);
                    this.lvEvents.Columns.RemoveAt(1);


                    break;
            }

            // Fills the condition combo and the event list now that the columns are final.
            this.RefreshEventDataList();
        }

        /// <summary>
        /// Rebuilds cmbCondition's data source from FObjListEventEnb. A placeholder entry comes
        /// first, followed by every condition whose main parameter code is not yet used by an
        /// active record. The condition with main code Code is kept in any case, so a row being
        /// edited can still show its own condition. The default of 0 gives the plain list used for
        /// adding.
        /// </summary>
        private void BindConditionsAndControls(int Code = 0)
        {
            System.Collections.Generic.List<ConfigurationData.Cfg_EventAlarms_Parameters> cfg_EventAlarms_Parameters = new List<ConfigurationData.Cfg_EventAlarms_Parameters>();

            ConfigurationData.Cfg_EventAlarms_Parameters def = new ConfigurationData.Cfg_EventAlarms_Parameters();

            // The placeholder has code 0 and no applicable options. When it is selected,
            // cmbCondition_SelectedIndexChanged finds no master entry for it, unless one has code
            // 0, and clears the controls.
            def.FParameterCode = 0;
            def.FParameterName = resource.GetString("RS_SelectCondition");
            def.FIsDelayApplicable = 0;
            def.FIsDigitalOPApplicable = false;
            def.FIsEventLoggingApplicable = 0;
            def.FIsLED1Applicable = 0;
            def.FIsLED2Applicable = 0;
            def.FIsLimitApplicable = false;
            def.FGroupDescription = "...";

            // A record counts as active when it logs, lights either LED or has a digital output.
            // RefreshEventDataList uses the same test to keep records, so a pruned record never
            // hides its condition. The query is deferred and runs again for each Contains call
            // below.
            System.Collections.Generic.IEnumerable<int> AlreadyAddedEvents =
            from row in FPanelMeter.FObjController.FObjConfigurationData.FObjEventEnable.FObjListEventAlarmRecord
            where row.FIsEventLogging == true || row.FLED1 == true || row.FLED2 == true ||
                  !string.IsNullOrEmpty(row.FDigitalOutput)
            select row.FMainParameterCode;

            // Exclusion works on main parameter codes, so one used sub-condition hides every
            // condition that shares its main code. Example: a record with main code 5 removes all
            // entries with main code 5, unless Code is 5.
            cfg_EventAlarms_Parameters =
                   (from row in FPanelMeter.FObjController.FObjConfigurationData.FObjEventEnable.FObjListEventEnb
                    where !AlreadyAddedEvents.Contains(row.FMainParameterCode) ||
                     row.FMainParameterCode == Code   //BIS:3225 - Fixed NAN issue while reload same event
                    select row).ToList();

            // The placeholder is placed at index 0 so that SelectedIndex 0 means nothing chosen.
            // VisibleChanged and the license gate in lvEvents_ItemSelectionChanged set
            // SelectedIndex to 0 for that reason.
            cfg_EventAlarms_Parameters.Insert(0, def);

            switch (FPanelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType)
            {
                case (int)ZalviLin.ConstantDeclaration.MeterTypeNames.Enactor500:
                case (int)ZalviLin.ConstantDeclaration.MeterTypeNames.Prime:
                case (int)ZalviLin.ConstantDeclaration.MeterTypeNames.Apex:
                case (int)ZalviLin.ConstantDeclaration.MeterTypeNames.ProQ:
                    {
                        // AmAvailability is hidden unless the product is licensed and the license
                        // has that feature; the UnlicensedProductCode case hides it too.
                        // SingleOrDefault allows at most one master entry with that event bit and
                        // throws if there are more.
                        if ((BaseListboxFrame.BaseProductCode != UnlicensedProductCode) && (!_licenseInfo.Features[60]))
                        {
                            ConfigurationData.Cfg_EventAlarms_Parameters RemoveTheevent = (from row in FPanelMeter.FObjController.FObjConfigurationData.FObjEventEnable.FObjListEventEnb where (row.FEventCodeBit == (int)ConstantDeclaration.GenericPrimeProfileBitNoInDiag.AmAvailability) select row).SingleOrDefault();

                            if (RemoveTheevent != null)
                            {
                                cfg_EventAlarms_Parameters.Remove(RemoveTheevent);
                            }
                        }
                        else if ((BaseListboxFrame.BaseProductCode == UnlicensedProductCode))
                        {
                            ConfigurationData.Cfg_EventAlarms_Parameters RemoveTheevent = (from row in FPanelMeter.FObjController.FObjConfigurationData.FObjEventEnable.FObjListEventEnb where (row.FEventCodeBit == (int)ConstantDeclaration.GenericPrimeProfileBitNoInDiag.AmAvailability) select row).SingleOrDefault();

                            if (RemoveTheevent != null)
                            {
                                cfg_EventAlarms_Parameters.Remove(RemoveTheevent);
                            }
                        }
                        break;

                    }
                default:
                    break;
            }
            // The height allows for every entry plus one header per distinct group, each at 0.9 of
            // the item height. Example: ItemHeight 16 with 11 entries in 4 groups, counting the
            // placeholder's "..." group, gives 16 × 0.9 × (11 + 4) = 216.
            cmbCondition.DropDownHeight = Convert.ToInt32((cmbCondition.ItemHeight * (0.9)) * (cfg_EventAlarms_Parameters.Count + (cfg_EventAlarms_Parameters.Select(e => e.FGroupDescription).Distinct()).Count()));
            // The display, value and group members are set before DataSource, so they are in place
            // when the grouped combo binds the list.
            cmbCondition.DisplayMember = "FParameterName";
            cmbCondition.ValueMember = "FParameterCode";
            cmbCondition.GroupMember = "FGroupDescription";
            cmbCondition.DataSource  = cfg_EventAlarms_Parameters;
        }

        /// <summary>
        /// Enables or disables the controls.
        /// </summary>
        private void EnableDisableControls()
        {
        }

        /// <summary>
        /// Sets the status message colour and the default info text.
        /// </summary>
        /// <param name="Aflag">True for an error message.</param>
        internal void SetStatusMessage(bool Aflag)
        {
            // Fading is turned off so the message stays on screen. For an error this method only
            // turns the text red; the caller sets the error text afterwards, as ValidateRecords
            // does. Otherwise it shows the green info text.
            FdglblErrorMsg.FadingEnabled = false;
            if (Aflag)
            {
                FdglblErrorMsg.ForeColor = System.Drawing.Color.Red;
            }
            else
            {
                FdglblErrorMsg.ForeColor = System.Drawing.Color.Green;
                FdglblErrorMsg.Text = resource.GetString("RS_EventEnableInfo");
            }
        }

        /// <summary>
        /// Sets up the controls.
        /// </summary>
        private void SetUpControls()
        {
        }

        /// <summary>
        /// Marks the section as configured and refreshes the event list.
        /// </summary>
        private void SetUpValues()
        {
            try
            {
                // Visiting the page is enough to mark the section as configured. An exception
                // during the refresh is logged, not shown, and the list stays as far as the
                // refresh got.
                FPanelMeter.FObjController.FObjConfigurationData.FObjEventEnable.FObjSectionInfo.FIsConfigured = true;
                RefreshEventDataList();
            }
            catch (Exception ExceptionVariable)
            {
                Spark.Extensions.Logger.Log("EventEnableFrame", "SetUpValues :" + ExceptionVariable.Message);
            }
        }

        /// <summary>
        /// Method to handle the event when this UserControl become visible.
        /// </summary>
        /// <param name="sender">Object representing sender.</param>
        /// <param name="e">Event Argument.</param>
        private void EventEnableFrame_VisibleChanged(object sender, EventArgs e)
        {
            // The handler runs on both show and hide. The refresh work runs only when the page
            // becomes visible, while the logical-get flag below is cleared in either case.
            if (this.Visible)
            {
                // A changed IO variant or IO-disabled state means the pin list may differ. The
                // snapshot is updated first, then the output rows are rebuilt and every record's
                // digital output assignment is cleared.
                if ((FPanelMeter.FObjController.FObjConfigurationData.FObjEventEnable.FLastSelectedIOVariantCode != FPanelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FSelectedIOVariantCode)
                    || (FPanelMeter.FObjController.FObjConfigurationData.FObjEventEnable.FPreviouslyIODisabled != FPanelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FDisableIOConfiguration))
                {
                    FPanelMeter.FObjController.FObjConfigurationData.FObjEventEnable.FLastSelectedIOVariantCode = FPanelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FSelectedIOVariantCode;
                    FPanelMeter.FObjController.FObjConfigurationData.FObjEventEnable.FPreviouslyIODisabled = FPanelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FDisableIOConfiguration;
                    BindDigitalOutputForSelectedIOVariant();
                }
                // Points the shared help context at the event configuration topic.
                int Helpcontext = (int)ConstantDeclaration.HelpContextID.Configuring_Event;
                BaseListboxFrame.HelpContextID = Helpcontext.ToString();
                this.UpdateProgressStatusPlugIn(-1);
                this.UpdateMeterStatusDetailPlugIn(this.FPanelMeter.FObjController.ReturnMeterStatusDetails(this.FPanelMeter.FObjController.FObjConfigurationData, false, false, ""));

                // The help button is shown only for the Enactor500, Prime, Apex and ProQ meter
                // types.
                if ((FPanelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)ConstantDeclaration.MeterTypeNames.Enactor500) ||
                    (FPanelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)ConstantDeclaration.MeterTypeNames.Prime) ||
                    (FPanelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)ConstantDeclaration.MeterTypeNames.Apex) ||
                    (FPanelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)ConstantDeclaration.MeterTypeNames.ProQ))
                {
                    btnHelp.Visible = true;
                }
                else
                {
                    btnHelp.Visible = false;
                }
                // Returns the combo to the placeholder entry, so a previously edited condition is
                // no longer shown as selected.
                if (cmbCondition.Items.Count > 0)
                {
                    cmbCondition.SelectedIndex = 0;
                }
                if (FPanelMeter.FObjController.FObjConfigurationData.FObjEventEnable.FObjSectionInfo.FIsVisited && FPanelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FCallSetUpValuesAfterReadConfiguration)
                {
                    FPanelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FCallSetUpValuesAfterReadConfiguration = false;
                }
                // The list is rebuilt on every show, so changes to the shared records made on
                // other pages appear here.
                this.SetUpValues();

            }
            // Once the section has been visited, the logical-get flag is cleared, whether the page
            // is being shown or hidden.
            if (FPanelMeter.FObjController.FObjConfigurationData.FObjEventEnable.FObjSectionInfo.FIsVisited && FPanelMeter.FObjController.FObjConfigurationData.FObjEventEnable.FObjSectionInfo.FIsLogicalGetFlag)
            {
                FPanelMeter.FObjController.FObjConfigurationData.FObjEventEnable.FObjSectionInfo.FIsLogicalGetFlag = false;
            }

            CultureInfo ci = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo(ci.Name);

          

        }

        /// <summary>
        /// Rebuilds lvDigitalOutput for the current IO variant and blanks FDigitalOutput and
        /// FDigitalOPKey in every record, because stored pin positions may not match the new pin
        /// list. Any exception is logged and the remaining steps are skipped. This includes the
        /// exception raised when no condition is selected and FParameterCode is read from a null
        /// item; in that case the records keep their outputs.
        /// </summary>
        private void BindDigitalOutputForSelectedIOVariant()
        {
            try
            {
                int selectedCondition = ((ConfigurationData.Cfg_EventAlarms_Parameters)cmbCondition.SelectedItem).FParameterCode;
                ConfigurationData.Cfg_EventAlarms_Parameters EvntMst = (from row in this.FPanelMeter.FObjController.FObjConfigurationData.FObjEventEnable.FObjListEventEnb
                                                                        where row.FParameterCode == selectedCondition
                                                                        select row).FirstOrDefault();

                if (EvntMst != null)
                {
                    this.BindDigitalOPCombos();
                    // The outputs stay listed but are locked when the selected condition cannot
                    // drive a digital output.
                    if (!EvntMst.FIsDigitalOPApplicable)
                    {
                        this.lvDigitalOutput.Enabled = false;
                    }

                }
                // ToList copies only the references, so the ForEach changes the records held in
                // the shared list.
                List<ConfigurationData.EventAlarmRecord> toreset = (from row in this.FPanelMeter.FObjController.FObjConfigurationData.FObjEventEnable.FObjListEventAlarmRecord select row).ToList();

                toreset.ForEach(row =>
                {
                    row.FDigitalOutput = "";
                    row.FDigitalOPKey = "";
                });
            }
            catch (Exception ExceptionVariable)
            {
                Spark.Extensions.Logger.Log("EventEnableFrame", "BindDigitalOutputForSelectedIOVariant :" + ExceptionVariable.Message);
            }
        }

        /// <summary>
        /// Validates record
        /// </summary>
        /// <param name="ObjVSP">ObjVSP as parameter.</param>
        /// <returns>Returns resultcode.</returns>
        private int ValidateRecords(CommonClass.ValidateEventAlarmParameter ObjVSP)
        {
            // The controller checks the record for the EVENTENABLE section. A result of 0 puts the
            // green info text back in the status bar. Any other code shows its message in red. The
            // code is returned unchanged, and btnAdd_Click_1 compares it with ResultOk.
            int ResultCode = this.FPanelMeter.FObjController.ValidateRecord(ObjVSP, (int)ConstantDeclaration.SectionNames.EVENTENABLE);
            try
            {
                if (ResultCode == 0)
                {
                    SetStatusMessage(false);
                }
                else
                {
                    SetStatusMessage(true);
                    FdglblErrorMsg.Text = ResultCodeDesc.GetResultCodeMessage(ResultCode);
                }
            }
            catch (Exception ExceptionVariable)
            {
                Spark.Extensions.Logger.Log("EventEnableFrame", "ValidateRecords :" + ExceptionVariable.Message);
            }

            return ResultCode;
        }

        /// <summary>
        /// Handle the mouse over to the Status bar.
        /// </summary>
        /// <param name="sender">Object representing sender.</param>
        /// <param name="e">Event Argument.</param>
        private void panel2_MouseHover(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Called when Help button is clicked.
        /// </summary>
        /// <param name="sender">Object representing sender.</param>
        /// <param name="e">Event Argument.</param>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            ShowHelpUsingContextIDPlugIn();
        }
        /// <summary>
        /// Method to prompt validation error for any LV4 configured conditions in Apex150
        /// </summary>
        /// <returns>False if a current condition is configured with LV4 wiring.</returns>
        private bool ValidationForApex150()
        {
            // Only LV4 wiring is checked. With LV4, any record named exactly Current Open or
            // Current terminal shorting blocks the apply and shows an error box. The match is on
            // the display name and is case-sensitive.
            if(FPanelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.MeterWireType == "LV4")
            {
                if(FPanelMeter.FObjController.FObjConfigurationData.FObjEventEnable.FObjListEventAlarmRecord.
                    Where(row => ((row.FEventAlarmName == "Current Open") 
                    || (row.FEventAlarmName == "Current terminal shorting"))).AsEnumerable().FirstOrDefault() != null)
                {
                    MessageBox.Show("Current Open / Current Terminal shorting events are selected with LV4 Configuration in measuring, which is not appropriate.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            return true;
        } 
        /// <summary>
        /// Apply Button handler for the EventEnable Configuration to the Current SEM Device.
        /// Start a new Async operation for "Apply Configuration" data for this Event Configuration to 
        /// the current SEM Device.
        /// </summary>
        /// <param name="sender">Object representing sender.</param>
        /// <param name="e">Event Argument.</param>
        private void applyBtn_Click_1(object sender, EventArgs e)
        {
            // The Apex150 LV4 check runs before anything else. It reads FObjScalingInfo, which
            // this same condition tests for null first.
            if ((FPanelMeter.FObjController.FObjConfigurationData.FObjScalingInfo != null) && (FPanelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsLV4ForApex150Supported))
            {
                if (!ValidationForApex150())
                {
                    return;
                }
            }
            this.UpdateProgressStatusPlugIn(-1);
            // A busy port stops the apply here with its own status dialog, before the access-level
            // or section checks run.
            if (!FPanelMeter.FObjController.CheckComport())
            {
                this.CommsBusyState((int)ConstantDeclaration.OperationTypeDesc.SetProfileCapObject);
                return;
            }
            // Without write access, FStatusCode is set first, because SetFailureStatus turns that
            // code into the status text. The dialog created in SetUpGUI is then filled and shown
            // modally.
            if (!this.FPanelMeter.FObjController.IsConfigurationSupportedForAccessLevel((int)ConstantDeclaration.AccessLevels.Write, true))
            {
                FStatusCode = (int)ConstantDeclaration.ErrorCodes.MessageAccessLevelStatus;
                this.SetFailureStatus((int)ConstantDeclaration.OperationTypeDesc.SetProfileCapObject);
                frmStatus.ShowDialog();
                return;
            }

            // Receives pairs of section number and blocking section code from the pre-apply check.
            // The pairs are read only when that check fails.
            List<KeyValuePair<int, int>> AObjExecStatusDict = new List<KeyValuePair<int, int>>();
            if (FPanelMeter.FObjController.SectionStatusBeforeApplyingTar((int)ConstantDeclaration.ConfigurationSection.CfgEventAlarmsParameters,
                FPanelMeter.FObjController.FObjConfigurationData.FObjEventEnable.FObjSectionInfo.FStructSectionNumber, ref AObjExecStatusDict))
            {
                // When events and IO were related from the start, the user must confirm that both
                // IO and event parameters will be written. No is the default button. Confirming
                // marks the relationship as fully configured.
                if (FPanelMeter.FObjController.FObjConfigurationData.FObjEventEnable.IsEventAndIOInitiallyRelated)
                {
                    if (MessageBox.Show("Existing IO and Event (Logging, Persistence time and Limits) parameters will be configured!" + System.Environment.NewLine + "Do you want to continue? ", "Information", MessageBoxButtons.YesNo, MessageBoxIcon.Question,MessageBoxDefaultButton.Button2) == DialogResult.No)
                    {
                        return;
                    }
                    FPanelMeter.FObjController.FObjConfigurationData.FObjCommonInfo.FRelationShipStatus = ConstantDeclaration.RelationShipStatus.FullyConfigured;
                }
                FPanelMeter.FObjController.FObjConfigurationData.FObjCommonInfo.FCurrentSection = ConstantDeclaration.CurrentSection.Configuration;
                // SetConfigurationData runs on a thread-pool thread through BeginInvoke, and
                // SetConfigurationCallBack ends it. The Invoke that follows runs SetUpProgress on
                // this UI thread, so this handler blocks in its modal dialog. The dialog stays
                // open until SetSuccessStatus closes it, or, after a failure, until the user
                // closes it.
                this._SetConfigurationDelegate = new ConfigurationDelegate(this.FPanelMeter.FObjController.SetConfigurationData);
                this._SetConfigurationDelegate.BeginInvoke((int)ConstantDeclaration.ConfigurationSection.CfgEventAlarmsParameters, new AsyncCallback(this.SetConfigurationCallBack), null);
                this.UpdateProgressFormDelegate = new UpdateProgressForm(this.SetUpProgress);
                Invoke(UpdateProgressFormDelegate, (int)ConstantDeclaration.OperationTypeDesc.SetProfileCapObject);
            }
            else
            {

                // Looks up the blocking code reported for this section. FirstOrDefault returns 0
                // when no pair has this section's number.
                int ExecStatus = (from row in AObjExecStatusDict
                                  where row.Key == this.FPanelMeter.FObjController.FObjConfigurationData.FObjEventEnable.FObjSectionInfo.FStructSectionNumber
                                  select row.Value).FirstOrDefault();
                // Each blocking section maps to its own message. For occurrence and restoration
                // limit records, Enactor500 and Prime get the One variant of the message instead.
                if (ExecStatus == (int)ConstantDeclaration.ConfigurationSection.CfgLogicalDeviceName)
                {
                    FStatusCode = (int)ConstantDeclaration.ErrorCodes.MessageSemNameStatus;
                }
                else if (ExecStatus == (int)ConstantDeclaration.ConfigurationSection.CfgLimRecWindowSize)
                {
                    FStatusCode = (int)ConstantDeclaration.ErrorCodes.MessageLimRecordWindow;
                }
                else if (ExecStatus == (int)ConstantDeclaration.ConfigurationSection.CfgOccurrenceLimitRecord)
                {
                    FStatusCode = (int)ConstantDeclaration.ErrorCodes.MessageOccMoreQue;
                    if ((FPanelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)ConstantDeclaration.MeterTypeNames.Enactor500) ||
                        (FPanelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)ConstantDeclaration.MeterTypeNames.Prime))
                    {
                        FStatusCode = (int)ConstantDeclaration.ErrorCodes.MessageOccMoreOneQue;
                    }

                }
                else if (ExecStatus == (int)ConstantDeclaration.ConfigurationSection.CfgRestorationLimitRecord)
                {
                    FStatusCode = (int)ConstantDeclaration.ErrorCodes.MessageRestMoreQue;
                    if ((FPanelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)ConstantDeclaration.MeterTypeNames.Enactor500) ||
                    (FPanelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)ConstantDeclaration.MeterTypeNames.Prime))
                    {
                        FStatusCode = (int)ConstantDeclaration.ErrorCodes.MessageRestMoreOneQue;
                    }

                }
                else if (ExecStatus == (int)ConstantDeclaration.ConfigurationSection.CfgFixedDigitalIOPins)
                {
                    FStatusCode = (int)ConstantDeclaration.ErrorCodes.MessageFixedIOStatus;
                }
                else if (ExecStatus == (int)ConstantDeclaration.ConfigurationSection.CfgHarmonicThresholdDefinition)
                {
                    FStatusCode = (int)ConstantDeclaration.ErrorCodes.MessageVoltageHarmonicStatus;
                }
                else if (ExecStatus == (int)ConstantDeclaration.ConfigurationSection.CfgThdHarmonicThresholdDefinition)
                {
                    FStatusCode = (int)ConstantDeclaration.ErrorCodes.MessageVoltageTHDStatus;
                }
                else if (ExecStatus == (int)ConstantDeclaration.ConfigurationSection.CfgEventAlarmsParameters)
                { FStatusCode = (int)ConstantDeclaration.ErrorCodes.MessageProblemInLoggingAlarm; }
                else
                {
                    FStatusCode = (int)ConstantDeclaration.ErrorCodes.MessageDialogPreSetFailed;
                }

                // Fills the status form created in SetUpGUI with the message chosen above and
                // shows it modally.
                this.SetFailureStatus((int)ConstantDeclaration.OperationTypeDesc.SetProfileCapObject);
                frmStatus.ShowDialog();
            }

        }

        /// <summary>
        /// Call Back Method For Configuration.
        /// This Method get called at the end of the _SetConfigurationDelegate BeginInvoke Process.
        /// </summary>
        /// <param name="ar">Async Result.</param>
        public void SetConfigurationCallBack(IAsyncResult ar)
        {
            // Runs on the worker thread. EndInvoke returns the controller's status, which is
            // stored in FStatusCode before SetFailureStatus reads it. The dialog update goes
            // through Invoke, which waits until the UI thread has run it.
            int AStatus = this._SetConfigurationDelegate.EndInvoke(ar);
            this.FStatusCode = AStatus;
            // On success, SetSuccessStatus closes the modal progress dialog by setting its
            // DialogResult. On any other status, SetFailureStatus leaves the dialog open with OK
            // enabled.
            if (AStatus == (int)ConstantDeclaration.ErrorCodes.MessageDialogSetSuccess)
            {
                this.UpdateProgressFormDelegate = new UpdateProgressForm(this.SetSuccessStatus);
            }
            else
            {
                this.UpdateProgressFormDelegate = new UpdateProgressForm(this.SetFailureStatus);
            }

            Invoke(this.UpdateProgressFormDelegate, (int)ConstantDeclaration.OperationTypeDesc.SetProfileCapObject);
            this.UpdateMeterStatusDetailPlugIn(this.FPanelMeter.FObjController.ReturnMeterStatusDetails(this.FPanelMeter.FObjController.FObjConfigurationData, false, false, ""));
            this.UpdateProgressStatusPlugIn(AStatus);
        }
        /// <summary>
        /// Reads member variable
        /// </summary>
        /// <param name="ar">Async Result</param>
        public void ReadConfigurationCallBack(IAsyncResult ar)
        {
            int AStatus = 0;

            // Follows the same pattern as SetConfigurationCallBack. A successful read also reports
            // the MessageDialogSetSuccess code.
            AStatus = this._GetConfigurationDelegate.EndInvoke(ar);
            this.FStatusCode = AStatus;
            if (AStatus == (int)ConstantDeclaration.ErrorCodes.MessageDialogSetSuccess)
            {

                this.UpdateProgressFormDelegate = new UpdateProgressForm(this.SetSuccessStatus);
                Invoke(this.UpdateProgressFormDelegate, (int)ConstantDeclaration.OperationTypeDesc.GetProfileCapObject);
                // After a successful read the list is rebuilt from the new records. The IO
                // snapshot is then taken, so the next VisibleChanged does not treat the read as an
                // IO change and wipe the outputs that were just read.
                Invoke(new UpdateHandler(this.SetUpValues));
                this.FPanelMeter.FObjController.FObjConfigurationData.FObjEventEnable.FCallSetUpValuesAfterReadConfiguration = true;
                FPanelMeter.FObjController.FObjConfigurationData.FObjEventEnable.FLastSelectedIOVariantCode = FPanelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FSelectedIOVariantCode;
                FPanelMeter.FObjController.FObjConfigurationData.FObjEventEnable.FPreviouslyIODisabled = FPanelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FDisableIOConfiguration;
                // Rebuilds the output rows for the IO definition that the read brought in.
                Invoke(new UpdateHandler(this.BindDigitalOPCombos));
            }
            else
            {
                this.UpdateProgressFormDelegate = new UpdateProgressForm(this.SetFailureStatus);
                Invoke(this.UpdateProgressFormDelegate, (int)ConstantDeclaration.OperationTypeDesc.GetProfileCapObject);
                // The list is also refreshed after a failed read, so it shows whatever the shared
                // records now hold.
                Invoke(new UpdateHandler(this.SetUpValues));
            }
            this.UpdateMeterStatusDetailPlugIn(this.FPanelMeter.FObjController.ReturnMeterStatusDetails(this.FPanelMeter.FObjController.FObjConfigurationData, false, false, ""));
            this.UpdateProgressStatusPlugIn(AStatus);
        }


        /// <summary>
        /// Read Button handler for the Event Configuration of the Current SEM Device.
        /// Start a new Async operation for "Read Profile data" from the current SEM Device.
        /// </summary>
        /// <param name="sender">Object representing sender.</param>
        /// <param name="e">Event Argument.</param>
        private void readBtn_Click_1(object sender, EventArgs e)
        {
            // Works like apply but without the license, access-level and section checks. A busy
            // port shows CommsBusyState. Otherwise GetConfigurationData runs on a worker thread,
            // and SetUpProgress blocks in a modal dialog until ReadConfigurationCallBack updates
            // it.
            this.UpdateProgressStatusPlugIn(-1);
            if (!FPanelMeter.FObjController.CheckComport())
            {
                this.CommsBusyState((int)ConstantDeclaration.OperationTypeDesc.GetProfileCapObject);
                return;
            }
            this._GetConfigurationDelegate = new ConfigurationDelegate(this.FPanelMeter.FObjController.GetConfigurationData);
            this._GetConfigurationDelegate.BeginInvoke((int)ConstantDeclaration.ConfigurationSection.CfgEventAlarmsParameters, new AsyncCallback(this.ReadConfigurationCallBack), null);
            this.UpdateProgressFormDelegate = new UpdateProgressForm(this.SetUpProgress);
            Invoke(UpdateProgressFormDelegate, (int)ConstantDeclaration.OperationTypeDesc.GetProfileCapObject);

        }

        /// <summary>
        /// Constants definiation to allow numbers in textbox.
        /// </summary>
        /// <param name="sender">Object representing sender.</param>
        /// <param name="e">Event Argument.</param>
        private void numOccurrenceLimit_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Accepts digits, the period and backspace (character code 8); every other key is
            // swallowed by setting Handled. InitializeComponent attaches this handler to
            // numRestorationLimit's KeyPress event.
            string s = e.KeyChar.ToString();
            if (!Char.IsDigit(e.KeyChar) && (!s.Equals(".")) && e.KeyChar != 8)
                e.Handled = true;
        }

        /// <summary>
        /// Loads the clicked record back into the edit controls. Pressing Add afterwards updates
        /// that record in place through AddUpdateValues.
        /// </summary>
        private void lvEvents_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            try
            {
                // The controls are left as they are when zero rows or several rows are selected.
                // With several rows, the right-click delay menu can still act on all of them.
                if (lvEvents.SelectedItems.Count != 1)
                {
                    return;
                }

                if (e.ItemIndex != -1)
                {
                    // e.ItemIndex is used as an index into the record list. This works because
                    // RefreshEventDataList sorted the records and added the rows in that same
                    // order.
                    ConfigurationData.EventAlarmRecord Selecteddata = this.FPanelMeter.FObjController.FObjConfigurationData.FObjEventEnable.FObjListEventAlarmRecord[e.ItemIndex];
                    if (Selecteddata != null)
                    {
                        btnAdd.Enabled = btnDelete.Enabled = true;
                        //BIS:3038 Feature permissions segregation
                        if ((BaseListboxFrame.BaseProductCode != UnlicensedProductCode) && (!_licenseInfo.Features[60]) && cmbCondition.FindStringExact(Selecteddata.FEventAlarmName) == -1 && Selecteddata.FEventCodeBit == (int)ConstantDeclaration.GenericPrimeProfileBitNoInDiag.AmAvailability)
                        {
                            cmbCondition.SelectedIndex = 0;
                            btnAdd.Enabled = btnDelete.Enabled = false;
                            return;
                        }

                        // Rebinding with this row's main code keeps its condition in the combo,
                        // even though the record itself marks that main code as used.
                        this.BindConditionsAndControls(Selecteddata.FMainParameterCode);

                        // Setting the selection fires cmbCondition_SelectedIndexChanged, which
                        // puts defaults into every control. The record's own values are copied
                        // after this line so they replace those defaults.
                        cmbCondition.SelectedItem = FPanelMeter.FObjController.FObjConfigurationData.FObjEventEnable.FObjListEventEnb.Where(p => p.FParameterCode == Selecteddata.FParameterCode).FirstOrDefault();
                        if (((ConfigurationData.Cfg_EventAlarms_Parameters)cmbCondition.SelectedItem).FIsLimitApplicable)
                        {
                            if (Selecteddata.FOccurrenceLimit != null)
                            {
                                numOccurrenceLimit.Text = Selecteddata.FOccurrenceLimit.Value.ToString();
                            }
                            if (Selecteddata.FRestorationLimit != null)
                            {
                                numRestorationLimit.Text = Selecteddata.FRestorationLimit.Value.ToString();
                            }
                        }
                        else
                        {
                            numOccurrenceLimit.Text = "";
                            numRestorationLimit.Text = "";
                        }

                        // If the logging flag is null but an event bit is set, the box is
                        // unchecked. If both are null, the box keeps what the selection handler
                        // set.
                        if (Selecteddata.FIsEventLogging != null)
                        {
                            chkEvent.Checked = Selecteddata.FIsEventLogging.Value;
                        }
                        else if (Selecteddata.FEventCodeBit != null)
                        {
                            chkEvent.Checked = false;
                        }

                        if (Selecteddata.FLED1 != null)
                        {
                            chkLED1.Checked = Selecteddata.FLED1.Value;
                        }

                        if (Selecteddata.FLED2 != null)
                        {
                            chkLed2.Checked = Selecteddata.FLED2.Value;
                        }

                        // Stored delays are in seconds and are split into the minute and second
                        // combos. For example, 330 gives minute 5 and second 30.
                        if (Selecteddata.FOccTimeValue != null)
                        {
                            cmbOccurrenceMinDelay.SelectedValue = Selecteddata.FOccTimeValue / 60;
                        }

                        if (Selecteddata.FRestTimeValue != null)
                        {
                            cmbRestorationMinDelay.SelectedValue = Selecteddata.FRestTimeValue / 60;
                        }

                        if (Selecteddata.FRestTimeValue != null)
                        {
                            cmbRestorationSecDelay.SelectedValue = Selecteddata.FRestTimeValue % 60;
                        }

                        if (Selecteddata.FOccTimeValue != null)
                        {
                            cmbOccurrenceSecDelay.SelectedValue = Selecteddata.FOccTimeValue % 60;
                        }

                        // FDigitalOutput holds 1-based row positions separated by commas, as
                        // PrepareTempValues writes them; for example, 1,4 checks rows 0 and 3. The
                        // rows exist because the selection handler has just run
                        // BindDigitalOPCombos.
                        if (!String.IsNullOrEmpty(Selecteddata.FDigitalOutput))
                        {
                            string[] sarray = Selecteddata.FDigitalOutput.Split(',');
                            for (int i = 0; i < sarray.Length; i++)
                            {
                                lvDigitalOutput.Items[Convert.ToInt32(sarray[i]) - 1].Checked = true;
                            }
                        }

                    }

                }


            }
            catch (Exception ExceptionVariable)
            {
                Spark.Extensions.Logger.Log("EventEnableFrame", "lvEvents_ItemSelectionChanged :" + ExceptionVariable.Message);
            }

        }


        /// <summary>
        /// Handler for the Event Parameter selection in UI.
        /// </summary>
        /// <param name="sender">Object representing sender.</param>
        /// <param name="e">Event Argument.</param>
        private void cmbCondition_SelectedIndexChanged(object sender, EventArgs e)
        {
            CultureInfo ci = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo(ci.Name);

            int individualpointcount = 0;
            int fullCount = 0;
            // Nothing is changed when there is no selection. Otherwise add and delete are enabled
            // again before the new condition fills the controls.
            if (cmbCondition.SelectedItem == null)
            {
                return;
            }

            btnAdd.Enabled = btnDelete.Enabled = true;
            int Cfg_EventCode = ((ConfigurationData.Cfg_EventAlarms_Parameters)this.cmbCondition.SelectedItem).FParameterCode;
            ConfigurationData.Cfg_EventAlarms_Parameters EvntMst = (from row in this.FPanelMeter.FObjController.FObjConfigurationData.FObjEventEnable.FObjListEventEnb where row.FParameterCode == Cfg_EventCode select row).FirstOrDefault();
            // The placeholder, and any code missing from FObjListEventEnb, take the else branch
            // and clear every control.
            if (EvntMst != null)
            {
                // Both limits start blank and disabled. They are enabled only by limit details
                // whose type, upper-cased and trimmed, is OCCURRENCE or RESTORATION.
                this.numRestorationLimit.Text = "";
                this.numOccurrenceLimit.Text = "";
                this.numOccurrenceLimit.Enabled = false;
                this.numRestorationLimit.Enabled = false;
                this.lblUnitOcc.Text = "";
                this.lblUnitRest.Text = "";

                if (EvntMst.FIsLimitApplicable)
                {
                    this.numOccurrenceLimit.Enabled = true;

                    // The step is turned into text, and that text sets the number of decimals. In
                    // a culture that uses a period, 0.01 has its separator at index 1, and
                    // Substring(1) is .01, of length 3, so there are 2 decimal places. For de-DE
                    // and sv-SE the comma is searched for instead. No separator, or one at index
                    // 0, gives 0 decimal places.
                    string OccIncrement = Convert.ToString((from m in EvntMst.FEventAlarmLimitDetails
                                                            where (m.FLimitType.ToUpper().Trim() == "OCCURRENCE")
                                                            select m.FResolutionAllowed).FirstOrDefault());
                    this.numOccurrenceLimit.Increment = Convert.ToDecimal(OccIncrement);
                    if (ci.Name == "de-DE" || ci.Name == "sv-SE")
                    {
                        fullCount = OccIncrement.IndexOf(',');
                        if (fullCount > 0)
                        {
                            individualpointcount = OccIncrement.Substring(fullCount).Length - 1;
                            this.numOccurrenceLimit.DecimalPlaces = individualpointcount;
                        }
                        else
                        {
                            this.numOccurrenceLimit.DecimalPlaces = 0;
                        }
                    }
                    else
                    {
                        fullCount = OccIncrement.IndexOf('.');
                        if (fullCount > 0)
                        {
                            individualpointcount = OccIncrement.Substring(fullCount).Length - 1;
                            this.numOccurrenceLimit.DecimalPlaces = individualpointcount;
                        }
                        else
                        {
                            this.numOccurrenceLimit.DecimalPlaces = 0;
                        }
                    }
                    // The maximum, minimum, default text and unit all come from the first
                    // OCCURRENCE detail.
                    this.numOccurrenceLimit.Maximum = Convert.ToDecimal((from m in EvntMst.FEventAlarmLimitDetails
                                                                         where (m.FLimitType.ToUpper().Trim() == "OCCURRENCE")
                                                                         select m.FMaxValue).FirstOrDefault());
                    this.numOccurrenceLimit.Minimum = Convert.ToDecimal((from m in EvntMst.FEventAlarmLimitDetails
                                                                         where (m.FLimitType.ToUpper().Trim() == "OCCURRENCE")
                                                                         select m.FMinValue).FirstOrDefault());
                    this.numOccurrenceLimit.Text = Convert.ToString((from m in EvntMst.FEventAlarmLimitDetails
                                                                     where (m.FLimitType.ToUpper().Trim() == "OCCURRENCE")
                                                                     select m.FDefaultValue).FirstOrDefault());
                    this.lblUnitOcc.Text = Convert.ToString((from m in EvntMst.FEventAlarmLimitDetails
                                                             where (m.FLimitType.ToUpper().Trim() == "OCCURRENCE")
                                                             select m.FUnitValue).FirstOrDefault());

                    // The restoration fields stay disabled unless a RESTORATION detail exists. Its
                    // step, decimals, bounds, default and unit follow the same rules as the
                    // occurrence limit above.
                    if ((from row in EvntMst.FEventAlarmLimitDetails where (row.FLimitType.ToUpper().Trim() == "RESTORATION") select row).ToList().Count > 0)
                    {
                        this.numRestorationLimit.Enabled = true;
                        string RestIncrement = "";

                        RestIncrement = Convert.ToString((from m in EvntMst.FEventAlarmLimitDetails
                                                          where (m.FLimitType.ToUpper().Trim() == "RESTORATION")
                                                          select m.FResolutionAllowed).FirstOrDefault());
                        this.numRestorationLimit.Increment = Convert.ToDecimal(RestIncrement);

                        if (ci.Name == "de-DE" || ci.Name == "sv-SE")
                        {
                            fullCount = RestIncrement.IndexOf(',');
                            if (fullCount > 0)
                            {
                                individualpointcount = RestIncrement.Substring(fullCount).Length - 1;
                                this.numRestorationLimit.DecimalPlaces = individualpointcount;
                            }
                            else
                            {
                                this.numRestorationLimit.DecimalPlaces = 0;
                            }
                        }
                        else
                        {
                            fullCount = RestIncrement.IndexOf('.');
                            if (fullCount > 0)
                            {
                                individualpointcount = RestIncrement.Substring(fullCount).Length - 1;
                                this.numRestorationLimit.DecimalPlaces = individualpointcount;
                            }
                            else
                            {
                                this.numRestorationLimit.DecimalPlaces = 0;
                            }
                        }

                        this.numRestorationLimit.Maximum = Convert.ToDecimal((from m in EvntMst.FEventAlarmLimitDetails
                                                                              where (m.FLimitType.ToUpper().Trim() == "RESTORATION")
                                                                              select m.FMaxValue).FirstOrDefault());
                        this.numRestorationLimit.Minimum = Convert.ToDecimal((from m in EvntMst.FEventAlarmLimitDetails
                                                                              where (m.FLimitType.ToUpper().Trim() == "RESTORATION")
                                                                              select m.FMinValue).FirstOrDefault());
                        this.numRestorationLimit.Text = Convert.ToString((from m in EvntMst.FEventAlarmLimitDetails
                                                                          where (m.FLimitType.ToUpper().Trim() == "RESTORATION")
                                                                          select m.FDefaultValue).FirstOrDefault());
                        this.lblUnitRest.Text = Convert.ToString((from m in EvntMst.FEventAlarmLimitDetails
                                                                  where (m.FLimitType.ToUpper().Trim() == "RESTORATION")
                                                                  select m.FUnitValue).FirstOrDefault());
                    }
                }
                // The delay combos, output rows and check boxes are rebuilt for the new condition.
                // If the condition cannot drive a digital output, the output rows are then removed
                // and the list is disabled.
                this.BindOccDelayCombos(EvntMst);
                this.BindRestorationDelayCombos(EvntMst);

                this.BindDigitalOPCombos();

                this.EnableDisableCheckBoxes(EvntMst);
                if (!EvntMst.FIsDigitalOPApplicable)
                {
                    this.lvDigitalOutput.Enabled = false;
                    this.lvDigitalOutput.Items.Clear();
                }
            }
            else
            {
                ClearAllControls();
            }
        }

        /// <summary>
        /// Event handler for Add Button
        /// </summary>
        /// <param name="sender">Object representing sender.</param>
        /// <param name="e">Event Argument.</param>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Builds a record from the controls and has the controller validate it using the
            // condition's name and code. Only when the result is ResultOk is the record stored and
            // the list refreshed. If the stored record has no logging, LED or output, that refresh
            // prunes it, so it never appears.
            CommonClass.ValidateEventAlarmParameter ObjVSP = new CommonClass.ValidateEventAlarmParameter();
            ConfigurationData.Cfg_EventAlarms_Parameters EvntMst = (ConfigurationData.Cfg_EventAlarms_Parameters)cmbCondition.SelectedItem;
            ConfigurationData.EventAlarmRecord TempValue = PrepareTempValues();
            ObjVSP.FUpdateRecord = TempValue;
            ObjVSP.FParameterName = EvntMst.FParameterName;
            ObjVSP.FKeyValue = EvntMst.FParameterCode;
            ObjVSP.FUpdateVal = "";
            if (ValidateRecords(ObjVSP) == (int)ConstantDeclaration.ErrorCodes.ResultOk)
            {
                AddUpdateValues(TempValue);
                RefreshEventDataList();
            }

        }

        /// <summary>
        /// Event handler for Delete Button
        /// </summary>
        /// <param name="sender">Object representing sender.</param>
        /// <param name="e">Event Argument.</param>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {

                // The loop runs backwards so that RemoveAt(i) does not shift rows not yet visited:
                // with rows 1 and 3 selected, record 3 is removed, then record 1. Row i maps to
                // record i because the refresh sorts the records and adds rows in that order.
                for (int i = lvEvents.Items.Count - 1; i >= 0; i--)
                {
                    if (lvEvents.Items[i].Selected)
                    {
                        if (this.FPanelMeter.FObjController.FObjConfigurationData.FObjEventEnable.FObjListEventAlarmRecord[i] != null)
                        {
                            this.FPanelMeter.FObjController.FObjConfigurationData.FObjEventEnable.FObjListEventAlarmRecord.RemoveAt(i);
                        }
                    }
                }

            }
            catch (Exception ExceptionVariable)
            {
                Spark.Extensions.Logger.Log("EventEnableFrame", "btnDelete_Click :" + ExceptionVariable.Message);
            }
            // The refresh runs even after a logged error, so the list matches the records that
            // remain.
            this.RefreshEventDataList();
        }

        /// <summary>
        /// Delegate UpdateHandler.
        /// </summary>
        private delegate void UpdateHandler();

        /// <summary>
        /// Handler for the Event Type combo Boxes
        /// </summary>
        /// <param name="sender">Object representing sender.</param>
        /// <param name="e">Event Argument.</param>
        private void cmbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Rebuilds the condition list without keeping any edited row's main code.
            this.BindConditionsAndControls();
        }

        /// <summary>
        /// Remove the record from the configuration set.
        /// </summary>
        /// <param name="value">Variable for integer value .</param>
        private void RemoveValue(int value)
        {
            // Removes every record with that parameter code, not just the first.
            this.FPanelMeter.FObjController.FObjConfigurationData.FObjEventEnable.FObjListEventAlarmRecord.RemoveAll(x => x.FParameterCode == value);
        }

        /// <summary>
        /// Add or update the record to the configuration set.
        /// </summary>
        /// <param name="obj">Object representing sender.</param>
        private void AddUpdateValues(ConfigurationData.EventAlarmRecord obj)
        {

            // Records are keyed by FParameterCode. An existing record has every field overwritten
            // in place, so it keeps its object identity; otherwise obj itself is appended.
            // SingleOrDefault throws if two records share the code, so the list must hold at most
            // one record per code.
            ConfigurationData.EventAlarmRecord eventalarmrec = this.FPanelMeter.FObjController.FObjConfigurationData.FObjEventEnable.FObjListEventAlarmRecord.Where(c => c.FParameterCode == obj.FParameterCode).SingleOrDefault();
            if (eventalarmrec != null)
            {
                eventalarmrec.FMainParameterCode = obj.FMainParameterCode;
                eventalarmrec.FParameterCode = obj.FParameterCode;
                eventalarmrec.FEventAlarmName = obj.FEventAlarmName;
                eventalarmrec.FOccurrenceLimit = obj.FOccurrenceLimit;
                eventalarmrec.FRestorationLimit = obj.FRestorationLimit;
                eventalarmrec.FOccTimeValue = obj.FOccTimeValue;
                eventalarmrec.FRestTimeValue = obj.FRestTimeValue;
                eventalarmrec.FDigitalOutput = obj.FDigitalOutput;
                eventalarmrec.FIsEventLogging = obj.FIsEventLogging;
                eventalarmrec.FLED1 = obj.FLED1;
                eventalarmrec.FLED2 = obj.FLED2;
                eventalarmrec.FEventCodeBit = obj.FEventCodeBit;
                eventalarmrec.FAlarmOffset = obj.FAlarmOffset;
                eventalarmrec.FAlarmCodeBit = obj.FAlarmCodeBit;
                eventalarmrec.FRestorationOffset = obj.FRestorationOffset;
                eventalarmrec.FOccurrenceOffset = obj.FOccurrenceOffset;
                eventalarmrec.FCategory = obj.FCategory;
                eventalarmrec.FDigitalOPKey = obj.FDigitalOPKey;
                eventalarmrec.FUnitOcc = obj.FUnitOcc;
                eventalarmrec.FUnitRest = obj.FUnitRest;
                eventalarmrec.FIsBISEvent = obj.FIsBISEvent;
            }
            else
            {
                this.FPanelMeter.FObjController.FObjConfigurationData.FObjEventEnable.FObjListEventAlarmRecord.Add(obj);
            }
        }

        /// <summary>
        /// Used to fetch the entered values for the selected Event
        /// </summary>
        /// <returns> ConfigurationData</returns>
        private ConfigurationData.EventAlarmRecord PrepareTempValues()
        {
            // Returns an empty record when no master entry matches the selection. If an exception
            // occurs midway, it is logged and the partly filled record is returned.
            ConfigurationData.EventAlarmRecord TempValue = new ConfigurationData.EventAlarmRecord();
            try
            {
                int SelectedEvent = ((ConfigurationData.Cfg_EventAlarms_Parameters)cmbCondition.SelectedItem).FParameterCode;
                ConfigurationData.Cfg_EventAlarms_Parameters EvntMst = (from row in this.FPanelMeter.FObjController.FObjConfigurationData.FObjEventEnable.FObjListEventEnb where row.FParameterCode == SelectedEvent select row).FirstOrDefault();
                if (EvntMst != null)
                {
                    TempValue.FMainParameterCode = EvntMst.FMainParameterCode;
                    TempValue.FParameterCode = SelectedEvent;
                    TempValue.FEventAlarmName = EvntMst.FParameterName;
                    TempValue.FCategory = EvntMst.FCategory;
                    TempValue.FEventCodeBit = EvntMst.FEventCodeBit;
                    TempValue.FAlarmOffset = EvntMst.FAlarmOffset;
                    TempValue.FAlarmCodeBit = EvntMst.FAlarmCodeBit;
                    TempValue.FOccurrenceLimit = numOccurrenceLimit.Text == "" ? (double?)null : Convert.ToDouble(numOccurrenceLimit.Text);
                    TempValue.FOccurrenceOffset = (from e in EvntMst.FEventAlarmLimitDetails
                                                   where (e.FLimitType.ToUpper().Trim() == "OCCURRENCE")
                                                   select e.FOffsetSection).FirstOrDefault();
                    TempValue.FRestorationLimit = numRestorationLimit.Text == "" ? (double?)null : Convert.ToDouble(numRestorationLimit.Text);
                    TempValue.FRestorationOffset = (from e in EvntMst.FEventAlarmLimitDetails
                                                    where (e.FLimitType.ToUpper().Trim() == "RESTORATION")
                                                    select e.FOffsetSection).FirstOrDefault();
                    TempValue.FUnitOcc = (from e in EvntMst.FEventAlarmLimitDetails
                                          where (e.FLimitType.ToUpper().Trim() == "OCCURRENCE")
                                          select e.FUnitValue).FirstOrDefault();
                    TempValue.FUnitRest = (from e in EvntMst.FEventAlarmLimitDetails
                                           where (e.FLimitType.ToUpper().Trim() == "RESTORATION")
                                           select e.FUnitValue).FirstOrDefault();
                    // The identity fields, offsets and units come from the master entry and the
                    // limit details, not from the controls, so an updated record always matches
                    // its condition's definition.
                    TempValue.FIsBISEvent = EvntMst.FIsBISEvent;
                    // The two delay combos are combined into seconds; for example, minute 5 and
                    // second 30 give 330. The last combined values are also kept in
                    // LastSelectedOccurrenceTime and LastSelectedRestorationTime.
                    if (this.cmbOccurrenceMinDelay.SelectedItem != null)
                    {
                        KeyValuePair<string, int> selectedelement = (KeyValuePair<string, int>)cmbOccurrenceMinDelay.SelectedItem;
                        TempValue.FOccTimeValue = (selectedelement.Value) * 60;
                    }
                    if (this.cmbOccurrenceSecDelay.SelectedItem != null)
                    {
                        KeyValuePair<string, int> selectedelement = (KeyValuePair<string, int>)cmbOccurrenceSecDelay.SelectedItem;
                        TempValue.FOccTimeValue = TempValue.FOccTimeValue + selectedelement.Value;
                        LastSelectedOccurrenceTime = TempValue.FOccTimeValue;
                    }

                    if (this.cmbRestorationMinDelay.SelectedItem != null)
                    {
                        KeyValuePair<string, int> selectedelement = (KeyValuePair<string, int>)cmbRestorationMinDelay.SelectedItem;
                        TempValue.FRestTimeValue = selectedelement.Value * 60;
                    }
                    if (this.cmbRestorationSecDelay.SelectedItem != null)
                    {
                        KeyValuePair<string, int> selectedelement = (KeyValuePair<string, int>)cmbRestorationSecDelay.SelectedItem;
                        TempValue.FRestTimeValue = TempValue.FRestTimeValue + selectedelement.Value;
                        LastSelectedRestorationTime = TempValue.FRestTimeValue;
                    }

                    // Each checked row adds its 1-based position to FDigitalOutput and a label to
                    // FDigitalOPKey. Rows below FMaxIOOutputPin are fixed outputs numbered from 1,
                    // and later rows are configurable outputs numbered again from 1. Example with
                    // 2 fixed and 3 configurable pins and rows 0 and 3 checked: FDigitalOutput
                    // becomes 1,4 and the key becomes Fixed Output: 1 Config Output: 2.
                    TempValue.FDigitalOPKey = "";
                    TempValue.FDigitalOutput = "";
                    for (int i = 0; i < lvDigitalOutput.Items.Count; i++)
                    {
                        if (lvDigitalOutput.Items[i].Checked)
                        {
                            TempValue.FDigitalOutput = TempValue.FDigitalOutput + (lvDigitalOutput.Items[i].Index + 1) + ",";
                            if (FPanelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FMaxIOOutputPin > lvDigitalOutput.Items[i].Index)
                            {
                                // Further pins of the same kind are appended after a comma, giving
                                // for example Fixed Output: 1,2.
                                if (TempValue.FDigitalOPKey.Contains("Fixed"))
                                {
                                    TempValue.FDigitalOPKey = TempValue.FDigitalOPKey + "," + (lvDigitalOutput.Items[i].Index + 1);
                                }
                                else
                                {
                                    TempValue.FDigitalOPKey = "Fixed Output: " + (lvDigitalOutput.Items[i].Index + 1);
                                }
                            }
                            else if ((FPanelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FMaxIOOutputPin + FPanelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FMaxIOConfigurablePin) >= lvDigitalOutput.Items[i].Index)
                            {
                                if (TempValue.FDigitalOPKey.Contains("Config"))
                                {
                                    TempValue.FDigitalOPKey = TempValue.FDigitalOPKey + "," + (lvDigitalOutput.Items[i].Index + 1 - FPanelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FMaxIOOutputPin);
                                }
                                else
                                {
                                    TempValue.FDigitalOPKey = TempValue.FDigitalOPKey + " Config Output: " + (lvDigitalOutput.Items[i].Index + 1 - FPanelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FMaxIOOutputPin);
                                }
                            }
                        }
                    }

                    // Removes the trailing comma the loop leaves after the last position.
                    TempValue.FDigitalOutput = TempValue.FDigitalOutput.Trim(new char[] { ',' });

                    // A flag for an option the condition does not support stays null.
                    // RefreshEventDataList's prune tests for true, so null counts as not set.
                    TempValue.FIsEventLogging = (EvntMst.FIsEventLoggingApplicable > 0) ? this.chkEvent.Checked : (bool?)null;
                    TempValue.FLED1 = (EvntMst.FIsLED1Applicable > 0) ? this.chkLED1.Checked : (bool?)null;
                    TempValue.FLED2 = (EvntMst.FIsLED2Applicable > 0) ? this.chkLed2.Checked : (bool?)null;

                }
            }
            catch (Exception ExceptionVariable)
            {
                Spark.Extensions.Logger.Log("EventEnableFrame", "PrepareTempValues :" + ExceptionVariable.Message);
            }

            return TempValue;
        }

        /// <summary>
        /// Clears the data of all controls in the UI.
        /// </summary>
        private void ClearAllControls()
        {
            // Used when the placeholder, or a code with no master entry, is selected. It blanks
            // and disables everything. Each delay combo is first moved to its first entry, but
            // only if it holds items, so an empty combo does not throw.
            this.numOccurrenceLimit.Text = "";
            this.numRestorationLimit.Text = "";
            this.numOccurrenceLimit.Enabled = false;
            this.numRestorationLimit.Enabled = false;

            this.lvDigitalOutput.Enabled = false;
            this.lvDigitalOutput.Items.Clear();

            if (this.cmbOccurrenceMinDelay.Items.Count > 0)
            {
                this.cmbOccurrenceMinDelay.SelectedIndex = 0;
            }

            if (this.cmbOccurrenceSecDelay.Items.Count > 0)
            {
                this.cmbOccurrenceSecDelay.SelectedIndex = 0;
            }

            if (this.cmbRestorationMinDelay.Items.Count > 0)
            {
                this.cmbRestorationMinDelay.SelectedIndex = 0;
            }

            if (this.cmbRestorationSecDelay.Items.Count > 0)
            {
                this.cmbRestorationSecDelay.SelectedIndex = 0;
            }

            this.cmbOccurrenceMinDelay.Enabled = false;
            this.cmbOccurrenceSecDelay.Enabled = false;
            this.cmbRestorationMinDelay.Enabled = false;
            this.cmbRestorationSecDelay.Enabled = false;
            this.chkEvent.Enabled = false;
            this.chkLED1.Enabled = false;
            this.chkLed2.Enabled = false;
            this.chkEvent.Checked = false;
            this.chkLED1.Checked = false;
            this.chkLed2.Checked = false;
        }

        /// <summary>
        /// Enable and disable the check boxes
        /// </summary>
        /// <param name="Eventdata">Object representing sender.</param>
        private void EnableDisableCheckBoxes(ConfigurationData.Cfg_EventAlarms_Parameters Eventdata)
        {
            // The applicability codes work as follows: 0 disables and unchecks the box; 1 disables
            // and checks it, forcing the option; any other value enables it, checked by default
            // for logging and unchecked for the LEDs. RefreshEventDataList also forces logging on
            // in the record when the code is 1.
            if (Eventdata != null)
            {
                if (Eventdata.FIsEventLoggingApplicable == 0)
                {
                    chkEvent.Enabled = false;
                    chkEvent.Checked = false;
                }
                else if (Eventdata.FIsEventLoggingApplicable == 1)
                {
                    chkEvent.Enabled = false;
                    chkEvent.Checked = true;
                }
                else
                {
                    chkEvent.Enabled = true;
                    chkEvent.Checked = true;
                }

                if (Eventdata.FIsLED1Applicable == 0)
                {
                    chkLED1.Enabled = false;
                    chkLED1.Checked = false;
                }
                else if (Eventdata.FIsLED1Applicable == 1)
                {
                    chkLED1.Enabled = false;
                    chkLED1.Checked = true;
                }
                else
                {
                    chkLED1.Enabled = true;
                    chkLED1.Checked = false;
                }

                if (Eventdata.FIsLED2Applicable == 0)
                {
                    chkLed2.Enabled = false;
                    chkLed2.Checked = false;
                }
                else if (Eventdata.FIsLED2Applicable == 1)
                {
                    chkLed2.Enabled = false;
                    chkLed2.Checked = true;
                }
                else
                {
                    chkLed2.Enabled = true;
                    chkLed2.Checked = false;
                }
            }

        }

        /// <summary>
        /// Show the Restoration delay for the corresponding event
        /// </summary>
        /// <param name="Eventdata">Object representing sender.</param>
        private void BindRestorationDelayCombos(ConfigurationData.Cfg_EventAlarms_Parameters Eventdata)
        {
            List<KeyValuePair<string, int>> delayList;

            // The minute range comes from FLimRecOccurrenceTime in seconds: FMin 0 and FMax 3600
            // list minutes 00 to 60. The restoration combos use the same range as the occurrence
            // combos.
            int lowestRestDelayInMin = FPanelMeter.FObjController.FObjConfigurationData.FObjEventEnable.FLimRecOccurrenceTime.FMin / 60;
            int highestRestDelayInMin = FPanelMeter.FObjController.FObjConfigurationData.FObjEventEnable.FLimRecOccurrenceTime.FMax / 60;
            int stepIncInSec = (int)FPanelMeter.FObjController.FObjConfigurationData.FObjEventEnable.FLimRecOccurrenceTime.FCurrentValue;

            // A restoration delay needs FIsDelayApplicable above 1. A value of exactly 1 gives an
            // occurrence delay only.
            if (Eventdata.FIsDelayApplicable > 1)
            {
                delayList = new List<KeyValuePair<string, int>>();
                int delay_Rest_Min = 0;
                for (int i = lowestRestDelayInMin; i <= highestRestDelayInMin; i++)
                {
                    delay_Rest_Min = i;
                    delayList.Add(new KeyValuePair<string, int>(delay_Rest_Min.ToString("D2"), delay_Rest_Min));
                }
                cmbRestorationMinDelay.DisplayMember = "Key";
                cmbRestorationMinDelay.ValueMember = "Value";
                cmbRestorationMinDelay.DataSource = new BindingSource(delayList, null);
                // A new BindingContext keeps this combo's position separate from any other control
                // bound through the form's shared context.
                cmbRestorationMinDelay.BindingContext = new BindingContext();
                // The default minute index is 1 for the three listed event bits and 5 otherwise.
                // With a range starting at 00 these are 1 and 5 minutes, the same 60 and 300
                // seconds that PrepareBISEventRecordList seeds.
                if (Eventdata.FEventCodeBit != null)
                {
                    if (Eventdata.FEventCodeBit == (int)ConstantDeclaration.DiagEventCode.FailureAvyling ||
                        Eventdata.FEventCodeBit == (int)ConstantDeclaration.DiagEventCode.RestorationAvyling ||
                        Eventdata.FEventCodeBit == (int)ConstantDeclaration.DiagEventCode.NeutralPhaseWiringMismatch)
                    {
                        cmbRestorationMinDelay.SelectedIndex = 1;
                    }
                    else
                    {
                        cmbRestorationMinDelay.SelectedIndex = 5;
                    }
                }
                else
                {
                    cmbRestorationMinDelay.SelectedIndex = 5;
                }
                int delay_Rest_Sec = 0;
                delayList = new List<KeyValuePair<string, int>>();
                // The seconds list steps by half of FLimRecOccurrenceTime.FCurrentValue; a current
                // value of 10 gives 00, 05, 10 … 55, while a value below 2 gives a step of one
                // second.
                for (int i = 0; i < 60; i = i + Math.Max(1, (stepIncInSec) / 2))
                {
                    delay_Rest_Sec = i % 60;
                    delayList.Add(new KeyValuePair<string, int>(delay_Rest_Sec.ToString("D2"), delay_Rest_Sec));
                }
                BindingSource bSource = new BindingSource();
                bSource.DataSource = delayList;
                cmbRestorationSecDelay.DisplayMember = "Key";
                cmbRestorationSecDelay.ValueMember = "Value";
                cmbRestorationSecDelay.DataSource = new BindingSource(delayList, null);
                cmbRestorationSecDelay.BindingContext = new BindingContext();
                // The seconds combo always starts at its first entry, 00.
                cmbRestorationSecDelay.SelectedIndex = 0;

                cmbRestorationMinDelay.Enabled = true;
                cmbRestorationSecDelay.Enabled = true;
            }
            else
            {
                // Without a restoration delay, both combos are bound to an empty list and
                // disabled. PrepareTempValues then finds no selection and leaves FRestTimeValue
                // unset.
                delayList = new List<KeyValuePair<string, int>>();
                cmbRestorationMinDelay.DataSource = new BindingSource(delayList, null);
                cmbRestorationSecDelay.DataSource = new BindingSource(delayList, null);
                cmbRestorationMinDelay.Enabled = false;
                cmbRestorationSecDelay.Enabled = false;
            }



        }

        /// <summary>
        /// Show the Occurance delay for the corresponding event
        /// </summary>
        /// <param name="Eventdata">Object representing sender.</param>
        private void BindOccDelayCombos(ConfigurationData.Cfg_EventAlarms_Parameters Eventdata)
        {
            List<KeyValuePair<string, int>> delayList;

            // Uses the same layout and range as the restoration combos, but needs only
            // FIsDelayApplicable above 0.
            int lowestOccDelayInMin = FPanelMeter.FObjController.FObjConfigurationData.FObjEventEnable.FLimRecOccurrenceTime.FMin / 60;
            int highestOccDelayInMin = FPanelMeter.FObjController.FObjConfigurationData.FObjEventEnable.FLimRecOccurrenceTime.FMax / 60;
            int stepIncInSec = (int)FPanelMeter.FObjController.FObjConfigurationData.FObjEventEnable.FLimRecOccurrenceTime.FCurrentValue;

            if (Eventdata.FIsDelayApplicable > 0)
            {
                delayList = new List<KeyValuePair<string, int>>();
                int delay_Occ_Min = 0;
                for (int i = lowestOccDelayInMin; i <= highestOccDelayInMin; i++)
                {
                    delay_Occ_Min = i;
                    delayList.Add(new KeyValuePair<string, int>(delay_Occ_Min.ToString("D2"), delay_Occ_Min));
                }
                cmbOccurrenceMinDelay.DisplayMember = "Key";
                cmbOccurrenceMinDelay.ValueMember = "Value";
                cmbOccurrenceMinDelay.DataSource = new BindingSource(delayList, null);
                cmbOccurrenceMinDelay.BindingContext = new BindingContext();

                // Uses the same default choice as the restoration combo: index 1 for the three
                // listed event bits, index 5 otherwise.
                if (Eventdata.FEventCodeBit != null)
                {
                    if (Eventdata.FEventCodeBit == (int)ConstantDeclaration.DiagEventCode.FailureAvyling ||
                        Eventdata.FEventCodeBit == (int)ConstantDeclaration.DiagEventCode.RestorationAvyling ||
                        Eventdata.FEventCodeBit == (int)ConstantDeclaration.DiagEventCode.NeutralPhaseWiringMismatch)
                    {
                        cmbOccurrenceMinDelay.SelectedIndex = 1;
                    }
                    else
                    {
                        cmbOccurrenceMinDelay.SelectedIndex = 5;
                    }
                }
                else
                {
                    cmbOccurrenceMinDelay.SelectedIndex = 5;
                }

                int delay_Occ_Sec = 0;
                delayList = new List<KeyValuePair<string, int>>();
                // The seconds list steps by half of FLimRecOccurrenceTime.FCurrentValue; a current
                // value of 10 gives 00, 05, 10 … 55, while a value below 2 gives a step of one
                // second.
                for (int i = 0; i < 60; i = i + Math.Max(1, (stepIncInSec) / 2))
                {
                    delay_Occ_Sec = i % 60;
                    delayList.Add(new KeyValuePair<string, int>(delay_Occ_Sec.ToString("D2"), delay_Occ_Sec));
                }
                BindingSource bSource = new BindingSource();
                bSource.DataSource = delayList;
                cmbOccurrenceSecDelay.DisplayMember = "Key";
                cmbOccurrenceSecDelay.ValueMember = "Value";
                cmbOccurrenceSecDelay.DataSource = new BindingSource(delayList, null);
                cmbOccurrenceSecDelay.BindingContext = new BindingContext();
                cmbOccurrenceSecDelay.SelectedIndex = 0;

                cmbOccurrenceMinDelay.Enabled = true;
                cmbOccurrenceSecDelay.Enabled = true;
            }
            else
            {
                // Without an occurrence delay, both combos get an empty list and are disabled.
                // lvEvents_MouseDown then offers no delay menu.
                delayList = new List<KeyValuePair<string, int>>();
                cmbOccurrenceMinDelay.DataSource = new BindingSource(delayList, null);
                cmbOccurrenceSecDelay.DataSource = new BindingSource(delayList, null);
                cmbOccurrenceMinDelay.Enabled = false;
                cmbOccurrenceSecDelay.Enabled = false;
            }
        }

        /// <summary>
        /// Show the IO combo for the corresponding event numbers
        /// </summary>
        private void BindDigitalOPCombos()
        {
            // Rows are ordered as fixed outputs 1 to FMaxIOOutputPin, then configurable outputs 1
            // to FMaxIOConfigurablePin. PrepareTempValues and the selection handler both convert
            // between this row order and pin numbers. With IO disabled, a single Disabled row is
            // shown and the list is locked.
            this.lvDigitalOutput.Items.Clear();
            if (!FPanelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FDisableIOConfiguration)
            {
                int OPno = 1;
                for (OPno = 1; OPno <= FPanelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FMaxIOOutputPin; OPno++)
                {
                    lvDigitalOutput.Items.Add("").SubItems.Add("Fixed Output:" + OPno);
                }

                for (int OPnoConfig = 1; OPnoConfig <= FPanelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FMaxIOConfigurablePin; OPnoConfig++)
                {
                    lvDigitalOutput.Items.Add("").SubItems.Add("Config Output:" + OPnoConfig);
                }
                lvDigitalOutput.Enabled = true;
            }
            else
            {
                lvDigitalOutput.Items.Add("").SubItems.Add("Disabled");
                lvDigitalOutput.Enabled = false;
            }
        }

        /// <summary>
        /// Refresh all the data in all controls in the UI
        /// </summary>
        private void RefreshEventDataList()
        {
            // Rebinding the condition combo first resets it to the add list. A row being edited
            // therefore no longer has its own condition in the combo.
            BindConditionsAndControls();
            
            ListViewItem lstViewItem;
            int SerialNumber = 0;
            bool IsSummator100Device = false;

            // Summation rows get no LED cells, which matches the LED columns SetUpGUI removed.
            if (FPanelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)ConstantDeclaration.MeterTypeNames.Summation)
            {
                IsSummator100Device = true;
            }

            this.lvEvents.Items.Clear();

            // General phase and voltage RMS-less records without a restoration limit are dropped
            // before display.
            this.FPanelMeter.FObjController.FObjConfigurationData.FObjEventEnable.FObjListEventAlarmRecord.RemoveAll(
                e =>
                {
                    if (e.FRestorationLimit == null && (e.FMainParameterCode == (int)ConstantDeclaration.EventAlarmMajorCode.GeneralPhaseRMSLess || e.FMainParameterCode == (int)ConstantDeclaration.EventAlarmMajorCode.GeneralVoltageRMSLess))
                    {
                        return true;
                    }
                    return false;

                });

            // A record that neither logs, lights an LED nor drives an output has no effect and is
            // removed. BindConditionsAndControls uses the same test, so the removed record's
            // condition can be chosen again.
            this.FPanelMeter.FObjController.FObjConfigurationData.FObjEventEnable.FObjListEventAlarmRecord.RemoveAll(
                e =>
                {
                    if (string.IsNullOrEmpty(e.FDigitalOutput) && e.FLED1 != true && e.FLED2 != true && e.FIsEventLogging != true)
                    {
                        return true;
                    }
                    return false;

                });

            // Sorting by name sets the order in which rows are added. After this, row i matches
            // record i for selection, delete and grouping.
            this.FPanelMeter.FObjController.FObjConfigurationData.FObjEventEnable.FObjListEventAlarmRecord.Sort(
                delegate(ConfigurationData.EventAlarmRecord x, ConfigurationData.EventAlarmRecord y)
                {
                    return x.FEventAlarmName.CompareTo(y.FEventAlarmName);
                }
                );
            foreach (ConfigurationData.EventAlarmRecord item in this.FPanelMeter.FObjController.FObjConfigurationData.FObjEventEnable.FObjListEventAlarmRecord)
            {
                lstViewItem = this.lvEvents.Items.Add(item.FEventAlarmName);
                // The Tag keeps the parameter code so that ListviewMenuitem_Click can find the
                // record.
                lstViewItem.Tag = item.FParameterCode;
                

                // ProQ rows get only LED1 and LED2 cells, matching the three columns SetUpGUI
                // leaves for ProQ.
                if (FPanelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)ConstantDeclaration.MeterTypeNames.ProQ)
                {
                    // Applicability is looked up in FObjListEventEnb for each cell. A missing
                    // entry gives 0, which shows as --.
                    if ((from e in this.FPanelMeter.FObjController.FObjConfigurationData.FObjEventEnable.FObjListEventEnb where e.FParameterCode == item.FParameterCode select e.FIsLED1Applicable).FirstOrDefault() > 0)
                    {
                        lstViewItem.SubItems.Add(Convert.ToString(item.FLED1 == true ? "Yes" : "No"));
                    }
                    else
                    {
                        lstViewItem.SubItems.Add("--");
                    }

                    if ((from e in this.FPanelMeter.FObjController.FObjConfigurationData.FObjEventEnable.FObjListEventEnb where e.FParameterCode == item.FParameterCode select e.FIsLED2Applicable).FirstOrDefault() > 0)
                    {
                        lstViewItem.SubItems.Add(Convert.ToString(item.FLED2 == true ? "Yes" : "No"));
                    }
                    else
                    {
                        lstViewItem.SubItems.Add("--");
                    }

                }
                else
                {
                    // Cells follow the column order: occurrence limit, restoration limit,
                    // occurrence delay, restoration delay, digital output, logging, LED1, LED2. A
                    // -- marks a value that is unset or not applicable.
                    if (item.FOccurrenceLimit != null)
                    {
                        lstViewItem.SubItems.Add(Convert.ToString(item.FOccurrenceLimit) + " " + item.FUnitOcc);
                    }
                    else
                    {
                        lstViewItem.SubItems.Add("--");
                    }
                    if (item.FRestorationLimit != null)
                    {
                        lstViewItem.SubItems.Add(Convert.ToString(item.FRestorationLimit + " " + item.FUnitRest));
                    }
                    else
                    {
                        lstViewItem.SubItems.Add("--");
                    }

                    // Delays are shown in raw seconds, for example 330 rather than 05:30.
                    if (item.FOccTimeValue != null)
                    {
                        lstViewItem.SubItems.Add(Convert.ToString(item.FOccTimeValue));
                    }
                    else
                    {
                        lstViewItem.SubItems.Add("--");
                    }

                    // The restoration delay is shown only when the condition allows one (code
                    // above 1), even if a value is stored.
                    if ((from e in this.FPanelMeter.FObjController.FObjConfigurationData.FObjEventEnable.FObjListEventEnb where e.FParameterCode == item.FParameterCode select e.FIsDelayApplicable).FirstOrDefault() > 1)
                    {
                        if (item.FRestTimeValue != null)
                        {
                            lstViewItem.SubItems.Add(Convert.ToString(item.FRestTimeValue));
                        }
                        else
                        {
                            lstViewItem.SubItems.Add("--");
                        }
                    }
                    else
                    {
                        lstViewItem.SubItems.Add("--");
                    }

                    // The cell shows the readable key, such as Fixed Output: 1, rather than the
                    // stored row positions.
                    if (!String.IsNullOrEmpty(item.FDigitalOutput))
                    {
                        lstViewItem.SubItems.Add(Convert.ToString(item.FDigitalOPKey));
                    }
                    else
                    {
                        lstViewItem.SubItems.Add("--");
                    }

                    // Code 1 forces logging on in the record itself, matching the locked check
                    // box. Other positive codes show the stored choice.
                    if ((from e in this.FPanelMeter.FObjController.FObjConfigurationData.FObjEventEnable.FObjListEventEnb where e.FParameterCode == item.FParameterCode select e.FIsEventLoggingApplicable).FirstOrDefault() == 1)
                    {
                        item.FIsEventLogging = true;
                        lstViewItem.SubItems.Add("Yes");
                    }
                    else if ((from e in this.FPanelMeter.FObjController.FObjConfigurationData.FObjEventEnable.FObjListEventEnb where e.FParameterCode == item.FParameterCode select e.FIsEventLoggingApplicable).FirstOrDefault() > 0)
                    {
                        lstViewItem.SubItems.Add(Convert.ToString(item.FIsEventLogging == true ? "Yes" : "No"));
                    }
                    else
                    {
                        lstViewItem.SubItems.Add("--");
                    }
                    if (!IsSummator100Device)
                    {
                        if ((from e in this.FPanelMeter.FObjController.FObjConfigurationData.FObjEventEnable.FObjListEventEnb where e.FParameterCode == item.FParameterCode select e.FIsLED1Applicable).FirstOrDefault() > 0)
                        {
                            lstViewItem.SubItems.Add(Convert.ToString(item.FLED1 == true ? "Yes" : "No"));
                        }
                        else
                        {
                            lstViewItem.SubItems.Add("--");
                        }

                        if ((from e in this.FPanelMeter.FObjController.FObjConfigurationData.FObjEventEnable.FObjListEventEnb where e.FParameterCode == item.FParameterCode select e.FIsLED2Applicable).FirstOrDefault() > 0)
                        {
                            lstViewItem.SubItems.Add(Convert.ToString(item.FLED2 == true ? "Yes" : "No"));
                        }
                        else
                        {
                            lstViewItem.SubItems.Add("--");
                        }
                    }

                }
                // BIS event rows are drawn blue on seashell for the Enactor500, Prime and Apex
                // meter types.
                switch (FPanelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType)
                {
                    case (int)ZalviLin.ConstantDeclaration.MeterTypeNames.Enactor500:
                    case (int)ZalviLin.ConstantDeclaration.MeterTypeNames.Prime:
                    case (int)ZalviLin.ConstantDeclaration.MeterTypeNames.Apex:
                        {
                            if (item.FIsBISEvent)
                            {
                                lstViewItem.ForeColor = System.Drawing.Color.Blue;
                                lstViewItem.BackColor = System.Drawing.Color.SeaShell;
                            }
                            break;
                        }
                    default:
                        break;
                }
            }
            // Puts each row in a list view group named after its condition's FGroupDescription.
            // The description is found through the record at the same index. Existing groups are
            // matched by Name, so each group is created only once.
            int SubItemIndex = 0;
            bool isgrouploisted = true;
            foreach (ListViewItem item in lvEvents.Items)
            {
                string GroupName = (from row in FPanelMeter.FObjController.FObjConfigurationData.FObjEventEnable.FObjListEventEnb where row.FMainParameterCode == FPanelMeter.FObjController.FObjConfigurationData.FObjEventEnable.FObjListEventAlarmRecord[SubItemIndex].FMainParameterCode select row.FGroupDescription).FirstOrDefault();
                foreach (ListViewGroup itm in lvEvents.Groups)
                {
                    if (itm.Name == GroupName)
                    {
                        item.Group = itm;
                        isgrouploisted = false;
                    }
                }
                // No group matched, so one is created and later rows with the same description
                // reuse it.
                if (isgrouploisted)
                {
                    ListViewGroup lstviewgrp = new ListViewGroup(GroupName, GroupName);

                    lvEvents.Groups.Add(lstviewgrp);
                    item.Group = lstviewgrp;
                }
                isgrouploisted = true;
                SubItemIndex++;
            }
        }

        /// <summary>
        /// Copies the current delay combo choices onto every selected row, using each row's Tag
        /// code. The occurrence delay is written when the record already has one or the condition
        /// allows one; the restoration delay likewise needs a stored value or a code above 1.
        /// Example: 02 and 30 give 150 seconds.
        /// </summary>
        private void ListviewMenuitem_Click(Object sender, EventArgs e)
        {
            foreach (ListViewItem lvi in lvEvents.SelectedItems)
            {
                int code = (int)lvi.Tag;
                // Tags hold the positive parameter codes set by the refresh, so a code of 0 or
                // less is skipped.
                if (code > 0)
                {
                    ConfigurationData.Cfg_EventAlarms_Parameters EvntMst = (from row in this.FPanelMeter.FObjController.FObjConfigurationData.FObjEventEnable.FObjListEventEnb where row.FParameterCode == code select row).FirstOrDefault();
                    if (EvntMst != null)
                    {
                        ConfigurationData.EventAlarmRecord eventalarmrec = (from c in FPanelMeter.FObjController.FObjConfigurationData.FObjEventEnable.FObjListEventAlarmRecord where c.FParameterCode == code select c).SingleOrDefault();
                        if (eventalarmrec != null)
                        {
                            if (eventalarmrec.FOccTimeValue != null || EvntMst.FIsDelayApplicable > 0)
                            {
                                if (cmbOccurrenceMinDelay.SelectedItem != null && cmbOccurrenceSecDelay.SelectedItem != null)
                                {
                                    KeyValuePair<string, int> occMin = (KeyValuePair<string, int>)cmbOccurrenceMinDelay.SelectedItem;
                                    KeyValuePair<string, int> occSec = (KeyValuePair<string, int>)cmbOccurrenceSecDelay.SelectedItem;
                                    eventalarmrec.FOccTimeValue = ((occMin.Value * 60) + (occSec.Value));
                                }
                                if (cmbRestorationMinDelay.SelectedItem != null && cmbRestorationSecDelay.SelectedItem != null)
                                {
                                    if (eventalarmrec.FRestTimeValue != null || EvntMst.FIsDelayApplicable > 1)
                                    {
                                        KeyValuePair<string, int> restMin = (KeyValuePair<string, int>)cmbRestorationMinDelay.SelectedItem;
                                        KeyValuePair<string, int> restSec = (KeyValuePair<string, int>)cmbRestorationSecDelay.SelectedItem;
                                        eventalarmrec.FRestTimeValue = ((restMin.Value * 60) + (restSec.Value));
                                    }
                                   
                                }
                            }
                        }
                    }
                }
            }
            // The refresh re-sorts the records and redraws them with the new delays.
            RefreshEventDataList();
        }

        /// <summary>
        /// Right-clicking a selected row offers Update Delay in selected rows, but only while the
        /// occurrence minute combo is filled and enabled, that is, while a condition with a delay
        /// is being edited. The menu is cleared on every mouse press so it does not appear anywhere
        /// else. Exceptions are ignored.
        /// </summary>
        private void lvEvents_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                lvEvents.ContextMenu = null;
                bool isFlag = false;

                if (e.Button == MouseButtons.Right && cmbOccurrenceMinDelay.Items.Count > 0 && cmbOccurrenceMinDelay.Enabled)
                {
                    foreach (ListViewItem selectedItem in lvEvents.SelectedItems)
                    {
                        // The click point must lie inside a selected row's bounds; the first such
                        // row is enough to show the menu.
                        if (selectedItem.Bounds.Contains(new System.Drawing.Point(e.X, e.Y)) == true)
                        {
                            MenuItem menuItem = new MenuItem();
                            menuItem.Name = "LstviewMnu";
                            menuItem.Text = "Update Delay in selected rows";
                            menuItem.Click -= new System.EventHandler(ListviewMenuitem_Click);
                            menuItem.Click += new System.EventHandler(ListviewMenuitem_Click);
                            MenuItem[] menuItemArray = new MenuItem[] { menuItem };
                            this.lvEvents.ContextMenu = new ContextMenu(menuItemArray);
                            isFlag = true;
                            break;
                        }
                    }
                    if (isFlag)
                    {
                        lvEvents.ContextMenu.Show(this.lvEvents, new System.Drawing.Point(e.X, e.Y));
                    }
                }

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Clicking the combo while rows are selected switches from editing to adding. The
        /// condition list is rebuilt without the edited row's code, and the row selection is
        /// cleared.
        /// </summary>
        private void cmbCondition_MouseClick(object sender, MouseEventArgs e)
        {
            if (lvEvents.SelectedItems.Count > 0)
            {
                btnAdd.Enabled = btnDelete.Enabled = true;
                this.BindConditionsAndControls();
                lvEvents.SelectedItems.Clear();
            }
        }

        /// <summary>
        /// Loading the Bis event Alarm records.
        /// </summary>
        /// <param name="AObjCfgData">AObjCfgData as a parameter</param>
        private void PrepareBISEventRecordList(Cfg_ConfigurationData AObjCfgData)
        {
            // Seeds a record for each BIS event condition that is not yet in the record list. Each
            // seeded record has logging on, LEDs off where applicable, no outputs, and default
            // limits and delays. Because logging is on, these records survive the refresh's prune.
            System.Collections.Generic.List<ConfigurationData.Cfg_EventAlarms_Parameters> EventAlarms_Parameters = (from row in AObjCfgData.FObjEventEnable.FObjListEventEnb where row.FIsBISEvent == true select row).ToList();

            if (EventAlarms_Parameters != null)
            {
                ConfigurationData.EventAlarmRecord eventalarmrec;
                foreach (ConfigurationData.Cfg_EventAlarms_Parameters evntMst in EventAlarms_Parameters)
                {
                    // A record that already exists for the parameter code is left unchanged.
                    // SingleOrDefault throws if two records share that code.
                    if ((from c in AObjCfgData.FObjEventEnable.FObjListEventAlarmRecord where c.FParameterCode == evntMst.FParameterCode select c).SingleOrDefault() == null)
                    {
                        eventalarmrec = new ConfigurationData.EventAlarmRecord();
                        eventalarmrec.FIsBISEvent = evntMst.FIsBISEvent;
                        eventalarmrec.FMainParameterCode = evntMst.FMainParameterCode;
                        eventalarmrec.FParameterCode = evntMst.FParameterCode;
                        eventalarmrec.FEventAlarmName = evntMst.FParameterName;
                        eventalarmrec.FCategory = evntMst.FCategory;
                        eventalarmrec.FEventCodeBit = evntMst.FEventCodeBit;
                        eventalarmrec.FAlarmOffset = evntMst.FAlarmOffset;
                        eventalarmrec.FAlarmCodeBit = evntMst.FAlarmCodeBit;

                        if (evntMst.FIsLimitApplicable)
                        {
                            // Casting the default to double needs a matching OCCURRENCE limit
                            // detail; with no RESTORATION detail the restoration limit stays null.
                            eventalarmrec.FOccurrenceLimit = (double)(from m in evntMst.FEventAlarmLimitDetails where (m.FLimitType.ToUpper().Trim() == "OCCURRENCE") select m.FDefaultValue).FirstOrDefault();
                            eventalarmrec.FOccurrenceOffset = (from e in evntMst.FEventAlarmLimitDetails where (e.FLimitType.ToUpper().Trim() == "OCCURRENCE") select e.FOffsetSection).FirstOrDefault();
                            eventalarmrec.FRestorationLimit = (from m in evntMst.FEventAlarmLimitDetails where (m.FLimitType.ToUpper().Trim() == "RESTORATION") select (double?)m.FDefaultValue).FirstOrDefault();
                            eventalarmrec.FRestorationOffset = (from e in evntMst.FEventAlarmLimitDetails where (e.FLimitType.ToUpper().Trim() == "RESTORATION") select e.FOffsetSection).FirstOrDefault();
                            eventalarmrec.FUnitOcc = (from e in evntMst.FEventAlarmLimitDetails where (e.FLimitType.ToUpper().Trim() == "OCCURRENCE") select e.FUnitValue).FirstOrDefault();
                            eventalarmrec.FUnitRest = (from e in evntMst.FEventAlarmLimitDetails where (e.FLimitType.ToUpper().Trim() == "RESTORATION") select e.FUnitValue).FirstOrDefault();
                        }
                        // The occurrence delay defaults to 60 seconds for the three listed event
                        // bits and to 300 otherwise. A code above 1 copies the same value to the
                        // restoration delay.
                        if (evntMst.FIsDelayApplicable > 0)
                        {
                            if (evntMst.FEventCodeBit != null)
                            {
                                if (evntMst.FEventCodeBit == (int)ConstantDeclaration.DiagEventCode.FailureAvyling ||
                                    evntMst.FEventCodeBit == (int)ConstantDeclaration.DiagEventCode.NeutralPhaseWiringMismatch ||
                                    evntMst.FEventCodeBit == (int)ConstantDeclaration.DiagEventCode.RestorationAvyling)
                                {
                                    eventalarmrec.FOccTimeValue = 60;
                                }
                                else
                                {
                                    eventalarmrec.FOccTimeValue = 300;
                                }
                            }
                            else
                            {
                                eventalarmrec.FOccTimeValue = 300;
                            }
                            if (evntMst.FIsDelayApplicable > 1)
                            {
                                eventalarmrec.FRestTimeValue = eventalarmrec.FOccTimeValue;
                            }
                        }
                        eventalarmrec.FDigitalOPKey = "";
                        eventalarmrec.FDigitalOutput = "";
                        // Logging is set on even when the condition's logging code is 0. The
                        // refresh shows -- for such rows, but they still count as active.
                        eventalarmrec.FIsEventLogging = true;
                        eventalarmrec.FLED1 = (evntMst.FIsLED1Applicable > 0) ? false : (bool?)null;
                        eventalarmrec.FLED2 = (evntMst.FIsLED2Applicable > 0) ? false : (bool?)null;

                        AObjCfgData.FObjEventEnable.FObjListEventAlarmRecord.Add(eventalarmrec);
                    }

                }
            }
        }

        /// <summary>
        /// The Microsoft Visual component designer.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The tool tip.
        /// </summary>
        private System.Windows.Forms.ToolTip toolTipEventEnable;

        /// <summary>
        /// The frames.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

        /// <summary>
        /// The box GroupBox.
        /// </summary>
        private System.Windows.Forms.GroupBox grpBoxNotes;

        /// <summary>
        /// The button .
        /// </summary>
        private System.Windows.Forms.Panel panel2;

        /// <summary>
        /// The Help Button.
        /// </summary>
        private Button btnHelp;

        /// <summary>
        /// The FdglblErrorMsg.
        /// </summary>
        private Evnevio.Components.Common.FadingLabel FdglblErrorMsg;

        /// <summary>
        /// The panel.
        /// </summary>
        private Panel panel1;

        /// <summary>
        /// The group box.
        /// </summary>
        private System.Windows.Forms.GroupBox grpEvents;

        /// <summary>
        /// The LV Events.
        /// </summary>
        private System.Windows.Forms.ListView lvEvents;

        /// <summary>
        /// The columns.
        /// </summary>
        private System.Windows.Forms.ColumnHeader colSrNo;

        /// <summary>
        /// The column parameter name.
        /// </summary>
        private System.Windows.Forms.ColumnHeader colParameterName;

        /// <summary>
        /// The column occurrence limit.
        /// </summary>
        private System.Windows.Forms.ColumnHeader colOccurenceLimit;

        /// <summary>
        /// The column restoration limit.
        /// </summary>
        private System.Windows.Forms.ColumnHeader colRestorationLimit;

        /// <summary>
        /// The column occurrence delay.
        /// </summary>
        private System.Windows.Forms.ColumnHeader colOccurenceDelay;

        /// <summary>
        /// The column restoration delay.
        /// </summary>
        private System.Windows.Forms.ColumnHeader colRestorationDelay;

        /// <summary>
        /// The column digital out put.
        /// </summary>
        private System.Windows.Forms.ColumnHeader colDigitalOutPut;

        /// <summary>
        /// The column event logging.
        /// </summary>
        private System.Windows.Forms.ColumnHeader colEventLogging;

        /// <summary>
        /// The column led1.
        /// </summary>
        private System.Windows.Forms.ColumnHeader colLED1;

        /// <summary>
        /// The column led2.
        /// </summary>
        private System.Windows.Forms.ColumnHeader colLED2;

        /// <summary>
        /// The add button.
        /// </summary>
        private System.Windows.Forms.Button btnAdd;

        /// <summary>
        /// The delete button.
        /// </summary>
        private System.Windows.Forms.Button btnDelete;

        /// <summary>
        /// The grp Controls.
        /// </summary>
        private System.Windows.Forms.GroupBox grpControls;

        /// <summary>
        /// The lbl Restoration Delay.
        /// </summary>
        private System.Windows.Forms.Label lblRestDelay;

        /// <summary>
        /// The lbl Digital In /Out
        /// </summary>
        private System.Windows.Forms.Label lblDigIO;

        /// <summary>
        /// The check event.
        /// </summary>
        private System.Windows.Forms.CheckBox chkEvent;

        /// <summary>
        /// The check LED1.
        /// </summary>
        private System.Windows.Forms.CheckBox chkLED1;

        /// <summary>
        /// The check LED2.
        /// </summary>
        private System.Windows.Forms.CheckBox chkLed2;

        /// <summary>
        /// The cmb Occurrence SecDelay.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbOccurrenceSecDelay;

        /// <summary>
        /// The command Restoration MinDelay.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbRestorationMinDelay;

        /// <summary>
        /// The cmb Restoration SecDelay.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbRestorationSecDelay;

        /// <summary>
        /// The lbl UnitRest.
        /// </summary>
        private System.Windows.Forms.Label lblUnitRest;

        /// <summary>
        /// The num Restoration Limit.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numRestorationLimit;

        /// <summary>
        /// The table Layout Controls.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tableLayoutControls;

        /// <summary>
        /// The lbl Unit Occurrence.
        /// </summary>
        private System.Windows.Forms.Label lblUnitOcc;

        /// <summary>
        /// The num Occurrence Limit.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numOccurrenceLimit;

        /// <summary>
        /// The condition.
        /// </summary>
        private System.Windows.Forms.Label Condition;

        /// <summary>
        /// The lb OccLimit.
        /// </summary>
        private System.Windows.Forms.Label lblOccLimit;

        /// <summary>
        /// The lbl OccDelay.
        /// </summary>
        private System.Windows.Forms.Label lblOccDelay;

        /// <summary>
        /// The command Occurrence MinDelay.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbOccurrenceMinDelay;

        /// <summary>
        /// The lbl Event.
        /// </summary>
        private System.Windows.Forms.Label lblEvents;

        /// <summary>
        /// The lbl LED based on selected Meter type.
        /// </summary>
        private System.Windows.Forms.Label lblLED1;

        /// <summary>
        /// The lbl LED2.
        /// </summary>
        private System.Windows.Forms.Label lblLED2;

        /// <summary>
        /// The lbl Limit.
        /// </summary>
        private System.Windows.Forms.Label lblLimit;

        /// <summary>
        /// The lbl  Delay.
        /// </summary>
        private System.Windows.Forms.Label lblDelay;

        /// <summary>
        /// The lbl  Alarm.
        /// </summary>
        private System.Windows.Forms.Label lblAlarm;

        /// <summary>
        /// The lbl ResLimit.
        /// </summary>
        private System.Windows.Forms.Label lblResLimit;

        /// <summary>
        /// The lbl  Line.
        /// </summary>
        private System.Windows.Forms.Label lblLine;

        /// <summary>
        /// The lbl Notes.
        /// </summary>
        private System.Windows.Forms.Label lblNotes;

        /// <summary>
        /// The panel .
        /// </summary>
        private System.Windows.Forms.Panel panel3;

        /// <summary>
        /// The lv DigitalOutput.
        /// </summary>
        private System.Windows.Forms.ListView lvDigitalOutput;

        /// <summary>
        /// The col Select.
        /// </summary>
        private System.Windows.Forms.ColumnHeader colSelect;

        /// <summary>
        /// The col OutputName.
        /// </summary>
        private System.Windows.Forms.ColumnHeader colOutputName;

        /// <summary>
        /// The GroupedComboBox.
        /// </summary>
        private Components.GroupedComboBox cmbCondition;



       

        /// <summary>
        /// Sets up progress.
        /// </summary>
        /// <param name="OpnCode">Operation code as parameter</param>
        public void SetUpProgress(int OpnCode)
        {
            // Creates a new status form each time, so the later SetSuccessStatus or
            // SetFailureStatus call updates this instance. When called from a click handler,
            // ShowDialog blocks that handler, while the dialog's message loop still runs the
            // callbacks' Invoke calls.
            string OperationStr = "";
            string StatusStr = "";
            string ResultStr = "";
            this.frmStatus = new ConnectionStatusForm();
            OperationTypeDescription.SetUpProgress(OpnCode, ref OperationStr, ref StatusStr, ref ResultStr);
            this.frmStatus.SetOperationMessage(OperationStr);
            this.frmStatus.SetStatusMessage(StatusStr);
            this.frmStatus.SetResultMessage(ResultStr);
            this.frmStatus.ShowDialog();
        }

        /// <summary>
        /// Sets success message to status bar.
        /// </summary>
        /// <param name="OpnCode">Operation code as pararmeter</param>
        public void SetSuccessStatus(int OpnCode)
        {
            // Fills the open form with success text, disables FPict and enables OK. Setting
            // DialogResult then closes the modal form started by SetUpProgress.
            string OperationStr = "";
            string StatusStr = "";
            string ResultStr = "";
            OperationTypeDescription.SetUpSuccess(OpnCode, ref OperationStr, ref StatusStr, ref ResultStr);
            this.frmStatus.SetOperationMessage(OperationStr);
            this.frmStatus.SetStatusMessage(StatusStr);
            this.frmStatus.SetResultMessage(ResultStr);
            this.frmStatus.FPict.Enabled = false;
            this.frmStatus.FButtonOK.Enabled = true;
            frmStatus.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// Sets failure message to status bar.
        /// </summary>
        /// <param name="Opncode">Operation code as parameter</param>
        public void SetFailureStatus(int Opncode)
        {
            // The status line comes from FStatusCode rather than the operation table, so callers
            // must set FStatusCode first. Unlike the success path, DialogResult stays unset, so
            // the form waits for the user to press OK.
            string OperationStr = "";
            string StatusStr = "";
            string ResultStr = "";
            OperationTypeDescription.SetUpFailure(Opncode, ref OperationStr, ref StatusStr, ref ResultStr);
            this.frmStatus.SetOperationMessage(OperationStr);
            StatusStr = StatusMessageDescription.GetStatusMessages(this.FStatusCode);
            this.frmStatus.SetStatusMessage(StatusStr);
            this.frmStatus.SetResultMessage(ResultStr);
            this.frmStatus.FPict.Enabled = false;
            this.frmStatus.FButtonOK.Focus();
            this.frmStatus.FButtonOK.Enabled = true;
        }

        /// <summary>
        /// Status fail message for port busy.
        /// </summary>
        /// <param name="Opncode">Operation code as parameter</param>
        public void CommsBusyState(int Opncode)
        {
            // Shows a new status form with the port-busy message, which does not depend on
            // FStatusCode, and blocks until the user closes it.
            string OperationStr = "";
            string StatusStr = "";
            string ResultStr = "";
            this.frmStatus = new ConnectionStatusForm();
            OperationTypeDescription.SetUpFailure(Opncode, ref OperationStr, ref StatusStr, ref ResultStr);
            this.frmStatus.SetOperationMessage(OperationStr);
            StatusStr = StatusMessageDescription.GetStatusMessages((int)ConstantDeclaration.ErrorCodes.MessageComPortBusy);
            this.frmStatus.SetStatusMessage(StatusStr);
            this.frmStatus.SetResultMessage(ResultStr);
            this.frmStatus.FPict.Enabled = false;
            this.frmStatus.FButtonOK.Enabled = true;
            this.frmStatus.FButtonOK.Focus();
            this.frmStatus.ShowDialog();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the components container created by InitializeComponent, which owns the
            // tool tip, then lets the base class dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This function initializes all the temporary gui components on the page.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EventEnableFrame));
            this.toolTipEventEnable = new System.Windows.Forms.ToolTip(this.components);
            this.btnHelp = new Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.grpBoxNotes = new System.Windows.Forms.GroupBox();
            this.lblNotes = new System.Windows.Forms.Label();
            this.grpEvents = new	System.Windows.Forms.GroupBox();
            this.lvEvents = new System.Windows.Forms.ListView();
            this.colSrNo = new System.Windows.Forms.ColumnHeader();
            this.colParameterName = new System.Windows.Forms.ColumnHeader();
            this.colOccurenceLimit = new System.Windows.Forms.ColumnHeader();
            this.colRestorationLimit = new System.Windows.Forms.ColumnHeader();
            this.colOccurenceDelay = new System.Windows.Forms.ColumnHeader();
            this.colRestorationDelay = new System.Windows.Forms.ColumnHeader();
            this.colDigitalOutPut = new System.Windows.Forms.ColumnHeader();
            this.colEventLogging = new System.Windows.Forms.ColumnHeader();
            this.colLED1 = new System.Windows.Forms.ColumnHeader();
            this.colLED2 = new System.Windows.Forms.ColumnHeader();
            this.grpControls = new System.Windows.Forms.GroupBox();
            this.tableLayoutControls = new System.Windows.Forms.TableLayoutPanel();
            this.lblUnitOcc = new System.Windows.Forms.Label();
            this.lblDigIO = new System.Windows.Forms.Label();
            this.numRestorationLimit = new System.Windows.Forms.NumericUpDown();
            this.Condition = new System.Windows.Forms.Label();
            this.lblOccLimit = new System.Windows.Forms.Label();
            this.lblOccDelay = new System.Windows.Forms.Label();
            this.lblRestDelay = new System.Windows.Forms.Label();
            this.lblEvents = new System.Windows.Forms.Label();
            this.lblLED1 = new System.Windows.Forms.Label();
            this.lblLED2 = new System.Windows.Forms.Label();
            this.numOccurrenceLimit = new System.Windows.Forms.NumericUpDown();
            this.cmbCondition = new IxraRen.Components.GroupedComboBox();
            this.lblLimit = new System.Windows.Forms.Label();
            this.lblDelay = new System.Windows.Forms.Label();
            this.lblAlarm = new System.Windows.Forms.Label();
            this.cmbOccurrenceMinDelay = new System.Windows.Forms.ComboBox();
            this.cmbOccurrenceSecDelay = new System.Windows.Forms.ComboBox();
            this.cmbRestorationMinDelay = new System.Windows.Forms.ComboBox();
            this.cmbRestorationSecDelay = new System.Windows.Forms.ComboBox();
            this.chkEvent = new System.Windows.Forms.CheckBox();
            this.chkLED1 = new System.Windows.Forms.CheckBox();
            this.chkLed2 = new System.Windows.Forms.CheckBox();
            this.lblResLimit = new System.Windows.Forms.Label();
            this.lblLine = new System.Windows.Forms.Label();
            this.lblUnitRest = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.lvDigitalOutput = new System.Windows.Forms.ListView();
            this.colSelect = new System.Windows.Forms.ColumnHeader();
            this.colOutputName = new System.Windows.Forms.ColumnHeader();
            this.panel2 = new System.Windows.Forms.Panel();
            this.FdglblErrorMsg = new Evnevio.Components.Common.FadingLabel(this.components);
            this.bottomPanel.SuspendLayout();
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.grpBoxNotes.SuspendLayout();
            this.grpEvents.SuspendLayout();
            this.grpControls.SuspendLayout();
            this.tableLayoutControls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numRestorationLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numOccurrenceLimit)).BeginInit();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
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
            // contentPanel
            // 
            
            this.contentPanel.Controls.Add(this.tableLayoutPanel1);
            // 
            // toolTipEventEnable
            // 
            this.toolTipEventEnable.IsBalloon = true;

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
            this.toolTipEventEnable.SetToolTip(this.btnHelp, resources.GetString("btnHelp.ToolTip"));
            this.btnHelp.UseVisualStyleBackColor = false;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);

            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.grpBoxNotes);
            this.panel1.Controls.Add(this.grpEvents);
            this.panel1.Controls.Add(this.grpControls);
            this.panel1.Controls.Add(this.panel2);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // grpBoxNotes
            // 
            this.grpBoxNotes.Controls.Add(this.lblNotes);
            resources.ApplyResources(this.grpBoxNotes, "grpBoxNotes");
            this.grpBoxNotes.Name = "grpBoxNotes";
            this.grpBoxNotes.TabStop = false;
            // 
            // lblNotes
            // 
            resources.ApplyResources(this.lblNotes, "lblNotes");
            this.lblNotes.ForeColor = System.Drawing.Color.Black;
            this.lblNotes.Name = "lblNotes";
            // 
            // grpEvents
            // 
            this.grpEvents.Controls.Add(this.lvEvents);
            resources.ApplyResources(this.grpEvents, "grpEvents");
            this.grpEvents.Name = "grpEvents";
            this.grpEvents.TabStop = false;
            // 
            // lvEvents
            // 
            this.lvEvents.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colSrNo,
            this.colParameterName,
            this.colOccurenceLimit,
            this.colRestorationLimit,
            this.colOccurenceDelay,
            this.colRestorationDelay,
            this.colDigitalOutPut,
            this.colEventLogging,
            this.colLED1,
            this.colLED2});
            resources.ApplyResources(this.lvEvents, "lvEvents");
            this.lvEvents.FullRowSelect = true;
            this.lvEvents.GridLines = true;
            this.lvEvents.HideSelection = false;
            this.lvEvents.Name = "lvEvents";
            this.lvEvents.UseCompatibleStateImageBehavior = false;
            this.lvEvents.View = System.Windows.Forms.View.Details;
            this.lvEvents.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lvEvents_ItemSelectionChanged);
            this.lvEvents.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lvEvents_MouseDown);
            // 
            // colSrNo
            // 
            resources.ApplyResources(this.colSrNo, "colSrNo");
            // 
            // colParameterName
            // 
            resources.ApplyResources(this.colParameterName, "colParameterName");
            // 
            // colOccurenceLimit
            // 
            resources.ApplyResources(this.colOccurenceLimit, "colOccurenceLimit");
            // 
            // colRestorationLimit
            // 
            resources.ApplyResources(this.colRestorationLimit, "colRestorationLimit");
            // 
            // colOccurenceDelay
            // 
            resources.ApplyResources(this.colOccurenceDelay, "colOccurenceDelay");
            // 
            // colRestorationDelay
            // 
            resources.ApplyResources(this.colRestorationDelay, "colRestorationDelay");
            // 
            // colDigitalOutPut
            // 
            resources.ApplyResources(this.colDigitalOutPut, "colDigitalOutPut");
            // 
            // colEventLogging
            // 
            resources.ApplyResources(this.colEventLogging, "colEventLogging");
            // 
            // colLED1
            // 
            resources.ApplyResources(this.colLED1, "colLED1");
            // 
            // colLED2
            // 
            resources.ApplyResources(this.colLED2, "colLED2");
           // 
            // grpControls
            // 
            this.grpControls.Controls.Add(this.tableLayoutControls);
            resources.ApplyResources(this.grpControls, "grpControls");
            this.grpControls.Name = "grpControls";
            this.grpControls.TabStop = false;
            // 
            // tableLayoutControls
            // 
            resources.ApplyResources(this.tableLayoutControls, "tableLayoutControls");
            this.tableLayoutControls.Controls.Add(this.lblUnitOcc, 2, 4);
            this.tableLayoutControls.Controls.Add(this.lblDigIO, 9, 1);
            this.tableLayoutControls.Controls.Add(this.numRestorationLimit, 3, 4);
            this.tableLayoutControls.Controls.Add(this.Condition, 0, 1);
            this.tableLayoutControls.Controls.Add(this.lblOccLimit, 1, 1);
            this.tableLayoutControls.Controls.Add(this.lblOccDelay, 5, 1);
            this.tableLayoutControls.Controls.Add(this.lblRestDelay, 7, 1);
            this.tableLayoutControls.Controls.Add(this.lblEvents, 10, 1);
            this.tableLayoutControls.Controls.Add(this.lblLED1, 11, 1);
            this.tableLayoutControls.Controls.Add(this.lblLED2, 12, 1);
            this.tableLayoutControls.Controls.Add(this.numOccurrenceLimit, 1, 4);
            this.tableLayoutControls.Controls.Add(this.cmbCondition, 0, 4);
            this.tableLayoutControls.Controls.Add(this.lblLimit, 1, 0);
            this.tableLayoutControls.Controls.Add(this.lblDelay, 5, 0);
            this.tableLayoutControls.Controls.Add(this.lblAlarm, 11, 0);
            this.tableLayoutControls.Controls.Add(this.cmbOccurrenceMinDelay, 5, 4);
            this.tableLayoutControls.Controls.Add(this.cmbOccurrenceSecDelay, 6, 4);
            this.tableLayoutControls.Controls.Add(this.cmbRestorationMinDelay, 7, 4);
            this.tableLayoutControls.Controls.Add(this.cmbRestorationSecDelay, 8, 4);
            this.tableLayoutControls.Controls.Add(this.chkEvent, 10, 4);
            this.tableLayoutControls.Controls.Add(this.chkLED1, 11, 4);
            this.tableLayoutControls.Controls.Add(this.chkLed2, 12, 4);
            this.tableLayoutControls.Controls.Add(this.lblResLimit, 3, 1);
            this.tableLayoutControls.Controls.Add(this.lblLine, 0, 2);
            this.tableLayoutControls.Controls.Add(this.lblUnitRest, 4, 4);
            this.tableLayoutControls.Controls.Add(this.panel3, 0, 6);
            this.tableLayoutControls.Controls.Add(this.lvDigitalOutput, 9, 4);
            this.tableLayoutControls.Name = "tableLayoutControls";
            // 
            // lblUnitOcc
            // 
            resources.ApplyResources(this.lblUnitOcc, "lblUnitOcc");
            this.lblUnitOcc.Name = "lblUnitOcc";
            // 
            // lblDigIO
            // 
            resources.ApplyResources(this.lblDigIO, "lblDigIO");
            this.lblDigIO.Name = "lblDigIO";
            // 
            // numRestorationLimit
            // 
            this.numRestorationLimit.DecimalPlaces = 3;
            this.numRestorationLimit.InterceptArrowKeys = false;
            resources.ApplyResources(this.numRestorationLimit, "numRestorationLimit");
            this.numRestorationLimit.Name = "numRestorationLimit";
            this.numRestorationLimit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numOccurrenceLimit_KeyPress);
            // 
            // Condition
            // 
            resources.ApplyResources(this.Condition, "Condition");
            this.Condition.Name = "Condition";
            // 
            // lblOccLimit
            // 
            resources.ApplyResources(this.lblOccLimit, "lblOccLimit");
            this.tableLayoutControls.SetColumnSpan(this.lblOccLimit, 2);
            this.lblOccLimit.Name = "lblOccLimit";
            // 
            // lblOccDelay
            // 
            resources.ApplyResources(this.lblOccDelay, "lblOccDelay");
            this.tableLayoutControls.SetColumnSpan(this.lblOccDelay, 2);
            this.lblOccDelay.Name = "lblOccDelay";
            // 
            // lblRestDelay
            // 
            resources.ApplyResources(this.lblRestDelay, "lblRestDelay");
            this.tableLayoutControls.SetColumnSpan(this.lblRestDelay, 2);
            this.lblRestDelay.Name = "lblRestDelay";
            // 
            // lblEvents
            // 
            resources.ApplyResources(this.lblEvents, "lblEvents");
            this.lblEvents.Name = "lblEvents";
            // 
            // lblLED1
            // 
            resources.ApplyResources(this.lblLED1, "lblLED1");
            this.lblLED1.Name = "lblLED1";
            // 
            // lblLED2
            // 
            resources.ApplyResources(this.lblLED2, "lblLED2");
            this.lblLED2.Name = "lblLED2";


            // 
            // numOccurrenceLimit
            // 
            this.numOccurrenceLimit.DecimalPlaces = 3;
            this.numOccurrenceLimit.InterceptArrowKeys = false;
            resources.ApplyResources(this.numOccurrenceLimit, "numOccurrenceLimit");
            this.numOccurrenceLimit.Name = "numOccurrenceLimit";
            // 
            // cmbCondition
            // 
            
            this.cmbCondition.DataSource = null;
            this.cmbCondition.DropDownHeight = 430;
            this.cmbCondition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCondition.FormattingEnabled = true;
            resources.ApplyResources(this.cmbCondition, "cmbCondition");
            this.cmbCondition.Name = "cmbCondition";
            this.cmbCondition.TabStop = false;
            this.cmbCondition.SelectedIndexChanged += new System.EventHandler(this.cmbCondition_SelectedIndexChanged);
            this.cmbCondition.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cmbCondition_MouseClick);
            // 
            // lblLimit
            // 
            resources.ApplyResources(this.lblLimit, "lblLimit");
            this.tableLayoutControls.SetColumnSpan(this.lblLimit, 4);
            this.lblLimit.Name = "lblLimit";
            // 
            // lblDelay
            // 
            resources.ApplyResources(this.lblDelay, "lblDelay");
            this.tableLayoutControls.SetColumnSpan(this.lblDelay, 4);
            this.lblDelay.Name = "lblDelay";
            // 
            // lblAlarm
            // 
            resources.ApplyResources(this.lblAlarm, "lblAlarm");
            this.tableLayoutControls.SetColumnSpan(this.lblAlarm, 2);
            this.lblAlarm.Name = "lblAlarm";
            // 
            // cmbOccurrenceMinDelay
            // 
            this.cmbOccurrenceMinDelay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOccurrenceMinDelay.FormattingEnabled = true;
            resources.ApplyResources(this.cmbOccurrenceMinDelay, "cmbOccurrenceMinDelay");
            this.cmbOccurrenceMinDelay.Name = "cmbOccurrenceMinDelay";
            // 
            // cmbOccurrenceSecDelay
            // 
            this.cmbOccurrenceSecDelay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOccurrenceSecDelay.FormattingEnabled = true;
            resources.ApplyResources(this.cmbOccurrenceSecDelay, "cmbOccurrenceSecDelay");
            this.cmbOccurrenceSecDelay.Name = "cmbOccurrenceSecDelay";
            // 
            // cmbRestorationMinDelay
            // 
            this.cmbRestorationMinDelay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRestorationMinDelay.FormattingEnabled = true;
            resources.ApplyResources(this.cmbRestorationMinDelay, "cmbRestorationMinDelay");
            this.cmbRestorationMinDelay.Name = "cmbRestorationMinDelay";
            // 
            // cmbRestorationSecDelay
            // 
            this.cmbRestorationSecDelay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRestorationSecDelay.FormattingEnabled = true;
            resources.ApplyResources(this.cmbRestorationSecDelay, "cmbRestorationSecDelay");
            this.cmbRestorationSecDelay.Name = "cmbRestorationSecDelay";
            // 
            // chkEvent
            // 
            resources.ApplyResources(this.chkEvent, "chkEvent");
            this.chkEvent.Name = "chkEvent";
            this.chkEvent.UseVisualStyleBackColor = true;
            // 
            // chkLED1
            // 
            resources.ApplyResources(this.chkLED1, "chkLED1");
            this.chkLED1.Name = "chkLED1";
            this.chkLED1.UseVisualStyleBackColor = true;
            // 
            // chkLed2
            // 
            resources.ApplyResources(this.chkLed2, "chkLed2");
            this.chkLed2.Name = "chkLed2";
            this.chkLed2.UseVisualStyleBackColor = true;
            // 
            // lblResLimit
            // 
            resources.ApplyResources(this.lblResLimit, "lblResLimit");
            this.tableLayoutControls.SetColumnSpan(this.lblResLimit, 2);
            this.lblResLimit.Name = "lblResLimit";
            // 
            // lblLine
            // 
            this.lblLine.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tableLayoutControls.SetColumnSpan(this.lblLine, 14);
            resources.ApplyResources(this.lblLine, "lblLine");
            this.lblLine.Name = "lblLine";
            // 
            // lblUnitRest
            // 
            resources.ApplyResources(this.lblUnitRest, "lblUnitRest");
            this.lblUnitRest.Name = "lblUnitRest";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.btnAdd);
            this.panel3.Controls.Add(this.btnDelete);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // lvDigitalOutput
            // 
            this.lvDigitalOutput.CheckBoxes = true;
            this.lvDigitalOutput.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colSelect,
            this.colOutputName});
            resources.ApplyResources(this.lvDigitalOutput, "lvDigitalOutput");
            this.lvDigitalOutput.FullRowSelect = true;
            this.lvDigitalOutput.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvDigitalOutput.MultiSelect = false;
            this.lvDigitalOutput.Name = "lvDigitalOutput";
            this.tableLayoutControls.SetRowSpan(this.lvDigitalOutput, 3);
            this.lvDigitalOutput.UseCompatibleStateImageBehavior = false;
            this.lvDigitalOutput.View = System.Windows.Forms.View.Details;
            // 
            // colSelect
            // 
            resources.ApplyResources(this.colSelect, "colSelect");
            // 
            // colOutputName
            // 
            resources.ApplyResources(this.colOutputName, "colOutputName");
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.btnHelp);
            this.panel2.Controls.Add(this.FdglblErrorMsg);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            this.panel2.MouseHover += new System.EventHandler(this.panel2_MouseHover);
            // 
            // FdglblErrorMsg
            // 
            resources.ApplyResources(this.FdglblErrorMsg, "FdglblErrorMsg");
            this.FdglblErrorMsg.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.FdglblErrorMsg.ChangeRate = 5;
            this.FdglblErrorMsg.FadingEnabled = false;
            this.FdglblErrorMsg.HeightAutoResize = false;
            this.FdglblErrorMsg.Interval = 16;
            this.FdglblErrorMsg.Name = "FdglblErrorMsg";
            this.FdglblErrorMsg.MouseHover += new System.EventHandler(this.panel2_MouseHover);
            // 
            // EventEnableFrame
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "EventEnableFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = ((System.Drawing.Image)(resources.GetObject("$this.PlugInImage")));
            this.Load += new System.EventHandler(this.EventEnableFrame_Load);
            this.VisibleChanged += new System.EventHandler(this.EventEnableFrame_VisibleChanged);
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.grpBoxNotes.ResumeLayout(false);
            this.grpBoxNotes.PerformLayout();
            this.grpEvents.ResumeLayout(false);
            this.grpControls.ResumeLayout(false);
            this.tableLayoutControls.ResumeLayout(false);
            this.tableLayoutControls.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numRestorationLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numOccurrenceLimit)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

    }
}
