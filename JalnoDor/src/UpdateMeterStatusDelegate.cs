namespace JalnoDor
{
    /// <summary>
    /// Delegatdefinition für den Meterstatus
    /// </summary>
    public delegate void UpdateMeterStatusDetailDelegate(string desc);
}
