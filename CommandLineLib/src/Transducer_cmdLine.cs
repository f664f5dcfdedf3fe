/*
 * Loads a configuration file onto a transducer on a given port from a small progress dialog.
 * Showing the form starts a background worker, and its DoWork calls ConfigureTransducer. That
 * method connects, reads the device's configuration, checks the XML file and loads it into the
 * device object, then writes it back and disconnects. openTransducerConfig must run before
 * applyConfig, because it sets Isvalid and applyConfig writes only when Isvalid is true. The
 * shared status field is set on the worker thread and copied to the label at each progress report;
 * the completion handler decides whether the dialog closes.
 */
using System.Collections.Generic;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Linq;
using System.Xml.Linq;
using System.Xml;
using System.Resources;
using System.IO;
using System.Xml.Serialization;
using System.Text;
using PTransducer;


namespace CommandLineLib
{
    public class Transducer_cmdLine : Form
    {
        /// <summary>
        /// Holds the connection and the device configuration; the file's values are copied into it
        /// before it is written back.
        /// </summary>
        private PTransducer.Transducer TransducerObj = new PTransducer.Transducer();
       private ResourceManager resources;
        private string FileName;
        private string Port;
        /// <summary>
        /// Set by openTransducerConfig and read by applyConfig; it becomes true only when a file
        /// passes the checksum, product code and version checks.
        /// </summary>
        private bool Isvalid;

        /// <summary>
        /// Leaves resources, port and file name unset; only the two-argument constructor prepares
        /// the fields that ConfigureTransducer uses.
        /// </summary>
        public Transducer_cmdLine()
        {
            InitializeComponent();
        }
        public Transducer_cmdLine(string CommPort, string XMLFileName)
        {
            // Supplies the texts for every message box shown during a run.
            resources = new ResourceManager(typeof(Transducer_cmdLine));
            InitializeComponent();
                FileName = XMLFileName;
                Port = CommPort;
        }
        #region  user defined methods
        public void ConfigureTransducer()
        {
            status = "Transducer connection...";
            TransducerObj.Connect(Port);
            backgroundWorker.ReportProgress(10);
            if (TransducerObj.IsConnected)
            {
                // Reported before status changes, so at 30 percent the label still shows the
                // connection text.
                backgroundWorker.ReportProgress(30);
                status = "XML file load...";
                // Reading the device first fills ItemCode, which openTransducerConfig compares
                // with the file's product code.
                TransducerObj.ReadConfiguration();
                openTransducerConfig();
                status = FileName + " saved...";
                applyConfig();
                // Reported whether or not applyConfig wrote anything, so any connected run that
                // does not throw ends at 100 and the dialog closes.
                backgroundWorker.ReportProgress(100);
                TransducerObj.Disconnect();
            }
            else
            {
                // The static error code chooses which message explains the failed connection;
                // progress stays at 10, and the completion handler closes the dialog because the
                // device is not connected.
                if (Transducer.Error == Enum_ErrorCode.OldConfigViewError)
                    MessageBox.Show(resources.GetString("OldConfigViewError"), resources.GetString("CommunicationErrorCaption"), MessageBoxButtons.OK);
                else
                    MessageBox.Show(resources.GetString("USBConnectionVerificationMessage"), resources.GetString("CommunicationErrorCaption"), MessageBoxButtons.OK);
            }
        }
        private void openTransducerConfig()
        {
            /*** validate Transducer ***/
            XmlDocument testfileXMLdoc = new XmlDocument();
            testfileXMLdoc.XmlResolver = null;
            // Load and the attribute lookup sit outside the try block, so a missing file, root
            // Transducer element or CheckString attribute throws out of DoWork and arrives at the
            // completion handler as e.Error.
            testfileXMLdoc.Load(FileName);
            var verifyCRC = testfileXMLdoc.SelectSingleNode("/Transducer").Attributes["CheckString"].Value;
            var elements = from protocol in XDocument.Load(FileName).Descendants("Transducer")
                           select protocol;
            string crcCalculated = null;
            // The checksum is taken over each Transducer element's inner XML; with several
            // elements the last one in document order wins, and with none crcCalculated stays null
            // and the comparison below fails.
            elements.ToList().ForEach(entry =>
            {
                XmlReader xr = entry.CreateReader();
                xr.MoveToContent();
                crcCalculated = Convert.ToString(CommonFunction.GetV41CRC(CommonFunction.GetBytes(xr.ReadInnerXml())));
            });
           
            // The comparison is textual, so the attribute must hold exactly the string the
            // computed CRC converts to.
            if (verifyCRC.Equals(crcCalculated))
            {
                backgroundWorker.ReportProgress(40);
                FileStream testfileStream = new FileStream(FileName, FileMode.Open);
                try
                {
                    // --- read config file
                    XmlSerializer serializer = new XmlSerializer(typeof(Transducer));
                    // From here on, parse errors, including version strings that are not numbers,
                    // are caught below, shown, and mark the file invalid.
                    Transducer configobj = (Transducer)serializer.Deserialize(testfileStream);
                    backgroundWorker.ReportProgress(70);
                    string ProductCode = TransducerObj.ItemCode;
                    // validate different things here
                    if (configobj.ItemCode != ProductCode) //Not compatible with hardware
                    {
                        MessageBox.Show(resources.GetString("CantLoadProductCodeMismatch"), resources.GetString("XMLFileError"), MessageBoxButtons.OK);
                        Isvalid = false;
                        return;
                    }
                    else if (Convert.ToInt32(configobj.GeneralConfig.XmlFileConfigurationVersion) > Convert.ToInt32(configobj.GeneralConfig.SwConfigurationVersion))//new file
                    {
                        MessageBox.Show(resources.GetString("NewFileOldConfigViewError"), resources.GetString("XMLFileError"), MessageBoxButtons.OK);
                        Isvalid = false;
                        return;
                    }
                    else if (Convert.ToInt32(configobj.GeneralConfig.XmlFileConfigurationVersion) < Convert.ToInt32(configobj.GeneralConfig.SwConfigurationVersion)) //old file
                    {
                        MessageBox.Show(resources.GetString("BackwardCompatiblityWarning"), resources.GetString("WarningMsg"), MessageBoxButtons.OK);
                    }

                    // The device object is overwritten only after every check has passed.
                    TransducerObj.CopyFrom(configobj);
                    backgroundWorker.ReportProgress(97);
                    Isvalid = true;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    Isvalid = false;
                }

            }
            else
            {
                MessageBox.Show(resources.GetString("CantLoadProductCodeInvalid"), resources.GetString("XMLFileError"), MessageBoxButtons.OK);
                Isvalid = false;
            }

        }
        private void applyConfig()
        {
            if (Isvalid)
            {
                // A further check on the merged configuration; if it fails, nothing is written.
                if (!TransducerObj.IsValidConfiguration())
                {
                        MessageBox.Show(resources.GetString("UncompatibleXMLData"), resources.GetString("XMLFileError"), MessageBoxButtons.OK);
                        return;
                }
                TransducerObj.WriteConfiguration();
                MessageBox.Show(resources.GetString("ConfigurationSaved"));
            }

        }
        #endregion


