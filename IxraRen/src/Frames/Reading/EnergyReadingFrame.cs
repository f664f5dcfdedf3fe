/*
 * Shows ten energy readings of the connected meter in a two-column list view. Row names come from
 * the master configuration's energy reading list, and values come from the controller's
 * instantaneous data. Update checks the port and then runs the controller's profile read on a
 * worker thread through a delegate's BeginInvoke. The callback switches back to the UI thread,
 * either to fill the values through SetupValues or to show a failure dialog whose text depends on
 * FStatusCode. Values are also redrawn from already held data whenever the frame becomes visible.
 * Save writes a PDF of the reading data through the controller.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using IxraRen.Forms;
using JalnoDor;
using Spark.Extensions;
using ZalviLin;
using System.Globalization;
using System.Threading;

namespace IxraRen.Frames.Reading
{   
    /// <summary>
    /// 
    /// Frame to Display Energy Readings
    /// 
    /// </summary>
    public partial class EnergyReadingFrame : BaseReadingFrame
    {
        #region Private Member Variables

        /// <summary>
        /// Taken from the PanelMeterFrame in the constructor; every meter read, print and status
        /// lookup in this frame goes through its FObjController.
        /// </summary>
        private PanelMeter _panelMeter;

        /// <summary>
        /// Keeps the delegate between BeginInvoke in btnUpdate_Click and EndInvoke in
        /// ReadProfileCallBack, since EndInvoke must be called on the same delegate instance that
        /// started the call.
        /// </summary>
        private ReadProfileDelegate _readProfileDataDelegate;
        /// <summary>
        /// Set to SetFailureStatus inside ReadProfileCallBack so it can be passed to Invoke
        /// together with its opcode argument.
        /// </summary>
        private UpdateProgressForm UpdateProgressFormDelegate;
        /// <summary>
        /// Created in Load and replaced by each CommsBusyState call; SetFailureStatus reuses
        /// whichever instance is current at that moment.
        /// </summary>
        private ConnectionStatusForm frmStatus;
        /// <summary>
        /// Stays -1 until the first read completes; the callback stores the read status here before
        /// invoking SetFailureStatus, which looks up its message text with it.
        /// </summary>
        private int FStatusCode = -1;
        /// <summary>
        /// Assigned in btnSave_Click; PrintPDFCallback ends the asynchronous call through this same
        /// field.
        /// </summary>
        private ReadPrintDelegate _readPrintDataDelegate;
        private delegate void UpdateHandler();
        /// <summary>
        /// Matches the controller's ReadProfieData; the Update click passes 1 for the session and 0
        /// for both entries and the code ID.
        /// </summary>
        private delegate int ReadProfileDelegate(int sessionIDArray, int FromEntry = 0, int ToEntry = 0, int OBISCodeID = 0);
        private delegate int ReadPrintDelegate(string AFileName, bool OpenIt, int sessionID, bool isEnergy, int dropname);
        /// <summary>
        /// Loaded in Load from this frame's own resources; supplies the "ReadEnergy",
        /// "MsgDataNotFound" and "FileExportMessage" texts.
        /// </summary>
        private System.Resources.ResourceManager resources;
        private delegate void UpdateProgressForm(int OpnCode);
        
        #endregion Private Member Variables

        #region Private Member Variables


        
        /// <summary>
        /// Row positions 0 to 9 of the ten designer list items; SetupValues writes values through
        /// these, while PrepareList writes names by literal index, so both must keep the same
        /// order.
        /// </summary>
        private int ActiveImportTotal_RowIndex = 0;
        private int ActiveExportTotal_RowIndex = 1;
        private int ActiveImportFund_RowIndex = 2;
        private int ActiveExportFund_RowIndex = 3;
        private int ReactiveImport_RowIndex = 4;
        private int ReactiveExport_RowIndex = 5;
        private int ReactiveInductive_RowIndex = 6;
        private int ReactiveCapactive_RowIndex = 7;
        private int ApparentActiveI_RowIndex = 8;
        private int ApparentActiveE_RowIndex = 9;
        
               
        #endregion Private Member Variables

        #region Constructor

        /// <summary>
        /// Stores the panel meter before InitializeComponent so the control is built with its data
        /// source already set.
        /// </summary>
        public EnergyReadingFrame(PanelMeterFrame panelMeterFrame)
        {
            _panelMeter = panelMeterFrame.PanelMeter;

            InitializeComponent();
        }

        #endregion Constructor

        #region Event Handlers

        /// <summary>
        /// Order matters: resources must exist before SetStatusMessage(false), which reads the
        /// "ReadEnergy" string from it.
        /// </summary>
        private void EnergyReadingFrame_Load(object sender, EventArgs e)
        {
            frmStatus = new ConnectionStatusForm();
            resources = new System.Resources.ResourceManager(this.GetType());
            PrepareList();
            SetStatusMessage(false);
        }

        /// <summary>
        /// Sets statusbar message
        /// </summary>
        /// <param name="Aflag"></param>
        private void SetStatusMessage(bool Aflag)
        {
            // Fading is always switched off; true only turns the text red and keeps the current
            // text, false turns it green and sets the "ReadEnergy" text.
            fadingLabel1.FadingEnabled = false;
            if (Aflag == true)
            {
                fadingLabel1.ForeColor = Color.Red;
            }
            else
            {
                fadingLabel1.ForeColor = Color.Green;
                fadingLabel1.Text = resources.GetString("ReadEnergy");
            }
        }

        /// <summary>
        /// Function to prepare the data to be dislayed in list view
        /// </summary>
        public void PrepareList()
        {
            // Copies the ten names by index; if the list has fewer than ten entries or a link in
            // the chain is null, the exception is logged and the remaining rows keep their
            // designer text.
            try
            {

                lvEnergyParameters.Items[0].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListEnergyReading[0].EnergyParameterNameReading;
                lvEnergyParameters.Items[1].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListEnergyReading[1].EnergyParameterNameReading;
                lvEnergyParameters.Items[2].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListEnergyReading[2].EnergyParameterNameReading;
                lvEnergyParameters.Items[3].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListEnergyReading[3].EnergyParameterNameReading;
                lvEnergyParameters.Items[4].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListEnergyReading[4].EnergyParameterNameReading;
                lvEnergyParameters.Items[5].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListEnergyReading[5].EnergyParameterNameReading;
                lvEnergyParameters.Items[6].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListEnergyReading[6].EnergyParameterNameReading;
                lvEnergyParameters.Items[7].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListEnergyReading[7].EnergyParameterNameReading;
                lvEnergyParameters.Items[8].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListEnergyReading[8].EnergyParameterNameReading;
                lvEnergyParameters.Items[9].Text = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListEnergyReading[9].EnergyParameterNameReading;
               
            }
            catch (Exception Ex)
            {
                Logger.Log("EnergyReadingFrame", "PrepareList - On Exe: " + Ex.Message);
            }

        }

        /// <summary>
        /// Handler for update button to retrive the values from meter and display it.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
           
            try
            {
                // Disabled so a second read cannot start while one is running; it is re-enabled on
                // port failure, on an exception here, on a failed read in the callback and at the
                // end of SetupValues.
                btnUpdate.Enabled = false;
                lvEnergyParameters.Focus();
                //initialize the progress form
                UpdateProgressStatusPlugIn(-1);

                // A failed port check shows the modal busy dialog with opcode 59 and returns
                // without starting a read.
                if (_panelMeter.FObjController.CheckComport() == false)
                {
                    CommsBusyState(59);
                    Cursor = Cursors.Default;
                    // To enable the button as the serial port is closed after a comm error,since the serial port is closed,
                    // there will not be any further status updation stopping the button to get enabled.
                    btnUpdate.Enabled = true;
                    return;
                }

                UpdateMeterStatusDetailPlugIn(_panelMeter.FObjController.ReturnMeterStatusDetails(_panelMeter.FObjController.FObjConfigurationData, false, true, resources.GetString("ReadEnergy")));
                // BeginInvoke runs the read on a thread-pool thread, and ReadProfileCallBack then
                // runs on that worker thread, which is why it must marshal every UI change through
                // Invoke.
                Cursor = Cursors.WaitCursor;
                //Initialize the delegate
                _readProfileDataDelegate = new ReadProfileDelegate(_panelMeter.FObjController.ReadProfieData);
                //Invoke the class delegate
                _readProfileDataDelegate.BeginInvoke(1, 0, 0, 0, new AsyncCallback(ReadProfileCallBack), null);
            }
            catch (Exception Ex)
            {
                // Only the button is restored here; the cursor keeps whatever state it had when
                // the exception occurred.
                btnUpdate.Enabled = true;
                Logger.Log("EnergyReadingFrame", "btnUpdate_Click - On Exe: " + Ex.Message);
            }
        }

        /// <summary>
        /// To Show Busy state of the serial port to the user
        /// </summary>
        public void CommsBusyState(int Opncode)
        {
            String s = "";
            String Msg = "";
            String ResMsg = "";
            // Replaces the status form created in Load, so a later SetFailureStatus call shows
            // this newer instance.
            frmStatus = new ConnectionStatusForm();
            OperationTypeDescription.SetUpFailure(Opncode, ref s, ref Msg, ref ResMsg);
            frmStatus.SetOperationMessage(s);//sets the form caption description

            // Overrides the message SetUpFailure returned with fixed status message 17; the
            // caption and result text still come from the opcode.
            Msg = StatusMessageDescription.GetStatusMessages(17);
            frmStatus.SetStatusMessage(Msg);
            frmStatus.SetResultMessage(ResMsg);
            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;
            // ShowDialog blocks the caller until the user closes the dialog.
            frmStatus.ShowDialog();
        }
        /// <summary>
        /// Call back function to set the text in controls ans set progress form
        /// </summary>
        /// <param name="ar"></param>
        private void ReadProfileCallBack(IAsyncResult ar)
        {
            try
            {
                int lStatus = 0;
                // EndInvoke returns the read's status and rethrows any exception the read threw,
                // which then lands in the catch below.
                lStatus = _readProfileDataDelegate.EndInvoke(ar);
                FStatusCode = lStatus;
                // Status 0 means success; Invoke runs SetupValues on the UI thread and waits for
                // it to finish.
                if (lStatus == 0)
                {
                    Invoke(new UpdateHandler(SetupValues));
                }
                else
                {
                    // Any nonzero status restores the cursor and button, then shows the failure
                    // dialog with opcode 60; Invoke keeps the worker waiting until that modal
                    // dialog is closed.
                    this.Invoke(new MethodInvoker(delegate
                                {
                                    Cursor = Cursors.Default;
                                    btnUpdate.Enabled = true;
                                }));
                    UpdateProgressFormDelegate = new UpdateProgressForm(SetFailureStatus);
                    Invoke(UpdateProgressFormDelegate, new object[] { 60 });
                }
                // Runs on the worker thread after the UI work above, passing the real status where
                // the click passed -1.
                UpdateProgressStatusPlugIn(lStatus);
            }
            catch (Exception Ex)
            {
                Logger.Log("EnergyReadingFrame", "ReadProfileCallBack - On Exe: " + Ex.Message);
                // BeginInvoke needs a window handle, so cleanup is skipped if the frame's handle
                // does not exist; BeginInvoke is used so this path does not wait on the UI thread.
                if (IsHandleCreated)
                {
                    this.BeginInvoke(new MethodInvoker(delegate
                                {
                                    Cursor = Cursors.Default;
                                    btnUpdate.Enabled = true;
                                }));
                }
            }
        }

        /// <summary>
        /// To set the operation failure status of the progress form
        /// </summary>
        public void SetFailureStatus(int Opncode)
        {
            // Same steps as CommsBusyState, but it reuses the current frmStatus and takes the
            // status text from FStatusCode instead of the fixed message 17.
            String s = "";
            String Msg = "";
            String ResMsg = "";
            OperationTypeDescription.SetUpFailure(Opncode, ref s, ref Msg, ref ResMsg);
            frmStatus.SetOperationMessage(s);//sets the form caption description
            Msg = ZalviLin.StatusMessageDescription.GetStatusMessages(FStatusCode);
            frmStatus.SetStatusMessage(Msg);
            frmStatus.SetResultMessage(ResMsg);
            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;
            frmStatus.ShowDialog();
        }

        /// <summary>
        /// is used for editing Nan numbers
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private bool isNan(double value)
        {
            // Gives the same result as Double.IsNaN for every input.
            if (Double.IsNaN(value))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// To Retrieve the read Data and bind them to listview control
        /// </summary>
        private void SetupValues()
        {
            try
            {
                // Without instantaneous data the method returns before touching the list, so rows
                // keep their previous values and the button state is unchanged.
                if (_panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData == null)
                {
                    fadingLabel1.Text = resources.GetString("MsgDataNotFound");
                    SetStatusMessage(false);
                    return;
                }

                lvEnergyParameters.SuspendLayout();

                // The month abbreviation follows the thread culture set in VisibleChanged; hours
                // use the 24-hour clock.
                lblDate.Text = _panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.MeterDateTime.ToString("dd-MMM-yyyy HH:mm:ss");

                #region Energy_kWh_kVAh
                
                // One energy multiplier scales all ten raw values; each product is rounded to two
                // places and shown with two decimals, e.g. 123456 × 0.001 = 123.456 → "123.46".
                // Math.Round defaults to rounding half to even, so 0.125 becomes "0.12".
                Double unitsMultiplier = DLMSReadingConstants.GetUnitsMultiplier(DLMSReadingConstants.ParamType.pEnergy);
                double dValue = 0.0d;

                // Active Import Total
                dValue = Convert.ToDouble(_panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.ActiveImportTotalEnergy) * unitsMultiplier;
                lvEnergyParameters.Items[ActiveImportTotal_RowIndex].SubItems[1].Text = (Math.Round(dValue, 2)).ToString("#0.00");
                // Active Export Total
                dValue = Convert.ToDouble(_panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.ActiveExportTotalEnergy) * unitsMultiplier;
                lvEnergyParameters.Items[ActiveExportTotal_RowIndex].SubItems[1].Text = (Math.Round(dValue, 2)).ToString("#0.00");

                // Active Import Fund
                dValue = Convert.ToDouble(_panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.ActiveImportFundaEnergy) * unitsMultiplier;
                lvEnergyParameters.Items[ActiveImportFund_RowIndex].SubItems[1].Text = (Math.Round(dValue, 2)).ToString("#0.00");
                //Active Export Fund
                dValue = Convert.ToDouble(_panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.ActiveExportFundaEnergy) * unitsMultiplier;
                lvEnergyParameters.Items[ActiveExportFund_RowIndex].SubItems[1].Text = (Math.Round(dValue, 2)).ToString("#0.00");

                // Reactive Import Energy
                dValue = Convert.ToDouble(_panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.ReactiveImportEnergy) * unitsMultiplier;
                lvEnergyParameters.Items[ReactiveImport_RowIndex].SubItems[1].Text = (Math.Round(dValue, 2)).ToString("#0.00");
                // Reactive Export energy
                dValue = Convert.ToDouble(_panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.ReactiveExportEnergy) * unitsMultiplier;
                lvEnergyParameters.Items[ReactiveExport_RowIndex].SubItems[1].Text = (Math.Round(dValue, 2)).ToString("#0.00");

                // Reactive Inductive Energy
                dValue = Convert.ToDouble(_panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.ReactiveInductiveEnergy) * unitsMultiplier;
                lvEnergyParameters.Items[ReactiveInductive_RowIndex].SubItems[1].Text = (Math.Round(dValue, 2)).ToString("#0.00");
                // Reactive Capacitive Energy
                dValue = Convert.ToDouble(_panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.ReactiveCapactiveEnergy) * unitsMultiplier;
                lvEnergyParameters.Items[ReactiveCapactive_RowIndex].SubItems[1].Text = (Math.Round(dValue, 2)).ToString("#0.00");

                // Active Import Apparent
                dValue = Convert.ToDouble(_panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.ApparentActiveImport) * unitsMultiplier;
                lvEnergyParameters.Items[ApparentActiveI_RowIndex].SubItems[1].Text = (Math.Round(dValue, 2)).ToString("#0.00");
                // Active Export Apparent
                dValue = Convert.ToDouble(_panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FObjInstData.FInstData.ApparentActiveExport) * unitsMultiplier;
                lvEnergyParameters.Items[ApparentActiveE_RowIndex].SubItems[1].Text = (Math.Round(dValue, 2)).ToString("#0.00");
               
                #endregion Energy_kWh_kVAh

                // Rows 1, 3, 5, 7 and 9 get the Info background for striping; even rows keep their
                // default colour.
                for (int i = 0; i < lvEnergyParameters.Items.Count; i++)
                {
                    if (i % 2 != 0)
                    {
                        lvEnergyParameters.Items[i].BackColor = SystemColors.Info;
                    }
                }

                // Reached only after all ten values are written, ending a successful Update.
                btnUpdate.Enabled = true;
                Cursor = Cursors.Default;
            }

            catch (Exception Ex)
            {
                Logger.Log("EnergyReadingFrame", "v - On Exe: " + Ex.Message);
            }
        }

        /// <summary>
        /// Eventhandler for Control visiblechanged event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EnergyReadingFrame_VisibleChanged(object sender, EventArgs e)
        {
            // Replaces the thread's culture object with a new CultureInfo of the same name; the
            // culture drives month names and number formatting in SetupValues.
            CultureInfo currentCultureInfo = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo(currentCultureInfo.Name);
            
            // Only the becoming-visible change acts: it sets help context "132", refreshes the
            // status details and redraws values from data the controller already holds, without a
            // new meter read.
            if (this.Visible == true)
            {
                BaseListboxFrame.HelpContextID = "132";
                UpdateMeterStatusDetailPlugIn(_panelMeter.FObjController.ReturnMeterStatusDetails(_panelMeter.FObjController.FObjConfigurationData, false, true, resources.GetString("ReadEnergy")));
                SetupValues();
            }
        }

        
        /// <summary>
        /// Call back function for exporting the file to PDF
        /// </summary>
        /// <param name="ar"></param>
        private void PrintPDFCallback(IAsyncResult ar)
        {
            try
            {
                // EndInvoke waits for the print to finish and rethrows any exception it threw into
                // the catch below.
                _readPrintDataDelegate.EndInvoke(ar);
                this.Invoke(new MethodInvoker(delegate
                {
                    Cursor = Cursors.Default;
                }));

                // Shown from the thread that runs this callback, after the cursor was reset on the
                // UI thread.
                System.Windows.Forms.MessageBox.Show(resources.GetString("FileExportMessage"), "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                Logger.Log("EnergyReadingFrame", "PrintPDFCallback - On Exe: " + ex.Message);
            }
        }

        /// <summary>
        /// Event handler when clicking save button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            
            try
            {

                // The delegate is called directly below, not through BeginInvoke, so the print
                // runs synchronously on the UI thread before the message appears.
                _readPrintDataDelegate = new ReadPrintDelegate(_panelMeter.FObjController.PrintDLMSReadingData);

                SaveFileDialog saveFileDialog_Report = new SaveFileDialog();
                // DefaultExt makes the dialog append .PDF when the user types a name without an
                // extension; Cancel skips both the print and the message.
                saveFileDialog_Report.Filter = "PDF Files | *.PDF";
                saveFileDialog_Report.DefaultExt = "PDF";
                if (saveFileDialog_Report.ShowDialog() == DialogResult.OK)
                {
                    String FileName = saveFileDialog_Report.FileName;
                    // Arguments: target file, do not open it, session 1, energy data true, and 1
                    // for the last parameter.
                    _readPrintDataDelegate(FileName, false, 1, true, 1);

                    System.Windows.Forms.MessageBox.Show(new System.Resources.ResourceManager(this.GetType()).GetString("FileExportMessage"), "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("EnergyReadingFrame ", "btnSave_Click :" + ex.Message);
            }
            
        }
        #endregion Event Handlers

        #region Private Functions

            /// <summary>
            /// Shows help for the current context ID, which VisibleChanged sets to "132" each time
            /// this frame becomes visible.
            /// </summary>
            private void btnHelp_Click(object sender, EventArgs e)
            {                
                ShowHelpUsingContextIDPlugIn();
            }            
        #endregion Private Functions
    }
}
