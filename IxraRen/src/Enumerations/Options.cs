namespace IxraRen.Enumerations
{
    /// <summary>
    /// Option id of the scaling validator for the number of rows of a ProQ CT/VT table.
    /// </summary>
    public enum Options
    {
        /// <summary>Guess: no data gives this id; a new one, distinct from the scaling field options (1 to 6).</summary>
        Scaling = 7
    }
}
