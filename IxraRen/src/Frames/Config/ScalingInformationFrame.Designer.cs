// The designer half of ScalingInformationFrame: the first commit has none, so the controls the frame
// names and the containers that lay them out are written here, as the Visual Studio designer writes them; the
// layout values and texts are in ScalingInformationFrame.resx.
using System.Globalization;
using System.Resources;
using ESL.Hawk;
using IxraRen.Forms;

namespace IxraRen.Frames.Config
{
    partial class ScalingInformationFrame
    {
        #region Fields

        private PanelMeter _panelMeter;
        private PanelMeterFrame _panelMeterFrame;
        private ConnectionStatusForm frmStatus;
        /// <summary>The frame's own texts (the keys of ScalingInformationFrame.resx), set up in SetUpGUI.</summary>
        private ResourceManager resources;
        private LicenseInfo _licenseInfo;
        private ConfigurationDelegate _SetConfigurationDelegate;
        private ConfigurationDelegate _GetConfigurationDelegate;
        private delegateGetConfig _GetConfigurationDelegateArray;
        private UpdateProgressForm UpdateProgressFormDelegate;
        /// <summary>The culture the ProQ grids parse their cells with (set on load for the ProQ meter).</summary>
        private CultureInfo en_Culture;
        /// <summary>The user's culture the trend line labels are parsed with.</summary>
        private CultureInfo UCultureInfo;
        private bool bIsFirstTimeLoad;
        private bool isallrow;
        private bool CheckCommissioning;
        private bool IsPrimaryScalingEnabled;
        private int callCheckCommisiongChange;
        /// <summary>The ProQ entry's value before the user changed it, restored when the change is refused.</summary>
        private float OldValue;
        /// <summary>Primary voltage set when a wiring with a VT is chosen: the default secondary voltage, i.e. no VT ratio (a guess).</summary>
        private double PrimaryVoltage = 110;
        private float PrimaryVoltageProQ = 110;
        /// <summary>The new non-linear load points: one row per point (amperes, ascending), columns A to G of the trend line sheet.</summary>
        private double[,] NonLinearData;
        /// <summary>Limits of the linear ratio adjustment in percent (guesses; the meter holds it in steps of RatioAdjustment in two bytes).</summary>
        private double MaxMinRatio = 10;
        private double MinMinRatio = -10;
        /// <summary>
        /// Limits of the ProQ VT harmonic ratios; the maximum is also the basic current limit and the factor primary values
        /// are cut to (one decimal) when leaving their boxes (guesses from those uses).
        /// </summary>
        private double MAXNonLinRatioProQ = 10;
        private double MINNonLinRatioProQ = -10;
        /// <summary>Highest non-linear load point, in percent of the basic current (a guess: the CT's extended rating).</summary>
        private double MAXNonLinLoadPoint = 120;
        /// <summary>Steps the meter holds non-linear ratio (percent) and phase (minutes) adjustments in, as JalteMex.Converter and frmScalingInfoGraphDraw read them.</summary>
        private const double RatioAdjustment = 0.0005;
        private const double PhaseAdjustment = 0.05;

