/*
 * Selects profile data for consumption delivered (0x00) or received (0x01).
 */
namespace NorriLia.Interpretation.ZSep
{
    /* Clause 11.4.3.2.138 Table 72 333 */
    public enum ZbIntervalChannel : byte
    {
        ConsumptionDelivered = 0x00,
        ConsumptionReceived = 0x01
    }
}
