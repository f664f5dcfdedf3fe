/*
 * Names meter elements 1 to 3 by their own number, with 0 meaning none.
 */
namespace NorriLia.Interpretation.ZSep
{
    public enum ZbElementIdentifier:byte
    {
        None = 0,
        Element1 = 1,
        Element2 = 2,
        Element3 = 3,
    }
}
