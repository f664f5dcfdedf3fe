using IxmeLio.Sections.ISTValidation;
using ZalviLin;

namespace IxmeLio
{
    /// <summary>
    /// Section numbers GetValidationCode passes for the factory sections; AssignObject picks the
    /// miscellaneous options validator for the first and the tamper limits validator for the others.
    /// </summary>
    public enum FactoryConfig
    {
        eVALNOTRAMiscOptions = ISTSections.eIstMiscOptions,
        eVALNOTRATamper = ESectionNumber.eSecFactoryTamperMain,
        eVALNOTRADataProQTamper = ISTSections.eIstTamperLimits
    }
}
