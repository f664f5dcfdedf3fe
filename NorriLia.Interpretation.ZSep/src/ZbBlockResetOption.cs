namespace NorriLia.Interpretation.ZSep
{   /// <summary>
    /// Source: ZigbeeSmartEnergySE1p2, Table 274
    /// </summary>
    public enum ZbBlockResetOption : byte
    {
        /// <summary>
        /// No block reset
        /// </summary>
        NoBlockReset = 0,
        /// <summary>
        /// Reset block
        /// </summary>
        ResetBlock   = 1
    }
}