        #region UI Events
 
        private void Transducer_cmdLine_Shown(object sender, EventArgs e)
        {
            progressBar1.Value = 0;
            // Runs ConfigureTransducer on a worker thread, so its message boxes and status changes
            // come from that thread.
            backgroundWorker.RunWorkerAsync();
        }
        #endregion 
        #region Background Worker
        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            ConfigureTransducer();

        }
        string status="";
        /// <summary>
        /// Runs on the UI thread for each ReportProgress call and pairs the latest status text with
        /// the percentage, which stays between 10 and 100, inside the bar's default range.
        /// </summary>
        private void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressBar1.Value = e.ProgressPercentage;
            lblStatus.Text = status;
        }

        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The dialog closes after a full run, a failed connection or an error thrown in DoWork.
            // If DoWork ends any other way, it stays open.
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
                Close();
                return;
            }
            if (progressBar1.Value == 100 || TransducerObj.IsConnected == false)
                {
                    Close();
                }

        }
        #endregion 


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// WorkerReportsProgress must be true, or each ReportProgress call in ConfigureTransducer
        /// would throw InvalidOperationException.
        /// </summary>
        private void InitializeComponent()
        {
            statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblStatus});
            statusStrip1.Location = new System.Drawing.Point(0, 78);
            statusStrip1.Name = "statusStrip1";
            statusStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            statusStrip1.Size = new System.Drawing.Size(290, 22);
            statusStrip1.TabIndex = 1;
            statusStrip1.Text = "statusStrip1";
            // 
            // lblStatus
            // 
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(39, 17);
            this.lblStatus.Text = "Ready";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(47, 23);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(203, 23);
            this.progressBar1.TabIndex = 2;
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.WorkerReportsProgress = true;
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_DoWork);
            this.backgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker_ProgressChanged);
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
            // 
            // Transducer_cmdLine
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(290, 100);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(statusStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "Transducer_cmdLine";
            this.Text = "Save Configration";
            this.Shown += new System.EventHandler(this.Transducer_cmdLine_Shown);
            statusStrip1.ResumeLayout(false);
            statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private StatusStrip statusStrip1;
        private ProgressBar progressBar1;
        private IContainer components;
        public ToolStripStatusLabel lblStatus;
        private BackgroundWorker backgroundWorker;




    }
}
