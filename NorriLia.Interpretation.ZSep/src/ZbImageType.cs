/*
 * Ushort image types: 0x0000 for manufacturer-specific images, and 0xFFC0 to 0xFFC2 for security
 * credential, configuration and log images.
 */
namespace NorriLia.Interpretation.ZSep
{
    public enum ZbImageType : ushort
    {
        ManufacturerSpecific  = 0x0000,
        SecurityCredential    = 0xffc0,
        Configuration         = 0xffc1,
        Log                   = 0xffc2
    }
}
