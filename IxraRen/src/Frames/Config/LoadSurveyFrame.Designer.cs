using System.Windows.Forms;
using Evnevio.Components.Common;


namespace IxraRen.Frames.Config
{
    partial class LoadSurveyFrame
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoadSurveyFrame));
            this.tbLayoutpnlLogger = new System.Windows.Forms.TableLayoutPanel();
            this.pnltbLogger = new System.Windows.Forms.Panel();
            this.tbLogger = new System.Windows.Forms.TabControl();
            this.tbPgLogger = new System.Windows.Forms.TabPage();
            this.tblLayoutLogger = new System.Windows.Forms.TableLayoutPanel();
            this.pnlLogger = new System.Windows.Forms.Panel();
            this.grpBxNoteLogger1 = new System.Windows.Forms.GroupBox();
            this.lblInfo = new System.Windows.Forms.Label();
            this.grpbxNoselParameters = new System.Windows.Forms.GroupBox();
            this.lblNoSelParameters = new System.Windows.Forms.Label();
            this.lblNoSelectedParameters = new System.Windows.Forms.Label();
            this.GrpBxInstParam = new System.Windows.Forms.GroupBox();
            this.lvInstParamName = new System.Windows.Forms.ListView();
            this.colSelect = new System.Windows.Forms.ColumnHeader();
            this.colParamName = new System.Windows.Forms.ColumnHeader();
            this.GrpBxIndvHarmonicLogger1 = new System.Windows.Forms.GroupBox();
            this.tblLayoutIndvHarmonicsLogger1 = new System.Windows.Forms.TableLayoutPanel();
            this.CmbxHrmcNoIndvHarmncLogger1 = new System.Windows.Forms.ComboBox();
            this.lblHrmcNoIndvHarmncLogger1 = new System.Windows.Forms.Label();
            this.lvIndvHarmonicLogger1 = new System.Windows.Forms.ListView();
            this.clmHdrParamName = new System.Windows.Forms.ColumnHeader();
            this.clmHdrHarmonicNo = new System.Windows.Forms.ColumnHeader();
            this.clmHdrPhaseType = new System.Windows.Forms.ColumnHeader();
            this.clmHdrInstantType = new System.Windows.Forms.ColumnHeader();
            this.lblParamNameIndvHarmncLogger1 = new System.Windows.Forms.Label();
            this.lblPhTypeIndvHarmncLogger1 = new System.Windows.Forms.Label();
            this.lblInstTypeIndvHarmncLogger1 = new System.Windows.Forms.Label();
            this.CmbxParmNameIndvHarmncLogger1 = new System.Windows.Forms.ComboBox();
            this.CmbxPhTypeIndvHarmncLogger1 = new System.Windows.Forms.ComboBox();
            this.CmbxInsTypeIndvHarmncLogger1 = new System.Windows.Forms.ComboBox();
            this.btnAddIndvHarmncLogger1 = new System.Windows.Forms.Button();
            this.btnDeleteIndvHarmncLogger1 = new System.Windows.Forms.Button();
            this.btnUpdateIndvHarmncLogger1 = new System.Windows.Forms.Button();
            this.GrpBxInsParamGlobalLogger1 = new System.Windows.Forms.GroupBox();
            this.tblLayoutInstParamLogger1 = new System.Windows.Forms.TableLayoutPanel();
            this.lvInstParamGlobalLogger1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.lblParameterNameLogger1 = new System.Windows.Forms.Label();
            this.lblPhaseTypeLogger1 = new System.Windows.Forms.Label();
            this.lblInstantTypeLogger1 = new System.Windows.Forms.Label();
            this.CmbxInstParameterLogger1 = new System.Windows.Forms.ComboBox();
            this.CmbxPhaseLogger1 = new System.Windows.Forms.ComboBox();
            this.CmbxInstantTypeLogger1 = new System.Windows.Forms.ComboBox();
            this.btnAddLogger1 = new System.Windows.Forms.Button();
            this.btnDeleteLogger1 = new System.Windows.Forms.Button();
            this.btnUpdateLogger1 = new System.Windows.Forms.Button();
            this.pnlSurveyExtender = new System.Windows.Forms.Panel();
            this.tblLayoutSurveyExtender = new System.Windows.Forms.TableLayoutPanel();
            this.grpBxSurveyChnls = new System.Windows.Forms.GroupBox();
            this.lvSurveyChn = new System.Windows.Forms.ListView();
            this.ColSno = new System.Windows.Forms.ColumnHeader();
            this.ColSurveyName = new System.Windows.Forms.ColumnHeader();
            this.grpBxExternalRegister = new System.Windows.Forms.GroupBox();
            this.lvExternalRegister = new System.Windows.Forms.ListView();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.GrpBxSSP = new System.Windows.Forms.GroupBox();
            this.lblSSPInfo = new System.Windows.Forms.Label();
            this.CmbxSSP = new System.Windows.Forms.ComboBox();
            this.lblSSP = new System.Windows.Forms.Label();
            this.pnlSIP = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.chkbxCumltvEnergyLogger1 = new System.Windows.Forms.CheckBox();
            this.pnlStatusFlag = new System.Windows.Forms.Panel();
            this.chkBxSelectStatusFlag = new System.Windows.Forms.CheckBox();
            this.chkBxDisableLogger1 = new System.Windows.Forms.CheckBox();
            this.grpBxSIP = new System.Windows.Forms.GroupBox();
            this.GrpbxLSDays = new System.Windows.Forms.GroupBox();
            this.LbLSDays = new System.Windows.Forms.Label();
            this.lblLSDays = new System.Windows.Forms.Label();
            this.cmbSIPSupported = new System.Windows.Forms.ComboBox();
            this.lblSIP = new System.Windows.Forms.Label();
            this.tbPgLogger2 = new System.Windows.Forms.TabPage();
            this.tblLayoutLogger2 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlLogger2 = new System.Windows.Forms.Panel();
            this.grpBxNoteLogger2 = new System.Windows.Forms.GroupBox();
            this.lblInfoLogger2 = new System.Windows.Forms.Label();
            this.grpbxNoselParametersLogger2 = new System.Windows.Forms.GroupBox();
            this.lblNoSelParametersLogger2 = new System.Windows.Forms.Label();
            this.lblNoSelectedParametersLogger2 = new System.Windows.Forms.Label();
            this.GrpBxIndvHarmonicLogger2 = new System.Windows.Forms.GroupBox();
            this.tblLayoutIndvHarmncLogger2 = new System.Windows.Forms.TableLayoutPanel();
            this.CmbxHrmcNoIndvHarmncLogger2 = new System.Windows.Forms.ComboBox();
            this.lblHarmnNoIndvHarmncLogger2 = new System.Windows.Forms.Label();
            this.lvIndvHarmonicLogger2 = new System.Windows.Forms.ListView();
            this.clmHdrParamNameLogger2 = new System.Windows.Forms.ColumnHeader();
            this.clmHdrHarmonicLogger2 = new System.Windows.Forms.ColumnHeader();
            this.clmHdrPhaseLogger2 = new System.Windows.Forms.ColumnHeader();
            this.clmHdrInstantTypeLogger2 = new System.Windows.Forms.ColumnHeader();
            this.lblParamNameIndvHarmncLogger2 = new System.Windows.Forms.Label();
            this.lblPhTypeIndvHarmncLogger2 = new System.Windows.Forms.Label();
            this.lblInstTypeIndvHarmncLogger2 = new System.Windows.Forms.Label();
            this.CmbxInstParamIndvHarmncLogger2 = new System.Windows.Forms.ComboBox();
            this.CmbxPhTypIndvHarmncLogger2 = new System.Windows.Forms.ComboBox();
            this.CmbxInsTypeIndvHarmncLogger2 = new System.Windows.Forms.ComboBox();
            this.btnAddIndvHarmncLogger2 = new System.Windows.Forms.Button();
            this.btnDeleteIndvHarmncLogger2 = new System.Windows.Forms.Button();
            this.btnUpdateIndvHarmncLogger2 = new System.Windows.Forms.Button();
            this.GrpBxInsParamGlobalLogger2 = new System.Windows.Forms.GroupBox();
            this.tblLayoutInstParamLogger2 = new System.Windows.Forms.TableLayoutPanel();
            this.lvInstParamGlobalLogger2 = new System.Windows.Forms.ListView();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.lblParameterNameLogger2 = new System.Windows.Forms.Label();
            this.lblPhaseTypeLogger2 = new System.Windows.Forms.Label();
            this.lblInstantTypeLogger2 = new System.Windows.Forms.Label();
            this.CmbxInstParameterLogger2 = new System.Windows.Forms.ComboBox();
            this.CmbxPhaseLogger2 = new System.Windows.Forms.ComboBox();
            this.CmbxInstantTypeLogger2 = new System.Windows.Forms.ComboBox();
            this.btnAddLogger2 = new System.Windows.Forms.Button();
            this.btnDeleteLogger2 = new System.Windows.Forms.Button();
            this.btnUpdateLogger2 = new System.Windows.Forms.Button();
            this.pnlSurveyExtenderLogger2 = new System.Windows.Forms.Panel();
            this.tblLayoutSurveyExtenderLogger2 = new System.Windows.Forms.TableLayoutPanel();
            this.grpBxSurveyChnlsLogger2 = new System.Windows.Forms.GroupBox();
            this.lvSurveyChnLogger2 = new System.Windows.Forms.ListView();
            this.ColSnoLogger2 = new System.Windows.Forms.ColumnHeader();
            this.ColSurveyNameLogger2 = new System.Windows.Forms.ColumnHeader();
            this.grpBxExternalRegisterLogger2 = new System.Windows.Forms.GroupBox();
            this.lvExternalRegisterLogger2 = new System.Windows.Forms.ListView();
            this.columnHeader14 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader15 = new System.Windows.Forms.ColumnHeader();
            this.grpBxSSPLogger2 = new System.Windows.Forms.GroupBox();
            this.lblSSPInfoLogger2 = new System.Windows.Forms.Label();
            this.CmbxSSPLogger2 = new System.Windows.Forms.ComboBox();
            this.lblSSPLogger2 = new System.Windows.Forms.Label();
            this.pnlSIPLogger2 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.chkbxCumltvEnergyLogger2 = new System.Windows.Forms.CheckBox();
            this.pnlStatusFlagLgr2 = new System.Windows.Forms.Panel();
            this.chkBxSelectStatusFlagLgr2 = new System.Windows.Forms.CheckBox();
            this.chkBxDisableLogger2 = new System.Windows.Forms.CheckBox();
            this.grpBxSIPLogger2 = new System.Windows.Forms.GroupBox();
            this.cmbSIPSupportedLogger2 = new System.Windows.Forms.ComboBox();
            this.GrpbxLSDaysLogger2 = new System.Windows.Forms.GroupBox();
            this.LbLSDaysLogger2 = new System.Windows.Forms.Label();
            this.lblLSDaysLogger2 = new System.Windows.Forms.Label();
            this.lblSIPLogger2 = new System.Windows.Forms.Label();
            this.tbPgDataCompression = new System.Windows.Forms.TabPage();
            this.grpBxCmprsnNote = new System.Windows.Forms.GroupBox();
            this.lblCmprsnNote = new System.Windows.Forms.Label();
            this.grpBxCmprsnMethod = new System.Windows.Forms.GroupBox();
            this.lblCmprsnNote1 = new System.Windows.Forms.Label();
            this.cmbxCmprsnMethod = new System.Windows.Forms.ComboBox();
            this.lblCmprsnMethod = new System.Windows.Forms.Label();
            this.pnlStatusMsg = new System.Windows.Forms.Panel();
            this.btnHelp = new System.Windows.Forms.Button();
            this.FdLblErrorMsg = new Evnevio.Components.Common.FadingLabel(this.components);
            this.toolTipLoadSurvey = new System.Windows.Forms.ToolTip(this.components);
            this.imgList = new System.Windows.Forms.ImageList(this.components);
            this.bottomPanel.SuspendLayout();
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.tbLayoutpnlLogger.SuspendLayout();
            this.pnltbLogger.SuspendLayout();
            this.tbLogger.SuspendLayout();
            this.tbPgLogger.SuspendLayout();
            this.tblLayoutLogger.SuspendLayout();
            this.pnlLogger.SuspendLayout();
            this.grpBxNoteLogger1.SuspendLayout();
            this.grpbxNoselParameters.SuspendLayout();
            this.GrpBxInstParam.SuspendLayout();
            this.GrpBxIndvHarmonicLogger1.SuspendLayout();
            this.tblLayoutIndvHarmonicsLogger1.SuspendLayout();
            this.GrpBxInsParamGlobalLogger1.SuspendLayout();
            this.tblLayoutInstParamLogger1.SuspendLayout();
            this.pnlSurveyExtender.SuspendLayout();
            this.tblLayoutSurveyExtender.SuspendLayout();
            this.grpBxSurveyChnls.SuspendLayout();
            this.grpBxExternalRegister.SuspendLayout();
            this.GrpBxSSP.SuspendLayout();
            this.pnlSIP.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pnlStatusFlag.SuspendLayout();
            this.grpBxSIP.SuspendLayout();
            this.GrpbxLSDays.SuspendLayout();
            this.tbPgLogger2.SuspendLayout();
            this.tblLayoutLogger2.SuspendLayout();
            this.pnlLogger2.SuspendLayout();
            this.grpBxNoteLogger2.SuspendLayout();
            this.grpbxNoselParametersLogger2.SuspendLayout();
            this.GrpBxIndvHarmonicLogger2.SuspendLayout();
            this.tblLayoutIndvHarmncLogger2.SuspendLayout();
            this.GrpBxInsParamGlobalLogger2.SuspendLayout();
            this.tblLayoutInstParamLogger2.SuspendLayout();
            this.pnlSurveyExtenderLogger2.SuspendLayout();
            this.tblLayoutSurveyExtenderLogger2.SuspendLayout();
            this.grpBxSurveyChnlsLogger2.SuspendLayout();
            this.grpBxExternalRegisterLogger2.SuspendLayout();
            this.grpBxSSPLogger2.SuspendLayout();
            this.pnlSIPLogger2.SuspendLayout();
            this.panel2.SuspendLayout();
            this.pnlStatusFlagLgr2.SuspendLayout();
            this.grpBxSIPLogger2.SuspendLayout();
            this.GrpbxLSDaysLogger2.SuspendLayout();
            this.tbPgDataCompression.SuspendLayout();
            this.grpBxCmprsnNote.SuspendLayout();
            this.grpBxCmprsnMethod.SuspendLayout();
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
            // blackInfoLbl
            // 
            resources.ApplyResources(this.blackInfoLbl, "blackInfoLbl");
            // 
            // noConnectionPnl
            // 
            resources.ApplyResources(this.noConnectionPnl, "noConnectionPnl");
            // 
            // redInfoLbl
            // 
            resources.ApplyResources(this.redInfoLbl, "redInfoLbl");
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.tbLayoutpnlLogger);
            resources.ApplyResources(this.contentPanel, "contentPanel");
            // 
            // tbLayoutpnlLogger
            // 
            resources.ApplyResources(this.tbLayoutpnlLogger, "tbLayoutpnlLogger");
            this.tbLayoutpnlLogger.Controls.Add(this.pnltbLogger, 0, 0);
            this.tbLayoutpnlLogger.Name = "tbLayoutpnlLogger";
            // 
            // pnltbLogger
            // 
            this.pnltbLogger.Controls.Add(this.tbLogger);
            this.pnltbLogger.Controls.Add(this.pnlStatusMsg);
            resources.ApplyResources(this.pnltbLogger, "pnltbLogger");
            this.pnltbLogger.Name = "pnltbLogger";
            // 
            // tbLogger
            // 
            this.tbLogger.Controls.Add(this.tbPgLogger);
            this.tbLogger.Controls.Add(this.tbPgLogger2);
            this.tbLogger.Controls.Add(this.tbPgDataCompression);
            resources.ApplyResources(this.tbLogger, "tbLogger");
            this.tbLogger.Name = "tbLogger";
            this.tbLogger.SelectedIndex = 0;
            this.tbLogger.SelectedIndexChanged += new System.EventHandler(this.tbLogger_SelectedIndexChanged_1);
            // 
            // tbPgLogger
            // 
            this.tbPgLogger.Controls.Add(this.tblLayoutLogger);
            resources.ApplyResources(this.tbPgLogger, "tbPgLogger");
            this.tbPgLogger.Name = "tbPgLogger";
            this.tbPgLogger.UseVisualStyleBackColor = true;
            // 
            // tblLayoutLogger
            // 
            resources.ApplyResources(this.tblLayoutLogger, "tblLayoutLogger");
            this.tblLayoutLogger.Controls.Add(this.pnlLogger, 0, 0);
            this.tblLayoutLogger.Name = "tblLayoutLogger";
            // 
            // pnlLogger
            // 
            this.pnlLogger.Controls.Add(this.grpBxNoteLogger1);
            this.pnlLogger.Controls.Add(this.grpbxNoselParameters);
            this.pnlLogger.Controls.Add(this.GrpBxInstParam);
            this.pnlLogger.Controls.Add(this.GrpBxIndvHarmonicLogger1);
            this.pnlLogger.Controls.Add(this.GrpBxInsParamGlobalLogger1);
            this.pnlLogger.Controls.Add(this.pnlSurveyExtender);
            this.pnlLogger.Controls.Add(this.GrpBxSSP);
            this.pnlLogger.Controls.Add(this.pnlSIP);
            resources.ApplyResources(this.pnlLogger, "pnlLogger");
            this.pnlLogger.Name = "pnlLogger";
            // 
            // grpBxNoteLogger1
            // 
            this.grpBxNoteLogger1.Controls.Add(this.lblInfo);
            resources.ApplyResources(this.grpBxNoteLogger1, "grpBxNoteLogger1");
            this.grpBxNoteLogger1.Name = "grpBxNoteLogger1";
            this.grpBxNoteLogger1.TabStop = false;
            // 
            // lblInfo
            // 
            resources.ApplyResources(this.lblInfo, "lblInfo");
            this.lblInfo.BackColor = System.Drawing.Color.Transparent;
            this.lblInfo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblInfo.Name = "lblInfo";
            // 
            // grpbxNoselParameters
            // 
            this.grpbxNoselParameters.Controls.Add(this.lblNoSelParameters);
            this.grpbxNoselParameters.Controls.Add(this.lblNoSelectedParameters);
            resources.ApplyResources(this.grpbxNoselParameters, "grpbxNoselParameters");
            this.grpbxNoselParameters.Name = "grpbxNoselParameters";
            this.grpbxNoselParameters.TabStop = false;
            // 
            // lblNoSelParameters
            // 
            resources.ApplyResources(this.lblNoSelParameters, "lblNoSelParameters");
            this.lblNoSelParameters.Name = "lblNoSelParameters";
            // 
            // lblNoSelectedParameters
            // 
            resources.ApplyResources(this.lblNoSelectedParameters, "lblNoSelectedParameters");
            this.lblNoSelectedParameters.Name = "lblNoSelectedParameters";
            // 
            // GrpBxInstParam
            // 
            this.GrpBxInstParam.Controls.Add(this.lvInstParamName);
            resources.ApplyResources(this.GrpBxInstParam, "GrpBxInstParam");
            this.GrpBxInstParam.Name = "GrpBxInstParam";
            this.GrpBxInstParam.TabStop = false;
            // 
            // lvInstParamName
            // 
            this.lvInstParamName.CheckBoxes = true;
            this.lvInstParamName.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colSelect,
            this.colParamName});
            resources.ApplyResources(this.lvInstParamName, "lvInstParamName");
            this.lvInstParamName.FullRowSelect = true;
            this.lvInstParamName.GridLines = true;
            this.lvInstParamName.Name = "lvInstParamName";
            this.lvInstParamName.UseCompatibleStateImageBehavior = false;
            this.lvInstParamName.View = System.Windows.Forms.View.Details;
            this.lvInstParamName.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvView_ColumnClick);
            this.lvInstParamName.ColumnWidthChanging += new System.Windows.Forms.ColumnWidthChangingEventHandler(this.lvView_ColumnWidthChanging);
            this.lvInstParamName.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lvInstParamName_ItemCheck);
            this.lvInstParamName.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lvView_ItemChecked);
            // 
            // colSelect
            // 
            resources.ApplyResources(this.colSelect, "colSelect");
            // 
            // colParamName
            // 
            resources.ApplyResources(this.colParamName, "colParamName");
            // 
            // GrpBxIndvHarmonicLogger1
            // 
            this.GrpBxIndvHarmonicLogger1.Controls.Add(this.tblLayoutIndvHarmonicsLogger1);
            resources.ApplyResources(this.GrpBxIndvHarmonicLogger1, "GrpBxIndvHarmonicLogger1");
            this.GrpBxIndvHarmonicLogger1.Name = "GrpBxIndvHarmonicLogger1";
            this.GrpBxIndvHarmonicLogger1.TabStop = false;
            // 
            // tblLayoutIndvHarmonicsLogger1
            // 
            resources.ApplyResources(this.tblLayoutIndvHarmonicsLogger1, "tblLayoutIndvHarmonicsLogger1");
            this.tblLayoutIndvHarmonicsLogger1.Controls.Add(this.CmbxHrmcNoIndvHarmncLogger1, 1, 1);
            this.tblLayoutIndvHarmonicsLogger1.Controls.Add(this.lblHrmcNoIndvHarmncLogger1, 1, 0);
            this.tblLayoutIndvHarmonicsLogger1.Controls.Add(this.lvIndvHarmonicLogger1, 0, 2);
            this.tblLayoutIndvHarmonicsLogger1.Controls.Add(this.lblParamNameIndvHarmncLogger1, 0, 0);
            this.tblLayoutIndvHarmonicsLogger1.Controls.Add(this.lblPhTypeIndvHarmncLogger1, 2, 0);
            this.tblLayoutIndvHarmonicsLogger1.Controls.Add(this.lblInstTypeIndvHarmncLogger1, 4, 0);
            this.tblLayoutIndvHarmonicsLogger1.Controls.Add(this.CmbxParmNameIndvHarmncLogger1, 0, 1);
            this.tblLayoutIndvHarmonicsLogger1.Controls.Add(this.CmbxPhTypeIndvHarmncLogger1, 2, 1);
            this.tblLayoutIndvHarmonicsLogger1.Controls.Add(this.CmbxInsTypeIndvHarmncLogger1, 4, 1);
            this.tblLayoutIndvHarmonicsLogger1.Controls.Add(this.btnAddIndvHarmncLogger1, 6, 1);
            this.tblLayoutIndvHarmonicsLogger1.Controls.Add(this.btnDeleteIndvHarmncLogger1, 8, 1);
            this.tblLayoutIndvHarmonicsLogger1.Controls.Add(this.btnUpdateIndvHarmncLogger1, 10, 1);
            this.tblLayoutIndvHarmonicsLogger1.Name = "tblLayoutIndvHarmonicsLogger1";
            // 
            // CmbxHrmcNoIndvHarmncLogger1
            // 
            resources.ApplyResources(this.CmbxHrmcNoIndvHarmncLogger1, "CmbxHrmcNoIndvHarmncLogger1");
            this.CmbxHrmcNoIndvHarmncLogger1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbxHrmcNoIndvHarmncLogger1.FormattingEnabled = true;
            this.CmbxHrmcNoIndvHarmncLogger1.Name = "CmbxHrmcNoIndvHarmncLogger1";
            // 
            // lblHrmcNoIndvHarmncLogger1
            // 
            resources.ApplyResources(this.lblHrmcNoIndvHarmncLogger1, "lblHrmcNoIndvHarmncLogger1");
            this.lblHrmcNoIndvHarmncLogger1.Name = "lblHrmcNoIndvHarmncLogger1";
            // 
            // lvIndvHarmonicLogger1
            // 
            this.lvIndvHarmonicLogger1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.clmHdrParamName,
            this.clmHdrHarmonicNo,
            this.clmHdrPhaseType,
            this.clmHdrInstantType});
            this.tblLayoutIndvHarmonicsLogger1.SetColumnSpan(this.lvIndvHarmonicLogger1, 11);
            resources.ApplyResources(this.lvIndvHarmonicLogger1, "lvIndvHarmonicLogger1");
            this.lvIndvHarmonicLogger1.FullRowSelect = true;
            this.lvIndvHarmonicLogger1.GridLines = true;
            this.lvIndvHarmonicLogger1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvIndvHarmonicLogger1.Name = "lvIndvHarmonicLogger1";
            this.lvIndvHarmonicLogger1.UseCompatibleStateImageBehavior = false;
            this.lvIndvHarmonicLogger1.View = System.Windows.Forms.View.Details;
            this.lvIndvHarmonicLogger1.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lvIndvHarmonicLogger1_ItemSelectionChanged);
            // 
            // clmHdrParamName
            // 
            resources.ApplyResources(this.clmHdrParamName, "clmHdrParamName");
            // 
            // clmHdrHarmonicNo
            // 
            resources.ApplyResources(this.clmHdrHarmonicNo, "clmHdrHarmonicNo");
            // 
            // clmHdrPhaseType
            // 
            resources.ApplyResources(this.clmHdrPhaseType, "clmHdrPhaseType");
            // 
            // clmHdrInstantType
            // 
            resources.ApplyResources(this.clmHdrInstantType, "clmHdrInstantType");
            // 
            // lblParamNameIndvHarmncLogger1
            // 
            resources.ApplyResources(this.lblParamNameIndvHarmncLogger1, "lblParamNameIndvHarmncLogger1");
            this.lblParamNameIndvHarmncLogger1.Name = "lblParamNameIndvHarmncLogger1";
            // 
            // lblPhTypeIndvHarmncLogger1
            // 
            resources.ApplyResources(this.lblPhTypeIndvHarmncLogger1, "lblPhTypeIndvHarmncLogger1");
            this.lblPhTypeIndvHarmncLogger1.Name = "lblPhTypeIndvHarmncLogger1";
            // 
            // lblInstTypeIndvHarmncLogger1
            // 
            resources.ApplyResources(this.lblInstTypeIndvHarmncLogger1, "lblInstTypeIndvHarmncLogger1");
            this.tblLayoutIndvHarmonicsLogger1.SetColumnSpan(this.lblInstTypeIndvHarmncLogger1, 7);
            this.lblInstTypeIndvHarmncLogger1.Name = "lblInstTypeIndvHarmncLogger1";
            // 
            // CmbxParmNameIndvHarmncLogger1
            // 
            resources.ApplyResources(this.CmbxParmNameIndvHarmncLogger1, "CmbxParmNameIndvHarmncLogger1");
            this.CmbxParmNameIndvHarmncLogger1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbxParmNameIndvHarmncLogger1.FormattingEnabled = true;
            this.CmbxParmNameIndvHarmncLogger1.Name = "CmbxParmNameIndvHarmncLogger1";
            this.CmbxParmNameIndvHarmncLogger1.SelectedIndexChanged += new System.EventHandler(this.CmbxParmNameIndvHarmncLogger1_SelectedIndexChanged);
            // 
            // CmbxPhTypeIndvHarmncLogger1
            // 
            resources.ApplyResources(this.CmbxPhTypeIndvHarmncLogger1, "CmbxPhTypeIndvHarmncLogger1");
            this.CmbxPhTypeIndvHarmncLogger1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbxPhTypeIndvHarmncLogger1.FormattingEnabled = true;
            this.CmbxPhTypeIndvHarmncLogger1.Name = "CmbxPhTypeIndvHarmncLogger1";
            // 
            // CmbxInsTypeIndvHarmncLogger1
            // 
            resources.ApplyResources(this.CmbxInsTypeIndvHarmncLogger1, "CmbxInsTypeIndvHarmncLogger1");
            this.CmbxInsTypeIndvHarmncLogger1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbxInsTypeIndvHarmncLogger1.FormattingEnabled = true;
            this.CmbxInsTypeIndvHarmncLogger1.Name = "CmbxInsTypeIndvHarmncLogger1";
            // 
            // btnAddIndvHarmncLogger1
            // 
            resources.ApplyResources(this.btnAddIndvHarmncLogger1, "btnAddIndvHarmncLogger1");
            this.btnAddIndvHarmncLogger1.Name = "btnAddIndvHarmncLogger1";
            this.btnAddIndvHarmncLogger1.UseVisualStyleBackColor = true;
            this.btnAddIndvHarmncLogger1.Click += new System.EventHandler(this.btnAddIndvHarmncLogger1_Click);
            // 
            // btnDeleteIndvHarmncLogger1
            // 
            resources.ApplyResources(this.btnDeleteIndvHarmncLogger1, "btnDeleteIndvHarmncLogger1");
            this.btnDeleteIndvHarmncLogger1.Name = "btnDeleteIndvHarmncLogger1";
            this.btnDeleteIndvHarmncLogger1.UseVisualStyleBackColor = true;
            this.btnDeleteIndvHarmncLogger1.Click += new System.EventHandler(this.btnDeleteIndvHarmncLogger1_Click);
            // 
            // btnUpdateIndvHarmncLogger1
            // 
            resources.ApplyResources(this.btnUpdateIndvHarmncLogger1, "btnUpdateIndvHarmncLogger1");
            this.btnUpdateIndvHarmncLogger1.Name = "btnUpdateIndvHarmncLogger1";
            this.btnUpdateIndvHarmncLogger1.UseVisualStyleBackColor = true;
            this.btnUpdateIndvHarmncLogger1.Click += new System.EventHandler(this.btnUpdateIndvHarmncLogger1_Click);
            // 
            // GrpBxInsParamGlobalLogger1
            // 
            this.GrpBxInsParamGlobalLogger1.Controls.Add(this.tblLayoutInstParamLogger1);
            resources.ApplyResources(this.GrpBxInsParamGlobalLogger1, "GrpBxInsParamGlobalLogger1");
            this.GrpBxInsParamGlobalLogger1.Name = "GrpBxInsParamGlobalLogger1";
            this.GrpBxInsParamGlobalLogger1.TabStop = false;
            // 
            // tblLayoutInstParamLogger1
            // 
            resources.ApplyResources(this.tblLayoutInstParamLogger1, "tblLayoutInstParamLogger1");
            this.tblLayoutInstParamLogger1.Controls.Add(this.lvInstParamGlobalLogger1, 0, 2);
            this.tblLayoutInstParamLogger1.Controls.Add(this.lblParameterNameLogger1, 0, 0);
            this.tblLayoutInstParamLogger1.Controls.Add(this.lblPhaseTypeLogger1, 2, 0);
            this.tblLayoutInstParamLogger1.Controls.Add(this.lblInstantTypeLogger1, 4, 0);
            this.tblLayoutInstParamLogger1.Controls.Add(this.CmbxInstParameterLogger1, 0, 1);
            this.tblLayoutInstParamLogger1.Controls.Add(this.CmbxPhaseLogger1, 2, 1);
            this.tblLayoutInstParamLogger1.Controls.Add(this.CmbxInstantTypeLogger1, 4, 1);
            this.tblLayoutInstParamLogger1.Controls.Add(this.btnAddLogger1, 6, 1);
            this.tblLayoutInstParamLogger1.Controls.Add(this.btnDeleteLogger1, 8, 1);
            this.tblLayoutInstParamLogger1.Controls.Add(this.btnUpdateLogger1, 10, 1);
            this.tblLayoutInstParamLogger1.Name = "tblLayoutInstParamLogger1";
            // 
            // lvInstParamGlobalLogger1
            // 
            this.lvInstParamGlobalLogger1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.tblLayoutInstParamLogger1.SetColumnSpan(this.lvInstParamGlobalLogger1, 11);
            resources.ApplyResources(this.lvInstParamGlobalLogger1, "lvInstParamGlobalLogger1");
            this.lvInstParamGlobalLogger1.FullRowSelect = true;
            this.lvInstParamGlobalLogger1.GridLines = true;
            this.lvInstParamGlobalLogger1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvInstParamGlobalLogger1.Name = "lvInstParamGlobalLogger1";
            this.lvInstParamGlobalLogger1.UseCompatibleStateImageBehavior = false;
            this.lvInstParamGlobalLogger1.View = System.Windows.Forms.View.Details;
            this.lvInstParamGlobalLogger1.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lvInstParamGlobalLogger1_ItemSelectionChanged);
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
            // lblParameterNameLogger1
            // 
            resources.ApplyResources(this.lblParameterNameLogger1, "lblParameterNameLogger1");
            this.lblParameterNameLogger1.Name = "lblParameterNameLogger1";
            // 
            // lblPhaseTypeLogger1
            // 
            resources.ApplyResources(this.lblPhaseTypeLogger1, "lblPhaseTypeLogger1");
            this.lblPhaseTypeLogger1.Name = "lblPhaseTypeLogger1";
            // 
            // lblInstantTypeLogger1
            // 
            resources.ApplyResources(this.lblInstantTypeLogger1, "lblInstantTypeLogger1");
            this.tblLayoutInstParamLogger1.SetColumnSpan(this.lblInstantTypeLogger1, 7);
            this.lblInstantTypeLogger1.Name = "lblInstantTypeLogger1";
            // 
            // CmbxInstParameterLogger1
            // 
            resources.ApplyResources(this.CmbxInstParameterLogger1, "CmbxInstParameterLogger1");
            this.CmbxInstParameterLogger1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbxInstParameterLogger1.FormattingEnabled = true;
            this.CmbxInstParameterLogger1.Name = "CmbxInstParameterLogger1";
            this.CmbxInstParameterLogger1.SelectedIndexChanged += new System.EventHandler(this.CmbxInstParameterLogger1_SelectedIndexChanged);
            // 
            // CmbxPhaseLogger1
            // 
            resources.ApplyResources(this.CmbxPhaseLogger1, "CmbxPhaseLogger1");
            this.CmbxPhaseLogger1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbxPhaseLogger1.FormattingEnabled = true;
            this.CmbxPhaseLogger1.Name = "CmbxPhaseLogger1";
            // 
            // CmbxInstantTypeLogger1
            // 
            resources.ApplyResources(this.CmbxInstantTypeLogger1, "CmbxInstantTypeLogger1");
            this.CmbxInstantTypeLogger1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbxInstantTypeLogger1.FormattingEnabled = true;
            this.CmbxInstantTypeLogger1.Name = "CmbxInstantTypeLogger1";
            // 
            // btnAddLogger1
            // 
            resources.ApplyResources(this.btnAddLogger1, "btnAddLogger1");
            this.btnAddLogger1.Name = "btnAddLogger1";
            this.btnAddLogger1.UseVisualStyleBackColor = true;
            this.btnAddLogger1.Click += new System.EventHandler(this.btnAddLogger1_Click);
            // 
            // btnDeleteLogger1
            // 
            resources.ApplyResources(this.btnDeleteLogger1, "btnDeleteLogger1");
            this.btnDeleteLogger1.Name = "btnDeleteLogger1";
            this.btnDeleteLogger1.UseVisualStyleBackColor = true;
            this.btnDeleteLogger1.Click += new System.EventHandler(this.btnDeleteLogger1_Click);
            // 
            // btnUpdateLogger1
            // 
            resources.ApplyResources(this.btnUpdateLogger1, "btnUpdateLogger1");
            this.btnUpdateLogger1.Name = "btnUpdateLogger1";
            this.btnUpdateLogger1.UseVisualStyleBackColor = true;
            this.btnUpdateLogger1.Click += new System.EventHandler(this.btnUpdateLogger1_Click);
            // 
            // pnlSurveyExtender
            // 
            this.pnlSurveyExtender.Controls.Add(this.tblLayoutSurveyExtender);
            resources.ApplyResources(this.pnlSurveyExtender, "pnlSurveyExtender");
            this.pnlSurveyExtender.Name = "pnlSurveyExtender";
            // 
            // tblLayoutSurveyExtender
            // 
            resources.ApplyResources(this.tblLayoutSurveyExtender, "tblLayoutSurveyExtender");
            this.tblLayoutSurveyExtender.Controls.Add(this.grpBxSurveyChnls, 0, 0);
            this.tblLayoutSurveyExtender.Controls.Add(this.grpBxExternalRegister, 2, 0);
            this.tblLayoutSurveyExtender.Name = "tblLayoutSurveyExtender";
            // 
            // grpBxSurveyChnls
            // 
            this.grpBxSurveyChnls.Controls.Add(this.lvSurveyChn);
            resources.ApplyResources(this.grpBxSurveyChnls, "grpBxSurveyChnls");
            this.grpBxSurveyChnls.Name = "grpBxSurveyChnls";
            this.grpBxSurveyChnls.TabStop = false;
            // 
            // lvSurveyChn
            // 
            this.lvSurveyChn.CheckBoxes = true;
            this.lvSurveyChn.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ColSno,
            this.ColSurveyName});
            resources.ApplyResources(this.lvSurveyChn, "lvSurveyChn");
            this.lvSurveyChn.FullRowSelect = true;
            this.lvSurveyChn.GridLines = true;
            this.lvSurveyChn.Name = "lvSurveyChn";
            this.lvSurveyChn.UseCompatibleStateImageBehavior = false;
            this.lvSurveyChn.View = System.Windows.Forms.View.Details;
            this.lvSurveyChn.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvView_ColumnClick);
            this.lvSurveyChn.ColumnWidthChanging += new System.Windows.Forms.ColumnWidthChangingEventHandler(this.lvView_ColumnWidthChanging);
            this.lvSurveyChn.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lvSurveyChn_ItemCheck);
            this.lvSurveyChn.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lvView_ItemChecked);
            // 
            // ColSno
            // 
            resources.ApplyResources(this.ColSno, "ColSno");
            // 
            // ColSurveyName
            // 
            resources.ApplyResources(this.ColSurveyName, "ColSurveyName");
            // 
            // grpBxExternalRegister
            // 
            this.grpBxExternalRegister.Controls.Add(this.lvExternalRegister);
            resources.ApplyResources(this.grpBxExternalRegister, "grpBxExternalRegister");
            this.grpBxExternalRegister.Name = "grpBxExternalRegister";
            this.grpBxExternalRegister.TabStop = false;
            // 
            // lvExternalRegister
            // 
            this.lvExternalRegister.CheckBoxes = true;
            this.lvExternalRegister.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader4,
            this.columnHeader5});
            resources.ApplyResources(this.lvExternalRegister, "lvExternalRegister");
            this.lvExternalRegister.FullRowSelect = true;
            this.lvExternalRegister.GridLines = true;
            this.lvExternalRegister.Name = "lvExternalRegister";
            this.lvExternalRegister.UseCompatibleStateImageBehavior = false;
            this.lvExternalRegister.View = System.Windows.Forms.View.Details;
            this.lvExternalRegister.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvView_ColumnClick);
            this.lvExternalRegister.ColumnWidthChanging += new System.Windows.Forms.ColumnWidthChangingEventHandler(this.lvView_ColumnWidthChanging);
            this.lvExternalRegister.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lvExternalRegister_ItemCheck);
            this.lvExternalRegister.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lvView_ItemChecked);
            // 
            // columnHeader4
            // 
            resources.ApplyResources(this.columnHeader4, "columnHeader4");
            // 
            // columnHeader5
            // 
            resources.ApplyResources(this.columnHeader5, "columnHeader5");
            // 
            // GrpBxSSP
            // 
            this.GrpBxSSP.Controls.Add(this.lblSSPInfo);
            this.GrpBxSSP.Controls.Add(this.CmbxSSP);
            this.GrpBxSSP.Controls.Add(this.lblSSP);
            resources.ApplyResources(this.GrpBxSSP, "GrpBxSSP");
            this.GrpBxSSP.Name = "GrpBxSSP";
            this.GrpBxSSP.TabStop = false;
            // 
            // lblSSPInfo
            // 
            resources.ApplyResources(this.lblSSPInfo, "lblSSPInfo");
            this.lblSSPInfo.ForeColor = System.Drawing.Color.Blue;
            this.lblSSPInfo.Name = "lblSSPInfo";
            // 
            // CmbxSSP
            // 
            this.CmbxSSP.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbxSSP.FormattingEnabled = true;
            resources.ApplyResources(this.CmbxSSP, "CmbxSSP");
            this.CmbxSSP.Name = "CmbxSSP";
            this.CmbxSSP.SelectionChangeCommitted += new System.EventHandler(this.CmbxSSP_SelectionChangeCommitted);
            // 
            // lblSSP
            // 
            resources.ApplyResources(this.lblSSP, "lblSSP");
            this.lblSSP.Name = "lblSSP";
            // 
            // pnlSIP
            // 
            this.pnlSIP.Controls.Add(this.panel1);
            this.pnlSIP.Controls.Add(this.grpBxSIP);
            resources.ApplyResources(this.pnlSIP, "pnlSIP");
            this.pnlSIP.Name = "pnlSIP";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.chkbxCumltvEnergyLogger1);
            this.panel1.Controls.Add(this.pnlStatusFlag);
            this.panel1.Controls.Add(this.chkBxDisableLogger1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // chkbxCumltvEnergyLogger1
            // 
            resources.ApplyResources(this.chkbxCumltvEnergyLogger1, "chkbxCumltvEnergyLogger1");
            this.chkbxCumltvEnergyLogger1.Name = "chkbxCumltvEnergyLogger1";
            this.chkbxCumltvEnergyLogger1.UseVisualStyleBackColor = true;
            this.chkbxCumltvEnergyLogger1.CheckedChanged += new System.EventHandler(this.chkbxCumltvEnergyLogger1_CheckedChanged);
            // 
            // pnlStatusFlag
            // 
            this.pnlStatusFlag.Controls.Add(this.chkBxSelectStatusFlag);
            resources.ApplyResources(this.pnlStatusFlag, "pnlStatusFlag");
            this.pnlStatusFlag.Name = "pnlStatusFlag";
            // 
            // chkBxSelectStatusFlag
            // 
            resources.ApplyResources(this.chkBxSelectStatusFlag, "chkBxSelectStatusFlag");
            this.chkBxSelectStatusFlag.Name = "chkBxSelectStatusFlag";
            this.chkBxSelectStatusFlag.UseVisualStyleBackColor = true;
            this.chkBxSelectStatusFlag.CheckedChanged += new System.EventHandler(this.chkBxSelectStatusFlag_CheckedChanged);
            // 
            // chkBxDisableLogger1
            // 
            resources.ApplyResources(this.chkBxDisableLogger1, "chkBxDisableLogger1");
            this.chkBxDisableLogger1.Name = "chkBxDisableLogger1";
            this.chkBxDisableLogger1.UseVisualStyleBackColor = true;
            this.chkBxDisableLogger1.CheckedChanged += new System.EventHandler(this.chkBxDisableLogger1_CheckedChanged);
            // 
            // grpBxSIP
            // 
            this.grpBxSIP.Controls.Add(this.GrpbxLSDays);
            this.grpBxSIP.Controls.Add(this.cmbSIPSupported);
            this.grpBxSIP.Controls.Add(this.lblSIP);
            resources.ApplyResources(this.grpBxSIP, "grpBxSIP");
            this.grpBxSIP.Name = "grpBxSIP";
            this.grpBxSIP.TabStop = false;
            // 
            // GrpbxLSDays
            // 
            this.GrpbxLSDays.Controls.Add(this.LbLSDays);
            this.GrpbxLSDays.Controls.Add(this.lblLSDays);
            resources.ApplyResources(this.GrpbxLSDays, "GrpbxLSDays");
            this.GrpbxLSDays.Name = "GrpbxLSDays";
            this.GrpbxLSDays.TabStop = false;
            // 
            // LbLSDays
            // 
            resources.ApplyResources(this.LbLSDays, "LbLSDays");
            this.LbLSDays.Name = "LbLSDays";
            // 
            // lblLSDays
            // 
            resources.ApplyResources(this.lblLSDays, "lblLSDays");
            this.lblLSDays.Name = "lblLSDays";
            // 
            // cmbSIPSupported
            // 
            this.cmbSIPSupported.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSIPSupported.FormattingEnabled = true;
            resources.ApplyResources(this.cmbSIPSupported, "cmbSIPSupported");
            this.cmbSIPSupported.Name = "cmbSIPSupported";
            this.cmbSIPSupported.SelectedIndexChanged += new System.EventHandler(this.cmbSIPSupported_SelectedIndexChanged);
            this.cmbSIPSupported.SelectionChangeCommitted += new System.EventHandler(this.cmbSIPSupported_SelectionChangeCommitted);
            // 
            // lblSIP
            // 
            resources.ApplyResources(this.lblSIP, "lblSIP");
            this.lblSIP.Name = "lblSIP";
            // 
            // tbPgLogger2
            // 
            this.tbPgLogger2.Controls.Add(this.tblLayoutLogger2);
            resources.ApplyResources(this.tbPgLogger2, "tbPgLogger2");
            this.tbPgLogger2.Name = "tbPgLogger2";
            this.tbPgLogger2.UseVisualStyleBackColor = true;
            // 
            // tblLayoutLogger2
            // 
            resources.ApplyResources(this.tblLayoutLogger2, "tblLayoutLogger2");
            this.tblLayoutLogger2.Controls.Add(this.pnlLogger2, 0, 0);
            this.tblLayoutLogger2.Name = "tblLayoutLogger2";
            // 
            // pnlLogger2
            // 
            this.pnlLogger2.Controls.Add(this.grpBxNoteLogger2);
            this.pnlLogger2.Controls.Add(this.grpbxNoselParametersLogger2);
            this.pnlLogger2.Controls.Add(this.GrpBxIndvHarmonicLogger2);
            this.pnlLogger2.Controls.Add(this.GrpBxInsParamGlobalLogger2);
            this.pnlLogger2.Controls.Add(this.pnlSurveyExtenderLogger2);
            this.pnlLogger2.Controls.Add(this.grpBxSSPLogger2);
            this.pnlLogger2.Controls.Add(this.pnlSIPLogger2);
            resources.ApplyResources(this.pnlLogger2, "pnlLogger2");
            this.pnlLogger2.Name = "pnlLogger2";
            // 
            // grpBxNoteLogger2
            // 
            this.grpBxNoteLogger2.Controls.Add(this.lblInfoLogger2);
            resources.ApplyResources(this.grpBxNoteLogger2, "grpBxNoteLogger2");
            this.grpBxNoteLogger2.Name = "grpBxNoteLogger2";
            this.grpBxNoteLogger2.TabStop = false;
            // 
            // lblInfoLogger2
            // 
            resources.ApplyResources(this.lblInfoLogger2, "lblInfoLogger2");
            this.lblInfoLogger2.BackColor = System.Drawing.Color.Transparent;
            this.lblInfoLogger2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblInfoLogger2.Name = "lblInfoLogger2";
            // 
            // grpbxNoselParametersLogger2
            // 
            this.grpbxNoselParametersLogger2.Controls.Add(this.lblNoSelParametersLogger2);
            this.grpbxNoselParametersLogger2.Controls.Add(this.lblNoSelectedParametersLogger2);
            resources.ApplyResources(this.grpbxNoselParametersLogger2, "grpbxNoselParametersLogger2");
            this.grpbxNoselParametersLogger2.Name = "grpbxNoselParametersLogger2";
            this.grpbxNoselParametersLogger2.TabStop = false;
            // 
            // lblNoSelParametersLogger2
            // 
            resources.ApplyResources(this.lblNoSelParametersLogger2, "lblNoSelParametersLogger2");
            this.lblNoSelParametersLogger2.Name = "lblNoSelParametersLogger2";
            // 
            // lblNoSelectedParametersLogger2
            // 
            resources.ApplyResources(this.lblNoSelectedParametersLogger2, "lblNoSelectedParametersLogger2");
            this.lblNoSelectedParametersLogger2.Name = "lblNoSelectedParametersLogger2";
            // 
            // GrpBxIndvHarmonicLogger2
            // 
            this.GrpBxIndvHarmonicLogger2.Controls.Add(this.tblLayoutIndvHarmncLogger2);
            resources.ApplyResources(this.GrpBxIndvHarmonicLogger2, "GrpBxIndvHarmonicLogger2");
            this.GrpBxIndvHarmonicLogger2.Name = "GrpBxIndvHarmonicLogger2";
            this.GrpBxIndvHarmonicLogger2.TabStop = false;
            // 
            // tblLayoutIndvHarmncLogger2
            // 
            resources.ApplyResources(this.tblLayoutIndvHarmncLogger2, "tblLayoutIndvHarmncLogger2");
            this.tblLayoutIndvHarmncLogger2.Controls.Add(this.CmbxHrmcNoIndvHarmncLogger2, 1, 1);
            this.tblLayoutIndvHarmncLogger2.Controls.Add(this.lblHarmnNoIndvHarmncLogger2, 1, 0);
            this.tblLayoutIndvHarmncLogger2.Controls.Add(this.lvIndvHarmonicLogger2, 0, 2);
            this.tblLayoutIndvHarmncLogger2.Controls.Add(this.lblParamNameIndvHarmncLogger2, 0, 0);
            this.tblLayoutIndvHarmncLogger2.Controls.Add(this.lblPhTypeIndvHarmncLogger2, 2, 0);
            this.tblLayoutIndvHarmncLogger2.Controls.Add(this.lblInstTypeIndvHarmncLogger2, 4, 0);
            this.tblLayoutIndvHarmncLogger2.Controls.Add(this.CmbxInstParamIndvHarmncLogger2, 0, 1);
            this.tblLayoutIndvHarmncLogger2.Controls.Add(this.CmbxPhTypIndvHarmncLogger2, 2, 1);
            this.tblLayoutIndvHarmncLogger2.Controls.Add(this.CmbxInsTypeIndvHarmncLogger2, 4, 1);
            this.tblLayoutIndvHarmncLogger2.Controls.Add(this.btnAddIndvHarmncLogger2, 6, 1);
            this.tblLayoutIndvHarmncLogger2.Controls.Add(this.btnDeleteIndvHarmncLogger2, 8, 1);
            this.tblLayoutIndvHarmncLogger2.Controls.Add(this.btnUpdateIndvHarmncLogger2, 10, 1);
            this.tblLayoutIndvHarmncLogger2.Name = "tblLayoutIndvHarmncLogger2";
            // 
            // CmbxHrmcNoIndvHarmncLogger2
            // 
            resources.ApplyResources(this.CmbxHrmcNoIndvHarmncLogger2, "CmbxHrmcNoIndvHarmncLogger2");
            this.CmbxHrmcNoIndvHarmncLogger2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbxHrmcNoIndvHarmncLogger2.FormattingEnabled = true;
            this.CmbxHrmcNoIndvHarmncLogger2.Name = "CmbxHrmcNoIndvHarmncLogger2";
            // 
            // lblHarmnNoIndvHarmncLogger2
            // 
            resources.ApplyResources(this.lblHarmnNoIndvHarmncLogger2, "lblHarmnNoIndvHarmncLogger2");
            this.lblHarmnNoIndvHarmncLogger2.Name = "lblHarmnNoIndvHarmncLogger2";
            // 
            // lvIndvHarmonicLogger2
            // 
            this.lvIndvHarmonicLogger2.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.clmHdrParamNameLogger2,
            this.clmHdrHarmonicLogger2,
            this.clmHdrPhaseLogger2,
            this.clmHdrInstantTypeLogger2});
            this.tblLayoutIndvHarmncLogger2.SetColumnSpan(this.lvIndvHarmonicLogger2, 11);
            resources.ApplyResources(this.lvIndvHarmonicLogger2, "lvIndvHarmonicLogger2");
            this.lvIndvHarmonicLogger2.FullRowSelect = true;
            this.lvIndvHarmonicLogger2.GridLines = true;
            this.lvIndvHarmonicLogger2.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvIndvHarmonicLogger2.Name = "lvIndvHarmonicLogger2";
            this.lvIndvHarmonicLogger2.UseCompatibleStateImageBehavior = false;
            this.lvIndvHarmonicLogger2.View = System.Windows.Forms.View.Details;
            this.lvIndvHarmonicLogger2.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lvIndvHarmonicLogger2_ItemSelectionChanged);
            // 
            // clmHdrParamNameLogger2
            // 
            resources.ApplyResources(this.clmHdrParamNameLogger2, "clmHdrParamNameLogger2");
            // 
            // clmHdrHarmonicLogger2
            // 
            resources.ApplyResources(this.clmHdrHarmonicLogger2, "clmHdrHarmonicLogger2");
            // 
            // clmHdrPhaseLogger2
            // 
            resources.ApplyResources(this.clmHdrPhaseLogger2, "clmHdrPhaseLogger2");
            // 
            // clmHdrInstantTypeLogger2
            // 
            resources.ApplyResources(this.clmHdrInstantTypeLogger2, "clmHdrInstantTypeLogger2");
            // 
            // lblParamNameIndvHarmncLogger2
            // 
            resources.ApplyResources(this.lblParamNameIndvHarmncLogger2, "lblParamNameIndvHarmncLogger2");
            this.lblParamNameIndvHarmncLogger2.Name = "lblParamNameIndvHarmncLogger2";
            // 
            // lblPhTypeIndvHarmncLogger2
            // 
            resources.ApplyResources(this.lblPhTypeIndvHarmncLogger2, "lblPhTypeIndvHarmncLogger2");
            this.lblPhTypeIndvHarmncLogger2.Name = "lblPhTypeIndvHarmncLogger2";
            // 
            // lblInstTypeIndvHarmncLogger2
            // 
            resources.ApplyResources(this.lblInstTypeIndvHarmncLogger2, "lblInstTypeIndvHarmncLogger2");
            this.tblLayoutIndvHarmncLogger2.SetColumnSpan(this.lblInstTypeIndvHarmncLogger2, 7);
            this.lblInstTypeIndvHarmncLogger2.Name = "lblInstTypeIndvHarmncLogger2";
            // 
            // CmbxInstParamIndvHarmncLogger2
            // 
            resources.ApplyResources(this.CmbxInstParamIndvHarmncLogger2, "CmbxInstParamIndvHarmncLogger2");
            this.CmbxInstParamIndvHarmncLogger2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbxInstParamIndvHarmncLogger2.FormattingEnabled = true;
            this.CmbxInstParamIndvHarmncLogger2.Name = "CmbxInstParamIndvHarmncLogger2";
            this.CmbxInstParamIndvHarmncLogger2.SelectedIndexChanged += new System.EventHandler(this.CmbxInstParamIndvHarmncLogger2_SelectedIndexChanged);
            // 
            // CmbxPhTypIndvHarmncLogger2
            // 
            resources.ApplyResources(this.CmbxPhTypIndvHarmncLogger2, "CmbxPhTypIndvHarmncLogger2");
            this.CmbxPhTypIndvHarmncLogger2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbxPhTypIndvHarmncLogger2.FormattingEnabled = true;
            this.CmbxPhTypIndvHarmncLogger2.Name = "CmbxPhTypIndvHarmncLogger2";
            // 
            // CmbxInsTypeIndvHarmncLogger2
            // 
            resources.ApplyResources(this.CmbxInsTypeIndvHarmncLogger2, "CmbxInsTypeIndvHarmncLogger2");
            this.CmbxInsTypeIndvHarmncLogger2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbxInsTypeIndvHarmncLogger2.FormattingEnabled = true;
            this.CmbxInsTypeIndvHarmncLogger2.Name = "CmbxInsTypeIndvHarmncLogger2";
            // 
            // btnAddIndvHarmncLogger2
            // 
            resources.ApplyResources(this.btnAddIndvHarmncLogger2, "btnAddIndvHarmncLogger2");
            this.btnAddIndvHarmncLogger2.Name = "btnAddIndvHarmncLogger2";
            this.btnAddIndvHarmncLogger2.UseVisualStyleBackColor = true;
            this.btnAddIndvHarmncLogger2.Click += new System.EventHandler(this.btnAddIndvHarmncLogger2_Click);
            // 
            // btnDeleteIndvHarmncLogger2
            // 
            resources.ApplyResources(this.btnDeleteIndvHarmncLogger2, "btnDeleteIndvHarmncLogger2");
            this.btnDeleteIndvHarmncLogger2.Name = "btnDeleteIndvHarmncLogger2";
            this.btnDeleteIndvHarmncLogger2.UseVisualStyleBackColor = true;
            this.btnDeleteIndvHarmncLogger2.Click += new System.EventHandler(this.btnDeleteIndvHarmncLogger2_Click);
            // 
            // btnUpdateIndvHarmncLogger2
            // 
            resources.ApplyResources(this.btnUpdateIndvHarmncLogger2, "btnUpdateIndvHarmncLogger2");
            this.btnUpdateIndvHarmncLogger2.Name = "btnUpdateIndvHarmncLogger2";
            this.btnUpdateIndvHarmncLogger2.UseVisualStyleBackColor = true;
            this.btnUpdateIndvHarmncLogger2.Click += new System.EventHandler(this.btnUpdateIndvHarmncLogger2_Click);
            // 
            // GrpBxInsParamGlobalLogger2
            // 
            this.GrpBxInsParamGlobalLogger2.Controls.Add(this.tblLayoutInstParamLogger2);
            resources.ApplyResources(this.GrpBxInsParamGlobalLogger2, "GrpBxInsParamGlobalLogger2");
            this.GrpBxInsParamGlobalLogger2.Name = "GrpBxInsParamGlobalLogger2";
            this.GrpBxInsParamGlobalLogger2.TabStop = false;
            // 
            // tblLayoutInstParamLogger2
            // 
            resources.ApplyResources(this.tblLayoutInstParamLogger2, "tblLayoutInstParamLogger2");
            this.tblLayoutInstParamLogger2.Controls.Add(this.lvInstParamGlobalLogger2, 0, 2);
            this.tblLayoutInstParamLogger2.Controls.Add(this.lblParameterNameLogger2, 0, 0);
            this.tblLayoutInstParamLogger2.Controls.Add(this.lblPhaseTypeLogger2, 2, 0);
            this.tblLayoutInstParamLogger2.Controls.Add(this.lblInstantTypeLogger2, 4, 0);
            this.tblLayoutInstParamLogger2.Controls.Add(this.CmbxInstParameterLogger2, 0, 1);
            this.tblLayoutInstParamLogger2.Controls.Add(this.CmbxPhaseLogger2, 2, 1);
            this.tblLayoutInstParamLogger2.Controls.Add(this.CmbxInstantTypeLogger2, 4, 1);
            this.tblLayoutInstParamLogger2.Controls.Add(this.btnAddLogger2, 6, 1);
            this.tblLayoutInstParamLogger2.Controls.Add(this.btnDeleteLogger2, 8, 1);
            this.tblLayoutInstParamLogger2.Controls.Add(this.btnUpdateLogger2, 10, 1);
            this.tblLayoutInstParamLogger2.Name = "tblLayoutInstParamLogger2";
            // 
            // lvInstParamGlobalLogger2
            // 
            this.lvInstParamGlobalLogger2.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader6,
            this.columnHeader7,
            this.columnHeader8});
            this.tblLayoutInstParamLogger2.SetColumnSpan(this.lvInstParamGlobalLogger2, 11);
            resources.ApplyResources(this.lvInstParamGlobalLogger2, "lvInstParamGlobalLogger2");
            this.lvInstParamGlobalLogger2.FullRowSelect = true;
            this.lvInstParamGlobalLogger2.GridLines = true;
            this.lvInstParamGlobalLogger2.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvInstParamGlobalLogger2.Name = "lvInstParamGlobalLogger2";
            this.lvInstParamGlobalLogger2.UseCompatibleStateImageBehavior = false;
            this.lvInstParamGlobalLogger2.View = System.Windows.Forms.View.Details;
            this.lvInstParamGlobalLogger2.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lvInstParamGlobalLogger2_ItemSelectionChanged);
            // 
            // columnHeader6
            // 
            resources.ApplyResources(this.columnHeader6, "columnHeader6");
            // 
            // columnHeader7
            // 
            resources.ApplyResources(this.columnHeader7, "columnHeader7");
            // 
            // columnHeader8
            // 
            resources.ApplyResources(this.columnHeader8, "columnHeader8");
            // 
            // lblParameterNameLogger2
            // 
            resources.ApplyResources(this.lblParameterNameLogger2, "lblParameterNameLogger2");
            this.lblParameterNameLogger2.Name = "lblParameterNameLogger2";
            // 
            // lblPhaseTypeLogger2
            // 
            resources.ApplyResources(this.lblPhaseTypeLogger2, "lblPhaseTypeLogger2");
            this.lblPhaseTypeLogger2.Name = "lblPhaseTypeLogger2";
            // 
            // lblInstantTypeLogger2
            // 
            resources.ApplyResources(this.lblInstantTypeLogger2, "lblInstantTypeLogger2");
            this.tblLayoutInstParamLogger2.SetColumnSpan(this.lblInstantTypeLogger2, 7);
            this.lblInstantTypeLogger2.Name = "lblInstantTypeLogger2";
            // 
            // CmbxInstParameterLogger2
            // 
            resources.ApplyResources(this.CmbxInstParameterLogger2, "CmbxInstParameterLogger2");
            this.CmbxInstParameterLogger2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbxInstParameterLogger2.FormattingEnabled = true;
            this.CmbxInstParameterLogger2.Name = "CmbxInstParameterLogger2";
            this.CmbxInstParameterLogger2.SelectedIndexChanged += new System.EventHandler(this.CmbxInstParameterLogger2_SelectedIndexChanged);
            // 
            // CmbxPhaseLogger2
            // 
            resources.ApplyResources(this.CmbxPhaseLogger2, "CmbxPhaseLogger2");
            this.CmbxPhaseLogger2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbxPhaseLogger2.FormattingEnabled = true;
            this.CmbxPhaseLogger2.Name = "CmbxPhaseLogger2";
            // 
            // CmbxInstantTypeLogger2
            // 
            resources.ApplyResources(this.CmbxInstantTypeLogger2, "CmbxInstantTypeLogger2");
            this.CmbxInstantTypeLogger2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbxInstantTypeLogger2.FormattingEnabled = true;
            this.CmbxInstantTypeLogger2.Name = "CmbxInstantTypeLogger2";
            // 
            // btnAddLogger2
            // 
            resources.ApplyResources(this.btnAddLogger2, "btnAddLogger2");
            this.btnAddLogger2.Name = "btnAddLogger2";
            this.btnAddLogger2.UseVisualStyleBackColor = true;
            this.btnAddLogger2.Click += new System.EventHandler(this.btnAddLogger2_Click);
            // 
            // btnDeleteLogger2
            // 
            resources.ApplyResources(this.btnDeleteLogger2, "btnDeleteLogger2");
            this.btnDeleteLogger2.Name = "btnDeleteLogger2";
            this.btnDeleteLogger2.UseVisualStyleBackColor = true;
            this.btnDeleteLogger2.Click += new System.EventHandler(this.btnDeleteLogger2_Click);
            // 
            // btnUpdateLogger2
            // 
            resources.ApplyResources(this.btnUpdateLogger2, "btnUpdateLogger2");
            this.btnUpdateLogger2.Name = "btnUpdateLogger2";
            this.btnUpdateLogger2.UseVisualStyleBackColor = true;
            this.btnUpdateLogger2.Click += new System.EventHandler(this.btnUpdateLogger2_Click);
            // 
            // pnlSurveyExtenderLogger2
            // 
            this.pnlSurveyExtenderLogger2.Controls.Add(this.tblLayoutSurveyExtenderLogger2);
            resources.ApplyResources(this.pnlSurveyExtenderLogger2, "pnlSurveyExtenderLogger2");
            this.pnlSurveyExtenderLogger2.Name = "pnlSurveyExtenderLogger2";
            // 
            // tblLayoutSurveyExtenderLogger2
            // 
            resources.ApplyResources(this.tblLayoutSurveyExtenderLogger2, "tblLayoutSurveyExtenderLogger2");
            this.tblLayoutSurveyExtenderLogger2.Controls.Add(this.grpBxSurveyChnlsLogger2, 0, 0);
            this.tblLayoutSurveyExtenderLogger2.Controls.Add(this.grpBxExternalRegisterLogger2, 2, 0);
            this.tblLayoutSurveyExtenderLogger2.Name = "tblLayoutSurveyExtenderLogger2";
            // 
            // grpBxSurveyChnlsLogger2
            // 
            this.grpBxSurveyChnlsLogger2.Controls.Add(this.lvSurveyChnLogger2);
            resources.ApplyResources(this.grpBxSurveyChnlsLogger2, "grpBxSurveyChnlsLogger2");
            this.grpBxSurveyChnlsLogger2.Name = "grpBxSurveyChnlsLogger2";
            this.grpBxSurveyChnlsLogger2.TabStop = false;
            // 
            // lvSurveyChnLogger2
            // 
            this.lvSurveyChnLogger2.CheckBoxes = true;
            this.lvSurveyChnLogger2.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ColSnoLogger2,
            this.ColSurveyNameLogger2});
            resources.ApplyResources(this.lvSurveyChnLogger2, "lvSurveyChnLogger2");
            this.lvSurveyChnLogger2.FullRowSelect = true;
            this.lvSurveyChnLogger2.GridLines = true;
            this.lvSurveyChnLogger2.Name = "lvSurveyChnLogger2";
            this.lvSurveyChnLogger2.UseCompatibleStateImageBehavior = false;
            this.lvSurveyChnLogger2.View = System.Windows.Forms.View.Details;
            this.lvSurveyChnLogger2.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvView_ColumnClick);
            this.lvSurveyChnLogger2.ColumnWidthChanging += new System.Windows.Forms.ColumnWidthChangingEventHandler(this.lvView_ColumnWidthChanging);
            this.lvSurveyChnLogger2.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lvSurveyChnLogger2_ItemCheck);
            this.lvSurveyChnLogger2.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lvView_ItemChecked);
            // 
            // ColSnoLogger2
            // 
            resources.ApplyResources(this.ColSnoLogger2, "ColSnoLogger2");
            // 
            // ColSurveyNameLogger2
            // 
            resources.ApplyResources(this.ColSurveyNameLogger2, "ColSurveyNameLogger2");
            // 
            // grpBxExternalRegisterLogger2
            // 
            this.grpBxExternalRegisterLogger2.Controls.Add(this.lvExternalRegisterLogger2);
            resources.ApplyResources(this.grpBxExternalRegisterLogger2, "grpBxExternalRegisterLogger2");
            this.grpBxExternalRegisterLogger2.Name = "grpBxExternalRegisterLogger2";
            this.grpBxExternalRegisterLogger2.TabStop = false;
            // 
            // lvExternalRegisterLogger2
            // 
            this.lvExternalRegisterLogger2.CheckBoxes = true;
            this.lvExternalRegisterLogger2.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader14,
            this.columnHeader15});
            resources.ApplyResources(this.lvExternalRegisterLogger2, "lvExternalRegisterLogger2");
            this.lvExternalRegisterLogger2.FullRowSelect = true;
            this.lvExternalRegisterLogger2.GridLines = true;
            this.lvExternalRegisterLogger2.Name = "lvExternalRegisterLogger2";
            this.lvExternalRegisterLogger2.UseCompatibleStateImageBehavior = false;
            this.lvExternalRegisterLogger2.View = System.Windows.Forms.View.Details;
            this.lvExternalRegisterLogger2.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvView_ColumnClick);
            this.lvExternalRegisterLogger2.ColumnWidthChanging += new System.Windows.Forms.ColumnWidthChangingEventHandler(this.lvView_ColumnWidthChanging);
            this.lvExternalRegisterLogger2.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lvExternalRegisterLogger2_ItemCheck);
            this.lvExternalRegisterLogger2.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lvView_ItemChecked);
            // 
            // columnHeader14
            // 
            resources.ApplyResources(this.columnHeader14, "columnHeader14");
            // 
            // columnHeader15
            // 
            resources.ApplyResources(this.columnHeader15, "columnHeader15");
            // 
            // grpBxSSPLogger2
            // 
            this.grpBxSSPLogger2.Controls.Add(this.lblSSPInfoLogger2);
            this.grpBxSSPLogger2.Controls.Add(this.CmbxSSPLogger2);
            this.grpBxSSPLogger2.Controls.Add(this.lblSSPLogger2);
            resources.ApplyResources(this.grpBxSSPLogger2, "grpBxSSPLogger2");
            this.grpBxSSPLogger2.Name = "grpBxSSPLogger2";
            this.grpBxSSPLogger2.TabStop = false;
            // 
            // lblSSPInfoLogger2
            // 
            resources.ApplyResources(this.lblSSPInfoLogger2, "lblSSPInfoLogger2");
            this.lblSSPInfoLogger2.ForeColor = System.Drawing.Color.Blue;
            this.lblSSPInfoLogger2.Name = "lblSSPInfoLogger2";
            // 
            // CmbxSSPLogger2
            // 
            this.CmbxSSPLogger2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbxSSPLogger2.FormattingEnabled = true;
            resources.ApplyResources(this.CmbxSSPLogger2, "CmbxSSPLogger2");
            this.CmbxSSPLogger2.Name = "CmbxSSPLogger2";
            this.CmbxSSPLogger2.SelectionChangeCommitted += new System.EventHandler(this.CmbxSSPLogger2_SelectionChangeCommitted);
            // 
            // lblSSPLogger2
            // 
            resources.ApplyResources(this.lblSSPLogger2, "lblSSPLogger2");
            this.lblSSPLogger2.Name = "lblSSPLogger2";
            // 
            // pnlSIPLogger2
            // 
            this.pnlSIPLogger2.Controls.Add(this.panel2);
            this.pnlSIPLogger2.Controls.Add(this.grpBxSIPLogger2);
            resources.ApplyResources(this.pnlSIPLogger2, "pnlSIPLogger2");
            this.pnlSIPLogger2.Name = "pnlSIPLogger2";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.chkbxCumltvEnergyLogger2);
            this.panel2.Controls.Add(this.pnlStatusFlagLgr2);
            this.panel2.Controls.Add(this.chkBxDisableLogger2);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // chkbxCumltvEnergyLogger2
            // 
            resources.ApplyResources(this.chkbxCumltvEnergyLogger2, "chkbxCumltvEnergyLogger2");
            this.chkbxCumltvEnergyLogger2.Name = "chkbxCumltvEnergyLogger2";
            this.chkbxCumltvEnergyLogger2.UseVisualStyleBackColor = true;
            this.chkbxCumltvEnergyLogger2.CheckedChanged += new System.EventHandler(this.chkbxCumltvEnergyLogger2_CheckedChanged);
            // 
            // pnlStatusFlagLgr2
            // 
            this.pnlStatusFlagLgr2.Controls.Add(this.chkBxSelectStatusFlagLgr2);
            resources.ApplyResources(this.pnlStatusFlagLgr2, "pnlStatusFlagLgr2");
            this.pnlStatusFlagLgr2.Name = "pnlStatusFlagLgr2";
            // 
            // chkBxSelectStatusFlagLgr2
            // 
            resources.ApplyResources(this.chkBxSelectStatusFlagLgr2, "chkBxSelectStatusFlagLgr2");
            this.chkBxSelectStatusFlagLgr2.Name = "chkBxSelectStatusFlagLgr2";
            this.chkBxSelectStatusFlagLgr2.UseVisualStyleBackColor = true;
            this.chkBxSelectStatusFlagLgr2.CheckedChanged += new System.EventHandler(this.chkBxSelectStatusFlagLgr2_CheckedChanged);
            // 
            // chkBxDisableLogger2
            // 
            resources.ApplyResources(this.chkBxDisableLogger2, "chkBxDisableLogger2");
            this.chkBxDisableLogger2.Name = "chkBxDisableLogger2";
            this.chkBxDisableLogger2.UseVisualStyleBackColor = true;
            this.chkBxDisableLogger2.CheckedChanged += new System.EventHandler(this.chkBxDisableLogger2_CheckedChanged);
            // 
            // grpBxSIPLogger2
            // 
            this.grpBxSIPLogger2.Controls.Add(this.cmbSIPSupportedLogger2);
            this.grpBxSIPLogger2.Controls.Add(this.GrpbxLSDaysLogger2);
            this.grpBxSIPLogger2.Controls.Add(this.lblSIPLogger2);
            resources.ApplyResources(this.grpBxSIPLogger2, "grpBxSIPLogger2");
            this.grpBxSIPLogger2.Name = "grpBxSIPLogger2";
            this.grpBxSIPLogger2.TabStop = false;
            // 
            // cmbSIPSupportedLogger2
            // 
            this.cmbSIPSupportedLogger2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSIPSupportedLogger2.FormattingEnabled = true;
            resources.ApplyResources(this.cmbSIPSupportedLogger2, "cmbSIPSupportedLogger2");
            this.cmbSIPSupportedLogger2.Name = "cmbSIPSupportedLogger2";
            this.cmbSIPSupportedLogger2.SelectedIndexChanged += new System.EventHandler(this.cmbSIPSupportedLogger2_SelectedIndexChanged);
            this.cmbSIPSupportedLogger2.SelectionChangeCommitted += new System.EventHandler(this.cmbSIPSupportedLogger2_SelectionChangeCommitted);
            // 
            // GrpbxLSDaysLogger2
            // 
            this.GrpbxLSDaysLogger2.Controls.Add(this.LbLSDaysLogger2);
            this.GrpbxLSDaysLogger2.Controls.Add(this.lblLSDaysLogger2);
            resources.ApplyResources(this.GrpbxLSDaysLogger2, "GrpbxLSDaysLogger2");
            this.GrpbxLSDaysLogger2.Name = "GrpbxLSDaysLogger2";
            this.GrpbxLSDaysLogger2.TabStop = false;
            // 
            // LbLSDaysLogger2
            // 
            resources.ApplyResources(this.LbLSDaysLogger2, "LbLSDaysLogger2");
            this.LbLSDaysLogger2.Name = "LbLSDaysLogger2";
            // 
            // lblLSDaysLogger2
            // 
            resources.ApplyResources(this.lblLSDaysLogger2, "lblLSDaysLogger2");
            this.lblLSDaysLogger2.Name = "lblLSDaysLogger2";
            // 
            // lblSIPLogger2
            // 
            resources.ApplyResources(this.lblSIPLogger2, "lblSIPLogger2");
            this.lblSIPLogger2.Name = "lblSIPLogger2";
            // 
            // tbPgDataCompression
            // 
            this.tbPgDataCompression.Controls.Add(this.grpBxCmprsnNote);
            this.tbPgDataCompression.Controls.Add(this.grpBxCmprsnMethod);
            resources.ApplyResources(this.tbPgDataCompression, "tbPgDataCompression");
            this.tbPgDataCompression.Name = "tbPgDataCompression";
            this.tbPgDataCompression.UseVisualStyleBackColor = true;
            // 
            // grpBxCmprsnNote
            // 
            this.grpBxCmprsnNote.Controls.Add(this.lblCmprsnNote);
            resources.ApplyResources(this.grpBxCmprsnNote, "grpBxCmprsnNote");
            this.grpBxCmprsnNote.Name = "grpBxCmprsnNote";
            this.grpBxCmprsnNote.TabStop = false;
            // 
            // lblCmprsnNote
            // 
            resources.ApplyResources(this.lblCmprsnNote, "lblCmprsnNote");
            this.lblCmprsnNote.Name = "lblCmprsnNote";
            // 
            // grpBxCmprsnMethod
            // 
            this.grpBxCmprsnMethod.Controls.Add(this.lblCmprsnNote1);
            this.grpBxCmprsnMethod.Controls.Add(this.cmbxCmprsnMethod);
            this.grpBxCmprsnMethod.Controls.Add(this.lblCmprsnMethod);
            resources.ApplyResources(this.grpBxCmprsnMethod, "grpBxCmprsnMethod");
            this.grpBxCmprsnMethod.Name = "grpBxCmprsnMethod";
            this.grpBxCmprsnMethod.TabStop = false;
            // 
            // lblCmprsnNote1
            // 
            resources.ApplyResources(this.lblCmprsnNote1, "lblCmprsnNote1");
            this.lblCmprsnNote1.Name = "lblCmprsnNote1";
            // 
            // cmbxCmprsnMethod
            // 
            this.cmbxCmprsnMethod.AllowDrop = true;
            this.cmbxCmprsnMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbxCmprsnMethod, "cmbxCmprsnMethod");
            this.cmbxCmprsnMethod.FormattingEnabled = true;
            this.cmbxCmprsnMethod.Name = "cmbxCmprsnMethod";
            this.cmbxCmprsnMethod.SelectionChangeCommitted += new System.EventHandler(this.cmbxCmprsnMethod_SelectionChangeCommitted);
            // 
            // lblCmprsnMethod
            // 
            resources.ApplyResources(this.lblCmprsnMethod, "lblCmprsnMethod");
            this.lblCmprsnMethod.Name = "lblCmprsnMethod";
            // 
            // pnlStatusMsg
            // 
            this.pnlStatusMsg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlStatusMsg.Controls.Add(this.btnHelp);
            this.pnlStatusMsg.Controls.Add(this.FdLblErrorMsg);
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
            this.toolTipLoadSurvey.SetToolTip(this.btnHelp, resources.GetString("btnHelp.ToolTip"));
            this.btnHelp.UseVisualStyleBackColor = false;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // FdLblErrorMsg
            // 
            resources.ApplyResources(this.FdLblErrorMsg, "FdLblErrorMsg");
            this.FdLblErrorMsg.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.FdLblErrorMsg.ChangeRate = 5;
            this.FdLblErrorMsg.FadingEnabled = false;
            this.FdLblErrorMsg.ForeColor = System.Drawing.Color.Red;
            this.FdLblErrorMsg.HeightAutoResize = false;
            this.FdLblErrorMsg.Interval = 16;
            this.FdLblErrorMsg.Name = "FdLblErrorMsg";
            // 
            // toolTipLoadSurvey
            // 
            this.toolTipLoadSurvey.IsBalloon = true;
            // 
            // imgList
            // 
            this.imgList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgList.ImageStream")));
            this.imgList.TransparentColor = System.Drawing.Color.Transparent;
            this.imgList.Images.SetKeyName(0, "checkedNot.png");
            this.imgList.Images.SetKeyName(1, "checked.png");
            // 
            // LoadSurveyFrame
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "LoadSurveyFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = ((System.Drawing.Image)(resources.GetObject("$this.PlugInImage")));
            this.Load += new System.EventHandler(this.LoadSurveyFrame_Load);
            this.VisibleChanged += new System.EventHandler(this.LoadSurveyFrame_VisibleChanged);
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.tbLayoutpnlLogger.ResumeLayout(false);
            this.pnltbLogger.ResumeLayout(false);
            this.tbLogger.ResumeLayout(false);
            this.tbPgLogger.ResumeLayout(false);
            this.tblLayoutLogger.ResumeLayout(false);
            this.pnlLogger.ResumeLayout(false);
            this.grpBxNoteLogger1.ResumeLayout(false);
            this.grpBxNoteLogger1.PerformLayout();
            this.grpbxNoselParameters.ResumeLayout(false);
            this.grpbxNoselParameters.PerformLayout();
            this.GrpBxInstParam.ResumeLayout(false);
            this.GrpBxIndvHarmonicLogger1.ResumeLayout(false);
            this.tblLayoutIndvHarmonicsLogger1.ResumeLayout(false);
            this.tblLayoutIndvHarmonicsLogger1.PerformLayout();
            this.GrpBxInsParamGlobalLogger1.ResumeLayout(false);
            this.tblLayoutInstParamLogger1.ResumeLayout(false);
            this.tblLayoutInstParamLogger1.PerformLayout();
            this.pnlSurveyExtender.ResumeLayout(false);
            this.tblLayoutSurveyExtender.ResumeLayout(false);
            this.grpBxSurveyChnls.ResumeLayout(false);
            this.grpBxExternalRegister.ResumeLayout(false);
            this.GrpBxSSP.ResumeLayout(false);
            this.GrpBxSSP.PerformLayout();
            this.pnlSIP.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.pnlStatusFlag.ResumeLayout(false);
            this.grpBxSIP.ResumeLayout(false);
            this.grpBxSIP.PerformLayout();
            this.GrpbxLSDays.ResumeLayout(false);
            this.GrpbxLSDays.PerformLayout();
            this.tbPgLogger2.ResumeLayout(false);
            this.tblLayoutLogger2.ResumeLayout(false);
            this.pnlLogger2.ResumeLayout(false);
            this.grpBxNoteLogger2.ResumeLayout(false);
            this.grpBxNoteLogger2.PerformLayout();
            this.grpbxNoselParametersLogger2.ResumeLayout(false);
            this.grpbxNoselParametersLogger2.PerformLayout();
            this.GrpBxIndvHarmonicLogger2.ResumeLayout(false);
            this.tblLayoutIndvHarmncLogger2.ResumeLayout(false);
            this.tblLayoutIndvHarmncLogger2.PerformLayout();
            this.GrpBxInsParamGlobalLogger2.ResumeLayout(false);
            this.tblLayoutInstParamLogger2.ResumeLayout(false);
            this.tblLayoutInstParamLogger2.PerformLayout();
            this.pnlSurveyExtenderLogger2.ResumeLayout(false);
            this.tblLayoutSurveyExtenderLogger2.ResumeLayout(false);
            this.grpBxSurveyChnlsLogger2.ResumeLayout(false);
            this.grpBxExternalRegisterLogger2.ResumeLayout(false);
            this.grpBxSSPLogger2.ResumeLayout(false);
            this.grpBxSSPLogger2.PerformLayout();
            this.pnlSIPLogger2.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.pnlStatusFlagLgr2.ResumeLayout(false);
            this.grpBxSIPLogger2.ResumeLayout(false);
            this.grpBxSIPLogger2.PerformLayout();
            this.GrpbxLSDaysLogger2.ResumeLayout(false);
            this.GrpbxLSDaysLogger2.PerformLayout();
            this.tbPgDataCompression.ResumeLayout(false);
            this.grpBxCmprsnNote.ResumeLayout(false);
            this.grpBxCmprsnMethod.ResumeLayout(false);
            this.grpBxCmprsnMethod.PerformLayout();
            this.pnlStatusMsg.ResumeLayout(false);
            this.pnlStatusMsg.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
