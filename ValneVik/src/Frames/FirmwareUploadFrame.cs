using JalnoDor;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ValneVik.Forms;
using Evnevio.EvviFen;
using Evnevio.Communication;
using Evnevio.Communication.Connections;
using Evnevio.SRecordLibrary;
using System.IO.Ports;
using System.Reflection;
using System.IO;
using ValneVik.Components;
using ValneVik.Properties;

namespace ValneVik.Frames {
    public class FirmwareUploadFrame : BaseReadingFrame {
        private ProTransducer _proTransducer;
        private UploadStatusForm _upLoadStatusForm = new UploadStatusForm();

        // Status of Upload ... Flash MCU
        private UpLoadStatus _upLoadStatus;

        private string _filename = string.Empty;

        //MainFrame refence
        private MainFrame _mainFrame;
        public MainFrame MainFrameHolder { get { return _mainFrame; } internal set { _mainFrame = value; } }

        private SRecordFile _applicationFile;
        private string _errorMessage = string.Empty;
        private int _totalUploadSize;
        private bool _isUploaded = false;

        public FirmwareUploadFrame() {
            InitializeComponent();
            // Stop flickering
            StyleHelper.DisableFlicker(this.detailedMessagesLbx);

        }
        
        private void FirmwareUploadFrame_VisibleChanged(object sender, EventArgs e) {
            // While an upload is Started, hiding the frame keeps its state, and showing it picks
            // up the transducer again.
            if (!this.Visible && _upLoadStatus != UpLoadStatus.Started) {
                uploadFirmwareBtn.Enabled = false;
                filenameEdt.Text = "...";
                detailedMessagesLbx.Items.Clear();
                uploadProgressBar.Value = 0;
            }
            else {
                // The transducer is taken again from the tree's current selection each time, so an
                // upload targets the unit that is selected when the frame is shown.
                TransducerFrame tf = MainFrame.GetTransducerFrame(_mainFrame.treeNode.TreeView.SelectedNode);
                _proTransducer = tf.Transducer;
            }
        }

        public override void SetLanguage(CultureInfo cultureInfo) {
            base.SetLanguage(cultureInfo);
            
            SuspendLayout();
            Cursor.Current = Cursors.WaitCursor;
            Helpers.ApplyCulture(this, cultureInfo);
            ResumeLayout();
        }

        #region Firmware Button Events

