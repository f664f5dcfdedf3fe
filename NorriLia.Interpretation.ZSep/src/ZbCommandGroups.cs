/*
 * Names three command group byte codes, Group0 to Group2, with values 0x00 to 0x02.
 */
namespace NorriLia.Interpretation.ZSep
{
    /* Clause 11.4.2.2.2.1 Table 33 243 */
    public enum ZbCommandGroups : byte
    {

        /* A.3.1.2.2.1 Table 175 258 */
        Group0 = 0x00,
        Group1 = 0x01,
        Group2 = 0x02
    }
}
