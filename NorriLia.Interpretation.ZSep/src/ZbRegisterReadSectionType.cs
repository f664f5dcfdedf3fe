namespace NorriLia.Interpretation.ZSep
{
    /// <summary>
    /// Defines the register read types.
    /// </summary>
    public enum ZbRegisterReadSectionType : byte
    {
        /// <summary>
        /// Represents the cumulative registers electriciy (import).
        /// </summary>
        CumulativeRegistersElectricityImport = 0x00,

        /// <summary>
        /// Cumulative registers for electricity export.
        /// </summary>
        CumulativeRegistersElectricityExport = 0x01,

        /// <summary>
        /// Represents the cumulative registers gas.
        /// </summary>
        CumulativeEnergyRegistersGas = 0x02,

        /// <summary>
        /// Represents the cumulative registers gas.
        /// </summary>
        CumulativeVolumeRegistersGas = 0x03,

        /// <summary>
        /// Account registers section.
        /// </summary>
        AccountRegisters = 0x04,

        /// <summary>
        /// Cumulative active energy registers for electricity.
        /// </summary>
        CumulativeRegistersElectricityActiveEnergy = 0x05,

        /// <summary>
        /// Cumulative registers section with no commodity named.
        /// </summary>
        CumulativeRegisters = 0x06,
    }
}
