/*
 * Supplies the report viewer's texts by delegation. Each text first comes from a value set on this
 * object, then from the wrapped messages passed to the constructor, and is null when neither
 * exists. Only the toolbar tooltips, the paging and zoom texts and the progress text have setters
 * and backing fields. Every other member is read-only and passes the wrapped text straight
 * through, so it cannot be replaced here.
 */
using Microsoft.Reporting.WinForms;

namespace ConfigViewPT.Reports
{
    /// <summary>
    /// The report viewer texts in the plug-in's language. A text set here replaces the viewer's
    /// own; the others come from the messages the viewer had (none: the viewer's defaults).
    /// </summary>
    internal class CustomReportViewerMessages : IReportViewerMessages
    {
        /// <summary>
        /// May be null; every getter checks for this before reading it, so with no wrapped messages
        /// each text not set here is null.
        /// </summary>
        private readonly IReportViewerMessages _defaults;

        public CustomReportViewerMessages(IReportViewerMessages defaults)
        {
            // Only the reference is kept. The wrapped object is read on every get, so the
            // pass-through members always return its current texts.
            _defaults = defaults;
        }

        public string BackButtonToolTip
        {
            // This getter and every other one without a setter return the wrapped text unchanged,
            // or null when there is no wrapped object.
            get { return _defaults == null ? null : _defaults.BackButtonToolTip; }
        }

        public string BackMenuItemText
        {
            get { return _defaults == null ? null : _defaults.BackMenuItemText; }
        }

        public string ChangeCredentialsText
        {
            get { return _defaults == null ? null : _defaults.ChangeCredentialsText; }
        }

        /// <summary>
        /// Null means not set, and the getter then falls back to the wrapped text.
        /// </summary>
        private string _currentPageTextBoxToolTip;

        public string CurrentPageTextBoxToolTip
        {
            // Because ?? tests only for null, an empty string set here still replaces the wrapped
            // text, while setting null brings the wrapped text back.
            get { return _currentPageTextBoxToolTip ?? (_defaults == null ? null : _defaults.CurrentPageTextBoxToolTip); }
            set { _currentPageTextBoxToolTip = value; }
        }

        public string DocumentMapButtonToolTip
        {
            get { return _defaults == null ? null : _defaults.DocumentMapButtonToolTip; }
        }

        public string DocumentMapMenuItemText
        {
            get { return _defaults == null ? null : _defaults.DocumentMapMenuItemText; }
        }

        private string _exportButtonToolTip;

        public string ExportButtonToolTip
        {
            // Example: once a translated tooltip is set, it is returned. If it is unset, the
            // wrapped tooltip is returned, and if there is no wrapped object either, the result is
            // null.
            get { return _exportButtonToolTip ?? (_defaults == null ? null : _defaults.ExportButtonToolTip); }
            set { _exportButtonToolTip = value; }
        }

        public string ExportMenuItemText
        {
            get { return _defaults == null ? null : _defaults.ExportMenuItemText; }
        }

        /// <summary>
        /// True, false and null value texts have no setter, so parameter values always read in the
        /// wrapped wording.
        /// </summary>
        public string FalseValueText
        {
            get { return _defaults == null ? null : _defaults.FalseValueText; }
        }

        public string FindButtonText
        {
            get { return _defaults == null ? null : _defaults.FindButtonText; }
        }

        public string FindButtonToolTip
        {
            get { return _defaults == null ? null : _defaults.FindButtonToolTip; }
        }

        public string FindNextButtonText
        {
            get { return _defaults == null ? null : _defaults.FindNextButtonText; }
        }

        public string FindNextButtonToolTip
        {
            get { return _defaults == null ? null : _defaults.FindNextButtonToolTip; }
        }

        /// <summary>
        /// Each overridable text has its own field that starts as null, so setting one text never
        /// changes another.
        /// </summary>
        private string _firstPageButtonToolTip;

        public string FirstPageButtonToolTip
        {
            get { return _firstPageButtonToolTip ?? (_defaults == null ? null : _defaults.FirstPageButtonToolTip); }
            set { _firstPageButtonToolTip = value; }
        }

        private string _lastPageButtonToolTip;

        public string LastPageButtonToolTip
        {
            // The first, last, next and previous page tooltips can each be set on their own, so
            // the navigation buttons can be translated one at a time.
            get { return _lastPageButtonToolTip ?? (_defaults == null ? null : _defaults.LastPageButtonToolTip); }
            set { _lastPageButtonToolTip = value; }
        }

        private string _nextPageButtonToolTip;

        public string NextPageButtonToolTip
        {
            get { return _nextPageButtonToolTip ?? (_defaults == null ? null : _defaults.NextPageButtonToolTip); }
            set { _nextPageButtonToolTip = value; }
        }

        public string NoMoreMatches
        {
            get { return _defaults == null ? null : _defaults.NoMoreMatches; }
        }

        public string NullCheckBoxText
        {
            get { return _defaults == null ? null : _defaults.NullCheckBoxText; }
        }

        public string NullCheckBoxToolTip
        {
            get { return _defaults == null ? null : _defaults.NullCheckBoxToolTip; }
        }

        public string NullValueText
        {
            get { return _defaults == null ? null : _defaults.NullValueText; }
        }

        private string _pageOf;

        public string PageOf
        {
            // PageOf is returned exactly as it was set; no format or placeholder in it is checked
            // here.
            get { return _pageOf ?? (_defaults == null ? null : _defaults.PageOf); }
            set { _pageOf = value; }
        }

        private string _pageSetupButtonToolTip;

