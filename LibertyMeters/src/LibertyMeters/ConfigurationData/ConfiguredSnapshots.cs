/*
 * Holds three boolean snapshot settings, with no packing or validation code.
 */
namespace LibertyMeters.ConfigurationData
{
    public class ConfiguredSnapshots
    {
        public bool blnSSCurrentRelated { get; set; }
        public bool blnSSOthers { get; set; }
        public bool blnSSManuSpSnapshot { get; set; }
    }
}
