using ZalviLin;

namespace IxraRen.Enumerations
{
    /// <summary>
    /// Status codes of the diagnostics screen, shown through StatusMessageDescription.GetStatusMessages.
    /// </summary>
    public static class EntityErrorStatusDesc
    {
        /// <summary>The access level does not allow the operation (the other screens set 18 for it).</summary>
        public const int ACCESS_LEVEL_FAILURE = (int)ConstantDeclaration.StatusMessages.FAIL_TRANSACTION_DENIED_INSUFFICIENT_ACCESS;
    }
}
