namespace GBHUBDevices.GatewayContracts
{
    /// <summary>
    /// Gateway services
    /// </summary>
    public enum GatewayServices
    {
        /// <summary>
        /// SetGatewayConfiguration
        /// </summary>
        SetGatewayConfiguration,

        /// <summary>
        /// LockConfiguration
        /// </summary>
        LockConfiguration
    }
}
