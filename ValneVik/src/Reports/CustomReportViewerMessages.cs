/*
 * Holds a complete, editable set of the string properties of the IReportViewerMessages interface
 * from the WinForms ReportViewer library. The constructor takes another implementation and hands
 * it to InitializeMessages. That method reads each of the source's properties once and stores the
 * results in private fields; the source object is not kept. From then on, every public property
 * returns or replaces only its own field. A caller can start from existing texts and override just
 * the ones it wants by assigning the matching property. Instances share no state, and nothing
 * beyond construction must happen first.
 */
namespace ValneVik.Reports
{
    /// <summary>
    /// The interface is implemented with plain backing fields, so every value it reports is
    /// whatever was last copied in or assigned. Nothing in this class translates, formats or
    /// validates the strings.
    /// </summary>
    public class CustomReportViewerMessages : Microsoft.Reporting.WinForms.IReportViewerMessages
    {
        /// <summary>
        /// Each of these fields backs exactly one public property with the matching name. It is
        /// written in only two places: InitializeMessages during construction and that property's
        /// setter. When the constructor is given null, all of them keep the default null.
        /// </summary>
        private string _backButtonToolTip;
        private string _backMenuItemText;
        private string _changeCredentialsText;
        private string _currentPageTextBoxToolTip;
        private string _documentMapButtonToolTip;
        private string _documentMapMenuItemText;
        private string _exportButtonToolTip;
        private string _exportMenuItemText;
        private string _falseValueText;
        private string _findButtonText;
        private string _findButtonToolTip;
        private string _findNextButtonText;
        private string _findNextButtonToolTip;
        private string _firstPageButtonToolTip;
        private string _lastPageButtonToolTip;
        private string _nextPageButtonToolTip;
        /// <summary>
        /// Field names follow the property names rather than a fixed suffix pattern. Entries such
        /// as NoMoreMatches, PageOf and SelectAll are stored as _noMoreMatches, _pageOf and
        /// _selectAll, with no ToolTip or Text ending.
        /// </summary>
        private string _noMoreMatches;
        private string _nullCheckBoxText;
        private string _nullCheckBoxToolTip;
        private string _nullValueText;
        private string _pageOf;
        private string _pageSetupButtonToolTip;
        private string _pageSetupMenuItemText;
        private string _parameterAreaButtonToolTip;
        private string _passwordPrompt;
        private string _previousPageButtonToolTip;
        private string _printButtonToolTip;
        private string _printLayoutButtonToolTip;
        private string _printLayoutMenuItemText;
        private string _printMenuItemText;
        private string _progressText;
        private string _refreshButtonToolTip;
        private string _refreshMenuItemText;
        private string _searchTextBoxToolTip;
        private string _selectAll;
        private string _selectAValue;
        private string _stopButtonToolTip;
        private string _stopMenuItemText;
        private string _textNotFound;
        private string _totalPagesToolTip;
        private string _trueValueText;
        private string _userNamePrompt;
        private string _viewReportButtonText;
        private string _viewReportButtonToolTip;
        private string _zoomControlToolTip;
        private string _zoomMenuItemText;
        private string _zoomToPageWidth;
        /// <summary>
        /// This is the last of 48 fields, and each has one copy line in InitializeMessages and one
        /// property below. Adding a field without its copy line leaves it null after construction,
        /// even when the source has a value for it.
        /// </summary>
        private string _zoomToWholePage;

       
        /// <summary>
        /// Passing null does not throw. The object is still created, every text starts as null, and
        /// each one can be filled later through its property.
        /// </summary>
        public CustomReportViewerMessages(Microsoft.Reporting.WinForms.IReportViewerMessages reportViewerMessages)
        {
            // All copying is delegated to InitializeMessages, and the argument is not stored.
            // Changes made to the source object after this call are therefore never seen by this
            // instance.
            InitializeMessages(reportViewerMessages);
        }

