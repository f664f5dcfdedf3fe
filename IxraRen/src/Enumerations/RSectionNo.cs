using ZalviLin;

namespace IxraRen.Enumerations
{
    /// <summary>
    /// Section numbers the controller builds its read list for (MakeListOfSectionsToRead).
    /// </summary>
    public enum RSectionNo
    {
        /// <summary>The metrological LED section (17; the 16th counted from 0 past the header).</summary>
        SECTION16 = (int)ConstantDeclaration.SectionNames.METROLOGICALLED
    }
}
