/*
 * Has one snapshot encoding, type 0, as byte 0x00.
 */
namespace NorriLia.Interpretation.ZSep
{
    /* Clause DD.3.2.2.7.8 Table 330 422 */
    public enum ZbRegisterSnapshotEncodingType : byte
    {
        EncodingType0 = 0x00
    }
}
