/*
 * A configuration page in which the user picks an interval period and a set of enabled parameter
 * codes for a standard profile and, when the product supports it, for a diagnostic profile, and
 * which writes them into a PProfileConfiguration. The constructor fills both combo boxes and grids
 * from the product's variable-file parameters: hex interval fields choose the supported periods,
 * and three hex bit masks per profile choose which parameter codes appear. LoadConfig ticks rows
 * to match an existing configuration, and SaveConfig turns the ticked rows back into one or two
 * ProfileTypeDefinition entries. In both grids a hidden code column links each row to its
 * parameter code.
 */
namespace P2PSmartMetersMultiElement.Frames.Configuration
{
    using JalnoDor;
    using NorriLiaMeters.Common;
    using NorriLiaMeters.Common.ConfigurationData;
    using NorriLiaMeters.Common.DataOperation;
    using static NorriLiaMeters.Common.DataOperation.GBSMMasterData;
    using NorriLiaMeters.Common.SharedFunctions;
    using NorriLia.Interpretation.ZSep;
    using P2PSmartMetersMultiElement.Classes;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using Spark.Extensions;

    /// <summary>
    /// Implements IGbsmParameterConfigFrame through Clear, LoadConfig and SaveConfig, and fills the
    /// bottomPanel, contentPanel, applyBtn and readBtn that BaseConfigFrame provides.
    /// </summary>
    public class Config_ParameterProfileFrame : BaseConfigFrame, IGbsmParameterConfigFrame
    {
        private MainFrame _mainFrame;
        /// <summary>
        /// Supplies the supported interval periods and parameter lists. A fresh instance is created
        /// before the diagnostic lookups.
        /// </summary>
        private DataFilter ObjDataFilter;
        /// <summary>
        /// Product data, taken from GlobalDataInfo.GlobalDataDic when the key is found. Its
        /// mVarFileParametersdic holds the hex text that the masks and interval fields are parsed
        /// from.
        /// </summary>
        private GlobalData mGlobalData;
        /// <summary>
        /// Parameters shown in the standard grid, in the same order as its rows.
        /// </summary>
        private List<ProfileParameterMst> proparalist;
        private List<ProfileTypeIntervalPeriod> ptintperiodlist;
        /// <summary>
        /// The diagnostic list and periods are assigned only when CnVqpParams is present, and
        /// otherwise stay null.
        /// </summary>
        private List<ProfileParameterMst> proparalistDiag;
        private List<ProfileTypeIntervalPeriod> ptintperiodlistDiag;
        private IContainer components;
        private GroupBox grpbxStandardProfileType;
        private Label lblIntervalPeriod;
        private ComboBox cmbxIntervalPeriod;
        private Button nextBtn;
        private Button previousBtn;
        private DataGridView grdProfileParameters;
        private DataGridViewTextBoxColumn ColProfileParameters;
        private DataGridViewCheckBoxColumn ColEnable;
        private DataGridViewTextBoxColumn ColParameterCode;
        private GroupBox grpbxDiagnostcProfileType;
        private DataGridView grdDiagnosticParam;
        private Label label2;
        private ComboBox cmbxSIPDiagnostic;
        private DataGridViewTextBoxColumn colDiagProfileParam;
        private DataGridViewCheckBoxColumn colDiagEnable;
        private DataGridViewTextBoxColumn colDiagParamCode;
        private CheckBox chxSelectAllDig;
        private CheckBox chxSelectAllStandard;
        /// <summary>
        /// This initial instance is replaced in the constructor by the one that panelMeterFrame
        /// carries.
        /// </summary>
        private PanelMeter panelMeter = new PanelMeter();
        #region Control Constructor

        /// <summary>
        /// InitializeComponent must run before PopulalteControls, because PopulalteControls writes
        /// into the combo boxes and grids that InitializeComponent creates.
        /// </summary>
        public Config_ParameterProfileFrame(PanelMeterFrame panelMeterFrame, MainFrame mainFrame)
        {

            _mainFrame = mainFrame;
            panelMeter = panelMeterFrame.PanelMeter;
            InitializeComponent();
            PopulalteControls();

        }

