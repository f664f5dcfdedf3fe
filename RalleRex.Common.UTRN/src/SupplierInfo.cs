namespace RalleRex.Common.UTRN
{
    /// <summary>
    /// Identifies a supplier by numeric ID together with a display name.
    /// </summary>
    public class SupplierInfo
    {
        /// <summary>
        /// SupplierID
        /// </summary>
        public uint SupplierId { get; set; }
        /// <summary>
        /// SupplierName
        /// </summary>
        public string SupplierName { get; set; }

    }
}
