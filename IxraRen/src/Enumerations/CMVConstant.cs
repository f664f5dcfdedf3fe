using ZalviLin;

namespace IxraRen.Enumerations
{
    /// <summary>
    /// Help context ids of the action screens (ZalviLin's help ids).
    /// </summary>
    public static class CMVConstant
    {
        public enum FrameIDList
        {
            TimeSetFrame = (int)ConstantDeclaration.HelpContextID.Reading_and_Setting_Meter_Time
        }
    }
}