        /// <summary>
        /// Reads every property of the given object once and stores the result in the field of the
        /// same name. The order of the assignments does not matter, because no field depends on
        /// another.
        /// </summary>
        private void InitializeMessages(Microsoft.Reporting.WinForms.IReportViewerMessages reportViewerMessages)
        {
            // This check guards the whole block. With a null argument no property is read, so no
            // NullReferenceException occurs and all fields remain null.
            if (reportViewerMessages != null)
            {
                // Each line is a direct assignment with no fallback. If the source returns null or
                // an empty string for an entry, this object reports the same null or empty value
                // for it until the property is assigned.
                this._backButtonToolTip = reportViewerMessages.BackButtonToolTip;
                this._backMenuItemText = reportViewerMessages.BackMenuItemText;
                this._changeCredentialsText = reportViewerMessages.ChangeCredentialsText;
                this._currentPageTextBoxToolTip = reportViewerMessages.CurrentPageTextBoxToolTip;
                this._documentMapButtonToolTip = reportViewerMessages.DocumentMapButtonToolTip;
                this._documentMapMenuItemText = reportViewerMessages.DocumentMapMenuItemText;
                this._exportButtonToolTip = reportViewerMessages.ExportButtonToolTip;
                this._exportMenuItemText = reportViewerMessages.ExportMenuItemText;
                this._falseValueText = reportViewerMessages.FalseValueText;
                this._findButtonText = reportViewerMessages.FindButtonText;
                this._findButtonToolTip = reportViewerMessages.FindButtonToolTip;
                this._findNextButtonText = reportViewerMessages.FindNextButtonText;
                this._findNextButtonToolTip = reportViewerMessages.FindNextButtonToolTip;
                this._firstPageButtonToolTip = reportViewerMessages.FirstPageButtonToolTip;
                this._lastPageButtonToolTip = reportViewerMessages.LastPageButtonToolTip;
                this._nextPageButtonToolTip = reportViewerMessages.NextPageButtonToolTip;
                this._noMoreMatches = reportViewerMessages.NoMoreMatches;
                this._nullCheckBoxText = reportViewerMessages.NullCheckBoxText;
                this._nullCheckBoxToolTip = reportViewerMessages.NullCheckBoxToolTip;
                this._nullValueText = reportViewerMessages.NullValueText;
                // PageOf is copied like the others, without inspecting its content. Any
                // placeholders or formatting inside the source string pass through unchanged.
                this._pageOf = reportViewerMessages.PageOf;
                this._pageSetupButtonToolTip = reportViewerMessages.PageSetupButtonToolTip;
                this._pageSetupMenuItemText = reportViewerMessages.PageSetupMenuItemText;
                this._parameterAreaButtonToolTip = reportViewerMessages.ParameterAreaButtonToolTip;
                this._passwordPrompt = reportViewerMessages.PasswordPrompt;
                this._previousPageButtonToolTip = reportViewerMessages.PreviousPageButtonToolTip;
                this._printButtonToolTip = reportViewerMessages.PrintButtonToolTip;
                this._printLayoutButtonToolTip = reportViewerMessages.PrintLayoutButtonToolTip;
                this._printLayoutMenuItemText = reportViewerMessages.PrintLayoutMenuItemText;
                this._printMenuItemText = reportViewerMessages.PrintMenuItemText;
                this._progressText = reportViewerMessages.ProgressText;
                this._refreshButtonToolTip = reportViewerMessages.RefreshButtonToolTip;
                this._refreshMenuItemText = reportViewerMessages.RefreshMenuItemText;
                this._searchTextBoxToolTip = reportViewerMessages.SearchTextBoxToolTip;
                // SelectAll and SelectAValue feed separate fields. Because both are strings,
                // swapping them in an edit would still compile, so check the names when changing
                // these lines.
                this._selectAll = reportViewerMessages.SelectAll;
                this._selectAValue = reportViewerMessages.SelectAValue;
                this._stopButtonToolTip = reportViewerMessages.StopButtonToolTip;
                this._stopMenuItemText = reportViewerMessages.StopMenuItemText;
                this._textNotFound = reportViewerMessages.TextNotFound;
                this._totalPagesToolTip = reportViewerMessages.TotalPagesToolTip;
                this._trueValueText = reportViewerMessages.TrueValueText;
                this._userNamePrompt = reportViewerMessages.UserNamePrompt;
                this._viewReportButtonText = reportViewerMessages.ViewReportButtonText;
                this._viewReportButtonToolTip = reportViewerMessages.ViewReportButtonToolTip;
                this._zoomControlToolTip = reportViewerMessages.ZoomControlToolTip;
                this._zoomMenuItemText = reportViewerMessages.ZoomMenuItemText;
                this._zoomToPageWidth = reportViewerMessages.ZoomToPageWidth;
                // With this line, every one of the 48 fields declared above has been assigned
                // exactly once in this block. A field holds null afterward only if the source
                // itself returned null for it.
                this._zoomToWholePage = reportViewerMessages.ZoomToWholePage;             
            }            
        }

        /// <summary>
        /// Like every property below, the getter returns the stored field as is and the setter
        /// overwrites it with no check. Null and empty strings are accepted, and a later assignment
        /// replaces the value copied at construction.
        /// </summary>
        public string BackButtonToolTip
        {
            get
            {
                return _backButtonToolTip;
            }
            set
            {
                _backButtonToolTip = value;
            }
        }

        /// <summary>
        /// Assigning a property after construction overrides one text and keeps all others from the
        /// source. For example, setting only BackMenuItemText leaves the other 47 values exactly as
        /// copied.
        /// </summary>
        public string BackMenuItemText
        {
            get
            {
                return _backMenuItemText;
            }
            set
            {
                _backMenuItemText = value;
            }
        }

