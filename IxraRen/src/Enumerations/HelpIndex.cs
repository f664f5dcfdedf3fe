using ZalviLin;

namespace IxraRen.Enumerations
{
    /// <summary>
    /// Help context ids of the reading screens (ZalviLin's help ids).
    /// </summary>
    public static class HelpIndex
    {
        public enum Index
        {
            renInstantaneous = (int)ConstantDeclaration.HelpContextID.Reading_Instantaneous_Parameters
        }

        public const int LoadSurveyLog = (int)ConstantDeclaration.HelpContextID.Reading_Logger_Data;
    }
}
