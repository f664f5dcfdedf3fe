namespace IxraRen.Enumerations
{
    /// <summary>
    /// Option ids of the IEC 61850 screen's single-field checks (ValidateSingleParameter.FOptionId), given to the
    /// section validator, which checks addresses by its IED IP address options and the package name by its
    /// firmware URL option.
    /// </summary>
    public enum IEC61850ConfigurationOptions
    {
        EthernetIPAddress = ZalviLin.IEC61850.IEDIPAddress1,
        EthernetSubnetMask = ZalviLin.IEC61850.IEDIPAddress2,
        EthernetGateway = ZalviLin.IEC61850.IEDIPAddress3,
        SNTPAddress = ZalviLin.IEC61850.IEDIPAddress4,
        PackageName = ZalviLin.IEC61850.FirmwareUpgradeUrl
    }
}