        public string ChangeCredentialsText
        {
            get
            {
                return _changeCredentialsText;
            }
            set
            {
                _changeCredentialsText = value;
            }
        }

        public string CurrentPageTextBoxToolTip
        {
            get
            {
                return _currentPageTextBoxToolTip;
            }
            set
            {
                _currentPageTextBoxToolTip = value;
            }
        }

        public string DocumentMapButtonToolTip
        {
            get
            {
                return _documentMapButtonToolTip;
            }
            set
            {
                _documentMapButtonToolTip = value;
            }
        }

        public string DocumentMapMenuItemText
        {
            get
            {
                return _documentMapMenuItemText;
            }
            set
            {
                _documentMapMenuItemText = value;
            }
        }

        public string ExportButtonToolTip
        {
            get
            {
                return _exportButtonToolTip;
            }
            set
            {
                _exportButtonToolTip = value;
            }
        }

        public string ExportMenuItemText
        {
            get
            {
                return _exportMenuItemText;
            }
            set
            {
                _exportMenuItemText = value;
            }
        }

        /// <summary>
        /// FalseValueText and TrueValueText are independent fields. Changing one does not touch the
        /// other, so overriding only one leaves its partner as copied.
        /// </summary>
        public string FalseValueText
        {
            get
            {
                return _falseValueText;
            }
            set
            {
                _falseValueText = value;
            }
        }

        public string FindButtonText
        {
            get
            {
                return _findButtonText;
            }
            set
            {
                _findButtonText = value;
            }
        }

        public string FindButtonToolTip
        {
            get
            {
                return _findButtonToolTip;
            }
            set
            {
                _findButtonToolTip = value;
            }
        }

        public string FindNextButtonText
        {
            get
            {
                return _findNextButtonText;
            }
            set
            {
                _findNextButtonText = value;
            }
        }

        public string FindNextButtonToolTip
        {
            get
            {
                return _findNextButtonToolTip;
            }
            set
            {
                _findNextButtonToolTip = value;
            }
        }

        public string FirstPageButtonToolTip
        {
            get
            {
                return _firstPageButtonToolTip;
            }
            set
            {
                _firstPageButtonToolTip = value;
            }
        }

        public string LastPageButtonToolTip
        {
            get
            {
                return _lastPageButtonToolTip;
            }
            set
            {
                _lastPageButtonToolTip = value;
            }
        }

        public string NextPageButtonToolTip
        {
            get
            {
                return _nextPageButtonToolTip;
            }
            set
            {
                _nextPageButtonToolTip = value;
            }
        }

        /// <summary>
        /// NoMoreMatches is read and written only through this field. Replacing it has no effect on
        /// TextNotFound, which is stored separately further down.
        /// </summary>
        public string NoMoreMatches
        {
            get
            {
                return _noMoreMatches;
            }
            set
            {
                _noMoreMatches = value;
            }
        }

        public string NullCheckBoxText
        {
            get
            {
                return _nullCheckBoxText;
            }
            set
            {
                _nullCheckBoxText = value;
            }
        }

        public string NullCheckBoxToolTip
        {
            get
            {
                return _nullCheckBoxToolTip;
            }
            set
            {
                _nullCheckBoxToolTip = value;
            }
        }

        /// <summary>
        /// NullValueText is separate from NullCheckBoxText and NullCheckBoxToolTip above. Each of
        /// the three is stored and replaced on its own.
        /// </summary>
        public string NullValueText
        {
            get
            {
                return _nullValueText;
            }
            set
            {
                _nullValueText = value;
            }
        }

        /// <summary>
        /// The getter returns the stored PageOf string without filling in any page numbers. This
        /// class never formats or combines it with other values.
        /// </summary>
        public string PageOf
        {
            get
            {
                return _pageOf;
            }
            set
            {
                _pageOf = value;
            }
        }

        public string PageSetupButtonToolTip
        {
            get
            {
                return _pageSetupButtonToolTip;
            }
            set
            {
                _pageSetupButtonToolTip = value;
            }
        }

        public string PageSetupMenuItemText
        {
            get
            {
                return _pageSetupMenuItemText;
            }
            set
            {
                _pageSetupMenuItemText = value;
            }
        }

        public string ParameterAreaButtonToolTip
        {
            get
            {
                return _parameterAreaButtonToolTip;
            }
            set
            {
                _parameterAreaButtonToolTip = value;
            }
        }

        /// <summary>
        /// PasswordPrompt and UserNamePrompt hold only prompt texts. No user name or password value
        /// passes through this class.
        /// </summary>
        public string PasswordPrompt
        {
            get
            {
                return _passwordPrompt;
            }
            set
            {
                _passwordPrompt = value;
            }
        }

