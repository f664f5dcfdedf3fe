namespace IxraRen.Frames.Config
{
    /// <summary>
    /// One row of the IEC 61850 screen's IED list view: a property name and its value, the aspects of the list's
    /// two columns.
    /// </summary>
    public class IEDPropertyDisplayLst
    {
        public IEDPropertyDisplayLst(string aPropertyName, string aValue)
        {
            PropertyName = aPropertyName;
            Value = aValue;
        }

        public string PropertyName { get; set; }

        public string Value { get; set; }
    }
}
