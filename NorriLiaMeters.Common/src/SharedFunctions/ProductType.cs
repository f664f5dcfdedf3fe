namespace NorriLiaMeters.Common.SharedFunctions
{
    /// <summary>
    /// Product type ids of producttype_mst (PTypeId), compared with the product type chosen on
    /// the add-meter form: 1 is electricity, 2 is gas.
    /// </summary>
    public enum ProductType
    {
        Standard = 1,
        GAS = 2,
    }
}
