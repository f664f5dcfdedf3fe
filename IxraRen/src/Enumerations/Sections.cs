using ZalviLin;

namespace IxraRen.Enumerations
{
    /// <summary>
    /// Section the load survey screen reads and writes: its logical section number, as the controller takes it.
    /// </summary>
    public enum Sections
    {
        LoadSurvey = (int)ConstantDeclaration.LogicalSectionOrder.LOADSURVEY
    }
}
