using ZalviLin;

namespace IxraRen.Enumerations
{
    /// <summary>
    /// Section numbers the scaling frame validates its records against.
    /// </summary>
    public static class RecordID
    {
        /// <summary>The scaling section (11), the number the frame also passes as a literal.</summary>
        public const int ConfigurationRecord = (int)ConstantDeclaration.SectionNames.SCALINGINFO;
    }
}