        #endregion Control Constructor
        /// <summary>
        /// Builds each profile's choices in the same three steps: read the interval field and bind
        /// the supported periods, decode the three masks into a code list, then add one ticked row
        /// per supported parameter.
        /// </summary>
        private void PopulalteControls()
        {

            if (GlobalDataInfo.ProductInfoKey != null && GlobalDataInfo.GlobalDataDic.ContainsKey(GlobalDataInfo.ProductInfoKey))
            {
                mGlobalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            }
            else
            {
                mGlobalData = new GlobalData();
            }

            ObjDataFilter = new DataFilter();
            // The interval period field is read as a hex byte. A missing key throws
            // KeyNotFoundException, and text that is not hex throws FormatException.
            byte b = byte.Parse(mGlobalData.mVarFileParametersdic["CnvIntPerPrf0"], System.Globalization.NumberStyles.HexNumber);
            // The period list is narrowed by the parsed byte, and the combo box binds to this
            // list, so the ValueMember values are IntervalPeriodId.
            ptintperiodlist = new List<ProfileTypeIntervalPeriod>(ObjDataFilter.GetGBSMPPintervalPeriodSupported(b));
            this.cmbxIntervalPeriod.DisplayMember = "IntervalPeriodDesc";
            this.cmbxIntervalPeriod.ValueMember = "IntervalPeriodId";
            this.cmbxIntervalPeriod.DataSource = ptintperiodlist;
            // This preselects the item whose IntervalPeriodId is 2. LoadConfig replaces it when a
            // configuration is supplied.
            this.cmbxIntervalPeriod.SelectedValue = 2;
            byte[] tempmask;
            string res = "";
            // Each of the three mask strings is reversed byte by byte before the strings are
            // joined, so the bit numbering below runs across one continuous byte sequence.
            for (int i = 0; i < 3; i++)
            {
                // Each key CnVlsParamMask0 to CnVlsParamMask2 must exist. For example, a stored
                // value with bytes 01 02 adds bytes 02 01 to res, so its last stored byte becomes
                // the lowest-numbered one.
                res = res + BufferUtils.ToHex(BufferUtils.HexToByteArray(mGlobalData.mVarFileParametersdic["CnVlsParamMask" + i]).Reverse().ToArray());
            }
            // The mask length sets the code range. Three 2-byte masks give 6 bytes, so codes 0 to
            // 47 can be listed.
            tempmask = BufferUtils.HexToByteArray(res);
            res = "";
            // Bit j of mask byte i stands for parameter code i*8 + j. For example, if byte 0 is
            // 0x05 and byte 1 is 0x01, the list is "0,2,8,". The result is a comma-separated list
            // with a trailing comma, and that list filters the supported parameters.
            for (int i = 0; i < tempmask.Length; i++)
            {
                for (int j = 0; j < 8; j++)
                {
                    if ((((tempmask[i] >> j) & 0x01) == 0x01))
                    {
                        res += ((i * 8) + j) + ",";
                    }
                }
            }
            List<ProfileParameterMst> MasterProParalist = new List<ProfileParameterMst>(ObjDataFilter.GetGBSMProfileParametersSupported(res));

            // The dictionary is read here without the ContainsKey guard used at the top, so
            // ProductInfoKey must be present in GlobalDataDic at this point.
            GlobalData productGlobalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            // Any value other than true takes the filtered path.
            if (productGlobalData.IsMultiElement == true)
            {
                proparalist = MasterProParalist.ToList();
            }
            else
            {
                proparalist = MasterProParalist.Where(p => p.ProfileParameterId <= 20).ToList(); // Single element meters only support the parameters up to code 20
            }
            // After the clear, rows are added in list order, so row index and list index match.
            grdProfileParameters.Rows.Clear();

            foreach (ProfileParameterMst obj in proparalist)
            {
                int index;
                index = this.grdProfileParameters.Rows.Add();

                this.grdProfileParameters[ColProfileParameters.Index, index].Value = obj.ProfileParameterDesc.ToString();
                // The code is stored as boxed ProfileParameterId. LoadConfig and SaveConfig unbox
                // it as int, so any other type here would make those casts throw
                // InvalidCastException.
                this.grdProfileParameters[ColParameterCode.Index, index].Value = obj.ProfileParameterId;
                // "1" is the TrueValue of ColEnable, so every row starts ticked. This matches
                // chxSelectAllStandard, which starts checked.
                this.grdProfileParameters[ColEnable.Index, index].Value = "1"; ;
            }

            // The diagnostic group is filled only when the product data has CnVqpParams.
            // SaveConfig makes the same test to decide whether it writes a second profile
            // definition.
            if (productGlobalData.mVarFileParametersdic.ContainsKey("CnVqpParams"))
            {
                grpbxDiagnostcProfileType.Enabled = true;
                ObjDataFilter = new DataFilter();
                // Unlike the standard period, this one is parsed as an int before it is passed on.
                int tempintervalperiod = int.Parse(mGlobalData.mVarFileParametersdic["CnvIntPerPrf1"], System.Globalization.NumberStyles.HexNumber);
                ptintperiodlistDiag = new List<ProfileTypeIntervalPeriod>(ObjDataFilter.GetGBSMDiagnosticPPintervalPeriodSupported(tempintervalperiod));
                this.cmbxSIPDiagnostic.DisplayMember = "IntervalPeriodDesc";
                this.cmbxSIPDiagnostic.ValueMember = "IntervalPeriodId";
                this.cmbxSIPDiagnostic.DataSource = ptintperiodlistDiag;
                this.cmbxSIPDiagnostic.SelectedValue = 2;
                tempmask = null;
                res = "";
                for (int i = 0; i < 3; i++)
                {
                    // The diagnostic masks use the same byte reversal and bit numbering as the
                    // standard masks, but read keys CnVqpParamMask0 to CnVqpParamMask2.
                    res = res + BufferUtils.ToHex(BufferUtils.HexToByteArray(mGlobalData.mVarFileParametersdic["CnVqpParamMask" + i]).Reverse().ToArray());
                }
                tempmask = BufferUtils.HexToByteArray(res);
                res = "";
                for (int i = 0; i < tempmask.Length; i++)
                {
                    for (int j = 0; j < 8; j++)
                    {
                        if ((((tempmask[i] >> j) & 0x01) == 0x01))
                        {
                            res += ((i * 8) + j) + ",";
                        }
                    }
                }
                List<ProfileParameterMst> MasterProParalist1 = new List<ProfileParameterMst>(ObjDataFilter.GetGBSMProfileParametersSupported(res));
                // Unlike the standard list, this one has no code-20 cut for single element meters.
                proparalistDiag = MasterProParalist1.ToList();
                grdDiagnosticParam.Rows.Clear();

                foreach (ProfileParameterMst obj in proparalistDiag)
                {
                    int index;
                    index = this.grdDiagnosticParam.Rows.Add();

                    this.grdDiagnosticParam[colDiagProfileParam.Index, index].Value = obj.ProfileParameterDesc.ToString();
                    this.grdDiagnosticParam[colDiagParamCode.Index, index].Value = obj.ProfileParameterId;
                    // Diagnostic rows also start ticked, matching chxSelectAllDig.
                    this.grdDiagnosticParam[colDiagEnable.Index, index].Value = "1"; ;
                }
            }
            else
            {
                // The group is disabled, so its grid stays empty and its combo box stays unbound.
                grpbxDiagnostcProfileType.Enabled = false;
            }
        }