        public string PageSetupButtonToolTip
        {
            get { return _pageSetupButtonToolTip ?? (_defaults == null ? null : _defaults.PageSetupButtonToolTip); }
            set { _pageSetupButtonToolTip = value; }
        }

        public string PageSetupMenuItemText
        {
            get { return _defaults == null ? null : _defaults.PageSetupMenuItemText; }
        }

        public string ParameterAreaButtonToolTip
        {
            get { return _defaults == null ? null : _defaults.ParameterAreaButtonToolTip; }
        }

        /// <summary>
        /// The credential prompts, PasswordPrompt and UserNamePrompt, are pass-through only.
        /// </summary>
        public string PasswordPrompt
        {
            get { return _defaults == null ? null : _defaults.PasswordPrompt; }
        }

        private string _previousPageButtonToolTip;

        public string PreviousPageButtonToolTip
        {
            get { return _previousPageButtonToolTip ?? (_defaults == null ? null : _defaults.PreviousPageButtonToolTip); }
            set { _previousPageButtonToolTip = value; }
        }

        private string _printButtonToolTip;

        public string PrintButtonToolTip
        {
            // The print tooltip can be replaced, but PrintMenuItemText below has no setter, so the
            // menu entry keeps the wrapped wording.
            get { return _printButtonToolTip ?? (_defaults == null ? null : _defaults.PrintButtonToolTip); }
            set { _printButtonToolTip = value; }
        }

        private string _printLayoutButtonToolTip;

        public string PrintLayoutButtonToolTip
        {
            get { return _printLayoutButtonToolTip ?? (_defaults == null ? null : _defaults.PrintLayoutButtonToolTip); }
            set { _printLayoutButtonToolTip = value; }
        }

        public string PrintLayoutMenuItemText
        {
            get { return _defaults == null ? null : _defaults.PrintLayoutMenuItemText; }
        }

        public string PrintMenuItemText
        {
            get { return _defaults == null ? null : _defaults.PrintMenuItemText; }
        }

        private string _progressText;

        public string ProgressText
        {
            // ProgressText follows the same rule: a value set once is kept until it is set to
            // null.
            get { return _progressText ?? (_defaults == null ? null : _defaults.ProgressText); }
            set { _progressText = value; }
        }

        private string _refreshButtonToolTip;

        public string RefreshButtonToolTip
        {
            get { return _refreshButtonToolTip ?? (_defaults == null ? null : _defaults.RefreshButtonToolTip); }
            set { _refreshButtonToolTip = value; }
        }

        public string RefreshMenuItemText
        {
            get { return _defaults == null ? null : _defaults.RefreshMenuItemText; }
        }

        /// <summary>
        /// The search and find texts have no fields, so searching keeps the wrapped wording.
        /// </summary>
        public string SearchTextBoxToolTip
        {
            get { return _defaults == null ? null : _defaults.SearchTextBoxToolTip; }
        }

        public string SelectAValue
        {
            get { return _defaults == null ? null : _defaults.SelectAValue; }
        }

        public string SelectAll
        {
            get { return _defaults == null ? null : _defaults.SelectAll; }
        }

        private string _stopButtonToolTip;

        public string StopButtonToolTip
        {
            get { return _stopButtonToolTip ?? (_defaults == null ? null : _defaults.StopButtonToolTip); }
            set { _stopButtonToolTip = value; }
        }

        public string StopMenuItemText
        {
            get { return _defaults == null ? null : _defaults.StopMenuItemText; }
        }

        public string TextNotFound
        {
            get { return _defaults == null ? null : _defaults.TextNotFound; }
        }

        private string _totalPagesToolTip;

        public string TotalPagesToolTip
        {
            // TotalPagesToolTip and CurrentPageTextBoxToolTip are separate fields, so the two
            // page-number tooltips can differ.
            get { return _totalPagesToolTip ?? (_defaults == null ? null : _defaults.TotalPagesToolTip); }
            set { _totalPagesToolTip = value; }
        }

        public string TrueValueText
        {
            get { return _defaults == null ? null : _defaults.TrueValueText; }
        }

        public string UserNamePrompt
        {
            get { return _defaults == null ? null : _defaults.UserNamePrompt; }
        }

        public string ViewReportButtonText
        {
            get { return _defaults == null ? null : _defaults.ViewReportButtonText; }
        }

        public string ViewReportButtonToolTip
        {
            get { return _defaults == null ? null : _defaults.ViewReportButtonToolTip; }
        }

        private string _zoomControlToolTip;

        public string ZoomControlToolTip
        {
            get { return _zoomControlToolTip ?? (_defaults == null ? null : _defaults.ZoomControlToolTip); }
            set { _zoomControlToolTip = value; }
        }

        public string ZoomMenuItemText
        {
            // Menu item texts have no override, so a zoom menu can keep the wrapped wording while
            // the zoom tooltip above is replaced.
            get { return _defaults == null ? null : _defaults.ZoomMenuItemText; }
        }

        private string _zoomToPageWidth;

        public string ZoomToPageWidth
        {
            // The zoom choice texts can be replaced; when both the field and the wrapped object
            // are null, the viewer gets null.
            get { return _zoomToPageWidth ?? (_defaults == null ? null : _defaults.ZoomToPageWidth); }
            set { _zoomToPageWidth = value; }
        }

        private string _zoomToWholePage;

        public string ZoomToWholePage
        {
            // This is the last overridable text. The backing fields are only read in getters and
            // written in setters, so there is no other state to keep in step.
            get { return _zoomToWholePage ?? (_defaults == null ? null : _defaults.ZoomToWholePage); }
            set { _zoomToWholePage = value; }
        }
    }
}
