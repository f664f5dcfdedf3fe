namespace IxraRen.Enumerations
{
    /// <summary>
    /// Section numbers of the DLMS configuration.
    /// </summary>
    public static class SEMDLMSConstants
    {
        public static class ConstantDeclaration
        {
            /// <summary>
            /// Logical sections checked before a write.
            /// </summary>
            public enum DLMSDefaultSection
            {
                IOs_Section = (int)ZalviLin.ConstantDeclaration.LogicalSectionOrder.IODEFINITION
            }
        }
    }
}
