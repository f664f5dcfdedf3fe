namespace NorriLia.Interpretation
{
    using System;

    /// <summary>
    /// Thrown when a buffer cannot be packed or interpreted: a mandatory part is missing, or an id or
    /// encoding byte has a value the layout does not know.
    /// </summary>
    public class InterpretationException : Exception
    {
        public InterpretationException(string message)
            : base(message)
        {
        }

        public InterpretationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
