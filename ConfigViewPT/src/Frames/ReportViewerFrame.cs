/*
 * Hosts a ReportViewer control that shows a local RDLC report inside a reading frame. The designer
 * setup points the viewer at a configuration summary report and hides most toolbar features.
 * Assigning CurrentReportPath rebuilds the viewer for a new report, all with layout suspended.
 * When the frame becomes visible, the handler switches to print layout. If no report path is set,
 * it shows a reload message and refreshes the viewer instead.
 */
using JalnoDor;
using Microsoft.Reporting.WinForms;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using Evnevio.Mathematics;
using ConfigViewPT.Components;
using System.Globalization;
using ConfigViewPT.Reports;
using ConfigViewPT.Properties;

namespace ConfigViewPT.Frames
{
    public class ReportViewerFrame : BaseReadingFrame
    {
        /// <summary>
        /// Wraps the viewer's Messages so toolbar tooltips and texts can be replaced with localized
        /// strings.
        /// </summary>
        private CustomReportViewerMessages _customReportViewerMessages;

        private IContainer components;
        private Microsoft.Reporting.WinForms.ReportViewer reportViewer;
        /// <summary>
        /// Localized strings loaded from resources, read by position in customizeMessages.
        /// </summary>
        private stringList customMessagesSL;
        public string CurrentReportPath
        {
            get
            {
                return this.reportViewer.LocalReport.ReportPath;
            }
            set
            {
                // Layout of both the frame and the viewer is suspended so the reset and reload
                // below do not repaint step by step; the two ResumeLayout calls at the end must
                // stay paired with these.
                this.SuspendLayout();
                this.reportViewer.SuspendLayout();
                // Reset and Clear drop the previous report definition and rendering before the new
                // path is assigned.
                this.reportViewer.Reset();
                this.reportViewer.Clear();
                this.reportViewer.LocalReport.ReportPath = value;
                // Lets the report show images referenced by an external path instead of only
                // embedded ones.
                this.reportViewer.LocalReport.EnableExternalImages = true;
                // Report expressions are evaluated in a separate sandboxed AppDomain.
                this.reportViewer.LocalReport.ExecuteReportInSandboxAppDomain();
                this.reportViewer.LocalReport.Refresh();
                this.reportViewer.RefreshReport();
                this.reportViewer.ResumeLayout();
                this.ResumeLayout();
            }
        }
        /// <summary>
        /// Exposes the viewer's report so callers can work on it directly, for example to set
        /// report parameters.
        /// </summary>
        internal LocalReport LocalReport
        {
            get
            {
                return reportViewer.LocalReport;
            }
        }
        public ReportViewerFrame()
        {
            // Both log lines carry a StackFrame with file information so the log shows where
            // construction started and ended.
            MainFrame.LogDebugString(MainFrame.FormatLogMessage("Creating Report viewer frame.", new StackFrame(true)));

            InitializeComponent();

            MainFrame.LogDebugString(MainFrame.FormatLogMessage("Finished creating Report viewer frame.", new StackFrame(true)));
        }

