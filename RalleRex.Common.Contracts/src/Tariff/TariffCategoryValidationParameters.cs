/*
 * Public fields holding a ValidationParameter for tariff code length plus maximum lengths for
 * description and consumer type.
 */
namespace RalleRex.Common.Contracts.Tariff
{
    public class TariffCategoryValidationParameters
    {
        public ValidationParameter TariffCodeLength;

        public int DescriptionMaxLength;

        public int TypeOfConsumerMaxLength;
    }
}
