namespace NorriLia.Interpretation.ZSep
{
    public enum ZbZsepEncodingType : byte
    {
        /// <summary>
        /// Register read data encoding. Only the fixed-records encoding is defined, at zero, as the
        /// register snapshot's encoding.
        /// </summary>
        Fixedrecordsinterpretation = 0x00,
    }
}
