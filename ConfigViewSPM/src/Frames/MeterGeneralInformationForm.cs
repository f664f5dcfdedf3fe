using System;
using System.Windows.Forms;
using ESL.ModbusDriver.DO;

namespace ConfigViewSPM.Frames
{
    /// <summary>
    /// Hosts a background worker that reads a meter's general information off the UI thread while a
    /// modal wait window blocks user input.
    /// </summary>
    public class MeterGeneralInformationForm : Form
    {
        private System.ComponentModel.BackgroundWorker backgroundWorkerForGenInfo;
        private MBS_o_MeterGeneralInformation meterInformation = null;
        private Forms.ConnectionWaitingForm connectionWaitForm = null;
        /// <summary>
        /// Cleared at the start of each read and set to the exception message when the read fails,
        /// so it is empty after a successful or skipped read.
        /// </summary>
        public string exceptionMsg = String.Empty;
        private System.ComponentModel.IContainer components = null;

        public MeterGeneralInformationForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Blocks the caller until the worker finishes, then returns whatever DoWork stored;
        /// calling RunWorkerAsync while a read is still running throws InvalidOperationException.
        /// </summary>
        public MBS_o_MeterGeneralInformation GetMeterGeneralInformation(PanelMeter panelMeter)
        {
            backgroundWorkerForGenInfo.RunWorkerAsync(panelMeter);
            if (connectionWaitForm != null) connectionWaitForm.Close();
            connectionWaitForm = new Forms.ConnectionWaitingForm();
            // ShowDialog blocks until RunWorkerCompleted closes this window. Completion is posted
            // to the UI thread, so it runs only after this line has set connectionWaitForm.
            connectionWaitForm.ShowDialog();

            return meterInformation;
        }

        private void backgroundWorkerForGenInfo_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            PanelMeter paramPanelMeter = (PanelMeter)e.Argument;

            exceptionMsg = String.Empty;
            try
            {
                // For a null meter nothing is read, and the previous meterInformation is returned
                // unchanged.
                if (paramPanelMeter != null)
                {
                    // Clearing first means that if GetMeterGeneralInformation throws, the caller
                    // gets null instead of the previous meter's data.
                    meterInformation = null;

                    meterInformation = paramPanelMeter.ApplicationController.GetMeterGeneralInformation();

                    // Keeps the worker running 100 ms after a successful read, so the wait window
                    // stays open at least that long after the data arrives.
                    System.Threading.Thread.Sleep(100);
                }
            }
            catch (Exception et)
            {
                exceptionMsg = et.Message;
                // The exception is caught here, so the caller gets a null result and reads the
                // reason from exceptionMsg.
                e.Cancel = true;
            }
        }

        private void backgroundWorkerForGenInfo_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread; closing the modal window ends ShowDialog in
            // GetMeterGeneralInformation, which then returns the stored result.
            connectionWaitForm.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.backgroundWorkerForGenInfo = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            // 
            // backgroundWorkerForGenInfo
            // 
            this.backgroundWorkerForGenInfo.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerForGenInfo_DoWork);
            this.backgroundWorkerForGenInfo.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerForGenInfo_RunWorkerCompleted);
            // 
            // MeterGeneralInformationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Name = "MeterGeneralInformationForm";
            this.Text = "MeterGeneralInformationForm";
            this.ResumeLayout(false);
        }
    }
}
