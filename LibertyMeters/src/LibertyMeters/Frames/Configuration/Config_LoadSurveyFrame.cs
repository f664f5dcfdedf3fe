/*
 * Drives the load survey configuration page. It shows the period buttons, day counter and two
 * parameter grids only where the product's logical sections ask for them, and fills the grids from
 * master data with default and locked ticks. It also keeps the day limit in step with the
 * selection. LoadConfig copies a LoadSurvey record into the controls, and SaveConfig validates the
 * ticks and writes them back. Limits and defaults come from the global data entry under the
 * product info key, which most methods re-read on entry. In both grids column 0 is the tick box,
 * column 1 the description and hidden column 2 the code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using LibertyMeters.Common;
using LibertyMeters.ConfigurationData;
namespace LibertyMeters.Frames.Configuration
{
    public partial class Config_LoadSurveyFrame : JalnoDor.BaseConfigFrame, ILiberty150LoadSurveyFrame
    {
        /// <summary>
        /// Taken from the credit frame passed to the constructor.
        /// </summary>
        private PanelMeter _panelMeter;
        private MainFrame _mainFrame;
        /// <summary>
        /// Created anew by each PopulateControl call and reused by the visibility handler to refill
        /// the grids, so PopulateControl must run first; the constructor makes sure of that.
        /// </summary>
        private DataOperation.DataFilter ObjDataFilter;
        /// <summary>
        /// Product limits and defaults. Most methods re-read it from GlobalDataDic before use, so
        /// they always work on the current product entry.
        /// </summary>
        private GlobalData globalData;
        /// <summary>
        /// Quoted, comma-separated list of energy codes built by GetSelectedEngy, with a trailing
        /// comma that callers strip before querying.
        /// </summary>
        private string SelectedEngy = "";

        #region Constructor

        /// <summary>
        /// InitializeComponent must come first because Clear and PopulateControl touch the designer
        /// controls. Clear hides everything and loads globalData, which the Leave handler relies on
        /// later. PopulateControl then reveals the sections the product supports and fills the
        /// grids.
        /// </summary>
        public Config_LoadSurveyFrame(Config_CreditFrame MeterTariffframe, MainFrame mainFrame)
        {
            _mainFrame = mainFrame;
            _panelMeter = MeterTariffframe.PanelMeter;
            InitializeComponent();
            Clear();
            PopulateControl();
        }
        #endregion Constructor

        #region Public Method Definitions

        /// <summary>
        /// Method for initializing default values to the Load Survey controls
        /// </summary>
        public void Clear()
        {
            // Hides all eight load survey controls; PopulateControl makes visible again only those
            // whose subsection appears in the logical section list.
            dgInstantaneousPmt.Visible = lblLoadSurveyDays.Visible = lblSIP.Visible =
            rdo15.Visible = rdo30.Visible = rdo60.Visible = NUpDLoadSurveyDays.Visible = dgSurveyChannels.Visible = false;
            globalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            // Outside a load operation the grids are rebuilt with product defaults.
            // PopulateControl clears the rows first, so running it again from the constructor does
            // not duplicate them.
            if (!globalData.IsOperationTypeLoad)
            { PopulateControl(); }
        }

        /// <summary>
        /// Method for loading values from Meter Input Data to fields in Load Survey
        /// </summary>
        /// <param name="config">LoadSurvey</param>
        public void LoadConfig(LoadSurvey config)
        {
            try
            {
                // A missing record resets the page to defaults through Clear instead of leaving
                // the previous selection on screen.
                if (config == null)
                {
                    Clear();
                    return;
                }
                // Rebuilds both grids so the codes below are matched against fresh rows.
                PopulateControl();
                // Setting a radio button fires its CheckedChanged handler, which sets the day
                // counter to the computed maximum. The days are therefore assigned only after the
                // SIP, or the loaded value would be overwritten.
                if (config.SIP.ToString() == "15")
                {
                    rdo15.Checked = true;
                }
                else if (config.SIP.ToString() == "30")
                {
                    rdo30.Checked = true;
                }
                else if (config.SIP.ToString() == "60")
                {
                    rdo60.Checked = true;
                }
                // Must lie within the counter's current Minimum and Maximum, or NumericUpDown
                // throws; any such exception ends in the message box below.
                NUpDLoadSurveyDays.Value = config.NoOfDaysIndex;

                // Unticks every row, including the default and read-only mandatory ones, so that
                // only the codes in the record end up ticked.
                for (int i = 0; i < dgInstantaneousPmt.Rows.Count; i++)
                {
                    dgInstantaneousPmt[0, i].Value = false;
                }
                for (int i = 0; i < dgSurveyChannels.Rows.Count; i++)
                {
                    dgSurveyChannels[0, i].Value = false;
                }
                // Only the first IPcount entries of the code array are read. Each code is compared
                // numerically with the hidden code column, so a stored "5" matches code 5. The
                // break stops at the first matching row.
                if (config.ConfiguredIPCode != null)
                {
                    for (int i = 0; i < config.IPcount; i++)
                    {
                        for (int j = 0; j < dgInstantaneousPmt.Rows.Count; j++)
                        {
                            if (Convert.ToInt32(dgInstantaneousPmt[2, j].Value) == Convert.ToInt32(config.ConfiguredIPCode[i]))
                            {
                                dgInstantaneousPmt[0, j].Value = true;
                                break;
                            }
                        }
                    }
                }
                // Same matching as above for energy codes, limited to the first LScount entries.
                if (config.ConfiguredEngiesCode != null)
                {
                    for (int i = 0; i < config.LScount; i++)
                    {
                        for (int j = 0; j < dgSurveyChannels.Rows.Count; j++)
                        {
                            if (Convert.ToInt32(dgSurveyChannels[2, j].Value) == Convert.ToInt32(config.ConfiguredEngiesCode[i]))
                            {
                                dgSurveyChannels[0, j].Value = true;
                                break;
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Any failure while loading is reported with this prefix and leaves the controls
                // partly filled.
                MessageBox.Show("LOAD SURVEY : " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Method for saving values from Load Survey controls into the Load Survey instance
        /// </summary>
        public bool SaveConfig(LoadSurvey config, DateTime activationTime, uint issuerId)
        {
            // On failed validation the record is left untouched and false is returned;
            // ValidateInput has already shown the reason.
            if (!ValidateInput())
            {
                return false;
            }

            // Count and PCount are taken in a first pass so the code arrays can be allocated at
            // their exact size before the second pass fills them.
            int Count = 0;
            int PCount = 0;
            int a;
            int b;
            for (int i = 0; i < dgSurveyChannels.RowCount; i++)
            {
                // Convert.ToBoolean returns false for a null cell value, so rows whose box was
                // never set count as unticked.
                if (Convert.ToBoolean(dgSurveyChannels[0, i].Value))
                {
                    Count++;
                }
            }
            config.LScount = Convert.ToUInt16(Count);
            for (int d = 0; d < dgInstantaneousPmt.RowCount; d++)
            {
                if (Convert.ToBoolean(dgInstantaneousPmt[0, d].Value))
                {
                    PCount++;
                }
            }
            config.IPcount = Convert.ToUInt16(PCount);
            // If no radio button is checked, the record keeps its previous SIP.
            if (rdo15.Checked)
            {
                config.SIP = 15;
            }
            else if (rdo30.Checked)
            {
                config.SIP = 30;
            }
            else if (rdo60.Checked)
            {
                config.SIP = 60;
            }
            config.NoOfDaysIndex = Convert.ToUInt16(NUpDLoadSurveyDays.Value);
            // Codes are written in grid row order, not in the order they were ticked.
            // Convert.ToByte throws for a code above 255.
            config.ConfiguredEngiesCode = new byte[Count];
            config.ConfiguredIPCode = new byte[PCount];
            a = 0;
            for (int i = 0; i < dgSurveyChannels.RowCount; i++)
            {
                if (Convert.ToBoolean(dgSurveyChannels[0, i].Value))
                {
                    config.ConfiguredEngiesCode[a] = Convert.ToByte(dgSurveyChannels[2, i].Value);
                    a++;
                }
            }
            b = 0;
            for (int i = 0; i < dgInstantaneousPmt.RowCount; i++)
            {
                if (Convert.ToBoolean(dgInstantaneousPmt[0, i].Value))
                {
                    config.ConfiguredIPCode[b] = Convert.ToByte(dgInstantaneousPmt[2, i].Value);
                    b++;
                }
            }
            return true;
        }
        #endregion Public Method Definitions

        #region Private Methods

        /// <summary>
        /// Validates the controls in Load Survey
        /// </summary>
        private bool ValidateInput()
        {
            // True when at least one box is ticked in either grid; the per-grid and total limits
            // are checked separately further down.
            bool blnGrdchkbox = false;
            for (int i = 0; i < dgInstantaneousPmt.Rows.Count; i++)
            {
                if (Convert.ToBoolean(dgInstantaneousPmt[0, i].Value))
                {
                    blnGrdchkbox = true;
                }
            }
            for (int i = 0; i < dgSurveyChannels.Rows.Count; i++)
            {
                if (Convert.ToBoolean(dgSurveyChannels[0, i].Value))
                {
                    blnGrdchkbox = true;
                }
            }
            globalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            // Checks run in a fixed order and only the first failing one is reported.
            if (!blnGrdchkbox)
            {
                MessageBox.Show(string.Format(Properties.Resources.MinLSPmt.ToString(), globalData.MinTotalLoadSurvey), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            // An empty text box means the user cleared the counter, which Value alone would not
            // reveal.
            if (NUpDLoadSurveyDays.Text == "")
            {
                MessageBox.Show(Properties.Resources.LSDaysError.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            if (NUpDLoadSurveyDays.Value < globalData.MinConfigDaysSupported)
            {
                MessageBox.Show(Properties.Resources.MinDays.ToString() + " " + globalData.MinConfigDaysSupported, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            #region   Selection Min Hand Dis No

            // Example: with MinLSInsPmt 1, MaxLSInsPmt 2 and three instantaneous rows ticked, the
            // maximum check fails and save is refused.
            int InsPCount = 0;
            int LSPCount = 0;
            for (int i = 0; i < dgInstantaneousPmt.RowCount; i++)
            {
                if (Convert.ToBoolean(dgInstantaneousPmt[0, i].Value))
                {
                    InsPCount++;
                }
            }
            if (InsPCount < globalData.MinLSInsPmt)
            {
                MessageBox.Show("Minimum " + globalData.MinLSInsPmt + " Instantaneous Parameters should be selected ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            if (InsPCount > globalData.MaxLSInsPmt)
            {
                MessageBox.Show("Maximum " + globalData.MaxLSInsPmt + " Instantaneous Parameters can be selected ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            for (int i = 0; i < dgSurveyChannels.RowCount; i++)
            {
                if (Convert.ToBoolean(dgSurveyChannels[0, i].Value))
                {
                    LSPCount++;
                }
            }
            if (LSPCount > globalData.MaxLSEnergies)
            {
                MessageBox.Show(string.Format(Properties.Resources.MaxLSEngyAllowd.ToString(), globalData.MaxLSEnergies), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            if (LSPCount < globalData.MinLSEnergies)
            {
                MessageBox.Show(string.Format(Properties.Resources.MinEngyPmt.ToString(), globalData.MinLSEnergies), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            // Both grids share one total limit, so a selection can pass each per-grid check and
            // still fail here. For example, 3 energies plus 2 instantaneous parameters fail when
            // MaxTotalLoadSurvey is 4.
            int TotalPmt = InsPCount + LSPCount;
            if (TotalPmt > globalData.MaxTotalLoadSurvey)
            {
                MessageBox.Show(string.Format(Properties.Resources.TotalLSMaxAllowd.ToString(), globalData.MaxTotalLoadSurvey), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            if (TotalPmt < globalData.MinTotalLoadSurvey)
            {
                MessageBox.Show(string.Format(Properties.Resources.MinTotalLSPmt.ToString(), globalData.MinTotalLoadSurvey), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            #endregion

            return true;
        }

        /// <summary>
        /// Populates the Load Survey controls when the frame is loaded
        /// </summary>
        private void GeneralSupplyDisConInformationFrame_Load(object sender, EventArgs e)
        {
            // Runs when the frame loads; it repeats the default fill only outside a load
            // operation, as Clear does.
            globalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];

            if (!globalData.IsOperationTypeLoad)
            {
                PopulateControl();
            }
        }
        private void GetSelectedEngy()
        {
            globalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            SelectedEngy = "";
            // Example: codes 1 and 2 give "'1','2',"; callers drop the last character to get
            // "'1','2'".
            for (int i = 0; i < globalData.EngyCode.Count(); i++)
            {
                SelectedEngy = SelectedEngy + "'" + globalData.EngyCode[i].ToString() + "',";
            }
        }

        private void PopulateControl()
        {
            ObjDataFilter = new DataOperation.DataFilter();
            // For each logical section under LoadSurvey, a matching subsection id makes its
            // controls visible. Controls with no matching subsection keep the hidden state Clear
            // gave them.
            int temp = GlobalDataInfo.lstLogicalSections.Count();
            for (int i = 0; i <= temp - 1; i++)
            {
                if (GlobalDataInfo.lstLogicalSections[i].MainSectionId == Convert.ToInt32(ConstantDeclaration.SectionNames.LoadSurvey))
                {
                    if (GlobalDataInfo.lstLogicalSections[i].SubsectionId == Convert.ToInt32(ConstantDeclaration.SubSectionNames.LoadSuveryParameters))
                    { dgSurveyChannels.Visible = true; }
                    if (GlobalDataInfo.lstLogicalSections[i].SubsectionId == Convert.ToInt32(ConstantDeclaration.SubSectionNames.SIP))
                    { lblSIP.Visible = rdo15.Visible = rdo30.Visible = rdo60.Visible = true; }
                    if (GlobalDataInfo.lstLogicalSections[i].SubsectionId == Convert.ToInt32(ConstantDeclaration.SubSectionNames.LoadSurveyDays))
                    { lblLoadSurveyDays.Visible = NUpDLoadSurveyDays.Visible = true; }
                    if (GlobalDataInfo.lstLogicalSections[i].SubsectionId == Convert.ToInt32(ConstantDeclaration.SubSectionNames.InstantaneousParameter))
                    { dgInstantaneousPmt.Visible = true; }
                }
            }

            globalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];

            GetSelectedEngy();
            dgSurveyChannels.Rows.Clear();
            dgInstantaneousPmt.Rows.Clear();
            int Count = 0;
            int k;
            // The query receives the code list without its trailing comma. The second argument is
            // passed as true here and in the visibility handler alike.
            List<DataOperation.LibertyMetersMasterData.EnergyChannelsMaster> lstData = ObjDataFilter.GetSupportedEnergiesForMetrolgy(SelectedEngy.Substring(0, SelectedEngy.Length - 1), true);
            for (int i = 0; i < lstData.Count; i++)
            {
                k = dgSurveyChannels.Rows.Add();
                dgSurveyChannels[1, k].Value = lstData[i].EnergyChannelDesc.ToString();
                dgSurveyChannels[2, k].Value = lstData[i].EnergyCode.ToString();
                // Rows whose code equals one of the two default load survey parameters start
                // ticked and add to Count, which feeds the day limit below.
                if (lstData[i].EnergyCode.ToString() == globalData.DfLSPmt1.ToString() || lstData[i].EnergyCode.ToString() == globalData.DfLSPmt2.ToString())
                {
                    dgSurveyChannels[0, k].Value = true;
                    Count++;
                }
                // In DLMS configuration the mandatory energies are ticked and their rows made
                // read-only, so the user cannot untick them.
                if (globalData.blnDLMSConfig)
                {
                    if (lstData[i].EnergyCode.ToString() == globalData.ManditLSEngy1.ToString() || lstData[i].EnergyCode.ToString() == globalData.ManditLSEngy2.ToString())
                    {
                        dgSurveyChannels[0, k].Value = true;
                        dgSurveyChannels.Rows[k].ReadOnly = true;
                    }
                    // On the first row only, if neither mandatory code equals either default code,
                    // Count gains one more, so the day limit is computed with one extra parameter.
                    if (i == 0 && globalData.ManditLSEngy1.ToString() != globalData.DfLSPmt1.ToString() && globalData.ManditLSEngy1.ToString() != globalData.DfLSPmt2.ToString() &&
                        globalData.ManditLSEngy2.ToString() != globalData.DfLSPmt1.ToString() && globalData.ManditLSEngy2.ToString() != globalData.DfLSPmt2.ToString())
                    {
                        Count++;
                    }
                }
            }
            // The instantaneous grid lists only the codes the product supports for load survey.
            // The third default parameter is ticked and counted, and in DLMS configuration the
            // mandatory one is locked.
            List<DataOperation.LibertyMetersMasterData.InstParamMaster> lstDataInstPmt = ObjDataFilter.GetSupportedInstantaneousPmt(globalData.SupportedLoadSurveyIPCodes);
            for (int i = 0; i < lstDataInstPmt.Count; i++)
            {
                k = dgInstantaneousPmt.Rows.Add();
                dgInstantaneousPmt[1, k].Value = lstDataInstPmt[i].InstParamValue.ToString();
                dgInstantaneousPmt[2, k].Value = lstDataInstPmt[i].InstParamCode.ToString();
                if (lstDataInstPmt[i].InstParamCode.ToString() == globalData.DfLSPmt3.ToString())
                {
                    dgInstantaneousPmt[0, k].Value = true;
                    Count++;
                }
                if (globalData.blnDLMSConfig && lstDataInstPmt[i].InstParamCode.ToString() == globalData.ManditLSInst1.ToString())
                {
                    dgInstantaneousPmt[0, k].Value = true;
                    dgInstantaneousPmt.Rows[k].ReadOnly = true;
                }
            }
            // Runs after all rows are added, so the edit it cancels is the one left open on the
            // first row.
            DropUntouchedEdits();

            // Checking a radio button fires SIPselected, which sets the counter from the current
            // ticks. The lines after it then override the limit and value with product defaults.
            if (globalData.DfSIP == 15)
            {
                rdo15.Checked = true;
            }
            else if (globalData.DfSIP == 30)
            {
                rdo30.Checked = true;
            }
            else if (globalData.DfSIP == 60)
            {
                rdo60.Checked = true;
            }


            int intSIP = Convert.ToInt32(globalData.DfSIP);
            // Uses the default SIP rather than the radio state. Example: DfSIP 30 and Count 3 give
            // 360×30 ÷ (3×30) = 120 days. Integer division truncates, so SIP 60 with 7 parameters
            // gives 21600 ÷ 210 = 102.
            int intMaxDays = ((360 * intSIP) / (Count * 30));
            NUpDLoadSurveyDays.Maximum = intMaxDays;
            // The default day count must not exceed the maximum just set, or NumericUpDown throws.
            NUpDLoadSurveyDays.Value = globalData.DfLSDayCount;

        }

        /// <summary>
        /// Method for handling the PreviousClick button
        /// </summary>
        private void previousBtn_Click(object sender, EventArgs e)
        {
            // Navigation is delegated to the shared helper with this frame's tree node.
            LibertyMeters.Common.CommonFunctions.PreviousBtn_Click(sender, e, treeNode);
        }

        /// <summary>
        /// Method for handling the NextClick button
        /// </summary>
        private void nextBtn_Click(object sender, EventArgs e)
        {
            // The shared helper also receives this frame, unlike the previous-button handler.
            LibertyMeters.Common.CommonFunctions.NextBtn_Click(sender, e, treeNode, this);
        }
        #endregion Private Methods

        #region Control events

        private void dgSurveyChannels_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // A tick box change stays pending until its edit is committed. Committing it here
                // lets the counts below see the click that raised this event.
                if (CommonFunctions.IsCurrentCellDirty(dgSurveyChannels))
                {
                    dgSurveyChannels.CommitEdit(DataGridViewDataErrorContexts.Commit);
                }
                // Argument 0 tells CheckMaxEngySelected that the survey channel grid was clicked,
                // which decides which grid is reverted when a total limit is broken.
                CheckMaxEngySelected(0);
                // Runs after the limits are enforced, so the day limit reflects the reverted
                // selection.
                UpdateNoOfDays();
            }
            catch
            {
                MessageBox.Show("surver channel grid clicked");
            }
        }

        /// <summary>
        /// Same sequence as the channel grid handler, passing 1 to mark the instantaneous grid as
        /// the source.
        /// </summary>
        private void dgInstantaneousPmt_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (CommonFunctions.IsCurrentCellDirty(dgInstantaneousPmt))
                {
                    dgInstantaneousPmt.CommitEdit(DataGridViewDataErrorContexts.Commit);
                }
                CheckMaxEngySelected(1);
                UpdateNoOfDays();
            }
            catch
            {
                MessageBox.Show("Instantaneous grid clicked");
            }
        }

        /// <summary>
        /// Resets the counter to its new maximum after each tick change. Example: SIP 15 with 4
        /// parameters ticked gives 5400 ÷ 120 = 45 days.
        /// </summary>
        private void UpdateNoOfDays()
        {
            int SIP = 0;
            if (rdo15.Checked)
            {
                SIP = 15;
            }
            else if (rdo30.Checked)
            {
                SIP = 30;
            }
            else if (rdo60.Checked)
            {
                SIP = 60;
            }
            int TotalEngySelected = SelectedEngyCount();
            int intMaxDays = ((360 * SIP) / (TotalEngySelected * 30));
            NUpDLoadSurveyDays.Maximum = intMaxDays;
            NUpDLoadSurveyDays.Value = intMaxDays;
        }

        /// <summary>
        /// Total ticked rows in both grids; this is the parameter count used in every day limit
        /// formula.
        /// </summary>
        private int SelectedEngyCount()
        {
            int LSPCount = 0;
            int InsPCount = 0;
            for (int i = 0; i < dgSurveyChannels.RowCount; i++)
            {
                if (Convert.ToBoolean(dgSurveyChannels[0, i].Value))
                {
                    LSPCount++;
                }
            }
            for (int i = 0; i < dgInstantaneousPmt.RowCount; i++)
            {
                if (Convert.ToBoolean(dgInstantaneousPmt[0, i].Value))
                {
                    InsPCount++;
                }
            }
            return LSPCount + InsPCount;
        }

        /// <summary>
        /// Enforces each limit right after a click by undoing the click. PCode 0 means the channel
        /// grid was clicked and 1 the instantaneous grid; it only matters for the total limits. The
        /// per-grid checks run on both grids whatever was clicked.
        /// </summary>
        private void CheckMaxEngySelected(int PCode)
        {
            int CurrentSelectionRow = 0;
            globalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            int InsPCount = 0;
            int LSPCount = 0;
            for (int i = 0; i < dgInstantaneousPmt.RowCount; i++)
            {
                if (Convert.ToBoolean(dgInstantaneousPmt[0, i].Value))
                {
                    InsPCount++;
                }
            }
            // Example: MaxLSInsPmt 2 and a third tick give InsPCount 3, so the current row is
            // unticked.
            if (InsPCount > globalData.MaxLSInsPmt)
            {
                MessageBox.Show(string.Format(Properties.Resources.MaxIPAllowd.ToString(), globalData.MaxLSInsPmt), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                // The current cell is moved off the clicked row, to row 0 or to row 1 when the
                // click was on row 0, before its value is written back. This way the write lands
                // on a cell that is not being edited.
                CurrentSelectionRow = dgInstantaneousPmt.CurrentRow.Index;
                if (CurrentSelectionRow != 0) { dgInstantaneousPmt.CurrentCell = dgInstantaneousPmt.Rows[0].Cells[0]; }
                else { dgInstantaneousPmt.CurrentCell = dgInstantaneousPmt.Rows[1].Cells[0]; }
                dgInstantaneousPmt[0, CurrentSelectionRow].Value = false;
            }
            if (InsPCount < globalData.MinLSInsPmt)
            {
                MessageBox.Show(string.Format(Properties.Resources.MinIPAllowd.ToString(), globalData.MinLSInsPmt), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                CurrentSelectionRow = dgInstantaneousPmt.CurrentRow.Index;
                if (CurrentSelectionRow != 0) { dgInstantaneousPmt.CurrentCell = dgInstantaneousPmt.Rows[0].Cells[0]; }
                else { dgInstantaneousPmt.CurrentCell = dgInstantaneousPmt.Rows[1].Cells[0]; }
                // Below the minimum, the row the user just unticked is ticked again.
                dgInstantaneousPmt[0, CurrentSelectionRow].Value = true;
            }
            for (int i = 0; i < dgSurveyChannels.RowCount; i++)
            {
                if (Convert.ToBoolean(dgSurveyChannels[0, i].Value))
                {
                    LSPCount++;
                }
            }
            if (LSPCount > globalData.MaxLSEnergies)
            {
                MessageBox.Show("Maximum " + globalData.MaxLSEnergies + " Energy Parameters can be selected ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                CurrentSelectionRow = dgSurveyChannels.CurrentRow.Index;
                if (CurrentSelectionRow != 0) { dgSurveyChannels.CurrentCell = dgSurveyChannels.Rows[0].Cells[0]; }
                else { dgSurveyChannels.CurrentCell = dgSurveyChannels.Rows[1].Cells[0]; }
                dgSurveyChannels[0, CurrentSelectionRow].Value = false;
            }
            if (LSPCount < globalData.MinLSEnergies)
            {
                MessageBox.Show("Minimum " + globalData.MinLSEnergies + " Energy Parameters should be selected ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                CurrentSelectionRow = dgSurveyChannels.CurrentRow.Index;
                if (CurrentSelectionRow != 0) { dgSurveyChannels.CurrentCell = dgSurveyChannels.Rows[0].Cells[0]; }
                else { dgSurveyChannels.CurrentCell = dgSurveyChannels.Rows[1].Cells[0]; }
                dgSurveyChannels[0, CurrentSelectionRow].Value = true;
            }
            // Recounted after the per-grid reverts above, so the total reflects any reverted tick.
            int TotalEngySelected = SelectedEngyCount();
            if (TotalEngySelected > globalData.MaxTotalLoadSurvey)
            {

                MessageBox.Show(string.Format(Properties.Resources.CummLSPmt.ToString(), globalData.MaxTotalLoadSurvey), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                // Only the grid that was clicked has its current row reverted.
                if (PCode == 0)
                {
                    CurrentSelectionRow = dgSurveyChannels.CurrentRow.Index;
                    if (CurrentSelectionRow != 0) { dgSurveyChannels.CurrentCell = dgSurveyChannels.Rows[0].Cells[0]; }
                    else { dgSurveyChannels.CurrentCell = dgSurveyChannels.Rows[1].Cells[0]; }
                    dgSurveyChannels[0, CurrentSelectionRow].Value = false;
                }
                else
                {
                    CurrentSelectionRow = dgInstantaneousPmt.CurrentRow.Index;
                    if (CurrentSelectionRow != 0) { dgInstantaneousPmt.CurrentCell = dgInstantaneousPmt.Rows[0].Cells[0]; }
                    else { dgInstantaneousPmt.CurrentCell = dgInstantaneousPmt.Rows[1].Cells[0]; }
                    dgInstantaneousPmt[0, CurrentSelectionRow].Value = false;
                }
            }
            // Counted again, because the maximum check above may have removed a tick.
            if (SelectedEngyCount() < globalData.MinTotalLoadSurvey)
            {
                MessageBox.Show(string.Format(Properties.Resources.MinCummLSPmt.ToString(), globalData.MinTotalLoadSurvey), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                if (PCode == 0)
                {
                    CurrentSelectionRow = dgSurveyChannels.CurrentRow.Index;
                    if (CurrentSelectionRow != 0) { dgSurveyChannels.CurrentCell = dgSurveyChannels.Rows[0].Cells[0]; }
                    else { dgSurveyChannels.CurrentCell = dgSurveyChannels.Rows[1].Cells[0]; }
                    dgSurveyChannels[0, CurrentSelectionRow].Value = true;
                }
                else
                {
                    CurrentSelectionRow = dgInstantaneousPmt.CurrentRow.Index;
                    if (CurrentSelectionRow != 0) { dgInstantaneousPmt.CurrentCell = dgInstantaneousPmt.Rows[0].Cells[0]; }
                    else { dgInstantaneousPmt.CurrentCell = dgInstantaneousPmt.Rows[1].Cells[0]; }
                    dgInstantaneousPmt[0, CurrentSelectionRow].Value = true;
                }
            }
        }

        private void NUpDLoadSurveyDays_ValueChanged(object sender, EventArgs e)
        {
            globalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            int TotalEngySelected = SelectedEngyCount();
            int SIP = 0;
            if (rdo15.Checked)
            {
                SIP = 15;
            }
            else if (rdo30.Checked)
            {
                SIP = 30;
            }
            else if (rdo60.Checked)
            {
                SIP = 60;
            }
            int intMaxDays = 0;
            intMaxDays = ((360 * SIP) / (TotalEngySelected * 30));
            NUpDLoadSurveyDays.Maximum = intMaxDays;
            NUpDLoadSurveyDays.Minimum = globalData.MinConfigDaysSupported;
        }

        private void Config_LoadSurveyFrame_VisibleChanged(object sender, EventArgs e)
        {
            // Runs only when the content panel is showing, so the energy grid is checked against
            // the current main energy selection each time the page appears.
            if (contentPanel.Visible == true)
            {
                globalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
                string[] fields = new string[dgSurveyChannels.Rows.Count];
                for (int i = 0; i < dgSurveyChannels.Rows.Count; i++)
                {
                    fields[i] = dgSurveyChannels[1, i].Value.ToString();
                }

                string[] firstLine;
                bool isEquals;
                isEquals = false;

                int intCntEnnrgyDispUnits = 0;
                // Energies whose name contains "DEFRAUDED", in any letter case, are left out,
                // matching the page note that they cannot be configured in load survey.
                for (int dispunit = 0; dispunit < globalData.Energies.Length; dispunit++)
                {
                    if (!globalData.Energies[dispunit].ToUpper().Contains("DEFRAUDED"))
                    {
                        intCntEnnrgyDispUnits++;
                    }
                }
                firstLine = new string[intCntEnnrgyDispUnits];
                int lineIndex = 0;
                for (int a = 0; a < globalData.Energies.Length; a++)
                {
                    if (!globalData.Energies[a].ToUpper().Contains("DEFRAUDED"))
                    {
                        firstLine[lineIndex] = globalData.Energies[a];
                        lineIndex++;
                    }
                }
                if (firstLine != null)
                {
                    // SequenceEqual needs the same length and order, so a reordered or changed
                    // energy list counts as different.
                    isEquals = firstLine.SequenceEqual(fields);
                }

                // When the lists differ, both grids are rebuilt with default and mandatory ticks,
                // and the user's previous ticks are discarded.
                if (isEquals == false)
                {
                    GetSelectedEngy();
                    dgSurveyChannels.Rows.Clear();
                    int k;
                    List<DataOperation.LibertyMetersMasterData.EnergyChannelsMaster> lstData = ObjDataFilter.GetSupportedEnergiesForMetrolgy(SelectedEngy.Substring(0, SelectedEngy.Length - 1), true);
                    for (int i = 0; i < lstData.Count; i++)
                    {
                        k = dgSurveyChannels.Rows.Add();
                        dgSurveyChannels[1, k].Value = lstData[i].EnergyChannelDesc.ToString();
                        dgSurveyChannels[2, k].Value = lstData[i].EnergyCode.ToString();
                        if (lstData[i].EnergyCode.ToString() == globalData.DfLSPmt1.ToString() || lstData[i].EnergyCode.ToString() == globalData.DfLSPmt2.ToString())
                        {
                            dgSurveyChannels[0, k].Value = true;
                        }
                        if (globalData.blnDLMSConfig)
                        {
                            if (lstData[i].EnergyCode.ToString() == globalData.ManditLSEngy1.ToString() || lstData[i].EnergyCode.ToString() == globalData.ManditLSEngy2.ToString())
                            {
                                dgSurveyChannels[0, k].Value = true;
                                dgSurveyChannels.Rows[k].ReadOnly = true;
                            }
                        }
                    }
                    dgInstantaneousPmt.Rows.Clear();
                    List<DataOperation.LibertyMetersMasterData.InstParamMaster> lstDataInstPmt = ObjDataFilter.GetSupportedInstantaneousPmt(globalData.SupportedLoadSurveyIPCodes);
                    for (int i = 0; i < lstDataInstPmt.Count; i++)
                    {
                        k = dgInstantaneousPmt.Rows.Add();
                        dgInstantaneousPmt[1, k].Value = lstDataInstPmt[i].InstParamValue.ToString();
                        dgInstantaneousPmt[2, k].Value = lstDataInstPmt[i].InstParamCode.ToString();
                        if (lstDataInstPmt[i].InstParamCode.ToString() == globalData.DfLSPmt3.ToString())
                        {
                            dgInstantaneousPmt[0, k].Value = true;
                        }
                        if (globalData.blnDLMSConfig)
                        {
                            if (lstDataInstPmt[i].InstParamCode.ToString() == globalData.ManditLSInst1.ToString())
                            {
                                dgInstantaneousPmt[0, k].Value = true;
                                dgInstantaneousPmt.Rows[k].ReadOnly = true;
                            }
                        }
                    }
                    DropUntouchedEdits();
                }

            }

        }

        /// <summary>
        /// Runs on every CheckedChanged of the three radio buttons. Switching SIP raises it for
        /// both the button being checked and the one being unchecked; each call reads the current
        /// state, so the last call's result stands.
        /// </summary>
        private void SIPselected()
        {
            int TotalEngySelected = 0;
            for (int i = 0; i < dgSurveyChannels.Rows.Count; i++)
            {
                if (Convert.ToBoolean(dgSurveyChannels[0, i].Value))
                {
                    TotalEngySelected++;
                }
            }
            for (int i = 0; i < dgInstantaneousPmt.Rows.Count; i++)
            {
                if (Convert.ToBoolean(dgInstantaneousPmt[0, i].Value))
                {
                    TotalEngySelected++;
                }
            }
            int SIP = 0;
            if (rdo15.Checked)
            {
                SIP = 15;
            }
            else if (rdo30.Checked)
            {
                SIP = 30;
            }
            else if (rdo60.Checked)
            {
                SIP = 60;
            }
            // Example: SIP 60 with 2 parameters ticked gives 21600 ÷ 60 = 360 days, and the
            // counter jumps to that maximum.
            int intMaxDays = ((360 * SIP) / (TotalEngySelected * 30));
            NUpDLoadSurveyDays.Maximum = intMaxDays;
            NUpDLoadSurveyDays.Value = intMaxDays;
        }

        private void NUpDLoadSurveyDays_Leave(object sender, EventArgs e)
        {
            // Uses globalData as last loaded, which the constructor's Clear call guarantees is
            // set. A value below the product minimum is raised to that minimum after a message.
            if (NUpDLoadSurveyDays.Value < globalData.MinConfigDaysSupported)
            {
                MessageBox.Show(Properties.Resources.MinLSDays.ToString() + " " + globalData.MinConfigDaysSupported);
                NUpDLoadSurveyDays.Value = globalData.MinConfigDaysSupported;
            }

        }
        private void rdo15_CheckedChanged(object sender, EventArgs e)
        {
            SIPselected();
        }

        private void rdo30_CheckedChanged(object sender, EventArgs e)
        {
            SIPselected();
        }

        private void rdo60_CheckedChanged(object sender, EventArgs e)
        {
            SIPselected();
        }




        private void dgInstantaneousPmt_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Column 1 holds the read-only description; sending Tab moves the keyboard on to the
            // next cell.
            if (dgInstantaneousPmt.CurrentCell.ColumnIndex == 1) { SendKeys.Send("{tab}"); }
        }

        /// <summary>
        /// Under Mono each grid's first row, added with its box still empty, became the current cell in edit mode
        /// (EditOnEnter), and Mono's EndEdit writes that empty edit back when the edit ends (at the latest at the first
        /// click, unticking the locked row 0); Windows writes back only a changed cell. The untouched edit is dropped.
        /// </summary>
        private void DropUntouchedEdits()
        {
            // The Mono.Runtime type exists only under Mono, so on Windows neither edit is
            // cancelled.
            if (Type.GetType("Mono.Runtime") != null) { dgSurveyChannels.CancelEdit(); dgInstantaneousPmt.CancelEdit(); }
        }

        private void dgInstantaneousPmt_Enter(object sender, EventArgs e)
        {
            try
            {
                // Puts the first tick box in focus when the grid is entered; the empty catch
                // covers a grid with no rows, where Rows[0] throws.
                dgInstantaneousPmt.CurrentCell = dgInstantaneousPmt.Rows[0].Cells[0];
            }
            catch { }
        }

        

        private void dgSurveyChannels_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Same Tab skip over the description column as in the instantaneous grid.
            if (dgSurveyChannels.CurrentCell.ColumnIndex == 1) { SendKeys.Send("{tab}"); }
        }

        private void dgSurveyChannels_Enter(object sender, EventArgs e)
        {
            try
            {
                dgSurveyChannels.CurrentCell = dgInstantaneousPmt.Rows[0].Cells[0];
            }
            catch { }
        }


        #endregion Control events
    }
}
