/*
 * Byte codes 0x00 to 0x07 giving the reason an account changed, such as a vend UTRN, a debt change
 * or a meter mode change.
 */
namespace NorriLia.Interpretation.ZSep
{
    public enum ZbAccountChangeReason : byte
    {
        /* Clause 11.4.3.2.125 Table 62 322 */
        VendUtrn = 0x00,
        DebtChange = 0x01,
        PrepaymentConfiguration = 0x02,
        CurrencyChange = 0x03,
        MeterModeChange = 0x04,
        RetainCreditUtrn = 0x05,
        COT = 0x06,
        COS = 0x07
    }
}
