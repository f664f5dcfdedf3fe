// Stand-in for Microsoft.Reporting.WinForms.ReportViewer, the report viewer control: the report renderer cannot be had
// here. Plain: the control shows its LocalReport as text (the report's name and each parameter with its values) in a
// read-only text box; the toolbar settings and messages are kept but there is no toolbar.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
    public enum ZoomMode
    {
        FullPage,
        PageWidth,
        Percent
    }

    public enum DisplayMode
    {
        Normal,
        PrintLayout
    }

    public enum PageCountMode
    {
        Estimate,
        Actual
    }

    public class ReportViewer : UserControl
    {
        private readonly TextBox _page;
        private LocalReport _localReport;
        private bool _shown;

        public ReportViewer()
        {
            this._page = new TextBox();
            this._page.Multiline = true;
            this._page.ReadOnly = true;
            this._page.ScrollBars = ScrollBars.Both;
            this._page.WordWrap = false;
            this._page.BackColor = Color.White;
            this._page.Dock = DockStyle.Fill;
            this.Controls.Add(this._page);
            this.ShowBackButton = this.ShowContextMenu = this.ShowCredentialPrompts = this.ShowDocumentMapButton = true;
            this.ShowFindControls = this.ShowParameterPrompts = this.ShowPromptAreaButton = true;
            this.AttachReport(new LocalReport());
        }

        public LocalReport LocalReport
        {
            get { return this._localReport; }
        }

        public IReportViewerMessages Messages { get; set; }

        public ZoomMode ZoomMode { get; set; }

        public PageCountMode PageCountMode { get; set; }

        /// <summary>The text page is the only page: 1 once the report is shown, 0 before.</summary>
        public int CurrentPage { get; set; }

        public bool ShowBackButton { get; set; }
        public bool ShowContextMenu { get; set; }
        public bool ShowCredentialPrompts { get; set; }
        public bool ShowDocumentMapButton { get; set; }
        public bool ShowFindControls { get; set; }
        public bool ShowParameterPrompts { get; set; }
        public bool ShowPromptAreaButton { get; set; }

        /// <summary>Back to a new, empty LocalReport (no report path) and the default messages.</summary>
        public void Reset()
        {
            this.Clear();
            this.Messages = null;
            this.AttachReport(new LocalReport());
        }

        /// <summary>Removes the shown report; the LocalReport keeps its path and parameters.</summary>
        public void Clear()
        {
            this._shown = false;
            this.CurrentPage = 0;
            this._page.Text = string.Empty;
        }

        /// <summary>Shows the report; it stays shown, and follows later parameter changes, until Clear or Reset.</summary>
        public void RefreshReport()
        {
            this._shown = true;
            this.CurrentPage = 1;
            this.ShowReport();
        }

        /// <summary>The plain page looks the same in either mode; a shown report is drawn again.</summary>
        public void SetDisplayMode(DisplayMode mode)
        {
            if (this._shown)
            {
                this.ShowReport();
            }
        }

        private void AttachReport(LocalReport report)
        {
            if (this._localReport != null)
            {
                this._localReport.Changed -= this.LocalReport_Changed;
            }
            this._localReport = report;
            this._localReport.Changed += this.LocalReport_Changed;
        }

        private void LocalReport_Changed(object sender, EventArgs e)
        {
            if (this._shown)
            {
                this.ShowReport();
            }
        }

        private void ShowReport()
        {
            this._page.Text = this._localReport.ToText();
        }
    }
}