        private void chooseFirmwareFileBtn_Click(object sender, EventArgs e) {
            // Open dialog for a file
            openFileDialog.FileName = Settings.Default.LastUploadedFirmware; // Previous location
            if (openFileDialog.ShowDialog() == DialogResult.OK) {
                _filename = openFileDialog.FileName;
                filenameEdt.Text = _filename;

                //set the firmware default path to the last uploaded for convenience
                Settings.Default.LastUploadedFirmware = _filename;

                SetStatusLabelText(Resources.LoadingApplication);
                Application.UseWaitCursor = true;
                Cursor.Current = Cursors.WaitCursor;
                uploadProgressBar.Value = 0;
                // No other file is chosen or uploaded till this one is loaded.
                uploadFirmwareBtn.Enabled = false;
                chooseFirmwareFileBtn.Enabled = false;
                applicationLoaderWorker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Reset progress bar to 0 and clear the output list. Then enable the BackGroundWorker
        /// using what's in the filename edit box
        /// Start the Worker that uploads, progress bar is reset to 0
        /// </summary>
        private void uploadFirmwareBtn_Click(object sender, EventArgs e) {
            uploadProgressBar.Value = 0;
            detailedMessagesLbx.Items.Clear();
            uploadFirmwareBtn.Enabled = false;
            chooseFirmwareFileBtn.Enabled = false;
            _upLoadStatus = UpLoadStatus.Started;
            uploadWorker.RunWorkerAsync(_proTransducer);
            // ShowDialog blocks here until the status form is closed. While the dialog is open,
            // the worker's ProgressChanged events still run because the modal loop pumps messages.
            _upLoadStatusForm.ReportProgress("", UpLoadStatus.NotStarted);
            _upLoadStatusForm.ShowDialog();
        }
        
        private void applicationLoaderWorker_DoWork(object sender, DoWorkEventArgs e) {
            _applicationFile = new SRecordFile(_filename);
            // A progress value of 0 together with a record count tells the UI thread to reset the
            // bar. The calls that follow, with 1 and no state, each advance it by one.
            applicationLoaderWorker.ReportProgress(0, _applicationFile.Records.Count);
            _totalUploadSize = 0;

            foreach (SRecord record in _applicationFile.Records) {
                _totalUploadSize += record.ToString().Length;
                applicationLoaderWorker.ReportProgress(1);
            }
        }
        /// <summary>
        /// Make sure we don't flicker or slow
        /// </summary>
        private void applicationLoaderWorker_ProgressChanged(object sender, ProgressChangedEventArgs e) {
            // used to clear and initalize the progress bar, This has to happen on the main UI thread
            if (e.ProgressPercentage == 0 && e.UserState != null) {
                InitializeProgressBar(0, (int)e.UserState);
            }
                // used to report the progress
            else {
                ReportProgressChange(e.ProgressPercentage);
            }
        }
        /// <summary>
        /// Check the version of the S-Record data to make sure it is equal to or greater than
        /// the firmware on the unit
        /// </summary>
        private void applicationLoaderWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            // The maximum counts characters, not records: it is the sum of the record string
            // lengths. Progress is advanced by sendLine.Length per acknowledged record, so both
            // sides measure the same unit.
            uploadProgressBar.Maximum = _totalUploadSize;

            _upLoadStatusForm.ProgressBarMaximum = _totalUploadSize;

            // Loading a new file resets the flag, so the next upload adds the loader size to the
            // new maximum again.
            if (_isUploaded) {
                _isUploaded = false;
            }
            InitializeProgressBar();
            ClearStatusLabelText();
            Application.UseWaitCursor = false;
            Cursor.Current = Cursors.Default;
            chooseFirmwareFileBtn.Enabled = true;
            // A file that could not be read leaves the upload off, so no earlier file is checked or uploaded.
            if (e.Error != null) {
                MessageForm mf = new MessageForm(Resources.UploadFailureCaption, e.Error.Message, MessagePicture.Error, MessageFormButtons.Ok);
                mf.ShowDialog();
                return;
            }

            // Internal program versions skip the version check and always enable the upload
            // button.
            if (MainFrame.ProgramVersion == ProgramVersions.InternalVersion) {
                // Can't have this happen. SRecord files are 100% different from our internal versions
                // so comparing like this is no good
                uploadFirmwareBtn.Enabled = true;
                return;
            }

            // The address is passed to GetDataAtAddress as an uppercase hex string with no prefix.
            String addr = String.Format("{0:X}", (uint)0x3F7F69);    // memory location for version
            String metaData = _applicationFile.GetDataAtAddress(addr, 6);
            Version srecVersion = _proTransducer.InternalsReader.FirmwareVersion.GetVersion(2);
            Version appVersion = new Version(0, 0);
            // Six bytes give twelve hex characters: the first four are the major number and the
            // next four the minor number. For example, "000300120000" gives version 3.18. If the
            // data is any other length, appVersion stays at 0.0, so it is lower than any unit
            // version and the upload button is disabled.
            if (metaData.Length == 12) {
                appVersion = new Version(Int32.Parse(metaData.Substring(0, 4), System.Globalization.NumberStyles.HexNumber),
                                            Int32.Parse(metaData.Substring(4, 4), System.Globalization.NumberStyles.HexNumber));
            }

            if (appVersion < srecVersion) {
                String messageLine2 = String.Format(Resources.UploadFailureMessage, appVersion.ToString(2), srecVersion.ToString(2));
                MessageForm mf = new MessageForm(Resources.UploadFailureCaption, messageLine2, MessagePicture.Info, MessageFormButtons.Ok);
                mf.ShowDialog();
            }

            if (appVersion > MainFrame.GetProductVersion(2)) {
                String messageLine2 = String.Format(Resources.UploadFailureMessage, appVersion.ToString(2), srecVersion.ToString(2));
                MessageForm mf = new MessageForm(Resources.VersionConflictCaption, messageLine2, MessagePicture.Info, MessageFormButtons.Ok);
                mf.ShowDialog();
            }
            // A file newer than this program only produces a warning, but a file older than the
            // unit's firmware leaves the upload button disabled.
            uploadFirmwareBtn.Enabled = (appVersion >= srecVersion);
        }

        private void SendSxCommand(SerialPort serialPort, String sendString) {
            // To handle timing problems, set the !RTS bit before and let the level settle
            // before sending out the data, then reset the !RTS bit after a delay.
            if (_proTransducer.PortType == ConnectionType.SERIAL) {
                serialPort.RtsEnable = true;
            }

            // The pause comes before WriteLine so the RTS level set above has settled before the
            // first character goes out.
            Thread.Sleep(5);  // Must be some delay here or last few characters in send buffer can get lost

            serialPort.WriteLine(sendString);

            if (_proTransducer.PortType == ConnectionType.SERIAL) {
                // delay for time to transmit char based upon baud Rate
                Thread.Sleep(Int32.Parse(_proTransducer.GetValue(TransducerValue.RTSOffDelay)));
                serialPort.RtsEnable = false;
            }

            // without this delay the data was never recieved
            Thread.Sleep(1);
        }

        private void uploadWorker_DoWork(object sender, DoWorkEventArgs e) {
            var transducer = e.Argument as ProTransducer;
            
            try {
                //reset the firmware to clear internal data
                bool success = false;
                // An offline unit is first put into its bootloader. An online unit is assumed to
                // be ready for the loader already. In any other mode, or when the bootloader is not
                // entered, success stays false, nothing is sent and the upload is reported failed.
                if (transducer.ConnectionMode == ConnectionMode.ApplicationMode) {
                    uploadWorker.ReportProgress(-1, messagesSL.Items[0]);
                    success = transducer.EnterBootloader().Success();
                }
                else if (transducer.ConnectionMode == ConnectionMode.BootloaderMode) {
                    success = true;
                }
                if (success) {
                    SXRecord SXRecord = new SXRecord();

                    uploadWorker.ReportProgress(-1, messagesSL.Items[2]);
                    serialPort.PortName = transducer.Port;
                    serialPort.BaudRate = (int)transducer.BaudRate;
                    serialPort.DataBits = 8;
                    serialPort.StopBits = transducer.StopBits.Equals("1") ? System.IO.Ports.StopBits.One : System.IO.Ports.StopBits.Two;
                    serialPort.Parity = transducer.Parity;
                    serialPort.Handshake = Handshake.None;
                    // Each record waits up to 15 seconds for its acknowledge character before the
                    // read fails.
                    serialPort.ReadTimeout = 15000;

                    StringBuilder lineSplitter = new StringBuilder();
                    lineSplitter.Append('\r');
                    // Lines sent with WriteLine end in a carriage return only.
                    serialPort.NewLine = lineSplitter.ToString();
                    Thread.Sleep(1000);
                    serialPort.Open();

                    if (serialPort.IsOpen) {
                        uploadWorker.ReportProgress(-1, messagesSL.Items[3]);
                        int responseChar = 0;
                        // Check for application loader version
                        SXRecord.Reset();
                        SXRecord.Command = SXCommand.Version;
                        SendSxCommand(serialPort, SXRecord.ToString());

                        // Already in Update Mode.   Determine which version loader we have
                        int version = serialPort.ReadChar();
                        serialPort.ReadChar();

                        StringBuilder path = new StringBuilder();
                        path.Append(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));

                        if (version >= (int)SXResponse.VersionMain) {
                            // This byte is discarded so that the next ReadChar returns the loader
                            // type character, which is compared against VersionMix.
                            serialPort.ReadChar();  // Reading this also removes it from buffer so future read gives appl loader response

                            if (serialPort.ReadChar() == (int)SXResponse.VersionMix) {  // This is application loader version
                                // New App Loader - For SX320
                                path.Append(Settings.Default.FirmwareUploaderApplication2808Path);
                            }
                            else {
                                // Version 8.9.  To fool 8.9 app the bin file has these characters inserted: 
                                // /* No Interrupts for SX320.  Clear Wake On Lan bits.  Also White output for SX350 and SX32. */
                                path.Append(Settings.Default.FirmwareUploaderApplication2809Path);
                            }
                        }
                        else {
                            // Older App Loader
                            path.Append(Settings.Default.FirmwareUploaderApplication2809Path);
                        }

                        uploadWorker.ReportProgress(-1, messagesSL.Items[22]);    // Loading Application

                        SRecordFile loaderFile = new SRecordFile(path.ToString());
                        int loaderLength = 0;

                        foreach (SRecord record in loaderFile.Records) {
                            loaderLength += record.ToString().Length;
                        }

                        //this is set if uploaded since .Maximum can't be set for the progress bar
                        if (!_isUploaded) {
                            // A progress value other than -1 with this tag is treated as an amount
                            // to add to the maximum, not as progress. The tag string must match
                            // the check in uploadWorker_ProgressChanged.
                            uploadWorker.ReportProgress(loaderLength, "AddToProgressBarMaximum");
                        }
                        uploadWorker.ReportProgress(-1, messagesSL.Items[6]);

                        foreach (SRecord record in loaderFile.Records) {
                            String sendLine = record.ToString();
                            SendSxCommand(serialPort, sendLine);
                            try {
                                responseChar = serialPort.ReadChar();
                            }
                            catch {
                                throw new TimeoutException();
                            }
                            if (responseChar == (int)SXResponse.Ack) {
                                uploadWorker.ReportProgress(sendLine.Length, ".");
                            }
                            else {
                                throw new Exception(messagesSL.Items[7]);
                            }
                        }
                        uploadWorker.ReportProgress(-1, messagesSL.Items[8]);

                        // Give loader time to reset everything
                        Thread.Sleep(500);

                        // Application was uploaded OK
                        uploadWorker.ReportProgress(-1, messagesSL.Items[9]);
                        foreach (SRecord record in _applicationFile.Records) {
                            String sendLine = record.ToString();
                            SendSxCommand(serialPort, sendLine);
                            try {
                                responseChar = serialPort.ReadChar();
                            }
                            catch {
                                throw new TimeoutException();
                            }
                            if (responseChar == (int)SXResponse.Ack) {
                                uploadWorker.ReportProgress(sendLine.Length, ".");
                            }
                            else {
                                throw new Exception(messagesSL.Items[10]);
                            }
                        }
                        uploadWorker.ReportProgress(-1, messagesSL.Items[11]);
                        uploadWorker.ReportProgress(-1, messagesSL.Items[12]);

                        // Start command
                        SXRecord.Reset();
                        SXRecord.Command = SXCommand.Start;

                        SendSxCommand(serialPort, SXRecord.ToString());
                        responseChar = serialPort.ReadChar();

                        if (responseChar == (int)SXResponse.Ack) {
                            //transducer isn't sending SXStart response back but it should
                            uploadWorker.ReportProgress(-1, messagesSL.Items[13]);
                        }
                        else {
                            throw new Exception(messagesSL.Items[14]);
                        }
                    }
                }
                else {
                    e.Cancel = true;
                    _errorMessage = Resources.ConnectionVerificationMessage;
                }
            }
            catch (TimeoutException exception) {
                // Setting Cancel makes the completed handler report a failure and also skips the
                // reconnect in the finally block. Cancel is true only when one of these handlers
                // has run, or when the unit was not ready for the loader.
                e.Cancel = true;
                _errorMessage = new StringBuilder(messagesSL.Items[23] + "\n" + exception.Message).ToString();
                // Put the transducer back in normal mode if timeout
                _proTransducer.DisConnect();
            }
            catch (Exception exception) {
                e.Cancel = true;
                _errorMessage = Resources.UploadFailureMessage + "\n" + exception.Message;
            }
            finally {
                // close the port if uploading has failed and it's still open
                if (serialPort.IsOpen) {
                    serialPort.Close();
                    uploadWorker.ReportProgress(-1, messagesSL.Items[15]);
                }
                // If we cancelled because timeout, don't do this next part.
                if (!e.Cancel) {
                    
                    uploadWorker.ReportProgress(-1, messagesSL.Items[20]);
                    // This waits five seconds, printing one dot per second, before reconnecting so
                    // the unit can restart into the new firmware.
                    for (int seconds = 0; seconds < 5; seconds++) {
                        uploadWorker.ReportProgress(-1, ".");
                        Thread.Sleep(1000);
                    }
                    uploadWorker.ReportProgress(-1, messagesSL.Items[21]);
                    if (transducer.Connect(true, Settings.Default.AcceptErrorsOnRead)) {
                        uploadWorker.ReportProgress(-1, messagesSL.Items[16]);
                    }
                }
            }
        }


