using ZalviLin;

namespace IxraRen.Enumerations
{
    /// <summary>
    /// Operations of the metrological LED screen: the operation codes of its status dialog. APPLY is also the
    /// section the write is given: the LED operation code equals the logical section (miscellaneous, 1) that
    /// holds the LED section.
    /// </summary>
    public enum enumConfigForms
    {
        APPLY = (int)ConstantDeclaration.OperationType.RC_SET_LED_CONFIGURATION,
        READ = (int)ConstantDeclaration.OperationType.RC_GET_LED_CONFIGURATION
    }
}