        private void Config_ParameterProfileFrame_Load(object sender, EventArgs e)
        {
        }

        #region IGbsmParameterConfigFrame Members
        /// <summary>
        /// Selects the second interval period and leaves the grid ticks unchanged. This needs at
        /// least two items in the list, or the assignment throws ArgumentOutOfRangeException.
        /// </summary>
        public void Clear()
        {
            this.cmbxIntervalPeriod.SelectedIndex = 1;
        }

        /// <summary>
        /// A null configuration falls back to Clear. Any other configuration must have at least one
        /// profile type. An empty ProfileTypes array throws at index 0 and ends in the message box
        /// below.
        /// </summary>
        public void LoadConfig(PProfileConfiguration ppconfig)
        {
            try
            {
                if (ppconfig == null)
                {
                    Clear();
                    return;
                }

                // Every tick is cleared first, so after the loop only the codes listed in the
                // configuration are ticked. Column 1 is ColEnable because of the order in which
                // the columns are added.
                for (int i = 0; i < grdProfileParameters.Rows.Count; i++)
                {
                    this.grdProfileParameters[1, i].Value = "0";
                }
                // The interval enum is cast to int so that it matches the int IntervalPeriodId
                // values bound as ValueMember.
                this.cmbxIntervalPeriod.SelectedValue = (int)ppconfig.ProfileTypes[0].IntervalPeriod;
                // The loop runs to ParameterCount, not to ParameterCodes.Length. A count larger
                // than the array throws IndexOutOfRangeException, which is caught below.
                for (int i = 0; i < ppconfig.ProfileTypes[0].ParameterCount; i++)
                {
                    for (int j = 0; j < grdProfileParameters.Rows.Count; j++)
                    {
                        // The grid stores codes as boxed int. The code is unboxed as int and
                        // compared with the configuration code narrowed to ushort.
                        if ((int)grdProfileParameters[ColParameterCode.Index, j].Value == (ushort)ppconfig.ProfileTypes[0].ParameterCodes[i])
                        {
                            grdProfileParameters[ColEnable.Index, j].Value = "1";
                            // Each configured code ticks at most one row.
                            break;
                        }
                    }
                }
                // A second profile type is present only when a diagnostic profile was saved.
                if (ppconfig.ProfileTypes.Length > 1)
                {
                    // Index 1 is read as the diagnostic profile, matching the position where
                    // SaveConfig stores it.
                    cmbxSIPDiagnostic.SelectedValue = (int)ppconfig.ProfileTypes[1].IntervalPeriod;
                    for (int j = 0; j < grdDiagnosticParam.Rows.Count; j++)
                    {
                        int temp = (int)grdDiagnosticParam[colDiagParamCode.Index, j].Value;
                        // A row is ticked only if its code appears among the diagnostic
                        // ParameterCodes. Every other row is set to "0", so no earlier tick
                        // survives.
                        if (ppconfig.ProfileTypes[1].ParameterCount > 0 && Array.IndexOf(ppconfig.ProfileTypes[1].ParameterCodes, (ZbParameterCode)(ushort)temp) != -1)
                        {
                            grdDiagnosticParam[colDiagEnable.Index, j].Value = "1";
                        }
                        else
                        {
                            grdDiagnosticParam[colDiagEnable.Index, j].Value = "0";
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Errors are shown and not rethrown, so the grids may be left partly updated.
                MessageBox.Show("PARAMETER PROFILE : " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Returns false after showing a message when no period is selected or no standard
        /// parameter is ticked. Otherwise it overwrites ppconfig.ProfileTypes and returns true.
        /// </summary>
        public bool SaveConfig(PProfileConfiguration ppconfig, DateTime activationTime, uint issuerId)
        {
            if (ppconfig == null)
            {
                // A missing target is a caller error, unlike invalid input, which returns false
                // after a message.
                throw new ArgumentNullException("ppconfig");
            }
            if (this.cmbxIntervalPeriod.SelectedIndex == -1)
            {
                MessageBox.Show("Please select interval period.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            ProfileTypeDefinition[] ptdstn;

            bool chkParam = false;
            for (int i = 0; i < grdProfileParameters.Rows.Count; i++)
            {
                // Ticked cells hold "1" because ColEnable's TrueValue is "1", and every row starts
                // with a string value, so ToString has a value to work on.
                if (grdProfileParameters[ColEnable.Index, i].Value.ToString() == "1")
                {
                    chkParam = true;
                    break;
                }
            }
            // At least one standard profile parameter must be ticked. The diagnostic list has no
            // such check, so a diagnostic definition can be saved with zero codes.
            if (chkParam == false)
            {
                MessageBox.Show("At least one 'Profile Parameter' must be selected.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Index 0 always holds the standard definition (ProfileType 0). A diagnostic
            // definition, when added, goes at index 1 with ProfileType 1, which matches the
            // indexes LoadConfig reads.
            ptdstn = new ProfileTypeDefinition[1];
            ptdstn[0] = new ProfileTypeDefinition();
            ptdstn[0].ProfileType = ZbProfileType.Standard;
            // SelectedValue is a boxed int IntervalPeriodId. It must be unboxed as int before it
            // is narrowed to byte for the enum.
            ptdstn[0].IntervalPeriod = (ZbProfileIntervalPeriod)(byte)(int)(cmbxIntervalPeriod.SelectedValue);
            // This counter always equals proParaCodes.Count, because both change together.
            int tempProParamsCount = 0;
            List<ZbParameterCode> proParaCodes = new List<ZbParameterCode>();
            for (int i = 0; i < this.grdProfileParameters.Rows.Count; i++)
            {
                ZbParameterCode profParamCode = (ZbParameterCode)0;
                if (grdProfileParameters[ColEnable.Index, i].Value.ToString() == "1")
                {
                    // The same unbox-then-narrow sequence as the interval is used here: int to
                    // ushort, then to the parameter code enum.
                    profParamCode = (ZbParameterCode)(ushort)(int)grdProfileParameters[ColParameterCode.Index, i].Value;
                    proParaCodes.Add(profParamCode);
                    tempProParamsCount++;
                }
            }
            ptdstn[0].ParameterCodes = proParaCodes.ToArray();
            // The count is stored as a byte. It agrees with ParameterCodes.Length only while 255
            // or fewer codes are ticked.
            ptdstn[0].ParameterCount = (byte)tempProParamsCount;

            // The same key test as in PopulalteControls, so a diagnostic definition is written
            // exactly when the diagnostic grid was filled.
            if (mGlobalData.mVarFileParametersdic.ContainsKey("CnVqpParams"))
            {
                List<ZbParameterCode> diagParaCodes = new List<ZbParameterCode>();
                for (int i = 0; i < this.grdDiagnosticParam.Rows.Count; i++)
                {
                    ZbParameterCode diagParamCode = (ZbParameterCode)0;
                    if (grdDiagnosticParam[colDiagEnable.Index, i].Value.ToString() == "1")
                    {
                        diagParamCode = (ZbParameterCode)(ushort)(int)grdDiagnosticParam[colDiagParamCode.Index, i].Value;
                        diagParaCodes.Add(diagParamCode);
                    }
                }
                // The array grows from 1 to 2 so that the standard definition at index 0 is kept.
                Array.Resize(ref ptdstn, 2);
                // After the resize, count is 1, the diagnostic slot.
                int count = ptdstn.Length - 1;
                ptdstn[count] = new ProfileTypeDefinition();
                ptdstn[count].ProfileType = ZbProfileType.Diagnostic;

                // Unlike the standard interval, no SelectedIndex check comes before this line, so
                // a diagnostic period must already be selected.
                ptdstn[count].IntervalPeriod = (ZbProfileIntervalPeriod)(byte)(int)(cmbxSIPDiagnostic.SelectedValue);
                ptdstn[count].ParameterCodes = diagParaCodes.ToArray();
                ptdstn[count].ParameterCount = (byte)diagParaCodes.Count;
            }

            // Any profile types already in ppconfig are replaced, not merged.
            ppconfig.ProfileTypes = new ProfileTypeDefinition[ptdstn.Length];
            // CopyTo copies the definition references into the new array, so ppconfig ends with
            // one or two entries.
            ptdstn.CopyTo(ppconfig.ProfileTypes, 0);

            return true;

        }

        #endregion IGbsmParameterConfigFrame Members

        /// <summary>
        /// treeNode and NavigationOfFrames come from outside this class, and they decide which page
        /// comes next.
        /// </summary>
        private void nextBtn_Click(object sender, EventArgs e)
        {
            // Navigating forward requires an interval period, the same rule SaveConfig applies.
            if (this.cmbxIntervalPeriod.SelectedIndex == -1)
            {
                MessageBox.Show("Please select interval period.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            NavigationOfFrames.NextBtn_Click(sender, e, treeNode, this);
        }

        private void previousBtn_Click(object sender, EventArgs e)
        {
            // Going back needs no interval check.
            NavigationOfFrames.PreviousBtn_Click(sender, e, treeNode);

        }

        /// <summary>
        /// Runs only on user changes. The box is checked in InitializeComponent before this handler
        /// is attached, so construction does not trigger it.
        /// </summary>
        private void chxSelectAllStandard_CheckedChanged(object sender, EventArgs e)
        {
            for (int j = 0; j < grdProfileParameters.Rows.Count; j++)
            {
                // Select All overwrites every row, including ticks the user changed by hand.
                grdProfileParameters[ColEnable.Index, j].Value = (chxSelectAllStandard.Checked) ? "1" : "0";
            }
        }

        private void chxSelectAllDig_CheckedChanged(object sender, EventArgs e)
        {
            for (int j = 0; j < grdDiagnosticParam.Rows.Count; j++)
            {
                // The diagnostic Select All likewise overwrites every diagnostic row.
                grdDiagnosticParam[colDiagEnable.Index, j].Value = (chxSelectAllDig.Checked) ? "1" : "0";
            }
        }

        /// <summary>
        /// Disposes the designer components container, then lets the base class dispose the rest.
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
        /// Creates both group boxes. The Enable columns use "1" and "0" as TrueValue and
        /// FalseValue, which is why the code compares against the string "1". The code columns are
        /// hidden. Enable is added second, which makes it column index 1 as LoadConfig expects. The
        /// inherited apply and read buttons are hidden, leaving Previous and Next.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Config_ParameterProfileFrame));
            this.grpbxStandardProfileType = new GroupBox();
            this.chxSelectAllStandard = new CheckBox();
            this.grdProfileParameters = new DataGridView();
            this.ColProfileParameters = new DataGridViewTextBoxColumn();
            this.ColEnable = new DataGridViewCheckBoxColumn();
            this.ColParameterCode = new DataGridViewTextBoxColumn();
            this.lblIntervalPeriod = new Label();
            this.cmbxIntervalPeriod = new ComboBox();
            this.nextBtn = new Button();
            this.previousBtn = new Button();
            this.grpbxDiagnostcProfileType = new GroupBox();
            this.chxSelectAllDig = new CheckBox();
            this.grdDiagnosticParam = new DataGridView();
            this.colDiagProfileParam = new DataGridViewTextBoxColumn();
            this.colDiagEnable = new DataGridViewCheckBoxColumn();
            this.colDiagParamCode = new DataGridViewTextBoxColumn();
            this.label2 = new Label();
            this.cmbxSIPDiagnostic = new ComboBox();
            this.bottomPanel.SuspendLayout();
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.grpbxStandardProfileType.SuspendLayout();
            ((ISupportInitialize)(this.grdProfileParameters)).BeginInit();
            this.grpbxDiagnostcProfileType.SuspendLayout();
            ((ISupportInitialize)(this.grdDiagnosticParam)).BeginInit();
            this.SuspendLayout();
            // 
            // applyBtn
            // 
            this.applyBtn.Visible = false;
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.nextBtn);
            this.bottomPanel.Controls.Add(this.previousBtn);
            this.bottomPanel.TabIndex = 1;
            this.bottomPanel.Controls.SetChildIndex(this.applyBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.previousBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.readBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.nextBtn, 0);
            // 
            // readBtn
            // 
            this.readBtn.Visible = false;
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.grpbxDiagnostcProfileType);
            this.contentPanel.Controls.Add(this.grpbxStandardProfileType);
            this.contentPanel.TabIndex = 0;
            // 
            // grpbxStandardProfileType
            // 
            this.grpbxStandardProfileType.Controls.Add(this.chxSelectAllStandard);
            this.grpbxStandardProfileType.Controls.Add(this.grdProfileParameters);
            this.grpbxStandardProfileType.Controls.Add(this.lblIntervalPeriod);
            this.grpbxStandardProfileType.Controls.Add(this.cmbxIntervalPeriod);
            this.grpbxStandardProfileType.Dock = DockStyle.Top;
            this.grpbxStandardProfileType.Location = new Point(0, 0);
            this.grpbxStandardProfileType.Name = "grpbxStandardProfileType";
            this.grpbxStandardProfileType.Size = new Size(1216, 230);
            this.grpbxStandardProfileType.TabIndex = 0;
            this.grpbxStandardProfileType.TabStop = false;
            this.grpbxStandardProfileType.Text = "Standard Profile Type";
            // 
            // chxSelectAllStandard
            // 
            this.chxSelectAllStandard.AutoSize = true;
            this.chxSelectAllStandard.Checked = true;
            this.chxSelectAllStandard.CheckState = CheckState.Checked;
            this.chxSelectAllStandard.Location = new Point(423, 19);
            this.chxSelectAllStandard.Name = "chxSelectAllStandard";
            this.chxSelectAllStandard.Size = new Size(70, 17);
            this.chxSelectAllStandard.TabIndex = 5;
            this.chxSelectAllStandard.Text = "Select All";
            this.chxSelectAllStandard.UseVisualStyleBackColor = true;
            this.chxSelectAllStandard.CheckedChanged += new EventHandler(this.chxSelectAllStandard_CheckedChanged);
            // 
            // grdProfileParameters
            // 
            this.grdProfileParameters.AllowUserToAddRows = false;
            this.grdProfileParameters.AllowUserToDeleteRows = false;
            this.grdProfileParameters.AllowUserToResizeRows = false;
            this.grdProfileParameters.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.grdProfileParameters.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdProfileParameters.Columns.AddRange(new DataGridViewColumn[] {
            this.ColProfileParameters,
            this.ColEnable,
            this.ColParameterCode});
            this.grdProfileParameters.Location = new Point(16, 46);
            this.grdProfileParameters.MinimumSize = new Size(600, 180);
            this.grdProfileParameters.Name = "grdProfileParameters";
            this.grdProfileParameters.RowHeadersVisible = false;
            this.grdProfileParameters.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grdProfileParameters.Size = new Size(600, 180);
            this.grdProfileParameters.TabIndex = 4;
            // 
            // ColProfileParameters
            // 
            this.ColProfileParameters.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.ColProfileParameters.HeaderText = "Profile Parameters";
            this.ColProfileParameters.Name = "ColProfileParameters";
            this.ColProfileParameters.ReadOnly = true;
            this.ColProfileParameters.Resizable = DataGridViewTriState.True;
            this.ColProfileParameters.SortMode = DataGridViewColumnSortMode.Programmatic;
            // 
            // ColEnable
            // 
            this.ColEnable.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.ColEnable.FalseValue = "0";
            this.ColEnable.HeaderText = "Enable/Disable";
            this.ColEnable.Name = "ColEnable";
            this.ColEnable.TrueValue = "1";
            // 
            // ColParameterCode
            // 
            this.ColParameterCode.HeaderText = "Parameter Code";
            this.ColParameterCode.Name = "ColParameterCode";
            this.ColParameterCode.ReadOnly = true;
            this.ColParameterCode.Resizable = DataGridViewTriState.True;
            this.ColParameterCode.SortMode = DataGridViewColumnSortMode.Programmatic;
            this.ColParameterCode.Visible = false;
            // 
            // lblIntervalPeriod
            // 
            this.lblIntervalPeriod.AutoSize = true;
            this.lblIntervalPeriod.Location = new Point(13, 22);
            this.lblIntervalPeriod.Name = "lblIntervalPeriod";
            this.lblIntervalPeriod.Size = new Size(75, 13);
            this.lblIntervalPeriod.TabIndex = 1;
            this.lblIntervalPeriod.Text = "Interval Period";
            // 
            // cmbxIntervalPeriod
            // 
            this.cmbxIntervalPeriod.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbxIntervalPeriod.FormattingEnabled = true;
            this.cmbxIntervalPeriod.Location = new Point(117, 19);
            this.cmbxIntervalPeriod.Name = "cmbxIntervalPeriod";
            this.cmbxIntervalPeriod.Size = new Size(237, 21);
            this.cmbxIntervalPeriod.TabIndex = 0;
            // 
            // nextBtn
            // 
            this.nextBtn.Location = new Point(96, 6);
            this.nextBtn.Name = "nextBtn";
            this.nextBtn.Size = new Size(75, 23);
            this.nextBtn.TabIndex = 16;
            this.nextBtn.Text = "&Next";
            this.nextBtn.UseVisualStyleBackColor = true;
            this.nextBtn.Click += new EventHandler(this.nextBtn_Click);
            // 
            // previousBtn
            // 
            this.previousBtn.Location = new Point(15, 6);
            this.previousBtn.Name = "previousBtn";
            this.previousBtn.Size = new Size(75, 23);
            this.previousBtn.TabIndex = 15;
            this.previousBtn.Text = "&Previous";
            this.previousBtn.UseVisualStyleBackColor = true;
            this.previousBtn.Click += new EventHandler(this.previousBtn_Click);
            // 
            // grpbxDiagnostcProfileType
            // 
            this.grpbxDiagnostcProfileType.Controls.Add(this.chxSelectAllDig);
            this.grpbxDiagnostcProfileType.Controls.Add(this.grdDiagnosticParam);
            this.grpbxDiagnostcProfileType.Controls.Add(this.label2);
            this.grpbxDiagnostcProfileType.Controls.Add(this.cmbxSIPDiagnostic);
            this.grpbxDiagnostcProfileType.Dock = DockStyle.Top;
            this.grpbxDiagnostcProfileType.Location = new Point(0, 230);
            this.grpbxDiagnostcProfileType.Name = "grpbxDiagnostcProfileType";
            this.grpbxDiagnostcProfileType.Size = new Size(1216, 260);
            this.grpbxDiagnostcProfileType.TabIndex = 1;
            this.grpbxDiagnostcProfileType.TabStop = false;
            this.grpbxDiagnostcProfileType.Text = "Diagnostic Profile Type";
            // 
            // chxSelectAllDig
            // 
            this.chxSelectAllDig.AutoSize = true;
            this.chxSelectAllDig.Checked = true;
            this.chxSelectAllDig.CheckState = CheckState.Checked;
            this.chxSelectAllDig.Location = new Point(423, 31);
            this.chxSelectAllDig.Name = "chxSelectAllDig";
            this.chxSelectAllDig.Size = new Size(70, 17);
            this.chxSelectAllDig.TabIndex = 5;
            this.chxSelectAllDig.Text = "Select All";
            this.chxSelectAllDig.UseVisualStyleBackColor = true;
            this.chxSelectAllDig.CheckedChanged += new EventHandler(this.chxSelectAllDig_CheckedChanged);
            // 
            // grdDiagnosticParam
            // 
            this.grdDiagnosticParam.AllowUserToAddRows = false;
            this.grdDiagnosticParam.AllowUserToDeleteRows = false;
            this.grdDiagnosticParam.AllowUserToResizeRows = false;
            this.grdDiagnosticParam.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.grdDiagnosticParam.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdDiagnosticParam.Columns.AddRange(new DataGridViewColumn[] {
            this.colDiagProfileParam,
            this.colDiagEnable,
            this.colDiagParamCode});
            this.grdDiagnosticParam.Location = new Point(16, 58);
            this.grdDiagnosticParam.MinimumSize = new Size(600, 180);
            this.grdDiagnosticParam.Name = "grdDiagnosticParam";
            this.grdDiagnosticParam.RowHeadersVisible = false;
            this.grdDiagnosticParam.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grdDiagnosticParam.Size = new Size(600, 180);
            this.grdDiagnosticParam.TabIndex = 4;
            // 
            // colDiagProfileParam
            // 
            this.colDiagProfileParam.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colDiagProfileParam.HeaderText = "Profile Parameters";
            this.colDiagProfileParam.Name = "colDiagProfileParam";
            this.colDiagProfileParam.ReadOnly = true;
            this.colDiagProfileParam.Resizable = DataGridViewTriState.True;
            this.colDiagProfileParam.SortMode = DataGridViewColumnSortMode.Programmatic;
            // 
            // colDiagEnable
            // 
            this.colDiagEnable.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colDiagEnable.FalseValue = "0";
            this.colDiagEnable.HeaderText = "Enable/Disable";
            this.colDiagEnable.Name = "colDiagEnable";
            this.colDiagEnable.TrueValue = "1";
            // 
            // colDiagParamCode
            // 
            this.colDiagParamCode.HeaderText = "Parameter Code";
            this.colDiagParamCode.Name = "colDiagParamCode";
            this.colDiagParamCode.ReadOnly = true;
            this.colDiagParamCode.Resizable = DataGridViewTriState.True;
            this.colDiagParamCode.SortMode = DataGridViewColumnSortMode.Programmatic;
            this.colDiagParamCode.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(16, 34);
            this.label2.Name = "label2";
            this.label2.Size = new Size(75, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Interval Period";
            // 
            // cmbxSIPDiagnostic
            // 
            this.cmbxSIPDiagnostic.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbxSIPDiagnostic.FormattingEnabled = true;
            this.cmbxSIPDiagnostic.Location = new Point(94, 31);
            this.cmbxSIPDiagnostic.Name = "cmbxSIPDiagnostic";
            this.cmbxSIPDiagnostic.Size = new Size(237, 21);
            this.cmbxSIPDiagnostic.TabIndex = 0;
            // 
            // Config_ParameterProfileFrame
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Caption = "Parameter Profile Configuration";
            this.Name = "Config_ParameterProfileFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = ((Image)(resources.GetObject("$this.PlugInImage")));
            this.Load += new EventHandler(this.Config_ParameterProfileFrame_Load);
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.grpbxStandardProfileType.ResumeLayout(false);
            this.grpbxStandardProfileType.PerformLayout();
            ((ISupportInitialize)(this.grdProfileParameters)).EndInit();
            this.grpbxDiagnostcProfileType.ResumeLayout(false);
            this.grpbxDiagnostcProfileType.PerformLayout();
            ((ISupportInitialize)(this.grdDiagnosticParam)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
