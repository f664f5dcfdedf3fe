namespace Evnevio.EvviFen.Readers
{
    /// <summary>
    /// Pre-defined working mode read from the transducer's PreDefWorkingPoint register; it decides
    /// the measuring digits of the product code. Guess: no device to check, so the values are
    /// numbered in the order the code lists the modes, from 1.
    /// </summary>
    public enum PreDefWorkingMode
    {
        LinePressureFluidTemp = 1,
        FluidTempFluidDensity = 2,
        CabTempOperCabPress = 3,
        LinePressureFluidTempGasDens = 4,
        LinePressureFluidTempBaumeFluidDens = 5,
        FluidTempFluidDensityGasDens = 6,
        CabTempOperCabPressLinePressFluidTemp = 7,
        CabTempOperCabPressLinePressFluidTempGasDens = 8
    }

    /// <summary>
    /// Source of the product type when the firmware cannot report it: Normal stands for the
    /// product type code 1, the code ProductTypeConfiguration starts with (guess: no device to
    /// check).
    /// </summary>
    public enum PTArticleDeclarationSourceMode : ushort
    {
        Normal = 1
    }
}
