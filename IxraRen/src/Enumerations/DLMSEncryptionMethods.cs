namespace IxraRen.Enumerations
{
    /// <summary>
    /// DLMS authentication mechanisms; the configuration name screen asks for the access level of the highest.
    /// </summary>
    public enum DLMSEncryptionMethods
    {
        /// <summary>HIGH_GMAC, mechanism 5 of the DLMS numbering; as an access level the highest (5).</summary>
        High_GMac = 5
    }
}
