namespace RalleRex.Common.Contracts
{
    /// <summary>
    /// Constants shared by the data contracts.
    /// </summary>
    public static class ContractConstants
    {
        /// <summary>
        /// XML namespace of the contracts that name it in their [DataContract] attribute.
        /// </summary>
        public const string DataContractNamespace = "http://schemas.rallerex.com/common/contracts";
    }
}
