/*
 * Hosts a report viewer with its own localized toolbar texts and loads reports into it on demand.
 * The constructor and SetLanguage build a CustomReportViewerMessages from the frame's string list,
 * in a fixed order. The messages are only handed to the viewer when the frame becomes visible,
 * together with the print layout display mode and a valid page. Setting CurrentPath resets the
 * viewer and reloads a report from the given path.
 */
namespace ValneVik.Frames
{
    using ValneVik.Components;
    using ValneVik.Reports;
    using Microsoft.Reporting.WinForms;
    using System;
    using System.Diagnostics;
    using System.Globalization;
    using System.Resources;
    using System.Windows.Forms;
    using CommDialog = System.Windows.Forms.OpenFileDialog;

    /// <summary>
    /// Report viewer panel. Handles the logic to display reports.
    /// </summary>
    public partial class ReportViewerFrame : JalnoDor.BaseReadingFrame
    {
        #region Internal control variables

        /// <summary>
        /// The custom report viewer messages.
        /// </summary>
        CustomReportViewerMessages _customReportViewerMessages;

        #endregion

        #region Public methods

        /// <summary>
        /// Gets or sets the current report path needed. 
        /// </summary>
        public string CurrentReportPath
        {
            get { return reportViewer.LocalReport.ReportPath; }

            // Reset and Clear run before the new path is assigned, so no part of the previous
            // report stays rendered. The local report settings are applied after Reset, which
            // returns the viewer to its defaults.
            set
            {
                this.SuspendLayout();
                reportViewer.SuspendLayout();

                reportViewer.Reset();
                reportViewer.Clear();
                reportViewer.LocalReport.ReportPath = value;
                reportViewer.LocalReport.EnableExternalImages = true;
                // Report expressions are evaluated in a separate application domain from here on.
                reportViewer.LocalReport.ExecuteReportInSandboxAppDomain();

                reportViewer.LocalReport.Refresh();
                // Refreshing the local report and then the viewer makes the new path render at
                // once rather than on the next show.
                reportViewer.RefreshReport();

                reportViewer.ResumeLayout();
                this.ResumeLayout();
            }
        }

        /// <summary>
        /// Gets the local report.
        /// </summary>
        internal LocalReport LocalReport
        {
            get
            {
                // Returns the viewer's own LocalReport, so parameters set on it (as
                // DoAddPrintParameters does) change what this viewer renders.
                return this.reportViewer.LocalReport;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ReportViewerFrame"/> class.
        /// </summary>
        public ReportViewerFrame()
        {
            MainFrame.LogDebugString(MainFrame.FormatLogMessage("Creating Report viewer frame.", new StackFrame(true)));

            // InitializeComponent must run first, because customizeMessages reads both
            // reportViewer and customMessagesSL.
            this.InitializeComponent();

            this.customizeMessages();

            MainFrame.LogDebugString(MainFrame.FormatLogMessage("Finished creating Report viewer frame.", new StackFrame(true)));
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Customize the messages located in the report viewer's toolbar.
        /// </summary>
        private void customizeMessages()
        {
            // Each call builds a new messages object. The viewer only uses it once VisibleChanged
            // assigns it.
            this._customReportViewerMessages = new CustomReportViewerMessages(this.reportViewer.Messages);

            // The string list is read strictly by position: items 0 to 16 fill the 17 texts in the
            // order below. For example, PageOf is item 3 and ProgressText is item 16, so the
            // list's order must match these lines.
            int messageIndex = 0;

            // Customize the messages
            this._customReportViewerMessages.FirstPageButtonToolTip = this.customMessagesSL.Items[messageIndex++];
            this._customReportViewerMessages.PreviousPageButtonToolTip = this.customMessagesSL.Items[messageIndex++];
            this._customReportViewerMessages.CurrentPageTextBoxToolTip = this.customMessagesSL.Items[messageIndex++];
            this._customReportViewerMessages.PageOf = this.customMessagesSL.Items[messageIndex++];
            this._customReportViewerMessages.TotalPagesToolTip = this.customMessagesSL.Items[messageIndex++];
            this._customReportViewerMessages.NextPageButtonToolTip = this.customMessagesSL.Items[messageIndex++];
            this._customReportViewerMessages.LastPageButtonToolTip = this.customMessagesSL.Items[messageIndex++]; ;
            this._customReportViewerMessages.StopButtonToolTip = this.customMessagesSL.Items[messageIndex++];
            this._customReportViewerMessages.RefreshButtonToolTip = this.customMessagesSL.Items[messageIndex++];
            this._customReportViewerMessages.PrintButtonToolTip = this.customMessagesSL.Items[messageIndex++];
            this._customReportViewerMessages.PrintLayoutButtonToolTip = this.customMessagesSL.Items[messageIndex++];
            this._customReportViewerMessages.PageSetupButtonToolTip = this.customMessagesSL.Items[messageIndex++];
            this._customReportViewerMessages.ExportButtonToolTip = this.customMessagesSL.Items[messageIndex++];
            this._customReportViewerMessages.ZoomControlToolTip = this.customMessagesSL.Items[messageIndex++];
            this._customReportViewerMessages.ZoomToPageWidth = this.customMessagesSL.Items[messageIndex++];
            this._customReportViewerMessages.ZoomToWholePage = this.customMessagesSL.Items[messageIndex++];
            this._customReportViewerMessages.ProgressText = this.customMessagesSL.Items[messageIndex++];
        }

        /// <summary>
        /// Set the language according to the culture information.
        /// </summary>
        /// <param name="cultureInfo">The culture information.</param>
        public override void SetLanguage(CultureInfo cultureInfo)
        {
            this._caption = "";
            base.SetLanguage(cultureInfo);

            this.SuspendLayout();
            Cursor.Current = Cursors.WaitCursor;

            // Reapplying the culture reloads the localized resources, including the string list
            // items that customizeMessages reads next.
            Helpers.ApplyCulture(this, cultureInfo);

            // After the Reset, the rebuilt messages reach the viewer the next time the frame
            // becomes visible.
            this.reportViewer.Reset(); // in order to force a refresh of strings
            this.customizeMessages();

            this.ResumeLayout();

            // Docking is set after the culture resources are reapplied, so the viewer fills the
            // frame under any language.
            this.reportViewer.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Handles the VisibleChanged event of the ReportViewerFrame control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The event args.</param>
        private void ReportViewerFrame_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                try
                {
                    this.SuspendLayout();
                    this.reportViewer.SuspendLayout();

                    // Assigning the messages here means that changes made by SetLanguage take
                    // effect each time the frame is shown.
                    this.reportViewer.Messages = this._customReportViewerMessages;
                    reportViewer.SetDisplayMode(DisplayMode.PrintLayout);

                    // A report without a path is routed to the catch block, which shows the reload
                    // message instead of rendering.
                    if (this.reportViewer.LocalReport.ReportPath == null)
                    {
                        throw new Exception();
                    }

                    // A page number below 1, for example 0 before anything has rendered, is moved
                    // to the first page.
                    if (this.reportViewer.CurrentPage < 1)
                    {
                        this.reportViewer.CurrentPage = 1;
                    }

                    this.reportViewer.ResumeLayout();
                    this.ResumeLayout();
                }
                catch (Exception)
                {
                    MessageBox.Show(Properties.Resources.ReloadReportMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    // The layout calls at the end of the try block were skipped by the exception,
                    // so they are repeated here before the report is refreshed.
                    this.reportViewer.ResumeLayout();
                    this.ResumeLayout();
                    this.reportViewer.RefreshReport();
                }
            }
        }

        #endregion
    }
}