        /// <summary>
        /// Progress bar may not update if value is the same between two consecutive calls to this
        /// Can't have the progress bar and/or the list box updating off the BackGroundWorker thread.
        /// It has to be off the main UI thread.  So we use ReportProcess to get back on that thread.
        /// </summary>
        private void uploadWorker_ProgressChanged(object sender, ProgressChangedEventArgs e) {
            String message = (String)e.UserState;
            // The tag is checked first because the same event carries three kinds of report: a
            // maximum increase (tag), a progress step (any value except -1), and a text line (-1).
            Boolean testing = message.Equals("AddToProgressBarMaximum") ? true : false;

            if (e.ProgressPercentage != -1 && testing) {
                uploadProgressBar.SuspendLayout();

                // adding the max because it's only set once at the beginning
                // changing the .Maximum property in the reportprogress causes problems
                uploadProgressBar.Maximum += e.ProgressPercentage;
                _upLoadStatusForm.ProgressBarMaximum += e.ProgressPercentage;

                uploadProgressBar.ResumeLayout();
            }
            else if (e.ProgressPercentage != -1) {
                uploadProgressBar.SuspendLayout();
                uploadProgressBar.Value += e.ProgressPercentage;
                _upLoadStatusForm.ReportProgress(e.ProgressPercentage);
                uploadProgressBar.ResumeLayout();
            }
            
            if (!testing) {
                if (message.Equals(".")) {
                    // appending periods to previous value
                    String tempMessage = (String)detailedMessagesLbx.Items[detailedMessagesLbx.Items.Count - 1];
                    // Dots are merged onto one list line until that line reaches 200 characters,
                    // and then a new line is started.
                    if (tempMessage.StartsWith(".") && tempMessage.Length < 200) {
                        tempMessage += message;
                        detailedMessagesLbx.Items[detailedMessagesLbx.Items.Count - 1] = tempMessage;
                    }
                    else {
                        detailedMessagesLbx.Items.Add(message);

                        // Select last entry:
                        detailedMessagesLbx.SelectedIndex = detailedMessagesLbx.Items.Count - 1;
                    }
                }
                else {
                    _upLoadStatusForm.ReportProgress(message);
                    detailedMessagesLbx.Items.Add(message);

                    // Select last entry:
                    detailedMessagesLbx.SelectedIndex = detailedMessagesLbx.Items.Count - 1;
                }
            }
        }

