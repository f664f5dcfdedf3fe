using ZalviLin;

namespace IxraRen.Enumerations
{
    /// <summary>
    /// Results of the load survey reads (the controller's codes, 0 for success).
    /// </summary>
    public enum OperationProtocolMsg
    {
        NO_ERROR = (int)ConstantDeclaration.StatusMessages.SUCCESS,
        /// <summary>The port is in use: shown where the other screens show 17.</summary>
        COMMUNICATION_CHANNEL_NOT_OPEN = (int)ConstantDeclaration.StatusMessages.FAIL_PORT_ACCESS_DENIED
    }
}
