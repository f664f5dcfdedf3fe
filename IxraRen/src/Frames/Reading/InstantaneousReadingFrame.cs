/*
 * Reads instantaneous values from a connected meter and shows them in a fixed-layout parameter
 * list, a harmonics list and a phasor diagram, with export to PDF. On load, row labels are copied
 * by position from the master configuration and, for standard meters, surplus rows are removed.
 * The read button, the frame becoming visible and the auto refresh timer all call
 * ReadInstantaneous. It runs the controller's ReadProfieData through an asynchronous delegate, and
 * ReadProfileCallBack returns to the UI thread with Invoke. There it calls SetupValues on status
 * 0, or a failure path otherwise. iMeterType, FStatusCode and the timer state are shared across
 * these steps.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Evnevio.Components.Graphic;
using VelriNex;
using ZalviLin;
using System.IO;
using Spark.Extensions;
using System.Threading;
using System.Linq;
using System.Text;
using SEMDLMSReading;
using System.Resources;
using JalnoDor;

namespace IxraRen.Frames.Reading
{
    /// <summary>
    /// Members called here but not declared in this class, such as UpdateProgressStatusPlugIn,
    /// UpdateMeterStatusDetailPlugIn, ShowHelpUsingContextIDPlugIn, noConnectionPnl and
    /// contentPanel, come from the base frame.
    /// </summary>
    public class InstantaneousReadingFrame : BaseReadingFrame
    {
        /// <summary>
        /// Every configuration lookup, connection check and reading result in this frame goes
        /// through _panelMeter.FObjController. Only the PanelMeterFrame constructor assigns it.
        /// </summary>
        private PanelMeter _panelMeter;
        /// <summary>
        /// Set by GetMeterType. 0 is treated as LT throughout the display and diagram code.
        /// </summary>
        private UInt32 iMeterType;
        /// <summary>
        /// The field always names the diagram currently on splitContainer2.Panel2. SetupValues
        /// swaps in a new instance when two phases are missing, so code must read the field each
        /// time rather than keep a reference to an earlier diagram.
        /// </summary>
        VectorDiagram vectorDiag = new VectorDiagram();
        private ReadProfileDelegate _readProfileDataDelegate;
        /// <summary>
        /// Built again on each failed read and passed to Invoke with the operation code, so
        /// SetFailureStatus runs on the UI thread while the callback's worker thread waits.
        /// </summary>
        private UpdateProgressForm UpdateProgressFormDelegate;
        /// <summary>
        /// SetFailureStatus shows whichever instance is stored here. Once CommsBusyState has run,
        /// that is the form CommsBusyState created, not the one made on load.
        /// </summary>
        private Forms.ConnectionStatusForm frmStatus;
        /// <summary>
        /// Assigned in btnSave_Click just before each export, and called there synchronously with
        /// Invoke.
        /// </summary>
        private ReadPrintDelegate _readPrintDataDelegate;
        /// <summary>
        /// Holds the status of the last completed read. -1 until the first callback.
        /// </summary>
        int FStatusCode = -1;
        /// <summary>
        /// Row indices into listViewInstParameter. They must match the layout built in PrepairList.
        /// Rows 28 and above exist only for DC04 meters.
        /// </summary>
        private int MeterInfo_Item_RowIndex = 1;
        /// <summary>
        /// Each row index here names a value row that sits under a caption row built in
        /// PrepairList. For example, row 3 takes the firmware values under the captions that
        /// PrepairList writes on row 2 from list entries 5 to 8.
        /// </summary>
        private int FWInfo_Item_RowIndex = 3;
        private int ElecticalInfo_RowIndex = 5;
        private int CommisioningInfo_RowIndex = 7;
        /// <summary>
        /// Row 9 values sit under the captions on header row 8 (entries 18 to 20). Rows 11 and 12
        /// sit under the captions on row 10 (entries 22 to 24).
        /// </summary>
        private int PhaseVolt_Item_RowIndex = 9;
        private int LineVolt_Item_RowIndex = 11;
        private int PhaseAngle_Item_RowIndex = 12;
        /// <summary>
        /// Rows 14 and 15, line currents and current angles, sit under the captions written on
        /// header row 13 from entries 28 to 30.
        /// </summary>
        private int LineCurrent_Item_RowIndex = 14;
        private int CurrentAngle_Item_RowIndex = 15;
        /// <summary>
        /// PrepairList neither labels nor styles row 17, as with rows 1, 3, 5 and 7, so its label
        /// and look come from the item resources loaded in InitializeComponent. Its four value
        /// columns match the four captions on row 16.
        /// </summary>
        private int PowerFactor_Item_RowIndex = 17;
        /// <summary>
        /// Active, reactive and apparent power rows 19 to 21 each use four value columns, the
        /// fourth taking the System value, under the four captions of header row 18.
        /// </summary>
        private int ActivePower_Item_RowIndex = 19;
        private int ReactivePower_Item_RowIndex = 20;
        private int ApparentPower_Item_RowIndex = 21;
        /// <summary>
        /// THD rows 23 and 24 use three value columns, matching the three captions on header row
        /// 22.
        /// </summary>
        private int THDVoltage_Item_RowIndex = 23;
        private int THDCurrent_Item_RowIndex = 24;
        /// <summary>
        /// From here down, the indices point past row 25. setUpControls removes those rows for
        /// DLMS_Standard meters, and SetupValues writes them only for DC04 meters. Phase voltage
        /// RMS row 28 and current RMS row 32 use four value columns, matching the captions on rows
        /// 27 and 31.
        /// </summary>
        private int PhaseVoltageRMS_Item_RowIndex = 28;
        private int LineVoltageRMS_Item_RowIndex = 30;
        private int LineCurrentRMS_Item_RowIndex = 32;
        /// <summary>
        /// Flicker rows 34 and 35 sit under the three captions on header row 33. In SetupValues
        /// they are the only rows that show "-" in place of a NaN value.
        /// </summary>
        private int FlickerPST_Item_RowIndex = 34;
        private int FlickerPLT_Item_RowIndex = 35;
        /// <summary>
        /// Under-deviation, over-deviation and main signalling values go to rows 37, 39 and 41.
        /// Each sits directly below a header row (36, 38 and 40) whose captions come from
        /// PrepairList, while the value rows keep their resource labels.
        /// </summary>
        private int Underdeviation_Item_RowIndex = 37;
        private int Overdeviation_Item_RowIndex = 39;
        private int MainSignaling_Item_RowIndex = 41;
        /// <summary>
        /// Voltage unbalance is a single value, written to subitem 1 of this row only.
        /// </summary>
        private int PQVoltageUnbalance_Item_RowIndex = 42;

        /// <summary>
        /// Subitem 0 of every row is the label column, so value columns start at 1. The list is
        /// built with five column headers, which makes 4 the highest subitem index any of these
        /// constants may hold.
        /// </summary>
        private int MeterInfo_SubItem_MeterSrNo = 1;
        private int MeterInfo_SubItem_MeterType = 2;
        private int MeterInfo_SubItem_DateTime = 3;
        private int MeterInfo_SubItem_LDN = 4;

        /// <summary>
        /// Firmware values go to row 3, under the four captions that PrepairList writes on row 2.
        /// </summary>
        private int FWInfo_SubItem_FWName = 1;
        private int FWInfo_SubItem_FWVersion = 2;
        private int FWInfo_SubItem_MfgName = 3;
        private int FWInfo_SubItem_MfgYear = 4;

        /// <summary>
        /// Electrical ratings go to row 5, under the captions that PrepairList writes on header row
        /// 4 from entries 10 to 13.
        /// </summary>
        private int ElecticalInfo_PrimaryCurr = 1;
        private int ElecticalInfo_PrimaryVolt = 2;
        private int ElecticalInfo_SecCurrent = 3;
        private int ElecticalInfo_SecVolt = 4;

        /// <summary>
        /// The commissioning row has only three value columns, matching the three captions on row 6
        /// (entries 14 to 16). SetupValues leaves subitem 4 of row 7 untouched.
        /// </summary>
        private int CommisioningInfo_SubI_CT = 1;
        private int CommisioningInfo_SubI_PT = 2;
        private int CommisioningInfo_SubI_Freq = 3;
        /// <summary>
        /// This public flag is set by the read button and by the show path. SetupValues reads it to
        /// decide whether to unlock the auto refresh checkbox.
        /// </summary>
        public bool isReadButtonClicked;
        /// <summary>
        /// InitializeComponent declares a local variable with the same name. This field therefore
        /// stays null until the PanelMeterFrame constructor assigns it after InitializeComponent
        /// returns. ReadInstantaneous, the show path and the export messages all read strings
        /// through it.
        /// </summary>
        ResourceManager resources;
        /// <summary>
        /// Set true each time the frame becomes visible, and cleared by ReadInstantaneous after it
        /// fetches the meter type. A failed port check leaves it set, so the next read fetches the
        /// type instead.
        /// </summary>
        public bool isVisibleChanged;

        /// <summary>
        /// Matches the controller's PrintDLMSReadingData. btnSave_Click passes the file name and
        /// the selected harmonic session through it.
        /// </summary>
        private delegate int ReadPrintDelegate(string AFileName, bool OpenIt, int sessionID, bool isEnergy, int dropname);
        /// <summary>
        /// Matches the controller's ReadProfieData. The int result is the read status:
        /// ReadProfileCallBack treats 0 as success and any other value as a failure code for the
        /// dialog.
        /// </summary>
        private delegate int ReadProfileDelegate(int[] sessionIDArray, uint iMeterType);
        /// <summary>
        /// Parameterless wrapper used to run SetupValues on the UI thread through Invoke.
        /// </summary>
        private delegate void UpdateHandler();
        /// <summary>
        /// Carries the operation code into SetFailureStatus when that method is invoked from the
        /// callback thread.
        /// </summary>
        private delegate void UpdateProgressForm(int OpnCode);

        /// <summary>
        /// This constructor never calls setInitialVectorGUI, so the diagram is not placed on the
        /// panel either.
        /// </summary>
        public InstantaneousReadingFrame()
        {
            InitializeComponent();
        }
        /// <summary>
        /// This is the constructor that wires the frame to a meter. The parameterless one leaves
        /// _panelMeter null and resources unset, so the load and read paths would fail with it.
        /// </summary>
        public InstantaneousReadingFrame(PanelMeterFrame panelMeterFrame)
        {
            _panelMeter = panelMeterFrame.PanelMeter;
            InitializeComponent();
            // The diagram is added to the right-hand panel only after InitializeComponent has
            // created splitContainer2.
            setInitialVectorGUI();
            // GetType returns the runtime type, so the manager looks up resources for the actual
            // frame type.
            resources = new ResourceManager(GetType());
        }
        /// <summary>
        /// Adds the diagram to the panel. The caller must ensure the panel does not already hold
        /// another diagram. SetupValues disposes the old one first.
        /// </summary>
        private void setInitialVectorGUI()
        {
            splitContainer2.Panel2.Controls.Add(vectorDiag);
            vectorDiag.BackColor = Color.White;
            vectorDiag.Dock = DockStyle.Fill;
            vectorDiag.Anchor = AnchorStyles.None;
            vectorDiag.Size = new Size(450, 400);
            vectorDiag.Margin = (new Padding(3, 3, 3, 3));
            vectorDiag.AutoSize = true;
            vectorDiag.Location = new System.Drawing.Point(2, 2);
            // These settings give each diagram instance the same starting state. This matters
            // because SetupValues creates a fresh instance whenever two phases are missing.
            vectorDiag.CurrentFilter = 0;
            vectorDiag.ErrorMessage = "";
            vectorDiag.MeasuringMode = MeasuringMode.None;
            vectorDiag.Name = "VectorDiagram";
            vectorDiag.Quadrant = Quadrant.QI;
            vectorDiag.ShowQuadrantMarking = false;
            vectorDiag.VoltageFilter = 0;
        }

        #region Form Events
        private void InstantaneousReadingFrame_Load(object sender, EventArgs e)
        {

            // Created once here and reused by SetFailureStatus for each failure.
            frmStatus = new Forms.ConnectionStatusForm();

            //Set Culture Info
            System.Globalization.CultureInfo MyCI = System.Threading.Thread.CurrentThread.CurrentCulture;
            // Reassigns the culture to a fresh instance of the current culture by name, as
            // SetupValues and VisibleChanged also do.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(MyCI.Name);
            // Auto refresh starts off. The timer is enabled later only by checking the auto
            // refresh box, or by a read path while that box is checked.
            InstantTimer.Enabled = false;
            // PrepairList writes by fixed index into the 43 rows loaded in InitializeComponent.
            // setUpControls then deletes rows 26 and up for DLMS_Standard meters, so in that case
            // only the rows PrepairList filled up to 24, plus row 25, remain.
            PrepairList();
            setUpControls();
        }
       
        /// <summary>
        /// Colours subitems 1 through j of row i. Subitem 0 keeps the row's own colour. j must not
        /// exceed the row's last subitem index, or the indexer throws.
        /// </summary>
        public void SetBackcolour(int i, int j)
        {
            // Example: SetBackcolour(6, 3) colours subitems 1, 2 and 3 of row 6, and j = 0 colours
            // nothing.
            for (int k = 1; k <= j; k++)
            {
                listViewInstParameter.Items[i].SubItems[k].BackColor = SystemColors.Info;
            }
        }
        /// <summary>
        /// Fills header and label text from FListInstantaneousListReading by fixed position. The
        /// list must hold at least 52 entries for every meter, and at least 93 for DC04 meters,
        /// which also use indices 53 and 58 to 92. Indices 52 and 54 to 57 are not used. Row layout
        /// here must stay in step with the *_RowIndex and *_SubItem fields that SetupValues writes
        /// into.
        /// </summary>
        public void PrepairList()
        {
            // UseItemStyleForSubItems is turned off on each styled row. Otherwise per-subitem
            // fonts and the colours from SetBackcolour would be ignored, and the row style would
            // apply to every cell.
            listViewInstParameter.Items[0].Font = new Font(listViewInstParameter.Items[0].Font, FontStyle.Bold);
            // Header rows get ActiveBorder on the label cell and bold captions in SetBackcolour's
            // Info colour. The caption texts in each block name the value columns of the rows
            // beneath.
            listViewInstParameter.Items[0].BackColor = SystemColors.ActiveBorder;
            listViewInstParameter.Items[0].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[0].InstantParameterNameReading;
            listViewInstParameter.Items[0].UseItemStyleForSubItems = false;
            // List entries 1 to 4 become the captions over the meter information values that
            // SetupValues writes into row 1.
            listViewInstParameter.Items[0].SubItems[1].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[1].InstantParameterNameReading;
            listViewInstParameter.Items[0].SubItems[2].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[2].InstantParameterNameReading;
            listViewInstParameter.Items[0].SubItems[3].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[3].InstantParameterNameReading;
            listViewInstParameter.Items[0].SubItems[4].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[4].InstantParameterNameReading;
            listViewInstParameter.Items[0].SubItems[1].Font = new Font(listViewInstParameter.Items[0].SubItems[1].Font, FontStyle.Bold);
            listViewInstParameter.Items[0].SubItems[2].Font = new Font(listViewInstParameter.Items[0].SubItems[2].Font, FontStyle.Bold);
            listViewInstParameter.Items[0].SubItems[3].Font = new Font(listViewInstParameter.Items[0].SubItems[3].Font, FontStyle.Bold);
            listViewInstParameter.Items[0].SubItems[4].Font = new Font(listViewInstParameter.Items[0].SubItems[4].Font, FontStyle.Bold);

            this.SetBackcolour(0, 4);
            // Row 2 is a caption-only row: a blank label and bold captions from entries 5 to 8,
            // over the firmware values of row 3.
            listViewInstParameter.Items[2].Text = "";
            listViewInstParameter.Items[2].UseItemStyleForSubItems = false;
            listViewInstParameter.Items[2].SubItems[1].Font = new Font(listViewInstParameter.Items[2].SubItems[1].Font, FontStyle.Bold);
            listViewInstParameter.Items[2].SubItems[2].Font = new Font(listViewInstParameter.Items[2].SubItems[2].Font, FontStyle.Bold);
            listViewInstParameter.Items[2].SubItems[3].Font = new Font(listViewInstParameter.Items[2].SubItems[3].Font, FontStyle.Bold);
            listViewInstParameter.Items[2].SubItems[4].Font = new Font(listViewInstParameter.Items[2].SubItems[4].Font, FontStyle.Bold);
            listViewInstParameter.Items[2].SubItems[1].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[5].InstantParameterNameReading;
            listViewInstParameter.Items[2].SubItems[2].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[6].InstantParameterNameReading;
            listViewInstParameter.Items[2].SubItems[3].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[7].InstantParameterNameReading;
            listViewInstParameter.Items[2].SubItems[4].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[8].InstantParameterNameReading;
            this.SetBackcolour(2, 4);
            // Row 4 is a header with its own label (entry 9) and captions from entries 10 to 13,
            // over the electrical values of row 5.
            listViewInstParameter.Items[4].Font = new Font(listViewInstParameter.Items[4].Font, FontStyle.Bold);
            listViewInstParameter.Items[4].BackColor = SystemColors.ActiveBorder;
            listViewInstParameter.Items[4].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[9].InstantParameterNameReading;
            listViewInstParameter.Items[4].UseItemStyleForSubItems = false;
            listViewInstParameter.Items[4].SubItems[1].Font = new Font(listViewInstParameter.Items[4].SubItems[1].Font, FontStyle.Bold);
            listViewInstParameter.Items[4].SubItems[2].Font = new Font(listViewInstParameter.Items[4].SubItems[2].Font, FontStyle.Bold);
            listViewInstParameter.Items[4].SubItems[3].Font = new Font(listViewInstParameter.Items[4].SubItems[3].Font, FontStyle.Bold);
            listViewInstParameter.Items[4].SubItems[4].Font = new Font(listViewInstParameter.Items[4].SubItems[4].Font, FontStyle.Bold);

            listViewInstParameter.Items[4].SubItems[1].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[10].InstantParameterNameReading;
            listViewInstParameter.Items[4].SubItems[2].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[11].InstantParameterNameReading;
            listViewInstParameter.Items[4].SubItems[3].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[12].InstantParameterNameReading;
            listViewInstParameter.Items[4].SubItems[4].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[13].InstantParameterNameReading;
            this.SetBackcolour(4, 4);

            // Only three captions here, from entries 14 to 16, because commissioning row 7 carries
            // three values.
            listViewInstParameter.Items[6].Text = "";
            listViewInstParameter.Items[6].UseItemStyleForSubItems = false;
            listViewInstParameter.Items[6].SubItems[1].Font = new Font(listViewInstParameter.Items[6].SubItems[1].Font, FontStyle.Bold);
            listViewInstParameter.Items[6].SubItems[2].Font = new Font(listViewInstParameter.Items[6].SubItems[2].Font, FontStyle.Bold);
            listViewInstParameter.Items[6].SubItems[3].Font = new Font(listViewInstParameter.Items[6].SubItems[3].Font, FontStyle.Bold);
            listViewInstParameter.Items[6].SubItems[1].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[14].InstantParameterNameReading;
            listViewInstParameter.Items[6].SubItems[2].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[15].InstantParameterNameReading;
            listViewInstParameter.Items[6].SubItems[3].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[16].InstantParameterNameReading;
            this.SetBackcolour(6, 3);

            // Header row 8 labels the voltage block from entry 17 and captions phase voltage row 9
            // from entries 18 to 20.
            listViewInstParameter.Items[8].Font = new Font(listViewInstParameter.Items[8].Font, FontStyle.Bold);
            listViewInstParameter.Items[8].BackColor = SystemColors.ActiveBorder;
            listViewInstParameter.Items[8].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[17].InstantParameterNameReading;
            listViewInstParameter.Items[8].UseItemStyleForSubItems = false;
            listViewInstParameter.Items[8].SubItems[1].Font = new Font(listViewInstParameter.Items[8].SubItems[1].Font, FontStyle.Bold);
            listViewInstParameter.Items[8].SubItems[2].Font = new Font(listViewInstParameter.Items[8].SubItems[2].Font, FontStyle.Bold);
            listViewInstParameter.Items[8].SubItems[3].Font = new Font(listViewInstParameter.Items[8].SubItems[3].Font, FontStyle.Bold);
            listViewInstParameter.Items[8].SubItems[1].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[18].InstantParameterNameReading;
            listViewInstParameter.Items[8].SubItems[2].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[19].InstantParameterNameReading;
            listViewInstParameter.Items[8].SubItems[3].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[20].InstantParameterNameReading;
            this.SetBackcolour(8, 3);

            // Data rows like this one set their own back colour and do not call SetBackcolour, so
            // PrepairList does not give their value cells the Info colour.
            listViewInstParameter.Items[9].Font = new Font(listViewInstParameter.Items[9].Font, FontStyle.Bold);
            listViewInstParameter.Items[9].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[21].InstantParameterNameReading;
            listViewInstParameter.Items[9].UseItemStyleForSubItems = false;
            listViewInstParameter.Items[9].BackColor = SystemColors.Info;

            // Row 10 is a caption row for line voltages: a blank label and captions from entries
            // 22 to 24.
            listViewInstParameter.Items[10].Font = new Font(listViewInstParameter.Items[10].Font, FontStyle.Bold);
            listViewInstParameter.Items[10].Text = "";
            listViewInstParameter.Items[10].UseItemStyleForSubItems = false;
            listViewInstParameter.Items[10].SubItems[1].Font = new Font(listViewInstParameter.Items[10].SubItems[1].Font, FontStyle.Bold);
            listViewInstParameter.Items[10].SubItems[2].Font = new Font(listViewInstParameter.Items[10].SubItems[2].Font, FontStyle.Bold);
            listViewInstParameter.Items[10].SubItems[3].Font = new Font(listViewInstParameter.Items[10].SubItems[3].Font, FontStyle.Bold);
            listViewInstParameter.Items[10].SubItems[1].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[22].InstantParameterNameReading;
            listViewInstParameter.Items[10].SubItems[2].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[23].InstantParameterNameReading;
            listViewInstParameter.Items[10].SubItems[3].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[24].InstantParameterNameReading;
            this.SetBackcolour(10, 3);

            listViewInstParameter.Items[11].Font = new Font(listViewInstParameter.Items[11].Font, FontStyle.Bold);
            listViewInstParameter.Items[11].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[25].InstantParameterNameReading;
            listViewInstParameter.Items[11].UseItemStyleForSubItems = false;

            listViewInstParameter.Items[12].BackColor = SystemColors.Info;
            // Row 12 (phase angles) has no caption row directly above it. The nearest captions are
            // those on row 10.
            listViewInstParameter.Items[12].Font = new Font(listViewInstParameter.Items[12].Font, FontStyle.Bold);
            listViewInstParameter.Items[12].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[26].InstantParameterNameReading;
            listViewInstParameter.Items[12].UseItemStyleForSubItems = false;
            listViewInstParameter.Items[12].BackColor = SystemColors.Info;

            // Header row 13 captions both current rows below it, 14 and 15, from entries 28 to 30.
            listViewInstParameter.Items[13].Font = new Font(listViewInstParameter.Items[13].Font, FontStyle.Bold);
            listViewInstParameter.Items[13].BackColor = SystemColors.ActiveBorder;
            listViewInstParameter.Items[13].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[27].InstantParameterNameReading;
            listViewInstParameter.Items[13].UseItemStyleForSubItems = false;
            listViewInstParameter.Items[13].SubItems[1].Font = new Font(listViewInstParameter.Items[13].SubItems[1].Font, FontStyle.Bold);
            listViewInstParameter.Items[13].SubItems[2].Font = new Font(listViewInstParameter.Items[13].SubItems[2].Font, FontStyle.Bold);
            listViewInstParameter.Items[13].SubItems[3].Font = new Font(listViewInstParameter.Items[13].SubItems[3].Font, FontStyle.Bold);
            listViewInstParameter.Items[13].SubItems[1].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[28].InstantParameterNameReading;
            listViewInstParameter.Items[13].SubItems[2].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[29].InstantParameterNameReading;
            listViewInstParameter.Items[13].SubItems[3].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[30].InstantParameterNameReading;
            this.SetBackcolour(13, 3);

            listViewInstParameter.Items[14].Font = new Font(listViewInstParameter.Items[14].Font, FontStyle.Bold);
            listViewInstParameter.Items[14].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[31].InstantParameterNameReading;
            listViewInstParameter.Items[14].UseItemStyleForSubItems = false;
            listViewInstParameter.Items[14].BackColor = SystemColors.Info;

            listViewInstParameter.Items[15].Font = new Font(listViewInstParameter.Items[15].Font, FontStyle.Bold);
            listViewInstParameter.Items[15].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[32].InstantParameterNameReading;
            listViewInstParameter.Items[15].UseItemStyleForSubItems = false;
            listViewInstParameter.Items[15].BackColor = SystemColors.Info;

            // Header row 16 has four captions (entries 34 to 37) because power factor row 17 also
            // carries the system value in column 4.
            listViewInstParameter.Items[16].Font = new Font(listViewInstParameter.Items[16].Font, FontStyle.Bold);
            listViewInstParameter.Items[16].BackColor = SystemColors.ActiveBorder;
            listViewInstParameter.Items[16].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[33].InstantParameterNameReading;
            listViewInstParameter.Items[16].UseItemStyleForSubItems = false;
            listViewInstParameter.Items[16].SubItems[1].Font = new Font(listViewInstParameter.Items[16].SubItems[1].Font, FontStyle.Bold);
            listViewInstParameter.Items[16].SubItems[2].Font = new Font(listViewInstParameter.Items[16].SubItems[2].Font, FontStyle.Bold);
            listViewInstParameter.Items[16].SubItems[3].Font = new Font(listViewInstParameter.Items[16].SubItems[3].Font, FontStyle.Bold);
            listViewInstParameter.Items[16].SubItems[4].Font = new Font(listViewInstParameter.Items[16].SubItems[4].Font, FontStyle.Bold);
            listViewInstParameter.Items[16].SubItems[1].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[34].InstantParameterNameReading;
            listViewInstParameter.Items[16].SubItems[2].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[35].InstantParameterNameReading;
            listViewInstParameter.Items[16].SubItems[3].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[36].InstantParameterNameReading;
            listViewInstParameter.Items[16].SubItems[4].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[37].InstantParameterNameReading;
            this.SetBackcolour(16, 4);

            // Header row 18 captions the three power rows, 19 to 21, with four columns from
            // entries 39 to 42.
            listViewInstParameter.Items[18].Font = new Font(listViewInstParameter.Items[18].Font, FontStyle.Bold);
            listViewInstParameter.Items[18].BackColor = SystemColors.ActiveBorder;
            listViewInstParameter.Items[18].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[38].InstantParameterNameReading;
            listViewInstParameter.Items[18].UseItemStyleForSubItems = false;
            listViewInstParameter.Items[18].SubItems[1].Font = new Font(listViewInstParameter.Items[18].SubItems[1].Font, FontStyle.Bold);
            listViewInstParameter.Items[18].SubItems[2].Font = new Font(listViewInstParameter.Items[18].SubItems[2].Font, FontStyle.Bold);
            listViewInstParameter.Items[18].SubItems[3].Font = new Font(listViewInstParameter.Items[18].SubItems[3].Font, FontStyle.Bold);
            listViewInstParameter.Items[18].SubItems[4].Font = new Font(listViewInstParameter.Items[18].SubItems[4].Font, FontStyle.Bold);
            listViewInstParameter.Items[18].SubItems[1].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[39].InstantParameterNameReading;
            listViewInstParameter.Items[18].SubItems[2].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[40].InstantParameterNameReading;
            listViewInstParameter.Items[18].SubItems[3].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[41].InstantParameterNameReading;
            listViewInstParameter.Items[18].SubItems[4].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[42].InstantParameterNameReading;
            this.SetBackcolour(18, 4);

            listViewInstParameter.Items[19].Font = new Font(listViewInstParameter.Items[19].Font, FontStyle.Bold);
            listViewInstParameter.Items[19].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[43].InstantParameterNameReading;
            listViewInstParameter.Items[19].UseItemStyleForSubItems = false;
            listViewInstParameter.Items[19].BackColor = SystemColors.Info;

            listViewInstParameter.Items[20].Font = new Font(listViewInstParameter.Items[20].Font, FontStyle.Bold);
            listViewInstParameter.Items[20].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[44].InstantParameterNameReading;
            listViewInstParameter.Items[20].UseItemStyleForSubItems = false;
            listViewInstParameter.Items[20].BackColor = SystemColors.Info;


            listViewInstParameter.Items[21].Font = new Font(listViewInstParameter.Items[21].Font, FontStyle.Bold);
            listViewInstParameter.Items[21].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[45].InstantParameterNameReading;
            listViewInstParameter.Items[21].UseItemStyleForSubItems = false;
            listViewInstParameter.Items[21].BackColor = SystemColors.Info;

            // Header row 22 captions the two THD rows with three columns from entries 47 to 49.
            listViewInstParameter.Items[22].Font = new Font(listViewInstParameter.Items[22].Font, FontStyle.Bold);
            listViewInstParameter.Items[22].BackColor = SystemColors.ActiveBorder;
            listViewInstParameter.Items[22].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[46].InstantParameterNameReading;
            listViewInstParameter.Items[22].UseItemStyleForSubItems = false;
            listViewInstParameter.Items[22].SubItems[1].Font = new Font(listViewInstParameter.Items[22].SubItems[1].Font, FontStyle.Bold);
            listViewInstParameter.Items[22].SubItems[2].Font = new Font(listViewInstParameter.Items[22].SubItems[2].Font, FontStyle.Bold);
            listViewInstParameter.Items[22].SubItems[3].Font = new Font(listViewInstParameter.Items[22].SubItems[3].Font, FontStyle.Bold);
            listViewInstParameter.Items[22].SubItems[1].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[47].InstantParameterNameReading;
            listViewInstParameter.Items[22].SubItems[2].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[48].InstantParameterNameReading;
            listViewInstParameter.Items[22].SubItems[3].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[49].InstantParameterNameReading;
            this.SetBackcolour(22, 3);

            listViewInstParameter.Items[23].Font = new Font(listViewInstParameter.Items[23].Font, FontStyle.Bold);
            listViewInstParameter.Items[23].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[50].InstantParameterNameReading;
            listViewInstParameter.Items[23].UseItemStyleForSubItems = false;
            listViewInstParameter.Items[23].BackColor = SystemColors.Info;

            listViewInstParameter.Items[24].Font = new Font(listViewInstParameter.Items[24].Font, FontStyle.Bold);
            listViewInstParameter.Items[24].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[51].InstantParameterNameReading;
            listViewInstParameter.Items[24].UseItemStyleForSubItems = false;
            listViewInstParameter.Items[24].BackColor = SystemColors.Info;

            // *****DC 04 Parameters ****//

            if (this._panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)DLMSMeterCategory.DLMS_SE_DC04)
            {
                // Row 26 is a header label only, from entry 53, with no captions.
                listViewInstParameter.Items[26].Font = new Font(listViewInstParameter.Items[26].Font, FontStyle.Bold);
                listViewInstParameter.Items[26].BackColor = SystemColors.ActiveBorder;
                listViewInstParameter.Items[26].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[53].InstantParameterNameReading;
                listViewInstParameter.Items[26].UseItemStyleForSubItems = false;

                // Row 27 has four captions (entries 59 to 62) because phase voltage RMS row 28
                // includes a fourth value, V4RMS.
                listViewInstParameter.Items[27].Font = new Font(listViewInstParameter.Items[27].Font, FontStyle.Bold);
                listViewInstParameter.Items[27].BackColor = SystemColors.ActiveBorder;
                listViewInstParameter.Items[27].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[58].InstantParameterNameReading;
                listViewInstParameter.Items[27].UseItemStyleForSubItems = false;
                listViewInstParameter.Items[27].SubItems[1].Font = new Font(listViewInstParameter.Items[27].SubItems[1].Font, FontStyle.Bold);
                listViewInstParameter.Items[27].SubItems[2].Font = new Font(listViewInstParameter.Items[27].SubItems[2].Font, FontStyle.Bold);
                listViewInstParameter.Items[27].SubItems[3].Font = new Font(listViewInstParameter.Items[27].SubItems[3].Font, FontStyle.Bold);
                listViewInstParameter.Items[27].SubItems[4].Font = new Font(listViewInstParameter.Items[27].SubItems[4].Font, FontStyle.Bold);
                listViewInstParameter.Items[27].SubItems[1].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[59].InstantParameterNameReading;
                listViewInstParameter.Items[27].SubItems[2].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[60].InstantParameterNameReading;
                listViewInstParameter.Items[27].SubItems[3].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[61].InstantParameterNameReading;
                listViewInstParameter.Items[27].SubItems[4].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[62].InstantParameterNameReading;
                this.SetBackcolour(27, 4);

                listViewInstParameter.Items[28].Font = new Font(listViewInstParameter.Items[28].Font, FontStyle.Bold);
                listViewInstParameter.Items[28].BackColor = SystemColors.Info;
                listViewInstParameter.Items[28].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[63].InstantParameterNameReading;
                listViewInstParameter.Items[28].UseItemStyleForSubItems = false;

                // Row 29 is a caption-only row over line voltage RMS row 30, with three captions
                // from entries 64 to 66.
                listViewInstParameter.Items[29].Text = "";
                listViewInstParameter.Items[29].UseItemStyleForSubItems = false;
                listViewInstParameter.Items[29].SubItems[1].Font = new Font(listViewInstParameter.Items[29].SubItems[1].Font, FontStyle.Bold);
                listViewInstParameter.Items[29].SubItems[2].Font = new Font(listViewInstParameter.Items[29].SubItems[2].Font, FontStyle.Bold);
                listViewInstParameter.Items[29].SubItems[3].Font = new Font(listViewInstParameter.Items[29].SubItems[3].Font, FontStyle.Bold);
                listViewInstParameter.Items[29].SubItems[1].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[64].InstantParameterNameReading;
                listViewInstParameter.Items[29].SubItems[2].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[65].InstantParameterNameReading;
                listViewInstParameter.Items[29].SubItems[3].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[66].InstantParameterNameReading;
                this.SetBackcolour(29, 3);

                listViewInstParameter.Items[30].Font = new Font(listViewInstParameter.Items[30].Font, FontStyle.Bold);
                listViewInstParameter.Items[30].BackColor = SystemColors.Info;
                listViewInstParameter.Items[30].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[67].InstantParameterNameReading;
                listViewInstParameter.Items[30].UseItemStyleForSubItems = false;

                // Row 31 has four captions (entries 69 to 72) for the four current RMS values,
                // L1RMS to L4RMS, on row 32.
                listViewInstParameter.Items[31].Font = new Font(listViewInstParameter.Items[31].Font, FontStyle.Bold);
                listViewInstParameter.Items[31].BackColor = SystemColors.ActiveBorder;
                listViewInstParameter.Items[31].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[68].InstantParameterNameReading;
                listViewInstParameter.Items[31].UseItemStyleForSubItems = false;
                listViewInstParameter.Items[31].SubItems[1].Font = new Font(listViewInstParameter.Items[31].SubItems[1].Font, FontStyle.Bold);
                listViewInstParameter.Items[31].SubItems[2].Font = new Font(listViewInstParameter.Items[31].SubItems[2].Font, FontStyle.Bold);
                listViewInstParameter.Items[31].SubItems[3].Font = new Font(listViewInstParameter.Items[31].SubItems[3].Font, FontStyle.Bold);
                listViewInstParameter.Items[31].SubItems[4].Font = new Font(listViewInstParameter.Items[31].SubItems[4].Font, FontStyle.Bold);
                listViewInstParameter.Items[31].SubItems[1].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[69].InstantParameterNameReading;
                listViewInstParameter.Items[31].SubItems[2].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[70].InstantParameterNameReading;
                listViewInstParameter.Items[31].SubItems[3].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[71].InstantParameterNameReading;
                listViewInstParameter.Items[31].SubItems[4].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[72].InstantParameterNameReading;
                this.SetBackcolour(31, 4);

                listViewInstParameter.Items[32].Font = new Font(listViewInstParameter.Items[32].Font, FontStyle.Bold);
                listViewInstParameter.Items[32].BackColor = SystemColors.Info;
                listViewInstParameter.Items[32].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[73].InstantParameterNameReading;
                listViewInstParameter.Items[32].UseItemStyleForSubItems = false;

                // Header row 33 captions both flicker rows, 34 and 35, from entries 75 to 77.
                listViewInstParameter.Items[33].Font = new Font(listViewInstParameter.Items[33].Font, FontStyle.Bold);
                listViewInstParameter.Items[33].BackColor = SystemColors.ActiveBorder;
                listViewInstParameter.Items[33].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[74].InstantParameterNameReading;
                listViewInstParameter.Items[33].UseItemStyleForSubItems = false;
                listViewInstParameter.Items[33].SubItems[1].Font = new Font(listViewInstParameter.Items[33].SubItems[1].Font, FontStyle.Bold);
                listViewInstParameter.Items[33].SubItems[2].Font = new Font(listViewInstParameter.Items[33].SubItems[2].Font, FontStyle.Bold);
                listViewInstParameter.Items[33].SubItems[3].Font = new Font(listViewInstParameter.Items[33].SubItems[3].Font, FontStyle.Bold);
                listViewInstParameter.Items[33].SubItems[1].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[75].InstantParameterNameReading;
                listViewInstParameter.Items[33].SubItems[2].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[76].InstantParameterNameReading;
                listViewInstParameter.Items[33].SubItems[3].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[77].InstantParameterNameReading;
                this.SetBackcolour(33, 3);

                listViewInstParameter.Items[34].Font = new Font(listViewInstParameter.Items[34].Font, FontStyle.Bold);
                listViewInstParameter.Items[34].BackColor = SystemColors.Info;
                listViewInstParameter.Items[34].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[78].InstantParameterNameReading;
                listViewInstParameter.Items[34].UseItemStyleForSubItems = false;

                listViewInstParameter.Items[35].Font = new Font(listViewInstParameter.Items[35].Font, FontStyle.Bold);
                listViewInstParameter.Items[35].BackColor = SystemColors.Info;
                listViewInstParameter.Items[35].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[79].InstantParameterNameReading;
                listViewInstParameter.Items[35].UseItemStyleForSubItems = false;

                // Header rows 36, 38 and 40 each caption the value row directly beneath them (37,
                // 39 and 41). The labels of those value rows are not set here.
                listViewInstParameter.Items[36].Font = new Font(listViewInstParameter.Items[36].Font, FontStyle.Bold);
                listViewInstParameter.Items[36].BackColor = SystemColors.ActiveBorder;
                listViewInstParameter.Items[36].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[80].InstantParameterNameReading;
                listViewInstParameter.Items[36].UseItemStyleForSubItems = false;
                listViewInstParameter.Items[36].SubItems[1].Font = new Font(listViewInstParameter.Items[36].SubItems[1].Font, FontStyle.Bold);
                listViewInstParameter.Items[36].SubItems[2].Font = new Font(listViewInstParameter.Items[36].SubItems[2].Font, FontStyle.Bold);
                listViewInstParameter.Items[36].SubItems[3].Font = new Font(listViewInstParameter.Items[36].SubItems[3].Font, FontStyle.Bold);
                listViewInstParameter.Items[36].SubItems[1].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[81].InstantParameterNameReading;
                listViewInstParameter.Items[36].SubItems[2].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[82].InstantParameterNameReading;
                listViewInstParameter.Items[36].SubItems[3].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[83].InstantParameterNameReading;
                this.SetBackcolour(36, 3);

                listViewInstParameter.Items[38].Font = new Font(listViewInstParameter.Items[38].Font, FontStyle.Bold);
                listViewInstParameter.Items[38].BackColor = SystemColors.ActiveBorder;
                listViewInstParameter.Items[38].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[84].InstantParameterNameReading;
                listViewInstParameter.Items[38].UseItemStyleForSubItems = false;
                listViewInstParameter.Items[38].SubItems[1].Font = new Font(listViewInstParameter.Items[38].SubItems[1].Font, FontStyle.Bold);
                listViewInstParameter.Items[38].SubItems[2].Font = new Font(listViewInstParameter.Items[38].SubItems[2].Font, FontStyle.Bold);
                listViewInstParameter.Items[38].SubItems[3].Font = new Font(listViewInstParameter.Items[38].SubItems[3].Font, FontStyle.Bold);
                listViewInstParameter.Items[38].SubItems[1].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[85].InstantParameterNameReading;
                listViewInstParameter.Items[38].SubItems[2].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[86].InstantParameterNameReading;
                listViewInstParameter.Items[38].SubItems[3].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[87].InstantParameterNameReading;
                this.SetBackcolour(38, 3);

                listViewInstParameter.Items[40].Font = new Font(listViewInstParameter.Items[40].Font, FontStyle.Bold);
                listViewInstParameter.Items[40].BackColor = SystemColors.ActiveBorder;
                listViewInstParameter.Items[40].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[88].InstantParameterNameReading;
                listViewInstParameter.Items[40].UseItemStyleForSubItems = false;
                listViewInstParameter.Items[40].SubItems[1].Font = new Font(listViewInstParameter.Items[40].SubItems[1].Font, FontStyle.Bold);
                listViewInstParameter.Items[40].SubItems[2].Font = new Font(listViewInstParameter.Items[40].SubItems[2].Font, FontStyle.Bold);
                listViewInstParameter.Items[40].SubItems[3].Font = new Font(listViewInstParameter.Items[40].SubItems[3].Font, FontStyle.Bold);
                listViewInstParameter.Items[40].SubItems[1].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[89].InstantParameterNameReading;
                listViewInstParameter.Items[40].SubItems[2].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[90].InstantParameterNameReading;
                listViewInstParameter.Items[40].SubItems[3].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[91].InstantParameterNameReading;
                this.SetBackcolour(40, 3);

                // Row 42 gets a header style and a label from entry 92. SetupValues also writes
                // the voltage unbalance value into its first value column.
                listViewInstParameter.Items[42].Font = new Font(listViewInstParameter.Items[42].Font, FontStyle.Bold);
                listViewInstParameter.Items[42].BackColor = SystemColors.ActiveBorder;
                listViewInstParameter.Items[42].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListInstantaneousListReading[92].InstantParameterNameReading;
                listViewInstParameter.Items[42].UseItemStyleForSubItems = false;
            }
        }
        /// <summary>
        /// Hides the date labels until a DC04 read supplies a harmonics timestamp. Harmonics must
        /// be listed before trimming rows, since both depend on the same meter type.
        /// </summary>
        private void setUpControls()
        {
            // Both date labels start hidden. setUpHarmonics shows them only for DC04 meters, and
            // nothing in this file hides them again.
            lblDateTime.Visible = false;
            lblHarmonicsDateTime.Visible = false;
            // Auto refresh is offered only for TCP/IP connections.
            chkAutoRefresh.Visible = this._panelMeter.FObjController.FObjConfigurationData.FObjComSettings.FConnectionType == ConfigurationData.eConnectionType.TCPIP;
            // Populating cmbHarmonic here means a session is selected before the first read, since
            // GetInstantaneousSessionArray and setUpHarmonics both read cmbHarmonic.SelectedValue.
            GetHarmonicsList(_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListObisCodeReading);

            // The count is read once before deleting. Example: with 43 rows the loop removes
            // indices 42 down to 26, leaving 26 rows, 0 to 25.
            int rowsCountInstView = listViewInstParameter.Items.Count;
            // For standard meters, rows from the end down to 26 are removed, keeping rows 0 to 25.
            // Deleting from the end keeps the remaining indices valid during the loop. The row
            // index constants above 25 are valid only for DC04.
            if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)DLMSMeterCategory.DLMS_Standard)
            {
                // The loop bound 25 must match the last row PrepairList fills for non-DC04 meters
                // (24), plus the spacer row at 25.
                for (int i = rowsCountInstView - 1; i > 25; i--)
                {

                    listViewInstParameter.Items.RemoveAt(i);
                }
            }
        }

        #endregion
        #region Button Events

        /// <summary>
        /// Fills the harmonics selector with the sessions it may request. DC04 meters offer
        /// SessionIDs 5 to 8, other meters only 5 and 6, ordered by SessionID so the first entry is
        /// 5 when present. If no matching session is configured, the combo is empty and
        /// SelectedValue is null, which later reads convert or cast.
        /// </summary>
        private void GetHarmonicsList(List<ConfigurationData.OBISCodeReading> AHarmonicsList)
        {
            try
            {
                // Example: configured sessions 1, 5, 6 and 7 give [5, 6, 7] on a DC04 meter and
                // [5, 6] otherwise. Session 1, which every read requests, never appears in the
                // combo.
                if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)DLMSMeterCategory.DLMS_SE_DC04)
                {
                    var harmonicsList = AHarmonicsList.Where(harmonic => harmonic.SessionID == 5 || harmonic.SessionID == 6 || harmonic.SessionID == 7 || harmonic.SessionID == 8)
                    .OrderBy(harmonic => harmonic.SessionID)
                   .Select(harmonic => new { Description = harmonic.Description, SessionID = harmonic.SessionID }).ToList();

                    // DisplayMember and ValueMember are set after DataSource, and both name
                    // properties of the anonymous type. Renaming either property breaks the
                    // binding silently.
                    cmbHarmonic.DataSource = harmonicsList;
                    cmbHarmonic.DisplayMember = "Description";
                    cmbHarmonic.ValueMember = "SessionID";
                }
                else
                {
                    var harmonicsList = AHarmonicsList.Where(harmonic => harmonic.SessionID == 5 || harmonic.SessionID == 6)
                    .OrderBy(harmonic => harmonic.SessionID)
                   .Select(harmonic => new { Description = harmonic.Description, SessionID = harmonic.SessionID }).ToList();
                    // The combo is built only from setUpControls, which runs on Load, so sessions
                    // configured later do not appear until the frame loads again.
                    cmbHarmonic.DataSource = harmonicsList;
                    cmbHarmonic.DisplayMember = "Description";
                    cmbHarmonic.ValueMember = "SessionID";
                }


            }
            catch (Exception ex)
            {
                // A failure here is only logged, and the combo may stay unbound. In that case
                // later session lookups see a null SelectedValue.
                Logger.Log("InstantaneousReadingFrame", "GetHarmonicsList - On Exe: " + ex.Message);
            }
        }

        /// <summary>
        /// Read Instantaneous Button Cliked
        /// </summary>
        /// 
        private void btnReadParameters_Click(object sender, EventArgs e)
        {
            try
            {
                // Read controls stay locked until SetupValues or a failure path re-enables them.
                btnReadParameters.Enabled = false;
                // Setting this flag lets SetupValues re-enable the auto refresh checkbox after the
                // read it starts.
                isReadButtonClicked = true;
                chkAutoRefresh.Enabled = false;
                // ReadInstantaneous returns as soon as the asynchronous read is started. Results
                // arrive in ReadProfileCallBack.
                ReadInstantaneous();
            }
            catch (Exception ex)
            {
                // ReadInstantaneous catches its own exceptions after its first call. This handler
                // therefore sees only failures from the assignments above or from
                // UpdateProgressStatusPlugIn(-1).
                btnReadParameters.Enabled = true;
                Logger.Log("InstantaneousReadingFrame", "btnReadParameters_Click - On Exe: " + ex.Message);
            }
        }

        #endregion

        #region Timer Events

        /// <summary>
        /// InstantaneousTimer Event, for the Auto refreh purpose will Read Instantaneous data
        /// </summary>
        ///
        private void InstantTimer_Tick(object sender, EventArgs e)
        {
            // For a Windows Forms timer, Stop also sets Enabled to false, so either line alone
            // halts further ticks until a read path re-arms it. Ticks run on the UI thread, so
            // this handler cannot interrupt SetupValues.
            InstantTimer.Enabled = false;
            InstantTimer.Stop();
            ReadInstantaneous();
        }

        #endregion
        #region General Methods

        /// <summary>
        /// Read Instantaneous Delegate called
        /// </summary>
        ///
        private void ReadInstantaneous()
        {
            // -1 is reported before any work starts, and ReadProfileCallBack later reports the
            // real status code. The call sits outside the try, so an exception from it propagates
            // to the caller.
            this.UpdateProgressStatusPlugIn(-1);

            try
            {
                // When the port check fails, no read starts and no dialog is shown. Under auto
                // refresh the timer is re-armed so the next tick tries again.
                if (!_panelMeter.FObjController.CheckComport())
                {
                    Logger.Log("InstantaneousReadingFrame", "ReadInstantaneous: Communication failure");
                    this.Cursor = Cursors.Default;
                    if (chkAutoRefresh.Checked && !InstantTimer.Enabled && this.Visible)
                    {
                        btnReadParameters.Enabled = !chkAutoRefresh.Checked;
                        InstantTimer.Enabled = true;
                        InstantTimer.Start();
                    }
                    // The read button stays disabled while auto refresh is checked, whichever
                    // branch ran above.
                    btnReadParameters.Enabled = !chkAutoRefresh.Checked;
                }
                else
                {
                    // The status detail is pushed to the plug-in before the read starts, using the
                    // same resource string as the show path.
                    this.UpdateMeterStatusDetailPlugIn(_panelMeter.FObjController.ReturnMeterStatusDetails(_panelMeter.FObjController.FObjConfigurationData, false, true, resources.GetString("RS_Instantaneous_Reading_status")));
                    // Built from the current harmonic selection before the wait cursor is set.
                    int[] sessionIDArray = GetInstantaneousSessionArray();

                    // SetupValues and the failure paths in ReadProfileCallBack set the cursor back
                    // to the default.
                    this.Cursor = Cursors.WaitCursor;
                    // The meter type (LT or HT) is fetched again only after the frame becomes
                    // visible, not on every timer tick. iMeterType keeps the last fetched value in
                    // between.
                    if (isVisibleChanged)
                    {
                        // GetMeterType writes into iMeterType through ref. A value of 0 then
                        // switches SetupValues and the diagram code to their LT layout.
                        _panelMeter.FObjController.GetMeterType(ConstantDeclaration.OBISCodeDataID.LTorHT, ref iMeterType);
                        isVisibleChanged = false;
                    }
                    // A new delegate is stored in the field on each read, because
                    // ReadProfileCallBack calls EndInvoke on that field. Starting a second read
                    // before the first completes would replace the delegate the first callback
                    // uses.
                    _readProfileDataDelegate = new ReadProfileDelegate(_panelMeter.FObjController.ReadProfieData);
                    // The callback argument routes completion to ReadProfileCallBack on a thread
                    // other than the UI thread, which is why control access there goes through
                    // Invoke.
                    _readProfileDataDelegate.BeginInvoke(sessionIDArray, iMeterType, new AsyncCallback(ReadProfileCallBack), null);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("InstantaneousReadingFrame", "ReadInstantaneous - On Exe: " + ex.Message);
            }
        }

        /// <summary>
        /// Session 1 is always requested, plus the harmonic session currently selected. A null
        /// SelectedValue converts to 0 through Convert.ToInt32.
        /// </summary>
        private int[] GetInstantaneousSessionArray()
        {

            // Order matters: the callee receives session 1 first.
            return new int[] { 1, Convert.ToInt32(cmbHarmonic.SelectedValue) };
        }
        /// <summary>
        /// Read Profile CallBack
        /// </summary>
        private void ReadProfileCallBack(IAsyncResult ar)
        {
            // Declared outside the try so the final lambda can capture it. It stays 0 if EndInvoke
            // throws, but then the catch skips the status report.
            int RSCode = 0;
            try
            {
                // EndInvoke waits for and returns the read status. It also rethrows any exception
                // raised inside ReadProfieData, which the catch below logs.
                RSCode = _readProfileDataDelegate.EndInvoke(ar);
                // Stored before any dialog is built, because SetFailureStatus reads FStatusCode
                // rather than taking the code as an argument.
                FStatusCode = RSCode;
                if (RSCode == 0)
                {
                    // Invoke blocks this worker thread until SetupValues has finished on the UI
                    // thread, so the status report below always follows the filled list.
                    this.Invoke(new UpdateHandler(SetupValues));
                }
                else
                {
                    // The lambda restores the cursor and the button and, under auto refresh,
                    // re-arms the timer. All of this happens before any failure dialog.
                    this.Invoke(new MethodInvoker(() =>
                    {
                        this.Cursor = Cursors.Default;
                        btnReadParameters.Enabled = !chkAutoRefresh.Checked;
                        if (chkAutoRefresh.Checked && !InstantTimer.Enabled && this.Visible)
                        {
                            InstantTimer.Enabled = true;
                            InstantTimer.Start();
                        }
                    }));
                    // chkAutoRefresh.Checked is read from the worker thread here, outside Invoke.
                    if (!chkAutoRefresh.Checked)
                    {
                        // Without auto refresh the failure dialog is shown, and Invoke keeps this
                        // thread waiting until the user closes that modal dialog.
                        this.UpdateProgressFormDelegate = new UpdateProgressForm(SetFailureStatus);
                        this.Invoke(UpdateProgressFormDelegate, (int)ZalviLin.OperationTypeDescription.OperationTypes.READ_INSTANT_PARAMETERS);
                    }
                }

                // The status is passed to the plug-in after both success and failure, always on
                // the UI thread.
                this.Invoke(new MethodInvoker(() =>
                {
                    // RSCode here is the value EndInvoke returned, the same as FStatusCode.
                    UpdateProgressStatusPlugIn(RSCode);
                }));
            }
            catch (Exception ex)
            {
                Logger.Log("InstantaneousReadingFrame", "ReadProfileCallBack - On Exe: " + ex.Message);
            }
        }

        /// <summary>
        /// Shows the failure dialog modally with the message for FStatusCode, then restores the
        /// read button. The timer is re-armed only after the user closes the dialog, and only while
        /// auto refresh is on and the frame is visible.
        /// </summary>
        public void SetFailureStatus(int Opncode)
        {
            string sOperationName = "";
            string sStatusMsg = "";
            string sResultMsg = "";
            // SetUpFailure fills all three strings from the operation code. The status string is
            // then replaced by the text for FStatusCode, so only the operation and result strings
            // come from SetUpFailure.
            OperationTypeDescription.SetUpFailure(Opncode, ref sOperationName, ref sStatusMsg, ref sResultMsg);
            frmStatus.SetOperationMessage(sOperationName);
            sStatusMsg = StatusMessageDescription.GetStatusMessages(FStatusCode);
            frmStatus.SetStatusMessage(sStatusMsg);
            frmStatus.SetResultMessage(sResultMsg);
            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;
            frmStatus.ShowDialog();
            // Runs after the dialog closes. The button follows the checkbox and is enabled only
            // when auto refresh is off.
            btnReadParameters.Enabled = !chkAutoRefresh.Checked;
            if (chkAutoRefresh.Checked && !InstantTimer.Enabled && this.Visible)
            {
                InstantTimer.Enabled = true;
                InstantTimer.Start();
            }
        }
        /// <summary>
        /// SetupValues from the dataset to the respective variables
        /// </summary>
        private void SetupValues()
        {
            // Replaces the thread culture with a new instance of the same name. The "#0.00"
            // formats below then use that culture's decimal separator.
            System.Globalization.CultureInfo MyCI = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(MyCI.Name);

            string sMeterWireType = string.Empty;
            try
            {
                // Layout is suspended while dozens of cells change, and resumed once the list is
                // complete.
                listViewInstParameter.SuspendLayout();
                // The wire type text is read once. It is reused for the LT test on primary
                // voltage, the harmonics column layout and the diagram call.
                sMeterWireType = _panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.MeterWireTypeDescription;
                _panelMeter.FObjController.MeterTypeDescription = _panelMeter.FObjController.MeterTypeDescription;

                // Cells are addressed by the row and subitem constants declared above. Moving a
                // row in the resources means changing the constant, not this code.
                listViewInstParameter.Items[MeterInfo_Item_RowIndex].SubItems[MeterInfo_SubItem_MeterSrNo].Text = _panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.MeterSerialNumber;
                listViewInstParameter.Items[MeterInfo_Item_RowIndex].SubItems[MeterInfo_SubItem_MeterType].Text = sMeterWireType;
                // Meter time is formatted with a fixed pattern, so only month names follow the
                // culture.
                listViewInstParameter.Items[MeterInfo_Item_RowIndex].SubItems[MeterInfo_SubItem_DateTime].Text =
                    _panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.MeterDateTime.ToString("dd-MMM-yyyy HH:mm:ss");

                // The logical device name shown here is also what GetManufacturerName inspects for
                // the manufacturer cell below.
                listViewInstParameter.Items[MeterInfo_Item_RowIndex].SubItems[MeterInfo_SubItem_LDN].Text =
                    _panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.LogicalDeviceName.ToString();

                listViewInstParameter.Items[FWInfo_Item_RowIndex].SubItems[FWInfo_SubItem_FWName].Text
                    = _panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.FirmwareName.ToString();
                listViewInstParameter.Items[FWInfo_Item_RowIndex].SubItems[FWInfo_SubItem_FWVersion].Text
                    = _panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.FirmwarVersion.ToString();
                // GetManufacturerName returns an empty string when its lookup throws, leaving this
                // cell blank.
                listViewInstParameter.Items[FWInfo_Item_RowIndex].SubItems[FWInfo_SubItem_MfgName].Text = GetManufacturerName();
                listViewInstParameter.Items[FWInfo_Item_RowIndex].SubItems[FWInfo_SubItem_MfgYear].Text = _panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.ManufactureYear.ToString();

                listViewInstParameter.Items[ElecticalInfo_RowIndex].SubItems[ElecticalInfo_PrimaryCurr].Text
                    = _panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.PrimaryCurrent.ToString();
                // Primary voltage is shown as "-" whenever the wire type text contains "LT" in any
                // letter case. This is an independent test from iMeterType.
                listViewInstParameter.Items[ElecticalInfo_RowIndex].SubItems[ElecticalInfo_PrimaryVolt].Text
                    = sMeterWireType.ToUpper().Contains("LT") ? "-" : _panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.PrimaryVoltage.ToString();
                listViewInstParameter.Items[ElecticalInfo_RowIndex].SubItems[ElecticalInfo_SecCurrent].Text
                    = _panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.SecondaryCurrent.ToString();
                listViewInstParameter.Items[ElecticalInfo_RowIndex].SubItems[ElecticalInfo_SecVolt].Text
                    = _panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.SecondaryVoltage.ToString();

                listViewInstParameter.Items[CommisioningInfo_RowIndex].SubItems[CommisioningInfo_SubI_CT].Text
                    = _panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.CTRatio.ToString();
                listViewInstParameter.Items[CommisioningInfo_RowIndex].SubItems[CommisioningInfo_SubI_PT].Text
                    = _panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.VTRatio.ToString();
                // Frequency and most numeric values below are rounded to two places and then
                // formatted with "#0.00", which prints two decimals and at least one integer
                // digit. Example: 49.996 rounds to 50 and shows as 50.00, and 0.5 shows as 0.50.
                listViewInstParameter.Items[CommisioningInfo_RowIndex].SubItems[CommisioningInfo_SubI_Freq].Text
                    = (Math.Round(_panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.Frequency, 2)).ToString("#0.00");

                // The first phase voltage column is written the same way for both meter types.
                listViewInstParameter.Items[PhaseVolt_Item_RowIndex].SubItems[1].Text =
                    (Math.Round(_panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.V1, 2)).ToString("#0.00");
                // iMeterType 0 is treated as LT (see isTwophaseMissing). In that mode the middle
                // phase shows "-", and the third column shows V2 rather than V3.
                if (iMeterType == 0)
                {
                    listViewInstParameter.Items[PhaseVolt_Item_RowIndex].SubItems[2].Text = "-";
                    listViewInstParameter.Items[PhaseVolt_Item_RowIndex].SubItems[3].Text =
                       (Math.Round(_panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.V2, 2)).ToString("#0.00");
                }
                else
                {
                    listViewInstParameter.Items[PhaseVolt_Item_RowIndex].SubItems[2].Text
                        = (Math.Round(_panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.V2, 2)).ToString("#0.00");
                    listViewInstParameter.Items[PhaseVolt_Item_RowIndex].SubItems[3].Text =
                      (Math.Round(_panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.V3, 2)).ToString("#0.00");
                }
                // Line voltages fill all three columns for every meter type, unlike the phase
                // voltage row above.
                listViewInstParameter.Items[LineVolt_Item_RowIndex].SubItems[1].Text
                    = (Math.Round(_panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.V12, 2)).ToString("#0.00");

                listViewInstParameter.Items[LineVolt_Item_RowIndex].SubItems[2].Text
                    = (Math.Round(_panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.V23, 2)).ToString("#0.00");

                listViewInstParameter.Items[LineVolt_Item_RowIndex].SubItems[3].Text
                    = (Math.Round(_panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.V31, 2)).ToString("#0.00");
                // The first phase angle is the reference, so it is always shown as 0.
                listViewInstParameter.Items[PhaseAngle_Item_RowIndex].SubItems[1].Text = "0";

                // In LT mode the second phase angle is fixed at 0, not read from the meter.
                if (iMeterType == 0)
                {
                    listViewInstParameter.Items[PhaseAngle_Item_RowIndex].SubItems[2].Text = "0";
                }
                else
                {
                    listViewInstParameter.Items[PhaseAngle_Item_RowIndex].SubItems[2].Text =
                      (Math.Round(_panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.PhaseAngleV12, 2)).ToString("#0.00");
                }
                // The displayed third phase angle is the V31 angle taken from a full turn.
                // Example: 240 gives 120. An input of 0 gives 360, which the wrap below folds back
                // to 0. Negative inputs produce values above 360, and those are also reduced by
                // only one turn.
                double dValue = (float)360 - _panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.PhaseAngleV31;
                if (dValue >= 360)
                {
                    dValue -= 360;
                }
                listViewInstParameter.Items[PhaseAngle_Item_RowIndex].SubItems[3].Text =
                    (Math.Round(dValue, 2)).ToString("#0.00");
                // In LT mode only the middle current column is replaced by "-". L1 and L3 are
                // always shown.
                listViewInstParameter.Items[LineCurrent_Item_RowIndex].SubItems[1].Text =
                    (Math.Round(_panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.L1, 2)).ToString("#0.00");
                if (iMeterType == 0)
                    listViewInstParameter.Items[LineCurrent_Item_RowIndex].SubItems[2].Text = "-";
                else
                {
                    // L2 is cast to float before rounding, while the other currents are rounded
                    // directly.
                    listViewInstParameter.Items[LineCurrent_Item_RowIndex].SubItems[2].Text = (Math.Round((float)(_panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.L2), 2)).ToString("#0.00");
                }
                listViewInstParameter.Items[LineCurrent_Item_RowIndex].SubItems[3].Text =
                    (Math.Round(_panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.L3, 2)).ToString("#0.00");
                listViewInstParameter.Items[CurrentAngle_Item_RowIndex].SubItems[1].Text =
                    (Math.Round(_panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.CurrentPhaseAngleL1, 2)).ToString("#0.00");
                // The middle current angle is replaced by "-" in LT mode, as its current is.
                if (iMeterType == 0)
                    listViewInstParameter.Items[CurrentAngle_Item_RowIndex].SubItems[2].Text = "-";
                else
                    listViewInstParameter.Items[CurrentAngle_Item_RowIndex].SubItems[2].Text = (Math.Round(_panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.CurrentPhaseAngleL2, 2)).ToString("#0.00");
                listViewInstParameter.Items[CurrentAngle_Item_RowIndex].SubItems[3].Text =
                    (Math.Round(_panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.CurrentPhaseAngleL3, 2)).ToString("#0.00");
                // Power factors are rounded to two places for every meter type. setUpVectorDiagram
                // later turns the same PF1 to PF3 values into current angles.
                listViewInstParameter.Items[PowerFactor_Item_RowIndex].SubItems[1].Text =
                    (Math.Round(_panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.PF1, 2)).ToString("#0.00");
                listViewInstParameter.Items[PowerFactor_Item_RowIndex].SubItems[2].Text =
                    (Math.Round(_panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.PF2, 2)).ToString("#0.00");
                listViewInstParameter.Items[PowerFactor_Item_RowIndex].SubItems[3].Text =
                    (Math.Round(_panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.PF3, 2)).ToString("#0.00");

                listViewInstParameter.Items[PowerFactor_Item_RowIndex].SubItems[4].Text =
                    (Math.Round(_panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.SystemPowerFactor, 2)).ToString("#0.00");
                // One multiplier, for the ACTIVE_POWER_CT_LESS_CHEKC parameter type, scales every
                // active, reactive and apparent power cell below. Changing it changes all twelve
                // power values together. Example: with a multiplier of 0.001, a raw value of 1500
                // displays as 1.50.
                double dPowerMultiplier = DLMSReadingConstants.GetUnitsMultiplier(DLMSReadingConstants.ParamType.pPower);
                double dPowerValue = 0;
                dPowerValue = Convert.ToDouble(_panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.ActivePowerTotalL1) * dPowerMultiplier;
                listViewInstParameter.Items[ActivePower_Item_RowIndex].SubItems[1].Text =
                    (Math.Round(dPowerValue, 2)).ToString("#0.00");
                dPowerValue = Convert.ToDouble(_panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.ActivePowerTotalL2) * dPowerMultiplier;
                listViewInstParameter.Items[ActivePower_Item_RowIndex].SubItems[2].Text =
                  (Math.Round(dPowerValue, 2)).ToString("#0.00");
                dPowerValue = Convert.ToDouble(_panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.ActivePowerTotalL3) * dPowerMultiplier;
                listViewInstParameter.Items[ActivePower_Item_RowIndex].SubItems[3].Text =
                      (Math.Round(dPowerValue, 2)).ToString("#0.00");
                dPowerValue = Convert.ToDouble(_panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.SystemActivePowerTotal) * dPowerMultiplier;
                listViewInstParameter.Items[ActivePower_Item_RowIndex].SubItems[4].Text =
                        (Math.Round(dPowerValue, 2)).ToString("#0.00");

                dPowerValue = Convert.ToDouble(_panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.ReactivePowerL1) * dPowerMultiplier;
                listViewInstParameter.Items[ReactivePower_Item_RowIndex].SubItems[1].Text =
                      (Math.Round(dPowerValue, 2)).ToString("#0.00");
                dPowerValue = Convert.ToDouble(_panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.ReactivePowerL2) * dPowerMultiplier;
                listViewInstParameter.Items[ReactivePower_Item_RowIndex].SubItems[2].Text =
                       (Math.Round(dPowerValue, 2)).ToString("#0.00");
                dPowerValue = Convert.ToDouble(_panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.ReactivePowerL3) * dPowerMultiplier;
                listViewInstParameter.Items[ReactivePower_Item_RowIndex].SubItems[3].Text =
                      (Math.Round(dPowerValue, 2)).ToString("#0.00");
                dPowerValue = Convert.ToDouble(_panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.SystemReactivePower) * dPowerMultiplier;

                listViewInstParameter.Items[ReactivePower_Item_RowIndex].SubItems[4].Text =
                      (Math.Round(dPowerValue, 2)).ToString("#0.00");
                dPowerValue = Convert.ToDouble(_panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.ApparentPowerL1) * dPowerMultiplier;
                listViewInstParameter.Items[ApparentPower_Item_RowIndex].SubItems[1].Text =
                      (Math.Round(dPowerValue, 2)).ToString("#0.00");

                dPowerValue = Convert.ToDouble(_panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.ApparentPowerL2) * dPowerMultiplier;
                listViewInstParameter.Items[ApparentPower_Item_RowIndex].SubItems[2].Text =
                      (Math.Round(dPowerValue, 2)).ToString("#0.00");

                dPowerValue = Convert.ToDouble(_panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.ApparentPowerL3) * dPowerMultiplier;
                listViewInstParameter.Items[ApparentPower_Item_RowIndex].SubItems[3].Text =
                      (Math.Round(dPowerValue, 2)).ToString("#0.00");

                dPowerValue = Convert.ToDouble(_panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.SystemApparentPower) * dPowerMultiplier;
                listViewInstParameter.Items[ApparentPower_Item_RowIndex].SubItems[4].Text =
                      (Math.Round(dPowerValue, 2)).ToString("#0.00");

                // THD values are shown unscaled, unlike the power rows above.
                listViewInstParameter.Items[THDVoltage_Item_RowIndex].SubItems[1].Text =
                    (Math.Round(_panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.ThdV1, 2)).ToString("#0.00");
                listViewInstParameter.Items[THDVoltage_Item_RowIndex].SubItems[2].Text =
                      (Math.Round(_panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.ThdV2, 2)).ToString("#0.00");
                listViewInstParameter.Items[THDVoltage_Item_RowIndex].SubItems[3].Text =
                      (Math.Round(_panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.ThdV3, 2)).ToString("#0.00");
                listViewInstParameter.Items[THDCurrent_Item_RowIndex].SubItems[1].Text =
                      (Math.Round(_panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.ThdL1, 2)).ToString("#0.00");
                listViewInstParameter.Items[THDCurrent_Item_RowIndex].SubItems[2].Text =
                      (Math.Round(_panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.ThdL2, 2)).ToString("#0.00");
                listViewInstParameter.Items[THDCurrent_Item_RowIndex].SubItems[3].Text =
                      (Math.Round(_panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.ThdL3, 2)).ToString("#0.00");

                // Extra rows 28 to 42 exist only for DC04 meters. For DLMS_Standard meters,
                // setUpControls has removed every row above 25, so writing these indices would
                // throw. The cast here is to byte while the other checks cast to int, and both
                // compare the same enum value.
                if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (byte)DLMSMeterCategory.DLMS_SE_DC04)
                {
                    // Phase voltage RMS fills all four value columns, the fourth from V4RMS. No LT
                    // substitution applies to these DC04 rows.
                    listViewInstParameter.Items[PhaseVoltageRMS_Item_RowIndex].SubItems[1].Text =
                        (Math.Round(_panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.V1RMS, 2)).ToString("#0.00");
                    listViewInstParameter.Items[PhaseVoltageRMS_Item_RowIndex].SubItems[2].Text =
                          (Math.Round(_panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.V2RMS, 2)).ToString("#0.00");
                    listViewInstParameter.Items[PhaseVoltageRMS_Item_RowIndex].SubItems[3].Text =
                          (Math.Round(_panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.V3RMS, 2)).ToString("#0.00");
                    listViewInstParameter.Items[PhaseVoltageRMS_Item_RowIndex].SubItems[4].Text =
                         (Math.Round(_panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.V4RMS, 2)).ToString("#0.00");

                    listViewInstParameter.Items[LineVoltageRMS_Item_RowIndex].SubItems[1].Text =
                        (Math.Round(_panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.V12RMS, 2)).ToString("#0.00");
                    listViewInstParameter.Items[LineVoltageRMS_Item_RowIndex].SubItems[2].Text =
                          (Math.Round(_panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.V23RMS, 2)).ToString("#0.00");
                    listViewInstParameter.Items[LineVoltageRMS_Item_RowIndex].SubItems[3].Text =
                          (Math.Round(_panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.V31RMS, 2)).ToString("#0.00");

                    // Current RMS likewise uses four columns, L1RMS to L4RMS.
                    listViewInstParameter.Items[LineCurrentRMS_Item_RowIndex].SubItems[1].Text =
                        (Math.Round(_panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.L1RMS, 2)).ToString("#0.00");
                    listViewInstParameter.Items[LineCurrentRMS_Item_RowIndex].SubItems[2].Text =
                          (Math.Round(_panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.L2RMS, 2)).ToString("#0.00");
                    listViewInstParameter.Items[LineCurrentRMS_Item_RowIndex].SubItems[3].Text =
                          (Math.Round(_panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.L3RMS, 2)).ToString("#0.00");
                    listViewInstParameter.Items[LineCurrentRMS_Item_RowIndex].SubItems[4].Text =
                          (Math.Round(_panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.L4RMS, 2)).ToString("#0.00");

                    // Flicker values may come back as NaN. These are shown as "-" rather than
                    // formatted, because formatting NaN would print the culture's NaN symbol.
                    listViewInstParameter.Items[FlickerPST_Item_RowIndex].SubItems[1].Text =
                        double.IsNaN(_panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.FlickerPstV1) ? "-" : (Math.Round(_panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.FlickerPstV1, 2)).ToString("#0.00");
                    listViewInstParameter.Items[FlickerPST_Item_RowIndex].SubItems[2].Text =
                          double.IsNaN(_panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.FlickerPstV2) ? "-" : (Math.Round(_panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.FlickerPstV2, 2)).ToString("#0.00");
                    listViewInstParameter.Items[FlickerPST_Item_RowIndex].SubItems[3].Text =
                          double.IsNaN(_panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.FlickerPstV3) ? "-" : (Math.Round(_panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.FlickerPstV3, 2)).ToString("#0.00");

                    listViewInstParameter.Items[FlickerPLT_Item_RowIndex].SubItems[1].Text =
                        double.IsNaN(_panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.FlickerPltV1) ? "-" : (Math.Round(_panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.FlickerPltV1, 2)).ToString("#0.00");
                    listViewInstParameter.Items[FlickerPLT_Item_RowIndex].SubItems[2].Text =
                          double.IsNaN(_panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.FlickerPltV2) ? "-" : (Math.Round(_panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.FlickerPltV2, 2)).ToString("#0.00");
                    listViewInstParameter.Items[FlickerPLT_Item_RowIndex].SubItems[3].Text =
                          double.IsNaN(_panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.FlickerPltV3) ? "-" : (Math.Round(_panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.FlickerPltV3, 2)).ToString("#0.00");

                    // Deviation and signalling rows take three values each, rounded and formatted
                    // like the voltages above.
                    listViewInstParameter.Items[Underdeviation_Item_RowIndex].SubItems[1].Text =
                        (Math.Round(_panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.UnderdeviationV1, 2)).ToString("#0.00");
                    listViewInstParameter.Items[Underdeviation_Item_RowIndex].SubItems[2].Text =
                          (Math.Round(_panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.UnderdeviationV2, 2)).ToString("#0.00");
                    listViewInstParameter.Items[Underdeviation_Item_RowIndex].SubItems[3].Text =
                          (Math.Round(_panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.UnderdeviationV3, 2)).ToString("#0.00");

                    listViewInstParameter.Items[Overdeviation_Item_RowIndex].SubItems[1].Text =
                        (Math.Round(_panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.OverdeviationV1, 2)).ToString("#0.00");
                    listViewInstParameter.Items[Overdeviation_Item_RowIndex].SubItems[2].Text =
                          (Math.Round(_panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.OverdeviationV2, 2)).ToString("#0.00");
                    listViewInstParameter.Items[Overdeviation_Item_RowIndex].SubItems[3].Text =
                          (Math.Round(_panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.OverdeviationV3, 2)).ToString("#0.00");

                    listViewInstParameter.Items[MainSignaling_Item_RowIndex].SubItems[1].Text =
                        (Math.Round(_panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.MainSignallingVoltageV1, 2)).ToString("#0.00");
                    listViewInstParameter.Items[MainSignaling_Item_RowIndex].SubItems[2].Text =
                         (Math.Round(_panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.MainSignallingVoltageV2, 2)).ToString("#0.00");
                    listViewInstParameter.Items[MainSignaling_Item_RowIndex].SubItems[3].Text =
                         (Math.Round(_panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.MainSignallingVoltageV3, 2)).ToString("#0.00");

                    // Voltage unbalance is a single value in the first value column of row 42.
                    listViewInstParameter.Items[PQVoltageUnbalance_Item_RowIndex].SubItems[1].Text =
                        (Math.Round(_panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.PQVoltageUnbalance, 2)).ToString("#0.00");
                }

                // Update repaints the list at once, before the layout resumes and the harmonics
                // and diagram steps run.
                listViewInstParameter.Update();
                listViewInstParameter.ResumeLayout();
                // Harmonics are rebuilt after the parameter list, using the same wire type text
                // read at the start.
                setUpHarmonics(sMeterWireType);

                // With two phases missing the diagram is not fed. Instead the old control is
                // disposed and replaced by a fresh one, so no stale phasors from an earlier read
                // remain on screen.
                if (!isTwophaseMissing())
                {
                    setUpVectorDiagram(sMeterWireType);
                }
                else
                {
                    // Dispose before reassigning removes the old control from the panel.
                    // setInitialVectorGUI then adds the new instance, so the panel holds exactly
                    // one diagram.
                    vectorDiag.Dispose();
                    vectorDiag = null;
                    vectorDiag = new VectorDiagram();
                    setInitialVectorGUI();
                }

                // Runs after the diagram has been replaced, so FindForm and Parent refer to the
                // diagram that is now on screen. The result is not used further.
                Point vectorP = vectorDiag.FindForm().PointToClient(vectorDiag.Parent.PointToScreen(vectorDiag.Location));
                int s = vectorP.X;
                int m = vectorP.Y;
                // The cursor is restored only after the list, the harmonics and the diagram are
                // all updated.
                this.Cursor = Cursors.Default;
                // The timer is restarted only here and in the failure paths, after a read
                // finishes. This way ticks never overlap a read in progress: each tick stops the
                // timer before reading.
                if (chkAutoRefresh.Checked && !InstantTimer.Enabled && this.Visible)
                {
                    InstantTimer.Enabled = true;
                    InstantTimer.Start();
                }
                // Outside the read-button case, this line alone sets the button: it is enabled
                // exactly when auto refresh is off.
                btnReadParameters.Enabled = !chkAutoRefresh.Checked;
                // After a read started by the button or by becoming visible, the auto refresh
                // checkbox is unlocked again. isReadButtonClicked is never reset to false in the
                // code shown.
                if (isReadButtonClicked)
                {
                    btnReadParameters.Enabled = !chkAutoRefresh.Checked;
                    chkAutoRefresh.Enabled = true;
                }
                // Export becomes possible only after a read has filled the frame. The show path
                // disables it again until the next successful read.
                btnSave.Enabled = true;
            }

            catch (Exception ex)
            {
                // Any exception stops the filling at that point and is only logged. Cells already
                // written keep their new values.
                Logger.Log("InstantaneousReadingFrame", "SetupValues - On Exe: " + ex.Message);
            }

        }
        /// <summary>
        /// Removes from the end each time, so the count read at the start stays valid for the loop.
        /// </summary>
        private void clearHarmonicsListView()
        {
            // Example: with 3 items the loop removes indices 2, 1 and 0 in turn, leaving an empty
            // list.
            int harListSize = listViewHarmonics.Items.Count;
            for (int harListIndex = 0; harListIndex < harListSize; harListIndex++)
            {
                listViewHarmonics.Items.RemoveAt(listViewHarmonics.Items.Count - 1);
            }
        }

        /// <summary>
        /// Rebuilds the harmonics list for the selected session. Sessions 5 and 7 are labelled in
        /// volts, others in amperes. The direct (int) cast throws when SelectedValue is null. Wire
        /// types containing "3p3W" (case-sensitive) show two line-to-line columns. All others show
        /// three phase columns. The DC04 timestamp includes milliseconds.
        /// </summary>
        private void setUpHarmonics(string sMeterType)
        {
            try
            {
                // SuspendLayout and BeginUpdate hold off redraws while the rows are rebuilt.
                // ResumeLayout and EndUpdate at the end release the list.
                listViewHarmonics.SuspendLayout();
                listViewHarmonics.BeginUpdate();
                clearHarmonicsListView();
                if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)DLMSMeterCategory.DLMS_SE_DC04)
                {
                    lblHarmonicsDateTime.Visible = true;
                    lblDateTime.Visible = true;
                    lblHarmonicsDateTime.Text = _panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjHarmonicsDataDTO.FHarmonicsData.DateTimeStamp.ToString("dd-MMM-yyyy HH:mm:ss.fff");
                }

                string ctString = string.Empty;
                // Example: session 5 or 7 labels the phase columns "(V)", and any other session,
                // such as 6 or 8, labels them "(A)".
                if (((int)cmbHarmonic.SelectedValue == 5) || ((int)cmbHarmonic.SelectedValue == 7))
                {
                    ctString = "(V)";
                }
                else
                {
                    ctString = "(A)";
                }
                // The harmonic number column is fixed at 90 px in both layouts.
                listViewHarmonics.Columns[0].Width = 90;
                int width = 0;
                if (sMeterType.Contains("3p3W"))
                {
                    // The third column is removed for 3p3W and added back otherwise, so the column
                    // count tracks the last wire type shown. colPhase3 keeps its header object
                    // between switches.
                    if (listViewHarmonics.Columns.Count > 3)
                    {
                        // Columns.Remove detaches the header, but colPhase3 still holds it, so the
                        // else branch can add the same object back.
                        listViewHarmonics.Columns.Remove(colPhase3);
                    }
                    listViewHarmonics.Columns[1].Text = "L1-L2 " + ctString;
                    listViewHarmonics.Columns[2].Text = "L2-L3 " + ctString;

                    // Example: a 600 px list gives (600 / 2) - 100 = 200 px for each of the two
                    // columns.
                    width = ((listViewHarmonics.Width / 2) - 100);
                    // The chained assignment gives both columns the same width.
                    listViewHarmonics.Columns[1].Width = listViewHarmonics.Columns[2].Width = width;
                }
                else
                {
                    if (listViewHarmonics.Columns.Count < 4)
                    {
                        // Add appends at index 3, so the third phase column returns to the end.
                        listViewHarmonics.Columns.Add(colPhase3);
                    }
                    listViewHarmonics.Columns[1].Text = "L1 " + ctString;
                    listViewHarmonics.Columns[2].Text = "L2 " + ctString;
                    listViewHarmonics.Columns[3].Text = "L3 " + ctString;
                    // The computed width is not applied. The three phase columns are fixed at 90
                    // px.
                    width = ((listViewHarmonics.Width / 3) - 95);
                    listViewHarmonics.Columns[1].Width = listViewHarmonics.Columns[2].Width = listViewHarmonics.Columns[3].Width = 90;
                    listViewHarmonics.Columns[3].TextAlign = HorizontalAlignment.Right;
                }
                listViewHarmonics.Columns[1].TextAlign = HorizontalAlignment.Right;
                listViewHarmonics.Columns[2].TextAlign = HorizontalAlignment.Right;
                int i = 0;
                // One list row is added per harmonics entry, in the order HarmonicsList yields
                // them, and the first cell is the entry's sno.
                foreach (SEMDLMSReading.DTO.HarmonicsValues value in _panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjHarmonicsDataDTO.FHarmonicsData.HarmonicsList)
                {
                    System.Windows.Forms.ListViewItem listViewItem;
                    if (!sMeterType.Contains("3p3W"))
                    {
                        // Missing phase values are shown as "-".
                        string R_Phase = value.rphase.HasValue ? ((double)Math.Round(value.rphase.Value, 2)).ToString("#0.00") : "-";
                        string Y_Phase = value.yphase.HasValue ? ((double)Math.Round(value.yphase.Value, 2)).ToString("#0.00") : "-";
                        string B_Phase = value.bphase.HasValue ? ((double)Math.Round(value.bphase.Value, 2)).ToString("#0.00") : "-";
                        listViewItem = new System.Windows.Forms.ListViewItem(new string[] { value.sno.ToString(), R_Phase.ToString(), Y_Phase.ToString(), B_Phase.ToString() });
                    }
                    else
                    {
                        // In the 3p3W layout bphase is not shown, matching the two-column header.
                        string R_Phase = value.rphase.HasValue ? ((double)Math.Round(value.rphase.Value, 2)).ToString("#0.00") : "-";
                        string Y_Phase = value.yphase.HasValue ? ((double)Math.Round(value.yphase.Value, 2)).ToString("#0.00") : "-";
                        listViewItem = new System.Windows.Forms.ListViewItem(new string[] { value.sno.ToString(), R_Phase.ToString(), Y_Phase.ToString() });
                    }
                    // Rows are inserted in list order. Every odd row gets the Info colour for
                    // striping.
                    listViewHarmonics.Items.Insert(i, listViewItem);
                    // Example: rows 0 to 3 give shaded rows 1 and 3.
                    if (i % 2 != 0)
                    {
                        listViewHarmonics.Items[i].BackColor = System.Drawing.SystemColors.Info;
                    }
                    i++;
                }

                listViewHarmonics.Update();
                listViewHarmonics.ResumeLayout();
                listViewHarmonics.EndUpdate();
            }
            catch (Exception ex)
            {
                // On failure the list may be left empty or partly filled, and the error is only
                // logged.
                Logger.Log("InstantaneousReadingFrame", "setUpHarmonics - On Exe: " + ex.Message);
            }
        }

        /// <summary>
        /// Returns the largest of three values. A NaN argument is never chosen by &gt; and so is
        /// skipped, except when p1 is NaN and p2 is also NaN. Callers pass 0 for an unused phase,
        /// so the result is never below 0 unless all three are negative.
        /// </summary>
        private double GetMaxValue(double p1, double p2, double p3)
        {
            double maxValue = 0;
            // Example: (3, 5, 4) gives 5 at this step and 5 after the next, and (0, 0, 0) gives 0.
            maxValue = p1 > p2 ? p1 : p2;
            maxValue = p3 > maxValue ? p3 : maxValue;
            return maxValue;
        }
        /// <summary>
        /// Returns true only when iMeterType is 0 and at least two of V1, V2 and V3 are below half
        /// the VT ratio. Example: with a VT ratio of 110 and V1 = 20, V2 = 30, V3 = 63.5, the
        /// threshold is 55, so two phases are missing. In every other case, including any
        /// iMeterType other than 0, it returns false.
        /// </summary>
        private bool isTwophaseMissing()
        {
            OnlineInstData _data = _panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData;
            double vol10 = 0.5 * _data.VTRatio;
            bool showTwoPhase = false;
            if (iMeterType == 0) //LT
            {
                // && binds tighter than ||, so the unbracketed middle pair forms its own
                // condition, and the three pairs are alternatives.
                if ((_data.V1 < vol10 && _data.V2 < vol10) || _data.V1 < vol10 && _data.V3 < vol10 || (_data.V2 < vol10 && _data.V3 < vol10))
                {
                    showTwoPhase = true;
                }
            }
            return showTwoPhase;
        }
        /// <summary>
        /// Draws the phasor diagram from the last instantaneous read. All angles here are in
        /// radians: .017453292519943295 is pi/180, so an angle in degrees times it gives radians,
        /// and 360 times it gives one full turn (about 6.2832). When iMeterType is 0, the diagram
        /// uses line-to-line voltages V12 and V23, and the third voltage phasor gets zero
        /// amplitude. Otherwise it uses phase voltages V1 to V3. Each amplitude or angle is written
        /// only when the new value is not NaN and differs from the one the diagram already holds,
        /// so a NaN reading leaves the previous phasor in place.
        /// </summary>
        private void setUpVectorDiagram(string sMeterTypeString)
        {
            // SuspendLayout pairs with ResumeLayout at the end of the method.
            vectorDiag.SuspendLayout();
            vectorDiag.ShowQuadrantMarking = false;
            OnlineInstData _data = _panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData;
            // Primary/secondary ratios are computed here but are not used in the drawing below. If
            // the secondary value is zero, the division raises or yields infinity depending on the
            // operand type.
            double dVoltageRatio = Convert.ToDouble(_data.PrimaryVoltage / _data.SecondaryVoltage);
            double dCurrentRatio = Convert.ToDouble(_data.PrimaryCurrent / _data.SecondaryCurrent);
            double maxCurrent = 0;

            if (iMeterType == 0)
            {
                // With iMeterType 0 only L1 and L3 set the current scale, matching the two line
                // voltages used for the voltage phasors.
                maxCurrent = GetMaxValue(Math.Round(_data.L1, 2), 0, Math.Round(_data.L3, 2));
            }
            else
            {
                maxCurrent = GetMaxValue(Math.Round(_data.L1, 2), Math.Round(_data.L2, 2), Math.Round(_data.L3, 2));
            }
            // The current scale gets 10 percent headroom over the largest current. Example: a
            // maximum of 5.00 A gives a nominal of 5.5. With iMeterType 0, L2 is replaced by 0 in
            // the maximum.
            vectorDiag.Current.Nominal = Convert.ToDouble(Math.Round(maxCurrent, 2)) * 1.1;
            if (iMeterType == 0)
            {
                // The voltage scale has no headroom. It is the largest line voltage of V12 and V23
                // when iMeterType is 0, otherwise the largest of V1, V2 and V3.
                vectorDiag.Voltage.Nominal = GetMaxValue(Math.Round(_data.V12, 2), 0, Math.Round(_data.V23, 2));
            }
            else
            {
                vectorDiag.Voltage.Nominal = GetMaxValue(Math.Round(_data.V1, 2), Math.Round(_data.V2, 2), Math.Round(_data.V3, 2));
            }
            //Voltage Of Phase R
            double tempPrc = Math.Round(_data.V1, 2);
            if (iMeterType == 0)
                tempPrc = Math.Round(_data.V12, 2);
            // The difference test skips setting a property that already holds the value.
            if (!double.IsNaN(tempPrc) && vectorDiag.Voltage.Harmonic_L1.Amplitude != tempPrc)
                vectorDiag.Voltage.Harmonic_L1.Amplitude = tempPrc;

            // Angle is 0 on both branches, so the first voltage phasor always sits at angle 0 and
            // the later angles are measured from it.
            double Angle = 0;
            if (iMeterType == 0)
                Angle = 0;
            if (!double.IsNaN(tempPrc) && (vectorDiag.Voltage.Harmonic_L1.Angle != Angle))
                vectorDiag.Voltage.Harmonic_L1.Angle = Angle;

            //Voltage Of Phase Y
            tempPrc = Math.Round(_data.V2, 2);
            // The second voltage amplitude is V2, or V23 when iMeterType is 0.
            if (iMeterType == 0)
                tempPrc = Math.Round(_data.V23, 2);
            if (!double.IsNaN(tempPrc) && vectorDiag.Voltage.Harmonic_L2.Amplitude != tempPrc)
                vectorDiag.Voltage.Harmonic_L2.Amplitude = tempPrc;

            // Second voltage phasor angle. With iMeterType 0 it is the rounded V31 phase angle
            // converted to radians and always written. Otherwise it is one full turn minus (the
            // phase 1 angle plus that value), and it is written only when it differs from the
            // current angle.
            Angle = Math.Round(_data.PhaseAngleV31, 2) * Convert.ToSingle(.017453292519943295);
            if (!double.IsNaN(tempPrc) && (iMeterType == 0))
                vectorDiag.Voltage.Harmonic_L2.Angle = Angle;
            else if (!double.IsNaN(tempPrc) && vectorDiag.Voltage.Harmonic_L2.Angle != Angle)
                vectorDiag.Voltage.Harmonic_L2.Angle = (Convert.ToSingle(360) * Convert.ToSingle(.017453292519943295)) - (vectorDiag.Voltage.Harmonic_L1.Angle + Angle);

            //Voltage Of Phase B
            tempPrc = Math.Round(_data.V3, 2);
            if (iMeterType == 0)
                tempPrc = 0;
            if (!double.IsNaN(tempPrc) && vectorDiag.Voltage.Harmonic_L3.Amplitude != tempPrc)
                vectorDiag.Voltage.Harmonic_L3.Amplitude = tempPrc;

            // Third voltage phasor angle. It is built from the unrounded V31 angle in radians.
            // When iMeterType is 0 it is also multiplied by 30 before assignment, and the
            // amplitude of this phasor is 0 in that mode.
            Angle = _data.PhaseAngleV31 * Convert.ToSingle(.017453292519943295);
            if (iMeterType == 0)
                Angle *= Convert.ToSingle(30);
            if (!double.IsNaN(tempPrc))
            {
                if (iMeterType == 0)
                    vectorDiag.Voltage.Harmonic_L3.Angle = Angle;
                else if (!double.IsNaN(tempPrc) && vectorDiag.Voltage.Harmonic_L3.Angle != Angle)
                    vectorDiag.Voltage.Harmonic_L3.Angle = (Convert.ToSingle(360) * Convert.ToSingle(.017453292519943295)) - ((Math.Round(_data.PhaseAngleV12, 2) * Convert.ToSingle(.017453292519943295)) + Angle);
            }
            // Current phasors are drawn only while the matching voltage is above half the VT
            // ratio. Example: a VT ratio of 100 gives a 50 threshold, and below it the current
            // amplitude is forced to 0. The threshold uses > here, while isTwophaseMissing uses <,
            // so a voltage exactly at the threshold counts as neither missing nor live.
            double Lim0_5Limit = 0.5 * _data.VTRatio;
            //Current Of Phase R
            if (iMeterType == 0)
            {
                // With iMeterType 0 the first current is gated by line voltage V12 instead of V1.
                if ((_data.V12 > Lim0_5Limit))
                {
                    tempPrc = Convert.ToDouble(Math.Round(_data.L1, 2));
                    if (!double.IsNaN(tempPrc) && vectorDiag.Current.Harmonic_L1.Amplitude != tempPrc)
                        vectorDiag.Current.Harmonic_L1.Amplitude = tempPrc;
                }
                else
                    vectorDiag.Current.Harmonic_L1.Amplitude = 0;
            }
            else
            {
                if ((_data.V1 > Lim0_5Limit))
                {
                    tempPrc = Convert.ToDouble(Math.Round(_data.L1, 2));
                    if (!double.IsNaN(tempPrc) && vectorDiag.Current.Harmonic_L1.Amplitude != tempPrc)
                        vectorDiag.Current.Harmonic_L1.Amplitude = tempPrc;
                }
                else
                    vectorDiag.Current.Harmonic_L1.Amplitude = 0;
            }

            // Current angle for phase 1 comes from the power factor. Beta is acos(|PF|). It is
            // shifted by half a turn when active power on the phase is negative, then mirrored to
            // one full turn minus beta. Example: PF 0.866 with positive power gives beta 0.5236
            // rad (30 degrees), mirrored to 6.2832 - 0.5236 = 5.7596 rad. With negative power,
            // beta becomes 0.5236 + 3.1416 = 3.6652, mirrored to 2.6180 rad (150 degrees).
            double dPFason;
            dPFason = _data.PF1;
            // Math.Abs keeps the argument of Acos inside [0, 1] for negative power factors. A
            // magnitude above 1 from the meter would still make Acos return NaN, and the NaN would
            // carry into Angle.
            float dBetareal = Convert.ToSingle(Math.Acos(Math.Abs(dPFason)));
            if (_data.ActivePowerTotalL1 < 0)
            {
                dBetareal += Convert.ToSingle(180) * Convert.ToSingle(.017453292519943295);
            }

            dBetareal = (Convert.ToSingle(.017453292519943295) * Convert.ToSingle(360)) - dBetareal;

            // A positive PF adds the mirrored beta to the voltage angle. Zero or negative PF adds
            // its complement, so for phase 1 a PF of exactly 0 takes the else branch. Phase 3
            // below uses >= 0 instead, so PF 0 falls the other way there.
            if (dPFason > 0)
            {
                Angle = vectorDiag.Voltage.Harmonic_L1.Angle + dBetareal;
            }
            else
            {
                Angle = vectorDiag.Voltage.Harmonic_L1.Angle + ((Convert.ToSingle(.017453292519943295) * Convert.ToSingle(360)) - dBetareal);
            }
            // The NaN test uses tempPrc from the latest amplitude step. When the first current was
            // gated off, tempPrc still holds the value from the third voltage step.
            if (!double.IsNaN(tempPrc) && (vectorDiag.Current.Harmonic_L1.Angle != Angle))
                vectorDiag.Current.Harmonic_L1.Angle = Angle;

            //Current Of Phase Y
            if (_data.V2 > Lim0_5Limit)
            {
                tempPrc = Convert.ToDouble(Math.Round(_data.L2, 2));
                if (iMeterType == 0)
                    tempPrc = 0;
                if (!double.IsNaN(tempPrc) && vectorDiag.Current.Harmonic_L2.Amplitude != tempPrc)
                    vectorDiag.Current.Harmonic_L2.Amplitude = tempPrc;
            }
            else
                vectorDiag.Current.Harmonic_L2.Amplitude = 0;

            // Same power-factor-to-angle mapping as phase 1, applied to PF2 and
            // ActivePowerTotalL2.
            dPFason = _data.PF2;
            dBetareal = Convert.ToSingle(Math.Acos(Math.Abs(dPFason)));
            if (_data.ActivePowerTotalL2 < 0)
            {
                dBetareal += Convert.ToSingle(180) * Convert.ToSingle(.017453292519943295);
            }
            dBetareal = (Convert.ToSingle(.017453292519943295) * Convert.ToSingle(360)) - dBetareal;

            // Example: a PF2 of 0.5 with positive power gives beta 1.0472, mirrored to 5.2360,
            // which is added to the second voltage angle.
            if (dPFason > 0)
            {
                Angle = vectorDiag.Voltage.Harmonic_L2.Angle + dBetareal;
            }
            else
            {
                // A PF2 of 0 or below takes this branch and adds the complement of the mirrored
                // beta.
                Angle = vectorDiag.Voltage.Harmonic_L2.Angle + ((Convert.ToSingle(.017453292519943295) * Convert.ToSingle(360)) - dBetareal);
            }
            // When iMeterType is 0 the second current phasor has zero amplitude and its angle is
            // pinned to 0. Otherwise the phase 1 voltage angle is added on top of the computed
            // angle.
            if (!double.IsNaN(tempPrc) && vectorDiag.Current.Harmonic_L2.Angle != Angle)
            {
                if (iMeterType == 0)
                    vectorDiag.Current.Harmonic_L2.Angle = 0;
                else
                    vectorDiag.Current.Harmonic_L2.Angle = vectorDiag.Voltage.Harmonic_L1.Angle + Angle;
            }
            //Current Of Phase B
            if (iMeterType == 0)
            {
                // With iMeterType 0 the third current is gated by V23, matching the second voltage
                // phasor it is measured from.
                if (_data.V23 > Lim0_5Limit)
                {
                    tempPrc = Convert.ToDouble(Math.Round(_data.L3, 2));
                    if (!double.IsNaN(tempPrc) && vectorDiag.Current.Harmonic_L3.Amplitude != tempPrc)
                        vectorDiag.Current.Harmonic_L3.Amplitude = tempPrc;
                }
                else
                    vectorDiag.Current.Harmonic_L3.Amplitude = 0;
            }
            else
            {
                if (_data.V3 > Lim0_5Limit)
                {
                    tempPrc = Convert.ToDouble(Math.Round(_data.L3, 2));
                    if (!double.IsNaN(tempPrc) && vectorDiag.Current.Harmonic_L3.Amplitude != tempPrc)
                        vectorDiag.Current.Harmonic_L3.Amplitude = tempPrc;
                }
                else
                    vectorDiag.Current.Harmonic_L3.Amplitude = 0;
            }

            // Phase 3 current angle. When iMeterType is 0 it is measured from the second voltage
            // phasor, because the third voltage phasor has zero amplitude in that mode.
            dPFason = _data.PF3;
            dBetareal = Convert.ToSingle(Math.Acos(Math.Abs(dPFason)));
            if (_data.ActivePowerTotalL3 < 0)
            {
                dBetareal += Convert.ToSingle(180) * Convert.ToSingle(.017453292519943295);
            }
            dBetareal = (Convert.ToSingle(.017453292519943295) * Convert.ToSingle(360)) - dBetareal;

            if (dPFason >= 0)
            {
                if (iMeterType == 0)
                    Angle = vectorDiag.Voltage.Harmonic_L2.Angle + dBetareal;
                else
                    Angle = vectorDiag.Voltage.Harmonic_L3.Angle + dBetareal;
            }
            else
            {
                // When PF3 is negative, the complement is added instead, to the same voltage
                // phasor chosen above.
                if (iMeterType == 0)
                    Angle = vectorDiag.Voltage.Harmonic_L2.Angle + ((Convert.ToSingle(.017453292519943295) * Convert.ToSingle(360)) - dBetareal);
                else
                    Angle = vectorDiag.Voltage.Harmonic_L3.Angle + ((Convert.ToSingle(.017453292519943295) * Convert.ToSingle(360)) - dBetareal);
            }
            // As for the first current, tempPrc here comes from the third current amplitude step
            // or, when that phase was gated off, from an earlier step.
            if (!double.IsNaN(tempPrc) && vectorDiag.Current.Harmonic_L3.Angle != Angle)
                vectorDiag.Current.Harmonic_L3.Angle = Angle;

            vectorDiag.ResumeLayout();
        }
        /// <summary>
        /// A logical device name starting with "EVNEVIO" (any case) maps to a fixed manufacturer name.
        /// Otherwise the meter's own value is used. Substring throws for names shorter than 3
        /// characters, and that case is caught and returns an empty string.
        /// </summary>
        private string GetManufacturerName()
        {
            string ManufacturerName = string.Empty;
            try
            {
                string LDN = _panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.LogicalDeviceName.ToString();
                if (LDN.Substring(0, 3).ToUpper().Equals("EVNEVIO"))
                {
                    ManufacturerName = "Fabrikam";
                }
                else
                {
                    // Otherwise the manufacturer name reported by the meter is shown as read.
                    ManufacturerName = _panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.ManufactureName.ToString();
                }
            }
            catch (Exception ex)
            {
                Logger.Log("InstantaneousReadingFrame", "GetManufacturerName - On Exe: " + ex.Message);
            }
            return ManufacturerName;
        }
        /// <summary>
        /// Shows a modal dialog with status message 17 for the given operation. It builds a new
        /// status form each time, replacing the one created on load.
        /// </summary>
        public void CommsBusyState(int Opncode)
        {
            string sOperationName = "";
            string sStatusMsg = "";
            string sResultMsg = "";
            // A new form is created on each call, so each busy dialog starts with fresh text.
            frmStatus = new Forms.ConnectionStatusForm();
            OperationTypeDescription.SetUpFailure(Opncode, ref sOperationName, ref sStatusMsg, ref sResultMsg);
            frmStatus.SetOperationMessage(sOperationName);
            // The status text comes from a fixed code instead of FStatusCode, so this dialog does
            // not depend on the last read.
            sStatusMsg = StatusMessageDescription.GetStatusMessages(17);
            frmStatus.SetStatusMessage(sStatusMsg);
            frmStatus.SetResultMessage(sResultMsg);
            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;
            frmStatus.ShowDialog();
        }

        #endregion


        /// <summary>
        /// On hide, the timer is stopped, and then the UI thread blocks until the controller
        /// reports no connection activity. It polls every 100 ms over TCP/IP and every 2 s
        /// otherwise. If CheckConnectionStatus never returns false, this loop does not end. On
        /// show, a full read starts at once with the buttons locked until it completes.
        /// </summary>
        private void InstantaneousReadingFrame_VisibleChanged(object sender, EventArgs e)
        {
            System.Globalization.CultureInfo MyCI = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(MyCI.Name);
            // Help context is set on every visibility change so help opens on the instantaneous
            // page.
            JalnoDor.BaseListboxFrame.HelpContextID = ((int)HelpIndex.Index.renInstantaneous).ToString();
            if (!this.Visible)
            {
                // The timer is stopped first, so no tick starts a new read while the loop below
                // waits for the connection to go idle.
                InstantTimer.Enabled = false;
                InstantTimer.Stop();
                while (true)
                {
                    if (!_panelMeter.FObjController.CheckConnectionStatus())
                    {
                        break;
                    }
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjComSettings.FConnectionType == ConfigurationData.eConnectionType.TCPIP)
                    {
                        // Thread.Sleep runs on the UI thread, so the frame and its form do not
                        // repaint or respond during each wait.
                        Thread.Sleep(100);
                    }
                    else
                    {
                        Thread.Sleep(2000);
                    }
                }

                InstantTimer.Enabled = false;
                InstantTimer.Stop();
            }
            else
            {
                // Forces ReadInstantaneous to fetch the meter type again on this read.
                isVisibleChanged = true;
                // Shown before the read starts, with the same resource text that ReadInstantaneous
                // sends.
                this.UpdateMeterStatusDetailPlugIn(_panelMeter.FObjController.ReturnMeterStatusDetails(_panelMeter.FObjController.FObjConfigurationData, false, true, resources.GetString("RS_Instantaneous_Reading_status")));
                isReadButtonClicked = true;
                // All read and export controls stay locked until SetupValues or a failure path
                // releases them. btnSave is re-enabled only by SetupValues.
                chkAutoRefresh.Enabled = false;
                btnSave.Enabled = false;
                btnReadParameters.Enabled = false;
                ReadInstantaneous();
            }
        }

        /// <summary>
        /// Auto refresh polls every 3 seconds (1000 * 3 ms), replacing the designer's 5000 ms
        /// interval. Manual reading is disabled while it is on.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (chkAutoRefresh.Checked)
            {
                // Manual reads are blocked while auto refresh runs. The first tick comes one
                // interval after the box is checked.
                btnReadParameters.Enabled = false;
                InstantTimer.Enabled = true;
                InstantTimer.Interval = 1000 * 3;
                InstantTimer.Start();
            }
            else
            {
                InstantTimer.Enabled = false;
                InstantTimer.Stop();
                // Clearing the box only re-enables the button. A read already in flight still
                // finishes and runs its completion path.
                btnReadParameters.Enabled = true;
                // Lets pending UI messages run after stopping, for example a timer tick already
                // queued.
                Application.DoEvents();
            }
        }
        #region Print PDF Methods
        /// <summary>
        /// Directory.CreateDirectory already succeeds for an existing path, so the check only skips
        /// the call.
        /// </summary>
        private void CreateDirectory(string path)
        {
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
        }
        /// <summary>
        /// Captures the first screen into a 1024 x 768 bitmap. A larger screen is cropped to that
        /// size.
        /// </summary>
        private void CaptureMyScreen()
        {
            try
            {
                Bitmap captureBitmap = new Bitmap(1024, 768, PixelFormat.Format32bppArgb);
                //Creating a Rectangle object
                Rectangle captureRectangle = Screen.AllScreens[0].Bounds;
                //Get the graphics used for capturing the image
                Graphics captureGraphics = Graphics.FromImage(captureBitmap);
                //Copy the captured image
                captureGraphics.CopyFromScreen(captureRectangle.Left, captureRectangle.Top, 0, 0, captureRectangle.Size);
                //Save the captured object
                captureBitmap.Save("E:\\Capture.jpg", ImageFormat.Jpeg);
            }
            catch (Exception ex)
            {
                // Errors here are shown to the user in a message box rather than logged.
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Copies the screen area under the diagram into a JPEG at
        /// CommonApplicationData\ConfigView\Temp\VectorDiagram1.jpg. Because it copies from the
        /// screen, anything overlapping the diagram is captured too.
        /// </summary>
        private void CreateSectionHeaderForDiagram()
        {
            try
            {
                Point vectorP = vectorDiag.FindForm().PointToClient(vectorDiag.Parent.PointToScreen(vectorDiag.Location));
                Bitmap DiagramCaptureBitmap = new Bitmap(vectorDiag.Width, vectorDiag.Height, PixelFormat.Format32bppArgb);
                Rectangle DiagramCaptureRectangle = Screen.AllScreens[0].Bounds;
                Graphics Diagramgraphics = Graphics.FromImage(DiagramCaptureBitmap);
                Diagramgraphics.CopyFromScreen(new Point(vectorP.X, vectorP.Y), new Point(0, 0), vectorDiag.Size);
                // The folder under common application data is created if needed before the file
                // path is built.
                string str = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\ConfigView\Temp";
                CreateDirectory(str);
                str = str + @"\VectorDiagram1.jpg";
                using (MemoryStream tempPngData = new MemoryStream())
                {
                    // FileMode.Create overwrites any earlier VectorDiagram1.jpg. The JPEG is first
                    // encoded into memory and then written in one call.
                    using (System.IO.FileStream resultFile = new System.IO.FileStream(str, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite))
                    {
                        DiagramCaptureBitmap.Save(tempPngData, System.Drawing.Imaging.ImageFormat.Jpeg);
                        byte[] buffer = tempPngData.ToArray();
                        resultFile.Write(buffer, 0, buffer.Length);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PrintInstantaneousEnableData", "CreateTableForInstantaneousSection " + ex.Message);
            }
        }
        /// <summary>
        /// Renders the whole right panel through DrawToBitmap and saves that image to the same temp
        /// file. The other bitmaps built here are not saved.
        /// </summary>
        private void CreateSectionHeaderForDiagram1()
        {
            try
            {
                Bitmap bitmap = new Bitmap(vectorDiag.Width, vectorDiag.Height);
                vectorDiag.DrawToBitmap(bitmap, new Rectangle(0, 0, bitmap.Width, bitmap.Height));
                vectorDiag.FindForm().PointToClient(vectorDiag.Parent.PointToScreen(vectorDiag.Location));
                // The panel's full size is used, so the saved image includes the area around the
                // diagram.
                int m_Width = splitContainer2.Panel2.Size.Width;
                int m_Height = splitContainer2.Panel2.Size.Height;
                Bitmap bitmap_m = new Bitmap(m_Width, m_Height);
                // DrawToBitmap renders the panel and its child diagram from the controls
                // themselves, not from screen pixels.
                splitContainer2.Panel2.DrawToBitmap(bitmap_m, new Rectangle(0, 0, m_Width, m_Height));


                Point vectorP = splitContainer2.Panel2.FindForm().PointToClient(splitContainer2.Panel2.Parent.PointToScreen(splitContainer2.Panel2.Location));
                Bitmap DiagramCaptureBitmap = new Bitmap(vectorDiag.Width, vectorDiag.Height);
                Rectangle DiagramCaptureRectangle = Screen.AllScreens[0].Bounds;
                Graphics Diagramgraphics = Graphics.FromImage(DiagramCaptureBitmap);
                vectorDiag.CreateGraphics();
                Bitmap DiagramCaptureBitmap1 = new Bitmap(vectorDiag.Width, vectorDiag.Height);
                vectorDiag.DrawToBitmap(DiagramCaptureBitmap1, new System.Drawing.Rectangle(0, 0, vectorDiag.Width, vectorDiag.Height));
                vectorP.X = vectorP.X - 330;
                Diagramgraphics.CopyFromScreen(PointToScreen(vectorDiag.Location), new Point(0, 0), vectorDiag.Size);
                string str = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\ConfigView\Temp";
                CreateDirectory(str);
                str = str + @"\VectorDiagram1.jpg";
                using (MemoryStream tempPngData = new MemoryStream())
                {
                    using (System.IO.FileStream resultFile = new System.IO.FileStream(str, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite))
                    {
                        bitmap_m.Save(tempPngData, System.Drawing.Imaging.ImageFormat.Jpeg);
                        byte[] buffer = tempPngData.ToArray();
                        resultFile.Write(buffer, 0, buffer.Length);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PrintInstantaneousEnableData", "CreateTableForInstantaneousSection " + ex.Message);
            }
        }

        /// <summary>
        /// Completes an asynchronous print and removes the temporary VectorDiagram.jpg if present.
        /// Cursor changes go through Invoke because this runs off the UI thread.
        /// </summary>
        private void PrintPDFCallback(IAsyncResult ar)
        {
            try
            {
                // EndInvoke completes the export call and rethrows any exception from it, which
                // the catch logs.
                _readPrintDataDelegate.EndInvoke(ar);
                this.Invoke(new MethodInvoker(() =>
                {
                    this.Cursor = Cursors.Default;
                }));

                // The temporary file is deleted only if it exists, so its absence is not an error.
                if (File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\ConfigView\Temp\VectorDiagram.jpg"))
                {
                    File.Delete(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\ConfigView\Temp\VectorDiagram.jpg");
                }
                MessageBox.Show(resources.GetString("FileExportMessage"), "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {

                Logger.Log("EventReadingFrame", "PrintPDFCallback - On Exe: " + ex.Message);
            }
        }

        /// <summary>
        /// Export is allowed only with the parent form maximised. The PDF is written synchronously
        /// through Invoke, not BeginInvoke, so the UI waits. The selected harmonic session is
        /// passed as the last argument, and a null selection throws on the cast and is logged.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // If the frame has no parent form, reading WindowState throws and the catch logs
                // it.
                if (this.ParentForm.WindowState != FormWindowState.Maximized)
                {
                    MessageBox.Show(resources.GetString("RS_Export_Maximize"));
                    return;
                }
                // A new delegate is created for each export and called synchronously below.
                _readPrintDataDelegate = new ReadPrintDelegate(_panelMeter.FObjController.PrintDLMSReadingData);
                System.Windows.Forms.SaveFileDialog fileDialog = new System.Windows.Forms.SaveFileDialog();
                // The filter offers only .PDF names, and DefaultExt adds the extension when the
                // user types none.
                fileDialog.Filter = "PDF Files | *.PDF";
                fileDialog.DefaultExt = "PDF";
                if (fileDialog.ShowDialog() == DialogResult.OK)
                {
                    String pdfFileName = fileDialog.FileName;
                   
                    // Besides the file name, the call passes false, 1 and false for the OpenIt,
                    // sessionID and isEnergy parameters of ReadPrintDelegate, and the selected
                    // harmonic session as dropname.
                    _readPrintDataDelegate.Invoke(pdfFileName, false, 1, false, (int)cmbHarmonic.SelectedValue);
                    
                    MessageBox.Show(resources.GetString("FileExportMessage"), "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("InstantaneousReadingFrame ", "btnSave_Click :" + ex.Message);
            }
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            // Help opens for the context ID that VisibleChanged sets.
            this.ShowHelpUsingContextIDPlugIn();
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Container for the timer, tooltip and fading label created with it. Dispose disposes them
        /// together.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox topGbx;
        private System.Windows.Forms.Button btnReadParameters;
        private Evnevio.Components.Common.FadingLabel readingErrorFLl;
        private System.Windows.Forms.SplitContainer splitContainer1;
        /// <summary>
        /// A Windows Forms timer raises Tick on the UI thread, so its handler and the completion
        /// code marshalled with Invoke never run at the same time.
        /// </summary>
        private System.Windows.Forms.Timer InstantTimer;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// DropDownList style lets the user pick only bound sessions. No selection-change handler
        /// is attached, so the value is read at the next read or export.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbHarmonic;
        private System.Windows.Forms.Label lblHarmonic;
        private System.Windows.Forms.Label lblDateTime;
        /// <summary>
        /// Holds the 43 rows, indices 0 to 42, loaded from resources in InitializeComponent. Every
        /// row constant indexes into it.
        /// </summary>
        private System.Windows.Forms.ListView listViewInstParameter;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.Label lblHarmonicsDateTime;
        /// <summary>
        /// Rebuilt by setUpHarmonics on each successful read.
        /// </summary>
        private System.Windows.Forms.ListView listViewHarmonics;
        private System.Windows.Forms.ColumnHeader colHarmonicNo;
        private System.Windows.Forms.ColumnHeader colPhase1;
        private System.Windows.Forms.ColumnHeader colPhase2;
        /// <summary>
        /// Kept as a field so setUpHarmonics can remove it for 3p3W wire types and add the same
        /// header back later.
        /// </summary>
        private System.Windows.Forms.ColumnHeader colPhase3;
        /// <summary>
        /// Visible only for TCP/IP connections. Toggling it starts or stops the timer in
        /// checkBox1_CheckedChanged.
        /// </summary>
        private System.Windows.Forms.CheckBox chkAutoRefresh;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.ToolTip toolTipInstantReading;

        /// <summary>
        /// Disposes designer components such as the timer, which stops further ticks.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The diagram is a child of splitContainer2.Panel2, so base.Dispose disposes it with
            // the other child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree and loads the 43 parameter rows and most layout values from the
        /// resource file. It wires Load, VisibleChanged, the timer Tick, the checkbox and the three
        /// button handlers. No handler is attached to cmbHarmonic, so a new harmonic choice takes
        /// effect at the next read.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InstantaneousReadingFrame));
            this.topGbx = new System.Windows.Forms.GroupBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.chkAutoRefresh = new System.Windows.Forms.CheckBox();
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnReadParameters = new System.Windows.Forms.Button();
            this.readingErrorFLl = new Evnevio.Components.Common.FadingLabel(this.components);
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.listViewInstParameter = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblHarmonicsDateTime = new System.Windows.Forms.Label();
            this.lblDateTime = new System.Windows.Forms.Label();
            this.cmbHarmonic = new System.Windows.Forms.ComboBox();
            this.lblHarmonic = new System.Windows.Forms.Label();
            this.listViewHarmonics = new System.Windows.Forms.ListView();
            this.colHarmonicNo = new System.Windows.Forms.ColumnHeader();
            this.colPhase1 = new System.Windows.Forms.ColumnHeader();
            this.colPhase2 = new System.Windows.Forms.ColumnHeader();
            this.colPhase3 = new System.Windows.Forms.ColumnHeader();
            this.InstantTimer = new System.Windows.Forms.Timer(this.components);
            this.toolTipInstantReading = new System.Windows.Forms.ToolTip(this.components);
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.topGbx.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // noConnectionPnl
            // 
            resources.ApplyResources(this.noConnectionPnl, "noConnectionPnl");
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.splitContainer1);
            this.contentPanel.Controls.Add(this.topGbx);
            resources.ApplyResources(this.contentPanel, "contentPanel");
            // 
            // topGbx
            // 
            this.topGbx.Controls.Add(this.btnSave);
            this.topGbx.Controls.Add(this.chkAutoRefresh);
            this.topGbx.Controls.Add(this.btnHelp);
            this.topGbx.Controls.Add(this.btnReadParameters);
            this.topGbx.Controls.Add(this.readingErrorFLl);
            resources.ApplyResources(this.topGbx, "topGbx");
            this.topGbx.Name = "topGbx";
            this.topGbx.TabStop = false;
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // chkAutoRefresh
            // 
            resources.ApplyResources(this.chkAutoRefresh, "chkAutoRefresh");
            this.chkAutoRefresh.Name = "chkAutoRefresh";
            this.chkAutoRefresh.UseVisualStyleBackColor = true;
            this.chkAutoRefresh.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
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
            this.toolTipInstantReading.SetToolTip(this.btnHelp, resources.GetString("btnHelp.ToolTip"));
            this.btnHelp.UseVisualStyleBackColor = false;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnReadParameters
            // 
            resources.ApplyResources(this.btnReadParameters, "btnReadParameters");
            this.btnReadParameters.Name = "btnReadParameters";
            this.btnReadParameters.UseVisualStyleBackColor = true;
            this.btnReadParameters.Click += new System.EventHandler(this.btnReadParameters_Click);
            // 
            // readingErrorFLl
            // 
            this.readingErrorFLl.BackColor = System.Drawing.SystemColors.Control;
            this.readingErrorFLl.ChangeRate = 2;
            this.readingErrorFLl.FadingEnabled = false;
            resources.ApplyResources(this.readingErrorFLl, "readingErrorFLl");
            this.readingErrorFLl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.readingErrorFLl.HeightAutoResize = true;
            this.readingErrorFLl.Interval = 16;
            this.readingErrorFLl.Name = "readingErrorFLl";
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.listViewInstParameter);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            // 
            // listViewInstParameter
            // 
            this.listViewInstParameter.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5});
            resources.ApplyResources(this.listViewInstParameter, "listViewInstParameter");
            this.listViewInstParameter.GridLines = true;
            this.listViewInstParameter.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewInstParameter.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listViewInstParameter.Items"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listViewInstParameter.Items1"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listViewInstParameter.Items2"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listViewInstParameter.Items3"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listViewInstParameter.Items4"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listViewInstParameter.Items5"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listViewInstParameter.Items6"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listViewInstParameter.Items7"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listViewInstParameter.Items8"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listViewInstParameter.Items9"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listViewInstParameter.Items10"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listViewInstParameter.Items11"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listViewInstParameter.Items12"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listViewInstParameter.Items13"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listViewInstParameter.Items14"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listViewInstParameter.Items15"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listViewInstParameter.Items16"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listViewInstParameter.Items17"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listViewInstParameter.Items18"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listViewInstParameter.Items19"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listViewInstParameter.Items20"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listViewInstParameter.Items21"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listViewInstParameter.Items22"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listViewInstParameter.Items23"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listViewInstParameter.Items24"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listViewInstParameter.Items25"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listViewInstParameter.Items26"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listViewInstParameter.Items27"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listViewInstParameter.Items28"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listViewInstParameter.Items29"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listViewInstParameter.Items30"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listViewInstParameter.Items31"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listViewInstParameter.Items32"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listViewInstParameter.Items33"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listViewInstParameter.Items34"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listViewInstParameter.Items35"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listViewInstParameter.Items36"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listViewInstParameter.Items37"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listViewInstParameter.Items38"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listViewInstParameter.Items39"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listViewInstParameter.Items40"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listViewInstParameter.Items41"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listViewInstParameter.Items42")))});
            this.listViewInstParameter.Name = "listViewInstParameter";
            this.listViewInstParameter.UseCompatibleStateImageBehavior = false;
            this.listViewInstParameter.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // columnHeader3
            // 
            resources.ApplyResources(this.columnHeader3, "columnHeader3");
            // 
            // columnHeader4
            // 
            resources.ApplyResources(this.columnHeader4, "columnHeader4");
            // 
            // columnHeader5
            // 
            resources.ApplyResources(this.columnHeader5, "columnHeader5");
            // 
            // splitContainer2
            // 
            resources.ApplyResources(this.splitContainer2, "splitContainer2");
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.tableLayoutPanel1);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.BackColor = System.Drawing.Color.White;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.listViewHarmonics, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblHarmonicsDateTime);
            this.panel1.Controls.Add(this.lblDateTime);
            this.panel1.Controls.Add(this.cmbHarmonic);
            this.panel1.Controls.Add(this.lblHarmonic);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // lblHarmonicsDateTime
            // 
            resources.ApplyResources(this.lblHarmonicsDateTime, "lblHarmonicsDateTime");
            this.lblHarmonicsDateTime.Name = "lblHarmonicsDateTime";
            // 
            // lblDateTime
            // 
            resources.ApplyResources(this.lblDateTime, "lblDateTime");
            this.lblDateTime.Name = "lblDateTime";
            // 
            // cmbHarmonic
            // 
            this.cmbHarmonic.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHarmonic.FormattingEnabled = true;
            resources.ApplyResources(this.cmbHarmonic, "cmbHarmonic");
            this.cmbHarmonic.Name = "cmbHarmonic";
            // 
            // lblHarmonic
            // 
            resources.ApplyResources(this.lblHarmonic, "lblHarmonic");
            this.lblHarmonic.Name = "lblHarmonic";
            // 
            // listViewHarmonics
            // 
            this.listViewHarmonics.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colHarmonicNo,
            this.colPhase1,
            this.colPhase2,
            this.colPhase3});
            resources.ApplyResources(this.listViewHarmonics, "listViewHarmonics");
            this.listViewHarmonics.GridLines = true;
            this.listViewHarmonics.Name = "listViewHarmonics";
            this.listViewHarmonics.UseCompatibleStateImageBehavior = false;
            this.listViewHarmonics.View = System.Windows.Forms.View.Details;
            // 
            // colHarmonicNo
            // 
            resources.ApplyResources(this.colHarmonicNo, "colHarmonicNo");
            // 
            // colPhase1
            // 
            resources.ApplyResources(this.colPhase1, "colPhase1");
            // 
            // colPhase2
            // 
            resources.ApplyResources(this.colPhase2, "colPhase2");
            // 
            // colPhase3
            // 
            resources.ApplyResources(this.colPhase3, "colPhase3");
            // 
            // InstantTimer
            // 
            this.InstantTimer.Interval = 5000;
            this.InstantTimer.Tick += new System.EventHandler(this.InstantTimer_Tick);
            // 
            // toolTipInstantReading
            // 
            this.toolTipInstantReading.IsBalloon = true;
            // 
            // InstantaneousReadingFrame
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "InstantaneousReadingFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = global::IxraRen.Properties.Resources.Reading_Child;
            this.Load += new System.EventHandler(this.InstantaneousReadingFrame_Load);
            this.VisibleChanged += new System.EventHandler(this.InstantaneousReadingFrame_VisibleChanged);
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.topGbx.ResumeLayout(false);
            this.topGbx.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
