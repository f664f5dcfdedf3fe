namespace ObteVan
{
    /// <summary>
    /// Meter categories held in the high nibble of header byte 5 (written there from the class type id);
    /// the order is a guess.
    /// </summary>
    internal enum CategoryTypes
    {
        PowerIP = 1,
        Power = 2,
        Energy = 3
    }
}
