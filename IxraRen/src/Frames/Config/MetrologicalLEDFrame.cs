/*
 * Windows Forms frame that shows and edits the metrological LED section of the meter configuration
 * held by the panel meter's controller, and reads that section from the meter or writes it back.
 * On load it sets labels and shows or hides groups from the section's option flags. It then fills
 * the LED and meter-constant lists and selects the values already stored in the model. For DLMS
 * meter type 4 (the Pro Q path) it also shows a pulse-constant group whose nominal power, pulse
 * frequency, pulse length and allowed range are recomputed whenever the constant type, unit or
 * value changes. Read and apply run the controller call on a thread-pool delegate while a modal
 * status dialog blocks the UI thread, and the completion callback marshals success or failure onto
 * that dialog with Invoke. Event handlers write straight back into the shared configuration
 * object, and the flags FirstTimeLoad, FirstTimeReadConfiguration and FStatusCode decide which
 * path later calls take.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using JalnoDor;
using IxraRen.Forms;
using Spark.Extensions;
using VelriNex.ConfigurationData;
using ZalviLin;

namespace IxraRen.Frames.Config
{
    /// <summary>
    /// Some members are not declared in this class, so they come from BaseConfigFrame: the controls
    /// applyBtn, readBtn, redInfoLbl, blackInfoLbl, bottomPanel, noConnectionPnl and contentPanel,
    /// and the calls UpdateProgressStatusPlugIn, UpdateMeterStatusDetailPlugIn and
    /// ShowHelpUsingContextIDPlugIn.
    /// </summary>
    public class MetrologicalLEDFrame : BaseConfigFrame
    {
        /// <summary>
        /// Panel meter taken from the owning frame. Every read and write of configuration data goes
        /// through its FObjController, so this frame keeps no separate copy of the values it edits.
        /// </summary>
        private PanelMeter _panelMeter;
        /// <summary>
        /// Matches the controller's SetConfigurationData so the apply can run on a thread-pool
        /// thread through BeginInvoke and finish in SetConfigurationCallBack.
        /// </summary>
        private delegate int ConfigurationDelegate(int ASectionNo);
        private PanelMeterFrame _panelMeterFrame;
        /// <summary>
        /// Maps flashing-rate codes to numeric rates, filled by SetUpFlashingRateValues from the
        /// controller. CmbxFlashingRate shows the values as strings, and the commit handler maps
        /// the chosen string back to its key through this map.
        /// </summary>
        private Dictionary<int, double> dicMeterConst;
        /// <summary>
        /// False while MetrologicalLEDFrame_Load runs and true once it ends, so
        /// MetrologicalLEDFrame_VisibleChanged calls ResetMeterConstant only after loading has
        /// finished.
        /// </summary>
        bool FirstTimeLoad = false;
        /// <summary>
        /// Parameterless delegate used to run SetUpValues and SetUpFlashingRateValues on the UI
        /// thread from the read callback, which runs on a worker thread.
        /// </summary>
        private delegate void UpdateHandler();
        /// <summary>
        /// Status dialog shared by the read and apply flows. SetUpProgress and CommsBusyState
        /// replace it with a new instance, while SetSuccessStatus and SetFailureStatus update
        /// whichever instance is current.
        /// </summary>
        private ConnectionStatusForm frmStatus;
        /// <summary>
        /// Holds the apply delegate between BeginInvoke in applyBtn_Click_1 and EndInvoke in
        /// SetConfigurationCallBack; it must not be replaced while a write is running.
        /// </summary>
        private ConfigurationDelegate _SetConfigurationDelegate;
        /// <summary>
        /// Holds the read delegate between BeginInvoke in readBtn_Click_1 and EndInvoke in
        /// ReadConfigurationCallBack, so EndInvoke is called on the same instance that started the
        /// read.
        /// </summary>
        private delegateGetConfig _GetDel;
        /// <summary>
        /// Stays true until the first successful read. In load mode RefreshFlashingRateValues uses
        /// it to choose between ResetMeterConstant (before a read) and reloading the rate list
        /// (after one).
        /// </summary>
        private bool FirstTimeReadConfiguration = true;
        /// <summary>
        /// Last status code from a read, an apply or a local check. SetFailureStatus turns it into
        /// the dialog's status text, so it must be set before that method runs.
        /// </summary>
        private int FStatusCode = -1;
        /// <summary>
        /// Reassigned before each Invoke to whichever status setter should run next on the UI
        /// thread: SetUpProgress, SetSuccessStatus or SetFailureStatus.
        /// </summary>
        private UpdateProgressForm UpdateProgressFormDelegate;
        private delegate void UpdateProgressForm(int OpnCode);
        /// <summary>
        /// en-GB culture, created at the end of load and passed to Convert.ToSingle when the pulse
        /// constant is parsed and frequencies are computed.
        /// </summary>
        private CultureInfo en_Culture;
        /// <summary>
        /// Matches the controller's GetConfigurationData, which takes the array of section numbers
        /// to read and returns a status code where 0 means success.
        /// </summary>
        private delegate int delegateGetConfig(int[] ASectionArray);
        /// <summary>
        /// Created in SetUpGUI. Every resources.GetString call in the Pro Q handlers depends on
        /// SetUpGUI having run first.
        /// </summary>
        private ResourceManager resources;
        /// <summary>
        /// Container for designer components such as the tooltip; it is disposed in Dispose.
        /// </summary>
        private IContainer components;
        private ToolTip toolTipMetrologicalLED;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private Panel pnlMetLEDData;
        private GroupBox grpbxNotes;
        private Label lblNoteProQ;
        private GroupBox grpbxFlashingRtProQ;
        private Label lblRangeFlashProQ;
        private TextBox txtPulseLengthFlash;
        private Label lblPulseLength;
        private TextBox txtPulseFreqncyProQ;
        private Label lblNominalPulseFreqncy;
        private ComboBox cmbUnitProQ;
        private Label lblUnit;
        private TextBox txtMeterConstValue;
        private Label lblMeterConstValue;
        private ComboBox cmbMeterConstantTypeProQ;
        private Label lblMeterconstTypeProQ;
        private GroupBox GrpBxFlashRate;
        private Panel pnlFlashingRate;
        private Label lblFlashingRt;
        private ComboBox CmbxFlashingRate;
        private Label lblInfo;
        private Label lblMeterConstUnit;
        private Panel pnlMeterConstant;
        private ComboBox CmbxMeterConstType;
        private Label lblMeterConstant;
        private GroupBox GrpBxLED2;
        private Label lblLED2Info;
        private ComboBox CmbxLED2;
        private Label lblLED2;
        private GroupBox GrpBxLED1;
        private Label lblLED1Info;
        private ComboBox CmbxLED1;
        private Label lblLED1;
        private Panel pnlMetLEDCaption;
        private Button btnHelp;
        private Label lblMetLED;

        /// <summary>
        /// Constructor
        /// </summary>
        public MetrologicalLEDFrame(PanelMeterFrame panelMeterFrame)
        {
            // The panel meter is read before InitializeComponent, so it is already set when the
            // designer code wires up events.
            _panelMeter = panelMeterFrame.PanelMeter;
            _panelMeterFrame = panelMeterFrame;
            InitializeComponent();
            // An alpha of 0 makes the help button's flat border fully transparent whatever its
            // colour channels are.
            btnHelp.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);
        }

        /// <summary>
        /// tooltips,resource file assignment for the MLED Frame
        /// </summary>
        public void SetUpGUI()
        {
            // Must run before any Pro Q handler fires, because those handlers read label and range
            // text through this manager.
            resources = new ResourceManager(this.GetType());

            // Creates a dialog up front so that apply's early failure paths, which call
            // SetFailureStatus and then ShowDialog without creating a form, always have an
            // instance to fill.
            frmStatus = new ConnectionStatusForm();

            redInfoLbl.Text = "";
            blackInfoLbl.Text = "";

            // Meter type 4 takes the Pro Q variants of the LED1 and LED2 captions; every other
            // type takes the plain ones.
            lblLED1.Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == 4 ? resources.GetString("RS_MetrologicalLED1ProQ") : resources.GetString("RS_MetrologicalLED1");
            lblLED2.Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == 4 ? resources.GetString("RS_MetrologicalLED2ProQ") : resources.GetString("RS_MetrologicalLED2");
            lblFlashingRt.Text = resources.GetString("RS_FlashingRate");
            lblLED1Info.Text = resources.GetString("RS_LED1_INFO");
            lblLED2Info.Text = resources.GetString("RS_LED2_INFO");

            // The Pro Q path hides the LED info labels and fills the constant-type and unit combos
            // with their handlers detached. Other meters only get the meter-constant info text.
            if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == 4) //Pro Q Functionality
            {
                lblLED1Info.Visible = false;
                lblLED2Info.Visible = false;
                BindMeterConstantType();
                BindPulseConstantUnitProQ();
            }
            else
            {
                lblInfo.Text = resources.GetString("RS_MeterConstInfo1");
            }
            // Both buttons are enabled first and then turned off again in offline mode, so offline
            // always ends with read and apply disabled.
            applyBtn.Enabled = true;
            readBtn.Enabled = true;
            //after offline read false already so no need to it refer FB 34028
            if (_panelMeter.FObjController.IsOfflineMode == true)
            {
                applyBtn.Enabled = false;
                readBtn.Enabled = false;
            }

            // Set Text of MeterConstant label
            lblMeterConstant.Text = ResourceFile.Rx_MetrologicalLED.LBL_PULSECONSTANT;
        }

        /// <summary>
        /// This function shows or hides the metrological led display inputs
        /// </summary>
        private void EnableDisableControls()
        {
            // Each group's visibility mirrors a support flag in the section options. SetUpData and
            // SetUpValues later test these Visible values to decide which combos to fill and
            // select, so this method must run before them.
            GrpBxLED1.Visible = _panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.FObjOptions.FLED1Support;
            GrpBxLED2.Visible = _panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.FObjOptions.FLED2Support;
            GrpBxFlashRate.Visible = _panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.FObjOptions.FFlashingRateSupport;
            pnlMeterConstant.Visible = _panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.FObjOptions.FMeteringConstantSupport;

            //Event:FlahsingRate Frame issue
            if (pnlMeterConstant.Visible)
            {
                // The flashing-rate caption is taken from the strongly typed resource class only
                // when the meter-constant panel is shown; otherwise the text set in SetUpGUI
                // stays.
                lblFlashingRt.Text = ResourceFile.Rx_MetrologicalLED.RS_FlashingRate;
            }

        }
        
        /// <summary>
        /// This function is called when the MLED Frame is loaded
        /// Sets up the User Interface and Data
        /// </summary>
        private void MetrologicalLEDFrame_Load(object sender, System.EventArgs e)
        {
            // Cleared first so that a VisibleChanged raised while the frame is still setting up
            // does not call ResetMeterConstant.
            FirstTimeLoad = false;
            SetUpGUI();
            // Pro Q meters lock or unlock the constant-type combo from the scaling ratios. Every
            // other meter hides the Pro Q pulse group and notes group.
            if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == 4)
            {
                this.PrimaryEqualsSecondary();
            }
            else //Q3 Functionality
            {
                grpbxFlashingRtProQ.Visible = false;
                grpbxNotes.Visible = false;
            }
            // Order matters: EnableDisableControls sets the group visibility that SetUpData reads
            // to decide which lists to fill.
            EnableDisableControls();
            SetUpData();
            // Marks the section as visited in the shared model every time the frame loads.
            _panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.FObjSectionInfo.FIsVisited = true;
            FirstTimeLoad = true;
            // Set last. During load, SetUpValues detaches the Pro Q combo handlers that parse with
            // this culture, so they do not run before it exists.
            en_Culture = CultureInfo.CreateSpecificCulture("en-GB");
        }

        /** function to do Primary = secondary and forward commands for Pro Q.
         *  returns 1 to eanble controls / 0 to disable the controls
         **/
        public int PrimaryEqualsSecondary()
        {
            // Starts at 0 (type locked at index 0); it becomes 1 when the scaling ratios let the
            // user choose the constant type.
            int flag = 0;
            // Uses the values read from the meter when both read voltages are non-zero, and
            // otherwise falls back to the commissioning values entered locally.
            if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.VoltagePrimaryProq != 0 && _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.VoltageSecondaryProq != 0)
            {
                // Primary equal to secondary for both voltage and current (for example 230/230 V
                // and 5/5 A) forces index 0 and disables the combo. A ratio such as 11000/110 V
                // enables it and returns 1.
                if ((_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.VoltagePrimaryProq == _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.VoltageSecondaryProq) && (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.CurrentPrimaryProq == _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.CurrentSecondaryProq))
                {
                    cmbMeterConstantTypeProQ.SelectedIndex = 0;
                    cmbMeterConstantTypeProQ.Enabled = false;
                }
                else
                {
                    cmbMeterConstantTypeProQ.Enabled = true;
                    flag = 1;
                }
                // For the "LV (3P4W)" wire type only the current ratio counts, and it overrides
                // the voltage result. For example, unequal voltages with 100/100 A currents still
                // lock the combo and return 0.
                if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.MeterWireType.ToString() == "LV (3P4W)")
                {
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.CurrentPrimaryProq == _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.CurrentSecondaryProq)
                    {
                        cmbMeterConstantTypeProQ.SelectedIndex = 0;
                        cmbMeterConstantTypeProQ.Enabled = false;
                        flag = 0;
                    }
                    else
                    {
                        cmbMeterConstantTypeProQ.Enabled = true;
                        flag = 1;
                    }
                }
            }
            else
            {
                // Same rules as above, applied to the commissioning values when the read voltages
                // are zero.
                if ((_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltagePrimaryProq == _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltageSecondaryProq) && (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentPrimaryProq == _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentSecondaryProq))
                {
                    cmbMeterConstantTypeProQ.SelectedIndex = 0;
                    cmbMeterConstantTypeProQ.Enabled = false;
                }
                else
                {
                    cmbMeterConstantTypeProQ.Enabled = true;
                    flag = 1;
                }
                if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.MeterWireType.ToString() == "LV (3P4W)")
                {
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentPrimaryProq == _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentSecondaryProq)
                    {
                        cmbMeterConstantTypeProQ.SelectedIndex = 0;
                        cmbMeterConstantTypeProQ.Enabled = false;
                        flag = 0;
                    }
                    else
                    {
                        cmbMeterConstantTypeProQ.Enabled = true;
                        flag = 1;
                    }
                }
            }
            // GetCommisioningdataforFlashing uses this result, together with the stored constant
            // type and wire type, to pick its nominal-power formula.
            return flag;
        }

        /// <summary>
        /// binds the controls with the data
        /// </summary>
        public void SetUpData()
        {
            // Marks the section as configured before any control is filled.
            _panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.FObjSectionInfo.FIsConfigured = true;

            // Both LED lists are cleared when either group is shown, so a hidden group's combo
            // ends up empty.
            if (GrpBxLED1.Visible || GrpBxLED2.Visible)
            {
                CmbxLED1.Items.Clear();
                CmbxLED2.Items.Clear();
                // The loop bound comes from the LED1 list but also indexes the LED2 list. Whenever
                // GrpBxLED2 is shown, the LED2 list must have at least as many entries as LED1.
                for (int i = 0; i < _panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.FObjLED1.Count; i++)
                {
                    if (GrpBxLED1.Visible)
                        CmbxLED1.Items.Add(_panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.FObjLED1[i].FParameterName);
                    if (GrpBxLED2.Visible)
                        CmbxLED2.Items.Add(_panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.FObjLED2[i].FParameterName);
                }
            }

            if (pnlMeterConstant.Visible)
            {
                // Bound through DataSource, so the combo items are the list's own objects. This is
                // what lets SetUpValues find an entry with Items.IndexOf and lets SelectedValue
                // return FParameterCode.
                CmbxMeterConstType.DataSource = _panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.FObjListMeterConst;
                CmbxMeterConstType.DisplayMember = "FParameterName";
                CmbxMeterConstType.ValueMember = "FParameterCode";
            }
            // After the lists are filled, the stored selections are applied to them.
            SetUpValues();
        }

        /// <summary>
        /// This function sets up commands for Q3 and Pro Q functions
        /// </summary>
        private void SetUpValues()
        {
            // Stored indexes are applied directly, so they must be valid positions in the lists
            // filled by SetUpData.
            if (GrpBxLED1.Visible)
                CmbxLED1.SelectedIndex = _panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.FSelectedIndexLED1;
            if (GrpBxLED2.Visible)
                CmbxLED2.SelectedIndex = _panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.FSelectedIndexLED2;
            if (pnlMeterConstant.Visible)
            {
                // Finds the entry whose code equals the stored FSelectedMeterConstant. Because the
                // combo is bound to the same list, IndexOf returns its position; an unknown code
                // falls back to the first entry.
                var valueToSet = _panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.FObjListMeterConst
                                .Where(row => row.FParameterCode == _panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.FSelectedMeterConstant)
                                .AsEnumerable().FirstOrDefault();
                if (valueToSet != null)
                    CmbxMeterConstType.SelectedIndex = CmbxMeterConstType.Items.IndexOf(valueToSet);
                else
                    CmbxMeterConstType.SelectedIndex = 0;
            }
            // The flashing-rate list depends on the meter-constant selection made just above, so
            // it is refreshed only after that selection.
            RefreshFlashingRateValues();

            //added for Pro Q
            if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == 4)
            {
                // Handlers are detached so these programmatic selections do not run UnitCalculate
                // or GetCommisioningdataforFlashing halfway through setup. They are reattached at
                // the end of this block.
                cmbMeterConstantTypeProQ.SelectedIndexChanged -= new EventHandler(cmbMeterConstantTypeProQ_SelectedIndexChanged);
                cmbUnitProQ.SelectedIndexChanged -= new EventHandler(cmbUnitProQ_SelectedIndexChanged);
                // A stored type of 0 selects index 0 and disables the unit combo; any other value
                // selects index 1 and enables it.
                if (_panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.MeterConstantTypeProQ == 0)
                {
                    cmbMeterConstantTypeProQ.SelectedIndex = 0;
                    cmbUnitProQ.Enabled = false;
                }
                else
                {
                    cmbMeterConstantTypeProQ.SelectedIndex = 1;
                    cmbUnitProQ.Enabled = true;
                }
                // Unit codes 0, 1 and 2 select the same combo index. Any other code leaves the
                // current unit selection unchanged.
                if (_panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.FPulseUnitFlashProQ == 0)
                {
                    cmbUnitProQ.SelectedIndex = 0;
                }
                else if (_panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.FPulseUnitFlashProQ == 1)
                {
                    cmbUnitProQ.SelectedIndex = 1;
                }
                else if (_panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.FPulseUnitFlashProQ == 2)
                {
                    cmbUnitProQ.SelectedIndex = 2;
                }
                // The text box handler is not detached, so setting the text runs
                // txtMeterConstValue_TextChanged. That handler range-checks the value and, when it
                // is in range, recomputes the frequency.
                txtMeterConstValue.Text = _panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.PulseconstantFlashProQ.ToString();
                cmbMeterConstantTypeProQ.SelectedIndexChanged += new EventHandler(cmbMeterConstantTypeProQ_SelectedIndexChanged);
                cmbUnitProQ.SelectedIndexChanged += new EventHandler(cmbUnitProQ_SelectedIndexChanged);
            }
        }

        /// <summary>
        /// For some meter we need to load flashing rate from metering constant value.
        /// </summary>
        private void SetUpFlashingRateValues()
        {
            // Any exception is logged, including a stored FFlashingRate that is not a key in the
            // controller's map. The combo is then left as far as it got.
            try
            {
               if (pnlMeterConstant.Visible)
                {
                    // SelectedValue is the entry's FParameterCode, because ValueMember was set
                    // when the list was bound.
                    switch (Convert.ToInt32(CmbxMeterConstType.SelectedValue.ToString()))
                    {
                        // Primary rate: the list holds one fixed entry and is locked. The code
                        // also writes a fixed rate code of 48 and the unit text "impulse/K" into
                        // the model and the unit label.
                        case (int)REnumMetrologicalLED.ENUM_PRIMARYRATE:

                            CmbxFlashingRate.Items.Clear();
                            CmbxFlashingRate.Items.Add(ResourceFile.Rx_MetrologicalLED.RS_SECONDARYRATEDEFAULT);
                            CmbxFlashingRate.SelectedIndex = 0;
                            CmbxFlashingRate.Enabled = false;
                            _panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.FFlashingRate = 48;
                            _panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.FMeterConstUnit = "impulse/K";
                            lblMeterConstUnit.Text = _panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.FMeterConstUnit;
                            lblMeterConstUnit.Visible = true;
                            return;

                        // Invalid rate: the list shows only the default entry and the unit label
                        // is hidden. The model's rate is not changed here.
                        case (int)REnumMetrologicalLED.ENUM_INVALIDRATE:
                            CmbxFlashingRate.Items.Clear();
                            CmbxFlashingRate.Items.Add(ResourceFile.Rx_MetrologicalLED.RS_FLSHINGRATEDEFAULT);
                            CmbxFlashingRate.SelectedIndex = 0;
                            CmbxFlashingRate.Enabled = false;
                            lblMeterConstUnit.Visible = false;
                            return;
                    }
                }
                // Reached for any other meter-constant code, or when the meter-constant panel is
                // hidden; the full rate map comes from the controller.
                dicMeterConst = _panelMeter.FObjController.GetMeterConstantValues();

                CmbxFlashingRate.Items.Clear();

                foreach (KeyValuePair<int, double> kvp in dicMeterConst)
                {
                    // Values are added in the map's order as default ToString text. The selection
                    // below and the commit handler compare against the same ToString output, so
                    // both sides must format alike.
                    CmbxFlashingRate.Items.Add(kvp.Value.ToString());
                }

                double flashingvalue = 0;
                // The indexer throws KeyNotFoundException when the stored rate code is not in the
                // map, which sends control to the catch block.
                flashingvalue = dicMeterConst[_panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.FFlashingRate];

                // Example: with the map {1: 1000, 2: 10000} and a stored rate code of 2, the text
                // "10000" is found at index 1. A value that is not listed gives index -1.
                CmbxFlashingRate.SelectedIndex = CmbxFlashingRate.Items.IndexOf(flashingvalue.ToString());
                // The unit text is updated only when a match was found, but the label is made
                // visible either way.
                if (CmbxFlashingRate.SelectedIndex >= 0)
                    lblMeterConstUnit.Text = _panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.FMeterConstUnit;

                lblMeterConstUnit.Visible = true;
                // The combo is locked only when the default placeholder text is among the items.
                CmbxFlashingRate.Enabled = (CmbxFlashingRate.Items.Contains(ResourceFile.Rx_MetrologicalLED.RS_FLSHINGRATEDEFAULT)) ? false : true;
            }
            catch (Exception ex)
            {
                Logger.Log("MetrologicalLEDFrame", "SetUpFlashingRateValues:" + ex.ToString());
            }
        }
        /// <summary>
        /// Shared by both LED combos through SelectionChangeCommitted, so it runs only on user
        /// choices and not on the selections made in SetUpValues. The designer Tag ("1" or "2")
        /// decides which model index receives the choice; any other tag is ignored.
        /// </summary>
        private void CmbxLED1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            switch (Convert.ToInt32((sender as ComboBox).Tag.ToString()))
            {
                case 1:
                    _panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.FSelectedIndexLED1 = CmbxLED1.SelectedIndex;
                    break;
                case 2:
                   _panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.FSelectedIndexLED2 = CmbxLED2.SelectedIndex;
                    break;
            }
        }

        /// <summary>
        /// Empty handler; entering the LED1 group changes nothing.
        /// </summary>
        private void GrpBxLED1_Enter(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Empty handler; it has no effect on the model.
        /// </summary>
        private void txtConfigName_TextChanged(object sender, System.EventArgs e)
        {

        }



        /// <summary>
        /// This function is called when the read button is pressed, it calls the controller to read the Metrological configuration data 
        /// from the meter, as well as setting the screen into a 'busy' state whilst the operation is in progress
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void readBtn_Click_1(object sender, EventArgs e)
        {
            // -1 resets the plug-in progress status before a new operation starts.
            this.UpdateProgressStatusPlugIn(-1);

            // If the port check fails, a comms-busy dialog is shown and no read starts.
            if (!_panelMeter.FObjController.CheckComport())
            {
                CommsBusyState((int)enumConfigForms.READ);
                return;
            }

            // The controller builds the section list for this frame's section number; that array
            // is what GetConfigurationData reads.
            int[] ArraySectionsToRead = _panelMeter.FObjController.MakeListOfSectionsToRead((int)RSectionNo.SECTION16);

            _GetDel = new delegateGetConfig(_panelMeter.FObjController.GetConfigurationData);
            // BeginInvoke runs GetConfigurationData on a thread-pool thread, and
            // ReadConfigurationCallBack later runs on that same worker thread.
            _GetDel.BeginInvoke(ArraySectionsToRead, new AsyncCallback(ReadConfigurationCallBack), null);

            UpdateProgressFormDelegate = new UpdateProgressForm(SetUpProgress);
            // Called on the UI thread, so Invoke runs SetUpProgress at once, and its ShowDialog
            // blocks here until the callback closes the dialog. The read is started first so it is
            // not waiting on the dialog, and the dialog's message loop lets the callback's Invoke
            // calls run.
            Invoke(UpdateProgressFormDelegate, new object[] { (int)enumConfigForms.READ });

        }

        /// <summary>
        /// This function is called when the read has finished. If the result was OK call FormUpdate that will now allow the controller data to be
        /// accessed by the screen, but if the result was failure just set up the status
        /// </summary>
        /// <param name="ar"></param>
        public void ReadConfigurationCallBack(IAsyncResult ar)
        {
            // Runs on the worker thread. EndInvoke returns the controller's status, where 0 means
            // success.
            int iStatusCode = 0;
            iStatusCode = _GetDel.EndInvoke(ar);
            // Kept in the shared field because SetFailureStatus reads it for the status message.
            FStatusCode = iStatusCode;
            if (iStatusCode == 0)
            {
                // SetSuccessStatus sets DialogResult, which closes the modal dialog opened by
                // readBtn_Click_1.
                UpdateProgressFormDelegate = new UpdateProgressForm(SetSuccessStatus);
                Invoke(UpdateProgressFormDelegate, new object[] { (int)enumConfigForms.READ });
                // Re-applies the freshly read model values to the controls on the UI thread.
                Invoke(new UpdateHandler(SetUpValues));
                //For some meter we need to load flashing rate from metering constant value.
                if(_panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.FObjOptions.FFlashingRateSupport)
                    Invoke(new UpdateHandler(SetUpFlashingRateValues));
                // From now on, load-mode refreshes rebuild the rate list instead of resetting it.
                FirstTimeReadConfiguration = false;
            }
            else
            {
                // On failure the dialog shows text for the stored status code and stays open until
                // the user closes it.
                UpdateProgressFormDelegate = new UpdateProgressForm(SetFailureStatus);
                Invoke(UpdateProgressFormDelegate, new object[] { (int)enumConfigForms.READ });
            }
            // Status details and the progress code are updated for both outcomes; these calls run
            // on the worker thread.
            this.UpdateMeterStatusDetailPlugIn(_panelMeter.FObjController.ReturnMeterStatusDetails(_panelMeter.FObjController.FObjConfigurationData, false, false, ""));
            this.UpdateProgressStatusPlugIn(iStatusCode);
        }


        /// <summary>
        /// Shows the status dialog and sets it up with success information
        /// </summary>
        /// <param name="OpnCode"></param>
        public void SetUpProgress(int OpnCode)
        {
            // OperationTypeDescription fills the three texts through ref parameters for the given
            // operation code.
            string strOPnMessage = "";
            string strStatusMessage = "";
            string strResultMessage = "";
            // A new dialog for each operation, so the later success or failure setters update the
            // dialog that is actually showing.
            frmStatus = new ConnectionStatusForm();
            OperationTypeDescription.SetUpProgress(OpnCode, ref strOPnMessage, ref strStatusMessage, ref strResultMessage);
            frmStatus.SetOperationMessage(strOPnMessage);
            frmStatus.SetStatusMessage(strStatusMessage);
            frmStatus.SetResultMessage(strResultMessage);
            // Modal: it blocks until DialogResult is set or the user closes the dialog.
            frmStatus.ShowDialog();
        }

        /// <summary>
        /// Updates the status dialog to show a success (called from an invoke so in UI thread)
        /// </summary>
        /// <param name="OpnCode"></param>
        public void SetSuccessStatus(int OpnCode)
        {
            string strOPnMessage = "";
            string strStatusMessage = "";
            string strResultMessage = "";

            // Success texts come from the operation code alone; FStatusCode is not consulted.
            OperationTypeDescription.SetUpSuccess(OpnCode, ref strOPnMessage, ref strStatusMessage, ref strResultMessage);
            frmStatus.SetOperationMessage(strOPnMessage);
            frmStatus.SetStatusMessage(strStatusMessage);
            frmStatus.SetResultMessage(strResultMessage);
            // FPict is disabled and the OK button enabled, so the user can also dismiss the
            // dialog.
            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;
            // Setting DialogResult on a modal form closes it, which makes ShowDialog in
            // SetUpProgress return.
            frmStatus.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Updates the status message to show a failure
        /// </summary>
        /// <param name="Opncode"></param>
        public void SetFailureStatus(int Opncode)
        {
            string strOPnMessage = "";
            string strStatusMessage = "";
            string strResultMessage = "";
            // Operation and result texts come from SetUpFailure. The status text it returns is
            // then replaced by the message for FStatusCode.
            OperationTypeDescription.SetUpFailure(Opncode, ref strOPnMessage, ref strStatusMessage, ref strResultMessage);
            frmStatus.SetOperationMessage(strOPnMessage);
            strStatusMessage = StatusMessageDescription.GetStatusMessages(FStatusCode);
            frmStatus.SetStatusMessage(strStatusMessage);
            frmStatus.SetResultMessage(strResultMessage);
            // No DialogResult is set, so the dialog is not closed here. Callers that reach this
            // outside a running dialog call ShowDialog themselves afterwards.
            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;
        }

        /// <summary>
        /// Shows the comms busy status window
        /// </summary>
        /// <param name="Opncode"></param>
        public void CommsBusyState(int Opncode)
        {
            // Builds a fresh dialog with failure texts for the operation and forces the comms-busy
            // status message.
            string strOPnMessage = "";
            string strStatusMessage = "";
            string strResultMessage = "";
            frmStatus = new ConnectionStatusForm();
            OperationTypeDescription.SetUpFailure(Opncode, ref strOPnMessage, ref strStatusMessage, ref strResultMessage);
            frmStatus.SetOperationMessage(strOPnMessage);
            strStatusMessage = StatusMessageDescription.GetStatusMessages((int)enumSECStatusMessages.SECState_CommsBusy);
            frmStatus.SetStatusMessage(strStatusMessage);
            frmStatus.SetResultMessage(strResultMessage);
            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;
            // Shown modally at once, because no background operation exists to update or close it.
            frmStatus.ShowDialog();
        }

        /// <summary>
        /// This function is called when the apply button is pressed, it first makes a call to the controller to take the configuration data in
        /// the local store and write it to the meter and then sets up the screen into a 'busy' mode whilst the operation is performed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void applyBtn_Click_1(object sender, EventArgs e)
        {
            // -1 resets the plug-in progress status before a new operation starts.
            this.UpdateProgressStatusPlugIn(-1);


            //offline and dl check for CommsBusyState
            if (!_panelMeter.FObjController.CheckComport())
            {
                CommsBusyState((int)enumConfigForms.APPLY);
                return;
            }

            // Access level 3 is required. Without it, the access-violation code is stored and the
            // existing frmStatus (created in SetUpGUI or by an earlier operation) is filled and
            // shown.
            if (_panelMeter.FObjController.IsConfigurationSupportedForAccessLevel(3, false) == false)
            {
                FStatusCode = (int)enumSECStatusMessages.SECState_AccessViolation;
                SetFailureStatus((int)enumConfigForms.APPLY);
                frmStatus.ShowDialog();
                return;
            }

            // The write starts only when the controller accepts the section status; otherwise a
            // value-out-of-range failure is shown without contacting the meter.
            if (_panelMeter.FObjController.SectionStatusBeforeApplyingTar((int)UpdateSectionNo.FStatusMetrologicalLED) == true)
            {
                _SetConfigurationDelegate = new ConfigurationDelegate(_panelMeter.FObjController.SetConfigurationData);
                // Same pattern as the read: the write runs on the thread pool, the APPLY operation
                // code is passed as the delegate's argument, and SetConfigurationCallBack handles
                // the result.
                _SetConfigurationDelegate.BeginInvoke((int)enumConfigForms.APPLY, new AsyncCallback(SetConfigurationCallBack), null);

                //this will setup the progress status window
                UpdateProgressFormDelegate = new UpdateProgressForm(SetUpProgress);
                // Blocks in ShowDialog until SetConfigurationCallBack closes the dialog on
                // success; on failure the user closes it.
                Invoke(UpdateProgressFormDelegate, new object[] { (int)enumConfigForms.APPLY });
            }
            else
            {
                // Out-of-range code stored first, because SetFailureStatus reads FStatusCode.
                FStatusCode = (int)enumSECStatusMessages.SECState_ValueOutOfRange;
                SetFailureStatus((int)enumConfigForms.APPLY);
                frmStatus.ShowDialog();
            }

        }

        /// <summary>
        /// Function is called when the set configuration callback has finished - calls the form code that changes the
        /// status window to say the operation has been successful or failed depending on the status code
        /// </summary>
        /// <param name="ar"></param>
        public void SetConfigurationCallBack(IAsyncResult ar)
        {
            // Runs on the worker thread. A status of 0 selects the success setter and anything
            // else the failure setter; the choice is then marshalled to the UI thread with Invoke.
            int iStatusCode = _SetConfigurationDelegate.EndInvoke(ar);
            FStatusCode = iStatusCode;

            if (iStatusCode == 0)
                UpdateProgressFormDelegate = new UpdateProgressForm(SetSuccessStatus);
            else
                UpdateProgressFormDelegate = new UpdateProgressForm(SetFailureStatus);
            Invoke(UpdateProgressFormDelegate, new object[] { (int)enumConfigForms.APPLY });
            // Status details and the progress code are refreshed after either outcome.
            this.UpdateMeterStatusDetailPlugIn(_panelMeter.FObjController.ReturnMeterStatusDetails(_panelMeter.FObjController.FObjConfigurationData, false, false, ""));
            this.UpdateProgressStatusPlugIn(iStatusCode);
        }

        /// <summary>
        /// Empty handler with no effect.
        /// </summary>
        private void groupBox4_Enter(object sender, System.EventArgs e)
        {
        }
        
        /// <summary>
        /// Acts only when the rate list is empty. It then adds the single default entry, locks the
        /// combo and stores a rate code of 255 in the model; a list that already has items is left
        /// unchanged.
        /// </summary>
        private void ResetMeterConstant()
        {
            if (CmbxFlashingRate.Items.Count == 0)
            {
                CmbxFlashingRate.Items.Add(ResourceFile.Rx_MetrologicalLED.RS_FLSHINGRATEDEFAULT);
                CmbxFlashingRate.SelectedIndex = 0;
                CmbxFlashingRate.Enabled = false;
                _panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.FFlashingRate = 255;
            }
        }
        private void MetrologicalLEDFrame_VisibleChanged(object sender, EventArgs e)
        {
            CultureInfo LUICult;

            // VisibleChanged fires on both show and hide, but this block runs only when the frame
            // becomes visible.
            if (Visible)
            {
                if( _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == 4)//Pro Q Functionality
                {
                    // Pro Q meters recompute nominal power, frequency, pulse length and range from
                    // the commissioning values each time the frame is shown.
                    GetCommisioningdataforFlashing();
                }
                // The help context is set to this frame's id each time it is shown.
                int helpid = (int)EnumfrmPrdID.METROLOGICAL;
                BaseListboxFrame.HelpContextID = helpid.ToString();
                
                // Resets progress status, marks the section configured and refreshes the status
                // details on every show.
                this.UpdateProgressStatusPlugIn(-1);
                _panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.FObjSectionInfo.FIsConfigured = true;
                this.UpdateMeterStatusDetailPlugIn(_panelMeter.FObjController.ReturnMeterStatusDetails(_panelMeter.FObjController.FObjConfigurationData, false, false, ""));
                // helpid is reused here to hold the DLMS meter type that the switch tests.
                helpid = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType;

                switch (helpid)
                {
                    // The help button is shown only for these four DLMS meter types and hidden for
                    // all others.
                    case (int)RMeterProtocol.DLMS300:
                    case (int)RMeterProtocol.DLMSCOMBI:
                    case (int)RMeterProtocol.DLMSCommsModule:
                    case (int)RMeterProtocol.DLMSProQ:
                        btnHelp.Visible = true;
                        break;
                    default:
                        btnHelp.Visible = false;
                        break;
                }

                //DLMS-Sprint-19-Changes
                if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo != null)
                {
                    RefreshFlashingRateValues();
                }
            }

            // Runs on both show and hide once loading is done. It only fills the rate list when
            // the list is empty.
            if (FirstTimeLoad)
            {
                ResetMeterConstant(); 
            }

            // With no rate selected, the unit label is hidden.
            if (CmbxFlashingRate.SelectedIndex < 0)
                lblMeterConstUnit.Visible = false;

           // Replaces the thread's culture object with a new instance built from the same culture
           // name; this runs on both show and hide.
           LUICult = Thread.CurrentThread.CurrentCulture;
 
           Thread.CurrentThread.CurrentCulture = new CultureInfo(LUICult.Name);

        }

        private void CmbxFlashingRate_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            // Maps the chosen text back to its key in dicMeterConst. When values repeat, the first
            // matching key is taken; with no match, FirstOrDefault yields 0.
            _panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.FFlashingRate
                  = dicMeterConst.Where(row => row.Value.ToString() == (string)CmbxFlashingRate.SelectedItem)
                                 .Select(row => row.Key).AsEnumerable().FirstOrDefault();
        }
        private void btnHelp_Click(object sender, EventArgs e)
        {
            // Opens help using the context id set when the frame was shown.
            ShowHelpUsingContextIDPlugIn();

        }

        /// <summary>
        /// binding values for pulse constant unit for  ProQ
        /// </summary>
        private void BindPulseConstantUnitProQ()
        {
            try
            {   
                // Each item is inserted at the position given by its enum value, so the combo
                // index equals the unit code that UnitCalculate and SetUpValues compare with.
                // Insert throws if a position exceeds the item count; the catch logs that.
                cmbUnitProQ.Items.Clear();
                cmbUnitProQ.Items.Insert((int)PulseConstantUnitProQ.enumKILO, new ComboItem(resources.GetString("kilo"), (int)PulseConstantUnitProQ.enumKILO));
                cmbUnitProQ.Items.Insert((int)PulseConstantUnitProQ.enumMEGA, new ComboItem(resources.GetString("mega"), (int)PulseConstantUnitProQ.enumMEGA));
                cmbUnitProQ.Items.Insert((int)PulseConstantUnitProQ.enumGIGA, new ComboItem(resources.GetString("giga"), (int)PulseConstantUnitProQ.enumGIGA));
                // Detached so the initial selection does not parse the text box or compute
                // frequencies before the data is set up.
                cmbUnitProQ.SelectedIndexChanged -= new EventHandler(cmbUnitProQ_SelectedIndexChanged);
                cmbUnitProQ.SelectedIndex = 0;
                cmbUnitProQ.SelectedIndexChanged += new EventHandler(cmbUnitProQ_SelectedIndexChanged);
           }
            catch (Exception ex)
            {
                Logger.Log("MetrologicalLEDFrame", "BindPulseConstantUnitProQ :-" + ex.Message);
            }
        }
        
        /// <summary>
        /// binding values for the meter constant type for Pro Q
        /// </summary>
        private void BindMeterConstantType()
        {
            try
            {
                // Same insert-by-enum-value rule as the unit combo, so SelectedIndex can be
                // compared directly with MeterConstantType values.
                cmbMeterConstantTypeProQ.Items.Clear();
                cmbMeterConstantTypeProQ.Items.Insert((int)MeterConstantType.enumSECONDARY, new ComboItem(resources.GetString("Secondary"), (int)MeterConstantType.enumSECONDARY));
                cmbMeterConstantTypeProQ.Items.Insert((int)MeterConstantType.enumPRIMARY, new ComboItem(resources.GetString("Primary"), (int)MeterConstantType.enumPRIMARY));
                // Detached so the default selection does not run GetCommisioningdataforFlashing
                // during SetUpGUI.
                cmbMeterConstantTypeProQ.SelectedIndexChanged -= new EventHandler(cmbMeterConstantTypeProQ_SelectedIndexChanged);
                cmbMeterConstantTypeProQ.SelectedIndex = 0;
                cmbMeterConstantTypeProQ.SelectedIndexChanged += new EventHandler(cmbMeterConstantTypeProQ_SelectedIndexChanged);
            }
            catch (Exception ex)
            {
                Logger.Log("MetrologicalLEDFrame", "BindMeterConstantType :-" + ex.Message);
            }
        }
      
        private void cmbUnitProQ_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Empty text stores a constant of 0.
            if (txtMeterConstValue.Text == "")
            {
                _panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.PulseconstantFlashProQ = 0;
            }
            else
            {
                // Commas become points before parsing with en-GB, so "1,5" parses as 1.5; text
                // that is not a number throws here.
                float Pconstant = Convert.ToSingle(txtMeterConstValue.Text.Replace(",", "."), en_Culture);
                _panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.PulseconstantFlashProQ = Pconstant;
            }
            // Writing the formatted value back raises txtMeterConstValue_TextChanged, which runs
            // the range check before UnitCalculate.
            txtMeterConstValue.Text = _panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.PulseconstantFlashProQ.ToString();
            // Runs after the stored constant is updated, because UnitCalculate uses that stored
            // value.
            UnitCalculate();
        }
        /// <summary>
        /// based on unit and value calculating nominal pulse frequency value
        /// </summary>
        public void UnitCalculate()
        {
           try
            {
                // The stored unit is the previous one. The frequency is recomputed only when the
                // selected unit differs from it, and the stored unit is then updated.
                int previousFlag = -1;
                
                previousFlag = _panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.FPulseUnitFlashProQ;
                if (cmbUnitProQ.SelectedIndex == (int)PulseConstantUnitProQ.enumKILO)
                {
                    if (previousFlag == (int)PulseConstantUnitProQ.enumMEGA)
                    {
                        _panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.PulseconstantFreqProQ = _panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.PulseconstantFreqProQ / 1000000 ;
                    }
                    else if (previousFlag == (int)PulseConstantUnitProQ.enumGIGA)
                    {
                        _panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.PulseconstantFreqProQ = _panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.PulseconstantFreqProQ / (1000000000);
                    }
                    if (previousFlag != (int)PulseConstantUnitProQ.enumKILO)
                    {
                        // Kilo: frequency equals constant times nominal power divided by
                        // 3,600,000. For example, 10000 times 36000 divided by 3,600,000 gives
                        // 100.
                        _panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.PulseconstantFreqProQ = (Convert.ToSingle((_panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.PulseconstantFlashProQ) * _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.NominalPowerProQ, en_Culture)) / 3600000;
                        _panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.FPulseUnitFlashProQ = (int)PulseConstantUnitProQ.enumKILO;
                    }
                    // Shown rounded to three decimals; the model keeps the unrounded value.
                    txtPulseFreqncyProQ.Text = Convert.ToString(Math.Round(_panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.PulseconstantFreqProQ, 3));
                }
                else if (cmbUnitProQ.SelectedIndex == (int)PulseConstantUnitProQ.enumMEGA)
                {
                    if (previousFlag == (int)PulseConstantUnitProQ.enumKILO)
                    {
                        _panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.PulseconstantFreqProQ = _panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.PulseconstantFreqProQ / 1000;
                    }
                    else if (previousFlag == (int)PulseConstantUnitProQ.enumGIGA)
                    {
                        _panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.PulseconstantFreqProQ = _panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.PulseconstantFreqProQ / (1000000000);
                    }
                    if (previousFlag != (int)PulseConstantUnitProQ.enumMEGA)
                    {
                        // Mega uses the divisor 3.6e9, so the same inputs give 0.1.
                        _panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.PulseconstantFreqProQ = (Convert.ToSingle((_panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.PulseconstantFlashProQ) * _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.NominalPowerProQ, en_Culture)) / (3.6e+009f);
                        _panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.FPulseUnitFlashProQ = (int)PulseConstantUnitProQ.enumMEGA;
                    }
                    txtPulseFreqncyProQ.Text = Convert.ToString(Math.Round(_panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.PulseconstantFreqProQ, 3));
                }
                else if (cmbUnitProQ.SelectedIndex == (int)PulseConstantUnitProQ.enumGIGA)
                {
                    if (previousFlag == (int)PulseConstantUnitProQ.enumKILO)
                    {
                        _panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.PulseconstantFreqProQ = _panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.PulseconstantFreqProQ / 1000;
                    }
                    else if (previousFlag == (int)PulseConstantUnitProQ.enumMEGA)
                    {
                        _panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.PulseconstantFreqProQ = _panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.PulseconstantFreqProQ / (1000000);
                    }

                    if (previousFlag != (int)PulseConstantUnitProQ.enumGIGA)
                    {
                        // Giga uses the divisor 3.6e12, so the same inputs give 0.0001.
                        _panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.PulseconstantFreqProQ =  (Convert.ToSingle((_panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.PulseconstantFlashProQ) * _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.NominalPowerProQ, en_Culture)) / (3.6e+012f);
                        _panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.FPulseUnitFlashProQ = (int)PulseConstantUnitProQ.enumGIGA;
                    }
                    txtPulseFreqncyProQ.Text = Convert.ToString(Math.Round(_panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.PulseconstantFreqProQ, 3));
                }
                // Colour bands: 0.1 to 50 is green, below 0.01 or above 200 is red, and the gaps
                // between them (0.01 to 0.1 and 50 to 200) are orange. A frequency of 100 shows
                // orange.
                if (_panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.PulseconstantFreqProQ >= 0.1 && _panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.PulseconstantFreqProQ <= 50f)
                {
                    txtPulseFreqncyProQ.ForeColor = Color.Green;

                }
                else if (_panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.PulseconstantFreqProQ < 0.01 || _panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.PulseconstantFreqProQ > 200f)
                {
                    txtPulseFreqncyProQ.ForeColor = Color.Red;
                }
                else
                {
                    txtPulseFreqncyProQ.ForeColor = Color.Orange;
                }

                // Pulse length equals 1000 divided by twice the frequency, rounded to three
                // decimals. A frequency of 100 gives 5.
                _panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.PulseLengthFlashProQ = Convert.ToSingle((Math.Round((1000 / (_panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.PulseconstantFreqProQ * 2)), 3)), en_Culture);

                double Min = 0;
                double Max = 0;
                // Allowed constant range for each unit: kilo is 360000 to 720000000 divided by
                // nominal power. With a power of 36000 that gives 10 to 20000; mega and giga scale
                // both bounds by 1000 and 1,000,000.
                if (_panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.FPulseUnitFlashProQ == (int)PulseConstantUnitProQ.enumKILO)
                {
                    Min = Math.Round(360000 / _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.NominalPowerProQ, 0);
                    Max = Math.Round(720000000 / _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.NominalPowerProQ, 0);
                }
                else if (_panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.FPulseUnitFlashProQ == (int)PulseConstantUnitProQ.enumMEGA)
                {
                    Min = Math.Round(360000000 / _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.NominalPowerProQ, 0);
                    Max = Math.Round(720000000000/ _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.NominalPowerProQ, 0);
                }
                else if (_panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.FPulseUnitFlashProQ == (int)PulseConstantUnitProQ.enumGIGA)
                {
                    Min = Math.Round(360000000000 / _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.NominalPowerProQ, 0);
                    Max = Math.Round(720000000000000/ _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.NominalPowerProQ, 0);
                }

                // Both bounds rounding to 0 shows the MinMaxFlashZero text. Otherwise a minimum
                // that rounds to 0 is raised to 1 before the range is shown.
                if (Min == 0 && Max == 0)
                {
                    lblRangeFlashProQ.Text = resources.GetString("MinMaxFlashZero");
                }
                else
                {
                    if (Min == 0)
                    {
                        Min = 1;
                    }
                    lblRangeFlashProQ.Text = resources.GetString("Range") + " " + Min.ToString() + " to " + Max.ToString();
                    lblMetLED.Text = resources.GetString("RSCalibLedConfiguration");
                    lblMetLED.ForeColor = Color.Green;
                }

                // Empty or non-numeric text throws here. The catch logs it, and the updates made
                // above stay in place.
                double typeval = Convert.ToDouble(txtMeterConstValue.Text);

                // A positive constant outside the range zeroes the stored frequency and both
                // read-only boxes and shows the error caption in red. Values of 0 or less skip the
                // check.
                if (typeval > 0)
                {
                    if (typeval >= (Min) && typeval <= (Max))
                    {
                       
                    }
                    else
                    {
                        _panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.PulseconstantFreqProQ = 0;
                        lblMetLED.Text = resources.GetString("RangeFlashError");
                        lblMetLED.ForeColor = Color.Red;
                        txtPulseFreqncyProQ.Text = "0";
                        txtPulseLengthFlash.Text = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("MetrologicalLEDFrame", "UnitCalculate :-" + ex.Message);
            }
        }
       
       
        /// <summary>
        /// based on meterconstanttype to call for functions - to change the scaling values through scaling frame
        /// and calling getcommisioningdataforflashing
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbMeterConstantTypeProQ_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Primary resets the unit to kilo and enables the unit combo. Changing the unit index
            // can raise cmbUnitProQ_SelectedIndexChanged, which runs UnitCalculate before the
            // recompute below.
            if (cmbMeterConstantTypeProQ.SelectedIndex == (int)MeterConstantType.enumPRIMARY)//for Primary
            {
                cmbUnitProQ.SelectedIndex = (int)PulseConstantUnitProQ.enumKILO;
                cmbUnitProQ.Enabled = true;
                _panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.MeterConstantTypeProQ = (int)MeterConstantType.enumPRIMARY;
                    
            }
            else//for Secondary
            {
                // Secondary stores the type before changing the unit, then locks the unit combo at
                // kilo.
                _panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.MeterConstantTypeProQ = (int)MeterConstantType.enumSECONDARY;
                cmbUnitProQ.SelectedIndex = (int)PulseConstantUnitProQ.enumKILO;
                cmbUnitProQ.Enabled = false;
            }
            // Recomputes nominal power and the derived values for the newly stored type.
            GetCommisioningdataforFlashing();
        }

        /// <summary>
        /// calculating max flasing frequency
        /// </summary>
        public void GetCommisioningdataforFlashing()
        {
            try
            {
                double PrimaryVoltage = 0;
                double PrimaryCurrent = 0;
                double NominalPower = 0;

                // Besides giving the branch selector, this call also locks or unlocks the
                // constant-type combo.
                int ret = PrimaryEqualsSecondary();

                //SingleElement Secondary

                if (ret != 0 && _panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.MeterConstantTypeProQ != 0 && _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.MeterWireType != "LV (3P4W)")
                {

                    // The read values are used when the read primary voltage and current are
                    // non-zero; otherwise the commissioning values are used.
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.VoltagePrimaryProq != 0 && _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.CurrentPrimaryProq != 0)
                    {
                        PrimaryVoltage = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.VoltagePrimaryProq;
                        // Current equals maximum current times the primary-to-secondary current
                        // ratio. For example, 6 times 100 divided by 5 gives 120.
                        PrimaryCurrent = (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.CurrentMaxProq * _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.CurrentPrimaryProq) / _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.CurrentSecondaryProq;
                    }
                    else
                    {
                        PrimaryVoltage = Convert.ToDouble(_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltagePrimaryProq);
                        PrimaryCurrent = Convert.ToDouble((_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentMaxProq * _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentPrimaryProq) / _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentSecondaryProq);
                    }
                    // The multiplier is the square root of 3. With 11000 V and 120 A, the power is
                    // about 2,286,307.
                    NominalPower = 1.732050808 * PrimaryVoltage * PrimaryCurrent;
                    
                }
                else if (ret != 0 && _panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.MeterConstantTypeProQ == 0 && _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.MeterWireType != "LV (3P4W)")
                {
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.VoltageSecondaryProq != 0 && _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.CurrentPrimaryProq != 0)
                    {
                        PrimaryVoltage = Convert.ToDouble(_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.VoltageSecondaryProq);
                        PrimaryCurrent = Convert.ToDouble(_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.CurrentMaxProq);
                    }
                    else
                    {
                        PrimaryVoltage = Convert.ToDouble(_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltageSecondaryProq);
                        PrimaryCurrent = Convert.ToDouble(_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentMaxProq);
                    }
                    NominalPower = 1.732050808 * PrimaryVoltage * PrimaryCurrent;
                }

                else if (ret == 0 && _panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.MeterConstantTypeProQ == 0 && _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.MeterWireType != "LV (3P4W)")
                {
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.VoltagePrimaryProq != 0 && _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.CurrentPrimaryProq != 0)
                    {
                        PrimaryVoltage = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.VoltagePrimaryProq;
                        PrimaryCurrent = (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.CurrentMaxProq * _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.CurrentPrimaryProq) / _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.CurrentSecondaryProq;
                    }
                    else
                    {
                        PrimaryVoltage = Convert.ToDouble(_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltagePrimaryProq);
                        PrimaryCurrent = Convert.ToDouble((_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentMaxProq * _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentPrimaryProq) / _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentSecondaryProq);
                    }
                    NominalPower = 1.732050808 * PrimaryVoltage * PrimaryCurrent;
                    
                }
                else
                {
                     PrimaryVoltage = Convert.ToDouble(_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltageSecondaryProq);
                      PrimaryCurrent = Convert.ToDouble(_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentMaxProq);

                    if (cmbMeterConstantTypeProQ.SelectedIndex == (int)MeterConstantType.enumPRIMARY)//for Primary
                    {
                        // When the combo shows primary, the power is also multiplied by the
                        // primary current value. For example, 3 times 230 times 5 times 100 gives
                        // 345000.
                        NominalPower = 3 * PrimaryVoltage * PrimaryCurrent * _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentPrimaryProq;
                    }                        
                    else                        
                        NominalPower = 3 * PrimaryVoltage * PrimaryCurrent;

}
                // Stored in the shared commissioning data, where UnitCalculate and
                // txtMeterConstValue_TextChanged read it.
                _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.NominalPowerProQ = NominalPower;
              // Frequency equals constant times power divided by 3.6e6, 3.6e9 or 3.6e12 for kilo,
              // mega or giga. With a kilo constant of 1000 and a power of 345000, that gives about
              // 95.83.
              if (_panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.FPulseUnitFlashProQ == (int)PulseConstantUnitProQ.enumKILO)
                {
                    _panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.PulseconstantFreqProQ = Convert.ToSingle((_panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.PulseconstantFlashProQ) * _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.NominalPowerProQ, en_Culture) / 3.6e+006f;
                }
                else if (_panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.FPulseUnitFlashProQ == (int)PulseConstantUnitProQ.enumMEGA)
                {
                    _panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.PulseconstantFreqProQ = Convert.ToSingle((_panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.PulseconstantFlashProQ) * _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.NominalPowerProQ, en_Culture) / 3.6e+009f;
                }
                else if (_panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.FPulseUnitFlashProQ == (int)PulseConstantUnitProQ.enumGIGA)
                {
                    _panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.PulseconstantFreqProQ = Convert.ToSingle((_panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.PulseconstantFlashProQ) * _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.NominalPowerProQ, en_Culture) / 3.6e+012f;
                }

                // A zero frequency makes this float division infinite; the text check below
                // handles that case.
                _panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.PulseLengthFlashProQ = 1000 / (_panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.PulseconstantFreqProQ * 2);

                txtPulseFreqncyProQ.Text = Convert.ToString(Math.Round(_panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.PulseconstantFreqProQ, 3));
                txtPulseLengthFlash.Text = Convert.ToString(Math.Round(_panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.PulseLengthFlashProQ, 3));

                // When the upper-cased text equals the INFINITY resource string, the box shows 0
                // instead.
                if (txtPulseLengthFlash.Text.ToUpper() == resources.GetString("INFINITY"))
                {
                    txtPulseLengthFlash.Text = "0";
                }

                // Same colour bands as in UnitCalculate: 0.1 to 50 green, below 0.01 or above 200
                // red, otherwise orange.
                if (_panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.PulseconstantFreqProQ >= 0.1 && _panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.PulseconstantFreqProQ <= 50f)
                {
                    txtPulseFreqncyProQ.ForeColor = Color.Green;
                   
                }
                else if (_panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.PulseconstantFreqProQ < 0.01 || _panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.PulseconstantFreqProQ > 200f)
                {
                    txtPulseFreqncyProQ.ForeColor = Color.Red;
                }
                else
                {
                    txtPulseFreqncyProQ.ForeColor = Color.Orange;
                    
                }

                // Same bounds as in UnitCalculate. With a power of 345000 in kilo, Min rounds to 1
                // and Max to 2087.
                double Min = 0;
                double Max = 0;
                if (_panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.FPulseUnitFlashProQ == (int)PulseConstantUnitProQ.enumKILO)
                {
                    Min = Math.Round(360000 / _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.NominalPowerProQ, 0);
                    Max = Math.Round(720000000 / _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.NominalPowerProQ, 0);
                }
                else if (_panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.FPulseUnitFlashProQ == (int)PulseConstantUnitProQ.enumMEGA)
                {
                    Min = Math.Round(360000000 / _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.NominalPowerProQ, 0);
                    Max = Math.Round(720000000000 / _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.NominalPowerProQ, 0);
                }
                else if (_panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.FPulseUnitFlashProQ == (int)PulseConstantUnitProQ.enumGIGA)
                {
                    Min = Math.Round(360000000000 / _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.NominalPowerProQ, 0);
                    Max = Math.Round(720000000000000 / _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.NominalPowerProQ, 0);
                }

                if (Min == 0 && Max == 0)
                {
                    lblRangeFlashProQ.Text = resources.GetString("MinMaxFlashZero");
                }
                else
                {

                    if (Min == 0)
                    {
                        Min = 1;
                    }

                    lblRangeFlashProQ.Text = resources.GetString("Range") + " " + Min.ToString() + " to " + Max.ToString();
                    lblMetLED.Text = resources.GetString("RSCalibLedConfiguration");
                    lblMetLED.ForeColor = Color.Green;
                }

                // Throws on empty or non-numeric text; the catch logs it after the frequency and
                // length boxes have already been updated.
                double typeval = Convert.ToDouble(txtMeterConstValue.Text);

                if (typeval > 0)
                {
                    if (typeval >= (Min) && typeval <= (Max))
                    {
                        
                    }
                    else
                    {
                        _panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.PulseconstantFreqProQ = 0;
                        lblMetLED.Text = resources.GetString("RangeFlashError");
                        lblMetLED.ForeColor = Color.Red;
                        txtPulseFreqncyProQ.Text = "0";
                        txtPulseLengthFlash.Text = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("MetrologicalLEDFrame", "BindMeterConstantType :-" + ex.Message);
            }
        }
        
        /// <summary>
        /// setting of pulse constant value in object
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtMeterConstValue_TextChanged(object sender, EventArgs e)
        {
            double NominalPower = 0;
            if (txtMeterConstValue.Text != "")
            {
                // With no nominal power computed yet, a fallback is used: square root of 3 times
                // read primary voltage times maximum current times primary current. For example,
                // 11000, 6 and 100 give about 11,431,535.
                if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.NominalPowerProQ == 0)
                {
                    double PrimaryVoltage = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.VoltagePrimaryProq;
                    double PrimaryCurrent = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.CurrentMaxProq * _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.CurrentPrimaryProq;
                    NominalPower = 1.732050808 * PrimaryVoltage * PrimaryCurrent;
                }
                else
                {
                    NominalPower = Convert.ToDouble(_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.NominalPowerProQ);
                }

                double Min = 0;
                double Max = 0;
                // Bounds use the power chosen above, with the same per-unit formulas as in
                // UnitCalculate.
                if (_panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.FPulseUnitFlashProQ == (int)PulseConstantUnitProQ.enumKILO )
                {
                    Min = Math.Round(360000 / NominalPower, 0);
                    Max = Math.Round(720000000 / NominalPower, 0);
                }
                else if (_panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.FPulseUnitFlashProQ == (int)PulseConstantUnitProQ.enumMEGA)
                {
                    Min = Math.Round(360000000 / NominalPower, 0);
                    Max = Math.Round(720000000000 / NominalPower, 0);
                }
                else if (_panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.FPulseUnitFlashProQ == (int)PulseConstantUnitProQ.enumGIGA)
                {
                    Min = Math.Round(360000000000 / NominalPower, 0);
                    Max = Math.Round(720000000000000 / NominalPower, 0);
                }

                // The ErrorRange text appears only when the text of both bounds equals the
                // RSINFINITY resource string.
                if (Min.ToString() != (resources.GetString("RSINFINITY")) || Max.ToString() != (resources.GetString("RSINFINITY")))
                {
                    if (Min == 0 && Max == 0)
                    {
                        lblRangeFlashProQ.Text = resources.GetString("MinMaxFlashZero");
                    }
                    else
                    {
                        if (Min == 0)
                        {
                            Min = 1;
                        }
                        lblRangeFlashProQ.Text = resources.GetString("Range") + " " + Min.ToString() + " to " + Max;
                    }
                }
                else
                {
                    lblRangeFlashProQ.Text = resources.GetString("ErrorRange");
                }

                // TryParse leaves 0 when the text does not parse, so the range check below is
                // skipped.
                double typeval; double.TryParse(txtMeterConstValue.Text, out typeval);
                
                if (typeval > 0)
                {
                    // An in-range value is stored, the caption turns green and all derived values
                    // are recomputed. That recompute also reassigns the stored nominal power.
                    if (typeval >= (Min) && typeval <= (Max))
                    {
                        // Parsed with the invariant culture after commas become points.
                        float Pconstant = Convert.ToSingle(txtMeterConstValue.Text.Replace(",", "."), CultureInfo.InvariantCulture);
                        _panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.PulseconstantFlashProQ = Pconstant;
                        lblMetLED.Text = resources.GetString("RSCalibLedConfiguration");
                        lblMetLED.ForeColor = Color.Green;
                        GetCommisioningdataforFlashing();
                    }
                    else
                    {
                        // An out-of-range value leaves the stored constant as it was but zeroes
                        // the frequency and both read-only boxes.
                        _panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.PulseconstantFreqProQ = 0;
                        lblMetLED.Text = resources.GetString("RangeFlashError");
                        lblMetLED.ForeColor = Color.Red;
                        txtPulseFreqncyProQ.Text = "0";
                        txtPulseLengthFlash.Text = "0";
                    }
                }
            }
            else
            {
                // Empty text only shows the prompt caption in red; the model is unchanged.
                lblMetLED.Text = resources.GetString("RSConstantFlashRange");
                lblMetLED.ForeColor = Color.Red;
            }
        }
        /// <summary>
        /// validation for pulse constant value
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtMeterConstValue_KeyPress(object sender, KeyPressEventArgs e)
        {
           try
            {
                // Handled set to true stops the key from reaching the text box.
                e.Handled = AllowIntegersPulseConstant(sender, e);
            }
            catch (Exception ex)
            {
                Logger.Log("MetrologicalLEDFrame", "txtMeterConstValue_KeyPress :" + ex.Message);
            }
        }
        
        /// <summary>
        /// allowing key input for integer and return false
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        private bool AllowIntegersPulseConstant(object sender, KeyPressEventArgs e)
        {
            bool retValue = false;
            try
            {
                // Only ASCII codes 48 to 57 (the digits 0 to 9) and 8 (backspace) pass. For
                // example, '.' (46) is rejected.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8))
                {
                    retValue = true;
                    return retValue;
                }
                else
                {
                    retValue = false;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("MetrologicalLEDFrame", "AllowIntegersPulseConstant :" + ex.Message);
            }
            return retValue;
        }


       
        private void RefreshFlashingRateValues()
        {
            // Rebuilds the rate list from the controller only when online, not in load mode, and
            // when flashing rate is supported.
            if (_panelMeter.FObjController.IsOfflineMode == false && _panelMeter.FObjController.IsOperationTypeLoad == false && _panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.FObjOptions.FFlashingRateSupport)
            {
                SetUpFlashingRateValues(); 
            }
            // An invalid meter-constant code always ends with the single default entry, even if
            // the list was just rebuilt above.
            if (pnlMeterConstant.Visible)
            {
                switch (Convert.ToInt32(CmbxMeterConstType.SelectedValue.ToString()))
                {
                    case (int)REnumMetrologicalLED.ENUM_INVALIDRATE:
                        CmbxFlashingRate.Items.Clear();
                        CmbxFlashingRate.Items.Add(ResourceFile.Rx_MetrologicalLED.RS_FLSHINGRATEDEFAULT);
                        CmbxFlashingRate.SelectedIndex = 0;
                        CmbxFlashingRate.Enabled = false;
                        lblMeterConstUnit.Visible = false;
                        break;
                }
            }
            
            // In load mode the list is only filled with the default when empty until the first
            // successful read; after that read it is rebuilt from the controller.
            if (_panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.FObjOptions.FFlashingRateSupport && _panelMeter.FObjController.IsOperationTypeLoad)
            {
                if (FirstTimeReadConfiguration)
                {
                    ResetMeterConstant();
                }
                else
                {
                    SetUpFlashingRateValues();
                }
            }
        }

        private void txtMeterConstValue_KeyPress_1(object sender, KeyPressEventArgs e)
        {
            // This handler is wired to the text box by the designer. It lets through digits,
            // control characters and tab, so '.' and ',' cannot be typed and typed values are
            // whole numbers.
            if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar) && (e.KeyChar != '\t'))
            {
                e.Handled = true;
            }
        }

        private void CmbxMeterConstType_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // An index of -1 skips storing a code, but the rate list is still refreshed.
            if (CmbxMeterConstType.SelectedIndex >= 0)
            {
                // The cast depends on the combo being bound to the parameter-detail list in
                // SetUpData.
                _panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.FSelectedMeterConstant = ((Cfg_MetrologicalLED_ParameterDetail)this.CmbxMeterConstType.SelectedItem).FParameterCode;
            }
            RefreshFlashingRateValues();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only designer components held in the container are disposed here, and only when
            // called from Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager componentResources = new System.ComponentModel.ComponentResourceManager(typeof(MetrologicalLEDFrame));
            this.toolTipMetrologicalLED = new System.Windows.Forms.ToolTip(this.components);
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlMetLEDData = new System.Windows.Forms.Panel();
            this.grpbxNotes = new System.Windows.Forms.GroupBox();
            this.lblNoteProQ = new System.Windows.Forms.Label();
            this.grpbxFlashingRtProQ = new System.Windows.Forms.GroupBox();
            this.lblRangeFlashProQ = new System.Windows.Forms.Label();
            this.txtPulseLengthFlash = new System.Windows.Forms.TextBox();
            this.lblPulseLength = new System.Windows.Forms.Label();
            this.txtPulseFreqncyProQ = new System.Windows.Forms.TextBox();
            this.lblNominalPulseFreqncy = new System.Windows.Forms.Label();
            this.cmbUnitProQ = new System.Windows.Forms.ComboBox();
            this.lblUnit = new System.Windows.Forms.Label();
            this.txtMeterConstValue = new System.Windows.Forms.TextBox();
            this.lblMeterConstValue = new System.Windows.Forms.Label();
            this.cmbMeterConstantTypeProQ = new System.Windows.Forms.ComboBox();
            this.lblMeterconstTypeProQ = new System.Windows.Forms.Label();
            this.GrpBxFlashRate = new System.Windows.Forms.GroupBox();
            this.pnlFlashingRate = new System.Windows.Forms.Panel();
            this.lblFlashingRt = new System.Windows.Forms.Label();
            this.CmbxFlashingRate = new System.Windows.Forms.ComboBox();
            this.lblInfo = new System.Windows.Forms.Label();
            this.lblMeterConstUnit = new System.Windows.Forms.Label();
            this.pnlMeterConstant = new System.Windows.Forms.Panel();
            this.CmbxMeterConstType = new System.Windows.Forms.ComboBox();
            this.lblMeterConstant = new System.Windows.Forms.Label();
            this.GrpBxLED2 = new System.Windows.Forms.GroupBox();
            this.lblLED2Info = new System.Windows.Forms.Label();
            this.CmbxLED2 = new System.Windows.Forms.ComboBox();
            this.lblLED2 = new System.Windows.Forms.Label();
            this.GrpBxLED1 = new System.Windows.Forms.GroupBox();
            this.lblLED1Info = new System.Windows.Forms.Label();
            this.CmbxLED1 = new System.Windows.Forms.ComboBox();
            this.lblLED1 = new System.Windows.Forms.Label();
            this.pnlMetLEDCaption = new System.Windows.Forms.Panel();
            this.btnHelp = new System.Windows.Forms.Button();
            this.lblMetLED = new System.Windows.Forms.Label();
            this.bottomPanel.SuspendLayout();
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.pnlMetLEDData.SuspendLayout();
            this.grpbxNotes.SuspendLayout();
            this.grpbxFlashingRtProQ.SuspendLayout();
            this.GrpBxFlashRate.SuspendLayout();
            this.pnlFlashingRate.SuspendLayout();
            this.pnlMeterConstant.SuspendLayout();
            this.GrpBxLED2.SuspendLayout();
            this.GrpBxLED1.SuspendLayout();
            this.pnlMetLEDCaption.SuspendLayout();
            this.SuspendLayout();
            // 
            // applyBtn
            // 
            componentResources.ApplyResources(this.applyBtn, "applyBtn");
            this.applyBtn.Click += new System.EventHandler(this.applyBtn_Click_1);
            // 
            // bottomPanel
            // 
            componentResources.ApplyResources(this.bottomPanel, "bottomPanel");
            // 
            // readBtn
            // 
            componentResources.ApplyResources(this.readBtn, "readBtn");
            this.readBtn.Click += new System.EventHandler(this.readBtn_Click_1);
            // 
            // contentPanel
            // 
            this.contentPanel.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.contentPanel.Controls.Add(this.tableLayoutPanel2);
            this.contentPanel.ForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // toolTipMetrologicalLED
            // 
            this.toolTipMetrologicalLED.IsBalloon = true;
            // 
            // tableLayoutPanel1
            // 
            componentResources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // tableLayoutPanel2
            // 
            componentResources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.pnlMetLEDData, 0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // pnlMetLEDData
            // 
            this.pnlMetLEDData.Controls.Add(this.grpbxNotes);
            this.pnlMetLEDData.Controls.Add(this.grpbxFlashingRtProQ);
            this.pnlMetLEDData.Controls.Add(this.GrpBxFlashRate);
            this.pnlMetLEDData.Controls.Add(this.GrpBxLED2);
            this.pnlMetLEDData.Controls.Add(this.GrpBxLED1);
            this.pnlMetLEDData.Controls.Add(this.pnlMetLEDCaption);
            componentResources.ApplyResources(this.pnlMetLEDData, "pnlMetLEDData");
            this.pnlMetLEDData.Name = "pnlMetLEDData";
            // 
            // grpbxNotes
            // 
            this.grpbxNotes.Controls.Add(this.lblNoteProQ);
            componentResources.ApplyResources(this.grpbxNotes, "grpbxNotes");
            this.grpbxNotes.Name = "grpbxNotes";
            this.grpbxNotes.TabStop = false;
            // 
            // lblNoteProQ
            // 
            componentResources.ApplyResources(this.lblNoteProQ, "lblNoteProQ");
            this.lblNoteProQ.ForeColor = System.Drawing.Color.Blue;
            this.lblNoteProQ.Name = "lblNoteProQ";
            // 
            // grpbxFlashingRtProQ
            // 
            this.grpbxFlashingRtProQ.Controls.Add(this.lblRangeFlashProQ);
            this.grpbxFlashingRtProQ.Controls.Add(this.txtPulseLengthFlash);
            this.grpbxFlashingRtProQ.Controls.Add(this.lblPulseLength);
            this.grpbxFlashingRtProQ.Controls.Add(this.txtPulseFreqncyProQ);
            this.grpbxFlashingRtProQ.Controls.Add(this.lblNominalPulseFreqncy);
            this.grpbxFlashingRtProQ.Controls.Add(this.cmbUnitProQ);
            this.grpbxFlashingRtProQ.Controls.Add(this.lblUnit);
            this.grpbxFlashingRtProQ.Controls.Add(this.txtMeterConstValue);
            this.grpbxFlashingRtProQ.Controls.Add(this.lblMeterConstValue);
            this.grpbxFlashingRtProQ.Controls.Add(this.cmbMeterConstantTypeProQ);
            this.grpbxFlashingRtProQ.Controls.Add(this.lblMeterconstTypeProQ);
            componentResources.ApplyResources(this.grpbxFlashingRtProQ, "grpbxFlashingRtProQ");
            this.grpbxFlashingRtProQ.Name = "grpbxFlashingRtProQ";
            this.grpbxFlashingRtProQ.TabStop = false;
            // 
            // lblRangeFlashProQ
            // 
            componentResources.ApplyResources(this.lblRangeFlashProQ, "lblRangeFlashProQ");
            this.lblRangeFlashProQ.Name = "lblRangeFlashProQ";
            // 
            // txtPulseLengthFlash
            // 
            componentResources.ApplyResources(this.txtPulseLengthFlash, "txtPulseLengthFlash");
            this.txtPulseLengthFlash.Name = "txtPulseLengthFlash";
            this.txtPulseLengthFlash.ReadOnly = true;
            // 
            // lblPulseLength
            // 
            componentResources.ApplyResources(this.lblPulseLength, "lblPulseLength");
            this.lblPulseLength.Name = "lblPulseLength";
            // 
            // txtPulseFreqncyProQ
            // 
            this.txtPulseFreqncyProQ.ForeColor = System.Drawing.SystemColors.WindowText;
            componentResources.ApplyResources(this.txtPulseFreqncyProQ, "txtPulseFreqncyProQ");
            this.txtPulseFreqncyProQ.Name = "txtPulseFreqncyProQ";
            this.txtPulseFreqncyProQ.ReadOnly = true;
            // 
            // lblNominalPulseFreqncy
            // 
            componentResources.ApplyResources(this.lblNominalPulseFreqncy, "lblNominalPulseFreqncy");
            this.lblNominalPulseFreqncy.Name = "lblNominalPulseFreqncy";
            // 
            // cmbUnitProQ
            // 
            this.cmbUnitProQ.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            componentResources.ApplyResources(this.cmbUnitProQ, "cmbUnitProQ");
            this.cmbUnitProQ.FormattingEnabled = true;
            this.cmbUnitProQ.Name = "cmbUnitProQ";
            this.cmbUnitProQ.Tag = "3";
            this.cmbUnitProQ.SelectedIndexChanged += new System.EventHandler(this.cmbUnitProQ_SelectedIndexChanged);
            // 
            // lblUnit
            // 
            componentResources.ApplyResources(this.lblUnit, "lblUnit");
            this.lblUnit.Name = "lblUnit";
            // 
            // txtMeterConstValue
            // 
            componentResources.ApplyResources(this.txtMeterConstValue, "txtMeterConstValue");
            this.txtMeterConstValue.Name = "txtMeterConstValue";
            this.txtMeterConstValue.TextChanged += new System.EventHandler(this.txtMeterConstValue_TextChanged);
            this.txtMeterConstValue.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMeterConstValue_KeyPress_1);
            // 
            // lblMeterConstValue
            // 
            componentResources.ApplyResources(this.lblMeterConstValue, "lblMeterConstValue");
            this.lblMeterConstValue.Name = "lblMeterConstValue";
            // 
            // cmbMeterConstantTypeProQ
            // 
            this.cmbMeterConstantTypeProQ.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            componentResources.ApplyResources(this.cmbMeterConstantTypeProQ, "cmbMeterConstantTypeProQ");
            this.cmbMeterConstantTypeProQ.FormattingEnabled = true;
            this.cmbMeterConstantTypeProQ.Name = "cmbMeterConstantTypeProQ";
            this.cmbMeterConstantTypeProQ.Tag = "3";
            this.cmbMeterConstantTypeProQ.SelectedIndexChanged += new System.EventHandler(this.cmbMeterConstantTypeProQ_SelectedIndexChanged);
            // 
            // lblMeterconstTypeProQ
            // 
            componentResources.ApplyResources(this.lblMeterconstTypeProQ, "lblMeterconstTypeProQ");
            this.lblMeterconstTypeProQ.Name = "lblMeterconstTypeProQ";
            // 
            // GrpBxFlashRate
            // 
            this.GrpBxFlashRate.Controls.Add(this.pnlFlashingRate);
            this.GrpBxFlashRate.Controls.Add(this.pnlMeterConstant);
            componentResources.ApplyResources(this.GrpBxFlashRate, "GrpBxFlashRate");
            this.GrpBxFlashRate.Name = "GrpBxFlashRate";
            this.GrpBxFlashRate.TabStop = false;
            // 
            // pnlFlashingRate
            // 
            this.pnlFlashingRate.Controls.Add(this.lblFlashingRt);
            this.pnlFlashingRate.Controls.Add(this.CmbxFlashingRate);
            this.pnlFlashingRate.Controls.Add(this.lblInfo);
            this.pnlFlashingRate.Controls.Add(this.lblMeterConstUnit);
            componentResources.ApplyResources(this.pnlFlashingRate, "pnlFlashingRate");
            this.pnlFlashingRate.Name = "pnlFlashingRate";
            // 
            // lblFlashingRt
            // 
            componentResources.ApplyResources(this.lblFlashingRt, "lblFlashingRt");
            this.lblFlashingRt.Name = "lblFlashingRt";
            // 
            // CmbxFlashingRate
            // 
            this.CmbxFlashingRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            componentResources.ApplyResources(this.CmbxFlashingRate, "CmbxFlashingRate");
            this.CmbxFlashingRate.FormattingEnabled = true;
            this.CmbxFlashingRate.Name = "CmbxFlashingRate";
            this.CmbxFlashingRate.Tag = "3";
            this.CmbxFlashingRate.SelectionChangeCommitted += new System.EventHandler(this.CmbxFlashingRate_SelectionChangeCommitted);
            // 
            // lblInfo
            // 
            componentResources.ApplyResources(this.lblInfo, "lblInfo");
            this.lblInfo.ForeColor = System.Drawing.Color.Blue;
            this.lblInfo.Name = "lblInfo";
            // 
            // lblMeterConstUnit
            // 
            componentResources.ApplyResources(this.lblMeterConstUnit, "lblMeterConstUnit");
            this.lblMeterConstUnit.Name = "lblMeterConstUnit";
            // 
            // pnlMeterConstant
            // 
            this.pnlMeterConstant.Controls.Add(this.CmbxMeterConstType);
            this.pnlMeterConstant.Controls.Add(this.lblMeterConstant);
            componentResources.ApplyResources(this.pnlMeterConstant, "pnlMeterConstant");
            this.pnlMeterConstant.Name = "pnlMeterConstant";
            // 
            // CmbxMeterConstType
            // 
            this.CmbxMeterConstType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            componentResources.ApplyResources(this.CmbxMeterConstType, "CmbxMeterConstType");
            this.CmbxMeterConstType.FormattingEnabled = true;
            this.CmbxMeterConstType.Name = "CmbxMeterConstType";
            this.CmbxMeterConstType.Tag = "2";
            this.CmbxMeterConstType.SelectionChangeCommitted += new System.EventHandler(this.CmbxMeterConstType_SelectionChangeCommitted);
            // 
            // lblMeterConstant
            // 
            componentResources.ApplyResources(this.lblMeterConstant, "lblMeterConstant");
            this.lblMeterConstant.Name = "lblMeterConstant";
            // 
            // GrpBxLED2
            // 
            this.GrpBxLED2.Controls.Add(this.lblLED2Info);
            this.GrpBxLED2.Controls.Add(this.CmbxLED2);
            this.GrpBxLED2.Controls.Add(this.lblLED2);
            componentResources.ApplyResources(this.GrpBxLED2, "GrpBxLED2");
            this.GrpBxLED2.Name = "GrpBxLED2";
            this.GrpBxLED2.TabStop = false;
            // 
            // lblLED2Info
            // 
            componentResources.ApplyResources(this.lblLED2Info, "lblLED2Info");
            this.lblLED2Info.Name = "lblLED2Info";
            // 
            // CmbxLED2
            // 
            this.CmbxLED2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            componentResources.ApplyResources(this.CmbxLED2, "CmbxLED2");
            this.CmbxLED2.FormattingEnabled = true;
            this.CmbxLED2.Name = "CmbxLED2";
            this.CmbxLED2.Tag = "2";
            this.CmbxLED2.SelectionChangeCommitted += new System.EventHandler(this.CmbxLED1_SelectedIndexChanged);
            // 
            // lblLED2
            // 
            componentResources.ApplyResources(this.lblLED2, "lblLED2");
            this.lblLED2.Name = "lblLED2";
            // 
            // GrpBxLED1
            // 
            this.GrpBxLED1.Controls.Add(this.lblLED1Info);
            this.GrpBxLED1.Controls.Add(this.CmbxLED1);
            this.GrpBxLED1.Controls.Add(this.lblLED1);
            componentResources.ApplyResources(this.GrpBxLED1, "GrpBxLED1");
            this.GrpBxLED1.Name = "GrpBxLED1";
            this.GrpBxLED1.TabStop = false;
            // 
            // lblLED1Info
            // 
            componentResources.ApplyResources(this.lblLED1Info, "lblLED1Info");
            this.lblLED1Info.Name = "lblLED1Info";
            // 
            // CmbxLED1
            // 
            this.CmbxLED1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            componentResources.ApplyResources(this.CmbxLED1, "CmbxLED1");
            this.CmbxLED1.FormattingEnabled = true;
            this.CmbxLED1.Name = "CmbxLED1";
            this.CmbxLED1.Tag = "1";
            this.CmbxLED1.SelectionChangeCommitted += new System.EventHandler(this.CmbxLED1_SelectedIndexChanged);
            // 
            // lblLED1
            // 
            componentResources.ApplyResources(this.lblLED1, "lblLED1");
            this.lblLED1.Name = "lblLED1";
            // 
            // pnlMetLEDCaption
            // 
            this.pnlMetLEDCaption.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.pnlMetLEDCaption.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlMetLEDCaption.Controls.Add(this.btnHelp);
            this.pnlMetLEDCaption.Controls.Add(this.lblMetLED);
            componentResources.ApplyResources(this.pnlMetLEDCaption, "pnlMetLEDCaption");
            this.pnlMetLEDCaption.Name = "pnlMetLEDCaption";
            // 
            // btnHelp
            // 
            this.btnHelp.BackColor = System.Drawing.Color.Transparent;
            this.btnHelp.CausesValidation = false;
            this.btnHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            componentResources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.FlatAppearance.BorderSize = 0;
            this.btnHelp.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
            this.btnHelp.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.btnHelp.Image = global::IxraRen.Properties.Resources.Apps_help_icon;
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = false;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // lblMetLED
            // 
            componentResources.ApplyResources(this.lblMetLED, "lblMetLED");
            this.lblMetLED.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblMetLED.ForeColor = System.Drawing.Color.Green;
            this.lblMetLED.Name = "lblMetLED";
            // 
            // MetrologicalLEDFrame
            // 
            componentResources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "MetrologicalLEDFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = ((System.Drawing.Image)(componentResources.GetObject("$this.PlugInImage")));
            this.Load += new System.EventHandler(this.MetrologicalLEDFrame_Load);
            this.VisibleChanged += new System.EventHandler(this.MetrologicalLEDFrame_VisibleChanged);
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.pnlMetLEDData.ResumeLayout(false);
            this.grpbxNotes.ResumeLayout(false);
            this.grpbxNotes.PerformLayout();
            this.grpbxFlashingRtProQ.ResumeLayout(false);
            this.grpbxFlashingRtProQ.PerformLayout();
            this.GrpBxFlashRate.ResumeLayout(false);
            this.pnlFlashingRate.ResumeLayout(false);
            this.pnlFlashingRate.PerformLayout();
            this.pnlMeterConstant.ResumeLayout(false);
            this.pnlMeterConstant.PerformLayout();
            this.GrpBxLED2.ResumeLayout(false);
            this.GrpBxLED2.PerformLayout();
            this.GrpBxLED1.ResumeLayout(false);
            this.GrpBxLED1.PerformLayout();
            this.pnlMetLEDCaption.ResumeLayout(false);
            this.pnlMetLEDCaption.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
