namespace MultiUtilityPipit.Common
{
    /// <summary>
    /// Product types as numbered in the PTypeId column of producttype_mst.
    /// </summary>
    public enum ProductType
    {
        ProductTypeHub = 3,
        ProductTypeIhd = 4
    }
}
