using ZalviLin;

namespace IxraRen.Enumerations
{
    /// <summary>
    /// Section numbers the IEC 61850 screen's checks are chosen by (the validators' section numbers).
    /// </summary>
    public enum ValidationType
    {
        IEC61850Configuration = ESectionNumber.eIEC61850
    }
}
