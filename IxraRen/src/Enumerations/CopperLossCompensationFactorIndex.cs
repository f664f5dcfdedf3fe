namespace IxraRen.Enumerations
{
    /// <summary>
    /// The four transformer loss compensation factors, in the order their letters give them (A iron active,
    /// B copper active, C iron reactive, D copper reactive).
    /// </summary>
    public enum CopperLossCompensationFactorIndex
    {
        IronLossCompensationFactorForApactiveImpPowerRegister = 0,
        ActivePowerImport = 1,
        IronLossCompensationFactorForReactiveImpPowerRegister = 2,
        ReactivePowerImport = 3
    }
}
