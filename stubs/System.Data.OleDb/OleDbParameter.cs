// Stand-in for System.Data.OleDb.OleDbParameter and OleDbParameterCollection (the Access engine's positional ?
// parameters): the values are bound to the ? marks in the order they were added; names are not used.
using System.Collections.Generic;

namespace System.Data.OleDb
{
    public sealed class OleDbParameter
    {
        internal OleDbParameter(string parameterName, object value)
        {
            ParameterName = parameterName;
            Value = value;
        }

        internal string ParameterName { get; }

        internal object Value { get; }
    }

    public sealed class OleDbParameterCollection
    {
        internal readonly List<OleDbParameter> Items = new List<OleDbParameter>();

        internal OleDbParameterCollection()
        {
        }

        public OleDbParameter AddWithValue(string parameterName, object value)
        {
            var parameter = new OleDbParameter(parameterName, value);
            Items.Add(parameter);
            return parameter;
        }
    }
}
