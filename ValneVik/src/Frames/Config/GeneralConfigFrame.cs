/*
 * Edits a transducer's description and customer serial number in two text boxes and writes them
 * back. BaseObject holds the GeneralConfig. The constructor fills the boxes at once, TextChanged
 * on either box runs CheckChanged to set IsDirty, and apply copies the text into Config and writes
 * it, restoring the old strings if a write fails while connected. Becoming visible starts the
 * inherited background worker unless the transducer is in bootloader mode, and
 * DoAddPrintParameters sends captions and values, including two aux limits, to a report.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

using Evnevio.MeasuringEquipment;
using Evnevio.EvviFen;
using Evnevio.EvviFen.Common;
using Evnevio.EvviFen.Configuration;
using Evnevio.EvviFen.Communication;



using ValneVik.Properties;
using JalnoDor;
using Evnevio.Logging;
using System.Diagnostics;

namespace ValneVik.Frames.Config
{
    /// <summary>
    /// Represents the General Config Page.
    /// </summary>
    public partial class GeneralConfigFrame : BasePTConfigFrame
    {
        #region Properties

        /// <summary>
        /// Config.
        /// </summary>
        internal GeneralConfig Config
        {
            // Typed view of BaseObject; the cast throws if BaseObject holds another type.
            get { return (GeneralConfig)BaseObject; }
            set { BaseObject = value; }
        }

        #endregion Properties

        #region Constructor(s) & Destructor

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="transducer">Transducer.</param>
        public GeneralConfigFrame(ProTransducer transducer)
            : base()
        {
            MainFrame.LogDebugString(MainFrame.FormatLogMessage(@"Creating General config frame.",
                                               new StackFrame(true)));
            
            _transducer = transducer;
            Config = _transducer.GeneralConfig;
            
            InitializeComponent();
            
            // Setting the box text fires CheckChanged, and UpdateParameters clears IsDirty at its
            // end, so the frame starts clean.
            UpdateParameters();

            // MaxLength only limits typing; text already loaded that is longer than 32 or 11
            // characters stays in the box.
            descriptionEdt.MaxLength = 32;
            serialNumberEdt.MaxLength = 11;

            MainFrame.LogDebugString(MainFrame.FormatLogMessage(@"Finished creating General config frame.",
                                               new StackFrame(true)));
        }

        #endregion Constructor(s) & Destructor

        #region BasePTConfigFrame Event Handlers

        /// <summary>
        /// Save button click event.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">EventArgs.</param>
        protected override void applyBtn_Click(object sender, EventArgs e)
        {
            // Each old value is kept before it is overwritten so a failed write can restore it.
            string description = Config.Description;
            Config.Description = descriptionEdt.Text;

            string serialNumber = Config.CustomerSerialNumber;
            // Nine spaces are appended to the serial number before writing: "12345" is stored as
            // "12345" followed by nine spaces.
            Config.CustomerSerialNumber = serialNumberEdt.Text + "         ";

            // As in the other frames, a failure while disconnected counts as saved and IsDirty is
            // cleared.
            if (!Config.Write().Success() && _transducer.IsConnected)
            {   
                MessageBox.Show(Resources.ApplyError,
                    Resources.ApplyErrorCaption, MessageBoxButtons.OK);
                Config.Description = description;
                Config.CustomerSerialNumber = serialNumber;

                return;
            }

            IsDirty = false;
        }

        #endregion BasePTConfigFrame Event Handlers

        #region Private Methods

        protected override void CheckChanged(object sender, EventArgs e)
        {
            // Ordinal string comparison of each box against Config; a difference in either field
            // marks the frame dirty.
            bool isChanged = !Config.Description.Equals(descriptionEdt.Text) ||
                            !Config.CustomerSerialNumber.Equals(serialNumberEdt.Text);
            
            IsDirty = isChanged;
        }

        /// <summary>
        /// Updates the frame parameters.
        /// </summary>
        protected override void UpdateParameters()
        {
            this.SuspendLayout();

            descriptionEdt.Text = Config.Description;
            // TrimEnd with an empty array removes trailing white space, so the padding added on
            // apply does not show in the box.
            serialNumberEdt.Text = Config.CustomerSerialNumber.TrimEnd(new char[0]);

            IsDirty = false;

            this.ResumeLayout();
        }

        /// <summary>
        /// Reads the configuration.
        /// </summary>
        /// <returns>True, if success.</returns>
        protected override bool ReadConfiguration()
        {
            // When disconnected, a read reporting trNotConnected counts as success; any other
            // failure returns false.
            _transmitResult = Config.Read();

            if (!_transducer.IsConnected &&
                 _transmitResult.Includes(TransmitResults.trNotConnected))
            {
                return true;
            }

            return _transmitResult.Success();
        }

        #endregion  Private Methods

        #region Event handlers

        private void GeneralConfigFrame_VisibleChanged(object sender, EventArgs e)
        {
            // The frame is enabled only when changes can be committed, and the no-write-access
            // label shows only for a connected transducer that cannot commit.
            Enabled = _transducer.CanCommitChanges;

            ShowHideNoWriteAccessLabel(_transducer.IsConnected && !_transducer.CanCommitChanges);

            if (_transducer.IsConnected && _transducer.ConnectionMode == ConnectionMode.BootloaderMode)
            {
                NoConnectionPanelVisible = true;
                panel1.Visible = !NoConnectionPanelVisible;
                blackInfoLbl.Text = Resources.ConnectionMessage2;
            }
            else
            {
                panel1.Visible = true;
                noConnectionPnl.Visible = !panel1.Visible;

                // The read starts only when the frame is shown and no read is running, since
                // RunWorkerAsync throws while the worker is busy.
                if (Visible && !backgroundWorker.IsBusy)
                {
                    Application.UseWaitCursor = true;
                    Cursor.Current = Cursors.WaitCursor;

                    backgroundWorker.RunWorkerAsync();
                }
            }
        }

        #endregion Event handlers

        #region IPrinter members

        public void DoAddPrintParameters(Microsoft.Reporting.WinForms.LocalReport lp)
        {
            // Read all parameters from flash memory if not read.
            if (Config.ReadTimeStamp == DateTime.MinValue)
            {
                // Reads synchronously if Config has never been read, so the report does not print
                // unread values.
                if (DoReadConfigurationParameters())
                {
                    UpdateParameters();
                }
            }

            List<Microsoft.Reporting.WinForms.ReportParameter> reportParameters = new List<Microsoft.Reporting.WinForms.ReportParameter>();
            List<String> reportGroupBoxNames = new List<String>();
            reportGroupBoxNames.Add(Caption);
            // Each caption is the label text up to its last colon, so "Description:" gives
            // "Description"; a label without a colon makes Substring throw.
            reportGroupBoxNames.Add(descriptionLbl.Text.Substring(0, descriptionLbl.Text.LastIndexOf(":")));
            reportGroupBoxNames.Add(serialNumberLbl.Text.Substring(0, serialNumberLbl.Text.LastIndexOf(":")));
            //Take the collected data and add it into the parameters of the report.
            reportParameters.Add(new Microsoft.Reporting.WinForms.ReportParameter("GeneralGroupCaptions", reportGroupBoxNames.ToArray()));

            // general
            List<String> reportGroupBoxValues = new List<String>();
            // Each value is cut at its first NUL: "ABC\0\0" gives "ABC", a leading NUL gives an
            // empty string, and text with no NUL is kept whole.
            int index = descriptionEdt.Text.IndexOf("\0");

            if (index == 0)
            {
                reportGroupBoxValues.Add(string.Empty);
            }
            else if (index > 0)
            {
                reportGroupBoxValues.Add(descriptionEdt.Text.Substring(0, index));
            }
            else
            {
                reportGroupBoxValues.Add(descriptionEdt.Text);
            }

            index = serialNumberEdt.Text.IndexOf("\0");

            if (index == 0)
            {
                reportGroupBoxValues.Add(string.Empty);
            }
            else if (index > 0)
            {
                reportGroupBoxValues.Add(serialNumberEdt.Text.Substring(0, index));
            }
            else
            {
                reportGroupBoxValues.Add(serialNumberEdt.Text);
            }
            // The aux lower and higher limits follow the two text values, formatted with their
            // default ToString.
            reportGroupBoxValues.Add(_transducer.InternalsReader.AuxConfiguration.LowerLimit.ToString());
            reportGroupBoxValues.Add(_transducer.InternalsReader.AuxConfiguration.HigherLimit.ToString());

            reportParameters.Add(new Microsoft.Reporting.WinForms.ReportParameter("GeneralGroupValues", reportGroupBoxValues.ToArray()));

            //Set up the parameters.
            try
            {
                // A failure while setting the parameters only shows the exception message.
                lp.SetParameters(reportParameters);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        #endregion IPrinter members
    }
}
