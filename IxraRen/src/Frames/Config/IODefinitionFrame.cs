/*
 * Builds a table of pin-to-function assignments for the pulse outputs and digital inputs of a
 * panel meter, and reads or writes configuration section 9 on the device. The user picks a pin and
 * a function on the Output or Input tab. Add then either appends a row to the shared DataTable or
 * rewrites the row already held for that pin and tab, and the grid shows the table through a
 * BindingSource. Read and Apply first check the port, then start the controller's get or set call
 * with delegate BeginInvoke and show a modal status dialog. The completion callback marshals back
 * to the UI thread and updates that same dialog, held in frmStatus, with success or failure.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using IxraRen.Forms;
using IxraRen;
using System.Linq;

using JalnoDor;



namespace IxraRen.Frames.Config
{
    public partial class IODefinitionFrame : BaseConfigFrame
    {
        #region Member Variables
        /// <summary>
        /// Taken from the owning frame in the constructor; all device traffic goes through its
        /// FObjController.
        /// </summary>
        private PanelMeter _panelMeter;
        PanelMeterFrame _panelMeterFrame;
        /// <summary>
        /// Holds every defined row. GenerateDataTable adds its columns on Load, and
        /// GenerateDataSource writes cells by position 0 to 6, so the column order must stay fixed.
        /// </summary>
        private DataTable Dt = new DataTable();
        /// <summary>
        /// Matches the controller's GetConfigurationData and SetConfigurationData, which take a
        /// section number and return a status code; both callbacks treat 0 as success.
        /// </summary>
        delegate int ConfigurationDelegate(int ASectionNo);
        delegate void UpdateProgressForm(int OpnCode);
        delegate void UpdateHandler();
        private ConfigurationDelegate _SetConfigurationDelegate;
        private ConfigurationDelegate _GetConfigurationDelegate;
        private UpdateProgressForm UpdateProgressFormDelegate;
        ConnectionStatusForm frmStatus;
        /// <summary>
        /// Status code from the most recent read or apply, stored by the callbacks so that
        /// SetFailureStatus can look up its status text.
        /// </summary>
        private int FStatusCode = -1;
        #endregion

        #region Constructor
        public IODefinitionFrame(PanelMeterFrame panelMeterFrame)
        {

            this._panelMeter = panelMeterFrame.PanelMeter;
            _panelMeterFrame = panelMeterFrame;
            InitializeComponent();
        }
        #endregion

        /// <summary>
        /// GenerateDataTable must run before any Add, because GenerateDataSource writes cells by
        /// index into the columns it creates.
        /// </summary>
        private void IODefinitionFrame_Load(object sender, EventArgs e)
        {
            SetUpGUI();
            EnableDisableControls();
            SetUpData();
            GenerateDataTable();
            SetUpValues();
        }

        private void readBtn_Click_1(object sender, EventArgs e)
        {
           
            this.UpdateProgressStatusPlugIn(-1);
            // When the port check fails, a failure dialog for operation 18 is shown and no read is
            // started.
            if (_panelMeter.FObjController.CheckComport() == false)
            {
                this.CommsBusyState(18);
                return;
            }
            _GetConfigurationDelegate = _panelMeter.FObjController.GetConfigurationData;
            // Returns at once; GetConfigurationData runs off the UI thread and
            // ReadConfigurationCallBack runs when it finishes.
            _GetConfigurationDelegate.BeginInvoke(9, new AsyncCallback(ReadConfigurationCallBack), null);
            UpdateProgressFormDelegate = new UpdateProgressForm(SetUpProgress);
            // Runs SetUpProgress on the UI thread, which shows frmStatus modally. This call blocks
            // until that dialog closes, while its message loop still processes the callback's
            // Invoke that updates the dialog.
            this.Invoke(UpdateProgressFormDelegate, 18);
        }

        private void applyBtn_Click_1(object sender, EventArgs e)
        {
            
            this.UpdateProgressStatusPlugIn(-1);
            if (_panelMeter.FObjController.CheckComport() == false)
            {
                this.CommsBusyState(17);
                return;
            }
            // Precheck for section 9; when it fails, a local dialog explains why and nothing is
            // sent to the device.
            if (_panelMeter.FObjController.SectionStatusBeforeApplyingTar(9))
            {
                _SetConfigurationDelegate = _panelMeter.FObjController.SetConfigurationData;
                _SetConfigurationDelegate.BeginInvoke(9, new AsyncCallback(SetConfigurationCallBack), null);
                UpdateProgressFormDelegate = new UpdateProgressForm(SetUpProgress);
                this.Invoke(UpdateProgressFormDelegate, 17);
            }
            else
            {
                frmStatus = new ConnectionStatusForm();
                frmStatus.SetOperationMessage("Set Configuration");
                frmStatus.SetStatusMessage("PreCheck failed");
                frmStatus.SetResultMessage("Logical Section Should be configured before applying");
                frmStatus.FButtonOK.Enabled = true;
                frmStatus.FPict.Enabled = false;
                frmStatus.ShowDialog();
            }
        }

        private void cmbbxOutputFunction_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only function index 1 shows the channel and multiplier group; any other index hides
            // it.
            if (cmbbxOutputFunction.SelectedIndex == 1)
            {
                grpbxEnergyChannel.Visible = true;
            }
            else
            {
                grpbxEnergyChannel.Visible = false;
            }
        }

        private void cmbbxInputFunct_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only input function index 1 shows the period group; any other index hides it.
            if (cmbbxInputFunct.SelectedIndex == 1)
            {
                grpbxPeriod.Visible = true;
            }
            else
            {
                grpbxPeriod.Visible = false;
            }
        }

        /// <summary>
        /// ValidateRecords returns the pin of a row that already uses the chosen function, and any
        /// value above 0 blocks the add and shows that pin. Otherwise CheckEditRecord rewrites the
        /// row for the same pin and tab and returns 1, or a new row is appended. The table is then
        /// rebound in either case.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            int i = ValidateRecords();
            if (i > 0)
            {
                MessageBox.Show(ResourceFile.Rx_IODefinition.LBL_FUNCTIONDEFINED + ": " + i);
            }
            else
            {
                if (CheckEditRecord() <= 0)
                {
                    DataRow Dr;
                    Dr = Dt.NewRow();
                    GenerateDataSource(Dr);
                    Dt.Rows.Add(Dr);
                }
            }

            bsrc.DataSource = Dt;
            dgrvIODefinition.DataSource = bsrc;
            FillIODefinitionValues();

            if (dgrvIODefinition.Rows.Count == 1)
                MakeColumnInvisble();
        }

        private void dgrvIODefinition_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            // Answering No cancels the delete. Answering Yes shows the success message before the
            // grid removes the row.
            if (MessageBox.Show(ResourceFile.Rx_IODefinition.LBL_DeleteWarning,ResourceFile.Rx_IODefinition.LBL_ConfirmDelete , MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                e.Cancel = true;
            }
            else
            {
                MessageBox.Show(ResourceFile.Rx_IODefinition.LBL_DeleteSucess, ResourceFile.Rx_IODefinition.LBL_SucessDelete, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void dgrvIODefinition_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            FillIODefinitionValues();
        }

        private void FillIODefinitionValues()
        {
        }

        /// <summary>
        /// Columns are created with the default string type, which is why ValidateRecords reads
        /// them with Field&lt;string&gt; and compares them against Convert.ToString of combo
        /// indexes.
        /// </summary>
        private void GenerateDataTable()
        {
            DataColumn DtCl1 = new DataColumn(ResourceFile.Rx_IODefinition.COL_PIN);
            DataColumn DtCl2 = new DataColumn(ResourceFile.Rx_IODefinition.COL_STATE);
            DataColumn DtCl3 = new DataColumn(ResourceFile.Rx_IODefinition.COL_FUNCTION);
            DataColumn DtCl4 = new DataColumn(ResourceFile.Rx_IODefinition.COL_FunctionNo);
            DataColumn DtCl5 = new DataColumn(ResourceFile.Rx_IODefinition.COL_ChannelNO);
            DataColumn DtCl6 = new DataColumn(ResourceFile.Rx_IODefinition.COL_MULNo);
            DataColumn DtCl7 = new DataColumn(ResourceFile.Rx_IODefinition.COL_PerdNo);

            Dt.Columns.Add(DtCl1);
            Dt.Columns.Add(DtCl2);
            Dt.Columns.Add(DtCl3);
            Dt.Columns.Add(DtCl4);
            Dt.Columns.Add(DtCl5);
            Dt.Columns.Add(DtCl6);
            Dt.Columns.Add(DtCl7);
        }

        /// <summary>
        /// Replaces the designer texts with resource strings. Read and Apply are disabled when the
        /// controller is in offline mode.
        /// </summary>
        private void SetUpGUI()
        {
            tbcIODefinition.TabPages[0].Text = ResourceFile.Rx_IODefinition.LBL_OUTPUT;
            tbcIODefinition.TabPages[1].Text = ResourceFile.Rx_IODefinition.LBL_INPUT;

            lblChannel.Text = ResourceFile.Rx_IODefinition.LBL_CHANNEL;
            lblFunction.Text = ResourceFile.Rx_IODefinition.LBL_FUNCTION;
            lblOuputNo.Text = ResourceFile.Rx_IODefinition.LBL_OUTPUTNO;
            lblMultiplier.Text = ResourceFile.Rx_IODefinition.LBL_MULTIPLIER;

            lblInputFunction.Text = ResourceFile.Rx_IODefinition.LBL_FUNCTION;
            lblInputNo.Text = ResourceFile.Rx_IODefinition.LBL_INPUTNO;
            lblPeriods.Text = ResourceFile.Rx_IODefinition.LBL_PERIOD;
            lblInMinutes.Text = ResourceFile.Rx_IODefinition.LBL_INIMNUTES;
            lblDelete.Text = ResourceFile.Rx_IODefinition.LBL_DELETE;
            btnAdd.Text = ResourceFile.Rx_IODefinition.BTN_ADD;

            FdgLblErrorMsg.Text = ResourceFile.Rx_IODefinition.LBL_IODEFINITIONINFO;
            applyBtn.Enabled = true;
            readBtn.Enabled = true;
            if (_panelMeter.FObjController.IsOfflineMode == true)
            {
                applyBtn.Enabled = false;
                readBtn.Enabled = false;
            }
        }

        private void EnableDisableControls()
        {

        }

        private void SetUpData()
        {
        }

        /// <summary>
        /// Returns 0 for output function index 1, so several outputs may share that function.
        /// Otherwise it looks for a row on the current tab with the same function number; on the
        /// Input tab the period must match too, meaning the period index when the function is 1 and
        /// "0" otherwise. For example, if pin 4 already holds input function 1 with period index 2,
        /// adding the same pair for another pin returns 4, while period index 3 returns 0. A
        /// matching row for the same pin also counts.
        /// </summary>
        private int ValidateRecords()
        {
            if (cmbbxOutputFunction.SelectedIndex == 1)
                return 0;
            if (bsrc.DataSource != null)
            {
                // This local shadows the field. bsrc.DataSource stays null until the first Add
                // binds it, so the first add always passes.
                DataTable Dt = (DataTable)bsrc.DataSource;
                List<DataRow> exists;


                if (tbcIODefinition.SelectedIndex == 0)
                    exists = Dt.AsEnumerable().Where(Data => { return Data.Field<string>(ResourceFile.Rx_IODefinition.COL_FunctionNo) == Convert.ToString(cmbbxOutputFunction.SelectedIndex) && Data.Field<string>(ResourceFile.Rx_IODefinition.COL_STATE) == tabPage1.Text; }).ToList();
                else
                    exists = Dt.AsEnumerable().Where(Data => { return Data.Field<string>(ResourceFile.Rx_IODefinition.COL_FunctionNo) == Convert.ToString(cmbbxInputFunct.SelectedIndex) && Data.Field<string>(ResourceFile.Rx_IODefinition.COL_STATE) == tabPage2.Text && Data.Field<string>(ResourceFile.Rx_IODefinition.COL_PerdNo) == (cmbbxInputFunct.SelectedIndex == 1 ? Convert.ToString(cmbPeriods.SelectedIndex) : "0"); }).ToList();

                if (exists.Count > 0)
                {
                    return Convert.ToInt32(exists.First()[ResourceFile.Rx_IODefinition.COL_PIN]);
                }
                return 0;
            }
            return 0;
        }

        /// <summary>
        /// Matches on pin text plus tab text, rewrites the first matching row in place through
        /// GenerateDataSource and returns 1, so each pin keeps one row per tab. Returns 0 when no
        /// row matches.
        /// </summary>
        private int CheckEditRecord()
        {
            if (bsrc.DataSource != null)
            {
                DataTable Dt = (DataTable)bsrc.DataSource;
                var exists = Dt.AsEnumerable().Where(Data => { return Data.Field<string>(ResourceFile.Rx_IODefinition.COL_PIN) == (tbcIODefinition.SelectedIndex == 0 ? cmbbxOutputNo.Text : cmbbxInputNo.Text) && Data.Field<string>(ResourceFile.Rx_IODefinition.COL_STATE) == (tbcIODefinition.SelectedIndex == 0 ? tabPage1.Text : tabPage2.Text); }).ToList();
                if (exists.Count > 0)
                {
                    foreach (DataRow Dr in Dt.Rows)
                    {
                        if (Convert.ToString(Dr[ResourceFile.Rx_IODefinition.COL_PIN]) == (tbcIODefinition.SelectedIndex == 0 ? cmbbxOutputNo.Text : cmbbxInputNo.Text))
                        {
                            if (Convert.ToString(Dr[ResourceFile.Rx_IODefinition.COL_STATE]) == (tbcIODefinition.SelectedIndex == 0 ? tabPage1.Text : tabPage2.Text))
                            {
                                GenerateDataSource(Dr);
                                break;
                            }
                        }
                    }
                    return 1;
                }

                return 0;
            }
            return 0;
        }

        private void MakeColumnInvisble()
        {
            dgrvIODefinition.Columns[ResourceFile.Rx_IODefinition.COL_FunctionNo].Visible = false;
            dgrvIODefinition.Columns[ResourceFile.Rx_IODefinition.COL_ChannelNO].Visible = false;
            dgrvIODefinition.Columns[ResourceFile.Rx_IODefinition.COL_MULNo].Visible = false;
            dgrvIODefinition.Columns[ResourceFile.Rx_IODefinition.COL_PerdNo].Visible = false;
        }

        /// <summary>
        /// Cell layout: 0 pin, 1 tab text, 2 display text, 3 function index, 4 channel index, 5
        /// multiplier index, 6 period index. For output function 1, the channel text is cut to its
        /// first 10 characters and trimmed. For example, function "F", channel "Channel ABCDEF" and
        /// multiplier "10" give "F Channel AB x10".
        /// </summary>
        private void GenerateDataSource(DataRow Dr)
        {
            if (tbcIODefinition.SelectedIndex == 0)
            {
                Dr[0] = cmbbxOutputNo.Text;
                Dr[1] = tabPage1.Text;

                if (cmbbxOutputFunction.SelectedIndex == 1)
                {
                    Dr[2] = cmbbxOutputFunction.Text + " " + (cmbbxEnergyChannel.Text.Length > 10 ? cmbbxEnergyChannel.Text.Substring(0, 10).Trim() : cmbbxEnergyChannel.Text) + " x" + cmbbxMultiplier.Text;
                    Dr[5] = cmbbxMultiplier.SelectedIndex;
                }
                else
                {
                    Dr[5] = "0";
                    Dr[2] = cmbbxOutputFunction.Text;
                }
                Dr[3] = cmbbxOutputFunction.SelectedIndex;
                Dr[6] = "0";

            }
            else
            {
                Dr[0] = cmbbxInputNo.Text;
                Dr[1] = tabPage2.Text;
                if (cmbbxInputFunct.SelectedIndex == 1)
                {
                    Dr[2] = cmbbxInputFunct.Text + " " + cmbPeriods.Text + " " + ResourceFile.Rx_IODefinition.LBL_Min;
                    Dr[6] = cmbPeriods.SelectedIndex;
                }
                else
                {
                    Dr[6] = "0";
                    Dr[2] = cmbbxInputFunct.Text;
                }
                Dr[3] = cmbbxInputFunct.SelectedIndex;
            }
            // Written for both tabs from the channel combo, whether or not its group is visible.
            Dr[4] = cmbbxEnergyChannel.SelectedIndex;

        }

        private void SetUpValues()
        {
        }

        /// <summary>
        /// Runs on the worker thread. The code is stored in FStatusCode before the UI update so
        /// that SetFailureStatus can use it, and Invoke moves the dialog update onto the UI thread.
        /// </summary>
        public void SetConfigurationCallBack(IAsyncResult ar)
        {
            int Opncode = _SetConfigurationDelegate.EndInvoke(ar);
            FStatusCode = Opncode;
            if (Opncode == 0)

                UpdateProgressFormDelegate = new UpdateProgressForm(SetSuccessStatus);

            else

                UpdateProgressFormDelegate = new UpdateProgressForm(SetFailureStatus);
            this.Invoke(UpdateProgressFormDelegate, 17);
        }

        /// <summary>
        /// Creates a new dialog and keeps it in frmStatus, which the later success or failure
        /// update writes to; ShowDialog blocks until that dialog closes.
        /// </summary>
        public void SetUpProgress(int OpnCode)
        {
            string Operation = "";
            string Status = "";
            string Result = "";
            frmStatus = new ConnectionStatusForm();

            ZalviLin.OperationTypeDescription.SetUpProgress(OpnCode, ref Operation, ref Status, ref Result);
            frmStatus.SetOperationMessage(Operation);
            frmStatus.SetStatusMessage(Status);
            frmStatus.SetResultMessage(Result);
            frmStatus.ShowDialog();
        }

        /// <summary>
        /// Setting DialogResult on the shown modal dialog closes it, which lets the blocked Invoke
        /// in the button handler return.
        /// </summary>
        public void SetSuccessStatus(int OpnCode)
        {
            string Operation = "";
            string Status = "";
            string Result = "";

            ZalviLin.OperationTypeDescription.SetUpSuccess(OpnCode, ref Operation, ref Status, ref Result);

            frmStatus.SetOperationMessage(Operation);
            frmStatus.SetStatusMessage(Status);
            frmStatus.SetResultMessage(Result);
            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;
            frmStatus.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Replaces the status text with the message for FStatusCode. The dialog stays open until
        /// the user presses OK.
        /// </summary>
        public void SetFailureStatus(int Opncode)
        {
            string Operation = "";
            string Status = "";
            string Result = "";

            ZalviLin.OperationTypeDescription.SetUpFailure(Opncode, ref Operation, ref Status, ref Result);
            frmStatus.SetOperationMessage(Operation);
            Status = ZalviLin.StatusMessageDescription.GetStatusMessages(FStatusCode);
            frmStatus.SetStatusMessage(Status);
            frmStatus.SetResultMessage(Result);
            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;
            frmStatus.FButtonOK.Focus();
        }

        /// <summary>
        /// The status text always comes from code 17, whatever Opncode is passed; Opncode only
        /// selects the operation and result texts.
        /// </summary>
        public void CommsBusyState(int Opncode)
        {
            string Operation = "";
            string Status = "";
            string Result = "";
            frmStatus = new ConnectionStatusForm();

            ZalviLin.OperationTypeDescription.SetUpFailure(Opncode, ref Operation, ref Status, ref Result);
            frmStatus.SetOperationMessage(Operation);
            Status = ZalviLin.StatusMessageDescription.GetStatusMessages(17);
            frmStatus.SetStatusMessage(Status);
            frmStatus.SetResultMessage(Result);
            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;
            frmStatus.FButtonOK.Focus();
            frmStatus.ShowDialog();
        }

        /// <summary>
        /// On success, after the success status is shown, SetUpValues is invoked on the UI thread
        /// to refresh the controls from the data just read.
        /// </summary>
        public void ReadConfigurationCallBack(IAsyncResult ar)
        {
            int Opncode = 0;
            Opncode = _GetConfigurationDelegate.EndInvoke(ar);
            FStatusCode = Opncode;
            if (Opncode == 0)
            {
                UpdateProgressFormDelegate = new UpdateProgressForm(SetSuccessStatus);
                this.Invoke(UpdateProgressFormDelegate, new object[] { 18 });
                this.Invoke(new UpdateHandler(SetUpValues));
            }
            else
            {
                UpdateProgressFormDelegate = new UpdateProgressForm(SetFailureStatus);
                this.Invoke(UpdateProgressFormDelegate, new object[] { 18 });
            }
        }
    }
}