        /// <summary>
        /// I could have used e.Result, but this is easy enough.
        /// </summary>
        private void uploadWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            if (e.Cancelled) {
                StringBuilder sb = new  StringBuilder(messagesSL.Items[17]);
                sb.Append(_errorMessage);
                _upLoadStatusForm.ReportProgress(sb.ToString(), UpLoadStatus.Failed);
            }
            else {
                _upLoadStatusForm.ReportProgress(messagesSL.Items[19], UpLoadStatus.Finished);
                // This flag tells the next upload of the same file that the progress maximum
                // already includes the loader size.
                _isUploaded = true;
            }
            uploadFirmwareBtn.Enabled = true;
            chooseFirmwareFileBtn.Enabled = true;
            uploadProgressBar.Value = 0;

            _upLoadStatus = UpLoadStatus.Finished;
            MainFrameHolder.EnableMenuItems();
        }

        public override void SetInstanceParameters() {
            base.SetInstanceParameters();
        }

        #endregion
        #region Internal Methods

        private void detailsCbx_CheckedChanged(object sender, EventArgs e) {
            detailsGbx.Visible = detailsCbx.Checked;
        }
        #endregion
        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FirmwareUploadFrame));
            this.uploadFirmwareGbx = new System.Windows.Forms.GroupBox();
            this.uploadProgressBar = new System.Windows.Forms.ProgressBar();
            this.filenameEdt = new System.Windows.Forms.TextBox();
            this.filenameLabelLbl = new System.Windows.Forms.Label();
            this.uploadFirmwareBtn = new System.Windows.Forms.Button();
            this.chooseFirmwareFileBtn = new System.Windows.Forms.Button();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.serialPort = new System.IO.Ports.SerialPort(this.components);
            this.detailsGbx = new System.Windows.Forms.GroupBox();
            this.detailedMessagesLbx = new System.Windows.Forms.ListBox();
            this.uploadWorker = new System.ComponentModel.BackgroundWorker();
            this.applicationLoaderWorker = new System.ComponentModel.BackgroundWorker();
            this.detailsCbx = new System.Windows.Forms.CheckBox();
            this.messagesSL = new ValneVik.Components.stringList(this.components);
            this.noConnectionPnl.SuspendLayout();
            this.uploadFirmwareGbx.SuspendLayout();
            this.detailsGbx.SuspendLayout();
            this.SuspendLayout();
            // 
            // blackInfoLbl
            // 
            this.blackInfoLbl.AccessibleDescription = null;
            this.blackInfoLbl.AccessibleName = null;
            resources.ApplyResources(this.blackInfoLbl, "blackInfoLbl");
            this.blackInfoLbl.Font = null;
            // 
            // noConnectionPnl
            // 
            this.noConnectionPnl.AccessibleDescription = null;
            this.noConnectionPnl.AccessibleName = null;
            resources.ApplyResources(this.noConnectionPnl, "noConnectionPnl");
            this.noConnectionPnl.BackgroundImage = null;
            this.noConnectionPnl.Font = null;
            // 
            // redInfoLbl
            // 
            this.redInfoLbl.AccessibleDescription = null;
            this.redInfoLbl.AccessibleName = null;
            resources.ApplyResources(this.redInfoLbl, "redInfoLbl");
            // 
            // contentPanel
            // 
            this.contentPanel.AccessibleDescription = null;
            this.contentPanel.AccessibleName = null;
            resources.ApplyResources(this.contentPanel, "contentPanel");
            this.contentPanel.BackgroundImage = null;
            this.contentPanel.Font = null;
            // 
            // uploadFirmwareGbx
            // 
            this.uploadFirmwareGbx.AccessibleDescription = null;
            this.uploadFirmwareGbx.AccessibleName = null;
            resources.ApplyResources(this.uploadFirmwareGbx, "uploadFirmwareGbx");
            this.uploadFirmwareGbx.BackgroundImage = null;
            this.uploadFirmwareGbx.Controls.Add(this.uploadProgressBar);
            this.uploadFirmwareGbx.Controls.Add(this.filenameEdt);
            this.uploadFirmwareGbx.Controls.Add(this.filenameLabelLbl);
            this.uploadFirmwareGbx.Controls.Add(this.uploadFirmwareBtn);
            this.uploadFirmwareGbx.Controls.Add(this.chooseFirmwareFileBtn);
            this.uploadFirmwareGbx.Font = null;
            this.uploadFirmwareGbx.Name = "uploadFirmwareGbx";
            this.uploadFirmwareGbx.TabStop = false;
            // 
            // uploadProgressBar
            // 
            this.uploadProgressBar.AccessibleDescription = null;
            this.uploadProgressBar.AccessibleName = null;
            resources.ApplyResources(this.uploadProgressBar, "uploadProgressBar");
            this.uploadProgressBar.BackgroundImage = null;
            this.uploadProgressBar.Font = null;
            this.uploadProgressBar.Name = "uploadProgressBar";
            // 
            // filenameEdt
            // 
            this.filenameEdt.AccessibleDescription = null;
            this.filenameEdt.AccessibleName = null;
            resources.ApplyResources(this.filenameEdt, "filenameEdt");
            this.filenameEdt.BackColor = System.Drawing.SystemColors.Control;
            this.filenameEdt.BackgroundImage = null;
            this.filenameEdt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.filenameEdt.Font = null;
            this.filenameEdt.Name = "filenameEdt";
            this.filenameEdt.TabStop = false;
            // 
            // filenameLabelLbl
            // 
            this.filenameLabelLbl.AccessibleDescription = null;
            this.filenameLabelLbl.AccessibleName = null;
            resources.ApplyResources(this.filenameLabelLbl, "filenameLabelLbl");
            this.filenameLabelLbl.Font = null;
            this.filenameLabelLbl.Name = "filenameLabelLbl";
            // 
            // uploadFirmwareBtn
            // 
            this.uploadFirmwareBtn.AccessibleDescription = null;
            this.uploadFirmwareBtn.AccessibleName = null;
            resources.ApplyResources(this.uploadFirmwareBtn, "uploadFirmwareBtn");
            this.uploadFirmwareBtn.BackgroundImage = null;
            this.uploadFirmwareBtn.Font = null;
            this.uploadFirmwareBtn.Name = "uploadFirmwareBtn";
            this.uploadFirmwareBtn.UseVisualStyleBackColor = true;
            this.uploadFirmwareBtn.Click += new System.EventHandler(this.uploadFirmwareBtn_Click);
            // 
            // chooseFirmwareFileBtn
            // 
            this.chooseFirmwareFileBtn.AccessibleDescription = null;
            this.chooseFirmwareFileBtn.AccessibleName = null;
            resources.ApplyResources(this.chooseFirmwareFileBtn, "chooseFirmwareFileBtn");
            this.chooseFirmwareFileBtn.BackgroundImage = null;
            this.chooseFirmwareFileBtn.Font = null;
            this.chooseFirmwareFileBtn.Name = "chooseFirmwareFileBtn";
            this.chooseFirmwareFileBtn.UseVisualStyleBackColor = true;
            this.chooseFirmwareFileBtn.Click += new System.EventHandler(this.chooseFirmwareFileBtn_Click);
            // 
            // openFileDialog
            // 
            this.openFileDialog.DefaultExt = "*.mhx";
            resources.ApplyResources(this.openFileDialog, "openFileDialog");
            this.openFileDialog.InitialDirectory = ".\\Firmware";
            this.openFileDialog.RestoreDirectory = true;
            // 
            // serialPort
            // 
            this.serialPort.Parity = System.IO.Ports.Parity.Even;
            // 
            // detailsGbx
            // 
            this.detailsGbx.AccessibleDescription = null;
            this.detailsGbx.AccessibleName = null;
            resources.ApplyResources(this.detailsGbx, "detailsGbx");
            this.detailsGbx.BackgroundImage = null;
            this.detailsGbx.Controls.Add(this.detailedMessagesLbx);
            this.detailsGbx.Font = null;
            this.detailsGbx.Name = "detailsGbx";
            this.detailsGbx.TabStop = false;
            // 
            // detailedMessagesLbx
            // 
            this.detailedMessagesLbx.AccessibleDescription = null;
            this.detailedMessagesLbx.AccessibleName = null;
            resources.ApplyResources(this.detailedMessagesLbx, "detailedMessagesLbx");
            this.detailedMessagesLbx.BackgroundImage = null;
            this.detailedMessagesLbx.Font = null;
            this.detailedMessagesLbx.FormattingEnabled = true;
            this.detailedMessagesLbx.Name = "detailedMessagesLbx";
            // 
            // uploadWorker
            // 
            this.uploadWorker.WorkerReportsProgress = true;
            this.uploadWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.uploadWorker_DoWork);
            this.uploadWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.uploadWorker_RunWorkerCompleted);
            this.uploadWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.uploadWorker_ProgressChanged);
            // 
            // applicationLoaderWorker
            // 
            this.applicationLoaderWorker.WorkerReportsProgress = true;
            this.applicationLoaderWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.applicationLoaderWorker_DoWork);
            this.applicationLoaderWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.applicationLoaderWorker_RunWorkerCompleted);
            this.applicationLoaderWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.applicationLoaderWorker_ProgressChanged);
            // 
            // detailsCbx
            // 
            this.detailsCbx.AccessibleDescription = null;
            this.detailsCbx.AccessibleName = null;
            resources.ApplyResources(this.detailsCbx, "detailsCbx");
            this.detailsCbx.BackgroundImage = null;
            this.detailsCbx.Font = null;
            this.detailsCbx.Name = "detailsCbx";
            this.detailsCbx.UseVisualStyleBackColor = true;
            this.detailsCbx.CheckedChanged += new System.EventHandler(this.detailsCbx_CheckedChanged);
            // 
            // messagesSL
            // 
            resources.ApplyResources(this.messagesSL, "messagesSL");
            // 
            // FirmwareUploadFrame
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.detailsCbx);
            this.Controls.Add(this.uploadFirmwareGbx);
            this.Controls.Add(this.detailsGbx);
            this.Font = null;
            this.MinimumSize = new System.Drawing.Size(576, 416);
            this.Name = "FirmwareUploadFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInType = JalnoDor.CewePlugInType.MENUSTRIP_PLUGIN;
            this.VisibleChanged += new System.EventHandler(this.FirmwareUploadFrame_VisibleChanged);
            this.Controls.SetChildIndex(this.contentPanel, 0);
            this.Controls.SetChildIndex(this.noConnectionPnl, 0);
            this.Controls.SetChildIndex(this.detailsGbx, 0);
            this.Controls.SetChildIndex(this.uploadFirmwareGbx, 0);
            this.Controls.SetChildIndex(this.detailsCbx, 0);
            this.noConnectionPnl.ResumeLayout(false);
            this.uploadFirmwareGbx.ResumeLayout(false);
            this.uploadFirmwareGbx.PerformLayout();
            this.detailsGbx.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private GroupBox uploadFirmwareGbx;
        private Button uploadFirmwareBtn;
        private Button chooseFirmwareFileBtn;
        private Label filenameLabelLbl;
        private OpenFileDialog openFileDialog;
        private SerialPort serialPort;
        private GroupBox detailsGbx;
        private ListBox detailedMessagesLbx;
        private TextBox filenameEdt;
        private BackgroundWorker uploadWorker;
        private ProgressBar uploadProgressBar;
        private BackgroundWorker applicationLoaderWorker;
        private CheckBox detailsCbx;
        private stringList messagesSL;

    }

    internal class TimeOutException : Exception {
        public TimeOutException() { }

    }
} // namespace ValneVik.Frames