        public string PreviousPageButtonToolTip
        {
            get
            {
                return _previousPageButtonToolTip;
            }
            set
            {
                _previousPageButtonToolTip = value;
            }
        }

        public string PrintButtonToolTip
        {
            get
            {
                return _printButtonToolTip;
            }
            set
            {
                _printButtonToolTip = value;
            }
        }

        public string PrintLayoutButtonToolTip
        {
            get
            {
                return _printLayoutButtonToolTip;
            }
            set
            {
                _printLayoutButtonToolTip = value;
            }
        }

        public string PrintLayoutMenuItemText
        {
            get
            {
                return _printLayoutMenuItemText;
            }
            set
            {
                _printLayoutMenuItemText = value;
            }
        }

        public string PrintMenuItemText
        {
            get
            {
                return _printMenuItemText;
            }
            set
            {
                _printMenuItemText = value;
            }
        }

        /// <summary>
        /// ProgressText is held like any other entry. If the source returned null, it stays null
        /// here until a value is assigned.
        /// </summary>
        public string ProgressText
        {
            get
            {
                return _progressText;
            }
            set
            {
                _progressText = value;
            }
        }

        public string RefreshButtonToolTip
        {
            get
            {
                return _refreshButtonToolTip;
            }
            set
            {
                _refreshButtonToolTip = value;
            }
        }

        public string RefreshMenuItemText
        {
            get
            {
                return _refreshMenuItemText;
            }
            set
            {
                _refreshMenuItemText = value;
            }
        }

        public string SearchTextBoxToolTip
        {
            get
            {
                return _searchTextBoxToolTip;
            }
            set
            {
                _searchTextBoxToolTip = value;
            }
        }

        /// <summary>
        /// SelectAll returns its own field only, so assigning it leaves SelectAValue unchanged, and
        /// the reverse also holds.
        /// </summary>
        public string SelectAll
        {
            get
            {
                return _selectAll;
            }
            set
            {
                _selectAll = value;
            }
        }

        public string SelectAValue
        {
            get
            {
                return _selectAValue;
            }
            set
            {
                _selectAValue = value;
            }
        }

        public string StopButtonToolTip
        {
            get
            {
                return _stopButtonToolTip;
            }
            set
            {
                _stopButtonToolTip = value;
            }
        }

        public string StopMenuItemText
        {
            get
            {
                return _stopMenuItemText;
            }
            set
            {
                _stopMenuItemText = value;
            }
        }

        /// <summary>
        /// TextNotFound is kept apart from NoMoreMatches. Setting one never changes what the other
        /// returns.
        /// </summary>
        public string TextNotFound
        {
            get
            {
                return _textNotFound;
            }
            set
            {
                _textNotFound = value;
            }
        }

        public string TotalPagesToolTip
        {
            get
            {
                return _totalPagesToolTip;
            }
            set
            {
                _totalPagesToolTip = value;
            }
        }

        public string TrueValueText
        {
            get
            {
                return _trueValueText;
            }
            set
            {
                _trueValueText = value;
            }
        }

        public string UserNamePrompt
        {
            get
            {
                return _userNamePrompt;
            }
            set
            {
                _userNamePrompt = value;
            }
        }

        /// <summary>
        /// ViewReportButtonText and ViewReportButtonToolTip are stored in two fields. Overriding
        /// the button text leaves the tooltip as it was copied from the source.
        /// </summary>
        public string ViewReportButtonText
        {
            get
            {
                return _viewReportButtonText;
            }
            set
            {
                _viewReportButtonText = value;
            }
        }

        public string ViewReportButtonToolTip
        {
            get
            {
                return _viewReportButtonToolTip;
            }
            set
            {
                _viewReportButtonToolTip = value;
            }
        }

        public string ZoomControlToolTip
        {
            get
            {
                return _zoomControlToolTip;
            }
            set
            {
                _zoomControlToolTip = value;
            }
        }

        public string ZoomMenuItemText
        {
            get
            {
                return _zoomMenuItemText;
            }
            set
            {
                _zoomMenuItemText = value;
            }
        }

        /// <summary>
        /// ZoomToPageWidth and ZoomToWholePage are plain strings here, not zoom settings. Assigning
        /// them changes only the text their getters return.
        /// </summary>
        public string ZoomToPageWidth
        {
            get
            {
                return _zoomToPageWidth;
            }
            set
            {
                _zoomToPageWidth = value;
            }
        }

        /// <summary>
        /// This ends the set of 48 pass-through properties, one per field. None of them raises a
        /// change notification, so code holding a value it read earlier is not told when a setter
        /// replaces it.
        /// </summary>
        public string ZoomToWholePage
        {
            get
            {
                return _zoomToWholePage;
            }
            set
            {
                _zoomToWholePage = value;
            }
        }
    }
}