        /// <summary>
        /// Reads 17 strings in a fixed order, one per toolbar message, advancing stringListItem
        /// after each. Entry 0 becomes the first-page tooltip and entry 16 the progress text, so
        /// the resource list must keep exactly this order and hold at least 17 entries.
        /// </summary>
        private void customizeMessages()
        {
            this._customReportViewerMessages = new CustomReportViewerMessages(this.reportViewer.Messages);
            int stringListItem = 0;
            this._customReportViewerMessages.FirstPageButtonToolTip = this.customMessagesSL.Items[stringListItem++];
            this._customReportViewerMessages.PreviousPageButtonToolTip = this.customMessagesSL.Items[stringListItem++];
            this._customReportViewerMessages.CurrentPageTextBoxToolTip = this.customMessagesSL.Items[stringListItem++];
            this._customReportViewerMessages.PageOf = this.customMessagesSL.Items[stringListItem++];
            this._customReportViewerMessages.TotalPagesToolTip = this.customMessagesSL.Items[stringListItem++];
            this._customReportViewerMessages.NextPageButtonToolTip = this.customMessagesSL.Items[stringListItem++];
            this._customReportViewerMessages.LastPageButtonToolTip = this.customMessagesSL.Items[stringListItem++];
            this._customReportViewerMessages.StopButtonToolTip = this.customMessagesSL.Items[stringListItem++];
            this._customReportViewerMessages.RefreshButtonToolTip = this.customMessagesSL.Items[stringListItem++];
            this._customReportViewerMessages.PrintButtonToolTip = this.customMessagesSL.Items[stringListItem++];
            this._customReportViewerMessages.PrintLayoutButtonToolTip = this.customMessagesSL.Items[stringListItem++];
            this._customReportViewerMessages.PageSetupButtonToolTip = this.customMessagesSL.Items[stringListItem++];
            this._customReportViewerMessages.ExportButtonToolTip = this.customMessagesSL.Items[stringListItem++];
            this._customReportViewerMessages.ZoomControlToolTip = this.customMessagesSL.Items[stringListItem++];
            this._customReportViewerMessages.ZoomToPageWidth = this.customMessagesSL.Items[stringListItem++];
            this._customReportViewerMessages.ZoomToWholePage = this.customMessagesSL.Items[stringListItem++];
            this._customReportViewerMessages.ProgressText = this.customMessagesSL.Items[stringListItem++];
        }
        public override void SetLanguage(CultureInfo cultureInfo)
        {
            // Clears the caption and resets the viewer so it is rebuilt for the new culture.
            this._caption = "";

            this.SuspendLayout();
            Cursor.Current = Cursors.WaitCursor;

            this.reportViewer.Reset();

            this.ResumeLayout();

            // Docking is set again after the reset so the viewer keeps filling the frame.
            this.reportViewer.Dock = DockStyle.Fill;
        }
        private void ReportViewerFrame_VisibleChanged(object sender, EventArgs e)
        {
            // Only the transition to visible does any work; hiding the frame is ignored.
            if (this.Visible == true)
            {
                try
                {
                    // The help context is stored as the enum's integer value in string form.
                    HelpContextID = ((int)ConfigViewPT.Enumerations.Enum_HelpContextId.Print_or_export_configuration_label).ToString();
                    this.SuspendLayout();
                    this.reportViewer.SuspendLayout();

                    this.reportViewer.SetDisplayMode(DisplayMode.PrintLayout);

                    // Exception is intentionally thrown to exit the secure block code
                    if (this.reportViewer.LocalReport.ReportPath == null)
                    {
                        throw new Exception();
                    }
                    // Keeps the page index at least 1; for example a current page of 0 becomes 1.
                    if (this.reportViewer.CurrentPage <= 1)
                    {
                        this.reportViewer.CurrentPage = 1;
                    }

                    this.reportViewer.ResumeLayout();
                    this.ResumeLayout();
                }
                catch (Exception)
                {
                    // Layout is resumed here as well, because the try block may have left before
                    // its own ResumeLayout calls.
                    this.reportViewer.ResumeLayout();
                    this.ResumeLayout();
                    ///When the frame is not visible, reseting the report causes errors. Thus, reloading 
                    ///the report when visible is changed to true
                    MessageBox.Show(Resources.ReloadReportMessage, "Information",MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    this.reportViewer.Dock = DockStyle.Fill;
                    this.reportViewer.RefreshReport();
                }
            }
        }
        /// <summary>
        /// Disposes the designer container, which owns customMessagesSL, before base cleanup.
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
        /// The initial report path is relative to the working directory. Prompts, find controls,
        /// document map, back button and context menu are hidden, and page count is estimated
        /// rather than computed up front. The VisibleChanged handler is attached here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportViewerFrame));
            this.reportViewer = new Microsoft.Reporting.WinForms.ReportViewer();
            this.customMessagesSL = new stringList(this.components);
            this.noConnectionPnl.SuspendLayout();
            this.SuspendLayout();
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
            resources.ApplyResources(this.contentPanel, "contentPanel");
            // 
            // reportViewer
            // 
            resources.ApplyResources(this.reportViewer, "reportViewer");
            this.reportViewer.Cursor = System.Windows.Forms.Cursors.Default;
            this.reportViewer.LocalReport.ReportPath = ".\\Reports\\ConfigurationSummary.rdlc";
            this.reportViewer.Name = "reportViewer";
            this.reportViewer.PageCountMode = Microsoft.Reporting.WinForms.PageCountMode.Estimate;
            this.reportViewer.ShowBackButton = false;
            this.reportViewer.ShowContextMenu = false;
            this.reportViewer.ShowCredentialPrompts = false;
            this.reportViewer.ShowDocumentMapButton = false;
            this.reportViewer.ShowFindControls = false;
            this.reportViewer.ShowParameterPrompts = false;
            this.reportViewer.ShowPromptAreaButton = false;
            this.reportViewer.ZoomMode = Microsoft.Reporting.WinForms.ZoomMode.Percent;
            // 
            // customMessagesSL
            // 
            resources.ApplyResources(this.customMessagesSL, "customMessagesSL");
            // 
            // ReportViewerFrame
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.reportViewer);
            this.Name = "ReportViewerFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInType = CewePlugInType.MENUSTRIP_PLUGIN;
            this.VisibleChanged += new System.EventHandler(this.ReportViewerFrame_VisibleChanged);
            this.Controls.SetChildIndex(this.contentPanel, 0);
            this.Controls.SetChildIndex(this.noConnectionPnl, 0);
            this.Controls.SetChildIndex(this.reportViewer, 0);
            this.noConnectionPnl.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
