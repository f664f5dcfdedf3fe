using System.Collections.Generic;


namespace ConfigViewSPM.Frames.Reading
{
    /// <summary>
    /// Represent a node with values in the egister entry within the session
    /// </summary>
    class MinMaxParameterEntry
    {
        /// <summary>
        /// Determines if a list is a simple node or a node with children. Currently not used
        /// </summary>
        List<MinMaxParameterEntry> _entryChildren = new List<MinMaxParameterEntry>();
        /// <summary>
        /// Creates a node with only a title; all value properties stay null until set.
        /// </summary>
        public MinMaxParameterEntry(string title)
        {
            Title = title;
        }
        public MinMaxParameterEntry(string title, string systemValue)
            :this(title)
        {
            SystemValue = systemValue;
        }
        /// <summary>
        /// Carries one system-wide value plus one value per line, chained through the shorter
        /// constructors so Title and SystemValue are set first.
        /// </summary>
        public MinMaxParameterEntry(string title, string systemValue, string l1Value, string l2Value, string l3Value)
            :this(title, systemValue)
        {
            L1Value = l1Value;
            L2Value = l2Value;
            L3Value = l3Value;
        }
        #region Properties
        /// <summary>
        /// The list starts empty and non-null, but the setter accepts any list, including null, so
        /// callers walking Children after an assignment must check for null.
        /// </summary>
        internal List<MinMaxParameterEntry> Children
        {
            get { return this._entryChildren; }
            set { this._entryChildren = value; }
        }
        /// <summary>
        /// Title of hte parameter
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// The logged value for Line 1
        /// </summary>
        public string L1Value { get; set; }
        /// <summary>
        /// The logged value for line 2
        /// </summary>
        public string L2Value { get; set; }
        /// <summary>
        /// The logged value for line 3
        /// </summary>
        public string L3Value { get; set; }
        /// <summary>
        /// The logged value of the system
        /// </summary>
        public string SystemValue { get; set; }
        #endregion
    }
    /// <summary>
    /// Holds the list of MinMaxParameterEntry root nodes.
    /// </summary>
    class MinMaxParameters
    {
        /// <summary>
        /// The root node containing all the children
        /// </summary>
        List<MinMaxParameterEntry> _minMaxParameterRoots = new List<MinMaxParameterEntry>();
        /// <summary>
        /// Roots starts as an empty list, so a new instance can be enumerated without a null check.
        /// </summary>
        public MinMaxParameters()
        {
          
        }

        #region Properties
        /// <summary>
        /// Replacing Roots swaps the whole list reference; existing references to the old list keep
        /// seeing the old nodes.
        /// </summary>
        internal List<MinMaxParameterEntry> Roots
        {
            get { return this._minMaxParameterRoots; }
            set { this._minMaxParameterRoots = value; }
        }
        #endregion
    }
}