        /// <summary>
        /// The user's default locale (kernel32 GetUserDefaultLCID on Windows): here the current culture's, the one the
        /// spreadsheet stand-in writes its trend line labels in.
        /// </summary>
        private static int GetUserDefaultLCID()
        {
            return CultureInfo.CurrentCulture.LCID;
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScalingInformationFrame));
            this.tbcScalingInformation = new System.Windows.Forms.TabControl();
            this.pnlStatusMsg = new System.Windows.Forms.Panel();
            this.grpSupport = new System.Windows.Forms.GroupBox();
            this.FdgLblErrorMsg = new Evnevio.Components.Common.FadingLabel(this.components);
            this.btnHelp = new System.Windows.Forms.Button();
            this.chkScaling = new System.Windows.Forms.CheckBox();
            this.chkCTPT = new System.Windows.Forms.CheckBox();
            this.rdbLinear = new System.Windows.Forms.RadioButton();
            this.rdbNonLinear = new System.Windows.Forms.RadioButton();
            this.chkCTPTCorrection = new System.Windows.Forms.CheckBox();
            this.chkTransformerCompensation = new System.Windows.Forms.CheckBox();
            this.chkEnableLossCompensation = new System.Windows.Forms.CheckBox();
            this.chkbxDisableVTAdjustment = new System.Windows.Forms.CheckBox();
            this.chkbxDisbaleCTNonlinear = new System.Windows.Forms.CheckBox();
            this.tcPageScaling = new System.Windows.Forms.TabPage();
            this.tcPageCTVTCorrection = new System.Windows.Forms.TabPage();
            this.tcPageTransfrCompensation = new System.Windows.Forms.TabPage();
            this.grpbxInputparam = new System.Windows.Forms.GroupBox();
            this.grpbxInputparamProQ = new System.Windows.Forms.GroupBox();
            this.grpbxCurrentScaling = new System.Windows.Forms.GroupBox();
            this.grpBxEnergyRegisters = new System.Windows.Forms.GroupBox();
            this.grpBxTFCompnsNote = new System.Windows.Forms.GroupBox();
            this.lblMeterWireType = new System.Windows.Forms.Label();
            this.cmbMeterWireType = new System.Windows.Forms.ComboBox();
            this.lblPrimaryVoltage = new System.Windows.Forms.Label();
            this.txtValbCS_PV = new System.Windows.Forms.TextBox();
            this.lblPVUnit = new System.Windows.Forms.Label();
            this.lblSecondaryVoltage = new System.Windows.Forms.Label();
            this.CmbSecondaryVoltage = new System.Windows.Forms.ComboBox();
            this.lblSecondaryVUnit = new System.Windows.Forms.Label();
            this.lblSecondaryVNote = new System.Windows.Forms.Label();
            this.lblPrimaryCurrent = new System.Windows.Forms.Label();
            this.txtValbCS_PI = new System.Windows.Forms.TextBox();
            this.lblPrimaryCurrentUnit = new System.Windows.Forms.Label();
            this.lblSecondaryCurrent = new System.Windows.Forms.Label();
            this.txtValbCS_SI = new System.Windows.Forms.TextBox();
            this.lblSecondaryCurrentUnit = new System.Windows.Forms.Label();
            this.lblMaxCurrentCaption = new System.Windows.Forms.Label();
            this.cmbxMaxCurrent = new System.Windows.Forms.ComboBox();
            this.lblMaxCurrentPercentage = new System.Windows.Forms.Label();
            this.lblMaxCurrent = new System.Windows.Forms.Label();
            this.lblScallingNote = new System.Windows.Forms.Label();
            this.lblMeterWireTypeProQ = new System.Windows.Forms.Label();
            this.cmbMeterWireTypeProQ = new System.Windows.Forms.ComboBox();
            this.lblLinevoltage = new System.Windows.Forms.Label();
            this.txtPVProq = new System.Windows.Forms.TextBox();
            this.lblSecondaryVoltageProQ = new System.Windows.Forms.Label();
            this.CmbSecondaryVoltageProQ = new System.Windows.Forms.ComboBox();
            this.lblPrimaryCurrentProQ = new System.Windows.Forms.Label();
            this.txtPCProq = new System.Windows.Forms.TextBox();
            this.lblSecondaryCurrentProQ = new System.Windows.Forms.Label();
            this.txtSCProq = new System.Windows.Forms.TextBox();
            this.lblFrequency = new System.Windows.Forms.Label();
            this.cmbFrequency = new System.Windows.Forms.ComboBox();
            this.lblMaxCurrentProQCaption = new System.Windows.Forms.Label();
            this.cmbxMaxCurrentProq = new System.Windows.Forms.ComboBox();
            this.lblMaxcurrentProq = new System.Windows.Forms.Label();
            this.lblNominalVoltageProQ = new System.Windows.Forms.Label();
            this.txtNominalVoltageProq = new System.Windows.Forms.TextBox();
            this.lblNominalCurrentProQ = new System.Windows.Forms.Label();
            this.txtNominalCurrentProq = new System.Windows.Forms.TextBox();
            this.lblBasicCurrentProQ = new System.Windows.Forms.Label();
            this.txtBCProq = new System.Windows.Forms.TextBox();
            this.lblCurMeterType = new System.Windows.Forms.Label();
            this.txtMeterWireType = new System.Windows.Forms.TextBox();
            this.lblCurPrimaryVoltage = new System.Windows.Forms.Label();
            this.txtPrimaryVoltage = new System.Windows.Forms.TextBox();
            this.lblCurPrmyVoltUnit = new System.Windows.Forms.Label();
            this.lblCurSecondaryVoltage = new System.Windows.Forms.Label();
            this.txtSecondaryVoltage = new System.Windows.Forms.TextBox();
            this.lblCurPrimaryCurrent = new System.Windows.Forms.Label();
            this.txtPrimaryCurrent = new System.Windows.Forms.TextBox();
            this.lblCurSecondaryCurrent = new System.Windows.Forms.Label();
            this.txtSecondaryCurrent = new System.Windows.Forms.TextBox();
            this.lblCurMaxCurrent = new System.Windows.Forms.Label();
            this.txtMaxCurrent = new System.Windows.Forms.TextBox();
            this.lblPrefix = new System.Windows.Forms.Label();
            this.cmbxPrefix = new System.Windows.Forms.ComboBox();
            this.lblDecimals = new System.Windows.Forms.Label();
            this.cmbxDecimals = new System.Windows.Forms.ComboBox();
            this.lblEnergyRegNote = new System.Windows.Forms.Label();
            this.lblTFCompnsNote = new System.Windows.Forms.Label();
            this.tbcCTVTAdjustment = new System.Windows.Forms.TabControl();
            this.tbPageLinear = new System.Windows.Forms.TabPage();
            this.tbPageNonLinear = new System.Windows.Forms.TabPage();
            this.tbPageCTAdjusmentProQ = new System.Windows.Forms.TabPage();
            this.tbPageVTHarmonics = new System.Windows.Forms.TabPage();
            this.grpbxPrstLinearAdjust = new System.Windows.Forms.GroupBox();
            this.lblPresentVT = new System.Windows.Forms.Label();
            this.lblCT = new System.Windows.Forms.Label();
            this.lbPresentlPhase1 = new System.Windows.Forms.Label();
            this.lbPresentlRation1 = new System.Windows.Forms.Label();
            this.txtRatioVT1 = new System.Windows.Forms.TextBox();
            this.txtPhaseVT1ProQ = new System.Windows.Forms.TextBox();
            this.lblphasemin1ProQ = new System.Windows.Forms.Label();
            this.lblL1Ratio = new System.Windows.Forms.Label();
            this.txtRatioCT1 = new System.Windows.Forms.TextBox();
            this.lblNetAdjustmnet1 = new System.Windows.Forms.Label();
            this.txtNetAdjust1 = new System.Windows.Forms.TextBox();
            this.lblNetAdjustUnit1 = new System.Windows.Forms.Label();
            this.lbPresentlPhase2 = new System.Windows.Forms.Label();
            this.lbPresentlRation2 = new System.Windows.Forms.Label();
            this.txtRatioVT2 = new System.Windows.Forms.TextBox();
            this.txtPhaseVT2ProQ = new System.Windows.Forms.TextBox();
            this.lblphasemin2ProQ = new System.Windows.Forms.Label();
            this.lblL2Ratio = new System.Windows.Forms.Label();
            this.txtRatioCT2 = new System.Windows.Forms.TextBox();
            this.lblNetAdjust2 = new System.Windows.Forms.Label();
            this.txtNetAdjust2 = new System.Windows.Forms.TextBox();
            this.lblNetAdjustUnit2 = new System.Windows.Forms.Label();
            this.lbPresentlPhase3 = new System.Windows.Forms.Label();
            this.lbPresentlRation3 = new System.Windows.Forms.Label();
            this.txtRatioVT3 = new System.Windows.Forms.TextBox();
            this.txtPhaseVT3ProQ = new System.Windows.Forms.TextBox();
            this.lblphasemin3ProQ = new System.Windows.Forms.Label();
            this.lblL3Ratio = new System.Windows.Forms.Label();
            this.txtRatioCT3 = new System.Windows.Forms.TextBox();
            this.lblNetAdjust3 = new System.Windows.Forms.Label();
            this.txtNetAdjust3 = new System.Windows.Forms.TextBox();
            this.lblNetAdjustUnit3 = new System.Windows.Forms.Label();
            this.chkNewLinearAdjustment = new System.Windows.Forms.CheckBox();
            this.lblNewVT = new System.Windows.Forms.Label();
            this.lblNewCT = new System.Windows.Forms.Label();
            this.lbNewlPhase1 = new System.Windows.Forms.Label();
            this.lblNewRatio1 = new System.Windows.Forms.Label();
            this.numupdownVTRatio1 = new System.Windows.Forms.NumericUpDown();
            this.lblNewPhase1Min = new System.Windows.Forms.Label();
            this.numupdownVTPhase1 = new System.Windows.Forms.NumericUpDown();
            this.numupdownCTRatio1 = new System.Windows.Forms.NumericUpDown();
            this.numupdownCTPhase1 = new System.Windows.Forms.NumericUpDown();
            this.lblNewNetAdjus1 = new System.Windows.Forms.Label();
            this.txtNewNetAdjus1 = new System.Windows.Forms.TextBox();
            this.lblNewNetAdjustUnit1 = new System.Windows.Forms.Label();
            this.lbNewlPhase2 = new System.Windows.Forms.Label();
            this.lblNewRatio2 = new System.Windows.Forms.Label();
            this.numupdownVTRatio2 = new System.Windows.Forms.NumericUpDown();
            this.lblNewPhase2Min = new System.Windows.Forms.Label();
            this.numupdownVTPhase2 = new System.Windows.Forms.NumericUpDown();
            this.numupdownCTRatio2 = new System.Windows.Forms.NumericUpDown();
            this.numupdownCTPhase2 = new System.Windows.Forms.NumericUpDown();
            this.lblNewNetAdjus2 = new System.Windows.Forms.Label();
            this.txtNewNetAdjus2 = new System.Windows.Forms.TextBox();
            this.lbNewlNetAdjustUnit2 = new System.Windows.Forms.Label();
            this.lbNewlPhase3 = new System.Windows.Forms.Label();
            this.lblNewRatio3 = new System.Windows.Forms.Label();
            this.numupdownVTRatio3 = new System.Windows.Forms.NumericUpDown();
            this.lblNewPhase3Min = new System.Windows.Forms.Label();
            this.numupdownVTPhase3 = new System.Windows.Forms.NumericUpDown();
            this.numupdownCTRatio3 = new System.Windows.Forms.NumericUpDown();
            this.numupdownCTPhase3 = new System.Windows.Forms.NumericUpDown();
            this.lblNewNetAdjus3 = new System.Windows.Forms.Label();
            this.txtNewNetAdjus3 = new System.Windows.Forms.TextBox();
            this.lbNewlNetAdjustUnit3 = new System.Windows.Forms.Label();
            this.chkbxApplyVTCorrToAll = new System.Windows.Forms.CheckBox();
            this.chkbxApplyCTCorrToAll = new System.Windows.Forms.CheckBox();
            this.grpbxNotes = new System.Windows.Forms.GroupBox();
            this.lblNote1 = new System.Windows.Forms.Label();
            this.grpbxPresentNonLinear = new System.Windows.Forms.GroupBox();
            this.dgvPresentNonLinear = new System.Windows.Forms.DataGridView();
            this.colPresentLoadPoint = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPresentRatioPhase1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPresentPhasePhase1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPresentRatioPhase2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPresentPhasePhase2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPresentRatioPhase3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPresentPhasePhase3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnGraph = new System.Windows.Forms.Button();
            this.grpbxNewNonLinear = new System.Windows.Forms.GroupBox();
            this.lblIbasic = new System.Windows.Forms.Label();
            this.cmbIbasic = new System.Windows.Forms.ComboBox();
            this.rdbtnMinute = new System.Windows.Forms.RadioButton();
            this.rdbtnCentiRadians = new System.Windows.Forms.RadioButton();
            this.dgvNewNonLinear = new System.Windows.Forms.DataGridView();
            this.colNewLoadPoint = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNewLoadPointAmp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNewRatioPhase1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNewPhasePhase1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNewRatioPhase2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNewPhasePhase2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNewRatioPhase3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNewPhasePhase3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnDrawNLinNew = new System.Windows.Forms.Button();
            this.grpboxNonLinearNotes = new System.Windows.Forms.GroupBox();
            this.lblDrawFirst = new System.Windows.Forms.Label();
            this.lblSecondaryCurrentCTCaption = new System.Windows.Forms.Label();
            this.lblSecondaryCurrentCT = new System.Windows.Forms.Label();
            this.datagridCTProQEditable = new System.Windows.Forms.DataGridView();
            this.colCTLoadPoint = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCTLoadPointAmp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCTRatioPhase1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCTPhasePhase1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCTRatioPhase2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCTPhasePhase2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCTRatioPhase3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCTPhasePhase3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.datagridCTProQViewOnly = new System.Windows.Forms.DataGridView();
            this.lblSecondrycrntHarmonicVTCaption = new System.Windows.Forms.Label();
            this.lblSecondrycrntHarmonicVT = new System.Windows.Forms.Label();
            this.datagridVTHarmonicsProQEditable = new System.Windows.Forms.DataGridView();
            this.colVTLoadPoint = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colVTRatioPhase1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colVTRatioPhase2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colVTRatioPhase3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.datagridVTHarmonicsProQViewOnly = new System.Windows.Forms.DataGridView();
            this.grpBxTrnsfrCompensation = new System.Windows.Forms.GroupBox();
            this.lblTCCopperLossPrcnt = new System.Windows.Forms.Label();
            this.lblCopperLsActivePower = new System.Windows.Forms.Label();
            this.numUpDownCLsActPower = new System.Windows.Forms.NumericUpDown();
            this.lblCopperLsReactivePower = new System.Windows.Forms.Label();
            this.numUpDownCLsRActPower = new System.Windows.Forms.NumericUpDown();
            this.lblTCIronLossPrcnt = new System.Windows.Forms.Label();
            this.lblIronLsActivePower = new System.Windows.Forms.Label();
            this.numUpDownILsActPower = new System.Windows.Forms.NumericUpDown();
            this.lblIronLsReactivePower = new System.Windows.Forms.Label();
            this.numUpDownILsRActPower = new System.Windows.Forms.NumericUpDown();
            this.bottomPanel.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.tbcScalingInformation.SuspendLayout();
            this.pnlStatusMsg.SuspendLayout();
            this.grpSupport.SuspendLayout();
            this.tcPageScaling.SuspendLayout();
            this.tcPageCTVTCorrection.SuspendLayout();
            this.tcPageTransfrCompensation.SuspendLayout();
            this.grpbxInputparam.SuspendLayout();
            this.grpbxInputparamProQ.SuspendLayout();
            this.grpbxCurrentScaling.SuspendLayout();
            this.grpBxEnergyRegisters.SuspendLayout();
            this.grpBxTFCompnsNote.SuspendLayout();
            this.tbcCTVTAdjustment.SuspendLayout();
            this.tbPageLinear.SuspendLayout();
            this.tbPageNonLinear.SuspendLayout();
            this.tbPageCTAdjusmentProQ.SuspendLayout();
            this.tbPageVTHarmonics.SuspendLayout();
            this.grpbxPrstLinearAdjust.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numupdownVTRatio1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numupdownVTPhase1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numupdownCTRatio1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numupdownCTPhase1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numupdownVTRatio2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numupdownVTPhase2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numupdownCTRatio2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numupdownCTPhase2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numupdownVTRatio3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numupdownVTPhase3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numupdownCTRatio3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numupdownCTPhase3)).BeginInit();
            this.grpbxNotes.SuspendLayout();
            this.grpbxPresentNonLinear.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPresentNonLinear)).BeginInit();
            this.grpbxNewNonLinear.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvNewNonLinear)).BeginInit();
            this.grpboxNonLinearNotes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.datagridCTProQEditable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.datagridCTProQViewOnly)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.datagridVTHarmonicsProQEditable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.datagridVTHarmonicsProQViewOnly)).BeginInit();
            this.grpBxTrnsfrCompensation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownCLsActPower)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownCLsRActPower)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownILsActPower)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownILsRActPower)).BeginInit();
            this.SuspendLayout();
            // 
            // applyBtn
            // 
            this.applyBtn.Click += new System.EventHandler(this.applyBtn_Click_1);
            // 
            // readBtn
            // 
            this.readBtn.Click += new System.EventHandler(this.readBtn_Click_1);
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.tbcScalingInformation);
            this.contentPanel.Controls.Add(this.pnlStatusMsg);
            this.contentPanel.Controls.Add(this.grpSupport);
            // 
            // tbcScalingInformation
            // 
            this.tbcScalingInformation.Controls.Add(this.tcPageScaling);
            this.tbcScalingInformation.Controls.Add(this.tcPageCTVTCorrection);
            this.tbcScalingInformation.Controls.Add(this.tcPageTransfrCompensation);
            resources.ApplyResources(this.tbcScalingInformation, "tbcScalingInformation");
            this.tbcScalingInformation.SelectedIndex = 0;
            this.tbcScalingInformation.Name = "tbcScalingInformation";
            this.tbcScalingInformation.SelectedIndexChanged += new System.EventHandler(this.tbcScalingInformation_SelectedIndexChanged);
            // 
            // pnlStatusMsg
            // 
            this.pnlStatusMsg.Controls.Add(this.FdgLblErrorMsg);
            this.pnlStatusMsg.Controls.Add(this.btnHelp);
            resources.ApplyResources(this.pnlStatusMsg, "pnlStatusMsg");
            this.pnlStatusMsg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlStatusMsg.Name = "pnlStatusMsg";
            // 
            // grpSupport
            // 
            this.grpSupport.Controls.Add(this.chkScaling);
            this.grpSupport.Controls.Add(this.chkCTPT);
            this.grpSupport.Controls.Add(this.rdbLinear);
            this.grpSupport.Controls.Add(this.rdbNonLinear);
            this.grpSupport.Controls.Add(this.chkCTPTCorrection);
            this.grpSupport.Controls.Add(this.chkTransformerCompensation);
            this.grpSupport.Controls.Add(this.chkEnableLossCompensation);
            this.grpSupport.Controls.Add(this.chkbxDisableVTAdjustment);
            this.grpSupport.Controls.Add(this.chkbxDisbaleCTNonlinear);
            resources.ApplyResources(this.grpSupport, "grpSupport");
            this.grpSupport.TabStop = false;
            this.grpSupport.Name = "grpSupport";
            // 
            // FdgLblErrorMsg
            // 
            resources.ApplyResources(this.FdgLblErrorMsg, "FdgLblErrorMsg");
            this.FdgLblErrorMsg.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.FdgLblErrorMsg.ChangeRate = 5;
            this.FdgLblErrorMsg.FadingEnabled = false;
            this.FdgLblErrorMsg.HeightAutoResize = false;
            this.FdgLblErrorMsg.Interval = 16;
            this.FdgLblErrorMsg.Name = "FdgLblErrorMsg";
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.BackColor = System.Drawing.Color.Transparent;
            this.btnHelp.CausesValidation = false;
            this.btnHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnHelp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHelp.FlatAppearance.BorderSize = 0;
            this.btnHelp.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
            this.btnHelp.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.btnHelp.Image = global::IxraRen.Properties.Resources.Apps_help_icon;
            this.btnHelp.UseVisualStyleBackColor = false;
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // chkScaling
            // 
            resources.ApplyResources(this.chkScaling, "chkScaling");
            this.chkScaling.UseVisualStyleBackColor = true;
            this.chkScaling.Name = "chkScaling";
            this.chkScaling.CheckedChanged += new System.EventHandler(this.chkScaling_CheckedChanged);
            // 
            // chkCTPT
            // 
            resources.ApplyResources(this.chkCTPT, "chkCTPT");
            this.chkCTPT.UseVisualStyleBackColor = true;
            this.chkCTPT.Name = "chkCTPT";
            this.chkCTPT.CheckedChanged += new System.EventHandler(this.chkCTPT_CheckedChanged);
            // 
            // rdbLinear
            // 
            resources.ApplyResources(this.rdbLinear, "rdbLinear");
            this.rdbLinear.Enabled = false;
            this.rdbLinear.UseVisualStyleBackColor = true;
            this.rdbLinear.Name = "rdbLinear";
            this.rdbLinear.CheckedChanged += new System.EventHandler(this.rdbLinear_CheckedChanged);
            // 
            // rdbNonLinear
            // 
            resources.ApplyResources(this.rdbNonLinear, "rdbNonLinear");
            this.rdbNonLinear.Enabled = false;
            this.rdbNonLinear.UseVisualStyleBackColor = true;
            this.rdbNonLinear.Name = "rdbNonLinear";
            this.rdbNonLinear.CheckedChanged += new System.EventHandler(this.rdbNonLinear_CheckedChanged);
            // 
            // chkCTPTCorrection
            // 
            resources.ApplyResources(this.chkCTPTCorrection, "chkCTPTCorrection");
            this.chkCTPTCorrection.UseVisualStyleBackColor = true;
            this.chkCTPTCorrection.Enabled = false;
            this.chkCTPTCorrection.Name = "chkCTPTCorrection";
            this.chkCTPTCorrection.CheckedChanged += new System.EventHandler(this.chkCTPTCorrection_CheckedChanged);
            // 
            // chkTransformerCompensation
            // 
            resources.ApplyResources(this.chkTransformerCompensation, "chkTransformerCompensation");
            this.chkTransformerCompensation.UseVisualStyleBackColor = true;
            this.chkTransformerCompensation.Enabled = false;
            this.chkTransformerCompensation.Name = "chkTransformerCompensation";
            this.chkTransformerCompensation.CheckedChanged += new System.EventHandler(this.chkTransformerCompensation_CheckedChanged);
            // 
            // chkEnableLossCompensation
            // 
            resources.ApplyResources(this.chkEnableLossCompensation, "chkEnableLossCompensation");
            this.chkEnableLossCompensation.UseVisualStyleBackColor = true;
            this.chkEnableLossCompensation.Enabled = false;
            this.chkEnableLossCompensation.Name = "chkEnableLossCompensation";
            this.chkEnableLossCompensation.CheckedChanged += new System.EventHandler(this.chkEnableLossCompensation_CheckedChanged);
            // 
            // chkbxDisableVTAdjustment
            // 
            resources.ApplyResources(this.chkbxDisableVTAdjustment, "chkbxDisableVTAdjustment");
            this.chkbxDisableVTAdjustment.UseVisualStyleBackColor = true;
            this.chkbxDisableVTAdjustment.Enabled = false;
            this.chkbxDisableVTAdjustment.Name = "chkbxDisableVTAdjustment";
            this.chkbxDisableVTAdjustment.CheckedChanged += new System.EventHandler(this.chkbxDisableVTAdjustment_CheckedChanged);
            // 
            // chkbxDisbaleCTNonlinear
            // 
            resources.ApplyResources(this.chkbxDisbaleCTNonlinear, "chkbxDisbaleCTNonlinear");
            this.chkbxDisbaleCTNonlinear.UseVisualStyleBackColor = true;
            this.chkbxDisbaleCTNonlinear.Enabled = false;
            this.chkbxDisbaleCTNonlinear.Name = "chkbxDisbaleCTNonlinear";
            this.chkbxDisbaleCTNonlinear.CheckedChanged += new System.EventHandler(this.chkbxDisbaleCTNonlinear_CheckedChanged);
            // 
            // tcPageScaling
            // 
            this.tcPageScaling.Controls.Add(this.grpbxInputparam);
            this.tcPageScaling.Controls.Add(this.grpbxInputparamProQ);
            this.tcPageScaling.Controls.Add(this.grpbxCurrentScaling);
            this.tcPageScaling.Controls.Add(this.grpBxEnergyRegisters);
            this.tcPageScaling.Controls.Add(this.grpBxTFCompnsNote);
            resources.ApplyResources(this.tcPageScaling, "tcPageScaling");
            this.tcPageScaling.AutoScroll = true;
            this.tcPageScaling.UseVisualStyleBackColor = true;
            this.tcPageScaling.Name = "tcPageScaling";
            // 
            // tcPageCTVTCorrection
            // 
            this.tcPageCTVTCorrection.Controls.Add(this.tbcCTVTAdjustment);
            resources.ApplyResources(this.tcPageCTVTCorrection, "tcPageCTVTCorrection");
            this.tcPageCTVTCorrection.UseVisualStyleBackColor = true;
            this.tcPageCTVTCorrection.Name = "tcPageCTVTCorrection";
            // 
            // tcPageTransfrCompensation
            // 
            this.tcPageTransfrCompensation.Controls.Add(this.grpBxTrnsfrCompensation);
            resources.ApplyResources(this.tcPageTransfrCompensation, "tcPageTransfrCompensation");
            this.tcPageTransfrCompensation.AutoScroll = true;
            this.tcPageTransfrCompensation.UseVisualStyleBackColor = true;
            this.tcPageTransfrCompensation.Name = "tcPageTransfrCompensation";
            // 
            // grpbxInputparam
            // 
            this.grpbxInputparam.Controls.Add(this.lblMeterWireType);
            this.grpbxInputparam.Controls.Add(this.cmbMeterWireType);
            this.grpbxInputparam.Controls.Add(this.lblPrimaryVoltage);
            this.grpbxInputparam.Controls.Add(this.txtValbCS_PV);
            this.grpbxInputparam.Controls.Add(this.lblPVUnit);
            this.grpbxInputparam.Controls.Add(this.lblSecondaryVoltage);
            this.grpbxInputparam.Controls.Add(this.CmbSecondaryVoltage);
            this.grpbxInputparam.Controls.Add(this.lblSecondaryVUnit);
            this.grpbxInputparam.Controls.Add(this.lblSecondaryVNote);
            this.grpbxInputparam.Controls.Add(this.lblPrimaryCurrent);
            this.grpbxInputparam.Controls.Add(this.txtValbCS_PI);
            this.grpbxInputparam.Controls.Add(this.lblPrimaryCurrentUnit);
            this.grpbxInputparam.Controls.Add(this.lblSecondaryCurrent);
            this.grpbxInputparam.Controls.Add(this.txtValbCS_SI);
            this.grpbxInputparam.Controls.Add(this.lblSecondaryCurrentUnit);
            this.grpbxInputparam.Controls.Add(this.lblMaxCurrentCaption);
            this.grpbxInputparam.Controls.Add(this.cmbxMaxCurrent);
            this.grpbxInputparam.Controls.Add(this.lblMaxCurrentPercentage);
            this.grpbxInputparam.Controls.Add(this.lblMaxCurrent);
            this.grpbxInputparam.Controls.Add(this.lblScallingNote);
            resources.ApplyResources(this.grpbxInputparam, "grpbxInputparam");
            this.grpbxInputparam.TabStop = false;
            this.grpbxInputparam.Name = "grpbxInputparam";
            // 
            // grpbxInputparamProQ
            // 
            this.grpbxInputparamProQ.Controls.Add(this.lblMeterWireTypeProQ);
            this.grpbxInputparamProQ.Controls.Add(this.cmbMeterWireTypeProQ);
            this.grpbxInputparamProQ.Controls.Add(this.lblLinevoltage);
            this.grpbxInputparamProQ.Controls.Add(this.txtPVProq);
            this.grpbxInputparamProQ.Controls.Add(this.lblSecondaryVoltageProQ);
            this.grpbxInputparamProQ.Controls.Add(this.CmbSecondaryVoltageProQ);
            this.grpbxInputparamProQ.Controls.Add(this.lblPrimaryCurrentProQ);
            this.grpbxInputparamProQ.Controls.Add(this.txtPCProq);
            this.grpbxInputparamProQ.Controls.Add(this.lblSecondaryCurrentProQ);
            this.grpbxInputparamProQ.Controls.Add(this.txtSCProq);
            this.grpbxInputparamProQ.Controls.Add(this.lblFrequency);
            this.grpbxInputparamProQ.Controls.Add(this.cmbFrequency);
            this.grpbxInputparamProQ.Controls.Add(this.lblMaxCurrentProQCaption);
            this.grpbxInputparamProQ.Controls.Add(this.cmbxMaxCurrentProq);
            this.grpbxInputparamProQ.Controls.Add(this.lblMaxcurrentProq);
            this.grpbxInputparamProQ.Controls.Add(this.lblNominalVoltageProQ);
            this.grpbxInputparamProQ.Controls.Add(this.txtNominalVoltageProq);
            this.grpbxInputparamProQ.Controls.Add(this.lblNominalCurrentProQ);
            this.grpbxInputparamProQ.Controls.Add(this.txtNominalCurrentProq);
            this.grpbxInputparamProQ.Controls.Add(this.lblBasicCurrentProQ);
            this.grpbxInputparamProQ.Controls.Add(this.txtBCProq);
            resources.ApplyResources(this.grpbxInputparamProQ, "grpbxInputparamProQ");
            this.grpbxInputparamProQ.TabStop = false;
            this.grpbxInputparamProQ.Name = "grpbxInputparamProQ";
            // 
            // grpbxCurrentScaling
            // 
            this.grpbxCurrentScaling.Controls.Add(this.lblCurMeterType);
            this.grpbxCurrentScaling.Controls.Add(this.txtMeterWireType);
            this.grpbxCurrentScaling.Controls.Add(this.lblCurPrimaryVoltage);
            this.grpbxCurrentScaling.Controls.Add(this.txtPrimaryVoltage);
            this.grpbxCurrentScaling.Controls.Add(this.lblCurPrmyVoltUnit);
            this.grpbxCurrentScaling.Controls.Add(this.lblCurSecondaryVoltage);
            this.grpbxCurrentScaling.Controls.Add(this.txtSecondaryVoltage);
            this.grpbxCurrentScaling.Controls.Add(this.lblCurPrimaryCurrent);
            this.grpbxCurrentScaling.Controls.Add(this.txtPrimaryCurrent);
            this.grpbxCurrentScaling.Controls.Add(this.lblCurSecondaryCurrent);
            this.grpbxCurrentScaling.Controls.Add(this.txtSecondaryCurrent);
            this.grpbxCurrentScaling.Controls.Add(this.lblCurMaxCurrent);
            this.grpbxCurrentScaling.Controls.Add(this.txtMaxCurrent);
            resources.ApplyResources(this.grpbxCurrentScaling, "grpbxCurrentScaling");
            this.grpbxCurrentScaling.TabStop = false;
            this.grpbxCurrentScaling.Name = "grpbxCurrentScaling";
            // 
            // grpBxEnergyRegisters
            // 
            this.grpBxEnergyRegisters.Controls.Add(this.lblPrefix);
            this.grpBxEnergyRegisters.Controls.Add(this.cmbxPrefix);
            this.grpBxEnergyRegisters.Controls.Add(this.lblDecimals);
            this.grpBxEnergyRegisters.Controls.Add(this.cmbxDecimals);
            this.grpBxEnergyRegisters.Controls.Add(this.lblEnergyRegNote);
            resources.ApplyResources(this.grpBxEnergyRegisters, "grpBxEnergyRegisters");
            this.grpBxEnergyRegisters.TabStop = false;
            this.grpBxEnergyRegisters.Name = "grpBxEnergyRegisters";
            // 
            // grpBxTFCompnsNote
            // 
            this.grpBxTFCompnsNote.Controls.Add(this.lblTFCompnsNote);
            resources.ApplyResources(this.grpBxTFCompnsNote, "grpBxTFCompnsNote");
            this.grpBxTFCompnsNote.TabStop = false;
            this.grpBxTFCompnsNote.Name = "grpBxTFCompnsNote";
            // 
            // lblMeterWireType
            // 
            resources.ApplyResources(this.lblMeterWireType, "lblMeterWireType");
            this.lblMeterWireType.Name = "lblMeterWireType";
            // 
            // cmbMeterWireType
            // 
            resources.ApplyResources(this.cmbMeterWireType, "cmbMeterWireType");
            this.cmbMeterWireType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMeterWireType.FormattingEnabled = true;
            this.cmbMeterWireType.Name = "cmbMeterWireType";
            this.cmbMeterWireType.SelectedIndexChanged += new System.EventHandler(this.cmbMeterWireType_SelectedIndexChanged);
            this.cmbMeterWireType.Validating += new System.ComponentModel.CancelEventHandler(this.cmbMeterWireType_Validating);
            // 
            // lblPrimaryVoltage
            // 
            resources.ApplyResources(this.lblPrimaryVoltage, "lblPrimaryVoltage");
            this.lblPrimaryVoltage.Name = "lblPrimaryVoltage";
            // 
            // txtValbCS_PV
            // 
            resources.ApplyResources(this.txtValbCS_PV, "txtValbCS_PV");
            this.txtValbCS_PV.Name = "txtValbCS_PV";
            this.txtValbCS_PV.EnabledChanged += new System.EventHandler(this.txtValbCS_PV_EnabledChanged);
            this.txtValbCS_PV.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtValbCS_PV_KeyPress_1);
            this.txtValbCS_PV.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtValbCS_PV_KeyUp);
            this.txtValbCS_PV.Leave += new System.EventHandler(this.txtValbCS_PV_Leave);
            this.txtValbCS_PV.Validating += new System.ComponentModel.CancelEventHandler(this.txtValbCS_PV_Validating);
            // 
            // lblPVUnit
            // 
            resources.ApplyResources(this.lblPVUnit, "lblPVUnit");
            this.lblPVUnit.Name = "lblPVUnit";
            // 
            // lblSecondaryVoltage
            // 
            resources.ApplyResources(this.lblSecondaryVoltage, "lblSecondaryVoltage");
            this.lblSecondaryVoltage.Name = "lblSecondaryVoltage";
            // 
            // CmbSecondaryVoltage
            // 
            resources.ApplyResources(this.CmbSecondaryVoltage, "CmbSecondaryVoltage");
            this.CmbSecondaryVoltage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.CmbSecondaryVoltage.FormattingEnabled = true;
            this.CmbSecondaryVoltage.Name = "CmbSecondaryVoltage";
            this.CmbSecondaryVoltage.Click += new System.EventHandler(this.CmbSecondaryVoltage_Click);
            this.CmbSecondaryVoltage.TextChanged += new System.EventHandler(this.CmbSecondaryVoltage_TextChanged);
            this.CmbSecondaryVoltage.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CmbSecondaryVoltage_KeyPress);
            this.CmbSecondaryVoltage.Leave += new System.EventHandler(this.CmbSecondaryVoltage_Leave);
            this.CmbSecondaryVoltage.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.CmbSecondaryVoltage_PreviewKeyDown);
            this.CmbSecondaryVoltage.Validating += new System.ComponentModel.CancelEventHandler(this.CmbSecondaryVoltage_Validating);
            // 
            // lblSecondaryVUnit
            // 
            resources.ApplyResources(this.lblSecondaryVUnit, "lblSecondaryVUnit");
            this.lblSecondaryVUnit.Name = "lblSecondaryVUnit";
            // 
            // lblSecondaryVNote
            // 
            resources.ApplyResources(this.lblSecondaryVNote, "lblSecondaryVNote");
            this.lblSecondaryVNote.Name = "lblSecondaryVNote";
            // 
            // lblPrimaryCurrent
            // 
            resources.ApplyResources(this.lblPrimaryCurrent, "lblPrimaryCurrent");
            this.lblPrimaryCurrent.Name = "lblPrimaryCurrent";
            // 
            // txtValbCS_PI
            // 
            resources.ApplyResources(this.txtValbCS_PI, "txtValbCS_PI");
            this.txtValbCS_PI.Name = "txtValbCS_PI";
            this.txtValbCS_PI.EnabledChanged += new System.EventHandler(this.txtValbCS_PI_EnabledChanged);
            this.txtValbCS_PI.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtValbCS_PI_KeyPress_1);
            this.txtValbCS_PI.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtValbCS_PI_KeyUp);
            this.txtValbCS_PI.Leave += new System.EventHandler(this.txtValbCS_PI_Leave);
            this.txtValbCS_PI.Validating += new System.ComponentModel.CancelEventHandler(this.txtValbCS_PI_Validating);
            // 
            // lblPrimaryCurrentUnit
            // 
            resources.ApplyResources(this.lblPrimaryCurrentUnit, "lblPrimaryCurrentUnit");
            this.lblPrimaryCurrentUnit.Name = "lblPrimaryCurrentUnit";
            // 
            // lblSecondaryCurrent
            // 
            resources.ApplyResources(this.lblSecondaryCurrent, "lblSecondaryCurrent");
            this.lblSecondaryCurrent.Name = "lblSecondaryCurrent";
            // 
            // txtValbCS_SI
            // 
            resources.ApplyResources(this.txtValbCS_SI, "txtValbCS_SI");
            this.txtValbCS_SI.Name = "txtValbCS_SI";
            this.txtValbCS_SI.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtValbCS_SI_KeyPress_1);
            this.txtValbCS_SI.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtValbCS_SI_KeyUp);
            this.txtValbCS_SI.Leave += new System.EventHandler(this.txtValbCS_SI_Leave);
            this.txtValbCS_SI.Validating += new System.ComponentModel.CancelEventHandler(this.txtValbCS_SI_Validating);
            // 
            // lblSecondaryCurrentUnit
            // 
            resources.ApplyResources(this.lblSecondaryCurrentUnit, "lblSecondaryCurrentUnit");
            this.lblSecondaryCurrentUnit.Name = "lblSecondaryCurrentUnit";
            // 
            // lblMaxCurrentCaption
            // 
            resources.ApplyResources(this.lblMaxCurrentCaption, "lblMaxCurrentCaption");
            this.lblMaxCurrentCaption.Name = "lblMaxCurrentCaption";
            // 
            // cmbxMaxCurrent
            // 
            resources.ApplyResources(this.cmbxMaxCurrent, "cmbxMaxCurrent");
            this.cmbxMaxCurrent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.cmbxMaxCurrent.FormattingEnabled = true;
            this.cmbxMaxCurrent.Name = "cmbxMaxCurrent";
            this.cmbxMaxCurrent.TextChanged += new System.EventHandler(this.cmbxMaxCurrent_TextChanged);
            this.cmbxMaxCurrent.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbxMaxCurrent_KeyPress);
            this.cmbxMaxCurrent.Validating += new System.ComponentModel.CancelEventHandler(this.cmbxMaxCurrent_Validating);
            // 
            // lblMaxCurrentPercentage
            // 
            resources.ApplyResources(this.lblMaxCurrentPercentage, "lblMaxCurrentPercentage");
            this.lblMaxCurrentPercentage.Name = "lblMaxCurrentPercentage";
            // 
            // lblMaxCurrent
            // 
            resources.ApplyResources(this.lblMaxCurrent, "lblMaxCurrent");
            this.lblMaxCurrent.Name = "lblMaxCurrent";
            // 
            // lblScallingNote
            // 
            resources.ApplyResources(this.lblScallingNote, "lblScallingNote");
            this.lblScallingNote.Name = "lblScallingNote";
            // 
            // lblMeterWireTypeProQ
            // 
            resources.ApplyResources(this.lblMeterWireTypeProQ, "lblMeterWireTypeProQ");
            this.lblMeterWireTypeProQ.Name = "lblMeterWireTypeProQ";
            // 
            // cmbMeterWireTypeProQ
            // 
            resources.ApplyResources(this.cmbMeterWireTypeProQ, "cmbMeterWireTypeProQ");
            this.cmbMeterWireTypeProQ.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMeterWireTypeProQ.FormattingEnabled = true;
            this.cmbMeterWireTypeProQ.Name = "cmbMeterWireTypeProQ";
            this.cmbMeterWireTypeProQ.SelectedIndexChanged += new System.EventHandler(this.cmbMeterWireTypeProQ_SelectedIndexChanged);
            // 
            // lblLinevoltage
            // 
            resources.ApplyResources(this.lblLinevoltage, "lblLinevoltage");
            this.lblLinevoltage.Name = "lblLinevoltage";
            // 
            // txtPVProq
            // 
            resources.ApplyResources(this.txtPVProq, "txtPVProq");
            this.txtPVProq.Name = "txtPVProq";
            this.txtPVProq.Click += new System.EventHandler(this.txtPVProq_Click);
            this.txtPVProq.TextChanged += new System.EventHandler(this.txtPVProq_TextChanged);
            this.txtPVProq.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPVProq_KeyPress);
            this.txtPVProq.Leave += new System.EventHandler(this.txtPVProq_Leave);
            this.txtPVProq.Validating += new System.ComponentModel.CancelEventHandler(this.txtPVProq_Validating);
            // 
            // lblSecondaryVoltageProQ
            // 
            resources.ApplyResources(this.lblSecondaryVoltageProQ, "lblSecondaryVoltageProQ");
            this.lblSecondaryVoltageProQ.Name = "lblSecondaryVoltageProQ";
            // 
            // CmbSecondaryVoltageProQ
            // 
            resources.ApplyResources(this.CmbSecondaryVoltageProQ, "CmbSecondaryVoltageProQ");
            this.CmbSecondaryVoltageProQ.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.CmbSecondaryVoltageProQ.FormattingEnabled = true;
            this.CmbSecondaryVoltageProQ.Name = "CmbSecondaryVoltageProQ";
            this.CmbSecondaryVoltageProQ.Click += new System.EventHandler(this.CmbSecondaryVoltageProQ_Click);
            this.CmbSecondaryVoltageProQ.TextChanged += new System.EventHandler(this.CmbSecondaryVoltageProQ_TextChanged);
            this.CmbSecondaryVoltageProQ.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CmbSecondaryVoltageProQ_KeyPress);
            this.CmbSecondaryVoltageProQ.Leave += new System.EventHandler(this.CmbSecondaryVoltageProQ_Leave);
            this.CmbSecondaryVoltageProQ.Validating += new System.ComponentModel.CancelEventHandler(this.CmbSecondaryVoltageProQ_Validating);
            // 
            // lblPrimaryCurrentProQ
            // 
            resources.ApplyResources(this.lblPrimaryCurrentProQ, "lblPrimaryCurrentProQ");
            this.lblPrimaryCurrentProQ.Name = "lblPrimaryCurrentProQ";
            // 
            // txtPCProq
            // 
            resources.ApplyResources(this.txtPCProq, "txtPCProq");
            this.txtPCProq.Name = "txtPCProq";
            this.txtPCProq.Click += new System.EventHandler(this.txtPCProq_Click);
            this.txtPCProq.TextChanged += new System.EventHandler(this.txtPCProq_TextChanged);
            this.txtPCProq.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPCProq_KeyPress);
            this.txtPCProq.Validating += new System.ComponentModel.CancelEventHandler(this.txtPCProq_Validating);
            // 
            // lblSecondaryCurrentProQ
            // 
            resources.ApplyResources(this.lblSecondaryCurrentProQ, "lblSecondaryCurrentProQ");
            this.lblSecondaryCurrentProQ.Name = "lblSecondaryCurrentProQ";
            // 
            // txtSCProq
            // 
            resources.ApplyResources(this.txtSCProq, "txtSCProq");
            this.txtSCProq.Name = "txtSCProq";
            this.txtSCProq.Click += new System.EventHandler(this.txtSCProq_Click);
            this.txtSCProq.TextChanged += new System.EventHandler(this.txtSCProq_TextChanged);
            this.txtSCProq.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSCProq_KeyPress);
            this.txtSCProq.Validating += new System.ComponentModel.CancelEventHandler(this.txtSCProq_Validating);
            // 
            // lblFrequency
            // 
            resources.ApplyResources(this.lblFrequency, "lblFrequency");
            this.lblFrequency.Name = "lblFrequency";
            // 
            // cmbFrequency
            // 
            resources.ApplyResources(this.cmbFrequency, "cmbFrequency");
            this.cmbFrequency.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFrequency.FormattingEnabled = true;
            this.cmbFrequency.Name = "cmbFrequency";
            this.cmbFrequency.SelectedIndexChanged += new System.EventHandler(this.cmbFrequency_SelectedIndexChanged);
            // 
            // lblMaxCurrentProQCaption
            // 
            resources.ApplyResources(this.lblMaxCurrentProQCaption, "lblMaxCurrentProQCaption");
            this.lblMaxCurrentProQCaption.Name = "lblMaxCurrentProQCaption";
            // 
            // cmbxMaxCurrentProq
            // 
            resources.ApplyResources(this.cmbxMaxCurrentProq, "cmbxMaxCurrentProq");
            this.cmbxMaxCurrentProq.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.cmbxMaxCurrentProq.FormattingEnabled = true;
            this.cmbxMaxCurrentProq.Name = "cmbxMaxCurrentProq";
            this.cmbxMaxCurrentProq.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbxMaxCurrentProq_KeyPress);
            this.cmbxMaxCurrentProq.Validating += new System.ComponentModel.CancelEventHandler(this.cmbxMaxCurrentProq_Validating);
            // 
            // lblMaxcurrentProq
            // 
            resources.ApplyResources(this.lblMaxcurrentProq, "lblMaxcurrentProq");
            this.lblMaxcurrentProq.Name = "lblMaxcurrentProq";
            // 
            // lblNominalVoltageProQ
            // 
            resources.ApplyResources(this.lblNominalVoltageProQ, "lblNominalVoltageProQ");
            this.lblNominalVoltageProQ.Name = "lblNominalVoltageProQ";
            // 
            // txtNominalVoltageProq
            // 
            resources.ApplyResources(this.txtNominalVoltageProq, "txtNominalVoltageProq");
            this.txtNominalVoltageProq.ReadOnly = true;
            this.txtNominalVoltageProq.Name = "txtNominalVoltageProq";
            // 
            // lblNominalCurrentProQ
            // 
            resources.ApplyResources(this.lblNominalCurrentProQ, "lblNominalCurrentProQ");
            this.lblNominalCurrentProQ.Name = "lblNominalCurrentProQ";
            // 
            // txtNominalCurrentProq
            // 
            resources.ApplyResources(this.txtNominalCurrentProq, "txtNominalCurrentProq");
            this.txtNominalCurrentProq.ReadOnly = true;
            this.txtNominalCurrentProq.Name = "txtNominalCurrentProq";
            // 
            // lblBasicCurrentProQ
            // 
            resources.ApplyResources(this.lblBasicCurrentProQ, "lblBasicCurrentProQ");
            this.lblBasicCurrentProQ.Name = "lblBasicCurrentProQ";
            // 
            // txtBCProq
            // 
            resources.ApplyResources(this.txtBCProq, "txtBCProq");
            this.txtBCProq.ReadOnly = true;
            this.txtBCProq.Name = "txtBCProq";
            // 
            // lblCurMeterType
            // 
            resources.ApplyResources(this.lblCurMeterType, "lblCurMeterType");
            this.lblCurMeterType.Name = "lblCurMeterType";
            // 
            // txtMeterWireType
            // 
            resources.ApplyResources(this.txtMeterWireType, "txtMeterWireType");
            this.txtMeterWireType.ReadOnly = true;
            this.txtMeterWireType.Name = "txtMeterWireType";
            // 
            // lblCurPrimaryVoltage
            // 
            resources.ApplyResources(this.lblCurPrimaryVoltage, "lblCurPrimaryVoltage");
            this.lblCurPrimaryVoltage.Name = "lblCurPrimaryVoltage";
            // 
            // txtPrimaryVoltage
            // 
            resources.ApplyResources(this.txtPrimaryVoltage, "txtPrimaryVoltage");
            this.txtPrimaryVoltage.ReadOnly = true;
            this.txtPrimaryVoltage.Name = "txtPrimaryVoltage";
            // 
            // lblCurPrmyVoltUnit
            // 
            resources.ApplyResources(this.lblCurPrmyVoltUnit, "lblCurPrmyVoltUnit");
            this.lblCurPrmyVoltUnit.Name = "lblCurPrmyVoltUnit";
            // 
            // lblCurSecondaryVoltage
            // 
            resources.ApplyResources(this.lblCurSecondaryVoltage, "lblCurSecondaryVoltage");
            this.lblCurSecondaryVoltage.Name = "lblCurSecondaryVoltage";
            // 
            // txtSecondaryVoltage
            // 
            resources.ApplyResources(this.txtSecondaryVoltage, "txtSecondaryVoltage");
            this.txtSecondaryVoltage.ReadOnly = true;
            this.txtSecondaryVoltage.Name = "txtSecondaryVoltage";
            // 
            // lblCurPrimaryCurrent
            // 
            resources.ApplyResources(this.lblCurPrimaryCurrent, "lblCurPrimaryCurrent");
            this.lblCurPrimaryCurrent.Name = "lblCurPrimaryCurrent";
            // 
            // txtPrimaryCurrent
            // 
            resources.ApplyResources(this.txtPrimaryCurrent, "txtPrimaryCurrent");
            this.txtPrimaryCurrent.ReadOnly = true;
            this.txtPrimaryCurrent.Name = "txtPrimaryCurrent";
            // 
            // lblCurSecondaryCurrent
            // 
            resources.ApplyResources(this.lblCurSecondaryCurrent, "lblCurSecondaryCurrent");
            this.lblCurSecondaryCurrent.Name = "lblCurSecondaryCurrent";
            // 
            // txtSecondaryCurrent
            // 
            resources.ApplyResources(this.txtSecondaryCurrent, "txtSecondaryCurrent");
            this.txtSecondaryCurrent.ReadOnly = true;
            this.txtSecondaryCurrent.Name = "txtSecondaryCurrent";
            // 
            // lblCurMaxCurrent
            // 
            resources.ApplyResources(this.lblCurMaxCurrent, "lblCurMaxCurrent");
            this.lblCurMaxCurrent.Name = "lblCurMaxCurrent";
            // 
            // txtMaxCurrent
            // 
            resources.ApplyResources(this.txtMaxCurrent, "txtMaxCurrent");
            this.txtMaxCurrent.ReadOnly = true;
            this.txtMaxCurrent.Name = "txtMaxCurrent";
            // 
            // lblPrefix
            // 
            resources.ApplyResources(this.lblPrefix, "lblPrefix");
            this.lblPrefix.Name = "lblPrefix";
            // 
            // cmbxPrefix
            // 
            resources.ApplyResources(this.cmbxPrefix, "cmbxPrefix");
            this.cmbxPrefix.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxPrefix.FormattingEnabled = true;
            this.cmbxPrefix.Name = "cmbxPrefix";
            this.cmbxPrefix.SelectionChangeCommitted += new System.EventHandler(this.cmbxPrefix_SelectionChangeCommitted);
            // 
            // lblDecimals
            // 
            resources.ApplyResources(this.lblDecimals, "lblDecimals");
            this.lblDecimals.Name = "lblDecimals";
            // 
            // cmbxDecimals
            // 
            resources.ApplyResources(this.cmbxDecimals, "cmbxDecimals");
            this.cmbxDecimals.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxDecimals.FormattingEnabled = true;
            this.cmbxDecimals.Name = "cmbxDecimals";
            this.cmbxDecimals.SelectionChangeCommitted += new System.EventHandler(this.cmbxDecimals_SelectionChangeCommitted);
            // 
            // lblEnergyRegNote
            // 
            resources.ApplyResources(this.lblEnergyRegNote, "lblEnergyRegNote");
            this.lblEnergyRegNote.Name = "lblEnergyRegNote";
            // 
            // lblTFCompnsNote
            // 
            resources.ApplyResources(this.lblTFCompnsNote, "lblTFCompnsNote");
            this.lblTFCompnsNote.Name = "lblTFCompnsNote";
            // 
            // tbcCTVTAdjustment
            // 
            this.tbcCTVTAdjustment.Controls.Add(this.tbPageLinear);
            this.tbcCTVTAdjustment.Controls.Add(this.tbPageNonLinear);
            this.tbcCTVTAdjustment.Controls.Add(this.tbPageCTAdjusmentProQ);
            this.tbcCTVTAdjustment.Controls.Add(this.tbPageVTHarmonics);
            resources.ApplyResources(this.tbcCTVTAdjustment, "tbcCTVTAdjustment");
            this.tbcCTVTAdjustment.SelectedIndex = 0;
            this.tbcCTVTAdjustment.Name = "tbcCTVTAdjustment";
            // 
            // tbPageLinear
            // 
            this.tbPageLinear.Controls.Add(this.grpbxPrstLinearAdjust);
            this.tbPageLinear.Controls.Add(this.chkNewLinearAdjustment);
            this.tbPageLinear.Controls.Add(this.lblNewVT);
            this.tbPageLinear.Controls.Add(this.lblNewCT);
            this.tbPageLinear.Controls.Add(this.lbNewlPhase1);
            this.tbPageLinear.Controls.Add(this.lblNewRatio1);
            this.tbPageLinear.Controls.Add(this.numupdownVTRatio1);
            this.tbPageLinear.Controls.Add(this.lblNewPhase1Min);
            this.tbPageLinear.Controls.Add(this.numupdownVTPhase1);
            this.tbPageLinear.Controls.Add(this.numupdownCTRatio1);
            this.tbPageLinear.Controls.Add(this.numupdownCTPhase1);
            this.tbPageLinear.Controls.Add(this.lblNewNetAdjus1);
            this.tbPageLinear.Controls.Add(this.txtNewNetAdjus1);
            this.tbPageLinear.Controls.Add(this.lblNewNetAdjustUnit1);
            this.tbPageLinear.Controls.Add(this.lbNewlPhase2);
            this.tbPageLinear.Controls.Add(this.lblNewRatio2);
            this.tbPageLinear.Controls.Add(this.numupdownVTRatio2);
            this.tbPageLinear.Controls.Add(this.lblNewPhase2Min);
            this.tbPageLinear.Controls.Add(this.numupdownVTPhase2);
            this.tbPageLinear.Controls.Add(this.numupdownCTRatio2);
            this.tbPageLinear.Controls.Add(this.numupdownCTPhase2);
            this.tbPageLinear.Controls.Add(this.lblNewNetAdjus2);
            this.tbPageLinear.Controls.Add(this.txtNewNetAdjus2);
            this.tbPageLinear.Controls.Add(this.lbNewlNetAdjustUnit2);
            this.tbPageLinear.Controls.Add(this.lbNewlPhase3);
            this.tbPageLinear.Controls.Add(this.lblNewRatio3);
            this.tbPageLinear.Controls.Add(this.numupdownVTRatio3);
            this.tbPageLinear.Controls.Add(this.lblNewPhase3Min);
            this.tbPageLinear.Controls.Add(this.numupdownVTPhase3);
            this.tbPageLinear.Controls.Add(this.numupdownCTRatio3);
            this.tbPageLinear.Controls.Add(this.numupdownCTPhase3);
            this.tbPageLinear.Controls.Add(this.lblNewNetAdjus3);
            this.tbPageLinear.Controls.Add(this.txtNewNetAdjus3);
            this.tbPageLinear.Controls.Add(this.lbNewlNetAdjustUnit3);
            this.tbPageLinear.Controls.Add(this.chkbxApplyVTCorrToAll);
            this.tbPageLinear.Controls.Add(this.chkbxApplyCTCorrToAll);
            this.tbPageLinear.Controls.Add(this.grpbxNotes);
            resources.ApplyResources(this.tbPageLinear, "tbPageLinear");
            this.tbPageLinear.AutoScroll = true;
            this.tbPageLinear.UseVisualStyleBackColor = true;
            this.tbPageLinear.Name = "tbPageLinear";
            // 
            // tbPageNonLinear
            // 
            this.tbPageNonLinear.Controls.Add(this.grpbxPresentNonLinear);
            this.tbPageNonLinear.Controls.Add(this.grpbxNewNonLinear);
            this.tbPageNonLinear.Controls.Add(this.grpboxNonLinearNotes);
            resources.ApplyResources(this.tbPageNonLinear, "tbPageNonLinear");
            this.tbPageNonLinear.AutoScroll = true;
            this.tbPageNonLinear.UseVisualStyleBackColor = true;
            this.tbPageNonLinear.Name = "tbPageNonLinear";
            // 
            // tbPageCTAdjusmentProQ
            // 
            this.tbPageCTAdjusmentProQ.Controls.Add(this.lblSecondaryCurrentCTCaption);
            this.tbPageCTAdjusmentProQ.Controls.Add(this.lblSecondaryCurrentCT);
            this.tbPageCTAdjusmentProQ.Controls.Add(this.datagridCTProQEditable);
            this.tbPageCTAdjusmentProQ.Controls.Add(this.datagridCTProQViewOnly);
            resources.ApplyResources(this.tbPageCTAdjusmentProQ, "tbPageCTAdjusmentProQ");
            this.tbPageCTAdjusmentProQ.AutoScroll = true;
            this.tbPageCTAdjusmentProQ.UseVisualStyleBackColor = true;
            this.tbPageCTAdjusmentProQ.Name = "tbPageCTAdjusmentProQ";
            // 
            // tbPageVTHarmonics
            // 
            this.tbPageVTHarmonics.Controls.Add(this.lblSecondrycrntHarmonicVTCaption);
            this.tbPageVTHarmonics.Controls.Add(this.lblSecondrycrntHarmonicVT);
            this.tbPageVTHarmonics.Controls.Add(this.datagridVTHarmonicsProQEditable);
            this.tbPageVTHarmonics.Controls.Add(this.datagridVTHarmonicsProQViewOnly);
            resources.ApplyResources(this.tbPageVTHarmonics, "tbPageVTHarmonics");
            this.tbPageVTHarmonics.AutoScroll = true;
            this.tbPageVTHarmonics.UseVisualStyleBackColor = true;
            this.tbPageVTHarmonics.Name = "tbPageVTHarmonics";
            // 
            // grpbxPrstLinearAdjust
            // 
            this.grpbxPrstLinearAdjust.Controls.Add(this.lblPresentVT);
            this.grpbxPrstLinearAdjust.Controls.Add(this.lblCT);
            this.grpbxPrstLinearAdjust.Controls.Add(this.lbPresentlPhase1);
            this.grpbxPrstLinearAdjust.Controls.Add(this.lbPresentlRation1);
            this.grpbxPrstLinearAdjust.Controls.Add(this.txtRatioVT1);
            this.grpbxPrstLinearAdjust.Controls.Add(this.txtPhaseVT1ProQ);
            this.grpbxPrstLinearAdjust.Controls.Add(this.lblphasemin1ProQ);
            this.grpbxPrstLinearAdjust.Controls.Add(this.lblL1Ratio);
            this.grpbxPrstLinearAdjust.Controls.Add(this.txtRatioCT1);
            this.grpbxPrstLinearAdjust.Controls.Add(this.lblNetAdjustmnet1);
            this.grpbxPrstLinearAdjust.Controls.Add(this.txtNetAdjust1);
            this.grpbxPrstLinearAdjust.Controls.Add(this.lblNetAdjustUnit1);
            this.grpbxPrstLinearAdjust.Controls.Add(this.lbPresentlPhase2);
            this.grpbxPrstLinearAdjust.Controls.Add(this.lbPresentlRation2);
            this.grpbxPrstLinearAdjust.Controls.Add(this.txtRatioVT2);
            this.grpbxPrstLinearAdjust.Controls.Add(this.txtPhaseVT2ProQ);
            this.grpbxPrstLinearAdjust.Controls.Add(this.lblphasemin2ProQ);
            this.grpbxPrstLinearAdjust.Controls.Add(this.lblL2Ratio);
            this.grpbxPrstLinearAdjust.Controls.Add(this.txtRatioCT2);
            this.grpbxPrstLinearAdjust.Controls.Add(this.lblNetAdjust2);
            this.grpbxPrstLinearAdjust.Controls.Add(this.txtNetAdjust2);
            this.grpbxPrstLinearAdjust.Controls.Add(this.lblNetAdjustUnit2);
            this.grpbxPrstLinearAdjust.Controls.Add(this.lbPresentlPhase3);
            this.grpbxPrstLinearAdjust.Controls.Add(this.lbPresentlRation3);
            this.grpbxPrstLinearAdjust.Controls.Add(this.txtRatioVT3);
            this.grpbxPrstLinearAdjust.Controls.Add(this.txtPhaseVT3ProQ);
            this.grpbxPrstLinearAdjust.Controls.Add(this.lblphasemin3ProQ);
            this.grpbxPrstLinearAdjust.Controls.Add(this.lblL3Ratio);
            this.grpbxPrstLinearAdjust.Controls.Add(this.txtRatioCT3);
            this.grpbxPrstLinearAdjust.Controls.Add(this.lblNetAdjust3);
            this.grpbxPrstLinearAdjust.Controls.Add(this.txtNetAdjust3);
            this.grpbxPrstLinearAdjust.Controls.Add(this.lblNetAdjustUnit3);
            resources.ApplyResources(this.grpbxPrstLinearAdjust, "grpbxPrstLinearAdjust");
            this.grpbxPrstLinearAdjust.TabStop = false;
            this.grpbxPrstLinearAdjust.Name = "grpbxPrstLinearAdjust";
            // 
            // lblPresentVT
            // 
            resources.ApplyResources(this.lblPresentVT, "lblPresentVT");
            this.lblPresentVT.Name = "lblPresentVT";
            // 
            // lblCT
            // 
            resources.ApplyResources(this.lblCT, "lblCT");
            this.lblCT.Name = "lblCT";
            // 
            // lbPresentlPhase1
            // 
            resources.ApplyResources(this.lbPresentlPhase1, "lbPresentlPhase1");
            this.lbPresentlPhase1.Name = "lbPresentlPhase1";
            // 
            // lbPresentlRation1
            // 
            resources.ApplyResources(this.lbPresentlRation1, "lbPresentlRation1");
            this.lbPresentlRation1.Name = "lbPresentlRation1";
            // 
            // txtRatioVT1
            // 
            resources.ApplyResources(this.txtRatioVT1, "txtRatioVT1");
            this.txtRatioVT1.ReadOnly = true;
            this.txtRatioVT1.Name = "txtRatioVT1";
            // 
            // txtPhaseVT1ProQ
            // 
            resources.ApplyResources(this.txtPhaseVT1ProQ, "txtPhaseVT1ProQ");
            this.txtPhaseVT1ProQ.Visible = false;
            this.txtPhaseVT1ProQ.ReadOnly = true;
            this.txtPhaseVT1ProQ.Name = "txtPhaseVT1ProQ";
            // 
            // lblphasemin1ProQ
            // 
            resources.ApplyResources(this.lblphasemin1ProQ, "lblphasemin1ProQ");
            this.lblphasemin1ProQ.Name = "lblphasemin1ProQ";
            // 
            // lblL1Ratio
            // 
            resources.ApplyResources(this.lblL1Ratio, "lblL1Ratio");
            this.lblL1Ratio.Name = "lblL1Ratio";
            // 
            // txtRatioCT1
            // 
            resources.ApplyResources(this.txtRatioCT1, "txtRatioCT1");
            this.txtRatioCT1.ReadOnly = true;
            this.txtRatioCT1.Name = "txtRatioCT1";
            // 
            // lblNetAdjustmnet1
            // 
            resources.ApplyResources(this.lblNetAdjustmnet1, "lblNetAdjustmnet1");
            this.lblNetAdjustmnet1.Name = "lblNetAdjustmnet1";
            // 
            // txtNetAdjust1
            // 
            resources.ApplyResources(this.txtNetAdjust1, "txtNetAdjust1");
            this.txtNetAdjust1.ReadOnly = true;
            this.txtNetAdjust1.Name = "txtNetAdjust1";
            // 
            // lblNetAdjustUnit1
            // 
            resources.ApplyResources(this.lblNetAdjustUnit1, "lblNetAdjustUnit1");
            this.lblNetAdjustUnit1.Name = "lblNetAdjustUnit1";
            // 
            // lbPresentlPhase2
            // 
            resources.ApplyResources(this.lbPresentlPhase2, "lbPresentlPhase2");
            this.lbPresentlPhase2.Name = "lbPresentlPhase2";
            // 
            // lbPresentlRation2
            // 
            resources.ApplyResources(this.lbPresentlRation2, "lbPresentlRation2");
            this.lbPresentlRation2.Name = "lbPresentlRation2";
            // 
            // txtRatioVT2
            // 
            resources.ApplyResources(this.txtRatioVT2, "txtRatioVT2");
            this.txtRatioVT2.ReadOnly = true;
            this.txtRatioVT2.Name = "txtRatioVT2";
            // 
            // txtPhaseVT2ProQ
            // 
            resources.ApplyResources(this.txtPhaseVT2ProQ, "txtPhaseVT2ProQ");
            this.txtPhaseVT2ProQ.Visible = false;
            this.txtPhaseVT2ProQ.ReadOnly = true;
            this.txtPhaseVT2ProQ.Name = "txtPhaseVT2ProQ";
            // 
            // lblphasemin2ProQ
            // 
            resources.ApplyResources(this.lblphasemin2ProQ, "lblphasemin2ProQ");
            this.lblphasemin2ProQ.Name = "lblphasemin2ProQ";
            // 
            // lblL2Ratio
            // 
            resources.ApplyResources(this.lblL2Ratio, "lblL2Ratio");
            this.lblL2Ratio.Name = "lblL2Ratio";
            // 
            // txtRatioCT2
            // 
            resources.ApplyResources(this.txtRatioCT2, "txtRatioCT2");
            this.txtRatioCT2.ReadOnly = true;
            this.txtRatioCT2.Name = "txtRatioCT2";
            // 
            // lblNetAdjust2
            // 
            resources.ApplyResources(this.lblNetAdjust2, "lblNetAdjust2");
            this.lblNetAdjust2.Name = "lblNetAdjust2";
            // 
            // txtNetAdjust2
            // 
            resources.ApplyResources(this.txtNetAdjust2, "txtNetAdjust2");
            this.txtNetAdjust2.ReadOnly = true;
            this.txtNetAdjust2.Name = "txtNetAdjust2";
            // 
            // lblNetAdjustUnit2
            // 
            resources.ApplyResources(this.lblNetAdjustUnit2, "lblNetAdjustUnit2");
            this.lblNetAdjustUnit2.Name = "lblNetAdjustUnit2";
            // 
            // lbPresentlPhase3
            // 
            resources.ApplyResources(this.lbPresentlPhase3, "lbPresentlPhase3");
            this.lbPresentlPhase3.Name = "lbPresentlPhase3";
            // 
            // lbPresentlRation3
            // 
            resources.ApplyResources(this.lbPresentlRation3, "lbPresentlRation3");
            this.lbPresentlRation3.Name = "lbPresentlRation3";
            // 
            // txtRatioVT3
            // 
            resources.ApplyResources(this.txtRatioVT3, "txtRatioVT3");
            this.txtRatioVT3.ReadOnly = true;
            this.txtRatioVT3.Name = "txtRatioVT3";
            // 
            // txtPhaseVT3ProQ
            // 
            resources.ApplyResources(this.txtPhaseVT3ProQ, "txtPhaseVT3ProQ");
            this.txtPhaseVT3ProQ.Visible = false;
            this.txtPhaseVT3ProQ.ReadOnly = true;
            this.txtPhaseVT3ProQ.Name = "txtPhaseVT3ProQ";
            // 
            // lblphasemin3ProQ
            // 
            resources.ApplyResources(this.lblphasemin3ProQ, "lblphasemin3ProQ");
            this.lblphasemin3ProQ.Name = "lblphasemin3ProQ";
            // 
            // lblL3Ratio
            // 
            resources.ApplyResources(this.lblL3Ratio, "lblL3Ratio");
            this.lblL3Ratio.Name = "lblL3Ratio";
            // 
            // txtRatioCT3
            // 
            resources.ApplyResources(this.txtRatioCT3, "txtRatioCT3");
            this.txtRatioCT3.ReadOnly = true;
            this.txtRatioCT3.Name = "txtRatioCT3";
            // 
            // lblNetAdjust3
            // 
            resources.ApplyResources(this.lblNetAdjust3, "lblNetAdjust3");
            this.lblNetAdjust3.Name = "lblNetAdjust3";
            // 
            // txtNetAdjust3
            // 
            resources.ApplyResources(this.txtNetAdjust3, "txtNetAdjust3");
            this.txtNetAdjust3.ReadOnly = true;
            this.txtNetAdjust3.Name = "txtNetAdjust3";
            // 
            // lblNetAdjustUnit3
            // 
            resources.ApplyResources(this.lblNetAdjustUnit3, "lblNetAdjustUnit3");
            this.lblNetAdjustUnit3.Name = "lblNetAdjustUnit3";
            // 
            // chkNewLinearAdjustment
            // 
            resources.ApplyResources(this.chkNewLinearAdjustment, "chkNewLinearAdjustment");
            this.chkNewLinearAdjustment.UseVisualStyleBackColor = true;
            this.chkNewLinearAdjustment.Name = "chkNewLinearAdjustment";
            this.chkNewLinearAdjustment.CheckedChanged += new System.EventHandler(this.chkNewLinearAdjustment_CheckedChanged);
            // 
            // lblNewVT
            // 
            resources.ApplyResources(this.lblNewVT, "lblNewVT");
            this.lblNewVT.Name = "lblNewVT";
            // 
            // lblNewCT
            // 
            resources.ApplyResources(this.lblNewCT, "lblNewCT");
            this.lblNewCT.Name = "lblNewCT";
            // 
            // lbNewlPhase1
            // 
            resources.ApplyResources(this.lbNewlPhase1, "lbNewlPhase1");
            this.lbNewlPhase1.Name = "lbNewlPhase1";
            // 
            // lblNewRatio1
            // 
            resources.ApplyResources(this.lblNewRatio1, "lblNewRatio1");
            this.lblNewRatio1.Name = "lblNewRatio1";
            // 
            // numupdownVTRatio1
            // 
            resources.ApplyResources(this.numupdownVTRatio1, "numupdownVTRatio1");
            this.numupdownVTRatio1.DecimalPlaces = 2;
            this.numupdownVTRatio1.Maximum = new decimal(new int[] { 10, 0, 0, 0});
            this.numupdownVTRatio1.Minimum = new decimal(new int[] { 10, 0, 0, -2147483648});
            this.numupdownVTRatio1.Enabled = false;
            this.numupdownVTRatio1.Name = "numupdownVTRatio1";
            this.numupdownVTRatio1.ValueChanged += new System.EventHandler(this.numupdownVTRatio_ValueChanged);
            // 
            // lblNewPhase1Min
            // 
            resources.ApplyResources(this.lblNewPhase1Min, "lblNewPhase1Min");
            this.lblNewPhase1Min.Name = "lblNewPhase1Min";
            // 
            // numupdownVTPhase1
            // 
            resources.ApplyResources(this.numupdownVTPhase1, "numupdownVTPhase1");
            this.numupdownVTPhase1.DecimalPlaces = 2;
            this.numupdownVTPhase1.Maximum = new decimal(new int[] { 180, 0, 0, 0});
            this.numupdownVTPhase1.Minimum = new decimal(new int[] { 180, 0, 0, -2147483648});
            this.numupdownVTPhase1.Enabled = false;
            this.numupdownVTPhase1.Name = "numupdownVTPhase1";
            this.numupdownVTPhase1.ValueChanged += new System.EventHandler(this.numupdownVTPhase_ValueChanged);
            // 
            // numupdownCTRatio1
            // 
            resources.ApplyResources(this.numupdownCTRatio1, "numupdownCTRatio1");
            this.numupdownCTRatio1.DecimalPlaces = 2;
            this.numupdownCTRatio1.Maximum = new decimal(new int[] { 10, 0, 0, 0});
            this.numupdownCTRatio1.Minimum = new decimal(new int[] { 10, 0, 0, -2147483648});
            this.numupdownCTRatio1.Enabled = false;
            this.numupdownCTRatio1.Name = "numupdownCTRatio1";
            this.numupdownCTRatio1.ValueChanged += new System.EventHandler(this.numupdownCTRatio_ValueChanged);
            // 
            // numupdownCTPhase1
            // 
            resources.ApplyResources(this.numupdownCTPhase1, "numupdownCTPhase1");
            this.numupdownCTPhase1.DecimalPlaces = 2;
            this.numupdownCTPhase1.Maximum = new decimal(new int[] { 180, 0, 0, 0});
            this.numupdownCTPhase1.Minimum = new decimal(new int[] { 180, 0, 0, -2147483648});
            this.numupdownCTPhase1.Enabled = false;
            this.numupdownCTPhase1.Name = "numupdownCTPhase1";
            this.numupdownCTPhase1.ValueChanged += new System.EventHandler(this.numupdownCTPhase_ValueChanged);
            // 
            // lblNewNetAdjus1
            // 
            resources.ApplyResources(this.lblNewNetAdjus1, "lblNewNetAdjus1");
            this.lblNewNetAdjus1.Name = "lblNewNetAdjus1";
            // 
            // txtNewNetAdjus1
            // 
            resources.ApplyResources(this.txtNewNetAdjus1, "txtNewNetAdjus1");
            this.txtNewNetAdjus1.Enabled = false;
            this.txtNewNetAdjus1.Text = "0";
            this.txtNewNetAdjus1.ReadOnly = true;
            this.txtNewNetAdjus1.Name = "txtNewNetAdjus1";
            // 
            // lblNewNetAdjustUnit1
            // 
            resources.ApplyResources(this.lblNewNetAdjustUnit1, "lblNewNetAdjustUnit1");
            this.lblNewNetAdjustUnit1.Name = "lblNewNetAdjustUnit1";
            // 
            // lbNewlPhase2
            // 
            resources.ApplyResources(this.lbNewlPhase2, "lbNewlPhase2");
            this.lbNewlPhase2.Name = "lbNewlPhase2";
            // 
            // lblNewRatio2
            // 
            resources.ApplyResources(this.lblNewRatio2, "lblNewRatio2");
            this.lblNewRatio2.Name = "lblNewRatio2";
            // 
            // numupdownVTRatio2
            // 
            resources.ApplyResources(this.numupdownVTRatio2, "numupdownVTRatio2");
            this.numupdownVTRatio2.DecimalPlaces = 2;
            this.numupdownVTRatio2.Maximum = new decimal(new int[] { 10, 0, 0, 0});
            this.numupdownVTRatio2.Minimum = new decimal(new int[] { 10, 0, 0, -2147483648});
            this.numupdownVTRatio2.Enabled = false;
            this.numupdownVTRatio2.Name = "numupdownVTRatio2";
            this.numupdownVTRatio2.ValueChanged += new System.EventHandler(this.numupdownVTRatio_ValueChanged);
            // 
            // lblNewPhase2Min
            // 
            resources.ApplyResources(this.lblNewPhase2Min, "lblNewPhase2Min");
            this.lblNewPhase2Min.Name = "lblNewPhase2Min";
            // 
            // numupdownVTPhase2
            // 
            resources.ApplyResources(this.numupdownVTPhase2, "numupdownVTPhase2");
            this.numupdownVTPhase2.DecimalPlaces = 2;
            this.numupdownVTPhase2.Maximum = new decimal(new int[] { 180, 0, 0, 0});
            this.numupdownVTPhase2.Minimum = new decimal(new int[] { 180, 0, 0, -2147483648});
            this.numupdownVTPhase2.Enabled = false;
            this.numupdownVTPhase2.Name = "numupdownVTPhase2";
            this.numupdownVTPhase2.ValueChanged += new System.EventHandler(this.numupdownVTPhase_ValueChanged);
            // 
            // numupdownCTRatio2
            // 
            resources.ApplyResources(this.numupdownCTRatio2, "numupdownCTRatio2");
            this.numupdownCTRatio2.DecimalPlaces = 2;
            this.numupdownCTRatio2.Maximum = new decimal(new int[] { 10, 0, 0, 0});
            this.numupdownCTRatio2.Minimum = new decimal(new int[] { 10, 0, 0, -2147483648});
            this.numupdownCTRatio2.Enabled = false;
            this.numupdownCTRatio2.Name = "numupdownCTRatio2";
            this.numupdownCTRatio2.ValueChanged += new System.EventHandler(this.numupdownCTRatio_ValueChanged);
            // 
            // numupdownCTPhase2
            // 
            resources.ApplyResources(this.numupdownCTPhase2, "numupdownCTPhase2");
            this.numupdownCTPhase2.DecimalPlaces = 2;
            this.numupdownCTPhase2.Maximum = new decimal(new int[] { 180, 0, 0, 0});
            this.numupdownCTPhase2.Minimum = new decimal(new int[] { 180, 0, 0, -2147483648});
            this.numupdownCTPhase2.Enabled = false;
            this.numupdownCTPhase2.Name = "numupdownCTPhase2";
            this.numupdownCTPhase2.ValueChanged += new System.EventHandler(this.numupdownCTPhase_ValueChanged);
            // 
            // lblNewNetAdjus2
            // 
            resources.ApplyResources(this.lblNewNetAdjus2, "lblNewNetAdjus2");
            this.lblNewNetAdjus2.Name = "lblNewNetAdjus2";
            // 
            // txtNewNetAdjus2
            // 
            resources.ApplyResources(this.txtNewNetAdjus2, "txtNewNetAdjus2");
            this.txtNewNetAdjus2.Enabled = false;
            this.txtNewNetAdjus2.Text = "0";
            this.txtNewNetAdjus2.ReadOnly = true;
            this.txtNewNetAdjus2.Name = "txtNewNetAdjus2";
            // 
            // lbNewlNetAdjustUnit2
            // 
            resources.ApplyResources(this.lbNewlNetAdjustUnit2, "lbNewlNetAdjustUnit2");
            this.lbNewlNetAdjustUnit2.Name = "lbNewlNetAdjustUnit2";
            // 
            // lbNewlPhase3
            // 
            resources.ApplyResources(this.lbNewlPhase3, "lbNewlPhase3");
            this.lbNewlPhase3.Name = "lbNewlPhase3";
            // 
            // lblNewRatio3
            // 
            resources.ApplyResources(this.lblNewRatio3, "lblNewRatio3");
            this.lblNewRatio3.Name = "lblNewRatio3";
            // 
            // numupdownVTRatio3
            // 
            resources.ApplyResources(this.numupdownVTRatio3, "numupdownVTRatio3");
            this.numupdownVTRatio3.DecimalPlaces = 2;
            this.numupdownVTRatio3.Maximum = new decimal(new int[] { 10, 0, 0, 0});
            this.numupdownVTRatio3.Minimum = new decimal(new int[] { 10, 0, 0, -2147483648});
            this.numupdownVTRatio3.Enabled = false;
            this.numupdownVTRatio3.Name = "numupdownVTRatio3";
            this.numupdownVTRatio3.ValueChanged += new System.EventHandler(this.numupdownVTRatio_ValueChanged);
            // 
            // lblNewPhase3Min
            // 
            resources.ApplyResources(this.lblNewPhase3Min, "lblNewPhase3Min");
            this.lblNewPhase3Min.Name = "lblNewPhase3Min";
            // 
            // numupdownVTPhase3
            // 
            resources.ApplyResources(this.numupdownVTPhase3, "numupdownVTPhase3");
            this.numupdownVTPhase3.DecimalPlaces = 2;
            this.numupdownVTPhase3.Maximum = new decimal(new int[] { 180, 0, 0, 0});
            this.numupdownVTPhase3.Minimum = new decimal(new int[] { 180, 0, 0, -2147483648});
            this.numupdownVTPhase3.Enabled = false;
            this.numupdownVTPhase3.Name = "numupdownVTPhase3";
            this.numupdownVTPhase3.ValueChanged += new System.EventHandler(this.numupdownVTPhase_ValueChanged);
            // 
            // numupdownCTRatio3
            // 
            resources.ApplyResources(this.numupdownCTRatio3, "numupdownCTRatio3");
            this.numupdownCTRatio3.DecimalPlaces = 2;
            this.numupdownCTRatio3.Maximum = new decimal(new int[] { 10, 0, 0, 0});
            this.numupdownCTRatio3.Minimum = new decimal(new int[] { 10, 0, 0, -2147483648});
            this.numupdownCTRatio3.Enabled = false;
            this.numupdownCTRatio3.Name = "numupdownCTRatio3";
            this.numupdownCTRatio3.ValueChanged += new System.EventHandler(this.numupdownCTRatio_ValueChanged);
            // 
            // numupdownCTPhase3
            // 
            resources.ApplyResources(this.numupdownCTPhase3, "numupdownCTPhase3");
            this.numupdownCTPhase3.DecimalPlaces = 2;
            this.numupdownCTPhase3.Maximum = new decimal(new int[] { 180, 0, 0, 0});
            this.numupdownCTPhase3.Minimum = new decimal(new int[] { 180, 0, 0, -2147483648});
            this.numupdownCTPhase3.Enabled = false;
            this.numupdownCTPhase3.Name = "numupdownCTPhase3";
            this.numupdownCTPhase3.ValueChanged += new System.EventHandler(this.numupdownCTPhase_ValueChanged);
            // 
            // lblNewNetAdjus3
            // 
            resources.ApplyResources(this.lblNewNetAdjus3, "lblNewNetAdjus3");
            this.lblNewNetAdjus3.Name = "lblNewNetAdjus3";
            // 
            // txtNewNetAdjus3
            // 
            resources.ApplyResources(this.txtNewNetAdjus3, "txtNewNetAdjus3");
            this.txtNewNetAdjus3.Enabled = false;
            this.txtNewNetAdjus3.Text = "0";
            this.txtNewNetAdjus3.ReadOnly = true;
            this.txtNewNetAdjus3.Name = "txtNewNetAdjus3";
            // 
            // lbNewlNetAdjustUnit3
            // 
            resources.ApplyResources(this.lbNewlNetAdjustUnit3, "lbNewlNetAdjustUnit3");
            this.lbNewlNetAdjustUnit3.Name = "lbNewlNetAdjustUnit3";
            // 
            // chkbxApplyVTCorrToAll
            // 
            resources.ApplyResources(this.chkbxApplyVTCorrToAll, "chkbxApplyVTCorrToAll");
            this.chkbxApplyVTCorrToAll.UseVisualStyleBackColor = true;
            this.chkbxApplyVTCorrToAll.Enabled = false;
            this.chkbxApplyVTCorrToAll.Name = "chkbxApplyVTCorrToAll";
            // 
            // chkbxApplyCTCorrToAll
            // 
            resources.ApplyResources(this.chkbxApplyCTCorrToAll, "chkbxApplyCTCorrToAll");
            this.chkbxApplyCTCorrToAll.UseVisualStyleBackColor = true;
            this.chkbxApplyCTCorrToAll.Enabled = false;
            this.chkbxApplyCTCorrToAll.Name = "chkbxApplyCTCorrToAll";
            // 
            // grpbxNotes
            // 
            this.grpbxNotes.Controls.Add(this.lblNote1);
            resources.ApplyResources(this.grpbxNotes, "grpbxNotes");
            this.grpbxNotes.TabStop = false;
            this.grpbxNotes.Name = "grpbxNotes";
            // 
            // lblNote1
            // 
            resources.ApplyResources(this.lblNote1, "lblNote1");
            this.lblNote1.Name = "lblNote1";
            // 
            // grpbxPresentNonLinear
            // 
            this.grpbxPresentNonLinear.Controls.Add(this.dgvPresentNonLinear);
            this.grpbxPresentNonLinear.Controls.Add(this.btnGraph);
            resources.ApplyResources(this.grpbxPresentNonLinear, "grpbxPresentNonLinear");
            this.grpbxPresentNonLinear.TabStop = false;
            this.grpbxPresentNonLinear.Name = "grpbxPresentNonLinear";
            // 
            // dgvPresentNonLinear
            // 
            resources.ApplyResources(this.dgvPresentNonLinear, "dgvPresentNonLinear");
            this.dgvPresentNonLinear.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPresentNonLinear.AllowUserToAddRows = false;
            this.dgvPresentNonLinear.ReadOnly = true;
            this.dgvPresentNonLinear.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colPresentLoadPoint,
            this.colPresentRatioPhase1,
            this.colPresentPhasePhase1,
            this.colPresentRatioPhase2,
            this.colPresentPhasePhase2,
            this.colPresentRatioPhase3,
            this.colPresentPhasePhase3});
            this.dgvPresentNonLinear.Name = "dgvPresentNonLinear";
            // 
            // colPresentLoadPoint
            // 
            resources.ApplyResources(this.colPresentLoadPoint, "colPresentLoadPoint");
            this.colPresentLoadPoint.DataPropertyName = "LoadPoint";
            this.colPresentLoadPoint.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colPresentLoadPoint.Name = "colPresentLoadPoint";
            // 
            // colPresentRatioPhase1
            // 
            resources.ApplyResources(this.colPresentRatioPhase1, "colPresentRatioPhase1");
            this.colPresentRatioPhase1.DataPropertyName = "RatioPhase1";
            this.colPresentRatioPhase1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colPresentRatioPhase1.Name = "colPresentRatioPhase1";
            // 
            // colPresentPhasePhase1
            // 
            resources.ApplyResources(this.colPresentPhasePhase1, "colPresentPhasePhase1");
            this.colPresentPhasePhase1.DataPropertyName = "PhasePhase1";
            this.colPresentPhasePhase1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colPresentPhasePhase1.Name = "colPresentPhasePhase1";
            // 
            // colPresentRatioPhase2
            // 
            resources.ApplyResources(this.colPresentRatioPhase2, "colPresentRatioPhase2");
            this.colPresentRatioPhase2.DataPropertyName = "RatioPhase2";
            this.colPresentRatioPhase2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colPresentRatioPhase2.Name = "colPresentRatioPhase2";
            // 
            // colPresentPhasePhase2
            // 
            resources.ApplyResources(this.colPresentPhasePhase2, "colPresentPhasePhase2");
            this.colPresentPhasePhase2.DataPropertyName = "PhasePhase2";
            this.colPresentPhasePhase2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colPresentPhasePhase2.Name = "colPresentPhasePhase2";
            // 
            // colPresentRatioPhase3
            // 
            resources.ApplyResources(this.colPresentRatioPhase3, "colPresentRatioPhase3");
            this.colPresentRatioPhase3.DataPropertyName = "RatioPhase3";
            this.colPresentRatioPhase3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colPresentRatioPhase3.Name = "colPresentRatioPhase3";
            // 
            // colPresentPhasePhase3
            // 
            resources.ApplyResources(this.colPresentPhasePhase3, "colPresentPhasePhase3");
            this.colPresentPhasePhase3.DataPropertyName = "PhasePhase3";
            this.colPresentPhasePhase3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colPresentPhasePhase3.Name = "colPresentPhasePhase3";
            // 
            // btnGraph
            // 
            resources.ApplyResources(this.btnGraph, "btnGraph");
            this.btnGraph.UseVisualStyleBackColor = true;
            this.btnGraph.Name = "btnGraph";
            this.btnGraph.Click += new System.EventHandler(this.btnGraph_Click);
            // 
            // grpbxNewNonLinear
            // 
            this.grpbxNewNonLinear.Controls.Add(this.lblIbasic);
            this.grpbxNewNonLinear.Controls.Add(this.cmbIbasic);
            this.grpbxNewNonLinear.Controls.Add(this.rdbtnMinute);
            this.grpbxNewNonLinear.Controls.Add(this.rdbtnCentiRadians);
            this.grpbxNewNonLinear.Controls.Add(this.dgvNewNonLinear);
            this.grpbxNewNonLinear.Controls.Add(this.btnDrawNLinNew);
            resources.ApplyResources(this.grpbxNewNonLinear, "grpbxNewNonLinear");
            this.grpbxNewNonLinear.TabStop = false;
            this.grpbxNewNonLinear.Name = "grpbxNewNonLinear";
            // 
            // lblIbasic
            // 
            resources.ApplyResources(this.lblIbasic, "lblIbasic");
            this.lblIbasic.Name = "lblIbasic";
            // 
            // cmbIbasic
            // 
            resources.ApplyResources(this.cmbIbasic, "cmbIbasic");
            this.cmbIbasic.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.cmbIbasic.FormattingEnabled = true;
            this.cmbIbasic.Items.AddRange(new object[] {
            resources.GetString("cmbIbasic.Items"),
            resources.GetString("cmbIbasic.Items1")});
            this.cmbIbasic.Name = "cmbIbasic";
            this.cmbIbasic.TextChanged += new System.EventHandler(this.cmbIbasic_TextChanged);
            this.cmbIbasic.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbIbasic_KeyPress);
            // 
            // rdbtnMinute
            // 
            resources.ApplyResources(this.rdbtnMinute, "rdbtnMinute");
            this.rdbtnMinute.Checked = true;
            this.rdbtnMinute.TabStop = true;
            this.rdbtnMinute.UseVisualStyleBackColor = true;
            this.rdbtnMinute.Name = "rdbtnMinute";
            this.rdbtnMinute.CheckedChanged += new System.EventHandler(this.rdbtnMinute_CheckedChanged);
            // 
            // rdbtnCentiRadians
            // 
            resources.ApplyResources(this.rdbtnCentiRadians, "rdbtnCentiRadians");
            this.rdbtnCentiRadians.UseVisualStyleBackColor = true;
            this.rdbtnCentiRadians.Name = "rdbtnCentiRadians";
            this.rdbtnCentiRadians.CheckedChanged += new System.EventHandler(this.rdbtnCentiRadians_CheckedChanged);
            // 
            // dgvNewNonLinear
            // 
            resources.ApplyResources(this.dgvNewNonLinear, "dgvNewNonLinear");
            this.dgvNewNonLinear.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvNewNonLinear.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colNewLoadPoint,
            this.colNewLoadPointAmp,
            this.colNewRatioPhase1,
            this.colNewPhasePhase1,
            this.colNewRatioPhase2,
            this.colNewPhasePhase2,
            this.colNewRatioPhase3,
            this.colNewPhasePhase3});
            this.dgvNewNonLinear.Name = "dgvNewNonLinear";
            this.dgvNewNonLinear.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvNewNonLinear_CellLeave);
            this.dgvNewNonLinear.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvNewNonLinear_EditingControlShowing);
            this.dgvNewNonLinear.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dgvNewNonLinear_UserDeletingRow);
            // 
            // colNewLoadPoint
            // 
            resources.ApplyResources(this.colNewLoadPoint, "colNewLoadPoint");
            this.colNewLoadPoint.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colNewLoadPoint.Name = "colNewLoadPoint";
            // 
            // colNewLoadPointAmp
            // 
            resources.ApplyResources(this.colNewLoadPointAmp, "colNewLoadPointAmp");
            this.colNewLoadPointAmp.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colNewLoadPointAmp.ReadOnly = true;
            this.colNewLoadPointAmp.Name = "colNewLoadPointAmp";
            // 
            // colNewRatioPhase1
            // 
            resources.ApplyResources(this.colNewRatioPhase1, "colNewRatioPhase1");
            this.colNewRatioPhase1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colNewRatioPhase1.Name = "colNewRatioPhase1";
            // 
            // colNewPhasePhase1
            // 
            resources.ApplyResources(this.colNewPhasePhase1, "colNewPhasePhase1");
            this.colNewPhasePhase1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colNewPhasePhase1.Name = "colNewPhasePhase1";
            // 
            // colNewRatioPhase2
            // 
            resources.ApplyResources(this.colNewRatioPhase2, "colNewRatioPhase2");
            this.colNewRatioPhase2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colNewRatioPhase2.Name = "colNewRatioPhase2";
            // 
            // colNewPhasePhase2
            // 
            resources.ApplyResources(this.colNewPhasePhase2, "colNewPhasePhase2");
            this.colNewPhasePhase2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colNewPhasePhase2.Name = "colNewPhasePhase2";
            // 
            // colNewRatioPhase3
            // 
            resources.ApplyResources(this.colNewRatioPhase3, "colNewRatioPhase3");
            this.colNewRatioPhase3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colNewRatioPhase3.Name = "colNewRatioPhase3";
            // 
            // colNewPhasePhase3
            // 
            resources.ApplyResources(this.colNewPhasePhase3, "colNewPhasePhase3");
            this.colNewPhasePhase3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colNewPhasePhase3.Name = "colNewPhasePhase3";
            // 
            // btnDrawNLinNew
            // 
            resources.ApplyResources(this.btnDrawNLinNew, "btnDrawNLinNew");
            this.btnDrawNLinNew.UseVisualStyleBackColor = true;
            this.btnDrawNLinNew.Name = "btnDrawNLinNew";
            this.btnDrawNLinNew.Click += new System.EventHandler(this.gtnDrawNLinNew_Click);
            // 
            // grpboxNonLinearNotes
            // 
            this.grpboxNonLinearNotes.Controls.Add(this.lblDrawFirst);
            resources.ApplyResources(this.grpboxNonLinearNotes, "grpboxNonLinearNotes");
            this.grpboxNonLinearNotes.TabStop = false;
            this.grpboxNonLinearNotes.Name = "grpboxNonLinearNotes";
            // 
            // lblDrawFirst
            // 
            resources.ApplyResources(this.lblDrawFirst, "lblDrawFirst");
            this.lblDrawFirst.Name = "lblDrawFirst";
            // 
            // lblSecondaryCurrentCTCaption
            // 
            resources.ApplyResources(this.lblSecondaryCurrentCTCaption, "lblSecondaryCurrentCTCaption");
            this.lblSecondaryCurrentCTCaption.Name = "lblSecondaryCurrentCTCaption";
            // 
            // lblSecondaryCurrentCT
            // 
            resources.ApplyResources(this.lblSecondaryCurrentCT, "lblSecondaryCurrentCT");
            this.lblSecondaryCurrentCT.Name = "lblSecondaryCurrentCT";
            // 
            // datagridCTProQEditable
            // 
            resources.ApplyResources(this.datagridCTProQEditable, "datagridCTProQEditable");
            this.datagridCTProQEditable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.datagridCTProQEditable.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCTLoadPoint,
            this.colCTLoadPointAmp,
            this.colCTRatioPhase1,
            this.colCTPhasePhase1,
            this.colCTRatioPhase2,
            this.colCTPhasePhase2,
            this.colCTRatioPhase3,
            this.colCTPhasePhase3});
            this.datagridCTProQEditable.Name = "datagridCTProQEditable";
            this.datagridCTProQEditable.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.datagridCTProQEditable_CellBeginEdit);
            this.datagridCTProQEditable.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.datagridCTProQEditable_CellLeave);
            this.datagridCTProQEditable.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.datagridCTProQEditable_EditingControlShowing);
            this.datagridCTProQEditable.UserDeletedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.datagridCTProQEditable_UserDeletedRow);
            this.datagridCTProQEditable.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.datagridCTProQEditable_UserDeletingRow);
            this.datagridCTProQEditable.Validating += new System.ComponentModel.CancelEventHandler(this.datagridCTProQEditable_Validating);
            // 
            // colCTLoadPoint
            // 
            resources.ApplyResources(this.colCTLoadPoint, "colCTLoadPoint");
            this.colCTLoadPoint.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colCTLoadPoint.Name = "colCTLoadPoint";
            // 
            // colCTLoadPointAmp
            // 
            resources.ApplyResources(this.colCTLoadPointAmp, "colCTLoadPointAmp");
            this.colCTLoadPointAmp.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colCTLoadPointAmp.ReadOnly = true;
            this.colCTLoadPointAmp.Name = "colCTLoadPointAmp";
            // 
            // colCTRatioPhase1
            // 
            resources.ApplyResources(this.colCTRatioPhase1, "colCTRatioPhase1");
            this.colCTRatioPhase1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colCTRatioPhase1.Name = "colCTRatioPhase1";
            // 
            // colCTPhasePhase1
            // 
            resources.ApplyResources(this.colCTPhasePhase1, "colCTPhasePhase1");
            this.colCTPhasePhase1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colCTPhasePhase1.Name = "colCTPhasePhase1";
            // 
            // colCTRatioPhase2
            // 
            resources.ApplyResources(this.colCTRatioPhase2, "colCTRatioPhase2");
            this.colCTRatioPhase2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colCTRatioPhase2.Name = "colCTRatioPhase2";
            // 
            // colCTPhasePhase2
            // 
            resources.ApplyResources(this.colCTPhasePhase2, "colCTPhasePhase2");
            this.colCTPhasePhase2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colCTPhasePhase2.Name = "colCTPhasePhase2";
            // 
            // colCTRatioPhase3
            // 
            resources.ApplyResources(this.colCTRatioPhase3, "colCTRatioPhase3");
            this.colCTRatioPhase3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colCTRatioPhase3.Name = "colCTRatioPhase3";
            // 
            // colCTPhasePhase3
            // 
            resources.ApplyResources(this.colCTPhasePhase3, "colCTPhasePhase3");
            this.colCTPhasePhase3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colCTPhasePhase3.Name = "colCTPhasePhase3";
            // 
            // datagridCTProQViewOnly
            // 
            resources.ApplyResources(this.datagridCTProQViewOnly, "datagridCTProQViewOnly");
            this.datagridCTProQViewOnly.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.datagridCTProQViewOnly.AllowUserToAddRows = false;
            this.datagridCTProQViewOnly.ReadOnly = true;
            this.datagridCTProQViewOnly.Name = "datagridCTProQViewOnly";
            // 
            // lblSecondrycrntHarmonicVTCaption
            // 
            resources.ApplyResources(this.lblSecondrycrntHarmonicVTCaption, "lblSecondrycrntHarmonicVTCaption");
            this.lblSecondrycrntHarmonicVTCaption.Name = "lblSecondrycrntHarmonicVTCaption";
            // 
            // lblSecondrycrntHarmonicVT
            // 
            resources.ApplyResources(this.lblSecondrycrntHarmonicVT, "lblSecondrycrntHarmonicVT");
            this.lblSecondrycrntHarmonicVT.Name = "lblSecondrycrntHarmonicVT";
            // 
            // datagridVTHarmonicsProQEditable
            // 
            resources.ApplyResources(this.datagridVTHarmonicsProQEditable, "datagridVTHarmonicsProQEditable");
            this.datagridVTHarmonicsProQEditable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.datagridVTHarmonicsProQEditable.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colVTLoadPoint,
            this.colVTRatioPhase1,
            this.colVTRatioPhase2,
            this.colVTRatioPhase3});
            this.datagridVTHarmonicsProQEditable.Name = "datagridVTHarmonicsProQEditable";
            this.datagridVTHarmonicsProQEditable.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.datagridVTHarmonicsProQEditable_CellBeginEdit);
            this.datagridVTHarmonicsProQEditable.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.datagridVTHarmonicsProQEditable_CellLeave);
            this.datagridVTHarmonicsProQEditable.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.datagridVTHarmonicsProQEditable_EditingControlShowing);
            this.datagridVTHarmonicsProQEditable.UserDeletedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.datagridVTHarmonicsProQEditable_UserDeletedRow);
            this.datagridVTHarmonicsProQEditable.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.datagridVTHarmonicsProQEditable_UserDeletingRow);
            this.datagridVTHarmonicsProQEditable.Validating += new System.ComponentModel.CancelEventHandler(this.datagridVTHarmonicsProQEditable_Validating);
            // 
            // colVTLoadPoint
            // 
            resources.ApplyResources(this.colVTLoadPoint, "colVTLoadPoint");
            this.colVTLoadPoint.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colVTLoadPoint.Name = "colVTLoadPoint";
            // 
            // colVTRatioPhase1
            // 
            resources.ApplyResources(this.colVTRatioPhase1, "colVTRatioPhase1");
            this.colVTRatioPhase1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colVTRatioPhase1.Name = "colVTRatioPhase1";
            // 
            // colVTRatioPhase2
            // 
            resources.ApplyResources(this.colVTRatioPhase2, "colVTRatioPhase2");
            this.colVTRatioPhase2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colVTRatioPhase2.Name = "colVTRatioPhase2";
            // 
            // colVTRatioPhase3
            // 
            resources.ApplyResources(this.colVTRatioPhase3, "colVTRatioPhase3");
            this.colVTRatioPhase3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colVTRatioPhase3.Name = "colVTRatioPhase3";
            // 
            // datagridVTHarmonicsProQViewOnly
            // 
            resources.ApplyResources(this.datagridVTHarmonicsProQViewOnly, "datagridVTHarmonicsProQViewOnly");
            this.datagridVTHarmonicsProQViewOnly.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.datagridVTHarmonicsProQViewOnly.AllowUserToAddRows = false;
            this.datagridVTHarmonicsProQViewOnly.ReadOnly = true;
            this.datagridVTHarmonicsProQViewOnly.Name = "datagridVTHarmonicsProQViewOnly";
            // 
            // grpBxTrnsfrCompensation
            // 
            this.grpBxTrnsfrCompensation.Controls.Add(this.lblTCCopperLossPrcnt);
            this.grpBxTrnsfrCompensation.Controls.Add(this.lblCopperLsActivePower);
            this.grpBxTrnsfrCompensation.Controls.Add(this.numUpDownCLsActPower);
            this.grpBxTrnsfrCompensation.Controls.Add(this.lblCopperLsReactivePower);
            this.grpBxTrnsfrCompensation.Controls.Add(this.numUpDownCLsRActPower);
            this.grpBxTrnsfrCompensation.Controls.Add(this.lblTCIronLossPrcnt);
            this.grpBxTrnsfrCompensation.Controls.Add(this.lblIronLsActivePower);
            this.grpBxTrnsfrCompensation.Controls.Add(this.numUpDownILsActPower);
            this.grpBxTrnsfrCompensation.Controls.Add(this.lblIronLsReactivePower);
            this.grpBxTrnsfrCompensation.Controls.Add(this.numUpDownILsRActPower);
            resources.ApplyResources(this.grpBxTrnsfrCompensation, "grpBxTrnsfrCompensation");
            this.grpBxTrnsfrCompensation.TabStop = false;
            this.grpBxTrnsfrCompensation.Name = "grpBxTrnsfrCompensation";
            // 
            // lblTCCopperLossPrcnt
            // 
            resources.ApplyResources(this.lblTCCopperLossPrcnt, "lblTCCopperLossPrcnt");
            this.lblTCCopperLossPrcnt.Name = "lblTCCopperLossPrcnt";
            // 
            // lblCopperLsActivePower
            // 
            resources.ApplyResources(this.lblCopperLsActivePower, "lblCopperLsActivePower");
            this.lblCopperLsActivePower.Name = "lblCopperLsActivePower";
            // 
            // numUpDownCLsActPower
            // 
            resources.ApplyResources(this.numUpDownCLsActPower, "numUpDownCLsActPower");
            this.numUpDownCLsActPower.DecimalPlaces = 3;
            this.numUpDownCLsActPower.Increment = new decimal(new int[] { 1, 0, 0, 196608});
            this.numUpDownCLsActPower.Maximum = new decimal(new int[] { 100, 0, 0, 0});
            this.numUpDownCLsActPower.Minimum = new decimal(new int[] { 0, 0, 0, 0});
            this.numUpDownCLsActPower.Name = "numUpDownCLsActPower";
            this.numUpDownCLsActPower.ValueChanged += new System.EventHandler(this.numUpDownCLsActPower_ValueChanged);
            // 
            // lblCopperLsReactivePower
            // 
            resources.ApplyResources(this.lblCopperLsReactivePower, "lblCopperLsReactivePower");
            this.lblCopperLsReactivePower.Name = "lblCopperLsReactivePower";
            // 
            // numUpDownCLsRActPower
            // 
            resources.ApplyResources(this.numUpDownCLsRActPower, "numUpDownCLsRActPower");
            this.numUpDownCLsRActPower.DecimalPlaces = 3;
            this.numUpDownCLsRActPower.Increment = new decimal(new int[] { 1, 0, 0, 196608});
            this.numUpDownCLsRActPower.Maximum = new decimal(new int[] { 100, 0, 0, 0});
            this.numUpDownCLsRActPower.Minimum = new decimal(new int[] { 0, 0, 0, 0});
            this.numUpDownCLsRActPower.Name = "numUpDownCLsRActPower";
            this.numUpDownCLsRActPower.ValueChanged += new System.EventHandler(this.numUpDownCLsRActPower_ValueChanged);
            // 
            // lblTCIronLossPrcnt
            // 
            resources.ApplyResources(this.lblTCIronLossPrcnt, "lblTCIronLossPrcnt");
            this.lblTCIronLossPrcnt.Name = "lblTCIronLossPrcnt";
            // 
            // lblIronLsActivePower
            // 
            resources.ApplyResources(this.lblIronLsActivePower, "lblIronLsActivePower");
            this.lblIronLsActivePower.Name = "lblIronLsActivePower";
            // 
            // numUpDownILsActPower
            // 
            resources.ApplyResources(this.numUpDownILsActPower, "numUpDownILsActPower");
            this.numUpDownILsActPower.DecimalPlaces = 3;
            this.numUpDownILsActPower.Increment = new decimal(new int[] { 1, 0, 0, 196608});
            this.numUpDownILsActPower.Maximum = new decimal(new int[] { 100, 0, 0, 0});
            this.numUpDownILsActPower.Minimum = new decimal(new int[] { 0, 0, 0, 0});
            this.numUpDownILsActPower.Name = "numUpDownILsActPower";
            this.numUpDownILsActPower.ValueChanged += new System.EventHandler(this.numUpDownILsActPower_ValueChanged);
            // 
            // lblIronLsReactivePower
            // 
            resources.ApplyResources(this.lblIronLsReactivePower, "lblIronLsReactivePower");
            this.lblIronLsReactivePower.Name = "lblIronLsReactivePower";
            // 
            // numUpDownILsRActPower
            // 
            resources.ApplyResources(this.numUpDownILsRActPower, "numUpDownILsRActPower");
            this.numUpDownILsRActPower.DecimalPlaces = 3;
            this.numUpDownILsRActPower.Increment = new decimal(new int[] { 1, 0, 0, 196608});
            this.numUpDownILsRActPower.Maximum = new decimal(new int[] { 100, 0, 0, 0});
            this.numUpDownILsRActPower.Minimum = new decimal(new int[] { 0, 0, 0, 0});
            this.numUpDownILsRActPower.Name = "numUpDownILsRActPower";
            this.numUpDownILsRActPower.ValueChanged += new System.EventHandler(this.numUpDownILsRActPower_ValueChanged);
            // 
            // ScalingInformationFrame
            // 
            this.Name = "ScalingInformationFrame";
            this.NoConnectionPanelVisible = false;
            this.Load += new System.EventHandler(this.ScalingInformationFrame_Load);
            this.VisibleChanged += new System.EventHandler(this.ScalingInformationFrame_VisibleChanged);
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.tbcScalingInformation.ResumeLayout(false);
            this.pnlStatusMsg.ResumeLayout(false);
            this.pnlStatusMsg.PerformLayout();
            this.grpSupport.ResumeLayout(false);
            this.grpSupport.PerformLayout();
            this.tcPageScaling.ResumeLayout(false);
            this.tcPageScaling.PerformLayout();
            this.tcPageCTVTCorrection.ResumeLayout(false);
            this.tcPageCTVTCorrection.PerformLayout();
            this.tcPageTransfrCompensation.ResumeLayout(false);
            this.tcPageTransfrCompensation.PerformLayout();
            this.grpbxInputparam.ResumeLayout(false);
            this.grpbxInputparam.PerformLayout();
            this.grpbxInputparamProQ.ResumeLayout(false);
            this.grpbxInputparamProQ.PerformLayout();
            this.grpbxCurrentScaling.ResumeLayout(false);
            this.grpbxCurrentScaling.PerformLayout();
            this.grpBxEnergyRegisters.ResumeLayout(false);
            this.grpBxEnergyRegisters.PerformLayout();
            this.grpBxTFCompnsNote.ResumeLayout(false);
            this.grpBxTFCompnsNote.PerformLayout();
            this.tbcCTVTAdjustment.ResumeLayout(false);
            this.tbPageLinear.ResumeLayout(false);
            this.tbPageLinear.PerformLayout();
            this.tbPageNonLinear.ResumeLayout(false);
            this.tbPageNonLinear.PerformLayout();
            this.tbPageCTAdjusmentProQ.ResumeLayout(false);
            this.tbPageCTAdjusmentProQ.PerformLayout();
            this.tbPageVTHarmonics.ResumeLayout(false);
            this.tbPageVTHarmonics.PerformLayout();
            this.grpbxPrstLinearAdjust.ResumeLayout(false);
            this.grpbxPrstLinearAdjust.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numupdownVTRatio1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numupdownVTPhase1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numupdownCTRatio1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numupdownCTPhase1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numupdownVTRatio2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numupdownVTPhase2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numupdownCTRatio2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numupdownCTPhase2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numupdownVTRatio3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numupdownVTPhase3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numupdownCTRatio3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numupdownCTPhase3)).EndInit();
            this.grpbxNotes.ResumeLayout(false);
            this.grpbxNotes.PerformLayout();
            this.grpbxPresentNonLinear.ResumeLayout(false);
            this.grpbxPresentNonLinear.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPresentNonLinear)).EndInit();
            this.grpbxNewNonLinear.ResumeLayout(false);
            this.grpbxNewNonLinear.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvNewNonLinear)).EndInit();
            this.grpboxNonLinearNotes.ResumeLayout(false);
            this.grpboxNonLinearNotes.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.datagridCTProQEditable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.datagridCTProQViewOnly)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.datagridVTHarmonicsProQEditable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.datagridVTHarmonicsProQViewOnly)).EndInit();
            this.grpBxTrnsfrCompensation.ResumeLayout(false);
            this.grpBxTrnsfrCompensation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownCLsActPower)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownCLsRActPower)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownILsActPower)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownILsRActPower)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl tbcScalingInformation;
        private System.Windows.Forms.Panel pnlStatusMsg;
        private System.Windows.Forms.GroupBox grpSupport;
        private Evnevio.Components.Common.FadingLabel FdgLblErrorMsg;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.CheckBox chkScaling;
        private System.Windows.Forms.CheckBox chkCTPT;
        private System.Windows.Forms.RadioButton rdbLinear;
        private System.Windows.Forms.RadioButton rdbNonLinear;
        private System.Windows.Forms.CheckBox chkCTPTCorrection;
        private System.Windows.Forms.CheckBox chkTransformerCompensation;
        private System.Windows.Forms.CheckBox chkEnableLossCompensation;
        private System.Windows.Forms.CheckBox chkbxDisableVTAdjustment;
        private System.Windows.Forms.CheckBox chkbxDisbaleCTNonlinear;
        private System.Windows.Forms.TabPage tcPageScaling;
        private System.Windows.Forms.TabPage tcPageCTVTCorrection;
        private System.Windows.Forms.TabPage tcPageTransfrCompensation;
        private System.Windows.Forms.GroupBox grpbxInputparam;
        private System.Windows.Forms.GroupBox grpbxInputparamProQ;
        private System.Windows.Forms.GroupBox grpbxCurrentScaling;
        private System.Windows.Forms.GroupBox grpBxEnergyRegisters;
        private System.Windows.Forms.GroupBox grpBxTFCompnsNote;
        private System.Windows.Forms.Label lblMeterWireType;
        private System.Windows.Forms.ComboBox cmbMeterWireType;
        private System.Windows.Forms.Label lblPrimaryVoltage;
        private System.Windows.Forms.TextBox txtValbCS_PV;
        private System.Windows.Forms.Label lblPVUnit;
        private System.Windows.Forms.Label lblSecondaryVoltage;
        private System.Windows.Forms.ComboBox CmbSecondaryVoltage;
        private System.Windows.Forms.Label lblSecondaryVUnit;
        private System.Windows.Forms.Label lblSecondaryVNote;
        private System.Windows.Forms.Label lblPrimaryCurrent;
        private System.Windows.Forms.TextBox txtValbCS_PI;
        private System.Windows.Forms.Label lblPrimaryCurrentUnit;
        private System.Windows.Forms.Label lblSecondaryCurrent;
        private System.Windows.Forms.TextBox txtValbCS_SI;
        private System.Windows.Forms.Label lblSecondaryCurrentUnit;
        private System.Windows.Forms.Label lblMaxCurrentCaption;
        private System.Windows.Forms.ComboBox cmbxMaxCurrent;
        private System.Windows.Forms.Label lblMaxCurrentPercentage;
        private System.Windows.Forms.Label lblMaxCurrent;
        private System.Windows.Forms.Label lblScallingNote;
        private System.Windows.Forms.Label lblMeterWireTypeProQ;
        private System.Windows.Forms.ComboBox cmbMeterWireTypeProQ;
        private System.Windows.Forms.Label lblLinevoltage;
        private System.Windows.Forms.TextBox txtPVProq;
        private System.Windows.Forms.Label lblSecondaryVoltageProQ;
        private System.Windows.Forms.ComboBox CmbSecondaryVoltageProQ;
        private System.Windows.Forms.Label lblPrimaryCurrentProQ;
        private System.Windows.Forms.TextBox txtPCProq;
        private System.Windows.Forms.Label lblSecondaryCurrentProQ;
        private System.Windows.Forms.TextBox txtSCProq;
        private System.Windows.Forms.Label lblFrequency;
        private System.Windows.Forms.ComboBox cmbFrequency;
        private System.Windows.Forms.Label lblMaxCurrentProQCaption;
        private System.Windows.Forms.ComboBox cmbxMaxCurrentProq;
        private System.Windows.Forms.Label lblMaxcurrentProq;
        private System.Windows.Forms.Label lblNominalVoltageProQ;
        private System.Windows.Forms.TextBox txtNominalVoltageProq;
        private System.Windows.Forms.Label lblNominalCurrentProQ;
        private System.Windows.Forms.TextBox txtNominalCurrentProq;
        private System.Windows.Forms.Label lblBasicCurrentProQ;
        private System.Windows.Forms.TextBox txtBCProq;
        private System.Windows.Forms.Label lblCurMeterType;
        private System.Windows.Forms.TextBox txtMeterWireType;
        private System.Windows.Forms.Label lblCurPrimaryVoltage;
        private System.Windows.Forms.TextBox txtPrimaryVoltage;
        private System.Windows.Forms.Label lblCurPrmyVoltUnit;
        private System.Windows.Forms.Label lblCurSecondaryVoltage;
        private System.Windows.Forms.TextBox txtSecondaryVoltage;
        private System.Windows.Forms.Label lblCurPrimaryCurrent;
        private System.Windows.Forms.TextBox txtPrimaryCurrent;
        private System.Windows.Forms.Label lblCurSecondaryCurrent;
        private System.Windows.Forms.TextBox txtSecondaryCurrent;
        private System.Windows.Forms.Label lblCurMaxCurrent;
        private System.Windows.Forms.TextBox txtMaxCurrent;
        private System.Windows.Forms.Label lblPrefix;
        private System.Windows.Forms.ComboBox cmbxPrefix;
        private System.Windows.Forms.Label lblDecimals;
        private System.Windows.Forms.ComboBox cmbxDecimals;
        private System.Windows.Forms.Label lblEnergyRegNote;
        private System.Windows.Forms.Label lblTFCompnsNote;
        private System.Windows.Forms.TabControl tbcCTVTAdjustment;
        private System.Windows.Forms.TabPage tbPageLinear;
        private System.Windows.Forms.TabPage tbPageNonLinear;
        private System.Windows.Forms.TabPage tbPageCTAdjusmentProQ;
        private System.Windows.Forms.TabPage tbPageVTHarmonics;
        private System.Windows.Forms.GroupBox grpbxPrstLinearAdjust;
        private System.Windows.Forms.Label lblPresentVT;
        private System.Windows.Forms.Label lblCT;
        private System.Windows.Forms.Label lbPresentlPhase1;
        private System.Windows.Forms.Label lbPresentlRation1;
        private System.Windows.Forms.TextBox txtRatioVT1;
        private System.Windows.Forms.TextBox txtPhaseVT1ProQ;
        private System.Windows.Forms.Label lblphasemin1ProQ;
        private System.Windows.Forms.Label lblL1Ratio;
        private System.Windows.Forms.TextBox txtRatioCT1;
        private System.Windows.Forms.Label lblNetAdjustmnet1;
        private System.Windows.Forms.TextBox txtNetAdjust1;
        private System.Windows.Forms.Label lblNetAdjustUnit1;
        private System.Windows.Forms.Label lbPresentlPhase2;
        private System.Windows.Forms.Label lbPresentlRation2;
        private System.Windows.Forms.TextBox txtRatioVT2;
        private System.Windows.Forms.TextBox txtPhaseVT2ProQ;
        private System.Windows.Forms.Label lblphasemin2ProQ;
        private System.Windows.Forms.Label lblL2Ratio;
        private System.Windows.Forms.TextBox txtRatioCT2;
        private System.Windows.Forms.Label lblNetAdjust2;
        private System.Windows.Forms.TextBox txtNetAdjust2;
        private System.Windows.Forms.Label lblNetAdjustUnit2;
        private System.Windows.Forms.Label lbPresentlPhase3;
        private System.Windows.Forms.Label lbPresentlRation3;
        private System.Windows.Forms.TextBox txtRatioVT3;
        private System.Windows.Forms.TextBox txtPhaseVT3ProQ;
        private System.Windows.Forms.Label lblphasemin3ProQ;
        private System.Windows.Forms.Label lblL3Ratio;
        private System.Windows.Forms.TextBox txtRatioCT3;
        private System.Windows.Forms.Label lblNetAdjust3;
        private System.Windows.Forms.TextBox txtNetAdjust3;
        private System.Windows.Forms.Label lblNetAdjustUnit3;
        private System.Windows.Forms.CheckBox chkNewLinearAdjustment;
        private System.Windows.Forms.Label lblNewVT;
        private System.Windows.Forms.Label lblNewCT;
        private System.Windows.Forms.Label lbNewlPhase1;
        private System.Windows.Forms.Label lblNewRatio1;
        private System.Windows.Forms.NumericUpDown numupdownVTRatio1;
        private System.Windows.Forms.Label lblNewPhase1Min;
        private System.Windows.Forms.NumericUpDown numupdownVTPhase1;
        private System.Windows.Forms.NumericUpDown numupdownCTRatio1;
        private System.Windows.Forms.NumericUpDown numupdownCTPhase1;
        private System.Windows.Forms.Label lblNewNetAdjus1;
        private System.Windows.Forms.TextBox txtNewNetAdjus1;
        private System.Windows.Forms.Label lblNewNetAdjustUnit1;
        private System.Windows.Forms.Label lbNewlPhase2;
        private System.Windows.Forms.Label lblNewRatio2;
        private System.Windows.Forms.NumericUpDown numupdownVTRatio2;
        private System.Windows.Forms.Label lblNewPhase2Min;
        private System.Windows.Forms.NumericUpDown numupdownVTPhase2;
        private System.Windows.Forms.NumericUpDown numupdownCTRatio2;
        private System.Windows.Forms.NumericUpDown numupdownCTPhase2;
        private System.Windows.Forms.Label lblNewNetAdjus2;
        private System.Windows.Forms.TextBox txtNewNetAdjus2;
        private System.Windows.Forms.Label lbNewlNetAdjustUnit2;
        private System.Windows.Forms.Label lbNewlPhase3;
        private System.Windows.Forms.Label lblNewRatio3;
        private System.Windows.Forms.NumericUpDown numupdownVTRatio3;
        private System.Windows.Forms.Label lblNewPhase3Min;
        private System.Windows.Forms.NumericUpDown numupdownVTPhase3;
        private System.Windows.Forms.NumericUpDown numupdownCTRatio3;
        private System.Windows.Forms.NumericUpDown numupdownCTPhase3;
        private System.Windows.Forms.Label lblNewNetAdjus3;
        private System.Windows.Forms.TextBox txtNewNetAdjus3;
        private System.Windows.Forms.Label lbNewlNetAdjustUnit3;
        private System.Windows.Forms.CheckBox chkbxApplyVTCorrToAll;
        private System.Windows.Forms.CheckBox chkbxApplyCTCorrToAll;
        private System.Windows.Forms.GroupBox grpbxNotes;
        private System.Windows.Forms.Label lblNote1;
        private System.Windows.Forms.GroupBox grpbxPresentNonLinear;
        private System.Windows.Forms.DataGridView dgvPresentNonLinear;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPresentLoadPoint;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPresentRatioPhase1;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPresentPhasePhase1;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPresentRatioPhase2;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPresentPhasePhase2;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPresentRatioPhase3;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPresentPhasePhase3;
        private System.Windows.Forms.Button btnGraph;
        private System.Windows.Forms.GroupBox grpbxNewNonLinear;
        private System.Windows.Forms.Label lblIbasic;
        private System.Windows.Forms.ComboBox cmbIbasic;
        private System.Windows.Forms.RadioButton rdbtnMinute;
        private System.Windows.Forms.RadioButton rdbtnCentiRadians;
        private System.Windows.Forms.DataGridView dgvNewNonLinear;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNewLoadPoint;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNewLoadPointAmp;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNewRatioPhase1;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNewPhasePhase1;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNewRatioPhase2;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNewPhasePhase2;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNewRatioPhase3;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNewPhasePhase3;
        private System.Windows.Forms.Button btnDrawNLinNew;
        private System.Windows.Forms.GroupBox grpboxNonLinearNotes;
        private System.Windows.Forms.Label lblDrawFirst;
        private System.Windows.Forms.Label lblSecondaryCurrentCTCaption;
        private System.Windows.Forms.Label lblSecondaryCurrentCT;
        private System.Windows.Forms.DataGridView datagridCTProQEditable;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCTLoadPoint;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCTLoadPointAmp;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCTRatioPhase1;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCTPhasePhase1;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCTRatioPhase2;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCTPhasePhase2;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCTRatioPhase3;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCTPhasePhase3;
        private System.Windows.Forms.DataGridView datagridCTProQViewOnly;
        private System.Windows.Forms.Label lblSecondrycrntHarmonicVTCaption;
        private System.Windows.Forms.Label lblSecondrycrntHarmonicVT;
        private System.Windows.Forms.DataGridView datagridVTHarmonicsProQEditable;
        private System.Windows.Forms.DataGridViewTextBoxColumn colVTLoadPoint;
        private System.Windows.Forms.DataGridViewTextBoxColumn colVTRatioPhase1;
        private System.Windows.Forms.DataGridViewTextBoxColumn colVTRatioPhase2;
        private System.Windows.Forms.DataGridViewTextBoxColumn colVTRatioPhase3;
        private System.Windows.Forms.DataGridView datagridVTHarmonicsProQViewOnly;
        private System.Windows.Forms.GroupBox grpBxTrnsfrCompensation;
        private System.Windows.Forms.Label lblTCCopperLossPrcnt;
        private System.Windows.Forms.Label lblCopperLsActivePower;
        private System.Windows.Forms.NumericUpDown numUpDownCLsActPower;
        private System.Windows.Forms.Label lblCopperLsReactivePower;
        private System.Windows.Forms.NumericUpDown numUpDownCLsRActPower;
        private System.Windows.Forms.Label lblTCIronLossPrcnt;
        private System.Windows.Forms.Label lblIronLsActivePower;
        private System.Windows.Forms.NumericUpDown numUpDownILsActPower;
        private System.Windows.Forms.Label lblIronLsReactivePower;
        private System.Windows.Forms.NumericUpDown numUpDownILsRActPower;
    }
}
