/*
 * Two enums with explicit numbers: configuration section identifiers, and result codes where 0
 * means success.
 */
using GBHUBDevices.ConfigurationData;

namespace GBHUBDevices.Common
{
    public class ConstantDeclaration
    {
        public enum SectionNames
        {
            GATEWAYCONFIG = 1,
            LOCKCONFIG = 2
        }

        public enum ResultCodes
        {
            RC_SUCCESS = 0,
            RC_PDFFILEALREADYOPENED = 1
        }
    }
}
