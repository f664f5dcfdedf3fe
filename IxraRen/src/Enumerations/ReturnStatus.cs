using ZalviLin;

namespace IxraRen.Enumerations
{
    /// <summary>
    /// Status message shown by the display screen when the port is busy.
    /// </summary>
    public enum ReturnStatus
    {
        COMPORT_BUSY = ConstantDeclaration.StatusMessages.FAIL_PORT_ACCESS_DENIED
    }
}
